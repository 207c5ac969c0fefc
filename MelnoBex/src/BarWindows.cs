/*
 * Draws a thin horizontal separator that docks itself to the top of any parent it is placed in and
 * paints an etched line along the top of the area being repainted. Its background follows the
 * active visual theme when BackColor is left at the system Control colour. Otherwise it uses the
 * current user's theme background or its own BackColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MelnoBex
{
    public class BarWindows : UserControl
    {
        /// <summary>
        /// Shared by every instance and created on the first themed paint; it is used only to draw
        /// the parent's background behind the bar.
        /// </summary>
        private static VisualStyleRenderer _Renderer;

        #region Constructors

        public BarWindows()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        #endregion


        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Only the default Control colour is replaced; any other BackColor set on the bar is
            // painted as it is.
            if ((utilitaires.ThemeRoutines.IsThemeActive() == 1) && (this.BackColor == System.Drawing.SystemColors.Control))
            {
                if (_Renderer == null)
                {
                    _Renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
                }
                _Renderer.DrawParentBackground(e.Graphics, this.ClientRectangle, this);
                return;
            }

            if (this.BackColor == System.Drawing.SystemColors.Control)
            {
                e.Graphics.Clear(Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1);
                return;
            }
            e.Graphics.Clear(this.BackColor);
        }
		private void InitializeComponent()
		{
			this.Name = "BarWindows";
			this.Size = new System.Drawing.Size(40, 4);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.BarWindows_Paint);
			this.ParentChanged += new System.EventHandler(this.BarWindows_ParentChanged);

		}

		private void BarWindows_ParentChanged(object sender, EventArgs e)
		{
			this.Anchor=AnchorStyles.Top|AnchorStyles.Left ;
			this.Dock=DockStyle.Top  ;

		}

		private void BarWindows_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D (e.Graphics, e.ClipRectangle  , Border3DStyle.Etched, Border3DSide.Top ) ;
		}

	}
}
