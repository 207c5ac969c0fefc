/*
 * Shows one recorded sale in a read-only detail window and, after an authorised unlock, lets staff
 * correct its items, payments, cashier, customer and note through the OVentes business object.
 * SetOVentes attaches that object and holds the window in display mode. vBModifcation_Click checks
 * the closure state, then asks for the Modif_Ventes right and hands _PassageEnModif as the
 * callback that switches to correction mode and rebuilds the toolbar through ChangementDePhase.
 * The IVentes members give OVentes the grids, columns and controls it fills; several of them
 * return null or one hidden shared control. vOk_Click saves through FinDeDebit, sometimes after a
 * postal code dialog, and vImpression_Click prints a duplicate ticket from a SQL lookup of the
 * sale header run inside a Traitment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ListesDet = Listes;
using MelnoBex;
using MelnoBex.Templates;
using Browse;
using TelleLio;
using GestionBase;
using GestionVte;
using DesignProgress;
using TemplateObjet;
using ImpressionDirect;
using logger;
using GestionBase.ClassWrite;
using GestionBase.Carte;
using GestionBase.ClassWrite.StuctureTable;
using LienSGBDM;
using SqlPhotosCollection;
using GestionVte.Tactile;
using Listes;
using RepCommon;
using RepGestionBase.Utilitaire.MessageLog;
using RepGestionSQL;
using LanveTo;
namespace Ventes
{
	/// <summary>
	/// Classe graphique pour le détail d'une vente
	/// </summary>
	public class ModificationVte: ObnoTor.VForm, IVentes
	{
		#region attribut graphique
		/// <summary>
		/// Owns the components created with it, such as SchemaLigVte, and is disposed with the form
		/// in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private MelnoBex.VSplitContainer vSplitDetail;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.VTabControl vTabControl2;
        private MelnoBex.VTabPage vTabPage2;
        /// <summary>
        /// Grid of the sold items, with twelve columns in the order given in InitializeComponent.
        /// It is bound through _LieurFiche, exposed to OVentes as ListDetvte, and only accepts
        /// input once _PassageEnModif sets SaisieBox.
        /// </summary>
        private Browse.BrowseClassWrites bDetVte;
        private Listes.BColumnHeader cVendeur;
        private Listes.BColumnHeader cDesignation;
        private Listes.BColumnHeader cQte;
        private Listes.BColumnHeader cPVU;
        private Listes.BColumnHeader cRemSolde;
        private Listes.BColumnHeader cPVT;
        private Listes.BColumnHeader cPVTHS;
        private Listes.BColumnHeader cStock;
        private Listes.BColumnHeader cPVTSM;
        private Listes.BColumnHeader cPVTT;
        /// <summary>
        /// Grid of payment modes with three columns. Its total row is recomputed by
        /// bModReg_ValideChampSaisie after every validated field.
        /// </summary>
        private Browse.BrowseClassWrites bModReg;
        private Listes.BColumnHeader cReg;
        private Listes.BColumnHeader cDonneeReg;
        private Listes.BColumnHeader cMontant;
        /// <summary>
        /// Row styles registered on the item grid. bErr uses icon image 1 and bOk uses image 0, and
        /// both are otherwise identical.
        /// </summary>
        private Listes.BStyle bErr;
        private Listes.BStyle bOk;
        private MelnoBex.VButton vImpression;
        private MelnoBex.VSplitContainer vSplitGeneral;
        private MelnoBex.Templates.VButtonTemplate vOk;
        /// <summary>
        /// Cashier lookup limited to the Caissier table. ValeurCaissier reads its Choix and fixes
        /// it through FixeValeur, and it sits in vPCorrection, so it stays disabled until
        /// correction mode.
        /// </summary>
        private RenraLix.AvRechFile avCaissier;

       
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabelRecherche;
        private MelnoBex.VTextBox vRecherche;
        private MelnoBex.VSeparator vSeparator1;
        /// <summary>
        /// Correction panel holding the cashier lookup and the search box. It is created disabled
        /// and only _PassageEnModif enables it.
        /// </summary>
        private MelnoBex.VPanel vPCorrection;
        private MelnoBex.VButton vBModifcation;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private MelnoBex.VPanel vPanelinfos;
        /// <summary>
        /// Information pane. Its content is replaced through InfoHtml, and its DocumentCompleted
        /// handler restores the scroll position saved there.
        /// </summary>
        private MelnoBex.VWebBrowser vWebInfo;
        private MelnoBex.VCheckBox vActivationCarte;
        private MelnoBex.VToolStripContainer vToolStripContainer1;
        private MelnoBex.VToolStrip vToolStrip;
        /// <summary>
        /// Toolbar buttons that each send a function key to OVentes. Several of them, and the
        /// separators, start hidden and are only shown by ChangementDePhase in correction mode.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tReg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tCreationClient;
        private System.Windows.Forms.ToolStripButton tModificationClient;
        private System.Windows.Forms.ToolStripButton tClient;
        private System.Windows.Forms.ToolStripButton tPoint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tArticle;
        private System.Windows.Forms.ToolStripButton tDebitAttente;
        private System.Windows.Forms.ToolStripButton tannulationdebit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Note box bound to the libelle field of the LigVte schema. It starts disabled, and
        /// ChangementDePhase enables it.
        /// </summary>
        private LienSGBDM.UIs.SchemaTextBox vNote;
        private MelnoBex.VLabel vLabel4;
        private Listes.BColumnHeader cStatut;
        private Listes.BColumnHeader cDefectueux;
        private LienSGBDM.UIs.FileSchema SchemaLigVte;
#endregion
#region Variable de classe
        private LieurFicheDetvte _LieurFiche;
        /// <summary>
        /// Set by InfoHtml just before it loads new content, and cleared by
        /// vWebInfo_DocumentCompleted after every load.
        /// </summary>
        private bool _Restaution;
        /// <summary>
        /// Vertical scroll offset of the information pane, saved by InfoHtml when a body exists and
        /// reapplied after the next load. _Left holds the horizontal offset the same way.
        /// </summary>
        private int _Top;
        private int _Left;
        /// <summary>
        /// One hidden control returned by RechercheParListeDebit, ControlTicket and ControlNDebit.
        /// Anything OVentes writes to those three ends up on this same object.
        /// </summary>
        private LanveTo.ControlCode _Poubelle = new LanveTo.ControlCode();
#endregion

        /// <summary>
        /// Relai vers la classe métier
        /// </summary>
        private OVentes _OVentes;

        /// <summary>
        /// Déclenche un évenement lors d'une touche fonction enfoncée
        /// </summary>
        public event EventHandler<EventArgProcessCmdKey> EventProcessCmdKey;

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes SchemaLigVte, which was registered with it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The toolbar container holds a top tool strip and a content panel;
        /// there, vSplitGeneral keeps a fixed 40-pixel correction strip above vSplitDetail.
        /// vSplitDetail puts the item grid over a split of payments plus note on the left and the
        /// information browser on the right. The search box, its label, the card check box and four
        /// toolbar buttons start hidden, and the note box and correction panel start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vSplitDetail = new MelnoBex.VSplitContainer();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.bDetVte = new Browse.BrowseClassWrites();
            this.cVendeur = new Listes.BColumnHeader();
            this.cDesignation = new Listes.BColumnHeader();
            this.cQte = new Listes.BColumnHeader();
            this.cPVU = new Listes.BColumnHeader();
            this.cRemSolde = new Listes.BColumnHeader();
            this.cPVT = new Listes.BColumnHeader();
            this.cPVTHS = new Listes.BColumnHeader();
            this.cStock = new Listes.BColumnHeader();
            this.cStatut = new Listes.BColumnHeader();
            this.cDefectueux = new Listes.BColumnHeader();
            this.cPVTT = new Listes.BColumnHeader();
            this.cPVTSM = new Listes.BColumnHeader();
            this.bErr = new Listes.BStyle();
            this.bOk = new Listes.BStyle();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vTabControl2 = new MelnoBex.VTabControl();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vNote = new LienSGBDM.UIs.SchemaTextBox();
            this.SchemaLigVte = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabel4 = new MelnoBex.VLabel();
            this.bModReg = new Browse.BrowseClassWrites();
            this.cReg = new Listes.BColumnHeader();
            this.cDonneeReg = new Listes.BColumnHeader();
            this.cMontant = new Listes.BColumnHeader();
            this.vPanelinfos = new MelnoBex.VPanel();
            this.vWebInfo = new MelnoBex.VWebBrowser();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vImpression = new MelnoBex.VButton();
            this.vSplitGeneral = new MelnoBex.VSplitContainer();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vPCorrection = new MelnoBex.VPanel();
            this.vRecherche = new MelnoBex.VTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabelRecherche = new MelnoBex.VLabel();
            this.avCaissier = new RenraLix.AvRechFile();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vActivationCarte = new MelnoBex.VCheckBox();
            this.vBModifcation = new MelnoBex.VButton();
            this.vToolStripContainer1 = new MelnoBex.VToolStripContainer();
            this.vToolStrip = new MelnoBex.VToolStrip();
            this.tReg = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tCreationClient = new System.Windows.Forms.ToolStripButton();
            this.tModificationClient = new System.Windows.Forms.ToolStripButton();
            this.tClient = new System.Windows.Forms.ToolStripButton();
            this.tPoint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tArticle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tDebitAttente = new System.Windows.Forms.ToolStripButton();
            this.tannulationdebit = new System.Windows.Forms.ToolStripButton();
            this.vSplitDetail.Panel1.SuspendLayout();
            this.vSplitDetail.Panel2.SuspendLayout();
            this.vSplitDetail.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vTabControl2.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vPanelinfos.SuspendLayout();
            this.vSplitGeneral.Panel1.SuspendLayout();
            this.vSplitGeneral.Panel2.SuspendLayout();
            this.vSplitGeneral.SuspendLayout();
            this.vPCorrection.SuspendLayout();
            this.vToolStripContainer1.ContentPanel.SuspendLayout();
            this.vToolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.vToolStripContainer1.SuspendLayout();
            this.vToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSplitDetail
            // 
            this.vSplitDetail.BackColor = System.Drawing.Color.Transparent;
            this.vSplitDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitDetail.Location = new System.Drawing.Point(0, 0);
            this.vSplitDetail.Name = "vSplitDetail";
            this.vSplitDetail.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.vSplitDetail.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitDetail.Panel1.Controls.Add(this.vTabControl1);
            this.vToolTip.SetToolTip(this.vSplitDetail.Panel1, "");
            this.vSplitDetail.Panel1MinSize = 100;
            this.vSplitDetail.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitDetail.Panel2.Controls.Add(this.vSplitContainer1);
            this.vToolTip.SetToolTip(this.vSplitDetail.Panel2, "");
            this.vSplitDetail.Panel2MinSize = 100;
            this.vSplitDetail.Size = new System.Drawing.Size(931, 353);
            this.vSplitDetail.SplitterDistance = 169;
            this.vSplitDetail.TabIndex = 0;
            this.vSplitDetail.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitDetail, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(931, 169);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.bDetVte);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(923, 143);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Articles vendus";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // bDetVte
            // 
            this.bDetVte.ActiveLecture = false;
            this.bDetVte.AllowDrop = true;
            this.bDetVte.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.bDetVte.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bDetVte.BCreer = null;
            this.bDetVte.BModifier = null;
            this.bDetVte.BSelect = null;
            this.bDetVte.BSupprimer = null;
            this.bDetVte.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bDetVte.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bDetVte.ColorGrille = System.Drawing.Color.LightGray;
            this.bDetVte.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            this.bDetVte.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bDetVte.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            this.bDetVte.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bDetVte.Columns.AddRange(new Listes.BColumnHeader[] {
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
            this.bDetVte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bDetVte.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bDetVte.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bDetVte.LigneTotal = true;
            this.bDetVte.Location = new System.Drawing.Point(0, 0);
            this.bDetVte.Name = "bDetVte";
            this.bDetVte.SelectNiveauTree = 0;
            this.bDetVte.Size = new System.Drawing.Size(923, 143);
            this.bDetVte.StyleCase.AddRange(new Listes.BStyle[] {
            this.bErr,
            this.bOk});
            this.bDetVte.TabIndex = 0;
            this.bDetVte.TailleHeader = 20;
            this.bDetVte.Tailleligne = 18;
            this.bDetVte.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.bDetVte, "");
            this.bDetVte.TreeColumn = null;
            this.bDetVte.TypeFormSaisie = "";
            // 
            // cVendeur
            // 
            this.cVendeur.AutoTrie = false;
            this.cVendeur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cVendeur.ColForeColor = System.Drawing.Color.Black;
            this.cVendeur.ColonneEdit = true;
            this.cVendeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cVendeur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cVendeur.IconPackImg = null;
            this.cVendeur.InfoToolTip = "Vendeur de(s) l'article(s)";
            this.cVendeur.ListView = this.bDetVte;
            this.cVendeur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cVendeur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cVendeur.Text = "Vendeur";
            this.cVendeur.TypeSaisie = 4;
            // 
            // cDesignation
            // 
            this.cDesignation.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDesignation.ColForeColor = System.Drawing.Color.Black;
            this.cDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDesignation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cDesignation.FormatChamp = Listes.ColumnCasing.Normal;
            this.cDesignation.IconPackImg = null;
            this.cDesignation.ListView = this.bDetVte;
            this.cDesignation.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cDesignation.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDesignation.Text = "Désignation";
            this.cDesignation.Width = 200;
            // 
            // cQte
            // 
            this.cQte.AutoTotal = true;
            this.cQte.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cQte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cQte.ColForeColor = System.Drawing.Color.Black;
            this.cQte.ColonneEdit = true;
            this.cQte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cQte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cQte.FormatChamp = Listes.ColumnCasing.Numeric;
            this.cQte.IconPackImg = null;
            this.cQte.ListView = this.bDetVte;
            this.cQte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cQte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cQte.Text = "Quantité";
            this.cQte.TypeSaisie = 1;
            this.cQte.Width = 40;
            // 
            // cPVU
            // 
            this.cPVU.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cPVU.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVU.ColForeColor = System.Drawing.Color.Black;
            this.cPVU.ColonneEdit = true;
            this.cPVU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVU.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cPVU.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.cPVU.IconPackImg = null;
            this.cPVU.InfoToolTip = "Prix de vente unitaire de l'article";
            this.cPVU.ListView = this.bDetVte;
            this.cPVU.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cPVU.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVU.Text = "Prix unitaire";
            this.cPVU.TypeSaisie = 3;
            this.cPVU.Width = 75;
            // 
            // cRemSolde
            // 
            this.cRemSolde.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cRemSolde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRemSolde.ColForeColor = System.Drawing.Color.Black;
            this.cRemSolde.ColonneEdit = true;
            this.cRemSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRemSolde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cRemSolde.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.cRemSolde.IconPackImg = null;
            this.cRemSolde.InfoToolTip = "Pourcentage de remise de(s) l'article(s)";
            this.cRemSolde.ListView = this.bDetVte;
            this.cRemSolde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cRemSolde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRemSolde.Text = "%Solde";
            this.cRemSolde.TypeSaisie = 2;
            this.cRemSolde.Width = 60;
            // 
            // cPVT
            // 
            this.cPVT.AutoTotal = true;
            this.cPVT.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cPVT.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVT.ColForeColor = System.Drawing.Color.Black;
            this.cPVT.ColonneEdit = true;
            this.cPVT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cPVT.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.cPVT.IconPackImg = null;
            this.cPVT.InfoToolTip = "Prix de vente réel de(s) article(s)";
            this.cPVT.ListView = this.bDetVte;
            this.cPVT.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cPVT.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVT.Text = "Prix total";
            this.cPVT.TypeSaisie = 3;
            this.cPVT.Width = 75;
            // 
            // cPVTHS
            // 
            this.cPVTHS.AutoTotal = true;
            this.cPVTHS.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cPVTHS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTHS.ColForeColor = System.Drawing.Color.Black;
            this.cPVTHS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTHS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cPVTHS.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.cPVTHS.IconPackImg = null;
            this.cPVTHS.InfoToolTip = "Prix de vente réel de(s) article(s) sans la remise solde";
            this.cPVTHS.ListView = this.bDetVte;
            this.cPVTHS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cPVTHS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTHS.Text = "Prix hors solde";
            this.cPVTHS.Width = 60;
            // 
            // cStock
            // 
            this.cStock.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cStock.ColForeColor = System.Drawing.Color.Black;
            this.cStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cStock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cStock.FormatChamp = Listes.ColumnCasing.Numeric;
            this.cStock.IconPackImg = null;
            this.cStock.InfoToolTip = "Quantité en stock restant avant la vente";
            this.cStock.ListView = this.bDetVte;
            this.cStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cStock.Text = "Stock";
            this.cStock.Width = 70;
            // 
            // cStatut
            // 
            this.cStatut.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cStatut.ColForeColor = System.Drawing.Color.Black;
            this.cStatut.ColonneEdit = true;
            this.cStatut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cStatut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cStatut.FormatChamp = Listes.ColumnCasing.Normal;
            this.cStatut.IconPackImg = null;
            this.cStatut.ListView = this.bDetVte;
            this.cStatut.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cStatut.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cStatut.Text = "Statut";
            this.cStatut.TypeSaisie = 5;
            this.cStatut.Width = 60;
            // 
            // cDefectueux
            // 
            this.cDefectueux.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDefectueux.ColForeColor = System.Drawing.Color.Black;
            this.cDefectueux.ColonneEdit = true;
            this.cDefectueux.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDefectueux.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cDefectueux.FormatChamp = Listes.ColumnCasing.Normal;
            this.cDefectueux.IconPackImg = null;
            this.cDefectueux.ListView = this.bDetVte;
            this.cDefectueux.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cDefectueux.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDefectueux.Text = "Défectueux";
            this.cDefectueux.TypeSaisie = 6;
            // 
            // cPVTT
            // 
            this.cPVTT.AutoTotal = true;
            this.cPVTT.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cPVTT.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTT.ColForeColor = System.Drawing.Color.Black;
            this.cPVTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cPVTT.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.cPVTT.IconPackImg = null;
            this.cPVTT.InfoToolTip = "Prix de vente réel de(s) article(s) avec toutes les taxes";
            this.cPVTT.ListView = this.bDetVte;
            this.cPVTT.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cPVTT.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTT.Text = "Prix TTC";
            this.cPVTT.Width = 75;
            // 
            // cPVTSM
            // 
            this.cPVTSM.AutoTotal = true;
            this.cPVTSM.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cPVTSM.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTSM.ColForeColor = System.Drawing.Color.Black;
            this.cPVTSM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTSM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cPVTSM.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.cPVTSM.IconPackImg = null;
            this.cPVTSM.InfoToolTip = "Prix de vente réel de(s) article(s) dans la second monnaie";
            this.cPVTSM.ListView = this.bDetVte;
            this.cPVTSM.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cPVTSM.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cPVTSM.Text = "Prix second monnaie";
            this.cPVTSM.Width = 75;
            // 
            // bErr
            // 
            this.bErr.BackColor = System.Drawing.Color.White;
            this.bErr.CadreColor = System.Drawing.Color.Black;
            this.bErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bErr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bErr.IconPackImg = null;
            this.bErr.IconSize = 32;
            this.bErr.ImageIndex = 1;
            this.bErr.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bErr.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bErr.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bOk
            // 
            this.bOk.BackColor = System.Drawing.Color.White;
            this.bOk.CadreColor = System.Drawing.Color.Black;
            this.bOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bOk.IconPackImg = null;
            this.bOk.IconSize = 32;
            this.bOk.ImageIndex = 0;
            this.bOk.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bOk.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bOk.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vTabControl2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vPanelinfos);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(931, 180);
            this.vSplitContainer1.SplitterDistance = 418;
            this.vSplitContainer1.TabIndex = 1;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vTabControl2
            // 
            this.vTabControl2.Controls.Add(this.vTabPage2);
            this.vTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl2.Location = new System.Drawing.Point(0, 0);
            this.vTabControl2.Name = "vTabControl2";
            this.vTabControl2.SelectedIndex = 0;
            this.vTabControl2.Size = new System.Drawing.Size(418, 180);
            this.vTabControl2.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl2, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.vNote);
            this.vTabPage2.Controls.Add(this.vLabel4);
            this.vTabPage2.Controls.Add(this.bModReg);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(410, 154);
            this.vTabPage2.TabIndex = 0;
            this.vTabPage2.Text = "Modes de règlement";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // vNote
            // 
            this.vNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vNote.Champs = "libelle";
            this.vNote.Enabled = false;
            this.vNote.FileSchema = this.SchemaLigVte;
            this.vNote.ForceColor = false;
            this.vNote.Location = new System.Drawing.Point(62, 131);
            this.vNote.Name = "vNote";
            this.vNote.Size = new System.Drawing.Size(348, 20);
            this.vNote.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vNote, "Motif d'action");
            // 
            // SchemaLigVte
            // 
            this.SchemaLigVte.Table = "LigVte";
            // 
            // vLabel4
            // 
            this.vLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(0, 135);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(35, 13);
            this.vLabel4.TabIndex = 3;
            this.vLabel4.Text = "&Notes";
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // bModReg
            // 
            this.bModReg.ActiveLecture = false;
            this.bModReg.AllowDrop = true;
            this.bModReg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bModReg.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.bModReg.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bModReg.BCreer = null;
            this.bModReg.BModifier = null;
            this.bModReg.BSelect = null;
            this.bModReg.BSupprimer = null;
            this.bModReg.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bModReg.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bModReg.ColorGrille = System.Drawing.Color.LightGray;
            this.bModReg.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            this.bModReg.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bModReg.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            this.bModReg.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bModReg.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cReg,
            this.cDonneeReg,
            this.cMontant});
            this.bModReg.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bModReg.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bModReg.LigneTotal = true;
            this.bModReg.Location = new System.Drawing.Point(0, 0);
            this.bModReg.Name = "bModReg";
            this.bModReg.SelectNiveauTree = 0;
            this.bModReg.Size = new System.Drawing.Size(410, 125);
            this.bModReg.TabIndex = 0;
            this.bModReg.TailleHeader = 20;
            this.bModReg.Tailleligne = 18;
            this.bModReg.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.bModReg, "");
            this.bModReg.TreeColumn = null;
            this.bModReg.TypeFormSaisie = "";
            this.bModReg.ValideChampSaisie += new Listes.BListView.PEdit(this.bModReg_ValideChampSaisie);
            // 
            // cReg
            // 
            this.cReg.AutoTrie = false;
            this.cReg.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cReg.ColForeColor = System.Drawing.Color.Black;
            this.cReg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cReg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cReg.FormatChamp = Listes.ColumnCasing.Normal;
            this.cReg.IconPackImg = null;
            this.cReg.InfoToolTip = "Type de règlement";
            this.cReg.ListView = this.bModReg;
            this.cReg.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cReg.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cReg.Text = "Règlement";
            this.cReg.Width = 100;
            // 
            // cDonneeReg
            // 
            this.cDonneeReg.AutoTrie = false;
            this.cDonneeReg.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDonneeReg.ColForeColor = System.Drawing.Color.Black;
            this.cDonneeReg.ColonneEdit = true;
            this.cDonneeReg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDonneeReg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cDonneeReg.IconPackImg = null;
            this.cDonneeReg.InfoToolTip = "Données supplémentaires à fournir pour certains règlements";
            this.cDonneeReg.ListView = this.bModReg;
            this.cDonneeReg.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cDonneeReg.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cDonneeReg.Text = "Données règlement";
            this.cDonneeReg.TypeSaisie = 2;
            this.cDonneeReg.Width = 119;
            // 
            // cMontant
            // 
            this.cMontant.AutoTotal = true;
            this.cMontant.AutoTrie = false;
            this.cMontant.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMontant.ColForeColor = System.Drawing.Color.Black;
            this.cMontant.ColonneEdit = true;
            this.cMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.cMontant.IconPackImg = null;
            this.cMontant.InfoToolTip = "Montant";
            this.cMontant.ListView = this.bModReg;
            this.cMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMontant.Text = "Montant";
            this.cMontant.TypeSaisie = 1;
            this.cMontant.Width = 80;
            // 
            // vPanelinfos
            // 
            this.vPanelinfos.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelinfos.Controls.Add(this.vWebInfo);
            this.vPanelinfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelinfos.ExStyle = MelnoBex.PanelExStyle.LightRaise;
            this.vPanelinfos.Location = new System.Drawing.Point(0, 0);
            this.vPanelinfos.Name = "vPanelinfos";
            this.vPanelinfos.Padding = new System.Windows.Forms.Padding(1);
            this.vPanelinfos.Size = new System.Drawing.Size(509, 180);
            this.vPanelinfos.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelinfos, "");
            // 
            // vWebInfo
            // 
            this.vWebInfo.CausesValidation = false;
            this.vWebInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vWebInfo.IsWebBrowserContextMenuEnabled = false;
            this.vWebInfo.Location = new System.Drawing.Point(1, 1);
            this.vWebInfo.MinimumSize = new System.Drawing.Size(20, 20);
            this.vWebInfo.Name = "vWebInfo";
            this.vWebInfo.Size = new System.Drawing.Size(507, 178);
            this.vWebInfo.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vWebInfo, "");
            this.vWebInfo.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this.vWebInfo.WebBrowserShortcutsEnabled = false;
            this.vWebInfo.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.vWebInfo_DocumentCompleted);
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Fermer";
            this.vAnnuler.Location = new System.Drawing.Point(868, 403);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 4;
            this.vAnnuler.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vAnnuler, "Ferme la fenêtre");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vImpression
            // 
            this.vImpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vImpression.IconSize = 32;
            this.vImpression.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vImpression.ImageFromIconPack = "imprimer";
            this.vImpression.Location = new System.Drawing.Point(12, 403);
            this.vImpression.MultiLineLabel = true;
            this.vImpression.Name = "vImpression";
            this.vImpression.Size = new System.Drawing.Size(123, 23);
            this.vImpression.TabIndex = 1;
            this.vImpression.Text = "Impression Ticket";
            this.vToolTip.SetToolTip(this.vImpression, "Imprime un duplicata du ticket");
            this.vImpression.UseVisualStyleBackColor = true;
            this.vImpression.Click += new System.EventHandler(this.vImpression_Click);
            // 
            // vSplitGeneral
            // 
            this.vSplitGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitGeneral.BackColor = System.Drawing.Color.Transparent;
            this.vSplitGeneral.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.vSplitGeneral.IsSplitterFixed = true;
            this.vSplitGeneral.Location = new System.Drawing.Point(12, 0);
            this.vSplitGeneral.Name = "vSplitGeneral";
            this.vSplitGeneral.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.vSplitGeneral.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitGeneral.Panel1.Controls.Add(this.vSeparator1);
            this.vSplitGeneral.Panel1.Controls.Add(this.vPCorrection);
            this.vToolTip.SetToolTip(this.vSplitGeneral.Panel1, "");
            this.vSplitGeneral.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitGeneral.Panel2.Controls.Add(this.vSplitDetail);
            this.vToolTip.SetToolTip(this.vSplitGeneral.Panel2, "");
            this.vSplitGeneral.Size = new System.Drawing.Size(931, 397);
            this.vSplitGeneral.SplitterDistance = 40;
            this.vSplitGeneral.TabIndex = 0;
            this.vSplitGeneral.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitGeneral, "");
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.InverseColor = true;
            this.vSeparator1.Location = new System.Drawing.Point(0, 28);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(930, 10);
            this.vSeparator1.TabIndex = 9;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vPCorrection
            // 
            this.vPCorrection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPCorrection.BackColor = System.Drawing.SystemColors.Control;
            this.vPCorrection.Controls.Add(this.vRecherche);
            this.vPCorrection.Controls.Add(this.vLabel1);
            this.vPCorrection.Controls.Add(this.vLabelRecherche);
            this.vPCorrection.Controls.Add(this.avCaissier);
            this.vPCorrection.Enabled = false;
            this.vPCorrection.Location = new System.Drawing.Point(0, 3);
            this.vPCorrection.Name = "vPCorrection";
            this.vPCorrection.Size = new System.Drawing.Size(927, 27);
            this.vPCorrection.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vPCorrection, "");
            // 
            // vRecherche
            // 
            this.vRecherche.ForceColor = false;
            this.vRecherche.Location = new System.Drawing.Point(425, 2);
            this.vRecherche.Name = "vRecherche";
            this.vRecherche.Size = new System.Drawing.Size(200, 20);
            this.vRecherche.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vRecherche, "Codes des articles vendus, Codes règlements, Cartes de fidélités ou, Nom d'un client ...");
            this.vRecherche.Visible = false;
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(1, 0);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(86, 21);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Caissier";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vLabelRecherche
            // 
            this.vLabelRecherche.BackColor = System.Drawing.Color.Transparent;
            this.vLabelRecherche.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelRecherche.Location = new System.Drawing.Point(289, 1);
            this.vLabelRecherche.Name = "vLabelRecherche";
            this.vLabelRecherche.Size = new System.Drawing.Size(130, 21);
            this.vLabelRecherche.TabIndex = 4;
            this.vLabelRecherche.Text = "Articles, règlements ...";
            this.vLabelRecherche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelRecherche, "");
            this.vLabelRecherche.Visible = false;
            // 
            // avCaissier
            // 
            this.avCaissier.BackColor = System.Drawing.SystemColors.Control;
            this.avCaissier.FormSize = new System.Drawing.Size(0, 0);
            this.avCaissier.IgnoreRef = "";
            this.avCaissier.Location = new System.Drawing.Point(93, 1);
            this.avCaissier.Name = "avCaissier";
            this.avCaissier.PreActiveRechereche = false;
            this.avCaissier.Size = new System.Drawing.Size(176, 21);
            this.avCaissier.TabIndex = 2;
            this.avCaissier.TableToUse = RenraLix.AvRechFile.table.Caissier;
            this.avCaissier.Titre = "";
            this.vToolTip.SetToolTip(this.avCaissier, "");
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(787, 403);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 3;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vActivationCarte
            // 
            this.vActivationCarte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vActivationCarte.BackColor = System.Drawing.Color.Transparent;
            this.vActivationCarte.ImageFromIconPack = null;
            this.vActivationCarte.Location = new System.Drawing.Point(561, 402);
            this.vActivationCarte.Name = "vActivationCarte";
            this.vActivationCarte.Size = new System.Drawing.Size(220, 23);
            this.vActivationCarte.TabIndex = 7;
            this.vActivationCarte.Text = "&Désactiver les cartes de fidélité";
            this.vToolTip.SetToolTip(this.vActivationCarte, "");
            this.vActivationCarte.UseVisualStyleBackColor = true;
            this.vActivationCarte.Visible = false;
            // 
            // vBModifcation
            // 
            this.vBModifcation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vBModifcation.IconSize = 32;
            this.vBModifcation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBModifcation.ImageFromIconPack = "VerrouFerme";
            this.vBModifcation.Location = new System.Drawing.Point(140, 403);
            this.vBModifcation.MultiLineLabel = true;
            this.vBModifcation.Name = "vBModifcation";
            this.vBModifcation.Size = new System.Drawing.Size(100, 23);
            this.vBModifcation.TabIndex = 6;
            this.vBModifcation.Text = "&Modification";
            this.vToolTip.SetToolTip(this.vBModifcation, "");
            this.vBModifcation.UseVisualStyleBackColor = true;
            this.vBModifcation.Click += new System.EventHandler(this.vBModifcation_Click);
            // 
            // vToolStripContainer1
            // 
            this.vToolStripContainer1.BottomToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.vToolTip.SetToolTip(this.vToolStripContainer1.BottomToolStripPanel, "");
            this.vToolStripContainer1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.vToolStripContainer1.ContentPanel.Controls.Add(this.vSplitGeneral);
            this.vToolStripContainer1.ContentPanel.Controls.Add(this.vImpression);
            this.vToolStripContainer1.ContentPanel.Controls.Add(this.vActivationCarte);
            this.vToolStripContainer1.ContentPanel.Controls.Add(this.vAnnuler);
            this.vToolStripContainer1.ContentPanel.Controls.Add(this.vBModifcation);
            this.vToolStripContainer1.ContentPanel.Controls.Add(this.vOk);
            this.vToolStripContainer1.ContentPanel.Size = new System.Drawing.Size(955, 438);
            this.vToolTip.SetToolTip(this.vToolStripContainer1.ContentPanel, "");
            this.vToolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vToolStripContainer1.LeftToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.vToolTip.SetToolTip(this.vToolStripContainer1.LeftToolStripPanel, "");
            this.vToolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.vToolStripContainer1.Name = "vToolStripContainer1";
            this.vToolStripContainer1.RightToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.vToolTip.SetToolTip(this.vToolStripContainer1.RightToolStripPanel, "");
            this.vToolStripContainer1.Size = new System.Drawing.Size(955, 476);
            this.vToolStripContainer1.TabIndex = 8;
            this.vToolStripContainer1.Text = "vToolStripContainer1";
            this.vToolTip.SetToolTip(this.vToolStripContainer1, "");
            this.vToolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.vToolStripContainer1.TopToolStripPanel.Controls.Add(this.vToolStrip);
            this.vToolTip.SetToolTip(this.vToolStripContainer1.TopToolStripPanel, "");
            // 
            // vToolStrip
            // 
            this.vToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.vToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.vToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.vToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tReg,
            this.toolStripSeparator3,
            this.tCreationClient,
            this.tModificationClient,
            this.tClient,
            this.tPoint,
            this.toolStripSeparator1,
            this.tArticle,
            this.toolStripSeparator2,
            this.tDebitAttente,
            this.tannulationdebit});
            this.vToolStrip.Location = new System.Drawing.Point(3, 0);
            this.vToolStrip.Name = "vToolStrip";
            this.vToolStrip.Size = new System.Drawing.Size(421, 38);
            this.vToolStrip.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vToolStrip, "");
            // 
            // tReg
            // 
            this.tReg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tReg.Name = "tReg";
            this.tReg.Size = new System.Drawing.Size(126, 35);
            this.tReg.Text = "Recherche Règlement";
            this.tReg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tReg.ToolTipText = "Recherche Règlement - F2";
            this.tReg.Visible = false;
            this.tReg.Click += new System.EventHandler(this.tReg_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator3.Visible = false;
            // 
            // tCreationClient
            // 
            this.tCreationClient.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tCreationClient.Name = "tCreationClient";
            this.tCreationClient.Size = new System.Drawing.Size(90, 35);
            this.tCreationClient.Text = "Création Client";
            this.tCreationClient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tCreationClient.ToolTipText = "Création Client - F3";
            this.tCreationClient.Click += new System.EventHandler(this.tCreationClient_Click);
            // 
            // tModificationClient
            // 
            this.tModificationClient.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tModificationClient.Name = "tModificationClient";
            this.tModificationClient.Size = new System.Drawing.Size(111, 35);
            this.tModificationClient.Text = "Modification client";
            this.tModificationClient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tModificationClient.ToolTipText = "Modification client - F4";
            this.tModificationClient.Click += new System.EventHandler(this.tModificationClient_Click);
            // 
            // tClient
            // 
            this.tClient.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tClient.Name = "tClient";
            this.tClient.Size = new System.Drawing.Size(100, 35);
            this.tClient.Text = "Recherche Client";
            this.tClient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tClient.ToolTipText = " Recherche Client - F6";
            this.tClient.Click += new System.EventHandler(this.tClient_Click);
            // 
            // tPoint
            // 
            this.tPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tPoint.Name = "tPoint";
            this.tPoint.Size = new System.Drawing.Size(108, 35);
            this.tPoint.Text = "Gestion des points";
            this.tPoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tPoint.Click += new System.EventHandler(this.tPoint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator1.Visible = false;
            // 
            // tArticle
            // 
            this.tArticle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tArticle.Name = "tArticle";
            this.tArticle.Size = new System.Drawing.Size(103, 35);
            this.tArticle.Text = "Recherche Article";
            this.tArticle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tArticle.ToolTipText = "Recherche Article - F7";
            this.tArticle.Visible = false;
            this.tArticle.Click += new System.EventHandler(this.tArticle_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator2.Visible = false;
            // 
            // tDebitAttente
            // 
            this.tDebitAttente.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tDebitAttente.Name = "tDebitAttente";
            this.tDebitAttente.Size = new System.Drawing.Size(95, 35);
            this.tDebitAttente.Text = "Débit en attente";
            this.tDebitAttente.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tDebitAttente.ToolTipText = "Débit en attente - F9";
            this.tDebitAttente.Visible = false;
            this.tDebitAttente.Click += new System.EventHandler(this.tDebitAttente_Click);
            // 
            // tannulationdebit
            // 
            this.tannulationdebit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tannulationdebit.Name = "tannulationdebit";
            this.tannulationdebit.Size = new System.Drawing.Size(116, 35);
            this.tannulationdebit.Text = "Annulation de débit";
            this.tannulationdebit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tannulationdebit.ToolTipText = "Annulation de débit - F11";
            this.tannulationdebit.Visible = false;
            this.tannulationdebit.Click += new System.EventHandler(this.tannulationdebit_Click);
            // 
            // ModificationVte
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(955, 476);
            this.Controls.Add(this.vToolStripContainer1);
            this.MinimumSize = new System.Drawing.Size(760, 200);
            this.Name = "ModificationVte";
            this.Text = "DetailVente";
            this.vToolTip.SetToolTip(this, "");
            this.vSplitDetail.Panel1.ResumeLayout(false);
            this.vSplitDetail.Panel2.ResumeLayout(false);
            this.vSplitDetail.ResumeLayout(false);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vTabControl2.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage2.PerformLayout();
            this.vPanelinfos.ResumeLayout(false);
            this.vSplitGeneral.Panel1.ResumeLayout(false);
            this.vSplitGeneral.Panel2.ResumeLayout(false);
            this.vSplitGeneral.ResumeLayout(false);
            this.vPCorrection.ResumeLayout(false);
            this.vPCorrection.PerformLayout();
            this.vToolStripContainer1.ContentPanel.ResumeLayout(false);
            this.vToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.vToolStripContainer1.TopToolStripPanel.PerformLayout();
            this.vToolStripContainer1.ResumeLayout(false);
            this.vToolStripContainer1.PerformLayout();
            this.vToolStrip.ResumeLayout(false);
            this.vToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur d'affichage du détail de vente
        /// </summary>
        public ModificationVte()
		{
			InitializeComponent();
            // The binder is tied to the item grid and must be created after InitializeComponent,
            // once bDetVte exists.
            _LieurFiche = new LieurFicheDetvte(bDetVte);
            // Toolbar images are looked up by name in the icon pack, so each name must exist there
            // for its button to show an icon.
            tReg.Image = LoadResources.LoadPack.Images("VReglement");
            tCreationClient.Image = LoadResources.LoadPack.Images("VOk");

            tModificationClient.Image = LoadResources.LoadPack.Images("VModifier");

            tClient.Image = LoadResources.LoadPack.Images("clients");

            tArticle.Image = LoadResources.LoadPack.Images("VArticle");

            tDebitAttente.Image = LoadResources.LoadPack.Images("VEnAttente");

            tannulationdebit.Image = LoadResources.LoadPack.Images("VAnnuler");

            tPoint.Image = LoadResources.LoadPack.Images("VPoint");
            // The designation column tooltip is passed through Translate at run time, replacing
            // the empty tooltip set by the designer.
            cDesignation.InfoToolTip=LoadResources.LoadPack.Translate("?IMG<MiseJourOK> Détail mise à jour sans erreur\n?IMG<MiseJourErr> Détail avec une erreur de mise à jour");

            // Status and defect cells hold enum values and are formatted through the enum
            // procedure to display them.
            cDefectueux.procStyle = RepCommon.ProcedureFormatage.PEnum;
            cStatut.procStyle = RepCommon.ProcedureFormatage.PEnum;
        }//endconstructeur
#endregion

        #region Event Fonction
        /// <summary>
        /// Toolbar buttons send the matching function key to the business object, so a click and
        /// its shortcut follow the same path. tPoint uses F10, which its tooltip does not show.
        /// </summary>
        private void tReg_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F2);
        }

        private void tCreationClient_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F3);
        }

        private void tModificationClient_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F4);
        }


        private void tClient_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F6);
        }
        private void tArticle_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F7);
        }
        private void tDebitAttente_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F9);

        }

        private void tPoint_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F10);

        }
        private void tannulationdebit_Click(object sender, System.EventArgs e)
        {
            _OVentes.ActionKey( Keys.F11);

        }
        #endregion
         #region Fonction de bases

        /// <summary>
        /// Mise à jour de l'affichage
        /// </summary>
        public override void UpdateIU()
        {
            // In design mode no business data is available, so neither the base refresh nor the
            // list rebuild runs.
            if (Parametre.Params.DesignMode)
                return;
            // The base refresh runs first, then the item grid is regenerated. The payments grid is
            // not regenerated here.
            base.UpdateIU();
            bDetVte.GeneListeNonThread();


        }


#endregion
        
        #region Gestion des événement
        private void vButtonTemplate1_Click(object sender, System.EventArgs e)
        {
            // The Fermer/Annuler button has DialogResult Cancel. Closing discards any correction
            // that was not validated.
            base.Close();
        }

        private void vBModifcation_Click(object sender, EventArgs e)
        {
            // A sale in a closed period or a finished day cannot be unlocked. The check stops the
            // click before any login prompt.
            if (ListeVentes.VerificationCloture(_OVentes.InfoVente.Cloture, _OVentes.InfoVente.FinDejournee, this))
                return;
           
            
            // The login carries the sale's date, shop code and till. Notification is on, so the
            // right check can report which sale was opened for modification.
            MsgLogin l = new MsgLogin("", JaldaNex.CSTRights.Modif_Ventes);
            l.Nofication = true;
            l.Date = _OVentes.InfoVente.Date_Vte;
            l.CodeMagasin = _OVentes.InfoVente.Code_Magasin;
            l.Caisse = _OVentes.InfoVente.Caisse;

            // Both rights codes, the owner form, the filled login and _PassageEnModif as delegate
            // go to the authorisation check. No other path in this window calls _PassageEnModif.
            VBVerrou.Autorisation(JaldaNex.CSTRights.Modif_Ventes, JaldaNex.CSTRights.Question_Ventes, this, l, new TemplateDelegateP<object>(_PassageEnModif));
            
        }


        /// <summary>
        /// Runs as the callback of the authorisation below. It turns the read-only view into
        /// correction mode: grids become editable, search and toolbar are shown, and Close becomes
        /// Cancel.
        /// </summary>
        private void _PassageEnModif(params object[] Parametre)
        {
            // The unlock button is disabled and shows an open lock, so a second unlock cannot be
            // started on the same window.
            vBModifcation.Enabled = false;
            vBModifcation.ImageFromIconPack = "VerrouOuvert";
            vOk.Visible = true;
            vPCorrection.Enabled = true;
            // The Close template turns into Cancel. vAnnuler keeps DialogResult Cancel, so it
            // still closes without saving.
            vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            vActivationCarte.Visible = true;
            // The business object is put back into the sale phase and the debit is flagged as a
            // modification, so later actions treat this as a correction of an existing debit.
            _OVentes._PhaseDeVente = OVentes.PhaseDeVente.Vente;
            _OVentes._DebitEncours.ModificationDebit = true;

            // Both grids accept cell entry from here on. The columns marked ColonneEdit in
            // InitializeComponent are the ones that can be edited.
            bDetVte.SaisieBox = true;
            bModReg.SaisieBox = true;
            vLabelRecherche.Visible = true;
            vRecherche.Visible = true;
            vRecherche.Enabled = true;
            // The search box gets focus so codes can be typed or scanned at once.
            vRecherche.Focus();
            vToolStrip.Visible = true;
            // This must be cleared before ChangementDePhase below. Otherwise that method returns
            // early and the correction toolbar never appears.
            _OVentes.ModificationClient = false;
            _OVentes.Correction = true;
            _OVentes.ActionModification = true;
            ChangementDePhase(_OVentes._PhaseDeVente);
            // An owned warning window shows the page named by Identifieur, and it is not modal.
            ObnoTor.FormWarning f = new ObnoTor.FormWarning();
            f.Identifieur = "Ventes.WarningModification.htm";
            f.ShowOwned(this);
            // The item list is rebuilt after the warning is shown, so rows are redrawn with
            // SaisieBox now enabled.
            bDetVte.GeneListeNonThread();
        }
#endregion

        #region Interface IVentes
        public bool Facture
        {
            // This window never issues invoices, so the value is always false and writes are
            // ignored.
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Write-only member of the interface, and this window ignores the value.
        /// </summary>
        public bool CanFacture
        {
            set
            {
            }
        }

        /// <summary>
        /// Propriété d'accès au controle du note
        /// </summary>
        public VTextBox ControlNote
        {
            // vNote is a SchemaTextBox, and the property returns it as the VTextBox type the
            // interface asks for.
            get
            {
                return vNote;
            }
        }


        /// <summary>
        /// OVentes gets the card check box here. The box is only made visible in correction mode.
        /// </summary>
        public MelnoBex.VCheckBox ActivationCarte
        {
            get
            {
                return vActivationCarte;
            }
        }

        /// <summary>
        /// Propriété d'accès au controle du btn recherche
        /// </summary>
        public Control RechercheParListeDebit
        {
            // The three properties that return _Poubelle share one ControlCode that is never added
            // to this form. Values written to it are not displayed.
            get
            {
                return _Poubelle;
            }
        }
        /// <summary>
        /// Propriété d'accès au controle du btn recherche ticket
        /// </summary>
        public Control ControlTicket
        {
            get
            {
                return _Poubelle;
            }
        }

        /// <summary>
        /// Propriété d'accès au controle de la recherche
        /// </summary>
        public VTextBox ControlRecherche
        {
            // The search box OVentes reads and fills. Note that ValeurRecherche and
            // SelectAllRecherche work on this same control.
            get
            {
                return vRecherche;
            }
        }

        /// <summary>
        /// Propriété d'accès au controle du caissier
        /// </summary>
        public RenraLix.AvRecherche ControlCaissier
        {
            get
            {
                // The cashier lookup is returned as the AvRecherche type the interface expects.
                return avCaissier;
            }
        }

        /// <summary>
        /// Propriété d'accès au controle du numéro de ticket
        /// </summary>
        public LanveTo.ControlCode ControlNDebit
        {
            get
            {
                return _Poubelle;
            }
        }


        /// <summary>
        /// Propriété d'écriture du browse des articles en cours de vente
        /// </summary>
        public BrowseClassWrites ListDetvte
        {
            get
            {
                // Item grid handed to OVentes, which fills it. UpdateIU and _PassageEnModif
                // regenerate it here.
                return bDetVte;
            }
        }

        public BrowseClassWrites ListReglement
        {
            get
            {
                // Payments grid handed to OVentes. Its total row is kept in step by
                // bModReg_ValideChampSaisie.
                return bModReg;
            }
        }

        #region Interface IVentesColumn

        /// <summary>
        /// Propriété retournant la colonne montant du browse des modes de règlements
        /// </summary>
        public BColumnHeader Montant
        {
            // This column's Index is also used by bModReg_ValideChampSaisie to read each row's
            // amount and to write the total.
            get{return cMontant;}
        }

        public BColumnHeader DonneeReg
        {
            get{return cDonneeReg;}
        }


        public BColumnHeader Vendeur
        {
            get{return cVendeur;}
        }

        /// <summary>
        /// Propriété retournant la colonne montant du browse des articles en cours de vente
        /// </summary>
        public BColumnHeader PVT
        {
            get{return cPVT;}
        }

        public BColumnHeader Qte
        {
            get{return cQte;}
        }

        /// <summary>
        /// Propriété retournant la colonne montant du browse des articles en cours de vente
        /// </summary>
        public BColumnHeader PVTHS
        {
            get{return cPVTHS;}
        }

        public BColumnHeader RemSolde
        {
            get{return cRemSolde;}
        }

        /// <summary>
        /// Propriété retournant la colonne montant du browse des articles en cours de vente
        /// </summary>
        public BColumnHeader PVU
        {
            get{return cPVU;}
        }

        /// <summary>
        /// Laisse accès aux colonnes statut
        /// </summary>
        public BColumnHeader Statut
        {
            // Status and defect columns display their values through the enum formatting set in
            // the constructor.
            get {return cStatut;}
        }

        /// <summary>
        /// Laisse accès aux colonnes Defectueux
        /// </summary>
        public BColumnHeader Defectueux
        {
            get{return cDefectueux;}
        }
        #endregion

        /// <summary>
        /// This window has no touch panels, split containers or slideshow. Callers of these members
        /// must accept null.
        /// </summary>
        public ControleTactile TactileBas
        {
            get
            {
                return null;
            }
        }
        public ControleTactile TactileDroite
        {
            get
            {
                return null;
            }
        }

        public SplitContainer SplitContainerDroite
        {
            get
            {
                return null;
            }
        }

        public SplitContainer SplitContainerBas
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Diaporama actif
        /// </summary>
        public Diaporama Diaporama
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Permet de récupérer/écrire la valeur de note
        /// </summary>
        public string Note
        {
            get
            {
                // Reads and writes the note box text directly, so the value follows whatever the
                // bound field shows.
                return vNote.Text;
            }
            set
            {
                vNote.Text=value;
            }
        }

        /// <summary>
        /// Permet de récupérer/écrire la valeur de recherche
        /// </summary>
        public string ValeurRecherche
        {
            get
            {
                return vRecherche.Text;
            }
            set
            {
                vRecherche.Text=value;
            }
        }

        /// <summary>
        /// Permet de récupérer/écrire la valeur de recherche du caissier
        /// </summary>
        public string ValeurCaissier
        {
            get
            {
                // Returns the cashier currently chosen in the lookup, which is empty after
                // InitNewDebit clears it.
                return avCaissier.Choix;
            }
            set
            {
                // The cashier is set with an empty second argument, so only the code is fixed.
                // InitNewDebit uses the same call with empty strings to clear it.
                avCaissier.FixeValeur(value,"");
            }

        }

        /// <summary>
        /// Permet de récupérer la valeur du N° de débit
        /// </summary>
        public long ValeurNDebit
        {
            get
            {
                // The debit number comes from the current debit. Writes are ignored because this
                // window never assigns a number.
                return Convert.ToInt64(_OVentes._DebitEncours.N_Debit);
            }
            set
            {
            }

        }

        /// <summary>
        /// Permet de récupérer à l'aide d'un XML les informations supplémentaires
        /// </summary>
        public string InfoHtml
        {
            set
            {
                // An empty string changes nothing, and a disposed or missing browser is skipped,
                // so late updates after closing do nothing.
                if (value != "" && vWebInfo != null && !vWebInfo.IsDisposed)
                {
                    if (vWebInfo.Document != null &&  vWebInfo.Document.Body != null)
                    {
                        // Offsets are taken before DocumentText is replaced, because loading new
                        // content starts the page again from the top.
                        _Top = vWebInfo.Document.Body.ScrollTop;
                        _Left = vWebInfo.Document.Body.ScrollLeft;
                    }
                    else
                    {
                        // Without a loaded body there is no offset to save. _Top and _Left keep
                        // their previous values, which are reapplied after loading.
                        vWebInfo.Refresh();
                   }

                    // This flag limits scroll restoration to loads started here, not the initial
                    // about:blank load or any other navigation.
                    _Restaution = true;
                    // Setting DocumentText starts an asynchronous load, and DocumentCompleted then
                    // applies the saved offsets. For example, a pane scrolled to 120 pixels keeps
                    // 120 after each refresh.
                    vWebInfo.DocumentText = value;
                }
            }
        }


        /// <summary>
        /// Write-only. The setter discards the value, so totals are not displayed by this window.
        /// </summary>
        public string TotalDebit
        {
            set
            {
            }
        }

#endregion

        #region Interface IForm
        /// <summary>
        /// Retourne la vue
        /// </summary>
        /// <returns>this</returns>
        public ObnoTor.VForm GetForm()
        {
            // Returns the form itself, so callers can show or own windows through it.
            return this;
        }
#endregion

        #region interface
        /// <summary>
        /// Méthode permettant d'afficher les valeurs du débit à l'écran
        /// </summary>
        /// <param name="OVentes">Objet OVente associé à l'IU</param>
        public void SetOVentes(OVentes OVentes)
        {
            // ModificationClient stays true from here until _PassageEnModif clears it. While it is
            // true, ChangementDePhase returns at once, so the toolbar stays in its read-only
            // layout.
            _OVentes = OVentes;
            
            // archi brutasse
            _OVentes.ModificationClient = true;
            // Correction-specific actions stay off until _PassageEnModif sets ActionModification
            // to true.
            _OVentes.ActionModification = false;
        }
#endregion

        #region interface personalisé
        /// <summary>
        /// indique si il faut imprimer le ticket 
        /// </summary>
        public bool Ticket
        {
            // Ticket printing on save is always off here. Duplicates are printed only through
            // vImpression.
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool Photo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public string Titre
        {
            set
            {
                // The title given by OVentes becomes the window caption, replacing the designer
                // text DetailVente.
                this.Text = value;    
            }
        }

        /// <summary>
        /// init l'IU pour un nouveau ticket
        /// </summary>
        public void InitNewDebit(long MaxNDebit)
        {
            // The setter of TotalDebit ignores its value, so this line only calls StringTotal.
            TotalDebit = _OVentes.StringTotal();
            // Empty code and empty second value clear the cashier lookup.
            avCaissier.FixeValeur("", "");
        }

        /// <summary>
        /// Sélectionne le contenu de la recherche
        /// </summary>
        public void SelectAllRecherche()
        {
            // Selecting the whole search text lets the next typed code replace the previous one.
            vRecherche.SelectAll();
        }
        
        /// <summary>
        /// Action lors d'un changement de phase de vente
        /// </summary>
        /// <param name="PhaseDeVente">la phase dans laquelle on passe</param>
        public void ChangementDePhase(OVentes.PhaseDeVente PhaseDeVente)
        {
            // In read-only display nothing is changed here. In correction mode the toolbar is
            // rebuilt for the current card and member.
            if (_OVentes.ModificationClient)
                return;

            // Enables the note box and toolbar, which the designer left disabled or hidden for
            // read-only display.
            vNote.Enabled = true;
            vToolStrip.Enabled = true;

            // Buttons hidden by the designer are shown, but tModificationClient may still be
            // disabled just below when no member is loaded.
            tModificationClient.Visible = true;
            tDebitAttente.Visible = true;
            tannulationdebit.Visible = true;
            tArticle.Visible = true;

            toolStripSeparator1.Visible = true;
            toolStripSeparator2.Visible = true;
            toolStripSeparator3.Visible = true;

            // Editing the customer is possible only when a member is attached and its record has
            // been read.
            tModificationClient.Enabled = _OVentes.InfoVente.Membre != null && _OVentes.InfoVente.Membre.ReadOk();

            if (_OVentes.InfoVente.Carte != null && _OVentes.InfoVente.Carte.ReadOk())
            {
                // The points button depends on the card type. Point cards manage points, and
                // fidelity cards manage gifts only when their option enables gifts. Every other
                // case hides the button.
                switch (_OVentes.InfoVente.Carte.TypeCarte.OptionCarte.ActionCarte)
                {
                    case TypeCarte.CartePoint:
                        tPoint.Text = LoadResources.LoadPack.Translate("Gestion des points");
                        tPoint.Visible = true;
                        break;
                    case TypeCarte.CarteFidelite:
                        // The cast relies on a Fidelite card always carrying a TFidelite option.
                        if (((TFidelite)_OVentes.InfoVente.Carte.TypeCarte.OptionCarte).Cadeau)
                        {
                            tPoint.Text = LoadResources.LoadPack.Translate("Gestion des cadeaux");
                            tPoint.Visible = true;
                        }
                        else
                            tPoint.Visible = false;
                        break;
                    default:
                        tPoint.Visible = false;
                        break;
                }
            }
            else
                tPoint.Visible = false;

            // These are shown in every correction-mode call, whatever the card type.
            tCreationClient.Visible = true;
            tReg.Visible = true;
            toolStripSeparator3.Visible = true;
        }
#endregion

        #region Methodes API Win32
        /// <summary>
        /// Méthode de la fenêtre réagissant aux évènements lors de l'enfoncement d'un touche
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="keyData">Touche fonction</param>
        /// <returns>Retourne le résultat</returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Subscribers get every key first. Setting Traiter consumes the key, and otherwise
            // normal form handling applies, including the Valider and Fermer accept/cancel keys.
            EventArgProcessCmdKey e = new EventArgProcessCmdKey(keyData);
            if (EventProcessCmdKey != null)
                EventProcessCmdKey(this, e);
            if (e.Traiter)
                return true;
            return base.ProcessCmdKey(ref msg, keyData);

        }
#endregion

        private void vImpression_Click(object sender, System.EventArgs e)
        {
            // The current debit goes in as ContextData. Traitment_TraitmentProc casts it back to
            // TLigVte when it prints.
            Traitment traitement = new Traitment();
            traitement.TraitmentProc+=new Traitment.TraitmentEventHandler(Traitment_TraitmentProc);
            traitement.ContextData=_OVentes._DebitEncours;
            // The print runs as a Traitment with this form as owner. Its progress object reaches
            // both the SQL reader and PrintTicket through Source.
            traitement.BeginExecute(this);
        }

        /// <summary>
        /// Impression du débit en cours
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        private void Traitment_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Runs inside the Traitment started by vImpression_Click. The sale header is reached
            // through the debit's line number, because that is the identifier the debit holds.
            // Doubling quotes keeps the value inside the SQL literal.
            SQLReader reader = new SQLReader(
                string.Format
                (@"SELECT e.date_vte, e.caisse,m.code_magasin, m.nom, m.ville, s.nom, mo.nom, mo.symbole, mo2.nom, mo2.symbole, m.no_magasin " +
                "FROM entvte AS e " +
                "LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) " +
                "LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) " +
                "LEFT JOIN monnaies AS mo ON(m.no_monnaies = mo.no_monnaies) " +
                            "LEFT JOIN monnaies AS mo2 ON(m.no_double_monnaie = mo2.no_monnaies) " +
                "WHERE e.no_entvte IN(SELECT l.no_entvte FROM ligvte AS l WHERE l.no_ligvte = '{0}')", ("" + _OVentes._DebitEncours.No_Interne).Replace("'", "''")));
		        // reader_DatasTraitment receives the result rows during Execute, and it fills
		        // ContextReturnData before control returns here.
		        reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
		        reader.Execute(Source);
            // PrintTicket depends on reader_DatasTraitment having stored the ticket data in
            // ContextReturnData during Execute.
            ParamIDirect.OptionIDirect.PortTicket.PrintTicket((TLigVte)Source.ContextData,
                (Port.OptionVente)reader.ContextReturnData, Source);

	    }


        /// <summary>
        /// Gestion des retours de requêtes
        /// </summary>
        /// <param name="Reader">Objet appelant la méthode</param>
        /// <param name="SqlDataResult">Les données retournées par la requête SQL</param>
        private void reader_DatasTraitment(LienSGBDM.SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // No matching header row means the ticket cannot be built. The exception stops
            // printing before PrintTicket is reached.
            if  (!SqlDataResult.DataReader.Read())
                throw new UEG_Exception(285212710, _OVentes._DebitEncours.No_Interne);
            // Only the first row is used, so the reader is told to stop after it.
            Reader.CancelCheck();
            // Ticket data is built fresh for each print, and only header fields from the query are
            // set, plus the Duplicata flag.
            Port.OptionVente ticketData = new Port.OptionVente();
            // Columns are read by position in the SELECT order and without null checks. With the
            // left joins, a missing shop, company or currency row yields null columns, and these
            // typed reads throw.
            ticketData.Date_Vte = SqlDataResult.DataReader.GetDateTime(0);
            // Caisse and Code_Magasin are read as 32-bit integers, so those columns must hold
            // integer values.
            ticketData.Caisse = SqlDataResult.DataReader.GetInt32(1);
            ticketData.Code_Magasin = SqlDataResult.DataReader.GetInt32(2);
            ticketData.NomMagasin = SqlDataResult.DataReader.GetString(3);
            ticketData.VilleMagasin = SqlDataResult.DataReader.GetString(4);
            ticketData.NomSociete = SqlDataResult.DataReader.GetString(5);
            ticketData.NomMonnaies = SqlDataResult.DataReader.GetString(6);
            ticketData.SymboleMonnaies = SqlDataResult.DataReader.GetString(7);
            ticketData.NomMonnaies2 = SqlDataResult.DataReader.GetString(8);
            ticketData.SymboleMonnaies2 = SqlDataResult.DataReader.GetString(9);
            // The shop number is read as a string from the last column of the SELECT.
            ticketData.No_Magasin = SqlDataResult.DataReader.GetString(10);
            // Marks the printout as a duplicate of an already issued ticket.
            ticketData.Duplicata = true;

            // The ticket data is handed back through the reader, and the caller casts it to
            // Port.OptionVente.
            Reader.ContextReturnData = ticketData;
        }

        #region Validation de la saisie
        private void vOk_Click(object sender, System.EventArgs e)
        {
            // Corrections are saved only when the sale was modified or its loyalty card no longer
            // matches the one on the debit. Otherwise the window simply closes.
            if (_OVentes.Modif() || (_OVentes.InfoVente.Carte != _OVentes._DebitEncours.Carte))
            {
                // A postal code counts as missing when there is no member, family, address or
                // code, or when the code is empty or "%nil%". Only then can the customer be asked
                // for one.
                if (_OVentes.InfoVente.Membre == null || _OVentes.InfoVente.Membre.FamilleClient == null || _OVentes.InfoVente.Membre.FamilleClient.Adresses == null || _OVentes.InfoVente.Membre.FamilleClient.Adresses.Code_Postal == "" || _OVentes.InfoVente.Membre.FamilleClient.Adresses.Code_Postal == "%nil%")
                {
                    // The dialog is shown only when localisation is on and no payment mode on the
                    // debit already requires a postal code. In every other case the save continues
                    // below without setting one.
                    if (quaveZa.ParamVente.OptionVente.Localisation && _OVentes._DebitEncours.ModRegs.RechercherReg(ComportementReglement.SaisieOblCodePostal) == null)
                    {
                        // The dialog is opened owned by the containing form and is not modal. That
                        // is why the save continues in its ApresParentReactive callback.
                        SaisieCodePostal saisieCodePostal = new SaisieCodePostal();
                        // The dialog opens with the postal code of the earlier line version, so
                        // staff confirm or correct it rather than retype it.
                        saisieCodePostal.CP = _OVentes._DebitEncours.LigVteAvant.CodePostal;
                        // With this option the dialog is switched into forced-entry mode before it
                        // is shown.
                        if (quaveZa.ParamVente.OptionVente.ForceSaisieLocalisation)
                            saisieCodePostal.activeSaisieForcee();
                        // FinDeDebit runs from this callback whether the dialog ends with OK or
                        // not. Only OK copies the entered code onto the debit.
                        saisieCodePostal.ApresParentReactive += new EventHandler((sen, e1) =>
                        {
                            if (((Form)sen).DialogResult == DialogResult.OK)
                                _OVentes._DebitEncours.CodePostal = ((SaisieCodePostal)sen).CP;
                            // Saves the corrected sale after the dialog, whatever its result. Only
                            // the postal code assignment depends on OK.
                            _OVentes.FinDeDebit();
                        });
                        saisieCodePostal.ShowOwned(this.FindForm());
                        // Returning here is required because the callback already calls
                        // FinDeDebit. Falling through would save the sale twice.
                        return;
                    }
                }
                else
                {
                    // The member's own postal code is copied onto the debit, so the customer is
                    // not asked again.
                    _OVentes._DebitEncours.CodePostal = _OVentes.InfoVente.Membre.FamilleClient.Adresses.Code_Postal;
                }
                // Common save path when no dialog is needed. The postal code was either copied
                // from the member or left as it was.
                _OVentes.FinDeDebit();
            }else
                this.Close();
        }
#endregion

        /// <summary>
        /// Recomputes the total row of the payment grid after each edited field, instead of relying
        /// on the column's automatic total. With amounts 20.00 and 15.50 the total becomes 35.50.
        /// An empty grid gives 0.
        /// </summary>
        private void bModReg_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            // Sums every row, including rows just edited. For example, rows of 20.00, 15.50 and
            // -5.00 give 30.50.
            decimal l_montant = 0;
            foreach(Listes.BListViewItem l in bModReg.Items)
                l_montant += l.data[cMontant.Index].Decimal;
            // Only the amount cell of the total row is written, and the other total cells stay as
            // they were.
            bModReg.donneeTotal.data[cMontant.Index].donnee = l_montant;
            // Repaint so the new total shows immediately.
            bModReg.Invalidate();
        }

        private void vWebInfo_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The offsets are only applied when a body exists and the load was started by
            // InfoHtml. Otherwise the page keeps the position the browser gives it.
            if (vWebInfo != null && !vWebInfo.IsDisposed && vWebInfo.Document != null && vWebInfo.Document.Body != null && _Restaution)
            {
                vWebInfo.Document.Body.ScrollTop = _Top;
                vWebInfo.Document.Body.ScrollLeft = _Left;                
            }
            // Cleared on every completion, so only the load that follows an InfoHtml update
            // restores the offsets.
            _Restaution = false;
        }

        private void vWebInfo_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            string[] splitres = e.Url.AbsoluteUri.Split(':');
            if ((splitres.Length > 1) && (splitres[0] == "code") && _OVentes.Correction)
            {
                _OVentes.Add(splitres[1], (Control)sender);
                e.Cancel = true;
            }
        }
        #region IVentes Members
       
        public TOutilVendeur OutilVendeur { get; set; } // set by the till start (OVentes.InitNewDebit)

        /// <summary>
        /// Scanned or chosen articles are passed unchanged to _OVentes.AjoutArticle, so any checks
        /// are done there.
        /// </summary>
        public void ValiderArticle(GestionBase.ClassWrite.TarificationArticle Article, GestionBase.ClassWrite.LCritmod Critmod, string Code, LectureCodeBarres.QueVeuxTu.TAction Action, int Qte, decimal Pv, object Tag) { _OVentes.AjoutArticle(Article, Critmod, Code, Action, Qte, Pv, Tag); } // scanned article into the sale (OVentes.AddArticle)

        /// <summary>
        /// Explicit interface member that exposes the form's own IsDisposed through IVentes.
        /// </summary>
        bool IVentes.IsDisposed
        {
            get {return this.IsDisposed; }
        }

        #endregion

        #region lieur de fiche
        /// <summary>
        /// Binds detail rows of type TDetVte to the item grid. _No_Critmod is exposed through
        /// _Control like the other bound fields.
        /// </summary>
        private class LieurFicheDetvte : TelleLio.Lieur.TWriteClassLieurFiche<TDetVte>
        {
            public override string _No_Critmod
            {
                get
                {
                    // _Retour gives the row being bound, and its No_Critmod is passed through
                    // _Control like the other fields.
                    return _Control(_Retour().No_Critmod);
                }
            }

            /// <summary>
            /// The grid is passed to the base binder, which this class then uses for every row.
            /// </summary>
            public LieurFicheDetvte(Browse.BrowseClassWrites Liste) : base(Liste) { }
        }
        #endregion
			
	}//endclass
}//endnamespace
