using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RepCommon;
using TemplateObjet;
using MelnoBex.Templates;
using Listes;


namespace LectureCodeBarres
{
	public partial class Ambiguite 
	{
		#region Composants assembleur

		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.bList = new BrowseInfo();
			this.bType = new Listes.BColumnHeader();
			this.bInfo = new Listes.BColumnHeader();
			this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
			this.vSelect = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// bList
			// 
			this.bList.AllowDrop = true;
			this.bList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bList.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.bList.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.bList.BCreer = null;
			this.bList.BModifier = null;
			this.bList.BSelect = null;
			this.bList.BSupprimer = null;
			this.bList.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.bList.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.bList.ColorGrille = System.Drawing.Color.LightGray;
			this.bList.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.bList.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.bList.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.bList.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.bList.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bType,
            this.bInfo});
			this.bList.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.bList.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.bList.Location = new System.Drawing.Point(12, 12);
			this.bList.Name = "bList";
			this.bList.SelectNiveauTree = 0;
			this.bList.Size = new System.Drawing.Size(375, 215);
			this.bList.TabIndex = 0;
			this.bList.TailleHeader = 20;
			this.bList.Tailleligne = 18;
			this.bList.TailleSupHeader = 20;
			this.bList.Text = "bListView1";
			this.vToolTip.SetToolTip(this.bList, "");
			this.bList.TreeColumn = null;
			this.bList.TypeFormSaisie = "";
			this.bList.DoubleClick += new System.EventHandler(this.vSelect_Click);
			// 
			// bType
			// 
			this.bType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bType.ColForeColor = System.Drawing.Color.Black;
			this.bType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bType.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bType.IconPackImg = null;
			this.bType.InfoToolTip = "Type des éléments";
			this.bType.ListView = this.bList;
			this.bType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bType.PosIndex = 0;
			this.bType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bType.Text = "Type";
			this.bType.Width = 64;
			// 
			// bInfo
			// 
			this.bInfo.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bInfo.ColForeColor = System.Drawing.Color.Black;
			this.bInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bInfo.FormatChamp = Listes.ColumnCasing.Upper;
			this.bInfo.IconPackImg = null;
			this.bInfo.ImageIndex = 0;
			this.bInfo.InfoToolTip = "Informations sur les éléments";
			this.bInfo.ListView = this.bList;
			this.bInfo.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bInfo.PosIndex = 1;
			this.bInfo.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bInfo.Text = "Informations";
			this.bInfo.Width = 285;
			// 
			// vAnnuler
			// 
			this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vAnnuler.IconSize = 32;
			this.vAnnuler.Image = null;
			this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vAnnuler.ImageFromIconPack = "Annuler";
			this.vAnnuler.Location = new System.Drawing.Point(312, 233);
			this.vAnnuler.MultiLineLabel = true;
			this.vAnnuler.Name = "vAnnuler";
			this.vAnnuler.Size = new System.Drawing.Size(75, 23);
			this.vAnnuler.TabIndex = 2;
			this.vAnnuler.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
			this.vAnnuler.UseVisualStyleBackColor = true;
			this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
			// 
			// vSelect
			// 
			this.vSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
			this.vSelect.IconSize = 32;
			this.vSelect.Image = null;
			this.vSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vSelect.ImageFromIconPack = "Ok";
			this.vSelect.Location = new System.Drawing.Point(215, 233);
			this.vSelect.MultiLineLabel = true;
			this.vSelect.Name = "vSelect";
			this.vSelect.Size = new System.Drawing.Size(91, 23);
			this.vSelect.TabIndex = 1;
			this.vSelect.Text = "Sé&lectionner";
			this.vToolTip.SetToolTip(this.vSelect, "Sélectionne l\'élément");
			this.vSelect.UseVisualStyleBackColor = true;
			this.vSelect.Click += new System.EventHandler(this.vSelect_Click);
			// 
			// Ambiguite
			// 
			this.AcceptButton = this.vSelect;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.vAnnuler;
			this.ClientSize = new System.Drawing.Size(399, 266);
			this.Controls.Add(this.vSelect);
			this.Controls.Add(this.vAnnuler);
			this.Controls.Add(this.bList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Ambiguite";
			this.Text = "Le résultat de la recherche est ambigu. Que cherchez-vous?";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);

		}

		private BrowseInfo bList;private Listes.BColumnHeader bType;
		private Listes.BColumnHeader bInfo;
		private MelnoBex.Templates.VButtonTemplate vAnnuler;
		private MelnoBex.Templates.VButtonTemplate vSelect;
		#endregion

	}
}
