/*
 * A Windows Forms sale screen for a till that implements IVentes and is driven by an OVentes
 * controller. InitializeComponent builds the sale-line grid, payment grid, HTML info pane, search
 * box, cashier lookup, debit number and toolbar. The public members then give OVentes those
 * controls and their values. Toolbar clicks and keys flow back to the controller as function keys
 * through ActionKey, and ChangementDePhase reshapes the toolbar for each sale phase. _OVentes must
 * be set through SetOVentes before any handler that uses it runs. _Top, _Left and _Restaution
 * carry the info pane's scroll position across a reload, and WOption keeps the ticket and photo
 * choices between sessions.
 */
using LanveTo;
using ObnoTor;
using TelleLio;
using TelleLio.Lieur;
using RenraLix;
using Browse;
using GestionBase;
using GestionBase.Carte;
using GestionBase.ClassWrite;
using GestionVte;
using GestionVte.Tactile;
using Listes;
using LoadResources;
using LienSGBDM.UIs;
using quaveZa;
using RepCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;

namespace Ventes
{
	/// <summary>
	/// OVentes works with the screen through the IVentes members below. The accessors hand out the
	/// live controls and columns, so whatever a caller changes on them shows on screen at once.
	/// </summary>
	public class StandardVentes : VForm, IVentes
	{
		/// <summary>
		/// Owns the components created with it, such as the two FileSchema objects. Dispose
		/// releases them.
		/// </summary>
		private IContainer components;

		private VCheckBox vTicket;

		private VLabel vLMontant;

		private BrowseClassWrites vList;

		private BColumnHeader cVendeur;

		private VLabel vLabel1;

		private VLabel vLabel2;

		/// <summary>
		/// Schema for table LigVte. vNote is bound to its libelle field.
		/// </summary>
		private FileSchema SchemaLigVte;

		private AvRechFile vCaissier;

		/// <summary>
		/// Schema set to table DetVte.
		/// </summary>
		private FileSchema SchemaDetVte;

		private VTextBox vRecherche;

		private BColumnHeader cDesignation;

		private BColumnHeader cQte;

		private BColumnHeader cPVU;

		private BColumnHeader cRemSolde;

		private BColumnHeader cPVT;

		private BColumnHeader cPVTHS;

		private BColumnHeader cStock;

		private BColumnHeader cPVTSM;

		private BColumnHeader cPVTT;

		private VSplitContainer vSplitVente;

		private VButtonTemplate vClose;

		private BrowseClassWrites vListReg;

		private BColumnHeader cReg;

		private BColumnHeader cDonneeReg;

		private BColumnHeader cMontant;

		private VPanel vPSaisieReg;

		private VCheckBox vActivationCarte;

		private VSplitContainer vSplitTactileBas;

		private VSplitContainer vSplitContainerReg;

		private VLabel vLabel3;

		private VGroupBox vGroupBox1;

		private VGroupBox vGroupBox2;

		private VToolStripContainer vToolStripVente;

		private VToolStrip vToolStrip;

		private ToolStripButton tCreationClient;

		private ToolStripButton tModificationClient;

		private ToolStripButton tClient;

		private ToolStripButton tArticle;

		private ToolStripButton tReg;

		private ToolStripButton tTicket;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripSeparator toolStripSeparator2;

		private VWebBrowser vWebInfo;

		private VPanel vPanelinfos;

		private ToolStripSeparator toolStripSeparator3;

		private ControlCode vNDebit;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripButton tClaviers;

		private VSplitContainer vSplitTactileDroite;

		private ControleTactile vTactileBas;

		private ControleTactile vTactileDroite;

		private ToolStripButton tFinjournee;

		private ToolStripSeparator toolStripSeparator5;

		private VContextMenuStrip vContextMenuStrip1;

		private ToolStripMenuItem toolStripMenuItem1;

		private ToolStripButton tDebitAttente;

		private ToolStripSeparator toolStripSeparator6;

		private VButton vRechercheDebit;

		private ToolStripButton tannulationdebit;

		private ToolStripButton tPoint;

		private VSplitContainer vSplitContainer1;

		private SqlPhotosCollection.Diaporama Diaporama1;

		private VCheckBox vCheckPhoto;

		private SchemaTextBox vNote;

		private VLabel vLabel4;

		private VCheckBox vCheckBox1;

		private VCheckBox vCheckBoxFacture;

		private BColumnHeader cStatut;

		private BColumnHeader cDefectueux;

		private ToolStripButton tReservation;

		/// <summary>
		/// Created in the constructor over vList. It ties the sale-line grid to TDetVte records.
		/// </summary>
		private StandardVentes.LieurFicheDetvte _LieurFiche;

		/// <summary>
		/// Null until SetOVentes. The toolbar handlers, the photo logic and the checkbox handler
		/// all dereference it.
		/// </summary>
		private OVentes _OVentes;

		/// <summary>
		/// Vertical scroll offset of the info page, saved by InfoHtml and put back by
		/// vWebInfo_DocumentCompleted.
		/// </summary>
		private int _Top;

		/// <summary>
		/// Horizontal scroll offset, saved and restored together with _Top.
		/// </summary>
		private int _Left;

		/// <summary>
		/// True from an InfoHtml assignment until the next DocumentCompleted, which clears it
		/// whatever the outcome.
		/// </summary>
		private bool _Restaution;

		/// <summary>
		/// Raised by ProcessCmdKey before the form handles the key, with an argument whose Traiter
		/// flag lets a subscriber consume it.
		/// </summary>
		public event EventHandler<EventArgProcessCmdKey> EventProcessCmdKey;

		/// <summary>
		/// Set on the sale screen: Enter validates like Tab. The grids and the search box take Enter
		/// themselves (scanned codes end with it), so the form does not move the focus on it.
		/// </summary>
		public bool EnterTab { get; set; }

