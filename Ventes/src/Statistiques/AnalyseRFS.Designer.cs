namespace Ventes.Statistiques
{
    partial class AnalyseRFS
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyseRFS));
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vRayon = new MelnoBex.VTabPage();
            this.browseR = new Browse.Browse();
            this.bHeaderR1 = new Browse.BrowseColumnHeader();
            this.bHeaderR2 = new Browse.BrowseColumnHeader();
            this.bHeaderR3 = new Browse.BrowseColumnHeader();
            this.bHeaderR4 = new Browse.BrowseColumnHeader();
            this.bHeaderR5 = new Browse.BrowseColumnHeader();
            this.bHeaderR9 = new Browse.BrowseColumnHeader();
            this.bHeaderR6 = new Browse.BrowseColumnHeader();
            this.bHeaderR7 = new Browse.BrowseColumnHeader();
            this.bHeaderR8 = new Browse.BrowseColumnHeader();
            this.bHeaderR10 = new Browse.BrowseColumnHeader();
            this.vFamille = new MelnoBex.VTabPage();
            this.browseF = new Browse.Browse();
            this.bHeaderF1 = new Browse.BrowseColumnHeader();
            this.bHeaderF2 = new Browse.BrowseColumnHeader();
            this.bHeaderF3 = new Browse.BrowseColumnHeader();
            this.bHeaderF4 = new Browse.BrowseColumnHeader();
            this.bHeaderF5 = new Browse.BrowseColumnHeader();
            this.bHeaderF9 = new Browse.BrowseColumnHeader();
            this.bHeaderF6 = new Browse.BrowseColumnHeader();
            this.bHeaderF7 = new Browse.BrowseColumnHeader();
            this.bHeaderF8 = new Browse.BrowseColumnHeader();
            this.bHeaderF10 = new Browse.BrowseColumnHeader();
            this.vSousfamille = new MelnoBex.VTabPage();
            this.browseSF = new Browse.Browse();
            this.bHeaderSF1 = new Browse.BrowseColumnHeader();
            this.bHeaderSF2 = new Browse.BrowseColumnHeader();
            this.bHeaderSF3 = new Browse.BrowseColumnHeader();
            this.bHeaderSF4 = new Browse.BrowseColumnHeader();
            this.bHeaderSF5 = new Browse.BrowseColumnHeader();
            this.bHeaderSF9 = new Browse.BrowseColumnHeader();
            this.bHeaderSF6 = new Browse.BrowseColumnHeader();
            this.bHeaderSF7 = new Browse.BrowseColumnHeader();
            this.bHeaderSF8 = new Browse.BrowseColumnHeader();
            this.bHeaderSF10 = new Browse.BrowseColumnHeader();
            this.vVendeur = new MelnoBex.VTabPage();
            this.browseV = new Browse.Browse();
            this.bHeaderV1 = new Browse.BrowseColumnHeader();
            this.bHeaderV2 = new Browse.BrowseColumnHeader();
            this.bHeaderV3 = new Browse.BrowseColumnHeader();
            this.bHeaderV4 = new Browse.BrowseColumnHeader();
            this.bHeaderV5 = new Browse.BrowseColumnHeader();
            this.bHeaderV9 = new Browse.BrowseColumnHeader();
            this.bHeaderV6 = new Browse.BrowseColumnHeader();
            this.bHeaderV7 = new Browse.BrowseColumnHeader();
            this.bHeaderV8 = new Browse.BrowseColumnHeader();
            this.bHeaderV10 = new Browse.BrowseColumnHeader();
            this.vFermer = new MelnoBex.Templates.VButtonTemplate();
            this.blockDePassage1 = new Ventes.Statistiques.BlockDePassage();
            this.vTabControl1.SuspendLayout();
            this.vRayon.SuspendLayout();
            this.vFamille.SuspendLayout();
            this.vSousfamille.SuspendLayout();
            this.vVendeur.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vRayon);
            this.vTabControl1.Controls.Add(this.vFamille);
            this.vTabControl1.Controls.Add(this.vSousfamille);
            this.vTabControl1.Controls.Add(this.vVendeur);
            this.vTabControl1.Location = new System.Drawing.Point(12, 45);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(649, 356);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // vRayon
            // 
            this.vRayon.Controls.Add(this.browseR);
            this.vRayon.Location = new System.Drawing.Point(4, 22);
            this.vRayon.Name = "vRayon";
            this.vRayon.Size = new System.Drawing.Size(641, 330);
            this.vRayon.TabIndex = 0;
            this.vRayon.Text = "Rayons";
            this.vToolTip.SetToolTip(this.vRayon, "");
            // 
            // browseR
            // 
            this.browseR.ActiveGroupeBy = true;
            this.browseR.ActiveLecture = false;
            this.browseR.AllowDrop = true;
            this.browseR.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseR.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseR.BCreer = null;
            this.browseR.BLien = null;
            this.browseR.BModifier = null;
            this.browseR.BSelect = null;
            this.browseR.BSupprimer = null;
            this.browseR.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseR.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseR.ColorGrille = System.Drawing.Color.LightGray;
            this.browseR.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseR.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseR.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseR.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseR.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bHeaderR1,
            this.bHeaderR2,
            this.bHeaderR3,
            this.bHeaderR4,
            this.bHeaderR5,
            this.bHeaderR9,
            this.bHeaderR6,
            this.bHeaderR7,
            this.bHeaderR8,
            this.bHeaderR10});
            this.browseR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseR.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseR.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseR.Join_collapse_limit = 9;
            this.browseR.LigneTotal = true;
            this.browseR.LinkedTabForms = null;
            this.browseR.Location = new System.Drawing.Point(0, 0);
            this.browseR.Name = "browseR";
            this.browseR.SelectNiveauTree = 0;
            this.browseR.Size = new System.Drawing.Size(641, 330);
            this.browseR.SqlAddColSelect = "(SELECT COUNT(*) FROM ligvte AS l WHERE l.no_entvte IN({0}))";
            this.browseR.SqlAddTable = resources.GetString("browseR.SqlAddTable");
            this.browseR.SqlAddWhere = "l.no_entvte IN({0})";
            this.browseR.SqlAddWhereAvancer = "";
            this.browseR.SqlChampDeReference = "COALESCE(r.no_rayon,0)";
            this.browseR.SqlHavingFiltre = "";
            this.browseR.SQLLien = "";
            this.browseR.SupportLocalization = false;
            this.browseR.TabIndex = 1;
            this.browseR.TailleHeader = 20;
            this.browseR.Tailleligne = 18;
            this.browseR.TailleSupHeader = 20;
            this.browseR.Text = "C.A. Par Rayon";
            this.vToolTip.SetToolTip(this.browseR, "");
            this.browseR.TreeColumn = null;
            this.browseR.TypeFormSaisie = "";
            this.browseR.EventAvantGesliste += new System.EventHandler(this.browseR_EventAvantGesliste);
            this.browseR.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseR_SelectedIndexChanged);
            // 
            // bHeaderR1
            // 
            this.bHeaderR1.ChampSQL = "code_rfs";
            this.bHeaderR1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR1.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR1.IconPackImg = null;
            this.bHeaderR1.ImageIndex = 0;
            this.bHeaderR1.ListView = this.browseR;
            this.bHeaderR1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR1.Text = "Sous-Famille";
            this.bHeaderR1.Width = 100;
            // 
            // bHeaderR2
            // 
            this.bHeaderR2.AutoTotal = true;
            this.bHeaderR2.ChampSQL = "SUM(d.pvt-d.remise)";
            this.bHeaderR2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR2.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR2.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bHeaderR2.IconPackImg = null;
            this.bHeaderR2.ListView = this.browseR;
            this.bHeaderR2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR2.Text = "C.A.";
            this.bHeaderR2.Width = 60;
            // 
            // bHeaderR3
            // 
            this.bHeaderR3.ChampSQL = "SDIV(SUM(d.pvt-d.remise), (SELECT SUM(d.pvt-d.remise) FROM detvte AS d LEFT JOIN " +
                "ligvte AS l ON(l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderR3.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR3.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR3.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderR3.IconPackImg = null;
            this.bHeaderR3.ListView = this.browseR;
            this.bHeaderR3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR3.Text = "% C.A.";
            this.bHeaderR3.Width = 60;
            // 
            // bHeaderR4
            // 
            this.bHeaderR4.AutoTotal = true;
            this.bHeaderR4.ChampSQL = "SUM(d.qt_vte)";
            this.bHeaderR4.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR4.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR4.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderR4.IconPackImg = null;
            this.bHeaderR4.ListView = this.browseR;
            this.bHeaderR4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR4.Text = "Quantité";
            this.bHeaderR4.Width = 60;
            // 
            // bHeaderR5
            // 
            this.bHeaderR5.ChampSQL = "SDIV(SUM(d.qt_vte), (SELECT SUM(d.qt_vte) FROM detvte AS d LEFT JOIN ligvte AS l ON(" +
                "l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderR5.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR5.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR5.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderR5.IconPackImg = null;
            this.bHeaderR5.ListView = this.browseR;
            this.bHeaderR5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR5.Text = "% Quantité";
            this.bHeaderR5.Width = 60;
            // 
            // bHeaderR9
            // 
            this.bHeaderR9.ChampSQL = "SDIV(SUM(d.qt_vte), COUNT(distinct d.no_ligvte))";
            this.bHeaderR9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR9.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR9.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderR9.IconPackImg = null;
            this.bHeaderR9.InfoToolTip = "Quantités/Clients";
            this.bHeaderR9.ListView = this.browseR;
            this.bHeaderR9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR9.Text = "Indices";
            this.bHeaderR9.Width = 60;
            // 
            // bHeaderR6
            // 
            this.bHeaderR6.ChampSQL = "SDIV(SUM(d.pvt-d.remise),SUM(d.qt_vte))";
            this.bHeaderR6.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR6.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR6.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderR6.IconPackImg = null;
            this.bHeaderR6.ListView = this.browseR;
            this.bHeaderR6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR6.Text = "Prix de vente moyen";
            this.bHeaderR6.Width = 100;
            // 
            // bHeaderR7
            // 
            this.bHeaderR7.ChampSQL = "COUNT(distinct d.no_ligvte)";
            this.bHeaderR7.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR7.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR7.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderR7.IconPackImg = null;
            this.bHeaderR7.ListView = this.browseR;
            this.bHeaderR7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR7.Text = "Clients";
            this.bHeaderR7.Width = 60;
            // 
            // bHeaderR8
            // 
            this.bHeaderR8.ChampSQL = "SDIV(COUNT(distinct d.no_ligvte), (SELECT COUNT(*) FROM ligvte AS l WHERE l.no_en" +
                "tvte IN({0})))";
            this.bHeaderR8.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR8.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR8.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderR8.IconPackImg = null;
            this.bHeaderR8.ListView = this.browseR;
            this.bHeaderR8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR8.Text = "% Client";
            this.bHeaderR8.Width = 60;
            // 
            // bHeaderR10
            // 
            this.bHeaderR10.ChampSQL = "SDIV(SUM(d.pvt-d.remise), COUNT(distinct d.no_ligvte))";
            this.bHeaderR10.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderR10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR10.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderR10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderR10.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderR10.IconPackImg = null;
            this.bHeaderR10.ListView = this.browseR;
            this.bHeaderR10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderR10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderR10.Text = "Prix moyen par débit";
            this.bHeaderR10.Width = 60;
            // 
            // vFamille
            // 
            this.vFamille.Controls.Add(this.browseF);
            this.vFamille.Location = new System.Drawing.Point(4, 22);
            this.vFamille.Name = "vFamille";
            this.vFamille.Size = new System.Drawing.Size(641, 330);
            this.vFamille.TabIndex = 1;
            this.vFamille.Text = "Familles";
            this.vToolTip.SetToolTip(this.vFamille, "");
            // 
            // browseF
            // 
            this.browseF.ActiveGroupeBy = true;
            this.browseF.ActiveLecture = false;
            this.browseF.AllowDrop = true;
            this.browseF.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseF.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseF.BCreer = null;
            this.browseF.BLien = null;
            this.browseF.BModifier = null;
            this.browseF.BSelect = null;
            this.browseF.BSupprimer = null;
            this.browseF.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseF.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseF.ColorGrille = System.Drawing.Color.LightGray;
            this.browseF.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseF.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseF.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseF.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseF.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bHeaderF1,
            this.bHeaderF2,
            this.bHeaderF3,
            this.bHeaderF4,
            this.bHeaderF5,
            this.bHeaderF9,
            this.bHeaderF6,
            this.bHeaderF7,
            this.bHeaderF8,
            this.bHeaderF10});
            this.browseF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseF.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseF.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseF.LigneTotal = true;
            this.browseF.LinkedTabForms = null;
            this.browseF.Location = new System.Drawing.Point(0, 0);
            this.browseF.Name = "browseF";
            this.browseF.SelectNiveauTree = 0;
            this.browseF.Size = new System.Drawing.Size(641, 330);
            this.browseF.SqlAddColSelect = "(SELECT COUNT(*) FROM ligvte AS l WHERE l.no_entvte IN({0}))";
            this.browseF.SqlAddTable = resources.GetString("browseF.SqlAddTable");
            this.browseF.SqlAddWhere = "l.no_entvte IN({0})";
            this.browseF.SqlAddWhereAvancer = "";
            this.browseF.SqlChampDeReference = "COALESCE(sf.no_famille,0)";
            this.browseF.SqlHavingFiltre = "";
            this.browseF.SQLLien = "";
            this.browseF.SupportLocalization = false;
            this.browseF.TabIndex = 1;
            this.browseF.TailleHeader = 20;
            this.browseF.Tailleligne = 18;
            this.browseF.TailleSupHeader = 20;
            this.browseF.Text = "C.A. par famille";
            this.vToolTip.SetToolTip(this.browseF, "");
            this.browseF.TreeColumn = null;
            this.browseF.TypeFormSaisie = "";
            this.browseF.EventAvantGesliste += new System.EventHandler(this.browseF_EventAvantGesliste);
            this.browseF.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseF_SelectedIndexChanged);
            // 
            // bHeaderF1
            // 
            this.bHeaderF1.ChampSQL = "code_rfs";
            this.bHeaderF1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF1.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF1.IconPackImg = null;
            this.bHeaderF1.ImageIndex = 0;
            this.bHeaderF1.ListView = this.browseF;
            this.bHeaderF1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF1.Text = "Sous-Famille";
            this.bHeaderF1.Width = 100;
            // 
            // bHeaderF2
            // 
            this.bHeaderF2.AutoTotal = true;
            this.bHeaderF2.ChampSQL = "SUM(d.pvt-d.remise)";
            this.bHeaderF2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF2.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF2.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderF2.IconPackImg = null;
            this.bHeaderF2.ListView = this.browseF;
            this.bHeaderF2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF2.Text = "C.A.";
            this.bHeaderF2.Width = 60;
            // 
            // bHeaderF3
            // 
            this.bHeaderF3.ChampSQL = "SDIV(SUM(d.pvt-d.remise), (SELECT SUM(d.pvt-d.remise) FROM detvte AS d LEFT JOIN " +
                "ligvte AS l ON(l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderF3.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF3.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF3.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderF3.IconPackImg = null;
            this.bHeaderF3.ListView = this.browseF;
            this.bHeaderF3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF3.Text = "% C.A.";
            this.bHeaderF3.Width = 60;
            // 
            // bHeaderF4
            // 
            this.bHeaderF4.AutoTotal = true;
            this.bHeaderF4.ChampSQL = "SUM(d.qt_vte)";
            this.bHeaderF4.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF4.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF4.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderF4.IconPackImg = null;
            this.bHeaderF4.ListView = this.browseF;
            this.bHeaderF4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF4.Text = "Quantité";
            this.bHeaderF4.Width = 60;
            // 
            // bHeaderF5
            // 
            this.bHeaderF5.ChampSQL = "SDIV(SUM(d.qt_vte), (SELECT SUM(d.qt_vte) FROM detvte AS d LEFT JOIN ligvte AS l ON(" +
                "l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderF5.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF5.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF5.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderF5.IconPackImg = null;
            this.bHeaderF5.ListView = this.browseF;
            this.bHeaderF5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF5.Text = "% Quantité";
            this.bHeaderF5.Width = 60;
            // 
            // bHeaderF9
            // 
            this.bHeaderF9.ChampSQL = "SDIV(SUM(d.qt_vte), COUNT(distinct d.no_ligvte))";
            this.bHeaderF9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF9.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF9.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderF9.IconPackImg = null;
            this.bHeaderF9.InfoToolTip = "Quantités/Clients";
            this.bHeaderF9.ListView = this.browseF;
            this.bHeaderF9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF9.Text = "Indices";
            this.bHeaderF9.Width = 60;
            // 
            // bHeaderF6
            // 
            this.bHeaderF6.ChampSQL = "SDIV(SUM(d.pvt-d.remise),SUM(d.qt_vte))";
            this.bHeaderF6.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF6.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF6.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderF6.IconPackImg = null;
            this.bHeaderF6.ListView = this.browseF;
            this.bHeaderF6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF6.Text = "Prix de vente moyen";
            this.bHeaderF6.Width = 100;
            // 
            // bHeaderF7
            // 
            this.bHeaderF7.ChampSQL = "COUNT(distinct d.no_ligvte)";
            this.bHeaderF7.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF7.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF7.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderF7.IconPackImg = null;
            this.bHeaderF7.ListView = this.browseF;
            this.bHeaderF7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF7.Text = "Clients";
            this.bHeaderF7.Width = 60;
            // 
            // bHeaderF8
            // 
            this.bHeaderF8.ChampSQL = "SDIV(COUNT(distinct d.no_ligvte), (SELECT COUNT(*) FROM ligvte AS l WHERE l.no_en" +
                "tvte IN({0})))";
            this.bHeaderF8.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF8.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF8.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderF8.IconPackImg = null;
            this.bHeaderF8.ListView = this.browseF;
            this.bHeaderF8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF8.Text = "% Client";
            this.bHeaderF8.Width = 60;
            // 
            // bHeaderF10
            // 
            this.bHeaderF10.ChampSQL = "SDIV(SUM(d.pvt-d.remise), COUNT(distinct d.no_ligvte))";
            this.bHeaderF10.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderF10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF10.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderF10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderF10.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderF10.IconPackImg = null;
            this.bHeaderF10.ListView = this.browseF;
            this.bHeaderF10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderF10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderF10.Text = "Prix moyen par débit";
            this.bHeaderF10.Width = 60;
            // 
            // vSousfamille
            // 
            this.vSousfamille.Controls.Add(this.browseSF);
            this.vSousfamille.Location = new System.Drawing.Point(4, 22);
            this.vSousfamille.Name = "vSousfamille";
            this.vSousfamille.Size = new System.Drawing.Size(641, 330);
            this.vSousfamille.TabIndex = 2;
            this.vSousfamille.Text = "Sous-Familles";
            this.vToolTip.SetToolTip(this.vSousfamille, "");
            // 
            // browseSF
            // 
            this.browseSF.ActiveGroupeBy = true;
            this.browseSF.ActiveLecture = false;
            this.browseSF.AllowDrop = true;
            this.browseSF.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseSF.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseSF.BCreer = null;
            this.browseSF.BLien = null;
            this.browseSF.BModifier = null;
            this.browseSF.BSelect = null;
            this.browseSF.BSupprimer = null;
            this.browseSF.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseSF.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseSF.ColorGrille = System.Drawing.Color.LightGray;
            this.browseSF.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseSF.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseSF.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseSF.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseSF.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bHeaderSF1,
            this.bHeaderSF2,
            this.bHeaderSF3,
            this.bHeaderSF4,
            this.bHeaderSF5,
            this.bHeaderSF9,
            this.bHeaderSF6,
            this.bHeaderSF7,
            this.bHeaderSF8,
            this.bHeaderSF10});
            this.browseSF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseSF.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseSF.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseSF.LigneTotal = true;
            this.browseSF.LinkedTabForms = null;
            this.browseSF.Location = new System.Drawing.Point(0, 0);
            this.browseSF.Name = "browseSF";
            this.browseSF.SelectNiveauTree = 0;
            this.browseSF.Size = new System.Drawing.Size(641, 330);
            this.browseSF.SqlAddColSelect = "(SELECT COUNT(*) FROM ligvte AS l WHERE l.no_entvte IN({0}))";
            this.browseSF.SqlAddTable = resources.GetString("browseSF.SqlAddTable");
            this.browseSF.SqlAddWhere = "l.no_entvte IN({0})";
            this.browseSF.SqlAddWhereAvancer = "";
            this.browseSF.SqlChampDeReference = "COALESCE(sf.no_sous_famille,0)";
            this.browseSF.SqlHavingFiltre = "";
            this.browseSF.SQLLien = "";
            this.browseSF.SupportLocalization = false;
            this.browseSF.TabIndex = 1;
            this.browseSF.TailleHeader = 20;
            this.browseSF.Tailleligne = 18;
            this.browseSF.TailleSupHeader = 20;
            this.browseSF.Text = "C.A. par sous-famille";
            this.vToolTip.SetToolTip(this.browseSF, "");
            this.browseSF.TreeColumn = null;
            this.browseSF.TypeFormSaisie = "";
            this.browseSF.EventAvantGesliste += new System.EventHandler(this.browseSF_EventAvantGesliste);
            this.browseSF.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseSF_SelectedIndexChanged);
            // 
            // bHeaderSF1
            // 
            this.bHeaderSF1.ChampSQL = "code_rfs";
            this.bHeaderSF1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF1.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF1.IconPackImg = null;
            this.bHeaderSF1.ImageIndex = 0;
            this.bHeaderSF1.ListView = this.browseSF;
            this.bHeaderSF1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF1.Text = "Sous-Famille";
            this.bHeaderSF1.Width = 100;
            // 
            // bHeaderSF2
            // 
            this.bHeaderSF2.AutoTotal = true;
            this.bHeaderSF2.ChampSQL = "SUM(d.pvt-d.remise)";
            this.bHeaderSF2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF2.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF2.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderSF2.IconPackImg = null;
            this.bHeaderSF2.ListView = this.browseSF;
            this.bHeaderSF2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF2.Text = "C.A.";
            this.bHeaderSF2.Width = 60;
            // 
            // bHeaderSF3
            // 
            this.bHeaderSF3.ChampSQL = "SDIV(SUM(d.pvt-d.remise), (SELECT SUM(d.pvt-d.remise) FROM detvte AS d LEFT JOIN " +
                "ligvte AS l ON(l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderSF3.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF3.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF3.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderSF3.IconPackImg = null;
            this.bHeaderSF3.ListView = this.browseSF;
            this.bHeaderSF3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF3.Text = "% C.A.";
            this.bHeaderSF3.Width = 60;
            // 
            // bHeaderSF4
            // 
            this.bHeaderSF4.AutoTotal = true;
            this.bHeaderSF4.ChampSQL = "SUM(d.qt_vte)";
            this.bHeaderSF4.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF4.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF4.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderSF4.IconPackImg = null;
            this.bHeaderSF4.ListView = this.browseSF;
            this.bHeaderSF4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF4.Text = "Quantité";
            this.bHeaderSF4.Width = 60;
            // 
            // bHeaderSF5
            // 
            this.bHeaderSF5.ChampSQL = "SDIV(SUM(d.qt_vte), (SELECT SUM(d.qt_vte) FROM detvte AS d LEFT JOIN ligvte AS l O" +
                "N(l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderSF5.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF5.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF5.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderSF5.IconPackImg = null;
            this.bHeaderSF5.ListView = this.browseSF;
            this.bHeaderSF5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF5.Text = "% Quantité";
            this.bHeaderSF5.Width = 60;
            // 
            // bHeaderSF9
            // 
            this.bHeaderSF9.ChampSQL = "SDIV(SUM(d.qt_vte), COUNT(distinct d.no_ligvte))";
            this.bHeaderSF9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF9.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF9.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderSF9.IconPackImg = null;
            this.bHeaderSF9.InfoToolTip = "Quantités/Clients";
            this.bHeaderSF9.ListView = this.browseSF;
            this.bHeaderSF9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF9.Text = "Indices";
            this.bHeaderSF9.Width = 60;
            // 
            // bHeaderSF6
            // 
            this.bHeaderSF6.ChampSQL = "SDIV(SUM(d.pvt-d.remise),SUM(d.qt_vte))";
            this.bHeaderSF6.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF6.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF6.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderSF6.IconPackImg = null;
            this.bHeaderSF6.ListView = this.browseSF;
            this.bHeaderSF6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF6.Text = "Prix de vente moyen";
            this.bHeaderSF6.Width = 100;
            // 
            // bHeaderSF7
            // 
            this.bHeaderSF7.ChampSQL = "COUNT(distinct d.no_ligvte)";
            this.bHeaderSF7.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF7.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF7.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderSF7.IconPackImg = null;
            this.bHeaderSF7.ListView = this.browseSF;
            this.bHeaderSF7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF7.Text = "Clients";
            this.bHeaderSF7.Width = 60;
            // 
            // bHeaderSF8
            // 
            this.bHeaderSF8.ChampSQL = "SDIV(COUNT(distinct d.no_ligvte), (SELECT COUNT(*) FROM ligvte AS l WHERE l.no_en" +
                "tvte IN({0})))";
            this.bHeaderSF8.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF8.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF8.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderSF8.IconPackImg = null;
            this.bHeaderSF8.ListView = this.browseSF;
            this.bHeaderSF8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF8.Text = "% Client";
            this.bHeaderSF8.Width = 60;
            // 
            // bHeaderSF10
            // 
            this.bHeaderSF10.ChampSQL = "SDIV(SUM(d.pvt-d.remise), COUNT(distinct d.no_ligvte))";
            this.bHeaderSF10.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderSF10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF10.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderSF10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderSF10.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderSF10.IconPackImg = null;
            this.bHeaderSF10.ListView = this.browseSF;
            this.bHeaderSF10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderSF10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderSF10.Text = "Prix moyen par débit";
            this.bHeaderSF10.Width = 60;
            // 
            // vVendeur
            // 
            this.vVendeur.Controls.Add(this.browseV);
            this.vVendeur.Location = new System.Drawing.Point(4, 22);
            this.vVendeur.Name = "vVendeur";
            this.vVendeur.Size = new System.Drawing.Size(641, 330);
            this.vVendeur.TabIndex = 3;
            this.vVendeur.Text = "Vendeurs";
            this.vToolTip.SetToolTip(this.vVendeur, "");
            // 
            // browseV
            // 
            this.browseV.ActiveGroupeBy = true;
            this.browseV.ActiveLecture = false;
            this.browseV.AllowDrop = true;
            this.browseV.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseV.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseV.BCreer = null;
            this.browseV.BLien = null;
            this.browseV.BModifier = null;
            this.browseV.BSelect = null;
            this.browseV.BSupprimer = null;
            this.browseV.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseV.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseV.ColorGrille = System.Drawing.Color.LightGray;
            this.browseV.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseV.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseV.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseV.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseV.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bHeaderV1,
            this.bHeaderV2,
            this.bHeaderV3,
            this.bHeaderV4,
            this.bHeaderV5,
            this.bHeaderV9,
            this.bHeaderV6,
            this.bHeaderV7,
            this.bHeaderV8,
            this.bHeaderV10});
            this.browseV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseV.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseV.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseV.LigneTotal = true;
            this.browseV.LinkedTabForms = null;
            this.browseV.Location = new System.Drawing.Point(0, 0);
            this.browseV.Name = "browseV";
            this.browseV.SelectNiveauTree = 0;
            this.browseV.Size = new System.Drawing.Size(641, 330);
            this.browseV.SqlAddColSelect = "(SELECT COUNT(*) FROM ligvte AS l WHERE l.no_entvte IN({0}))";
            this.browseV.SqlAddTable = resources.GetString("browseV.SqlAddTable");
            this.browseV.SqlAddWhere = "l.no_entvte IN({0})";
            this.browseV.SqlAddWhereAvancer = "";
            this.browseV.SqlChampDeReference = "COALESCE(v.no_vendeur,0)";
            this.browseV.SqlHavingFiltre = "";
            this.browseV.SQLLien = "";
            this.browseV.SupportLocalization = false;
            this.browseV.TabIndex = 1;
            this.browseV.TailleHeader = 20;
            this.browseV.Tailleligne = 18;
            this.browseV.TailleSupHeader = 20;
            this.browseV.Text = "C.A. par vendeur";
            this.vToolTip.SetToolTip(this.browseV, "");
            this.browseV.TreeColumn = null;
            this.browseV.TypeFormSaisie = "";
            this.browseV.EventAvantGesliste += new System.EventHandler(this.browseV_EventAvantGesliste);
            this.browseV.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseV_SelectedIndexChanged);
            // 
            // bHeaderV1
            // 
            this.bHeaderV1.ChampSQL = "code_rfs";
            this.bHeaderV1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV1.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV1.IconPackImg = null;
            this.bHeaderV1.ImageIndex = 0;
            this.bHeaderV1.ListView = this.browseV;
            this.bHeaderV1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV1.Text = "Sous-Famille";
            this.bHeaderV1.Width = 100;
            // 
            // bHeaderV2
            // 
            this.bHeaderV2.AutoTotal = true;
            this.bHeaderV2.ChampSQL = "SUM(d.pvt-d.remise)";
            this.bHeaderV2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV2.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV2.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderV2.IconPackImg = null;
            this.bHeaderV2.ListView = this.browseV;
            this.bHeaderV2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV2.Text = "C.A.";
            this.bHeaderV2.Width = 60;
            // 
            // bHeaderV3
            // 
            this.bHeaderV3.ChampSQL = "SDIV(SUM(d.pvt-d.remise), (SELECT SUM(d.pvt-d.remise) FROM detvte AS d LEFT JOIN " +
                "ligvte AS l ON(l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderV3.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV3.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV3.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderV3.IconPackImg = null;
            this.bHeaderV3.ListView = this.browseV;
            this.bHeaderV3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV3.Text = "% C.A.";
            this.bHeaderV3.Width = 60;
            // 
            // bHeaderV4
            // 
            this.bHeaderV4.AutoTotal = true;
            this.bHeaderV4.ChampSQL = "SUM(d.qt_vte)";
            this.bHeaderV4.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV4.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV4.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderV4.IconPackImg = null;
            this.bHeaderV4.ListView = this.browseV;
            this.bHeaderV4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV4.Text = "Quantité";
            this.bHeaderV4.Width = 60;
            // 
            // bHeaderV5
            // 
            this.bHeaderV5.ChampSQL = "SDIV(SUM(d.qt_vte), (SELECT SUM(d.qt_vte) FROM detvte AS d LEFT JOIN ligvte AS l ON(" +
                "l.no_ligvte = d.no_ligvte) WHERE l.no_entvte IN({0})))";
            this.bHeaderV5.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV5.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV5.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderV5.IconPackImg = null;
            this.bHeaderV5.ListView = this.browseV;
            this.bHeaderV5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV5.Text = "% Quantité";
            this.bHeaderV5.Width = 60;
            // 
            // bHeaderV9
            // 
            this.bHeaderV9.ChampSQL = "SDIV(SUM(d.qt_vte), COUNT(distinct d.no_ligvte))";
            this.bHeaderV9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV9.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV9.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderV9.IconPackImg = null;
            this.bHeaderV9.InfoToolTip = "Quantités/Clients";
            this.bHeaderV9.ListView = this.browseV;
            this.bHeaderV9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV9.Text = "Indices";
            this.bHeaderV9.Width = 60;
            // 
            // bHeaderV6
            // 
            this.bHeaderV6.ChampSQL = "SDIV(SUM(d.pvt-d.remise),SUM(d.qt_vte))";
            this.bHeaderV6.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV6.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV6.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderV6.IconPackImg = null;
            this.bHeaderV6.ListView = this.browseV;
            this.bHeaderV6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV6.Text = "Prix de vente moyen";
            this.bHeaderV6.Width = 100;
            // 
            // bHeaderV7
            // 
            this.bHeaderV7.ChampSQL = "COUNT(distinct d.no_ligvte)";
            this.bHeaderV7.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV7.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV7.FormatChamp = Listes.ColumnCasing.Entier;
            this.bHeaderV7.IconPackImg = null;
            this.bHeaderV7.ListView = this.browseV;
            this.bHeaderV7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV7.Text = "Clients";
            this.bHeaderV7.Width = 60;
            // 
            // bHeaderV8
            // 
            this.bHeaderV8.ChampSQL = "SDIV(COUNT(distinct d.no_ligvte), (SELECT COUNT(*) FROM ligvte AS l WHERE l.no_en" +
                "tvte IN({0})))";
            this.bHeaderV8.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV8.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV8.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bHeaderV8.IconPackImg = null;
            this.bHeaderV8.ListView = this.browseV;
            this.bHeaderV8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV8.Text = "% Client";
            this.bHeaderV8.Width = 60;
            // 
            // bHeaderV10
            // 
            this.bHeaderV10.ChampSQL = "SDIV(SUM(d.pvt-d.remise), COUNT(distinct d.no_ligvte))";
            this.bHeaderV10.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bHeaderV10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV10.ColForeColor = System.Drawing.Color.Black;
            this.bHeaderV10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bHeaderV10.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bHeaderV10.IconPackImg = null;
            this.bHeaderV10.ListView = this.browseV;
            this.bHeaderV10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bHeaderV10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHeaderV10.Text = "Prix moyen par débit";
            this.bHeaderV10.Width = 60;
            // 
            // vFermer
            // 
            this.vFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vFermer.IconSize = 32;
            this.vFermer.Image = null;
            this.vFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vFermer.ImageFromIconPack = "Fermer";
            this.vFermer.Location = new System.Drawing.Point(586, 407);
            this.vFermer.MultiLineLabel = true;
            this.vFermer.Name = "vFermer";
            this.vFermer.Size = new System.Drawing.Size(75, 23);
            this.vFermer.TabIndex = 1;
            this.vFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vFermer, "Ferme la fenêtre");
            this.vFermer.UseVisualStyleBackColor = true;
            this.vFermer.Click += new System.EventHandler(this.vFermer_Click);
            // 
            // blockDePassage1
            // 
            this.blockDePassage1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.blockDePassage1.BackColor = System.Drawing.SystemColors.Control;
            this.blockDePassage1.Location = new System.Drawing.Point(12, 12);
            this.blockDePassage1.ModeSemaine = false;
            this.blockDePassage1.Name = "blockDePassage1";
            this.blockDePassage1.ParameCaisse = null;
            this.blockDePassage1.Size = new System.Drawing.Size(649, 24);
            this.blockDePassage1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.blockDePassage1, "");
            this.blockDePassage1.EvActionCommande += new System.EventHandler<Ventes.Statistiques.CommandeEventArgs>(this.blockDePassage1_EvActionCommande);
            // 
            // AnalyseRFS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vFermer;
            this.ClientSize = new System.Drawing.Size(673, 442);
            this.Controls.Add(this.blockDePassage1);
            this.Controls.Add(this.vFermer);
            this.Controls.Add(this.vTabControl1);
            this.Name = "AnalyseRFS";
            this.Text = "C.A. Par Rayon/Famille/Sous-Famille/Vendeur";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.AnalyseRFS_Load);
            this.vTabControl1.ResumeLayout(false);
            this.vRayon.ResumeLayout(false);
            this.vFamille.ResumeLayout(false);
            this.vSousfamille.ResumeLayout(false);
            this.vVendeur.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vRayon;
        private MelnoBex.VTabPage vFamille;
        private MelnoBex.VTabPage vSousfamille;
        private MelnoBex.VTabPage vVendeur;
        private MelnoBex.Templates.VButtonTemplate vFermer;
        private Browse.Browse browseSF;
        private Browse.BrowseColumnHeader bHeaderSF1;
        private Browse.BrowseColumnHeader bHeaderSF2;
        private Browse.BrowseColumnHeader bHeaderSF3;
        private Browse.BrowseColumnHeader bHeaderSF4;
        private Browse.BrowseColumnHeader bHeaderSF5;
        private Browse.BrowseColumnHeader bHeaderSF6;
        private Browse.BrowseColumnHeader bHeaderSF7;
        private Browse.BrowseColumnHeader bHeaderSF8;
        private Browse.BrowseColumnHeader bHeaderSF9;
        private Browse.Browse browseF;
        private Browse.BrowseColumnHeader bHeaderF1;
        private Browse.BrowseColumnHeader bHeaderF2;
        private Browse.BrowseColumnHeader bHeaderF3;
        private Browse.BrowseColumnHeader bHeaderF4;
        private Browse.BrowseColumnHeader bHeaderF5;
        private Browse.BrowseColumnHeader bHeaderF6;
        private Browse.BrowseColumnHeader bHeaderF7;
        private Browse.BrowseColumnHeader bHeaderF8;
        private Browse.BrowseColumnHeader bHeaderF9;
        private Browse.Browse browseR;
        private Browse.BrowseColumnHeader bHeaderR1;
        private Browse.BrowseColumnHeader bHeaderR2;
        private Browse.BrowseColumnHeader bHeaderR3;
        private Browse.BrowseColumnHeader bHeaderR4;
        private Browse.BrowseColumnHeader bHeaderR5;
        private Browse.BrowseColumnHeader bHeaderR6;
        private Browse.BrowseColumnHeader bHeaderR7;
        private Browse.BrowseColumnHeader bHeaderR8;
        private Browse.BrowseColumnHeader bHeaderR9;
        private Browse.Browse browseV;
        private Browse.BrowseColumnHeader bHeaderV1;
        private Browse.BrowseColumnHeader bHeaderV2;
        private Browse.BrowseColumnHeader bHeaderV3;
        private Browse.BrowseColumnHeader bHeaderV4;
        private Browse.BrowseColumnHeader bHeaderV5;
        private Browse.BrowseColumnHeader bHeaderV6;
        private Browse.BrowseColumnHeader bHeaderV7;
        private Browse.BrowseColumnHeader bHeaderV8;
        private Browse.BrowseColumnHeader bHeaderV9;
        private BlockDePassage blockDePassage1;
        private Browse.BrowseColumnHeader bHeaderR10;
        private Browse.BrowseColumnHeader bHeaderF10;
        private Browse.BrowseColumnHeader bHeaderSF10;
        private Browse.BrowseColumnHeader bHeaderV10;




    }
}
