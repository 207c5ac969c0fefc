namespace Clients {
    partial class ListeFactures : ObnoTor.FormFlottante.TabForm {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Browse.Browse browseFactures;
        private MelnoBex.Templates.VButtonTemplate vEdition;
        private Browse.BrowseColumnHeader bDateVte;
        private Browse.BrowseColumnHeader bMagasin;
        private Browse.BrowseColumnHeader bCaisse;
        private Browse.BrowseColumnHeader bn_debit;
        private Browse.BrowseColumnHeader blibelle;
        private Browse.BrowseColumnHeader browseColumnHeader1;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeFactures));
            this.browseFactures = new Browse.Browse();
            this.bDateVte = new Browse.BrowseColumnHeader();
            this.bMagasin = new Browse.BrowseColumnHeader();
            this.bCaisse = new Browse.BrowseColumnHeader();
            this.bn_debit = new Browse.BrowseColumnHeader();
            this.blibelle = new Browse.BrowseColumnHeader();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vEdition = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            // 
            // browseFactures
            // 
            this.browseFactures.ActiveGroupeBy = true;
            this.browseFactures.ActiveLecture = false;
            this.browseFactures.AllowDrop = true;
            this.browseFactures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseFactures.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseFactures.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseFactures.BCreer = null;
            this.browseFactures.BLien = null;
            this.browseFactures.BModifier = null;
            this.browseFactures.BSelect = null;
            this.browseFactures.BSupprimer = null;
            this.browseFactures.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseFactures.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseFactures.ColorGrille = System.Drawing.Color.LightGray;
            this.browseFactures.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseFactures.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseFactures.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseFactures.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseFactures.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bDateVte,
            this.bMagasin,
            this.bCaisse,
            this.bn_debit,
            this.blibelle,
            this.browseColumnHeader1});
            this.browseFactures.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseFactures.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseFactures.LinkedTabForms = null;
            this.browseFactures.Location = new System.Drawing.Point(0, 0);
            this.browseFactures.MultiSelect = true;
            this.browseFactures.Name = "browseFactures";
            this.browseFactures.Rights = JaldaNex.CSTRights.Client_Factures;
            this.browseFactures.SelectNiveauTree = 0;
            this.browseFactures.Size = new System.Drawing.Size(569, 218);
            this.browseFactures.SqlAddTable = resources.GetString("browseFactures.SqlAddTable");
            this.browseFactures.SqlAddWhereAvancer = "";
            this.browseFactures.SqlChampDeReference = "l.no_ligvte";
            this.browseFactures.SqlHavingFiltre = "";
            this.browseFactures.SQLLien = "";
            this.browseFactures.SupportLocalization = false;
            this.browseFactures.TabIndex = 1;
            this.browseFactures.TailleHeader = 20;
            this.browseFactures.Tailleligne = 18;
            this.browseFactures.TailleSupHeader = 20;
            this.browseFactures.Text = "Liste des factures du client";
            this.vToolTip.SetToolTip(this.browseFactures, "");
            this.browseFactures.TreeColumn = null;
            this.browseFactures.TypeFormSaisie = "";
            this.browseFactures.DoubleClick += new System.EventHandler(this.browseFactures_DoubleClick);
            // 
            // bDateVte
            // 
            this.bDateVte.ChampSQL = "e.date_vte";
            this.bDateVte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateVte.ColForeColor = System.Drawing.Color.Black;
            this.bDateVte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateVte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDateVte.FormatChamp = Listes.ColumnCasing.Date;
            this.bDateVte.IconPackImg = null;
            this.bDateVte.ListView = this.browseFactures;
            this.bDateVte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDateVte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateVte.Text = "Date de la journée de vente";
            this.bDateVte.Width = 50;
            // 
            // bMagasin
            // 
            this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMagasin.IconPackImg = null;
            this.bMagasin.ListView = this.browseFactures;
            this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.Text = "Magasin";
            this.bMagasin.Width = 50;
            // 
            // bCaisse
            // 
            this.bCaisse.ChampSQL = "e.caisse";
            this.bCaisse.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bCaisse.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCaisse.ColForeColor = System.Drawing.Color.Black;
            this.bCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCaisse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCaisse.FormatChamp = Listes.ColumnCasing.Entier0;
            this.bCaisse.IconPackImg = null;
            this.bCaisse.ListView = this.browseFactures;
            this.bCaisse.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCaisse.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCaisse.Text = "Caisse";
            this.bCaisse.Width = 40;
            // 
            // bn_debit
            // 
            this.bn_debit.ChampSQL = "COALESCE(l.n_debit, \'0\')";
            this.bn_debit.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bn_debit.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn_debit.ColForeColor = System.Drawing.Color.Black;
            this.bn_debit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn_debit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn_debit.FormatChamp = Listes.ColumnCasing.Code;
            this.bn_debit.IconPackImg = null;
            this.bn_debit.ListView = this.browseFactures;
            this.bn_debit.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bn_debit.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn_debit.Text = "Code du Débit";
            this.bn_debit.Width = 90;
            // 
            // blibelle
            // 
            this.blibelle.ChampSQL = "l.libelle";
            this.blibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.blibelle.ColForeColor = System.Drawing.Color.Black;
            this.blibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.blibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.blibelle.IconPackImg = null;
            this.blibelle.ListView = this.browseFactures;
            this.blibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.blibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.blibelle.Text = "Libellé";
            this.blibelle.Width = 200;
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "SUM(mr.rg)";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browseFactures;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Montant";
            this.browseColumnHeader1.Width = 90;
            // 
            // vEdition
            // 
            this.vEdition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vEdition.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Edition;
            this.vEdition.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vEdition.IconSize = 32;
            this.vEdition.Image = null;
            this.vEdition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vEdition.ImageFromIconPack = "imprimer";
            this.vEdition.Location = new System.Drawing.Point(494, 224);
            this.vEdition.MultiLineLabel = true;
            this.vEdition.Name = "vEdition";
            this.vEdition.Size = new System.Drawing.Size(75, 23);
            this.vEdition.TabIndex = 5;
            this.vEdition.Text = "&Editer";
            this.vToolTip.SetToolTip(this.vEdition, "Valide les modifications et prépare l\'impression des informations");
            this.vEdition.UseVisualStyleBackColor = true;
            this.vEdition.Click += new System.EventHandler(this.vEdition_Click);
            // 
            // ListeFactures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vEdition);
            this.Controls.Add(this.browseFactures);
            this.Name = "ListeFactures";
            this.Size = new System.Drawing.Size(569, 247);
            this.Titre = "Factures";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

        #endregion
    }
}
