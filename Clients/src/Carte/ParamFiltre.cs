/*
 * Provides the editing screen for one selector record (TSelecteur): a label, a type, a numeric
 * value, rounding settings and an article filter. SetBrowseContext supplies the selector
 * collection and the type for new records. CreationTClassWrite or ModificationTClassWrite then
 * sets the shared _Selecteur field. Next, OnOpeningCreation or DataLoaded fills the controls from
 * it. CheckData requires a label, and Implementation copies the controls back, storing the filter
 * and the rounding as XML strings. The rounding group's collapse and expand events resize the
 * split container that holds it and the filter editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using ObnoTor;
using Filters;
using Parametrage.Controls;
using LectureCodeBarres;
using DesignProgress;
using GestionBase;
using GestionBase.ClassWrite;
using MelnoBex;
using Parametre;

namespace Clients.Carte
{
    public class ParamFiltre : TemplateRecord.RecordMemTClassWrite
    {
        #region Variables
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.AvComboBoxEnum avComboBoxEnum1;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VNumericUpDown vNumericUpDown1;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VTextBox vTextBox1;
        /// <summary>
        /// Holds the article filter that filtersControl1 edits; its XMLFilter string is what the
        /// record keeps in ParamSelecteur.
        /// </summary>
        private ExtractionWindow.FrontEndFilterComponent extractComponent1;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        /// <summary>
        /// Edits the rounding settings, which the record stores as XML produced by Arrondi.ToXml.
        /// </summary>
        private ControlArrondi controlArrondi1;
        private ExtractionWindow.FiltersControl filtersControl1;
        private MelnoBex.VSeparator vSeparator2;
        /// <summary>
        /// The record being edited; it stays null until CreationTClassWrite or
        /// ModificationTClassWrite runs, and every load and save step goes through it.
        /// </summary>
        private TSelecteur _Selecteur;
        /// <summary>
        /// Type given by the caller through SetBrowseContext and applied to each newly created
        /// record.
        /// </summary>
        private RepCommon.TypeSelecteur _TypeSelecteur;
        /// <summary>
        /// Collection received in SetBrowseContext, also handed to the base class as _ClassWrites.
        /// </summary>
        private TSelecteurs _Selecteurs;
        #endregion

        /// <summary>
        /// The designer container also owns extractComponent1, because that component was
        /// constructed with this.components, so it is disposed here too.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamFiltre));
            this.extractComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.controlArrondi1 = new Parametrage.Controls.ControlArrondi();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.SuspendLayout();
            // 
            // extractComponent1
            // 
            this.extractComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
            this.extractComponent1.Name_OwnedFilter = "";
            this.extractComponent1.No_OwnedFilter = "";
            this.extractComponent1.XMLFilter = "";
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(0, 70);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(631, 6);
            this.vSeparator1.TabIndex = 6;
            this.vSeparator1.TabStop = false;
            // 
            // avComboBoxEnum1
            // 
            this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnum1.DropDownWidth = 193;
            this.avComboBoxEnum1.Enumeration = "RepCommon.TypeSelecteur,RepCommon";
            this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.FormattingEnabled = true;
            this.avComboBoxEnum1.Location = new System.Drawing.Point(132, 43);
            this.avComboBoxEnum1.Name = "avComboBoxEnum1";
            this.avComboBoxEnum1.Size = new System.Drawing.Size(205, 21);
            this.avComboBoxEnum1.TabIndex = 3;
            this.avComboBoxEnum1.DataChanged += new System.EventHandler(this.avComboBoxEnum1_DataChanged);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 46);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(114, 13);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "&Type de filtre selecteur";
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(343, 46);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(90, 13);
            this.vLabel2.TabIndex = 4;
            this.vLabel2.Text = "&Nombre de points";
            // 
            // vNumericUpDown1
            // 
            this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDown1.Location = new System.Drawing.Point(532, 43);
            this.vNumericUpDown1.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.vNumericUpDown1.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDown1.Name = "vNumericUpDown1";
            this.vNumericUpDown1.SelectionLength = 0;
            this.vNumericUpDown1.SelectionStart = 0;
            this.vNumericUpDown1.Size = new System.Drawing.Size(99, 21);
            this.vNumericUpDown1.TabIndex = 5;
            this.vNumericUpDown1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDown1.ValueDouble = 0D;
            this.vNumericUpDown1.ValueInt = 0;
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(3, 15);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(37, 13);
            this.vLabel3.TabIndex = 0;
            this.vLabel3.Text = "&Libelle";
            // 
            // vTextBox1
            // 
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(132, 12);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(205, 20);
            this.vTextBox1.TabIndex = 1;
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.vSplitContainer1.IsSplitterFixed = true;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 82);
            this.vSplitContainer1.Name = "vSplitContainer1";
            this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vRetractGroup21);
            this.vSplitContainer1.Panel1MinSize = 22;
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.filtersControl1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vSeparator2);
            this.vSplitContainer1.Size = new System.Drawing.Size(631, 339);
            this.vSplitContainer1.SplitterDistance = 110;
            this.vSplitContainer1.TabIndex = 7;
            this.vSplitContainer1.TabStop = false;
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(631, 110);
            this.vRetractGroup21.TabIndex = 0;
            this.vRetractGroup21.Title = "Gestions des arrondis";
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.controlArrondi1);
            this.vRetractGroup21.vPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(613, 89);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vRetractGroup21.Expanded += new System.EventHandler(this.vRetractGroup21_Expanded);
            this.vRetractGroup21.Collapsed += new System.EventHandler(this.vRetractGroup21_Collapsed);
            // 
            // controlArrondi1
            // 
            this.controlArrondi1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.controlArrondi1.Arrondi = ((TemplateObjet.ParamsControl.TypeParametre.Arrondi)(resources.GetObject("controlArrondi1.Arrondi")));
            this.controlArrondi1.BackColor = System.Drawing.SystemColors.Control;
            this.controlArrondi1.Location = new System.Drawing.Point(0, 0);
            this.controlArrondi1.Name = "controlArrondi1";
            this.controlArrondi1.Size = new System.Drawing.Size(613, 89);
            this.controlArrondi1.TabIndex = 0;
            // 
            // filtersControl1
            // 
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filtersControl1.ExtractComponent = this.extractComponent1;
            this.filtersControl1.Location = new System.Drawing.Point(0, 6);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 135);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.QuarantaineDisabled = true;
            this.filtersControl1.Size = new System.Drawing.Size(631, 219);
            this.filtersControl1.TabIndex = 1;
            // 
            // vSeparator2
            // 
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vSeparator2.Location = new System.Drawing.Point(0, 0);
            this.vSeparator2.Name = "vSeparator2";
            this.vSeparator2.Size = new System.Drawing.Size(631, 6);
            this.vSeparator2.TabIndex = 0;
            this.vSeparator2.TabStop = false;
            // 
            // ParamFiltre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vTextBox1);
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.vNumericUpDown1);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.avComboBoxEnum1);
            this.Controls.Add(this.vSeparator1);
            this.Name = "ParamFiltre";
            this.Size = new System.Drawing.Size(631, 421);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #region Constructeur/Destructeur
        public ParamFiltre()
        {
            //
            // requis pour la prise en charge du Concepteur Windows Form
            //
            InitializeComponent();
        }
        #endregion


        #region Modèle
        /// <summary>
        /// Both titles are empty here; the visible titles are set on MainContainer in
        /// OnOpeningCreation and in the Shown handlers.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            return "";
        }

        protected override string GetTitleOnUpdate()
        {
            return "";
        }

        protected override TClassWrite CreationTClassWrite()
        {
            this._Selecteur = new TSelecteur();
            // A new selector takes the type passed in SetBrowseContext, so SetBrowseContext must
            // run before creation opens.
            this._Selecteur.Type = this._TypeSelecteur;
            return this._Selecteur;
        }

        /// <summary>
        /// LoadingTraitment is not read; the record comes only from _Reference.
        /// </summary>
        protected override TClassWrite ModificationTClassWrite(Traitment LoadingTraitment)
        {
            // In modification the edited record is the reference loaded by the base class; the
            // cast fails if it is not a TSelecteur.
            this._Selecteur = (TSelecteur)this._Reference;
            return this._Selecteur;
        }
        #endregion

        #region -> Evenements
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // The catalogue query is set before the filter is read back, so the stored filter
            // belongs to this item, model and variant column set; {0} is filled with 0.
            this.extractComponent1.FilterQuery(string.Format("SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n4.libelle, lt.libelle, a.no_article, {0}, a.no_critmod, a.no_libtaille " +
                " FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) LEFT JOIN " +
                "niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)", 0));
            // The empty filter and the empty rounding are written into the new record at once, so
            // a save without edits still stores valid XML.
            this._Selecteur.ParamSelecteur = this.extractComponent1.XMLFilter;
            // Replaces the rounding that InitializeComponent loaded from the resources with an
            // empty one, so new records start without rounding.
            this.controlArrondi1.Arrondi = TemplateObjet.ParamsControl.TypeParametre.Arrondi.Empty();
            this._Selecteur.Arrondi = this.controlArrondi1.Arrondi.ToXml();
            // ForceNew is called after the defaults are set, and before the combo is synchronised
            // to the record type.
            this._Selecteur.ForceNew();
            this.avComboBoxEnum1.SelectedItem = this._Selecteur.Type;
            // _SelonType runs after the combo has its type, so the value label and decimal places
            // match the type before the user types a value.
            _SelonType();
            // The caller's type is written into the record again after ForceNew and after the
            // combo has been set from the record.
            this._Selecteur.Type = this._TypeSelecteur;

            // A gift selection keeps its type locked and has no rounding: the group is collapsed,
            // then disabled so it cannot be reopened.
            if (this._Selecteur.Type == RepCommon.TypeSelecteur.Cadeaux)
            {
                // The combo is disabled so a gift selection cannot be turned into an article
                // selection.
                this.avComboBoxEnum1.Enabled = false;
                this.MainContainer.SetTitle(LoadPack.Translate("Création d'une sélection de cadeaux"));
                this.vRetractGroup21.Collapse();
                this.vRetractGroup21.Enabled = false;
            }
            else
            {
                // Other selections may only switch between Article and Pourcentage; Points is
                // removed from the list.
                _SupCadeaux();
                this.MainContainer.SetTitle(LoadPack.Translate("Création d'une sélection d'article"));
            }
        }

        protected override bool CheckData()
        {
            // Despite its name, true means the data is valid; the method returns false only when
            // the label is empty.
            bool erreur = true;
            // The label is the only required field; an empty label shows a hotspot on the text box
            // and blocks the save.
            if (this.vTextBox1.Text == "")
            {
                // The hotspot object is created for its effect on the text box and is not stored.
                new VCtrlHotSpot(this.vTextBox1, 150994945) ;
                erreur = false;
            }
            return erreur;
        }

        /// <summary>
        /// Fills every control from _Selecteur in modification; the LoadedData argument itself is
        /// not read.
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {
            this.extractComponent1.FilterQuery(string.Format("SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n4.libelle, lt.libelle, a.no_article, {0}, a.no_critmod, a.no_libtaille " +
                " FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) LEFT JOIN " +
                "niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)", 0));
            // The query must be set before the saved XML filter is applied, as during creation.
            this.extractComponent1.XMLFilter = this._Selecteur.ParamSelecteur;

            // Rebuilds the rounding object from the XML string that Implementation or
            // OnOpeningCreation stored in the record.
            this.controlArrondi1.Arrondi = TemplateObjet.SerializableXml<TemplateObjet.ParamsControl.TypeParametre.Arrondi>.LoadFromXML(this._Selecteur.Arrondi);

            this.vTextBox1.Text = this._Selecteur.Libelle;
            // Donnee must lie between 0 and 1 000 000 000, the spin box bounds, or setting Value
            // fails.
            this.vNumericUpDown1.Value = this._Selecteur.Donnee;
            this.avComboBoxEnum1.SelectedItem = this._Selecteur.Type;
            // Runs after SelectedItem is set, so the label and decimal places follow the loaded
            // type; for a Cadeaux record, the label becomes the points label with 0 decimals.
            _SelonType();

            // Gift records get the same lock as in creation, but the collapse and the title are
            // deferred.
            if (this._Selecteur.Type == RepCommon.TypeSelecteur.Cadeaux)
            {
                this.avComboBoxEnum1.Enabled = false;
                // The title and the collapse wait for the form's Shown event, since the hosting
                // form and its container are only complete once shown.
                this.FindForm().Shown += new System.EventHandler(ParamFiltre_Shown);
            }
            else
            {
                // As in creation, Cadeaux is removed from the combo so an article selection cannot
                // switch to points.
                _SupCadeaux();
                // For article selections only the title changes when the form is shown; the
                // rounding group stays open and enabled.
                this.FindForm().Shown += new System.EventHandler(ParamFiltre_Shown2);
            }
        }

        void ParamFiltre_Shown2(object sender, System.EventArgs e)
        {
            this.MainContainer.SetTitle(LoadPack.Translate("Modification d'une sélection d'article"));
        }

        /// <summary>
        /// Collapsing raises vRetractGroup21_Collapsed, which shrinks the top split panel before
        /// the group is disabled.
        /// </summary>
        void ParamFiltre_Shown(object sender, System.EventArgs e)
        {
            this.vRetractGroup21.Collapse();
            this.vRetractGroup21.Enabled = false;
            this.MainContainer.SetTitle(LoadPack.Translate("Modification d'une sélection de cadeaux"));
        }

        /// <summary>
        /// Copies every field of the screen into the record; the type comes back from the combo, so
        /// a locked Points combo still writes Points.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            // The cast fails if the base class passes anything other than a TSelecteur.
            TSelecteur TSelect = (TSelecteur)TModule;
            TSelect.ParamSelecteur = this.extractComponent1.XMLFilter;
            TSelect.Arrondi = this.controlArrondi1.Arrondi.ToXml();
            TSelect.Libelle = this.vTextBox1.Text;
            TSelect.Donnee = this.vNumericUpDown1.Value;
            // The combo item is cast directly to the enum, so it must hold a TypeSelecteur value
            // when saving.
            TSelect.Type = (RepCommon.TypeSelecteur)this.avComboBoxEnum1.SelectedItem;
        }

        /// <summary>
        /// Ne garde que les types "Article" et "Pourcentage"
        /// </summary>
        private void _SupCadeaux()
        {
            // Filter narrows the combo to the two listed values; Cadeaux is absent, so the user
            // can choose only between a fixed amount and a percentage.
            this.avComboBoxEnum1.Filter(new object[] { RepCommon.TypeSelecteur.ArticleFix, RepCommon.TypeSelecteur.ArticleP100 });
        }

        /// <summary>
        /// Points are whole numbers, so no decimals; amounts and percentages use the user's decimal
        /// setting. For example, with that setting at 2, 12.5 shows as 12.50.
        /// </summary>
        private void _SelonType()
        {
            // A value outside the three cases leaves the decimal places and the label unchanged.
            switch ((RepCommon.TypeSelecteur)this.avComboBoxEnum1.SelectedItem)
            {
                case RepCommon.TypeSelecteur.ArticleFix:
                    this.vNumericUpDown1.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                    this.vLabel2.Text = LoadPack.Translate("Montant par article");
                    break;
                case RepCommon.TypeSelecteur.ArticleP100:
                    this.vNumericUpDown1.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                    this.vLabel2.Text = LoadPack.Translate("Pourcentage du prix de l'article");
                    break;
                case RepCommon.TypeSelecteur.Cadeaux:
                    // Points have no decimals, so a value of 250 shows as 250.
                    this.vNumericUpDown1.DecimalPlaces = 0;
                    this.vLabel2.Text = LoadPack.Translate("Nombre de points");
                    break;
            }
        }

        /// <summary>
        /// Data is an object array: index 0 holds the selector collection, index 1 the selector
        /// type used at creation.
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            // For example, Data = new object[] { selectors, TypeSelecteur.Cadeaux } opens creation
            // as a gift selection with the type combo locked.
            this._Selecteurs = (TSelecteurs)((object[])Data)[0];
            // The base class works on the same collection through _ClassWrites.
            this._ClassWrites = this._Selecteurs;
            this._TypeSelecteur = (RepCommon.TypeSelecteur)((object[])Data)[1];
        }
        #endregion

        /// <summary>
        /// Raised when the combo's value changes, keeping the value label and the decimal places in
        /// step with the chosen type.
        /// </summary>
        private void avComboBoxEnum1_DataChanged(object sender, System.EventArgs e)
        {
            _SelonType();
        }

        private void vRetractGroup21_Collapsed(object sender, System.EventArgs e)
        {
            // The fixed panel is released while the splitter moves, then fixed again, so the
            // rounding panel keeps its new height when the form is resized.
            this.vSplitContainer1.FixedPanel = FixedPanel.None;
            // The splitter distance is the height of the top panel; setting it to the group's
            // collapsed height gives the filter editor the freed space.
            this.vSplitContainer1.SplitterDistance = this.vRetractGroup21.CollapseSize.Height;
            this.vSplitContainer1.FixedPanel = FixedPanel.Panel1;
        }

        private void vRetractGroup21_Expanded(object sender, System.EventArgs e)
        {
            this.vSplitContainer1.FixedPanel = FixedPanel.None;
            // Restores the top panel to the expanded group's height; at design time both are 110,
            // so the rounding control is fully visible again.
            this.vSplitContainer1.SplitterDistance = this.vRetractGroup21.ExpandSize.Height;
            this.vSplitContainer1.FixedPanel = FixedPanel.Panel1;
        }
    }
}
