/*
 * Shows the list's current search text in a small strip under a BListView, painted in theme
 * colours with rounded lower corners. The list constructor passes the list to the base class. When
 * the list raises FormTrouver, the strip follows the list's Enter and RechercheChanged events and
 * its form's closing. A search change writes the lower-cased text into the label. It shows the
 * popup when there is text and the list's _FenetrePop flag is set, and closes it when the text is
 * emptied. Each label change resizes the strip. Calpos places it at the list's bottom edge,
 * clamped inside every ancestor's screen bounds.
 */
using System;
using System.Drawing;
using System.Windows;
using VReport;
using ObnoTor;
using utilitaires;
using Listes;
using Form=System.Windows.Forms.Form;

namespace Listes
{
	/// <summary>
	/// Kept out of the designer toolbox; instances are built in code around a list.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PopRecherche:WindowMiniPop
	{
        
        /// <summary>
        /// Fill used by OnPaint. A gradient brush is kept between paints and rebuilt only when the
        /// theme colours or DisplayRectangle differ from the values recorded below.
        /// </summary>
        private Brush myBrush;

        /// <summary>
        /// Rectangle and the two colours the cached gradient brush was built for; OnPaint compares
        /// them to decide whether to rebuild it.
        /// </summary>
        private Rectangle oldDisplayRectangle;

        private Color oldBackColor;

        private Color oldBackColor2;

        public bool DegradeActif { get { return _DegradeActif; } set { _DegradeActif = value; } }

        private bool _DegradeActif = true;

        /// <summary>
        /// Hides the inherited Text and reads and writes the label placed after the fixed
        /// "Recherche : " caption. Setting it fires vLabel1_TextChanged, which resizes the strip.
        /// </summary>
        public string Text { get { return vLabel1.Text; } set { vLabel1.Text = value; } }

        private Color BackColor2 = System.Drawing.SystemColors.ControlLightLight;

        public PopRecherche()
        { 
            InitializeComponent();
            _List.FormTrouver += new System.EventHandler(List_FormTrouver);
        }
        
        /// <summary>
        /// The base constructor stores the list and wires the positioning handlers. This one waits
        /// for FormTrouver before hooking the search events and the form.
        /// </summary>
        public PopRecherche(BListView list) 
            : base(list)
        {
            InitializeComponent();
            
            _List.FormTrouver += new System.EventHandler(List_FormTrouver);
        }


        #region "Code généré par le Concepteur Composants"
        private void InitializeComponent()
        {
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.SuspendLayout();
            //
            //vLabel1
            //
            this.vLabel1.AutoEllipsis = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(74, -2);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(87, 14);
            this.vLabel1.TabIndex = 0;
            this.ToolTip.SetToolTip(this.vLabel1, "");
            this.vLabel1.TextChanged += this.vLabel1_TextChanged;
            //
            //vLabel2
            //
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(7, -2);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(67, 14);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "Recherche : ";
            this.ToolTip.SetToolTip(this.vLabel2, "");
            //
            //PopRecherche
            //
            this.BackColor = System.Drawing.Color.Red;
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vLabel1);
            this.Name = "PopRecherche";
            this.Size = new System.Drawing.Size(178, 11);
            this.ToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
        }
        #endregion

        MelnoBex.VLabel vLabel1;

        MelnoBex.VLabel vLabel2;


        


