/*
 * Provides the edit screen for one sales session (an entvte row), which holds a date, a store, a
 * till, a label and a cash float per currency that is stored in gestioncaisse. The float is typed
 * either as one amount for the store's currency or, in advanced mode, row by row in the currency
 * grid. In creation, a grid rebuild runs on a worker thread and suggests floats from the previous
 * session of the same store and till. The UI thread and that worker share the store/date/till
 * triples in _DCalCul and _CF_Calcul under locks. A save runs _GesFond, then builds the
 * instruction with its log messages, then WritingData prints one slip per message kept in
 * _ListMsgLogin. Closing the form after a save opens the session screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DesignProgress;

using MelnoBex;
using LanveTo;

using LienSGBDM;
using LienSGBDM.UIs;
using static LienSGBDM.SGBDM;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;

using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.MessageLog;
using RepGestionBase.Replication;

using RenraLix;
using ObnoTor;

using GestionBase;
using Listes;
using Port;
using Templates;
using TemplateObjet;
using TemplateRecord;
using logger;
using ImpressionDirect;
using ObnoTor.FormFlottante;
using Browse;
using quaveZa;
using System.Windows;
using System.Data;
using LoadResources;




namespace Ventes
{
	/// <summary>
	/// Descrizione di riepilogo per ModifVente.
	/// </summary>
	public class ModifVente : RecordSQLObject
	{
        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private VGroupBox vGroupBox1;
        private VLabel vLabel3;
        private VLabel vLabel2;
        private SchemaNumericUpDown vCaisse;
        private AvRechFile vMag;
        private AvDate vDate;
        private VLabel vLabel4;
        private SchemaNumericUpDown vFond_Caisse;
        private VGroupBox vGroupAvancer;
        private Browse.Browse browse1;
        private BrowseColumnHeader browseColumnHeader1;
        private BrowseColumnHeader browseColumnHeader2;
        private VPanel vPNormal;
        private VPanel vPAvance;
        private VPanel vPanel1;
        private VBAvancer vbAvancer1;
        private VLabel vLabel6;
        private FileSchema fileGestionCaisse;
        private VBVerrou vbVerrouFCN;
        private VBVerrou vbVerrouFCA;
        private VBVerrou vbVerrouDate;
        private VLabel vLabel5;
        private VLabel vLabel1;
        private AvRecherche vLibelle;
        private BrowseColumnHeader browseColumnHeader3;
        /// <summary>
        /// Store, date and till as the UI last set them. The UI thread writes them and the grid
        /// worker copies them; both sides lock on this object.
        /// </summary>
        private ModifVente._DonneeCalCul _DCalCul = new _DonneeCalCul();
        /// <summary>
        /// Store, date and till used by the last suggestion run. ForceCalcul compares _DCalCul
        /// against it to skip a rebuild for the same inputs.
        /// </summary>
        private ModifVente._DonneeCalCul _CF_Calcul = new _DonneeCalCul();
        /// <summary>
        /// Currency number of the single-amount float. It is loaded from SqlData[8] on update, or
        /// set by reader_DatasReady in creation.
        /// </summary>
        private string _No_Monnaies;
        private string _Monnaies = "";
        /// <summary>
        /// gestioncaisse number behind the single-amount float. Empty or null means no record
        /// exists yet, so _GesFond writes the amount even when it is unchanged.
        /// </summary>
        private string _No_GestionCaisse = "";
        /// <summary>
        /// Single float as loaded, compared by _GesFond to decide whether to write it.
        /// </summary>
        private decimal _OldFondCaisse = 0;
        /// <summary>
        /// Float entries sent with the instruction. _GesFond rebuilds it from scratch before every
        /// add or update.
        /// </summary>
        private List<ChampsFondCaisse> _FondCaisse = new List<ChampsFondCaisse>();
        /// <summary>
        /// One entry per grid row as loaded, filled by browse1_ApresConstructionListe. The same
        /// objects are also stored in the row tags.
        /// </summary>
        private List<ChampsFondCaisse> _SFondCaisse = new List<ChampsFondCaisse>();
        /// <summary>
        /// Set only in ModifVente_FormClosed, when closing without a reference from outside a list.
        /// </summary>
        private bool _Close1 = false;
        /// <summary>
        /// List this form was opened from, given through SetBrowseContext. It stays null when the
        /// form was opened some other way.
        /// </summary>
        private Browse.Browse _Browse = null;
        /// <summary>
        /// Session screen opened on close. The null test keeps it to one per form.
        /// </summary>
        private OVentes _Journee = null;
        /// <summary>
        /// Owner of the hosting form, captured when the control is shown and used as parent of the
        /// session screen.
        /// </summary>
        private Form _Form = null;
        /// <summary>
        /// Date as loaded on update and DateTime.MinValue in creation. InstructionUpdate compares
        /// it to log date changes.
        /// </summary>
        private DateTime _OldDate = DateTime.MinValue;
        private bool _Create = false;
        /// <summary>
        /// Closure and end-of-day flags of the loaded session, both passed to
        /// ListeVentes.VerificationCloture. They stay false in creation.
        /// </summary>
        private bool _Cloture = false;
        private bool _FinDeJournee = false;
        /// <summary>
        /// Once an exception was logged on close, later FormClosed calls return at once.
        /// </summary>
        private bool _CloseAfterError = false;
        /// <summary>
        /// Float messages built with the last instruction. Instruction building and WritingData
        /// both lock on this list.
        /// </summary>
        private List<MsgLogin> _ListMsgLogin = new List<MsgLogin>();
        /// <summary>
        /// Store reported by No_Magasins and used by the creation read in
        /// ThreadLecture_TraitmentProc.
        /// </summary>
        private string _No_Magasin = "";

        // Nettoyage des ressources utilisées.
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class always gets its own cleanup, whatever the value of disposing.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Métode requis pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifVente));
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLibelle = new RenraLix.AvRecherche();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vbVerrouDate = new LanveTo.VBVerrou();
            this.vDate = new ObnoTor.AvDate();
            this.vPNormal = new MelnoBex.VPanel();
            this.vbVerrouFCN = new LanveTo.VBVerrou();
            this.vFond_Caisse = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.fileGestionCaisse = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabel1 = new MelnoBex.VLabel();
            this.vPAvance = new MelnoBex.VPanel();
            this.vbVerrouFCA = new LanveTo.VBVerrou();
            this.vGroupAvancer = new MelnoBex.VGroupBox();
            this.browse1 = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vbAvancer1 = new LanveTo.VBAvancer();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vCaisse = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vMag = new RenraLix.AvRechFile();
            this.vGroupBox1.SuspendLayout();
            this.vPNormal.SuspendLayout();
            this.vPAvance.SuspendLayout();
            this.vGroupAvancer.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = "entvte";
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLibelle);
            this.vGroupBox1.Controls.Add(this.vLabel5);
            this.vGroupBox1.Controls.Add(this.vbVerrouDate);
            this.vGroupBox1.Controls.Add(this.vPNormal);
            this.vGroupBox1.Controls.Add(this.vPAvance);
            this.vGroupBox1.Controls.Add(this.vPanel1);
            this.vGroupBox1.Controls.Add(this.vLabel4);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vCaisse);
            this.vGroupBox1.Controls.Add(this.vMag);
            this.vGroupBox1.Controls.Add(this.vDate);
            this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(319, 395);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Journée de ventes";
            // 
            // vLibelle
            // 
            this.vLibelle.BackColor = System.Drawing.SystemColors.Control;
            this.vLibelle.BaseModifier = "";
            this.vLibelle.Champ = "libelle";
            this.vLibelle.Champs = "libelle";
            this.vLibelle.Columns.AddRange(new BColumnHeader[] {
            this.browseColumnHeader3});
            this.vLibelle.Distinct = true;
            this.vLibelle.FileSchema = this.TableSchema;
            this.vLibelle.FormSize = new System.Drawing.Size(0, 0);
            this.vLibelle.IgnoreRef = "";
            this.vLibelle.Location = new System.Drawing.Point(9, 133);
            this.vLibelle.ModeCreation = true;
            this.vLibelle.Name = "vLibelle";
            this.vLibelle.PreActiveRechereche = false;
            this.vLibelle.RefInterne = "";
            this.vLibelle.Size = new System.Drawing.Size(301, 21);
            this.vLibelle.SqlAddTable = "entvte AS e";
            this.vLibelle.SqlUseDistinct = true;
            this.vLibelle.TabIndex = 11;
            this.vLibelle.Table = "entvte";
            this.vLibelle.Titre = "";
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "e.libelle";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ImageIndex = 0;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Libellé de ventes";
            this.browseColumnHeader3.Width = 150;
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(6, 31);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(100, 20);
            this.vLabel5.TabIndex = 0;
            this.vLabel5.Text = "&Date";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vbVerrouDate
            // 
            this.vbVerrouDate.Appearance = System.Windows.Forms.Appearance.Button;
            this.vbVerrouDate.BackColor = System.Drawing.Color.Transparent;
            this.vbVerrouDate.ControlVerrouille = this.vDate;
            this.vbVerrouDate.Droit = JaldaNex.CSTRights.Modif_Date_Vente;
            this.vbVerrouDate.FlatAppearance.BorderSize = 0;
            this.vbVerrouDate.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouDate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouDate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbVerrouDate.ImageFromIconPack = null;
            this.vbVerrouDate.ImageIndex = 0;
            this.vbVerrouDate.Location = new System.Drawing.Point(110, 30);
            this.vbVerrouDate.Name = "vbVerrouDate";
            this.vbVerrouDate.Question = JaldaNex.CSTRights.Question_Date_Vente;
            this.vbVerrouDate.Size = new System.Drawing.Size(22, 22);
            this.vbVerrouDate.TabIndex = 1;
            this.vbVerrouDate.TabStop = false;
            this.vbVerrouDate.UseVisualStyleBackColor = true;
            // 
            // vDate
            // 
            this.vDate.BackColor = System.Drawing.SystemColors.Control;
            this.vDate.DateMin = null;
            this.vDate.Location = new System.Drawing.Point(138, 31);
            this.vDate.Name = "vDate";
            this.vDate.Size = new System.Drawing.Size(172, 21);
            this.vDate.TabIndex = 2;
            this.vDate.DataChanged += new System.EventHandler(this.vDate_DataChanged);
            // 
            // vPNormal
            // 
            this.vPNormal.BackColor = System.Drawing.SystemColors.Control;
            this.vPNormal.Controls.Add(this.vbVerrouFCN);
            this.vPNormal.Controls.Add(this.vLabel1);
            this.vPNormal.Controls.Add(this.vFond_Caisse);
            this.vPNormal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vPNormal.Location = new System.Drawing.Point(3, 160);
            this.vPNormal.Name = "vPNormal";
            this.vPNormal.Size = new System.Drawing.Size(313, 22);
            this.vPNormal.TabIndex = 9;
            // 
            // vbVerrouFCN
            // 
            this.vbVerrouFCN.Appearance = System.Windows.Forms.Appearance.Button;
            this.vbVerrouFCN.BackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCN.ControlVerrouille = this.vFond_Caisse;
            this.vbVerrouFCN.Droit = JaldaNex.CSTRights.Modif_Fond_Caisse;
            this.vbVerrouFCN.FlatAppearance.BorderSize = 0;
            this.vbVerrouFCN.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCN.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCN.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbVerrouFCN.ImageFromIconPack = null;
            this.vbVerrouFCN.ImageIndex = 0;
            this.vbVerrouFCN.Location = new System.Drawing.Point(107, 0);
            this.vbVerrouFCN.Name = "vbVerrouFCN";
            this.vbVerrouFCN.Question = JaldaNex.CSTRights.Question_Fond_Caisse;
            this.vbVerrouFCN.Size = new System.Drawing.Size(22, 22);
            this.vbVerrouFCN.TabIndex = 1;
            this.vbVerrouFCN.TabStop = false;
            this.vbVerrouFCN.UseVisualStyleBackColor = true;
            // 
            // vFond_Caisse
            // 
            this.vFond_Caisse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vFond_Caisse.BackColor = System.Drawing.SystemColors.Window;
            this.vFond_Caisse.Champs = "fondcaisse";
            this.vFond_Caisse.FileSchema = this.fileGestionCaisse;
            this.vFond_Caisse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vFond_Caisse.Location = new System.Drawing.Point(135, 0);
            this.vFond_Caisse.Name = "vFond_Caisse";
            this.vFond_Caisse.Size = new System.Drawing.Size(172, 22);
            this.vFond_Caisse.TabIndex = 2;
            // 
            // fileGestionCaisse
            // 
            this.fileGestionCaisse.Table = "gestioncaisse";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 1);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(100, 20);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Fond de caisse";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vPAvance
            // 
            this.vPAvance.BackColor = System.Drawing.SystemColors.Control;
            this.vPAvance.Controls.Add(this.vbVerrouFCA);
            this.vPAvance.Controls.Add(this.vGroupAvancer);
            this.vPAvance.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vPAvance.Location = new System.Drawing.Point(3, 182);
            this.vPAvance.Name = "vPAvance";
            this.vPAvance.Size = new System.Drawing.Size(313, 181);
            this.vPAvance.TabIndex = 9;
            // 
            // vbVerrouFCA
            // 
            this.vbVerrouFCA.Appearance = System.Windows.Forms.Appearance.Button;
            this.vbVerrouFCA.BackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCA.ControlVerrouille = this.vGroupAvancer;
            this.vbVerrouFCA.Droit = JaldaNex.CSTRights.Modif_Fond_Caisse;
            this.vbVerrouFCA.FlatAppearance.BorderSize = 0;
            this.vbVerrouFCA.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCA.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCA.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.vbVerrouFCA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vbVerrouFCA.ImageFromIconPack = null;
            this.vbVerrouFCA.ImageIndex = 0;
            this.vbVerrouFCA.Location = new System.Drawing.Point(6, -3);
            this.vbVerrouFCA.Name = "vbVerrouFCA";
            this.vbVerrouFCA.Question = JaldaNex.CSTRights.Question_Fond_Caisse;
            this.vbVerrouFCA.Size = new System.Drawing.Size(22, 22);
            this.vbVerrouFCA.TabIndex = 1;
            this.vbVerrouFCA.TabStop = false;
            this.vbVerrouFCA.UseVisualStyleBackColor = true;
            // 
            // vGroupAvancer
            // 
            this.vGroupAvancer.BackColor = System.Drawing.Color.Transparent;
            this.vGroupAvancer.Controls.Add(this.browse1);
            this.vGroupAvancer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupAvancer.Location = new System.Drawing.Point(0, 0);
            this.vGroupAvancer.Name = "vGroupAvancer";
            this.vGroupAvancer.Size = new System.Drawing.Size(313, 181);
            this.vGroupAvancer.TabIndex = 0;
            this.vGroupAvancer.TabStop = false;
            this.vGroupAvancer.Text = "        Saisi&e du fond de caisse avancée";
            // 
            // browse1
            // 
            this.browse1.ActiveLecture = false;
            this.browse1.AllowDrop = true;
            this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = null;
            this.browse1.BLien = null;
            this.browse1.BModifier = null;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = null;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(6, 22);
            this.browse1.Name = "browse1";
            this.browse1.SaisieBox = true;
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(302, 153);
            this.browse1.SqlAddColSelect = "g.no_gestioncaisse";
            this.browse1.SqlAddTable = "monnaies AS m LEFT JOIN gestioncaisse AS g ON(m.no_monnaies = g.no_monnaies)";
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "m.no_monnaies";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 0;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browseAvancer";
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "";
            this.browse1.EventAvantGesliste += new System.EventHandler(this.browse1_EventAvantGesliste);
            this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "m.nom";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse1;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Monnaies";
            this.browseColumnHeader1.Width = 120;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.AutoTrie = false;
            this.browseColumnHeader2.ChampSQL = "COALESCE(g.fondcaisse, 0)";
            this.browseColumnHeader2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.ColonneEdit = true;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse1;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Fond de caisse";
            this.browseColumnHeader2.TypeSaisie = 1;
            this.browseColumnHeader2.Width = 120;
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vLabel6);
            this.vPanel1.Controls.Add(this.vbAvancer1);
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vPanel1.Location = new System.Drawing.Point(3, 363);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(313, 29);
            this.vPanel1.TabIndex = 10;
            // 
            // vLabel6
            // 
            this.vLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(3, 7);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(205, 21);
            this.vLabel6.TabIndex = 0;
            this.vLabel6.Text = "Changer de saisie en mode :";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vbAvancer1
            // 
            this.vbAvancer1.Appearance = System.Windows.Forms.Appearance.Button;
            this.vbAvancer1.Avance = this.vPAvance;
            this.vbAvancer1.BackColor = System.Drawing.Color.Transparent;
            this.vbAvancer1.ControlReTaille = this;
            this.vbAvancer1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vbAvancer1.ImageFromIconPack = null;
            this.vbAvancer1.ImageIndex = 1;
            this.vbAvancer1.Location = new System.Drawing.Point(214, 6);
            this.vbAvancer1.Name = "vbAvancer1";
            this.vbAvancer1.Normal = this.vPNormal;
            this.vbAvancer1.Size = new System.Drawing.Size(94, 22);
            this.vbAvancer1.TabIndex = 1;
            this.vbAvancer1.Text = "Ava&ncé";
            this.vbAvancer1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vToolTip.SetToolTip(this.vbAvancer1, "Mode de saisie du fond de caisse");
            this.vbAvancer1.UseVisualStyleBackColor = true;
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(6, 111);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(252, 20);
            this.vLabel4.TabIndex = 7;
            this.vLabel4.Text = "&Libellé de la journée de ventes";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 84);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(100, 20);
            this.vLabel3.TabIndex = 5;
            this.vLabel3.Text = "N° &Caisse";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 58);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(100, 20);
            this.vLabel2.TabIndex = 3;
            this.vLabel2.Text = "&Magasin";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vCaisse
            // 
            this.vCaisse.BackColor = System.Drawing.SystemColors.Window;
            this.vCaisse.Champs = "caisse";
            this.vCaisse.FileSchema = this.TableSchema;
            this.vCaisse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCaisse.Location = new System.Drawing.Point(138, 84);
            this.vCaisse.Name = "vCaisse";
            this.vCaisse.Size = new System.Drawing.Size(172, 22);
            this.vCaisse.TabIndex = 6;
            this.vCaisse.DataChanged += new System.EventHandler(this.vCaisse_DataChanged);
            // 
            // vMag
            // 
            this.vMag.BackColor = System.Drawing.SystemColors.Control;
            this.vMag.BaseModifier = "";
            this.vMag.FormSize = new System.Drawing.Size(0, 0);
            this.vMag.IgnoreRef = "";
            this.vMag.Location = new System.Drawing.Point(138, 57);
            this.vMag.Name = "vMag";
            this.vMag.PreActiveRechereche = false;
            this.vMag.Size = new System.Drawing.Size(172, 21);
            this.vMag.TabIndex = 4;
            this.vMag.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.vMag.Titre = "";
            this.vMag.DataValidated += new System.EventHandler(this.vMag_DataValidated);
            // 
            // ModifVente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vGroupBox1);
            this.IdTable = "e.no_entvte";
            this.Name = "ModifVente";
            this.Size = new System.Drawing.Size(319, 395);
            this.SqlSelect = ((string)(resources.GetObject("$this.SqlSelect")));
            this.ContainerShown += new System.EventHandler(this.ModifVente_ContainerShown);
            this.vGroupBox1.ResumeLayout(false);
            this.vPNormal.ResumeLayout(false);
            this.vPAvance.ResumeLayout(false);
            this.vGroupAvancer.ResumeLayout(false);
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        
        /// <summary>
        /// Lists only the store last validated or saved. Stays empty until CheckData or SaveData
        /// copies vMag.Choix into it.
        /// </summary>
        public override string[] No_Magasins
        {
            get
            {
                return new string[] { _No_Magasin };
            }
        }

		/// <summary>
		/// The monetary input check and the format forced on the float column apply to every
		/// currency row of the advanced grid.
		/// </summary>
		public ModifVente()
		{
			// Richiamata per la finestra di progettazione windows form
            InitializeComponent();
            // Ajout Controle valeur Monetaire
            browse1.ControlSaisies.Add(new AvRControlMonetaire());
            // Runs while the grid list is built; that is where suggested floats are written into
            // the rows.
            browse1.AppelTraitement += new Listes.PAppelTraitement(browse1_AppelTraitement);

            // Give format fond caisse columnheader
            Browse.AutoFormat.ForceFormat(browseColumnHeader2, FormatHeaderType.MonnaieMag, new string[] { "m" });
		}
				
		/// <summary>
		/// Runs on the list-building worker thread, not the UI thread. That is why every write to
		/// vFond_Caisse goes through Invoke on the main window. It suggests each currency's float
		/// from the previous session of the same store and till, and does so only in creation, when
		/// one of the two float options is on.
		/// </summary>
		void browse1_AppelTraitement(Traitment Source, ProgressStats Stats, ref BListViewItem IndexDeSelection, BListViewItemCollection Items)
		{
            // Seulement en création de ventes
            if (!IsInCreation || !(ParamVente.OptionVente.GestionFondCaisse || ParamVente.OptionVente.IdentFondCaisse))
                return;
            
            // Local copies taken under lock give the rest of this method one consistent triple,
            // even if the user edits the fields meanwhile.
            string No_Magasin;
            DateTime Date;
            int Caisse;
            // On synchronise avec les valeurs du DataChanges
            lock (_DCalCul)
            {
                No_Magasin = _DCalCul.No_Magasin;
                Date = _DCalCul.Date;
                Caisse = _DCalCul.Caisse;
                // Activation du calcul préventif
                lock (_CF_Calcul)
                {
                    // Records the inputs of this run, so ForceCalcul will not rebuild again for
                    // the same store, day and till.
                    _CF_Calcul.No_Magasin = No_Magasin;
                    _CF_Calcul.Date = Date;
                    _CF_Calcul.Caisse = Caisse;
                }
            }
            // Sans magasin nous ne pouvons pas calculer
            if (No_Magasin == "")
                return;

            // The previous session is the one with the latest date strictly before the chosen
            // date, for the same store and till. The second column is the store's own currency,
            // which decides which total goes into the single-amount field.
            LienSGBDM.SQLReader readEntvte = new LienSGBDM.SQLReader(String.Format("SELECT e.no_entvte, m.no_monnaies FROM entvte AS e LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) WHERE e.no_magasin = '{0}' AND e.caisse = '{1}' AND e.date_vte IN (SELECT MAX(ee.date_vte) FROM entvte AS ee WHERE ee.no_magasin = '{0}' AND ee.caisse = '{1}' AND ee.date_vte < '{2}')", _EchappeSQL(No_Magasin), Caisse, StringSQL.FormatSQLDate(Date)));
            // The handler reads only the first row. It puts the session number in
            // ContextReturnData and the store currency in ContextData.
            readEntvte.DatasTraitment += new LienSGBDM.SQLReader.DataTraitmentEventHandler(readEntvte_DatasTraitment);
            readEntvte.Execute(Source);
            // The code reads the handler's result right after Execute.
            string dernier_noentvte = (string)readEntvte.ContextReturnData;
            // Aucune journée de vente précédente, on remet à zéro le fond de caisse
            if (dernier_noentvte == "")
            {
                // Without a previous session, the single-amount field is reset to 0 and the method
                // returns before the grid loop, so grid rows keep the values the list query
                // loaded.
                ObnoTor.WindowsManager.Manager.MainWindow.Invoke(new PModifFond(_ModifFond), new decimal(0));
                return;
            }
            // Store currency of the previous session, used below to pick the total for the
            // single-amount field.
            string to_modify = (string)readEntvte.ContextData;
            // The takings of the previous session come from three queries joined with UNION ALL.
            // The reader handler then adds rows that share a currency into one total per currency.
            string sqlDepots = String.Format("SELECT SUM(mr.rg), m.no_monnaies FROM modreg AS mr LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(l.no_entvte = e.no_entvte) LEFT JOIN magasin AS m ON(e.no_magasin = m.no_magasin) WHERE e.no_entvte = '{0}' AND r.flag & {2} = '{1}' GROUP BY m.no_monnaies", _EchappeSQL(dernier_noentvte), 2097152, 133693440);
            // Second part sums valeurdevise of payments that have one flag bit set and whose
            // masked flag equals one of two values. COALESCE groups the total under the store's
            // second currency, or under 0 when the store has none.
            string sqlBankRemise = String.Format("SELECT SUM(mr.valeurdevise), COALESCE(m.no_double_monnaie,0) FROM modreg AS mr LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(l.no_entvte = e.no_entvte) LEFT JOIN magasin AS m ON(e.no_magasin = m.no_magasin) WHERE e.no_entvte = '{0}' AND r.flag & {1} <> 0 AND (r.flag & {4} = '{2}' OR r.flag & {4} = '{3}') GROUP BY COALESCE(m.no_double_monnaie,0)", _EchappeSQL(dernier_noentvte), 256, 3145728, 2621440, 133693440);
            // Third part sums valeurdevise per payment currency and leaves out payments with no
            // currency.
            string sqlReglement = String.Format("SELECT SUM(mr.valeurdevise), r.no_monnaies FROM modreg AS mr LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) WHERE l.no_entvte = '{0}' AND r.no_monnaies IS NOT NULL GROUP BY r.no_monnaies", _EchappeSQL(dernier_noentvte));
            LienSGBDM.SQLReader readReglement = new LienSGBDM.SQLReader(String.Format("{0} UNION ALL {1} UNION ALL {2}", sqlDepots, sqlBankRemise, sqlReglement));
            readReglement.DatasTraitment += new LienSGBDM.SQLReader.DataTraitmentEventHandler(readReglement_DatasTraitment);
            readReglement.Execute(Source);
            Dictionary<string, decimal> Reglement = (Dictionary<string, decimal>)readReglement.ContextReturnData;
            
            // Selects the previous session the same way as readEntvte. Because of the LEFT JOIN it
            // returns one row per gestioncaisse record, or a single row with null columns when
            // there is none.
            LienSGBDM.SQLReader readGestFond = new LienSGBDM.SQLReader(String.Format("SELECT COALESCE(g.fondcaisse, 0), COALESCE(g.remiseespece, 0), g.no_monnaies FROM entvte AS e LEFT JOIN gestioncaisse AS g ON(e.no_entvte = g.no_entvte) WHERE e.no_magasin = '{0}' AND e.caisse = '{1}' AND e.date_vte IN (SELECT MAX(ee.date_vte) FROM entvte AS ee WHERE ee.no_magasin = '{0}' AND ee.caisse = '{1}' AND ee.date_vte < '{2}')", _EchappeSQL(No_Magasin), Caisse, StringSQL.FormatSQLDate(Date)));
            readGestFond.DatasTraitment += new LienSGBDM.SQLReader.DataTraitmentEventHandler(readFond_DatasTraitment);
            readGestFond.Execute(Source);
            // Combines takings with the previous float. Under GestionFondCaisse the suggestion is
            // takings + float - bank remittance, for example 500 + 100 - 400 = 200. Under
            // IdentFondCaisse the previous float is carried over unchanged and the takings are
            // ignored. A currency that only has a float still gets an entry, starting from 0.
            Dictionary<string, _FondRemise> Fond_Remise = (Dictionary<string, _FondRemise>)readGestFond.ContextReturnData;
            // Keys are currency numbers from the previous session's gestioncaisse rows. A currency
            // with takings but no float row keeps its takings total unchanged.
            foreach (string Key in Fond_Remise.Keys)
            {
                if (!Reglement.ContainsKey(Key))
                {
                    Reglement.Add(Key, 0);
                }
                _FondRemise fondRemise = Fond_Remise[Key];
                if (ParamVente.OptionVente.GestionFondCaisse)
                {
                    Reglement[Key] += (fondRemise.FondCaisse - fondRemise.RemiseBanque);
                }
                else if (ParamVente.OptionVente.IdentFondCaisse)
                {
                    Reglement[Key] = (fondRemise.FondCaisse);
                }
            }

            
            // Column 2 holds the currency number and column 1 the editable float. A negative
            // result, for example 100 - 150, is shown as 0 rather than as a negative float.
            foreach (BListViewItem Item in Items)
            {
                // A grid row whose currency got no total keeps the value the list query loaded.
                if (Reglement.ContainsKey(Item.data[2].Text))
                {
                    // Donnees[0] of column 1 is the editable amount that _GesFond later reads
                    // back.
                    Item.data[1].Donnees[0] = Reglement[Item.data[2].Text];
                    if(Convert.ToDecimal(Item.data[1].Donnees[0]) < 0)
                    {
                        Item.data[1].Donnees[0] = new decimal(0);
                    }
                }
            }

            // Only the store's own currency feeds the single-amount field. If it has no entry,
            // that field keeps its current value.
            if (Reglement.ContainsKey(to_modify))
            {
                // The decimal goes as the single argument of _ModifFond, which sets the field on
                // the main window's thread.
                ObnoTor.WindowsManager.Manager.MainWindow.Invoke(new PModifFond(_ModifFond), new object[] { Reglement[to_modify] });
            }
		}

        protected override string GetSQLTableName()
        {
            return "entvte";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'une journée de ventes");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise à jour d'une journée de ventes");
        }
        
        /// <summary>
        /// Creation defaults to today and to the store and till of the current token. The float
        /// lock buttons are switched to another right/question pair than the one the designer set.
        /// </summary>
        protected override void OnOpeningCreation()
        {
            // Base setup runs first, so the defaults below are not overwritten by it.
            base.OnOpeningCreation();
            // DateTime.Now carries a time of day, but ForceCalcul compares only the date part.
            vDate.Date = DateTime.Now;
            vMag.Choix = LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin;
            vCaisse.ValueInt = LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse;
            vbVerrouFCA.Question = (JaldaNex.CSTRights)305;
            vbVerrouFCN.Question = (JaldaNex.CSTRights)305;
            vbVerrouFCA.Droit = (JaldaNex.CSTRights)304;
            vbVerrouFCN.Droit = (JaldaNex.CSTRights)304;

            // A user who already holds both the question and the right gets the float locks opened
            // and frozen, so no confirmation is asked.
            if (LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(vbVerrouFCN.Question, vbVerrouFCN.Droit))
            {
                vbVerrouFCN.Verification = false;
                vbVerrouFCA.Verification = false;
                vbVerrouFCN.Checked = true;
                vbVerrouFCA.Checked = true;
                vbVerrouFCN.Enabled = false;
                vbVerrouFCA.Enabled = false;
            }

            // The date lock is opened and disabled in creation whatever the user's rights, so the
            // date stays editable unless the cashier profile below disables it.
            vbVerrouDate.Verification = false;
            vbVerrouDate.Checked = true;
            vbVerrouDate.Enabled = false;
            // A cashier token cannot choose date, store or till; the session is always the one of
            // the current station.
            if (LienSGBDM.SGBDM.Replicateur.CurrentUser.ProfilToken == JaldaNex.TokenKind.Caisse)
            {
                vDate.Enabled = false;
                vMag.Enabled = false;
                vCaisse.Enabled = false;
            }
            
            // Tells ModifVente_FormClosed to use this form's values instead of the list's selected
            // row.
            _Create = true;
        }
        
        /// <summary>
        /// SqlData follows the column order of SqlSelect: 1 date, 2 store, 3 till, 4 label, 5
        /// float, 6 gestioncaisse number, 7 currency name, 8 currency number, 9 closure flag, 10
        /// end-of-day flag.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            // Base handling runs first, then the fields are filled from the same array.
            base.ReceiptSQLData(SqlData);
            // A null or empty date leaves vDate as it was.
            if (SqlData[1] != null && String.Compare(SqlData[1], "") != 0)
            {
                vDate.Date = StringSQL.FromSQLDateTime(SqlData[1]);
            }
            // Taken after the date is set, so it matches what is shown even when no date was read.
            _OldDate = vDate.Date;
            vMag.Choix = SqlData[2];
            // Convert.ToInt32 turns a null string into 0.
            vCaisse.ValueInt = Convert.ToInt32(SqlData[3]);
            vLibelle.Text = SqlData[4];
            // A float that cannot be converted, for example a null value when no gestioncaisse row
            // exists, is read as 0. _OldFondCaisse keeps the loaded value so an unchanged float is
            // not rewritten or logged.
            try
            {
                vFond_Caisse.Value = Convert.ToDecimal(SqlData[5]);
            }
            catch
            {
                vFond_Caisse.Value = 0;
            }
            _OldFondCaisse = vFond_Caisse.Value;
            _No_GestionCaisse = SqlData[6];
            _Monnaies = SqlData[7];
            _No_Monnaies = SqlData[8];
            // Convert.ToBoolean expects text such as True or False; a null string reads as false.
            _Cloture = Convert.ToBoolean(SqlData[9]);
            _FinDeJournee = Convert.ToBoolean(SqlData[10]);
            // On an existing session, date, store, till and single float are read-only here.
            vDate.Enabled = false;
            vMag.Enabled = false;
            vCaisse.Enabled = false;
            vFond_Caisse.Enabled = false;
        }
    
        /// <summary>
        /// All checks run even after one fails, so every faulty field is marked at once. Valid
        /// ranges are a till from 0 to 9999 and a date after 1800 that the licence allows. A closed
        /// session, as judged by VerificationCloture, also blocks the save.
        /// </summary>
        protected override bool CheckData()
        {
            bool result = true;
            if (!vMag.CheckMustExist(true))
            {
                // The check marks the control and sets result to false instead of returning, so
                // later checks still run.
                new VCtrlHotSpot(vMag, 150994945);
                result = false;
            }
            // For example, 10000 fails and 0 passes.
            if (vCaisse.ValueInt < 0 || vCaisse.ValueInt > 9999)
            {
                new VCtrlHotSpot(vCaisse, 150994945);
                result = false;
            }
            // The cut-off day itself fails because of <=. The literal reads as the same day in
            // day-first and month-first cultures.
            if (vDate.Date <= Convert.ToDateTime("01/01/1800"))
            {
                new VCtrlHotSpot(vDate, 150994945);
                result = false;
            }
            
            if (LienSGBDM.SGBDM.Replicateur.CurrentLicence.IsDisallowed(vDate.Date))
            {
                new VCtrlHotSpot(vDate, 150995045);
                result = false;
            }
            // A true result from VerificationCloture means the session must not be saved.
            if (ListeVentes.VerificationCloture(_Cloture, _FinDeJournee, FindForm()))
            {
                result = false;
            }
            // Stored even when a check failed, so No_Magasins follows the chosen store.
            _No_Magasin = vMag.Choix;
            return result;
        }

        /// <summary>
        /// _GesFond must run first: it fills _FondCaisse, which both the instruction and the log
        /// loop read.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            _GesFond();
            // The float list goes into the same add instruction as the session fields.
            RepGestionBase.Replication.Instruction Inst = GestionBase.Add.EntVte(vDate.Date, vMag.Choix, vCaisse.ValueInt, vLibelle.Text, _FondCaisse);
            // The list is rebuilt under the lock that WritingData also takes before it prints.
            lock (_ListMsgLogin)
            {
                _ListMsgLogin.Clear();
                // In creation, only non-zero floats are logged. The message is cloned from the
                // lock button of the active entry mode so each currency gets its own message. The
                // messages are kept in _ListMsgLogin so WritingData can print them after the
                // write.
                foreach (ChampsFondCaisse Fond in _FondCaisse)
                {
                    if (Fond.FondCaisse != 0)
                    {
                        MsgLogin msg = null;
                        if (vbAvancer1.Checked)
                        {
                            // Cloning leaves the lock button's own message untouched, so each
                            // currency gets a separate object.
                            msg = (MsgLogin)vbVerrouFCA.MsgLogin.Clone();
                        }
                        else
                        {
                            msg = (MsgLogin)vbVerrouFCN.MsgLogin.Clone();
                        }
                        msg.Msg = new RepGestionBase.Utilitaire.MessageLog.MsgLogin.MsgFondCaisse(Fond.FondCaisse, 0, Fond.Monnaies);
                        msg.Nofication = true;
                        msg.Caisse = vCaisse.ValueInt;
                        msg.Date = vDate.Date;
                        // The store code is the first element of vMag.Donnees; this assumes a
                        // store is chosen, which CheckData required.
                        msg.CodeMagasin = Convert.ToInt32(((Object[])vMag.Donnees)[0]);

                        // The log entry is stamped with today's date and the current token's store
                        // and till, not the session's. The Datetime field is in UTC.
                        RepGestionBase.Replication.InstInsToLog InsMsg = new RepGestionBase.Replication.InstInsToLog(DateTime.Today, LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin, LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse, TypeLogApplicatif.Login, new RepGestionBase.Replication.Field("Datetime", RepCommon.StringSQL.FormatSQLDateTime(DateTime.UtcNow)), new RepGestionBase.Replication.Field("type", ((int)Typeligne.Information).ToString()), new RepGestionBase.Replication.Field("TypeMessage", ((int)TypeMessage.Login).ToString()), new RepGestionBase.Replication.Field("Message", (new MsgSerialliseur(msg)).ToXml()));
                        // The log entry travels inside the same instruction as the session write.
                        Inst.Instructions.Add(InsMsg);
                        _ListMsgLogin.Add(msg);
                    }
                }
            }
            return Inst;
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            _GesFond();
            // _GesFond refreshes _FondCaisse before it is passed to the update.
            RepGestionBase.Replication.Instruction Inst = GestionBase.Update.EntVte(reference, vDate.Date, vMag.Choix, vCaisse.ValueInt, vLibelle.Text, _FondCaisse);
            // A date change is logged with old and new dates through the date lock's own message.
            if (_OldDate != vDate.Date)
            {
                // The date lock's own message object is filled in place rather than cloned, since
                // at most one date change is logged per update.
                vbVerrouDate.MsgLogin.Msg = new RepGestionBase.Utilitaire.MessageLog.MsgLogin.MsgDateVte(vDate.Date, _OldDate);
                vbVerrouDate.MsgLogin.Nofication = true;
                vbVerrouDate.MsgLogin.Caisse = vCaisse.ValueInt;
                vbVerrouDate.MsgLogin.Date = vDate.Date;
                vbVerrouDate.MsgLogin.CodeMagasin = Convert.ToInt32(((Object[])vMag.Donnees)[0]);

                RepGestionBase.Replication.InstInsToLog InsMsg = new RepGestionBase.Replication.InstInsToLog(DateTime.Today, LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin, LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse, TypeLogApplicatif.Login, new RepGestionBase.Replication.Field("Datetime", RepCommon.StringSQL.FormatSQLDateTime(DateTime.UtcNow)), new RepGestionBase.Replication.Field("type", ((int)Typeligne.Information).ToString()), new RepGestionBase.Replication.Field("TypeMessage", ((int)TypeMessage.Login).ToString()), new RepGestionBase.Replication.Field("Message", (new MsgSerialliseur(vbVerrouDate.MsgLogin)).ToXml()));
                Inst.Instructions.Add(InsMsg);
            }
            lock (_ListMsgLogin)
            {
                _ListMsgLogin.Clear();
                // On update, only floats that already had a gestioncaisse row and whose amount
                // changed are logged. New currencies added here are written but produce no log or
                // print.
                foreach (ChampsFondCaisse Fond in _FondCaisse)
                {
                    // For example, a record loaded at 100 and saved at 150 is logged as 150 from
                    // 100, while a new currency entered at 50 is written without a log entry.
                    if (Fond.No_GestionCaisse != null && Fond.No_GestionCaisse != "" && Fond.OldFondCaisse != Fond.FondCaisse)
                    {
                        MsgLogin msg = null;
                        if (vbAvancer1.Checked)
                        {
                            msg = (MsgLogin)vbVerrouFCA.MsgLogin.Clone();
                        }
                        else
                        {
                            msg = (MsgLogin)vbVerrouFCN.MsgLogin.Clone();
                        }
                        msg.Msg = new RepGestionBase.Utilitaire.MessageLog.MsgLogin.MsgFondCaisse(Fond.FondCaisse, Fond.OldFondCaisse, Fond.Monnaies);
                        msg.Nofication = true;
                        msg.Caisse = vCaisse.ValueInt;
                        msg.Date = vDate.Date;
                        msg.CodeMagasin = Convert.ToInt32(((Object[])vMag.Donnees)[0]);

                        RepGestionBase.Replication.InstInsToLog InsMsg = new RepGestionBase.Replication.InstInsToLog(DateTime.Today, LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin, LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse, TypeLogApplicatif.Login, new RepGestionBase.Replication.Field("Datetime", RepCommon.StringSQL.FormatSQLDateTime(DateTime.UtcNow)), new RepGestionBase.Replication.Field("type", ((int)Typeligne.Information).ToString()), new RepGestionBase.Replication.Field("TypeMessage", ((int)TypeMessage.Login).ToString()), new RepGestionBase.Replication.Field("Message", (new MsgSerialliseur(msg)).ToXml()));
                        Inst.Instructions.Add(InsMsg);
                        _ListMsgLogin.Add(msg);
                    }
                }
            }
            return Inst;
        }
        
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // The quarantine argument is passed straight to the delete builder.
            return GestionBase.Delete.EntVte(reference, Quarantaine);
        }

        
        /// <summary>
        /// Previous float and bank remittance for one currency, keyed by currency number in
        /// readFond_DatasTraitment.
        /// </summary>
        private class _FondRemise
        {
            public decimal FondCaisse;
            public decimal RemiseBanque;
            public _FondRemise(decimal FondCaisse, decimal RemiseBanque)
            {
                this.FondCaisse = FondCaisse;
                this.RemiseBanque = RemiseBanque;
            }
        }
        
        /// <summary>
        /// The owner form is kept before closing, because the session screen opened on close is
        /// parented to it. In advanced mode, the grid must be filled once shown.
        /// </summary>
        private void ModifVente_ContainerShown(object sender, System.EventArgs e)
        {
            _Form = FindForm().Owner;
            FindForm().FormClosed += new FormClosedEventHandler(ModifVente_FormClosed);
            // In normal mode the grid is not loaded here; ForceCalcul loads it later in creation.
            if (vbAvancer1.Checked)
            {
                _LectureFondCaisses();
            }
        }

        /// <summary>
        /// Store, date and till triple. It is used both for the latest inputs and for the inputs of
        /// the last computation, and each instance also serves as its own lock object.
        /// </summary>
        private class _DonneeCalCul
        {
            public string No_Magasin = "";
            public DateTime Date = DateTime.MinValue;
            public int Caisse = 0;
            public _DonneeCalCul(){}
            public _DonneeCalCul(string No_Magasin, DateTime Date, int Caisse)
            {
                this.No_Magasin = No_Magasin;
                this.Date = Date;
                this.Caisse = Caisse;
            }
        }

        /// <summary>
        /// After a successful save (a reference exists), this opens the session screen once. When
        /// coming from an edit in the list, it takes the session values from the selected row. In a
        /// tree list, it walks forward from the selection to the first level-3 row. Otherwise it
        /// uses this form's own values. An exception is logged and prevents any further attempt.
        /// </summary>
        private void ModifVente_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After a logged failure the handler does nothing on later calls.
            if (_CloseAfterError)
                return;
            try
            {
                if (_Reference != null && (String)_Reference != "")
                {
                    // The session screen is created and run at most once per form.
                    if (_Journee == null)
                    { 
                        _Journee = new OVentes();
                        // The list row is used only for an edit with a valid selection. A creation
                        // always uses this form's own values.
                        if (_Browse != null && _Browse.SelectValide() && !_Create)
                        {
                            // A flat list reads the session values from the selection's custom
                            // data.
                            if (_Browse.TreeColumn == null)
                            {
                                _Journee.Run(Convert.ToString(_Reference), _Form, (DateTime)_Browse.GetCustomData(BrowseTagData.DateVte), Convert.ToInt32(_Browse.GetCustomData(BrowseTagData.Magasin)), Convert.ToString(_Browse.GetCustomData(BrowseTagData.No_Magasin)), Convert.ToInt32(_Browse.GetCustomData(BrowseTagData.Caisse)), _Browse);
                            }
                            else
                            {
                                BListViewItem Item = _Browse.Items[_Browse.Selected];
                                int index = _Browse.Selected;
                                // For example, with the selection on a level-1 row at index 4, the
                                // loop checks 5, 6 and so on until it finds a level-3 row. If it
                                // reaches the end without one, no session screen is opened.
                                while (Item.NiveauAbs != 3)
                                {
                                    index++;
                                    if (index >= _Browse.Items.Count)
                                        break;
                                    Item = _Browse.Items[index];
                                }
                                if (Item.NiveauAbs == 3)
                                {
                                    _Journee.Run(Convert.ToString(_Reference), _Form, (DateTime)_Browse.GetCustomData(Item, BrowseTagData.DateVte), Convert.ToInt32(_Browse.GetCustomData(Item, BrowseTagData.Magasin)), Convert.ToString(_Browse.GetCustomData(Item, BrowseTagData.No_Magasin)), Convert.ToInt32(_Browse.GetCustomData(Item, BrowseTagData.Caisse)), _Browse);
                                }
                            }
                        }
                        else
                        {
                            _Journee.Run(Convert.ToString(_Reference), _Form, vDate.Date, Convert.ToInt32(((Object[])vMag.Donnees)[0]), vMag.Choix, vCaisse.ValueInt, _Browse);
                        }
                    }
                }
                else if (_Browse == null && !_Close1 && !_Form.IsDisposed)
                {
                    _Close1 = true;
                }
            }
            catch (Exception ex)
            {
                // The error is logged rather than rethrown from the close event.
                RensarenLogs.logs.AddError(ex);
                _CloseAfterError = true;
            }
        }

        public override void SetBrowseContext(Object Data)
        {
            // A null context keeps the previous one. Any non-null object must be a Browse, or the
            // cast throws InvalidCastException.
            if (Data != null)
                _Browse = (Browse.Browse)Data;
        }

        /// <summary>
        /// Restricts the gestioncaisse join to this session, so each currency row shows only this
        /// session's float, or 0 through COALESCE. Without a reference, "0" is used as the session
        /// number.
        /// </summary>
        private void _LectureFondCaisses()
        {
            string Ref = "0";
            if ((String)_Reference != "")
            {
                Ref = (String)_Reference;
            }
            // Replaces the designer join, which had no session condition and would match
            // gestioncaisse rows of every session.
            browse1.SqlAddTable = String.Format("monnaies AS m LEFT JOIN gestioncaisse AS g ON(m.no_monnaies = g.no_monnaies AND g.no_entvte = '{0}')", _EchappeSQL(Ref));
            // Rebuilds the grid with the new join.
            browse1.GeneListe();
        }

        // Double les apostrophes d'une valeur insérée dans une chaîne SQL
        private static string _EchappeSQL(string Valeur)
        {
            // A null value passes through. Otherwise each quote is doubled, so a'b becomes a''b.
            if (Valeur == null)
                return null;
            return Valeur.Replace("'", "''");
        }
        
        /// <summary>
        /// Builds the list of floats to write. Normal mode sends one entry for the store currency
        /// when it changed or has no record yet. Advanced mode starts from every grid row, then
        /// drops unchanged existing records and new currencies left at 0.
        /// </summary>
        private void _GesFond()
        {
            // Cleared on each call so that a repeated save does not send entries twice.
            _FondCaisse.Clear();
            if (!vbAvancer1.Checked)
            {
                // For example, with a record loaded at 100 and 100 still typed, nothing is sent.
                // With no record, the amount is sent even at 0.
                if(vFond_Caisse.Value != _OldFondCaisse || _No_GestionCaisse == null || _No_GestionCaisse == "")
                {
                    ChampsFondCaisse Fond = new ChampsFondCaisse();
                    Fond.FondCaisse = vFond_Caisse.Value;
                    Fond.Monnaies = _Monnaies;
                    Fond.No_GestionCaisse = _No_GestionCaisse;
                    Fond.No_Monnaies = _No_Monnaies;
                    Fond.OldFondCaisse = _OldFondCaisse;
                    _FondCaisse.Add(Fond);
                }
            }
            else
            {
                _FondCaisse.AddRange(_SFondCaisse);
                ChampsFondCaisse No;
                foreach (BListViewItem Item in browse1.Items)
                {
                    // The row Tag holds the same instance that browse1_ApresConstructionListe put
                    // in _SFondCaisse. Updating it and removing it therefore acts on the entry
                    // copied into _FondCaisse.
                    No = (ChampsFondCaisse)Item.data[0].Tag;
                    // Reads the amount now in the grid cell, edited or suggested, into the shared
                    // entry.
                    No.FondCaisse = Convert.ToDecimal(Item.data[1].Donnees[0]);
                    if (No.No_GestionCaisse != null && No.No_GestionCaisse != "")
                    {
                        // For example, an existing record loaded at 80 and left at 80 is dropped,
                        // while one changed to 90 is kept with OldFondCaisse 80.
                        if (No.FondCaisse == No.OldFondCaisse)
                        {
                            _FondCaisse.Remove(No);
                        }
                    }
                    else
                    {
                        // A currency without a record is written only when its amount is not 0.
                        if (No.FondCaisse == 0)
                        {
                            _FondCaisse.Remove(No);

                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Snapshots each grid row as it was loaded. OldFondCaisse equals the loaded amount, so
        /// _GesFond can tell which rows were edited. Column 4 is the gestioncaisse number, empty
        /// when there is no record.
        /// </summary>
        private void browse1_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Cleared on every rebuild so the snapshot matches the current rows.
            _SFondCaisse.Clear();
            ChampsFondCaisse Fond;
            foreach (BListViewItem Item in browse1.Items)
            {
                Fond = new ChampsFondCaisse();
                Fond.FondCaisse = Convert.ToDecimal(Item.data[1].Donnees[0]);
                Fond.Monnaies = Item.data[0].Text;
                // Column 4 comes from the g.no_gestioncaisse column added through SqlAddColSelect.
                Fond.No_GestionCaisse = Item.data[4].Text;
                Fond.No_Monnaies = Item.data[2].Text;
                Fond.OldFondCaisse = Convert.ToDecimal(Item.data[1].Donnees[0]);
                // The tag links the row to its snapshot, so _GesFond can find the entry from the
                // row.
                Item.data[0].Tag = Fond;
                _SFondCaisse.Add(Fond);
            }
        }
        
        /// <summary>
        /// Keeps No_Magasins on the store being saved.
        /// </summary>
        public override void SaveData()
        {
            _No_Magasin = vMag.Choix;
            base.SaveData();
        }

        // Prétraitment du record
        protected override void ThreadLecture_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // In creation, the store's currency is needed for the single-amount entry. _No_Magasin
            // must already be set before this read.
            if (IsInCreation)
            {
                // Reads the name and number of the store's currency for a creation in normal mode.
                LienSGBDM.SQLReader reader = new LienSGBDM.SQLReader(String.Format("SELECT mo.nom, mo.no_monnaies FROM magasin AS m LEFT JOIN monnaies AS mo ON(mo.no_monnaies = m.no_monnaies) WHERE m.no_magasin = '{0}'", _EchappeSQL(_No_Magasin)));
                // This read uses DatasReady and handles one row, unlike the other readers, which
                // use DatasTraitment.
                reader.DatasReady += new LienSGBDM.SQLReader.DataReadyEventHandler(reader_DatasReady);
                reader.Execute(Source);
            }
        }

        void reader_DatasReady(LienSGBDM.SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // A store without a readable row is an error rather than a float with no currency.
            if(!SqlDataResult.DataReader.Read())
                throw new UEG_Exception(16777279);
            Reader.CancelCheck();
            // Column 0 is the currency name and column 1 its number, matching the SELECT order.
            _Monnaies = SqlDataResult.DataReader.GetString(0);
            _No_Monnaies = SqlDataResult.DataReader.GetString(1);
        }

        /// <summary>
        /// Signature matches _ModifFond, so the worker thread can marshal a float value to the UI
        /// thread.
        /// </summary>
        private delegate void PModifFond(decimal NewFond);
        private void _ModifFond(decimal NewFond)
        {
            // Runs on the UI thread; the worker always reaches it through Invoke.
            vFond_Caisse.Value = NewFond;
        }

        /// <summary>
        /// Each currency may appear only once for the previous session; a duplicate aborts the
        /// suggestion with the query attached. Rows with no currency, meaning a session without
        /// gestioncaisse rows, are skipped.
        /// </summary>
        void readFond_DatasTraitment(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // The dictionary is attached before reading, so a query with no rows still returns an
            // empty dictionary.
            Dictionary<string, _FondRemise> FondRemise = new Dictionary<string, _FondRemise>();
            Reader.ContextReturnData = FondRemise;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                if (!SqlDataResult.DataReader.IsDBNull(2))
                {
                    string No_Monnaies = SqlDataResult.DataReader.GetString(2);
                    if (FondRemise.ContainsKey(No_Monnaies))
                    {
                        throw new UEG_Exception(16777280, SqlDataResult.Query);
                    }
                    // Column 0 is the float and column 1 the cash remittance, both forced to a
                    // value by COALESCE.
                    FondRemise.Add(No_Monnaies, new _FondRemise(SqlDataResult.DataReader.GetDecimal(0), SqlDataResult.DataReader.GetDecimal(1)));
                }
            }
        }

        void readReglement_DatasTraitment(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Attached before reading, so no rows gives an empty dictionary rather than null.
            Dictionary<string, decimal> Reglement = new Dictionary<string, decimal>();
            Reader.ContextReturnData = Reglement;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                string No_Monnaies = SqlDataResult.DataReader.GetString(1);
                if (Reglement.ContainsKey(No_Monnaies))
                {
                    // For example, rows of 300 and 50 for currency "1" from two parts of the UNION
                    // give 350 under "1".
                    Reglement[No_Monnaies] += SqlDataResult.DataReader.GetDecimal(0);
                }
                else
                {
                    Reglement.Add(No_Monnaies, SqlDataResult.DataReader.GetDecimal(0));
                }
            }
        }

        /// <summary>
        /// Returns an empty string when there is no previous session, so the caller can test for
        /// that value.
        /// </summary>
        void readEntvte_DatasTraitment(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Only the first row is used; any further rows are ignored.
            if (!SqlDataResult.DataReader.Read())
            {
                Reader.ContextReturnData = "";
                return;
            }
            Reader.CancelCheck();
            Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
            // ContextData is set only when a row exists; the caller returns before reading it
            // otherwise.
            Reader.ContextData = SqlDataResult.DataReader.GetString(1);
        }

        /// <summary>
        /// Records the inputs on the UI thread just before the grid rebuild, for
        /// browse1_AppelTraitement to read from its worker thread.
        /// </summary>
        private void browse1_EventAvantGesliste(object sender, EventArgs e)
        {
            lock (_DCalCul)
            {
                _DCalCul.No_Magasin = vMag.Choix;
                _DCalCul.Date = vDate.Date;
                _DCalCul.Caisse = vCaisse.ValueInt;
            }
        }

        private void vCaisse_DataChanged(object sender, EventArgs e)
        {
            // Date and till changes use DataChanged; the store uses DataValidated instead.
            ForceCalcul();
        }

        private void vDate_DataChanged(object sender, EventArgs e)
        {
            ForceCalcul();
        }

        /// <summary>
        /// Rebuilds the grid, and with it the suggestion, only in creation and when store, day or
        /// till differ from the last computation. Only the date part is compared, so a time change
        /// alone does nothing.
        /// </summary>
        private void ForceCalcul()
        {
            // Same guard as browse1_AppelTraitement, so no rebuild happens on update or when both
            // float options are off.
            if (!IsInCreation || !(ParamVente.OptionVente.GestionFondCaisse || ParamVente.OptionVente.IdentFondCaisse))
                return;

            lock (_DCalCul)
            {
                _DCalCul.No_Magasin = vMag.Choix;
                _DCalCul.Date = vDate.Date;
                _DCalCul.Caisse = vCaisse.ValueInt;
            }
            lock (_DCalCul)
            lock (_CF_Calcul)
            {
                // For example, the same store and till at 9:00 and then 15:00 on the same day
                // return here without a rebuild.
                if(_CF_Calcul.Caisse == _DCalCul.Caisse && _CF_Calcul.Date.Date == _DCalCul.Date.Date && _CF_Calcul.No_Magasin == _DCalCul.No_Magasin)
                    return;
            }
            // With no store there is nothing to compute. _CF_Calcul keeps its last values.
            if (_DCalCul.No_Magasin == "")
                return;
            _LectureFondCaisses();
        }

        private void vMag_DataValidated(object sender, EventArgs e)
        {
            // The store reacts once its choice is validated, not on every keystroke.
            ForceCalcul();
        }

        /// <summary>
        /// Prints one float slip per logged float change once the data is written. _ListMsgLogin
        /// only ever holds float messages, never the date message.
        /// </summary>
        protected override void WritingData(Traitment WritingTraitment, object Data)
        {
            // The base write runs first, so slips are printed only after it returns.
            base.WritingData(WritingTraitment, Data);
            lock (_ListMsgLogin)
            {
                foreach (MsgLogin msg in _ListMsgLogin)
                {
                    // A fresh option object per message carries that message's till, store code
                    // and date to the printer.
                    OptionVente OptionVente = new OptionVente();
                    OptionVente.Caisse = msg.Caisse;
                    OptionVente.Code_Magasin = msg.CodeMagasin;
                    OptionVente.Date_Vte = msg.Date;
                    RepGestionBase.Utilitaire.MessageLog.MsgLogin.MsgFondCaisse msgFond = (RepGestionBase.Utilitaire.MessageLog.MsgLogin.MsgFondCaisse)msg.Msg;
                    // Each slip shows the new and old amounts and the currency from the logged
                    // message; in creation the old amount is 0.
                    ParamIDirect.OptionIDirect.PortBand.PrintFondCaisse(msgFond.NewFondCaisse, msgFond.OldFondCaisse, msgFond.Monnaies, OptionVente, WritingTraitment);
                }
            }
        }
	}
}
