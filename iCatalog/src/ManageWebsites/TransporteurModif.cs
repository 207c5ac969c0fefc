/*
 * Edits one carrier row of si_transporteur together with one shipping-cost grid per country, each
 * grid being a set of tiers with an amount and a cost. LoadingData first fills _Grilles from the
 * database, keyed by country number. ReceiptSQLData then fills the fields and calls
 * updateUIForPays, which picks or creates the grid for the chosen country and makes it
 * _CurrentGrille. The tier list, the tier buttons, the tier-type combo and the copy dialog all
 * read or change _CurrentGrille, and the list builds its rows through fillGrille. On save, the
 * insert or update of the carrier row carries the save instruction of every grid in _Grilles as
 * child instructions, while deletion sends a quarantine instruction for the carrier row alone.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RenraLix;
using MelnoBex;
using LienSGBDM;
using LienSGBDM.UIs;
using Listes;
using logger;
using JaldaNex;
using FicheStock;

using TemplateRecord;
using sydaZo.GestionFP;

namespace iCatalog.ManageWebsites
{
	/// <summary>
	/// Record editor bound to si_transporteur through IdTable, SqlSelect and TableSchema, whose
	/// overrides supply the load, check and save steps for one carrier and its grids.
	/// </summary>
	public class TransporteurModif : RecordSQLObject
	{
		private VGroupBox vGroupBoxWebsite;
		private VLabel vLabel2;
		private VLabel vLabel1;
		private AvRechFile avRechFileSite;
		private SchemaTextBox schemaTextBoxNom;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Grid shown in the list and changed by every edit handler. It stays null until a
		/// non-empty country has been chosen, and every handler checks it before use.
		/// </summary>
		private sydaZo.GestionFP.FraisDePort _CurrentGrille = null;
		/// <summary>
		/// All grids of this carrier by country number: those loaded from the database plus those
		/// created when a new country is chosen. Only these grids are saved, and only these can be
		/// copied from.
		/// </summary>
		private Dictionary<string, sydaZo.GestionFP.FraisDePort> _Grilles = new Dictionary<string, sydaZo.GestionFP.FraisDePort>();
		private VButton vButtonSupPalier;
		private VButton vButtonNewPalier;
		private ListeAvecBouton listeGrille;
		private MelnoBex.Templates.VExplainations vExplainations1;
		private VLabel vLabel3;
		private VButton vButtonCopy;
		private BColumnHeader bColumnHeader1;
		private BColumnHeader bColumnHeader2;
		private AvRechFile avRechFilePays;
		private VTabControl vTabControl1;
		private VTabPage tabPage1;
		private VTabPage tabPage2;
		private VTextBox vTextBoxDescription;
		private AvComboBoxEnum avComboBoxEnumType;
		private VLabel vLabel4;
		private AvRechFile avRechFileRFS;
		private VLabel vLabel5;
		/// <summary>
		/// Description as shown after the last load, used by InstructionUpdate to decide whether
		/// the description column is sent.
		/// </summary>
		private string _CurrentDesc = "";

		public TransporteurModif()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			// The columns' TypeSaisie values index this collection to pick the numeric input used
			// when editing a cell.
			listeGrille.ControlSaisies.Add(new AvRControlNumerique());
			listeGrille.ControlSaisies.Add(new AvRControlNumerique());
			// The list calls this delegate to get its rows, so each GeneListe call in this class
			// rebuilds the rows from whatever _CurrentGrille holds at that moment.
			listeGrille.ThreadStart = new ListeAvecBouton.ListDelegateOrder(fillGrille);

		}

		/// <summary>
		/// Fills the list from the current grid. Tiers marked Zombie are hidden. Each row's Tag
		/// holds its Palier, which the edit and delete handlers read back.
		/// </summary>
		private void fillGrille(ref BListViewItem SelectedItem, BListViewItemCollection Items)
		{
			// With no current grid the list gets no rows.
			if (_CurrentGrille != null)
			{
				BListViewItem List;
				foreach (FraisDePort.Palier pal in _CurrentGrille)
				{

					if (pal.Zombie == false)
					{
						List = new BListViewItem(2);
						List.data[0].Donnee = pal.MontantPalier;
						List.data[1].Donnee = pal.Valeur;
						List.Tag = pal;
						Items.Add(List);
					}
				}
			}
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            Listes.ORecherche orecherche1 = new Listes.ORecherche();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.listeGrille = new Listes.ListeAvecBouton();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vGroupBoxWebsite = new MelnoBex.VGroupBox();
            this.avRechFileRFS = new RenraLix.AvRechFile();
            this.vLabel5 = new MelnoBex.VLabel();
            this.schemaTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avRechFileSite = new RenraLix.AvRechFile();
            this.avRechFilePays = new RenraLix.AvRechFile();
            this.vButtonCopy = new MelnoBex.VButton();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vButtonSupPalier = new MelnoBex.VButton();
            this.vButtonNewPalier = new MelnoBex.VButton();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.tabPage1 = new MelnoBex.VTabPage();
            this.avComboBoxEnumType = new MelnoBex.AvComboBoxEnum();
            this.vLabel4 = new MelnoBex.VLabel();
            this.tabPage2 = new MelnoBex.VTabPage();
            this.vTextBoxDescription = new MelnoBex.VTextBox();
            this.vGroupBoxWebsite.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.ColonneEdit = true;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.listeGrille;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.PosIndex = 1;
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Montant des frais";
            this.bColumnHeader2.TypeSaisie = ((ushort)(2));
            this.bColumnHeader2.Width = 120;
            // 
            // listeGrille
            // 
            this.listeGrille.AllowDrop = true;
            this.listeGrille.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listeGrille.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeGrille.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeGrille.BCreer = null;
            this.listeGrille.BModifier = null;
            this.listeGrille.BSelect = null;
            this.listeGrille.BSupprimer = null;
            orecherche1.ColonneRecherche = this.bColumnHeader2;
            orecherche1.OrdreCroissant = false;
            this.listeGrille.ColonnesRecherche.Add(orecherche1);
            this.listeGrille.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeGrille.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeGrille.ColorGrille = System.Drawing.Color.LightGray;
            this.listeGrille.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.listeGrille.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeGrille.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.listeGrille.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeGrille.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2});
            this.listeGrille.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeGrille.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeGrille.Location = new System.Drawing.Point(6, 74);
            this.listeGrille.Name = "listeGrille";
            this.listeGrille.SaisieBox = true;
            this.listeGrille.SelectNiveauTree = ((sbyte)(0));
            this.listeGrille.Size = new System.Drawing.Size(412, 231);
            this.listeGrille.TabIndex = 5;
            this.listeGrille.TailleHeader = 20;
            this.listeGrille.Tailleligne = 18;
            this.listeGrille.TailleSupHeader = 20;
            this.listeGrille.Text = "listeGrille";
            this.listeGrille.TreeColumn = null;
            this.listeGrille.TypeFormSaisie = "";
            this.listeGrille.ValideEdit += new Listes.BListView.PEdit(this.listeGrille_ValideEdit);
            this.listeGrille.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listeGrille_SelectedIndexChanged);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.ColonneEdit = true;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageIndex = 0;
            this.bColumnHeader1.ListView = this.listeGrille;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Palier";
            this.bColumnHeader1.TypeSaisie = ((ushort)(1));
            this.bColumnHeader1.Width = 120;
            // 
            // vGroupBoxWebsite
            // 
            this.vGroupBoxWebsite.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxWebsite.Controls.Add(this.avRechFileRFS);
            this.vGroupBoxWebsite.Controls.Add(this.vLabel5);
            this.vGroupBoxWebsite.Controls.Add(this.schemaTextBoxNom);
            this.vGroupBoxWebsite.Controls.Add(this.vLabel2);
            this.vGroupBoxWebsite.Controls.Add(this.vLabel1);
            this.vGroupBoxWebsite.Controls.Add(this.avRechFileSite);
            this.vGroupBoxWebsite.Dock = System.Windows.Forms.DockStyle.Top;
            this.vGroupBoxWebsite.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxWebsite.Name = "vGroupBoxWebsite";
            this.vGroupBoxWebsite.Size = new System.Drawing.Size(432, 117);
            this.vGroupBoxWebsite.TabIndex = 0;
            this.vGroupBoxWebsite.TabStop = false;
            this.vGroupBoxWebsite.Text = "Informations sur le transporteur";
            // 
            // avRechFileRFS
            // 
            this.avRechFileRFS.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileRFS.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileRFS.IgnoreRef = "";
            this.avRechFileRFS.Location = new System.Drawing.Point(250, 83);
            this.avRechFileRFS.Name = "avRechFileRFS";
            this.avRechFileRFS.Size = new System.Drawing.Size(172, 21);
            this.avRechFileRFS.TabIndex = 5;
            this.avRechFileRFS.TableToUse = RenraLix.AvRechFile.table.SousFamille;
            this.avRechFileRFS.Titre = "";
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(16, 86);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(224, 28);
            this.vLabel5.TabIndex = 3;
            this.vLabel5.Text = "RFS dans laquelle facturer les frais de port :";
            // 
            // schemaTextBoxNom
            // 
            this.schemaTextBoxNom.Champs = "nom";
            this.schemaTextBoxNom.FileSchema = this.TableSchema;
            this.schemaTextBoxNom.ForceColor = false;
            this.schemaTextBoxNom.Location = new System.Drawing.Point(142, 23);
            this.schemaTextBoxNom.Name = "schemaTextBoxNom";
            this.schemaTextBoxNom.Size = new System.Drawing.Size(241, 20);
            this.schemaTextBoxNom.TabIndex = 1;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(16, 61);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(224, 16);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Ce fournisseur livre les produits du site : ";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(16, 26);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(120, 21);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Nom du transporteur :";
            // 
            // avRechFileSite
            // 
            this.avRechFileSite.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileSite.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileSite.IgnoreRef = "";
            this.avRechFileSite.Location = new System.Drawing.Point(250, 56);
            this.avRechFileSite.Name = "avRechFileSite";
            this.avRechFileSite.Size = new System.Drawing.Size(172, 21);
            this.avRechFileSite.TabIndex = 3;
            this.avRechFileSite.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            this.avRechFileSite.Titre = "";
            // 
            // avRechFilePays
            // 
            this.avRechFilePays.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFilePays.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFilePays.IgnoreRef = "";
            this.avRechFilePays.Location = new System.Drawing.Point(162, 7);
            this.avRechFilePays.Name = "avRechFilePays";
            this.avRechFilePays.Size = new System.Drawing.Size(239, 21);
            this.avRechFilePays.TabIndex = 1;
            this.avRechFilePays.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.avRechFilePays.Titre = "";
            this.avRechFilePays.DataValidated += new System.EventHandler(this.avRechFilePays_DataValidated);
            // 
            // vButtonCopy
            // 
            this.vButtonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCopy.IconSize = 32;
            this.vButtonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCopy.ImageFromIconPack = null;
            this.vButtonCopy.Location = new System.Drawing.Point(262, 311);
            this.vButtonCopy.MultiLineLabel = true;
            this.vButtonCopy.Name = "vButtonCopy";
            this.vButtonCopy.Size = new System.Drawing.Size(156, 23);
            this.vButtonCopy.TabIndex = 8;
            this.vButtonCopy.Text = "&Copier une la grille de ...";
            this.vButtonCopy.UseVisualStyleBackColor = true;
            this.vButtonCopy.Click += new System.EventHandler(this.vButtonCopy_Click);
            // 
            // vExplainations1
            // 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(6, 31);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(250, 37);
            this.vExplainations1.TabIndex = 2;
            this.vExplainations1.Text = "Les pays dont la grille n\'est pas remplie ne seront pas livrables avec ce transpor" +
                "teur sur votre site";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(3, 10);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(153, 15);
            this.vLabel3.TabIndex = 0;
            this.vLabel3.Text = "Saisie pour la destination : ";
            // 
            // vButtonSupPalier
            // 
            this.vButtonSupPalier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSupPalier.IconSize = 32;
            this.vButtonSupPalier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSupPalier.ImageFromIconPack = "Supprimer";
            this.vButtonSupPalier.Location = new System.Drawing.Point(120, 311);
            this.vButtonSupPalier.MultiLineLabel = true;
            this.vButtonSupPalier.Name = "vButtonSupPalier";
            this.vButtonSupPalier.Size = new System.Drawing.Size(116, 23);
            this.vButtonSupPalier.TabIndex = 7;
            this.vButtonSupPalier.Text = "&Supprimer palier";
            this.vButtonSupPalier.UseVisualStyleBackColor = true;
            this.vButtonSupPalier.Click += new System.EventHandler(this.vButtonSupPalier_Click);
            // 
            // vButtonNewPalier
            // 
            this.vButtonNewPalier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonNewPalier.IconSize = 32;
            this.vButtonNewPalier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonNewPalier.ImageFromIconPack = "Creer";
            this.vButtonNewPalier.Location = new System.Drawing.Point(6, 311);
            this.vButtonNewPalier.MultiLineLabel = true;
            this.vButtonNewPalier.Name = "vButtonNewPalier";
            this.vButtonNewPalier.Size = new System.Drawing.Size(108, 23);
            this.vButtonNewPalier.TabIndex = 6;
            this.vButtonNewPalier.Text = "&Nouveau palier";
            this.vButtonNewPalier.UseVisualStyleBackColor = true;
            this.vButtonNewPalier.Click += new System.EventHandler(this.vButtonNewPalier_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.tabPage1);
            this.vTabControl1.Controls.Add(this.tabPage2);
            this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl1.Location = new System.Drawing.Point(0, 117);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(432, 366);
            this.vTabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.avComboBoxEnumType);
            this.tabPage1.Controls.Add(this.vLabel4);
            this.tabPage1.Controls.Add(this.avRechFilePays);
            this.tabPage1.Controls.Add(this.vLabel3);
            this.tabPage1.Controls.Add(this.vButtonCopy);
            this.tabPage1.Controls.Add(this.vExplainations1);
            this.tabPage1.Controls.Add(this.vButtonSupPalier);
            this.tabPage1.Controls.Add(this.listeGrille);
            this.tabPage1.Controls.Add(this.vButtonNewPalier);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(424, 340);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Grille de frais de port";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // avComboBoxEnumType
            // 
            this.avComboBoxEnumType.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumType.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumType.DropDownWidth = 166;
            this.avComboBoxEnumType.Enumeration = "sydaZo.GestionFP.TypePalier";
            this.avComboBoxEnumType.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumType.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumType.FormattingEnabled = true;
            this.avComboBoxEnumType.Location = new System.Drawing.Point(262, 47);
            this.avComboBoxEnumType.Name = "avComboBoxEnumType";
            this.avComboBoxEnumType.Size = new System.Drawing.Size(156, 21);
            this.avComboBoxEnumType.TabIndex = 4;
            this.avComboBoxEnumType.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumType_SelectedIndexChanged_1);
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(259, 31);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(85, 13);
            this.vLabel4.TabIndex = 3;
            this.vLabel4.Text = "Type de paliers :";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.vTextBoxDescription);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(424, 369);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Description du transporteur";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // vTextBoxDescription
            // 
            this.vTextBoxDescription.AcceptsReturn = true;
            this.vTextBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxDescription.ForceColor = false;
            this.vTextBoxDescription.Location = new System.Drawing.Point(6, 6);
            this.vTextBoxDescription.Multiline = true;
            this.vTextBoxDescription.Name = "vTextBoxDescription";
            this.vTextBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.vTextBoxDescription.Size = new System.Drawing.Size(412, 357);
            this.vTextBoxDescription.TabIndex = 0;
            // 
            // TransporteurModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vGroupBoxWebsite);
            this.IdTable = "no_si_transporteur";
            this.MinimumSize = new System.Drawing.Size(432, 300);
            this.Name = "TransporteurModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(432, 483);
            this.SqlSelect = "trp.no_si_transporteur, trp.no_si_site, trp.nom, trp.description, trp.no_sous_fam" +
                "ille FROM si_transporteur AS trp";
            this.TableSchema.Table = "si_transporteur";
            this.vGroupBoxWebsite.ResumeLayout(false);
            this.vGroupBoxWebsite.PerformLayout();
            this.vTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		protected override string GetSQLTableName()
		{
			return "si_transporteur";
		}

		protected override string GetTitleOnCreate()
		{
			// Create and update both start the country picker on the user's default country.
			avRechFilePays.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
			return(LoadResources.LoadPack.Translate("Création d'un transporteur"));
		}

		protected override string GetTitleOnUpdate()
		{
			avRechFilePays.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
			return(LoadResources.LoadPack.Translate("Paramétrage d'un transporteur"));
		}

		
		protected override object LoadingData(DesignProgress.Traitment ReadingTraitment)
		{

			// Grids are reloaded on every load and keyed by country number. A second grid for the
			// same country would make Add throw.
			_Grilles.Clear();
			// The carrier number _Reference selects which grids are read, and each grid comes back
			// with its own country number.
			foreach ( sydaZo.GestionFP.FraisDePort PalierGrille in sydaZo.GestionFP.FraisDePort.LoadFromBase(ReadingTraitment, LienSGBDM.SGBDM.ListeConnexions, Convert.ToString(_Reference)) )
			{
				_Grilles.Add( PalierGrille.NoPays, PalierGrille );
			}


			// The grids are already in _Grilles when the base load runs.
			return base.LoadingData (ReadingTraitment);
		}





		protected override void ReceiptSQLData( string[] SqlDatas )
		{
			base.ReceiptSQLData (SqlDatas);
			// Column order follows SqlSelect: 0 id, 1 site, 2 name, 3 description, 4 billing
			// sub-family.
			avRechFileSite.Choix = SqlDatas[1];
			schemaTextBoxNom.Text = SqlDatas[2];
			// The stored description is split on '\n' into lines. _CurrentDesc is read back from
			// Text after that assignment, so the update compares against the text as the box
			// rebuilt it, not against the raw column value.
			vTextBoxDescription.Lines = SqlDatas[3].Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
			_CurrentDesc = vTextBoxDescription.Text;
			avRechFileRFS.Choix = SqlDatas[4];
			// Runs after the fields are filled so the grid for the selected country is shown.
			updateUIForPays();
		}

		/// <summary>
		/// Both lookups are checked even when the first one fails. The record is accepted only if
		/// both the site and the billing sub-family pass.
		/// </summary>
		protected override bool CheckData()
		{
			bool Saved = true;
			if (!avRechFileSite.CheckMustExist(true))
			{
				Saved = false;
			}
			if (!avRechFileRFS.CheckMustExist(true))
			{
				Saved = false;
			}
			
			return Saved;
		}

		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			// The carrier fields are taken straight from the controls at save time, with the name
			// in lower case as on update.
			RepGestionBase.Replication.Instruction retour = new RepGestionBase.Replication.InstructionInsert("si_transporteur",
				new RepGestionBase.Replication.Field[] {
					new RepGestionBase.Replication.Field("no_si_site", avRechFileSite.Choix),
					new RepGestionBase.Replication.Field("nom", schemaTextBoxNom.Text.ToLower()),
					new RepGestionBase.Replication.Field("no_sous_famille", avRechFileRFS.Choix),
					new RepGestionBase.Replication.Field("description", vTextBoxDescription.Text)}
				);
			// The grid instructions are nested under the insert. This includes empty grids created
			// only by choosing a country.
			foreach (sydaZo.GestionFP.FraisDePort grid in _Grilles.Values)
			{
				retour.Instructions.Add(grid.GetInstructionSave());
			}
			return retour;
		}

		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			// The field list is built one field at a time so that the description can be left out
			// when it has not changed.
			RepGestionBase.Replication.Fields champsModif = new RepGestionBase.Replication.Fields();
			champsModif.Add(new RepGestionBase.Replication.Field("no_si_site", avRechFileSite.Choix));
			// The carrier name is always stored in lower case, on both insert and update.
			champsModif.Add(new RepGestionBase.Replication.Field("nom", schemaTextBoxNom.Text.ToLower()));
			champsModif.Add(new RepGestionBase.Replication.Field("no_sous_famille", avRechFileRFS.Choix));
			// Only a changed description is sent. Site, name and billing category are always sent.
			if (vTextBoxDescription.Text != _CurrentDesc)
			{
				champsModif.Add(new RepGestionBase.Replication.Field("description", vTextBoxDescription.Text));
			}
			RepGestionBase.Replication.Instruction retour = new RepGestionBase.Replication.InstructionUpdate("si_transporteur",
				champsModif,
				reference);
			// As on insert, every grid in _Grilles is saved with the carrier update, whether or
			// not it was edited.
			foreach (sydaZo.GestionFP.FraisDePort grid in _Grilles.Values)
			{
				retour.Instructions.Add(grid.GetInstructionSave());
			}
			return retour;
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			RepCommon.TypeQuarantaine desctructiveQuarantaine = RepCommon.TypeQuarantaine.RAF;
			// Any value other than "0" quarantines the row. Only "0" removes it destructively.
			if (Quarantaine != "0")
				desctructiveQuarantaine = RepCommon.TypeQuarantaine.Enable;

			return new RepGestionBase.Replication.InstructionQuarantaine("si_transporteur", reference, desctructiveQuarantaine);
		}

		/// <summary>
		/// Makes the chosen country's grid current, matches the controls to it and rebuilds the
		/// list. It runs after a load, when a country is validated, and after a copy.
		/// </summary>
		private void updateUIForPays()
		{
			string nopays = avRechFilePays.Choix;
			// An empty country choice leaves _CurrentGrille on the previously shown grid.
			if (nopays != "")
			{
				if (_Grilles.ContainsKey(nopays))
				{
					_CurrentGrille = _Grilles[nopays];
				}
				else
				{
					// Choosing a country that has no grid creates an empty one and adds it to
					// _Grilles. Every grid in _Grilles is written on save, including ones that
					// were only viewed.
					_CurrentGrille = sydaZo.GestionFP.FraisDePort.CreateNew(Convert.ToString(_Reference), nopays);
					_Grilles.Add(nopays, _CurrentGrille); 
				}
			}
			// Every grid control stays disabled until some grid has been current. Once it has,
			// they stay enabled even if the country box is cleared later.
			if (_CurrentGrille != null)
			{
				avComboBoxEnumType.Enabled = true;
				// Shows the stored tier type. If this changes the combo's selection, its change
				// handler writes the same value back into the grid.
				avComboBoxEnumType.SelectedItem = _CurrentGrille.MethodeGestionPanier;
				listeGrille.Enabled = true;
				vButtonCopy.Enabled = true;
				vButtonNewPalier.Enabled = true;
				// The delete button follows the list's current selection, which may still point at
				// a row of the grid shown before.
				if (listeGrille.SelectValide() == true)
				{
					vButtonSupPalier.Enabled = true;
				}
				else
				{
					vButtonSupPalier.Enabled = false;
				}
			}
			else
			{
				avComboBoxEnumType.Enabled = false;
				listeGrille.Enabled = false;
				vButtonCopy.Enabled = false;
				vButtonNewPalier.Enabled = false;
				vButtonSupPalier.Enabled = false;
			}

			// Rebuilt in both branches, so a disabled list is redrawn as well.
			listeGrille.GeneListe();
		}

		private void avRechFilePays_DataValidated(object sender, System.EventArgs e)
		{
			updateUIForPays();
		}

		private void vButtonNewPalier_Click(object sender, System.EventArgs e)
		{
			// Without a current grid the button does nothing.
			if (_CurrentGrille != null)
			{
				int maxmontant = 0;
				int prevmax = 0;
				// After the loop, maxmontant holds the last amount and prevmax the one before it.
				foreach(sydaZo.GestionFP.FraisDePort.Palier pal in _CurrentGrille)
				{
					prevmax = maxmontant;
					maxmontant = pal.MontantPalier;
				}
				// The new tier amount extends the last step. With tiers 10 then 20 it gives 20 +
				// (20 - 10) = 30. With a single tier at 10, prevmax stays 0, so it gives 10 + 10 =
				// 20. The amounts are taken in the grid's enumeration order.
				int newmontant = maxmontant + Convert.ToInt32(Math.Abs(maxmontant - prevmax));
				// An empty grid, or one whose last two amounts are both 0, would give 0 here, so
				// the first tier becomes 1 instead.
				if (newmontant == 0) 
					newmontant = 1;
				// Tiers are keyed by their amount. The new tier starts with a cost of 0 and is
				// then edited in the list.
				_CurrentGrille.ConfigurationPalier(newmontant, 0);
				listeGrille.GeneListe();
			}
		}

		/// <summary>
		/// Handles a cell edit in the tier list. Column 0 is the tier amount and column 1 is its
		/// cost. Setting e.Valide to false rejects the edit.
		/// </summary>
		private void listeGrille_ValideEdit(object sender, EventArgsEdit e)
		{
			// The cell value is applied only after its input control validates it.
			if (listeGrille.ControlSaisies[listeGrille.Columns[e.Colonne].TypeSaisie].OnValidating() == true)
			{
				// Row index checked so an edit on a row that no longer exists is ignored.
				if (e.Ligne >= 0 && e.Ligne < listeGrille.Items.Count)
				{
					FraisDePort.Palier pal = (FraisDePort.Palier)listeGrille.Items[e.Ligne].Tag;
					decimal val = Convert.ToDecimal(((AvRControlNumerique)listeGrille.ControlSaisies[listeGrille.Columns[e.Colonne].TypeSaisie]).Donnee);
					int newmontant;
					switch (e.Colonne)
					{
						// The amount is changed through ChangePalier, which moves the tier from
						// its old amount to the new one.
						case 0:
							// The amount column is converted to an integer, so a decimal entry is
							// rounded before the duplicate check.
							newmontant = Convert.ToInt32(val);
							if (newmontant != pal.MontantPalier)
							{
								// Amounts must stay unique within a grid. Setting Valide to false
								// rejects a clash and keeps the old amount.
								if (_CurrentGrille.IsPalierExists(newmontant) == true)
								{
									e.Valide = false;
								}
								else
								{
									_CurrentGrille.ChangePalier(pal.MontantPalier, newmontant);
								}
							}
							break;

						// Cost column. Calling ConfigurationPalier with the tier's own amount sets
						// its cost. Entering the same cost again makes no call.
						case 1:
							decimal newval = val;
							if (newval != pal.Valeur)
							{
								_CurrentGrille.ConfigurationPalier(pal.MontantPalier, newval);
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// The delete button needs both a valid selection and a current grid.
		/// </summary>
		private void listeGrille_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listeGrille.SelectValide() == true && _CurrentGrille != null)
			{
				vButtonSupPalier.Enabled = true;
			}
			else
			{
				vButtonSupPalier.Enabled = false;
			}
		}

		/// <summary>
		/// Removes the selected tier from the current grid and rebuilds the list. Nothing happens
		/// without a valid selection.
		/// </summary>
		private void vButtonSupPalier_Click(object sender, System.EventArgs e)
		{
			if (listeGrille.SelectValide() == true && _CurrentGrille != null)
			{
				// The row's Tag gives the tier, and it is dropped by amount.
				FraisDePort.Palier pal = (FraisDePort.Palier)listeGrille.Items[listeGrille.Selected].Tag;
				_CurrentGrille.DropPalier(pal.MontantPalier);
				listeGrille.GeneListe();
			}
		}

		private void avComboBoxEnumType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_CurrentGrille != null)
			{
                _CurrentGrille.MethodeGestionPanier = (TypePalier)avComboBoxEnumType.SelectedItem;
			}
		}

		/// <summary>
		/// Opens the copy dialog as a window owned by this editor's form. The result is handled in
		/// winCopy_ApresParentReactive instead of here.
		/// </summary>
		private void vButtonCopy_Click(object sender, System.EventArgs e)
		{
			if (_CurrentGrille != null)
			{
				CopyFPGridFrom winCopy = new CopyFPGridFrom();
				winCopy.ApresParentReactive+= new EventHandler(winCopy_ApresParentReactive);
				winCopy.ShowOwned(FindForm());
			}
		}

		/// <summary>
		/// The sender is the dialog opened by vButtonCopy_Click. Only a result of OK leads to a
		/// copy, and the source country is read from its NoPays.
		/// </summary>
		private void winCopy_ApresParentReactive(object sender, EventArgs e)
		{
			if (_CurrentGrille != null)
			{
				CopyFPGridFrom winCopy = (CopyFPGridFrom)sender;
				if (winCopy.DialogResult == DialogResult.OK)
				{
					// A grid can only be copied from a country already in _Grilles, meaning one
					// loaded from the database or opened earlier in this editor.
					if (_Grilles.ContainsKey(winCopy.NoPays) == false)
					{
						RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("La grille de frais de port pour le pays indiquée est introuvable : la copie n'a pas été effectuée !")));
					}
					else
					{
						// The current grid is replaced in place, so it stays in _Grilles under its
						// own country. The UI is then refreshed from it.
						_CurrentGrille.ReplaceWithGrid(_Grilles[winCopy.NoPays]);
						// Runs updateUIForPays again, which keeps the same current grid because
						// the country choice has not changed, and redraws the copied tiers.
						updateUIForPays();
					}
				}
			}
		}

		/// <summary>
		/// Handler attached to the tier-type combo. It stores the chosen TypePalier in the current
		/// grid, and that value is saved with the grid.
		/// </summary>
		private void avComboBoxEnumType_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			if (_CurrentGrille!= null)
			{
				_CurrentGrille.MethodeGestionPanier = (TypePalier)avComboBoxEnumType.SelectedItem;
			}
		}
	}
}
