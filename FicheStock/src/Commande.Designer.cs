namespace FicheStock
{
	partial class Commande {

		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Code généré par le Concepteur Windows Form

		 
		private void InitializeComponent()
		{
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FicheStock.Commande));
            this.vButton1 = new global::MelnoBex.Templates.VButtonTemplate();
            this.browse2 = new global::Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.bEnt = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.bLigne = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.bMontant = new Browse.BrowseColumnHeader();
            this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader9 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader10 = new Browse.BrowseColumnHeader();
            this.bStyle1 = new global::Listes.BStyle();
            this.bStyle2 = new global::Listes.BStyle();
            this.vComboBox1 = new MelnoBex.VComboBox();
            this.Browse1 = new Browse.Browse();
            this.bColumnHeader1 = new Browse.BrowseColumnHeader();
            this.bMontantTotal = new Browse.BrowseColumnHeader();
            this.bColumnHeader3 = new Browse.BrowseColumnHeader();
            this.bColumnHeader4 = new Browse.BrowseColumnHeader();
            this.bColumnHeader5 = new Browse.BrowseColumnHeader();
            this.vPanel1 = new global::MelnoBex.VPanel();
            this.vPanel2 = new global::MelnoBex.VPanel();
            this.vPanel3 = new global::MelnoBex.VPanel();
            this.avMagasin2 = new global::RenraLix.AvMagasin();
            this.vPanel2.SuspendLayout();
            this.vPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButton1
            // 
            this.vButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(541, 73);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.UseVisualStyleBackColor = false;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // browse2
            // 
            this.browse2.ActiveLecture = false;
            this.browse2.ActiveSelection = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browse2.AutoGT = true;
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.bEnt,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.bLigne,
            this.browseColumnHeader6,
            this.bMontant,
            this.browseColumnHeader8,
            this.browseColumnHeader9,
            this.browseColumnHeader10});
            this.browse2.CreeGT = true;
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.FormatChamp = Listes.ColumnCasing.Lower;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 3);
            this.browse2.Name = "browse2";
            this.browse2.NomDeSauveGarde = "Fs Commande détail";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(616, 64);
            this.browse2.SqlAddOrder = "l.no_ligcde";
            this.browse2.SqlAddTable = resources.GetString("browse2.SqlAddTable");
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "l.no_ligcde";
            this.browse2.SqlChampDonneeGT = "d.qt_cde-d.qt_ann-d.qt_liv";
            this.browse2.SqlChampGT = "lt.libelle";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.SqlNoGT = "lt.no_grille_taille";
            this.browse2.SqlOrderGT = "lt.ordre";
            this.browse2.SqlPosGT = "lt.ordre";
            this.browse2.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) L" +
                "EFT JOIN critmod AS c ON (c.no_modele = m.no_modele)";
            this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2});
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 0;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            this.browse2.EventDataTotal += new Listes.PEventDataTotal(this.browse2_EventDataTotal);
            this.browse2.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browse2_AvantAddColonneTaille);
            this.browse2.ApresConstructionListe += new Listes.EventBrowse(this.browse2_ApresConstructionListe);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "col.libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse2;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Collections";
            this.browseColumnHeader1.Width = 37;
            // 
            // bEnt
            // 
            this.bEnt.ChampSQL = "e.code_ent";
            this.bEnt.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bEnt.ColForeColor = System.Drawing.Color.Black;
            this.bEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bEnt.FormatChamp = Listes.ColumnCasing.Lower;
            this.bEnt.IconPackImg = null;
            this.bEnt.ImageIndex = 0;
            this.bEnt.InfoToolTip = "Numéro des entêtes";
            this.bEnt.ListView = this.browse2;
            this.bEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEnt.Text = "Entêtes";
            this.bEnt.Width = 55;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "e.flag_type";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.Lower;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.InfoToolTip = "Types de commandes";
            this.browseColumnHeader3.ListView = this.browse2;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Types";
            this.browseColumnHeader3.Width = 39;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ImageIndex = 0;
            this.browseColumnHeader4.ListView = this.browse2;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Magasins";
            this.browseColumnHeader4.Width = 74;
            // 
            // bLigne
            // 
            this.bLigne.ChampSQL = "l.code_ligne";
            this.bLigne.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bLigne.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bLigne.ColForeColor = System.Drawing.Color.Black;
            this.bLigne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLigne.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLigne.FormatChamp = Listes.ColumnCasing.Lower;
            this.bLigne.IconPackImg = null;
            this.bLigne.InfoToolTip = "Lignes de commandes";
            this.bLigne.ListView = this.browse2;
            this.bLigne.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bLigne.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLigne.Text = "Lignes";
            this.bLigne.Width = 47;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "l.date_liv";
            this.browseColumnHeader6.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.InfoToolTip = "Dates de réceptions prévisionnelles";
            this.browseColumnHeader6.ListView = this.browse2;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Dates prévisionnelles";
            this.browseColumnHeader6.Width = 74;
            // 
            // bMontant
            // 
            this.bMontant.AutoTotal = true;
            this.bMontant.ChampSQL = "(d.qt_cde-d.qt_ann-d.qt_liv)*d.pa";
            this.bMontant.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bMontant.ColForeColor = System.Drawing.Color.Black;
            this.bMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bMontant.IconPackImg = null;
            this.bMontant.ImageIndex = 0;
            this.bMontant.InfoToolTip = "Montant total du restant à recevoir";
            this.bMontant.ListView = this.browse2;
            this.bMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.Text = "Montant";
            this.bMontant.Width = 55;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.AutoTotal = true;
            this.browseColumnHeader8.ChampSQL = "d.qt_cde-d.qt_ann";
            this.browseColumnHeader8.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader8.FormatChamp = Listes.ColumnCasing.Lower;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.InfoToolTip = "Total commandé";
            this.browseColumnHeader8.ListView = this.browse2;
            this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.Text = "Total";
            this.browseColumnHeader8.Width = 44;
            // 
            // browseColumnHeader9
            // 
            this.browseColumnHeader9.AutoTotal = true;
            this.browseColumnHeader9.ChampSQL = "d.qt_cde-d.qt_liv-d.qt_ann";
            this.browseColumnHeader9.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader9.FormatChamp = Listes.ColumnCasing.Lower;
            this.browseColumnHeader9.IconPackImg = null;
            this.browseColumnHeader9.InfoToolTip = "Restant en commande";
            this.browseColumnHeader9.ListView = this.browse2;
            this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.Text = "Restant";
            this.browseColumnHeader9.Width = 45;
            // 
            // browseColumnHeader10
            // 
            this.browseColumnHeader10.AutoTotal = true;
            this.browseColumnHeader10.ChampSQL = "d.qt_ann";
            this.browseColumnHeader10.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader10.FormatChamp = Listes.ColumnCasing.Lower;
            this.browseColumnHeader10.IconPackImg = null;
            this.browseColumnHeader10.InfoToolTip = "Commandes annulées";
            this.browseColumnHeader10.ListView = this.browse2;
            this.browseColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.Text = "Annulées";
            this.browseColumnHeader10.Width = 48;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vComboBox1
            // 
            this.vComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vComboBox1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBox1.BackColor_ligne2 = System.Drawing.Color.White;
            this.vComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vComboBox1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBox1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBox1.Items.AddRange(new object[] {
            "1 - Toutes les commandes",
            "2 - Commandes de réassort",
            "3 - Commandes de saison"});
            this.vComboBox1.Location = new System.Drawing.Point(347, 75);
            this.vComboBox1.Name = "vComboBox1";
            this.vComboBox1.Size = new System.Drawing.Size(168, 21);
            this.vComboBox1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vComboBox1, "");
            this.vComboBox1.SelectedIndexChanged += new System.EventHandler(this.vComboBox1_SelectedIndexChanged);
            // 
            // Browse1
            // 
            this.Browse1.ActiveLecture = false;
            this.Browse1.AllowDrop = true;
            this.Browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.Browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.Browse1.BCreer = null;
            this.Browse1.BLien = null;
            this.Browse1.BModifier = null;
            this.Browse1.BSelect = null;
            this.Browse1.BSupprimer = null;
            this.Browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.Browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.Browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.Browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.Browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.Browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.Browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.Browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bMontantTotal,
            this.bColumnHeader3,
            this.bColumnHeader4,
            this.bColumnHeader5});
            this.Browse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Browse1.FenetrePop = false;
            this.Browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.Browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.Browse1.LinkedTabForms = null;
            this.Browse1.Location = new System.Drawing.Point(0, 0);
            this.Browse1.Name = "Browse1";
            this.Browse1.NomDeSauveGarde = "Fs Commande Total";
            this.Browse1.SelectNiveauTree = 0;
            this.Browse1.Size = new System.Drawing.Size(616, 53);
            this.Browse1.SqlAddWhereAvancer = "";
            this.Browse1.SqlHavingFiltre = "";
            this.Browse1.SQLLien = "";
            this.Browse1.SupportLocalization = false;
            this.Browse1.TabIndex = 0;
            this.Browse1.TailleHeader = 20;
            this.Browse1.Tailleligne = 18;
            this.Browse1.TailleSupHeader = 20;
            this.Browse1.Text = "Browse1";
            this.vToolTip.SetToolTip(this.Browse1, "");
            this.Browse1.TreeColumn = null;
            this.Browse1.TypeFormSaisie = "";
            this.Browse1.UneLigneSur_2 = true;
            this.Browse1.ApresRestaureColonnes += new System.EventHandler(this.Browse1_ApresRestaureColonnes);
            this.Browse1.ChangeVisibleHScrollbar += new System.EventHandler(this.Browse1_ChangeVisibleHScrollbar);
            this.Browse1.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.Browse1_AvantAddColonneTaille);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.AutoTrie = false;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.Browse1;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.VideSiDouble = true;
            this.bColumnHeader1.Width = 115;
            // 
            // bMontantTotal
            // 
            this.bMontantTotal.AutoTrie = false;
            this.bMontantTotal.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMontantTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontantTotal.ColForeColor = System.Drawing.Color.Black;
            this.bMontantTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontantTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMontantTotal.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bMontantTotal.IconPackImg = null;
            this.bMontantTotal.InfoToolTip = "Montant du total du restant à recevoir";
            this.bMontantTotal.ListView = this.Browse1;
            this.bMontantTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMontantTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontantTotal.Text = "Montant";
            this.bMontantTotal.Width = 55;
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.AutoTrie = false;
            this.bColumnHeader3.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.FormatChamp = Listes.ColumnCasing.Lower;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.InfoToolTip = "Total commandé";
            this.bColumnHeader3.ListView = this.Browse1;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.Text = "Total";
            this.bColumnHeader3.Width = 47;
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.AutoTrie = false;
            this.bColumnHeader4.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.FormatChamp = Listes.ColumnCasing.Lower;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.InfoToolTip = "Restant en commande";
            this.bColumnHeader4.ListView = this.Browse1;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.Text = "Restant";
            this.bColumnHeader4.Width = 45;
            // 
            // bColumnHeader5
            // 
            this.bColumnHeader5.AutoTrie = false;
            this.bColumnHeader5.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader5.FormatChamp = Listes.ColumnCasing.Lower;
            this.bColumnHeader5.IconPackImg = null;
            this.bColumnHeader5.InfoToolTip = "Comnandes annulées";
            this.bColumnHeader5.ListView = this.Browse1;
            this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.Text = "Annulée";
            this.bColumnHeader5.Width = 48;
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(616, 25);
            this.vPanel1.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.Browse1);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel2.Location = new System.Drawing.Point(0, 25);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(616, 53);
            this.vPanel2.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vPanel3
            // 
            this.vPanel3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel3.Controls.Add(this.avMagasin2);
            this.vPanel3.Controls.Add(this.vButton1);
            this.vPanel3.Controls.Add(this.browse2);
            this.vPanel3.Controls.Add(this.vComboBox1);
            this.vPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel3.Location = new System.Drawing.Point(0, 78);
            this.vPanel3.Name = "vPanel3";
            this.vPanel3.Size = new System.Drawing.Size(616, 96);
            this.vPanel3.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vPanel3, "");
            // 
            // avMagasin2
            // 
            this.avMagasin2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avMagasin2.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin2.Intitule = "T&ous les magasins";
            this.avMagasin2.Location = new System.Drawing.Point(0, 75);
            this.avMagasin2.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasin2.Name = "avMagasin2";
            this.avMagasin2.Size = new System.Drawing.Size(341, 21);
            this.avMagasin2.TabIndex = 4;
            this.avMagasin2.TMagasin = global::RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.vToolTip.SetToolTip(this.avMagasin2, "");
            this.avMagasin2.DataChanged += new System.EventHandler(this.avMagasin1_ChangerCodeMag);
            // 
            // Commande
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.vPanel3);
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 300;
            this.FormMinimumSize = new System.Drawing.Size(624, 300);
            this.FormSize = new System.Drawing.Size(624, 300);
            this.FormWidth = 624;
            this.Name = "Commande";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(616, 174);
            this.Titre = "Commandes";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Commande_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.Commande_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Commande_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.vPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private MelnoBex.Templates.VButtonTemplate vButton1;
        private Browse.Browse browse2;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader bEnt;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader bLigne;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        private Browse.BrowseColumnHeader bMontant;
        private Browse.BrowseColumnHeader browseColumnHeader8;
        private Browse.BrowseColumnHeader browseColumnHeader9;
        private Browse.BrowseColumnHeader browseColumnHeader10;
        internal MelnoBex.VComboBox vComboBox1;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Browse.Browse Browse1;
        private Browse.BrowseColumnHeader bColumnHeader1;
        private Browse.BrowseColumnHeader bMontantTotal;
        private Browse.BrowseColumnHeader bColumnHeader3;
        private Browse.BrowseColumnHeader bColumnHeader4;
        private Browse.BrowseColumnHeader bColumnHeader5;
        public IModele infoModele1;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.VPanel vPanel3;
        private RenraLix.AvMagasin avMagasin2;
	}
}
