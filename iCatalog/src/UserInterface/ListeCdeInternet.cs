/*
 * Shows the client orders of type 0 in one browse grid and lets the user open, create, assign, and
 * print them. The grid is moved into whichever tab page is selected, and ManageCondition then sets
 * the SQL filter for that tab before reloading. Column formatters and the row-icon callback turn
 * raw order fields into readable numbers, state labels and per-state icons. Selection changes
 * enable the action buttons according to the user's rights and the order's preparer. Profile
 * assignment and invoice collection run inside a Traitment, passing their input through
 * ContextData and getting results back through ContextReturnData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using Browse;
using logger;
using LoadResources;
using Listes;
using LienSGBDM;
using LienSGBDM.Impressions;
using RepClient;
using RepCommon;
using DesignProgress;
using RepGestionSQL;
using MelnoBex;
using MelnoBex.Templates;
using sydaZo.GestionCdes;

namespace iCatalog.UserInterface
{
	/// <summary>
	/// Description résumée de ListeCdeInternet.
	/// </summary>
	public class ListeCdeInternet : VForm
	{
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This one grid of orders is shared by all seven tabs, so its columns, styles and current
        /// selection carry over when the user switches tab.
        /// </summary>
        private Browse.Browse browseCdes;
        private Browse.BrowseColumnHeader bColCdeSite;
        private Browse.BrowseColumnHeader bColCdeClient;
        private Browse.BrowseColumnHeader bColCdeDateCde;
        /// <summary>
        /// Hidden by the constructor, but still queried. FormatCdeState turns the stored etat into
        /// its description, and IconCde reads the same field to pick the row style.
        /// </summary>
        private Browse.BrowseColumnHeader bColCdeEtatCde;
        private Browse.BrowseColumnHeader bColCdeRemise;
        private Browse.BrowseColumnHeader bColCdeFdP;
        /// <summary>
        /// The amount is computed in SQL as totalttc minus remise_client plus frais_de_port, so a
        /// total of 100 with a discount of 5 and postage of 7 shows 102.
        /// </summary>
        private Browse.BrowseColumnHeader bColCdeTotalTTC;
        /// <summary>
        /// Selects five fields but displays one text, which FormatCdeNo builds from them.
        /// </summary>
        private Browse.BrowseColumnHeader bColCdeNoCde;
        private Browse.BrowseColumnHeader bColCdeProfil;
        private MelnoBex.VButton vButtonGerer;
        private MelnoBex.VTabControl vTabControlCdes;
        /// <summary>
        /// This tab is a plain TabPage, unlike the others, and the designer places browseCdes in
        /// it, so it owns the grid when the form opens.
        /// </summary>
        private System.Windows.Forms.TabPage vTabPageAtraiter;
        private MelnoBex.VTabPage vTabPageAnnulees;
        private MelnoBex.VTabPage vTabPageToutes;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCreer;
        private MelnoBex.VButton vButtonBC;
        private MelnoBex.VButton vButtonAffecter;
        /// <summary>
        /// Profile picker over the profil table keyed by no_profil. Its Choix is the profile number
        /// given to the selected orders by the assign button.
        /// </summary>
        private RenraLix.AvRechFile avRechFileProfil;
        /// <summary>
        /// Empty at design time. The constructor fills it in a fixed order that the styles'
        /// ImageIndex values depend on.
        /// </summary>
        private System.Windows.Forms.ImageList imageListCde;
        private Listes.BStyle bStyleCanceled;
        private Listes.BStyle bStylePrepa;
        private Listes.BStyle bStyleOk;
        private Listes.BStyle bStyleNew;
        private Listes.BStyle bStylePaiement;
        private Listes.BStyle bStyleEmpty;
        private MelnoBex.VButton vButtonFacture;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateClose;
        private Browse.BrowseColumnHeader bColCdeEmail;
        private MelnoBex.VTabPage vTabPageAttentePaiement;
        private MelnoBex.VTabPage vTabPagePartiellementEnvoyee;
        private MelnoBex.VTabPage vTabPageEnPrepa;
        private MelnoBex.VTabPage vTabPageFinie;
        /// <summary>
        /// Reads the same no_si_entcdecli as the first column, but FormatCdeNoIPSv2 shows it split
        /// into two parts.
        /// </summary>
        private Browse.BrowseColumnHeader bColCdeIPS2NoCde;
        private Browse.BrowseColumnHeader bTag;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Releases the designer container, which also owns the image list.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Runs whether or not disposing is true, so the VForm base always gets to release its
			// own resources.
			base.Dispose( disposing );
		}

        #region Code généré par le Concepteur de composant
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeCdeInternet));
            this.browseCdes = new Browse.Browse();
            this.bColCdeNoCde = new Browse.BrowseColumnHeader();
            this.bColCdeIPS2NoCde = new Browse.BrowseColumnHeader();
            this.bColCdeSite = new Browse.BrowseColumnHeader();
            this.bColCdeClient = new Browse.BrowseColumnHeader();
            this.bColCdeEmail = new Browse.BrowseColumnHeader();
            this.bColCdeDateCde = new Browse.BrowseColumnHeader();
            this.bColCdeEtatCde = new Browse.BrowseColumnHeader();
            this.bColCdeRemise = new Browse.BrowseColumnHeader();
            this.bColCdeFdP = new Browse.BrowseColumnHeader();
            this.bColCdeTotalTTC = new Browse.BrowseColumnHeader();
            this.bColCdeProfil = new Browse.BrowseColumnHeader();
            this.imageListCde = new System.Windows.Forms.ImageList(this.components);
            this.bStyleEmpty = new Listes.BStyle();
            this.bStyleCanceled = new Listes.BStyle();
            this.bStylePrepa = new Listes.BStyle();
            this.bStyleOk = new Listes.BStyle();
            this.bStyleNew = new Listes.BStyle();
            this.bStylePaiement = new Listes.BStyle();
            this.vButtonGerer = new MelnoBex.VButton();
            this.vTabControlCdes = new MelnoBex.VTabControl();
            this.vTabPageAtraiter = new System.Windows.Forms.TabPage();
            this.vTabPageAttentePaiement = new MelnoBex.VTabPage();
            this.vTabPagePartiellementEnvoyee = new MelnoBex.VTabPage();
            this.vTabPageEnPrepa = new MelnoBex.VTabPage();
            this.vTabPageAnnulees = new MelnoBex.VTabPage();
            this.vTabPageFinie = new MelnoBex.VTabPage();
            this.vTabPageToutes = new MelnoBex.VTabPage();
            this.vButtonTemplateCreer = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonBC = new MelnoBex.VButton();
            this.vButtonAffecter = new MelnoBex.VButton();
            this.avRechFileProfil = new RenraLix.AvRechFile();
            this.vButtonFacture = new MelnoBex.VButton();
            this.vButtonTemplateClose = new MelnoBex.Templates.VButtonTemplate();
            this.bTag = new Browse.BrowseColumnHeader();
            this.vTabControlCdes.SuspendLayout();
            this.vTabPageAtraiter.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseCdes
            // 
            this.browseCdes.ActiveLecture = false;
            this.browseCdes.AllowDrop = true;
            this.browseCdes.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCdes.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCdes.BCreer = null;
            this.browseCdes.BLien = null;
            this.browseCdes.BModifier = null;
            this.browseCdes.BSelect = null;
            this.browseCdes.BSupprimer = null;
            this.browseCdes.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCdes.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCdes.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCdes.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseCdes.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCdes.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseCdes.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCdes.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCdeNoCde,
            this.bColCdeIPS2NoCde,
            this.bColCdeSite,
            this.bColCdeClient,
            this.bColCdeEmail,
            this.bColCdeDateCde,
            this.bColCdeEtatCde,
            this.bColCdeRemise,
            this.bColCdeFdP,
            this.bColCdeTotalTTC,
            this.bColCdeProfil,
            this.bTag});
            this.browseCdes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseCdes.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCdes.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCdes.LinkedTabForms = null;
            this.browseCdes.Location = new System.Drawing.Point(3, 3);
            this.browseCdes.MultiSelect = true;
            this.browseCdes.Name = "browseCdes";
            this.browseCdes.SelectNiveauTree = 0;
            this.browseCdes.Size = new System.Drawing.Size(657, 311);
            this.browseCdes.SmallImageList = this.imageListCde;
            this.browseCdes.SqlAddColSelect = "COALESCE(entete.no_profil,\'0\')";
            this.browseCdes.SqlAddTable = resources.GetString("browseCdes.SqlAddTable");
            this.browseCdes.SqlAddWhere = "entete.typecommande = 0";
            this.browseCdes.SqlAddWhereAvancer = "";
            this.browseCdes.SqlChampDeReference = "entete.no_si_entcdecli";
            this.browseCdes.SqlHavingFiltre = "";
            this.browseCdes.SQLLien = "";
            this.browseCdes.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleEmpty,
            this.bStyleCanceled,
            this.bStylePrepa,
            this.bStyleOk,
            this.bStyleNew,
            this.bStylePaiement});
            this.browseCdes.SupportLocalization = false;
            this.browseCdes.TabIndex = 0;
            this.browseCdes.TailleHeader = 20;
            this.browseCdes.Tailleligne = 18;
            this.browseCdes.TailleSupHeader = 20;
            this.browseCdes.Text = "browse1";
            this.vToolTip.SetToolTip(this.browseCdes, "");
            this.browseCdes.TreeColumn = null;
            this.browseCdes.TypeFormSaisie = "";
            this.browseCdes.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCdes_SelectedIndexChanged);
            this.browseCdes.DoubleClick += new System.EventHandler(this.browseCdes_DoubleClick);
            // 
            // bColCdeNoCde
            // 
            this.bColCdeNoCde.ChampSQL = "entete.no_si_entcdecli, entete.code_ent, entete.date_cde, entete.typecommande, en" +
                "tete.no_external";
            this.bColCdeNoCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeNoCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeNoCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeNoCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeNoCde.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bColCdeNoCde.IconPackImg = null;
            this.bColCdeNoCde.ListView = this.browseCdes;
            this.bColCdeNoCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeNoCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeNoCde.Text = "Numéro";
            this.bColCdeNoCde.Width = 70;
            // 
            // bColCdeIPS2NoCde
            // 
            this.bColCdeIPS2NoCde.ChampSQL = "entete.no_si_entcdecli";
            this.bColCdeIPS2NoCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeIPS2NoCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeIPS2NoCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeIPS2NoCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeIPS2NoCde.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bColCdeIPS2NoCde.IconPackImg = null;
            this.bColCdeIPS2NoCde.ListView = this.browseCdes;
            this.bColCdeIPS2NoCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeIPS2NoCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeIPS2NoCde.Text = "N° IPSv2";
            this.bColCdeIPS2NoCde.Width = 70;
            // 
            // bColCdeSite
            // 
            this.bColCdeSite.ChampSQL = "site.libelle";
            this.bColCdeSite.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeSite.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeSite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeSite.FormatChamp = Listes.ColumnCasing.Style;
            this.bColCdeSite.IconPackImg = null;
            this.bColCdeSite.ListView = this.browseCdes;
            this.bColCdeSite.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeSite.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeSite.Text = "Site Internet";
            this.bColCdeSite.Width = 90;
            // 
            // bColCdeClient
            // 
            this.bColCdeClient.ChampSQL = "membre.nom";
            this.bColCdeClient.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeClient.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeClient.FormatChamp = Listes.ColumnCasing.StylePrenom;
            this.bColCdeClient.IconPackImg = null;
            this.bColCdeClient.ListView = this.browseCdes;
            this.bColCdeClient.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeClient.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeClient.Text = "Client";
            this.bColCdeClient.Width = 90;
            // 
            // bColCdeEmail
            // 
            this.bColCdeEmail.ChampSQL = "membre.mail";
            this.bColCdeEmail.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeEmail.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeEmail.FormatChamp = Listes.ColumnCasing.Lower;
            this.bColCdeEmail.IconPackImg = null;
            this.bColCdeEmail.ListView = this.browseCdes;
            this.bColCdeEmail.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeEmail.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeEmail.Text = "Adresse email";
            this.bColCdeEmail.Width = 100;
            // 
            // bColCdeDateCde
            // 
            this.bColCdeDateCde.ChampSQL = "UPPER(entete.date_cde)";
            this.bColCdeDateCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeDateCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeDateCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeDateCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeDateCde.FormatChamp = Listes.ColumnCasing.TimestampISO;
            this.bColCdeDateCde.IconPackImg = null;
            this.bColCdeDateCde.ListView = this.browseCdes;
            this.bColCdeDateCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeDateCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeDateCde.Text = "Date de commande";
            this.bColCdeDateCde.Width = 90;
            // 
            // bColCdeEtatCde
            // 
            this.bColCdeEtatCde.ChampSQL = "entete.etat";
            this.bColCdeEtatCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeEtatCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeEtatCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeEtatCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeEtatCde.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bColCdeEtatCde.IconPackImg = null;
            this.bColCdeEtatCde.ImageIndex = 0;
            this.bColCdeEtatCde.ListView = this.browseCdes;
            this.bColCdeEtatCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeEtatCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeEtatCde.Text = "Etat";
            this.bColCdeEtatCde.Width = 50;
            // 
            // bColCdeRemise
            // 
            this.bColCdeRemise.ChampSQL = "entete.remise_client";
            this.bColCdeRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeRemise.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeRemise.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeRemise.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeRemise.IconPackImg = null;
            this.bColCdeRemise.ListView = this.browseCdes;
            this.bColCdeRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeRemise.Text = "Remise client";
            this.bColCdeRemise.Width = 70;
            // 
            // bColCdeFdP
            // 
            this.bColCdeFdP.ChampSQL = "entete.frais_de_port";
            this.bColCdeFdP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeFdP.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeFdP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeFdP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeFdP.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeFdP.IconPackImg = null;
            this.bColCdeFdP.ListView = this.browseCdes;
            this.bColCdeFdP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeFdP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeFdP.Text = "Frais de port";
            this.bColCdeFdP.Width = 70;
            // 
            // bColCdeTotalTTC
            // 
            this.bColCdeTotalTTC.ChampSQL = "entete.totalttc - entete.remise_client + entete.frais_de_port";
            this.bColCdeTotalTTC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTotalTTC.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeTotalTTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTotalTTC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeTotalTTC.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeTotalTTC.IconPackImg = null;
            this.bColCdeTotalTTC.ListView = this.browseCdes;
            this.bColCdeTotalTTC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeTotalTTC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTotalTTC.Text = "Total TTC";
            this.bColCdeTotalTTC.Width = 70;
            // 
            // bColCdeProfil
            // 
            this.bColCdeProfil.ChampSQL = "p.utilisateur";
            this.bColCdeProfil.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeProfil.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeProfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeProfil.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeProfil.FormatChamp = Listes.ColumnCasing.Style;
            this.bColCdeProfil.IconPackImg = null;
            this.bColCdeProfil.ListView = this.browseCdes;
            this.bColCdeProfil.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeProfil.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeProfil.Text = "Préparateur";
            this.bColCdeProfil.Width = 90;
            // 
            // imageListCde
            // 
            this.imageListCde.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListCde.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListCde.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bStyleEmpty
            // 
            this.bStyleEmpty.BackColor = System.Drawing.Color.White;
            this.bStyleEmpty.CadreColor = System.Drawing.Color.Black;
            this.bStyleEmpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEmpty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEmpty.IconPackImg = null;
            this.bStyleEmpty.IconSize = 32;
            this.bStyleEmpty.ImageIndex = 5;
            this.bStyleEmpty.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEmpty.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEmpty.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleCanceled
            // 
            this.bStyleCanceled.BackColor = System.Drawing.Color.White;
            this.bStyleCanceled.CadreColor = System.Drawing.Color.Black;
            this.bStyleCanceled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCanceled.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleCanceled.IconPackImg = null;
            this.bStyleCanceled.IconSize = 32;
            this.bStyleCanceled.ImageIndex = 0;
            this.bStyleCanceled.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleCanceled.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCanceled.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStylePrepa
            // 
            this.bStylePrepa.BackColor = System.Drawing.Color.White;
            this.bStylePrepa.CadreColor = System.Drawing.Color.Black;
            this.bStylePrepa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePrepa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStylePrepa.IconPackImg = null;
            this.bStylePrepa.IconSize = 32;
            this.bStylePrepa.ImageIndex = 1;
            this.bStylePrepa.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStylePrepa.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePrepa.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleOk
            // 
            this.bStyleOk.BackColor = System.Drawing.Color.White;
            this.bStyleOk.CadreColor = System.Drawing.Color.Black;
            this.bStyleOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleOk.IconPackImg = null;
            this.bStyleOk.IconSize = 32;
            this.bStyleOk.ImageIndex = 2;
            this.bStyleOk.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleOk.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleOk.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleNew
            // 
            this.bStyleNew.BackColor = System.Drawing.Color.White;
            this.bStyleNew.CadreColor = System.Drawing.Color.Black;
            this.bStyleNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleNew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleNew.IconPackImg = null;
            this.bStyleNew.IconSize = 32;
            this.bStyleNew.ImageIndex = 3;
            this.bStyleNew.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleNew.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleNew.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStylePaiement
            // 
            this.bStylePaiement.BackColor = System.Drawing.Color.White;
            this.bStylePaiement.CadreColor = System.Drawing.Color.Black;
            this.bStylePaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePaiement.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStylePaiement.IconPackImg = null;
            this.bStylePaiement.IconSize = 32;
            this.bStylePaiement.ImageIndex = 4;
            this.bStylePaiement.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStylePaiement.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePaiement.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vButtonGerer
            // 
            this.vButtonGerer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonGerer.IconSize = 32;
            this.vButtonGerer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonGerer.ImageFromIconPack = "Modifier";
            this.vButtonGerer.Location = new System.Drawing.Point(94, 362);
            this.vButtonGerer.MultiLineLabel = true;
            this.vButtonGerer.Name = "vButtonGerer";
            this.vButtonGerer.Size = new System.Drawing.Size(75, 23);
            this.vButtonGerer.TabIndex = 2;
            this.vButtonGerer.Text = "&Gérer";
            this.vToolTip.SetToolTip(this.vButtonGerer, "");
            this.vButtonGerer.UseVisualStyleBackColor = true;
            this.vButtonGerer.Click += new System.EventHandler(this.vButtonPrepare_Click);
            // 
            // vTabControlCdes
            // 
            this.vTabControlCdes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlCdes.Controls.Add(this.vTabPageAtraiter);
            this.vTabControlCdes.Controls.Add(this.vTabPageAttentePaiement);
            this.vTabControlCdes.Controls.Add(this.vTabPagePartiellementEnvoyee);
            this.vTabControlCdes.Controls.Add(this.vTabPageEnPrepa);
            this.vTabControlCdes.Controls.Add(this.vTabPageAnnulees);
            this.vTabControlCdes.Controls.Add(this.vTabPageFinie);
            this.vTabControlCdes.Controls.Add(this.vTabPageToutes);
            this.vTabControlCdes.Location = new System.Drawing.Point(12, 12);
            this.vTabControlCdes.Name = "vTabControlCdes";
            this.vTabControlCdes.SelectedIndex = 0;
            this.vTabControlCdes.Size = new System.Drawing.Size(671, 343);
            this.vTabControlCdes.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vTabControlCdes, "");
            this.vTabControlCdes.SelectedIndexChanged += new System.EventHandler(this.vTabControlCdes_SelectedIndexChanged);
            // 
            // vTabPageAtraiter
            // 
            this.vTabPageAtraiter.Controls.Add(this.browseCdes);
            this.vTabPageAtraiter.Location = new System.Drawing.Point(4, 22);
            this.vTabPageAtraiter.Name = "vTabPageAtraiter";
            this.vTabPageAtraiter.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageAtraiter.Size = new System.Drawing.Size(663, 317);
            this.vTabPageAtraiter.TabIndex = 0;
            this.vTabPageAtraiter.Text = "A traiter";
            this.vToolTip.SetToolTip(this.vTabPageAtraiter, "");
            this.vTabPageAtraiter.UseVisualStyleBackColor = true;
            // 
            // vTabPageAttentePaiement
            // 
            this.vTabPageAttentePaiement.Location = new System.Drawing.Point(4, 22);
            this.vTabPageAttentePaiement.Name = "vTabPageAttentePaiement";
            this.vTabPageAttentePaiement.Size = new System.Drawing.Size(663, 317);
            this.vTabPageAttentePaiement.TabIndex = 4;
            this.vTabPageAttentePaiement.Text = "Attente paiement";
            this.vToolTip.SetToolTip(this.vTabPageAttentePaiement, "");
            // 
            // vTabPagePartiellementEnvoyee
            // 
            this.vTabPagePartiellementEnvoyee.Location = new System.Drawing.Point(4, 22);
            this.vTabPagePartiellementEnvoyee.Name = "vTabPagePartiellementEnvoyee";
            this.vTabPagePartiellementEnvoyee.Size = new System.Drawing.Size(663, 317);
            this.vTabPagePartiellementEnvoyee.TabIndex = 5;
            this.vTabPagePartiellementEnvoyee.Text = "Partiellement envoyée";
            this.vToolTip.SetToolTip(this.vTabPagePartiellementEnvoyee, "");
            // 
            // vTabPageEnPrepa
            // 
            this.vTabPageEnPrepa.Location = new System.Drawing.Point(4, 22);
            this.vTabPageEnPrepa.Name = "vTabPageEnPrepa";
            this.vTabPageEnPrepa.Size = new System.Drawing.Size(663, 317);
            this.vTabPageEnPrepa.TabIndex = 6;
            this.vTabPageEnPrepa.Text = "En préparation...";
            this.vToolTip.SetToolTip(this.vTabPageEnPrepa, "");
            // 
            // vTabPageAnnulees
            // 
            this.vTabPageAnnulees.Location = new System.Drawing.Point(4, 22);
            this.vTabPageAnnulees.Name = "vTabPageAnnulees";
            this.vTabPageAnnulees.Size = new System.Drawing.Size(663, 317);
            this.vTabPageAnnulees.TabIndex = 2;
            this.vTabPageAnnulees.Text = "Annulées";
            this.vToolTip.SetToolTip(this.vTabPageAnnulees, "");
            // 
            // vTabPageFinie
            // 
            this.vTabPageFinie.Location = new System.Drawing.Point(4, 22);
            this.vTabPageFinie.Name = "vTabPageFinie";
            this.vTabPageFinie.Size = new System.Drawing.Size(663, 317);
            this.vTabPageFinie.TabIndex = 7;
            this.vTabPageFinie.Text = "Finies avec succès";
            this.vToolTip.SetToolTip(this.vTabPageFinie, "");
            // 
            // vTabPageToutes
            // 
            this.vTabPageToutes.Location = new System.Drawing.Point(4, 22);
            this.vTabPageToutes.Name = "vTabPageToutes";
            this.vTabPageToutes.Size = new System.Drawing.Size(663, 317);
            this.vTabPageToutes.TabIndex = 3;
            this.vTabPageToutes.Text = "Toutes";
            this.vToolTip.SetToolTip(this.vTabPageToutes, "");
            // 
            // vButtonTemplateCreer
            // 
            this.vButtonTemplateCreer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vButtonTemplateCreer.IconSize = 32;
            this.vButtonTemplateCreer.Image = null;
            this.vButtonTemplateCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCreer.ImageFromIconPack = "Creer";
            this.vButtonTemplateCreer.Location = new System.Drawing.Point(13, 362);
            this.vButtonTemplateCreer.MultiLineLabel = true;
            this.vButtonTemplateCreer.Name = "vButtonTemplateCreer";
            this.vButtonTemplateCreer.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCreer.TabIndex = 6;
            this.vButtonTemplateCreer.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonTemplateCreer, "Crée un nouvel enregistrement");
            this.vButtonTemplateCreer.UseVisualStyleBackColor = true;
            this.vButtonTemplateCreer.Click += new System.EventHandler(this.vButtonTemplateCreer_Click);
            // 
            // vButtonBC
            // 
            this.vButtonBC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBC.IconSize = 32;
            this.vButtonBC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBC.ImageFromIconPack = "imprimer";
            this.vButtonBC.Location = new System.Drawing.Point(178, 362);
            this.vButtonBC.MultiLineLabel = true;
            this.vButtonBC.Name = "vButtonBC";
            this.vButtonBC.Size = new System.Drawing.Size(99, 23);
            this.vButtonBC.TabIndex = 7;
            this.vButtonBC.Text = "&Bon de cde";
            this.vToolTip.SetToolTip(this.vButtonBC, "");
            this.vButtonBC.UseVisualStyleBackColor = true;
            this.vButtonBC.Click += new System.EventHandler(this.vButtonBC_Click);
            // 
            // vButtonAffecter
            // 
            this.vButtonAffecter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonAffecter.IconSize = 32;
            this.vButtonAffecter.ImageFromIconPack = null;
            this.vButtonAffecter.Location = new System.Drawing.Point(513, 362);
            this.vButtonAffecter.MultiLineLabel = true;
            this.vButtonAffecter.Name = "vButtonAffecter";
            this.vButtonAffecter.Size = new System.Drawing.Size(64, 23);
            this.vButtonAffecter.TabIndex = 8;
            this.vButtonAffecter.Text = "Affecter";
            this.vToolTip.SetToolTip(this.vButtonAffecter, "Affecter la commande au profil sélectionné");
            this.vButtonAffecter.UseVisualStyleBackColor = true;
            this.vButtonAffecter.Click += new System.EventHandler(this.vButtonAffecter_Click);
            // 
            // avRechFileProfil
            // 
            this.avRechFileProfil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avRechFileProfil.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileProfil.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileProfil.IgnoreRef = "";
            this.avRechFileProfil.Location = new System.Drawing.Point(386, 363);
            this.avRechFileProfil.Name = "avRechFileProfil";
            this.avRechFileProfil.PreActiveRechereche = false;
            this.avRechFileProfil.Size = new System.Drawing.Size(121, 21);
            this.avRechFileProfil.SqlAddTable = "profil";
            this.avRechFileProfil.SqlChampDeReference = "no_profil";
            this.avRechFileProfil.TabIndex = 9;
            this.avRechFileProfil.TableToUse = RenraLix.AvRechFile.table.PROFIL;
            this.avRechFileProfil.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileProfil, "");
            // 
            // vButtonFacture
            // 
            this.vButtonFacture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonFacture.Enabled = false;
            this.vButtonFacture.IconSize = 32;
            this.vButtonFacture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFacture.ImageFromIconPack = "imprimer";
            this.vButtonFacture.Location = new System.Drawing.Point(283, 362);
            this.vButtonFacture.MultiLineLabel = true;
            this.vButtonFacture.Name = "vButtonFacture";
            this.vButtonFacture.Size = new System.Drawing.Size(70, 23);
            this.vButtonFacture.TabIndex = 10;
            this.vButtonFacture.Text = "&Facture";
            this.vToolTip.SetToolTip(this.vButtonFacture, "");
            this.vButtonFacture.UseVisualStyleBackColor = true;
            this.vButtonFacture.Click += new System.EventHandler(this.vButtonFacture_Click);
            // 
            // vButtonTemplateClose
            // 
            this.vButtonTemplateClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonTemplateClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateClose.IconSize = 32;
            this.vButtonTemplateClose.Image = null;
            this.vButtonTemplateClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateClose.ImageFromIconPack = "Fermer";
            this.vButtonTemplateClose.Location = new System.Drawing.Point(608, 361);
            this.vButtonTemplateClose.MultiLineLabel = true;
            this.vButtonTemplateClose.Name = "vButtonTemplateClose";
            this.vButtonTemplateClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateClose.TabIndex = 11;
            this.vButtonTemplateClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonTemplateClose, "Ferme la fenêtre");
            this.vButtonTemplateClose.UseVisualStyleBackColor = true;
            this.vButtonTemplateClose.Click += new System.EventHandler(this.vButtonTemplateClose_Click);
            // 
            // bTag
            // 
            this.bTag.ChampSQL = "entete.tag";
            this.bTag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTag.ColForeColor = System.Drawing.Color.Black;
            this.bTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTag.FormatChamp = Listes.ColumnCasing.Upper;
            this.bTag.IconPackImg = null;
            this.bTag.ListView = this.browseCdes;
            this.bTag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTag.Text = "Tag";
            // 
            // ListeCdeInternet
            // 
            this.AcceptButton = this.vButtonGerer;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonTemplateClose;
            this.ClientSize = new System.Drawing.Size(695, 397);
            this.Controls.Add(this.vButtonTemplateClose);
            this.Controls.Add(this.vButtonFacture);
            this.Controls.Add(this.avRechFileProfil);
            this.Controls.Add(this.vButtonAffecter);
            this.Controls.Add(this.vButtonBC);
            this.Controls.Add(this.vButtonTemplateCreer);
            this.Controls.Add(this.vTabControlCdes);
            this.Controls.Add(this.vButtonGerer);
            this.MinimumSize = new System.Drawing.Size(703, 431);
            this.Name = "ListeCdeInternet";
            this.Text = "Gestion des commandes client";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControlCdes.ResumeLayout(false);
            this.vTabPageAtraiter.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        public ListeCdeInternet()
		{
            // This must run first, because every later line of the constructor uses controls it
            // creates.
            InitializeComponent();

            // The state column is hidden but still selected, so its formatter and the icon logic
            // can read it.
            bColCdeEtatCde.Cacher();

            // At start the selected tab is index 0, "A traiter", so the first query loads that
            // tab's orders.
            ManageCondition();

            // The profile picker starts on the current user's own profile.
            avRechFileProfil.Choix = Parametre.CurrentUser.Params.No_Profil;

            // Without the assign-profile right, both the assign button and the profile picker stay
            // disabled for the whole life of the form.
            if (!(SGBDM.Replicateur.CurrentRights.ContainsAll(
                           JaldaNex.CSTRights.SIChangeCdeOwner)))
            {
                vButtonAffecter.Enabled = false;
                avRechFileProfil.Enabled = false;
            }

            // "Gérer" and the order-form button start disabled, and only a valid selection enables
            // them.
            vButtonGerer.Enabled = false;

            //Au formatage de l'état de la commande, on veut afficher un libellé properre et pas l'enum
            bColCdeEtatCde.procStyle = (RepCommon.ProcedureFormatage.PTransform)FormatCdeState;
            // The number column shows the text from FormatCdeNo instead of the first raw field it
            // selects.
            bColCdeNoCde.procStyle = (RepCommon.ProcedureFormatage.PTransform)FormatCdeNo;
            // The second number column shows the split form produced by FormatCdeNoIPSv2.
            bColCdeIPS2NoCde.procStyle = (RepCommon.ProcedureFormatage.PTransform)FormatCdeNoIPSv2;

            // The images are added in the order that matches the styles' ImageIndex values:
            // Canceled 0, Prepa 1, Ok 2, New 3, Paiement 4, Empty 5. Changing this order changes
            // which icon each state shows.
            imageListCde.Images.Add(LoadPack.GetImage("CdeInternetCanceled16"));
            imageListCde.Images.Add(LoadPack.GetImage("CdeInternetPrepa16"));
            imageListCde.Images.Add(LoadPack.GetImage("CdeInternetOk16"));
            imageListCde.Images.Add(LoadPack.GetImage("CdeInternetNew16"));
            imageListCde.Images.Add(LoadPack.GetImage("CdeInternetPaiement16"));
            imageListCde.Images.Add(LoadPack.GetImage("vide16"));
            // The browse calls procGT for each row it reads, and IconCde uses it to set that row's
            // appearance from the order state.
            browseCdes.procGT = new PTransformeGT(IconCde);

            vButtonBC.Enabled = false;

            // The amount columns are forced to money formatting, with a sorted vertical total.
            Browse.AutoFormat.ForceFormat(this.bColCdeTotalTTC, FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(this.bColCdeFdP, FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(this.bColCdeRemise, FormatHeaderType.MonnaieMag, new string[] { "mon" });
        }

        //Pour chaque enregistrement de la liste, on va changer l'icône de la commande
        private void IconCde(System.Data.IDataReader Reader, int l, Browse.BrowseColumnHeader[] TmpTableColAdd, Listes.BListViewItemCollection items)
        {
            // procGT is called as each row is read, so the last item in the collection is the row
            // matching the current reader position.
            Listes.BListViewItem Item = items[items.Count - 1];
            // etat is read as text and parsed into the enum. A value that matches no
            // CdeClientState name or number makes Enum.Parse throw.
            CdeClientState EtatCde = (CdeClientState)Enum.Parse(typeof(CdeClientState), Reader.GetString(Reader.GetOrdinal("etat")));

            // Apparence picks the row style for each state, and any state not listed falls back to
            // 2. Keep these values in step with the StyleCase list if styles are added or
            // reordered.
            switch (EtatCde)
            {
                case CdeClientState.EnPreparation:
                    Item.data[0].Apparence = 4;
                    break;
                case CdeClientState.Finie:
                    Item.data[0].Apparence = 5;
                    break;
                case CdeClientState.Nouvelle:
                    Item.data[0].Apparence = 6;
                    break;
                case CdeClientState.AttentePaiement:
                    Item.data[0].Apparence = 7;
                    break;
                case CdeClientState.Annulee:
                    Item.data[0].Apparence = 3;
                    break;
                // States with no case above, such as PaiementComplet and PartiellementEnvoyee,
                // land here.
                default:
                    Item.data[0].Apparence = 2;
                    break;
            }
        }

        /// <summary>
        /// Returns "?" when the browse passes no value. The cast unboxes args[0], so it works only
        /// when the value is boxed as CdeClientState or its underlying integer type.
        /// </summary>
        private string FormatCdeState(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] args)
        {
            // args[0] is the raw etat value, cast straight to CdeClientState to look up its
            // description.
            if (args.Length > 0)
            {
                return (TemplateObjet.EnumDescription.ReturnDescription((CdeClientState)args[0]));               
            }
            return "?";
        }

        /// <summary>
        /// Returns "?" when fewer than two values arrive. date_cde and typecommande are unboxed
        /// directly, so they must be present and of the right type for the cast to succeed.
        /// </summary>
        private string FormatCdeNo(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] args)
        {
            if (args.Length > 1)
            {
                // The args follow the ChampSQL order of bColCdeNoCde: no_si_entcdecli, code_ent,
                // date_cde, typecommande, no_external. A missing no_external is passed as "0" and
                // a missing code_ent as 0. Reordering that ChampSQL string would shift these
                // indexes.
                return (sydaZo.GestionCdes.CommandeClient.FormatNoCde(
                    args[0].ToString(),
                    (args[4] == null || args[4] == DBNull.Value) ? "0" : args[4].ToString(),
                    (args[1] == null || args[1] == DBNull.Value) ? 0 : (long)args[1],
                    (DateTime)args[2],
                    (TypeCdeClient)args[3]));
            }
            return "?";
        }

        private string FormatCdeNoIPSv2(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] args)
        {
            if (args.Length > 0)
            {
                // Convert.ToInt64 accepts the value whether the reader supplies it as a number of
                // another width or as numeric text.
                long ipsv2 = System.Convert.ToInt64(args[0]);

                // Splits the stored number into its low 14 bits (mask 0x3FFF = 16383) and the bits
                // above them, printed as "low-high" with the high part padded to six digits. For
                // example, 81927 = 5 × 16384 + 7 gives "7-000005".
                return (string.Format("{0}-{1:000000}", ipsv2 & 0x3FFF, ipsv2 >> 14));
            }
            // Reached only when the browse passes no value for this column.
            return "?";
        }

        /// <summary>
        /// Each tab change moves the grid and reruns the query with the new filter.
        /// </summary>
        private void vTabControlCdes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ManageCondition();
        }

        /// <summary>
        /// Called once from the constructor and again on every tab change. It always ends by
        /// reloading the grid.
        /// </summary>
        private void ManageCondition()
        {
            // There is a single browse shared by all tabs. It is moved into whichever tab is
            // selected before the filter changes, so the other pages stay empty.
            vTabControlCdes.SelectedTab.Controls.Add(browseCdes);
            // The switch matches on the tab page's Name string, so renaming a page in the designer
            // drops it out of this switch.
            switch (vTabControlCdes.SelectedTab.Name)
            {                
                case "vTabPageAtraiter":
                    // "A traiter" lists orders in the Paiement state, so paid orders are the ones
                    // waiting to be processed. Every tab except "Toutes" also keeps typecommande =
                    // 0, the same filter set in the designer.
                    browseCdes.SqlAddWhere = String.Format("entete.etat = {0} AND entete.typecommande = 0", (int)CdeClientState.PaiementComplet);
                    break;

                case "vTabPageAttentePaiement":
                    // The waiting-for-payment tab groups three states: initial, failed payment and
                    // failed.
                    browseCdes.SqlAddWhere = String.Format("entete.etat IN ({0}, {1}, {2}) AND entete.typecommande = 0", (int)CdeClientState.Nouvelle, (int)CdeClientState.PaiementPartiel, (int)CdeClientState.AttentePaiement);
                    break;

                // This tab and the three after it each show orders in exactly one state.
                case "vTabPagePartiellementEnvoyee":
                    browseCdes.SqlAddWhere = String.Format("entete.etat = {0} AND entete.typecommande = 0", (int)CdeClientState.PartiellementEnvoyee);
                    break;

                case "vTabPageEnPrepa":
                    browseCdes.SqlAddWhere = String.Format("entete.etat = {0} AND entete.typecommande = 0", (int)CdeClientState.EnPreparation);
                    break;

                case "vTabPageAnnulees":
                    browseCdes.SqlAddWhere = String.Format("entete.etat = {0} AND entete.typecommande = 0", (int)CdeClientState.Annulee);
                    break;

                case "vTabPageFinie":
                    browseCdes.SqlAddWhere = String.Format("entete.etat = {0} AND entete.typecommande = 0", (int)CdeClientState.Finie);
                    break;

                // The only filter without a state condition. It shows every order of type 0.
                case "vTabPageToutes":
                    browseCdes.SqlAddWhere = "entete.typecommande = 0";
                    break;
            }
            // The list is only rebuilt after SqlAddWhere is set. A tab name not handled by the
            // switch keeps the previous filter.
            browseCdes.GeneListe();
        }

        /// <summary>
        /// Runs on every selection change and decides which of the action buttons can be used for
        /// the current selection.
        /// </summary>
        private void browseCdes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browseCdes.SelectValide())
            {
                // The user may manage an order if they hold the assign-profile right, or if the
                // order has no preparer, or if it is assigned to their own profile. Custom data 0
                // comes from the COALESCE(no_profil,'0') extra column, so an unassigned order
                // normally arrives as "0". The null and empty checks cover other cases.
                if (SGBDM.Replicateur.CurrentRights.ContainsAll(
                           JaldaNex.CSTRights.SIChangeCdeOwner) ||
                    browseCdes.GetCustomData(browseCdes.Selected, 0) == null ||
                    Convert.ToString(browseCdes.GetCustomData(browseCdes.Selected, 0)) == "" ||
                    Convert.ToString(browseCdes.GetCustomData(browseCdes.Selected, 0)) == "0" ||
                    Convert.ToString(browseCdes.GetCustomData(browseCdes.Selected, 0)) ==
                    SGBDM.Replicateur.CurrentUser.No_Profil)
                {
                    // Even when the order is reachable by that rule, "Gérer" also needs the
                    // in-progress management right.
                    if (SGBDM.Replicateur.CurrentRights.ContainsAll(
                       JaldaNex.CSTRights.SIPrepareCommandesClient))
                        vButtonGerer.Enabled = true;
                    else
                        vButtonGerer.Enabled = false;
                }
                else
                {
                    vButtonGerer.Enabled = false;
                }
                // The order form and the invoice can be printed for any valid selection, whoever
                // the preparer is.
                vButtonBC.Enabled = true;
                vButtonFacture.Enabled = true;
            }
            else
            {
                // With no valid selection, neither managing nor printing the order form is
                // allowed.
                vButtonGerer.Enabled = false;
                vButtonBC.Enabled = false;
            }
        }

        /// <summary>
        /// "Créer" first asks for a website. The order window opens only after that chooser closes
        /// with OK.
        /// </summary>
        private void vButtonTemplateCreer_Click(object sender, EventArgs e)
        {
            ChoixSiteInternet frm = new ChoixSiteInternet();
            // The handler is attached before the chooser is shown, so its close is always
            // observed.
            frm.Closed += new EventHandler(choixSI_Closed);
            frm.ShowOwned(this);
        }

        private void choixSI_Closed(object sender, EventArgs e)
        {
            // Only an OK close of the site chooser goes on to open a new order, built for the
            // chosen site.
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                // The order built by the chooser for the chosen site is handed to the order
                // window.
                PrepareCde frmPrepare = new PrepareCde(((ChoixSiteInternet)sender).CdeClient);
                // As with an existing order, the list is reloaded when this window closes.
                frmPrepare.Closed += new EventHandler(prepareCde_Closed);
                frmPrepare.ShowOwned(this);
            }
        }

        /// <summary>
        /// The "Gérer" button and a double-click on the grid both go through the same guard and the
        /// same ModificationCommande call.
        /// </summary>
        private void vButtonPrepare_Click(object sender, EventArgs e)
        {
            if (browseCdes.SelectValide())
                ModificationCommande();
        }

        private void browseCdes_DoubleClick(object sender, EventArgs e)
        {
            if (browseCdes.SelectValide())
                ModificationCommande();
        }

        /// <summary>
        /// Opens the first selected order only, even when several rows are selected.
        /// </summary>
        private void ModificationCommande()
        {  
            // Opens the order by its reference field, no_si_entcdecli.
            PrepareCde frmPrepare = new PrepareCde(Convert.ToString(browseCdes.GetChampDeReference(browseCdes.Selected)));
            frmPrepare.Closed += new EventHandler(prepareCde_Closed);
            frmPrepare.ShowOwned(this);
        }

        /// <summary>
        /// Refreshes the list after the order window closes, since the order's state or preparer
        /// may have changed.
        /// </summary>
        private void prepareCde_Closed(object sender, EventArgs e)
        {
            browseCdes.GeneListe();
        }

        /// <summary>
        /// Assigning runs inside a Traitment, started only after the typed profile is confirmed to
        /// exist and the selection is valid.
        /// </summary>
        private void vButtonAffecter_Click(object sender, EventArgs e)
        {
            // Returns early when the typed profile does not exist, before any order is touched.
            if (!avRechFileProfil.CheckMustExist(true))
                return;
            if (browseCdes.SelectValide())
            {
                try
                {
                    // Both handlers are attached before BeginExecute: TraitmentProc does the work
                    // and TraitmentComplete runs afterwards.
                    Traitment progressContext = new Traitment();
                    progressContext.TraitmentProc += new Traitment.TraitmentEventHandler(affectProfile_TraitmentProc);
                    progressContext.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(affectProfile_TraitmentComplete);
                    // The chosen profile number travels in ContextData, because the work runs
                    // inside a Traitment rather than in this handler.
                    progressContext.ContextData = avRechFileProfil.Choix;
                    progressContext.BeginExecute(this);
                }
                catch(Exception Ex)
                {
                    // Only exceptions raised while setting up or starting the Traitment are caught
                    // here. Errors inside the work reach TraitmentComplete as its Error argument.
                    RensarenLogs.logs.AddError(Ex);
                }
            }
        }

        /// <summary>
        /// The order numbers are read from the grid's selection at the moment the Traitment runs.
        /// </summary>
        private void affectProfile_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Every selected order gets the same profile, and each one is saved in turn.
            foreach (string No in browseCdes.GetSelectedNoInterne())
            {
                // Each order is loaded by its number. When the load returns null, no profile is
                // assigned to it.
                CommandeClient cde = CommandeClient.CreateFromNoCdeClient(Source, SGBDM.ListeConnexions, Parametre.CurrentUser.Params, No);
                if (cde != null)
                    cde.AffecteCommande(InfosReaders.InfosProfil.CreateFromNo(Source, SGBDM.ListeConnexions, Convert.ToString(Source.ContextData)));

                // RecordCommande saves the order through the same Traitment, so the progress
                // context covers the whole loop.
                PrepareCde.RecordCommande(null, Source, cde, false);
            }
        }

        /// <summary>
        /// ExceptionHandled is left untouched here, and an error only prevents the refresh.
        /// </summary>
        private void affectProfile_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The list is refreshed only when the assignment finished without error.
            if (Error == null)
            {
                browseCdes.GeneListe();
            }
        }

        /// <summary>
        /// All selected orders go into a single order-form report, which is built and previewed at
        /// once, outside any Traitment.
        /// </summary>
        private void vButtonBC_Click(object sender, EventArgs e)
        {
            string[] nosCdes = browseCdes.GetSelectedNoInterne();
            // Nothing is printed when the selection is empty.
            if (nosCdes.Length > 0)
            {
                sydaZo.Bons.BonsCommandeClient bon = new sydaZo.Bons.BonsCommandeClient(Parametre.CurrentUser.Params, nosCdes);
                
                // The preview is rendered in the application's current culture.
                VReporter.BuildAndPreview(this, bon, LoadPack.CurrentCulture);
            }
        }

        /// <summary>
        /// Invoices are gathered inside a Traitment. The selected numbers go in through
        /// ContextData, and the joined invoices come back through ContextReturnData.
        /// </summary>
        private void vButtonFacture_Click(object sender, EventArgs e)
        {
            string[] nosCdes = browseCdes.GetSelectedNoInterne();
            if (nosCdes.Length > 0)
            {
                Traitment progressContext = new Traitment();
                progressContext.TraitmentProc += new Traitment.TraitmentEventHandler(printFacture_TraitmentProc);
                progressContext.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(printFacture_TraitmentComplete);
                progressContext.ContextData = nosCdes;
                progressContext.BeginExecute(this);
            }
        }

        /// <summary>
        /// Runs after printFacture_TraitmentProc. The outcome is judged only by ContextReturnData,
        /// not by the Error argument.
        /// </summary>
        private void printFacture_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Source.ContextReturnData != null)
                VReporter.BuildAndPreview(this, (EditionsSpec.Facture.Factures)Source.ContextReturnData, LoadPack.CurrentCulture);
            else
                RensarenLogs.logs.AddError(new UEG_Exception(33554615));
        }

        /// <summary>
        /// Every selected order is loaded in one call from its number.
        /// </summary>
        private void printFacture_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Cast back to the string array that vButtonFacture_Click stored before starting the
            // Traitment.
            string[] nosCde = (string[])Source.ContextData;

            EditionsSpec.Facture.Factures collect = null;
            EditionsSpec.Facture.Factures fctr;
            // Orders without an invoice are skipped. The first invoice collection found becomes
            // the accumulator, and later ones are joined into it.
            foreach (CommandeClient cde in CommandeClient.CreateFromNoCdesClient(Source, SGBDM.ListeConnexions, Parametre.CurrentUser.Params, nosCde))
            {
                if (cde.HavingFacture)
                {
                    fctr = cde.GetFactures(Source, Parametre.CurrentUser.Params, SGBDM.ListeConnexions);
                    if (fctr != null)
                    {
                        if (collect == null)
                            collect = fctr;
                        else
                            collect.Join(fctr);
                    }
                }
            }
            // This stays null when none of the selected orders has an invoice, and the completion
            // handler then logs an error instead of showing a preview.
            Source.ContextReturnData = collect;
        }

        /// <summary>
        /// This button is also the form's CancelButton with DialogResult Cancel, so pressing Escape
        /// closes the form the same way.
        /// </summary>
        private void vButtonTemplateClose_Click(object sender, EventArgs e)
        {
            Close();
        }
	}
}
