/*
 * Base control that floats in a small popup form next to a BListView and shows, hides or moves it
 * as the list, its form and the main window change. The list constructor wires list events. When
 * the list raises FormTrouver, the control also follows its form's leave, activation, end of
 * resize, visibility, paint and close. Show builds a FormPopup on first use, hosting this control
 * and handing it to PopupPermanant; later calls only relocate and reveal it. Most handlers either
 * hide a live popup or move it to Calpos, which subclasses override. Closing the list's form
 * detaches every handler and clears the references.
 */
using System;
using System.Drawing;

namespace Listes
{
    public class WindowMiniPop

    : System.Windows.Forms.UserControl , TemplateObjet.IUpdateIU

    {
        
        /// <summary>
        /// Signature of PosWMpop.
        /// </summary>
        public delegate void TPosWMpop(
            object sender,
            EventArgs e);

        /// <summary>
        /// Form the popup was created for. It is set only in Show, so the form handlers guarded by
        /// it do nothing before the first Show.
        /// </summary>
        private System.Windows.Forms.Form _ParentForm;

        /// <summary>
        /// Created per list in the list constructor; Show passes the popup to it, and the close
        /// paths call ClosePopup.
        /// </summary>
        protected  utilitaires.PopupPermanant PopupPermanant;

        /// <summary>
        /// Null until the first Show. Every use also checks IsDisposed, so a disposed popup still
        /// held here is never touched.
        /// </summary>
        protected  FormPopup _FormPopup;

        /// <summary>
        /// Optional callback raised with EventArgs.Empty each time Show reveals or creates the
        /// popup, after it is visible.
        /// </summary>
        public TPosWMpop PosWMpop;

        protected  MelnoBex.VTooltip ToolTip;

        /// <summary>
        /// Resolved through the list on every read, not cached.
        /// </summary>
        [System.ComponentModel.Browsable(false)]

        public System.Windows.Forms.Form FormParent { get { return _List.FindForm(); } }

        /// <summary>
        /// User painting with double buffering draws the control in one pass. Turning off
        /// Selectable keeps focus off it. Outside design mode, and only if a main window exists,
        /// the main window's Resize is followed.
        /// </summary>
        public WindowMiniPop()
        {
            this.SetStyle(
                System.Windows.Forms.ControlStyles.UserPaint
                | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
                | System.Windows.Forms.ControlStyles.DoubleBuffer
                | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer,
                true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
            InitializeComponent();

            if (!Parametre.Params.DesignMode)
            {
                if (ObnoTor.WindowsManager.Manager.MainWindow != null)
                {
                    ObnoTor.WindowsManager.Manager.MainWindow.Resize += this.MainWindow_Resize;
                    
                }
            }
            this.VisibleChanged += WindowMiniPop_VisibleChanged;
        }
        
        protected BListView _List;

        /// <summary>
        /// Reports true only on a change to visible. It records Visible and returns it when it
        /// differs from the last recorded value, otherwise it returns false. Hidden to visible
        /// returns true once, and a second read returns false. Visible to hidden returns false but
        /// records the change. Because the getter has this side effect, reading it elsewhere would
        /// swallow the next transition.
        /// </summary>
        bool _TagVisible = false;
        protected bool TagVisible
        {
            get
            {
                if (_TagVisible != this.Visible)
                {
                    _TagVisible = this.Visible;
                    return this.Visible;
                }

                return false;

            }
            
        }
        /// <summary>
        /// UpdateIU therefore runs each time the control becomes visible, never when it is hidden.
        /// </summary>
        private void WindowMiniPop_VisibleChanged(object sender, EventArgs e)
        {
            if (TagVisible)  
            {
                UpdateIU();
            }
        }
        /// <summary>
        /// Hook for subclasses; the base version does nothing beyond the design-mode check.
        /// </summary>
        public virtual void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
            {
                return;
            }
        }

        /// <summary>
        /// Minimizing the main window hides a live popup. Otherwise, while the list holds focus, a
        /// hidden popup is shown again and a visible one is moved to Calpos.
        /// </summary>
        private void MainWindow_Resize(System.Object sender, System.EventArgs e)
        {
            if (!(ObnoTor.WindowsManager.Manager.MainWindow.WindowState == System.Windows.Forms.FormWindowState.Minimized))
            {
                if (_FormPopup != null)
                {
                    if (!_FormPopup.IsDisposed)
                    {
                        if (_List.ContainsFocus)
                        {
                            if (!_FormPopup.Visible)
                            {
                                Show();
                            }
                            else
                            {
                                _FormPopup.DesktopLocation = Calpos();
                                
                            }
                        }
                    }
                }
            }
            else
            {
                if (_FormPopup != null)
                {
                    if (!_FormPopup.IsDisposed)
                    {
                        this._FormPopup.Visible = false;
                    }
                }
            }
        }


        /// <summary>
        /// this() runs first, so styles and the main-window hook are set before the list events are
        /// wired. Form events are wired later, in _List_FormTrouver.
        /// </summary>
        public WindowMiniPop(BListView list)
            : this()
        {
            _List = list;
            PopupPermanant = new utilitaires.PopupPermanant(_List);

            _List.Leave += this._List_Leave;
            _List.Move += this._List_Move;
            _List.Resize += this._List_Resize;

            _List.FormTrouver += this._List_FormTrouver;
            _List.VisibleChanged += new System.EventHandler(this._List_VisibleChanged);
            _List.EnabledChanged += new System.EventHandler(this._List_EnabledChanged);
        }


        /// <summary>
        /// Disabling the list hides a live popup; re-enabling it does not reshow it here.
        /// </summary>
        private void _List_EnabledChanged(object sender, System.EventArgs e)
        {
            if (_List != null)
            {
                if (!_List.Enabled)
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            _FormPopup.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hiding the list hides a live popup; showing the list again does not reshow it here.
        /// </summary>
        private void _List_VisibleChanged(object sender, System.EventArgs e)
        {
            if (_List != null)
            {
                if (!_List.Visible)
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            _FormPopup.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Form whose events are wired in _List_FormTrouver, kept so form_FormClosed can
        /// unsubscribe from it.
        /// </summary>
        private System.Windows.Forms.Form _Form;
        /// <summary>
        /// ResizeEnd goes to form_Resize, so the popup reacts when a resize drag ends, not during
        /// it.
        /// </summary>
        private void _List_FormTrouver(object sender, System.EventArgs e)
        {
            this._Form = _List.FindForm();
            this._Form.Leave += form_Leave;
            this._Form.Activated += form_Activated;
            this._Form.ResizeEnd += this.form_Resize;
            this._Form.VisibleChanged += new System.EventHandler(this.form_VisibleChanged);
            this._Form.Paint += this.form_Paint;
            this._Form.FormClosed += this.form_FormClosed;
        }

        /// <summary>
        /// Closes the popup, then detaches every handler on the form, the list, _ParentForm and the
        /// main window before clearing the references. The _List check makes a second run a no-op.
        /// The main-window handler is left alone once that window is disposed.
        /// </summary>
        private void form_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (_List != null)
            {
                PopupPermanant.ClosePopup();
                if (this._Form != null)
                {
                    this._Form.Leave -= this.form_Leave;
                    this._Form.Activated -= this.form_Activated;
                    this._Form.ResizeEnd -= this.form_Resize;
                    this._Form.VisibleChanged -= new System.EventHandler(this.form_VisibleChanged);
                    this._Form.Paint -= this.form_Paint;
                    this._Form.FormClosed -= this.form_FormClosed;
                }
                _List.Leave -= this._List_Leave;
                _List.Move -= this._List_Move;
                _List.Resize -= this._List_Resize;

                _List.FormTrouver -= _List_FormTrouver;
                _List.VisibleChanged -= new System.EventHandler(_List_VisibleChanged);
                _List.EnabledChanged -= new System.EventHandler(_List_EnabledChanged);
                if (this._ParentForm != null)
                {
                    this._ParentForm.Move -= this.WindowMiniPop_Move;
                }

                if (!Parametre.Params.DesignMode)
                {
                    if (ObnoTor.WindowsManager.Manager.MainWindow != null)
                        if (!ObnoTor.WindowsManager.Manager.MainWindow.IsDisposed)
                            ObnoTor.WindowsManager.Manager.MainWindow.Resize -= this.MainWindow_Resize;
                }

                _FormPopup = null;
                PopupPermanant = null;
                _List = null;
                _ParentForm = null;
                _Form = null;
                ToolTip.RemoveAll();
            }
        }
        /// <summary>
        /// Hides a live popup when the parent form is hidden or minimized. Otherwise, while the
        /// list holds focus, it shows a hidden popup or moves a visible one to Calpos.
        /// </summary>
        void form_Activated(System.Object sender, System.EventArgs e)
        {
            if (_ParentForm != null)
            {
                if (!(_ParentForm.Visible))
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            this._FormPopup.Visible = false;
                        }
                    }
                }
                else
                {
                    if (!(_ParentForm.WindowState == System.Windows.Forms.FormWindowState.Minimized))
                    {
                        if (_FormPopup != null)
                        {
                            if (!_FormPopup.IsDisposed)
                            {
                                if (_List.ContainsFocus)
                                {
                                    if (!_FormPopup.Visible)
                                    {
                                        Show();
                                    }
                                    else
                                    {
                                        this._FormPopup.DesktopLocation = Calpos();
                                        
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (_FormPopup != null)
                        {
                            if (!_FormPopup.IsDisposed)
                            {
                                this._FormPopup.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same rule as form_Activated on every paint of the form.
        /// </summary>
        void form_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (_ParentForm != null)
            {
                if (!(_ParentForm.Visible))
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            this._FormPopup.Visible = false;
                        }
                    }
                }
                else
                {
                    if (!(_ParentForm.WindowState == System.Windows.Forms.FormWindowState.Minimized))
                    {
                        if (_FormPopup != null)
                        {
                            if (!_FormPopup.IsDisposed)
                            {
                                if (_List.ContainsFocus)
                                {
                                    if (!_FormPopup.Visible)
                                    {
                                        Show();
                                    }
                                    else
                                    {
                                        this._FormPopup.DesktopLocation = Calpos();
                                        
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (_FormPopup != null)
                        {
                            if (!_FormPopup.IsDisposed)
                            {
                                this._FormPopup.Visible = false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Also hides when the parent form is disabled. It reshows only if the list has focus, is
        /// enabled and the popup is hidden, and leaves a visible popup where it is.
        /// </summary>
        private void form_VisibleChanged(object sender, System.EventArgs e)
        {
            if (_ParentForm != null)
            {
                if ((!(_ParentForm.Visible)) || _ParentForm.WindowState == System.Windows.Forms.FormWindowState.Minimized || !_ParentForm.Enabled)
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            this._FormPopup.Visible = false;
                        }
                    }
                }
                else
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            if (_List.ContainsFocus && _List.Enabled && !_FormPopup.Visible)
                            {
                                Show();
                            }
                        }
                    }
                }
            }
        }
        private void form_MinimumSizeChanged(System.Object sender, System.EventArgs e)
        {
            if (_FormPopup != null)
            {
                if (!_FormPopup.IsDisposed)
                {
                    this._FormPopup.Visible = false;
                }
            }
        }
        /// <summary>
        /// Unlike form_Activated, this does not move a visible popup; moves of the form go through
        /// WindowMiniPop_Move.
        /// </summary>
        private void form_Resize(System.Object sender, System.EventArgs e)
        {
            if (_ParentForm != null)
            {
                if (!(_ParentForm.WindowState == System.Windows.Forms.FormWindowState.Minimized))
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            if (_List.ContainsFocus)
                            {
                                if (!_FormPopup.Visible)
                                {
                                    Show();
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (_FormPopup != null)
                    {
                        if (!_FormPopup.IsDisposed)
                        {
                            this._FormPopup.Visible = false;
                        }
                    }
                }
            }
        }

        private void form_Leave(System.Object sender, System.EventArgs e)
        {
            if (_FormPopup != null)
            {
                if (!_FormPopup.IsDisposed)
                {
                    this._FormPopup.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hooked on _ParentForm.Move in Show, so the popup follows the form while it is dragged,
        /// except when the form is minimized.
        /// </summary>
        private void WindowMiniPop_Move(System.Object sender, System.EventArgs e)
        {
            if (_FormPopup != null)
            {
                if (!_FormPopup.IsDisposed)
                {
                    if (!(_ParentForm.WindowState == System.Windows.Forms.FormWindowState.Minimized))
                    {
                        this._FormPopup.DesktopLocation = Calpos();
                    }
                }
            }
        }
        /// <summary>
        /// List size and position feed Calpos, so a live popup is repositioned on each change.
        /// </summary>
        private void _List_Resize(object sender, System.EventArgs e)
        {
            if (_FormPopup != null)
            {
                if (!_FormPopup.IsDisposed)
                {
                    this._FormPopup.DesktopLocation = Calpos();
                }
            }
        }

        private void _List_Move(object sender, System.EventArgs e)
        {
            if (_FormPopup != null)
            {
                if (!_FormPopup.IsDisposed)
                {
                    this._FormPopup.DesktopLocation = Calpos();
                }
            }
        }
        /// <summary>
        /// Leaving the list hides the popup. A subclass's Enter handling or the focus checks in the
        /// form handlers bring it back.
        /// </summary>
        private void _List_Leave(object sender, System.EventArgs e)
        {
            if (_FormPopup != null)
            {
                if (!_FormPopup.IsDisposed)
                {
                    this._FormPopup.Visible = false;
                }
            }
        }
       
        /// <summary>
        /// The ToolTip created here is emptied with RemoveAll in form_FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            this.ToolTip = new MelnoBex.VTooltip();
            this.SuspendLayout();
            //
            //WindowMiniPop
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Red;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(52, 13);
            this.DoubleBuffered = true;
            this.Name = "WindowMiniPop";
            this.ToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Needs the list to sit on a form; otherwise nothing happens. If a live popup belongs to a
        /// form other than the list's current one, it is closed first. A live hidden popup is then
        /// moved and made visible. With no popup, or a disposed one, a new FormPopup sized to this
        /// control is built around it and shown at the position computed at the start. Both paths
        /// raise PosWMpop and return focus to the list; a live visible popup is left untouched.
        /// </summary>
        public void Show()
        {
            try
            {
                if (_List.FindForm() != null)
                {
                    Point pos = Calpos();
                    if (_FormPopup != null)
                    {
                        if (_ParentForm != null)
                        {
                            if (!_FormPopup.IsDisposed)
                            {
                                // After ClosePopup, the IsDisposed test below decides between
                                // reusing the popup and building a new one for the list's current
                                // form.
                                if ((_ParentForm != _List.FindForm()))
                                {
                                    PopupPermanant.ClosePopup();
                                }
                            }
                        }
                    }
                    if (_FormPopup != null && !_FormPopup.IsDisposed)
                    {
                        if (!_FormPopup.Visible)
                        {
                            _FormPopup.DesktopLocation = Calpos();
                            this._FormPopup.Visible = true;
                            // Reactivating the list's form and focusing the list keep keyboard
                            // input on the list while the popup appears.
                            _List.FindForm().Activate();
                            if ((PosWMpop != null))
                            {
                                PosWMpop(this, EventArgs.Empty);
                            }
                            _List.Focus();
                        }
                    }
                    else
                    {
                        // The Move handler is taken off the previous form before it is added to
                        // the new one, so only the current form is followed.
                        if (_ParentForm != null)
                        {
                            _ParentForm.Move -= this.WindowMiniPop_Move;
                        }
                        _ParentForm = _List.FindForm();
                        _ParentForm.Move += this.WindowMiniPop_Move;
                        FormPopup f = new FormPopup();
                        f.BackColor = Color.Red;
                        this.BackColor = Color.Red;
                        f.ClientSize = this.ClientSize;
                        // Removing this control from the popup on close detaches it before the
                        // form is disposed, so a later Show can host it in a new popup.
                        f.FormClosed += this.formPopup_FormClosed;
                        f.Controls.Add(this);
                        this.Location = new Point(0, 0);
                        this.Visible = true;
                        PopupPermanant.ShowPopup(_List.FindForm(), f, pos);
                        // Assigned only after ShowPopup returns; if it throws, _FormPopup stays as
                        // it was.
                        this._FormPopup = f;
                        
                        if ((PosWMpop != null))
                        {
                            PosWMpop(this, EventArgs.Empty);
                        }
                        _List.Focus();
                    }
                }
            }
            catch (System.Exception t)
            {
                throw new logger.UEG_Exception(t, 16777271);
            }
        }

        private void formPopup_FormClosed(
            System.Object sender,
            System.Windows.Forms.FormClosedEventArgs e)
        {
            ((System.Windows.Forms.Control)sender).Controls.Remove(this);
        }
        
        /// <summary>
        /// The base returns (0,0); subclasses compute the popup's screen position, which Show and
        /// the move handlers assign to DesktopLocation.
        /// </summary>
        public virtual Point Calpos()
        {
            return new Point();
        }
        
        private void _ModifPosition()
        {
            if (_FormPopup != null)
            {
                if (!_FormPopup.IsDisposed)
                {
                    Point NewPlace = Calpos();
                    if ((NewPlace != _FormPopup.Location))
                    {
                        _FormPopup.Location = NewPlace;
                    }
                }
            }
        }
    }
}
