/*
 * Provides a lookup field made of an editable combo box and a button: text typed in the box is
 * matched against one or more columns of a database table, and the matching rows are offered as
 * suggestions, each tied to a reference key. A keystroke re-arms a 400 ms timer whose tick builds
 * a SELECT in RechercheInformation, runs it in the background through _RetournLecture, turns rows
 * into items in read_DatasTraitment and fills the list in _Lecture_TraitmentComplete. _BindSelect
 * then ties the box text to an item and stores its key, which Choix returns; reading Choix forces
 * a search and waits for it. The button or F3 opens a selection window whose result comes back
 * through RechercheParRef, and chosen rows are stored per table as a recent list that is offered
 * when the box is empty. A pending key set through Choix or FixeValeur stands in for the bound key
 * until the user types.
 */
namespace RenraLix {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using static ObnoTor.WindowsManager;
    using Browse;
    using DesignProgress;
    using Filters;
    using Listes;
    using LoadResources;
    using logger;
    using LienSGBDM;
    using LienSGBDM.UIs;
    using ParamXml;
    using Parametre;
    using RepCommon;
    using RepGestionSQL;
    using ObnoTor;
    using TemplateObjet;
    using Templates;
    using MelnoBex;

    /// <summary>
    /// The bound key lives in __Choixref and the pending one in _TemporaryChoixRef. _Executing is
    /// true from the start of a background read until its completion handler runs, and _Lecture
    /// holds that read so that a newer one can cancel it.
    /// </summary>
    public class AvRecherche :
      VUserControl,
      INonHotModifiableCtrl,
      IHotModifiableCtrl {
        /// <summary>
        /// Single column looked up in FileSchema. It is stored lowercased and only FixRestriction
        /// uses it, to size the box.
        /// </summary>
        private string _Champs = "";
        private string _SQLAddJointure = "";
        private string _SQLAddCondition = "";
        /// <summary>
        /// Criteria of the last typed search; _CalCulPosRealtif looks for it in an item's text to
        /// place the selection.
        /// </summary>
        private string _PosLecture = "";
        /// <summary>
        /// Text in front of the matched part of the last item shown. The next search strips it from
        /// its criteria once and then clears it.
        /// </summary>
        private string _SauvePos = "";
        private string _BaseModifier = "";
        private string _Table = "";
        /// <summary>
        /// Comma-separated search columns. Each query selects them as compter0, compter1 and so on,
        /// and matching runs on them joined with spaces.
        /// </summary>
        private string _Champ = "";
        /// <summary>
        /// Reference column (RefInterne). When set, it is selected last, so read_DatasTraitment
        /// takes each row's key from the final column.
        /// </summary>
        private string _Champref = "";
        private FilterComponent _FilterComponent;
        private DescriptionChamp _DescriptionChamp;
        /// <summary>
        /// Key bound to the current text. It is written through _Choixref when change events should
        /// fire, and directly where they must stay silent.
        /// </summary>
        protected string __Choixref = "";
        /// <summary>
        /// Items of the last completed read, in list order; _BindSelect and RechercheParRef search
        /// them.
        /// </summary>
        private List<AvRechercheItem> _myItems = new List<AvRechercheItem>();
        private string _Titre = "";
        private bool _JamaisDeFiltre;
        /// <summary>
        /// Skips the front-end filter for the next read only. Each query built then resets it to
        /// _JamaisDeFiltre, so it stays on only while AucunFiltreToutLeTemps is true.
        /// </summary>
        private bool _AucunFiltre;
        private bool _PremierMembre;
        private object _Filtre;
        private bool _ModeCreation;
        private bool _Distinct;
        /// <summary>
        /// Set by ProcessCmdKey when the last command key was Tab. It lets a typed search bind its
        /// result and decides whether AvValidated or AvNonValidated fires.
        /// </summary>
        private bool _TabKey;
        private FileSchema _FileSchema;
        /// <summary>
        /// Column values of the bound row: the values handed to ProStyle, or the single trimmed
        /// name. _SauveRecent stores them.
        /// </summary>
        private object[] _Donnees;
        private Control _FormInvoke;
        private System.Drawing.Size _FormSize;
        /// <summary>
        /// True for a read started by the timer, so that its completion opens the list and places
        /// the caret. Each completion resets it.
        /// </summary>
        private bool _Autosel;
        /// <summary>
        /// Read in progress, or null. _RetournLecture cancels it before starting another, and the
        /// completion handler compares against it.
        /// </summary>
        private Traitment _Lecture;
        /// <summary>
        /// Key given through Choix or FixeValeur. While it is non-empty, Choix returns it without a
        /// query; typing, or a change of the bound key, clears it.
        /// </summary>
        private string _TemporaryChoixRef = "";
        public string recherche = "";
        private string _SqlAddColSelect = "";
        private string _SqlAddTable = "";
        private string _SqlAddLibre = "";
        private string _SqlAddWhere = "";
        private string _SqlAddOrder = "";
        private int _Pmax = 1000;
        /// <summary>
        /// Optional formatter. When set, read_DatasTraitment passes it the first _NBChamp columns
        /// of each row to build the shown text, instead of taking column 0.
        /// </summary>
        public ProcedureFormatage.PTransform ProStyle;
        private int _SqlLimite;
        private bool _ActiveLimite;
        private bool _ActiveRecherche;
        private string _SqlChampDeReference = "";
        /// <summary>
        /// Only used when RefInterne is set: a row whose key equals this value is left out of the
        /// list.
        /// </summary>
        private string _RefException = "";
        /// <summary>
        /// When true, the completion binds the list's first item on its own. The timer and
        /// _LoadRecent turn it off, so typed text and recents bind only on Tab; the Choix setter
        /// turns it on.
        /// </summary>
        private bool _AutoRecherche = true;
        private bool _Locked;
        private string _PreSQLRecherche = "";
        private string _PreTableRecherche = "";
        private string _PreChampRecherche = "";
        private string _PreLienRecherche = "";
        private bool _SqlUseDistinct;
        private bool _PreActiveRechereche;
        private IContainer components;
        public BoutonSansFocus vBRecherche;
        public VComboBox vSaisieText;
        /// <summary>
        /// Number of leading columns that read_DatasTraitment hands to ProStyle.
        /// </summary>
        private int _NBChamp;
        private System.Windows.Forms.Timer TReche;
        private BrowseColumnHeaderCollection _IColumns;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// True from _RetournLecture until the completion handler runs; the Choix getter waits on
        /// it.
        /// </summary>
        private bool _Executing;
        /// <summary>
        /// Lowercased, trimmed text of the last search or binding. RechercheInformation skips a
        /// search when the text has not changed and a key is bound.
        /// </summary>
        private string _OldSaisie = "";
        private bool _AutoComplete = true;
        /// <summary>
        /// Action of the button and of F3. Outside design mode it is set to ProcFromRecherche, and
        /// callers may replace it.
        /// </summary>
        public AvRecherche.OnClick_vBRecherche onClick_vBRecherche;
        /// <summary>
        /// The pre-search properties add, for each typed word, a join on PreTableRecherche and a
        /// condition on PreChampRecherche. The main search then keeps only rows whose
        /// PreLienRecherche value the subquery returns (see RechercheInformation).
        /// </summary>
        [
          Description("Table de recherche"),
          Browsable(true),
          DefaultValue(""),
          Category("AvRecherche.PreData")
        ]
        public string PreSQLRecherche { get => _PreSQLRecherche; set => _PreSQLRecherche = value; }

        [
          Description("Table de pre-recherche"),
          Browsable(true),
          DefaultValue(""),
          Category("AvRecherche.PreData")
        ]
        public string PreTableRecherche { get => _PreTableRecherche; set => _PreTableRecherche = value; }

        [
          DefaultValue(""),
          Browsable(true),
          Description("Champ de pre-recherche"),
          Category("AvRecherche.PreData")
        ]
        public string PreChampRecherche { get => _PreChampRecherche; set => _PreChampRecherche = value; }

        [
          Description("Champ de lien de pre-recherche"),
          Browsable(true),
          DefaultValue(""),
          Category("AvRecherche.PreData")
        ]
        public string PreLienRecherche { get => _PreLienRecherche; set => _PreLienRecherche = value; }

        [
          Browsable(true),
          DefaultValue(""),
          Description("Active la gestion de pre-recherche"),
          Category("AvRecherche.PreData")
        ]
        public bool PreActiveRechereche { get => _PreActiveRechereche; set => _PreActiveRechereche = value; }

        [
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          DefaultValue(null)
        ]
        public FilterComponent FilterComponent { get => _FilterComponent; set => _FilterComponent = value; }

        [
          Description("Retourne ou définit le FileSchema associé à SchemaTextBox"),
          Browsable(true),
          DefaultValue(null),
          Category("Table")
        ]
        public FileSchema FileSchema {
            get => _FileSchema;
            // Subscribes to the schema's table change so that the length limit follows it, then
            // applies the limit right away.
            set {
                _FileSchema = value;
                _FileSchema.ChangementDeLaTable += new EventHandler(_FileSchema_ChangementDeLaTable);
                FixRestriction();
            }
        }

        [
          Description("Retourne ou définit le champ de la table SQL utilisé"),
          Browsable(true),
          DefaultValue(""),
          Category("Table")
        ]
        public string Champs {
            get => _Champs;

            set {
                // Stored lowercased before FixRestriction looks the column up in the schema.
                _Champs = value.ToLower();
                FixRestriction();
            }
        }

        private string _Choixref {
            get => __Choixref;

            // A change of the bound key clears the pending key and raises DataChanged. For a
            // non-empty key it also raises DataValidated and then AvValidated when Tab is pending.
            // Assigning the current value does nothing.
            set {
                if (__Choixref != value) {
                    _TemporaryChoixRef = ""; // On a qu'un seul choix possible, il faut effacer _TemporaryChoixRef,
                     __Choixref = value;
                    if (DataChanged != null) {
                        DataChanged(this, EventArgs.Empty);
                    }

                    if (__Choixref != "") {
                        if (DataValidated != null) {
                            DataValidated(this, EventArgs.Empty);
                        }

                        _OnAvValidated(); // C'est a l'utilisateur de valider en quittant le contrôle
                    }
                }
            }
        }

        [
          Description("Désactive les filtres pour la 1er lecture"),
          Browsable(true),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          DefaultValue(false)
        ]
        public bool AucunFiltre {
            get => _AucunFiltre;
            set => _AucunFiltre = value;
        }

        [
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          DefaultValue(false),
          Description("Désactive les filtres pour toutes les lectures"),
          Browsable(true)
        ]
        public bool AucunFiltreToutLeTemps {
            get => _JamaisDeFiltre;

            // Setting it, true or false, also turns AucunFiltre on, so the next read is
            // unfiltered. After that read, AucunFiltre takes this value.
            set {
                _JamaisDeFiltre = value;
                AucunFiltre = true;
            }
        }

        [
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public object Filtre {
            get => _Filtre;
            set => _Filtre = value;
        }

        [
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable(false)
        ]
        public string ChoixSql {
            get {
                // "%nil%" stands for no choice, and the Choix setter maps it back to an empty key.
                // Each read of Choix here can start a search and wait for it when no pending key
                // is set.
                if (Choix == null || Choix == "" || vSaisieText.Text == "") {
                    return "%nil%";
                }

                return Choix;
            }
        }

        [Browsable(false)]
        public object[] Donnees {
            get {
                // Loaded on first use by binding the box text to the current items. It stays null
                // when no item matches.
                if (_Donnees == null) {
                    _BindSelect("");
                }

                return _Donnees;
            }
        }

        [
          DefaultValue(true),
          Description("Retourne ou définit une référence à ignorer lors des recherches"),
          Browsable(true),
          Category("AvRecherche")
        ]
        public string IgnoreRef {
            get => _RefException;
            set => _RefException = value;
        }

        [
          DefaultValue(true),
          Browsable(true),
          Description("Retourne ou définit si le contrôle est actif"),
          Category("Apparence")
        ]
        public new bool Enabled {
            get => base.Enabled;

            set {
                // When disabling, the open list is closed and the selection collapsed. The
                // IsDisposed check keeps teardown from touching a disposed box.
                if (false == value && !vSaisieText.IsDisposed) {
                    vSaisieText.DroppedDown = false;
                    vSaisieText.SelectionStart = 0;
                    vSaisieText.SelectionLength = 0;
                }

                base.Enabled = value;
            }
        }

        [
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public Control FormInvoke {
            get => _FormInvoke;
            set => _FormInvoke = value;
        }

        [
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable(false)
        ]
        public string Choix {
            get {
                {
                    // A pending reference set through Choix or FixeValeur wins until the user
                    // types in the box. It is returned at once and no query runs.
                    if (_TemporaryChoixRef != "") {
                        return _TemporaryChoixRef;
                    }

                    if (Params.DesignMode) {
                        return "";
                    }
                }

                // With no pending key, the search runs now as the timer would. The UI thread then
                // pumps messages until the read completes; after 5 s it raises an error, and the
                // wait stops early if the control or its form is disposed. When the text is empty
                // or already bound, no read starts and the loop ends at once.
                TReche_Tick(this, EventArgs.Empty);
                var dtLimit = DateTime.Now;
                while (_Executing) {
                    if (IsDisposed || FindForm() != null && FindForm().IsDisposed) {
                        break;
                    }

                    Application.DoEvents();
                    if ((DateTime.Now - dtLimit).TotalMilliseconds > 5000) { // FREEZE Cannot execute the Select query occur in 5s
                        throw new UEG_Exception(16777352, new object[0]);
                    }
                }

                // Binds the box text to the loaded items. The key is empty when the text names no
                // item, and binding raises the change events.
                _BindSelect("");
                return _Choixref;
            }

            set {
                // The value is stored as pending. When it differs from the bound key, both lists
                // are cleared and a query by reference starts, and its completion binds the
                // returned row because _AutoRecherche is set. An empty value only clears.
                if (value == "%nil%") {
                    value = "";
                }

                _TemporaryChoixRef = value;
                if (_Choixref != value) {
                    _myItemsClear();
                    vSaisieText.Items.Clear();
                    if (_TemporaryChoixRef != "") {
                        _AutoRecherche = true;
                        RechercheInformation(value);
                    }
                }
            }
        }

        [
          Description("Retourne ou définit le texte par défaut"),
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Category("Apparence")
        ]
        public new string Text {
            get => vSaisieText.Text;
            set => vSaisieText.Text = value;
        }

        [
          Browsable(true),
          Category("AvRecherche"),
          DefaultValue(false),
          Description("Retourne ou définit si le comportement permet la creation de nouveau champ (modele, niveau categorie). Il supprime l'affichage et la reprise de focus lors d'un saisie inexistante")
        ]
        public bool ModeCreation {
            get => _ModeCreation;

            // Colors show the mode: light blue for creation with autocomplete, pale green when
            // autocomplete is off, the window color otherwise.
            set {
                _ModeCreation = value;
                if (_AutoComplete) {
                    if (_ModeCreation) {
                        vSaisieText.BackColor = Color.LightBlue;
                    }
                    else {
                        vSaisieText.BackColor = System.Drawing.SystemColors.Window;
                    }
                }
                else {
                    vSaisieText.BackColor = Color.PaleGreen;
                }
            }
        }

        [
          Category("AvRecherche"),
          Browsable(true),
          DefaultValue(false),
          Description("Recherche Seulement sur le 1er membre")
        ]
        public bool PremierMembre { get => _PremierMembre; set => _PremierMembre = value; }

        [
          Description("Retourne ou définit l'appel à une fenêtre personnalisée"),
          Browsable(true),
          Category("AvRecherche")
        ]
        public string BaseModifier { get => _BaseModifier; set => _BaseModifier = value; }

        [
          Description("Retourne ou définit la taille de la fenêtre de sélection par défaut"),
          Browsable(true),
          Category("Comportement")
        ]
        public System.Drawing.Size FormSize { get => _FormSize; set => _FormSize = value; }

        [
          Browsable(true),
          Description("Retourne ou définit le type de la fenêtre de sélection par défaut"),
          Category("AvRecherche")
        ]
        public string Titre { get => _Titre; set => _Titre = value; }

        [
          Description("Retourne ou définit la table, la vue ou la jointure de recherche"),
          DefaultValue(""),
          Category("AvRecherche.Data"),
          Browsable(true)
        ]
        public string Table {
            get => _Table;

            set {
                // _FixRestriction recomputes the box MaxLength from the table's schema.
                _Table = value;
                _FixRestriction();
            }
        }

        [
          Description("Retourne ou définit si la commande DISTINCT est appliquée"),
          DefaultValue(false),
          Category("AvRecherche.Data"),
          Browsable(true)
        ]
        public bool Distinct { get => _Distinct; set => _Distinct = value; }

        [
          Browsable(true),
          DefaultValue(""),
          Description("Retourne ou définit la condition de jointure additionnelle"),
          Category("AvRecherche.Data")
        ]
        public string SQLAddJointure { get => _SQLAddJointure; set => _SQLAddJointure = value; }

        [
          Description("Retourne ou définit la condition \"WHERE\" sur la recherche"),
          Category("AvRecherche.Data"),
          Browsable(true),
          DefaultValue("")
        ]
        public string SQLAddCondition { get => _SQLAddCondition; set => _SQLAddCondition = value; }

        [
          DefaultValue(""),
          Browsable(true),
          Description("Retourne ou définit le champ de recherche"),
          Category("AvRecherche.Data")
        ]
        public virtual string Champ {
            get => _Champ;

            set {
                _Champ = value;
                // _NBChamp takes StringSQL.AnalytiqueVirgule of the columns plus one;
                // read_DatasTraitment uses it for ProStyle.
                _NBChamp = StringSQL.AnalytiqueVirgule(_Champ) + 1;
                _FixRestriction();
            }
        }

        [
          Description("Retourne ou définit le champ de référence interne (la clé primaire)"),
          Browsable(true),
          Category("AvRecherche.Data")
        ]
        public string RefInterne { get => _Champref; set => _Champref = value; }

        [
          Browsable(true),
          Category("AvRecherche"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
          Description("Retourne ou définit la liste des entêtes des colonnes de la fenêtre de sélection par défaut")
        ]
        public BrowseColumnHeaderCollection Columns => _IColumns;

        [
          Description("Retourne ou définit le nombre de lignes maximum affichées dans la liste"),
          Category("AvRecherche.Browse"),
          Browsable(true),
          DefaultValue(1000)
        ]
        public int Pmax { get => _Pmax; set => _Pmax = value; }

        [
          Description("Complète la liste de sélection de colonne"),
          Category("AvRecherche.Browse"),
          Browsable(true),
          DefaultValue("")
        ]
        public string SqlAddColSelect { get => _SqlAddColSelect; set => _SqlAddColSelect = value; }

        [
          DefaultValue(""),
          Description("Retourne ou définit le champ de référence de l'enregistrement"),
          Category("AvRecherche.Browse"),
          Browsable(true)
        ]
        public string SqlChampDeReference { get => _SqlChampDeReference; set => _SqlChampDeReference = value; }

        [
          Browsable(true),
          DefaultValue(""),
          Description("Retourne ou définit la table, vue ou jointures de la commande Sql"),
          Category("AvRecherche.Browse")
        ]
        public string SqlAddTable { get => _SqlAddTable; set => _SqlAddTable = value; }

        [
          Description("Retourne ou définit une commande SQL libre après les jointures"),
          Browsable(true),
          DefaultValue(""),
          Category("AvRecherche.Browse")
        ]
        public string SqlAddLibre { get => _SqlAddLibre; set => _SqlAddLibre = value; }

        [
          DefaultValue(""),
          Browsable(true),
          Description("Retourne ou définit les conditions de sélection"),
          Category("AvRecherche.Browse")
        ]
        public string SqlAddWhere { get => _SqlAddWhere; set => _SqlAddWhere = value; }

        [
          Category("AvRecherche.Browse"),
          DefaultValue(""),
          Description("Retourne ou définit l'ordre de sélection"),
          Browsable(true)
        ]
        public string SqlAddOrder { get => _SqlAddOrder; set => _SqlAddOrder = value; }

        [
          DefaultValue(0),
          Description("Retourne ou définit le nombre d'enregistrements limite de la liste de la fenêtre de sélection par défaut"),
          Category("AvRecherche.Browse"),
          Browsable(true)
        ]
        public int SqlLimite { get => _SqlLimite; set => _SqlLimite = value; }

        [
          Browsable(true),
          Category("AvRecherche.Browse"),
          DefaultValue(false),
          Description("Retourne ou définit si le nombre d'enregistrements est limité dans la liste de la fenêtre de sélection par défaut")
        ]
        public bool ActiveLimite { get => _ActiveLimite; set => _ActiveLimite = value; }

        [
          Browsable(true),
          Description("Retourne ou définit si le mode de recherche à l'aide du clavier est actif"),
          Category("AvRecherche.Browse"),
          DefaultValue(false)
        ]
        public bool ActiveRecherche { get => _ActiveRecherche; set => _ActiveRecherche = value; }

        [
          Category("AvRecherche.Browse"),
          Description("Retourne ou définit si le mode DISTINCT est active sur le browse"),
          Browsable(true),
          DefaultValue(false)
        ]
        public bool SqlUseDistinct { get => _SqlUseDistinct; set => _SqlUseDistinct = value; }

        [
          Description("Définit si le mode autocomplete est actif ou non pour ce contrôle"),
          Category("AvRecherche"),
          DefaultValue(true),
          Browsable(true)
        ]
        public bool AutoComplete {
            get => _AutoComplete;
            // Only an actual change recolors the box, with the same colors as ModeCreation. When
            // autocomplete is off, read_DatasTraitment reads no rows, so every search gives an
            // empty list.
            set {
                if (_AutoComplete != value) {
                    _AutoComplete = value;
                    if (_AutoComplete) {
                        if (_ModeCreation) {
                            vSaisieText.BackColor = Color.LightBlue;
                        }
                        else {
                            vSaisieText.BackColor = System.Drawing.SystemColors.Window;
                        }
                    }
                    else {
                        vSaisieText.BackColor = Color.PaleGreen;
                    }
                }
            }
        }

        [
          Browsable(false)
        ]
        public bool Executing => _Executing;

        /// <summary>
        /// Raised after a row is taken in a selection window. When the default window returns text
        /// instead of a key, the argument is null.
        /// </summary>
        [
          Category("Rensaren Event"),
          Description("Evénement produit après la sélection par bouton. Attention : ne peut être nulle"),
          Browsable(true)
        ]
        public event ManagingParent.SelectEventHandler ApresSelectionParBouton;

        [
          Description("Se produit avant l'ouverture de la fenêtre de sélection"),
          Category("Rensaren Event"),
          Browsable(true)
        ]
        public event EventHandler EvAvantAppelleFenetreSelection;

        /// <summary>
        /// Raised when a completed read has been handled, or after a cancel while handling it. A
        /// read that reports an error skips it.
        /// </summary>
        [
          Category("Rensaren Event"),
          Browsable(true),
          Description("Se produit a la fin de la recherche")
        ]
        public event EventHandler EvFinRecherche;

        /// <summary>
        /// Raised on every text change, including changes made in code, and whenever the bound key
        /// changes through _Choixref.
        /// </summary>
        [
          Description("Se produit lorsque la valeur de saisie a changé. Ne jamais utilise Choix dans cette événement"),
          Category("Rensaren Event"),
          Browsable(true)
        ]
        public event EventHandler DataChanged;

        [
          Category("Rensaren Event"),
          Description("Se produit lorsque la valeur de saisie a changé et qu'elle est validé"),
          Browsable(true)
        ]
        public event EventHandler DataValidated;

        /// <summary>
        /// Raised through _OnAvValidated when a non-empty key is bound while Tab is pending.
        /// </summary>
        [
          Description("Se produit lorsque la valeur de saisie est chargée et validée par un tab"),
          Category("Rensaren Event"),
          Browsable(true)
        ]
        public event EventHandler AvValidated;

        /// <summary>
        /// Raised when a read completes after Tab but its result binds no key.
        /// </summary>
        [
          Description("Se produit lorsque la valeur de saisie n'est pas encore chargée mais validée par un tab"),
          Category("Rensaren Event"),
          Browsable(true)
        ]
        public event EventHandler AvNonValidated;

        public delegate void Format_vBRecherche();

        public AvRecherche() {
            _IColumns = new BrowseColumnHeaderCollection((Browse)null);

            InitializeComponent();
            // Lays out the box and the button for the initial size.
            _CalculSize();

            // At design time the button gets no action.
            if (!Params.DesignMode) {
                onClick_vBRecherche = new AvRecherche.OnClick_vBRecherche(ProcFromRecherche);
            }
        }

        /// <summary>
        /// Turns reader rows into items and hands back the shown texts and the items as
        /// ContextReturnData. Each row holds the search columns, the compter rank (absent for
        /// recents), then the key when RefInterne is set. CancelCheck between rows lets a newer
        /// read stop this one; a cancel marked SystemAbort ends quietly without data, and any other
        /// cancel is rethrown.
        /// </summary>
        private void read_DatasTraitment(SQLDirectReader Source, SQLReaderResult SqlDataResult)
        {
            try {
                var dicoRef = new Dictionary<string, bool>();
                var oSchemaDataReader = SqlDataResult.DataReader;
                var itemList = new List<AvRechercheItem>();
                var itemsListing = new List<string>();

                // With a key column, rows are identified by key.
                if (_AutoComplete && _Champref.Length > 0)
                {
                    while (oSchemaDataReader.Read())
                    {
                        Source.CancelCheck();
                        string Name;
                        object[] values;

                        if (ProStyle != null)
                        {
                            int iColTaken = 0;
                            values = new object[_NBChamp];
                            for (int idx = 0; idx < _NBChamp; idx++)
                            {
                                values[idx] = oSchemaDataReader.GetValue(iColTaken + idx);
                            }

                            Name = ProStyle(CurrentUser.Params, values);
                            iColTaken += _NBChamp - 1;
                        }
                        else {
                            Name = oSchemaDataReader.GetString(0).Trim();
                            values = new object[1];
                            values[0] = Name;
                        }

                        // The key is the last column in every query that the control builds.
                        string Ref = oSchemaDataReader.GetString(oSchemaDataReader.FieldCount - 1);
                        // Keys already seen are skipped. A typed search returns a row that matches
                        // both of its parts twice, with different compter values, and ORDER BY
                        // compter puts the start match first, so that one is kept. Example: 'du'
                        // against 'Dupont Durand' matches 'du%' and '% du%'; only the compter 0
                        // row stays.
                        if (!dicoRef.ContainsKey(Ref)) {
                            // A row with the ignored key is left out but still recorded, so a
                            // later duplicate of it is dropped too.
                            if (_RefException.Length == 0 || Ref != _RefException) {
                                var Items = new AvRechercheItem(Name, values, Ref, ProStyle == null);
                                itemList.Add(Items);
                                itemsListing.Add(Items.Text);
                            }

                            dicoRef.Add(Ref, true); // Pour pas avoir de doublons sur les noms
                        }
                    }
                } else if (_AutoComplete)
                {
                    while (oSchemaDataReader.Read())
                    {
                        Source.CancelCheck();
                        string Name = oSchemaDataReader.GetString(0).Trim();
                        object[] values = new object[1];
                        values[0] = Name;
                        if (Name.Length > 0)
                        {
                            AvRechercheItem Items = new AvRechercheItem(Name, values, "", ProStyle == null);
                            itemList.Add(Items);
                            itemsListing.Add(Items.Text);
                        }
                    }
                }

                Source.CancelCheck();
                // The items are copied into a new list with a cancel check per item. Both lists
                // are then handed back as [texts, items], the order in which
                // _Lecture_TraitmentComplete reads them.
                var itemListC = new List<AvRechercheItem>();
                foreach (AvRechercheItem item in itemList)
                {
                    Source.CancelCheck();
                    itemListC.Add(item);
                }
                Source.ContextReturnData = new object[] { itemsListing, itemListC };
            }
            catch (CancelException caEx) { if (!caEx.SystemAbort) throw; }
        }

        /// <summary>
        /// Runs when a background read ends. It replaces _myItems, refills the box, places caret
        /// and list, and binds the first item when Tab or a read started by Choix asks for it.
        /// Example: typing 'du' fills ['Dupont', 'Durand'] and shows 'Dupont' with 'pont' selected;
        /// the key stays unbound until Tab or Leave.
        /// </summary>
        private void _Lecture_TraitmentComplete(
          DesignProgress.Traitment Source,
          Exception Error,
          ref bool ExceptionHandled
        ) {
            // Decided before _Lecture is cleared: the read counts as current when it is the stored
            // one or when none is stored.
            bool bCurrent = _Lecture == null || _Lecture == Source;
            _Lecture = null;
            // On error, _Executing is cleared unless a newer read has already replaced this one.
            if (Error != null) { if (bCurrent) { _Executing = false; } return; }
            try {
                // ContextReturnDatas holds [texts, items] as read_DatasTraitment built them.
                _myItems = (List<AvRechercheItem>)((object[])Source.ContextReturnDatas)[1];
                _Executing = false;
                string myOldText = "";
                if (_myItems.Count > 0) {
                    // Keeps the first item's text for the binding at the end, since the box text
                    // may be rewritten meanwhile.
                    myOldText = _myItems[0].Text;
                }

                try {
                    vSaisieText.BeginUpdate();
                    vSaisieText.Items.Clear();
                    var Listing = (List<string>)((object[])Source.ContextReturnDatas)[0];
                    foreach (string Data in Listing) {
                        // The first text is also written into the box, so the box shows the top
                        // suggestion.
                        if (0 == vSaisieText.Items.Count) {
                            vSaisieText.Text = Data;
                        }

                        vSaisieText.Items.Add(Data);
                    }
                }
                finally {
                    vSaisieText.EndUpdate();
                }
                int iCount = vSaisieText.Items.Count;
                // Only a read started by the timer, on an enabled control, moves the list and the
                // caret.
                if (_Autosel && Enabled) {
                    // In creation mode an empty result keeps the typed text with the caret at its
                    // end and the list closed, so that a new value can be entered.
                    if (_ModeCreation && 0 == iCount) {
                        string CurrentText = Text;
                        _CalculPosCur(CurrentText);
                    }
                    else {
                        string ActualText = Text;
                        if (ContainsFocus) {
                            vSaisieText.DroppedDown = true;
                        }

                        // Outside creation mode, an empty result pulls focus back to the control
                        // and restores the typed text. Tab is forgotten so that leaving does not
                        // count as a validation.
                        if (iCount == 0) {
                            Focus();
                            _CalculPosCur(ActualText);
                            _TabKey = false;
                        }
                    }
                }

                if (vSaisieText.Items.Count > 0) {
                    vSaisieText.SelectedIndex = 0;
                    // On exclut le cas où while tape trés vite, l'index change mais pas
                    // le texte de la combobox, dans ce cas le curseur devient invisible
                    if (ContainsFocus) {
                        if (_Autosel) {
                            _CalCulPosRealtif(vSaisieText.Items[0].ToString());
                        }
                    }
                    else {
                        // Without focus, the start of the text is shown.
                        vSaisieText.SelectionStart = 0;
                        vSaisieText.SelectionLength = 0;
                    }
                }

                Cursor = Cursors.Default;
                // Binding runs after Tab or for a read started by the Choix setter, and matches
                // the box text or the first item's text. When Tab finds nothing, AvNonValidated
                // reports it and Tab is cleared.
                if (_TabKey || _AutoRecherche) {
                    _BindSelect(myOldText);
                    if ("" == __Choixref && _TabKey) {
                        _TabKey = false;
                        if (AvNonValidated != null) {
                            AvNonValidated(this, EventArgs.Empty);
                        }
                    }

                    if (!_TabKey && ContainsFocus) {
                        vSaisieText.SelectAll();
                    }
                }

                // Both flags return to their defaults, so the next read binds on its own unless
                // the timer or _LoadRecent turns that off again.
                _AutoRecherche = true;
                _Autosel = false; // Rend le autoselect sur tous les réveils sauf si lui donne la valeur true
            }
            catch (CancelException) {
                // A cancel while handling the result leaves no bound key. The field is written
                // directly, so no change events fire.
                __Choixref = "";
            }

            if (EvFinRecherche != null) {
                EvFinRecherche(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the list selection and writes buff back as the box text. With focus the caret
        /// goes after its last character; without focus it goes to the start.
        /// </summary>
        private void _CalculPosCur(string buff) {
            vSaisieText.SelectedIndex = -1;
            vSaisieText.Text = buff;
            if (ContainsFocus) {
                vSaisieText.SelectionStart = buff.Length;
                vSaisieText.SelectionLength = 0;
            }
            else {
                vSaisieText.SelectionStart = 0;
                vSaisieText.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Fires AvValidated only for a non-empty key bound while Tab is pending, and consumes the
        /// Tab.
        /// </summary>
        private void _OnAvValidated() {
            if ("" != __Choixref && _TabKey) {
                if (AvValidated != null) {
                    AvValidated(this, EventArgs.Empty);
                }

                _TabKey = false;
            }
        }

        private void vSaisieText_TextChanged(object sender, EventArgs e) {
            if (DataChanged != null) {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Search by the box text rather than by a key.
        /// </summary>
        private void _RechercheInformation() { RechercheInformation(""); }

        /// <summary>
        /// Builds the lookup query and starts it through _RetournLecture. With no reference given,
        /// or no RefInterne, it matches the box text; otherwise it looks up the row whose
        /// RefInterne equals lookedReference. Nothing runs at design time or without Champ and
        /// Table.
        /// </summary>
        public void RechercheInformation(string lookedReference) {
            if (Params.DesignMode) {
                return;
            }

            var sbSqlSelect = new StringBuilder();
            if (_Champ == "" || _Table == "") {
                return;
            }

            string sSelect = "";
            if (_Distinct) {
                sSelect = "DISTINCT ";
            }

            var FilterComponent = new ExtractionWindow.FrontEndFilterComponent();
            // Text branch. Empty text only forgets the last search, and unchanged text with a
            // bound key is not searched again.
            if ("" == lookedReference || _Champref.Length <= 0) {

                if (vSaisieText.Text.TrimStart() == "") {
                    _OldSaisie = "";
                    return;
                }
                if (_OldSaisie == vSaisieText.Text.Trim().ToLower() && _Choixref != "") // déclenche première interprétation sur CurrentIndex donc saisie identique
                {
                    return;
                }

                _OldSaisie = vSaisieText.Text.Trim().ToLower();
                // The criteria keeps its inner spaces and is lowercased to match LOWER() in the
                // query.
                string strCriteria = vSaisieText.Text.ToLower().TrimStart();

                // The prefix left by _CalCulPosRealtif is removed from the front of the criteria
                // when present. It is cleared in every case, so it affects one search only.
                if ("" != _SauvePos) {
                    if (strCriteria.IndexOf(_SauvePos) == 0) {
                        strCriteria = strCriteria.Substring(_SauvePos.Length);
                    }

                    _SauvePos = "";
                }

                string sqlSelectPreRechercher = "";
                // The pre-search adds one LEFT JOIN per typed word, aliased r0, r1 and so on, with
                // a LIKE on that alias, then drops the leading 'AND'. Example: 'ab cd' gives joins
                // r0 and r1 with r0.{PreChamp} LIKE 'ab%' and r1.{PreChamp} LIKE 'cd%'; the
                // subquery lists the PreLienRecherche values kept.
                if (_PreActiveRechereche) {
                    string strTransciptSql = "";
                    string sqlPart1 = "";
                    int iMembreRecherche = 0;
                    foreach (string buf in strCriteria.Split(' ')) {
                        if ("" != buf) {
                            sqlPart1 += string.Format("LEFT JOIN {1} AS r{0} ON(r{0}.{2} = {3}.{2}) ", iMembreRecherche, _PreTableRecherche, _PreLienRecherche, _PreSQLRecherche);
                            strTransciptSql += string.Format("AND r{0}.{2} LIKE '{1}%'", iMembreRecherche, StringSQL.AddSlash(buf.Trim()), _PreChampRecherche);
                            iMembreRecherche++;
                        }
                    }

                    strTransciptSql = strTransciptSql.Substring(3);
                    sqlSelectPreRechercher = string.Format("SELECT {1}.{0} FROM {1} {2} WHERE {3}", _PreLienRecherche, _PreSQLRecherche, sqlPart1, strTransciptSql);
                }

                string sqlFilterText = "";
                int idx;
                // Two SELECTs are joined by UNION: idx 0 matches the start of the text and idx 1
                // the start of a word after a space. Inner spaces of the criteria become '% ', so
                // 'du je' gives LIKE 'du% je%' and LIKE '% du% je%'.
                for (idx = 0; idx < 2; idx++) { // Boucle de recherche en deux partie une qui recherche sur le debut de la saisie
                    string matchType = "";
                    if (idx == 1) // Et une autre qui permet de rechercher sur un espace dans le saisie
                    {
                        matchType = "% ";
                    }

                    var sbSqlPart = new StringBuilder();
                    sbSqlPart.Append("SELECT ");
                    sbSqlPart.Append(sSelect);
                    int row = 0;
                    // The search columns are aliased compter0, compter1 and so on. The constant
                    // idx, aliased compter, ranks start matches ahead of word matches, and the key
                    // follows last.
                    foreach (string data in _Champ.Split(',')) {
                        sbSqlPart.AppendFormat("{0} AS compter{1}, ", data.Trim(), row);
                        row++;
                    }

                    sbSqlPart.AppendFormat("{0} AS compter", idx);
                    if (_Champref.Length > 0) {
                        sbSqlPart.AppendFormat(", {0}", _Champref);
                    }

                    // Word search over several columns. They are joined with single spaces through
                    // ADDSTR unless PremierMembre keeps only the first; 'nom,prenom' searches
                    // ADDSTR(nom::varchar, ' ', prenom::varchar).
                    if (_Champ.Split(',').Length > 1 && idx > 0) {
                        _PosLecture = strCriteria;
                        string concat = _Champ.Split(',')[0];
                        if (!_PremierMembre) {
                            int idx1;
                            for (idx1 = 1; idx1 < _Champ.Split(',').Length; idx1++) {
                                concat = string.Format("ADDSTR({0}::varchar, ' ', {1}::varchar)", concat, _Champ.Split(',')[idx1]);
                            }
                        }

                        // The table text is followed by SQLAddJointure, and SQLAddCondition is
                        // appended as given, so it must start with its own AND. The pre-search
                        // keeps the table's rows whose link column its subquery returns.
                        sbSqlPart.AppendFormat(" FROM {0} WHERE (LOWER({1}) LIKE '{4}{2}%') {3}", string.Format("{0} {1}", _Table, _SQLAddJointure).Trim(), concat, StringSQL.AddSlash(strCriteria.Replace(" ", "% ")), _SQLAddCondition, matchType);
                        if (sqlSelectPreRechercher != "") {
                            sbSqlPart.AppendFormat(" AND {0}.{1} IN({2})", _Table, _PreLienRecherche, sqlSelectPreRechercher);
                        }
                    }
                    else // Un seul champ ou première lecture
                      {
                        // A single column, or the start match over several columns. The columns
                        // are concatenated the same way, with a typed separator.
                        string concatenator = _Champ.Split(',')[0];
                        if (!_PremierMembre) {
                            int idx2;
                            for (idx2 = 1; idx2 < _Champ.Split(',').Length; idx2++) {
                                concatenator = string.Format("ADDSTR({0}::varchar, ' '::varchar, {1}::varchar)", concatenator, _Champ.Split(',')[idx2]);
                            }
                        }

                        sbSqlPart.AppendFormat(" FROM {0} WHERE (LOWER({1}) LIKE '{4}{2}%') {3}", string.Format("{0} {1}", _Table, _SQLAddJointure).Trim(), concatenator, StringSQL.AddSlash(strCriteria.Replace(" ", "% ")), _SQLAddCondition, matchType);
                        if (sqlSelectPreRechercher != "") {
                            sbSqlPart.AppendFormat(" AND {0}.{1} IN({2})", _Table, _PreLienRecherche, sqlSelectPreRechercher);
                        }

                        _PosLecture = strCriteria;
                    }

                    // The front-end filter is derived once from the idx 0 query and added to both
                    // parts unless AucunFiltre is on.
                    if (0 == idx) {
                        FilterComponent.FilterQuery(sbSqlPart.ToString());
                        sqlFilterText = FilterComponent.SQLFilter;
                    }

                    if (sqlFilterText != "" && !_AucunFiltre) {
                        sbSqlPart.AppendFormat(" AND {0}", sqlFilterText);
                    }

                    if (0 == idx) {
                        // The first part opens a parenthesis that the UNION part closes.
                        sbSqlSelect.AppendFormat("({0}", sbSqlPart.ToString());
                    }
                    else {
                        sbSqlSelect.AppendFormat(" UNION {0})", sbSqlPart.ToString());
                    }
                }

                // Rows sort by rank, then by each search column in order, and at most 50 are
                // fetched. Example: two columns give ORDER BY compter, compter0, compter1.
                sbSqlSelect.Append(" ORDER BY compter, ");
                int idx3 = 0;
                foreach (var item in _Champ.Split(',')) {
                    sbSqlSelect.AppendFormat("compter{0}", idx3);
                    idx3++;
                    if (idx3 != _Champ.Split(',').Length) {
                        sbSqlSelect.Append(", ");
                    }
                }
                sbSqlSelect.Append(" LIMIT 50"); // On limite le nombre de résultats
            }
            else {
                // Reference branch: the same column layout with compter fixed at 0. It matches
                // RefInterne exactly and sorts by the search columns.
                sbSqlSelect.Append("SELECT ");
                sbSqlSelect.Append(sSelect);
                sbSqlSelect.Append(_Champ.Trim());
                sbSqlSelect.Append(", 0 AS compter");
                if (_Champref.Length > 0) {
                    sbSqlSelect.AppendFormat(", {0}", _Champref);
                }
                sbSqlSelect.AppendFormat(" FROM {0} WHERE ({1} = '{2}') {3}", string.Format("{0} {1}", _Table, _SQLAddJointure).Trim(), _Champref.Trim(), StringSQL.AddSlash(lookedReference.Trim()), _SQLAddCondition);
                FilterComponent.FilterQuery(sbSqlSelect.ToString());
                string sqlFilterText = FilterComponent.SQLFilter;
                if (sqlFilterText != "" && !_AucunFiltre) {
                    sbSqlSelect.AppendFormat(" AND {0}", sqlFilterText);
                }
                sbSqlSelect.Append(" ORDER BY ");
                sbSqlSelect.Append(_Champ);
            }

            // The one-shot switch returns to the AucunFiltreToutLeTemps value once a query is
            // built.
            _AucunFiltre = _JamaisDeFiltre;
            _RetournLecture(sbSqlSelect.ToString(), false);
        }

        /// <summary>
        /// Starts SQL in the background. The reader fills ContextReturnData through
        /// read_DatasTraitment, and the completion goes to _Lecture_TraitmentComplete. A running
        /// read is cancelled first, _Executing is set before the start, and the new read becomes
        /// _Lecture only after BeginExecute. ForceFalse keeps the completion from binding on its
        /// own.
        /// </summary>
        private void _RetournLecture(string SQL, bool ForceFalse) {
            if (Params.DesignMode) {
                return;
            }

            var NewTraitment = new Traitment();
            NewTraitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) {
                var LeReader = new SQLDirectReader(SGBDM.ListeConnexions, SQL);
                LeReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(read_DatasTraitment);
                LeReader.Execute(Source);
                Source.ContextReturnData = LeReader.ContextReturnData;
            };
            NewTraitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(_Lecture_TraitmentComplete);
            NewTraitment.QuietTime = 60000;
            _Lecture?.BeginCancelUnsafe();
            _Executing = true;
            if (ForceFalse) {
                _AutoRecherche = false;
            }

            // The read is attached to the control's form, or to the main window when the control
            // sits on no form.
            if (FindForm() != null) {
                NewTraitment.BeginExecute(FindForm());
            }
            else {
                NewTraitment.BeginExecute(Manager.MainWindow);
            }

            _Lecture = NewTraitment;
        }

        protected override void Dispose(bool disposing) {
            // Cancels a pending read before the child components are disposed.
            _Lecture?.BeginCancel();
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the box and the button and wires the key, selection, drop-down and validation
        /// handlers. The search timer is set to 400 ms, and the button is kept out of the Tab
        /// order.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            vBRecherche = new BoutonSansFocus();
            vSaisieText = new VComboBox();
            TReche = new System.Windows.Forms.Timer(components);
            toolTip1 = new ToolTip(components);
            SuspendLayout();
            vBRecherche.BackColor = System.Drawing.SystemColors.Control;
            vBRecherche.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            vBRecherche.ForeColor = System.Drawing.SystemColors.ControlText;
            vBRecherche.IconSize = 32;
            vBRecherche.ImageFromIconPack = null;
            vBRecherche.Location = new Point(144, 0);
            vBRecherche.MultiLineLabel = true;
            vBRecherche.Name = "vBRecherche";
            vBRecherche.Size = new System.Drawing.Size(32, 23);
            vBRecherche.TabIndex = 1;
            vBRecherche.TabStop = false;
            vBRecherche.Text = "?";
            toolTip1.SetToolTip(vBRecherche, "Affiche la totalité des choix possibles");
            vBRecherche.UseVisualStyleBackColor = false;
            vBRecherche.Click += new EventHandler(vBRecherche_Click);
            vSaisieText.BackColor = System.Drawing.SystemColors.Window;
            vSaisieText.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
            vSaisieText.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            vSaisieText.DrawMode = DrawMode.OwnerDrawFixed;
            vSaisieText.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            vSaisieText.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            vSaisieText.Location = new Point(0, 0);
            vSaisieText.Name = "vSaisieText";
            vSaisieText.Size = new System.Drawing.Size(97, 21);
            vSaisieText.TabIndex = 2;
            vSaisieText.Validating += new CancelEventHandler(SchemaTextBox_Validating);
            vSaisieText.SelectionChangeCommitted += new EventHandler(vSaisieText_SelectionChangeCommitted);
            vSaisieText.Enter += new EventHandler(vSaisieText_Enter);
            vSaisieText.KeyUp += new KeyEventHandler(vSaisieText_KeyUp);
            vSaisieText.KeyDown += new KeyEventHandler(vSaisieText_KeyDown);
            vSaisieText.DropDown += new EventHandler(vSaisieText_DropDown);
            vSaisieText.TextChanged += new EventHandler( vSaisieText_TextChanged);
            TReche.Interval = 400;
            TReche.Tick += new EventHandler(TReche_Tick);
            Controls.Add(vSaisieText);
            Controls.Add(vBRecherche);
            Name = "AvRecherche";
            this.Size = new System.Drawing.Size(176, 24);
            Load += new EventHandler(AvRecherche_Load);
            VisibleChanged += new EventHandler(AvRecherche_VisibleChanged);
            Paint += new System.Windows.Forms.PaintEventHandler(AvRecherche_Paint);
            Leave += new EventHandler(AvRecherche_Leave);
            EnabledChanged += new EventHandler(AvRecherche_EnabledChanged);
            SizeChanged += new EventHandler(AvRecherche_SizeChanged);
            ResumeLayout(false);
        }

        private void AvRecherche_SizeChanged(object sender, EventArgs e) { _CalculSize(); }

        // A form's scaling scales the two parts after the search itself: they are laid out again
        // inside its width.
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); _CalculSize(); }

        /// <summary>
        /// Places the button as a square as high as the box, at the right, with a 1 px gap.
        /// Example: width 176 and a 21 px box give a 21 x 21 button at left 155 and a box 154 px
        /// wide.
        /// </summary>
        private void _CalculSize() {
            SuspendLayout();
            vSaisieText.Left = 0;
            vSaisieText.Top = 0;
            vBRecherche.Top = 0;
            Height = vSaisieText.Height;
            vBRecherche.Width = vSaisieText.Height;
            vBRecherche.Height = vSaisieText.Height;
            vSaisieText.Width = Width - vBRecherche.Height - 1;
            vBRecherche.Left = (vSaisieText.Width + 1);

            ResumeLayout();
        }

        private void vBRecherche_Click(object sender, EventArgs e) {
            // The pending timer is stopped so no search starts while the selection window opens.
            TReche.Enabled = false;
            if (onClick_vBRecherche != null) {
                onClick_vBRecherche();
            }
        }

        /// <summary>
        /// Runs after KeyDown. F2 toggles autocomplete in creation mode, F3 does what the button
        /// does, and navigation keys are left to the box. Any other key closes an open list and
        /// re-arms the timer, so the search starts 400 ms after the last key is released.
        /// </summary>
        private void vSaisieText_KeyUp(object sender, KeyEventArgs e) {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    if (_ModeCreation)
                    {
                        AutoComplete = !AutoComplete;
                    }

                    break;
                case Keys.F3:
                    if (vSaisieText.DroppedDown)
                    {
                        vSaisieText.DroppedDown = false;
                    }

                    TReche.Enabled = false;
                    if (onClick_vBRecherche != null)
                    {
                        onClick_vBRecherche();
                    }

                    break;
                case Keys.Up:
                case Keys.Left:
                case Keys.Right:
                case Keys.Down:
                case Keys.End:
                case Keys.Home:
                case Keys.Next:
                case Keys.Prior:
                    break;
                default:
                    // An open list would keep old suggestions, so it is closed and emptied while
                    // the typed text and the caret are restored.
                    if (vSaisieText.DroppedDown)
                    {
                        vSaisieText.SuspendLayout();
                        string sTemporaire = vSaisieText.Text;
                        vSaisieText.Items.Clear();
                        _myItemsClear();

                        vSaisieText.DroppedDown = false;
                        vSaisieText.SelectedIndex = -1;
                        vSaisieText.Text = sTemporaire;
                        if (ContainsFocus)
                        {
                            vSaisieText.SelectionStart = sTemporaire.Length;
                        }

                        vSaisieText.ResumeLayout();
                    }

                    // The search timer is re-armed only when there is text and it is not entirely
                    // selected; this avoids searching again on an auto-filled completion. Clearing
                    // _OldSaisie forces the next search to run, and the pending key of the text
                    // typed over is dropped, so Choix gives the row the typed text names.
                    if (vSaisieText.Text.Trim() != "" && vSaisieText.Text != vSaisieText.SelectedText)
                    {
                        _OldSaisie = "";
                        _TemporaryChoixRef = "";
                        TReche.Enabled = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Also called directly by the Choix getter. It marks the read as started by the timer,
        /// which handles list and caret, and not binding on its own.
        /// </summary>
        private void TReche_Tick(object sender, EventArgs e) {
            TReche.Enabled = false;
            _Autosel = true;
            _AutoRecherche = false;
            _RechercheInformation();
        }

        private void vSaisieText_KeyDown(object sender, KeyEventArgs e) {
            // Every key stops the timer; KeyUp restarts it for editing keys.
            TReche.Enabled = false; // Si l'utilisateur n'a pas eut le temps de taper la valeur du timer
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Left:
                case Keys.Right:
                case Keys.End:
                case Keys.Home:
                case Keys.Next:
                case Keys.Prior:
                case Keys.Return:
                    break;
                case Keys.Down:
                    // Down in an empty, focused box loads the recent list and opens it.
                    if (!vSaisieText.DroppedDown &&
                        vSaisieText.Text.Trim() == "" &&
                        Enabled && ContainsFocus)
                    {
                        _LoadRecent();
                        vSaisieText.DroppedDown = true;
                    }

                    break;
                // Other editing keys close an open list before the character is entered.
                default: DroppedDown(); break;
            }
        }

        /// <summary>
        /// Closes an open list, empties it and keeps the typed text. With focus, the part after the
        /// last match is selected again.
        /// </summary>
        public void DroppedDown() {
            if (vSaisieText.DroppedDown)
            {
                vSaisieText.SuspendLayout();
                string sTemporaire = vSaisieText.Text;

                vSaisieText.Items.Clear();
                _myItemsClear();
                vSaisieText.DroppedDown = false;
                vSaisieText.SelectedIndex = -1;
                vSaisieText.Text = sTemporaire;
                if (ContainsFocus)
                {
                    _CalCulPosRealtif(sTemporaire);
                }

                vSaisieText.ResumeLayout();
            }
        }

        private void _myItemsClear() => _myItems.Clear();

        /// <summary>
        /// Selects from the end of the matched criteria to the end of the text and keeps the text
        /// in front of the match for the next search. Example: 'Dupont Jeanne' with 'jean' finds
        /// index 7, keeps 'Dupont' (the space before the match is dropped) and selects 'ne'. A
        /// start match, or none, keeps no prefix.
        /// </summary>
        private void _CalCulPosRealtif(string buff) {
            int iPos = buff.ToLower().IndexOf(_PosLecture);
            if (iPos <= 0) {
                iPos = 0;
                _SauvePos = "";
            }
            else {
                _SauvePos = buff.Substring(0, iPos - 1);
            }

            iPos += _PosLecture.Length;
            vSaisieText.SelectionStart = iPos;
            // The selection runs to the end of the text and is never negative.
            int iLength = Text.Length - vSaisieText.SelectionStart;
            if (iLength < 0) {
                iLength = 0;
            }

            vSaisieText.SelectionLength = iLength;
        }

        /// <summary>
        /// Looks up the rows stored as recent for this table and shows them. Example: columns
        /// 'nom,prenom' and stored 'dupont*-*jean' give (LOWER(nom::varchar) ='dupont'AND
        /// LOWER(prenom::varchar) ='jean'), with one such group per entry joined by OR. Failures
        /// are rethrown wrapped in UEG_Exception.
        /// </summary>
        private void _LoadRecent() {
            try {
                string sql = "";
                string[] tableau = _Champ.Trim().Split(',');
                string[] tbRecent = CurrentUser.ConfortParams.SplitChaine((string)CurrentUser.ConfortParams.GetParam("AvRecherche", "ListRecents:" + _Table.Trim(), ""));
                // Nothing is looked up unless the stored list splits into more than one entry.
                // Then at most Params.NombreRecent entries are used.
                if (1 < tbRecent.Length) {
                    int iRangeMax = Params.NombreRecent;
                    for (int range = 0; range < iRangeMax; range++) {
                        string parenthesys = "";
                        if (range < tbRecent.Length) {
                            string[] subrecent = tbRecent[range].Replace("*-*", "|").Split('|');
                            if (subrecent.Length >= 1)
                              {
                                // Entries with an empty first value are skipped.
                                if ("" == subrecent[0]) {
                                    continue;
                                }

                                // Each column is lowercased and compared against the lowercased
                                // stored value.
                                parenthesys += string.Format("LOWER({0}::varchar) ='{1}'", tableau[0].Trim(), StringSQL.AddSlash(subrecent[0].TrimStart().ToLower()));
                                for (int idx = 1; idx < tableau.Length; idx++) {
                                    if (subrecent.Length > idx) {
                                        parenthesys += string.Format("AND LOWER({0}::varchar) ='{1}'", tableau[idx].Trim(), StringSQL.AddSlash(subrecent[idx].Trim()));
                                    }
                                }

                                if (0 == range) {
                                    sql += string.Format("({0})", parenthesys);
                                }
                                else {
                                    sql += string.Format(" OR ({0})", parenthesys);
                                }
                            }
                        }
                    }
                }

                // With no entry the condition is false, so the read returns no rows and the list
                // empties.
                if ("" == sql) {
                    sql = "false";
                }

                if (!Params.DesignMode) {
                    string SQL = "";
                    if (_Champ == "" || _Table == "") {
                        return;
                    }

                    string sSelect = "";
                    if (_Distinct) {
                        sSelect = "DISTINCT ";
                    }

                    // The query has no compter column, so the key is still the last column for
                    // read_DatasTraitment.
                    SQL = "SELECT " + sSelect + _Champ.Trim();
                    if (_Champref.Length > 0) {
                        SQL += "," + _Champref;
                    }

                    SQL += string.Format(" FROM {0} {1} WHERE ({2}) {3}", _Table, _SQLAddJointure.Trim(), sql, _SQLAddCondition);
                    SQL = SQL.TrimEnd();

                    var FilterComponent = new ExtractionWindow.FrontEndFilterComponent();
                    FilterComponent.FilterQuery(SQL);
                    string sqlFilterText = FilterComponent.SQLFilter;
                    if (sqlFilterText != "" && !_AucunFiltre) {
                        SQL += string.Format(" AND {0}", sqlFilterText);
                    }

                    _AucunFiltre = _JamaisDeFiltre;
                    // ForceFalse: recents never bind on their own; the user picks one.
                    _RetournLecture(SQL, true);
                }
            }
            catch (Exception eError) {
                throw new UEG_Exception(eError, 16777232, new object[] { });
            }
        }

        /// <summary>
        /// Puts the chosen row's values at the front of the table's recent list, stored under
        /// 'ListRecents:' plus the table name. Values are trimmed, lowercased and joined by '*-*';
        /// older entries shift down one place and the last falls off. If the entry is already among
        /// those kept, nothing is written. Example: NombreRecent 3 and [a, b, c] with new d give
        /// [d, a, b].
        /// </summary>
        private void _SauveRecent(object[] recent) {
            try {
                if (null == recent) {
                    return;
                }

                string[] tbRecent = CurrentUser.ConfortParams.SplitChaine((string)CurrentUser.ConfortParams.GetParam("AvRecherche", "ListRecents:" + _Table.Trim(), ""));
                int iRangeMax = Params.NombreRecent;
                string[] tbTemporaire = new string[iRangeMax];
                string sTemporaire = "";
                for (int idx = 0; idx < recent.Length; idx++) {
                    sTemporaire += recent[idx].ToString().Trim().ToLower();
                    sTemporaire += "*-*";
                }

                // Drops the trailing '*-*'.
                sTemporaire = sTemporaire.Substring(0, sTemporaire.Length - 3);
                for (int ipos = 0; ipos < iRangeMax - 1; ipos++) {
                    if (ipos < tbRecent.Length) {
                        tbTemporaire[ipos + 1] = tbRecent[ipos];
                        if (tbTemporaire[ipos + 1].Trim().ToLower() == sTemporaire.Trim()) {
                            return;
                        }
                    }
                }

                tbTemporaire[0] = sTemporaire; // place devant
                string Chaine = "";
                for (int ipos = 0; ipos < iRangeMax; ipos++) {
                    if (null != tbTemporaire[ipos]) {
                        CurrentUser.ConfortParams.AddChaine(ref Chaine, tbTemporaire[ipos]);
                    }
                }

                CurrentUser.ConfortParams.SetParam("AvRecherche", "ListRecents:" + _Table.Trim(), Chaine);
            }
            catch (Exception eError) {
                throw new UEG_Exception(eError, 16777233, new object[] { });
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Records whether the key is Tab, for the completion and the validation events.
            if (keyData == Keys.Tab) {
                _TabKey = true;
            }
            else {
                _TabKey = false;
            }

            // With the list open, Tab, Return or a left click close it, then bind and remember the
            // current text. Return and the click are consumed, while Tab still moves focus.
            if (vSaisieText.DroppedDown) {
                switch (keyData)
                {
                    case Keys.Tab:
                    case Keys.Return:
                    case Keys.LButton:
                        vSaisieText.DroppedDown = false;
                        _ActiveSelect();
                        if (Keys.Return == keyData || Keys.LButton == keyData) {
                            return true;
                        }

                        return !vSaisieText.DroppedDown && base.ProcessCmdKey(ref msg, keyData);
                }
            }

            // Down in an empty box is left to the combo box, whose KeyDown opens the recent list.
            if (keyData == Keys.Down && vSaisieText.Text.Length == 0) {
                return false;
            }

            // Tab without a bound key tries to bind the typed text before focus moves.
            if (keyData == Keys.Tab && "" == __Choixref) {
                vSaisieText.DroppedDown = false;
                _ActiveSelect();
            }

            // Keys reach the base handling only while the list is closed.
            return !vSaisieText.DroppedDown && base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Opens a selection window without waiting for it: the default SelectForm when
        /// BaseModifier is empty, otherwise the ManagingParent type named by BaseModifier. The
        /// result comes back through RWindow_ApresParentReactive or myBox_OnSelect.
        /// </summary>
        internal void ProcFromRecherche() {
            SendKeys.Flush(); // Purge toutes les fonctions se trouvant dans la liste d'attente des événements SendKey
            SelectForm RWindow;
            if (_BaseModifier == "") // La classe de la fenêtre est fournie par interface utilisateur
              {
                if (EvAvantAppelleFenetreSelection != null) { EvAvantAppelleFenetreSelection(this, EventArgs.Empty); }

                RWindow = new SelectForm(_Titre, this, _FilterComponent);
                // FormSize (0, 0), as most windows set it, gives no size: the window keeps its own
                // (Mono took 0 x 0 and opened it at 110 x 22 px, too small to draw).
                if (!_FormSize.IsEmpty)
                    RWindow.Size = _FormSize;
                // The window's browse takes this control's Sql settings, row limits and filter
                // switch.
                RWindow.BSelect.SqlAddColSelect = _SqlAddColSelect;
                RWindow.BSelect.SqlAddLibre = _SqlAddLibre;
                RWindow.BSelect.SqlAddOrder = _SqlAddOrder;
                RWindow.BSelect.SqlAddTable = _SqlAddTable;
                RWindow.BSelect.SqlAddWhere = _SqlAddWhere;
                RWindow.BSelect.SqlLimite = _SqlLimite;
                RWindow.BSelect.ActiveLecture = true;
                RWindow.BSelect.DesActiveFiltre = AucunFiltre;
                RWindow.BSelect.SqlChampDeReference = _SqlChampDeReference;
                RWindow.BSelect.Pmax = _Pmax;
                RWindow.BSelect.SqlUseDistinct = _SqlUseDistinct;
                RWindow.BSelect.ActiveLimite = _ActiveLimite;

                // Derived controls apply Filtre to the browse here.
                GestionFiltreBrowseSimple(RWindow.BSelect, _Filtre); // A Implementer dans la Class dérivée
                RWindow.BSelect.ActiveRecherche = _ActiveRecherche;
                RWindow.Owner = FindForm();
                RWindow.MiseEnForme();
                RWindow.ApresParentReactive += new EventHandler(RWindow_ApresParentReactive);
                RWindow.ShowOwned();
            } else {
                // BaseModifier must name a type that Type.GetType can load and that derives from
                // ManagingParent.
                Type type = Type.GetType(_BaseModifier);
                ManagingParent CustomWindow = (ManagingParent)Activator.CreateInstance(type);
                CustomWindow.Filtre(_Filtre);
                // A leading 'and', in any case, is cut off as three characters: 'AND x = 1' is
                // passed as ' x = 1'.
                if (_SQLAddCondition.ToLower().StartsWith("and")) {
                    CustomWindow.AddConditionWhere = _SQLAddCondition.Substring(3);
                }
                else {
                    CustomWindow.AddConditionWhere = _SQLAddCondition;
                }

                CustomWindow.Owner = FindForm();
                CustomWindow.OnSelect += new ManagingParent.SelectEventHandler(myBox_OnSelect);
                CustomWindow.ApresParentReactive += new EventHandler(myBox_ApresParentReactive);
                CustomWindow.ShowOwned();
            }
        }

        /// <summary>
        /// Handles the default window's return once its parent is active again. An empty result
        /// changes nothing; otherwise focus returns to the box with its text selected, and
        /// ApresSelectionParBouton is raised.
        /// </summary>
        private void RWindow_ApresParentReactive(object sender, EventArgs evArgs) {
            SelectForm RWindow = (SelectForm)sender;
            BrowseEventDataArgs e = null;
            if ("" != RWindow.ret) {
                // With SqlChampDeReference set, the window returns a key. The pending key is
                // cleared, and so is the bound key when it is equal, so RechercheParRef sees a
                // change and queries again.
                if (SqlChampDeReference.Length != 0) {
                    _TemporaryChoixRef = "";
                    if (__Choixref == RWindow.ret) {
                        __Choixref = "";
                    }

                    RechercheParRef(RWindow.ret);
                    _SauveRecent(_Donnees);
                    e = new BrowseEventDataArgs(false, RWindow.ret);
                }
                else {
                    // Otherwise the returned text goes into the box and binds later, like typed
                    // text.
                    vSaisieText.Text = RWindow.ret;
                }

                vSaisieText.Focus();
                vSaisieText.SelectAll();

                if (ApresSelectionParBouton != null) {
                    ApresSelectionParBouton(this, e);
                }
            }
        }

        private void myBox_ApresParentReactive(object sender, EventArgs e) {
            vSaisieText.Focus();
            vSaisieText.SelectAll();
        }

        /// <summary>
        /// Hook for derived controls to apply Filtre to the selection window's browse; it does
        /// nothing here.
        /// </summary>
        protected virtual void GestionFiltreBrowseSimple(Browse Browse, object Filtre) { }

        /// <summary>
        /// Handles a custom window's selection the same way as a returned key. The event argument
        /// reads Choix, which returns the pending key while one is set.
        /// </summary>
        private void myBox_OnSelect(object source, BrowseEventDataArgs e) {
            _TemporaryChoixRef = "";
            if (__Choixref == e.ChampDeSelection.ToString()) {
                __Choixref = "";
            }

            RechercheParRef(e.ChampDeSelection.ToString());
            _SauveRecent(_Donnees);
            if (ApresSelectionParBouton != null) { ApresSelectionParBouton(this, new BrowseEventDataArgs(false, Choix)); }
        }

        /// <summary>
        /// Selects the row with key ChampDeSelection. The items are copied first because setting
        /// Choix empties _myItems when the key differs. If the key is among them, text, key and
        /// data are set at once; otherwise _Donnees stays null until the query by reference
        /// completes and binds.
        /// </summary>
        public void RechercheParRef(string ChampDeSelection) {
            var loadedItems = new List<AvRechercheItem>(_myItems);
            _Donnees = null;
            Choix = ChampDeSelection;
            foreach (AvRechercheItem avItem in loadedItems) {
                if (avItem.Ref == ChampDeSelection) {
                    vSaisieText.Text = avItem.Text.Trim();
                    _Choixref = avItem.Ref;
                    _Donnees = avItem.Donnees;
                    break;
                }
            }
        }

        public void SelectAll() {
            if (vSaisieText.Enabled && Enabled)
            {
                vSaisieText.Focus();
                vSaisieText.SelectAll();
            }
        }

        private void vSaisieText_Enter(object sender, EventArgs e) => vSaisieText.SelectAll();

        /// <summary>
        /// Matches the box text, or TextRecherche, against the loaded items, ignoring case and
        /// outer spaces, and binds the first hit through _Choixref so that change events fire. No
        /// hit clears the bound key but keeps _Donnees. Example: text ' dupont' and item 'Dupont'
        /// rewrite the box as 'Dupont' and bind its key.
        /// </summary>
        private void _BindSelect(string TextRecherche) {
            bool NotFound = false;
            foreach (AvRechercheItem avItem in _myItems)
            {
                if (avItem.Text.Trim().ToLower() == vSaisieText.Text.Trim().ToLower() || (TextRecherche != "" && avItem.Text.Trim().ToLower() == TextRecherche.ToLower()))
                {
                    vSaisieText.Text = avItem.Text; // Utile en minuscule majuscule
                    _OldSaisie = vSaisieText.Text.Trim().ToLower(); // Premet de plus rechercher et lire les recents apres avoir sélectionner
                    _Choixref = avItem.Ref;
                    _Donnees = avItem.Donnees;
                    NotFound = true;
                    break;
                }
            }

            if (!NotFound) {
                _Choixref = "";
            }
        }

        /// <summary>
        /// The same text match without TextRecherche, but a hit writes the key field directly, so
        /// no change or validation event fires. Only a miss goes through _Choixref.
        /// </summary>
        private void __BindSelect() {
            bool NotFound = false;
            foreach (AvRechercheItem avItem in _myItems)
            {
                if (avItem.Text.Trim().ToLower() == vSaisieText.Text.Trim().ToLower())
                {
                    vSaisieText.Text = avItem.Text; // Utile en minuscule majuscule
                    _OldSaisie = vSaisieText.Text.Trim().ToLower(); // Premet de plus rechercher et lire les recents apres avoir sélectionné
                    __Choixref = avItem.Ref;
                    _Donnees = avItem.Donnees;
                    NotFound = true;
                    break;
                }
            }

            if (!NotFound) {
                _Choixref = "";
            }
        }

        /// <summary>
        /// Binds the box text, then stores the bound row as recent; with no row bound, nothing is
        /// stored.
        /// </summary>
        private void _ActiveSelect() {
            _BindSelect("");
            _SauveRecent(_Donnees);
        }

        /// <summary>
        /// Sets the text and searches it. The key is cleared without events, and _OldSaisie is
        /// emptied so the search is not skipped.
        /// </summary>
        public void InitText(string donnee) {
            _OldSaisie = "";
            __Choixref = "";
            Text = donnee;
            Invalidate();
            _RechercheInformation();
        }

        /// <summary>
        /// Sets the box MaxLength from the schema types of the search columns: one character per
        /// separating space plus a width per column. A column name is the part after the last '.'
        /// or '(', with ')' trimmed, so 't.nom' and 'lower(nom)' both look up 'nom'. Columns of
        /// size -1 add nothing. Example: 'nom,prenom' as varchar(30) and varchar(20) gives 1 + 30 +
        /// 20 = 51.
        /// </summary>
        protected void _FixRestriction() {
            int MaxLength = 0;
            if (!Params.DesignMode) {
                if ("" == _Table || "" == _Champ) {
                    return;
                }

                InfoTable iInformation = null;
                // The throw is caught just below, so an unknown table ends the method and leaves
                // the limit as it is.
                try {
                    iInformation = SGBDM.ListeConnexions.BaseSchema.ReturnObject(_Table);
                    if (iInformation == null) {
                        throw new UEG_Exception(16777223, new object[] { _Table });
                    }
                }
                catch {
                    return;
                }

                string[] Champs = _Champ.Split(',');
                MaxLength = MaxLength + Champs.Length - 1;
                for (int i = 0; i < Champs.Length; i++) {
                    var DataDescription = Champs[i].Split('.', '(');
                    DataDescription[DataDescription.Length - 1] = DataDescription[DataDescription.Length - 1].TrimEnd(')');
                    var descripChamp = iInformation.Champs.ReturnObject(DataDescription[DataDescription.Length - 1]);
                    // An unknown column, or a type outside the switch, throws.
                    if (descripChamp == null) {
                        throw new UEG_Exception(16777219, new object[] { LoadPack.StringFormat("Le champs n'existe pas dans la table {0}", new object[] { _Table }) });
                    }

                    if (descripChamp.Taille != -1) {
                        switch (descripChamp.TypeChamp.ToLower())
                        {
                            case "char":
                            case "varchar":
                                MaxLength = (int)(MaxLength + descripChamp.Taille);
                                break;
                            case "date":
                                MaxLength += 10;
                                break;
                            case "int2":
                                MaxLength += 6;
                                break;
                            case "int4":
                                MaxLength += 12;
                                break;
                            case "int8":
                                MaxLength += 24;
                                break;
                            case "numeric":
                                MaxLength += 12;
                                break;
                            case "float8":
                            case "float4":
                            case "float16":
                                MaxLength += 12;
                                break;
                            default: throw new Exception(string.Format("Type de donnée {0} n'est pas pris en charge par SchemaTextBox", descripChamp.TypeChamp));
                        }
                    }
                }

                vSaisieText.MaxLength = MaxLength;
            }
        }

        /// <summary>
        /// Fails for empty text, or for text that names no row; reading Choix may run the search
        /// and wait. With bAlert, a hotspot with the matching message is shown on the control.
        /// </summary>
        public bool CheckMustExist(bool bAlert) {
            bool OK = true;
            if ("" == Text) {
                if (bAlert) {
                    new VCtrlHotSpot(this, 150994945);
                }

                OK = false;
            }
            else if ("" == Choix) {
                if (bAlert) {
                    new VCtrlHotSpot(this, 150994948);
                }

                OK = false;
            }

            return OK;
        }

        public void SelectToCorrect() {
            vSaisieText.Select();
            vSaisieText.SelectAll();
        }

        /// <summary>
        /// Cancels a pending read and clears the pending and bound keys, the text and both lists.
        /// Choix = "" starts no query, and _Choixref raises DataChanged when a key was bound.
        /// </summary>
        public void ResetObject() {
            _Lecture?.BeginCancel();
            Choix = "";
            _Choixref = "";
            _TemporaryChoixRef = "";
            vSaisieText.Text = "";
            _myItemsClear();
            vSaisieText.Items.Clear();
        }

        /// <summary>
        /// Locks by disabling the button and the box; the control's own Enabled is left unchanged.
        /// </summary>
        public bool Locked {
            get => _Locked;

            set {
                if (_Locked != value) {
                    _Locked = value;
                    vBRecherche.Enabled = !value;
                    vSaisieText.Enabled = !value;
                }
            }
        }

        /// <summary>
        /// Shows a known key and label without a query. The field is written instead of Choix,
        /// whose setter would start a search by reference. Choix returns this key until the user
        /// types, and setting Text raises DataChanged.
        /// </summary>
        public void FixeValeur(string Choix, string Libelle) {
            ResetObject();
            _TemporaryChoixRef = Choix; // Surtout pas Choix = Choix
            Text = Libelle;
        }

        /// <summary>
        /// Same, and also supplies the row data that is saved to the recent list.
        /// </summary>
        public void FixeValeur(string Choix, string Libelle, object[] Donnees) {
            ResetObject();
            _TemporaryChoixRef = Choix; // Surtout pas Choix = Choix
            Text = Libelle;
            _Donnees = Donnees;
        }

        private void AvRecherche_Load(object sender, EventArgs e) {
            // Cancels the pending read when the form closes.
            if (!Params.DesignMode && FindForm() != null) {
                FindForm().FormClosing += new FormClosingEventHandler(AvRecherche_FormClosing);
            }
        }

        private void AvRecherche_FormClosing(object sender, FormClosingEventArgs e) => _Lecture?.BeginCancelUnsafe();

        private void AvRecherche_Paint(object sender, PaintEventArgs e) {
            // When the control has no focus, the selection is collapsed so the start of the text
            // shows.
            if (!Params.DesignMode && !ContainsFocus) {
                if (0 != vSaisieText.SelectionLength) {
                    vSaisieText.SelectionLength = 0;
                }

                if (0 != vSaisieText.SelectionStart) {
                    vSaisieText.SelectionStart = 0;
                }
            }
        }

        /// <summary>
        /// Leaving closes the list, binds the typed text and drops the stored prefix.
        /// </summary>
        private void AvRecherche_Leave(object sender, EventArgs e) {
            if (vSaisieText.DroppedDown) {
                vSaisieText.DroppedDown = false;
            }

            _BindSelect("");
            _SauvePos = "";
        }

        /// <summary>
        /// A list pick writes the item's text into the box, then binds it and stores it as recent.
        /// </summary>
        private void vSaisieText_SelectionChangeCommitted(object sender, EventArgs e) {
            if (vSaisieText.SelectedIndex >= 0 && vSaisieText.SelectedIndex < vSaisieText.Items.Count) {
                vSaisieText.Text = (string)vSaisieText.Items[vSaisieText.SelectedIndex];
                if (ContainsFocus) {
                    vSaisieText.SelectAll();
                }

                _ActiveSelect();
            }
        }

        private void vSaisieText_DropDown(object sender, EventArgs e) {
            // Opening the list on an empty box shows the recent rows.
            if (vSaisieText.Text.Trim() == "" && Enabled && ContainsFocus) {
                _LoadRecent();
            }
        }

        private void AvRecherche_EnabledChanged(object sender, EventArgs e) {
            // When disabled, the list is closed and the text is bound without change events.
            if (!Enabled) {
                if (vSaisieText.DroppedDown) {
                    vSaisieText.DroppedDown = false;
                }

                __BindSelect();
            }
        }

        private void AvRecherche_VisibleChanged(object sender, EventArgs e) {
            // When hidden, the list is closed and the text is bound without change events.
            if (!Visible) {
                if (vSaisieText.DroppedDown) {
                    vSaisieText.DroppedDown = false;
                }

                __BindSelect();
            }
        }

        /// <summary>
        /// Sets MaxLength from the FileSchema column named by the part of Champs after its last
        /// '.': its size for character types, 32767 when the size is -1. Date, numeric and unknown
        /// types throw. Nothing happens at design time, or without a schema, Champs or a schema
        /// table.
        /// </summary>
        private void FixRestriction() {
            if (Params.DesignMode || _FileSchema == null || _Champs == "") { return; }
            {
                if (_FileSchema.InfoTable == null) {
                    return;
                }

                string[] tbChamps = _Champs.Split('.');
                _DescriptionChamp = _FileSchema.InfoTable.Champs.ReturnObject(tbChamps[tbChamps.Length - 1]);
                if (_DescriptionChamp == null) {
                    throw new UEG_Exception(16777219, new object[] { LoadPack.StringFormat("Le champ \"{1}\" n'existe pas dans la table {0}", new object[] { _FileSchema.InfoTable.Table, _Champs }) });
                }

                if (_DescriptionChamp.Taille != -1) {
                    switch (_DescriptionChamp.TypeChamp.ToLower())
                    {
                        case "bpchar":
                        case "char":
                        case "varchar":
                            vSaisieText.MaxLength = (int)_DescriptionChamp.Taille;
                            break;
                        case "date":
                            throw new Exception("Utilisez AvDate pour le type de champ \"date\"");
                        case "int2":
                        case "int4":
                        case "int8":
                        case "numeric":
                        case "float8":
                        case "float4":
                        case "float16":
                            throw new Exception(string.Format("Type de donnée {0} n'est pas pris en charge par SchemaTextBox, utilisez SchemaNumericUpDown pour le champ \"{1}\"", _DescriptionChamp.TypeChamp, _Champs));
                        default: throw new Exception(string.Format("Type de donnée {0} n'est pas pris en charge par SchemaTextBox pour le champ \"{1}\"", _DescriptionChamp.TypeChamp, _Champs));
                    }

                    return;
                }

                vSaisieText.MaxLength = 32767;
            }
        }

        private void _FileSchema_ChangementDeLaTable(object sender, EventArgs e) => FixRestriction();

        /// <summary>
        /// Writes the box text back through Text; if that assignment throws, the text is emptied.
        /// </summary>
        private void SchemaTextBox_Validating(object sender, CancelEventArgs e) {
            try {
                Text = vSaisieText.Text;
            }
            catch {
                Text = "";
            }
        }

        /// <summary>
        /// Lets callers raise DataChanged.
        /// </summary>
        public void OnDataChanged() {
            if (DataChanged != null) {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the search setup for a derived control. Champ and Table are written as fields, so
        /// MaxLength is not recomputed.
        /// </summary>
        protected void ResetTable() {
            _Champ = "";
            _NBChamp = 0;
            _Table = "";
            ProStyle = null;
            Filtre = null;
            SQLAddCondition = "";
            BaseModifier = "";
        }

        /// <summary>
        /// Forwards the interface's Validated event to the control's own Validated event.
        /// </summary>
        event EventHandler INonHotModifiableCtrl.Validated {
            add {
                Validated += value;
            }

            remove {
                Validated -= value;
            }
        }

        public delegate void OnClick_vBRecherche();
    }
}
