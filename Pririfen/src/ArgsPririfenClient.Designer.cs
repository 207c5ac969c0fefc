using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using RepGestionSQL;
using DesignProgress;
using System.Collections.Generic;
using Browse;
using TemplateObjet;
using Listes;
using RepGestionBase.Utilitaire.TacheCron;

namespace Pririfen
{
	partial class ArgsPririfenClient // UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.bMapp = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.ftpConfigurator1 = new CronDesigner.LocalControls.FTPConfigurator();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vPanel1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ImageIndex = 0;
            this.browseColumnHeader2.ListView = this.bMapp;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 0;
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Magasin";
            this.browseColumnHeader2.Width = 90;
            // 
            // bMapp
            // 
            this.bMapp.ActiveLecture = false;
            this.bMapp.AllowDrop = true;
            this.bMapp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.bMapp.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bMapp.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bMapp.BCreer = null;
            this.bMapp.BLien = null;
            this.bMapp.BModifier = null;
            this.bMapp.BSelect = null;
            this.bMapp.BSupprimer = null;
            oRecherche1.ColonneRecherche = this.browseColumnHeader2;
            oRecherche1.OrdreCroissant = false;
            this.bMapp.ColonnesRecherche.Add(oRecherche1);
            this.bMapp.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bMapp.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bMapp.ColorGrille = System.Drawing.Color.LightGray;
            this.bMapp.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bMapp.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bMapp.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bMapp.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bMapp.Columns.AddRange(new Browse.BrowseColumnHeader[] {
            this.browseColumnHeader2,
            this.browseColumnHeader1});
            this.bMapp.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bMapp.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bMapp.LinkedTabForms = null;
            this.bMapp.Location = new System.Drawing.Point(6, 19);
            this.bMapp.Name = "bMapp";
            this.bMapp.SaisieBox = true;
            this.bMapp.SelectNiveauTree = 0;
            this.bMapp.Size = new System.Drawing.Size(298, 169);
            this.bMapp.SqlAddTable = "magasin AS mag LEFT JOIN societe AS soc ON(soc.no_societe = mag.no_societe)";
            this.bMapp.SqlAddWhereAvancer = "";
            this.bMapp.SqlChampDeReference = "mag.no_magasin";
            this.bMapp.SqlHavingFiltre = "";
            this.bMapp.SQLLien = "";
            this.bMapp.SupportLocalization = false;
            this.bMapp.TabIndex = 23;
            this.bMapp.TailleHeader = 20;
            this.bMapp.Tailleligne = 18;
            this.bMapp.TailleSupHeader = 20;
            this.bMapp.Text = "browse1";
            this.vTooltip1.SetToolTip(this.bMapp, "");
            this.bMapp.TreeColumn = null;
            this.bMapp.TypeFormSaisie = "";
            this.bMapp.ValideEdit += new Listes.BListView.PEdit(this.bMapp_ValideEdit);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "\'\'";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.ColonneEdit = true;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.bMapp;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 1;
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Numéro Pririfen";
            this.browseColumnHeader1.Width = 120;
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vGroupBox2);
            this.vPanel1.Controls.Add(this.ftpConfigurator1);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 671);
            this.vPanel1.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vPanel1, "");
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.bMapp);
            this.vGroupBox2.Location = new System.Drawing.Point(3, 153);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(392, 194);
            this.vGroupBox2.TabIndex = 29;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Mappage des magasins";
            this.vTooltip1.SetToolTip(this.vGroupBox2, "");
            // 
            // ftpConfigurator1
            // 
            this.ftpConfigurator1.BackColor = System.Drawing.SystemColors.Control;
            this.ftpConfigurator1.Location = new System.Drawing.Point(3, 3);
            this.ftpConfigurator1.Name = "ftpConfigurator1";
            this.ftpConfigurator1.Size = new System.Drawing.Size(392, 144);
            this.ftpConfigurator1.TabIndex = 28;
            this.vTooltip1.SetToolTip(this.ftpConfigurator1, "");
            // 
            // ArgsPririfenClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsPririfenClient";
            this.Size = new System.Drawing.Size(707, 700);
            this.vTooltip1.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private VPanel vPanel1;
        private VTooltip vTooltip1;
        private BrowseColumnHeader browseColumnHeader1;
        private BrowseColumnHeader browseColumnHeader2;
        private CronDesigner.LocalControls.FTPConfigurator ftpConfigurator1;
        private Browse.Browse bMapp;
        private VGroupBox vGroupBox2;
    }
}
