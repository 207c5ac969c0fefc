/*
 * Draws a small tab with a filter button that sits above the top-right corner of a Browse list.
 * The button opens a FilterContextMenu bound to the list's filters component. When a filter is
 * chosen, its XML string is compared with _OldFilters, and a change makes the Browse regenerate
 * and raises FilterChange. While bFilterActive is set, a timer repaints the tab with a rotating
 * gradient; otherwise it uses the theme colours. Event handlers are attached once the list finds
 * its form and removed when that form closes. The value "-1" in _OldFilters is used to force a
 * regeneration on the next selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Listes;
using MelnoBex;

using utilitaires;
using Parametre;

using LoadResources;
using ExtractionWindow;
using Filters;
using logger;

namespace Browse
{
    public class PopFiltre : WindowMiniPop
    {

        /// <summary>
        /// Gets or sets a value indicating whether [degrade actif].
        /// </summary>
        /// <value><c>true</c> if [degrade actif]; otherwise, <c>false</c>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool DegradeActif
        {
            get { return _DegradeActif; }
            set { _DegradeActif = value; }
        }
        private bool _DegradeActif = true;
        /// <summary>
        /// Decides between the blinking and the theme look in OnPaint and UpdateUI.
        /// </summary>
        internal bool bFilterActive = false;
        /// <summary>
        /// XML filter string last applied; "-1" marks that the next selection must regenerate the
        /// list.
        /// </summary>
        private string _OldFilters = "";
        private Color _BackColor2 = System.Drawing.SystemColors.ControlLightLight;
        private Color _BackColor1 = System.Drawing.SystemColors.Control;
        private Browse _Browse = null;
        private Timer timerBlink;
        private Brush _MyBrush;
        private Rectangle _OldDisplayRectangle;
        private Color _OldBackColor;
        private Color _OldBackColor2;
        /// <summary>
        /// Gradient angle in degrees for the active look, stepped by 2 each paint and reset to 0
        /// after 358.
        /// </summary>
        private int _VibesNo = 0;
        internal BoutonSansFocus vBoutonFiltre1;
        private ExtractionWindow.FilterContextMenu FiltersMenu;
        private System.ComponentModel.IContainer components;
        private Form _From;

        public PopFiltre()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The list must be a Browse, because the cast throws for any other BListView; the
        /// form-related handlers wait for FormTrouver.
        /// </summary>
        public PopFiltre(BListView list)
            : base(list)
        {
            InitializeComponent();

            _List.FormTrouver += new EventHandler( List_FormTrouver );
            _Browse = (Browse)list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The blink timer is created disabled with a 10 ms interval and only started by UpdateUI.
        /// The menu's List and ExtractComponent are left null until CallFilters or ShowDirect binds
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vBoutonFiltre1 = new BoutonSansFocus();
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.FiltersMenu = new ExtractionWindow.FilterContextMenu();
            this.SuspendLayout();


            this.vBoutonFiltre1.BackColor = System.Drawing.SystemColors.Control;
            this.vBoutonFiltre1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vBoutonFiltre1.IconSize = 32;
            this.vBoutonFiltre1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBoutonFiltre1.ImageFromIconPack = "filtre";
            this.vBoutonFiltre1.Location = new System.Drawing.Point(15, 3);
            this.vBoutonFiltre1.MultiLineLabel = true;
            this.vBoutonFiltre1.Name = "vBoutonFiltre1";
            this.vBoutonFiltre1.Size = new System.Drawing.Size(54, 18);
            this.vBoutonFiltre1.TabIndex = 0;
            this.vBoutonFiltre1.TabStop = false;
            this.vBoutonFiltre1.Text = "Filtre";
            this.ToolTip.SetToolTip(this.vBoutonFiltre1, "");
            this.vBoutonFiltre1.UseVisualStyleBackColor = false;
            this.vBoutonFiltre1.Click += new System.EventHandler(vButtonFiltre_Click);

            this.timerBlink.Interval = 10;

            this.timerBlink.Tick += new EventHandler(timerBlink_Tick);

            this.FiltersMenu.EnabledOwnFilters = true;
            this.FiltersMenu.ExtractComponent = null;
            this.FiltersMenu.List = null;
            this.FiltersMenu.No_Profil = "";
            this.FiltersMenu.SelectedFilter += new ExtractionWindow.FilterContextMenu.FilterCMEventHandler(FiltersMenu_SelectedFilter);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.vBoutonFiltre1);
            this.Name = "PopFiltre";
            this.Size = new System.Drawing.Size(84, 23);
            this.ToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each tick only repaints; OnPaint advances the angle, so a full turn takes 180 ticks.
        /// </summary>
        private void timerBlink_Tick(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Disposes the previous brush before keeping the new one, so repeated paints do not pile
        /// up GDI brushes.
        /// </summary>
        private void SetBrush(Brush brush)
        {
            if (_MyBrush != null)
                _MyBrush.Dispose();
            _MyBrush = brush;
        }

        /// <summary>
        /// Updates for filter.
        /// </summary>
        public void UpdateUI()
        {
            // Copies the active state to Browse.ActifFiltre, starts or stops the blink timer and
            // switches the button tooltip.
            if (bFilterActive)
            {
                _Browse.ActifFiltre = true;
                timerBlink.Enabled = true;
                ToolTip.SetToolTip(vBoutonFiltre1, LoadPack.Translate("Un filtre est actuellement activé, cliquez ici pour le modifier."));
            }
            else
            {
                timerBlink.Enabled = false;
                _Browse.ActifFiltre = false;
                ToolTip.SetToolTip(vBoutonFiltre1, LoadPack.Translate("Configure le filtre avancé des informations présentées ci-dessous."));
            }
        }

        /// <summary>
        /// Aligns the tab's right edge with the list's right edge in screen coordinates and clamps
        /// it inside every ancestor with PosControl. It then lifts the tab by its own height so it
        /// sits above the list. Example: list at screen X 100 with a display width of 300 and a tab
        /// width of 84 gives X 316. When the result lies above the form's client area and within 70
        /// px plus the tab width of its right edge, it moves 70 px further left.
        /// </summary>
        public override Point Calpos()
        {

            Point PopFiltreLocation = _List.Parent.PointToScreen(_List.Location);
            PopFiltreLocation.X += (_List.DisplayRectangle.Width - this.Width);


            Rectangle PosControl = new Rectangle(PopFiltreLocation.X, PopFiltreLocation.Y, this.Width, this.Height);

            this.PosControl(this._List.Parent, ref PosControl);


            PopFiltreLocation.X = PosControl.X;
            PopFiltreLocation.Y = PosControl.Y - ((WindowMiniPop)this).Height;


            Form form = this._List.FindForm();
            Point pointClientPop = form.PointToClient(PopFiltreLocation);
            if ((pointClientPop.Y < 0))
            {
                if ((pointClientPop.X > form.Bounds.Width - 70 - this.Width))
                {
                    PopFiltreLocation.X -= 70;
                }

            }

            return PopFiltreLocation;
        }
        
        /// <summary>
        /// Poses the control.
        /// </summary>
        /// <param name="Control">The control.</param>
        /// <param name="Bound">The bound.</param>
        protected void PosControl(Control Control, ref Rectangle Bound)
        {
            if (Control.Parent == null)
                return;

            Rectangle Parent = Control.Parent.RectangleToScreen(Control.Bounds);

            if (!Parent.Contains(Bound))
            {
                // adapte X
                if (Bound.X + Bound.Width > (Parent.X + Parent.Width))
                {
                    Bound.X -= ((Bound.X + Bound.Width) - (Parent.X + Parent.Width));
                }
                if (Bound.X < Parent.X)
                {
                    Bound.X = Parent.X;
                }

                // adapte Y
                if (Bound.Y + Bound.Height > (Parent.Y + Parent.Height))
                {
                    Bound.Y -= ((Bound.Y + Bound.Height) - (Parent.Y + Parent.Height));
                }
                if (Bound.Y < Parent.Y)
                {
                    Bound.Y = Parent.Y;
                }
            }

            if (Control.Parent != null)
                PosControl(Control.Parent, ref Bound);
        }


        /// <summary>
        /// Does nothing in design mode; otherwise reads the gradient flag and the two colours that
        /// the blinking look uses.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
                return;

            base.UpdateIU();

            

            this.DegradeActif = CurrentUser.Params.Theme.ParamsDegrade;
            _BackColor2 = CurrentUser.Params.Theme.ParamsCouleurLigne2;
            _BackColor1 = CurrentUser.Params.Theme.ParamsCouleurImportant2;
        }
        /// <summary>
        /// Runs once the list is on a form: the tab then shows on list focus and cleans up when
        /// that form closes.
        /// </summary>
        private void List_FormTrouver(object sender, EventArgs e)
        {
            _Browse.Enter += new EventHandler(List_Enter);
            _From = this._List.FindForm();
            this._From.FormClosed += new FormClosedEventHandler(_From_FormClosed);
        }
        private void _From_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing handlers with new delegate instances works because removal matches the
            // target and the method. After this, _Browse and FiltersMenu are null.
            if (_Browse != null)
            {
                _Browse.FormTrouver -= new EventHandler(List_FormTrouver);
                _Browse.Enter -= new EventHandler(List_Enter);
                FiltersMenu.List = null;
                FiltersMenu.ExtractComponent = null;
                FiltersMenu = null;
                _From.FormClosed -= new FormClosedEventHandler(_From_FormClosed);
                _From = null;
            }
            _Browse = null;
        }

        private void List_Enter(object sender, EventArgs e)
        {

            // Shows the tab only when the Browse has pop-up mode on, the filter is not disabled,
            // and the list is enabled and visible.
            if (_Browse.FenetrePop && !_Browse.DesActiveFiltre && _Browse.Enabled && _Browse.Visible)
            {
                this.Show();
            }

        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            GraphicsPath gp = new GraphicsPath();
            Pen pen = new Pen(Color.SteelBlue);

            // In the theme look, the 45° gradient is only rebuilt when the theme colours or the
            // size change; with no visual theme, no gradient option or an empty area, a solid
            // brush is used.
            if (!bFilterActive)
            {
                if (_DegradeActif)
                {
                    if (utilitaires.ThemeRoutines.IsThemeActive() == 1)
                    {
                        if (DisplayRectangle.Width > 0)
                            if (DisplayRectangle.Height > 0)
                            {
                                if ((this._OldBackColor != Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1)
                                    || (this._OldBackColor2 != Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2) || (this._OldDisplayRectangle != this.DisplayRectangle))
                                {
                                    SetBrush(new LinearGradientBrush(this.DisplayRectangle, Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2, Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1, 45, false));

                                    this._OldBackColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1;
                                    this._OldBackColor2 = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2;
                                    this._OldDisplayRectangle = this.DisplayRectangle;
                                }
                            }
                            else
                                SetBrush(new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1));
                        else
                            SetBrush(new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1));
                    }
                    else
                    {
                        SetBrush(new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1));
                    }
                }
                else
                {
                    SetBrush(new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1));
                }
            }
            else
            {
                // Example: at 358 the angle becomes 360, which is above 359, so it wraps to 0.
                _VibesNo += 2;
                if (_VibesNo > 359)
                    _VibesNo = 0;

                // A new gradient is made on each active paint because the angle changes; an empty
                // area falls back to a solid BackColor brush.
                if (DisplayRectangle.Width > 0)
                    if (this.DisplayRectangle.Height > 0)
                    {
                        SetBrush(new LinearGradientBrush(this.DisplayRectangle, _BackColor2, _BackColor1, _VibesNo, false));

                        this._OldBackColor = _BackColor1;
                        this._OldBackColor2 = _BackColor2;
                        this._OldDisplayRectangle = this.DisplayRectangle;
                    }
                    else
                        SetBrush(new SolidBrush(this.BackColor));
                else
                    SetBrush(new SolidBrush(this.BackColor));
            }

            // The path gives the tab rounded top corners of diameter Height and an open bottom
            // edge. It is filled first and then stroked in SteelBlue with the same coordinates, so
            // the outline sits on the fill.
            gp.AddLine(0, Height - 1, 0, Height / 2 - 1);//première ligne vers le haut
            gp.AddArc(0, 0, this.Height, this.Height, 180, 90);//arc 1
            gp.AddLine(Height / 2 + 1, 0, Width - Height / 2 - 2, 0);//ligne du haut
            gp.AddArc(Width - Height - 1, 0, this.Height, this.Height, -90, 90);//arc 2
            gp.AddLine(Width - 1, Height / 2 - 2, Width - 1, Height);//ultime ligne vers le bas

            pevent.Graphics.FillPath(this._MyBrush, gp);

            pevent.Graphics.DrawLine(pen, 0, Height - 1, 0, Height / 2 - 1);//première ligne vers le haut
            pevent.Graphics.DrawArc(pen, 0, 0, this.Height, this.Height, 180, 90);//arc 1
            pevent.Graphics.DrawLine(pen, Height / 2 + 1, 0, Width - Height / 2 - 2, 0);//ligne du haut
            pevent.Graphics.DrawArc(pen, Width - Height - 1, 0, this.Height, this.Height, -90, 90);//arc 2
            pevent.Graphics.DrawLine(pen, Width - 1, Height / 2 - 2, Width - 1, Height);//ultime ligne vers le bas

            pen.Dispose();
            gp.Dispose();

        } 

        private void vButtonFiltre_Click(object sender, EventArgs e)
        {
            // Focus goes back to the Browse after the menu opens.
            CallFilters();
            _Browse.Focus();
        }
        public void CallFilters()
        {
            try
            {
                // Records the filter in effect before the menu opens, so
                // FiltersMenu_SelectedFilter can tell whether the choice changed it. Only
                // SystemException is caught and logged as a filter UI error.
                _OldFilters = _Browse.XMLFilters;
                this.FiltersMenu.List = _List;
                this.FiltersMenu.ExtractComponent = _Browse._Browse_filters;
                this.FiltersMenu.Show(this.vBoutonFiltre1);
            }
            catch (SystemException sex)
            {

                RensarenLogs.logs.AddError(new UEG_Exception(sex, (int)eLoadMessage.UI_FILTER_ERROR));
            }

        }
        public void ShowDirect()
        {
            try
            {
                // Unlike CallFilters, this does not record the current filter. The callback
                // regenerates only when _OldFilters is "-1" and then stores the current XML, so a
                // later call does not regenerate again.
                this.FiltersMenu.List = _List;
                this.FiltersMenu.ExtractComponent = _Browse._Browse_filters;
                this.FiltersMenu.ShowDirect(delegate(object sender, EventArgs e)
                {
                    if (_OldFilters == "-1")
                    {
                        this._OldFilters = this._Browse._Browse_filters.XMLFilter;
                        this._List.Focus();
                        this._Browse.ActiveFocus = true;
                        this._Browse.GeneListe();
                    }
                });


            }
            catch (SystemException sex)
            {

                RensarenLogs.logs.AddError(new UEG_Exception(sex, (int)eLoadMessage.UI_FILTER_ERROR));
            }
        }

        /// <summary>
        /// Handles the SelectedFilter event of the FiltersMenu control.
        /// </summary>
        /// <param name="FilterMenu">The filter menu.</param>
        private void FiltersMenu_SelectedFilter(ExtractionWindow.FilterContextMenu FilterMenu)
        {
            // A changed filter, outside design mode, is stored and applied: UpdateForFilter,
            // UpdateUI, focus, GeneListe and then FilterChange, in that order. An unchanged filter
            // only refreshes the Browse, except that "-1" still forces one regeneration.
            if ((this._OldFilters != FilterMenu.ExtractComponent.XMLFilter) && !Params.DesignMode)
            {
                this._OldFilters = FilterMenu.ExtractComponent.XMLFilter;

                this._Browse.UpdateForFilter();

                this.UpdateUI();

                this._List.Focus();
                this._Browse.ActiveFocus = true;
                this._Browse.GeneListe();

                if (this.FilterChange != null)
                    this.FilterChange(this, new System.EventArgs());

            }
            else
            {
                this._List.Focus();
                this._Browse.Refresh();

                if (this._OldFilters == "-1")
                {
                    this._OldFilters = FilterMenu.ExtractComponent.XMLFilter;
                    this._Browse.GeneListe();
                }

            }
        }
        /// <summary>
        /// Occurs when [filter change].
        /// </summary>
        [Browsable(true)]
        [Description("Retourne ou définit l'événement se produisant lors de l'application des modifications des filtres")]
        [Category("Comportement")]
        public event System.EventHandler FilterChange;


        /// <summary>
        /// Since "-1" differs from any other filter string, the next selection takes the
        /// regenerating branch. In design mode the else branch does the regeneration instead.
        /// </summary>
        public void ResetOldFiltre()
        {
            this._OldFilters = "-1";
        }
    }
}
