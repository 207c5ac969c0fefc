/*
 * Shows the criteria of an SModele as a list, one row per entry of CritMods with its four level
 * labels, and reports which row the user picked. The constructor fills the list in CritMods order.
 * The Select button, Enter (AcceptButton) and a double-click on the list all go through Selection,
 * which stores the row index and closes with DialogResult.OK. The Fermer button and Escape close
 * without touching NoIndex, so the caller reads NoIndex only after an OK result and uses it as an
 * index into CritMods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ObnoTor;
using MelnoBex;
using MelnoBex.Templates;



namespace RenraLix
{
    /// <summary>
    /// Description résumée de SelectCritere.
    /// </summary>
    internal class SelectCritere : VForm
	{
        private System.ComponentModel.IContainer components;
        private VButtonTemplate vButtonFermer;
        private VButtonTemplate vButtonSelect;
        private Listes.BListView BListViewListeCrit;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader4;
        private GestionBase.ClassWrite.SModele _ListCrit;
        /// <summary>
        /// -1 stands for no chosen row; only Selection changes it, so it stays -1 unless a row was
        /// selected before the dialog closed.
        /// </summary>
        private int _NoIndex = -1;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not when the call comes from
            // a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.BListViewListeCrit = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSelect = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            // 
            // BListViewListeCrit
            // 
            this.BListViewListeCrit.AllowDrop = true;
            this.BListViewListeCrit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.BListViewListeCrit.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.BListViewListeCrit.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.BListViewListeCrit.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.BListViewListeCrit.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.BListViewListeCrit.ColorGrille = System.Drawing.Color.LightGray;
            this.BListViewListeCrit.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.BListViewListeCrit.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.BListViewListeCrit.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.BListViewListeCrit.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.BListViewListeCrit.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader3,
            this.bColumnHeader4});
            this.BListViewListeCrit.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.BListViewListeCrit.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.BListViewListeCrit.Location = new System.Drawing.Point(12, 12);
            this.BListViewListeCrit.Name = "BListViewListeCrit";
            this.BListViewListeCrit.Size = new System.Drawing.Size(459, 206);
            this.BListViewListeCrit.TabIndex = 0;
            this.BListViewListeCrit.TailleHeader = 20;
            this.BListViewListeCrit.Tailleligne = 18;
            this.BListViewListeCrit.Text = "browse1";
            this.vToolTip.SetToolTip(this.BListViewListeCrit, "");
            this.BListViewListeCrit.TreeColumn = null;
            this.BListViewListeCrit.DoubleClick += new System.EventHandler(this.BListViewListeCrit_DoubleClick);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.BListViewListeCrit;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Width = 85;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.BListViewListeCrit;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.PosIndex = 1;
            this.bColumnHeader2.Width = 85;
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ListView = this.BListViewListeCrit;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.PosIndex = 2;
            this.bColumnHeader3.Width = 85;
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.ListView = this.BListViewListeCrit;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.PosIndex = 3;
            this.bColumnHeader4.Width = 85;
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(396, 224);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 2;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
            this.vButtonSelect.IconSize = 32;
            this.vButtonSelect.Image = null;
            this.vButtonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSelect.ImageFromIconPack = "Ok";
            this.vButtonSelect.Location = new System.Drawing.Point(299, 224);
            this.vButtonSelect.MultiLineLabel = true;
            this.vButtonSelect.Name = "vButtonSelect";
            this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
            this.vButtonSelect.TabIndex = 1;
            this.vButtonSelect.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            this.vButtonSelect.UseVisualStyleBackColor = true;
            this.vButtonSelect.Click += new System.EventHandler(this.vButtonSelect_Click);
            // 
            // SelectCritere
            // 
            this.AcceptButton = this.vButtonSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(483, 259);
            this.Controls.Add(this.BListViewListeCrit);
            this.Controls.Add(this.vButtonSelect);
            this.Controls.Add(this.vButtonFermer);
            this.Name = "SelectCritere";
            this.Text = "Selection d\'un critère";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Retourne l'index de l'élément sélectionné.
        /// </summary>
        public int NoIndex
        {
            // Meaningful only after the dialog ended with OK; otherwise it may still be -1.
            get { return _NoIndex; }
        }

		/// <summary>
		/// Constructeur de la classe.
		/// </summary>
		public SelectCritere(GestionBase.ClassWrite.SModele liste)
		{
            // The four column headers take their titles from the current user's level names, so
            // the headings follow that user's settings.
            InitializeComponent();
            bColumnHeader1.Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
            bColumnHeader2.Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
            bColumnHeader3.Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
            bColumnHeader4.Text = Parametre.CurrentUser.Params.Comportement.Niveau4;

            _ListCrit = liste;

            Listes.BListViewItem Item;
            // Rows are added in the order of liste.CritMods, so a row index in the list is also
            // the index of that criterion in CritMods. NoIndex depends on this.
            foreach (GestionBase.ClassWrite.SCritMod SCrit in liste.CritMods)
            { 
                // Each row holds one module per level, in the same order as the four column
                // headers.
                Item = new Listes.BListViewItem(new Listes.BListViewModule[]{
                                new Listes.BListViewModule(SCrit.Niveau1.Libelle),
                                new Listes.BListViewModule(SCrit.Niveau2.Libelle),
                                new Listes.BListViewModule(SCrit.Niveau3.Libelle),
                                new Listes.BListViewModule(SCrit.Niveau4.Libelle),
                });
                BListViewListeCrit.Items.Add(Item);
            }
		}

        /// <summary>
        /// Closes the dialog only when a row is selected; with no selection it does nothing and the
        /// dialog stays open. If the dialog closes any other way, NoIndex keeps its last value,
        /// which is -1 on a new dialog.
        /// </summary>
        private void Selection()
        {
            // Any negative Selected value counts as no selection.
            if (BListViewListeCrit.Selected >= 0)
            {
                // A selection closes the dialog with DialogResult.OK, and the caller gets the row
                // through NoIndex.
                _NoIndex = BListViewListeCrit.Selected;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void vButtonSelect_Click(object sender, EventArgs e)
        {
            Selection();
        }

        private void BListViewListeCrit_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking with no selected row fails the same check, so the dialog stays open.
            Selection();
        }

        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            // This button also carries DialogResult.Cancel, so the caller sees Cancel and NoIndex
            // is left as it was.
            this.Close();
        }
	}
}
