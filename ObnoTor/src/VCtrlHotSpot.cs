/*
 * Shows an error bubble beside a form control: a title band with a warning icon, a description box
 * and a three-point pointer line aimed at the control. Init takes the owning form, chooses the
 * bubble's side from the parity of the control's TabIndex, builds brushes and fonts, hooks events
 * on the control, each of its ancestors and the form, then places and shows the bubble. RePosition
 * first tests the preferred side and then the other one against the screen, and only then moves
 * the window; if the control is hidden, the search climbs to the nearest visible ancestor and a
 * generic text is shown. The bubble closes on a timer, when the form closes, when the control or
 * an ancestor is disposed, or in PopAndGo mode on the control's first click or data change; Close
 * runs once and unbinds everything.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using logger;
using System.Media;
using ObnoTor.VirtualForms;
using ObnoTor.HotSpot;
using MelnoBex;
using Parametre;
using LoadResources;


namespace ObnoTor
{
    public class VCtrlHotSpot : VVirtualForm
    {
        /// <summary>
        /// Static, so they are loaded once and shared by every bubble.
        /// </summary>
        static private Image ErrorIcon = LoadPack.Images("IconWarning");

        /// <summary>
        /// Text shown instead of the error's own title and description when the bubble points at an
        /// ancestor because the erroneous control is not visible.
        /// </summary>
        static private string _DeportedTitle = LoadPack.Translate("Il y a des erreurs !");
        static private string _DeportedDesc = LoadPack.Translate("Il y a des erreurs sur des champs non affichés de cette section...");

        const uint OpenCloseAnimTimeMs = 200;
        const VVirtualForm.AnimateMode OpenCloseAnimMode = VVirtualForm.AnimateMode.Blend;

        /// <summary>
        /// Only PopAndGo adds the binding that closes the bubble on the control's click or
        /// DataChanged.
        /// </summary>
        readonly VCtrlHotSpotMode _Mode = VCtrlHotSpotMode.PopAndGo;

        /// <summary>
        /// decayY stays 0 in this code; ComputeSizes recomputes decayX as the width of the pointer
        /// band next to the bubble body.
        /// </summary>
        int decayY = 0;
        int decayX = 100;

        /// <summary>
        /// Gates painting on its own, apart from the base window's state; it is cleared while the
        /// form is inactive and during scroll or collapse repositioning.
        /// </summary>
        private bool _Visible = true;

        Form FormParent = null;
        Control FormControl = null;
        /// <summary>
        /// The control the bubble points at: FormControl itself, or the nearest visible ancestor
        /// found by _Reposition.
        /// </summary>
        Control _DeportedControl = null;

        string _Title = "";
        string _Description = "";

        private Timer _CloseTimer = null;

        /// <summary>
        /// The preferred side, set once in Init; RePosition may use the other side for one
        /// placement without changing this field.
        /// </summary>
        bool _doLeftMode = true;

        /// <summary>
        /// Height of the title band, set by MeasureHeigth; every layout rectangle is measured from
        /// it.
        /// </summary>
        int _TitreHeight = 0;

        /// <summary>********************************************** 
        /// Graphic_elements
        /// ************************************************</summary>
        private StringFormat _Gr_StringFormat = null;
        private Font _Gr_TitleFont = null;
        private Font _Gr_TextFont = null;

        private Pen _Gr_BorderPen = null;

        private Brush _Gr_BackTitleBrush = null;
        private Brush _Gr_BackTextBrush = null;
        private Brush _Gr_ForeTextBrush = null;
        private Brush _Gr_ForeTitleBrush = null;

        /// <summary>
        /// These rectangles and the pointer points are in window coordinates and are filled by
        /// ComputeSizes; painting is skipped while _rPts is still null.
        /// </summary>
        Rectangle _rTitle;
        Rectangle _rWindow;

        Rectangle _rWindowText;
        Rectangle _rTitleIcon;
        Rectangle _rTitleText;

        Rectangle _rPointer;
        Point[] _rPts;

        private void InitGraphElement()
        {
            // In design mode nothing is created and every drawing object stays null. The fonts are
            // bold and regular copies of the form's font and stay null without a live form or
            // font; the title colours come from the current user's theme.
            if (!Params.DesignMode)
            {
                _TitreHeight = 0;

                // Create string format.
                _Gr_StringFormat = new StringFormat();
                _Gr_StringFormat.Alignment = StringAlignment.Near;
                _Gr_StringFormat.LineAlignment = StringAlignment.Center;
                _Gr_StringFormat.Trimming = StringTrimming.EllipsisCharacter;

                if (FormParent != null && FormParent.IsDisposed == false && FormParent.Font != null)
                {
                    _Gr_TitleFont = new Font(FormParent.Font, FontStyle.Bold);
                    _Gr_TextFont = new Font(FormParent.Font, FontStyle.Regular);
                }
                _Gr_BackTitleBrush = new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurUserAlertTBack);
                _Gr_BackTextBrush = System.Drawing.SystemBrushes.Control;

                _Gr_BorderPen = new Pen(new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurUserAlertTBack));

                _Gr_ForeTextBrush = System.Drawing.SystemBrushes.ControlText;
                _Gr_ForeTitleBrush = new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurUserAlertTitle);
            }
        }

        /// <summary>********************************************** 
        /// end of Graphic_elements
        /// ************************************************</summary>

        /// <summary>********************************************** 
        /// VCtrlHotSpot
        /// ************************************************</summary>
        public VCtrlHotSpot(Control ControlOnError, UEG_Error Error)
        {
            Init(ControlOnError, Error.Titre, Error.Cause);
        }

        public VCtrlHotSpot(Control ControlOnError, int NoError)
        {
            // The error number is turned into a title and a cause by UEG_Error.
            UEG_Error Error = new UEG_Error(NoError);
            Init(ControlOnError, Error.Titre, Error.Cause);
        }

        public VCtrlHotSpot(Control ControlOnError, String Titre, String Description, VCtrlHotSpotMode ModeSpot)
        {
            // The only constructor that picks the mode; the others keep PopAndGo.
            _Mode = ModeSpot;
            Init(ControlOnError, Titre, Description);
        }

        // 034 Clients (ParamTypeCarteModif): a hot spot with its message only.
        public VCtrlHotSpot(Control ControlOnError, String Description)
        {
            Init(ControlOnError, "", Description);
        }


        private void Init(Control ControlOnError, String Titre, String Description)
        {
            // If the control is disposed, Init returns before any field is set, so nothing is
            // bound, placed or shown.
            if (ControlOnError.IsDisposed)
                return;

            FormParent = ControlOnError.FindForm();

            FormControl = ControlOnError;

            _Title = Titre;
            _Description = Description;




            // Even TabIndex puts the bubble on the left of the control and odd on the right;
            // TabIndex 3, for example, gives the right side.
            if (FormControl.TabIndex % 2 == 0)
                _doLeftMode = true;
            else
                _doLeftMode = false;

            if (!Params.DesignMode)
            {
                Alpha = (byte)CurrentUser.Params.Theme.ParamsTransparencyUserAlert;
            }

            // The order matters: RePosition measures text with the fonts and string format made
            // here, and Show comes last, once the location is known.
            InitGraphElement();
            BindWithControl();
            RePosition(FormControl);
            Show();
        }


        /// <summary>********************************************** 
        /// Calcule la taille globale de la fenetre
        //   Calcule les tailles des éléments graphique
        //   Retourne la taille optimum
        /// ************************************************</summary>
        private Size ComputeSizes(Control FControl, bool leftMode)
        {
            int ptrHalfSize = 2; // Le jeu c'est 5 pixel. 2/2/1 sont les garanties de l'arrondi nécessaire pour 5 pixel point.
            Size size;

            // The body width is a fifth of the width of the screen showing the control, e.g. 384
            // on a 1920-wide screen; the height comes from measuring the text at that width.
            Rectangle screen = Screen.FromControl(FControl).Bounds;
            int t_width = screen.Width / 5;

            // modification simple pour not taking care of the Size of the control of which the helpTip is relating the description

            int t_height = MeasureHeigth(t_width);

            // The pointer band is 20% of the control's width on the left side and 60% on the
            // right, so a 200-wide control gives 40 or 120, added to the window width.
            if (leftMode)
                decayX = (int)(FControl.Width * 0.2f);
            else
                decayX = (int)(FControl.Width * 0.6f);

            size = new Size(t_width + decayX, t_height + decayY);
            this.Size = size;

            if (leftMode)
            {
                // Left mode keeps the body at x 0 and puts the pointer band on the right, toward
                // the control; these rectangles are read from Bound after the new Size is set.
                _rTitle = new Rectangle(0, 0, Bound.Width - decayX - 1, _TitreHeight);
                _rWindow = new Rectangle(0, _TitreHeight, Bound.Width - decayX - 1, Bound.Height - decayY - _TitreHeight - 1);
                _rWindowText = new Rectangle(4, _TitreHeight, Bound.Width - decayX - 5, Bound.Height - decayY - _TitreHeight - 1);
                _rTitleIcon = new Rectangle(4, (_TitreHeight - 16) / 2, 16, 16);
                _rTitleText = new Rectangle(4 + 20, 0, Bound.Width - decayX - 17, _TitreHeight);

                // Tip height is half the window plus half the control: a 100-high window and a
                // 20-high control give 60; a 300-high control would give 200, beyond the window,
                // so it falls back to 50 + 8 = 58.
                int t_loc_y = size.Height / 2 + FControl.Height / 2;
                if (t_loc_y > size.Height) t_loc_y = size.Height / 2 + 8;
                // Points run from the body edge at mid-title, a tenth of decayX into the band,
                // then to the tip at the window's outer edge; _rPointer is a 4 by 4 square around
                // the tip.
                _rPts = new Point[3]
					{	
						new Point(size.Width - decayX, _TitreHeight / 2),
						new Point(size.Width - decayX + (int)(decayX * 0.1f), _TitreHeight / 2), 
						new Point((int)(size.Width - ptrHalfSize ), t_loc_y)
			
					};
                Point p = _rPts[2];
                _rPointer = new Rectangle(size.Width - (ptrHalfSize * 2), p.Y - ptrHalfSize, ptrHalfSize * 2, ptrHalfSize * 2);
            }
            else
            {
                // Right mode mirrors this: the body is shifted right by decayX and the pointer
                // band lies on the left.
                _rTitle = new Rectangle(decayX, 0, Bound.Width - decayX - 1, _TitreHeight);
                _rWindow = new Rectangle(decayX, _TitreHeight, Bound.Width - decayX - 1, Bound.Height - decayY - _TitreHeight - 1);
                _rWindowText = new Rectangle(decayX + 4, _TitreHeight, Bound.Width - decayX - 5, Bound.Height - decayY - _TitreHeight - 1);
                _rTitleIcon = new Rectangle(decayX + +4, (_TitreHeight - 16) / 2, 16, 16);
                _rTitleText = new Rectangle(decayX + 4 + 20, 0, Bound.Width - decayX - 17, _TitreHeight);

                int t_loc_y = size.Height / 2 + FControl.Height / 2;
                if (t_loc_y > size.Height) t_loc_y = size.Height / 2 + 8;
                _rPts = new Point[3]
					{	
						new Point(decayX, _TitreHeight / 2),
						new Point(decayX - (int)(decayX * 0.1f), _TitreHeight / 2),
						new Point(ptrHalfSize, t_loc_y)
					};
                Point p = _rPts[2];
                _rPointer = new Rectangle(0, p.Y - ptrHalfSize, ptrHalfSize * 2, ptrHalfSize * 2);
            }



            return size;
        }

        protected override void PerformPaint(PaintEventArgs e)
        {
            // Nothing is drawn before a handle exists or a target is picked, while the target or
            // the form is hidden, while _Visible is cleared, or before any layout has been
            // computed.
            if (Handle == IntPtr.Zero
                || _DeportedControl == null || !_DeportedControl.Visible || !FormParent.Visible || !_Visible
                || _rPts == null)
                return;


            Graphics g = e.Graphics;
            Rectangle Bounds = this.Bound;
            Bounds.Width--;
            Bounds.Height--;


            // Fills come first, then borders, pointer, icon and text, so lines and text stay above
            // the backgrounds.
            g.FillRectangle(_Gr_BackTitleBrush, _rTitle);
            g.FillRectangle(_Gr_BackTextBrush, _rWindow);

            g.DrawRectangle(_Gr_BorderPen, _rTitle);
            g.DrawRectangle(_Gr_BorderPen, _rWindow);

            g.DrawLines(_Gr_BorderPen, _rPts);
            g.FillRectangle(_Gr_BackTitleBrush, _rPointer);

            g.DrawImage(ErrorIcon, _rTitleIcon);

            // The text chosen here matches what MeasureHeigth measured for the same target, so it
            // fits the computed rectangles.
            if (_DeportedControl == FormControl)
            {
                g.DrawString(_Title, _Gr_TitleFont, _Gr_ForeTitleBrush, _rTitleText, _Gr_StringFormat);
                g.DrawString(_Description, _Gr_TextFont, _Gr_ForeTextBrush, _rWindowText, _Gr_StringFormat);
            }
            else
            {
                g.DrawString(_DeportedTitle, _Gr_TitleFont, _Gr_ForeTitleBrush, _rTitleText, _Gr_StringFormat);
                g.DrawString(_DeportedDesc, _Gr_TextFont, _Gr_ForeTextBrush, _rWindowText, _Gr_StringFormat);
            }


        }

        /// <summary>
        /// Text is measured on a throwaway 10 by 10 bitmap, wrapped at width - 8, and _TitreHeight
        /// is set as a side effect: a 15-pixel title and a 45-pixel description give _TitreHeight
        /// 23 and a result of 45 + 23 + 8 = 76.
        /// </summary>
        private int MeasureHeigth(int width)
        {
            String title;
            String description;

            // Create image.
            using (Bitmap bitmap = new Bitmap(10, 10))
            {
                // Create graphics object for measuring text.
                using (Graphics gfx = Graphics.FromImage(bitmap))
                {

                    if (_DeportedControl == FormControl)
                    {
                        title = _Title;
                        description = _Description;
                    }
                    else
                    {
                        title = _DeportedTitle;
                        description = _DeportedDesc;
                    }


                    // _rWindowText starts below the title and ends at the bottom of the helpTip
                    _TitreHeight = (int)Math.Ceiling(gfx.MeasureString(title, _Gr_TitleFont, width - 8, _Gr_StringFormat).Height) + 8;
                    return (int)Math.Ceiling(gfx.MeasureString(description, _Gr_TextFont, width - 8, _Gr_StringFormat).Height) + _TitreHeight + 8;
                }
            }
        }
        /// <summary>********************************************** 
        /// binding functions
        /// ************************************************</summary>
        private void BindUnBindSpecialControl(Control Ctrl, bool bind)
        {


            // The same handlers are added or removed, and removing with a new delegate for the
            // same method and target detaches the one added. Resize, Move, tab changes, scrolling
            // and collapse or expand reposition the bubble, and disposal closes it.
            if (bind)
            {
                Ctrl.Resize += new EventHandler(FormControl_Move);
                Ctrl.Move += new EventHandler(FormControl_Move);
                Ctrl.Disposed += new EventHandler(FormControl_HelpStop);

                if (Ctrl is TabControl)
                    (Ctrl as TabControl).SelectedIndexChanged += new EventHandler(VCtrlHotSpot_SelectedIndexChanged);

                if (Ctrl is ScrollableControl)
                    (Ctrl as ScrollableControl).Scroll += new ScrollEventHandler(VCtrlHotSpot_Scroll);

                if (Ctrl is VRetractGroup2)
                {
                    (Ctrl as VRetractGroup2).Collapsed += new EventHandler(FormControl_Repos);
                    (Ctrl as VRetractGroup2).Expanded += new EventHandler(FormControl_Repos);
                }
            }
            else
            {
                Ctrl.Resize -= new EventHandler(FormControl_Move);
                Ctrl.Move -= new EventHandler(FormControl_Move);
                Ctrl.Disposed -= new EventHandler(FormControl_HelpStop);

                if (Ctrl is TabControl)
                    (Ctrl as TabControl).SelectedIndexChanged -= new EventHandler(VCtrlHotSpot_SelectedIndexChanged);

                if (Ctrl is ScrollableControl)
                    (Ctrl as ScrollableControl).Scroll -= new ScrollEventHandler(VCtrlHotSpot_Scroll);

                if (Ctrl is VRetractGroup2)
                {
                    (Ctrl as VRetractGroup2).Collapsed -= new EventHandler(FormControl_Repos);
                    (Ctrl as VRetractGroup2).Expanded -= new EventHandler(FormControl_Repos);
                }

            }

            // Recurses up every ancestor, so changes in any container in the chain reach the
            // bubble.
            if (Ctrl.Parent != null)
                BindUnBindSpecialControl(Ctrl.Parent, bind);
        }

        void VCtrlHotSpot_SelectedIndexChanged(object sender, EventArgs e)
        {
            RePosition(FormControl);
        }

        public void BindWithControl()
        {
            // Without an owning form, no event is bound. Form moves reposition the bubble,
            // activation shows it, deactivation hides it, and closing the form closes it.
            if (FormParent != null)
            {
                FormParent.Move += new EventHandler(FormControl_Move);
                FormParent.Activated += new EventHandler(FormControl_Show);
                FormParent.Deactivate += new EventHandler(FormControl_Hide);

                FormParent.Closed += new EventHandler(FormControl_HelpStop);

                BindUnBindSpecialControl(FormControl, true);

                switch (_Mode)
                {
                    // In PopAndGo, an IHotModifiableCtrl closes the bubble on its first data
                    // change; any other control closes it on a click.
                    case VCtrlHotSpotMode.PopAndGo:
                        if (FormControl is IHotModifiableCtrl)
                            (FormControl as IHotModifiableCtrl).DataChanged += new EventHandler(FormControl_HelpStop);

                        else
                            FormControl.Click += new EventHandler(FormControl_HelpStop);

                        break;

                    default: break;

                }

            }
        }

        public void UnBindFromControl()
        {
            // Detaches each handler that BindWithControl and the ancestor chain attached; Close
            // calls it once, behind the _Closed guard.
            FormParent.Activated -= new EventHandler(FormControl_Show);
            FormParent.Deactivate -= new EventHandler(FormControl_Hide);
            FormParent.Move -= new EventHandler(FormControl_Move);
            FormParent.Closed -= new EventHandler(FormControl_HelpStop);

            BindUnBindSpecialControl(FormControl, false);

            switch (_Mode)
            {
                case VCtrlHotSpotMode.PopAndGo:
                    if (FormControl is IHotModifiableCtrl)
                        (FormControl as IHotModifiableCtrl).DataChanged -= new EventHandler(FormControl_HelpStop);

                    else
                        FormControl.Click -= new EventHandler(FormControl_HelpStop);
                    break;

                default: break;

            }

        }

        /// <summary>********************************************** 
        /// fonctions pour la gestion de l'affichage
        /// ************************************************</summary>
        private void FormControl_Show(object sender, EventArgs e)
        {
            _Visible = true;
            RePosition(FormControl);
            // Uses base.Show rather than the override, so reactivating the form plays no sound,
            // moves no focus and starts no new close timer.
            base.Show();
        }

        private void FormControl_Hide(object sender, EventArgs e)
        {
            _Visible = false;
            base.Hide();
        }

        private void FormControl_HelpStop(object sender, EventArgs e)
        {
            // Shared by control disposal, form closing and the PopAndGo click or data change;
            // after the first call, Close does nothing.
            Close();
        }

        private void FormControl_Move(object sender, EventArgs e)
        {
            RePosition(FormControl);
        }

        private void FormControl_Repos(object sender, EventArgs e)
        {
            try
            {
                // Paints raised during the move are skipped; the finally block restores the flag
                // and repaints even if RePosition throws.
                _Visible = false;
                RePosition(FormControl);
            }
            finally
            {
                _Visible = true;
                Invalidate();
            }
        }

        private void VCtrlHotSpot_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                _Visible = false;
                RePosition(FormControl);
            }
            finally
            {
                _Visible = true;
                Invalidate();
            }
        }

        public void RePosition(Control FControl)
        {
            // Passes with Adjust false only test whether the bubble fits on screen. If the
            // preferred side fails the other is tried, and if both fail the window stays where it
            // is; only the Adjust true call moves it.
            bool leftMode = _doLeftMode;
            if (!_Reposition(FControl, leftMode, false))
            {
                leftMode = !leftMode;
                // if cancelled in both cas certamly no screen size for the helpTip to be seen
                if (!_Reposition(FControl, leftMode, false))
                    return;

                _Reposition(FControl, leftMode, true); // let's adjust
            }
            else
                _Reposition(FControl, leftMode, true);
        }

        private bool _Reposition(Control FControl, bool leftMode, bool Adjust)
        {
            // Set before sizing so that MeasureHeigth and PerformPaint choose between the error
            // text and the generic text for this target.
            _DeportedControl = FControl;

            // Vérifie que le control est visible afin n'afficher le popArror 
            // que si on a une vraie erreur
            if (FControl.Parent != null && !FControl.IsDisposed)
            {
                // Adjust
                Point base_Loc = FControl.Parent.PointToScreen(FControl.Location);

                Size t_size = ComputeSizes(FControl, leftMode);

                // Calcul le décalage du point (FormControl.Height / 2)
                // Le centre de gravité n'est pas confondu avec le coin de la fenetre haut-gauche.
                Point t_p;
                if (leftMode)
                {
                    // Left mode ends the window 10 pixels past the control's left edge: a control
                    // at screen x 500 and a 500-wide window give x 10. Right mode starts the
                    // window 10 pixels right of that edge.
                    t_p = new Point(base_Loc.X + 1, base_Loc.Y + FControl.Height / 2);
                    base_Loc.X = base_Loc.X + 10 - t_size.Width;
                }
                else
                {
                    t_p = new Point(base_Loc.X + 1, base_Loc.Y + FControl.Height / 2);
                    base_Loc.X = base_Loc.X + 10;
                }

                // Lifting the window by half its height, together with the tip at half window plus
                // half control height, puts the tip at the control's vertical middle.
                base_Loc.Y -= t_size.Height / 2;

                bool visible = FControl.Visible;

                // A control with an empty client area is not really visible.
                if (visible)
                {
                    // A visible control whose client area is less than one pixel high is treated
                    // as hidden.
                    Rectangle t_r = FControl.ClientRectangle;
                    if (t_r.Height < 1)
                        visible = false;
                }


                // L'appel à reposition avec Adjust = false déclenche la recherche du position libre
                // d'écran en essayant les deux cotés (leftmode /
                // En mode Adjust = true, on n'a plus rien à déterminer, on est content, çà c'est fait
                // On adjuste simpelement à l'écran avec le screen Set && ou recalcul de la taille si ces derniers non respecté
                if (!visible)
                    return _Reposition(FControl.Parent, leftMode, Adjust);
                else
                    if (Adjust)
                    {
                        // Only the final pass moves the window, and only if the spot changed; it
                        // repaints either way.
                        if (base_Loc != Location)
                            Location = base_Loc;
                        Invalidate();
                    }


                Rectangle _base_Loc = new Rectangle(base_Loc, t_size);
                // The result is false when the bubble would cross the bounds of the control's
                // screen; a control with no parent or a disposed one counts as fitting.
                if (!Screen.FromControl(FControl).Bounds.Contains(_base_Loc))
                    return false;
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>********************************************** 
        /// end of functions pour la gestion de l'affichage
        /// ************************************************</summary>
        public override void Show()
        {
            // Plays a sound, focuses the control and, for IHotModifiableCtrl, asks it to select
            // what needs fixing, then fades the bubble in over 200 ms.
            SystemSounds.Exclamation.Play();
            FormControl.Focus();


            if (FormControl is IHotModifiableCtrl)
                (FormControl as IHotModifiableCtrl).SelectToCorrect();

            _Visible = true;
            ShowAnimate(VVirtualForm.AnimateMode.Blend, OpenCloseAnimTimeMs);

            // The close timer starts only when ErrorBullDurationSec is above 2; for example, 5
            // gives an interval of 5000 ms.
            if (CurrentUser.Params.Comportement.ErrorBullDurationSec > 2) // time out max
            {
                _CloseTimer = new Timer();
                _CloseTimer.Tick += new EventHandler(myCloseTimer_Tick);
                _CloseTimer.Interval = CurrentUser.Params.Comportement.ErrorBullDurationSec * 1000;
                _CloseTimer.Start();
            }


        }

        private void myCloseTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped and dropped before closing so it cannot tick again.
            _CloseTimer.Stop();
            _CloseTimer = null;

            this.Close();
        }

        /// <summary>
        /// Makes Close run its body once; the public setter can set the flag too, after which Close
        /// does nothing.
        /// </summary>
        bool _Closed = false;
        public bool Closed
        {
            get { return _Closed; }
            set { _Closed = value; }
        }
        public override void Close()
        {
            if (!_Closed)
            {
                _Closed = true;
                // Fades out, stops painting, detaches every handler, then closes the base window.
                HideAnimate(VVirtualForm.AnimateMode.Blend, OpenCloseAnimTimeMs);
                _Visible = false;
                UnBindFromControl();
                base.Close();
            }
        }
    }
}
