/*
 * Edits one stock model tied to a critmod record, as a RecordTClassWrite form. CreationTClassWrite
 * or ModificationTClassWrite builds the TModele kept in _Modele. LoadingData and DataLoaded fill
 * the controls, CheckData validates them, and Implementation copies them back into the model
 * before the save. The criteria tab in FChild[0] works on the cloned criteria in _CritMods, and
 * its add, update, remove and restore events are mirrored into the price-change tab and raised
 * again as EvModifCritmod. Validating the subfamily, grid or brand search starts background reads,
 * and the _Lecture countdown in FillUpDefault and Categorie stops default lookups while loaded
 * values are being set. Deleting removes either the critmod row or every model in ReferenceModele,
 * depending on _Dialog.
 */
namespace FicheStock
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ObnoTor;
    using ObnoTor.FormFlottante;
    using RenraLix;
    using Browse;
    using DesignProgress;
    using GestionBase;
    using GestionBase.ClassWrite;
    using GestionBase.ClassWrite.StuctureTable;
    using Listes;
    using LoadResources;
    using LienSGBDM;
    using LienSGBDM.UIs;
    using Parametre;
    using RepClient;
    using RepCommon;
    using RepGestionBase;
    using RepGestionBase.Replication;
    using RepGestionSQL;
    using RepMetier;
    using TemplateObjet;
    using TemplateRecord;
    using MelnoBex;

    public class ParamModeleModif : RecordTClassWrite
    {
        /// <summary>
        /// Answer that DeletingData reads to choose what to delete: No removes the critmod record,
        /// Yes removes the models in ReferenceModele, and anything else removes nothing.
        /// </summary>
        internal DialogResult _Dialog;
        private IContainer components;
        private ConteneurTabForm vContainerModele;
        private VTabPage vTabPageModele;
        private SchemaTextBox vTextBoxCodeModele;
        private VLabel vLabelCodeModele;
        private SchemaTextBox vTextBoxLibModele;
        private VLabel vLabelLibModele;
        private VPanel vPanelCat4;
        private VPanel vPanelCat3;
        private VPanel vPanelCat2;
        private VPanel vPanelCat1;
        private ConteneurTabForm vContainerCriteres;
        private VLabel vLabelCodeEtiq;
        private VLabel vLabelMarque;
        private VLabel vLabelTVA;
        private VLabel vLabelNumGT;
        private VLabel vLabelCodeRFS;
        private AvRechFile avRechercheCat4;
        private AvRechFile avRechercheCat3;
        private AvRechFile avRechercheCat2;
        private AvRechFile avRechercheCat1;
        private BrowseClassWrites browseThemes;
        private VButton vButtonDeleteTheme;
        private VButton vButtonAddTheme;
        private AvRechFile avRechFileTheme;
        private AvRechFile avRechFileGrilleTailles;
        private AvRechFile avRechFileEtiquette;
        private AvRechFile avRechFileTaxe;
        private AvRechFile avRechFileMarque;
        private AvRechFile avRechercheCodeRFS;
        private AvCustomLabel AvLabelCat1;
        private AvCustomLabel avLabelCat2;
        private AvCustomLabel avLabelCat4;
        private AvCustomLabel avLabelCat3;
        /// <summary>
        /// Child tab forms built in the constructor. Slot 0 is the criteria tab, and most of this
        /// class reaches it by casting FChild[0] to TabFormCriteres.
        /// </summary>
        private TabForm[] FChild;
        /// <summary>
        /// Countdown used by _Dec. FillUpDefault and Categorie only query while it is 0. DataLoaded
        /// sets it, and it never drops below 0.
        /// </summary>
        private int _Lecture;
        private VSplitContainer vSplitContainerModele;
        private BColumnHeader browseColumnHeader10;
        private VGroupBox vGroupMain;
        private VTooltip vTooltip1;
        private VRetractGroup2 vRetractGroup2Designation;
        private VRetractGroup2 vRetractGroup2Categories;
        private VRetractGroup2 vRetractGroup2Themes;
        private VRetractGroup2 vRetractGroup2Classifications;
        private VPanel vPanelMarque;
        private VPanel vPanelTVA;
        private VPanel vPanelEtiquette;
        private VPanel vPanelGT;
        private VPanel vPanelRFS;
        private FileSchema fileSchemamodele;
        private VCheckBox vCheckBoxService;
        private ConteneurTabForm vTabControlMain;
        private VTabPage tabPageSaisieModele;
        private VTabPage tabPageChangePrix;
        private TabFormChangePrix tabFormChangePrix1;
        private VTabPage vTabPagePrixSolde;
        private TabFormChangePrixSolde tabFormChangePrixSolde1;
        private VNumericUpDown vNumericUpDownEncombrement;
        private VLabel vLabel1;

        /// <summary>
        /// Builds the designer controls first, because browseThemes and the containers only exist
        /// after InitializeComponent. Then it creates the child tab forms and subscribes to the
        /// criteria tab's events.
        /// </summary>
        public ParamModeleModif()
        {
            this.InitializeComponent();
            // Each theme row is filled by ConstructionThemeModele, which writes the theme label
            // into the single column.
            this.browseThemes.AppelLigneParLigne = new BrowseClassWrites.TAppelLigneParLigne(this.ConstructionThemeModele);

            // The fixed height of 500 is applied only at run time, so the designer keeps the 772
            // by 410 size set in InitializeComponent.
            if (!Params.DesignMode)
                this.Height = 500;

            // Three slots are allocated, but only slots 0 and 1 are filled below.
            this.FChild = new TabForm[3];
            // The criteria tab is shown with layout suspended before it has a parent.
            // ParentChanged later adds it to vContainerCriteres. Its four events are hooked next,
            // so each criterion change reaches the price-change tab.
            this.FChild[0] = new TabFormCriteres();
            this.FChild[0].SuspendLayout();
            this.FChild[0].Show();
            this.FChild[0].ResumeLayout();

            ((TabFormCriteres)this.FChild[0]).EvAfterCritereAdded +=
                new EventHandler(this.ParamModeleModif_EvAfterCritereAdded);

            ((TabFormCriteres)this.FChild[0]).EvAfterCritereUpdated +=
                new TabFormCriteres.EventUpdateOnCritere(this.ParamModeleModif_EvAfterCritereUpdated);

            ((TabFormCriteres)this.FChild[0]).EvAfterCritereRemoved +=
                new EventHandler(this.ParamModeleModif_EvAfterCritereRemoved);

            ((TabFormCriteres)this.FChild[0]).EvAfterCritereRestored +=
                new EventHandler(this.ParamModeleModif_EvAfterCritereRestored);

            this.FChild[1] = new PrixSolde();
            this.FChild[1].SuspendLayout();
            this.FChild[1].Show();
            this.FChild[1].ResumeLayout();
        }

        /// <summary>
        /// Disposes the designer's component container, which owns fileSchemamodele, and then lets
        /// the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: a main tab control with model entry, price change and sale
        /// price pages, and a split view with the model fields on the left and the criteria
        /// container on the right. Settings that affect behaviour are set here. The grid search
        /// starts disabled, the label search carries an extra SQL condition, the four category
        /// searches run in creation mode, and the code and label text boxes are bound to fields of
        /// the modele schema. The grid, subfamily and brand searches, ParentChanged and
        /// AfterEnregistrement are wired to this class's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browseColumnHeader10 = new Listes.BColumnHeader();
            this.browseThemes = new BrowseClassWrites();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vTabControlMain = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPageSaisieModele = new MelnoBex.VTabPage();
            this.vSplitContainerModele = new MelnoBex.VSplitContainer();
            this.vContainerModele = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.vTabPageModele = new MelnoBex.VTabPage();
            this.vRetractGroup2Themes = new MelnoBex.VRetractGroup2();
            this.vButtonDeleteTheme = new MelnoBex.VButton();
            this.avRechFileTheme = new RenraLix.AvRechFile();
            this.vButtonAddTheme = new MelnoBex.VButton();
            this.vRetractGroup2Classifications = new MelnoBex.VRetractGroup2();
            this.vPanelTVA = new MelnoBex.VPanel();
            this.avRechFileTaxe = new RenraLix.AvRechFile();
            this.vLabelTVA = new MelnoBex.VLabel();
            this.vPanelEtiquette = new MelnoBex.VPanel();
            this.avRechFileEtiquette = new RenraLix.AvRechFile();
            this.vLabelCodeEtiq = new MelnoBex.VLabel();
            this.vPanelGT = new MelnoBex.VPanel();
            this.avRechFileGrilleTailles = new RenraLix.AvRechFile();
            this.vLabelNumGT = new MelnoBex.VLabel();
            this.vPanelRFS = new MelnoBex.VPanel();
            this.avRechercheCodeRFS = new RenraLix.AvRechFile();
            this.vLabelCodeRFS = new MelnoBex.VLabel();
            this.vPanelMarque = new MelnoBex.VPanel();
            this.vLabelMarque = new MelnoBex.VLabel();
            this.avRechFileMarque = new RenraLix.AvRechFile();
            this.vRetractGroup2Categories = new MelnoBex.VRetractGroup2();
            this.vPanelCat4 = new MelnoBex.VPanel();
            this.avLabelCat4 = new RenraLix.AvCustomLabel();
            this.avRechercheCat4 = new RenraLix.AvRechFile();
            this.vPanelCat3 = new MelnoBex.VPanel();
            this.avLabelCat3 = new RenraLix.AvCustomLabel();
            this.avRechercheCat3 = new RenraLix.AvRechFile();
            this.vPanelCat2 = new MelnoBex.VPanel();
            this.avLabelCat2 = new RenraLix.AvCustomLabel();
            this.avRechercheCat2 = new RenraLix.AvRechFile();
            this.vPanelCat1 = new MelnoBex.VPanel();
            this.avRechercheCat1 = new RenraLix.AvRechFile();
            this.AvLabelCat1 = new RenraLix.AvCustomLabel();
            this.vRetractGroup2Designation = new MelnoBex.VRetractGroup2();
            this.vCheckBoxService = new MelnoBex.VCheckBox();
            this.vLabelCodeModele = new MelnoBex.VLabel();
            this.vTextBoxCodeModele = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchemamodele = new LienSGBDM.UIs.FileSchema(this.components);
            this.vTextBoxLibModele = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibModele = new MelnoBex.VLabel();
            this.vContainerCriteres = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPageChangePrix = new MelnoBex.VTabPage();
            this.tabFormChangePrix1 = new FicheStock.TabFormChangePrix();
            this.vTabPagePrixSolde = new MelnoBex.VTabPage();
            this.tabFormChangePrixSolde1 = new FicheStock.TabFormChangePrixSolde();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vNumericUpDownEncombrement = new MelnoBex.VNumericUpDown();
            this.vGroupMain.SuspendLayout();
            this.vTabControlMain.SuspendLayout();
            this.tabPageSaisieModele.SuspendLayout();
            this.vSplitContainerModele.Panel1.SuspendLayout();
            this.vSplitContainerModele.Panel2.SuspendLayout();
            this.vSplitContainerModele.SuspendLayout();
            this.vContainerModele.SuspendLayout();
            this.vTabPageModele.SuspendLayout();
            this.vRetractGroup2Themes.vPanelContainer.SuspendLayout();
            this.vRetractGroup2Themes.SuspendLayout();
            this.vRetractGroup2Classifications.vPanelContainer.SuspendLayout();
            this.vRetractGroup2Classifications.SuspendLayout();
            this.vPanelTVA.SuspendLayout();
            this.vPanelEtiquette.SuspendLayout();
            this.vPanelGT.SuspendLayout();
            this.vPanelRFS.SuspendLayout();
            this.vPanelMarque.SuspendLayout();
            this.vRetractGroup2Categories.vPanelContainer.SuspendLayout();
            this.vRetractGroup2Categories.SuspendLayout();
            this.vPanelCat4.SuspendLayout();
            this.vPanelCat3.SuspendLayout();
            this.vPanelCat2.SuspendLayout();
            this.vPanelCat1.SuspendLayout();
            this.vRetractGroup2Designation.vPanelContainer.SuspendLayout();
            this.vRetractGroup2Designation.SuspendLayout();
            this.tabPageChangePrix.SuspendLayout();
            this.vTabPagePrixSolde.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader10
            // 
            this.browseColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader10.IconPackImg = null;
            this.browseColumnHeader10.ImageIndex = 0;
            this.browseColumnHeader10.ListView = this.browseThemes;
            this.browseColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.Text = "Thème";
            this.browseColumnHeader10.Width = 100;
            // 
            // browseThemes
            // 
            this.browseThemes.ActiveLecture = false;
            this.browseThemes.AllowDrop = true;
            this.browseThemes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseThemes.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseThemes.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseThemes.BCreer = null;
            this.browseThemes.BModifier = null;
            this.browseThemes.BSelect = null;
            this.browseThemes.BSupprimer = null;
            this.browseThemes.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseThemes.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseThemes.ColorGrille = System.Drawing.Color.LightGray;
            this.browseThemes.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseThemes.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseThemes.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseThemes.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseThemes.Columns.AddRange(new BColumnHeader[] {
            this.browseColumnHeader10});
            this.browseThemes.FenetrePop = false;
            this.browseThemes.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseThemes.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseThemes.Location = new System.Drawing.Point(0, 27);
            this.browseThemes.Name = "browseThemes";
            this.browseThemes.SelectNiveauTree = 0;
            this.browseThemes.Size = new System.Drawing.Size(296, 145);
            this.browseThemes.TabIndex = 3;
            this.browseThemes.TailleHeader = 20;
            this.browseThemes.Tailleligne = 18;
            this.browseThemes.TailleSupHeader = 20;
            this.browseThemes.Text = "browse2";
            this.vTooltip1.SetToolTip(this.browseThemes, "");
            this.browseThemes.TreeColumn = null;
            this.browseThemes.TypeFormSaisie = "";
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vTabControlMain);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(772, 410);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Modèle";
            this.vTooltip1.SetToolTip(this.vGroupMain, "");
            // 
            // vTabControlMain
            // 
            this.vTabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlMain.Controls.Add(this.tabPageSaisieModele);
            this.vTabControlMain.Controls.Add(this.tabPageChangePrix);
            this.vTabControlMain.Controls.Add(this.vTabPagePrixSolde);
            this.vTabControlMain.Location = new System.Drawing.Point(6, 19);
            this.vTabControlMain.Name = "vTabControlMain";
            this.vTabControlMain.SelectedIndex = 0;
            this.vTabControlMain.Size = new System.Drawing.Size(760, 385);
            this.vTabControlMain.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vTabControlMain, "");
            // 
            // tabPageSaisieModele
            // 
            this.tabPageSaisieModele.Controls.Add(this.vSplitContainerModele);
            this.tabPageSaisieModele.Location = new System.Drawing.Point(4, 23);
            this.tabPageSaisieModele.Name = "tabPageSaisieModele";
            this.tabPageSaisieModele.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSaisieModele.Size = new System.Drawing.Size(752, 358);
            this.tabPageSaisieModele.TabIndex = 0;
            this.tabPageSaisieModele.Text = "Saisie de modèle";
            this.vTooltip1.SetToolTip(this.tabPageSaisieModele, "");
            this.tabPageSaisieModele.UseVisualStyleBackColor = true;
            // 
            // vSplitContainerModele
            // 
            this.vSplitContainerModele.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerModele.Location = new System.Drawing.Point(3, 3);
            this.vSplitContainerModele.Name = "vSplitContainerModele";
            // 
            // vSplitContainerModele.Panel1
            // 
            this.vSplitContainerModele.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerModele.Panel1.Controls.Add(this.vContainerModele);
            this.vTooltip1.SetToolTip(this.vSplitContainerModele.Panel1, "");
            // 
            // vSplitContainerModele.Panel2
            // 
            this.vSplitContainerModele.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerModele.Panel2.Controls.Add(this.vContainerCriteres);
            this.vTooltip1.SetToolTip(this.vSplitContainerModele.Panel2, "");
            this.vSplitContainerModele.Size = new System.Drawing.Size(746, 352);
            this.vSplitContainerModele.SplitterDistance = 362;
            this.vSplitContainerModele.TabIndex = 1;
            this.vSplitContainerModele.TabStop = false;
            this.vTooltip1.SetToolTip(this.vSplitContainerModele, "");
            // 
            // vContainerModele
            // 
            this.vContainerModele.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vContainerModele.Controls.Add(this.vTabPageModele);
            this.vContainerModele.Location = new System.Drawing.Point(3, 3);
            this.vContainerModele.Name = "vContainerModele";
            this.vContainerModele.SelectedIndex = 0;
            this.vContainerModele.Size = new System.Drawing.Size(356, 346);
            this.vContainerModele.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.vContainerModele, "");
            // 
            // vTabPageModele
            // 
            this.vTabPageModele.AutoScroll = true;
            this.vTabPageModele.Controls.Add(this.vRetractGroup2Themes);
            this.vTabPageModele.Controls.Add(this.vRetractGroup2Classifications);
            this.vTabPageModele.Controls.Add(this.vRetractGroup2Categories);
            this.vTabPageModele.Controls.Add(this.vRetractGroup2Designation);
            this.vTabPageModele.Location = new System.Drawing.Point(4, 23);
            this.vTabPageModele.Name = "vTabPageModele";
            this.vTabPageModele.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageModele.Size = new System.Drawing.Size(348, 319);
            this.vTabPageModele.TabIndex = 0;
            this.vTabPageModele.Text = "Fiche Modèle";
            this.vTooltip1.SetToolTip(this.vTabPageModele, "");
            this.vTabPageModele.UseVisualStyleBackColor = true;
            // 
            // vRetractGroup2Themes
            // 
            this.vRetractGroup2Themes.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup2Themes.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Themes.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup2Themes.Location = new System.Drawing.Point(3, 415);
            this.vRetractGroup2Themes.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup2Themes.Name = "vRetractGroup2Themes";
            this.vRetractGroup2Themes.ProvideGrip = true;
            this.vRetractGroup2Themes.Size = new System.Drawing.Size(325, 204);
            this.vRetractGroup2Themes.TabIndex = 3;
            this.vRetractGroup2Themes.Title = "Thèmes";
            this.vTooltip1.SetToolTip(this.vRetractGroup2Themes, "");
            // 
            // vRetractGroup2Themes.vPanelContainer
            // 
            this.vRetractGroup2Themes.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Themes.vPanelContainer.Controls.Add(this.browseThemes);
            this.vRetractGroup2Themes.vPanelContainer.Controls.Add(this.vButtonDeleteTheme);
            this.vRetractGroup2Themes.vPanelContainer.Controls.Add(this.avRechFileTheme);
            this.vRetractGroup2Themes.vPanelContainer.Controls.Add(this.vButtonAddTheme);
            this.vRetractGroup2Themes.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup2Themes.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup2Themes.vPanelContainer.Size = new System.Drawing.Size(307, 175);
            this.vRetractGroup2Themes.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroup2Themes.vPanelContainer, "");
            // 
            // vButtonDeleteTheme
            // 
            this.vButtonDeleteTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonDeleteTheme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonDeleteTheme.IconSize = 32;
            this.vButtonDeleteTheme.ImageFromIconPack = null;
            this.vButtonDeleteTheme.Location = new System.Drawing.Point(275, 0);
            this.vButtonDeleteTheme.MultiLineLabel = true;
            this.vButtonDeleteTheme.Name = "vButtonDeleteTheme";
            this.vButtonDeleteTheme.Size = new System.Drawing.Size(21, 21);
            this.vButtonDeleteTheme.TabIndex = 2;
            this.vButtonDeleteTheme.Text = "-";
            this.vTooltip1.SetToolTip(this.vButtonDeleteTheme, "");
            this.vButtonDeleteTheme.UseVisualStyleBackColor = true;
            this.vButtonDeleteTheme.Click += new System.EventHandler(this.vButtonDeleteTheme_Click);
            // 
            // avRechFileTheme
            // 
            this.avRechFileTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileTheme.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechFileTheme.MyRecherche
            // 
            this.avRechFileTheme.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTheme.IgnoreRef = "";
            this.avRechFileTheme.Location = new System.Drawing.Point(57, 0);
            this.avRechFileTheme.Name = "avRechFileTheme";
            this.avRechFileTheme.PreActiveRechereche = false;
            this.avRechFileTheme.Size = new System.Drawing.Size(185, 21);
            this.avRechFileTheme.TabIndex = 0;
            this.avRechFileTheme.TableToUse = AvRechFile.table.Theme;
            this.avRechFileTheme.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechFileTheme, "");
            // 
            // vButtonAddTheme
            // 
            this.vButtonAddTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAddTheme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonAddTheme.IconSize = 32;
            this.vButtonAddTheme.ImageFromIconPack = null;
            this.vButtonAddTheme.Location = new System.Drawing.Point(248, 0);
            this.vButtonAddTheme.MultiLineLabel = true;
            this.vButtonAddTheme.Name = "vButtonAddTheme";
            this.vButtonAddTheme.Size = new System.Drawing.Size(21, 21);
            this.vButtonAddTheme.TabIndex = 1;
            this.vButtonAddTheme.Text = "+";
            this.vTooltip1.SetToolTip(this.vButtonAddTheme, "");
            this.vButtonAddTheme.UseVisualStyleBackColor = true;
            this.vButtonAddTheme.Click += new System.EventHandler(this.vButtonAddTheme_Click);
            // 
            // vRetractGroup2Classifications
            // 
            this.vRetractGroup2Classifications.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup2Classifications.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Classifications.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup2Classifications.Location = new System.Drawing.Point(3, 254);
            this.vRetractGroup2Classifications.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup2Classifications.Name = "vRetractGroup2Classifications";
            this.vRetractGroup2Classifications.Size = new System.Drawing.Size(325, 161);
            this.vRetractGroup2Classifications.TabIndex = 2;
            this.vRetractGroup2Classifications.Title = "Classifications";
            this.vTooltip1.SetToolTip(this.vRetractGroup2Classifications, "");
            // 
            // vRetractGroup2Classifications.vPanelContainer
            // 
            this.vRetractGroup2Classifications.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Classifications.vPanelContainer.Controls.Add(this.vPanelTVA);
            this.vRetractGroup2Classifications.vPanelContainer.Controls.Add(this.vPanelEtiquette);
            this.vRetractGroup2Classifications.vPanelContainer.Controls.Add(this.vPanelGT);
            this.vRetractGroup2Classifications.vPanelContainer.Controls.Add(this.vPanelRFS);
            this.vRetractGroup2Classifications.vPanelContainer.Controls.Add(this.vPanelMarque);
            this.vRetractGroup2Classifications.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup2Classifications.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup2Classifications.vPanelContainer.Size = new System.Drawing.Size(307, 140);
            this.vRetractGroup2Classifications.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroup2Classifications.vPanelContainer, "");
            // 
            // vPanelTVA
            // 
            this.vPanelTVA.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelTVA.Controls.Add(this.avRechFileTaxe);
            this.vPanelTVA.Controls.Add(this.vLabelTVA);
            this.vPanelTVA.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelTVA.Location = new System.Drawing.Point(0, 108);
            this.vPanelTVA.Name = "vPanelTVA";
            this.vPanelTVA.Size = new System.Drawing.Size(307, 27);
            this.vPanelTVA.TabIndex = 27;
            this.vTooltip1.SetToolTip(this.vPanelTVA, "");
            // 
            // avRechFileTaxe
            // 
            this.avRechFileTaxe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileTaxe.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechFileTaxe.MyRecherche
            // 
            this.avRechFileTaxe.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTaxe.IgnoreRef = "";
            this.avRechFileTaxe.Location = new System.Drawing.Point(124, 0);
            this.avRechFileTaxe.Name = "avRechFileTaxe";
            this.avRechFileTaxe.PreActiveRechereche = false;
            this.avRechFileTaxe.Size = new System.Drawing.Size(170, 21);
            this.avRechFileTaxe.TabIndex = 4;
            this.avRechFileTaxe.TableToUse = AvRechFile.table.GroupeTaxe;
            this.avRechFileTaxe.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechFileTaxe, "");
            // 
            // vLabelTVA
            // 
            this.vLabelTVA.AutoSize = true;
            this.vLabelTVA.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTVA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTVA.Location = new System.Drawing.Point(-2, 5);
            this.vLabelTVA.Name = "vLabelTVA";
            this.vLabelTVA.Size = new System.Drawing.Size(56, 13);
            this.vLabelTVA.TabIndex = 17;
            this.vLabelTVA.Text = "Code TVA";
            this.vTooltip1.SetToolTip(this.vLabelTVA, "");
            // 
            // vPanelEtiquette
            // 
            this.vPanelEtiquette.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelEtiquette.Controls.Add(this.avRechFileEtiquette);
            this.vPanelEtiquette.Controls.Add(this.vLabelCodeEtiq);
            this.vPanelEtiquette.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelEtiquette.Location = new System.Drawing.Point(0, 81);
            this.vPanelEtiquette.Name = "vPanelEtiquette";
            this.vPanelEtiquette.Size = new System.Drawing.Size(307, 27);
            this.vPanelEtiquette.TabIndex = 26;
            this.vTooltip1.SetToolTip(this.vPanelEtiquette, "");
            // 
            // avRechFileEtiquette
            // 
            this.avRechFileEtiquette.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileEtiquette.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechFileEtiquette.MyRecherche
            // 
            this.avRechFileEtiquette.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileEtiquette.IgnoreRef = "";
            this.avRechFileEtiquette.Location = new System.Drawing.Point(124, 0);
            this.avRechFileEtiquette.Name = "avRechFileEtiquette";
            this.avRechFileEtiquette.PreActiveRechereche = false;
            this.avRechFileEtiquette.Size = new System.Drawing.Size(170, 21);
            this.avRechFileEtiquette.SQLAddCondition = "AND TypeEtiquette = \'0\'";
            this.avRechFileEtiquette.TabIndex = 3;
            this.avRechFileEtiquette.TableToUse = AvRechFile.table.QuadrilleStock;
            this.avRechFileEtiquette.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechFileEtiquette, "");
            // 
            // vLabelCodeEtiq
            // 
            this.vLabelCodeEtiq.AutoSize = true;
            this.vLabelCodeEtiq.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeEtiq.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeEtiq.Location = new System.Drawing.Point(-2, 5);
            this.vLabelCodeEtiq.Name = "vLabelCodeEtiq";
            this.vLabelCodeEtiq.Size = new System.Drawing.Size(77, 13);
            this.vLabelCodeEtiq.TabIndex = 21;
            this.vLabelCodeEtiq.Text = "Code Etiquette";
            this.vTooltip1.SetToolTip(this.vLabelCodeEtiq, "");
            // 
            // vPanelGT
            // 
            this.vPanelGT.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelGT.Controls.Add(this.avRechFileGrilleTailles);
            this.vPanelGT.Controls.Add(this.vLabelNumGT);
            this.vPanelGT.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelGT.Location = new System.Drawing.Point(0, 54);
            this.vPanelGT.Name = "vPanelGT";
            this.vPanelGT.Size = new System.Drawing.Size(307, 27);
            this.vPanelGT.TabIndex = 25;
            this.vTooltip1.SetToolTip(this.vPanelGT, "");
            // 
            // avRechFileGrilleTailles
            // 
            this.avRechFileGrilleTailles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileGrilleTailles.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileGrilleTailles.Enabled = false;
            // 
            // avRechFileGrilleTailles.MyRecherche
            // 
            this.avRechFileGrilleTailles.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileGrilleTailles.IgnoreRef = "";
            this.avRechFileGrilleTailles.Location = new System.Drawing.Point(124, 0);
            this.avRechFileGrilleTailles.Name = "avRechFileGrilleTailles";
            this.avRechFileGrilleTailles.PreActiveRechereche = false;
            this.avRechFileGrilleTailles.Size = new System.Drawing.Size(170, 21);
            this.avRechFileGrilleTailles.TabIndex = 2;
            this.avRechFileGrilleTailles.TableToUse = AvRechFile.table.Grille_tailles;
            this.avRechFileGrilleTailles.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechFileGrilleTailles, "");
            this.avRechFileGrilleTailles.DataValidated += new System.EventHandler(this.avRechFileGrilleTailles_DataValidated);
            // 
            // vLabelNumGT
            // 
            this.vLabelNumGT.AutoSize = true;
            this.vLabelNumGT.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNumGT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNumGT.Location = new System.Drawing.Point(-2, 5);
            this.vLabelNumGT.Name = "vLabelNumGT";
            this.vLabelNumGT.Size = new System.Drawing.Size(102, 13);
            this.vLabelNumGT.TabIndex = 22;
            this.vLabelNumGT.Text = "N° de grille de tailles";
            this.vTooltip1.SetToolTip(this.vLabelNumGT, "");
            // 
            // vPanelRFS
            // 
            this.vPanelRFS.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelRFS.Controls.Add(this.avRechercheCodeRFS);
            this.vPanelRFS.Controls.Add(this.vLabelCodeRFS);
            this.vPanelRFS.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelRFS.Location = new System.Drawing.Point(0, 27);
            this.vPanelRFS.Name = "vPanelRFS";
            this.vPanelRFS.Size = new System.Drawing.Size(307, 27);
            this.vPanelRFS.TabIndex = 24;
            this.vTooltip1.SetToolTip(this.vPanelRFS, "");
            // 
            // avRechercheCodeRFS
            // 
            this.avRechercheCodeRFS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheCodeRFS.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechercheCodeRFS.MyRecherche
            // 
            this.avRechercheCodeRFS.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheCodeRFS.IgnoreRef = "";
            this.avRechercheCodeRFS.Location = new System.Drawing.Point(124, 0);
            this.avRechercheCodeRFS.Name = "avRechercheCodeRFS";
            this.avRechercheCodeRFS.PreActiveRechereche = false;
            this.avRechercheCodeRFS.Size = new System.Drawing.Size(170, 21);
            this.avRechercheCodeRFS.TabIndex = 1;
            this.avRechercheCodeRFS.TableToUse = AvRechFile.table.SousFamille;
            this.avRechercheCodeRFS.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechercheCodeRFS, "");
            this.avRechercheCodeRFS.DataValidated += new System.EventHandler(this.avRechercheCodeRFS_DataValidated);
            // 
            // vLabelCodeRFS
            // 
            this.vLabelCodeRFS.AutoSize = true;
            this.vLabelCodeRFS.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeRFS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeRFS.Location = new System.Drawing.Point(-2, 5);
            this.vLabelCodeRFS.Name = "vLabelCodeRFS";
            this.vLabelCodeRFS.Size = new System.Drawing.Size(56, 13);
            this.vLabelCodeRFS.TabIndex = 14;
            this.vLabelCodeRFS.Text = "Code RFS";
            this.vTooltip1.SetToolTip(this.vLabelCodeRFS, "");
            // 
            // vPanelMarque
            // 
            this.vPanelMarque.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMarque.Controls.Add(this.vLabelMarque);
            this.vPanelMarque.Controls.Add(this.avRechFileMarque);
            this.vPanelMarque.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelMarque.Location = new System.Drawing.Point(0, 0);
            this.vPanelMarque.Name = "vPanelMarque";
            this.vPanelMarque.Size = new System.Drawing.Size(307, 27);
            this.vPanelMarque.TabIndex = 23;
            this.vTooltip1.SetToolTip(this.vPanelMarque, "");
            // 
            // vLabelMarque
            // 
            this.vLabelMarque.AutoSize = true;
            this.vLabelMarque.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMarque.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMarque.Location = new System.Drawing.Point(-2, 5);
            this.vLabelMarque.Name = "vLabelMarque";
            this.vLabelMarque.Size = new System.Drawing.Size(43, 13);
            this.vLabelMarque.TabIndex = 18;
            this.vLabelMarque.Text = "Marque";
            this.vTooltip1.SetToolTip(this.vLabelMarque, "");
            // 
            // avRechFileMarque
            // 
            this.avRechFileMarque.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileMarque.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechFileMarque.MyRecherche
            // 
            this.avRechFileMarque.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileMarque.IgnoreRef = "";
            this.avRechFileMarque.Location = new System.Drawing.Point(124, 0);
            this.avRechFileMarque.Name = "avRechFileMarque";
            this.avRechFileMarque.PreActiveRechereche = false;
            this.avRechFileMarque.Size = new System.Drawing.Size(170, 21);
            this.avRechFileMarque.TabIndex = 0;
            this.avRechFileMarque.TableToUse = AvRechFile.table.Marque;
            this.avRechFileMarque.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechFileMarque, "");
            this.avRechFileMarque.DataValidated += new System.EventHandler(this.avRechFileMarque_DataValidated);
            // 
            // vRetractGroup2Categories
            // 
            this.vRetractGroup2Categories.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup2Categories.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Categories.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup2Categories.Location = new System.Drawing.Point(3, 123);
            this.vRetractGroup2Categories.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup2Categories.Name = "vRetractGroup2Categories";
            this.vRetractGroup2Categories.Size = new System.Drawing.Size(325, 131);
            this.vRetractGroup2Categories.TabIndex = 1;
            this.vRetractGroup2Categories.Title = "Catégories";
            this.vTooltip1.SetToolTip(this.vRetractGroup2Categories, "");
            // 
            // vRetractGroup2Categories.vPanelContainer
            // 
            this.vRetractGroup2Categories.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Categories.vPanelContainer.Controls.Add(this.vPanelCat4);
            this.vRetractGroup2Categories.vPanelContainer.Controls.Add(this.vPanelCat3);
            this.vRetractGroup2Categories.vPanelContainer.Controls.Add(this.vPanelCat2);
            this.vRetractGroup2Categories.vPanelContainer.Controls.Add(this.vPanelCat1);
            this.vRetractGroup2Categories.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup2Categories.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup2Categories.vPanelContainer.Size = new System.Drawing.Size(307, 110);
            this.vRetractGroup2Categories.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroup2Categories.vPanelContainer, "");
            // 
            // vPanelCat4
            // 
            this.vPanelCat4.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat4.Controls.Add(this.avLabelCat4);
            this.vPanelCat4.Controls.Add(this.avRechercheCat4);
            this.vPanelCat4.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat4.Location = new System.Drawing.Point(0, 81);
            this.vPanelCat4.Name = "vPanelCat4";
            this.vPanelCat4.Size = new System.Drawing.Size(307, 27);
            this.vPanelCat4.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.vPanelCat4, "");
            // 
            // avLabelCat4
            // 
            this.avLabelCat4.AutoSize = true;
            this.avLabelCat4.BackColor = System.Drawing.Color.Transparent;
            this.avLabelCat4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avLabelCat4.Location = new System.Drawing.Point(-2, 5);
            this.avLabelCat4.Name = "avLabelCat4";
            this.avLabelCat4.Size = new System.Drawing.Size(61, 13);
            this.avLabelCat4.TabIndex = 24;
            this.avLabelCat4.TableNumber = AvCustomLabel.table.Cat4;
            this.vTooltip1.SetToolTip(this.avLabelCat4, "");
            // 
            // avRechercheCat4
            // 
            this.avRechercheCat4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheCat4.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechercheCat4.MyRecherche
            // 
            this.avRechercheCat4.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheCat4.IgnoreRef = "";
            this.avRechercheCat4.Location = new System.Drawing.Point(124, 0);
            this.avRechercheCat4.ModeCreation = true;
            this.avRechercheCat4.Name = "avRechercheCat4";
            this.avRechercheCat4.PreActiveRechereche = false;
            this.avRechercheCat4.Size = new System.Drawing.Size(172, 21);
            this.avRechercheCat4.TabIndex = 0;
            this.avRechercheCat4.TableToUse = AvRechFile.table.Categorie4;
            this.avRechercheCat4.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechercheCat4, "");
            // 
            // vPanelCat3
            // 
            this.vPanelCat3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat3.Controls.Add(this.avLabelCat3);
            this.vPanelCat3.Controls.Add(this.avRechercheCat3);
            this.vPanelCat3.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat3.Location = new System.Drawing.Point(0, 54);
            this.vPanelCat3.Name = "vPanelCat3";
            this.vPanelCat3.Size = new System.Drawing.Size(307, 27);
            this.vPanelCat3.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vPanelCat3, "");
            // 
            // avLabelCat3
            // 
            this.avLabelCat3.AutoSize = true;
            this.avLabelCat3.BackColor = System.Drawing.Color.Transparent;
            this.avLabelCat3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avLabelCat3.Location = new System.Drawing.Point(-2, 5);
            this.avLabelCat3.Name = "avLabelCat3";
            this.avLabelCat3.Size = new System.Drawing.Size(61, 13);
            this.avLabelCat3.TabIndex = 23;
            this.avLabelCat3.TableNumber = AvCustomLabel.table.Cat3;
            this.vTooltip1.SetToolTip(this.avLabelCat3, "");
            // 
            // avRechercheCat3
            // 
            this.avRechercheCat3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheCat3.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechercheCat3.MyRecherche
            // 
            this.avRechercheCat3.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheCat3.IgnoreRef = "";
            this.avRechercheCat3.Location = new System.Drawing.Point(124, 0);
            this.avRechercheCat3.ModeCreation = true;
            this.avRechercheCat3.Name = "avRechercheCat3";
            this.avRechercheCat3.PreActiveRechereche = false;
            this.avRechercheCat3.Size = new System.Drawing.Size(172, 21);
            this.avRechercheCat3.TabIndex = 0;
            this.avRechercheCat3.TableToUse = AvRechFile.table.Categorie3;
            this.avRechercheCat3.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechercheCat3, "");
            // 
            // vPanelCat2
            // 
            this.vPanelCat2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat2.Controls.Add(this.avLabelCat2);
            this.vPanelCat2.Controls.Add(this.avRechercheCat2);
            this.vPanelCat2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat2.Location = new System.Drawing.Point(0, 27);
            this.vPanelCat2.Name = "vPanelCat2";
            this.vPanelCat2.Size = new System.Drawing.Size(307, 27);
            this.vPanelCat2.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vPanelCat2, "");
            // 
            // avLabelCat2
            // 
            this.avLabelCat2.AutoSize = true;
            this.avLabelCat2.BackColor = System.Drawing.Color.Transparent;
            this.avLabelCat2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avLabelCat2.Location = new System.Drawing.Point(-2, 5);
            this.avLabelCat2.Name = "avLabelCat2";
            this.avLabelCat2.Size = new System.Drawing.Size(61, 13);
            this.avLabelCat2.TabIndex = 22;
            this.avLabelCat2.TableNumber = AvCustomLabel.table.Cat2;
            this.vTooltip1.SetToolTip(this.avLabelCat2, "");
            // 
            // avRechercheCat2
            // 
            this.avRechercheCat2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheCat2.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechercheCat2.MyRecherche
            // 
            this.avRechercheCat2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheCat2.IgnoreRef = "";
            this.avRechercheCat2.Location = new System.Drawing.Point(124, 0);
            this.avRechercheCat2.ModeCreation = true;
            this.avRechercheCat2.Name = "avRechercheCat2";
            this.avRechercheCat2.PreActiveRechereche = false;
            this.avRechercheCat2.Size = new System.Drawing.Size(172, 21);
            this.avRechercheCat2.TabIndex = 0;
            this.avRechercheCat2.TableToUse = AvRechFile.table.Categorie2;
            this.avRechercheCat2.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechercheCat2, "");
            // 
            // vPanelCat1
            // 
            this.vPanelCat1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat1.Controls.Add(this.avRechercheCat1);
            this.vPanelCat1.Controls.Add(this.AvLabelCat1);
            this.vPanelCat1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat1.Location = new System.Drawing.Point(0, 0);
            this.vPanelCat1.Name = "vPanelCat1";
            this.vPanelCat1.Size = new System.Drawing.Size(307, 27);
            this.vPanelCat1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.vPanelCat1, "");
            // 
            // avRechercheCat1
            // 
            this.avRechercheCat1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheCat1.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avRechercheCat1.MyRecherche
            // 
            this.avRechercheCat1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheCat1.IgnoreRef = "";
            this.avRechercheCat1.Location = new System.Drawing.Point(124, 0);
            this.avRechercheCat1.ModeCreation = true;
            this.avRechercheCat1.Name = "avRechercheCat1";
            this.avRechercheCat1.PreActiveRechereche = false;
            this.avRechercheCat1.Size = new System.Drawing.Size(172, 21);
            this.avRechercheCat1.TabIndex = 0;
            this.avRechercheCat1.TableToUse = AvRechFile.table.Categorie1;
            this.avRechercheCat1.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechercheCat1, "");
            // 
            // AvLabelCat1
            // 
            this.AvLabelCat1.AutoSize = true;
            this.AvLabelCat1.BackColor = System.Drawing.Color.Transparent;
            this.AvLabelCat1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AvLabelCat1.Location = new System.Drawing.Point(-2, 5);
            this.AvLabelCat1.Name = "AvLabelCat1";
            this.AvLabelCat1.Size = new System.Drawing.Size(40, 13);
            this.AvLabelCat1.TabIndex = 4;
            this.vTooltip1.SetToolTip(this.AvLabelCat1, "");
            // 
            // vRetractGroup2Designation
            // 
            this.vRetractGroup2Designation.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup2Designation.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Designation.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup2Designation.Location = new System.Drawing.Point(3, 3);
            this.vRetractGroup2Designation.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup2Designation.Name = "vRetractGroup2Designation";
            this.vRetractGroup2Designation.Size = new System.Drawing.Size(325, 120);
            this.vRetractGroup2Designation.TabIndex = 0;
            this.vRetractGroup2Designation.Title = "Informations de base";
            this.vTooltip1.SetToolTip(this.vRetractGroup2Designation, "");
            // 
            // vRetractGroup2Designation.vPanelContainer
            // 
            this.vRetractGroup2Designation.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup2Designation.vPanelContainer.Controls.Add(this.vNumericUpDownEncombrement);
            this.vRetractGroup2Designation.vPanelContainer.Controls.Add(this.vLabel1);
            this.vRetractGroup2Designation.vPanelContainer.Controls.Add(this.vCheckBoxService);
            this.vRetractGroup2Designation.vPanelContainer.Controls.Add(this.vLabelCodeModele);
            this.vRetractGroup2Designation.vPanelContainer.Controls.Add(this.vTextBoxCodeModele);
            this.vRetractGroup2Designation.vPanelContainer.Controls.Add(this.vTextBoxLibModele);
            this.vRetractGroup2Designation.vPanelContainer.Controls.Add(this.vLabelLibModele);
            this.vRetractGroup2Designation.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup2Designation.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup2Designation.vPanelContainer.Size = new System.Drawing.Size(307, 99);
            this.vRetractGroup2Designation.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroup2Designation.vPanelContainer, "");
            // 
            // vCheckBoxService
            // 
            this.vCheckBoxService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxService.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxService.ImageFromIconPack = null;
            this.vCheckBoxService.Location = new System.Drawing.Point(124, -1);
            this.vCheckBoxService.Name = "vCheckBoxService";
            this.vCheckBoxService.Size = new System.Drawing.Size(177, 18);
            this.vCheckBoxService.TabIndex = 3;
            this.vCheckBoxService.Text = "Service";
            this.vToolTip.SetToolTip(this.vCheckBoxService, "Cocher cette case pour définir que le modèle est un service sans gestion de stock" +
                    "");
            this.vTooltip1.SetToolTip(this.vCheckBoxService, "");
            this.vCheckBoxService.UseVisualStyleBackColor = true;
            // 
            // vLabelCodeModele
            // 
            this.vLabelCodeModele.AutoSize = true;
            this.vLabelCodeModele.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeModele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeModele.Location = new System.Drawing.Point(-2, 22);
            this.vLabelCodeModele.Name = "vLabelCodeModele";
            this.vLabelCodeModele.Size = new System.Drawing.Size(69, 13);
            this.vLabelCodeModele.TabIndex = 0;
            this.vLabelCodeModele.Text = "Code modèle";
            this.vTooltip1.SetToolTip(this.vLabelCodeModele, "");
            // 
            // vTextBoxCodeModele
            // 
            this.vTextBoxCodeModele.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxCodeModele.Champs = "code_modele";
            this.vTextBoxCodeModele.FileSchema = this.fileSchemamodele;
            this.vTextBoxCodeModele.ForceColor = false;
            this.vTextBoxCodeModele.Location = new System.Drawing.Point(124, 19);
            this.vTextBoxCodeModele.Name = "vTextBoxCodeModele";
            this.vTextBoxCodeModele.Size = new System.Drawing.Size(177, 20);
            this.vTextBoxCodeModele.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.vTextBoxCodeModele, "");
            // 
            // fileSchemamodele
            // 
            this.fileSchemamodele.Table = "modele";
            // 
            // vTextBoxLibModele
            // 
            this.vTextBoxLibModele.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxLibModele.Champs = "libelle";
            this.vTextBoxLibModele.FileSchema = this.fileSchemamodele;
            this.vTextBoxLibModele.ForceColor = false;
            this.vTextBoxLibModele.Location = new System.Drawing.Point(124, 45);
            this.vTextBoxLibModele.Name = "vTextBoxLibModele";
            this.vTextBoxLibModele.Size = new System.Drawing.Size(177, 20);
            this.vTextBoxLibModele.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vTextBoxLibModele, "");
            // 
            // vLabelLibModele
            // 
            this.vLabelLibModele.AutoSize = true;
            this.vLabelLibModele.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibModele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibModele.Location = new System.Drawing.Point(-2, 48);
            this.vLabelLibModele.Name = "vLabelLibModele";
            this.vLabelLibModele.Size = new System.Drawing.Size(74, 13);
            this.vLabelLibModele.TabIndex = 2;
            this.vLabelLibModele.Text = "Libellé modèle";
            this.vTooltip1.SetToolTip(this.vLabelLibModele, "");
            // 
            // vContainerCriteres
            // 
            this.vContainerCriteres.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vContainerCriteres.Location = new System.Drawing.Point(3, 2);
            this.vContainerCriteres.Name = "vContainerCriteres";
            this.vContainerCriteres.SelectedIndex = 0;
            this.vContainerCriteres.Size = new System.Drawing.Size(374, 346);
            this.vContainerCriteres.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.vContainerCriteres, "");
            // 
            // tabPageChangePrix
            // 
            this.tabPageChangePrix.Controls.Add(this.tabFormChangePrix1);
            this.tabPageChangePrix.Location = new System.Drawing.Point(4, 23);
            this.tabPageChangePrix.Name = "tabPageChangePrix";
            this.tabPageChangePrix.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChangePrix.Size = new System.Drawing.Size(752, 358);
            this.tabPageChangePrix.TabIndex = 1;
            this.tabPageChangePrix.Text = "Changement de prix";
            this.vTooltip1.SetToolTip(this.tabPageChangePrix, "");
            this.tabPageChangePrix.UseVisualStyleBackColor = true;
            // 
            // tabFormChangePrix1
            // 
            this.tabFormChangePrix1.BackColor = System.Drawing.SystemColors.Control;
            this.tabFormChangePrix1.BHasBeenModification = false;
            this.tabFormChangePrix1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFormChangePrix1.Location = new System.Drawing.Point(3, 3);
            this.tabFormChangePrix1.Name = "tabFormChangePrix1";
            this.tabFormChangePrix1.Size = new System.Drawing.Size(746, 352);
            this.tabFormChangePrix1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.tabFormChangePrix1, "");
            // 
            // vTabPagePrixSolde
            // 
            this.vTabPagePrixSolde.Controls.Add(this.tabFormChangePrixSolde1);
            this.vTabPagePrixSolde.Location = new System.Drawing.Point(4, 23);
            this.vTabPagePrixSolde.Name = "vTabPagePrixSolde";
            this.vTabPagePrixSolde.Size = new System.Drawing.Size(752, 358);
            this.vTabPagePrixSolde.TabIndex = 2;
            this.vTabPagePrixSolde.Text = "Changement des prix de solde";
            this.vTooltip1.SetToolTip(this.vTabPagePrixSolde, "");
            // 
            // tabFormChangePrixSolde1
            // 
            this.tabFormChangePrixSolde1.BackColor = System.Drawing.SystemColors.Control;
            this.tabFormChangePrixSolde1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFormChangePrixSolde1.Location = new System.Drawing.Point(0, 0);
            this.tabFormChangePrixSolde1.Name = "tabFormChangePrixSolde1";
            this.tabFormChangePrixSolde1.Size = new System.Drawing.Size(752, 358);
            this.tabFormChangePrixSolde1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.tabFormChangePrixSolde1, "");
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.Location = new System.Drawing.Point(-2, 73);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(78, 13);
            this.vLabel1.TabIndex = 4;
            this.vLabel1.Text = "Encombrement";
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // vNumericUpDownEncombrement
            // 
            this.vNumericUpDownEncombrement.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownEncombrement.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownEncombrement.Location = new System.Drawing.Point(124, 71);
            this.vNumericUpDownEncombrement.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vNumericUpDownEncombrement.Name = "vNumericUpDownEncombrement";
            this.vNumericUpDownEncombrement.Size = new System.Drawing.Size(88, 21);
            this.vNumericUpDownEncombrement.TabIndex = 5;
            this.vTooltip1.SetToolTip(this.vNumericUpDownEncombrement, "");
            // 
            // ParamModeleModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupMain);
            this.Name = "ParamModeleModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(772, 410);
            this.vTooltip1.SetToolTip(this, "");
            this.ParentChanged += new System.EventHandler(this.ParamModeleModif_ParentChanged);
            this.AfterEnregistrement += new System.EventHandler<EventArgsNoReturns>(this.ParamModeleModif_AfterEnregistrement);
            this.vGroupMain.ResumeLayout(false);
            this.vTabControlMain.ResumeLayout(false);
            this.tabPageSaisieModele.ResumeLayout(false);
            this.vSplitContainerModele.Panel1.ResumeLayout(false);
            this.vSplitContainerModele.Panel2.ResumeLayout(false);
            this.vSplitContainerModele.ResumeLayout(false);
            this.vContainerModele.ResumeLayout(false);
            this.vTabPageModele.ResumeLayout(false);
            this.vRetractGroup2Themes.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup2Themes.ResumeLayout(false);
            this.vRetractGroup2Themes.PerformLayout();
            this.vRetractGroup2Classifications.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup2Classifications.ResumeLayout(false);
            this.vRetractGroup2Classifications.PerformLayout();
            this.vPanelTVA.ResumeLayout(false);
            this.vPanelTVA.PerformLayout();
            this.vPanelEtiquette.ResumeLayout(false);
            this.vPanelEtiquette.PerformLayout();
            this.vPanelGT.ResumeLayout(false);
            this.vPanelGT.PerformLayout();
            this.vPanelRFS.ResumeLayout(false);
            this.vPanelRFS.PerformLayout();
            this.vPanelMarque.ResumeLayout(false);
            this.vPanelMarque.PerformLayout();
            this.vRetractGroup2Categories.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup2Categories.ResumeLayout(false);
            this.vRetractGroup2Categories.PerformLayout();
            this.vPanelCat4.ResumeLayout(false);
            this.vPanelCat4.PerformLayout();
            this.vPanelCat3.ResumeLayout(false);
            this.vPanelCat3.PerformLayout();
            this.vPanelCat2.ResumeLayout(false);
            this.vPanelCat2.PerformLayout();
            this.vPanelCat1.ResumeLayout(false);
            this.vPanelCat1.PerformLayout();
            this.vRetractGroup2Designation.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup2Designation.vPanelContainer.PerformLayout();
            this.vRetractGroup2Designation.ResumeLayout(false);
            this.vRetractGroup2Designation.PerformLayout();
            this.tabPageChangePrix.ResumeLayout(false);
            this.vTabPagePrixSolde.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Raised after a criterion is added, updated, removed or restored in the criteria tab,
        /// once the price-change tab has been updated.
        /// </summary>
        internal event EventHandler EvModifCritmod;

        /// <summary>
        /// The record this form opens, saves and deletes by default is a critmod row.
        /// ModificationTClassWrite builds the model from that reference, and InstructionDelete
        /// deletes one.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "critmod";
        }

        /// <summary>
        /// Window title in creation mode, passed through LoadPack.Translate.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un modèle");
        }

        /// <summary>
        /// Called in creation mode. It returns an empty TModele, whose empty CritMods and
        /// ThemeModeles are then used by OnOpeningCreation.
        /// </summary>
        protected override TClassWrite CreationTClassWrite()
        {
            // The created model is kept in _Modele, and later steps read and write it directly.
            this._Modele = new TModele();
            return this._Modele;
        }

        /// <summary>
        /// Prepares a new model. The base step runs first, then the criteria tab, the sale-price
        /// tab, the theme list and the forced defaults are set up.
        /// </summary>
        protected override void OnOpeningCreation()
        {
            // The base creation step runs before anything here reads _Modele.
            base.OnOpeningCreation();

            ((TabFormCriteres)this.FChild[0]).SetInitialisationDatas("", this._Modele.CritMods);
            // The sale-price tab is taken off in creation. It is only filled from an existing
            // model in DataLoaded.
            this.vTabControlMain.TabPages.Remove(this.vTabPagePrixSolde);

            // Quand on ouvre une fiche de saisie en modification/création :
            // Il faut cloner la collection sur le browse
            // Il faut reset la liste sur le browse
            this.browseThemes.ClassWrites = (TClassWrites)this._Modele.ThemeModeles.Clone();

            // The theme list works on a clone. Add and remove only touch the copy until
            // Implementation copies it back into the model on save.
            this.browseThemes.GeneListeNonThread();

            // The label, grid and tax defaults from user settings apply only when those settings
            // force them.
            if (CurrentUser.Params.Comportement.ForceEtiquette)
            {
                // Because ForceGrilleTaille also stops FillUpDefault_DatasReady from replacing the
                // grid, a forced grid set here survives later subfamily or category defaults. The
                // label and tax are only filled by those defaults while they are still empty.
                this.avRechFileEtiquette.Choix = CurrentUser.Params.Comportement.EtiquetteDefault;
            }

            if (CurrentUser.Params.Comportement.ForceGrilleTaille)
            {
                this.avRechFileGrilleTailles.Choix = CurrentUser.Params.Comportement.GrilleTailleDefault;
            }

            if (CurrentUser.Params.Comportement.ForceTaxe)
            {
                this.avRechFileTaxe.Choix = CurrentUser.Params.Comportement.TaxeDefault;
            }
        }

        /// <summary>
        /// Window title in modification mode, passed through LoadPack.Translate.
        /// </summary>
        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un modèle");
        }

        /// <summary>
        /// Called in modification mode. The model is built from the critmod reference held in
        /// _Reference, which must be a string, using the loading task's reader.
        /// </summary>
        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // Both this method and CreationTClassWrite store the model in _Modele, so every later
            // step uses the same instance that the base class returned.
            this._Modele = TModele.CreateModeleOnCritmod((string)this._Reference, LoadingTraitment);
            return this._Modele;
        }

        /// <summary>
        /// Runs on the loading task before DataLoaded. The base load runs first so _Modele and its
        /// criteria exist before they are cloned and handed to the plugins.
        /// </summary>
        protected override object LoadingData(Traitment ReadingTraitment)
        {
            // The base result is returned unchanged. The work below only prepares criteria data.
            object retLoadingData = base.LoadingData(ReadingTraitment);

            // The criteria are cloned once and reused. DataLoaded uses the same copy, so edits in
            // the criteria tab do not touch the model's own collection before saving.
            if (this._CritMods == null)
            {
                this._CritMods = (TCritMods)this._Modele.CritMods.Clone();
            }

            // Each criteria plugin that supports record instructions is asked to load its data for
            // every criterion, keyed by the criterion's internal number.
            foreach (object aPlugin in ((TabFormCriteres)this.FChild[0]).PluginContainer.TabForms)
            {
                if (aPlugin is IRecordInstructionsPlugin)
                {
                    foreach (TCritMod aCriteria in this._CritMods)
                    {
                        (aPlugin as IRecordInstructionsPlugin).OnInstructionsDataLoading(this, ReadingTraitment, aCriteria.No_Interne, new object[] { aCriteria });
                    }
                }
            }

            // The loaded object is passed on to DataLoaded.
            return retLoadingData;
        }

        /// <summary>
        /// Copies the loaded model into the controls, restricts the grid and subfamily searches to
        /// the loaded grid's size group, and gives the criteria, sale-price and theme tabs their
        /// data.
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {
            // Set to 5 so that the next five calls to FillUpDefault or Categorie only count down
            // through _Dec and run no lookup. Each one lowers the count by one, and lookups start
            // again once it reaches 0. Setting the stored values on the search controls below can
            // raise their validation events. Without this counter, those events could overwrite
            // the loaded tax, label and grid with subfamily or category defaults.
            this._Lecture = 5;
            // Adds the model code to the group caption. With the designer caption Modèle and code
            // M01, it reads "Modèle : M01".
            this.vGroupMain.Text += " : " + this._Modele.Code_Modele;

            this.vTextBoxCodeModele.Text = this._Modele.Code_Modele;
            this.vTextBoxLibModele.Text = this._Modele.Libelle;
            // Encombrement is an int, and ValueInt puts it in a box that allows 0 to 1000000.
            this.vNumericUpDownEncombrement.ValueInt = this._Modele.Encombrement;

            // These assignments can raise the searches' validation events. That is why _Lecture
            // was set just before.
            this.avRechercheCodeRFS.Choix = this._Modele.No_Sous_Famille;
            this.avRechercheCat1.Choix = this._Modele.No_Categorie1;
            this.avRechercheCat2.Choix = this._Modele.No_Categorie2;
            this.avRechercheCat3.Choix = this._Modele.No_Categorie3;
            this.avRechercheCat4.Choix = this._Modele.No_Categorie4;
            this.avRechFileMarque.Choix = this._Modele.No_Marque;
            this.avRechFileGrilleTailles.Choix = this._Modele.No_Grille_Taille;
            this.avRechFileTaxe.Choix = this._Modele.No_Groupe_Taxe;
            this.avRechFileEtiquette.Choix = this._Modele.No_Etiquette;

            // Service ou non
            this.vCheckBoxService.Checked = this._Modele.TypeModeles == TypeModeles.Service;
            // The checkbox can only be edited while the model is Service or NonSpecifie. Any other
            // type keeps it locked, and Implementation then leaves that type unchanged.
            this.vCheckBoxService.Enabled = this._Modele.TypeModeles == TypeModeles.Service || this._Modele.TypeModeles == TypeModeles.Normal;

            // The grid list is limited to grids in the same size group as the loaded grid. The
            // subfamily list is limited to subfamilies whose grid is in that group. So a later
            // subfamily pick cannot bring in a grid from another size group.
            this.avRechFileGrilleTailles.Filtre = this.avRechFileGrilleTailles.Choix;
            // For a loaded grid G1, the grid search only offers grids whose no_groupe_taille
            // matches G1's. EscapeSql doubles any quote in the grid number.
            this.avRechFileGrilleTailles.SQLAddCondition = string.Format("AND grille_taille.no_groupe_taille IN(SELECT no_groupe_taille FROM grille_taille WHERE no_grille_taille = \'{0}\')", EscapeSql(this.avRechFileGrilleTailles.Choix));
            // The grid search starts disabled in the designer. It is only enabled once a grid is
            // known, either from a loaded model or from subfamily or category defaults.
            this.avRechFileGrilleTailles.Enabled = true;
            // Filtre and SQLAddCondition get the same subquery. Filtre has no leading AND and
            // SQLAddCondition does. Both allow only subfamilies whose grid is in the loaded grid's
            // size group.
            this.avRechercheCodeRFS.Filtre = string.Format("sf.no_grille_taille IN(SELECT no_grille_taille FROM grille_taille WHERE no_groupe_taille IN(SELECT no_groupe_taille FROM grille_taille WHERE no_grille_taille = \'{0}\')) ", EscapeSql(this.avRechFileGrilleTailles.Choix));
            this.avRechercheCodeRFS.SQLAddCondition = string.Format("AND sf.no_grille_taille IN(SELECT no_grille_taille FROM grille_taille WHERE no_groupe_taille IN(SELECT no_groupe_taille FROM grille_taille WHERE no_grille_taille = \'{0}\')) ", EscapeSql(this.avRechFileGrilleTailles.Choix));

            // The clone is only made here if LoadingData did not already make it, so both methods
            // share one copy.
            if (this._CritMods == null)
            {
                this._CritMods = (TCritMods)this._Modele.CritMods.Clone();
            }
            ((TabFormCriteres)this.FChild[0]).SetInitialisationDatas(this._Modele.No_Sous_Famille, this._CritMods);
            // Hooks every criterion so the instructions it renders go through the criteria tab
            // when saved.
            foreach (TCritMod aCriteria in ((TabFormCriteres)this.FChild[0]).GetAllCriteres())
            {
                aCriteria.InstructionsRendered += new TClassWrite.InstructionsRenderedEventHandler(this.critere_InstructionsRendered);
            }
            // The sale-price tab is set up only for an existing model. In creation
            // OnOpeningCreation removes its page.
            this.tabFormChangePrixSolde1.SetInitialisationDatas(this._Modele);

            // Replaces the theme list with a fresh clone of the loaded model's themes. Add and
            // delete then work on that clone until Implementation.
            this.browseThemes.ClassWrites = (TClassWrites)this._Modele.ThemeModeles.Clone();
            this.browseThemes.GeneListeNonThread();
        }

        /// <summary>
        /// Forwards the instructions a loaded criterion renders to the criteria tab, so that tab
        /// can add its own instructions for that criterion.
        /// </summary>
        private void critere_InstructionsRendered(TClassWrite Source, TClassWrite.InstructionsRenderedEventArgs Args)
        {
            // The handler is only attached to TCritMod instances in DataLoaded, so the cast holds
            // for those subscriptions.
            TCritMod aCriteria = (TCritMod)Source;
            ((TabFormCriteres)this.FChild[0]).InstructionsRendered(aCriteria, Args);
        }

        /// <summary>
        /// Runs when the form is placed in a host. It puts the criteria tab into the right-hand
        /// container and hides the fields the user settings turn off.
        /// </summary>
        private void ParamModeleModif_ParentChanged(object sender, EventArgs e)
        {
            // Length - 2 adds only FChild[0], the criteria tab. FChild[1] and the unused FChild[2]
            // are never placed in the criteria container. This runs on each parent change, so a
            // second reparenting adds the tab again.
            for (int aTabFormIndex = 0; aTabFormIndex < (this.FChild.Length - 2); aTabFormIndex++)
            {
                this.vContainerCriteres.TabForms.Add(this.FChild[aTabFormIndex]);
            }

            // Hides fields and shrinks their groups from the current user settings.
            this.DisplayCategories();
        }

        /// <summary>
        /// A newly validated grid reloads the price-change tab for the current model and that grid.
        /// </summary>
        private void avRechFileGrilleTailles_DataValidated(object sender, System.EventArgs e)
        {
            this.SetManageChangePrix(this._Modele, this.avRechFileGrilleTailles.Choix);
        }

        /// <summary>
        /// The model and grid number travel as ContextData. The background read and its callback
        /// then use the values captured at the time of the call, not the live fields.
        /// </summary>
        private void SetManageChangePrix(TModele modele, string noGrilleTaille)
        {
            // The values are captured into a context array here. The lambdas below read them back
            // from the task and reader, by index 0 for the model and index 1 for the grid.
            object[] aContext = new object[]
                                  {
                                      modele,
                                      noGrilleTaille
                                  };
            // The read runs as a background Traitment. TraitmentProc does the read and
            // TraitmentComplete shows the controls.
            Traitment aTraitmentLoadTabFormChangePrix = new Traitment();
            aTraitmentLoadTabFormChangePrix.ContextData = aContext;
            aTraitmentLoadTabFormChangePrix.TraitmentProc +=
            (source, stats) =>
            {
                // The reader shares the task's context, so the RawTraitement callback can get the
                // same model and grid number back.
                SQLDirectReader aRCtl = new SQLDirectReader(SGBDM.ListeConnexions);
                aRCtl.ContextData = source.ContextData;
                aRCtl.RawTraitement +=
                (reader) =>
                {
                    object[] aContextLu = (object[]) reader.ContextData;
                    // Hands the open reader, the model and the grid number to the price-change
                    // tab, which reads its own data from it.
                    this.tabFormChangePrix1.SetInitialisationDatas(reader, (TModele)aContextLu[0], (string)aContextLu[1]);
                };
                // Runs the reader inside the current task instead of starting a new one.
                aRCtl.Execute(source);
            };

            aTraitmentLoadTabFormChangePrix.TraitmentComplete +=
            (Traitment Source, Exception Error, ref bool ExceptionHandled) =>
                {
                    // The price controls are only shown when the load finished without error.
                    if (Error == null)
                    {
                        // DisplayControls runs only after an error-free load, so a failed load
                        // leaves the price controls as they were.
                        this.tabFormChangePrix1.DisplayControls();
                    }
                };

            // Starts the task with this form's host window as its owner.
            aTraitmentLoadTabFormChangePrix.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// A newly validated brand starts a background task whose result, if any, becomes the
        /// price-change tab's multiplier.
        /// </summary>
        private void avRechFileMarque_DataValidated(object sender, System.EventArgs e)
        {
            Traitment aTraitment = new Traitment();
            // The brand number is captured now, so a later change of choice does not affect this
            // task.
            aTraitment.ContextData = this.avRechFileMarque.Choix;
            aTraitment.TraitmentProc += this.getMultiplicateur_TraitmentProc;
            aTraitment.TraitmentComplete += this.getMultiplicateur_TraitmentComplete;
            aTraitment.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// Runs on the brand task. It reads the brand number from ContextData, and whatever value
        /// the reader leaves in its ContextReturnData is copied to the task for the completion
        /// step.
        /// </summary>
        private void getMultiplicateur_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            string chpRef = (string)Source.ContextData;

            // The query returns the scalar mult for the brand. It is null when no row matches, and
            // then the completion step does nothing.
            string sqlCommand = string.Format("SELECT mult FROM fournisseur WHERE no_marque = '{0}'", chpRef);

            SQLDirectReader aRCtl = new SQLDirectReader(SGBDM.ListeConnexions);
            aRCtl.DatasTraitment += SQLDirectReader.ReadScalarDataTraitment;
            // Starting from null means a read that stores nothing leaves null, and the completion
            // step then skips the update.
            aRCtl.ContextReturnData = null;
            aRCtl.Execute(Source);

            // Passes the reader's scalar result to the task so getMultiplicateur_TraitmentComplete
            // can read it.
            Source.ContextReturnData = aRCtl.ContextReturnData;
        }

        /// <summary>
        /// Runs when the brand task ends. It updates the multiplier only when the task had no error
        /// and returned a value.
        /// </summary>
        private void getMultiplicateur_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The scalar is cast straight to int, so the mult column must come back as an int.
            if (Error == null && Source.ContextReturnData != null)
            {
                this.tabFormChangePrix1.SetMultiplicateur((int)Source.ContextReturnData);
            }
        }

        // evenement de la listeradio TabFormCriteres dans TabFormChangePrix
        private void ParamModeleModif_EvAfterCritereAdded(object sender, EventArgs e)
        {
            // The criteria tab raises this event with the new criterion as sender, so the cast
            // relies on that.
            TCritMod aCriteria = (TCritMod)sender;

            // Keeps the price-change tab's list of criteria the same as the criteria tab's.
            this.tabFormChangePrix1.AddCritere(aCriteria);

            // Checked for null because the event may have no subscriber.
            if (this.EvModifCritmod != null)
                this.EvModifCritmod(sender, e);
        }

        /// <summary>
        /// Mirrors a criterion removal into the price-change tab, then raises EvModifCritmod with
        /// the removed criterion as sender.
        /// </summary>
        private void ParamModeleModif_EvAfterCritereRemoved(object sender, EventArgs e)
        {
            TCritMod aCriteria = (TCritMod)sender;

            this.tabFormChangePrix1.RemoveCritere(aCriteria);

            if (this.EvModifCritmod != null)
                this.EvModifCritmod(sender, e);
        }

        /// <summary>
        /// Mirrors a criterion update into the price-change tab. Only the updated criterion is
        /// passed on.
        /// </summary>
        private void ParamModeleModif_EvAfterCritereUpdated(TCritMod critereUpdated, TCritMod critereOrigine)
        {
            // The update event gives no sender, so this form is raised as the source.
            this.tabFormChangePrix1.UpdateCritere(critereUpdated);

            if (this.EvModifCritmod != null)
                this.EvModifCritmod(this, EventArgs.Empty);
        }

        /// <summary>
        /// Mirrors a restored criterion into the price-change tab, then raises EvModifCritmod with
        /// that criterion as sender.
        /// </summary>
        private void ParamModeleModif_EvAfterCritereRestored(object sender, EventArgs e)
        {
            TCritMod aCriteria = (TCritMod)sender;

            this.tabFormChangePrix1.RestoreCritere(aCriteria);

            if (this.EvModifCritmod != null)
                this.EvModifCritmod(sender, e);
        }

        /// <summary>
        /// Hides the fields that user settings turn off. The integer settings use -1 to hide, and
        /// the label, tax and grid settings are booleans. The brand row is never hidden here.
        /// </summary>
        private void DisplayCategories()
        {
            // A setting of -1 hides the field. Each hidden row's height is taken off its retract
            // group, so the groups docked below move up with no gap.
            if (CurrentUser.Params.Comportement.ULibModeles == -1)
            {
                this.vTextBoxLibModele.Hide();
                this.vLabelLibModele.Hide();
                // Only the text box height is subtracted, not the label's. With the designer
                // sizes, 120 minus 20 leaves the group 100 high.
                this.vRetractGroup2Designation.Height -= this.vTextBoxLibModele.Height;
            }

            if (CurrentUser.Params.Comportement.USous_Famille == -1)
            {
                this.vPanelRFS.Hide();
                this.vRetractGroup2Classifications.Height -= this.vPanelRFS.Height;
            }

            if (CurrentUser.Params.Comportement.UCategorie1 == -1)
            {
                this.vPanelCat1.Hide();
                // Each category row is 27 high. Hiding category 1 takes the group from 131 to 104,
                // and hiding all four leaves 23.
                this.vRetractGroup2Categories.Height -= this.vPanelCat1.Height;
            }

            if (CurrentUser.Params.Comportement.UCategorie2 == -1)
            {
                this.vPanelCat2.Hide();
                this.vRetractGroup2Categories.Height -= this.vPanelCat2.Height;
            }

            if (CurrentUser.Params.Comportement.UCategorie3 == -1)
            {
                this.vPanelCat3.Hide();
                this.vRetractGroup2Categories.Height -= this.vPanelCat3.Height;
            }

            if (CurrentUser.Params.Comportement.UCategorie4 == -1)
            {
                this.vPanelCat4.Hide();
                this.vRetractGroup2Categories.Height -= this.vPanelCat4.Height;
            }

            // Each of the label, tax and grid rows is 27 high, so hiding all three and the
            // subfamily row takes the classification group from 161 to 53.
            if (!CurrentUser.Params.Comportement.VisibleEtiquette)
            {
                this.vPanelEtiquette.Hide();
                this.vRetractGroup2Classifications.Height -= this.vPanelEtiquette.Height;
            }

            if (!CurrentUser.Params.Comportement.VisibleTaxe)
            {
                this.vPanelTVA.Hide();
                this.vRetractGroup2Classifications.Height -= this.vPanelTVA.Height;
            }

            if (!CurrentUser.Params.Comportement.VisibleGrille)
            {
                this.vPanelGT.Hide();
                this.vRetractGroup2Classifications.Height -= this.vPanelGT.Height;
            }
        }

        /// <summary>
        /// Row callback set in the constructor. The browse calls it for each theme, and it writes
        /// the theme's label into column 0.
        /// </summary>
        private void ConstructionThemeModele(TClassWrites ClassWrites, TClassWrite ClassWrite, BListViewItem Ligne)
        {
            // The collection holds TThemeModele items, so the as cast gives a theme whose Theme
            // supplies the label.
            TThemeModele aThemeModele = ClassWrite as TThemeModele;

            Ligne.data[0].donnee = aThemeModele.Theme.Libelle;
        }

        /// <summary>
        /// Adds the theme chosen in avRechFileTheme to the cloned theme collection and redraws the
        /// list. The model itself only changes in Implementation.
        /// </summary>
        private void vButtonAddTheme_Click(object sender, System.EventArgs e)
        {
            // Adds a theme only when one is chosen and it is not already in the list, so a theme
            // never appears twice.
            if (this.avRechFileTheme.Choix != "" && (this.browseThemes.ClassWrites as TThemeModeles).RetClassWrite(this.avRechFileTheme.Choix) == null)
            {
                // The new entry takes the chosen number and the text shown in the search control.
                TThemeModele aThemeModele = new TThemeModele(this.avRechFileTheme.Choix, this.avRechFileTheme.Text);
                (this.browseThemes.ClassWrites as TThemeModeles).Add(aThemeModele);
                // The list is rebuilt from the collection so the new row appears.
                this.browseThemes.GeneListeNonThread();
            }
        }

        /// <summary>
        /// Removes the selected theme from the cloned collection and its row from the list. Nothing
        /// happens when no row is selected.
        /// </summary>
        private void vButtonDeleteTheme_Click(object sender, System.EventArgs e)
        {
            // The selection index is checked against the row count before removing. The object is
            // removed from the collection and the row from the list, so both stay in step.
            if (this.browseThemes.Selected >= 0 && this.browseThemes.Selected < this.browseThemes.Items.Count)
            {
                (this.browseThemes.ClassWrites as TThemeModeles).Remove((TThemeModele)this.browseThemes.ChampDeReference);
                this.browseThemes.Items.Remove(this.browseThemes.Items[this.browseThemes.Selected]);
            }
        }

        /// <summary>
        /// A newly validated subfamily asks for that subfamily's defaults.
        /// </summary>
        private void avRechercheCodeRFS_DataValidated(object sender, System.EventArgs e)
        {
            FillUpDefault(this.avRechercheCodeRFS.Choix);
        }

        /// <summary>
        /// Looks up a subfamily's label, tax, grid and season and fills them through
        /// FillUpDefault_DatasReady. It is also called from CheckData when the tax, label or grid
        /// is missing.
        /// </summary>
        private void FillUpDefault(string chpRef)
        {
            // The count goes down before the test. So the fifth call after DataLoaded (5 to 0)
            // still skips the lookup, and the sixth is the first to query.
            this._Dec();

            // This tests the control's current choice, not chpRef. An empty subfamily never
            // queries, even if a non-empty reference is passed.
            if (this.avRechercheCodeRFS.Choix != "" && this._Lecture == 0)
            {
                // The column order matters, because FillUpDefault_DatasReady reads by index: 0
                // label, 1 tax, 2 grid, 3 season. The reference is escaped, so a quote in it
                // cannot end the literal.
                SQLReader aRCtl = new SQLReader(string.Format("SELECT sf.no_etiquette, sf.no_groupe_taxe, sf.no_grille_taille, sf.no_saison, sf.no_sous_famille FROM sous_famille AS sf LEFT JOIN saison AS s ON (s.no_saison = sf.no_saison) WHERE sf.no_sous_famille = '{0}'", EscapeSql(chpRef)));
                aRCtl.DatasReady += new SQLReader.DataReadyEventHandler(this.FillUpDefault_DatasReady);
                // The read runs asynchronously against the host window, and its rows arrive in
                // FillUpDefault_DatasReady.
                aRCtl.BeginExecute((Form)this.GetWindow());
            }
        }

        /// <summary>
        /// Same as FillUpDefault, but reads the defaults of the category numbered Cat from its own
        /// categorie table.
        /// </summary>
        private void Categorie(string chpRef, int Cat)
        {
            // Each call counts down the load counter whether or not it goes on to query.
            this._Dec();

            // An empty category reference never queries. While the load counter is above zero, the
            // call only counts down.
            if (chpRef != "" && this._Lecture == 0)
            {
                // {1} is the category number and picks both the table and the key column. For
                // example, Cat = 3 reads categorie3 where categorie3 equals the escaped reference.
                // Only the reference is escaped, so Cat must stay an int.
                SQLReader aRCtl = new SQLReader(string.Format("SELECT c.no_etiquette, c.no_groupe_taxe, c.no_grille_taille, c.no_saison FROM categorie{1} AS c  WHERE c.categorie{1} = '{0}'", EscapeSql(chpRef), Cat));
                // The category query returns the same first four columns in the same order, so
                // DatasReady2 reads them by the same indexes.
                aRCtl.DatasReady += new SQLReader.DataReadyEventHandler(this.FillUpDefault_DatasReady2);
                aRCtl.BeginExecute((Form)this.GetWindow());
            }
        }

        /// <summary>
        /// Lowers the load counter by one, stopping at 0. Starting from 5, five calls bring it to 0
        /// and later calls leave it there.
        /// </summary>
        private void _Dec()
        {
            if (this._Lecture > 0)
            {
                this._Lecture--;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, for example O'Neil
        /// becomes O''Neil. Null gives an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Applies a subfamily's defaults row by row. The label and tax are only filled when empty,
        /// the season goes to the criteria tab, and the grid is replaced unless the user settings
        /// force a grid.
        /// </summary>
        private void FillUpDefault_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // Each default fills only an empty field, so values the user already chose are kept.
            // CancelCheck is called on every row so a cancelled read stops between rows.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                // Fills the label only when none is chosen and the column is not NULL.
                if (this.avRechFileEtiquette.Choix == "" && !SqlDataResult.DataReader.IsDBNull(0))
                {
                    this.avRechFileEtiquette.Choix = SqlDataResult.DataReader.GetString(0);
                }

                if (this.avRechFileTaxe.Choix == "" && !SqlDataResult.DataReader.IsDBNull(1))
                {
                    this.avRechFileTaxe.Choix = SqlDataResult.DataReader.GetString(1);
                }

                // Column 3 is no_saison. When present, it is passed to the criteria tab to start
                // it from that season.
                if (!SqlDataResult.DataReader.IsDBNull(3))
                {
                    ((TabFormCriteres)this.FChild[0]).SetInitialisationDatas(Reader, SqlDataResult.DataReader.GetString(3));
                }

                // The grid is left alone when the user settings force a default grid. Otherwise
                // the grid choice is narrowed to its size group, enabled, and set.
                if (!SqlDataResult.DataReader.IsDBNull(2) && !CurrentUser.Params.Comportement.ForceGrilleTaille)
                {
                    // Filtre is set before Choix so the new value is checked against the new
                    // restriction.
                    this.avRechFileGrilleTailles.Filtre = SqlDataResult.DataReader.GetString(2).ToString();
                    // The grid search is limited to the new grid's size group, the same
                    // restriction DataLoaded applies to a loaded grid.
                    this.avRechFileGrilleTailles.SQLAddCondition = string.Format("AND grille_taille.no_groupe_taille IN(SELECT no_groupe_taille FROM grille_taille WHERE no_grille_taille = '{0}')", EscapeSql(SqlDataResult.DataReader.GetString(2)));
                    // Enabling here lets a model created without a loaded grid pick one once a
                    // default grid is known.
                    this.avRechFileGrilleTailles.Enabled = true;

                    // The grid is set after its filter and condition, so the new choice is checked
                    // against them.
                    this.avRechFileGrilleTailles.Choix = SqlDataResult.DataReader.GetString(2);
                }
            }
        }

        /// <summary>
        /// Applies a category's defaults from the query built by Categorie.
        /// </summary>
        private void FillUpDefault_DatasReady2(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // Same rules as FillUpDefault_DatasReady, for rows read from a categorie table.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                if (this.avRechFileEtiquette.Choix == "" && !SqlDataResult.DataReader.IsDBNull(0))
                    this.avRechFileEtiquette.Choix = SqlDataResult.DataReader.GetString(0);

                if (this.avRechFileTaxe.Choix == "" && !SqlDataResult.DataReader.IsDBNull(1))
                    this.avRechFileTaxe.Choix = SqlDataResult.DataReader.GetString(1);

                if (!SqlDataResult.DataReader.IsDBNull(3))
                    ((TabFormCriteres)this.FChild[0]).SetInitialisationDatas(Reader, SqlDataResult.DataReader.GetString(3));

                if (!SqlDataResult.DataReader.IsDBNull(2) && !CurrentUser.Params.Comportement.ForceGrilleTaille)
                {
                    this.avRechFileGrilleTailles.Filtre = SqlDataResult.DataReader.GetString(2).ToString();
                    this.avRechFileGrilleTailles.SQLAddCondition = string.Format("AND grille_taille.no_groupe_taille IN(SELECT no_groupe_taille FROM grille_taille WHERE no_grille_taille = '{0}')", EscapeSql(SqlDataResult.DataReader.GetString(2)));
                    this.avRechFileGrilleTailles.Enabled = true;

                    this.avRechFileGrilleTailles.Choix = SqlDataResult.DataReader.GetString(2);
                }
            }
        }

        /// <summary>
        /// Validates the form before saving. It returns false when any required search value is
        /// missing or unknown, a required field is empty, or the criteria tab rejects its data.
        /// </summary>
        protected override bool CheckData()
        {
            // Starts valid, and each failed check below clears it.
            bool retVérifier = true;

            // Every failed check clears the result but does not return. All invalid fields are
            // flagged at once instead of stopping at the first.
            if (!this.avRechFileTaxe.CheckMustExist(true))
            {
                // On a missing tax, label or grid, the subfamily defaults are looked up again so
                // the empty fields can be filled before the next save attempt.
                this.FillUpDefault(this.avRechercheCodeRFS.Choix);
                // FillUpDefault lowers _Lecture as well. If the counter were still 5, three failed
                // checks would bring it to 2 without running a query.
                retVérifier = false;
            }

            if (!this.avRechFileEtiquette.CheckMustExist(true))
            {
                this.FillUpDefault(this.avRechercheCodeRFS.Choix);
                retVérifier = false;
            }

            if (!this.avRechFileGrilleTailles.CheckMustExist(true))
            {
                this.FillUpDefault(this.avRechercheCodeRFS.Choix);
                retVérifier = false;
            }

            // A setting of 1 makes the field required, and -1 hides it (see DisplayCategories).
            if (CurrentUser.Params.Comportement.ULibModeles == 1 && this.vTextBoxLibModele.Text == "")
            {
                // The empty field is marked with a VCtrlHotSpot. Every required-field check here
                // uses the same code.
                new VCtrlHotSpot(this.vTextBoxLibModele, 150994945);
                retVérifier = false;
            }

            if (CurrentUser.Params.Comportement.USous_Famille == 1 && this.avRechercheCodeRFS.Text == "")
            {
                new VCtrlHotSpot(this.avRechercheCodeRFS, 150994945);
                retVérifier = false;
            }

            if (CurrentUser.Params.Comportement.UCategorie1 == 1 && this.avRechercheCat1.Text == "")
            {
                new VCtrlHotSpot(this.avRechercheCat1, 150994945);
                retVérifier = false;
            }

            if (CurrentUser.Params.Comportement.UCategorie2 == 1 && this.avRechercheCat2.Text == "")
            {
                new VCtrlHotSpot(this.avRechercheCat2, 150994945);
                retVérifier = false;
            }

            if (CurrentUser.Params.Comportement.UCategorie3 == 1 && this.avRechercheCat3.Text == "")
            {
                new VCtrlHotSpot(this.avRechercheCat3, 150994945);
                retVérifier = false;
            }

            if (CurrentUser.Params.Comportement.UCategorie4 == 1 && this.avRechercheCat4.Text == "")
            {
                new VCtrlHotSpot(this.avRechercheCat4, 150994945);
                retVérifier = false;
            }

            // The criteria tab runs its own checks on all criteria.
            if (!((TabFormCriteres)this.FChild[0]).CheckDatas())
            {
                retVérifier = false;
            }

            // The subfamily and brand searches must hold known values, in addition to the
            // required-field checks above.
            if (!this.avRechercheCodeRFS.CheckMustExist(true))
            {
                retVérifier = false;
            }

            if (!this.avRechFileMarque.CheckMustExist(true))
            {
                retVérifier = false;
            }

            // The model code is always required, whatever the user settings.
            if (this.vTextBoxCodeModele.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxCodeModele, 150994945);
                retVérifier = false;
            }

            //Verification pour changement de prix de solde :
            this.tabFormChangePrixSolde1.CheckData();

            // The sale-price check runs, but its result does not change the return value.
            return retVérifier;
        }

        /// <summary>
        /// Copies the controls into the model about to be saved, including the themes from the
        /// cloned list and the criteria from the criteria tab.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            // The base class passes the TModele it was given by CreationTClassWrite or
            // ModificationTClassWrite.
            TModele Modele = (TModele)TModule;

            Modele.Code_Modele = this.vTextBoxCodeModele.Text;
            Modele.Libelle = this.vTextBoxLibModele.Text;
            Modele.No_Etiquette = this.avRechFileEtiquette.Choix;
            Modele.No_Groupe_Taxe = this.avRechFileTaxe.Choix;
            Modele.No_Grille_Taille = this.avRechFileGrilleTailles.Choix;
            Modele.No_Sous_Famille = this.avRechercheCodeRFS.Choix;
            Modele.No_Marque = this.avRechFileMarque.Choix;
            // The numeric box's value is written back as an int.
            Modele.Encombrement = this.vNumericUpDownEncombrement.ValueInt;

            // Checked always gives Service. Unchecked gives NonSpecifie only when the box is
            // editable, so a locked non-service type is kept as it was.
            if (this.vCheckBoxService.Checked)
                Modele.TypeModeles = TypeModeles.Service;
            else if (this.vCheckBoxService.Enabled)
                Modele.TypeModeles = TypeModeles.Normal;

            // An empty choice means no existing category was picked. The typed text then becomes
            // the label of a category to create (the category searches are in creation mode).
            // Otherwise the picked number is linked.
            if (this.avRechercheCat1.Choix == "")
            {
                // The typed label goes onto the model's Categorie1 object, and No_Categorie1 is
                // left as it was.
                Modele.Categorie1.Libelle = this.avRechercheCat1.Text;
            }
            else
            {
                Modele.No_Categorie1 = this.avRechercheCat1.Choix;
            }

            if (this.avRechercheCat2.Choix == "")
            {
                Modele.Categorie2.Libelle = this.avRechercheCat2.Text;
            }
            else
            {
                Modele.No_Categorie2 = this.avRechercheCat2.Choix;
            }

            if (this.avRechercheCat3.Choix == "")
            {
                Modele.Categorie3.Libelle = this.avRechercheCat3.Text;
            }
            else
            {
                Modele.No_Categorie3 = this.avRechercheCat3.Choix;
            }

            if (this.avRechercheCat4.Choix == "")
            {
                Modele.Categorie4.Libelle = this.avRechercheCat4.Text;
            }
            else
            {
                Modele.No_Categorie4 = this.avRechercheCat4.Choix;
            }

            // Copies the edited clone of the theme list back into the model's own collection.
            Modele.ThemeModeles.Implementation(this.browseThemes.ClassWrites);
            // The criteria are taken from the criteria tab, not from _CritMods, so any change made
            // in the tab is saved.
            Modele.CritMods.Implementation(((TabFormCriteres)this.FChild[0]).GetAllCriteres());
            // Each criterion to write adds the sale-price instructions for that criterion when it
            // renders its own instructions.
            foreach (TCritMod aCrit in Modele.CritMods)
            {
                aCrit.InstructionsRendered += new TClassWrite.InstructionsRenderedEventHandler(this.critToWrite_InstructionsRendered);
            }
        }

        /// <summary>
        /// Called when a criterion being saved renders its instructions. It asks the sale-price tab
        /// for that criterion's instructions and adds them to the same list.
        /// </summary>
        private void critToWrite_InstructionsRendered(TClassWrite Source, TClassWrite.InstructionsRenderedEventArgs Args)
        {
            TCritMod aCrit = (TCritMod) Source;

            // The sale-price tab builds instructions for this criterion, or returns null.
            Instructions retInstructions = this.tabFormChangePrixSolde1.Enregistrer(aCrit);

            // A null result means no sale-price change for this criterion, so nothing is added.
            if (retInstructions != null)
            {
                Args.RenderedInstructions.Add(retInstructions);
            }
        }

        private delegate DialogResult TAppelWindows();

        /// <summary>
        /// The model being edited, set by CreationTClassWrite or ModificationTClassWrite and read
        /// by almost every other method.
        /// </summary>
        private TModele _Modele;

        /// <summary>
        /// Shared clone of the model's criteria. LoadingData gives it to the criteria plugins and
        /// DataLoaded gives it to the criteria tab.
        /// </summary>
        internal TCritMods _CritMods;

        /// <summary>
        /// References of the models deleted when _Dialog is Yes. Each item is converted to a string
        /// for Delete.Modele.
        /// </summary>
        public object[] ReferenceModele;
        /// <summary>
        /// Asks whether to delete the whole model, only the criterion, or nothing. The message box
        /// is owned by the host window's owner, and the answer is returned to the caller.
        /// </summary>
        internal DialogResult AppelWindows()
        {
            // Cancel is the default button, so pressing Enter deletes nothing.
            return MessageBox.Show(((Form)this.GetWindow()).Owner, LoadPack.Translate("Voulez-vous supprimer le modèle ou seulement ce critère?\n \"Oui\" pour le modèle, \"Non\" pour le critère ou \"Annuler\" pour ne rien faire"), LoadPack.Translate("- Attention -"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
        }

        /// <summary>
        /// Deletes according to _Dialog, which must already hold the user's answer when this runs.
        /// </summary>
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            // No deletes only this criterion record, through the base path. Yes deletes every
            // model listed in ReferenceModele. Any other answer deletes nothing.
            if (this._Dialog == DialogResult.No)
            {
                base.DeletingData(DeleteTraitment, reference, Quarantaine);
            }
            else if (this._Dialog == DialogResult.Yes)
            {
                this.DeleteRecordModele(DeleteTraitment, this.ReferenceModele, Quarantaine);
            }
        }

        /// <summary>
        /// Builds the delete instruction for one critmod record from its reference and quarantine
        /// value.
        /// </summary>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return Delete.Critmod(reference, Quarantaine);
        }

        /// <summary>
        /// Deletes several models in one batch. It builds one Delete.Modele per reference and sends
        /// them all to the replicator in a single message. For two references it sends two
        /// instructions together.
        /// </summary>
        public void DeleteRecordModele(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Instructions aCommand = new Instructions();

            // reference and Quarantaine are read at the same index, so Quarantaine must be at
            // least as long as reference.
            for (int index = 0; index < reference.Length; index++)
            {
                // Convert.ToString turns a null reference or quarantine item into an empty string.
                aCommand.Add(Delete.Modele(Convert.ToString(reference[index]), Convert.ToString(Quarantaine[index])));
            }

            RepMessage aMessage = SGBDM.SendToReplicateur(DeleteTraitment, aCommand);
            // Any replicator answer other than 250 is raised as a RepException, which fails the
            // delete.
            if (aMessage.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                // The exception carries the replicator's message, so the caller sees its answer.
                throw new RepException(aMessage);
            }
        }

        /// <summary>
        /// Runs after the record is written and saves the price-change tab's edits.
        /// </summary>
        private void ParamModeleModif_AfterEnregistrement(object sender, EventArgsNoReturns e)
        {
            // Price changes are saved after the record itself, using the references returned by
            // the save, inside the save's own task: the window closes once that task ends, which
            // would cancel a task of its own.
            this.tabFormChangePrix1.Enregistrer(e.NoReturns, e.WritingTraitment);
        }
    }
}
