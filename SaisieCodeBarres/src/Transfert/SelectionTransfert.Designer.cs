namespace SaisieCodeBarres.Transfert
{
    partial class SelectionTransfert
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.vButtonAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSelectionner = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControlTransfert = new MelnoBex.VTabControl();
            this.vTabPage0 = new MelnoBex.VTabPage();
            this.browseTra = new Browse.Browse();
            this.bColColllection = new Browse.BrowseColumnHeader();
            this.bColCodeEntete = new Browse.BrowseColumnHeader();
            this.bColDate = new Browse.BrowseColumnHeader();
            this.bColType = new Browse.BrowseColumnHeader();
            this.bColLibelle = new Browse.BrowseColumnHeader();
            this.bColQteTransferee = new Browse.BrowseColumnHeader();
            this.bColQteDemandee = new Browse.BrowseColumnHeader();
            this.bColQteAnnulee = new Browse.BrowseColumnHeader();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.vTabControlTransfert.SuspendLayout();
            this.vTabPage0.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonAnnuler
            // 
            this.vButtonAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonAnnuler.IconSize = 32;
            this.vButtonAnnuler.Image = null;
            this.vButtonAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAnnuler.ImageFromIconPack = "Annuler";
            this.vButtonAnnuler.Location = new System.Drawing.Point(502, 301);
            this.vButtonAnnuler.MultiLineLabel = true;
            this.vButtonAnnuler.Name = "vButtonAnnuler";
            this.vButtonAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vButtonAnnuler.TabIndex = 2;
            this.vButtonAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonAnnuler.UseVisualStyleBackColor = true;
            this.vButtonAnnuler.Click += new System.EventHandler(this.vButtonAnnuler_Click);
            // 
            // vButtonSelectionner
            // 
            this.vButtonSelectionner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonSelectionner.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
            this.vButtonSelectionner.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonSelectionner.IconSize = 32;
            this.vButtonSelectionner.Image = null;
            this.vButtonSelectionner.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSelectionner.ImageFromIconPack = "Ok";
            this.vButtonSelectionner.Location = new System.Drawing.Point(405, 301);
            this.vButtonSelectionner.MultiLineLabel = true;
            this.vButtonSelectionner.Name = "vButtonSelectionner";
            this.vButtonSelectionner.Size = new System.Drawing.Size(91, 23);
            this.vButtonSelectionner.TabIndex = 1;
            this.vButtonSelectionner.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vButtonSelectionner, "Sélectionne l'élément");
            this.vButtonSelectionner.UseVisualStyleBackColor = true;
            this.vButtonSelectionner.Click += new System.EventHandler(this.vButtonSelectionner_Click);
            // 
            // vTabControlTransfert
            // 
            this.vTabControlTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlTransfert.Controls.Add(this.vTabPage0);
            this.vTabControlTransfert.Controls.Add(this.vTabPage1);
            this.vTabControlTransfert.Controls.Add(this.vTabPage2);
            this.vTabControlTransfert.Controls.Add(this.vTabPage3);
            this.vTabControlTransfert.Location = new System.Drawing.Point(12, 12);
            this.vTabControlTransfert.Name = "vTabControlTransfert";
            this.vTabControlTransfert.SelectedIndex = 0;
            this.vTabControlTransfert.Size = new System.Drawing.Size(565, 283);
            this.vTabControlTransfert.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControlTransfert, "");
            this.vTabControlTransfert.SelectedIndexChanged += new System.EventHandler(this.vTabControlCde_SelectedIndexChanged);
            // 
            // vTabPage0
            // 
            this.vTabPage0.Controls.Add(this.browseTra);
            this.vTabPage0.Location = new System.Drawing.Point(4, 22);
            this.vTabPage0.Name = "vTabPage0";
            this.vTabPage0.Size = new System.Drawing.Size(557, 257);
            this.vTabPage0.TabIndex = 4;
            this.vTabPage0.Text = "Par défaut";
            this.vToolTip.SetToolTip(this.vTabPage0, "");
            // 
            // browseTra
            // 
            this.browseTra.ActiveGroupeBy = true;
            this.browseTra.AllowDrop = true;
            this.browseTra.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseTra.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseTra.BCreer = null;
            this.browseTra.BLien = null;
            this.browseTra.BModifier = null;
            this.browseTra.BSelect = this.vButtonSelectionner;
            this.browseTra.BSupprimer = null;
            this.browseTra.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseTra.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseTra.ColorGrille = System.Drawing.Color.LightGray;
            this.browseTra.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseTra.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseTra.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseTra.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseTra.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColColllection,
            this.bColCodeEntete,
            this.bColDate,
            this.bColType,
            this.bColLibelle,
            this.bColQteTransferee,
            this.bColQteDemandee,
            this.bColQteAnnulee});
            this.browseTra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseTra.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseTra.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseTra.LinkedTabForms = null;
            this.browseTra.Location = new System.Drawing.Point(0, 0);
            this.browseTra.Name = "browseTra";
            this.browseTra.SelectNiveauTree = 0;
            this.browseTra.Size = new System.Drawing.Size(557, 257);
            this.browseTra.SqlAddTable = "enttra AS e LEFT JOIN collection AS c ON (c.no_collection = e.no_collection)";
            this.browseTra.SqlAddWhereAvancer = "";
            this.browseTra.SqlChampDeReference = "e.no_enttra";
            this.browseTra.SqlHavingFiltre = "";
            this.browseTra.SQLLien = "";
            this.browseTra.SupHeaderVisible = true;
            this.browseTra.SupportLocalization = false;
            this.browseTra.TabIndex = 0;
            this.browseTra.TailleHeader = 20;
            this.browseTra.Tailleligne = 18;
            this.browseTra.TailleSupHeader = 20;
            this.browseTra.Text = "browse2";
            this.vToolTip.SetToolTip(this.browseTra, "");
            this.browseTra.TreeColumn = null;
            this.browseTra.TypeFormSaisie = "";
            // 
            // bColColllection
            // 
            this.bColColllection.ChampSQL = "c.libelle";
            this.bColColllection.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColColllection.ColForeColor = System.Drawing.Color.Black;
            this.bColColllection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColColllection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColColllection.IconPackImg = null;
            this.bColColllection.ListView = this.browseTra;
            this.bColColllection.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColColllection.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColColllection.Text = "Collection";
            this.bColColllection.Width = 75;
            // 
            // bColCodeEntete
            // 
            this.bColCodeEntete.ChampSQL = "e.code_ent";
            this.bColCodeEntete.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeEntete.ColForeColor = System.Drawing.Color.Black;
            this.bColCodeEntete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeEntete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCodeEntete.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColCodeEntete.IconPackImg = null;
            this.bColCodeEntete.ImageIndex = 0;
            this.bColCodeEntete.Lieur = 1;
            this.bColCodeEntete.ListView = this.browseTra;
            this.bColCodeEntete.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCodeEntete.ReturnLigne = true;
            this.bColCodeEntete.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeEntete.Text = "N° de transfert";
            this.bColCodeEntete.Width = 75;
            // 
            // bColDate
            // 
            this.bColDate.ChampSQL = "e.date_ent";
            this.bColDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDate.ColForeColor = System.Drawing.Color.Black;
            this.bColDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColDate.IconPackImg = null;
            this.bColDate.ImageIndex = 1;
            this.bColDate.Lieur = 2;
            this.bColDate.ListView = this.browseTra;
            this.bColDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColDate.ReturnLigne = true;
            this.bColDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDate.Text = "Date de transfert";
            this.bColDate.Width = 75;
            // 
            // bColType
            // 
            this.bColType.ChampSQL = "e.flag";
            this.bColType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColType.ColForeColor = System.Drawing.Color.Black;
            this.bColType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColType.IconPackImg = null;
            this.bColType.Lieur = 5;
            this.bColType.ListView = this.browseTra;
            this.bColType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColType.Text = "Type";
            this.bColType.Width = 55;
            // 
            // bColLibelle
            // 
            this.bColLibelle.ChampSQL = "e.libelle";
            this.bColLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bColLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibelle.IconPackImg = null;
            this.bColLibelle.Lieur = 6;
            this.bColLibelle.ListView = this.browseTra;
            this.bColLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibelle.Text = "Libellé";
            this.bColLibelle.Width = 75;
            // 
            // bColQteTransferee
            // 
            this.bColQteTransferee.ChampSQL = "e.qt_t";
            this.bColQteTransferee.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColQteTransferee.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteTransferee.ColForeColor = System.Drawing.Color.Black;
            this.bColQteTransferee.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteTransferee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColQteTransferee.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColQteTransferee.IconPackImg = null;
            this.bColQteTransferee.Lieur = 7;
            this.bColQteTransferee.ListView = this.browseTra;
            this.bColQteTransferee.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColQteTransferee.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bColQteTransferee.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteTransferee.Text = "Qte transférée";
            this.bColQteTransferee.TitreSuperieur = "Quantité";
            this.bColQteTransferee.Width = 75;
            // 
            // bColQteDemandee
            // 
            this.bColQteDemandee.ChampSQL = "e.qt_d";
            this.bColQteDemandee.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColQteDemandee.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteDemandee.ColForeColor = System.Drawing.Color.Black;
            this.bColQteDemandee.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteDemandee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColQteDemandee.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColQteDemandee.IconPackImg = null;
            this.bColQteDemandee.Lieur = 7;
            this.bColQteDemandee.ListView = this.browseTra;
            this.bColQteDemandee.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColQteDemandee.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bColQteDemandee.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteDemandee.Text = "Qte demandée";
            this.bColQteDemandee.TitreSuperieur = "Quantité";
            this.bColQteDemandee.Width = 75;
            // 
            // bColQteAnnulee
            // 
            this.bColQteAnnulee.ChampSQL = "e.qt_a";
            this.bColQteAnnulee.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColQteAnnulee.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteAnnulee.ColForeColor = System.Drawing.Color.Black;
            this.bColQteAnnulee.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteAnnulee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColQteAnnulee.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColQteAnnulee.IconPackImg = null;
            this.bColQteAnnulee.Lieur = 7;
            this.bColQteAnnulee.ListView = this.browseTra;
            this.bColQteAnnulee.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColQteAnnulee.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bColQteAnnulee.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteAnnulee.Text = "Qte Annulée";
            this.bColQteAnnulee.TitreSuperieur = "Quantité";
            this.bColQteAnnulee.Width = 75;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPage1.Size = new System.Drawing.Size(557, 257);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Par collection / n° de transfert";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            this.vTabPage1.UseVisualStyleBackColor = true;
            // 
            // vTabPage2
            // 
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPage2.Size = new System.Drawing.Size(557, 257);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Par date";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            this.vTabPage2.UseVisualStyleBackColor = true;
            // 
            // vTabPage3
            // 
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(557, 257);
            this.vTabPage3.TabIndex = 3;
            this.vTabPage3.Text = "Par libellé";
            this.vToolTip.SetToolTip(this.vTabPage3, "");
            // 
            // SelectionTransfert
            // 
            this.AcceptButton = this.vButtonSelectionner;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonAnnuler;
            this.ClientSize = new System.Drawing.Size(589, 336);
            this.Controls.Add(this.vTabControlTransfert);
            this.Controls.Add(this.vButtonSelectionner);
            this.Controls.Add(this.vButtonAnnuler);
            this.Name = "SelectionTransfert";
            this.Text = "Sélection d'un transfert";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControlTransfert.ResumeLayout(false);
            this.vTabPage0.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonAnnuler;
        private MelnoBex.Templates.VButtonTemplate vButtonSelectionner;
        private MelnoBex.VTabControl vTabControlTransfert;
        private MelnoBex.VTabPage vTabPage0;
        private Browse.Browse browseTra;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.VTabPage vTabPage2;
        private MelnoBex.VTabPage vTabPage3;
        private Browse.BrowseColumnHeader bColColllection;
        private Browse.BrowseColumnHeader bColCodeEntete;
        private Browse.BrowseColumnHeader bColDate;
        private Browse.BrowseColumnHeader bColType;
        private Browse.BrowseColumnHeader bColLibelle;
        private Browse.BrowseColumnHeader bColQteTransferee;
        private Browse.BrowseColumnHeader bColQteDemandee;
        private Browse.BrowseColumnHeader bColQteAnnulee;
    }
}
