/*
 * Windows Forms editor for one sale-price plan: an entsol header and its prix_solde rows. The
 * header panel edits the label, dates, flags, activation code and stores, and the criteria list
 * steps through models one at a time. For the current model, browseSaisie lists regular and sold
 * prices per store, and per size when PrixDiff is set, and lets the user edit either a rate or an
 * amount. browseInfo shows stock, orders, sales and sell-through per size, with a totals row on
 * top. Saves run asynchronously and write the header first, so a new plan gets its number before
 * any price rows are upserted through the replicator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LanveTo;
using ObnoTor;
using ObnoTor.FormFlottante;
using RenraLix;
using Browse;
using DesignProgress;
using GestionBase;
using GestionBase.ClassWrite;
using Listes;
using LoadResources;
using LienSGBDM.UIs;
using PlugIns;
using PlugIns.Addons;
using Parametre;
using Parametrage.Controls;
using RepClient;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using TemplateRecord;
using MelnoBex;
using MelnoBex.Templates;
using VReport;
using TelleLio;


namespace GestionVte.Solde
{
    /// <summary>
    ///  classe de gestion du plan de solde
    /// </summary>
    internal sealed class PlanSoldeBis : BrowseForm
    {
        #region Variables
        /// <summary>
        /// Join used only by the automatic sale-price query in SelectAuto_ApresParentReactive. It
        /// reaches the model through critmod and brings each article's sold price and tariff rows,
        /// so that query can filter on c.no_critmod and p.no_tarification.
        /// </summary>
        private const string _Jointure = "article AS a LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN prix_solde AS ps ON(ps.no_article = a.no_article) LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article)";
        private System.ComponentModel.IContainer components;
        private VButtonTemplate vBClose;
        private SchemaTextBox schemaTextBox1;
        private FileSchema fileEntsol;
        private VLabel vLabel1;
        private VLabel vLabel3;
        private AvDate avDateFin;
        private AvDate avDateDeb;
        private VLabel vLabel2;
        private FileSchema filePrix_Solde;
        private VButton vBSolde;
        private VSplitContainer vSplitContainerConfig;
        private VRetractGroup2 vRetractGroup23;
        private VSplitContainer vSplitContainer2;
        private VSplitContainer vSplitContainer3;
        private SelectionUniversel.AvListeRecherCriteres avListeRecherCriteres1;
        private VRetractGroup2 vInfo;
        private Browse.Browse browseInfo;
        private VSeparator vSeparator1;
        private VTabControl vTabControl1;
        private VTabPage vTabPage1;
        private AvMultiMag avMultiMag1;
        private VTabPage vTabPage2;
        private ControlArrondi controlArrondi1;
        private VLabel vLabel4;
        private MelnoBex.AvComboBoxEnum avTypeSaisie;
        public Browse.Browse browseSaisie;
        private VRetractGroup2 vEntete;
        private VCheckBox vCheckBox1;
        private VButton vButton1;
        private VCheckBox vCheckBoxMag;
        private SchemaTextBox schemaTextBoxCode;
        private VLabel vLabel5;
        private VCheckBox vCheckBoxInternet;
        private BrowseColumnHeader bMagasin;
        private BrowseColumnHeader bTotal;

        private BrowseColumnHeader bTMagasin;
        private BrowseColumnHeader bTTaille;
        private BrowseColumnHeader bPa;
        private BrowseColumnHeader bPv;
        /// <summary>
        /// Rate column. It holds the reduction as a fraction of the regular price, so 0.25 means a
        /// quarter off. Its SQL value is a constant; the real value is computed in
        /// _TransformeSaisie and kept in step by the edit and force-price code.
        /// </summary>
        private BrowseColumnHeader bP100;
        /// <summary>
        /// Sold price column. Its cell holds an object[] whose first element is the price, and
        /// every method in this class reads and writes it through that first element.
        /// </summary>
        private BrowseColumnHeader bpRemise;
        /// <summary>
        /// Bouton d'enregistrement
        /// </summary>
        private VButton vEnregistrement;
        /// <summary>
        /// Enregistrement de changement de magasin
        /// </summary>
        private bool _TagModifiMagasin;
        /// <summary>
        /// Prix identique forcé
        /// </summary>
        private bool _PrixIdentique;
        /// <summary>
        /// The _stocks
        /// </summary>
        private int[] _Stocks = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
        /// <summary>
        /// The _cdes
        /// </summary>
        private int[] _cdes = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
        /// <summary>
        /// The _vtes
        /// </summary>
        private int[] _vtes = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
        /// <summary>
        /// The _vtss
        /// </summary>
        private int[] _vtss = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
        /// <summary>
        /// The _lecture
        /// </summary>
        private bool _Lecture;
        /// <summary>
        /// The _modif
        /// </summary>
        private bool _Modif;
        /// <summary>
        /// The _EntSol
        /// </summary>
        private TEntSol _EntSol;
        #region Index de bases de données
        /// <summary>
        /// The _index ordre
        /// </summary>
        private int _IndexOrdre;
        /// <summary>
        /// The _index stock
        /// </summary>
        private int _IndexStock;
        /// <summary>
        /// The _index VTE
        /// </summary>
        private int _IndexVte;
        /// <summary>
        /// The _index VTS
        /// </summary>
        private int _IndexVts;
        /// <summary>
        /// The _index CDE
        /// </summary>
        private int _IndexCde;
        #endregion
        #region Sous Menus
        /// <summary>
        /// Menu pour filtrer tous les critères du plan de solde
        /// </summary>
        private VMenuItem _FiltrePlan;
        /// <summary>
        /// Menu pour forcer un prix de solde identique
        /// </summary>
        private VMenuItem _ForcePrix;
        /// <summary>
        /// The _M prix identique
        /// </summary>
        private VMenuItem _MPrixIdentique;
        /// <summary>
        /// The _separateur
        /// </summary>
        private VMenuItem _Separateur;
        #endregion
        #endregion

        #region Code généré par le concepteur
        /// <summary>
        /// Libère les ressources utilisées
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base form then releases everything
            // else.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three nested horizontal splits hold the header, the criteria list above
        /// the entry browse, and the information browse. At the end, ApresLectureXml is wired to
        /// PlanSoldeBis_AvantSauvegardXml, which loads the settings, and AvantSauvegardXml is wired
        /// to PlanSoldeBis_ApresLectureXml, which stores them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanSoldeBis));
            this.bMagasin = new Browse.BrowseColumnHeader();
            this.browseInfo = new Browse.Browse();
            this.bTotal = new Browse.BrowseColumnHeader();
            this.vEntete = new MelnoBex.VRetractGroup2();
            this.vCheckBoxInternet = new MelnoBex.VCheckBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.schemaTextBoxCode = new LienSGBDM.UIs.SchemaTextBox();
            this.fileEntsol = new LienSGBDM.UIs.FileSchema(this.components);
            this.vCheckBoxMag = new MelnoBex.VCheckBox();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.avMultiMag1 = new LanveTo.AvMultiMag();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.controlArrondi1 = new Parametrage.Controls.ControlArrondi();
            this.avDateFin = new ObnoTor.AvDate();
            this.avDateDeb = new ObnoTor.AvDate();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.schemaTextBox1 = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vBClose = new MelnoBex.Templates.VButtonTemplate();
            this.vBSolde = new MelnoBex.VButton();
            this.filePrix_Solde = new LienSGBDM.UIs.FileSchema(this.components);
            this.vSplitContainerConfig = new MelnoBex.VSplitContainer();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.vSplitContainer3 = new MelnoBex.VSplitContainer();
            this.avListeRecherCriteres1 = new SelectionUniversel.AvListeRecherCriteres();
            this.vRetractGroup23 = new MelnoBex.VRetractGroup2();
            this.vLabel4 = new MelnoBex.VLabel();
            this.avTypeSaisie = new MelnoBex.AvComboBoxEnum();
            this.browseSaisie = new Browse.Browse();
            this.bTMagasin = new Browse.BrowseColumnHeader();
            this.bTTaille = new Browse.BrowseColumnHeader();
            this.bPa = new Browse.BrowseColumnHeader();
            this.bPv = new Browse.BrowseColumnHeader();
            this.bP100 = new Browse.BrowseColumnHeader();
            this.bpRemise = new Browse.BrowseColumnHeader();
            this.vInfo = new MelnoBex.VRetractGroup2();
            this.vEnregistrement = new MelnoBex.VButton();
            this.vButton1 = new MelnoBex.VButton();
            this.vEntete.vPanelContainer.SuspendLayout();
            this.vEntete.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vSplitContainerConfig.Panel1.SuspendLayout();
            this.vSplitContainerConfig.Panel2.SuspendLayout();
            this.vSplitContainerConfig.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.vSplitContainer3.Panel1.SuspendLayout();
            this.vSplitContainer3.Panel2.SuspendLayout();
            this.vSplitContainer3.SuspendLayout();
            this.vRetractGroup23.vPanelContainer.SuspendLayout();
            this.vRetractGroup23.SuspendLayout();
            this.vInfo.vPanelContainer.SuspendLayout();
            this.vInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // bMagasin
            // 
            this.bMagasin.AutoTrie = false;
            this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMagasin.IconPackImg = null;
            this.bMagasin.ListView = this.browseInfo;
            this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.Text = "Magasins";
            this.bMagasin.Width = 90;
            // 
            // browseInfo
            // 
            this.browseInfo.ActiveLecture = false;
            this.browseInfo.AllowDrop = true;
            this.browseInfo.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseInfo.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseInfo.BCreer = null;
            this.browseInfo.BLien = null;
            this.browseInfo.BModifier = null;
            this.browseInfo.BSelect = null;
            this.browseInfo.BSupprimer = null;
            oRecherche1.ColonneRecherche = this.bMagasin;
            oRecherche1.OrdreCroissant = true;
            this.browseInfo.ColonnesRecherche.Add(oRecherche1);
            this.browseInfo.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseInfo.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseInfo.ColorGrille = System.Drawing.Color.LightGray;
            this.browseInfo.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseInfo.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseInfo.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseInfo.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseInfo.ColumnMove = false;
            this.browseInfo.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bMagasin,
            this.bTotal});
            this.browseInfo.CreeGT = true;
            this.browseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseInfo.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseInfo.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseInfo.LinkedTabForms = null;
            this.browseInfo.Location = new System.Drawing.Point(0, 0);
            this.browseInfo.Name = "browseInfo";
            this.browseInfo.Quarantaine = false;
            this.browseInfo.SelectNiveauTree = 0;
            this.browseInfo.Size = new System.Drawing.Size(860, 89);
            this.browseInfo.SqlAddColSelect = "a.stock ,a.qvt , a.qvs , a.cde, lt.ordre";
            this.browseInfo.SqlAddOrder = "mag.code_magasin";
            this.browseInfo.SqlAddTable = resources.GetString("browseInfo.SqlAddTable");
            this.browseInfo.SqlAddWhereAvancer = "";
            this.browseInfo.SqlChampDeReference = "a.no_magasin";
            this.browseInfo.SqlChampGT = "lt.libelle";
            this.browseInfo.SqlHavingFiltre = "";
            this.browseInfo.SQLLien = "";
            this.browseInfo.SqlNoGT = "lt.no_grille_taille";
            this.browseInfo.SqlOrderGT = "lt.ordre";
            this.browseInfo.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele)";
            this.browseInfo.SupportLocalization = false;
            this.browseInfo.TabIndex = 0;
            this.browseInfo.TailleHeader = 20;
            this.browseInfo.Tailleligne = 18;
            this.browseInfo.TailleSupHeader = 20;
            this.browseInfo.Text = "browse3";
            this.vToolTip.SetToolTip(this.browseInfo, "");
            this.browseInfo.TreeColumn = this.bMagasin;
            this.browseInfo.TypeFormSaisie = "";
            this.browseInfo.EventAvantGesliste += new System.EventHandler(this.browseInfo_EventAvantGesliste);
            this.browseInfo.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browseInfo_AvantAddColonneTaille);
            this.browseInfo.ApresConstructionListe += new Listes.EventBrowse(this.browseInfo_ApresConstructionListe);
            // 
            // bTotal
            // 
            this.bTotal.AutoTrie = false;
            this.bTotal.ChampSQL = "0";
            this.bTotal.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTotal.ColForeColor = System.Drawing.Color.Black;
            this.bTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTotal.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bTotal.IconPackImg = null;
            this.bTotal.ListView = this.browseInfo;
            this.bTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTotal.Text = "Total";
            this.bTotal.Width = 60;
            // 
            // vEntete
            // 
            this.vEntete.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vEntete.BackColor = System.Drawing.SystemColors.Control;
            this.vEntete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vEntete.Location = new System.Drawing.Point(0, 0);
            this.vEntete.MinimumSize = new System.Drawing.Size(1, 1);
            this.vEntete.Name = "vEntete";
            this.vEntete.Size = new System.Drawing.Size(860, 163);
            this.vEntete.TabIndex = 0;
            this.vEntete.Title = "Configuration du plan";
            this.vToolTip.SetToolTip(this.vEntete, "");
            this.vEntete.UseLeftMargin = false;
            // 
            // vEntete.vPanelContainer
            // 
            this.vEntete.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vEntete.vPanelContainer.Controls.Add(this.vCheckBoxInternet);
            this.vEntete.vPanelContainer.Controls.Add(this.vLabel5);
            this.vEntete.vPanelContainer.Controls.Add(this.schemaTextBoxCode);
            this.vEntete.vPanelContainer.Controls.Add(this.vCheckBoxMag);
            this.vEntete.vPanelContainer.Controls.Add(this.vCheckBox1);
            this.vEntete.vPanelContainer.Controls.Add(this.vSeparator1);
            this.vEntete.vPanelContainer.Controls.Add(this.vTabControl1);
            this.vEntete.vPanelContainer.Controls.Add(this.avDateFin);
            this.vEntete.vPanelContainer.Controls.Add(this.vLabel3);
            this.vEntete.vPanelContainer.Controls.Add(this.avDateDeb);
            this.vEntete.vPanelContainer.Controls.Add(this.vLabel2);
            this.vEntete.vPanelContainer.Controls.Add(this.schemaTextBox1);
            this.vEntete.vPanelContainer.Controls.Add(this.vLabel1);
            this.vEntete.vPanelContainer.Location = new System.Drawing.Point(0, 21);
            this.vEntete.vPanelContainer.Name = "_vPanelContainer";
            this.vEntete.vPanelContainer.Size = new System.Drawing.Size(860, 142);
            this.vEntete.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vEntete.vPanelContainer, "");
            this.vEntete.Expanded += new System.EventHandler(this.vEntete_Expanded);
            this.vEntete.Collapsed += new System.EventHandler(this.vEntete_Collapsed);
            // 
            // vCheckBoxInternet
            // 
            this.vCheckBoxInternet.AutoSize = true;
            this.vCheckBoxInternet.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxInternet.Checked = true;
            this.vCheckBoxInternet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxInternet.ImageFromIconPack = null;
            this.vCheckBoxInternet.Location = new System.Drawing.Point(8, 123);
            this.vCheckBoxInternet.Name = "vCheckBoxInternet";
            this.vCheckBoxInternet.Size = new System.Drawing.Size(111, 17);
            this.vCheckBoxInternet.TabIndex = 11;
            this.vCheckBoxInternet.Text = "Valide sur Internet";
            this.vToolTip.SetToolTip(this.vCheckBoxInternet, "");
            this.vCheckBoxInternet.UseVisualStyleBackColor = true;
            // 
            // vLabel5
            // 
            this.vLabel5.AutoSize = true;
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(203, 82);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(89, 13);
            this.vLabel5.TabIndex = 10;
            this.vLabel5.Text = "Code d'activation";
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // schemaTextBoxCode
            // 
            this.schemaTextBoxCode.Champs = "code";
            this.schemaTextBoxCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.schemaTextBoxCode.FileSchema = this.fileEntsol;
            this.schemaTextBoxCode.ForceColor = false;
            this.schemaTextBoxCode.Location = new System.Drawing.Point(206, 99);
            this.schemaTextBoxCode.Name = "schemaTextBoxCode";
            this.schemaTextBoxCode.Size = new System.Drawing.Size(101, 20);
            this.schemaTextBoxCode.TabIndex = 9;
            this.vToolTip.SetToolTip(this.schemaTextBoxCode, "");
            // 
            // fileEntsol
            // 
            this.fileEntsol.Table = "entsol";
            // 
            // vCheckBoxMag
            // 
            this.vCheckBoxMag.AutoSize = true;
            this.vCheckBoxMag.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMag.Checked = true;
            this.vCheckBoxMag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxMag.ImageFromIconPack = null;
            this.vCheckBoxMag.Location = new System.Drawing.Point(8, 101);
            this.vCheckBoxMag.Name = "vCheckBoxMag";
            this.vCheckBoxMag.Size = new System.Drawing.Size(112, 17);
            this.vCheckBoxMag.TabIndex = 8;
            this.vCheckBoxMag.Text = "Valide en magasin";
            this.vToolTip.SetToolTip(this.vCheckBoxMag, "");
            this.vCheckBoxMag.UseVisualStyleBackColor = true;
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(8, 79);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(78, 17);
            this.vCheckBox1.TabIndex = 7;
            this.vCheckBox1.Text = "Promotions";
            this.vToolTip.SetToolTip(this.vCheckBox1, "");
            this.vCheckBox1.UseVisualStyleBackColor = true;
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(313, 5);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(10, 133);
            this.vSeparator1.TabIndex = 6;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            this.vSeparator1.VerticalSeparator = true;
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(329, 5);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(531, 137);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.avMultiMag1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(523, 111);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Sélection des magasins";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // avMultiMag1
            // 
            this.avMultiMag1.BackColor = System.Drawing.SystemColors.Control;
            this.avMultiMag1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avMultiMag1.Location = new System.Drawing.Point(0, 0);
            this.avMultiMag1.Name = "avMultiMag1";
            this.avMultiMag1.Size = new System.Drawing.Size(523, 111);
            this.avMultiMag1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.avMultiMag1, "");
            this.avMultiMag1.EvChangeSelection += new System.EventHandler(this.avMultiMag1_EvChangeSelection);
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.controlArrondi1);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(523, 111);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Arrondis";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // controlArrondi1
            // 
            this.controlArrondi1.BackColor = System.Drawing.SystemColors.Control;
            this.controlArrondi1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlArrondi1.Location = new System.Drawing.Point(0, 0);
            this.controlArrondi1.Name = "controlArrondi1";
            this.controlArrondi1.Size = new System.Drawing.Size(523, 111);
            this.controlArrondi1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.controlArrondi1, "");
            // 
            // avDateFin
            // 
            this.avDateFin.BackColor = System.Drawing.SystemColors.Control;
            this.avDateFin.DateMin = this.avDateDeb;
            this.avDateFin.Location = new System.Drawing.Point(206, 55);
            this.avDateFin.Name = "avDateFin";
            this.avDateFin.Size = new System.Drawing.Size(101, 21);
            this.avDateFin.TabIndex = 5;
            this.vToolTip.SetToolTip(this.avDateFin, "");
            // 
            // avDateDeb
            // 
            this.avDateDeb.BackColor = System.Drawing.SystemColors.Control;
            this.avDateDeb.DateMin = null;
            this.avDateDeb.Location = new System.Drawing.Point(206, 30);
            this.avDateDeb.Name = "avDateDeb";
            this.avDateDeb.Size = new System.Drawing.Size(101, 21);
            this.avDateDeb.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDateDeb, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(5, 55);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(87, 21);
            this.vLabel3.TabIndex = 4;
            this.vLabel3.Text = "Date de fin";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(5, 29);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(87, 21);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "&Date de début";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // schemaTextBox1
            // 
            this.schemaTextBox1.Champs = "libelle";
            this.schemaTextBox1.FileSchema = this.fileEntsol;
            this.schemaTextBox1.ForceColor = false;
            this.schemaTextBox1.Location = new System.Drawing.Point(60, 5);
            this.schemaTextBox1.Name = "schemaTextBox1";
            this.schemaTextBox1.Size = new System.Drawing.Size(247, 20);
            this.schemaTextBox1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.schemaTextBox1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(5, 8);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(37, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Libellé";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vBClose
            // 
            this.vBClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vBClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vBClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vBClose.IconSize = 32;
            this.vBClose.Image = null;
            this.vBClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBClose.ImageFromIconPack = "Fermer";
            this.vBClose.Location = new System.Drawing.Point(797, 657);
            this.vBClose.MultiLineLabel = true;
            this.vBClose.Name = "vBClose";
            this.vBClose.Size = new System.Drawing.Size(75, 23);
            this.vBClose.TabIndex = 3;
            this.vBClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vBClose, "Ferme la fenêtre");
            this.vBClose.UseVisualStyleBackColor = true;
            this.vBClose.Click += new System.EventHandler(this.vBClose_Click);
            // 
            // vBSolde
            // 
            this.vBSolde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vBSolde.IconSize = 32;
            this.vBSolde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBSolde.ImageFromIconPack = "Appliquer";
            this.vBSolde.Location = new System.Drawing.Point(12, 657);
            this.vBSolde.MultiLineLabel = true;
            this.vBSolde.Name = "vBSolde";
            this.vBSolde.Size = new System.Drawing.Size(139, 23);
            this.vBSolde.TabIndex = 1;
            this.vBSolde.Text = "&Solder la sélection";
            this.vToolTip.SetToolTip(this.vBSolde, "Applique un montant ou un pourcentage de solde à la sélection");
            this.vBSolde.UseVisualStyleBackColor = true;
            this.vBSolde.Click += new System.EventHandler(this.vBSolde_Click);
            // 
            // filePrix_Solde
            // 
            this.filePrix_Solde.Table = "prix_solde";
            // 
            // vSplitContainerConfig
            // 
            this.vSplitContainerConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainerConfig.Location = new System.Drawing.Point(12, 12);
            this.vSplitContainerConfig.Name = "vSplitContainerConfig";
            this.vSplitContainerConfig.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainerConfig.Panel1
            // 
            this.vSplitContainerConfig.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerConfig.Panel1.Controls.Add(this.vEntete);
            this.vToolTip.SetToolTip(this.vSplitContainerConfig.Panel1, "");
            this.vSplitContainerConfig.Panel1MinSize = 163;
            // 
            // vSplitContainerConfig.Panel2
            // 
            this.vSplitContainerConfig.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerConfig.Panel2.Controls.Add(this.vSplitContainer2);
            this.vToolTip.SetToolTip(this.vSplitContainerConfig.Panel2, "");
            this.vSplitContainerConfig.Size = new System.Drawing.Size(860, 639);
            this.vSplitContainerConfig.SplitterDistance = 163;
            this.vSplitContainerConfig.TabIndex = 0;
            this.vSplitContainerConfig.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerConfig, "");
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer2.Name = "vSplitContainer2";
            this.vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer2.Panel1
            // 
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.vSplitContainer3);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            // 
            // vSplitContainer2.Panel2
            // 
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.vInfo);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.Size = new System.Drawing.Size(860, 472);
            this.vSplitContainer2.SplitterDistance = 358;
            this.vSplitContainer2.TabIndex = 0;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // vSplitContainer3
            // 
            this.vSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer3.Name = "vSplitContainer3";
            this.vSplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer3.Panel1
            // 
            this.vSplitContainer3.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel1.Controls.Add(this.avListeRecherCriteres1);
            this.vSplitContainer3.Panel1.Controls.Add(this.vRetractGroup23);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel1, "");
            // 
            // vSplitContainer3.Panel2
            // 
            this.vSplitContainer3.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel2.Controls.Add(this.browseSaisie);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel2, "");
            this.vSplitContainer3.Size = new System.Drawing.Size(860, 358);
            this.vSplitContainer3.SplitterDistance = 174;
            this.vSplitContainer3.TabIndex = 0;
            this.vSplitContainer3.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer3, "");
            // 
            // avListeRecherCriteres1
            // 
            this.avListeRecherCriteres1.BackColor = System.Drawing.SystemColors.Control;
            this.avListeRecherCriteres1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avListeRecherCriteres1.Location = new System.Drawing.Point(0, 55);
            this.avListeRecherCriteres1.MinimumSize = new System.Drawing.Size(816, 110);
            this.avListeRecherCriteres1.Name = "avListeRecherCriteres1";
            this.avListeRecherCriteres1.Size = new System.Drawing.Size(860, 119);
            this.avListeRecherCriteres1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avListeRecherCriteres1, "");
            this.avListeRecherCriteres1.EvAvantSelectModele += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.avListeRecherCriteres1_EvAvantSelectModele);
            this.avListeRecherCriteres1.EvNewSelectModele += new System.EventHandler(this.avListeRecherCriteres1_EvNewSelectModele);
            // 
            // vRetractGroup23
            // 
            this.vRetractGroup23.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup23.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup23.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup23.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup23.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup23.Name = "vRetractGroup23";
            this.vRetractGroup23.Size = new System.Drawing.Size(860, 55);
            this.vRetractGroup23.TabIndex = 0;
            this.vRetractGroup23.Title = "Options de saisies";
            this.vToolTip.SetToolTip(this.vRetractGroup23, "");
            this.vRetractGroup23.UseLeftMargin = false;
            // 
            // vRetractGroup23.vPanelContainer
            // 
            this.vRetractGroup23.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vLabel4);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.avTypeSaisie);
            this.vRetractGroup23.vPanelContainer.Location = new System.Drawing.Point(0, 21);
            this.vRetractGroup23.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup23.vPanelContainer.Size = new System.Drawing.Size(860, 34);
            this.vRetractGroup23.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vRetractGroup23.vPanelContainer, "");
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(0, 6);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(80, 20);
            this.vLabel4.TabIndex = 0;
            this.vLabel4.Text = "&Mode de saisie";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // avTypeSaisie
            // 
            this.avTypeSaisie.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avTypeSaisie.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avTypeSaisie.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avTypeSaisie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avTypeSaisie.Enumeration = "";
            this.avTypeSaisie.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avTypeSaisie.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avTypeSaisie.FormattingEnabled = true;
            this.avTypeSaisie.Location = new System.Drawing.Point(86, 7);
            this.avTypeSaisie.Name = "avTypeSaisie";
            this.avTypeSaisie.Size = new System.Drawing.Size(280, 21);
            this.avTypeSaisie.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avTypeSaisie, "");
            this.avTypeSaisie.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum1_SelectedIndexChanged);
            // 
            // browseSaisie
            // 
            this.browseSaisie.ActionEnter = false;
            this.browseSaisie.ActiveGroupeBy = true;
            this.browseSaisie.ActiveLecture = false;
            this.browseSaisie.AllowDrop = true;
            this.browseSaisie.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseSaisie.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseSaisie.BCreer = null;
            this.browseSaisie.BLien = null;
            this.browseSaisie.BModifier = null;
            this.browseSaisie.BSelect = null;
            this.browseSaisie.BSupprimer = null;
            this.browseSaisie.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseSaisie.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseSaisie.ColorGrille = System.Drawing.Color.LightGray;
            this.browseSaisie.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseSaisie.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseSaisie.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseSaisie.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseSaisie.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bTMagasin,
            this.bTTaille,
            this.bPa,
            this.bPv,
            this.bP100,
            this.bpRemise});
            this.browseSaisie.DesActiveFiltre = true;
            this.browseSaisie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseSaisie.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseSaisie.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseSaisie.LinkedTabForms = null;
            this.browseSaisie.Location = new System.Drawing.Point(0, 0);
            this.browseSaisie.Name = "browseSaisie";
            this.browseSaisie.Quarantaine = false;
            this.browseSaisie.SaisieBox = true;
            this.browseSaisie.SelectNiveauTree = 0;
            this.browseSaisie.Size = new System.Drawing.Size(860, 180);
            this.browseSaisie.SqlAddWhereAvancer = "";
            this.browseSaisie.SqlHavingFiltre = "";
            this.browseSaisie.SQLLien = "";
            this.browseSaisie.SqlUseDistinct = true;
            this.browseSaisie.SupportLocalization = false;
            this.browseSaisie.TabIndex = 0;
            this.browseSaisie.TailleHeader = 20;
            this.browseSaisie.Tailleligne = 18;
            this.browseSaisie.TailleSupHeader = 20;
            this.browseSaisie.Text = "browse2";
            this.vToolTip.SetToolTip(this.browseSaisie, "");
            this.browseSaisie.TreeColumn = null;
            this.browseSaisie.TypeFormSaisie = "";
            this.browseSaisie.EventAvantGesliste += new System.EventHandler(this.browseSaisie_EventAvantGesliste);
            this.browseSaisie.ValideChampSaisie += new Listes.BListView.PEdit(this.browseSaisie_ValideChampSaisie);
            this.browseSaisie.ApresConstructionListe += new Listes.EventBrowse(this.browseSaisie_ApresConstructionListe);
            // 
            // bTMagasin
            // 
            this.bTMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bTMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTMagasin.IconPackImg = null;
            this.bTMagasin.ImageIndex = 0;
            this.bTMagasin.ListView = this.browseSaisie;
            this.bTMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTMagasin.Text = "Magasins";
            this.bTMagasin.VideSiDouble = true;
            this.bTMagasin.Width = 90;
            // 
            // bTTaille
            // 
            this.bTTaille.ChampSQL = "lt.Libelle, lt.ordre";
            this.bTTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTTaille.ColForeColor = System.Drawing.Color.Black;
            this.bTTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTTaille.FormatChamp = Listes.ColumnCasing.Taille;
            this.bTTaille.IconPackImg = null;
            this.bTTaille.ImageIndex = 0;
            this.bTTaille.ListView = this.browseSaisie;
            this.bTTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTTaille.Text = "Tailles";
            this.bTTaille.Width = 60;
            // 
            // bPa
            // 
            this.bPa.AutoTrie = false;
            this.bPa.ChampSQL = "MIN(a.pa) AS pa";
            this.bPa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.ColForeColor = System.Drawing.Color.Black;
            this.bPa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPa.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPa.IconPackImg = null;
            this.bPa.ListView = this.browseSaisie;
            this.bPa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.Text = "Prix d'achats";
            this.bPa.Width = 90;
            // 
            // bPv
            // 
            this.bPv.AutoTrie = false;
            this.bPv.ChampSQL = "MIN(COALESCE(p.pv, 0)) AS pv";
            this.bPv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPv.ColForeColor = System.Drawing.Color.Black;
            this.bPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPv.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPv.IconPackImg = null;
            this.bPv.ListView = this.browseSaisie;
            this.bPv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPv.Text = "Prix de ventes";
            this.bPv.Width = 90;
            // 
            // bP100
            // 
            this.bP100.AutoTrie = false;
            this.bP100.ChampSQL = "'0'";
            this.bP100.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bP100.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP100.ColForeColor = System.Drawing.Color.Black;
            this.bP100.ColonneEdit = true;
            this.bP100.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP100.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bP100.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bP100.IconPackImg = null;
            this.bP100.ListView = this.browseSaisie;
            this.bP100.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bP100.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bP100.Text = "Pourcentage";
            this.bP100.TypeSaisie = 1;
            this.bP100.Width = 90;
            // 
            // bpRemise
            // 
            this.bpRemise.AutoTrie = false;
            this.bpRemise.ChampSQL = "MIN(COALESCE(ps.pvs, 0)) AS pvs";
            this.bpRemise.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bpRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bpRemise.ColForeColor = System.Drawing.Color.Black;
            this.bpRemise.ColonneEdit = true;
            this.bpRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bpRemise.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bpRemise.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bpRemise.IconPackImg = null;
            this.bpRemise.ListView = this.browseSaisie;
            this.bpRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bpRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bpRemise.Text = "Prix de ventes soldés";
            this.bpRemise.TypeSaisie = 2;
            this.bpRemise.Width = 120;
            // 
            // vInfo
            // 
            this.vInfo.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vInfo.BackColor = System.Drawing.SystemColors.Control;
            this.vInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vInfo.Location = new System.Drawing.Point(0, 0);
            this.vInfo.MinimumSize = new System.Drawing.Size(1, 1);
            this.vInfo.Name = "vInfo";
            this.vInfo.Size = new System.Drawing.Size(860, 110);
            this.vInfo.TabIndex = 0;
            this.vInfo.Title = "Informations sur le modèle";
            this.vToolTip.SetToolTip(this.vInfo, "");
            this.vInfo.UseLeftMargin = false;
            // 
            // vInfo.vPanelContainer
            // 
            this.vInfo.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vInfo.vPanelContainer.Controls.Add(this.browseInfo);
            this.vInfo.vPanelContainer.Location = new System.Drawing.Point(0, 21);
            this.vInfo.vPanelContainer.Name = "_vPanelContainer";
            this.vInfo.vPanelContainer.Size = new System.Drawing.Size(860, 89);
            this.vInfo.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vInfo.vPanelContainer, "");
            this.vInfo.Expanded += new System.EventHandler(this.vInfo_Expanded);
            this.vInfo.Collapsed += new System.EventHandler(this.vInfo_Collapsed);
            // 
            // vEnregistrement
            // 
            this.vEnregistrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vEnregistrement.AutoSize = true;
            this.vEnregistrement.IconSize = 32;
            this.vEnregistrement.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vEnregistrement.ImageFromIconPack = "WorkingOn";
            this.vEnregistrement.Location = new System.Drawing.Point(520, 657);
            this.vEnregistrement.MultiLineLabel = true;
            this.vEnregistrement.Name = "vEnregistrement";
            this.vEnregistrement.Size = new System.Drawing.Size(162, 23);
            this.vEnregistrement.TabIndex = 2;
            this.vEnregistrement.Text = "Suivant && &Enregistrement";
            this.vToolTip.SetToolTip(this.vEnregistrement, "Passe à la saisie suivante en enregistrant");
            this.vEnregistrement.UseVisualStyleBackColor = true;
            this.vEnregistrement.Click += new System.EventHandler(this.vEnregistrement_Click);
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.AutoSize = true;
            this.vButton1.IconSize = 32;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vButton1.ImageFromIconPack = null;
            this.vButton1.Location = new System.Drawing.Point(688, 657);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(103, 23);
            this.vButton1.TabIndex = 4;
            this.vButton1.Text = "&Enre&gistrement";
            this.vToolTip.SetToolTip(this.vButton1, "Passe à la saisie suivante en enregistrant");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // PlanSoldeBis
            // 
            this.AcceptButton = this.vEnregistrement;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(700, 500);
            this.CancelButton = this.vBClose;
            this.ClientSize = new System.Drawing.Size(884, 692);
            this.Controls.Add(this.vButton1);
            this.Controls.Add(this.vSplitContainerConfig);
            this.Controls.Add(this.vEnregistrement);
            this.Controls.Add(this.vBSolde);
            this.Controls.Add(this.vBClose);
            this.Name = "PlanSoldeBis";
            this.Text = "Plans de soldes";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.PlanSoldeBis_Load);
            this.ApresLectureXml += new System.EventHandler(this.PlanSoldeBis_AvantSauvegardXml);
            this.AvantSauvegardXml += new System.EventHandler(this.PlanSoldeBis_ApresLectureXml);
            this.vEntete.vPanelContainer.ResumeLayout(false);
            this.vEntete.vPanelContainer.PerformLayout();
            this.vEntete.ResumeLayout(false);
            this.vEntete.PerformLayout();
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vSplitContainerConfig.Panel1.ResumeLayout(false);
            this.vSplitContainerConfig.Panel2.ResumeLayout(false);
            this.vSplitContainerConfig.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.vSplitContainer3.Panel1.ResumeLayout(false);
            this.vSplitContainer3.Panel2.ResumeLayout(false);
            this.vSplitContainer3.ResumeLayout(false);
            this.vRetractGroup23.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup23.ResumeLayout(false);
            this.vRetractGroup23.PerformLayout();
            this.vInfo.vPanelContainer.ResumeLayout(false);
            this.vInfo.ResumeLayout(false);
            this.vInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PlanSoldeBis"/> class.
        /// </summary>
        public PlanSoldeBis()
        {
            // The components must exist before the column formats, editors and menus below are
            // attached to them.
            InitializeComponent();

            // An empty number means no plan is stored yet. Until Eng_TraitmentProc_Entete receives
            // a number from the replicator, the plan filter menu stays hidden and header-only
            // saves are skipped.
            _No_Interne = "";

            // Initialisation des formats de colonnes
            Browse.AutoFormat.ForceFormat(bMagasin, FormatHeaderType.Magasin, "mag", "soc");
            // After ForceFormat, the store column gets an integer format and the total column is
            // drawn through _Transform, so zeros show blank and sell-through ratios show as
            // percentages.
            bMagasin.FormatChamp = ColumnCasing.Entier;
            bTotal.FormatChamp = ColumnCasing.INTEGER;
            bTotal.procStyle = _Transform;

            // The aliases passed here match the aliases of the entry query built in
            // browseSaisie_EventAvantGesliste: ma for magasin, soc for societe, mo for monnaies
            // and lt for libtaille.
            Browse.AutoFormat.ForceFormat(bTMagasin, FormatHeaderType.Magasin, "ma", "soc");
            Browse.AutoFormat.ForceFormat(bPa, FormatHeaderType.Prix, "mo");
            Browse.AutoFormat.ForceFormat(bPv, FormatHeaderType.Prix, "mo");
            Browse.AutoFormat.ForceFormat(bpRemise, FormatHeaderType.Prix, "mo");
            Browse.AutoFormat.ForceFormat(bTTaille, FormatHeaderType.Taille, "lt");
            // browseInfo groups its rows by store. _Param_TreeFormat labels each store node, and
            // _FormatDetail fills the size cells one reader row at a time.
            browseInfo.TreeFormat = _Param_TreeFormat;
            this.browseInfo.procGT = new PTransformeGT(_FormatDetail);


            // Initialisation des contrôles de saisies
            this.browseSaisie.ControlSaisies.Add(new AvRControlP100());
            // There are two inline editors. browseSaisie_ValideChampSaisie treats an
            // AvRControlMonetaire entry as a typed sold price and any other entry as a typed rate.
            this.browseSaisie.ControlSaisies.Add(new AvRControlMonetaire());
            // Procedures de mise en forme
            this.browseSaisie.procGT = this._TransformeSaisie;

            // Controle d'arrondi
            this.controlArrondi1.Arrondi = TemplateObjet.ParamsControl.TypeParametre.Arrondi.Empty();

            // Désactivation des filtres stocks
            this.browseSaisie.ActiveFocus = false;
            // Tapage des types d'affichages
            this.avTypeSaisie.Enumeration = "TelleLio.TypeSaisie, TelleLio";
            // The rounding rule starts empty; the saved rule replaces it when the XML settings are
            // read.
            lock (controlArrondi1)
            {
                this.controlArrondi1.Arrondi = TemplateObjet.ParamsControl.TypeParametre.Arrondi.Empty();
            }

            #region Sous menus
            // Ajout du libellé traduit
            _FiltrePlan = new VMenuItem(LoadPack.Translate("Lister tous les critères du plan de solde"));
            // Pour connaitre l'action sur le plan de solde
            _FiltrePlan.Click += _FiltrePlan_Click;
            // Ajout du menu au browse
            avListeRecherCriteres1.MBrowse.MenuItems.Add(_FiltrePlan);
            // Détection de l'apparition du menu
            avListeRecherCriteres1.MBrowse.Popup += MBrowse_Popup;
            // Sous menu forçage identique des soldes
            _ForcePrix = new VMenuItem(LoadPack.Translate("Prix de ventes soldés identiques"));
            // Réaction au clic
            _ForcePrix.Click += _ForcePrix_Click;
            // Sous menu pour le forçage de valeur identique lors du solde
            _MPrixIdentique = new VMenuItem(LoadPack.Translate("Prix de ventes soldés identiques automatiques"));
            // The check mark on this item is refreshed from _PrixIdentique each time the menu
            // opens, in MBrowse_PopupSaisie.
            _MPrixIdentique.ActiveChecked = true;
            // Réaction au clic
            _MPrixIdentique.Click += _MPrixIdentique_Click;
            // Séparateur
            _Separateur = new VMenuItem("-");

            // Ajout des menus dans le browse
            this.browseSaisie.MBrowse.MenuItems.Add(_ForcePrix);
            this.browseSaisie.MBrowse.MenuItems.Add(_MPrixIdentique);
            this.browseSaisie.MBrowse.MenuItems.Add(_Separateur);

            // Each popup moves these three items back to the top of the menu and refreshes the
            // check mark.
            this.browseSaisie.MBrowse.Popup += MBrowse_PopupSaisie;
            #endregion

            // Filtre de sélection externe
            this.EvPlugIn += ModificationMassif_EvPlugIn;

            // The store-validity flag, the Internet flag, the activation code and its label are
            // enabled only when the licence contains the website option. DataLoaded still copies
            // the stored values into them either way.
            if (LienSGBDM.SGBDM.Replicateur.CurrentLicence.ContainsAll(JaldaNex.JaldaNexOptions.OptionSiteInternet))
            {
                this.vCheckBoxMag.Enabled = true;
            }
            else
            {
                this.vCheckBoxMag.Enabled = false;
            }

            this.vCheckBoxInternet.Enabled = this.vCheckBoxMag.Enabled;
            this.vLabel5.Enabled = this.vCheckBoxMag.Enabled;
            this.schemaTextBoxCode.Enabled = this.vCheckBoxMag.Enabled;
        }
        /// <summary>
        /// Gère le plugin de modificaiton externe des filtres
        /// </summary>
        private void ModificationMassif_EvPlugIn(object sender, EventArgs e)
        {
            // ParamPlug must be an object[] holding the parameter type first and a filter
            // component second. Any other type than ListCrit is ignored, and a null ParamPlug does
            // nothing.
            if (ParamPlug != null)
            {
                //  Paramètres du plugin
                object[] pPrams = (object[])ParamPlug;
                // 	Vérifie que c'est un plugin de récupération du profil de sélection
                if ((PluginSelectList.TypeParam)pPrams[0] != PluginSelectList.TypeParam.ListCrit)
                {
                    //	Ce n'est pas le bon paramètre
                    return;
                }
                // Applying the plugin's filter changes which models the criteria list steps
                // through.
                avListeRecherCriteres1.SetFilterComponent((Filters.FilterComponent)pPrams[1]);
            }
        }

        /// <summary>
        /// Quand on détecte le dépilage du menu
        /// </summary>
        private void MBrowse_PopupSaisie(object sender, EventArgs e)
        {
            this._ForcePrix.Index = 0;
            this._MPrixIdentique.Index = 1;
            this._Separateur.Index = 2;
            // The menu shows the current identical-price mode, which can also come from the saved
            // settings.
            this._MPrixIdentique.Checked = this._PrixIdentique;
        }
        /// <summary>
        /// Réaction au clic sur le menu pour le forçage de prix identique
        /// </summary>
        private void _MPrixIdentique_Click(object sender, EventArgs e)
        {
            // This only toggles the mode. The value is saved by the XML save handler and checked
            // by browseSaisie_ValideChampSaisie after every edit.
            _PrixIdentique = !_PrixIdentique;
        }
        /// <summary>
        /// Réaction au clic sur le menu 'prix de ventes soldés identiques'
        /// </summary>
        private void _ForcePrix_Click(object sender, EventArgs e)
        {
            _ForcePrixIndentique();
        }
        /// <summary>
        /// Force les prix identiques à ligne sélectionnée
        /// </summary>
        private void _ForcePrixIndentique()
        {
            // Nothing happens without a valid selection. The selected row's sold price and its
            // custom data 5 (no_libtaille, the sixth column of SqlAddColSelect) are passed on and
            // spread to the matching rows.
            if (this.browseSaisie.SelectValide())
            {
                _ForcePrixIndentique(Convert.ToDecimal(((object[])this.browseSaisie.Items[this.browseSaisie.Selected].data[this.bpRemise.Index].Donnees)[0]), Convert.ToString(browseSaisie.GetCustomData(5)));
            }
        }
        /// <summary>
        /// Force les prix identiques à un No_LibTaille
        /// </summary>
        private void _ForcePrixIndentique(decimal Pvs, string No_LibTaille)
        {
            // Only rows with the same no_libtaille are changed. Without PrixDiff every row carries
            // '0' there, so the price reaches every store; with PrixDiff it reaches each store's
            // row for that size.
            for (int i = 0; i < browseSaisie.Items.Count; i++)
            {
                if (Convert.ToString(browseSaisie.GetCustomData(i, 5)) != No_LibTaille)
                {
                    continue;
                }
                // A regular price of 0 gives a rate of 0, so the division below is never made by
                // zero.
                decimal pv = Convert.ToDecimal(((object[])browseSaisie.Items[i].data[this.bPv.Index].Donnees)[0]);
                decimal value;
                if (pv != 0)
                {
                    // For example, a regular price of 40 and a forced price of 30 give 1 - 30/40 =
                    // 0.25.
                    value = 1 - (Pvs / pv);
                }
                else
                {
                    value = 0;
                }
                // On affecte la taux
                browseSaisie.Items[i].data[this.bP100.Index].donnee = value;
                // Et on affecte la PV
                ((object[])browseSaisie.Items[i].data[this.bpRemise.Index].Donnees)[0] = Pvs;
            }
            // Mise à jour visuel
            browseSaisie.Invalidate();
        }
        /// <summary>
        /// Quand on détecte le dépilage du menu
        /// </summary>
        private void MBrowse_Popup(object sender, EventArgs e)
        {
            // The plan filter is only meaningful once the plan has a number, so the item is hidden
            // while _No_Interne is empty.
            this._FiltrePlan.Index = 0;
            if (((String)_No_Interne) != "")
            {
                this._FiltrePlan.Visible = true;
            }
            else
            {
                this._FiltrePlan.Visible = false;
            }
        }
        /// <summary>
        /// Réaction au clic sur le menu 'lister tous les modèles de l'articles'
        /// </summary>
        private void _FiltrePlan_Click(object sender, EventArgs e)
        {
            // The filter is reset first so that only the plan-number filter applies.
            // SelectedFilter then reloads the criteria list with that restriction.
            this.avListeRecherCriteres1.FilterComponent.ResetFilter();
            this.avListeRecherCriteres1.FilterComponent.Include("Modele", "Soldes", "EntSol", ((String)_No_Interne).ToString());
            this.avListeRecherCriteres1.SelectedFilter();
        }

        /// <summary>
        /// The _param_ tree format
        /// </summary>
        /// <returns>[object[]]</returns>
        private object[] _Param_TreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine)
        {
            // Références de l'arbre
            Reftree = new string[] { "" };
            // The reference and quarantine values are constants. The node label is the store text
            // built by ProcedureFormatage.PMagasin from the row's fields.
            Quarantaine = new string[] { "0" };
            return new string[] { ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params, Champ) };
        }

        /// <summary>
        /// Mise en forme du détail
        /// </summary>
        void _FormatDetail(System.Data.IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, Listes.BListViewItemCollection items)
        {
            // Column ordinals are looked up on the first row and then reused. _Lecture is not
            // reset anywhere in this class, so the same ordinals serve every later rebuild.
            if (!_Lecture)
            {
                _IndexOrdre = Reader.GetOrdinal("ordre");
                _IndexStock = Reader.GetOrdinal("stock");
                _IndexVte = Reader.GetOrdinal("qvt");
                _IndexVts = Reader.GetOrdinal("qvs");
                _IndexCde = Reader.GetOrdinal("cde");
                _Lecture = true;
            }
            // Ajout des sous lignes si nécessaire
            if (items[items.Count - 1].NiveauAbs <= 1)
            {
                // A last row at level 1 or less is treated as a store row with no children yet.
                // Five children are added under it, so the last five items are, in order: stocks,
                // orders, sales, sold sales and sales performance.
                BListViewItem parent = items[items.Count - 1];
                // On ajoute la ligne des stocks
                items.AddTree(new BListViewItem(parent.data.Length), parent);
                items[items.Count - 1].data[0].donnee = LoadPack.Translate("Stocks");
                items.AddTree(new BListViewItem(parent.data.Length), parent);
                items[items.Count - 1].data[0].donnee = LoadPack.Translate("Commandes");
                items.AddTree(new BListViewItem(parent.data.Length), parent);
                items[items.Count - 1].data[0].donnee = LoadPack.Translate("Ventes");
                items.AddTree(new BListViewItem(parent.data.Length), parent);
                items[items.Count - 1].data[0].donnee = LoadPack.Translate("Ventes soldées");
                items.AddTree(new BListViewItem(parent.data.Length), parent);
                items[items.Count - 1].data[0].donnee = LoadPack.Translate("Performance des ventes");
            }
            // ordre is the size position, starting at 1. It selects cell ordre + 1 (cell 0 is the
            // label, cell 1 the total) and array slot ordre - 1, so size 1 writes cell 2 and slot
            // 0, as browseInfo_ApresConstructionListe expects.
            int ordre = Reader.GetInt32(_IndexOrdre);
            int stock = Reader.GetInt32(_IndexStock);
            int cde = Reader.GetInt32(_IndexCde);
            int vte = Reader.GetInt32(_IndexVte);
            int vts = Reader.GetInt32(_IndexVts);
            // On met à jour les données
            items[items.Count - 5].data[ordre + 1].donnee = new object[] { stock };
            items[items.Count - 4].data[ordre + 1].donnee = new object[] { cde };
            items[items.Count - 3].data[ordre + 1].donnee = new object[] { vte };
            items[items.Count - 2].data[ordre + 1].donnee = new object[] { vts };
            // The per-size arrays add up every store for the totals row.
            // browseInfo_EventAvantGesliste zeroes them before each rebuild, otherwise the sums
            // would carry over.
            _Stocks[ordre - 1] += stock;
            _cdes[ordre - 1] += cde;
            _vtes[ordre - 1] += vte;
            _vtss[ordre - 1] += vts;
            // On gère l'écoulement des stocks
            if ((stock + vte) != 0)
            {
                // Sell-through for the size is sales over stock plus sales. Stock 8 and sales 2
                // give 2 / 10 = 0.2, which _Transform shows as a percentage; a zero denominator
                // gives 0.
                items[items.Count - 1].data[ordre + 1].donnee = new object[] { vte / (decimal)(stock + vte) };
            }
            else
            {
                items[items.Count - 1].data[ordre + 1].donnee = new object[] { 0 };
            }
            // Et la colonne totale
            if (items[items.Count - 5].data[1].Donnee is object[])
            {
                // The total cell is summed across the reader rows of one store. Testing for an
                // object[] tells the store's first row, whose total cell is still empty, from the
                // later ones.
                items[items.Count - 5].data[1].Donnee = new object[] { (int)((object[])items[items.Count - 5].data[1].Donnees)[0] + stock };
                items[items.Count - 4].data[1].Donnee = new object[] { (int)((object[])items[items.Count - 4].data[1].Donnees)[0] + cde };
                items[items.Count - 3].data[1].Donnee = new object[] { (int)((object[])items[items.Count - 3].data[1].Donnees)[0] + vte };
                items[items.Count - 2].data[1].Donnee = new object[] { (int)((object[])items[items.Count - 2].data[1].Donnees)[0] + vts };
            }
            else
            {
                // Ils sont pour l'instant les mêmes que la ligne directement supérieur
                items[items.Count - 5].data[1].Donnee = new object[] { stock };
                items[items.Count - 4].data[1].Donnee = new object[] { cde };
                items[items.Count - 3].data[1].Donnee = new object[] { vte };
                items[items.Count - 2].data[1].Donnee = new object[] { vts };
            }
            // The store's sell-through is recomputed from the running totals, so after its last
            // size it covers every size of that store.
            int stocktotal = (int)(((object[])items[items.Count - 5].data[1].Donnees)[0]);
            int vtetotal = (int)(((object[])items[items.Count - 3].data[1].Donnees)[0]);
            // On fait le total de la performance des ventes
            if ((stocktotal + vtetotal) != 0)
            {
                items[items.Count - 1].data[1].donnee = new object[] { vtetotal / ((decimal)(stocktotal + vtetotal)) };
            }
            else
            {
                items[items.Count - 1].data[1].donnee = new object[] { 0 };
            }
        }

        /// <summary>
        /// Mise en forme du sous total.
        /// </summary>
        private void browseInfo_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
            // Each size column added to browseInfo gets the same right alignment, integer format
            // and _Transform display as the total column.
            e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
            e.ColonneTaille.FormatChamp = ColumnCasing.INTEGER;
            e.ColonneTaille.procStyle = _Transform;
        }
        /// <summary>
        /// The _transform
        /// </summary>
        /// <returns>[string]</returns>
        private string _Transform(ParamsValues UserParams, object[] Reader)
        {
            try
            {
                // Null, empty, DBNull and blank values show as nothing.
                if (Reader == null || Reader.Length == 0 || Reader[0] == null || Reader[0] == DBNull.Value || Convert.ToString(Reader[0]) == "")
                {
                    return "";
                }
                // Decimals are sell-through ratios and use the percent format, so 0.2 shows as 20
                // %. Other values are counts shown without decimals. A zero of either kind, or any
                // conversion failure caught below, gives an empty string.
                if (Reader[0] is decimal)
                {
                    if ((decimal)Reader[0] != 0)
                    {
                        return String.Format("{0:p}", Reader[0]);
                    }
                }
                else if (Convert.ToInt64(Reader[0]) != 0)
                {
                    return String.Format("{0:n0}", Reader[0]);
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Met en forme la dernière ligne
        /// </summary>
        void browseInfo_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Each row has one cell more than the columns, like the rows the browse creates. The
            // loop below writes cell i + 2 for every size slot, so a row must have at least
            // NombreMaxTaille + 2 cells.
            BListViewItem total = new BListViewItem(browseInfo.Columns.Count + 1);
            BListViewItem stock = new BListViewItem(total.data.Length);
            BListViewItem cde = new BListViewItem(total.data.Length);
            BListViewItem vte = new BListViewItem(total.data.Length);
            BListViewItem vts = new BListViewItem(total.data.Length);
            BListViewItem perf = new BListViewItem(total.data.Length);
            BListViewItemCollection items = new BListViewItemCollection();

            total.data[0].donnee = LoadPack.Translate("Total");

            // The total node and its five children are built in their own collection, so they can
            // be inserted into the list in one call.
            items.AddTree(total, null);
            items.AddTree(stock, total);
            items.AddTree(cde, total);
            items.AddTree(vte, total);
            items.AddTree(vts, total);
            items.AddTree(perf, total);

            stock.data[0].donnee = LoadPack.Translate("Stocks");
            cde.data[0].donnee = LoadPack.Translate("Commandes");
            vte.data[0].donnee = LoadPack.Translate("Ventes");
            vts.data[0].donnee = LoadPack.Translate("Ventes soldées");
            perf.data[0].donnee = LoadPack.Translate("Performance des ventes");
            // Ajout des valeurs
            int totalstock = 0, totalcde = 0, totalvte = 0, totalvts = 0;
            // Each size slot gets the sums gathered by _FormatDetail, and the running totals feed
            // the total column.
            for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
            {
                totalstock += _Stocks[i];
                totalcde += _cdes[i];
                totalvte += _vtes[i];
                totalvts += _vtss[i];
                // On affecte la donnée
                stock.data[i + 2].donnee = new object[] { _Stocks[i] };
                cde.data[i + 2].donnee = new object[] { _cdes[i] };
                vte.data[i + 2].donnee = new object[] { _vtes[i] };
                vts.data[i + 2].donnee = new object[] { _vtss[i] };

                // On fait la performance sur la taille
                if ((_vtes[i] + _Stocks[i]) != 0)
                {
                    // The ratio is taken from the summed figures, not averaged over stores. Stores
                    // with sales/stock of 6/4 and 0/10 give 6 / (6 + 14) = 0.3.
                    perf.data[i + 2].donnee = new object[] { (decimal)_vtes[i] / ((decimal)(_vtes[i] + _Stocks[i])) };
                }
                else
                {
                    perf.data[i + 2].donnee = new object[] { 0 };
                }
            }
            // Et on colle la valeur 'total'
            stock.data[1].donnee = new object[] { totalstock };
            cde.data[1].donnee = new object[] { totalcde };
            vte.data[1].donnee = new object[] { totalvte };
            vts.data[1].donnee = new object[] { totalvts };
            // The overall sell-through follows the same rule, and a zero denominator gives 0.
            if ((totalstock + totalvte) != 0)
            {
                perf.data[1].donnee = new object[] { totalvte / (decimal)(totalvte + totalstock) };
            }
            else
            {
                perf.data[1].donnee = new object[] { 0 };
            }
            // Et on ajoute une ligne
            e.Items.InsertRangeTree(items, null, 0, true);

        }
        /// <summary>
        /// Préparation du filtre du browse d'informations
        /// </summary>
        private void browseInfo_EventAvantGesliste(object sender, EventArgs e)
        {
            // The chosen model number is quoted with doubled apostrophes. An empty choice filters
            // on no_critmod 0 rather than dropping the condition.
            if (avListeRecherCriteres1.Choix != "")
            {
                browseInfo.SqlAddWhere = String.Format("a.no_critmod = '{0}'", _EchappeSQL(avListeRecherCriteres1.Choix));
                browseInfo.SqlWhereGT = String.Format("c.no_critmod = '{0}'", _EchappeSQL(avListeRecherCriteres1.Choix));
            }
            else
            {
                browseInfo.SqlAddWhere = "a.no_critmod = 0";
                browseInfo.SqlWhereGT = "c.no_critmod = 0";
            }

            // On Remet à zéro
            for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
            {
                // The arrays are zeroed because _FormatDetail adds to them with +=. Without this,
                // each rebuild would add to the previous model's figures.
                _Stocks[i] = 0;
                _vtes[i] = 0;
                _vtss[i] = 0;
                _cdes[i] = 0;
            }
        }
        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        private static string _EchappeSQL(object valeur)
        {
            // A value such as l'été becomes l''été, so the apostrophe stays inside the quoted SQL
            // literal.
            return Convert.ToString(valeur).Replace("'", "''");
        }
        /// <summary>
        /// transformes a saisie.
        /// </summary>
        void _TransformeSaisie(System.Data.IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, Listes.BListViewItemCollection items)
        {
            // On extrait
            int pvs = Reader.GetOrdinal("pvs");
            // These columns come from the browse's SQL: pv from bPv, pvs from bpRemise, and
            // issolde from SqlAddColSelect.
            int pv = Reader.GetOrdinal("pv");
            int issolde = Reader.GetOrdinal("issolde");
            BListViewItem item = (BListViewItem)items[items.Count - 1];

            decimal valeurPV = Reader.GetDecimal(pv);
            decimal valeurSoldé = 0;
            // issolde is bool_or(ps is null): it is true when at least one grouped article has no
            // prix_solde line for this plan. Such rows show a sold price of 0 and a rate of 0.
            if (Reader.GetBoolean(issolde))
            {
                ((object[])item.data[this.bpRemise.Index].Donnees)[0] = 0m;
            }
            else
            {
                // On a une valeur de solde
                valeurSoldé = Reader.GetDecimal(pvs);
            }
            if (valeurPV != 0 && valeurSoldé != 0)
            {
                // For example, a regular price of 50 and a sold price of 35 give 1 - round(0.7, 4)
                // = 0.3. A zero on either side gives 0.
                item.data[this.bP100.Index].donnee = 1 - Math.Round(valeurSoldé / valeurPV, 4);
            }
            else
            {
                item.data[this.bP100.Index].donnee = 0m;
            }
        }


        /// <summary>
        /// Action à effectuer quand on change le type de saisie
        /// </summary>
        private void _ActionDeSaisie()
        {
            // Any open editor is hidden first. The chosen mode then decides which column is
            // editable and opens the editor on the selected row.
            this.browseSaisie.ControlSaisies.SetVisibleFalse();
            switch ((TypeSaisie)this.avTypeSaisie.SelectedItem)
            {
                // In Fixe mode the rate column is editable and the sold price column is locked.
                case TypeSaisie.Fixe:
                    // On met la colonne en edit
                    this.bP100.ColonneEdit = true;
                    this.bpRemise.ColonneEdit = false;
                    // On met la cellule en mode saisie
                    this.browseSaisie.EditCase(this.browseSaisie.Selected, this.bP100.Index);
                    break;
                // In Pourcentage mode the sold price column is editable and the rate column is
                // locked.
                case TypeSaisie.Pourcentage:
                    // On met la colonne en edit
                    this.bP100.ColonneEdit = false;
                    this.bpRemise.ColonneEdit = true;
                    // On met la cellule en mode saisie
                    this.browseSaisie.EditCase(this.browseSaisie.Selected, this.bpRemise.Index);

                    break;
                // In PourcentageFixe mode both columns are editable, and editing starts on the
                // rate.
                case TypeSaisie.PourcentageFixe:
                    // On met la colonne en edit
                    this.bP100.ColonneEdit = true;
                    this.bpRemise.ColonneEdit = true;
                    // On met la cellule en mode saisie
                    this.browseSaisie.EditCase(this.browseSaisie.Selected, this.bP100.Index);
                    break;
            }
        }
        /// <summary>
        /// Changement du mode de saisie
        /// </summary>
        private void avComboBoxEnum1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._ActionDeSaisie();
        }
        /// <summary>
        /// Après construction, on met à jour
        /// </summary>
        private void browseSaisie_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Any rebuild counts as a change. Setting _Modif here makes the next save compare
            // every row and lets ContainHasBeenModified report pending work.
            this._ActionDeSaisie();
            // Détection d'un mise à jour manuel
            this._Modif = true;
        }
        /// <summary>
        /// Quand on change de modèle
        /// </summary>
        private void avListeRecherCriteres1_EvNewSelectModele(object sender, EventArgs e)
        {
            // On met à jour le browse d'informations
            this.browseSaisie.ActiveFocus = false;
            // Both lists are rebuilt for the newly chosen model, with ActiveFocus turned off
            // before each rebuild.
            this.browseSaisie.GeneListe();
            this.browseInfo.ActiveFocus = false;
            this.browseInfo.GeneListe();
        }

        /// <summary>
        /// Mise à jour de la table du browse de saisie
        /// </summary>
        private void browseSaisie_EventAvantGesliste(object sender, EventArgs e)
        {
            // On formate l'avancé
            String entsol = ((String)_No_Interne);
            // An empty choice and an empty plan number both become 0. The joins and filters then
            // stay valid before a model is chosen or the plan is saved.
            String no_critmod = avListeRecherCriteres1.Choix;
            if (no_critmod == "")
            {
                no_critmod = "0";
            }
            if (entsol == null || entsol == "")
            {
                entsol = "0";
            }
            // Prices join on the user's default tariff, and sold prices join on both the plan
            // number and that same tariff. A missing ps row therefore means the article has no
            // sold price in this plan for that tariff.
            this.browseSaisie.SqlAddTable = String.Format("article AS a LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') LEFT JOIN prix_solde AS ps ON(ps.no_article = a.no_article AND ps.no_entsol = '{0}' AND ps.no_tarification = p.no_tarification) LEFT JOIN magasin AS ma ON(ma.no_magasin = a.no_magasin) LEFT JOIN monnaies AS mo ON(mo.no_monnaies = ma.no_monnaies) LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) LEFT JOIN societe AS soc ON(ma.no_societe = soc.no_societe)", _EchappeSQL(entsol), _EchappeSQL(Parametre.CurrentUser.Params.Comportement.TarificationDefaut));
            // Only the stores currently ticked in the store picker are listed.
            this.browseSaisie.SqlAddWhere = String.Format("ma.no_magasin IN({0}) AND a.no_critmod = '{1}'", StringSQL.GenerationIN(avMultiMag1.GetListMags()), _EchappeSQL(no_critmod));
            // PrixDiff sets how finely rows are split. With it, each row carries its article and
            // size numbers and the size column is shown. Without it, the size column gets a
            // constant and article and size are '0', so rows are not split by article or size.
            if (avListeRecherCriteres1.PrixDiff)
            {
                // ForceFormat is applied to the size column again because the other branch
                // replaces its ChampSQL.
                Browse.AutoFormat.ForceFormat(bTTaille, Browse.FormatHeaderType.Taille, "lt");
                // On affiche la taille
                this.bTTaille.NonVisible = false;
                this.bTTaille.Montrer();
                // The custom data order here (flag, stored sold price, store, article, issolde,
                // size) is the order of the GetCustomData indexes used by the save and force-price
                // code.
                this.browseSaisie.SqlAddColSelect = "ps.flag, MIN(COALESCE(ps.pvs, 0)) AS pvs2, a.no_magasin, a.no_article,  bool_or(ps is null) AS issolde, a.no_libtaille";
            }
            else
            {
                // On cache la taille

                this.bTTaille.ChampSQL = "1, ''";
                this.bTTaille.NonVisible = true;

                this.browseSaisie.SqlAddColSelect = "ps.flag, MIN(COALESCE(ps.pvs, 0)) AS pvs2, a.no_magasin, '0' AS no_article, bool_or(ps is null) AS issolde, '0' AS no_libtaille";
            }
        }
        /// <summary>
        /// Réaction à l'événement de changer de modèle
        /// </summary>
        private void avListeRecherCriteres1_EvAvantSelectModele(object sender, CancelEventArgs e)
        {
            // On enregistre
            if (!this._TagModifiMagasin)
            {
                // Moving to another model saves the current one first. The one exception is a move
                // caused by a store-selection change: avMultiMag1_EvChangeSelection sets the flag
                // that skips this save.
                this._EnregistrementManuel();
            }
            // The flag skips one save only.
            this._TagModifiMagasin = false;
        }

        /// <summary>
        /// Valide un champ de saisie
        /// </summary>
        private void browseSaisie_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            // The selected row's regular price bounds both kinds of entry.
            decimal valeurPv = Convert.ToDecimal(((object[])this.browseSaisie.Items[this.browseSaisie.Selected].data[this.bPv.Index].Donnees)[0]);
            if (e.ControlSaisie is AvRControlMonetaire)
            {
                // A typed sold price is clamped to the range 0 to the regular price, and the
                // clamped value is written back into the editor's data.
                decimal solde = Convert.ToDecimal(((object[])e.ControlSaisie.Donnee)[0]);
                // Vérifie que l'ont est inférieur
                if (solde > valeurPv)
                {
                    // For example, a regular price of 80 with an entry of 100 stores 80 and leaves
                    // a rate of 0.
                    solde = valeurPv;
                    ((object[])e.ControlSaisie.Donnee)[0] = valeurPv;
                }
                // Vérifie pas en dessous de 0;
                else if(solde < 0){
                    solde = 0;
                    ((object[])e.ControlSaisie.Donnee)[0] = 0m;
                }

                // A sold price of zero keeps the rate at 0 rather than 100 %. When the regular
                // price is 0, the clamps above always bring the sold price to 0, so the division
                // is not reached.
                decimal taux = 0m;
                // La valeur du taux
                if (solde != 0m)
                {
                    // For example, a regular price of 80 and a sold price of 60 give a rate of 1 -
                    // 60/80 = 0.25.
                    taux = 1 - solde / valeurPv;
                }
                // On met à jour le taux de solde
                this.browseSaisie.Items[this.browseSaisie.Selected].data[this.bP100.Index].donnee = taux;
            }
            else
            {
                // The typed value is the reduction. An entry of 0.25 on a regular price of 80
                // gives 80 × 0.75 = 60, rounded by the rounding rule to the configured decimals,
                // then clamped to the range 0 to 80.
                decimal taux = 1 - Convert.ToDecimal(e.ControlSaisie.Donnee);
                // Arrondi a la valeur paramétré
                decimal newValue = this.controlArrondi1.Arrondi.Round(valeurPv * taux, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                // Contrôle les valeurs de taux.
                if (newValue > valeurPv)
                {
                    newValue = valeurPv;
                }
                else if (newValue < 0)
                {
                    newValue = 0;
                }
                ((object[])this.browseSaisie.Items[this.browseSaisie.Selected].data[this.bpRemise.Index].Donnees)[0] = newValue;
            }
            // In identical-price mode, each edit spreads the new price to the rows of the same
            // size, and that repaints the list; otherwise only a repaint is needed.
            if (this._PrixIdentique)
            {
                _ForcePrixIndentique();
            }
            else
            {
                this.browseSaisie.Invalidate();
            }
        }

#region Gestion Sash des retracts
        private void vInfo_Collapsed(object sender, EventArgs e)
        {
            // With the info group collapsed, the lower panel shrinks to the group's collapsed
            // height and the splitter is locked. For example, a height of 472, a splitter width of
            // 4 and a collapsed height of 21 put the splitter at 447.
            this.vSplitContainer2.Panel2MinSize = 10;
            this.vSplitContainer2.SplitterDistance = this.vSplitContainer2.Height - this.vSplitContainer2.SplitterWidth - this.vInfo.CollapseSize.Height;
            this.vSplitContainer2.IsSplitterFixed = true;
        }
        /// <summary>
        /// Enregistrement de dévellopement des choix de saisies
        /// </summary>
        private void vInfo_Expanded(object sender, EventArgs e)
        {
            // Expanding the info group restores a minimum of 100, makes room for the expanded
            // height and unlocks the splitter.
            this.vSplitContainer2.Panel2MinSize = 100;
            this.vSplitContainer2.SplitterDistance = this.vSplitContainer2.Height - this.vSplitContainer2.SplitterWidth - this.vInfo.ExpandSize.Height;
            this.vSplitContainer2.IsSplitterFixed = false;
        }
        /// <summary>
        /// Quand on replis la partier d'entête
        /// </summary>
        private void vEntete_Collapsed(object sender, EventArgs e)
        {
            // Collapsing the header pins the top panel to the header's collapsed height and keeps
            // it fixed while the form resizes.
            this.vSplitContainerConfig.Panel1MinSize = 10;
            this.vSplitContainerConfig.Panel1.AutoScrollMinSize = new Size(10, 10);
            this.vSplitContainerConfig.IsSplitterFixed = true;
            this.vSplitContainerConfig.SplitterDistance = this.vEntete.CollapseSize.Height;
            this.vSplitContainerConfig.FixedPanel = FixedPanel.Panel1;
        }
        /// <summary>
        /// Réaction à l'ouverture de l'entête
        /// </summary>
        private void vEntete_Expanded(object sender, EventArgs e)
        {
            // Expanding the header unpins the top panel, restores its minimums and sizes it to the
            // expanded header.
            this.vSplitContainerConfig.FixedPanel = FixedPanel.None;
            this.vSplitContainerConfig.Panel1.AutoScrollMinSize = new Size(100, 130);
            this.vSplitContainerConfig.Panel1MinSize = 100;
            this.vSplitContainerConfig.SplitterDistance = this.vEntete.ExpandSize.Height;
            this.vSplitContainerConfig.IsSplitterFixed = false;
        }
        #endregion


        #region XML
        /// <summary>
        /// On charge les paramètres
        /// </summary>
        void PlanSoldeBis_AvantSauvegardXml(object sender, EventArgs e)
        {
            // This runs after the settings are read, through ApresLectureXml. It restores the
            // entry mode (default Pourcentage), the rounding rule (default from
            // PreParamsComportement) and the identical-price mode (default false), all under this
            // form's save name.
            this.avTypeSaisie.SelectedItem = (TypeSaisie)Parametre.CurrentUser.ConfortParams.GetParam(this.NomDeSauveGarde, "avTypeSaisie", (int)TypeSaisie.Pourcentage);
            this.controlArrondi1.Arrondi = SerializableXml<TemplateObjet.ParamsControl.TypeParametre.Arrondi>.LoadFromXML((string)Parametre.CurrentUser.ConfortParams.GetParam(base.NomDeSauveGarde, "vArrondie", PreParamsComportement.DefautArrondi().ToXml()));
            this._PrixIdentique = (bool)Parametre.CurrentUser.ConfortParams.GetParam(this.NomDeSauveGarde, "PrixIdentique", false);
        }
        /// <summary>
        /// On sauvegarde les paramètres
        /// </summary>
        void PlanSoldeBis_ApresLectureXml(object sender, EventArgs e)
        {
            // This runs before the settings are saved, through AvantSauvegardXml. It stores the
            // same three values, so each key must match the one read in the loading handler.
            Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "avTypeSaisie", (int)this.avTypeSaisie.SelectedItem);
            Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "vArrondie", this.controlArrondi1.Arrondi.ToXml());
            Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "PrixIdentique", this._PrixIdentique);

        }
        #endregion

        #region Implémentation de BrowseForm
        /// <summary>
        /// Lecture de la fiche en cours
        /// </summary>
        protected override object LoadingData(Traitment ReadingTraitment)
        {
            // The reader runs the given traitement and calls realall_RawTraitement, which builds
            // _EntSol for the current number. That object is returned for DataLoaded.
            SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
            reader.RawTraitement += this.realall_RawTraitement;
            reader.Execute(ReadingTraitment);
            return this._EntSol;
        }
        /// <summary>
        /// Lecture dans la base de données avec SqlDataReader
        /// </summary>
        private void realall_RawTraitement(SQLDirectReader Reader)
        {
            this._EntSol = TEntSol.CreateOnEntSol(Convert.ToString(this._No_Interne), Reader);
        }
        /// <summary>
        /// Les données sont lues
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {
            // The header controls are filled from the loaded plan.
            this.schemaTextBox1.Text = this._EntSol.Libelle;
            this.avDateDeb.Date = this._EntSol.Date_Debut;
            this.avDateFin.Date = this._EntSol.Date_Fin;
            this.vCheckBox1.Checked = this._EntSol.Promotion;
            this.vCheckBoxMag.Checked = this._EntSol.ValideEnMagasin;
            this.vCheckBoxInternet.Checked = this._EntSol.ValideSurInternet;
            this.schemaTextBoxCode.Text = this._EntSol.Code;
            List<string> listMag = new List<string>();
            foreach (TEntsolMagasin mmag in this._EntSol.EntsolMagasin)
            {
                listMag.Add(mmag.No_Magasin);
            }
            // A plan without store rows is shown with every store selected.
            if (listMag.Count == 0)
            {
                avMultiMag1.SelectTousMagasin();
            }
            else
            {
                avMultiMag1.LoadListMags(listMag);
            }
            // The store picker is locked once a plan is loaded; Eng_TraitmentComplete also locks
            // it after each successful save.
            avMultiMag1.Enabled = false;
        }
        /// <summary>
        /// Suppression de l'élément en cours
        /// </summary>
        protected override Instruction InstructionDelete(String reference, String Quarantaine)
        {
            // Deletion is handed to Delete.EntSol with the reference and quarantine value supplied
            // by the base form.
            return Delete.EntSol(reference, Quarantaine);
        }
        /// <summary>
        /// Fermeture de la fenêtre en cours
        /// </summary>
        private void vBClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Contient une modifiction sur l'entête ou sur le browse
        /// </summary>
        protected override bool ContainHasBeenModified()
        {
            // On vérifie qu'il n'y a pas eu d'enregistrement
            if (!this.Visible)
            {
                // A hidden form reports no changes.
                return false;
            }
            // On vérifie l'enregistrement de l'entête
            if (!this._EngOk)
            {
                // On cherche l'implémentation
                Instructions instr = this._Implementation();
                // Until a header save has run (_EngOk), the form counts as changed when the entry
                // list has been rebuilt or when _Implementation produces any write instruction.
                return this._Modif || instr.Count > 0;
            }
            return false;
        }
        /// <summary>
        /// Traitement de la frappe clavier
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            //	Contrôle la touche entrée
            switch (keyData)
            {
                // Touche enter, on enregistre et on supprime le message
                case Keys.Enter:
                    // Enter is handled here so that it saves and moves to the next model. It also
                    // keeps the key from reaching the focused control.
                    vEnregistrement.PerformClick();
                    return true;
                case Keys.Add:
                    // The keypad + and - keys step to the next or previous model; that move
                    // triggers the save in avListeRecherCriteres1_EvAvantSelectModele.
                    avListeRecherCriteres1.OnSuivant();
                    return true;
                case Keys.Subtract:
                    avListeRecherCriteres1.OnPrecedent();
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #region Corps de la procedure
        public override void EnCreation()
        {
            // A new plan starts from an empty TEntSol, which _Implementation then compares
            // against.
            _EntSol = new TEntSol();
        }
        #endregion
        #endregion

        #region Divers

        #region Instructions d'engregistrement
        /// <summary>
        /// Implémentation
        /// </summary>
        /// <returns>[Instructions]</returns>
        private Instructions _Implementation()
        {
            // On fait le requêtage
            if (this._EntSol == null)
            {
                // With no loaded plan, an empty one is used as the base.
                this._EntSol = new TEntSol();
            }
            // Changes are applied to a clone, and InstructionWrite on the clone produces the
            // instructions. _EntSol itself keeps the loaded values.
            TEntSol newEntSol = (TEntSol)this._EntSol.Clone();
            // A number of '' or '0' is left unset, so the clone is written as a new record.
            if (_No_Interne != null && ((String)_No_Interne).ToString() != "" && ((String)_No_Interne).ToString() != "0")
            {
                newEntSol.SetNo_EntSol(((String)_No_Interne).ToString());
            }
            newEntSol.Libelle = this.schemaTextBox1.Text;

            newEntSol.Date_Debut = this.avDateDeb.Date;
            newEntSol.Date_Fin = this.avDateFin.Date;
            newEntSol.Promotion = this.vCheckBox1.Checked;
            newEntSol.ValideEnMagasin = this.vCheckBoxMag.Checked;
            newEntSol.ValideSurInternet = this.vCheckBoxInternet.Checked;
            // The activation code is stored in upper case, whatever the text box holds.
            newEntSol.Code = this.schemaTextBoxCode.Text.ToUpper();

            // Magasins des soldes
            TEntsolMagasins newMag = new TEntsolMagasins();
            // The plan's store rows are rebuilt from the current selection and handed to
            // Implementation on the clone's store collection.
            foreach (String strMag in avMultiMag1.GetListMags())
            {
                newMag.Add(new TEntsolMagasin(strMag, newEntSol.No_Interne));
            }
            newEntSol.EntsolMagasin.Implementation(newMag);

            // On envoi les nouvelles valeurs
            return newEntSol.InstructionWrite();
        }
        /// <summary>
        /// Contrôle les champs de textbox
        /// </summary>
        private bool ControlCheck()
        {
            // Returns true when a check fails: the store picker's ControlSaisie(false) returned
            // true, or the label is empty, which also marks the label box. vBSolde_Click stops
            // when this returns true.
            bool fGOOD = false;
            // Controle de la multimagasins
            if (this.avMultiMag1.ControlSaisie(false))
            {
                fGOOD = true;
            }
            // Controle du libellé
            if (this.schemaTextBox1.Text == "")
            {
                new VCtrlHotSpot(this.schemaTextBox1, 150994945);
                fGOOD = true;
            }
            return fGOOD;
        }
        /// <summary>
        /// Fonction d'engregistrement
        /// </summary>
        /// <returns>[bool]</returns>
        private bool _EnregistrementManuel()
        {
            // On vérifie si la liste n'est pas vide
            if (this.browseSaisie.Items.Count == 0 || !this._Modif)
            {
                // on vérifie si le NoInterne existe
                if (((String)this._No_Interne) != "" && this._No_Interne != null)
                {
                    // On procède à l'enregistrement
                    Traitment engine = new Traitment();
                    // On utilise l'événemnent de mise à jour
                    engine.TraitmentProc += Eng_TraitmentProc_Entete;
                    // Quand il est finit
                    engine.TraitmentComplete += Eng_TraitmentComplete;
                    // On lance en mode asynchrone
                    engine.BeginExecute(this, this._Implementation());
                }
                // With no rows, or no rebuild since the last save, only the header is saved, and
                // only for a plan that already has a number. False is returned so the caller does
                // not step to the next model.
                return false;
            }
            // On vérifie que l'édition de celle-ci est terminé
            this.browseSaisie.AnnuleSaisie();
            // Liste des prix modifiés
            List<DonneePVS> pvs = new List<DonneePVS>();
            // On vérifie si c'est tous les articles
            bool TousReference = avListeRecherCriteres1.PrixDiff;
            // Any open edit is cancelled first. Each row's current sold price is then compared
            // with the value read from the database.
            for (int i = 0; i < this.browseSaisie.Items.Count; i++)
            {
                // Custom data 1 is the sold price as read (pvs2). Only rows whose cell differs
                // from it are collected.
                decimal oldPvs = Convert.ToDecimal(this.browseSaisie.GetCustomData(i, 1));
                decimal newPvs = Convert.ToDecimal(((object[])this.browseSaisie.Items[i].data[this.bpRemise.Index].Donnees)[0]);
                // On vérifie que la donnée a changée
                if (oldPvs != newPvs)
                {
                    // On créée la changement
                    DonneePVS donneePVS = new DonneePVS();
                    donneePVS.Pvs = newPvs;
                    donneePVS.Pv = Convert.ToDecimal(((object[])this.browseSaisie.Items[i].data[this.bPv.Index].Donnees)[0]);
                    donneePVS.No_Magasin = Convert.ToString(browseSaisie.GetCustomData(i, 2));
                    // Without PrixDiff, a row stands for every article of its store, so no article
                    // number is set here; Eng_TraitmentProc expands the row later.
                    if (TousReference)
                    {
                        donneePVS.No_Article = Convert.ToString(browseSaisie.GetCustomData(i, 3));
                    }
                    pvs.Add(donneePVS);
                }
            }
            // S'il y a des modifs, on enregistre
            if (pvs.Count != 0)
            { // On procède à l'enregistrement
                // The context order is fixed: header instructions, changed prices, the PrixDiff
                // flag, then the model number. Eng_TraitmentProc reads them back by index.
                Traitment engine = new Traitment();
                // On utilise l'événemnent de mise à jour
                engine.TraitmentProc += Eng_TraitmentProc;
                // Quand il est finit
                engine.TraitmentComplete += Eng_TraitmentComplete;
                // On lance en mode asynchrone
                engine.BeginExecute(this, this._Implementation(), pvs, TousReference, avListeRecherCriteres1.Choix);
            }
            else
            {
                // Aucun prix modifié, on enregistre l'entête seule
                Traitment engine = new Traitment();
                // With no price changes, the header is still written. This gives a new plan its
                // number and clears the dirty state through _EngOk.
                engine.TraitmentProc += Eng_TraitmentProc_Entete;
                engine.TraitmentComplete += Eng_TraitmentComplete;
                engine.BeginExecute(this, this._Implementation());
            }
            // The result says whether the list had been rebuilt, not whether the save worked. The
            // save runs asynchronously, and its outcome arrives in Eng_TraitmentComplete.
            bool result = this._Modif;
            this._Modif = false;
            return result;
        }

        /// <summary>
        /// Quand on a fini d'enregistrer manuellement
        /// </summary>
        private void Eng_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Si tout s'est bien passé
            if (Error == null)
            {
                // On met à jour le filtre des magasins
                avMultiMag1.Enabled = false;
            }
        }
        /// <summary>
        /// Enregistrement de l'entête puis des prix soldés modifiés
        /// </summary>
        private void Eng_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {

            // On récupère les données d'entrées
            List<DonneePVS> pvss = (List<DonneePVS>)((object[])Source.ContextDatas)[1];
            // Si c'est un changement globale
            bool TousReference = (bool)((object[])Source.ContextDatas)[2];
            // Slots 1 to 3 are the values passed by _EnregistrementManuel; slot 0 is read by
            // Eng_TraitmentProc_Entete.
            String no_critmod = (string)((object[])Source.ContextDatas)[3];
            // On envoi l'entête
            Eng_TraitmentProc_Entete(Source, Stats);
            // On extrait les articles de chaque magasins
            if (!TousReference)
            {
                // Store-level rows are expanded into one row per article of the model in those
                // stores, each carrying its store's prices.
                List<String> listeMags = new List<string>();
                foreach (DonneePVS dpvs in pvss)
                {
                    listeMags.Add(dpvs.No_Magasin);
                }
                SQLDirectReader Readerart = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, String.Format("SELECT a.no_article, a.no_magasin FROM article AS a WHERE a.no_magasin IN({0}) AND a.no_critmod = '{1}'", StringSQL.GenerationIN(listeMags), _EchappeSQL(no_critmod)));
                Readerart.DatasTraitment += this.readarticle_DatasTraitment;
                Readerart.Execute(Source, pvss);
                // The expanded list comes back through ContextReturnDatas and replaces the
                // store-level list.
                pvss = (List<DonneePVS>)((object[])Readerart.ContextReturnDatas)[0];
            }
            // On créé le tableau pour enregistrer
            Instructions PlanSolde = new Instructions();
            foreach (DonneePVS pvs1 in pvss)
            {
                // Rows without a real article number are skipped.
                if (pvs1.No_Article != "" && pvs1.No_Article != "0")
                {
                    Fields changement = new Fields();
                    changement.Add(new Field("no_entsol", Convert.ToString(this._No_Interne)));
                    changement.Add(new Field("no_article", pvs1.No_Article));
                    changement.Add(new Field("no_tarification", Parametre.CurrentUser.Params.Comportement.TarificationDefaut));
                    changement.Add(new Field("flag", "0"));
                    changement.Add(new Field("pvs", pvs1.Pvs));
                    // quarantaine is 1 when the sold price equals the regular price, meaning no
                    // reduction.
                    changement.Add(new Field("quarantaine", (pvs1.Pv == pvs1.Pvs ? 1 : 0)));

                    // The upsert is keyed on tariff, article and plan, so saving again updates the
                    // same prix_solde row.
                    InstInsToUpdate tmpPrixSolde = new InstInsToUpdate("prix_solde", new String[] { "no_tarification", "no_article", "no_entsol" }, changement);
                    PlanSolde.Add(tmpPrixSolde);
                }
            }

            // On embarque les instructions
            if (PlanSolde.Count > 0)
            {
                // On envoi les données
                RepMessage answerRepl = LienSGBDM.SGBDM.SendToReplicateur(Source, PlanSolde);
                // Si c'est bon
                if (answerRepl.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    // A refusal from the replicator raises an exception. The traitement then ends
                    // with an error, and Eng_TraitmentComplete does not lock the store picker.
                    throw new RepGestionBase.RepException(answerRepl);
                }
            }
        }
        /// <summary>
        /// Lecture des tous les articles existants (pour le prix différent)
        /// </summary>
        private void readarticle_DatasTraitment(SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Each store's prices are looked up by store number. Dictionary.Add throws if a store
            // appears twice in the incoming list.
            List<DonneePVS> pvss = (List<DonneePVS>)((object[])Reader.ContextDatas)[0];
            Dictionary<String, decimal> CorrespondanceMag_PvsDic = new Dictionary<string, decimal>();
            Dictionary<String, decimal> CorrespondanceMag_PvDic = new Dictionary<string, decimal>();
            foreach (DonneePVS pvs in pvss)
            {
                CorrespondanceMag_PvsDic.Add(pvs.No_Magasin, pvs.Pvs);
                CorrespondanceMag_PvDic.Add(pvs.No_Magasin, pvs.Pv);
            }
            pvss = new List<DonneePVS>();
            while (SqlDataResult.DataReader.Read())
            {
                // On vérifie que l'on a pas anuller
                Reader.CancelCheck();
                // On procède
                DonneePVS donneePVS = new DonneePVS();
                donneePVS.No_Article = SqlDataResult.DataReader.GetString(0);
                donneePVS.No_Magasin = SqlDataResult.DataReader.GetString(1);
                // The query only returns the stores that were listed, so every lookup finds its
                // store.
                donneePVS.Pvs = CorrespondanceMag_PvsDic[donneePVS.No_Magasin];
                donneePVS.Pv = CorrespondanceMag_PvDic[donneePVS.No_Magasin];
                pvss.Add(donneePVS);
            }
            // The expanded list is returned through the reader's context for Eng_TraitmentProc.
            Reader.ContextReturnData = new object[] { pvss };
        }
        /// <summary>
        /// Quand l'identifiant n'était pas existant, on créée
        /// </summary>
        private void Eng_TraitmentProc_Entete(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // On récupère les données d'entrées
            Instructions sends = (Instructions)((object[])Source.ContextDatas)[0];
            // On vérifie que la liste n'est pas vide
            if (sends.Count > 0)
            {
                // On envoi les données
                RepMessage answerRepl = LienSGBDM.SGBDM.SendToReplicateur(Source, sends);
                // Si c'est bon
                if (answerRepl.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(answerRepl);
                }
                // On lit le retour du no_interne
                NoReturns NRets = SerializableXml<NoReturns>.LoadFromXML(answerRepl.StrErr);
                // The replicator reports the plan's number in StrErr as a NoReturns XML; an empty
                // value leaves _No_Interne unchanged.
                String No_Interne = NRets.ReturnNo_Interne("entsol");
                // On affecte le nouvel No_Interne
                if (No_Interne.Length != 0)
                {
                    // The number is set from the background traitement while the form may read it,
                    // hence the lock.
                    lock (this)
                    {
                        this._No_Interne = No_Interne;
                    }
                    // On propage l'information
                    foreach (object plugIn in (object[])base.GetWindow().LoadedAddons)
                    {
                        // Only add-ons that implement IPluginSupportMessage are told the data was
                        // saved, along with the new number.
                        if (plugIn is IPluginSupportMessage)
                        {
                            (plugIn as IPluginSupportMessage).GetPluginParentMessage(Source, this, PluginMessage.DataSaved, this._No_Interne);
                        }
                    }
                }
                // _EngOk is set whether or not a number came back, which makes
                // ContainHasBeenModified report no pending changes.
                this._EngOk = true;
            }
            else
            {
                // An empty instruction list also counts as a successful header save.
                this._EngOk = true;
            }
        }
        /// <summary>
        /// Gère le déclic du bouton de solde automatique
        /// </summary>
        private void vBSolde_Click(object sender, EventArgs e)
        {
            // On vérifie si elle prête à être éditée
            if (ControlCheck())
            {
                // The automatic sale-price dialog is not opened while the store selection or the
                // label fails its check.
                return;
            }
            // On affiche la fenêtre de solde
            SelectAuto finestre = new SelectAuto();
            // On détecte tsi c'est le bouton OK
            finestre.ApresParentReactive += SelectAuto_ApresParentReactive;
            // The dialog is non-modal; its result is handled when the parent form is reactivated.
            finestre.ShowOwned(this);
        }
        /// <summary>
        /// Quand on détecte le retour de la fenêtre de solde automatique, on change les valeurs
        /// </summary>
        private void SelectAuto_ApresParentReactive(object sender, EventArgs e)
        {
            // On extrait
            SelectAuto finestre = (SelectAuto)sender;
            // On vérifie si c'est le bouton OK
            if (finestre.DialogResult == DialogResult.OK)
            {
                // On extrait les no_critmod de la ligne de selection
                List<String> no_critmods = avListeRecherCriteres1.ToArrayNo();
                // Si la liste est vide
                if (no_critmods.Count == 0)
                {
                    // With no model in the criteria list there is nothing to price, so the header
                    // is not saved either.
                    return;
                }
                // on les concatènes
                String Sql_nocritmod = StringSQL.GenerationIN(no_critmods);
                // Composition du requêtage générale
                String SQLGen = String.Format("SELECT {0} FROM {1} WHERE c.no_critmod IN({2}) AND a.no_magasin IN({3}) AND p.no_tarification = '{4}'", "a.no_article, COALESCE(p.pv, 0), p.no_tarification", _Jointure, Sql_nocritmod, StringSQL.GenerationIN(avMultiMag1.GetListMags()), _EchappeSQL(Parametre.CurrentUser.Params.Comportement.TarificationDefaut));
                // On procède à l'enregistrement
                Traitment engine = new Traitment();
                // On utilise l'événemnent de mise à jour
                engine.TraitmentProc += EngAuto_TraitmentProc;
                // Quand il est finit
                engine.TraitmentComplete += EngAuto_TraitmentComplete;
                // A single progress step is declared; EngAuto_TraitmentProc sizes it to the number
                // of instructions. The context order is header instructions, query, rounding
                // clone, negated EnFixe, P100, then Fixe.
                engine.Stats.AddStep(new TemplateObjet.ProgressStep(LoadPack.Translate("Ecriture du plan de solde"), LoadPack.Translate("Le programme génère les prix soldés pour les articles correspondants à votre sélection. Cette opération peut prendre quelques minutes, merci de bien vouloir patienter..."), true));
                // On lance en mode asynchrone
                engine.BeginExecute(this, this._Implementation(), SQLGen, controlArrondi1.Arrondi.Clone(), !finestre.EnFixe, finestre.P100, finestre.Fixe);
            }
        }
        /// <summary>
        /// Fin du traitment en asynchrone des prix solde auto
        /// </summary>
        private void EngAuto_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // After success, the store picker is locked and both lists are rebuilt to show the new
            // sold prices.
            if (Error == null)
            {
                this.avMultiMag1.Enabled = false;
                this.browseInfo.ActiveFocus = false;
                this.browseInfo.GeneListe();
                this.browseSaisie.ActiveFocus = false;
                this.browseSaisie.GeneListe();
            }
        }
        /// <summary>
        /// Traitement asynchrone, gérant la bûche de valeur
        /// </summary>
        private void EngAuto_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // On extrait les informations
            String SqlBase = (String)((object[])Source.ContextDatas)[1];
            // Envoi l'entête
            Eng_TraitmentProc_Entete(Source, Stats);

            // On récupère les articles ayant changés
            SQLDirectReader readerart = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, SqlBase);
            // Context slots 2 to 5 become the reader's context 0 to 3 for reader_DatasTraitment,
            // which turns each article row into an upsert instruction.
            readerart.DatasTraitment += this.reader_DatasTraitment;
            readerart.Execute(Source, ((object[])Source.ContextDatas)[2], ((object[])Source.ContextDatas)[3], ((object[])Source.ContextDatas)[4], ((object[])Source.ContextDatas)[5]);

            // On extrait les instructions
            Instructions instrs = (Instructions)readerart.ContextReturnData;
            // Instructions are sent in batches of 100, with a cancel check before each one. 250
            // instructions give two sends of 100 followed by one of 50; progress only counts the
            // full batches.
            Instructions send = new Instructions();
            #region On envoi et on recommence
            // On met à jour l'étape principale
            Source.Stats.ChangeToStep(0, instrs.Count);
            // On lance le compteur d'instructions            
            for (int i = 0; i < instrs.Count; i++)
            {
                // Si on a annulé le traitment
                Source.CancelCheck();
                // On ajoute le traitment
                send.Add(instrs[i]);
                // On bufferise par 100
                if (send.Count >= 100)
                {
                    // On envoi l'entête
                    RepMessage answerRepl = LienSGBDM.SGBDM.SendToReplicateur(Source, send);
                    // Si c'est bon
                    if (answerRepl.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepGestionBase.RepException(answerRepl);
                    }
                    // On vide le buffer
                    send.Clear();
                    // On met à jour le pointeur de progression
                    Source.Stats.CurrentNbMade += 100;
                }
            }
            // On envoi le reste du buffer
            if (send.Count > 0)
            {
                // On envoi l'entête
                RepMessage answerRepl = LienSGBDM.SGBDM.SendToReplicateur(Source, send);
                // Si c'est bon
                if (answerRepl.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(answerRepl);
                }
            }
            #endregion
        }

        /// <summary>
        /// Lecture des données des articles candidats
        /// </summary>
        private void reader_DatasTraitment(SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // On extrait les informations
            TemplateObjet.ParamsControl.TypeParametre.Arrondi Arrondi = (TemplateObjet.ParamsControl.TypeParametre.Arrondi)((object[])Reader.ContextDatas)[0];
            // Because of how the values were passed, EnFixe holds the negation of the dialog's
            // EnFixe, Fixe holds the dialog's P100, and P100 holds the dialog's Fixe.
            bool EnFixe = (bool)((object[])Reader.ContextDatas)[1];
            decimal Fixe = (decimal)((object[])Reader.ContextDatas)[2];
            // When EnFixe is false, P100 becomes every article's sold price as given, without
            // clamping.
            decimal P100 = (decimal)((object[])Reader.ContextDatas)[3];
            // Création des instructions
            Instructions send = new Instructions();
            // On boucle sur chaque tarif existant
            while (SqlDataResult.DataReader.Read())
            {
                // Si on a annulé le traitment
                Reader.CancelCheck();
                // On vérifie que le tarif existe
                if (!SqlDataResult.DataReader.IsDBNull(2))
                {
                    // Création des champs
                    Fields champs = new Fields();
                    champs.Add(new Field("no_entsol", Convert.ToString(this._No_Interne)));
                    champs.Add(new Field("no_article", SqlDataResult.DataReader.GetString(0)));
                    champs.Add(new Field("no_tarification", SqlDataResult.DataReader.GetString(2)));
                    champs.Add(new Field("flag", "0"));
                    // On calcule le prix de vente soldé
                    decimal pvs = P100;
                    // Column 1 is the regular price (COALESCE to 0) and column 2 the tariff
                    // number; rows with a null tariff are skipped above.
                    decimal pv = SqlDataResult.DataReader.GetDecimal(1);
                    if (EnFixe)
                    {
                        // Fixe is a percentage, so a regular price of 60 with Fixe 30 gives 60 ×
                        // 0.7 = 42, rounded by the rule and clamped to the range 0 to 60.
                        pvs = Arrondi.Round(pv * (1 - Fixe / 100), Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                        // On contrôle
                        if (pvs > pv)
                        {
                            pvs = pv;
                        }
                        // On contrôle les valeurs de taux.
                        if (pvs < 0)
                        {
                            pvs = 0;
                        }
                    }
                    // The price is passed through StringSQL.FormatSQLDecimal, while the manual
                    // save passes the decimal unformatted.
                    champs.Add(new Field("pvs", StringSQL.FormatSQLDecimal(pvs)));
                    // As in the manual save, quarantaine is 1 when no reduction is applied.
                    champs.Add(new Field("quarantaine", (pv == pvs ? 1 : 0)));

                    // On fait le changement
                    InstInsToUpdate tmpPrixSolde = new InstInsToUpdate("prix_solde", new String[] { "no_tarification", "no_article", "no_entsol" }, champs);
                    send.Add(tmpPrixSolde);
                }
            }
            // On retourne la liste des instructions
            Reader.ContextReturnData = send;
        }
        #endregion
        #region Evennement de création forcé
        private void PlanSoldeBis_Load(object sender, EventArgs e)
        {
            // An already stored plan opens with the criteria list filtered on its number.
            if (this._EntSol != null && this._EntSol.No_Interne != "")
            {
                avListeRecherCriteres1.FilterComponent.ResetFilter();
                avListeRecherCriteres1.FilterComponent.Include("Modele", "Soldes", "EntSol", this._EntSol.No_Interne);
            }
        }
        /// <summary>
        /// On clique sur le bouton d'enregistrement
        /// </summary>
        private void vEnregistrement_Click(object sender, EventArgs e)
        {
            if (_EnregistrementManuel())
            {
                // The form steps to the next model only when _EnregistrementManuel reports that
                // the list had been rebuilt.
                avListeRecherCriteres1.OnSuivant();
            }
        }
        #endregion
        /// <summary>
        /// On clique sur modifier la selection multimagasins
        /// </summary>
        private void avMultiMag1_EvChangeSelection(object sender, EventArgs e)
        {
            // This flag makes the next model change skip its save; AnnounceNewSelection then
            // refreshes the lists for the new store set.
            this._TagModifiMagasin = true;
            this.avListeRecherCriteres1.AnnounceNewSelection();
        }
        /// <summary>
        /// Validation
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            // Saves without stepping to the next model.
            this._EnregistrementManuel();
        }
        #endregion
        #region Structures
        /// <summary>
        /// Structure servant à enregistrer les prix de ventes soldés.
        /// </summary>
        private class DonneePVS
        {
            /// <summary>
            /// Prix de ventes soldées
            /// </summary>
            public decimal Pvs, Pv;
            /// <summary>
            /// No_magasin de l'enregsitrement
            /// </summary>
            public String No_Magasin = "", No_Article = "";
        }
        #endregion
    }

}
