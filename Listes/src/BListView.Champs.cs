/*
 * Holds the designer controls, menus, event delegates and shared state of BListView, which the
 * other parts of the class and the lists derived from it read and write directly. Most layout
 * properties store their value and then call _SizeHeader(0) so the header, total row and rows are
 * laid out again, while colour and style properties only call Invalidate to repaint. Selection
 * goes through SetSelect, which a handler of EvAvantSelectedIndexChanged can veto, then scrolls
 * the row into view and restarts timer1. The loading and error display methods only forward to
 * bPanel.GraphicWaiter. Several getters return the raw index fields with no range check, so
 * callers compare them against _Items.Count or _Columns.Count themselves, as SelectedItem and
 * ActiveColumn do.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;

namespace Listes
{
    /// <summary>
    /// Champs, contrôles du concepteur et propriétés de BListView que les autres fichiers de la
    /// classe (et les listes dérivées ou les fenêtres qui s'en servent) lisent et écrivent.
    /// </summary>
    public partial class BListView
    {
        #region Contrôles du concepteur (créés par InitializeComponent)
        /// <summary>
        /// Container that InitializeComponent fills with the designer's components; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>Libère les composants du concepteur (les minuteries de la sélection).</summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true); the
            // null test covers a list whose designer created no container.
            if (disposing && components != null)
                components.Dispose();
            // The base call runs in both cases, so the Control releases its own resources even
            // when disposing is false.
            base.Dispose(disposing);
        }

        internal MelnoBex.VPanel vPanelScrollV;
        /// <summary>
        /// SetSelect disables and re-enables it on every selection change, which restarts its
        /// countdown each time.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// When it expires, the search typing delay ends and the row kept in _TSelected is the one
        /// to select.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Public, so code outside the assembly can reach the list's context menu.
        /// </summary>
        public MelnoBex.VContextMenu MBrowse;
        private MelnoBex.VMenuItem vAllCheck;
        private MelnoBex.VMenuItem vAllUncheck;
        private MelnoBex.VMenuItem vInverse;
        private MelnoBex.VMenuItem vSeparateur1;
        private MelnoBex.VMenuItem vOpen;
        private MelnoBex.VMenuItem vClose;
        private MelnoBex.VMenuItem vSeparateur2;
        private MelnoBex.VMenuItem vSelectAll;
        private MelnoBex.VMenuItem vInverseSelect;
        private MelnoBex.VMenuItem vSeparateur3;
        private MelnoBex.VMenuItem vPrint;
        private MelnoBex.VMenuItem vSeparateur4;
        private MelnoBex.VMenuItem vAutoResize;
        internal BenColumnHeader benColumnHeader0;
        /// <summary>
        /// Column of the multi-select check boxes; setting MultiSelect to false sets its width to
        /// 0.
        /// </summary>
        internal BenColumnHeader benColumnCheck0;
        internal BPanel bPanel;
        internal BVScrollBar bvScrollBar;
        internal BHScrollBar bhScrollBar;
        internal TPanel tPanel;
        internal CheckBoxList vCheckBoxAll;
        #endregion

        #region Menus ajoutés par le constructeur
        private VMenuItem menuItemShowHideColumns;
        private VMenuItem menuItemHideCurColumn;
        private VMenuItem menuItemCopyCurColumn;
        private VMenuItem menuShowAllColumns;
        private VMenuItem menuItemDefault;
        private VMenuItem menuItemActiveSauv;
        private VMenuItem menuItemActiveSauvTrie;
        private VMenuItem menuItemAnnulTrie;
        private VMenuItem menuItemSeparateur1;
        private VMenuItem menuItemSeparateur3;
        private VMenuItem menuItemSeparateur4;
        private VMenuItem menuPosTotal;
        protected PopRecherche minipop; // protected: 005 Browse le place dans son InitializeComponent
        #endregion

        #region Délégués des événements publics
        /// <summary>
        /// Backing delegates of the public events; as in ChampRecherche and SetSelect, a delegate
        /// is null-tested before it is invoked, so a list with no subscriber raises nothing.
        /// </summary>
        private EventHandler eventApresLectureXml;
        private EventHandler apresDefautColonne;
        private EventHandler apresRestaureColonnes;
        private EventHandler changeVisibleVScrollbar;
        private EventHandler changeVisibleHScrollbar;
        private EventHandler<EventArgsCheckBox> evCheckBoxChange;
        private EventHandler<EventArgsCheckBox> evTreeCheckBoxChange;
        private EventHandler evAffichageProgress;
        private EventHandler evMultiSelectCheckChange;
        private EventHandler evMultiSelectChange;
        private EventHandler eventResizeColonne;
        private PHeaderClickColumn headerClickColumn;
        private PSelectedIndexChanged selectedIndexChanged;
        /// <summary>
        /// A handler sets Cancel to veto a selection in SetSelect; _Selected then keeps its old
        /// value.
        /// </summary>
        private EventHandler<CancelEventArgs> evAvantSelectedIndexChanged;
        private PChangeColonneDePlace changeColonneDePlace;
        private PRechercheChanged rechercheChanged;
        private PEdit evColonneEdit;
        private PEdit selectEdit;
        private PEdit valideEdit;
        private PEdit valideChampSaisie;
        private PEdit canEditLine;
        private EventHandler formTrouver;
        private PaintEventHandler listViewPainted;
        private ContextMenuShowedEventHandler contextMenuShowed;
        private RightClickEventHandler rightClick;
        private TreeCheckStateChangeEventHandler treeCheckStateChange;
        #endregion

        #region Etat de la liste
        /// <summary>
        /// Internal fields are visible to the whole assembly and protected internal ones to derived
        /// lists too, so changing their meaning affects code outside this class.
        /// </summary>
        internal ORecherches _ColonnesRecherche;
        internal ListStyle _StyleCase;
        protected internal ListColumnHeader _Columns;
        protected internal BListViewItemCollection _Items;
        internal ControlSaisies _ControlSaisies;
        internal int _PremierVisible = 0;
        /// <summary>Dernière ligne entièrement visible, tenue à jour par le dessin du panneau.</summary>
        internal int _DernierVisible = 0;
        protected internal bool _MultiSelect = false;
        internal bool _DesactiveHeader = false;
        internal BColumnHeader _TreeColumn = null;
        internal bool _EnteteTreeView = false;
        internal bool _SaisieBox = false;
        /// <summary>
        /// Backing field of CaseEditActivate; while it is true, assigning ColSelect reloads the
        /// editor.
        /// </summary>
        private bool _CaseEditActivate = false;
        internal bool _ForceLoadEdit = false;
        internal bool _ValidationEncours = false;
        /// <summary>
        /// Exposed read-only through TabPress.
        /// </summary>
        private bool _TabPress = false;
        private ObnoTor.VCtrlHotSpot _CurrentSaisieError = null;
        internal int _RelatifX = 0;
        internal int _RelatifW = 0;
        internal bool _ForceNondouble = false;
        internal BListViewItem _DropBeforeItem = null;
        internal bool _HandleDragAndDrop = false;
        internal bool _ZoneGlyph = false;
        protected internal bool _BMouseEnter = false;
        internal bool _ClickOff = false;
        internal bool _SelectParClickDroit = false;
        internal bool _HyperSelection = false;
        internal bool _TestScroll = false;
        internal bool _SupHeaderVisible = false;
        internal bool _GrillHorizontal = false;
        /// <summary>
        /// Starts true, matching the DefaultValue(true) of UneLigneSur_2, so new lists alternate
        /// row colours.
        /// </summary>
        internal bool _UneLigneSur_2 = true;
        internal bool _LigneColorFix = false;
        internal bool _ActifFiltre = false;
        /// <summary>Largeur de la colonne des coches de multi-sélection.</summary>
        internal int _TailleCoche = 20;
        internal System.Windows.Forms.ImageList _HeaderImageList = null;
        private System.Windows.Forms.ImageList _SmallImageList = null;
        internal bool _LigneTotal = false;
        /// <summary>Vrai pendant que le panneau des totaux dessine sa ligne.</summary>
        internal bool _PrintTotal = false;
        /// <summary>Ligne des totaux (une case par colonne), créée par InitTotal ; les fenêtres
        /// (009, 014, 031, 093) y écrivent leurs totaux.</summary>
        public BListViewItem donneeTotal = null;
        protected internal bool _TriePossible = false;
        internal bool _SauveIcone = true;
        /// <summary>Position des colonnes telle que la fenêtre l'a créée (menu « par défaut »).</summary>
        internal PosCol[] sauvPosCol = null;
        private Form _Form = null;
        private bool _First = false;
        private int _TagSortie = 0;
        private bool _TagVisible = false;
        /// <summary>Ligne à sélectionner quand le délai de saisie de la recherche (timer2) expire.</summary>
        private int _TSelected = -1;
        /// <summary>
        /// Initialised when the list is constructed.
        /// </summary>
        private DateTime _Oldtime = DateTime.Now;
        private PlatformID _PlatformID;
        #endregion

        #region Propriétés
        /// <summary>
        /// Content serialization makes the designer write the members of the collection rather than
        /// assign a new one, which fits a property with only a getter.
        /// </summary>
        [Browsable(true), Category("BListView.Comportement"), Description("Retourne la liste des colonnes de recherche"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ORecherches ColonnesRecherche
        {
            get { return _ColonnesRecherche; }
        }

        /// <summary>
        /// Texte de la recherche en cours ; chaque changement est annoncé par RechercheChanged
        /// (la fenêtre de recherche l'affiche).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ChampRecherche
        {
            get { return _ChampRecherche; }
            set
            {
                // The field is written before the event, so a RechercheChanged handler reading
                // ChampRecherche already sees the new text.
                _ChampRecherche = value;
                // Raised on every assignment, even when the text is unchanged.
                if (rechercheChanged != null)
                    rechercheChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Ligne sélectionnée (-1 : aucune). L'affecter passe par SetSelect.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Selected
        {
            // Returns the raw index, which may be -1 or past the end of _Items; SelectedItem is
            // the range-checked accessor.
            get { return _Selected; }
            set { SetSelect(value); }
        }

        /// <summary>
        /// Sélectionne la ligne Index : EvAvantSelectedIndexChanged peut l'annuler ; la ligne est
        /// rendue visible et SelectedIndexChanged est annoncé après la latence de timer1.
        /// </summary>
        internal void SetSelect(int Index)
        {
            if (evAvantSelectedIndexChanged != null)
            {
                // A new args object per call; Cancel starts false, so the selection goes ahead
                // unless a handler sets it.
                CancelEventArgs e = new CancelEventArgs();
                evAvantSelectedIndexChanged(this, e);
                // A veto returns before anything changes: no new index, no scrolling, no timer
                // restart and no repaint.
                if (e.Cancel)
                    return;
            }
            // Stored without a range check, so an index that is out of range is kept as given.
            _Selected = Index;
            // Only an index within range is scrolled into view; with 10 rows, both -1 and 10 are
            // stored but EnsureVisible is skipped.
            if (_Selected >= 0 && _Selected < _Items.Count)
                EnsureVisible(_Selected);
            // Disabling and then re-enabling restarts the interval, so a quick burst of selections
            // gives one tick counted from the last one.
            timer1.Enabled = false;
            timer1.Enabled = true;
            // Repaints so the highlight follows the new row.
            Invalidate();
        }

        [Browsable(false)]
        public BListViewItem SelectedItem
        {
            get
            {
                // SelectValide decides whether _Selected may index _Items; otherwise the getter
                // returns null instead of throwing.
                if (SelectValide())
                    return _Items[_Selected];
                return null;
            }
        }

        /// <summary>Ligne sous la souris (-1 : aucune).</summary>
        [Browsable(false)]
        public int PreSelect
        {
            get { return _PreSelect; }
        }

        [Browsable(false)]
        public BListViewItem PreSelectedItem
        {
            get
            {
                // The range test is done inline: -1, or an index equal to or above Count, gives
                // null.
                if (_PreSelect >= 0 && _PreSelect < _Items.Count)
                    return _Items[_PreSelect];
                return null;
            }
        }

        /// <summary>Index (dans data) de la colonne sous la souris (-1 : aucune).</summary>
        [Browsable(false)]
        public int PreColSelect
        {
            get { return _PreColSelect; }
        }

        /// <summary>
        /// Colonne (dans l'ordre d'affichage) de la case sélectionnée ; en saisie, l'éditeur est
        /// rechargé depuis la case.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColSelect
        {
            get { return _ColSelect; }
            set
            {
                // Stored without a range check, as in SetSelect.
                _ColSelect = value;
                if (CaseEditActivate)
                    _LectureSaisie();
                // Repaints in both cases, so the cell highlight moves even when no edit is open.
                Invalidate();
            }
        }

        /// <summary>
        /// Colonne visée par le menu contextuel : celle sous la souris, sinon celle de la case
        /// sélectionnée.
        /// </summary>
        [Browsable(false)]
        public BColumnHeader ActiveColumn
        {
            get
            {
                // The position under the mouse takes priority: with 5 columns, _PrePosColSelect 3
                // and _ColSelect 1, column 3 is returned; with _PrePosColSelect -1 it falls back
                // to column 1; if neither is in range the result is null.
                if (_PrePosColSelect >= 0 && _PrePosColSelect < _Columns.Count)
                    return _Columns[_PrePosColSelect];
                if (_ColSelect >= 0 && _ColSelect < _Columns.Count)
                    return _Columns[_ColSelect];
                return null;
            }
        }

        /// <summary>Vrai pendant qu'une case est en saisie.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CaseEditActivate
        {
            get { return _CaseEditActivate; }
            set { _CaseEditActivate = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(false), Description("Retourne ou définit si les cases peuvent être saisies")]
        public bool SaisieBox
        {
            get { return _SaisieBox; }
            set { _SaisieBox = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(false), Description("Retourne ou définit si plusieurs lignes peuvent être sélectionnées (colonne des coches)")]
        public bool MultiSelect
        {
            get { return _MultiSelect; }
            set
            {
                // Turning the mode off sets the check column's width to 0; turning it on does not
                // change that width here.
                _MultiSelect = value;
                if (!_MultiSelect)
                    benColumnCheck0.Width = 0;
                // Layout is recomputed in both directions, then repainted.
                _SizeHeader(0);
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(null), Description("Retourne ou définit la colonne qui porte l'arbre")]
        public BColumnHeader TreeColumn
        {
            get { return _TreeColumn; }
            set
            {
                // Only repaints; the layout is not recomputed.
                _TreeColumn = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(false), Description("Retourne ou définit si les racines de l'arbre sont au niveau 0 (entête d'arbre)")]
        public bool EnteteTreeView
        {
            get { return _EnteteTreeView; }
            // No repaint here; the new value is used at the next paint.
            set { _EnteteTreeView = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(true), Description("Retourne ou définit si les colonnes peuvent être déplacées")]
        public bool ColumnMove
        {
            get { return _ColumnMove; }
            set { _ColumnMove = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(true), Description("Retourne ou définit si les entêtes de colonne sont cliquables")]
        public bool HeaderCliquable
        {
            get { return _HeaderCliquable; }
            set { _HeaderCliquable = value; }
        }

        [Browsable(true), Category("BListView.Apparence"), DefaultValue(true), Description("Retourne ou définit si les entêtes de colonne sont affichées")]
        public bool HeaderVisible
        {
            get { return _HeaderVisible; }
            set
            {
                // Like the other setters that change a header or total row, it lays the list out
                // again with _SizeHeader(0).
                _HeaderVisible = value;
                _SizeHeader(0);
            }
        }

        [Browsable(true), Category("BListView.Apparence"), DefaultValue(false), Description("Retourne ou définit si la ligne des titres supérieurs est affichée")]
        public bool SupHeaderVisible
        {
            get { return _SupHeaderVisible; }
            set
            {
                _SupHeaderVisible = value;
                _SizeHeader(0);
            }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(false), Description("Retourne ou définit si le clic droit sélectionne aussi")]
        public bool SelectParClickDroit
        {
            get { return _SelectParClickDroit; }
            set { _SelectParClickDroit = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(true), Description("Retourne ou définit si la taille et l'ordre des colonnes sont sauvegardés")]
        public bool SauveColList
        {
            get { return _SauveColList; }
            set { _SauveColList = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(true), Description("Retourne ou définit si le tri des colonnes est sauvegardé")]
        public bool SauveIcone
        {
            get { return _SauveIcone; }
            set { _SauveIcone = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(true), Description("Retourne ou définit si le menu de sauvegarde de la liste est proposé")]
        public bool MenuSauve
        {
            get { return _MenuSauve; }
            set { _MenuSauve = value; }
        }

        /// <summary>Clé sous laquelle la disposition de la liste est sauvegardée.</summary>
        [Browsable(true), Category("BListView.Comportement"), DefaultValue(""), Description("Retourne ou définit le nom de sauvegarde de la liste")]
        public string NomDeSauveGarde
        {
            get { return _NomDeSauveGarde; }
            set { _NomDeSauveGarde = value; }
        }

        [Browsable(true), Category("BListView.Comportement"), DefaultValue(false), Description("Retourne ou définit si une ligne de totalisation est affichée")]
        public bool LigneTotal
        {
            get { return _LigneTotal; }
            set
            {
                _LigneTotal = value;
                _SizeHeader(0);
            }
        }

        /// <summary>
        /// The designer omits the value from generated code when it equals PosTaille.Haut.
        /// </summary>
        [Browsable(true), Category("BListView.Apparence"), DefaultValue(PosTaille.Haut), Description("Retourne ou définit la position de la ligne de totalisation")]
        public PosTaille PosLigneTotal
        {
            get { return _PosLigneTotal; }
            set
            {
                _PosLigneTotal = value;
                _SizeHeader(0);
            }
        }

        /// <summary>
        /// Vaut null tant que rien n'est déposé ; la ligne devant laquelle un glisser-déposer
        /// insérera.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BListViewItem DropBeforeItem
        {
            // Plain access to the field, without a repaint.
            get { return _DropBeforeItem; }
            set { _DropBeforeItem = value; }
        }

        /// <summary>
        /// This and the colour properties below only store the value and repaint; none of them
        /// changes the layout.
        /// </summary>
        [Browsable(true), Category("BListView.Apparence"), DefaultValue(true), Description("Retourne ou définit si une ligne sur deux est colorée")]
        public bool UneLigneSur_2
        {
            get { return _UneLigneSur_2; }
            set
            {
                _UneLigneSur_2 = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Apparence"), Description("Retourne ou définit la couleur de fond des lignes paires")]
        public Color BackColor_ligne1
        {
            get { return _BackColor_ligne1; }
            set
            {
                _BackColor_ligne1 = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Apparence"), Description("Retourne ou définit la couleur de fond des lignes impaires")]
        public Color BackColor_ligne2
        {
            get { return _BackColor_ligne2; }
            set
            {
                _BackColor_ligne2 = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Apparence"), Description("Retourne ou définit la couleur d'écriture des lignes paires")]
        public Color ForeColor_ligne1
        {
            get { return _ForeColor_ligne1; }
            set
            {
                _ForeColor_ligne1 = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Apparence"), Description("Retourne ou définit la couleur d'écriture des lignes impaires")]
        public Color ForeColor_ligne2
        {
            get { return _ForeColor_ligne2; }
            set
            {
                _ForeColor_ligne2 = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Apparence"), Description("Retourne ou définit la couleur d'écriture de la ligne de totalisation")]
        public Color ColorTotal
        {
            get { return _ColorTotal; }
            set
            {
                _ColorTotal = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Apparence"), Description("Retourne ou définit la couleur de fond de la ligne de totalisation")]
        public Color ColorFondTotal
        {
            get { return _ColorFondTotal; }
            set
            {
                _ColorFondTotal = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("BListView.Apparence"), Description("Retourne ou définit la couleur d'écriture d'une liste désactivée")]
        public Color ColorDisable
        {
            get { return _ColorDisable; }
            set
            {
                _ColorDisable = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hauteur des lignes ; elle est reportée sur les lignes déjà présentes.
        /// </summary>
        [Browsable(true), Category("BListView.Apparence"), DefaultValue(20), Description("Retourne ou définit la hauteur des lignes (en pixels)")]
        public int Tailleligne
        {
            get { return _Tailleligne; }
            set
            {
                // The new height is stored before the loop.
                _Tailleligne = value;
                // Every row already present is overwritten; with 100 rows, setting 24 gives all
                // 100 rows a Height of 24, and any height set earlier on a single row is lost.
                foreach (BListViewItem Item in _Items)
                    Item.Height = _Tailleligne;
                // Layout is recomputed after the rows change, since their total height has
                // changed.
                _SizeHeader(0);
            }
        }

        [Browsable(true), Category("BListView.Apparence"), DefaultValue(30), Description("Retourne ou définit la hauteur de la ligne des titres supérieurs (en pixels)")]
        public int TailleSupHeader
        {
            get { return _TailleSupHeader; }
            set
            {
                _TailleSupHeader = value;
                _SizeHeader(0);
                // bPanel is repainted as well as the layout being recomputed.
                bPanel.Invalidate();
            }
        }

        /// <summary>Quand vrai, la hauteur des entêtes est recalculée d'après leurs polices.</summary>
        [Browsable(true), Category("BListView.Apparence"), DefaultValue(true), Description("Retourne ou définit si la hauteur des entêtes est calculée")]
        public bool TailleHeaderAuto
        {
            get { return _TailleHeaderAuto; }
            set
            {
                _TailleHeaderAuto = value;
                // Both header heights are recomputed whichever value was set.
                _CalTailleHeader();
                _CalSubTailleHeader();
            }
        }

        /// <summary>Quand vrai, la hauteur des lignes est recalculée d'après les polices des colonnes.</summary>
        [Browsable(true), Category("BListView.Apparence"), DefaultValue(true), Description("Retourne ou définit si la hauteur des lignes est calculée")]
        public bool TailleLigneAuto
        {
            get { return _TailleLigneAuto; }
            set
            {
                _TailleLigneAuto = value;
                // Recomputed whichever value was set.
                _CalTailleLigne();
            }
        }

        /// <summary>Marge (en pixels) au-dessus et au-dessous du texte d'une ligne.</summary>
        [Browsable(false)]
        public int TailleEspace
        {
            // Setting it does not lay the list out again; the new margin takes effect only when
            // the layout is next recomputed.
            get { return _TailleEspace; }
            // Set by 052 ListeLog's designer.
            set { _TailleEspace = value; }
        }

        /// <summary>Largeur de la barre de défilement verticale.</summary>
        [Browsable(false)]
        public int HauteurScrollBarV
        {
            // Returns the vertical bar's Width, which is the room it takes beside the rows.
            get { return bvScrollBar.Width; }
        }

        /// <summary>Hauteur de la barre de défilement horizontale (030 AvListEnum, 004, 009, 081).</summary>
        [Browsable(false)]
        public int HauteurScrollBarH
        {
            get { return bhScrollBar.Height; }
        }
        #endregion

        #region Attente du chargement
        /// <summary>
        /// Affiche l'attente animée sur la liste pendant un chargement ; appelable depuis le fil
        /// du chargement.
        /// </summary>
        public void UIInformLoading()
        {
            // Overload without text; it forwards to the one below.
            UIInformLoading("");
        }

        public void UIInformLoading(string Texte)
        {
            // The text is set before StartWait.
            bPanel.GraphicWaiter.Text = Texte;
            bPanel.GraphicWaiter.StartWait();
        }

        public void UIInformLoaded()
        {
            // Stops the waiter started by UIInformLoading.
            bPanel.GraphicWaiter.StopWait();
        }

        /// <summary>
        /// Affiche un message d'erreur à la place des lignes (002 BrowseMemLiveQuery) ; "" l'efface.
        /// </summary>
        public void DisplayError(string Texte)
        {
            // Forwards the text to the waiter of bPanel.
            bPanel.GraphicWaiter.DisplayError(Texte);
        }
        #endregion

        /// <summary>
        /// Réglage du concepteur que les fenêtres mettent à true (002, 004, 019, 042, 065
        /// MsgReceiptBox, 087) ; ajouté pour 065 IMailer, rien dans l'arbre ne le lit.
        /// </summary>
        public bool ActiveColleEntete { get; set; }

        /// <summary>
        /// Ajouté pour 018 LieurMail : les colonnes par leur Index de départ (le numéro que donne
        /// PreColSelect), quel que soit leur ordre d'affichage.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, BColumnHeader> ColumnsIndex
        {
            get
            {
                // The single shared dictionary is cleared and refilled on every read, so a
                // reference kept from an earlier read changes too; if two columns share an Index,
                // the later one in _Columns wins.
                _ColumnsIndex.Clear();
                foreach (BColumnHeader Colonne in _Columns)
                    _ColumnsIndex[Colonne.Index] = Colonne;
                return _ColumnsIndex;
            }
        }

        /// <summary>
        /// Ajouté pour 018 LieurMail et 042 : le panneau des lignes (bPanel).
        /// </summary>
        public Panel PanelPrincipal
        {
            // Returns bPanel as a plain Panel.
            get { return bPanel; }
        }

        /// <summary>
        /// Ajouté pour 093 ListeVentes : vrai pendant que le panneau des totaux dessine sa ligne
        /// (les procStyle des colonnes formatent alors le total).
        /// </summary>
        public bool PrintTotal
        {
            // Read-only; the field is set while the totals panel paints.
            get { return _PrintTotal; }
        }

        /// <summary>
        /// Ajouté pour 093 ListeVentes (designer) : les critères de tri des lignes.
        /// </summary>
        public OInfoRecherches OInfoRecherches
        {
            // Read-only access to the field.
            get { return _OInfoRecherches; }
        }

        // Read by 093's sale grids: whether the edit that was just validated was left with Tab.
        public bool TabPress
        {
            // Read-only; the field is written by the edit handling of the class.
            get { return _TabPress; }
        }
    }
}
