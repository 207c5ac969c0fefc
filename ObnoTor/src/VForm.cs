/*
 * Provides a base window that fades in, remembers where it was and how its inner panels were
 * split, loads plug-in add-ons, and coordinates closing with the windows it owns. Every show path
 * (Show, Show(owner), ShowDialog, ShowDialog(VForm)) runs LoadPosForm once and subscribes to the
 * user's global load/save events. OnLoad then builds the add-ons, and Shown restores the
 * registered controls' layout and reveals the window. Closing first asks owned VForm windows and
 * subclasses whether unsaved data blocks the close. Closed saves position and layout into the
 * current user's comfort parameters, re-enables the owner and releases references. Two key hooks
 * send characters to the shared static CodeTouches and turn F12 combinations into static
 * screenshot or support events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;

namespace ObnoTor
{
	/// <summary>
	/// Base class for application windows: base.Opacity is held at 0 until the window is revealed,
	/// and position and layout are stored under NomDeSauveGarde in
	/// Parametre.CurrentUser.ConfortParams.
	/// </summary>
	public class VForm : ThemeForm,InterfaceFrom
    {
        /// <summary>
        /// True until the first Show or ShowDialog runs LoadPosForm; later shows skip that step,
        /// and reloading afterwards only happens through Params_EventLoad.
        /// </summary>
        bool _UniqueLoad = true;
        /// <summary>
        /// Controls whose layout is read back in VForm_Shown and written in SauvePosForm. Only
        /// SplitContainer (including VSplitContainer), VRetractGroup2 and Splitter are handled;
        /// entries of any other type are passed over. The list is cleared in VForm_Closed.
        /// </summary>
        private List<Control> _ListSauveControl = new List<Control>();

        /// <summary>
        /// Holds whatever Form.ActiveForm returns at the moment this window raises Deactivate;
        /// reset to null in VForm_Closed.
        /// </summary>
        private Form _DeactiveForm;
        public VTooltip vToolTip = new VTooltip();
        /// <summary>
        /// When false, VForm_Shown leaves base.Opacity at 0, so the window stays invisible until
        /// ForceVisible is called.
        /// </summary>
        bool _AutoVisible = true;
        bool _ActiverClavier = true;
        /// <summary>
        /// Set on the first pass through VForm_Closed so its save-and-release work runs at most
        /// once per instance.
        /// </summary>
        bool _Fermeture = false;
        /// <summary>
        /// Pending focus target: Activated, EnabledChanged and VisibleChanged each try to focus it
        /// while the window is enabled and visible, and clear it once Focus() succeeds.
        /// </summary>
        Control _FocusControl;
        /// <summary>
        /// Backing field of MustBeHidden; it is internal, so other classes in the assembly can read
        /// it directly.
        /// </summary>
        internal bool _MustBeHiddenWhenDisconnect = true;
        /// <summary>
        /// Shared by every VForm: when set and ActiverClavier is true, it sees typed characters and
        /// command keys before normal processing and can consume them by returning true.
        /// </summary>
        public static CodeTouches CodeTouches;

        /// <summary>
        /// When non-null, LoadPosForm reads ParamUser from the stored "ParamUser" entry with this
        /// as the fallback, SauvePosForm writes ParamUser back, and the context menu item resets
        /// ParamUser to it. When null, ParamUser is neither loaded nor saved.
        /// </summary>
        public object DefautParamUser;
        public object ParamUser;
        /// <summary>
        /// When true, AskForCanClose answers yes at once and VForm_Closing skips the modification
        /// prompt and ControlFermeture. Kill and CloseWindowAndChilds set it.
        /// </summary>
        public bool ForceClose;

        /// <summary>
        /// Raised from ProcessCmdKey for F12 combinations on any VForm; subscribers get the sending
        /// window and null event arguments.
        /// </summary>
        public static event System.EventHandler ScreenshotGeneralEvent;//static volu
        public static event System.EventHandler SupportGeneralEvent;



        /// <summary>
        /// When false, the F12 combinations are still consumed but neither static event is raised.
        /// </summary>
        public bool bCanBeScreenshoot = true;

        #region Inits et destructeur
        /// <summary>
        /// The constructor captures Bounds before any stored position is applied, so
        /// Params_EventLoad can return to the designed bounds before reloading. Opacity 0 keeps the
        /// window invisible until VForm_Shown or ForceVisible. Handlers are wired only outside
        /// design mode.
        /// </summary>
        public VForm()
        {
            t1 = System.DateTime.Now;            
            InitializeComponent();
            _OriginalPos = Bounds;
            base.Opacity = 0;
            if (!Parametre.Params.DesignMode)
            {
                Deactivate += new EventHandler(VForm_Deactivate);
                EnabledChanged += new EventHandler(VForm_EnabledChanged);
                Closed += new EventHandler(VForm_Closed);
                Shown += new System.EventHandler(VForm_Shown);
                Activated += new System.EventHandler(VForm_Activated);
                this.Layout += new System.Windows.Forms.LayoutEventHandler(VForm_Layout);
                this.VisibleChanged += new EventHandler(VForm_VisibleChanged);
                Closing += new CancelEventHandler(VForm_Closing);
            }
            
        }

        /// <summary>
        /// When false, ConstructPluginsAddons creates no add-ons and leaves both add-on arrays
        /// empty.
        /// </summary>
        bool _AuthorizePlugins = true;
        [Browsable(true),Description("Autoriser ou non l'ajout de plugin à cette fenêtre"),Category("Comportement")]
        public bool AuthorizePlugin { get { return _AuthorizePlugins; } set { _AuthorizePlugins = value; } }

        /// <summary>
        /// Raised from VForm_Closing with Cancel preset to true when the modification check did not
        /// agree to close. A handler may flip Cancel either way, and its final value decides the
        /// close.
        /// </summary>
        [Category("Close")]
        [Browsable(true)]
        [Description("Contrôle la fermeture de la fenêtre")]
        public event FormClosingEventHandler ControlFermeture;

        /// <summary>
        /// Raised in VForm_Closed only when the window has an owner, before that owner is
        /// re-enabled and activated; the handler list is dropped afterwards.
        /// </summary>
        [Category("Close")]
        [Description("Retourne ou définit l'événement se produisant après la réactivation de la fenêtre mère"), Browsable(true)]
        public event EventHandler ApresParentReactive;
        /// <summary>
        /// Storage key: when it is empty at the first load or save, it becomes the full type name
        /// followed by Name, e.g. "ObnoTor.SomeForm" plus "myForm".
        /// </summary>
        bool sauvePos = true;
        string nomDeSauveGarde = "";

        /// <summary>
        /// Raised at the end of LoadPosForm and again after the context menu resets ParamUser, so
        /// subscribers can re-apply ParamUser to the window.
        /// </summary>
        [Category("Xml"), Browsable(true), Description("Retourne ou définit l'événement se produisant après la lecture du fichier Xml")]
        public event System.EventHandler ApresLectureXml;
        /// <summary>
        /// Raised at the start of each save in SauvePosForm, even when SauvePos is false or the
        /// dialog result is Abort.
        /// </summary>
        [Category("Xml"), Browsable(true), Description("Retourne ou définit l'événement se produisant avant la sauvegard du fichier Xml")]
        public event System.EventHandler AvantSauvegardXml;




        /// <summary>
        /// Read by both ProcessKeyPreview and ProcessCmdKey before handing keys to CodeTouches.
        /// </summary>
        [Category("Comportement"), Browsable(true), DefaultValue(true), Description("Active ou désactive la gestion des claviers relégendables")]
        public bool ActiverClavier
        {
            get { return _ActiverClavier; }
            set { _ActiverClavier = value; }
        }
        /// <summary>
        /// Setting this only records the target; focus moves at the next Activated, EnabledChanged
        /// or VisibleChanged while the window is enabled and visible.
        /// </summary>
        [Category("Comportement")]
        [Browsable(false)]
        public Control FocusControl
        {
            get { return _FocusControl; }
            set { _FocusControl = value; }
        }
        [Category("Comportement"), Browsable(true), Description("Active l'affichage de la fenêtre a son ouverture"), DefaultValue(true)]
        public bool AutoVisible
        {
            get { return _AutoVisible; }
            set { _AutoVisible = value; }
        }
        /// <summary>
        /// Read-only view of the window recorded at the last Deactivate.
        /// </summary>
        [Browsable(false)]
        public Form DeactiveForm
        {
            get { return _DeactiveForm; }
        }


        /// <summary>
        /// Closes owned windows depth-first. Owned VForm windows are collected first and each is
        /// closed with Closed = true, so grandchildren close before their parents. Owned forms that
        /// are not VForm are left alone. ForceClose is set so nested Closing passes skip the
        /// prompt. With Closed = false this window is not closed again, which suits the call made
        /// from inside its own Closing handler.
        /// </summary>
        private void CloseWindowAndChilds(bool Closed)
        {
            List<VForm> ListForm = new List<VForm>();
            foreach (Form FormEnCours in OwnedForms)
            {
                if (FormEnCours is VForm)
                {
                    ListForm.Add((VForm)FormEnCours);
                }
            }
            foreach (VForm MyForm in ListForm)
            {
                MyForm.CloseWindowAndChilds(true);
            }
            ForceClose = true;
            if (Closed)
            {
                Close();
            }
        }
        /// <summary>
        /// Used by VForm_Closing, where this window is already closing, so only its children are
        /// closed.
        /// </summary>
        private void CloseWindowAndChilds()
        {
            CloseWindowAndChilds(false);
        }

        /// <summary>
        /// Recursive veto: returns false if this window or any owned VForm descendant reports
        /// unsaved changes, unless ForceClose short-circuits that level. Example: the parent is
        /// unmodified but a child's ContainHasBeenModified returns true, so the result is false and
        /// the close prompt appears.
        /// </summary>
        private bool AskForCanClose()
        {
            if (ForceClose)
            {
                return true;
            }
            foreach (Form FormEnCours in OwnedForms)
            {
                if (FormEnCours is VForm && !((VForm)FormEnCours).AskForCanClose())
                {
                    return false;
                }
            }
            return !ContainHasBeenModified();
        }
        /// <summary>
        /// Subclasses override this to report unsaved data. The base answer is false, so a window
        /// closes without a prompt unless a descendant objects.
        /// </summary>
        protected virtual bool ContainHasBeenModified()
        {
            return false;
        }

        /// <summary>
        /// Key used for every stored entry of this window: "PosWindow", "ParamUser" and the
        /// per-control "&lt;Name&gt;.&lt;Property&gt;" values.
        /// </summary>
        [Category("Comportement"), Browsable(true), DefaultValue(""), Description(" Retourne ou définit le nom que porte la fenêtre dans le systeme de sauvegarde Xml")]
        public string NomDeSauveGarde
        {
            get { return nomDeSauveGarde; }
            set { nomDeSauveGarde = value; }
        }

        [Browsable(false)]
        public List<Control> ListSauveControl
        {
            get { return _ListSauveControl; }
        }

        /// <summary>
        /// IsShown is set in VForm_Shown and IsLoad at the start of LoadPosForm; neither is reset
        /// in this class.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsShown
        {
            get { return _IsShown; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoad
        {
            get { return _IsLoad; }
        }

        /// <summary>
        /// Opacity the window should have once revealed; base.Opacity holds the value actually in
        /// effect.
        /// </summary>
        double _Opacity = 1.0d;
        [Description("Opacité en mode fenêtre")]
        [TypeConverter(typeof(TemplateObjet.PourcentageConverter))]
        [Category("Apparence"), Browsable(true), DefaultValue("100 %")]
        public double Opacity
        {
            get { return _Opacity; }
            set
            {
                // Only a value that differs and lies within 0..1 is accepted; anything else is
                // ignored without error. It reaches base.Opacity only if the window is already
                // revealed (base.Opacity non-zero). Example: setting 0.8 before Shown stores 0.8
                // while base stays 0, and VForm_Shown later applies 0.8.
                if (_Opacity != value && value >= 0.0 && value <= 1.0)
                {
                    _Opacity = value;
                    if (base.Opacity != 0)
                    {
                        base.Opacity = value;
                    }
                }
            }
        }

        bool _IsShown = false;
        bool _IsLoad = false;



        /// <summary>
        /// Size, position and state record read and written under the "PosWindow" entry through
        /// GetParamStruct and SetParamStruct.
        /// </summary>
        SauvPos _SauvPos = new SauvPos();
        [Category("Comportement"), Browsable(true), DefaultValue(true), Description("Retourne ou définit si la fenêtre sauvegarde et restaure sa position")]
        public bool SauvePos
        {
            get { return sauvePos; }
            set
            {
                if (sauvePos != value)
                {
                    sauvePos = value;
                }
            }
        }



        /// <summary>
        /// Charge la position de l'objet, se lance dans le Show ou ShowDialog
        /// </summary>
        public void LoadPosForm()
        {
            // Restores size, position, state, icon and ParamUser, and is called once per instance
            // from the show methods or again from Params_EventLoad. IsLoad is set even in design
            // mode. Errors are rethrown wrapped, so the show call that triggered the load fails.
            _IsLoad = true;
            if (!Parametre.Params.DesignMode)
            {
                try
                {
                    // Paired with ResumeLayout(true) in the finally block, so layout resumes even
                    // if loading throws.
                    SuspendLayout();
                    if (NomDeSauveGarde.Length == 0)
                    {
                        NomDeSauveGarde = GetType().ToString() + Name;
                    }
                    // Position handling needs SauvePos on and a comfort parameter store; otherwise
                    // only the icon, ParamUser and ApresLectureXml steps run.
                    if (sauvePos && Parametre.CurrentUser.ConfortParams != null)
                    {
                        // The window is forced to Normal first, so the current Width and Height
                        // are the normal size used as fallbacks when nothing is stored.
                        WindowState = FormWindowState.Normal;
                        _SauvPos.Width = Width;
                        _SauvPos.Height = Height;
                        _SauvPos.WindowState = (int)FormWindowState.Normal;
                        // Reads the stored size and state, falling back to the current size and
                        // Normal.
                        _SauvPos = (SauvPos)Parametre.CurrentUser.ConfortParams.GetParamStruct(NomDeSauveGarde, "PosWindow", _SauvPos);
                        Screen ecranCourant;
                        //verification que le calcul soit sur le bon ecran
                        if (Owner != null)
                        {
                            // This screen is only used to centre the default position. Reading
                            // Handle creates the window handle if it does not exist yet.
                            ecranCourant = Screen.FromRectangle(Owner.Bounds);
                        }
                        else
                        {
                            ecranCourant = Screen.FromHandle(Handle);
                        }
                        Rectangle winRect = new Rectangle();


                        // Only resizable borders take the stored size; fixed-size windows keep
                        // their designed size.
                        if (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow)
                        {
                            winRect.Width = _SauvPos.Width;
                            winRect.Height = _SauvPos.Height;
                        }
                        else
                        {
                            winRect.Width = Width;
                            winRect.Height = Height;
                        }


                        //Calcul de la position par défaut
                        SauvPos p = new SauvPos();
                        // Default position: centred on the owner's screen for owned windows. For
                        // others it is (-1,-1), whose negative X then fails the check below, so
                        // with nothing stored an ownerless window is centred on the primary
                        // screen.
                        if (Owner != null)
                        {
                            p.Left = ecranCourant.Bounds.Left + (ecranCourant.Bounds.Width - winRect.Width) / 2;
                            p.Top = ecranCourant.Bounds.Top + (ecranCourant.Bounds.Height - winRect.Height) / 2;
                        }
                        else
                        {
                            p.Left = -1;
                            p.Top = -1;
                        }

                        // Reads the same "PosWindow" entry again, this time for Left and Top, with
                        // p supplying the defaults when nothing is stored.
                        p = (SauvPos)Parametre.CurrentUser.ConfortParams.GetParamStruct(NomDeSauveGarde, "PosWindow", p);
                        winRect.X = p.Left;
                        winRect.Y = p.Top;



                        ecranCourant = Screen.FromRectangle(winRect);
                        Rectangle winPart = winRect;
                        // Only the window's top-left portion must fit in the working area: each
                        // side becomes a third of its length, but at least 100. Example: 900x600
                        // gives 900-600=300 by 600-400=200, so a 300x200 rectangle at the window's
                        // corner.
                        winPart.Height = Math.Max(100, winPart.Height - 2 * winPart.Height / 3);
                        winPart.Width = Math.Max(100, winPart.Width - 2 * winPart.Width / 3);//Pour considérer la fentre vaolar 1 partie de fenetre sortie est faux



                        // The fallback also applies for any negative coordinate, so a window
                        // stored on a monitor left of or above the primary one is re-centred on
                        // the primary screen.
                        if (!ecranCourant.WorkingArea.Contains(winPart) || winPart.Y < 0 || winPart.X < 0)
                        {
                            ecranCourant = Screen.PrimaryScreen;
                            winRect.X = ecranCourant.Bounds.Left + (ecranCourant.Bounds.Width - winRect.Width) / 2;
                            winRect.Y = ecranCourant.Bounds.Top + (ecranCourant.Bounds.Height - winRect.Height) / 2;
                            // A window with this exact Name is instead placed at the primary
                            // screen's top-right corner, 8 pixels from the right and top edges.
                            if (Name == "formRensaren")
                            {
                                winRect.X = ecranCourant.Bounds.Width - winRect.Width - 8;
                                winRect.Y = 8;
                            }
                        }

                        // DesktopBounds is relative to the working area, so screen coordinates are
                        // shifted. Example: a 40-pixel taskbar on the left gives WorkingArea.Left
                        // = 40, and screen X 500 becomes 460, which DesktopBounds places back at
                        // 500.
                        winRect.X = winRect.X - Screen.PrimaryScreen.WorkingArea.Left;
                        winRect.Y = winRect.Y - Screen.PrimaryScreen.WorkingArea.Top;


                        _SauvPos.Left = winRect.X;
                        _SauvPos.Top = winRect.Y;
                        // The location is applied only when neither shifted coordinate is exactly
                        // -1.
                        if (winRect.X != -1 && winRect.Y != -1)
                        {
                            DesktopBounds = winRect;
                        }
                        //redimension seulement si Resize est possible
                        if (_SauvPos.WindowState != (int)FormWindowState.Minimized)
                        {
                            if (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow)
                            {
                                WindowState = (FormWindowState)_SauvPos.WindowState;
                            }
                        }
                    }


                    // Owned windows take their owner's icon.
                    if (Owner != null)
                    {
                        Icon = Owner.Icon;
                    }


                    // Without a comfort store, ParamUser simply starts as DefautParamUser.
                    if (DefautParamUser != null)
                    {
                        ParamUser = Parametre.CurrentUser.ConfortParams == null ? DefautParamUser
                            : Parametre.CurrentUser.ConfortParams.GetParamStruct(NomDeSauveGarde, "ParamUser", DefautParamUser);
                    }

                    if (ApresLectureXml != null)
                    {
                        ApresLectureXml(this, new EventArgs());
                    }
                }
                catch (Exception e)
                {
                    // Wrapped with a numeric code and rethrown, so the error escapes the show
                    // method that called LoadPosForm.
                    throw new logger.UEG_Exception(e, 16777232);
                }
                finally
                {
                    // ResumeLayout(true) also performs the layout postponed since SuspendLayout,
                    // with the restored bounds.
                    ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// Réccupère ou applique la position a tous les objets sauvables
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="ModLecture"></param>
        internal void RechercheAllSaveableObj(string Key, bool ModLecture)
        {
            // Reads (ModLecture true) or writes (false) the layout of each control in
            // ListSauveControl under entries named "<control Name>.<property>" below Key. Controls
            // therefore need distinct names. Any exception is logged as a warning and the
            // remaining controls are skipped. Nothing happens in design mode.
            if (Parametre.Params.DesignMode)
            {
                return;
            }
            try
            {
                if (ModLecture)
                {
                    foreach (Control MyControl in ListSauveControl)
                    {
                        // VSplitContainer is tested inside the SplitContainer branch because it is
                        // handled as a SplitContainer with an extra orientation setting.
                        if (MyControl is SplitContainer)
                        {
                            if (MyControl is VSplitContainer)
                            {
                                ((VSplitContainer)MyControl).SavOrientation = (bool)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".SavOrientation", ((VSplitContainer)MyControl).SavOrientation);
                                // The stored distance is read before any stored orientation is
                                // applied, so it is set after the orientation it was measured
                                // under.
                                int param = (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".SplitterDistance", ((SplitContainer)MyControl).SplitterDistance);
                                // With SavOrientation and Action both true, the stored orientation
                                // is applied first and the distance follows in that orientation.
                                if (((VSplitContainer)MyControl).SavOrientation && ((VSplitContainer)MyControl).Action)
                                {
                                    ((SplitContainer)((VSplitContainer)MyControl)).Orientation = (Orientation)((int)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".Orientation", (int)((SplitContainer)(VSplitContainer)MyControl).Orientation));

                                    // The distance is skipped for fixed splitters and for controls
                                    // with zero width (vertical) or zero height (horizontal). If
                                    // the setter rejects the stored value, the splitter falls back
                                    // to Panel1MinSize.
                                    if (!((SplitContainer)(VSplitContainer)MyControl).IsSplitterFixed)
                                    {
                                        if (((SplitContainer)(VSplitContainer)MyControl).Orientation == Orientation.Vertical)
                                        {
                                            if (MyControl.Width != 0)
                                            {
                                                try
                                                {
                                                    ((SplitContainer)MyControl).SplitterDistance = param;
                                                }
                                                catch
                                                {
                                                    ((SplitContainer)MyControl).SplitterDistance = ((SplitContainer)MyControl).Panel1MinSize;
                                                }
                                            }
                                        }
                                        else if (MyControl.Height != 0)
                                        {
                                            try
                                            {
                                                ((SplitContainer)MyControl).SplitterDistance = param;
                                            }
                                            catch
                                            {
                                                ((SplitContainer)MyControl).SplitterDistance = ((SplitContainer)MyControl).Panel1MinSize;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Here the stored orientation is only compared, not applied:
                                    // the distance is restored only when the current orientation
                                    // matches the one it was saved under, since a distance along
                                    // the other axis would not fit.
                                    Orientation o = (Orientation)((int)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".Orientation", (int)((SplitContainer)(VSplitContainer)MyControl).Orientation));
                                    if (!((SplitContainer)(VSplitContainer)MyControl).IsSplitterFixed && ((SplitContainer)(VSplitContainer)MyControl).Orientation == o)
                                    {
                                        if (((SplitContainer)(VSplitContainer)MyControl).Orientation == Orientation.Vertical)
                                        {
                                            if (MyControl.Width != 0)
                                            {
                                                try
                                                {
                                                    ((SplitContainer)MyControl).SplitterDistance = param;
                                                }
                                                catch
                                                {
                                                    ((SplitContainer)MyControl).SplitterDistance = ((SplitContainer)MyControl).Panel1MinSize;
                                                }
                                            }
                                        }
                                        else if (MyControl.Height != 0)
                                        {
                                            try
                                            {
                                                ((SplitContainer)MyControl).SplitterDistance = param;
                                            }
                                            catch
                                            {
                                                ((SplitContainer)MyControl).SplitterDistance = ((SplitContainer)MyControl).Panel1MinSize;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A plain SplitContainer has no orientation or size checks: the
                                // stored distance is tried directly, with Panel1MinSize as the
                                // fallback when it is rejected.
                                try
                                {
                                    ((SplitContainer)MyControl).SplitterDistance = (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".SplitterDistance", ((SplitContainer)MyControl).SplitterDistance);
                                }
                                catch
                                {
                                    ((SplitContainer)MyControl).SplitterDistance = ((SplitContainer)MyControl).Panel1MinSize;
                                }
                            }
                        }
                        else if (MyControl is VRetractGroup2)
                        {
                            // NePasSauvegarder opts the group out entirely. The overall height is
                            // restored only for groups with ProvideGrip, and IsCollapsed is
                            // applied last, after both heights.
                            VRetractGroup2 group = (VRetractGroup2)MyControl;
                            if (!group.NePasSauvegarder)
                            {
                                if (group.ProvideGrip)
                                {
                                    group.Size = new Size(group.Width, (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".Height", group.Height));
                                }
                                group.vPanelContainer.Height = (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + "._vPanelContainer.Height", group.vPanelContainer.Height);
                                group.IsCollapsed = (bool)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".IsCollapsed", group.IsCollapsed);
                            }
                        }
                        else if (MyControl is Splitter)
                        {
                            ((Splitter)MyControl).SplitPosition = (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, MyControl.Name + ".SplitPosition", ((Splitter)MyControl).SplitPosition);
                        }
                    }
                }
                else
                {
                    // Write side: mirrors the read side with the same entry names.
                    foreach (Control MyControl in ListSauveControl)
                    {
                        if (MyControl is SplitContainer)
                        {
                            if (MyControl is VSplitContainer)
                            {
                                // For a VSplitContainer, SavOrientation and Orientation are always
                                // written. The distance is written only for a movable splitter
                                // with a non-zero size along its axis, so the previously stored
                                // distance survives otherwise.
                                Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".SavOrientation", ((VSplitContainer)MyControl).SavOrientation);

                                if (!((SplitContainer)(VSplitContainer)MyControl).IsSplitterFixed)
                                {
                                    if (((SplitContainer)(VSplitContainer)MyControl).Orientation == Orientation.Vertical)
                                    {
                                        if (MyControl.Width != 0)
                                        {
                                            Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".SplitterDistance", ((SplitContainer)MyControl).SplitterDistance);
                                        }
                                    }
                                    else if (MyControl.Height != 0)
                                    {
                                        Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".SplitterDistance", ((SplitContainer)MyControl).SplitterDistance);
                                    }
                                }

                                Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".Orientation", (int)((SplitContainer)((VSplitContainer)MyControl)).Orientation);
                            }
                            else
                            {
                                Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".SplitterDistance", ((SplitContainer)MyControl).SplitterDistance);
                            }
                        }
                        else if (MyControl is VRetractGroup2)
                        {
                            // Groups marked NePasSauvegarder keep whatever values were stored
                            // before; the overall height is written only with ProvideGrip,
                            // matching the read side.
                            VRetractGroup2 group = (VRetractGroup2)MyControl;
                            if (!group.NePasSauvegarder)
                            {
                                Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".IsCollapsed", group.IsCollapsed);
                                Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + "._vPanelContainer.Height", group.vPanelContainer.Height);
                                if (group.ProvideGrip)
                                {
                                    Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".Height", group.Size.Height);
                                }
                            }
                        }
                        else if (MyControl is Splitter)
                        {
                            Parametre.CurrentUser.ConfortParams.SetParam(Key, MyControl.Name + ".SplitPosition", ((Splitter)MyControl).SplitPosition);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Layout errors are only logged, so a bad entry never stops a window from showing
                // or closing.
                logger.RensarenLogs.logs.AddWarning(new logger.UEG_Exception(e, 16777276));
            }
        }

        /// <summary>
        /// Rend la page visible sans procedure de chargement
        /// </summary>
        public void ForceVisible()
        {
            // Reveals the window at _Opacity whatever AutoVisible says. Visible here is the
            // property below, so a window that is shown but still at opacity 0 takes the first
            // branch. When it is already truly visible, OnVisibleChanged is raised to retry a
            // pending FocusControl.
            if (!Visible)
            {
                Visible = true;
            }
            else
            {
                OnVisibleChanged(EventArgs.Empty);
            }
            base.Opacity = _Opacity;
        }

        /// <summary>
        /// Rend la page visible avec opacité 0 ou sinon
        /// </summary>
        public new bool Visible
        {
            // Reports false while base.Opacity is 0, so SauvePosForm does not save a window that
            // was never revealed and the focus handlers wait for the reveal. The property is
            // declared with new, so code holding a plain Form reference still sees base.Visible.
            get
            {
                if (base.Opacity == 0)
                {
                    return false;
                }
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }




        /// <summary>
        /// Both arrays are null until ConstructPluginsAddons runs, which uses _LoadedAddons being
        /// non-null as its done-marker; VForm_Closed sets them back to null.
        /// </summary>
        PlugIns.PluginEntry[] _LoadedPluginEntries = null;
        object[] _LoadedAddons = null;
        /// <summary>
        /// Sur looad, on charge les pulgins!
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Outside design mode the owner shows the AppStarting cursor until VForm_Shown or
            // VForm_Closing resets it. Add-ons are built before base.OnLoad, so Load handlers
            // already see them. In design mode base.OnLoad is not called, so Load handlers do not
            // run.
            if (!Parametre.Params.DesignMode)
            {
                if (Owner != null)
                {
                    Owner.Cursor = Cursors.AppStarting;
                }

                ConstructPluginsAddons();
                base.OnLoad(e);
            }
        }

        public PlugIns.PluginEntry[] LoadedPluginEntries { get { return _LoadedPluginEntries; } }
        public object[] LoadedAddons { get { return _LoadedAddons; } }

        //retourne le nom spécifique des cette fenetre pour les plug-in
        protected virtual string GetNameForPlugin()
        {
            // Key passed to GetAddonsForWindow; subclasses can override it to group or separate
            // add-on sets.
            return GetType().ToString();
        }
        /// <summary>
        /// Runs at most once: a second call from OnLoad after ShowDialog(VForm) returns at once.
        /// The manager comes from PluginEntry when set, else from DefaultManager. Each entry is
        /// cast to PluginWindowsAddon, and its CallEntry type is instantiated with Activator.
        /// Instances are kept in _LoadedAddons in entry order.
        /// </summary>
        public void ConstructPluginsAddons()
        {
            if (_LoadedAddons != null)
            {
                return;
            }
            try
            {
                PlugIns.PluginManager Manager = null;
                if (PluginEntry != null)
                {
                    Manager = PluginEntry.ParentPlugin.Manager;
                }
                else
                {
                    Manager = PlugIns.PluginManager.DefaultManager;
                }
                if (AuthorizePlugin && Manager != null)
                {
                    // Caches the last container found, so consecutive tab add-ons naming the same
                    // container skip the recursive Controls.Find search.
                    ObnoTor.FormFlottante.ConteneurTabForm TabControl = null;

                    _LoadedPluginEntries = Manager.GetAddonsForWindow(GetNameForPlugin());
                    _LoadedAddons = new object[_LoadedPluginEntries.Length];
                    int iAddon = 0;
                    if (_LoadedPluginEntries.Length > 0)
                    {
                        foreach (PlugIns.PluginEntry MyPlugin in _LoadedPluginEntries)
                        {
                            PlugIns.PluginWindowsAddon PIAddon = (PlugIns.PluginWindowsAddon)MyPlugin;

                            object myAddon = Activator.CreateInstance(PIAddon.CallEntry);
                            _LoadedAddons[iAddon++] = myAddon;
                            if (PIAddon is PlugIns.PluginWindowsAddonTab)
                            {
                                ObnoTor.FormFlottante.TabForm TF = (ObnoTor.FormFlottante.TabForm)myAddon;
                                PlugIns.PluginWindowsAddonTab PIAddonTab = (PlugIns.PluginWindowsAddonTab)PIAddon;
                                if (TabControl != null && TabControl.Name == PIAddonTab.ContainerName)
                                {
                                    TabControl.TabForms.Add(TF);
                                    TF.OnPluginInserted(this);
                                }
                                else
                                {
                                    // The container is searched by name through all nested
                                    // controls. If it is missing or is not a ConteneurTabForm, the
                                    // add-on is still created and kept but never shown.
                                    Control[] Controls = this.Controls.Find(PIAddonTab.ContainerName, true);
                                    if (Controls.Length > 0)
                                    {
                                        if (Controls[0] is ObnoTor.FormFlottante.ConteneurTabForm)
                                        {
                                            TabControl = Controls[0] as ObnoTor.FormFlottante.ConteneurTabForm;
                                            TabControl.TabForms.Add(TF);
                                            TF.OnPluginInserted(this);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Whether the build succeeded, found nothing or threw, both arrays end up
                // non-null, so LoadedAddons and LoadedPluginEntries can be enumerated and the
                // build is not retried.
                if (_LoadedAddons == null)
                {
                    _LoadedAddons = new object[0];
                }
                if (_LoadedPluginEntries == null)
                {
                    _LoadedPluginEntries = new PlugIns.PluginEntry[0];
                }
            }
        }

        /// <summary>
        /// Runs its work once thanks to _Fermeture. It saves position and layout (logging failures
        /// instead of throwing), drops the global load/save subscriptions, and raises
        /// ApresParentReactive. It then re-enables and activates the owner even if that event
        /// throws, undoing the disabling done by ShowOwned. Finally it releases add-ons, menu,
        /// tooltips, owner and controls.
        /// </summary>
        private void VForm_Closed(object sender, EventArgs e)
        {
            if (!_Fermeture)
            {
                _Fermeture = true;
                try
                {
                    if (!Parametre.Params.DesignMode)
                    {
                        try
                        {
                            SauvePosForm();
                        }
                        catch (Exception es)
                        {
                            logger.RensarenLogs.logs.AddError(es);
                        }
                        Parametre.CurrentUser.EventLoad -= Params_EventLoad;
                        Parametre.CurrentUser.EventSauv -= Params_EventSauv;

                        // The owner is copied before Owner is cleared further down, so it can
                        // still be re-enabled.
                        Form MyParent = Owner;
                        if (MyParent != null)
                        {
                            try
                            {
                                if (ApresParentReactive != null)
                                {
                                    ApresParentReactive(this, System.EventArgs.Empty);
                                }
                            }
                            finally
                            {
                                MyParent.Enabled = true;
                                MyParent.Activate();
                            }
                        }
                        _LoadedAddons = null;
                        _LoadedPluginEntries = null;
                        ApresParentReactive = null;
                        Owner = null;
                        _DeactiveForm = null;
                        Menu = null;
                        vToolTip.RemoveAll();
                        _FocusControl = null;
                        ListSauveControl.Clear();
                    }
                }
                catch (Exception er)
                {
                    logger.RensarenLogs.logs.AddError(er);
                }
            }
        }

        /// <summary>
        /// Saves only with a comfort store, outside design mode, and when Visible is true, which
        /// excludes a window still at opacity 0. A DialogResult of Abort skips saving position,
        /// layout and ParamUser.
        /// </summary>
        public void SauvePosForm()
        {
            if (Parametre.CurrentUser.ConfortParams != null && !Parametre.Params.DesignMode && Visible)
            {
                try
                {
                    if (NomDeSauveGarde.Length == 0)
                    {
                        NomDeSauveGarde = GetType().ToString() + Name;
                    }


                    if (AvantSauvegardXml != null)
                    {
                        AvantSauvegardXml(this, new EventArgs());
                    }
                    if (sauvePos && DialogResult != DialogResult.Abort)
                    {
                        // For a maximized or minimized window RestoreBounds is stored instead, so
                        // it reopens at its normal rectangle while WindowState is stored
                        // separately. Example: maximized from 800x600 at (100,100), it saves
                        // 100,100,800,600 and state Maximized.
                        if (WindowState == FormWindowState.Normal)
                        {
                            _SauvPos.Left = Left;
                            _SauvPos.Top = Top;
                            _SauvPos.Width = Width;
                            _SauvPos.Height = Height;
                        }
                        else//minimize/maximized
                        {
                            _SauvPos.Left = RestoreBounds.Left;
                            _SauvPos.Top = RestoreBounds.Top;
                            _SauvPos.Width = RestoreBounds.Width;
                            _SauvPos.Height = RestoreBounds.Height;
                        }
                        _SauvPos.WindowState = (int)WindowState;
                        // The registered controls' layout is stored under the same key just before
                        // the window record.
                        RechercheAllSaveableObj(NomDeSauveGarde, false);
                        Parametre.CurrentUser.ConfortParams.SetParamStruct(NomDeSauveGarde, "PosWindow", _SauvPos);
                        if (DefautParamUser != null)
                        {
                            Parametre.CurrentUser.ConfortParams.SetParamStruct(NomDeSauveGarde, "ParamUser", ParamUser);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Wrapped and rethrown; VForm_Closed catches and logs it, while
                    // Params_EventSauv lets it escape.
                    throw new logger.UEG_Exception(e, 16777233);
                }
            }
        }


        VContextMenu vContextMenuAvForm;
        VMenuItem vMenuItem1;

        /// <summary>
        /// Builds the context menu with one item, whose click restores ParamUser to
        /// DefautParamUser.
        /// </summary>
        private void InitializeComponent()
        {
            this.vContextMenuAvForm = new MelnoBex.VContextMenu();
            this.vMenuItem1 = new MelnoBex.VMenuItem();
            this.SuspendLayout();
            // 
            // vContextMenuAvForm
            // 
            this.vContextMenuAvForm.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuAvForm.IconMenu = null;
            this.vContextMenuAvForm.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItem1});
            // 
            // vMenuItem1
            // 
            this.vMenuItem1.Image = null;
            this.vMenuItem1.ImageFromIconPack = null;
            this.vMenuItem1.Index = 0;
            this.vMenuItem1.OwnerDraw = true;
            this.vMenuItem1.Text = "Restaurer les options par défaut";
            this.vMenuItem1.Click += new System.EventHandler(this.vMenuItem1_Click);
            // 
            // VForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.ContextMenu = this.vContextMenuAvForm;
            this.Name = "VForm";
            this.ResumeLayout(false);

        }
        #endregion








        #region Showdialog&others


        /// <summary>
        /// Hides Form.ShowDialog(IWin32Window) behind an error-level Obsolete attribute, so code
        /// that calls it through a VForm does not compile; if it is reached anyway it throws.
        /// </summary>
        [Obsolete("Utilisez VForm plutôt que Form pour vos fenêtres !", true)]
        new public DialogResult ShowDialog(IWin32Window myWin)
        {
            throw new Exception("Utilisez VForm plutôt que Form !");
        }

        /// <summary>
        /// Runs the same one-time position load and event subscription as the other show methods,
        /// then builds the add-ons before the modal loop starts.
        /// </summary>
        public DialogResult ShowDialog(VForm myParent)
        {

            if (!Parametre.Params.DesignMode)
            {

                if (_UniqueLoad)
                {
                    _OriginalPos = Bounds;
                    LoadPosForm();
                    _UniqueLoad = false;
                }
                // The handlers are removed before being added on every show and removed in
                // VForm_Closed, so showing the same instance several times keeps one subscription.
                Parametre.CurrentUser.EventLoad -= Params_EventLoad;
                Parametre.CurrentUser.EventSauv -= Params_EventSauv;
                Parametre.CurrentUser.EventLoad += Params_EventLoad;
                Parametre.CurrentUser.EventSauv += Params_EventSauv;
            }
            ConstructPluginsAddons();

            return base.ShowDialog();
        }



        /// <summary>
        /// Closes without the unsaved-changes prompt or the ControlFermeture veto, since ForceClose
        /// makes VForm_Closing return early.
        /// </summary>
        public void Kill()
        {
            ForceClose = true;
            Close();
        }

        /// <summary>
        /// Close decision in order: reset the owner's cursor; stop early when ForceClose is set;
        /// ask the window tree through AskForCanClose; on refusal, let the user confirm losing
        /// changes. ControlFermeture then has the last word. Example: a modified child and the
        /// answer No give Continuer false and Cancel true, so the close is cancelled unless a
        /// handler clears Cancel.
        /// </summary>
        void VForm_Closing(object sender, CancelEventArgs e)
        {
            if (!Parametre.Params.DesignMode)
            {
                if (Owner != null)
                {
                    Owner.Cursor = Cursors.Default;
                }
                if (ForceClose)
                {
                    return;
                }

                bool Continuer = true;

                Continuer = this.AskForCanClose();

                if (!Continuer && MessageBox.Show(this, LoadResources.LoadPack.Translate("Vous avez modifié des données ! Si vous annulez maintenant, vous allez perdre ces modifications. Souhaitez-vous continuer ?"), LoadResources.LoadPack.Translate("Attention !"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Continuer = true;
                }

                // Cancel starts as the opposite of the decision so far, which lets a
                // ControlFermeture handler override it in either direction.
                FormClosingEventArgs e2 = new FormClosingEventArgs(CloseReason.None, !Continuer);

                if (ControlFermeture != null)
                {
                    ControlFermeture(this, e2);
                }

                Continuer = !e2.Cancel;

                if (Continuer)
                {
                    // On success, owned VForm windows are closed first and ForceClose is set on
                    // this window, so any further Closing pass on it skips the prompt.
                    CloseWindowAndChilds();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }


        /// <summary>
        /// Typed characters go to CodeTouches before the focused control sees them; returning true
        /// consumes the character.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (!Parametre.Params.DesignMode)
            {
                if (_ActiverClavier)
                {
                    if (CodeTouches != null)
                    {
                        if (m.Msg == 0x0102)//WM_CHAR 
                        {
                            // The message's WParam is reduced to a char, i.e. its low 16 bits.
                            char pressedChar = Convert.ToChar(((Char)(int)m.WParam).ToString());

                            if (CodeTouches.PressKeys(pressedChar))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return base.ProcessKeyPreview(ref m);
        }



        [Category("Comportement")]
        [Browsable(true)]
        [Description("Indique si la fenêtre doit être masquée lors de la déconnexion de l'utilisateur")]
        public bool MustBeHidden
        {
            get
            {
                return _MustBeHiddenWhenDisconnect;
            }
            set
            {
                _MustBeHiddenWhenDisconnect = value;
            }
        }







        /// <summary>
        /// F12 alone raises the screenshot event with the application's main window as sender.
        /// Alt+F12 raises it with this window, and Shift+F12 raises the support event with this
        /// window. Shift is tested first, so Shift+Alt+F12 counts as support. Every F12 combination
        /// is consumed even when no event is raised.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!Parametre.Params.DesignMode)
            {
                // Masks off the modifier bits, so for example Ctrl+F12 still yields F12 and
                // reaches the plain-F12 branch.
                Keys keyCode = (Keys)((int)msg.WParam & Convert.ToInt32(Keys.KeyCode));
                if (keyCode == Keys.F12 && ((Control.ModifierKeys & Keys.Shift) != 0))
                {
                    if (bCanBeScreenshoot && SupportGeneralEvent != null)
                    {
                        SupportGeneralEvent(this, null);
                    }
                    return true;
                }
                else if (keyCode == Keys.F12 && ((Control.ModifierKeys & Keys.Alt) != 0))
                {
                    if (bCanBeScreenshoot && ScreenshotGeneralEvent != null)
                    {
                        ScreenshotGeneralEvent(this, null);
                    }
                    return true;
                }
                else if (keyCode == Keys.F12)
                {
                    if (bCanBeScreenshoot && ScreenshotGeneralEvent != null)
                    {
                        ScreenshotGeneralEvent(WindowsManager.Manager.MainWindow, null);
                    }
                    return true;
                }
                else
                {
                    if (!Parametre.Params.DesignMode)
                    {
                        if (CodeTouches != null)
                        {
                            // keyData is cast to char, which keeps only its low 16 bits and so
                            // drops the Shift, Ctrl and Alt flags before CodeTouches sees the key.
                            if (_ActiverClavier && CodeTouches.PressKeys((char)keyData))
                            {
                                return true;
                            }
                        }
                        // Escape closes the window only when no CancelButton is assigned; with
                        // one, Escape is left to the standard handling.
                        if ((CancelButton == null) && (keyCode == Keys.Escape))
                        {
                            Close();
                            return true;
                        }
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        
        /// <summary>
        /// Makes the window behave modally without blocking: the owner is disabled here and
        /// re-enabled in VForm_Closed. Owner must already be set for this overload to disable
        /// anything.
        /// </summary>
        public virtual void ShowOwned()
        {
            if (Owner != null)
            {
                Owner.Enabled = false;
            }
            Show();
        }
        /// <summary>
        /// Sets the owner first so that VForm_Closed re-enables the same window later.
        /// </summary>
        public virtual void ShowOwned(Form Owner)
        {
            this.Owner = Owner;
            if (this.Owner != null)
            {
                this.Owner.Enabled = false;
            }
            Show();
        }

        /// <summary>
        /// Hides Form.Show with new; calling Show through a plain Form reference bypasses the
        /// position load and event subscription.
        /// </summary>
        new public virtual void Show()
        {
            if (!Parametre.Params.DesignMode)
            {
                if (_UniqueLoad)
                {
                    _OriginalPos = Bounds;
                    LoadPosForm();
                    _UniqueLoad = false;
                }
                // Removing before adding keeps exactly one subscription when the same instance is
                // shown several times.
                Parametre.CurrentUser.EventLoad -= Params_EventLoad;
                Parametre.CurrentUser.EventSauv -= Params_EventSauv;
                Parametre.CurrentUser.EventLoad += Params_EventLoad;
                Parametre.CurrentUser.EventSauv += Params_EventSauv;
            }
            base.Show();
        }
        /// <summary>
        /// Same preparation as Show(), with the window also owned by the given IWin32Window.
        /// </summary>
        new public virtual void Show(IWin32Window Owner)
        {
            if (!Parametre.Params.DesignMode)
            {
                if (_UniqueLoad)
                {
                    _OriginalPos = Bounds;
                    LoadPosForm();
                    _UniqueLoad = false;
                }
                Parametre.CurrentUser.EventLoad -= Params_EventLoad;
                Parametre.CurrentUser.EventSauv -= Params_EventSauv;
                Parametre.CurrentUser.EventLoad += Params_EventLoad;
                Parametre.CurrentUser.EventSauv += Params_EventSauv;
            }
            base.Show(Owner);
        }
        /// <summary>
        /// Same preparation as Show(), then blocks in the modal loop until the dialog closes.
        /// </summary>
        new public virtual DialogResult ShowDialog()
        {
            if (!Parametre.Params.DesignMode)
            {
                if (_UniqueLoad)
                {
                    _OriginalPos = Bounds;
                    LoadPosForm();
                    _UniqueLoad = false;
                }
                Parametre.CurrentUser.EventLoad -= Params_EventLoad;
                Parametre.CurrentUser.EventSauv -= Params_EventSauv;
                Parametre.CurrentUser.EventLoad += Params_EventLoad;
                Parametre.CurrentUser.EventSauv += Params_EventSauv;
            }
            return base.ShowDialog();
        }

        /// <summary>
        /// Handles the user's global reload: bounds go back to those captured at construction or
        /// first show, so LoadPosForm's fallbacks use the designed size, then the window record and
        /// ParamUser are reloaded. The control layout is not read again here.
        /// </summary>
        void Params_EventLoad(object sender, EventArgs e)
        {
            if (!Parametre.Params.DesignMode && !this.IsDisposed)
            {
                Bounds = _OriginalPos;
                LoadPosForm();
            }
        }

        /// <summary>
        /// Handles the user's global save; errors from SauvePosForm are not caught here.
        /// </summary>
        void Params_EventSauv(object sender, EventArgs e)
        {
            if (!Parametre.Params.DesignMode && !this.IsDisposed)
            {
                SauvePosForm();
            }
        }

        /// <summary>
        /// Puts back the same DefautParamUser reference and lets ApresLectureXml subscribers apply
        /// it; the reset is stored at the next save.
        /// </summary>
        void vMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Parametre.Params.DesignMode)
            {
                ParamUser = DefautParamUser;
                if (ApresLectureXml != null)
                {
                    ApresLectureXml(this, new EventArgs());
                }
            }
        }


        #endregion



        /// <summary>
        /// Returns the deepest focused control found by walking the top-level controls in order, or
        /// null when focus lies outside this window.
        /// </summary>
        public Control GetChildFocus()
        {
            foreach (Control MyControl in Controls)
            {
                Control MyTemp = GetChildFocus(MyControl);
                if (MyTemp != null)
                {
                    return MyTemp;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the given control, then its direct children, and descends only into children
        /// whose ContainsFocus is true, so unfocused branches are never searched.
        /// </summary>
        public Control GetChildFocus(Control Control)
        {
            if (Control.Focused)
            {
                return Control;
            }
            else
            {
                foreach (Control MyControl in Control.Controls)
                {
                    if (MyControl.Focused)
                    {
                        return MyControl;
                    }
                    else if (MyControl.ContainsFocus)
                    {
                        Control Tmp = GetChildFocus(MyControl);
                        if (Tmp != null) return Tmp;
                    }
                }
            }
            return null;
        }




        System.DateTime t1;
        /// <summary>
        /// Registered controls are restored here, once they have their real sizes, because
        /// zero-size splitters are skipped. Then, when AutoVisible is set, the window is painted
        /// and revealed at _Opacity. A window shown minimized is switched to Normal and back to
        /// Minimized after the reveal.
        /// </summary>
        private void VForm_Shown(object sender, System.EventArgs e)
        {
            _IsShown = true;
            RechercheAllSaveableObj(NomDeSauveGarde, true);
            if (_AutoVisible)
            {
                Update();
                base.Opacity = _Opacity;
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    WindowState = FormWindowState.Minimized;
                }
            }

            if (Owner != null)
            {
                Owner.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Retries the pending FocusControl on each activation until a Focus() call succeeds.
        /// </summary>
        private void VForm_Activated(object sender, System.EventArgs e)
        {
            if (_FocusControl != null && Enabled && Visible)
            {
                if (_FocusControl.Focus())
                {
                    _FocusControl = null;
                }
            }
        }

        /// <summary>
        /// Retries the pending FocusControl when the window becomes enabled, for example after an
        /// owned window closes and re-enables it.
        /// </summary>
        private void VForm_EnabledChanged(object sender, System.EventArgs e)
        {
            if (_FocusControl != null && Enabled && Visible)
            {
                if (_FocusControl.Focus())
                {
                    _FocusControl = null;
                }
            }
        }
        /// <summary>
        /// Retries the pending FocusControl when visibility changes, also when called through
        /// ForceVisible.
        /// </summary>
        private void VForm_VisibleChanged(object sender, System.EventArgs e)
        {
            if (_FocusControl != null && Enabled && Visible)
            {
                if (_FocusControl.Focus())
                {
                    _FocusControl = null;
                }
            }
        }

        /// <summary>
        /// The cast throws if Menu holds a menu that is not a VMainMenu.
        /// </summary>
        public virtual MelnoBex.VMainMenu MainMenu
        {
            get { return (MelnoBex.VMainMenu)Menu; }
        }

        /// <summary>
        /// Bounds recorded at construction and again just before the first LoadPosForm;
        /// Params_EventLoad restores them.
        /// </summary>
        Rectangle _OriginalPos;

        /// <summary>
        /// Reacts only to this window's own Bounds changes, and never on the main window. A
        /// maximized window borrows the main window's menu; any other state removes it. Minimizing
        /// also hides the owner chain, and any other state shows it again; floating windows are
        /// excluded from that.
        /// </summary>
        private void VForm_Layout(object sender, LayoutEventArgs e)
        {
            if (e.AffectedProperty == "Bounds" && e.AffectedControl == this && WindowsManager.Manager.MainWindow != this)
            {
                if (WindowState == FormWindowState.Maximized && Menu == null)
                {
                    Menu = (MainMenu)((VForm)WindowsManager.Manager.MainWindow).MainMenu;
                }
                else if (WindowState != FormWindowState.Maximized)
                {
                    Menu = null;
                }
                if (!(this is FormFlottante.VFormFlottante))
                {
                    if (WindowState == FormWindowState.Minimized)
                    {
                        _ControlVisible(Owner, false);
                    }
                    else
                    {
                        _ControlVisible(Owner, true);
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the owner chain and stops at a null owner or at the main window, so the main
        /// window itself is never hidden.
        /// </summary>
        private void _ControlVisible(Form Parent, bool Visible)
        {
            if (Parent != null && Parent != WindowsManager.Manager.MainWindow)
            {
                Parent.Visible = Visible;
                _ControlVisible(Parent.Owner, Visible);
            }
        }

        private class Comp1 : IComparer<Control>
        {
            #region IComparer<Control> Members

            /// <summary>
            /// Orders controls by ascending ISauveAuto.Indice; a control that does not implement it
            /// counts as index 0.
            /// </summary>
            public int Compare(Control x, Control y)
            {
                ISauveAuto xs = x as ISauveAuto;
                ISauveAuto ys = y as ISauveAuto;

                int xi = 0;
                int yi = 0;
                if (xs != null)
                {
                    xi = xs.Indice;
                }
                if (ys != null)
                {
                    yi = ys.Indice;
                }
                return xi.CompareTo(yi);
            }

            #endregion
        }

        private class Comp2 : IComparer<Control>
        {
            #region IComparer<Control> Members

            /// <summary>
            /// Same keys as Comp1 in descending order; CompareTo on int gives -1, 0 or 1, so
            /// negating it cannot overflow.
            /// </summary>
            public int Compare(Control x, Control y)
            {
                ISauveAuto xs = x as ISauveAuto;
                ISauveAuto ys = y as ISauveAuto;

                int xi = 0;
                int yi = 0;
                if (xs != null)
                {
                    xi = xs.Indice;
                }
                if (ys != null)
                {
                    yi = ys.Indice;
                }
                return -xi.CompareTo(yi);
            }

            #endregion
        }


        /// <summary>
        /// Records what Form.ActiveForm returns at the moment this window loses activation.
        /// </summary>
        private void VForm_Deactivate(object sender, EventArgs e)
        {
            _DeactiveForm = Form.ActiveForm;
        }
        /// <summary>
        /// Public entry to the inherited ProcessTabKey(true), which moves focus forward to the next
        /// control in tab order.
        /// </summary>
        public void ProcessTabKey()
        {
            ProcessTabKey(true);
        }
    }
}