        /// <summary>
        /// Fills, then outlines, a shape with an open top: left edge down, quarter arc to the
        /// bottom, bottom line, quarter arc up, right edge. With the designer size 178×11, the arcs
        /// are 11-pixel circles and the bottom line runs from x 5 to 178-5-1 = 172 at y 10. A
        /// gradient is used only when DegradeActif is set, themes are active and DisplayRectangle
        /// is non-empty; every other branch uses a solid ParamsCouleurLigne1 brush.
        /// </summary>
        protected  override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            if (Parametre.Params.DesignMode)
            {
                return;
            }
            System.Drawing.Drawing2D.GraphicsPath s = new System.Drawing.Drawing2D.GraphicsPath();
            Pen p = new Pen(Color.SteelBlue);
            if (this._DegradeActif)
            {
                if (utilitaires.ThemeRoutines.IsThemeActive()==1)   //xp
                {
                    Rectangle o = this.DisplayRectangle;
                    if (o.Width > 0)
                    {
                        if (this.DisplayRectangle.Height > 0)
                        {
                            // Rebuilds only on a change of either theme colour or the rectangle;
                            // otherwise the brush from an earlier paint is reused.
                            if ((oldBackColor != Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1 | oldBackColor2 != Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2) || oldDisplayRectangle != this.DisplayRectangle)
                            {
                                myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.DisplayRectangle, Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2, Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1, 45, false);
                                oldBackColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1;
                                oldBackColor2 = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2;
                                oldDisplayRectangle = this.DisplayRectangle;
                            }
                        }
                        else
                        {
                            // A zero-height rectangle cannot back a LinearGradientBrush, so a
                            // solid brush is used instead.
                            myBrush = new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1);
                        }
                    }
                    else
                    {
                        myBrush = new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1);
                    }
                }
                else
                {
                    myBrush = new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1);
                }
            }
            else if (utilitaires.ThemeRoutines.IsThemeActive()==1) //xp
            {
                myBrush = new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1);
            }
            else
            {
                myBrush = new SolidBrush(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1);
            }
            s.AddLine(0, 0, 0, this.Height/2-1);

            s.AddArc(0, -1, this.Height, this.Height, 180, -90);
            s.AddLine(this.Height/2, this.Height-1, this.Width-this.Height/2-1, this.Height -1);
            s.AddArc(this.Width - this.Height - 1, -1, this.Height, this.Height, -270, -90);
            s.AddLine(this.Width - 1, this.Height /2-1, this.Width - 1, 0);

            pevent.Graphics.FillPath(myBrush, s);

            pevent.Graphics.DrawLine(p, 0, 0, 0, this.Height /2-1);

            pevent.Graphics.DrawArc(p, 0, -1, this.Height, this.Height, 180, -90);
            pevent.Graphics.DrawLine(p, this.Height/2, this.Height-1, this.Width-this.Height/2-1, this.Height -1);
            pevent.Graphics.DrawArc(p, this.Width - this.Height - 1, -1, this.Height, this.Height, -270, -90);
            pevent.Graphics.DrawLine(p, this.Width - 1, this.Height /2-2, this.Width - 1, 0);
            
        }

        
        /// <summary>
        /// Copies the user's gradient preference; skipped in design mode, where no user parameters
        /// are read.
        /// </summary>
        private void AffecteTheme()
        {
            if (!Parametre.Params.DesignMode)
            {
                this.DegradeActif = Parametre.CurrentUser.Params.Theme.ParamsDegrade;
            }
        }
        /// <summary>
        /// The base class calls this when the control turns visible, so the gradient flag follows
        /// the current theme on each showing.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
            {
                return;
            }
            this.DegradeActif = Parametre.CurrentUser.Params.Theme.ParamsDegrade;
            base.UpdateIU();
        }
        /// <summary>
        /// Keeps its own reference to the list in _ListTmp, so it can unsubscribe on form close
        /// independently of the base class clearing _List.
        /// </summary>
        private void List_FormTrouver(object sender, System.EventArgs e)
        {
            _List.Enter += new System.EventHandler(List_Enter);
            _List.RechercheChanged += new BListView.PRechercheChanged(List_RechercheChanged);
            _Form = _List.FindForm();
            _ListTmp = _List;
            _Form.FormClosed += this._Form_FormClosed;
            
            AffecteTheme();
        }

        System.Windows.Forms.Form _Form;
        BListView _ListTmp;
        /// <summary>
        /// Setting _ListTmp to null makes a second close a no-op. Unhooking the label's TextChanged
        /// stops further resizing once the form is gone.
        /// </summary>
        private void _Form_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (_ListTmp != null)
            {
                _ListTmp.FormTrouver -= new System.EventHandler(List_FormTrouver);
                _Form.FormClosed -= this._Form_FormClosed;
                _ListTmp.Enter -= new System.EventHandler(List_Enter);
                _ListTmp.RechercheChanged -= new BListView.PRechercheChanged(List_RechercheChanged);
                this.vLabel1.TextChanged -= vLabel1_TextChanged;
                _ListTmp = null;
                _Form = null;
            }
        }

        /// <summary>
        /// Entering the list brings the popup back only while search text is displayed.
        /// </summary>
        private void List_Enter(object sender, System.EventArgs e)
        {
            if (Text.Length != 0)
            {
                Show();
            }
        }
        
        /// <summary>
        /// Shows the popup only when no live popup form exists; a live one is left as is. The label
        /// is set last, lower-cased, so the resize runs in every branch, including when the text is
        /// emptied.
        /// </summary>
        private void List_RechercheChanged(object sender, System.EventArgs e)
        {
            if (_List._ChampRecherche.Length != 0)
            {
                if (_List._FenetrePop)
                {
                    if (this._FormPopup == null)
                    {
                        this.Show();
                    }
                    else if (_FormPopup.IsDisposed)
                    {
                        Show();
                    }
                }
            }
            else
            {
                if (_FormPopup != null)
                {
                    if (!_FormPopup.IsDisposed)
                    {
                        this. PopupPermanant.ClosePopup();
                    }
                }
            }
            Text = _List._ChampRecherche.ToLower();
        }
        
        /// <summary>
        /// Starts from the list's top-left in screen coordinates and moves down by list height
        /// minus strip height. It clamps that rectangle inside each ancestor, then adds height
        /// minus one. For a list at screen y 100 and 200 high, with an 11-high strip: 100+200-11 =
        /// 289, returned as 289+11-1 = 299. The strip's top row therefore overlaps the list's last
        /// pixel row (100..299).
        /// </summary>
        public override System.Drawing.Point Calpos()
        {
            System.Drawing.Point Laposition = new System.Drawing.Point();
            Laposition = _List.Parent.PointToScreen(_List.Location);
            Laposition.Y = Laposition.Y + _List.Height - this.Height;
            Rectangle r;
            r = new Rectangle(Laposition.X, Laposition.Y, this.Width, this.Height);
            PosControl(_List.Parent, ref r);
            Laposition.X = r.X;
            Laposition.Y = r.Y + this.Height - 1;
            return Laposition;
        }
        
        /// <summary>
        /// Clamps Bound, in screen coordinates, into Control's screen bounds, then recurses through
        /// each parent. The top-level control has no parent and returns at once. Right and bottom
        /// overflow is shifted back first, then left and top are clamped, so a Bound wider than the
        /// area ends up aligned to its left. Example: area x 0..500 and Bound x 450 width 100 gives
        /// an overflow of 50, so Bound.X becomes 400.
        /// </summary>
        protected void PosControl(System.Windows.Forms.Control Control, ref Rectangle Bound)
        {
            if ((Control.Parent == null))
            {
                return;
            }
            Rectangle PControl = Control.Parent.RectangleToScreen(Control.Bounds);
            if (!(PControl.Contains(Bound)))
            {
                if ((Bound.X + Bound.Width > PControl.X + PControl.Width))
                {
                    Bound.X = Bound.X - ((Bound.X + Bound.Width) - (PControl.X + PControl.Width));
                }
                if ((Bound.X < PControl.X))
                {
                    Bound.X = PControl.X;
                }
                if ((Bound.Y + Bound.Height > PControl.Y + PControl.Height))
                {
                    Bound.Y = Bound.Y - ((Bound.Y + Bound.Height) - (PControl.Y + PControl.Height));
                }
                if ((Bound.Y < PControl.Y))
                {
                    Bound.Y = PControl.Y;
                }
            }
            if ((Control.Parent != null))
            {
                PosControl(Control.Parent, ref Bound);
            }
        }
        
        /// <summary>
        /// Fits the strip to the measured text. The label keeps its designer width of 87 as a
        /// minimum, with 17 pixels of right margin, and the total is capped at the form width.
        /// Example: label left 74 and text 120 wide give taille 121 and 74+121+17 = 212. On a
        /// 200-wide form the strip becomes 200 and the label 200-74-17 = 109. Short text gives
        /// 74+87+17 = 178, the designer width.
        /// </summary>
        private void  vLabel1_TextChanged(System.Object sender, System.EventArgs e)
        {
            Graphics graph = CreateGraphics();
            try
            {
                SizeF s = graph.MeasureString(vLabel1.Text, vLabel1.Font);
                int taille = System.Convert.ToInt32(s.Width) + 1;
                int LaTaille = 0;
                if (taille <= 87)
                {
                    LaTaille = vLabel1.Left + 87 + 17;
                }
                else
                {
                    LaTaille = vLabel1.Left + taille + 17;
                }
                if (FormParent.Width < LaTaille)
                {
                    LaTaille = FormParent.Width;
                }
                // A form narrower than the label's left plus margin would give a negative width,
                // so the label collapses to zero.
                if (LaTaille - vLabel1.Left - 17 > 0)
                {
                    vLabel1.Width = LaTaille - vLabel1.Left - 17;
                }
                else
                {
                    vLabel1.Width = 0;
                }
                Width = LaTaille;
            }
            finally
            {
                graph.Dispose();
            }
        }

    }
}