		/// <summary>
		/// Releases the components container before the base form is disposed. The controls
		/// themselves are disposed by the base call as children of the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the nested layout: the tool strip container holds vSplitTactileDroite, whose left
		/// panel has the two group boxes and vSplitTactileBas. That in turn holds vSplitVente,
		/// which splits the sale lines and photo from the payments and info page. Both touch-pad
		/// panels start collapsed. Layout is suspended on every container first and resumed at the
		/// end, so the many property changes cause a single layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(StandardVentes));
			this.vTicket = new VCheckBox();
			this.vLMontant = new VLabel();
			this.vLabel1 = new VLabel();
			this.vLabel2 = new VLabel();
			this.SchemaLigVte = new FileSchema(this.components);
			this.SchemaDetVte = new FileSchema(this.components);
			this.vRecherche = new VTextBox();
			this.vList = new BrowseClassWrites();
			this.cVendeur = new BColumnHeader();
			this.cDesignation = new BColumnHeader();
			this.cQte = new BColumnHeader();
			this.cPVU = new BColumnHeader();
			this.cRemSolde = new BColumnHeader();
			this.cPVT = new BColumnHeader();
			this.cPVTHS = new BColumnHeader();
			this.cStock = new BColumnHeader();
			this.cStatut = new BColumnHeader();
			this.cDefectueux = new BColumnHeader();
			this.cPVTT = new BColumnHeader();
			this.cPVTSM = new BColumnHeader();
			this.vSplitVente = new VSplitContainer();
			this.vSplitContainer1 = new VSplitContainer();
			this.Diaporama1 = new SqlPhotosCollection.Diaporama();
			this.vSplitContainerReg = new VSplitContainer();
			this.vPSaisieReg = new VPanel();
			this.vNote = new SchemaTextBox();
			this.vLabel4 = new VLabel();
			this.vListReg = new BrowseClassWrites();
			this.cReg = new BColumnHeader();
			this.cDonneeReg = new BColumnHeader();
			this.cMontant = new BColumnHeader();
			this.vPanelinfos = new VPanel();
			this.vWebInfo = new VWebBrowser();
			this.vActivationCarte = new VCheckBox();
			this.vClose = new VButtonTemplate();
			this.vSplitTactileBas = new VSplitContainer();
			this.vTactileBas = new ControleTactile();
			this.vLabel3 = new VLabel();
			this.vGroupBox1 = new VGroupBox();
			this.vGroupBox2 = new VGroupBox();
			this.vCheckBoxFacture = new VCheckBox();
			this.vRechercheDebit = new VButton();
			this.vNDebit = new ControlCode();
			this.vCaissier = new AvRechFile();
			this.vCheckBox1 = new VCheckBox();
			this.vToolStripVente = new VToolStripContainer();
			this.vCheckPhoto = new VCheckBox();
			this.vSplitTactileDroite = new VSplitContainer();
			this.vTactileDroite = new ControleTactile();
			this.vToolStrip = new VToolStrip();
			this.tReg = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.tCreationClient = new ToolStripButton();
			this.tModificationClient = new ToolStripButton();
			this.tClient = new ToolStripButton();
			this.tPoint = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.tArticle = new ToolStripButton();
			this.tReservation = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.tTicket = new ToolStripButton();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.tDebitAttente = new ToolStripButton();
			this.tannulationdebit = new ToolStripButton();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.tFinjournee = new ToolStripButton();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.tClaviers = new ToolStripButton();
			this.vContextMenuStrip1 = new VContextMenuStrip();
			this.toolStripMenuItem1 = new ToolStripMenuItem();
			this.vSplitVente.Panel1.SuspendLayout();
			this.vSplitVente.Panel2.SuspendLayout();
			this.vSplitVente.SuspendLayout();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.vSplitContainerReg.Panel1.SuspendLayout();
			this.vSplitContainerReg.Panel2.SuspendLayout();
			this.vSplitContainerReg.SuspendLayout();
			this.vPSaisieReg.SuspendLayout();
			this.vPanelinfos.SuspendLayout();
			this.vSplitTactileBas.Panel1.SuspendLayout();
			this.vSplitTactileBas.Panel2.SuspendLayout();
			this.vSplitTactileBas.SuspendLayout();
			this.vGroupBox1.SuspendLayout();
			this.vGroupBox2.SuspendLayout();
			this.vToolStripVente.ContentPanel.SuspendLayout();
			this.vToolStripVente.TopToolStripPanel.SuspendLayout();
			this.vToolStripVente.SuspendLayout();
			this.vSplitTactileDroite.Panel1.SuspendLayout();
			this.vSplitTactileDroite.Panel2.SuspendLayout();
			this.vSplitTactileDroite.SuspendLayout();
			this.vToolStrip.SuspendLayout();
			this.vContextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// vTicket
			this.vTicket.BackColor = Color.Transparent;
			this.vTicket.ImageFromIconPack = null;
			this.vTicket.Location = new Point(9, 5);
			this.vTicket.Name = "vTicket";
			this.vTicket.Size = new Size(56, 20);
			this.vTicket.TabIndex = 0;
			this.vTicket.Text = "Tic&ket";
			this.vToolTip.SetToolTip(this.vTicket, "Cocher la case pour que le programme édite les tickets de caisse à la fin de la transaction");
			this.vTicket.UseVisualStyleBackColor = true;
			// vLMontant
			this.vLMontant.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.vLMontant.AutoEllipsis = true;
			this.vLMontant.BackColor = Color.Transparent;
			this.vLMontant.Font = new Font("Microsoft Sans Serif", 35.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.vLMontant.ForeColor = SystemColors.WindowText;
			this.vLMontant.Location = new Point(100, 4);
			this.vLMontant.Name = "vLMontant";
			this.vLMontant.Size = new Size(314, 59);
			this.vLMontant.TabIndex = 0;
			this.vLMontant.Text = "0.00 €";
			this.vLMontant.TextAlign = ContentAlignment.MiddleRight;
			this.vToolTip.SetToolTip(this.vLMontant, "Montant de la transaction");
			// vLabel1
			this.vLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vLabel1.BackColor = Color.Transparent;
			this.vLabel1.ForeColor = SystemColors.WindowText;
			this.vLabel1.Location = new Point(89, 14);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new Size(48, 20);
			this.vLabel1.TabIndex = 1;
			this.vLabel1.Text = "N° Dé&bit";
			this.vLabel1.TextAlign = ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// vLabel2
			this.vLabel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vLabel2.BackColor = Color.Transparent;
			this.vLabel2.ForeColor = SystemColors.WindowText;
			this.vLabel2.Location = new Point(264, 15);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new Size(52, 21);
			this.vLabel2.TabIndex = 4;
			this.vLabel2.Text = "Ca&issier";
			this.vLabel2.TextAlign = ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel2, "");
			// SchemaLigVte
			this.SchemaLigVte.Table = "LigVte";
			// SchemaDetVte
			this.SchemaDetVte.Table = "DetVte";
			// vRecherche
			this.vRecherche.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.vRecherche.ForceColor = false;
			this.vRecherche.Location = new Point(135, 43);
			this.vRecherche.Name = "vRecherche";
			this.vRecherche.Size = new Size(336, 20);
			this.vRecherche.TabIndex = 7;
			this.vToolTip.SetToolTip(this.vRecherche, "Codes des articles vendus, Codes règlements, Cartes de fidélités ou, Nom d'un client ...");
			// vList
			this.vList.ActionEnter = false;
			this.vList.ActiveLecture = false;
			this.vList.AllowDrop = true;
			this.vList.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.vList.BackColor_ligne2 = SystemColors.Window;
			this.vList.BCreer = null;
			this.vList.BModifier = null;
			this.vList.BSelect = null;
			this.vList.BSupprimer = null;
			this.vList.ColorDisable = SystemColors.GrayText;
			this.vList.ColorFondTotal = SystemColors.Window;
			this.vList.ColorGrille = Color.LightGray;
			this.vList.ColorPreSelectFond = Color.FromArgb(233, 242, 250);
			this.vList.ColorSelectContour = SystemColors.Highlight;
			this.vList.ColorSelectFond = Color.FromArgb(189, 219, 248);
			this.vList.ColorTotal = SystemColors.WindowText;
			this.vList.Columns.AddRange(new BColumnHeader[] {
				this.cVendeur,
				this.cDesignation,
				this.cQte,
				this.cPVU,
				this.cRemSolde,
				this.cPVT,
				this.cPVTHS,
				this.cStock,
				this.cStatut,
				this.cDefectueux,
				this.cPVTT,
				this.cPVTSM});
			this.vList.Dock = DockStyle.Fill;
			this.vList.FenetrePop = false;
			this.vList.ForeColor_ligne1 = SystemColors.WindowText;
			this.vList.ForeColor_ligne2 = SystemColors.WindowText;
			this.vList.HeaderCliquable = false;
			this.vList.LigneTotal = true;
			this.vList.Location = new Point(0, 0);
			this.vList.Name = "vList";
			this.vList.NomDeSauveGarde = "Detail vente de la fenêtre X";
			this.vList.PosLigneTotal = (PosTaille)0;
			this.vList.SaisieBox = true;
			this.vList.SelectNiveauTree = 0;
			this.vList.Size = new Size(781, 116);
			this.vList.TabIndex = 0;
			this.vList.TailleHeader = 20;
			this.vList.Tailleligne = 18;
			this.vList.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.vList, "Liste des articles vendus");
			this.vList.TreeColumn = null;
			this.vList.TypeFormSaisie = "";
			// cVendeur
			this.cVendeur.AutoTrie = false;
			this.cVendeur.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cVendeur.ColForeColor = Color.Black;
			this.cVendeur.ColonneEdit = true;
			this.cVendeur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cVendeur.ForeColor = SystemColors.ControlText;
			this.cVendeur.IconPackImg = null;
			this.cVendeur.InfoToolTip = "Vendeur de(s) l'article(s)";
			this.cVendeur.ListView = this.vList;
			this.cVendeur.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cVendeur.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cVendeur.Text = "Vendeur";
			this.cVendeur.TypeSaisie = 4;
			// cDesignation
			this.cDesignation.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDesignation.ColForeColor = Color.Black;
			this.cDesignation.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDesignation.ForeColor = SystemColors.ControlText;
			this.cDesignation.FormatChamp = (ColumnCasing)1;
			this.cDesignation.IconPackImg = null;
			this.cDesignation.ListView = this.vList;
			this.cDesignation.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cDesignation.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDesignation.Text = "Désignation";
			this.cDesignation.Width = 200;
			// cQte
			this.cQte.AutoTotal = true;
			this.cQte.ColAlign = ContentAlignment.MiddleRight;
			this.cQte.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cQte.ColForeColor = Color.Black;
			this.cQte.ColonneEdit = true;
			this.cQte.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cQte.ForeColor = SystemColors.ControlText;
			this.cQte.FormatChamp = (ColumnCasing)19;
			this.cQte.IconPackImg = null;
			this.cQte.ListView = this.vList;
			this.cQte.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cQte.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cQte.Text = "Quantité";
			this.cQte.TypeSaisie = 1;
			this.cQte.Width = 40;
			// cPVU
			this.cPVU.ColAlign = ContentAlignment.MiddleRight;
			this.cPVU.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVU.ColForeColor = Color.Black;
			this.cPVU.ColonneEdit = true;
			this.cPVU.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVU.ForeColor = SystemColors.ControlText;
			this.cPVU.FormatChamp = (ColumnCasing)18;
			this.cPVU.IconPackImg = null;
			this.cPVU.InfoToolTip = "Prix de vente unitaire de l'article";
			this.cPVU.ListView = this.vList;
			this.cPVU.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cPVU.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVU.Text = "Prix unitaire";
			this.cPVU.TypeSaisie = 3;
			this.cPVU.Width = 75;
			// cRemSolde
			this.cRemSolde.ColAlign = ContentAlignment.MiddleRight;
			this.cRemSolde.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cRemSolde.ColForeColor = Color.Black;
			this.cRemSolde.ColonneEdit = true;
			this.cRemSolde.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cRemSolde.ForeColor = SystemColors.ControlText;
			this.cRemSolde.FormatChamp = (ColumnCasing)12;
			this.cRemSolde.IconPackImg = null;
			this.cRemSolde.InfoToolTip = "Pourcentage de remise de(s) l'article(s)";
			this.cRemSolde.ListView = this.vList;
			this.cRemSolde.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cRemSolde.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cRemSolde.Text = "%Solde";
			this.cRemSolde.TypeSaisie = 2;
			this.cRemSolde.Width = 60;
			// cPVT
			this.cPVT.AutoTotal = true;
			this.cPVT.ColAlign = ContentAlignment.MiddleRight;
			this.cPVT.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVT.ColForeColor = Color.Black;
			this.cPVT.ColonneEdit = true;
			this.cPVT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVT.ForeColor = SystemColors.ControlText;
			this.cPVT.FormatChamp = (ColumnCasing)18;
			this.cPVT.IconPackImg = null;
			this.cPVT.InfoToolTip = "Prix de vente réel de(s) article(s)";
			this.cPVT.ListView = this.vList;
			this.cPVT.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cPVT.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVT.Text = "Prix total";
			this.cPVT.TypeSaisie = 3;
			this.cPVT.Width = 75;
			// cPVTHS
			this.cPVTHS.AutoTotal = true;
			this.cPVTHS.ColAlign = ContentAlignment.MiddleRight;
			this.cPVTHS.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTHS.ColForeColor = Color.Black;
			this.cPVTHS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTHS.ForeColor = SystemColors.ControlText;
			this.cPVTHS.FormatChamp = (ColumnCasing)18;
			this.cPVTHS.IconPackImg = null;
			this.cPVTHS.InfoToolTip = "Prix de vente réel de(s) article(s) sans la remise solde";
			this.cPVTHS.ListView = this.vList;
			this.cPVTHS.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cPVTHS.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTHS.Text = "Prix hors solde";
			this.cPVTHS.Width = 60;
			// cStock
			this.cStock.ColAlign = ContentAlignment.MiddleRight;
			this.cStock.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cStock.ColForeColor = Color.Black;
			this.cStock.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cStock.ForeColor = SystemColors.ControlText;
			this.cStock.FormatChamp = (ColumnCasing)19;
			this.cStock.IconPackImg = null;
			this.cStock.InfoToolTip = "Quantité en stock restant avant la vente";
			this.cStock.ListView = this.vList;
			this.cStock.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cStock.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cStock.Text = "Stock";
			this.cStock.Width = 70;
			// cStatut
			this.cStatut.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cStatut.ColForeColor = Color.Black;
			this.cStatut.ColonneEdit = true;
			this.cStatut.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cStatut.ForeColor = SystemColors.ControlText;
			this.cStatut.FormatChamp = (ColumnCasing)13;
			this.cStatut.IconPackImg = null;
			this.cStatut.ListView = this.vList;
			this.cStatut.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cStatut.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cStatut.Text = "Statut";
			this.cStatut.TypeSaisie = 5;
			this.cStatut.Width = 60;
			// cDefectueux
			this.cDefectueux.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDefectueux.ColForeColor = Color.Black;
			this.cDefectueux.ColonneEdit = true;
			this.cDefectueux.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDefectueux.ForeColor = SystemColors.ControlText;
			this.cDefectueux.FormatChamp = (ColumnCasing)13;
			this.cDefectueux.IconPackImg = null;
			this.cDefectueux.ListView = this.vList;
			this.cDefectueux.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cDefectueux.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDefectueux.Text = "Défectueux";
			this.cDefectueux.TypeSaisie = 6;
			// cPVTT
			this.cPVTT.AutoTotal = true;
			this.cPVTT.ColAlign = ContentAlignment.MiddleRight;
			this.cPVTT.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTT.ColForeColor = Color.Black;
			this.cPVTT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTT.ForeColor = SystemColors.ControlText;
			this.cPVTT.FormatChamp = (ColumnCasing)18;
			this.cPVTT.IconPackImg = null;
			this.cPVTT.InfoToolTip = "Prix de vente réel de(s) article(s) avec toutes les taxes";
			this.cPVTT.ListView = this.vList;
			this.cPVTT.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cPVTT.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTT.Text = "Prix TTC";
			this.cPVTT.Width = 75;
			// cPVTSM
			this.cPVTSM.AutoTotal = true;
			this.cPVTSM.ColAlign = ContentAlignment.MiddleRight;
			this.cPVTSM.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTSM.ColForeColor = Color.Black;
			this.cPVTSM.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTSM.ForeColor = SystemColors.ControlText;
			this.cPVTSM.FormatChamp = (ColumnCasing)18;
			this.cPVTSM.IconPackImg = null;
			this.cPVTSM.InfoToolTip = "Prix de vente réel de(s) article(s) dans la second monnaie";
			this.cPVTSM.ListView = this.vList;
			this.cPVTSM.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cPVTSM.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cPVTSM.Text = "Prix second monnaie";
			this.cPVTSM.Width = 75;
			// vSplitVente
			this.vSplitVente.Dock = DockStyle.Fill;
			this.vSplitVente.Location = new Point(0, 0);
			this.vSplitVente.Name = "vSplitVente";
			this.vSplitVente.Orientation = Orientation.Horizontal;
			this.vSplitVente.Panel1.BackColor = Color.Transparent;
			this.vSplitVente.Panel1.Controls.Add(this.vSplitContainer1);
			this.vToolTip.SetToolTip(this.vSplitVente.Panel1, "");
			this.vSplitVente.Panel2.BackColor = Color.Transparent;
			this.vSplitVente.Panel2.Controls.Add(this.vSplitContainerReg);
			this.vToolTip.SetToolTip(this.vSplitVente.Panel2, "");
			this.vSplitVente.Size = new Size(898, 253);
			this.vSplitVente.SplitterDistance = 116;
			this.vSplitVente.TabIndex = 0;
			this.vSplitVente.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitVente, "");
			// vSplitContainer1
			this.vSplitContainer1.Dock = DockStyle.Fill;
			this.vSplitContainer1.Location = new Point(0, 0);
			this.vSplitContainer1.Name = "vSplitContainer1";
			this.vSplitContainer1.Panel1.BackColor = Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vList);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
			this.vSplitContainer1.Panel2.BackColor = Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.Diaporama1);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
			this.vSplitContainer1.Size = new Size(898, 116);
			this.vSplitContainer1.SplitterDistance = 781;
			this.vSplitContainer1.TabIndex = 1;
			this.vSplitContainer1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer1, "");
			// Diaporama1
			this.Diaporama1.AllowDrop = true;
			this.Diaporama1.BackColor = SystemColors.Window;
			this.Diaporama1.Dock = DockStyle.Fill;
			this.Diaporama1.Location = new Point(0, 0);
			this.Diaporama1.Modifiable = (SqlPhotosCollection.DiaporamaModifiableState)1;
			this.Diaporama1.Name = "Diaporama1";
			this.Diaporama1.OnePictureOnly = false;
			this.Diaporama1.PhotosSizeMax = 0;
			this.Diaporama1.Size = new Size(113, 116);
			this.Diaporama1.SlideTime = 0;
			this.Diaporama1.TabIndex = 1;
			this.Diaporama1.TabStop = false;
			this.Diaporama1.TitleDiaporamaByDefault = "Diaporama";
			this.vToolTip.SetToolTip(this.Diaporama1, "");
			// vSplitContainerReg
			this.vSplitContainerReg.Dock = DockStyle.Fill;
			this.vSplitContainerReg.Location = new Point(0, 0);
			this.vSplitContainerReg.Name = "vSplitContainerReg";
			this.vSplitContainerReg.Panel1.BackColor = Color.Transparent;
			this.vSplitContainerReg.Panel1.Controls.Add(this.vPSaisieReg);
			this.vToolTip.SetToolTip(this.vSplitContainerReg.Panel1, "");
			this.vSplitContainerReg.Panel2.BackColor = Color.Transparent;
			this.vSplitContainerReg.Panel2.Controls.Add(this.vPanelinfos);
			this.vToolTip.SetToolTip(this.vSplitContainerReg.Panel2, "");
			this.vSplitContainerReg.Size = new Size(898, 133);
			this.vSplitContainerReg.SplitterDistance = 477;
			this.vSplitContainerReg.TabIndex = 0;
			this.vSplitContainerReg.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainerReg, "");
			// vPSaisieReg
			this.vPSaisieReg.AutoScroll = true;
			this.vPSaisieReg.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.vPSaisieReg.BackColor = SystemColors.Control;
			this.vPSaisieReg.Controls.Add(this.vNote);
			this.vPSaisieReg.Controls.Add(this.vLabel4);
			this.vPSaisieReg.Controls.Add(this.vListReg);
			this.vPSaisieReg.Dock = DockStyle.Fill;
			this.vPSaisieReg.Location = new Point(0, 0);
			this.vPSaisieReg.Name = "vPSaisieReg";
			this.vPSaisieReg.Size = new Size(477, 133);
			this.vPSaisieReg.TabIndex = 5;
			this.vToolTip.SetToolTip(this.vPSaisieReg, "");
			// vNote
			this.vNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vNote.Champs = "libelle";
			this.vNote.FileSchema = this.SchemaLigVte;
			this.vNote.ForceColor = false;
			this.vNote.Location = new Point(62, 112);
			this.vNote.Name = "vNote";
			this.vNote.Size = new Size(415, 20);
			this.vNote.TabIndex = 2;
			this.vToolTip.SetToolTip(this.vNote, "Motif d'action");
			// vLabel4
			this.vLabel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vLabel4.AutoSize = true;
			this.vLabel4.BackColor = Color.Transparent;
			this.vLabel4.ForeColor = SystemColors.WindowText;
			this.vLabel4.Location = new Point(0, 116);
			this.vLabel4.Name = "vLabel4";
			this.vLabel4.Size = new Size(35, 13);
			this.vLabel4.TabIndex = 1;
			this.vLabel4.Text = "&Notes";
			this.vToolTip.SetToolTip(this.vLabel4, "");
			// vListReg
			this.vListReg.ActionEnter = false;
			this.vListReg.ActiveLecture = false;
			this.vListReg.AllowDrop = true;
			this.vListReg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vListReg.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.vListReg.BackColor_ligne2 = SystemColors.Window;
			this.vListReg.BCreer = null;
			this.vListReg.BModifier = null;
			this.vListReg.BSelect = null;
			this.vListReg.BSupprimer = null;
			this.vListReg.ColorDisable = SystemColors.GrayText;
			this.vListReg.ColorFondTotal = SystemColors.Window;
			this.vListReg.ColorGrille = Color.LightGray;
			this.vListReg.ColorPreSelectFond = Color.FromArgb(233, 242, 250);
			this.vListReg.ColorSelectContour = SystemColors.Highlight;
			this.vListReg.ColorSelectFond = Color.FromArgb(189, 219, 248);
			this.vListReg.ColorTotal = SystemColors.WindowText;
			this.vListReg.Columns.AddRange(new BColumnHeader[] {
				this.cReg,
				this.cDonneeReg,
				this.cMontant});
			this.vListReg.FenetrePop = false;
			this.vListReg.ForeColor_ligne1 = SystemColors.WindowText;
			this.vListReg.ForeColor_ligne2 = SystemColors.WindowText;
			this.vListReg.HeaderCliquable = false;
			this.vListReg.Location = new Point(0, 0);
			this.vListReg.Name = "vListReg";
			this.vListReg.NomDeSauveGarde = "Rgèglement de vente de la fenêtre X";
			this.vListReg.SaisieBox = true;
			this.vListReg.SelectNiveauTree = 0;
			this.vListReg.Size = new Size(477, 106);
			this.vListReg.TabIndex = 0;
			this.vListReg.TailleHeader = 20;
			this.vListReg.Tailleligne = 18;
			this.vListReg.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.vListReg, "Liste des reglements");
			this.vListReg.TreeColumn = null;
			this.vListReg.TypeFormSaisie = "";
			// cReg
			this.cReg.AutoTrie = false;
			this.cReg.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cReg.ColForeColor = Color.Black;
			this.cReg.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cReg.ForeColor = SystemColors.ControlText;
			this.cReg.FormatChamp = (ColumnCasing)1;
			this.cReg.IconPackImg = null;
			this.cReg.InfoToolTip = "Type de règlement";
			this.cReg.ListView = this.vListReg;
			this.cReg.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cReg.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cReg.Text = "Règlement";
			this.cReg.Width = 100;
			// cDonneeReg
			this.cDonneeReg.AutoTrie = false;
			this.cDonneeReg.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDonneeReg.ColForeColor = Color.Black;
			this.cDonneeReg.ColonneEdit = true;
			this.cDonneeReg.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDonneeReg.ForeColor = SystemColors.ControlText;
			this.cDonneeReg.IconPackImg = null;
			this.cDonneeReg.InfoToolTip = "Données supplémentaires à fournir pour certains règlements";
			this.cDonneeReg.ListView = this.vListReg;
			this.cDonneeReg.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cDonneeReg.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cDonneeReg.Text = "Données règlement";
			this.cDonneeReg.TypeSaisie = 2;
			this.cDonneeReg.Width = 119;
			// cMontant
			this.cMontant.AutoTrie = false;
			this.cMontant.ColAlign = ContentAlignment.MiddleRight;
			this.cMontant.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cMontant.ColForeColor = Color.Black;
			this.cMontant.ColonneEdit = true;
			this.cMontant.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cMontant.ForeColor = SystemColors.ControlText;
			this.cMontant.FormatChamp = (ColumnCasing)18;
			this.cMontant.IconPackImg = null;
			this.cMontant.InfoToolTip = "Montant";
			this.cMontant.ListView = this.vListReg;
			this.cMontant.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.cMontant.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cMontant.Text = "Montant";
			this.cMontant.TypeSaisie = 1;
			this.cMontant.Width = 80;
			// vPanelinfos
			this.vPanelinfos.BackColor = SystemColors.Control;
			this.vPanelinfos.Controls.Add(this.vWebInfo);
			this.vPanelinfos.Dock = DockStyle.Fill;
			this.vPanelinfos.ExStyle = (PanelExStyle)4;
			this.vPanelinfos.Location = new Point(0, 0);
			this.vPanelinfos.Name = "vPanelinfos";
			this.vPanelinfos.Padding = new Padding(1);
			this.vPanelinfos.Size = new Size(417, 133);
			this.vPanelinfos.TabIndex = 1;
			this.vToolTip.SetToolTip(this.vPanelinfos, "");
			// vWebInfo
			this.vWebInfo.CausesValidation = false;
			this.vWebInfo.Dock = DockStyle.Fill;
			this.vWebInfo.IsWebBrowserContextMenuEnabled = false;
			this.vWebInfo.Location = new Point(1, 1);
			this.vWebInfo.MinimumSize = new Size(20, 20);
			this.vWebInfo.Name = "vWebInfo";
			this.vWebInfo.Size = new Size(415, 131);
			this.vWebInfo.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vWebInfo, "");
			this.vWebInfo.Url = new Uri("about:blank", UriKind.Absolute);
			this.vWebInfo.WebBrowserShortcutsEnabled = false;
			this.vWebInfo.Navigating += new WebBrowserNavigatingEventHandler(this.vWebInfo_Navigating);
			this.vWebInfo.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.vWebInfo_DocumentCompleted);
			// vActivationCarte
			this.vActivationCarte.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vActivationCarte.BackColor = Color.Transparent;
			this.vActivationCarte.ImageFromIconPack = null;
			this.vActivationCarte.Location = new Point(12, 344);
			this.vActivationCarte.Name = "vActivationCarte";
			this.vActivationCarte.Size = new Size(220, 29);
			this.vActivationCarte.TabIndex = 3;
			this.vActivationCarte.Text = "&Désactiver les cartes de fidélité";
			this.vToolTip.SetToolTip(this.vActivationCarte, "");
			this.vActivationCarte.UseVisualStyleBackColor = true;
			// vClose
			this.vClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vClose.ButtonTemplate = (VButtonTemplateType)4;
			this.vClose.DialogResult = DialogResult.Cancel;
			this.vClose.IconSize = 32;
			this.vClose.Image = null;
			this.vClose.ImageAlign = ContentAlignment.MiddleLeft;
			this.vClose.ImageFromIconPack = "Fermer";
			this.vClose.Location = new Point(835, 346);
			this.vClose.MultiLineLabel = true;
			this.vClose.Name = "vClose";
			this.vClose.Size = new Size(75, 23);
			this.vClose.TabIndex = 3;
			this.vClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
			this.vClose.UseVisualStyleBackColor = true;
			this.vClose.Click += new EventHandler(this.vButtonTemplate1_Click);
			// vSplitTactileBas
			this.vSplitTactileBas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vSplitTactileBas.FixedPanel = FixedPanel.Panel2;
			this.vSplitTactileBas.IsSplitterFixed = true;
			this.vSplitTactileBas.Location = new Point(0, 75);
			this.vSplitTactileBas.Name = "vSplitTactileBas";
			this.vSplitTactileBas.Orientation = Orientation.Horizontal;
			this.vSplitTactileBas.Panel1.BackColor = Color.Transparent;
			this.vSplitTactileBas.Panel1.Controls.Add(this.vSplitVente);
			this.vToolTip.SetToolTip(this.vSplitTactileBas.Panel1, "");
			this.vSplitTactileBas.Panel2.AutoScroll = true;
			this.vSplitTactileBas.Panel2.BackColor = Color.Transparent;
			this.vSplitTactileBas.Panel2.Controls.Add(this.vTactileBas);
			this.vToolTip.SetToolTip(this.vSplitTactileBas.Panel2, "");
			this.vSplitTactileBas.Panel2Collapsed = true;
			this.vSplitTactileBas.SavOrientation = false;
			this.vSplitTactileBas.Size = new Size(898, 253);
			this.vSplitTactileBas.SplitterDistance = 191;
			this.vSplitTactileBas.TabIndex = 2;
			this.vSplitTactileBas.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitTactileBas, "");
			// vTactileBas
			this.vTactileBas.BackColor = SystemColors.Control;
			this.vTactileBas.Location = new Point(0, 2);
			this.vTactileBas.Name = "vTactileBas";
			this.vTactileBas.Size = new Size(129, 47);
			this.vTactileBas.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTactileBas, "");
			// vLabel3
			this.vLabel3.AutoSize = true;
			this.vLabel3.BackColor = Color.Transparent;
			this.vLabel3.ForeColor = SystemColors.WindowText;
			this.vLabel3.Location = new Point(6, 46);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new Size(110, 13);
			this.vLabel3.TabIndex = 6;
			this.vLabel3.Text = "&Articles, règlements ...";
			this.vToolTip.SetToolTip(this.vLabel3, "");
			// vGroupBox1
			this.vGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.vGroupBox1.BackColor = Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vLMontant);
			this.vGroupBox1.Location = new Point(482, 0);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new Size(416, 69);
			this.vGroupBox1.TabIndex = 1;
			this.vGroupBox1.TabStop = false;
			this.vToolTip.SetToolTip(this.vGroupBox1, "");
			// vGroupBox2
			this.vGroupBox2.BackColor = Color.Transparent;
			this.vGroupBox2.Controls.Add(this.vCheckBoxFacture);
			this.vGroupBox2.Controls.Add(this.vRechercheDebit);
			this.vGroupBox2.Controls.Add(this.vNDebit);
			this.vGroupBox2.Controls.Add(this.vTicket);
			this.vGroupBox2.Controls.Add(this.vLabel1);
			this.vGroupBox2.Controls.Add(this.vLabel3);
			this.vGroupBox2.Controls.Add(this.vCaissier);
			this.vGroupBox2.Controls.Add(this.vLabel2);
			this.vGroupBox2.Controls.Add(this.vRecherche);
			this.vGroupBox2.Controls.Add(this.vCheckBox1);
			this.vGroupBox2.Location = new Point(0, 0);
			this.vGroupBox2.Name = "vGroupBox2";
			this.vGroupBox2.Size = new Size(477, 69);
			this.vGroupBox2.TabIndex = 0;
			this.vGroupBox2.TabStop = false;
			this.vToolTip.SetToolTip(this.vGroupBox2, "");
			// vCheckBoxFacture
			this.vCheckBoxFacture.AutoSize = true;
			this.vCheckBoxFacture.BackColor = Color.Transparent;
			this.vCheckBoxFacture.Enabled = false;
			this.vCheckBoxFacture.ImageFromIconPack = null;
			this.vCheckBoxFacture.Location = new Point(9, 26);
			this.vCheckBoxFacture.Name = "vCheckBoxFacture";
			this.vCheckBoxFacture.Size = new Size(62, 17);
			this.vCheckBoxFacture.TabIndex = 6;
			this.vCheckBoxFacture.Text = "F&acture";
			this.vToolTip.SetToolTip(this.vCheckBoxFacture, "Cocher pour sortir une facture après la validation du débit");
			this.vCheckBoxFacture.UseVisualStyleBackColor = true;
			// vRechercheDebit
			this.vRechercheDebit.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.vRechercheDebit.IconSize = 32;
			this.vRechercheDebit.ImageFromIconPack = null;
			this.vRechercheDebit.Location = new Point(233, 15);
			this.vRechercheDebit.MultiLineLabel = true;
			this.vRechercheDebit.Name = "vRechercheDebit";
			this.vRechercheDebit.Size = new Size(20, 20);
			this.vRechercheDebit.TabIndex = 3;
			this.vRechercheDebit.TabStop = false;
			this.vRechercheDebit.Text = "?";
			this.vToolTip.SetToolTip(this.vRechercheDebit, "");
			this.vRechercheDebit.UseVisualStyleBackColor = true;
			// vNDebit
			this.vNDebit.ForceColor = false;
			this.vNDebit.Location = new Point(167, 15);
			this.vNDebit.Name = "vNDebit";
			this.vNDebit.Size = new Size(63, 20);
			this.vNDebit.TabIndex = 2;
			this.vToolTip.SetToolTip(this.vNDebit, "");
			this.vNDebit.Value = 0L;
			// vCaissier
			this.vCaissier.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.vCaissier.BackColor = SystemColors.Control;
			this.vCaissier.FormSize = new Size(0, 0);
			this.vCaissier.IgnoreRef = "";
			this.vCaissier.Location = new Point(322, 15);
			this.vCaissier.Name = "vCaissier";
			this.vCaissier.PreActiveRechereche = false;
			this.vCaissier.Size = new Size(149, 21);
			this.vCaissier.TabIndex = 5;
			this.vCaissier.TableToUse = (AvRechFile.table)31;
			this.vCaissier.Titre = "";
			this.vToolTip.SetToolTip(this.vCaissier, "");
			this.vCaissier.ApresSelectionParBouton += new global::Templates.ManagingParent.SelectEventHandler(this.vCaissier_ApresSelectionParBouton);
			// vCheckBox1
			this.vCheckBox1.BackColor = Color.Transparent;
			this.vCheckBox1.ImageFromIconPack = null;
			this.vCheckBox1.Location = new Point(145, 16);
			this.vCheckBox1.Name = "vCheckBox1";
			this.vCheckBox1.Size = new Size(26, 20);
			this.vCheckBox1.TabIndex = 8;
			this.vToolTip.SetToolTip(this.vCheckBox1, "Active ou désactive la saisie automatique du numéro de débit (Attention ce paramètre n'est pas sauvegarde. Il est le reflet de l'option « Valider automatiquement le numéro de débit »)");
			this.vCheckBox1.UseVisualStyleBackColor = true;
			this.vCheckBox1.CheckedChanged += new EventHandler(this.vCheckBox1_CheckedChanged);
			// vToolStripVente
			this.vToolStripVente.BottomToolStripPanel.BackColor = Color.Empty; // Mono: a ToolStripPanel takes no transparent colour (was Color.Transparent)
			this.vToolTip.SetToolTip(this.vToolStripVente.BottomToolStripPanel, "");
			this.vToolStripVente.ContentPanel.BackColor = Color.Transparent;
			this.vToolStripVente.ContentPanel.Controls.Add(this.vCheckPhoto);
			this.vToolStripVente.ContentPanel.Controls.Add(this.vSplitTactileDroite);
			this.vToolStripVente.ContentPanel.Controls.Add(this.vClose);
			this.vToolStripVente.ContentPanel.Controls.Add(this.vActivationCarte);
			this.vToolStripVente.ContentPanel.Size = new Size(922, 381);
			this.vToolTip.SetToolTip(this.vToolStripVente.ContentPanel, "");
			this.vToolStripVente.Dock = DockStyle.Fill;
			this.vToolStripVente.LeftToolStripPanel.BackColor = Color.Empty; // Mono: see above
			this.vToolTip.SetToolTip(this.vToolStripVente.LeftToolStripPanel, "");
			this.vToolStripVente.Location = new Point(0, 0);
			this.vToolStripVente.Name = "vToolStripVente";
			this.vToolStripVente.RightToolStripPanel.BackColor = Color.Empty; // Mono: see above
			this.vToolTip.SetToolTip(this.vToolStripVente.RightToolStripPanel, "");
			this.vToolStripVente.Size = new Size(922, 419);
			this.vToolStripVente.TabIndex = 7;
			this.vToolStripVente.Text = "vToolStripContainer1";
			this.vToolTip.SetToolTip(this.vToolStripVente, "");
			this.vToolStripVente.TopToolStripPanel.BackColor = Color.Empty; // Mono: see above
			this.vToolStripVente.TopToolStripPanel.Controls.Add(this.vToolStrip);
			this.vToolTip.SetToolTip(this.vToolStripVente.TopToolStripPanel, "");
			// vCheckPhoto
			this.vCheckPhoto.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vCheckPhoto.AutoSize = true;
			this.vCheckPhoto.BackColor = Color.Transparent;
			this.vCheckPhoto.ImageFromIconPack = null;
			this.vCheckPhoto.Location = new Point(245, 350);
			this.vCheckPhoto.Name = "vCheckPhoto";
			this.vCheckPhoto.Size = new Size(103, 17);
			this.vCheckPhoto.TabIndex = 5;
			this.vCheckPhoto.Text = "Afficher la &photo";
			this.vToolTip.SetToolTip(this.vCheckPhoto, "Afficher la photo du modèle sélectionné");
			this.vCheckPhoto.UseVisualStyleBackColor = true;
			this.vCheckPhoto.CheckedChanged += new EventHandler(this.vCheckPhoto_CheckedChanged);
			// vSplitTactileDroite
			this.vSplitTactileDroite.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vSplitTactileDroite.FixedPanel = FixedPanel.Panel2;
			this.vSplitTactileDroite.IsSplitterFixed = true;
			this.vSplitTactileDroite.Location = new Point(12, 12);
			this.vSplitTactileDroite.Name = "vSplitTactileDroite";
			this.vSplitTactileDroite.Panel1.BackColor = Color.Transparent;
			this.vSplitTactileDroite.Panel1.Controls.Add(this.vGroupBox2);
			this.vSplitTactileDroite.Panel1.Controls.Add(this.vGroupBox1);
			this.vSplitTactileDroite.Panel1.Controls.Add(this.vSplitTactileBas);
			this.vToolTip.SetToolTip(this.vSplitTactileDroite.Panel1, "");
			this.vSplitTactileDroite.Panel2.AutoScroll = true;
			this.vSplitTactileDroite.Panel2.BackColor = Color.Transparent;
			this.vSplitTactileDroite.Panel2.Controls.Add(this.vTactileDroite);
			this.vToolTip.SetToolTip(this.vSplitTactileDroite.Panel2, "");
			this.vSplitTactileDroite.Panel2Collapsed = true;
			this.vSplitTactileDroite.SavOrientation = false;
			this.vSplitTactileDroite.Size = new Size(898, 328);
			this.vSplitTactileDroite.SplitterDistance = 780;
			this.vSplitTactileDroite.TabIndex = 4;
			this.vSplitTactileDroite.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitTactileDroite, "");
			// vTactileDroite
			this.vTactileDroite.BackColor = SystemColors.Control;
			this.vTactileDroite.Location = new Point(0, 0);
			this.vTactileDroite.Name = "vTactileDroite";
			this.vTactileDroite.Size = new Size(65, 58);
			this.vTactileDroite.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTactileDroite, "");
			// vToolStrip
			this.vToolStrip.BackColor = Color.Transparent;
			this.vToolStrip.Dock = DockStyle.None;
			this.vToolStrip.Items.AddRange(new ToolStripItem[] {
				this.tReg,
				this.toolStripSeparator3,
				this.tCreationClient,
				this.tModificationClient,
				this.tClient,
				this.tPoint,
				this.toolStripSeparator1,
				this.tArticle,
				this.tReservation,
				this.toolStripSeparator2,
				this.tTicket,
				this.toolStripSeparator4,
				this.tDebitAttente,
				this.tannulationdebit,
				this.toolStripSeparator5,
				this.tFinjournee,
				this.toolStripSeparator6,
				this.tClaviers});
			this.vToolStrip.Location = new Point(3, 0);
			this.vToolStrip.Name = "vToolStrip";
			this.vToolStrip.Size = new Size(919, 38);
			this.vToolStrip.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vToolStrip, "");
			// tReg
			this.tReg.Image = ((Image)(resources.GetObject("tReg.Image")));
			this.tReg.ImageTransparentColor = Color.Magenta;
			this.tReg.Name = "tReg";
			this.tReg.Size = new Size(126, 35);
			this.tReg.Text = "Recherche Règlement";
			this.tReg.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tReg.ToolTipText = "Recherche Règlement - F2";
			this.tReg.Click += new EventHandler(this.tReg_Click);
			// toolStripSeparator3
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 38);
			// tCreationClient
			this.tCreationClient.Image = ((Image)(resources.GetObject("tCreationClient.Image")));
			this.tCreationClient.ImageTransparentColor = Color.Magenta;
			this.tCreationClient.Name = "tCreationClient";
			this.tCreationClient.Size = new Size(90, 35);
			this.tCreationClient.Text = "Création Client";
			this.tCreationClient.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tCreationClient.ToolTipText = "Création Client - F3";
			this.tCreationClient.Click += new EventHandler(this.tCreationClient_Click);
			// tModificationClient
			this.tModificationClient.Image = ((Image)(resources.GetObject("tModificationClient.Image")));
			this.tModificationClient.ImageTransparentColor = Color.Magenta;
			this.tModificationClient.Name = "tModificationClient";
			this.tModificationClient.Size = new Size(111, 35);
			this.tModificationClient.Text = "Modification client";
			this.tModificationClient.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tModificationClient.ToolTipText = "Modification client - F4";
			this.tModificationClient.Click += new EventHandler(this.tModificationClient_Click);
			// tClient
			this.tClient.Image = ((Image)(resources.GetObject("tClient.Image")));
			this.tClient.ImageTransparentColor = Color.Magenta;
			this.tClient.Name = "tClient";
			this.tClient.Size = new Size(100, 35);
			this.tClient.Text = "Recherche Client";
			this.tClient.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tClient.ToolTipText = " Recherche Client - F6";
			this.tClient.Click += new EventHandler(this.tClient_Click);
			// tPoint
			this.tPoint.Image = ((Image)(resources.GetObject("tPoint.Image")));
			this.tPoint.ImageTransparentColor = Color.Magenta;
			this.tPoint.Name = "tPoint";
			this.tPoint.Size = new Size(108, 35);
			this.tPoint.Text = "Gestion des points";
			this.tPoint.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tPoint.Click += new EventHandler(this.tPoint_Click);
			// toolStripSeparator1
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 38);
			// tArticle
			this.tArticle.Image = ((Image)(resources.GetObject("tArticle.Image")));
			this.tArticle.ImageTransparentColor = Color.Magenta;
			this.tArticle.Name = "tArticle";
			this.tArticle.Size = new Size(103, 35);
			this.tArticle.Text = "Recherche Article";
			this.tArticle.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tArticle.ToolTipText = "Recherche Article - F7";
			this.tArticle.Click += new EventHandler(this.tArticle_Click);
			// tReservation
			this.tReservation.Image = ((Image)(resources.GetObject("tReservation.Image")));
			this.tReservation.ImageTransparentColor = Color.Magenta;
			this.tReservation.Name = "tReservation";
			this.tReservation.Size = new Size(94, 35);
			this.tReservation.Text = "Résa/Devis/Cde";
			this.tReservation.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tReservation.ToolTipText = "Gestion des réservations, devis et commandes clients - F5";
			this.tReservation.Click += new EventHandler(this.tReservation_Click);
			// toolStripSeparator2
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 38);
			// tTicket
			this.tTicket.CheckOnClick = true;
			this.tTicket.Image = ((Image)(resources.GetObject("tTicket.Image")));
			this.tTicket.ImageTransparentColor = Color.Magenta;
			this.tTicket.Name = "tTicket";
			this.tTicket.Size = new Size(43, 35);
			this.tTicket.Text = "Ticket";
			this.tTicket.TextDirection = ToolStripTextDirection.Horizontal;
			this.tTicket.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tTicket.ToolTipText = "Ticket - F8";
			this.tTicket.Click += new EventHandler(this.tTicket_Click);
			// toolStripSeparator4
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new Size(6, 38);
			// tDebitAttente
			this.tDebitAttente.Image = ((Image)(resources.GetObject("tDebitAttente.Image")));
			this.tDebitAttente.ImageTransparentColor = Color.Magenta;
			this.tDebitAttente.Name = "tDebitAttente";
			this.tDebitAttente.Size = new Size(95, 35);
			this.tDebitAttente.Text = "Débit en attente";
			this.tDebitAttente.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tDebitAttente.ToolTipText = "Débit en attente - F9";
			this.tDebitAttente.Click += new EventHandler(this.tDebitAttente_Click);
			// tannulationdebit
			this.tannulationdebit.Image = ((Image)(resources.GetObject("tannulationdebit.Image")));
			this.tannulationdebit.ImageTransparentColor = Color.Magenta;
			this.tannulationdebit.Name = "tannulationdebit";
			this.tannulationdebit.Size = new Size(116, 35);
			this.tannulationdebit.Text = "Annulation de débit";
			this.tannulationdebit.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tannulationdebit.ToolTipText = "Annulation de débit - F11";
			this.tannulationdebit.Click += new EventHandler(this.tannulationdebit_Click);
			// toolStripSeparator5
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new Size(6, 38);
			// tFinjournee
			this.tFinjournee.Image = ((Image)(resources.GetObject("tFinjournee.Image")));
			this.tFinjournee.ImageTransparentColor = Color.Magenta;
			this.tFinjournee.Name = "tFinjournee";
			this.tFinjournee.Size = new Size(86, 35);
			this.tFinjournee.Text = "Fin de journée";
			this.tFinjournee.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tFinjournee.ToolTipText = " Fin de journée - F12";
			this.tFinjournee.Click += new EventHandler(this.tFinjournee_Click);
			// toolStripSeparator6
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new Size(6, 38);
			// tClaviers
			this.tClaviers.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tClaviers.Image = ((Image)(resources.GetObject("tClaviers.Image")));
			this.tClaviers.ImageTransparentColor = Color.Magenta;
			this.tClaviers.Name = "tClaviers";
			this.tClaviers.Size = new Size(23, 35);
			this.tClaviers.TextImageRelation = TextImageRelation.ImageAboveText;
			this.tClaviers.ToolTipText = "Clavier Tactile";
			this.tClaviers.Click += new EventHandler(this.tClaviers_Click);
			// vContextMenuStrip1
			this.vContextMenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripMenuItem1});
			this.vContextMenuStrip1.Name = "vContextMenuStrip1";
			this.vContextMenuStrip1.Size = new Size(181, 26);
			this.vToolTip.SetToolTip(this.vContextMenuStrip1, "");
			// toolStripMenuItem1
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(180, 22);
			this.toolStripMenuItem1.Text = "toolStripMenuItem1";
			// StandardVentes
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(922, 419);
			this.Controls.Add(this.vToolStripVente);
			this.MinimumSize = new Size(800, 400);
			this.Name = "StandardVentes";
			this.NomDeSauveGarde = "Fenêtre des ventes X";
			this.Text = "StandardVentes";
			this.vToolTip.SetToolTip(this, "");
			this.ApresLectureXml += new EventHandler(this.StandardVentes_ApresLectureXml);
			this.AvantSauvegardXml += new EventHandler(this.StandardVentes_AvantSauvegardXml);
			this.vSplitVente.Panel1.ResumeLayout(false);
			this.vSplitVente.Panel2.ResumeLayout(false);
			this.vSplitVente.ResumeLayout(false);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.vSplitContainerReg.Panel1.ResumeLayout(false);
			this.vSplitContainerReg.Panel2.ResumeLayout(false);
			this.vSplitContainerReg.ResumeLayout(false);
			this.vPSaisieReg.ResumeLayout(false);
			this.vPSaisieReg.PerformLayout();
			this.vPanelinfos.ResumeLayout(false);
			this.vSplitTactileBas.Panel1.ResumeLayout(false);
			this.vSplitTactileBas.Panel2.ResumeLayout(false);
			this.vSplitTactileBas.ResumeLayout(false);
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox2.ResumeLayout(false);
			this.vGroupBox2.PerformLayout();
			this.vToolStripVente.ContentPanel.ResumeLayout(false);
			this.vToolStripVente.ContentPanel.PerformLayout();
			this.vToolStripVente.TopToolStripPanel.ResumeLayout(false);
			this.vToolStripVente.TopToolStripPanel.PerformLayout();
			this.vToolStripVente.ResumeLayout(false);
			this.vToolStripVente.PerformLayout();
			this.vSplitTactileDroite.Panel1.ResumeLayout(false);
			this.vSplitTactileDroite.Panel2.ResumeLayout(false);
			this.vSplitTactileDroite.ResumeLayout(false);
			this.vToolStrip.ResumeLayout(false);
			this.vToolStrip.PerformLayout();
			this.vContextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public StandardVentes()
		{
			// Toolbar images from the icon pack replace those loaded from the form resources.
			this.InitializeComponent();
			this.tReg.Image = LoadResources.LoadPack.Images("VReglement");
			this.tCreationClient.Image = LoadResources.LoadPack.Images("VOk");
			this.tModificationClient.Image = LoadResources.LoadPack.Images("VModifier");
			this.tClient.Image = LoadResources.LoadPack.Images("clients");
			this.tArticle.Image = LoadResources.LoadPack.Images("VArticle");
			this.tTicket.Image = LoadResources.LoadPack.Images("VTicket");
			this.tDebitAttente.Image = LoadResources.LoadPack.Images("VEnAttente");
			this.tannulationdebit.Image = LoadResources.LoadPack.Images("VAnnuler");
			this.tFinjournee.Image = LoadResources.LoadPack.Images("VFinJournee");
			this.tPoint.Image = LoadResources.LoadPack.Images("VPoint");
			this.tClaviers.Image = LoadResources.LoadPack.Images("Clavier");
			this.tReservation.Image = LoadResources.LoadPack.Images("VReservation");
			this.cDesignation.InfoToolTip = LoadResources.LoadPack.Translate("?IMG<MiseJourOK> Détail mise à jour sans erreur\n?IMG<MiseJourErr> Détail avec une erreur de mise à jour");
			// The XML handlers cast ParamUser to WOption, so the default parameter object must be
			// of that type.
			this.DefautParamUser = new StandardVentes.WOption();
			// Must come after InitializeComponent, because vList is null before it.
			this._LieurFiche = new StandardVentes.LieurFicheDetvte(this.vList);
			this.EnterTab = true;
			// The status and defective columns display through the enum formatting procedure.
			this.cDefectueux.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatage.PEnum);
			this.cStatut.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatage.PEnum);
		}

		public VTextBox ControlNote
		{
			get
			{
				return this.vNote;
			}
		}

		public VCheckBox ActivationCarte
		{
			get
			{
				return this.vActivationCarte;
			}
		}

		/// <summary>
		/// The small "?" button beside the debit number.
		/// </summary>
		public Control RechercheParListeDebit
		{
			get
			{
				return this.vRechercheDebit;
			}
		}

		public Control ControlTicket
		{
			get
			{
				return this.vTicket;
			}
		}

		public VTextBox ControlRecherche
		{
			get
			{
				return this.vRecherche;
			}
		}

		/// <summary>
		/// The cashier lookup, exposed through its AvRecherche base type.
		/// </summary>
		public AvRecherche ControlCaissier
		{
			get
			{
				return this.vCaissier;
			}
		}

		public ControlCode ControlNDebit
		{
			get
			{
				return this.vNDebit;
			}
		}

		/// <summary>
		/// Each column and list accessor returns the object held by the grid, so a setting changed
		/// through it applies to the grid directly.
		/// </summary>
		public BrowseClassWrites ListDetvte
		{
			get
			{
				return this.vList;
			}
		}

		public BrowseClassWrites ListReglement
		{
			get
			{
				return this.vListReg;
			}
		}

		public BColumnHeader Montant
		{
			get
			{
				return this.cMontant;
			}
		}

		public BColumnHeader DonneeReg
		{
			get
			{
				return this.cDonneeReg;
			}
		}

		public BColumnHeader Vendeur
		{
			get
			{
				return this.cVendeur;
			}
		}

		public BColumnHeader PVT
		{
			get
			{
				return this.cPVT;
			}
		}

		public BColumnHeader Qte
		{
			get
			{
				return this.cQte;
			}
		}

		public BColumnHeader PVTHS
		{
			get
			{
				return this.cPVTHS;
			}
		}

		public BColumnHeader RemSolde
		{
			get
			{
				return this.cRemSolde;
			}
		}

		public BColumnHeader PVU
		{
			get
			{
				return this.cPVU;
			}
		}

		public BColumnHeader Statut
		{
			get
			{
				return this.cStatut;
			}
		}

		public BColumnHeader Defectueux
		{
			get
			{
				return this.cDefectueux;
			}
		}

		public ControleTactile TactileBas
		{
			get
			{
				return this.vTactileBas;
			}
		}

		public ControleTactile TactileDroite
		{
			get
			{
				return this.vTactileDroite;
			}
		}

		/// <summary>
		/// Panel2 of this split holds the right-hand touch pad and starts collapsed. Callers show
		/// the pad by clearing Panel2Collapsed.
		/// </summary>
		public SplitContainer SplitContainerDroite
		{
			get
			{
				return this.vSplitTactileDroite;
			}
		}

		/// <summary>
		/// Same arrangement for the lower touch pad.
		/// </summary>
		public SplitContainer SplitContainerBas
		{
			get
			{
				return this.vSplitTactileBas;
			}
		}

		/// <summary>
		/// Sits in Panel2 of vSplitContainer1, which _GestionBasePhoto shows only while Photo is
		/// checked.
		/// </summary>
		public SqlPhotosCollection.Diaporama Diaporama
		{
			get
			{
				return this.Diaporama1;
			}
		}

		public string Note
		{
			get
			{
				return this.vNote.Text;
			}
			set
			{
				this.vNote.Text = value;
			}
		}

		public string ValeurRecherche
		{
			get
			{
				return this.vRecherche.Text;
			}
			set
			{
				this.vRecherche.Text = value;
			}
		}

		/// <summary>
		/// Setting the cashier goes through FixeValeur, so the lookup control resolves the value
		/// rather than just showing text.
		/// </summary>
		public string ValeurCaissier
		{
			// Reads the lookup's current choice rather than its displayed text.
			get
			{
				return this.vCaissier.Choix;
			}
			set
			{
				this.vCaissier.FixeValeur(value, "");
			}
		}

		/// <summary>
		/// The debit number as a long. The control starts at 0.
		/// </summary>
		public long ValeurNDebit
		{
			get
			{
				return this.vNDebit.Value;
			}
			set
			{
				this.vNDebit.Value = value;
			}
		}

		/// <summary>
		/// Replacing DocumentText reloads the page and resets its scroll. The current scroll
		/// offsets are saved first and _Restaution is raised, so DocumentCompleted can put the
		/// cashier back where they were. An empty string is ignored and the old page stays.
		/// </summary>
		public string InfoHtml
		{
			set
			{
				if (value != "")
				{
					if (this.vWebInfo != null && !this.vWebInfo.IsDisposed)
					{
						if (this.vWebInfo.Document != null && this.vWebInfo.Document.Body != null)
						{
							this._Top = this.vWebInfo.Document.Body.ScrollTop;
							this._Left = this.vWebInfo.Document.Body.ScrollLeft;
						}
						else
						{
							// With no body loaded yet there is nothing to read, so the previously
							// saved offsets are reused.
							this.vWebInfo.Refresh();
						}
						this._Restaution = true;
						this.vWebInfo.DocumentText = value;
					}
				}
			}
		}

		/// <summary>
		/// Text for the large amount label, which starts as "0.00 €". The caller formats it, as
		/// InitNewDebit does with StringTotal.
		/// </summary>
		public string TotalDebit
		{
			set
			{
				this.vLMontant.Text = value;
			}
		}

		/// <summary>
		/// Lets code holding only IVentes reach the form itself.
		/// </summary>
		public VForm GetForm()
		{
			return this;
		}

		/// <summary>
		/// _OVentes must be assigned before the checkbox is set. Changing Checked fires
		/// vCheckBox1_CheckedChanged, which reads _OVentes.
		/// </summary>
		public void SetOVentes(OVentes OVentes)
		{
			this._OVentes = OVentes;
			// Mirrors the controller's option into the checkbox. The CheckedChanged handler then
			// writes the same value back to both option stores.
			this.vCheckBox1.Checked = this._OVentes.InfoVente.OptionsVente.ValiderLeCodeDebit;
		}

		/// <summary>
		/// An invoice is requested only when the box is both checked and enabled. A checked but
		/// disabled box reads as false.
		/// </summary>
		public bool Facture
		{
			get
			{
				return this.vCheckBoxFacture.Checked && this.vCheckBoxFacture.Enabled;
			}
			set
			{
				this.vCheckBoxFacture.Checked = value;
			}
		}

		public bool CanFacture
		{
			set
			{
				this.vCheckBoxFacture.Enabled = value;
			}
		}

		public bool Ticket
		{
			get
			{
				return this.vTicket.Checked;
			}
			set
			{
				this.vTicket.Checked = value;
			}
		}

		public bool Photo
		{
			get
			{
				return this.vCheckPhoto.Checked;
			}
			set
			{
				this.vCheckPhoto.Checked = value;
			}
		}

		public string Titre
		{
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// Each new debit starts with invoicing off and disabled until CanFacture re-enables it.
		/// The cashier is cleared so it must be identified again.
		/// </summary>
		public void InitNewDebit(long MaxNDebit)
		{
			this.vCheckBoxFacture.Checked = false;
			this.vCheckBoxFacture.Enabled = false;
			// Needs SetOVentes to have run, because StringTotal is read from _OVentes.
			this.TotalDebit = this._OVentes.StringTotal();
			// Clearing through FixeValeur resets the lookup's resolved value as well as its text.
			this.vCaissier.FixeValeur("", "");
		}

		public void SelectAllRecherche()
		{
			// Selecting the whole text means the next typed or scanned code replaces it instead of
			// being appended.
			this.vRecherche.SelectAll();
		}

		private void vButtonTemplate1_Click(object sender, EventArgs e)
		{
			// vClose also carries DialogResult.Cancel, so a modal caller sees Cancel.
			base.Close();
		}

		/// <summary>
		/// Choosing a cashier from the list starts the sale with that cashier's key.
		/// </summary>
		private void vCaissier_ApresSelectionParBouton(object source, BrowseEventDataArgs e)
		{
			// The selected key comes from ChampDeSelection, converted with ToString.
			this._OVentes.DebutDeLaVente(e.ChampDeSelection.ToString());
		}

		/// <summary>
		/// Subscribers see each key before the form does. Setting Traiter consumes the key and
		/// skips the base handling, which includes the form's own shortcuts and mnemonics.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			EventArgProcessCmdKey eventArgProcessCmdKey = new EventArgProcessCmdKey(keyData);
			if (this.EventProcessCmdKey != null)
			{
				this.EventProcessCmdKey(this, eventArgProcessCmdKey);
			}
			// With no subscribers Traiter stays false and the base handling runs. If a subscriber
			// sets Traiter for F2, the method returns true and base.ProcessCmdKey is skipped.
			return eventArgProcessCmdKey.Traiter || base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Only visibility and enablement change here, so item order in the strip stays as built in
		/// InitializeComponent. Phases not listed leave the toolbar as it was.
		/// </summary>
		public void ChangementDePhase(OVentes.PhaseDeVente PhaseDeVente)
		{
			switch (PhaseDeVente)
			{
			// The toolbar is disabled until a cashier is identified, but the visibility from the
			// previous phase is kept.
			case OVentes.PhaseDeVente.CodeCassier:
				this.vToolStrip.Enabled = false;
				this.vNote.Enabled = false;
				return;
			// Waiting for a debit: ticket and end-of-day are shown, every sale action is hidden,
			// and the note field is locked.
			case OVentes.PhaseDeVente.EnAttente:
				this.vToolStrip.Enabled = true;
				this.tTicket.Visible = true;
				this.tFinjournee.Visible = true;
				this.toolStripSeparator4.Visible = false;
				this.toolStripSeparator5.Visible = true;
				this.toolStripSeparator6.Visible = true;
				this.tModificationClient.Visible = false;
				this.tCreationClient.Visible = false;
				this.tReg.Visible = false;
				this.toolStripSeparator3.Visible = false;
				this.tDebitAttente.Visible = false;
				this.tannulationdebit.Visible = false;
				this.tPoint.Visible = false;
				this.vNote.Enabled = false;
				this.tReservation.Visible = false;
				return;
			// During a sale the reservation, customer, waiting-debit and cancel buttons appear,
			// while ticket and end-of-day are hidden.
			case OVentes.PhaseDeVente.Vente:
				this.tReservation.Visible = true;
				this.vToolStrip.Enabled = true;
				this.tTicket.Visible = false;
				this.tFinjournee.Visible = false;
				this.toolStripSeparator4.Visible = false;
				this.toolStripSeparator5.Visible = true;
				this.toolStripSeparator6.Visible = false;
				this.tModificationClient.Visible = true;
				this.tDebitAttente.Visible = true;
				this.tannulationdebit.Visible = true;
				// Editing the customer is allowed only when a member is attached and read
				// successfully. Otherwise the button stays visible but greyed.
				if (this._OVentes.InfoVente.Membre != null && this._OVentes.InfoVente.Membre.ReadOk())
				{
					this.tModificationClient.Enabled = true;
				}
				else
				{
					this.tModificationClient.Enabled = false;
				}
				// The points button shows only for a card that read successfully. A loyalty card
				// gets "Gestion des points". A credit card gets "Gestion des cadeaux" only when
				// its options allow gifts. Any other card hides the button.
				if (this._OVentes.InfoVente.Carte != null && this._OVentes.InfoVente.Carte.ReadOk())
				{
					TypeCarte action;
					// The card's action is read once and tested against the two known card kinds.
					if ((action = this._OVentes.InfoVente.Carte.TypeCarte.OptionCarte.ActionCarte) != TypeCarte.CarteFidelite)
					{
						if (action != TypeCarte.CartePoint)
						{
							this.tPoint.Visible = false;
						}
						else
						{
							// This cast relies on a credit card's options being a TFidelite.
							TFidelite tfidelite = (TFidelite)this._OVentes.InfoVente.Carte.TypeCarte.OptionCarte;
							if (tfidelite.Cadeau)
							{
								// The label is replaced each time, so a button that once read
								// "Gestion des cadeaux" reads "Gestion des points" after a loyalty
								// card.
								this.tPoint.Text = LoadResources.LoadPack.Translate("Gestion des cadeaux");
								this.tPoint.Visible = true;
							}
							else
							{
								this.tPoint.Visible = false;
							}
						}
					}
					else
					{
						this.tPoint.Text = LoadResources.LoadPack.Translate("Gestion des points");
						this.tPoint.Visible = true;
					}
				}
				else
				{
					this.tPoint.Visible = false;
				}
				this.tCreationClient.Visible = true;
				this.tReg.Visible = true;
				this.toolStripSeparator3.Visible = true;
				// The note field is editable only in this phase. The other two listed phases
				// disable it.
				this.vNote.Enabled = true;
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Each toolbar button sends the same function key the keyboard would, so both paths run
		/// the same sale action.
		/// </summary>
		private void tReg_Click(object sender, EventArgs e)
		{
			// Mapping: F2 payment, F3 new customer, F4 edit customer, F5 reservations, F6 customer
			// search, F7 article search, F8 ticket, F9 waiting debit, F10 points, F11 cancel
			// debit, F12 end of day.
			this._OVentes.ActionKey(Keys.F2);
		}

		private void tCreationClient_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F3);
		}

		private void tModificationClient_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F4);
		}

		private void tClient_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F6);
		}

		private void tArticle_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F7);
		}

		private void tTicket_Click(object sender, EventArgs e)
		{
			// tTicket has CheckOnClick, so its checked state toggles on each click before this
			// handler sends F8.
			this._OVentes.ActionKey(Keys.F8);
		}

		private void tDebitAttente_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F9);
		}

		private void tPoint_Click(object sender, EventArgs e)
		{
			// Unlike the other buttons, the tooltip for this one names no key, yet it still sends
			// F10.
			this._OVentes.ActionKey(Keys.F10);
		}

		private void tannulationdebit_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F11);
		}

		private void tFinjournee_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F12);
		}

		private void tClaviers_Click(object sender, EventArgs e)
		{
			// The keyboard button does not go through a function key; it asks the controller to
			// open the touch keyboard directly.
			this._OVentes.OpenClavierTactile();
		}

		private void tReservation_Click(object sender, EventArgs e)
		{
			this._OVentes.ActionKey(Keys.F5);
		}

		/// <summary>
		/// Only Ticket and Photo are persisted. The automatic debit-number option is deliberately
		/// not saved, as its tooltip warns.
		/// </summary>
		private void StandardVentes_AvantSauvegardXml(object sender, EventArgs e)
		{
			((StandardVentes.WOption)this.ParamUser).Ticket = this.Ticket;
			((StandardVentes.WOption)this.ParamUser).Photo = this.Photo;
		}

		/// <summary>
		/// Setting Photo fires CheckedChanged only when the value changes. The explicit call below
		/// covers the case where it does not, so the photo panel always matches the saved choice.
		/// </summary>
		private void StandardVentes_ApresLectureXml(object sender, EventArgs e)
		{
			// Throws InvalidCastException if ParamUser was replaced by an object that is not a
			// WOption.
			this.Ticket = ((StandardVentes.WOption)this.ParamUser).Ticket;
			this.Photo = ((StandardVentes.WOption)this.ParamUser).Photo;
			this._GestionBasePhoto();
		}

		/// <summary>
		/// Focus goes back to the search box so scanning can continue after the toggle.
		/// </summary>
		private void vCheckPhoto_CheckedChanged(object sender, EventArgs e)
		{
			this._GestionBasePhoto();
			this.vRecherche.Focus();
		}

		/// <summary>
		/// Reading the photo needs _OVentes, so this must not run while the box is checked and
		/// SetOVentes has not been called.
		/// </summary>
		private void _GestionBasePhoto()
		{
			if (this.vCheckPhoto.Checked)
			{
				// LecturePhoto runs before the panel is shown, so the diaporama is filled when it
				// appears.
				this._OVentes.LecturePhoto();
				this.vSplitContainer1.Panel2Collapsed = false;
				return;
			}
			// An unchecked box collapses the photo panel, and vList takes the full width.
			this.vSplitContainer1.Panel2Collapsed = true;
		}

		/// <summary>
		/// Scroll is restored only for a load started by InfoHtml. The flag is cleared on every
		/// completion, so later loads from link navigation keep their own scroll.
		/// </summary>
		private void vWebInfo_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Each check guards a case in which the page cannot be scrolled: the browser disposed,
			// no document or no body.
			if (this.vWebInfo != null && !this.vWebInfo.IsDisposed && this.vWebInfo.Document != null && this.vWebInfo.Document.Body != null && this._Restaution)
			{
				this.vWebInfo.Document.Body.ScrollTop = this._Top;
				this.vWebInfo.Document.Body.ScrollLeft = this._Left;
			}
			this._Restaution = false;
		}

		/// <summary>
		/// The option is written both to the current sale and to the shared ParamVente options, so
		/// later sales see it too.
		/// </summary>
		private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			// Assumes SetOVentes has run, since _OVentes is dereferenced directly.
			this._OVentes.InfoVente.OptionsVente.ValiderLeCodeDebit = this.vCheckBox1.Checked;
			ParamVente.OptionVente.ValiderLeCodeDebit = this.vCheckBox1.Checked;
		}

		/// <summary>
		/// This is skipped in design mode. _OVentes may still be null if this runs before
		/// SetOVentes.
		/// </summary>
		public override void UpdateIU()
		{
			if (Parametre.Params.DesignMode)
			{
				return;
			}
			base.UpdateIU();
			// The sale-line list is rebuilt on every call, even before SetOVentes, while the HTML
			// refresh below waits for the controller.
			this.ListDetvte.GeneListeNonThread();
			if (this._OVentes != null)
			{
				this._OVentes.InformationHtml();
			}
		}

		/// <summary>
		/// Links in the info page whose URI has the scheme "code" are handled here instead of being
		/// followed. The text between the first and second colon goes to the sale, so "code:ABC12"
		/// adds "ABC12". The navigation is cancelled so the page stays in place. Any other link
		/// navigates normally.
		/// </summary>
		private void vWebInfo_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// Uri lowercases the scheme in AbsoluteUri, so "CODE:ABC12" also matches. The start
			// page "about:blank" splits into "about" and "blank" and is left to navigate.
			string[] parties = e.Url.AbsoluteUri.Split(new char[]
			{
				':'
			});
			if (parties.Length > 1 && parties[0] == "code")
			{
				// sender is the browser control, passed on to the controller.
				this._OVentes.Add(parties[1], (Control)sender);
				e.Cancel = true;
			}
		}

		public TOutilVendeur OutilVendeur { get; set; } // set by the till start (OVentes.InitNewDebit)

		public void ValiderArticle(GestionBase.ClassWrite.TarificationArticle Article, GestionBase.ClassWrite.LCritmod Critmod, string Code, LectureCodeBarres.QueVeuxTu.TAction Action, int Qte, decimal Pv, object Tag) { _OVentes.AjoutArticle(Article, Critmod, Code, Action, Qte, Pv, Tag); } // scanned article into the sale (OVentes.AddArticle)

		/// <summary>
		/// Explicit implementation for IVentes, forwarding to the form's own IsDisposed so holders
		/// of the interface can tell whether the screen was closed.
		/// </summary>
		bool IVentes.IsDisposed
		{
			get
			{
				return base.IsDisposed;
			}
		}

		/// <summary>
		/// Defaults apply when no saved user parameters exist: ticket printing and photo display
		/// both start on.
		/// </summary>
		private class WOption
		{
			public bool Ticket = true;

			public bool Photo = true;
		}

		/// <summary>
		/// Binds the sale-line list to TDetVte records for editing in place.
		/// </summary>
		private class LieurFicheDetvte : TWriteClassLieurFiche<TDetVte>
		{
			/// <summary>
			/// Gets No_Critmod from the current record through _Retour and passes it through
			/// _Control before returning it.
			/// </summary>
			public override string _No_Critmod
			{
				get
				{
					return base._Control(base._Retour().No_Critmod);
				}
			}

			/// <summary>
			/// The list is handed to the base binder, which does the binding.
			/// </summary>
			public LieurFicheDetvte(BrowseClassWrites Liste) : base(Liste)
			{
			}
		}
	}
}
