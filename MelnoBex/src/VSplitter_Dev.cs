/*
 * Defines a Splitter that, on its first showing on a form, registers in that form's
 * ListSauveControl when the form is an InterfaceFrom, stores its nesting depth in Indice, and
 * unregisters when the form closes; a splitter directly inside a VRetractGroup2 never registers.
 * When ThemeRoutines reports an active theme, it paints the parent background through a shared
 * VisualStyleRenderer and draws a themed gradient line across its middle instead of the standard
 * background. A Resize handler resets SplitPosition from the form size when the splitter sits
 * within MinExtra of the form's far edge. The file also holds a VButton that cannot take focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Parametre;
using utilitaires;
using TemplateObjet;

namespace MelnoBex
{
    public class VSplitter : Splitter, ISauveAuto
    {
        static VSplitter()
        {
        }

        /// <summary>
        /// Shared by every VSplitter and created on the first themed paint.
        /// </summary>
        static System.Windows.Forms.VisualStyles.VisualStyleRenderer _Renderer;

        //'------------------------------------------------
        System.Int32 _Indice = 0;
        /// <summary>
        /// Number of ancestors above the splitter at registration. It stays 0 for a splitter inside
        /// a VRetractGroup2 or one never shown on a form.
        /// </summary>
        public System.Int32 Indice
        {
            get { return _Indice; }
        }

        public VSplitter()
            : base()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            this.VisibleChanged += new EventHandler(VSplitter_VisibleChanged);
        }

        bool _FirstLoad = false;
        Form _Form = null;
        private void VSplitter_VisibleChanged(object sender, EventArgs e)
        {
            if (Params.DesignMode) return;

            // Registration runs only on the first visibility change on a form; later show and hide
            // cycles do not add the splitter again. Off any form (FindForm gives null), it registers
            // on its form the next time it is shown on one.
            if (!_FirstLoad && this.FindForm() != null)
            {
                _FirstLoad = true;
                //'---------------------------------------------------
                if (this.Parent != null && this.Parent is VRetractGroup2) return;
                _Form = this.FindForm();
                if (_Form is InterfaceFrom)
                    ((InterfaceFrom)_Form).ListSauveControl.Add(this);
                _Indice = 0;
                Control tmp = this;
                while (tmp.Parent != null)
                {
                    tmp = tmp.Parent;
                    this._Indice++;
                }
                _Form.FormClosed += new FormClosedEventHandler(_Form_FormClosed);
                //'---------------------------------------------------
            }
        }

        private void InitializeComponent()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (ThemeRoutines.IsThemeActive() == 1)
            {
                if (_Renderer == null) _Renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.TextBox.TextEdit.Normal);
                _Renderer.DrawParentBackground(pevent.Graphics, this.ClientRectangle, this);
                // The parent background is drawn first, so an empty client area still shows it
                // before this early return.
                if (this.ClientRectangle.Width < 1 || this.ClientRectangle.Height < 1) return;
                Int32 GradientMode = 2;
                Int32 Indent = 0;
                Int32 Angle;
                // True for Left or Right docking, which draws a vertical line with the gradient at
                // 90 degrees; any other dock draws a horizontal line at 0 degrees.
                bool Horizontal = (Dock == DockStyle.Left || Dock == DockStyle.Right);
                if (Horizontal) Angle = 90;
                else Angle = 0;
                Color Color1 = CurrentUser.Params.Theme.ParamsCouleurSeparateur1;
                Color Color2 = CurrentUser.Params.Theme.ParamsCouleurSeparateur2;
                //'--------------------------------------
                System.Drawing.Drawing2D.LinearGradientBrush gdb = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, Color1, Color2, Angle, false);
                // GradientMode is used as the pen width, giving 2 pixels.
                Pen pen = new Pen(gdb, GradientMode);
                Point P0 = new Point(), P1 = new Point();
                //'-------------------------
                if (Horizontal)
                {
                    // Indent is 0, so the line goes through the middle: a client area 6 wide and
                    // 300 high at the origin gives a line from (3,0) to (3,300).
                    if (Indent < 1) P0.X = ClientRectangle.X + ClientRectangle.Width / 2;
                    else P0.X = ClientRectangle.X + Indent - 1;
                    P0.Y = ClientRectangle.Y;
                    P1.X = P0.X;
                    P1.Y = ClientRectangle.Y + ClientRectangle.Height;
                }
                else
                {
                    P0.X = ClientRectangle.X;
                    if (Indent < 1) P0.Y = ClientRectangle.Y + ClientRectangle.Height / 2;
                    else P0.Y = ClientRectangle.Y + Indent - 1;
                    P1.X = ClientRectangle.X + ClientRectangle.Width;
                    P1.Y = P0.Y;
                }
                //'---------------------------------------------------
                pevent.Graphics.DrawLine(pen, P0, P1);
                //'---------------------------------------------------
                return;
            }
            // Without an active theme, the standard splitter background is painted.
            base.OnPaintBackground(pevent);
        }

        void _Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _Form.FormClosed -= _Form_FormClosed;
            _Form.Resize -= new EventHandler(VSplitter_Resize);
            if (_Form is InterfaceFrom)
                ((InterfaceFrom)_Form).ListSauveControl.Remove(this);
            _Form = null;
        }

        void VSplitter_Resize(object sender, EventArgs e)
        {
            Form parentform = this.FindForm();
            if (parentform == null) return;
            if (Dock == DockStyle.Bottom || Dock == DockStyle.Top)
            {
                // Example for a top or bottom dock: a form height of 500, a splitter Top of 450
                // and a MinExtra of 75 give 50 < 75, so SplitPosition becomes 425.
                if ((parentform.Height - this.Top) < MinExtra)
                {
                    parentform.SuspendLayout();
                    SplitPosition = parentform.Height - MinExtra;
                    parentform.ResumeLayout();
                }
            }
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                if ((parentform.Width - this.Left) < MinExtra)
                {
                    parentform.SuspendLayout();
                    SplitPosition = parentform.Width - MinExtra;
                    parentform.ResumeLayout();
                }
            }
        }
    }

    public class BoutonSansFocus : VButton
    {
        /// <summary>
        /// Clearing Selectable keeps the button from receiving focus.
        /// </summary>
        public BoutonSansFocus()
            : base()
        { this.SetStyle(ControlStyles.Selectable, false); }

        private void InitializeComponent()
        { this.SuspendLayout(); this.TabStop = false; this.ResumeLayout(false); }
    }
}
