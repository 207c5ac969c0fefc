/*
 * Hosts a piece of UI that lives either as a tab page of a ConteneurTabForm tab strip (docked) or
 * alone in a VFormFlottante window (floating), and moves it between the two. Each window setting
 * is kept in a field and forwarded to the floating window when one exists, and CreateBaladeuse
 * copies them all into every new window. Setting ConteneurTabForm hooks the owning form: its Load
 * picks the first mode from the saved one, its ControlFermeture saves the mode, and its FormClosed
 * tears everything down once. A double-click on the selected tab floats the control, and closing
 * the floating window docks it back. The mode is stored per user under NomDeSauveGarde, key
 * "ModeFenetre", and applied again whenever the user parameters reload.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using ParamXml;
using LoadResources;

#endregion

namespace ObnoTor.FormFlottante
{
    /// <summary>
    /// Docked, the control is a child of _TabPageInsert and _DansBaladeuse is false; floating, it
    /// is a child of _Baladeuse, _TabPageInsert is null and _DansBaladeuse is true. Encrage and
    /// Flottante switch between these two states.
    /// </summary>
    public class TabForm : MelnoBex.VUserControl
    {
        /// <summary>
        /// Same signature as EventHandler; carries the dock and float notifications raised by
        /// Encrage and Flottante.
        /// </summary>
        public delegate void EventMoveEncrage(object sender, EventArgs e);//EventHandler

        #region Property

        #region Propriété Designer

        #region Window

        /// <summary>
        /// Used both as the floating window's caption and as the tab page's text; the setter pushes
        /// a new value to whichever of the two exists at that moment.
        /// </summary>
        private string _Titre = "Changez moi pour nommer la fenêtre";
        [DefaultValue("Changez moi pour nomé la fenêtre")]
        [Category("Apparence")]
        [Browsable(true)]
        [Description("Retourne ou définit le titre de l'ongle ou de la fenêtre")]
        public string Titre
        {
            get
            {
                return (_Titre);
            }
            set
            {
                if (_Baladeuse != null)
                {
                    _Baladeuse.Text = value;
                }
                _Titre = value;
                if (_TabPageInsert != null)
                {

                    _TabPageInsert.Text = value;
                }
            }
        }
        /// <summary>
        /// Like every window setting in this region, the value lives in its field so
        /// CreateBaladeuse can apply it to a floating window made later, and the setter also pushes
        /// it to the current floating window if there is one; while docked the value is only
        /// stored.
        /// </summary>
        private FormBorderStyle _FormBorderStyle = FormBorderStyle.Sizable;
        [Category("Apparence")]
        [DefaultValue(System.Windows.Forms.FormBorderStyle.Sizable)]
        [Browsable(true)]
        [Description("Retourne ou définit le type de bordures de la fenêtre")]
        public FormBorderStyle FormBorderStyle
        {
            get
            {
                return (_FormBorderStyle);
            }
            set
            {
                _FormBorderStyle = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.FormBorderStyle = value;
                }
            }
        }
        private bool _DegradeActif = true;
        [Category("Apparence")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Retourne ou definie si un dégradé de couleur est affiché dans la fenêtre")]
        public bool DegradeActif
        {
            get
            {
                return (_DegradeActif);
            }
            set
            {
                _DegradeActif = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.DegradeActif = value;
                }
            }
        }
        private bool _BarTitreActif = true;
        [Category("Apparence")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Retourne ou définit si la base sous le titre est affiché")]
        public bool BarTitreActif
        {
            get
            {
                return (_BarTitreActif);
            }
            set
            {
                _BarTitreActif = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.BarTitreActif = value;
                }
            }
        }
        /// <summary>
        /// If this is still null when a floating window is first made, CreateBaladeuse loads
        /// "AttachmentIcon" from LoadResources into this field, so later reads return that icon.
        /// </summary>
        private Icon _Icon;
        [Category("Apparence")]
        [Browsable(true)]
        [Description("Retourne ou définit l'icone dans les coins haut gauche de la fenêtre")]
        public Icon Icon
        {
            get
            {
                return (_Icon);
            }
            set
            {
                _Icon = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Icon = value;
                }
            }
        }
        private bool _TopMost;
        [Category("Style de la fenêtre")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Retourne ou définit si la fenêtre est toujours au permier plan")]
        public bool TopMost
        {
            get
            {
                return (_TopMost);
            }
            set
            {
                _TopMost = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.TopMost = value;
                }
            }
        }
        private bool _ControlBox = true;
        [Category("Style de la fenêtre")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Retourne ou définit si le menu systeme apparait dans le coin haut gauche")]
        public bool ControlBox
        {
            get
            {
                return (_ControlBox);
            }
            set
            {
                _ControlBox = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.ControlBox = value;
                }
            }
        }
        private bool _HelpButton;
        [Category("Style de la fenêtre")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Retourne ou définit si le bouton d'aide apparait dans dans le coin haut droit")]
        public bool HelpButton
        {
            get
            {
                return (_HelpButton);
            }
            set
            {
                _HelpButton = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.HelpButton = value;
                }
            }
        }
        private bool _MinimizeBox = true;
        [Category("Style de la fenêtre")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Retourne ou définit si le bouton 'Minimize' apparait dans le coin haut droit de la fenêtre")]
        public bool MinimizeBox
        {
            get
            {
                return (_MinimizeBox);
            }
            set
            {
                _MinimizeBox = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.MinimizeBox = value;
                }
            }
        }
        private double _Opacity = 100;
        [Category("Style de la fenêtre")]
        [DefaultValue(100)]
        [Browsable(true)]
        [Description("Retourne ou définit le niveau de transparance de la fenêtre")]
        public double Opacity
        {
            get
            {
                return (_Opacity);
            }
            set
            {
                _Opacity = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Opacity = value;
                }
            }
        }
        private SizeGripStyle _SizeGripStyle = SizeGripStyle.Auto;
        [Category("Style de la fenêtre")]
        [DefaultValue(SizeGripStyle.Auto)]
        [Browsable(true)]
        [Description("Retourne au définit si la poignée de redimensionnement apparait")]
        public SizeGripStyle SizeGripStyle
        {
            get
            {
                return (_SizeGripStyle);
            }
            set
            {
                _SizeGripStyle = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.SizeGripStyle = value;
                }
            }
        }
        private bool _ShowInTaskbar = true;
        [Category("Style de la fenêtre")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Retourne ou définit si la fanêtre s'affiche dans la barre de tache")]
        public bool ShowInTaskbar
        {
            get
            {
                return (_ShowInTaskbar);
            }
            set
            {
                _ShowInTaskbar = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.ShowInTaskbar = value;
                }
            }
        }
        private Color _TransparencyKey;
        [Category("Style de la fenêtre")]
        [Browsable(true)]
        [Description("Couleur de transparence")]
        public Color TransparencyKey
        {
            get
            {
                return (_TransparencyKey);
            }
            set
            {
                _TransparencyKey = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.TransparencyKey = value;
                }
            }
        }
        /// <summary>
        /// Besides being forwarded to the window, this gates SauvEncre and loadEncre: when false
        /// the mode is neither saved nor read, and Owner_Load then docks the control.
        /// </summary>
        bool _SauvePos = true;
        [Category("Comportement")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Retourne ou définit si la fenêtre sauvegarde et restaure à sa fermeture et à son ouverture")]
        public bool SauvePos
        {
            get
            {
                return (_SauvePos);
            }
            set
            {
                if (_Baladeuse != null)
                {
                    _Baladeuse.SauvePos = value;
                }
                _SauvePos = value;
            }
        }
        private FormStartPosition _StartPosition = FormStartPosition.Manual;
        [Category("Disposition")]
        [DefaultValue(System.Windows.Forms.FormStartPosition.Manual)]
        [Browsable(true)]
        [Description("Retourne ou définit la pasition pas défaut de la fenêtre à son ouverture")]
        public FormStartPosition StartPosition
        {
            get
            {
                return (_StartPosition);
            }
            set
            {
                _StartPosition = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.StartPosition = value;
                }
            }
        }
        private bool _FormAutoScroll = false;
        [Category("Disposition")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Retourne ou définit si la fenêtre affichera les scrollings automatiquement")]
        public bool FormAutoScroll
        {
            get
            {
                return (_FormAutoScroll);
            }
            set
            {
                _FormAutoScroll = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.AutoScroll = value;
                }
            }
        }
        private Size _FormAutoScrollMargin;
        [Category("Disposition")]
        [Browsable(true)]
        [Description("la Marge autour des contrôles lors d'une séléction pas défilement")]
        public Size FormAutoScrollMargin
        {
            get
            {
                return (_FormAutoScrollMargin);
            }
            set
            {
                _FormAutoScrollMargin = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.AutoScrollMargin = value;
                }
            }
        }
        private Size _FormAutoScrollMinSize;
        [Category("Disposition")]
        [Browsable(true)]
        [Description("La taille logique minimal pour la région de séléction")]
        public Size FormAutoScrollMinSize
        {
            get
            {
                return (_FormAutoScrollMinSize);
            }
            set
            {
                _FormAutoScrollMinSize = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.AutoScrollMinSize = value;
                }
            }
        }
        private Point _FormLocation;
        [Category("Disposition")]
        [Browsable(true)]
        [Description("Retourne ou définit la position du coin supérieur gauche de la fenêtre par rapport à son conteneur")]
        public Point FormLocation
        {
            get
            {
                return (_FormLocation);
            }
            set
            {
                _FormLocation = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Location = value;
                }
            }
        }
        private Size _FormMaximumSize;
        [Category("Disposition")]
        [Browsable(true)]
        [Description("Retourne ou définit la taille maximum à la quelle le fenêtre peut être redimensionnée")]
        public Size FormMaximumSize
        {
            get
            {
                return (_FormMaximumSize);
            }
            set
            {
                _FormMaximumSize = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.MaximumSize = value;
                }
            }
        }
        private Size _FormMinimumSize;
        [Category("Disposition")]
        [Browsable(true)]
        [Description("Retourne ou definie la taille minimale à la quelle la fenêtre peut être redimensionnée")]
        public Size FormMinimumSize
        {
            get
            {
                return (_FormMinimumSize);
            }
            set
            {
                _FormMinimumSize = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.MinimumSize = value;
                }
            }
        }
        private Size _FormSize;
        [Category("Disposition")]
        [Browsable(true)]
        [Description("Retourne ou définit la taille de la fenêtre")]
        public Size FormSize
        {
            get
            {
                return (_FormSize);
            }
            set
            {
                _FormSize = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Size = value;
                }
            }
        }
        private FormWindowState _WindowState;
        [Category("Disposition")]
        [DefaultValue(System.Windows.Forms.FormWindowState.Normal)]
        [Browsable(true)]
        [Description("Retourne ou définit l'état visuel initial de la fenêtre")]
        public FormWindowState WindowState
        {
            get
            {
                return (_WindowState);
            }
            set
            {
                _WindowState = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.WindowState = value;
                }
            }
        }
        /// <summary>
        /// Hidden from the designer. CreateBaladeuse applies these four after FormLocation and
        /// FormSize, so together with FormTop, FormWidth and FormHeight this value decides a new
        /// window's final bounds.
        /// </summary>
        private int _FormLeft;
        [Browsable(false)]
        public int FormLeft
        {
            get
            {
                return (_FormLeft);
            }
            set
            {
                _FormLeft = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Left = value;
                }
            }
        }
        private int _FormTop;
        [Browsable(false)]
        public int FormTop
        {
            get
            {
                return (_FormTop);
            }
            set
            {
                _FormTop = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Top = value;
                }
            }
        }
        private int _FormWidth;
        [Browsable(false)]
        public int FormWidth
        {
            get
            {
                return (_FormWidth);
            }
            set
            {
                _FormWidth = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Width = value;
                }
            }
        }
        private int _FormHeight;
        [Browsable(false)]
        public int FormHeight
        {
            get
            {
                return (_FormHeight);
            }
            set
            {
                _FormHeight = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.Height = value;
                }
            }
        }
        /// <summary>
        /// Key under which the mode is stored in the user parameters. The constructor sets it to
        /// the type's full name, so SauvEncre and loadEncre build their fallback key only when it
        /// has been set empty.
        /// </summary>
        private string _NomDeSauveGarde = "";
        [Category("Comportement")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Retourne ou définit le nom dans les systemes de sauvegarde Xml des parametres")]
        public string NomDeSauveGarde
        {
            get
            {
                return (_NomDeSauveGarde);
            }
            set
            {
                _NomDeSauveGarde = value;
                if (_Baladeuse != null)
                {
                    _Baladeuse.NomDeSauveGarde = value;
                }
            }
        }
        #endregion
        #region Window Comportement

        /// <summary>
        /// True while floating. SauvEncre stores it as "True" or "False", the same strings
        /// loadEncre's callers compare against.
        /// </summary>
        [Browsable(false)]
        public bool ModeFenetre
        {
            get
            {
                return (_DansBaladeuse);
            }
        }
        /// <summary>
        /// Null while floating, before the first Encrage, and after the owning form has closed
        /// outside design mode.
        /// </summary>
        [Browsable(false)]
        public MelnoBex.VTabPage TabPageInsert
        {
            get
            {
                return (_TabPageInsert);
            }
        }
        /// <summary>
        /// The form holding the container, found when ConteneurTabForm is set; it becomes the owner
        /// of each floating window. Null until then.
        /// </summary>
        [Browsable(false)]
        public Form Owner
        {
            get
            {
                return (_Owner);
            }
        }
        #endregion
        #region Propriété divers

        /// <summary>
        /// The value must be non-null, and FindForm on it must return a VForm or null because the
        /// result is cast. With no form found yet, only the field is stored: no hook below is made
        /// and JaiUnParent is not raised.
        /// </summary>
        internal ConteneurTabForm ConteneurTabForm
        {
            set
            {
                this._ConteneurTabForm = value;
                VForm parent = (VForm)_ConteneurTabForm.FindForm();
                if (parent != null)
                {
                    // These three hooks tie the control to its owning form: saving the mode,
                    // tearing down once on close, and choosing the first mode on Load
                    // (Owner_Load).
                    parent.ControlFermeture += new FormClosingEventHandler(parent_ControlFermeture);
                    parent.FormClosed += new FormClosedEventHandler(parent_FormClosed);
                    parent.Load += new EventHandler(Owner_Load);
                    _Owner = _ConteneurTabForm.FindForm();
                    // Only when a floating window already exists: it takes this control's size and
                    // the newly found owner.
                    if (_Baladeuse != null)
                    {
                        _Baladeuse.Size = this.Size;
                        _Baladeuse.Owner = _Owner;
                    }
                    if (myJaiUnParent != null)
                    {
                        myJaiUnParent(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return (this._ConteneurTabForm);
            }
        }

        /// <summary>
        /// Saves the current mode as the owning form starts closing, while the container and the
        /// floating state are still intact.
        /// </summary>
        private void parent_ControlFermeture(object sender, FormClosingEventArgs e)
        {
            SauvEncre();
        }

        /// <summary>
        /// Set on the first run of parent_FormClosed so its teardown happens only once.
        /// </summary>
        private bool _TestSortie = false;
        #region FormClosed

        // Evénement de fermeture
        private void parent_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The teardown runs only the first time and only while a container is set.
            if (_ConteneurTabForm != null && !_TestSortie)
            {
                _TestSortie = true;
                // Taken before the container is cleared below, because the handlers removed at the
                // end hang on this form.
                VForm parent = (VForm)_ConteneurTabForm.FindForm();
                if (_Baladeuse != null)
                {
                    // The floating window is closed first, while the container is still set.
                    _Baladeuse.Close();
                }
                // Outside design mode the constructor subscribed to the user parameters and built
                // the handler delegates, so only then are they removed here.
                if (!Parametre.Params.DesignMode)
                {
                    _ConteneurTabForm._Fermeture = true;
                    Parametre.CurrentUser.EventLoad -= new EventHandler(Params_EventLoad);
                    Parametre.CurrentUser.EventSauv -= new EventHandler(Params_EventSauv);
                    if (_TabPageInsert != null)
                    {
                        // Removed with the same delegate instances the constructor stored and
                        // Encrage added, so the removal matches.
                        _ConteneurTabForm.MouseDown -= _IMouseDown;
                        _ConteneurTabForm.DoubleClick -= _IDoubleClick;
                        _TabPageInsert.Resize -= _ISize;

                        MelnoBex.VTabPage tabpage = _TabPageInsert;
                        _TabPageInsert = null;
                        tabpage.AllowDrop = false;
                    }
                    _ConteneurTabForm = null;
                }
                // Close subscribers run after the teardown, with the container already null
                // outside design mode.
                if (myClose != null)
                {
                    myClose(this, EventArgs.Empty);
                }
                parent.FormClosed -= new FormClosedEventHandler(parent_FormClosed);
                parent.Load -= new EventHandler(Owner_Load);
                parent.ControlFermeture -= new FormClosingEventHandler(parent_ControlFermeture);
                // Last step, after every hook is removed; derived controls release their own
                // resources here.
                LiberationMemoire();
            }
        }
        /// <summary>
        /// Empty here; called at the end of parent_FormClosed. Derived controls override it.
        /// </summary>
        public virtual void LiberationMemoire()
        {

        }
        #endregion
        #endregion 
        #region Propriété de fonctionnement

        /// <summary>
        /// True while floating; Encrage sets it to false and Flottante to true.
        /// </summary>
        internal bool _DansBaladeuse;
        /// <summary>
        /// Order key for placing the tab page. It is -1 until the first Encrage appends the page;
        /// after that, Encrage reinserts the page before any docked TabForm with a larger key, so
        /// the tab keeps its place across floating and docking.
        /// </summary>
        internal int _IndexInContainer = -1;
        /// <summary>
        /// Read only when Encrage creates the page, to choose image 1 when true and image 0 when
        /// false; changing it later leaves an existing page's image as it is.
        /// </summary>
        private bool _CanCloseTab = false;
        [Category("Comportement")]
        [Description("Permet à l'utilisateur de fermer cet onglet")]
        public bool CanCloseTab
        {
            get
            {
                return (_CanCloseTab);
            }
            set
            {
                _CanCloseTab = value;
            }
        }
        private Form _Owner;
        /// <summary>
        /// Client point of the last MouseDown on the container while this control's page was
        /// selected; the double-click handler compares the pointer against it.
        /// </summary>
        private Point _PointMouse;
        /// <summary>
        /// The floating window, set by CreateBaladeuse and cleared by its FormClosed handler.
        /// </summary>
        private VFormFlottante _Baladeuse;
        /// <summary>
        /// Stored delegate instances so Flottante and parent_FormClosed can remove exactly what
        /// Encrage added; they are built only outside design mode.
        /// </summary>
        private MouseEventHandler _IMouseDown;
        private EventHandler _IDoubleClick;
        private EventHandler _ISize;
        /// <summary>
        /// Set through the ConteneurTabForm property; cleared when the owning form closes outside
        /// design mode.
        /// </summary>
        protected ConteneurTabForm _ConteneurTabForm;
        /// <summary>
        /// Handler lists shared by EventFlotant and EventEncrage and by their private twins.
        /// </summary>
        private EventMoveEncrage myMoveFlotant;
        private EventMoveEncrage myMoveEncrage;
        public MelnoBex.VTooltip vToolTip;
        private EventHandler myJaiUnParent;
        private EventHandler myClose;
        internal MelnoBex.VTabPage _TabPageInsert;
        #endregion
        #endregion
        #endregion
        #region Evénement
        /// <summary>
        /// Raised from the ConteneurTabForm setter, and only when a form was found for the
        /// container.
        /// </summary>
        [Category("TabForm")]
        [Browsable(true)]
        [Description("Se produit quand le parent est affecté")]
        public event EventHandler JaiUnParent
        {
            add
            {
                myJaiUnParent += value;
            }
            remove
            {
                myJaiUnParent -= value;
            }
        }
        /// <summary>
        /// Raised once by parent_FormClosed, after the teardown.
        /// </summary>
        [Category("TabForm")]
        [Browsable(true)]
        [Description("A la fermetrue de la fenêtre")]
        public event EventHandler Close
        {
            add
            {
                myClose += value;
            }
            remove
            {
                myClose -= value;
            }
        }
        /// <summary>
        /// Adds to the same list as EventEncrage, but without the immediate call that the public
        /// accessor makes.
        /// </summary>
        private event EventMoveEncrage _EventEncrage
        {
            add
            {
                myMoveEncrage += value;
            }
            remove
            {
                myMoveEncrage -= value;
            }
        }
        private event EventMoveEncrage _EventFlotant
        {
            add
            {
                myMoveFlotant += value;
            }
            remove
            {
                myMoveFlotant -= value;
            }
        }
        [Category("Encrage"), Description("Retourne ou définit l'événement ce produissant quand la fenêtre s'encre"), Browsable(true)]
        public event EventMoveEncrage EventEncrage
        {
            // A handler added while docked is raised at once, and so is every handler added before
            // it, since the whole list is invoked. For example, with one handler already added,
            // adding a second while docked calls both.
            add
            {
                myMoveEncrage += value;
                if (myMoveEncrage != null && !_DansBaladeuse)
                {
                    myMoveEncrage(this, EventArgs.Empty);
                }
            }
            remove
            {
                myMoveEncrage -= value;
            }
        }
        [Category("Encrage"), Description("Retourne ou définit l'événement ce produissant quand la fenêtre passe en flotante"), Browsable(true)]
        public event EventMoveEncrage EventFlotant
        {
            // Mirror case of EventEncrage: a handler added while floating runs at once, together
            // with the whole list.
            add
            {
                myMoveFlotant += value;
                if (myMoveFlotant != null && _DansBaladeuse)
                {
                    myMoveFlotant(this, EventArgs.Empty);
                }
            }
            remove
            {
                myMoveFlotant -= value;
            }
        }
        /// <summary>
        /// Raised at the end of Owner_Load with the owning form's Load sender and arguments, after
        /// the control is docked or floating.
        /// </summary>
        private EventHandler myEvLoadConteneur;
        public event EventHandler EvLoadConteneur
        {
            add
            {
                myEvLoadConteneur += value;
            }
            remove
            {
                myEvLoadConteneur -= value;
            }
        }
        #endregion
        #region Constructeur
        /// <summary>
        /// True while floating, or while docked with its page as the container's selected tab;
        /// false before the first docking and while another tab is selected.
        /// </summary>
        public bool IsVisible
        {

            get
            {
                if (_DansBaladeuse)
                {
                    return (true);
                }
                if (_ConteneurTabForm != null && _TabPageInsert != null && _ConteneurTabForm.SelectedTab == _TabPageInsert)
                {
                    return (true);
                }
                return (false);
            }
        }
        public TabForm()
            : base()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The user parameter subscriptions and the handler delegates exist only outside design
            // mode; parent_FormClosed removes them under the same condition.
            if (!Parametre.Params.DesignMode)
            {
                Parametre.CurrentUser.EventLoad += new EventHandler(Params_EventLoad);
                Parametre.CurrentUser.EventSauv += new EventHandler(Params_EventSauv);
                Left = 0;
                Top = 0;
                _IMouseDown = new MouseEventHandler(_ConteneurTabForm_MouseDown);
                _IDoubleClick = new EventHandler(_ConteneurTabForm_DoubleClick);
                _ISize = new EventHandler(_ConteneurTabForm_Resize);
            }
            // Default save key: the full type name, so every instance of one type shares it unless
            // renamed. No floating window exists yet, so the setter only stores it.
            NomDeSauveGarde = this.GetType().ToString();
        }
        /// <summary>
        /// Makes a new floating window and copies every stored window setting into it. The window
        /// is not shown here; Flottante shows it after moving the control in.
        /// </summary>
        private void CreateBaladeuse()
        {
            _Baladeuse = new VFormFlottante(this);
            _Baladeuse.NomDeSauveGarde = _Baladeuse.GetType() + this.GetType().ToString();
            // Closing the window docks the control back (see _Baladeuse_FormClosed).
            _Baladeuse.FormClosed += new FormClosedEventHandler(_Baladeuse_FormClosed);
            // Layout is held during the many assignments, and the finally resumes it even if one
            // of them throws.
            _Baladeuse.SuspendLayout();
            try
            {
                // Size and bounds are assigned several times in a row and the later assignments
                // win, so FormLeft, FormTop, FormWidth and FormHeight decide the final bounds.
                _Baladeuse.Size = this.Size;
                _Baladeuse.Owner = _Owner;
                if (_Icon == null)
                {
                    _Icon = LoadResources.LoadPack.Icons("AttachmentIcon");
                }
                _Baladeuse.SauvePos = _SauvePos;
                _Baladeuse.Icon = _Icon;
                _Baladeuse.FormBorderStyle = _FormBorderStyle;
                _Baladeuse.DegradeActif = _DegradeActif;
                _Baladeuse.BarTitreActif = _BarTitreActif;
                _Baladeuse.TopMost = _TopMost;
                _Baladeuse.ControlBox = _ControlBox;
                _Baladeuse.HelpButton = _HelpButton;
                _Baladeuse.Opacity = _Opacity;
                _Baladeuse.SizeGripStyle = _SizeGripStyle;
                _Baladeuse.MinimizeBox = _MinimizeBox;
                _Baladeuse.ShowInTaskbar = _ShowInTaskbar;
                _Baladeuse.TransparencyKey = _TransparencyKey;
                _Baladeuse.StartPosition = _StartPosition;
                _Baladeuse.AutoScroll = _FormAutoScroll;
                _Baladeuse.AutoScrollMargin = _FormAutoScrollMargin;
                _Baladeuse.Location = _FormLocation;
                _Baladeuse.AutoScrollMinSize = _FormAutoScrollMinSize;
                _Baladeuse.MaximumSize = _FormMaximumSize;
                _Baladeuse.MinimumSize = _FormMinimumSize;
                _Baladeuse.Size = _FormSize;
                _Baladeuse.WindowState = _WindowState;
                _Baladeuse.Left = _FormLeft;
                _Baladeuse.Top = _FormTop;
                _Baladeuse.Width = _FormWidth;
                _Baladeuse.Height = _FormHeight;
                _Baladeuse.NomDeSauveGarde = _NomDeSauveGarde;
                _Baladeuse.Text = _Titre;
            }
            finally
            {
                _Baladeuse.ResumeLayout();
            }
        }

        /// <summary>
        /// Unhooks and forgets the window. A close caused by the owner form closing leaves the
        /// control as it is; any other close while a container is set docks it back as a tab.
        /// </summary>
        private void _Baladeuse_FormClosed(object sender, FormClosedEventArgs e)
        {
            _Baladeuse.FormClosed -= new FormClosedEventHandler(_Baladeuse_FormClosed);
            // Clears the window's back-reference to this control before the field is dropped.
            _Baladeuse._TabForm = null;
            _Baladeuse = null;
            if (e.CloseReason != CloseReason.FormOwnerClosing && _ConteneurTabForm != null)
            {
                Encrage();
            }
        }
        #endregion

        #region Accesseur
        public virtual void OnPluginInserted(Form Form)
        {
        }
        public virtual void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
        }
        public virtual void ReturnControl(Control ContextControl)
        {
        }
        #endregion
        #region Composante générées par le Concepteur
        private void InitializeComponent()
        {
            this.vToolTip = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // TabForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "TabForm";
            this.Size = new System.Drawing.Size(294, 191);
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

        #endregion
        #region Fonction utilisée dans le Query

        /// <summary>
        /// Docks the control as a tab page of the container and does nothing when no container is
        /// set. When the page already exists, only the add, size and close steps run again.
        /// </summary>
        public void Encrage()
        {
            if (_ConteneurTabForm != null)
            {
                if (_TabPageInsert == null)
                {

                    // A new page gets its text from Titre, accepts drops, has a transparent
                    // background, and the container's mouse handlers are hooked for the
                    // double-click that floats it.
                    _TabPageInsert = new MelnoBex.VTabPage();
                    _TabPageInsert.AllowDrop = true;
                    _TabPageInsert.Text = _Titre;
                    if (_CanCloseTab)
                    {
                        _TabPageInsert.ImageIndex = 1;
                    }
                    else
                    {
                        _TabPageInsert.ImageIndex = 0;
                    }
                    _TabPageInsert.BackColor = System.Drawing.Color.Transparent;
                    _ConteneurTabForm.MouseDown += _IMouseDown;
                    _ConteneurTabForm.DoubleClick += _IDoubleClick;
                    // First docking: the page is appended and the key becomes the page count after
                    // the add, for example 3 for the third page.
                    if (_IndexInContainer < 0)
                    {
                        _ConteneurTabForm.TabPages.Add(_TabPageInsert);
                        _IndexInContainer = _ConteneurTabForm.TabPages.Count;
                    }
                    else
                    {
                        // Finds the first page whose first control is a TabForm with a larger key.
                        // With pages holding keys 1, 2 and 4 and this key 3, i ends at 2 and the
                        // page goes before key 4; with no larger key, i equals the page count and
                        // the page goes last.
                        int i = 0;
                        foreach (TabPage onglet in _ConteneurTabForm.TabPages)
                        {
                            if (onglet.Controls != null && onglet.Controls.Count > 0 && onglet.Controls[0] is TabForm && ((TabForm)onglet.Controls[0])._IndexInContainer > _IndexInContainer)
                            {
                                break;
                            }
                            i++;
                        }
                        // Mono keeps the selected index, not the selected page, over an insert at
                        // or before it: the selected page is selected again so that it is drawn.
                        TabPage selection = _ConteneurTabForm.TabCount > 0 ? _ConteneurTabForm.SelectedTab : null;
                        _ConteneurTabForm.TabPages.Insert(i, _TabPageInsert);
                        if (selection != null)
                        {
                            _ConteneurTabForm.SelectedTab = selection;
                        }
                    }
                    // The page's Resize keeps the control filling it through ColleParent.
                    _TabPageInsert.Resize += _ISize;
                }
                // The page's window is made before this control comes in: made later (a list's
                // filter tab reads the page's place on screen as the control is resized below),
                // Mono leaves this control's window out of it, and the page shows blank.
                _ = _TabPageInsert.Handle;
                // Held until the control fills the page, so that its children keep their anchors
                // (see Flottante).
                SuspendLayout();
                _TabPageInsert.Controls.Add(this);
                _DansBaladeuse = false;
                // Raised while layout is still held, before the control is sized to the page.
                if (myMoveEncrage != null)
                {
                    myMoveEncrage(this, EventArgs.Empty);
                }
                // Fills the page's display rectangle, placed at its origin.
                SetBounds(0, 0, _TabPageInsert.DisplayRectangle.Width, _TabPageInsert.DisplayRectangle.Height);
                ResumeLayout();
                // Runs OnResize once after layout resumes, with the control already at the page's
                // size.
                this.OnResize(EventArgs.Empty);
                // Brings the owning form forward after docking.
                _ConteneurTabForm.FindForm().Activate();
                // Closed only after the control has left it, since closing a shown form disposes
                // it along with the controls it still holds. Its FormClosed handler may call
                // Encrage again; the page then exists, so only the add and size steps repeat.
                if (_Baladeuse != null)
                {
                    _Baladeuse.Close();
                }
            }
        }
        /// <summary>
        /// Moves the control into a new floating window and disposes its tab page. While docked,
        /// the container handlers are unhooked first; the page steps are skipped when no page
        /// exists, as when Owner_Load runs with no container.
        /// </summary>
        public void Flottante()
        {
            if (_TabPageInsert != null)
            {
                _ConteneurTabForm.MouseDown -= _IMouseDown;
                _ConteneurTabForm.DoubleClick -= _IDoubleClick;
                _TabPageInsert.Resize -= _ISize;
            }
            _DansBaladeuse = true;
            // Always makes a new window, built from the stored settings.
            CreateBaladeuse();
            // The control is moved into the floating window before its tab page is disposed, so
            // disposing the page does not also dispose this control. Its layout is held until the
            // window shows: Mono takes the anchor distances of its children from their bounds when
            // it shows or moves, and squeezed by a window lower than they need they would keep them.
            SuspendLayout();
            _Baladeuse.Controls.Add(this);
            if (_TabPageInsert != null)
            {

                // Taken before the page is removed, to select and redraw the remaining tabs
                // afterwards.
                TabControl TabRef = (TabControl)_TabPageInsert.Parent;
                _TabPageInsert.Parent.Controls.Remove(_TabPageInsert);
                _TabPageInsert.AllowDrop = false;
                _TabPageInsert.Dispose();
                _TabPageInsert = null;
                // Mono leaves the page that takes the removed one's selected index hidden.
                if (TabRef.TabCount > 0)
                {
                    TabRef.SelectedTab.Show();
                }
                TabRef.Refresh();
            }
            if (myMoveFlotant != null)
            {
                myMoveFlotant(this, EventArgs.Empty);
            }
            // Insets the control in the window by 8 pixels left and right, 4 at the top and 8 at
            // the bottom. For a 400 by 300 display rectangle the bounds are (8, 4, 384, 288).
            SetBounds(8, 4, _Baladeuse.DisplayRectangle.Width - 16, _Baladeuse.DisplayRectangle.Height - 12);
            _Baladeuse.Show();
            ResumeLayout();
            // Runs OnResize once the window is shown and layout has resumed, with the control at
            // its final size.
            this.OnResize(EventArgs.Empty);
            _Baladeuse.Activate();
        }
        /// <summary>
        /// Sizes the control to its parent's full Width and Height, not its display rectangle;
        /// called by the page Resize handler.
        /// </summary>
        internal void ColleParent()
        {
            if (this.Parent != null)
            {
                SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
            }
        }
        /// <summary>
        /// Selects the page in its tab control and redraws it; does nothing while floating.
        /// </summary>
        public void SelectTab()
        {
            if (_TabPageInsert != null)
            {
                (((MelnoBex.VTabControl)_TabPageInsert.Parent)).SelectedTab = _TabPageInsert;
                _TabPageInsert.Refresh();
            }
        }
        /// <summary>
        /// Every docked TabForm on one container has this handler, so only the one owning the
        /// selected tab records the point.
        /// </summary>
        private void _ConteneurTabForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (((MelnoBex.VTabControl)sender).SelectedTab == _TabPageInsert)
            {
                _PointMouse = new Point(e.X, e.Y);
            }
        }
        #endregion
        #region Sauvegarde
        /// <summary>
        /// Writes the current mode to the user parameters under NomDeSauveGarde; skipped in design
        /// mode and when SauvePos is false. Called as the owning form starts closing and when the
        /// user parameters save.
        /// </summary>
        private void SauvEncre()
        {
            if (!Parametre.Params.DesignMode && SauvePos)
            {
                if (NomDeSauveGarde.Length == 0)
                {
                    // Fallback key when the key was set empty: the type name, the title and the
                    // control name joined.
                    NomDeSauveGarde = this.GetType().ToString() + _Titre + this.Name;
                }
                UtilisateurParam userPrm = Parametre.CurrentUser.ConfortParams;
                // Saving is skipped when no user parameters exist. loadEncre skips reading likewise.
                if (userPrm != null)
                {
                    userPrm.SetParam(NomDeSauveGarde, "ModeFenetre", this.ModeFenetre.ToString());
                }
            }
        }
        #endregion
        #region Evénement Contour
        private void _ConteneurTabForm_DoubleClick(object sender, EventArgs e)
        {
            // The control floats only when the double-click lands exactly on the point recorded by
            // MouseDown on the selected tab, and that point is on the tab, left of the strip's
            // scroll arrows (Mono draws them over the tabs, two of 17 pixels at its right end). A
            // double-click on a different tab, off the tab, on the arrows, or after the pointer has
            // moved, does nothing.
            if (((MelnoBex.VTabControl)sender).SelectedTab == _TabPageInsert && _PointMouse == ((Control)sender).PointToClient(Control.MousePosition)
                && ((TabControl)sender).GetTabRect(((TabControl)sender).SelectedIndex).Contains(_PointMouse) && _PointMouse.X < ((Control)sender).ClientSize.Width - 34)
            {
                this.Flottante();
            }
        }
        #endregion
        #region Fonctions
        #region Load

        /// <summary>
        /// Valid only while floating, since _Baladeuse is null otherwise. The close then docks the
        /// control back when a container is set (see _Baladeuse_FormClosed).
        /// </summary>
        public void CloseFlotante()
        {
            _Baladeuse.Close();
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            // A control hidden as the tab docked (the floating window's "Fermer", clicked last)
            // stays the active one under Mono, which scrolls the shown page to bring it into view:
            // the next shown control takes its place first.
            if (Visible && ActiveControl != null && !ActiveControl.Visible)
            {
                SelectNextControl(ActiveControl, true, true, true, true);
            }
            base.OnVisibleChanged(e);
        }
        /// <summary>
        /// Runs when the owning form loads and picks the first mode from the saved one. With no
        /// container, Encrage does nothing and the control simply floats. A saved "True" docks and
        /// then floats; any other value, including "" when nothing is read, docks.
        /// </summary>
        private void Owner_Load(object sender, EventArgs e)
        {
            string modeFlottant = loadEncre();
            if (_ConteneurTabForm == null || modeFlottant == "True")
            {
                // Docked first, as a tab floated from its page: its lists then hook the window
                // of the tabs, not the floating one that closes when the tab docks back.
                Encrage();
                Flottante();
            }
            else
            {
                Encrage();
            }
            // Raised once the tab is docked or floating: its handlers (009's tabs) reach their
            // window through Parent.
            if (this.myEvLoadConteneur != null)
            {
                this.myEvLoadConteneur(sender, e);
            }
        }
        /// <summary>
        /// Returns the saved mode string: "" in design mode, with SauvePos false, or with no user
        /// parameters; otherwise the stored value, with "False" passed as the default to GetParam.
        /// </summary>
        private string loadEncre()
        {
            string modeFlottant = "";
            if (!Parametre.Params.DesignMode && SauvePos)
            {
                if (NomDeSauveGarde.Length == 0)
                {
                    NomDeSauveGarde = this.GetType().ToString() + _Titre + this.Name;
                }
                UtilisateurParam userPrm = Parametre.CurrentUser.ConfortParams;
                if (userPrm != null)
                {
                    modeFlottant = (string)userPrm.GetParam(NomDeSauveGarde, "ModeFenetre", "False");
                }
            }
            return modeFlottant;
        }
        /// <summary>
        /// Keeps the control filling its page as the page resizes, outside design mode.
        /// </summary>
        private void _ConteneurTabForm_Resize(object sender, EventArgs e)
        {
            if (!Parametre.Params.DesignMode)
            {
                ColleParent();
            }
        }
        #endregion
        #region Parametre

        /// <summary>
        /// Applies the saved mode again when the user parameters reload, switching only when it
        /// differs from the current one. A disposed control is left alone, because the subscription
        /// stays in place until the owning form closes.
        /// </summary>
        private void Params_EventLoad(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                string modeFlottant = loadEncre();
                if (modeFlottant == "True")
                {
                    // Floats only a docked control, so no second window is made for one that is
                    // already floating.
                    if (!_DansBaladeuse)
                    {
                        Flottante();
                    }
                }
                else
                {
                    // Docks only a floating control; one already docked keeps its page.
                    if (_DansBaladeuse)
                    {
                        Encrage();
                    }
                }
            }
        }
        /// <summary>
        /// Saves the mode when the user parameters save, unless the control is disposed.
        /// </summary>
        private void Params_EventSauv(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                SauvEncre();
            }
        }
        #endregion
        #endregion
    }
}
