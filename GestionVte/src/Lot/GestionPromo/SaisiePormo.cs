/*
 * Edits one promotion group, with its name, discount percentage and flags, and the list of its
 * units, each with a quantity and a saved filter. LoadPromoGroup reads the group in the
 * background, and its completion hands the result to the PromoGroup setter, which fills the
 * controls and the unit list. Selecting a unit loads its quantity and filter into the right panel.
 * Before the selection moves, _Sauve copies those controls back into the row being left. The _Load
 * counter is shared by these handlers so that loading a row does not trigger the
 * advanced-selection handler. CheckData marks missing fields, and InstructionWrite builds the
 * write instructions from a clone of the group.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using ObnoTor.VirtualForms;
using DesignProgress;
using Filters.Extractor;
using GestionVte.Lot.GestionPromo.ClassWrites;
using LienSGBDM;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;

namespace GestionVte.Lot.GestionPromo
{
    /// <summary>
    /// Hosts the group fields in the left panel of the split container and the selected unit's
    /// quantity and filter in the right panel.
    /// </summary>
    public class SaisiePormo : VUserControl
    {
        #region Composants

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Binds vNom to the "libelle" column of the "promogroup" table; filePromoUnite binds vQte
        /// to "qte" of "promounite" in the same way.
        /// </summary>
        private LienSGBDM.UIs.FileSchema filePromoGroup;
        private LienSGBDM.UIs.SchemaTextBox vNom;
        private VTooltip vTooltip1;
        private VLabel vLabel1;
        private VSplitContainer vSplitContainer1;
        private VLabel vLabel2;
        private VLabel vLabel3;
        private LienSGBDM.UIs.SchemaNumericUpDown vQte;
        private LienSGBDM.UIs.FileSchema filePromoUnite;
        private ExtractionWindow.FiltersControl filtersControl1;
        private VCheckBox vSelectAvancer;
        private BrowsePromoUnite browsePromoUnite1;
        private VCheckBox vCheckSolde;
        private VCheckBox vCheckRFS;
        private Listes.BColumnHeader bColumnHeader1;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private VButtonTemplate vAjout;
        private VButtonTemplate vSuppimer;
        private VNumericUpDown vPourcentage;
        private VCheckBox vIsNonLimite;

        #endregion

        #region Variables

        /// <summary>
        /// Built only in the constructor, which readonly allows, and then passed to FilterQuery
        /// each time advanced mode is entered.
        /// </summary>
        private readonly string _QueryArticle = "";
        private readonly string _QueryRFS = "";
        /// <summary>
        /// Backing field of PromoGroup. InstructionWrite edits a clone of it, so it keeps the
        /// values last given to the setter.
        /// </summary>
        private TPromoGroup _PromoGroup;
        /// <summary>
        /// This counts nested loads of a row. It suppresses the advanced-selection handler while it
        /// is above zero.
        /// </summary>
        private int _Load = 0;
        /// <summary>
        /// Only the hotspot placed on the unit list is kept here, so CheckData and Annulation can
        /// close it later. The hotspots on other fields are not kept.
        /// </summary>
        private VCtrlHotSpot _VCtrlHotSpot;

        #endregion

        #region Constructeur

        /// <summary>
        /// Initialisation du composant
        /// </summary>
        public SaisiePormo()
        {
            // Must run first, because the lines below use controls that it creates.
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, false);
            // Goes through the setter, so the screen starts with one blank unit row and "Ventes
            // sous-famille" checked.
            this.PromoGroup = new TPromoGroup();

            frontEndFilterComponent1.ActifDynamique = false;
            frontEndFilterComponent1.ActiveHaving = false;

            // The article query lists model criteria, and the subfamily query below lists
            // subfamilies. These are the two sources the filter switches between.
            StringBuilder Builder = new StringBuilder();
            Builder.Append("SELECT ");
            Builder.Append("no_critmod ");
            Builder.Append("FROM critmod AS c ");
            Builder.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
            _QueryArticle = Builder.ToString();

            StringBuilder Builder1 = new StringBuilder();
            Builder1.Append("SELECT ");
            Builder1.Append("no_sous_famille ");
            Builder1.Append("FROM sous_famille AS sf ");

            _QueryRFS = Builder1.ToString();

            // With this minimum, a unit quantity entered here is never below 1.
            vQte.Minimum = 1;
        }

        /// <summary>
        /// Disposes the designer container, which owns the two FileSchema objects, the browse list
        /// and the filter component created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing the controls, it wires the browse list's
        /// before-selection, selection, creation and deletion events and the two checkbox handlers
        /// defined below.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            filePromoGroup = new LienSGBDM.UIs.FileSchema(components);
            vNom = new LienSGBDM.UIs.SchemaTextBox();
            vLabel1 = new VLabel();
            vTooltip1 = new VTooltip();
            vSplitContainer1 = new VSplitContainer();
            vPourcentage = new VNumericUpDown();
            vSuppimer = new VButtonTemplate();
            vAjout = new VButtonTemplate();
            browsePromoUnite1 = new BrowsePromoUnite(components);
            bColumnHeader1 = new Listes.BColumnHeader();
            vCheckSolde = new VCheckBox();
            vCheckRFS = new VCheckBox();
            vLabel2 = new VLabel();
            vIsNonLimite = new VCheckBox();
            vSelectAvancer = new VCheckBox();
            filtersControl1 = new ExtractionWindow.FiltersControl();
            frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(components);
            vLabel3 = new VLabel();
            vQte = new LienSGBDM.UIs.SchemaNumericUpDown();
            filePromoUnite = new LienSGBDM.UIs.FileSchema(components);
            vSplitContainer1.Panel1.SuspendLayout();
            vSplitContainer1.Panel2.SuspendLayout();
            vSplitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // filePromoGroup
            // 
            filePromoGroup.Table = "promogroup";
            // 
            // vNom
            // 
            vNom.Champs = "libelle";
            vNom.FileSchema = filePromoGroup;
            vNom.ForceColor = false;
            vNom.Location = new System.Drawing.Point(78, 5);
            vNom.Name = "vNom";
            vNom.Size = new System.Drawing.Size(190, 20);
            vNom.TabIndex = 0;
            vTooltip1.SetToolTip(vNom, "Nom de la promotion");
            // 
            // vLabel1
            // 
            vLabel1.AutoSize = true;
            vLabel1.BackColor = System.Drawing.Color.Transparent;
            vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel1.Location = new System.Drawing.Point(3, 8);
            vLabel1.Name = "vLabel1";
            vLabel1.Size = new System.Drawing.Size(29, 13);
            vLabel1.TabIndex = 1;
            vLabel1.Text = "Nom";
            vTooltip1.SetToolTip(vLabel1, "");
            // 
            // vTooltip1
            // 
            vTooltip1.AutoPopDelay = 5000;
            vTooltip1.ToolTipTitle = "";
            // 
            // vSplitContainer1
            // 
            vSplitContainer1.Dock = DockStyle.Fill;
            vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            vSplitContainer1.Panel1.Controls.Add(vPourcentage);
            vSplitContainer1.Panel1.Controls.Add(vSuppimer);
            vSplitContainer1.Panel1.Controls.Add(vAjout);
            vSplitContainer1.Panel1.Controls.Add(browsePromoUnite1);
            vSplitContainer1.Panel1.Controls.Add(vCheckSolde);
            vSplitContainer1.Panel1.Controls.Add(vCheckRFS);
            vSplitContainer1.Panel1.Controls.Add(vLabel2);
            vSplitContainer1.Panel1.Controls.Add(vNom);
            vSplitContainer1.Panel1.Controls.Add(vLabel1);
            vTooltip1.SetToolTip(vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            vSplitContainer1.Panel2.Controls.Add(vIsNonLimite);
            vSplitContainer1.Panel2.Controls.Add(vSelectAvancer);
            vSplitContainer1.Panel2.Controls.Add(filtersControl1);
            vSplitContainer1.Panel2.Controls.Add(vLabel3);
            vSplitContainer1.Panel2.Controls.Add(vQte);
            vTooltip1.SetToolTip(vSplitContainer1.Panel2, "");
            vSplitContainer1.Size = new System.Drawing.Size(815, 304);
            vSplitContainer1.SplitterDistance = 271;
            vSplitContainer1.TabIndex = 2;
            vSplitContainer1.TabStop = false;
            vTooltip1.SetToolTip(vSplitContainer1, "");
            // 
            // vPourcentage
            // 
            vPourcentage.BackColor = System.Drawing.SystemColors.Window;
            vPourcentage.DecimalPlaces = 2;
            vPourcentage.ForeColor = System.Drawing.SystemColors.WindowText;
            vPourcentage.Location = new System.Drawing.Point(78, 31);
            vPourcentage.Name = "vPourcentage";
            vPourcentage.Size = new System.Drawing.Size(96, 21);
            vPourcentage.TabIndex = 12;
            vTooltip1.SetToolTip(vPourcentage, "");
            // 
            // vSuppimer
            // 
            vSuppimer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            vSuppimer.ButtonTemplate = VButtonTemplateType.Delete;
            vSuppimer.IconSize = 32;
            vSuppimer.Image = null;
            vSuppimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vSuppimer.ImageFromIconPack = "Supprimer";
            vSuppimer.Location = new System.Drawing.Point(81, 281);
            vSuppimer.MultiLineLabel = true;
            vSuppimer.Name = "vSuppimer";
            vSuppimer.Size = new System.Drawing.Size(83, 23);
            vSuppimer.TabIndex = 11;
            vSuppimer.Text = "&Supprimer";
            vTooltip1.SetToolTip(vSuppimer, "Supprime l'enregistrement actuellement sélectionné");
            vSuppimer.UseVisualStyleBackColor = true;
            // 
            // vAjout
            // 
            vAjout.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            vAjout.ButtonTemplate = VButtonTemplateType.Create;
            vAjout.IconSize = 32;
            vAjout.Image = null;
            vAjout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vAjout.ImageFromIconPack = "Creer";
            vAjout.Location = new System.Drawing.Point(0, 281);
            vAjout.MultiLineLabel = true;
            vAjout.Name = "vAjout";
            vAjout.Size = new System.Drawing.Size(75, 23);
            vAjout.TabIndex = 3;
            vAjout.Text = "&Créer";
            vTooltip1.SetToolTip(vAjout, "Crée un nouvel enregistrement");
            vAjout.UseVisualStyleBackColor = true;
            // 
            // browsePromoUnite1
            // 
            browsePromoUnite1.ActiveColleEntete = true;
            browsePromoUnite1.AllowDrop = true;
            browsePromoUnite1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            browsePromoUnite1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            browsePromoUnite1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            browsePromoUnite1.BCreer = vAjout;
            browsePromoUnite1.BModifier = null;
            browsePromoUnite1.BSelect = null;
            browsePromoUnite1.BSupprimer = vSuppimer;
            browsePromoUnite1.ColorDisable = System.Drawing.SystemColors.GrayText;
            browsePromoUnite1.ColorFondTotal = System.Drawing.SystemColors.Window;
            browsePromoUnite1.ColorGrille = System.Drawing.Color.LightGray;
            browsePromoUnite1.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            browsePromoUnite1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            browsePromoUnite1.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            browsePromoUnite1.ColorTotal = System.Drawing.SystemColors.WindowText;
            browsePromoUnite1.Columns.AddRange(new Listes.BColumnHeader[] { bColumnHeader1 });
            browsePromoUnite1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            browsePromoUnite1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            browsePromoUnite1.Location = new System.Drawing.Point(0, 81);
            browsePromoUnite1.Name = "browsePromoUnite1";
            browsePromoUnite1.SelectNiveauTree = 0;
            browsePromoUnite1.Size = new System.Drawing.Size(272, 195);
            browsePromoUnite1.TabIndex = 10;
            browsePromoUnite1.TailleHeader = 20;
            browsePromoUnite1.Tailleligne = 18;
            browsePromoUnite1.TailleSupHeader = 20;
            browsePromoUnite1.Text = "browsePromoUnite1";
            vTooltip1.SetToolTip(browsePromoUnite1, "");
            browsePromoUnite1.TreeColumn = null;
            browsePromoUnite1.TypeFormSaisie = "";
            browsePromoUnite1.EvAvantSelectedIndexChanged += new EventHandler<System.ComponentModel.CancelEventArgs>(browsePromoUnite1_EvAvantSelectedIndexChanged);
            browsePromoUnite1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(browsePromoUnite1_SelectedIndexChanged);
            browsePromoUnite1.EventCreation += new Listes.EventData(browsePromoUnite1_EventCreation);
            browsePromoUnite1.EventSuppression += new Listes.EventData(browsePromoUnite1_EventSuppression);
            // 
            // bColumnHeader1
            // 
            bColumnHeader1.AutoTrie = false;
            bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader1.IconPackImg = null;
            bColumnHeader1.ListView = browsePromoUnite1;
            bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnHeader1.Text = "Composants";
            bColumnHeader1.Width = 267;
            // 
            // vCheckSolde
            // 
            vCheckSolde.AutoSize = true;
            vCheckSolde.BackColor = System.Drawing.Color.Transparent;
            vCheckSolde.ImageFromIconPack = null;
            vCheckSolde.Location = new System.Drawing.Point(150, 58);
            vCheckSolde.Name = "vCheckSolde";
            vCheckSolde.Size = new System.Drawing.Size(98, 17);
            vCheckSolde.TabIndex = 9;
            vCheckSolde.Text = "Ventes soldées";
            vTooltip1.SetToolTip(vCheckSolde, "Tenir compte des ventes soldées pour cette promotion");
            vCheckSolde.UseVisualStyleBackColor = true;
            // 
            // vCheckRFS
            // 
            vCheckRFS.AutoSize = true;
            vCheckRFS.BackColor = System.Drawing.Color.Transparent;
            vCheckRFS.ImageFromIconPack = null;
            vCheckRFS.Location = new System.Drawing.Point(6, 58);
            vCheckRFS.Name = "vCheckRFS";
            vCheckRFS.Size = new System.Drawing.Size(116, 17);
            vCheckRFS.TabIndex = 8;
            vCheckRFS.Text = "Ventes sous-famille";
            vTooltip1.SetToolTip(vCheckRFS, "Autoriser les ventes sous-familles pour cette promotion");
            vCheckRFS.UseVisualStyleBackColor = true;
            // 
            // vLabel2
            // 
            vLabel2.BackColor = System.Drawing.Color.Transparent;
            vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel2.Location = new System.Drawing.Point(3, 31);
            vLabel2.Name = "vLabel2";
            vLabel2.Size = new System.Drawing.Size(73, 21);
            vLabel2.TabIndex = 3;
            vLabel2.Text = "Pourcentage";
            vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vTooltip1.SetToolTip(vLabel2, "Pourcentage de remise");
            // 
            // vIsNonLimite
            // 
            vIsNonLimite.AutoSize = true;
            vIsNonLimite.BackColor = System.Drawing.Color.Transparent;
            vIsNonLimite.ImageFromIconPack = null;
            vIsNonLimite.Location = new System.Drawing.Point(308, 7);
            vIsNonLimite.Name = "vIsNonLimite";
            vIsNonLimite.Size = new System.Drawing.Size(111, 17);
            vIsNonLimite.TabIndex = 8;
            vIsNonLimite.Text = "Toutes  quantités ";
            vTooltip1.SetToolTip(vIsNonLimite, "Les autres  quantités  sont au même prix");
            vIsNonLimite.UseVisualStyleBackColor = true;
            vIsNonLimite.CheckedChanged += new EventHandler(vIsNonLimite_CheckedChanged);
            // 
            // vSelectAvancer
            // 
            vSelectAvancer.AutoSize = true;
            vSelectAvancer.BackColor = System.Drawing.Color.Transparent;
            vSelectAvancer.ImageFromIconPack = null;
            vSelectAvancer.Location = new System.Drawing.Point(187, 7);
            vSelectAvancer.Name = "vSelectAvancer";
            vSelectAvancer.Size = new System.Drawing.Size(115, 17);
            vSelectAvancer.TabIndex = 7;
            vSelectAvancer.Text = "Sélection avancée";
            vTooltip1.SetToolTip(vSelectAvancer, "Permer de sélection les promotion au niveau des modèles");
            vSelectAvancer.UseVisualStyleBackColor = true;
            vSelectAvancer.CheckedChanged += new EventHandler(vSelectAvancer_CheckedChanged);
            // 
            // filtersControl1
            // 
            filtersControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            filtersControl1.ExtractComponent = frontEndFilterComponent1;
            filtersControl1.Location = new System.Drawing.Point(3, 31);
            filtersControl1.MinimumSize = new System.Drawing.Size(507, 205);
            filtersControl1.Name = "filtersControl1";
            filtersControl1.QuarantaineDisabled = true;
            filtersControl1.Size = new System.Drawing.Size(537, 273);
            filtersControl1.TabIndex = 6;
            vTooltip1.SetToolTip(filtersControl1, "");
            // 
            // frontEndFilterComponent1
            // 
            frontEndFilterComponent1.IncludeQuarantineDatas = global::Filters.Extractor.Filters.QuarantineState.No;
            frontEndFilterComponent1.Name_OwnedFilter = "";
            frontEndFilterComponent1.No_OwnedFilter = "";
            frontEndFilterComponent1.XMLFilter = "";
            // 
            // vLabel3
            // 
            vLabel3.BackColor = System.Drawing.Color.Transparent;
            vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel3.Location = new System.Drawing.Point(3, 4);
            vLabel3.Name = "vLabel3";
            vLabel3.Size = new System.Drawing.Size(73, 21);
            vLabel3.TabIndex = 5;
            vLabel3.Text = "Quantité";
            vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vTooltip1.SetToolTip(vLabel3, "Quantité");
            // 
            // vQte
            // 
            vQte.BackColor = System.Drawing.SystemColors.Window;
            vQte.Champs = "qte";
            vQte.FileSchema = filePromoUnite;
            vQte.ForeColor = System.Drawing.SystemColors.WindowText;
            vQte.Location = new System.Drawing.Point(82, 4);
            vQte.Name = "vQte";
            vQte.Size = new System.Drawing.Size(58, 21);
            vQte.TabIndex = 4;
            vTooltip1.SetToolTip(vQte, "");
            // 
            // filePromoUnite
            // 
            filePromoUnite.Table = "promounite";
            // 
            // SaisiePormo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(vSplitContainer1);
            Name = "SaisiePormo";
            Size = new System.Drawing.Size(815, 304);
            vTooltip1.SetToolTip(this, "");
            vSplitContainer1.Panel1.ResumeLayout(false);
            vSplitContainer1.Panel1.PerformLayout();
            vSplitContainer1.Panel2.ResumeLayout(false);
            vSplitContainer1.Panel2.PerformLayout();
            vSplitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Propriétés

        public TPromoGroup PromoGroup
        {
            set
            {
                _PromoGroup = value;

                // From here on, the browse list is what is edited. InstructionWrite passes it back
                // to the group through Implementation.
                browsePromoUnite1.Liste = _PromoGroup.PromoUnites.ToList();
                // A group with no units still gets one blank row, so the list always has something
                // to select. Such a new group also defaults to allowing subfamily sales.
                if (_PromoGroup.PromoUnites.Count == 0)
                {
                    browsePromoUnite1.Liste.Add(new TPromoUnite());
                    _PromoGroup.VteRFS = true;
                }
                // Redraws the list after its contents change. The creation and deletion handlers
                // call it for the same reason.
                browsePromoUnite1.GeneListeNonThread();

                vCheckRFS.Checked = _PromoGroup.VteRFS;
                vCheckSolde.Checked = _PromoGroup.Solde;
                vIsNonLimite.Checked = _PromoGroup.IsNonLimite;

                vNom.Text = _PromoGroup.Libelle;
                // The group stores the discount as a fraction and the field shows it as a
                // percentage. For example, 0.15 is shown as 15.
                vPourcentage.Value = _PromoGroup.Pourcentage * 100;
            }
            // Returns the group as it was set. Edits made in the controls reach only the clone
            // built in InstructionWrite, never this object.
            get { return _PromoGroup; }
        }

        #endregion


        #region Loading / Initialisation

        /// <summary>
        /// Composant load tout les champs
        /// </summary>
        /// <param name="No_PromoGroup">Identifiant du groupe de promotion à charger</param>
        public void LoadPromoGroup(string No_PromoGroup)
        {
            // Both handlers are attached before BeginExecute, so the completion is never missed.
            Traitment traitment = new Traitment();
            traitment.TraitmentProc += new Traitment.TraitmentEventHandler(TraitementLoad_TraitmentProc);
            traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(TraitementLoad_TraitmentComplete);
            // The load runs in the background. The group is read with the identifier passed as the
            // only context value.
            traitment.BeginExecute(this.FindForm(), new object[] { No_PromoGroup });
        }

        /// <summary>
        /// Runs when the background read ends. ExceptionHandled is not changed here.
        /// </summary>
        void TraitementLoad_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On error, the setter is not called, and the screen keeps the group it already
            // showed.
            if (Error == null)
            {
                this.PromoGroup = (TPromoGroup)Source.ContextReturnData;
            }
        }

        /// <summary>
        /// Runs in the background. It passes the group identifier on to the reader and copies the
        /// reader's result back, so that the completion handler finds it in ContextReturnData.
        /// </summary>
        void TraitementLoad_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader ReadLoad = new SQLDirectReader(SGBDM.ListeConnexions);
            ReadLoad.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readLoad_RawTraitement);
            ReadLoad.Execute(Source, new object[] { ((object[])Source.ContextDatas)[0] });
            Source.ContextReturnData = ReadLoad.ContextReturnData;
        }

        /// <summary>
        /// Builds the group from the identifier and the rows read, and stores it where
        /// TraitementLoad_TraitmentProc collects it.
        /// </summary>
        void readLoad_RawTraitement(SQLDirectReader Reader)
        {
            Reader.ContextReturnData = TPromoGroup.CreatePromoGroup((string)((object[])Reader.ContextDatas)[0], Reader);
        }

        #endregion

        #region Evenement

        void browsePromoUnite1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browsePromoUnite1.SelectValide())
            {
                // While _Load is above zero, vSelectAvancer_CheckedChanged does nothing. The
                // try/finally makes sure the counter returns to zero even if loading the row
                // throws.
                _Load++;
                try
                {
                    TPromoUnite Ligne = (TPromoUnite)browsePromoUnite1.ChampDeReference;

                    vQte.Value = (decimal)Ligne.Qte;
                    // The filter is reset to the article query with no include restriction before
                    // the saved XML is applied. This matches the setup used by advanced mode in
                    // vSelectAvancer_CheckedChanged.
                    frontEndFilterComponent1.IncludeId.Clear();
                    frontEndFilterComponent1.FilterQuery(_QueryArticle);

                    if (Ligne.FiltreXML != null)
                    {
                        frontEndFilterComponent1.XMLFilter = Ligne.FiltreXML;
                    }
                    else
                    {
                        frontEndFilterComponent1.XMLFilter = "";
                    }

                    // The right panel can be edited only while a valid row is selected. The else
                    // branch below disables it again.
                    vSplitContainer1.Panel2.Enabled = true;

                    // Advanced mode is switched on only when the saved filter uses a category
                    // other than "RFS". A row holding no filter, or only a subfamily filter, opens
                    // in the simple mode.
                    bool Presence = false;
                    foreach (ExtractCategory cat in frontEndFilterComponent1.GetPossiblesCategories())
                    {
                        if (cat.ExtractInfos.Id != "RFS" && frontEndFilterComponent1.GetRawFilter(cat.ExtractInfos.Id) != null) 
                        {
                            Presence = true;
                            break;
                        }
                    }

                    // Setting Checked raises vSelectAvancer_CheckedChanged, and the raised _Load
                    // keeps that handler from rebuilding the filter over the saved XML just
                    // loaded.
                    vSelectAvancer.Checked = Presence;
                    if (!Presence)
                    {
                        // In simple mode, only the "RFS" category is offered, and it is fed by the
                        // subfamily query.
                        frontEndFilterComponent1.IncludeId.Add("RFS");
                        frontEndFilterComponent1.FilterQuery(_QueryRFS);
                    }

                    frontEndFilterComponent1.Invalidate();


                }
                finally
                {
                    _Load--;
                }
            }
            else
            {
                // Without a valid selection, the right panel is blanked and disabled, so nothing
                // can be edited for a missing row.
                vQte.Value = 0;
                frontEndFilterComponent1.XMLFilter = "";
                vSplitContainer1.Panel2.Enabled = false;
            }
        }
        /// <summary>
        /// Acts only on changes the user makes. During a row load, _Load is above zero and the
        /// whole body is skipped.
        /// </summary>
        private void vSelectAvancer_CheckedChanged(object sender, EventArgs e)
        {
            if (_Load == 0)
            {
                if (vSelectAvancer.Checked)
                {
                    // Entering advanced mode removes the "RFS"-only restriction and switches to
                    // the article query. An existing subfamily filter is not removed.
                    frontEndFilterComponent1.IncludeId.Clear();
                    frontEndFilterComponent1.FilterQuery(_QueryArticle);
                }
                else
                {
                    // Leaving advanced mode drops every non-"RFS" filter, so model-level criteria
                    // cannot stay hidden in the saved XML.
                    foreach (ExtractCategory cat in frontEndFilterComponent1.GetPossiblesCategories())
                    {
                        if (cat.ExtractInfos.Id != "RFS")
                        {
                            frontEndFilterComponent1.Remove(cat.ExtractInfos.Id);
                        }
                    }

                    frontEndFilterComponent1.IncludeId.Add("RFS");
                    frontEndFilterComponent1.FilterQuery(_QueryRFS);
                }
                // Redraws the filter after the categories change in either branch.
                frontEndFilterComponent1.Invalidate();
            }
        }


        /// <summary>
        /// Sauvegarde de la ligne en cours
        /// </summary>
        private void _Sauve()
        {
            // Does nothing without a valid selection, so the controls are never written into a row
            // that does not exist.
            if (browsePromoUnite1.SelectValide())
            {
                // Raised here as well, so that the advanced-selection handler stays inactive while
                // the row is being written.
                _Load++;
                try
                {
                    TPromoUnite Ligne = (TPromoUnite)browsePromoUnite1.ChampDeReference;
                    // The quantity and the filter XML are the only values kept per row. The
                    // group-level fields are read directly in InstructionWrite.
                    Ligne.Qte = vQte.ValueInt;
                    Ligne.FiltreXML = (string)frontEndFilterComponent1.XMLFilter;
                }
                finally
                {
                    _Load--;
                }
            }
        }

        /// <summary>
        /// This runs before the selection moves, so the row being left keeps its edits before the
        /// controls are reloaded for the next row.
        /// </summary>
        void browsePromoUnite1_EvAvantSelectedIndexChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _Sauve();
        }

        /// <summary>
        /// Handles the "Créer" button, which is set as the list's creation button.
        /// </summary>
        void browsePromoUnite1_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
            // The current row is saved before the list is regenerated. The new row is then
            // selected as the last item.
            _Sauve();
            browsePromoUnite1.Liste.Add(new TPromoUnite());
            browsePromoUnite1.GeneListeNonThread();
            // Selects the row just added. The list was regenerated just above, so its last item is
            // that row.
            browsePromoUnite1.Selected = browsePromoUnite1.Items.Count - 1;
            // The list and the selection are already handled here, so the browse control's own
            // creation is cancelled.
            e.Cancel = true;
        }

        /// <summary>
        /// Handles the "Supprimer" button. Rows flagged for deletion stay in the browse list, so
        /// InstructionWrite still passes them on with their flag.
        /// </summary>
        void browsePromoUnite1_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            if (browsePromoUnite1.SelectValide())
            {
                TPromoUnite Ligne = (TPromoUnite)browsePromoUnite1.ChampDeReference;
                // A row that has not yet been written is simply removed. A row that already exists
                // is flagged for deletion, so that a delete instruction can be sent.
                if (Ligne.IsCreateInstruction())
                    browsePromoUnite1.Liste.Remove(Ligne);
                else
                    Ligne.Quarantaine = TypeQuarantaine.Enable;

                browsePromoUnite1.GeneListeNonThread();
                // If the removed row was the last one, the selection is clamped to the new end.
                // Otherwise the same index now holds another row, and the selection change is
                // announced again.
                if (browsePromoUnite1.Selected >= browsePromoUnite1.Items.Count)
                    browsePromoUnite1.Selected = browsePromoUnite1.Items.Count - 1;
                else
                    browsePromoUnite1.AnnounceNewSelection();
            }
            // Cancelled in every case, so the browse control never runs its own deletion.
            e.Cancel = true;
        }
        #endregion


        #region Publique

        /// <summary>
        /// Chargement et vérification des informations obligatoire
        /// </summary>
        /// <returns>True si échec</returns>
        public bool CheckData()
        {
            // Only the hotspot on the list is kept in _VCtrlHotSpot, so only that one is closed on
            // the next check.
            if (_VCtrlHotSpot != null)
                _VCtrlHotSpot.Close();
            _VCtrlHotSpot = null;

            // True means at least one required field is missing. All three checks run, so every
            // missing field is marked at once.
            bool oReturn = false;

            if (vNom.Text == "")
            {
                // Each call marks one control; the hotspot is not stored, so only the list's
                // hotspot is closed later.
                new VCtrlHotSpot(vNom, 150994945);
                oReturn = true;
            }

            // The setter always adds a blank row, but deleting a row that has not been written
            // removes it. For example, deleting the only new row leaves zero items and marks the
            // list.
            if (browsePromoUnite1.Items.Count == 0)
            {
                _VCtrlHotSpot = new VCtrlHotSpot(browsePromoUnite1, 150994945);
                oReturn = true;
            }

            // A zero discount counts as missing.
            if (vPourcentage.Value == 0)
            {
                new VCtrlHotSpot(vPourcentage, 150994945);
                oReturn = true;
            }
            return oReturn;
        }

        /// <summary>
        /// Relance de l'obligation des informations lors de la saisie du contôle
        /// </summary>
        public void Annulation()
        {
            // Only the list's hotspot can be closed here, because the others were never stored.
            // vNom.OnDataChanged is called afterwards.
            if (_VCtrlHotSpot != null) _VCtrlHotSpot.Close();
            _VCtrlHotSpot = null;
            vNom.OnDataChanged();
        }

        /// <summary>
        /// Ecriture de l'instruction en base de donnée
        /// </summary>
        /// <param name="No_LotPlan">No_Interne du LotPlan</param>
        public Instructions InstructionWrite(string No_LotPlan)
        {
            // The selected row's quantity and filter live only in the controls until _Sauve copies
            // them back. Skipping this call would lose the last edit.
            _Sauve();

            // The edits go onto a clone, so _PromoGroup keeps its loaded values even after the
            // instructions are built.
            TPromoGroup newPromo = (TPromoGroup)_PromoGroup.Clone();

            // The group-level fields are read straight from the controls at save time, not when
            // they are changed.
            newPromo.No_LotPlan = No_LotPlan;
            newPromo.VteRFS = vCheckRFS.Checked;
            newPromo.Solde = vCheckSolde.Checked;
            newPromo.Libelle = vNom.Text;
            // This is the inverse of the setter's scaling. An entry of 15 is stored as 0.15.
            newPromo.Pourcentage = vPourcentage.Value / 100;
            newPromo.IsNonLimite = vIsNonLimite.Checked;

            // The clone's units are filled from the browse list. The list can hold blank rows and
            // rows flagged for deletion as well as edited ones.
            newPromo.PromoUnites.Implementation(browsePromoUnite1.Liste);

            // Every unit, including newly added ones, is tied to the group's identifier before the
            // instructions are written.
            foreach (TPromoUnite item in newPromo.PromoUnites)
            {
                // Uses the clone's No_Interne, so units created on this screen carry the same
                // group identifier as the rows already stored.
                item.No_PromoGroup = newPromo.No_Interne;
            }

            // The caller receives the clone's instructions. _PromoGroup and the controls are left
            // unchanged.
            return newPromo.InstructionWrite();
        }

        /// <summary>
        /// Envoi le focus sur la désignation
        /// </summary>
        public void Focus()
        {
            // Declared without override, so it runs only when called through a SaisiePormo
            // reference. Called through a Control reference, the base Focus runs instead.
            vNom.Focus();
        }

        #endregion

        /// <summary>
        /// The checkbox's state is read directly in InstructionWrite and shown by the PromoGroup
        /// setter; the handler itself takes no action.
        /// </summary>
        private void vIsNonLimite_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
