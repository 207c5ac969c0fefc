/*
 * Presents a selector bar for model criterion rows (critmod) made of a search box, previous and
 * next buttons, a filter button, a stock sheet button and a barcode field. Lecture runs the query
 * from SQLRecherche through a progress task and stores the ordered c.no_critmod values in
 * _ListeNo. OnSuivant and OnPrecedent, reached through the buttons or PageDown and PageUp, move
 * _Index through that list and write the value at that position into avRecherche.Choix. The
 * supplier number, the filter button and SetFilterComponent all change the query and then call
 * Lecture again. Events from the inner search and barcode controls are raised again under this
 * control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using Templates;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using TemplateObjet.API;
using Listes;
using Browse;
using Parametre;
using DesignProgress;
using RepGestionSQL;
using RepCommon;
using RenraLix;
using MelnoBex;
using ExtractionWindow;
using Filters;

namespace SelectionUniversel
{
    public partial class AvSelectCritere 
        : VUserControl
    {
        #region Variable privée
        // Auto chargement
        private bool _AutoLoad = true;
        // Auto selection
        private bool _AutoSelect = true;
        #endregion

        #region Variables internes
        /// <summary>
        /// Supplier number used to restrict both the search box and the list query; an empty string
        /// means no restriction.
        /// </summary>
        protected string _No_Fournisseur = "";
        /// <summary>
        /// Ordered c.no_critmod values loaded by Lecture. It is null when nothing is loaded, when
        /// the query returns no rows, or after the list is cancelled, so it is never left as an
        /// empty list.
        /// </summary>
        internal List<string> _ListeNo;
        /// <summary>
        /// Position of the current entry in _ListeNo. Lecture sets it to -1 when AutoSelect is off,
        /// which means no entry has been chosen yet.
        /// </summary>
        private int _Index = 0;
        private VMenuItem AnnulationCollection;
        public RenraLix.AvRecherche.OnClick_vBRecherche onClick_vBRecherche;
        #endregion

        #region Implémentation des propriétés
        /// <summary>
        /// Setting this rebuilds the supplier clause of the search box and reloads the list. The
        /// value is written with quotes doubled, so A'B becomes 'A''B'.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string No_Fournisseur
        {
            set
            {
                _No_Fournisseur = value;
                // A null value is not equal to "", so it takes this branch and the clause compares
                // against an empty string.
                if (_No_Fournisseur != "")
                {
                    // SqlAddWhere gets a bare condition, while SQLAddCondition gets the same
                    // condition with a leading AND, for use after an existing WHERE.
                    AvRecherche.SqlAddWhere = string.Format("lfm.no_fournisseur = '{0}' ", (_No_Fournisseur ?? "").Replace("'", "''"));
                    AvRecherche.SQLAddCondition = string.Format("AND lfm.no_fournisseur = '{0}' ", (_No_Fournisseur ?? "").Replace("'", "''"));
                }
                else
                {
                    AvRecherche.SqlAddWhere = "";
                    AvRecherche.SQLAddCondition = "";
                }
                // Reloads the list so that the previous and next buttons follow the new supplier
                // at once.
                Lecture();
            }
            get
            {
                return _No_Fournisseur;
            }
        }

        /// <summary>
        /// Lecture automatique des modeles ou critère
        /// </summary>
        [Category("AvSelectCritere")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Lecture automatique des modeles ou critère")]
        public bool AutoLoad
        {
            // Read only by the Load handler, so it decides whether the list is read when the
            // control first loads.
            get
            {
                return this._AutoLoad;
            }
            set
            {
                this._AutoLoad = value;
            }
        }
        
        /// <summary>
        /// Auto-sélectione le modèle après la lecture
        /// </summary>
        [Category("AvSelectCritere")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Auto-sélectione le modèle après la lecture")]
        public bool AutoSelect
        {
            // When false, Lecture loads the list but sets _Index to -1 instead of selecting the
            // first entry.
            get
            {
                return this._AutoSelect;
            }
            set
            {
                this._AutoSelect = value;
            }
        }

        /// <summary>
        /// Passes straight through to the search box; the value is a c.no_critmod number, the same
        /// kind of key stored in _ListeNo.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string Choix
        {
            set { this.avRecherche.Choix = value; }
            get { return this.avRecherche.Choix;}
        }

        /// <summary>
        /// Displayed text of the search box, not its selected key.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string ModeleText
        {
            get { return this.avRecherche.Text; }
            set { this.avRecherche.Text = value;}
        }

        /// <summary>
        /// Text of the barcode field; ReInitFields clears it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string CodeBarreText
        {
            get { return this.controlCodeBarres.Text; }
            set { this.controlCodeBarres.Text = value; }
        }

        /// <summary>
        /// Exposes the inner search control so callers can change its SQL settings, as the
        /// No_Fournisseur setter does.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public AvRecherche AvRecherche 
        {
            get 
            { 
                return this.avRecherche; 
            }
        }
        #endregion

        #region Implémentation des Evenements
        /// <summary>
        /// Raised again from the search box when a row is chosen through its selection button.
        /// </summary>
        [Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Evénement produit par la selection à l'aide du bouton. Attention : ne peut être nul")]
        public event ManagingParent.SelectEventHandler ApresSelectionParBouton;
        /// <summary>
        /// Evénement qui se produit si le modèle est changé
        /// </summary>
		[Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Evénement produit lors du changement de la sélection")]
        public event EventHandler DataChanged;
        
        /// <summary>
        /// Evénement qui se produit si le modèle est changé
        /// </summary>
		[Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Evénement produit lors du changement validé de la sélection")]
        public event EventHandler DataValidated;

        /// <summary>
        /// Se produit lorsque la valeur de saisie est chargée et validée par un tab
        /// </summary>
		[Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Se produit lorsque la valeur de saisie est chargée et validée par un tab")]
        public event EventHandler AvValidated;

        /// <summary>
        /// Raised again from the search box when its entry is not validated.
        /// </summary>
        [Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Se produit lorsque la valeur de saisie est chargée et validée par un tab")]
        public event EventHandler AvNonValidated;

        /// <summary>
        /// Raised after Lecture finishes without error, whether or not rows were found, and after
        /// the list is cancelled from the context menu.
        /// </summary>
        [Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Se produit après la construction des listes de modèle")]
        public event EventHandler EvNewListModele;

        /// <summary>
        /// Raised again from the standard Validated event of the search box.
        /// </summary>
        [Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Validated du control de recherche")]
        public event EventHandler EvValidated;

        /// <summary>
        /// Raised before the stock sheet window is shown; the sender is that window, so handlers
        /// can adjust it first.
        /// </summary>
        [Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Se produit avant l'ouverture de la ficher stock; sender est la fenêtre de la fiche stocke")]
        public event EventHandler EvAvantOpenFicheStock;

        /// <summary>
        /// Raised again from the barcode field when its lookup ends.
        /// </summary>
        [Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Se produit à la fin de la recherche")]
        public event EventHandler<LectureCodeBarres.EventArgsSelect> EvRechercheTerminee;
        #endregion

        #region Variables privées
        /// <summary>
        /// Indique si la lecture doit ce faire automatiquement.
        /// </summary>
        public bool LectureAuto = true;
        /// <summary>
        /// Context menu of the control; the constructor adds the entry that cancels the model list.
        /// </summary>
        VContextMenu VMenue = new VContextMenu();
        #endregion

        /// <summary>
        /// The settings applied to avRecherche below replace the designer values for Champ,
        /// RefInterne, SqlChampDeReference and SqlAddTable. As a result the search box keys on
        /// c.no_critmod, the same key that SQLRecherche returns.
        /// </summary>
        public AvSelectCritere()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            // FixedHeight stops the bar from being resized vertically.
            this.SetStyle(ControlStyles.FixedHeight, true);

            // Initialisation de la collections utilisée par la requête
            frontEndFilterComponent1.FilterQuery("FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)");

            // Formating des colonnes
            AutoFormat.ForceFormat(browseColumnHeaderMod1, FormatHeaderType.Code_Modele, new string[] { "m" });
            // The alias arrays must match the table aliases in SqlAddTable below, for example n1
            // for niveau1 and rfs for sous_famille.
            AutoFormat.ForceFormat(browseColumnHeaderMod7, FormatHeaderType.Modele, new string[] { "m" });
            AutoFormat.ForceFormat(browseColumnHeaderMod2, FormatHeaderType.Niveau1, new string[] { "n1" });
            AutoFormat.ForceFormat(browseColumnHeaderMod3, FormatHeaderType.Niveau2, new string[] { "n2" });
            AutoFormat.ForceFormat(browseColumnHeaderMod4, FormatHeaderType.Niveau3, new string[] { "n3" });
            AutoFormat.ForceFormat(browseColumnHeaderMod9, FormatHeaderType.Niveau4, new string[] { "n4" });
            AutoFormat.ForceFormat(browseColumnHeaderMod5, FormatHeaderType.Sous_famille, new string[] { "rfs" });
            AutoFormat.ForceFormat(browseColumnHeaderMod13, FormatHeaderType.Categorie1, new string[] { "c1" });
            AutoFormat.ForceFormat(browseColumnHeaderMod14, FormatHeaderType.Categorie2, new string[] { "c2" });
            AutoFormat.ForceFormat(browseColumnHeaderMod15, FormatHeaderType.Categorie3, new string[] { "c3" });
            AutoFormat.ForceFormat(browseColumnHeaderMod16, FormatHeaderType.Categorie4, new string[] { "c4" });
            AutoFormat.ForceFormat(browseColumnHeaderMod6, FormatHeaderType.Marque, new string[] { "mf" });
            AutoFormat.ForceFormat(browseColumnHeaderMod10, FormatHeaderType.Collection, new string[] { "col" });
            AutoFormat.ForceFormat(browseColumnHeaderMod8, FormatHeaderType.Critere, new string[] { "c" });
            AutoFormat.ForceFormat(browseColumnHeaderMod11, FormatHeaderType.Saison, new string[] { "s" });
            // Ajout de menu contector
            this.ContextMenu = VMenue;
            // Instantiation du menu
            AnnulationCollection = new VMenuItem(LoadResources.LoadPack.Translate("Annuler la liste des modèles"));
            // Ajout du gestionnaire de l'événement
            AnnulationCollection.Click += new System.EventHandler(AnnulationCollection_Click);
            // Ajout des menus contextuel
            VMenue.MenuItems.Add(this.AnnulationCollection);
            
            // Paramètres de l'assistant de recherche
            this.avRecherche.Champ = "modele.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle";
            // _Transform reads the five columns listed in Champ by position, so changing Champ
            // requires matching changes there.
            this.avRecherche.ProStyle = new ProcedureFormatage.PTransform(this._Transform);
            this.avRecherche.Distinct = true;
            this.avRecherche.IgnoreRef = "";
            this.avRecherche.ModeCreation = true;
            // The key of a selection is the criterion row, not the model, so one model can appear
            // once for each of its criteria.
            this.avRecherche.RefInterne = "c.no_critmod";
            // These joins name the modele table without an alias, while SqlAddTable uses the alias
            // m; each string is used with its own table naming.
            this.avRecherche.SQLAddJointure = "LEFT JOIN critmod AS c ON(modele.no_modele = c.no_modele) " +
                "LEFT JOIN niveau1 AS n1 ON(c.no_niveau1 = n1.no_niveau1) " +
                "LEFT JOIN niveau2 AS n2 ON(c.no_niveau2 = n2.no_niveau2) " +
                "LEFT JOIN niveau3 AS n3 ON(c.no_niveau3 = n3.no_niveau3) " +
                "LEFT JOIN niveau4 AS n4 ON(c.no_niveau4 = n4.no_niveau4) " +
                "LEFT JOIN lienfourmarque AS lfm ON(modele.no_marque = lfm.no_marque)";
            // Every alias used by the column headers and by the supplier clause (lfm) must be
            // joined here.
            this.avRecherche.SqlAddTable = "modele AS m " +
                "LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele) " +
                "LEFT JOIN marque AS mf ON mf.no_marque = m.no_marque " +
                "LEFT JOIN lienfourmarque AS lfm ON (mf.no_marque = lfm.no_marque) " +
                "LEFT JOIN sous_famille AS rfs ON (rfs.no_sous_famille = m.no_sous_famille) " +
                "LEFT JOIN collection AS col ON (col.no_collection = c.no_collection) " +
                "LEFT JOIN saison s ON (s.no_saison = c.no_saison) " +
                "LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) " +
                "LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) " +
                "LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) " +
                "LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) " +
                "LEFT JOIN categorie1 AS c1 ON (c1.no_categorie1 = m.no_categorie1) " +
                "LEFT JOIN categorie2 AS c2 ON (c2.no_categorie2 = m.no_categorie2) " +
                "LEFT JOIN categorie3 AS c3 ON (c3.no_categorie3 = m.no_categorie3) " +
                "LEFT JOIN categorie4 AS c4 ON (c4.no_categorie4 = m.no_categorie4)";
            // Must name the same column as RefInterne so that a value in Choix finds its row.
            this.avRecherche.SqlChampDeReference = "c.no_critmod";
            this.avRecherche.Table = "modele";
            this.avRecherche.Titre = LoadResources.LoadPack.Translate("Sélection d'un modèle");
            this.vTooltip1.SetToolTip( this.avRecherche , LoadResources.LoadPack.Translate("Critère recherché") );
        }

        /// <summary>
        /// Builds the display text for one row: the model code in upper case, followed by the four
        /// level labels passed through FormatString.Style.
        /// </summary>
        private string _Transform(ParamsControl.ParamsValues UserParams, Object[] Reader)
        {
            // Reader columns follow the order in avRecherche.Champ: the model code in upper case,
            // then the four level labels. An unset level label is read as an empty string.
            return FormatString.SansChaineVide((((string)Reader[0])).ToUpper(), FormatString.Style(Convert.ToString(Reader[1])), FormatString.Style(Convert.ToString(Reader[2])), FormatString.Style(Convert.ToString(Reader[3])), FormatString.Style(Convert.ToString(Reader[4])));
        }

        /// <summary>
        /// Drops the loaded list and disables both navigation buttons; _Index is left as it was.
        /// Handlers of EvNewListModele receive the menu item as sender.
        /// </summary>
        void AnnulationCollection_Click(object sender, EventArgs e)
        {
            _ListeNo = null;
            vPrecedent.Enabled = false;
            vSuivant.Enabled = false;

            if (this.EvNewListModele != null)
            {
                EvNewListModele(sender, e);
            }
        }

        /// <summary>
        /// Opens the stock sheet in model selection mode, passing the current filter component so
        /// the sheet uses the same filter as this control.
        /// </summary>
        private void vButtonFS_Click(object sender, EventArgs e)
        {
            FicheStock.FSMere FSMere = new FicheStock.FSMere();

            FSMere.ParamPlug = new object[]{
                PlugIns.PluginSelectList.TypeParam.ListCrit,
                this.filtreBouton1.FilterComponent,
                null
            };

            // The handler is attached before ShowOwned, so the choice made in the sheet reaches
            // FicheStock_ApresParentReactive.
            FSMere.ActiveSelectModele();

            if (this.EvAvantOpenFicheStock != null)
            {
                EvAvantOpenFicheStock(FSMere, EventArgs.Empty);
            }
            FSMere.ApresParentReactive += new EventHandler(FicheStock_ApresParentReactive);
            FSMere.ShowOwned(this.FindForm());

        }

        void FicheStock_ApresParentReactive(object sender, EventArgs e)
        {
            // A cancelled sheet leaves the current choice as it was; any other result replaces
            // Choix with the value from ReturneFicheStock.
            if (((FicheStock.FSMere)sender).DialogResult != DialogResult.Cancel)
            {
                this.avRecherche.Choix = ReturneFicheStock((FicheStock.FSMere)sender);
            }
        }

		private void vPrecedent_Click(object sender, EventArgs e)
		{
            OnPrecedent();
		}

		private void vSuivant_Click(object sender, EventArgs e)
		{
            OnSuivant();			
		}

        /// <summary>
        /// Procure le modèle du critère suivant
        /// </summary>
        public void OnSuivant()
        {
            // With no list loaded, only the button states are refreshed. With a list of 3 entries:
            // index -1 becomes 0, index 0 becomes 1, and index 2 stays at 2; in every case the
            // entry at the new index is then selected.
            if (this._ListeNo != null)
            {
                if (this._Index < this._ListeNo.Count - 1)
                {
                    if (this._Index < 0)
                    {
                        this._Index = 0;
                    }
                    else
                    {
                        this._Index++;
                    }
                }
                else
                {
                    // Also brings back an index that is past the end, so the index used below is
                    // always valid.
                    this._Index = this._ListeNo.Count - 1;
                }
                this.avRecherche.Choix = this._ListeNo[this._Index];
            }
            this._ControlBouton();
        }

        /// <summary>
        /// Procure le modèle du critère précédent
        /// </summary>
        public void OnPrecedent()
        {
            // With a list of 3 entries: index 2 becomes 1, index 5 becomes 2, and index 0 or -1
            // becomes 0, which selects the first entry.
            if (this._ListeNo != null)
            {
                if (this._Index > 0)
                {
                    if (this._Index >= this._ListeNo.Count)
                    {
                        this._Index = this._ListeNo.Count - 1;
                    }
                    else
                    {
                        this._Index--;
                    }
                }
                else
                {
                    this._Index = 0;
                }
                this.avRecherche.Choix = this._ListeNo[this._Index];
            }
            this._ControlBouton();
        }

        /// <summary>
        /// Contrôle le jeux des boutons Next et Previous
        /// </summary>
        private void _ControlBouton()
		{
            // Derives both button states from _Index alone. For example, with -1 and 3 entries,
            // Previous is disabled and Next is enabled.
            vPrecedent.Enabled = this._Index > 0;
            vSuivant.Enabled = this._ListeNo != null && this._Index < (this._ListeNo.Count - 1);
		}

		private void avRecherche_ApresSelectionParBouton(object source, BrowseEventDataArgs e)
		{
            if (ApresSelectionParBouton != null)
            {
                ApresSelectionParBouton(source, e);
            }
		}

		private void avRecherche_AvNonValidated(object sender, EventArgs e)
		{
            if (AvNonValidated != null)
            {
                AvNonValidated(sender, e);
            }
		}

		private void avRecherche_AvValidated(object sender, EventArgs e)
		{
            if (AvValidated != null)
            {
                AvValidated(sender, e);
            }
		}

		private void avRecherche_DataChanged(object sender, EventArgs e)
		{
            if (DataChanged != null)
            {
                this.DataChanged(sender, e);
            }
		}

        /// <summary>
        /// After a validated choice, _Index moves to that choice's position in the list so that the
        /// next navigation continues from it. A choice not in the list leaves _Index unchanged.
        /// </summary>
        private void avRecherche_DataValidated(object sender, EventArgs e)
        {
            if (DataValidated != null)
            {
                DataValidated(sender, e);
            }
            // Procure l'index du nouveau modèle choisit
            if (this._ListeNo != null)
            {
                int item = _ListeNo.IndexOf(avRecherche.Choix);
                if (item >= 0)
                    this._Index = item;
            }
        }

        /// <summary>
        /// Réinitialise la recherche
        /// </summary>
        public void ResetObject()
        {
            this.avRecherche.ResetObject();
        }

		/// <summary>
		/// In design mode, or when AutoLoad is false, no query runs and the navigation buttons keep
		/// their designer state, which is disabled.
		/// </summary>
		private void AvSelect_Load(object sender, EventArgs e)
		{
            // Si le context n'est pas une design
            if (!Params.DesignMode)
            {
                // Si le chargement est automatique.
                if ((this._AutoLoad == true))
                {
                    this.Lecture();
                }
            }
		}        

        /// <summary>
        /// Runs only when the user's preload setting is on, the program is not in design mode and
        /// LectureAuto is true. Otherwise the existing list is kept.
        /// </summary>
        public void Lecture()
        {
            if (Parametre.CurrentUser.Params.Comportement.PreChargementListe == true)
            {
                if (Parametre.Params.DesignMode == false)
                {
                    if (this.LectureAuto)
                    {
                        // The query runs inside a Traitment; the list reaches the control only
                        // through ContextReturnData and the completion handler.
                        Traitment Traitment = new Traitment();
                        Traitment.TraitmentProc += delegate(Traitment Source, TemplateObjet.ProgressStats Stats)
                        {
                            // The query comes from SQLRecherche, which is virtual, so a derived
                            // class can change which rows are listed. Its first column must be
                            // read as a string.
                            SQLDirectReader DirectReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, this.SQLRecherche());
                            DirectReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                            {
                                // This local list hides the _ListeNo field; the field is set only
                                // in TraitmentComplete.
                                List<string> _ListeNo = new List<string>();
                                while (SqlDataResult.DataReader.Read())
                                {
                                    _ListeNo.Add(SqlDataResult.DataReader.GetString(0));
                                }
                                ((TemplateObjet.ProgressTraitment)Reader).ContextReturnData = _ListeNo;
                            };
                            ((TemplateObjet.ProgressTraitment)DirectReader).Execute((TemplateObjet.ProgressTraitment)Source);
                            // Copies the result from the reader task to the outer task so the
                            // completion handler can read it from Source.
                            Source.ContextReturnData = ((TemplateObjet.ProgressTraitment)DirectReader).ContextReturnData;
                        };
                        Traitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                        {
                            // When an error occurs, the field, the buttons and the event are all
                            // left unchanged.
                            if (Error == null)
                            {
                                // Reloading always restarts at the first entry, even if another
                                // entry was selected before.
                                this._ListeNo = (List<string>)Source.ContextReturnData;
                                this._Index = 0;
                                if (this._ListeNo != null && this._ListeNo.Count != 0)
                                {
                                    this.vPrecedent.Enabled = false;
                                    this.vSuivant.Enabled = true;
                                    if (this._AutoSelect)
                                    {
                                        this.avRecherche.Choix = _ListeNo[_Index];
                                    }
                                    else
                                    {
                                        _Index = -1;
                                    }
                                }
                                else
                                {
                                    // An empty result is stored as null, so the navigation methods
                                    // treat it the same as no list.
                                    this.vPrecedent.Enabled = false;
                                    this.vSuivant.Enabled = false;
                                    this._ListeNo = null;
                                }
                                if (this.EvNewListModele != null)
                                {
                                    EvNewListModele(this, EventArgs.Empty);
                                }
                            }
                        };
                        // Starts the task with the parent form as owner and does not wait for it,
                        // so _ListeNo is not yet set when Lecture returns.
                        Traitment.BeginExecute(this.FindForm());
                    }
                }
            }
        }

        private void controlCodeBarres_EvRechercheTerminee(object sender, LectureCodeBarres.EventArgsSelect e)
        {
            if (this.EvRechercheTerminee != null)
            {
                EvRechercheTerminee(sender, e);
            }
        }

        public void SelectAll()
        {
            this.avRecherche.SelectAll();
        }

        /// <summary>
        /// Procède au traitement de certaines touches en traitant la propriété KeyPreview
        /// </summary>
        /// <param name="msg">Message Windows correspondant à l'événement </param>
        /// <param name="keyData">Touche clavier exercé par l'utilisateur</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // PageDown (Keys.Next) and PageUp (Keys.Prior) move through the list only when focus
            // is inside this control. Either way they are reported as handled, so these keys never
            // reach base handling while this control processes keys.
            switch (keyData)
            {
                case Keys.Next:

                    if (this.ContainsFocus)
                    {
                        this.OnSuivant();
                    }
                    return true;

                case Keys.Prior:

                    if (this.ContainsFocus)
                    {
                        this.OnPrecedent();
                    }
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sets the search box value and text directly through FixeValeur and clears the barcode
        /// field.
        /// </summary>
        public void ReInitFields(string Choix, string Text)
        {
            avRecherche.FixeValeur(Choix, Text);
            controlCodeBarres.Text = "";
        }

        /// <summary>
        /// Maps a stock sheet selection to a Choix value; by default this is the criterion row
        /// number chosen in the sheet.
        /// </summary>
        public virtual string ReturneFicheStock(FicheStock.FSMere FSMere)
        {
            return FSMere.NoCritModSelected;
        }

        public virtual string SQLRecherche()
        {
            // Lists criterion rows in the same order as the sort below, so previous and next
            // follow model code and then the four level labels.
            string RSql = "SELECT c.no_critmod " +
                "FROM modele AS m " +
                    "LEFT JOIN critmod AS c ON(c.no_modele = m.no_modele) " +
                    "LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) " +
                    "LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) " +
                    "LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) " +
                    "LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) " +
                    "LEFT JOIN lienfourmarque AS lfm ON(lfm.no_marque = m.no_marque) ";
            
            // The filter component is given the base query first, and SQLFilter is read after that
            // call.
            this.filtreBouton1.FilterComponent.FilterQuery(RSql);
            string SQLFilter = this.filtreBouton1.FilterComponent.SQLFilter;
            if (SQLFilter == "")
            {
                // With no filter chosen, only rows where c.quarantaine = 0 are listed.
                SQLFilter = "c.quarantaine = 0";
            }
            if (this._No_Fournisseur != "")
            {
                // Example with no filter and supplier A'B: WHERE c.quarantaine = 0 AND
                // lfm.no_fournisseur = 'A''B' ORDER BY m.code_modele, ...
                SQLFilter += string.Format(" AND lfm.no_fournisseur = '{0}'", (this._No_Fournisseur ?? "").Replace("'", "''"));
            }
            RSql +=
                string.Format("WHERE {0} ", SQLFilter) +
                "ORDER BY m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle";
            return RSql;
        }

        /// <summary>
        /// Choosing a filter rebuilds the list with the new SQLFilter.
        /// </summary>
        private void filtreBouton1_SelectedFilter(object sender, EventArgs e)
        {
             this.Lecture();
        }

        /// <summary>
        /// Copies only the XML filter into this control's own filter component, then reloads. A
        /// null argument changes nothing and triggers no reload.
        /// </summary>
        public void SetFilterComponent(FilterComponent FilterComponent)
        {
            if (FilterComponent == null)
                return;
            this.filtreBouton1.FilterComponent.XMLFilter = FilterComponent.XMLFilter;
            this.Lecture();
        }

        private void avRecherche_Validated(object sender, EventArgs e)
        {
            if (this.EvValidated != null)
            {
                this.EvValidated(sender, e);
            }
        }

        /// <summary>
        /// Sends focus to the search box instead of the bar itself.
        /// </summary>
        public void Focus()
        {
            this.avRecherche.Focus();
        }

        /// <summary>
        /// Just before the selection window opens, the search box is given this control's filter
        /// component, so the window shows the same filtered rows as the navigation list.
        /// </summary>
        private void avRecherche_EvAvantAppelleFenetreSelection(object sender, EventArgs e)
        {
            avRecherche.FilterComponent = this.filtreBouton1.FilterComponent;
        }
	}
}
