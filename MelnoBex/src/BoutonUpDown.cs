/*
 * A spin-arrow button that draws itself. When ThemeRoutines reports an active theme it uses themed
 * spin renderers; otherwise it falls back to ControlPaint scroll buttons. The mouse handlers
 * record hover and left-button press in two flags and invalidate the control. OnPaint combines
 * those flags and Enabled into a state from 1 to 4, then uses the state and Type to pick the
 * image. The sixteen renderers are static: they are created together on the first themed paint and
 * shared by every instance. PerformClick raises Click without changing the pressed look.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using utilitaires;
using System.Drawing;
using System.ComponentModel;

namespace MelnoBex
{
    public class BoutonUpDown : UserControl
    {

        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave; gives the hot image.
        /// </summary>
        private bool BMouseEnter = false;
        /// <summary>
        /// Internal, so other code in the assembly can read or change it. It is set only on a
        /// left-button press and cleared on any button release.
        /// </summary>
        internal bool BMousePress = false;


        /// <summary>
        /// Arrow direction. Setting it invalidates the control so the new arrow is drawn at once.
        /// </summary>
        [Category("Apparence")]
        [Browsable(true)]
        [DefaultValue(ThemeRoutines.SPNP.Up)]
        [Description("Sens de la flèche")]
        public ThemeRoutines.SPNP Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                this.Invalidate();
            }
        }

        ThemeRoutines.SPNP type = ThemeRoutines.SPNP.Up;

        /// <summary>
        /// These are static and null until the first themed paint. All sixteen are assigned in one
        /// block, so testing _RendererUpNormal alone tells whether they exist.
        /// </summary>
        private static VisualStyleRenderer _RendererUpNormal = null;
        private static VisualStyleRenderer _RendererUpDisabled = null;
        private static VisualStyleRenderer _RendererUpHot = null;
        private static VisualStyleRenderer _RendererUpPressed = null;

        private static VisualStyleRenderer _RendererDownNormal = null;
        private static VisualStyleRenderer _RendererDownDisabled = null;
        private static VisualStyleRenderer _RendererDownHot = null;
        private static VisualStyleRenderer _RendererDownPressed = null;


        /// <summary>
        /// The horizontal renderers serve Right (UpHorizontal) and Left (DownHorizontal).
        /// </summary>
        private static VisualStyleRenderer _RendererUpHorizontalNormal = null;
        private static VisualStyleRenderer _RendererUpHorizontalDisabled = null;
        private static VisualStyleRenderer _RendererUpHorizontalHot = null;
        private static VisualStyleRenderer _RendererUpHorizontalPressed = null;

        private static VisualStyleRenderer _RendererDownHorizontalNormal = null;
        private static VisualStyleRenderer _RendererDownHorizontalDisabled = null;
        private static VisualStyleRenderer _RendererDownHorizontalHot = null;
        private static VisualStyleRenderer _RendererDownHorizontalPressed = null;

        public BoutonUpDown()
        {
            // All drawing happens in OnPaint with no separate background erase, and it is
            // double-buffered against flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            this.MouseDown += new MouseEventHandler(BoutonUpDown_MouseDown);
            this.MouseEnter += new EventHandler(BoutonUpDown_MouseEnter);
            this.MouseLeave += new EventHandler(BoutonUpDown_MouseLeave);
            this.MouseUp += new MouseEventHandler(BoutonUpDown_MouseUp);
        }

        /// <summary>
        /// Dessine le bouton
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            //Je crée les renderers UP en même temps (normal,hot,pressed...)
            if (ThemeRoutines.IsThemeActive() == 1 &&
               _RendererUpNormal == null)
            {
                _RendererUpNormal = new VisualStyleRenderer(VisualStyleElement.Spin.Up.Normal);
                _RendererUpDisabled = new VisualStyleRenderer(VisualStyleElement.Spin.Up.Disabled);
                _RendererUpHot = new VisualStyleRenderer(VisualStyleElement.Spin.Up.Hot);
                _RendererUpPressed = new VisualStyleRenderer(VisualStyleElement.Spin.Up.Pressed);

                _RendererDownNormal = new VisualStyleRenderer(VisualStyleElement.Spin.Down.Normal);
                _RendererDownDisabled = new VisualStyleRenderer(VisualStyleElement.Spin.Down.Disabled);
                _RendererDownHot = new VisualStyleRenderer(VisualStyleElement.Spin.Down.Hot);
                _RendererDownPressed = new VisualStyleRenderer(VisualStyleElement.Spin.Down.Pressed);


                _RendererUpHorizontalNormal = new VisualStyleRenderer(VisualStyleElement.Spin.UpHorizontal.Normal);
                _RendererUpHorizontalDisabled = new VisualStyleRenderer(VisualStyleElement.Spin.UpHorizontal.Disabled);
                _RendererUpHorizontalHot = new VisualStyleRenderer(VisualStyleElement.Spin.UpHorizontal.Hot);
                _RendererUpHorizontalPressed = new VisualStyleRenderer(VisualStyleElement.Spin.UpHorizontal.Pressed);

                _RendererDownHorizontalNormal = new VisualStyleRenderer(VisualStyleElement.Spin.DownHorizontal.Normal);
                _RendererDownHorizontalDisabled = new VisualStyleRenderer(VisualStyleElement.Spin.DownHorizontal.Disabled);
                _RendererDownHorizontalHot = new VisualStyleRenderer(VisualStyleElement.Spin.DownHorizontal.Hot);
                _RendererDownHorizontalPressed = new VisualStyleRenderer(VisualStyleElement.Spin.DownHorizontal.Pressed);
            }

            // States: 1 normal, 2 hot, 3 pressed, 4 disabled. The precedence is disabled > pressed
            // > hot > focused, and focused gives the same 1 as the default. Example: enabled,
            // pointer over the button and left button held gives 3.
            int state = 1;

            if (this.Enabled == false)
            {
                state = 4;
            }
            else if (BMousePress == true)
            {
                state = 3;
            }
            else if (BMouseEnter == true)
            {
                state = 2;
            }
            else if (this.Focused == true)
            {
                state = 1;
            }


            // Checked again on every paint, so the fallback drawing is used whenever the theme is
            // off at paint time.
            if (ThemeRoutines.IsThemeActive() == 1)
            {
                //J'utilise les renderers préchargés
                VisualStyleRenderer currentRenderer = null;

                // Every direction below rebuilds the same full DisplayRectangle.
                RECT r = new RECT(new Rectangle(DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width, this.DisplayRectangle.Height));

                if (type == ThemeRoutines.SPNP.Up)
                {
                    r = new RECT(new Rectangle(DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width, this.DisplayRectangle.Height));
                    switch (state)
                    {
                        case 1:
                            currentRenderer = _RendererUpNormal;
                            break;
                        case 4:
                            currentRenderer = _RendererUpDisabled;
                            break;
                        case 2:
                            currentRenderer = _RendererUpHot;
                            break;
                        case 3:
                            currentRenderer = _RendererUpPressed;
                            break;
                    }
                }

                if (type == ThemeRoutines.SPNP.Down)
                {
                    r = new RECT(new Rectangle(DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width, this.DisplayRectangle.Height));
                    switch (state)
                    {
                        case 1:
                            currentRenderer = _RendererDownNormal;
                            break;
                        case 4:
                            currentRenderer = _RendererDownDisabled;
                            break;
                        case 2:
                            currentRenderer = _RendererDownHot;
                            break;
                        case 3:
                            currentRenderer = _RendererDownPressed;
                            break;
                    }
                }

                if (type == ThemeRoutines.SPNP.Right)
                {
                    r = new RECT(new Rectangle(DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width, this.DisplayRectangle.Height));
                    switch (state)
                    {
                        case 1:
                            currentRenderer = _RendererUpHorizontalNormal;
                            break;
                        case 4:
                            currentRenderer = _RendererUpHorizontalDisabled;
                            break;
                        case 2:
                            currentRenderer = _RendererUpHorizontalHot;
                            break;
                        case 3:
                            currentRenderer = _RendererUpHorizontalPressed;
                            break;
                    }
                }

                if (type == ThemeRoutines.SPNP.Left)
                {
                    r = new RECT(new Rectangle(DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width, this.DisplayRectangle.Height));
                    switch (state)
                    {
                        case 1:
                            currentRenderer = _RendererDownHorizontalNormal;
                            break;
                        case 4:
                            currentRenderer = _RendererDownHorizontalDisabled;
                            break;
                        case 2:
                            currentRenderer = _RendererDownHorizontalHot;
                            break;
                        case 3:
                            currentRenderer = _RendererDownHorizontalPressed;
                            break;
                    }
                }


                // Because state is always between 1 and 4, each of the four directions has picked
                // a renderer by this point.
                currentRenderer.DrawBackground(pe.Graphics, r.ToRectangle());
            }
            else
            {
                // Only disabled and pressed differ here; hot and normal both map to
                // ButtonState.Normal, so hovering shows no change without a theme.
                ButtonState bs = ButtonState.Normal;
                switch (state)
                {
                    case 4:
                        bs = ButtonState.Inactive;
                        break;
                    case 3:
                        bs = ButtonState.Pushed;
                        break;
                }

                ScrollButton sb = ScrollButton.Down;

                switch (type)
                {
                    case ThemeRoutines.SPNP.Up:
                        sb = ScrollButton.Up;
                        break;
                    case ThemeRoutines.SPNP.Down:
                        sb = ScrollButton.Down;
                        break;
                    case ThemeRoutines.SPNP.Left:
                        sb = ScrollButton.Left;
                        break;
                    case ThemeRoutines.SPNP.Right:
                        sb = ScrollButton.Right;
                        break;
                }

                ControlPaint.DrawScrollButton(pe.Graphics, this.DisplayRectangle, sb, bs);
            }
        }

        private void BoutonUpDown_MouseEnter(object sender, EventArgs e)
        {
            BMouseEnter = true;
            this.Invalidate();
        }

        private void BoutonUpDown_MouseLeave(object sender, EventArgs e)
        {
            BMouseEnter = false;
            this.Invalidate();
        }

        private void BoutonUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            BMousePress = false;
            this.Invalidate();
        }

        private void BoutonUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            // Reads the live button state, which must be exactly Left. Pressing the left button
            // while the right one is already held does not set the pressed flag.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                BMousePress = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Calls OnClick directly, so Click handlers run without any mouse state or repaint.
        /// </summary>
        public void PerformClick()
        {
            this.OnClick(EventArgs.Empty);
        }
    }
}
