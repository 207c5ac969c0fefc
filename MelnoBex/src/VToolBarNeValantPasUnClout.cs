/*
 * Draws a toolbar itself with visual-style renderers when the theme check returns 1. The parent's
 * background is painted first, then each visible button is drawn. The button's style picks a part
 * (plain button, split button or separator). Its enabled flag, the left mouse button and the
 * cursor position pick a state, and the matching cached renderer paints it. A drop-down button is
 * drawn in two pieces, a narrowed main part and an arrow strip. The renderers are static, so all
 * instances share them, and they are built on the first themed paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace MelnoBex
{
	/// <summary>
	/// Description résumée de VToolBarNeValantPasUnClout.
	/// </summary>
	public class VToolBarNeValantPasUnClout : System.Windows.Forms.ToolBar
	{
        /// <summary>
        /// Width in pixels of a drop-down button's arrow strip. The main part is narrowed by this
        /// much and the strip is drawn this wide.
        /// </summary>
        internal const int __TailleDropDownButton = 12;

		/// <summary>
		/// Draws only the parent's background behind the toolbar. Whichever of OnPaintBackground or
		/// OnPaint runs first creates it.
		/// </summary>
		private static VisualStyleRenderer _Renderer;
		/// <summary>
		/// Plain-button renderers, one per state. They are created as a group in OnPaint.
		/// </summary>
		private static VisualStyleRenderer _RendererButtonNormal;
		private static VisualStyleRenderer _RendererButtonDisabled;
		private static VisualStyleRenderer _RendererButtonChecked;
		private static VisualStyleRenderer _RendererButtonHotChecked;
		private static VisualStyleRenderer _RendererButtonHot;
		private static VisualStyleRenderer _RendererButtonPressed;

        /// <summary>
        /// Renderers for the main part of drop-down buttons, with the same set of states as the
        /// plain buttons.
        /// </summary>
        private static VisualStyleRenderer _RendererSplitButtonNormal;
        private static VisualStyleRenderer _RendererSplitButtonDisabled;
        private static VisualStyleRenderer _RendererSplitButtonChecked;
        private static VisualStyleRenderer _RendererSplitButtonHotChecked;
        private static VisualStyleRenderer _RendererSplitButtonHot;
        private static VisualStyleRenderer _RendererSplitButtonPressed;

        /// <summary>
        /// Separators are drawn with this one renderer, whatever state was computed for them.
        /// </summary>
        private static VisualStyleRenderer _RendererSeparatorVerticalNormal;

        /// <summary>
        /// Renderers for the arrow strip of drop-down buttons.
        /// </summary>
        private static VisualStyleRenderer _RendererDropDownButtonNormal;
        private static VisualStyleRenderer _RendererDropDownButtonDisabled;
        private static VisualStyleRenderer _RendererDropDownButtonChecked;
        private static VisualStyleRenderer _RendererDropDownButtonHotChecked;
        private static VisualStyleRenderer _RendererDropDownButtonHot;
        private static VisualStyleRenderer _RendererDropDownButtonPressed;

		public VToolBarNeValantPasUnClout()
		{
			//
			// Requis pour la prise e charge du Concepteur Windows Forms
			//
   			InitializeComponent();
   			// UserPaint gives all drawing to the overrides below. The double-buffer styles draw
   			// off-screen first.
   			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
		}
		private void InitializeComponent()
		{
		}
		/// <summary>
		/// Creates _Renderer here too, so this does not depend on OnPaint having run first. When
		/// the theme check does not return 1, this override paints nothing, not even the base
		/// background.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (utilitaires.ThemeRoutines.IsThemeActive() == 1)
			{
				if (_Renderer == null) _Renderer = new VisualStyleRenderer(VisualStyleElement.ToolBar.SeparatorVertical.Normal);
				_Renderer.DrawParentBackground(pevent.Graphics, DisplayRectangle, this);
			}
		}

		/// <summary>
		/// The base paint is not called, so when the theme check does not return 1 the toolbar
		/// draws nothing.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			if (utilitaires.ThemeRoutines.IsThemeActive() == 1)
			{
				if (_Renderer == null) _Renderer = new VisualStyleRenderer(VisualStyleElement.ToolBar.SeparatorVertical.Normal);
				// A single null test guards every button, split-button, separator and drop-down
				// renderer, because all of them are created together in this block.
				if (_RendererButtonNormal == null)
				{
					_RendererButtonNormal     = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Normal);
					_RendererButtonDisabled   = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Disabled);
					_RendererButtonChecked    = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Checked);
					_RendererButtonHotChecked = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.HotChecked);
					_RendererButtonHot        = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Hot);
					_RendererButtonPressed    = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Pressed);	
					
					_RendererSplitButtonNormal     = new VisualStyleRenderer(VisualStyleElement.ToolBar.SplitButton.Normal);
					_RendererSplitButtonDisabled   = new VisualStyleRenderer(VisualStyleElement.ToolBar.SplitButton.Disabled);
					_RendererSplitButtonChecked    = new VisualStyleRenderer(VisualStyleElement.ToolBar.SplitButton.Checked);
					_RendererSplitButtonHotChecked = new VisualStyleRenderer(VisualStyleElement.ToolBar.SplitButton.HotChecked);
					_RendererSplitButtonHot        = new VisualStyleRenderer(VisualStyleElement.ToolBar.SplitButton.Hot);
					_RendererSplitButtonPressed    = new VisualStyleRenderer(VisualStyleElement.ToolBar.SplitButton.Pressed);	

					_RendererSeparatorVerticalNormal = new VisualStyleRenderer(VisualStyleElement.ToolBar.SeparatorVertical.Normal);
					
                    _RendererDropDownButtonNormal   = new VisualStyleRenderer(VisualStyleElement.ToolBar.DropDownButton.Normal);
                    _RendererDropDownButtonDisabled = new VisualStyleRenderer(VisualStyleElement.ToolBar.DropDownButton.Disabled);
                    _RendererDropDownButtonChecked    = new VisualStyleRenderer(VisualStyleElement.ToolBar.DropDownButton.Checked);
                    _RendererDropDownButtonHotChecked = new VisualStyleRenderer(VisualStyleElement.ToolBar.DropDownButton.HotChecked);
                    _RendererDropDownButtonHot = new VisualStyleRenderer(VisualStyleElement.ToolBar.DropDownButton.Hot);
                    _RendererDropDownButtonPressed    = new VisualStyleRenderer(VisualStyleElement.ToolBar.DropDownButton.Pressed);	
				}
				
				// The parent's background goes down first so that the buttons are painted over it.
				_Renderer.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
				// Each visible button sets this below, because every part code and state code that
				// can occur has a matching case.
				VisualStyleRenderer Renderer = null;
                foreach (ToolBarButton Btn in this.Buttons)
				{
                    // Hidden buttons are skipped and leave only the parent background behind them.
                    if (Btn.Visible)
                    {
                        // Rectangle is a struct, so narrowing or moving this copy leaves the
                        // button's own bounds unchanged.
                        Rectangle ButtonRectangle = Btn.Rectangle;
                        // Part code: 1 is a plain or toggle button, 3 a drop-down button drawn as
                        // a split button, 5 a separator. Any other style stays 1 and is drawn as a
                        // plain button.
                        int TypeDeBouton = 1;
                        if (Btn.Style == ToolBarButtonStyle.DropDownButton) TypeDeBouton = 3;
                        else if (Btn.Style == ToolBarButtonStyle.ToggleButton) TypeDeBouton = 1;
                        else if (Btn.Style == ToolBarButtonStyle.Separator) TypeDeBouton = 5;
                        
                        // State code: 1 normal, 2 hot, 3 pressed, 4 disabled, 5 checked, 6 hot and
                        // checked. A toggle counts as checked when it is Pushed or PartialPush.
                        int Etat = 1;
                        // Disabled overrides every mouse-driven state. The narrowing below is also
                        // skipped, so a disabled drop-down button's main part is drawn at full
                        // width and the strip is then drawn over its right end.
                        if (!Btn.Enabled) Etat = 4;
                        else
                        {
                            if (Btn.Style == ToolBarButtonStyle.DropDownButton)
                            {
                                // The main part is narrowed before hit-testing, so a press over
                                // the arrow strip does not show the main part as pressed. A
                                // 40-pixel button gets a 28-pixel main part.
                                ButtonRectangle.Width -= VToolBarNeValantPasUnClout.__TailleDropDownButton;
                            }
                            // The button state and cursor position are read at paint time and
                            // converted to client coordinates. With the left button held, a pushed
                            // toggle under the cursor shows pressed or hot, never hot-checked.
                            if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Left)
                            {
                                if (ButtonRectangle.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                                {
                                    Etat = 3; // Pressed
                                }
                                else
                                {
                                    // Uses the full bounds, so a press over a drop-down button's
                                    // arrow strip makes the main part hot.
                                    Rectangle r2 = Btn.Rectangle;
                                    if (r2.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                                    {
                                        Etat = 2; // Hot
                                    }
                                    else // Inactif
                                    {
                                        // Away from the cursor, a held left button still lets a
                                        // pushed toggle show as checked.
                                        if (Btn.Style == ToolBarButtonStyle.ToggleButton)
                                        {
                                            if (Btn.Pushed) Etat = 5;
                                            else if (Btn.PartialPush) Etat = 5;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no left press, the cursor over the button gives hot, or
                                // hot-checked for a pushed toggle. Away from it, a pushed toggle
                                // is checked and anything else stays normal.
                                Rectangle r2 = Btn.Rectangle;
                                if (r2.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                                {
                                    Etat = 2; // Hot
                                    if (Btn.Style == ToolBarButtonStyle.ToggleButton)
                                    {
                                        if (Btn.Pushed) Etat = 6;
                                        else if (Btn.PartialPush) Etat = 6;
                                    }
                                }
                                else // Inactif
                                {
                                    if (Btn.Style == ToolBarButtonStyle.ToggleButton)
                                    {
                                        if (Btn.Pushed) Etat = 5;
                                        else if (Btn.PartialPush) Etat = 5;
                                    }
                                }
                            }
                        }
                        // Turns the part and state codes into one of the cached renderers.
                        switch (TypeDeBouton)
                        {
                            case 1:
                                switch (Etat)
                                {
                                    case 1:
                                        Renderer = VToolBarNeValantPasUnClout._RendererButtonNormal;
                                        break;
                                    case 4:
                                        Renderer = VToolBarNeValantPasUnClout._RendererButtonDisabled;
                                        break;
                                    case 5:
                                        Renderer = VToolBarNeValantPasUnClout._RendererButtonChecked;
                                        break;
                                    case 6:
                                        Renderer = VToolBarNeValantPasUnClout._RendererButtonHotChecked;
                                        break;
                                    case 2:
                                        Renderer = VToolBarNeValantPasUnClout._RendererButtonHot;
                                        break;
                                    case 3:
                                        Renderer = VToolBarNeValantPasUnClout._RendererButtonPressed;
                                        break;
                                }
                                break;
                            case 3:
                                switch (Etat)
                                {
                                    case 1:
                                        Renderer = VToolBarNeValantPasUnClout._RendererSplitButtonNormal;
                                        break;
                                    case 4:
                                        Renderer = VToolBarNeValantPasUnClout._RendererSplitButtonDisabled;
                                        break;
                                    case 5:
                                        Renderer = VToolBarNeValantPasUnClout._RendererSplitButtonChecked;
                                        break;
                                    case 6:
                                        Renderer = VToolBarNeValantPasUnClout._RendererSplitButtonHotChecked;
                                        break;
                                    case 2:
                                        Renderer = VToolBarNeValantPasUnClout._RendererSplitButtonHot;
                                        break;
                                    case 3:
                                        Renderer = VToolBarNeValantPasUnClout._RendererSplitButtonPressed;
                                        break;
                                }
                                break;
                            case 5:
                                // The separator ignores the state code.
                                Renderer = VToolBarNeValantPasUnClout._RendererSeparatorVerticalNormal;
                                break;
                        }
                        // For a drop-down button this paints only the narrowed main part.
                        Renderer.DrawBackground(pe.Graphics, ButtonRectangle);
					
                        if (Btn.Style == ToolBarButtonStyle.DropDownButton)
                        {
                            // The arrow strip starts one pixel before the end of the narrowed main
                            // part, so the two overlap by one pixel. With X at 0 and width 40, the
                            // strip covers 27 to 38.
                            ButtonRectangle.X += Btn.Rectangle.Width - VToolBarNeValantPasUnClout.__TailleDropDownButton - 1;
                            ButtonRectangle.Width = VToolBarNeValantPasUnClout.__TailleDropDownButton;
					
                            // The strip's state is worked out separately. It is disabled, pressed
                            // when the left button is down over the strip, or hot when the cursor
                            // is anywhere on the button. No checked state is set for it.
                            Etat = 1;
                            if (!Btn.Enabled) Etat = 4;
                            else if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Left)
                            {
                                // Example: with the left button down over the main part, the main
                                // part shows pressed while the strip shows hot.
                                if (ButtonRectangle.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                                {
                                    Etat = 3; // Pressed
                                }
                                else
                                {
                                    Rectangle r2 = Btn.Rectangle;
                                    if (r2.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                                    {
                                        Etat = 2; // Hot
                                    }
                                }
                            }
                            else
                            {
                                Rectangle r2 = Btn.Rectangle;
                                if (r2.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                                {
                                    Etat = 2; // Hot
                                }
                            }
					
                            // Picks the arrow-strip renderer for the strip's state.
                            switch (Etat)
                            {
                                case 1:
                                    Renderer = VToolBarNeValantPasUnClout._RendererDropDownButtonNormal;
                                    break;
                                case 4:
                                    Renderer = VToolBarNeValantPasUnClout._RendererDropDownButtonDisabled;
                                    break;
                                case 5:
                                    Renderer = VToolBarNeValantPasUnClout._RendererDropDownButtonChecked;
                                    break;
                                case 6:
                                    Renderer = VToolBarNeValantPasUnClout._RendererDropDownButtonHotChecked;
                                    break;
                                case 2:
                                    Renderer = VToolBarNeValantPasUnClout._RendererDropDownButtonHot;
                                    break;
                                case 3:
                                    Renderer = VToolBarNeValantPasUnClout._RendererDropDownButtonPressed;
                                    break;
                            }
                            // The strip is painted after the main part, so the one pixel column
                            // they share shows the strip.
                            Renderer.DrawBackground(pe.Graphics, ButtonRectangle);
                        }
                    }
				}
			}
		}
	}
}
