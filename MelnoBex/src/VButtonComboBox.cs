/*
 * Paints a VButton-derived control in one of three looks chosen by FlatStyle, using combo box
 * drop-down button visuals for the standard look when visual styles are active. OnPaint first
 * builds the shared static renderers if a theme is active. It then reduces the enabled, press,
 * hover and focus flags to one state number and draws that state in the flat, popup or standard
 * look.
 */
namespace MelnoBex
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;

	public class VButtonComboBox : VButton
	{
		/// <summary>
		/// The renderers are static, so one set serves every instance. Each stays null until a
		/// paint runs while a theme is active, and each is created at most once.
		/// </summary>
		static VisualStyleRenderer _RendererNormal;
		static VisualStyleRenderer _RendererDisabled;
		static VisualStyleRenderer _RendererHot;
		/// <summary>
		/// The D-prefixed renderers hold combo box drop-down button elements and are used only by
		/// the standard look. The first three hold push button elements and are used only by the
		/// popup look.
		/// </summary>
		static VisualStyleRenderer _RendererDNormal;
		static VisualStyleRenderer _RendererDDisabled;
		static VisualStyleRenderer _RendererDHot;
		static VisualStyleRenderer _RendererDPressed;


		public VButtonComboBox()  
		{
			
		}


		protected override void OnPaint(PaintEventArgs pe)
		{
			// Creation sits behind the same theme test that the popup and standard branches make
			// before touching a renderer, so those branches find them built.
			if (utilitaires.ThemeRoutines.IsThemeActive() == 1)  
			{
				if (_RendererNormal == null)  
				{
					_RendererNormal = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
				}
				if (_RendererDisabled == null)  
				{
					_RendererDisabled = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Disabled);
				}
				if (_RendererHot == null)  
				{
					_RendererHot = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Hot);
				}
				if (_RendererDNormal == null)  
				{
					_RendererDNormal = new VisualStyleRenderer(VisualStyleElement.ComboBox.DropDownButton.Normal);
				}
				if (_RendererDDisabled == null)  
				{
					_RendererDDisabled = new VisualStyleRenderer(VisualStyleElement.ComboBox.DropDownButton.Disabled);
				}
				if (_RendererDHot == null)  
				{
					_RendererDHot = new VisualStyleRenderer(VisualStyleElement.ComboBox.DropDownButton.Hot);
				}
				if (_RendererDPressed == null)  
				{
					_RendererDPressed = new VisualStyleRenderer(VisualStyleElement.ComboBox.DropDownButton.Pressed);
				}
			}

			// State codes are 1 normal, 2 hover or focus, 3 pressed and 4 disabled. The chain sets
			// precedence: disabled beats pressed, pressed beats hover, and hover beats focus. A
			// focused control under a held mouse press therefore paints as 3.
			int State = 1;
			if (!this.Enabled)  State = 4;
			else
				if (this.BMousePress)  State = 3;
			else
				if (this.BMouseEnter)  State = 2;
			else
				if (this.Focused)  State = 2;

			switch (this.FlatStyle)  
			{
					//**************
					//DRAW VFLATSTYLE::Flat style
					//**************
				case FlatStyle.Flat:

					switch (State)  
					{
	
						case 1:

							pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
							// Width and height are reduced by one because DrawRectangle covers one
							// pixel more than the rectangle size. For a 75x23 control the outline
							// is (0,0,74,22), which lands on the last column and row.
							pe.Graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(DisplayRectangle.X, DisplayRectangle.Y, DisplayRectangle.Width-1, DisplayRectangle.Height-1));
							break;
						case 4:
					
							pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
							pe.Graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(DisplayRectangle.X, DisplayRectangle.Y, DisplayRectangle.Width-1, DisplayRectangle.Height-1));
							break;							
						case 3:

							// The pressed fill is BackColor passed through HLS_Transform with 10,
							// while hover uses -10, so the two states get different shades. The
							// 2-pixel pen is inset one pixel so its whole width stays inside the
							// control.
							pe.Graphics.FillRectangle(new SolidBrush(utilitaires.Drawsplus.HLS_Transform(BackColor, 10, 0)), DisplayRectangle);
							pe.Graphics.DrawRectangle(new Pen(Color.Black, 2), new Rectangle(DisplayRectangle.X+1, DisplayRectangle.Y+1, DisplayRectangle.Width-2, DisplayRectangle.Height-2));
							break;
						case 2:

							// Hover and focus share state 2. Only a focused control gets the thick
							// border and a focus rectangle inset four pixels, for example
							// (4,4,67,15) on a 75x23 control.
							if (this.Focused == true)  
							{
								pe.Graphics.FillRectangle(new SolidBrush(utilitaires.Drawsplus.HLS_Transform(BackColor, -10, 0)), DisplayRectangle);
								pe.Graphics.DrawRectangle(new Pen(Color.Black, 2), new Rectangle(DisplayRectangle.X+1, DisplayRectangle.Y+1, DisplayRectangle.Width-2, DisplayRectangle.Height-2));
								ControlPaint.DrawFocusRectangle(pe.Graphics, new Rectangle(DisplayRectangle.X+4, DisplayRectangle.Y+4, DisplayRectangle.Width-8, DisplayRectangle.Height-8), ForeColor, BackColor);
							}
							else  
							{
								pe.Graphics.FillRectangle(new SolidBrush(utilitaires.Drawsplus.HLS_Transform(BackColor, -10, 0)), DisplayRectangle);
								pe.Graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(DisplayRectangle.X, DisplayRectangle.Y, DisplayRectangle.Width-1, DisplayRectangle.Height-1));
							}
							break;
					}
					break;

					//**************
					//DRAW VFLATSTYLE::Popup style
					//**************
				case FlatStyle.Popup:
					switch (State)  
					{
	
						case 1:

							// With a theme, the renderer only paints the parent's background
							// behind the control, so an idle popup button shows what lies beneath
							// it. Without a theme, a solid BackColor fill is used.
							if (utilitaires.ThemeRoutines.IsThemeActive() == 1)  _RendererNormal.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
							else
								pe.Graphics.FillRectangle(new SolidBrush(BackColor), this.DisplayRectangle);
							break;
						case 4:
					
							if (utilitaires.ThemeRoutines.IsThemeActive() == 1)  _RendererDisabled.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
							else
								pe.Graphics.FillRectangle(new SolidBrush(BackColor), this.DisplayRectangle);
							break;
						case 3:

							ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Flat | ButtonState.Pushed);
							break;
						case 2:

							if (utilitaires.ThemeRoutines.IsThemeActive() == 1)  _RendererHot.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
							else
								pe.Graphics.FillRectangle(new SolidBrush(BackColor), this.DisplayRectangle);
							// The raised inner 3D border is what tells hover apart from the normal
							// state in the popup look.
							ControlPaint.DrawBorder3D(pe.Graphics, DisplayRectangle, System.Windows.Forms.Border3DStyle.RaisedInner);
							break;
					}
					break;

					//**************
					//DRAW VFLATSTYLE::Standard style
					//**************
				default:

					if (utilitaires.ThemeRoutines.IsThemeActive() == 1)  
					{
						// The renderer always gets set because State is only ever 1 to 4. The
						// parent background is drawn first so transparent parts of the drop-down
						// element show the parent.
						VisualStyleRenderer renderer = null;
						switch (State)  
						{
		
							case 1:
								renderer = VButtonComboBox._RendererDNormal;
								break;
							case 4:
								renderer = VButtonComboBox._RendererDDisabled;
								break;
							case 3:
								renderer = VButtonComboBox._RendererDPressed;
								break;
							case 2:
								renderer = VButtonComboBox._RendererDHot;
								break;
						}
						renderer.DrawParentBackground(pe.Graphics, this.DisplayRectangle, this);
						renderer.DrawBackground(pe.Graphics, this.DisplayRectangle);
					}
					else  
					{
						switch (State)  
						{
		
							case 1:
								ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Normal);
								break;
		
							case 4:
								ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Inactive);
								break;
		
							case 5:
								ControlPaint.DrawButton(pe.Graphics, new Rectangle(this.DisplayRectangle.X+1, this.DisplayRectangle.Y+1, this.DisplayRectangle.Width-2, this.DisplayRectangle.Height-2), ButtonState.Normal);
								pe.Graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(this.DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width-1, this.DisplayRectangle.Height-1));
								break;
		
							case 3:
								ControlPaint.DrawButton(pe.Graphics, this.DisplayRectangle, ButtonState.Pushed);
								break ;
		
							case 2:
								if (this.Focused == true)  
								{
									ControlPaint.DrawButton(pe.Graphics, new Rectangle(this.DisplayRectangle.X+1, this.DisplayRectangle.Y+1, this.DisplayRectangle.Width-2, this.DisplayRectangle.Height-2), ButtonState.Normal);
									pe.Graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(this.DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width-1, this.DisplayRectangle.Height-1));
								}
								else  
									ControlPaint.DrawButton(pe.Graphics, this.DisplayRectangle, ButtonState.Normal);

								// The focus rectangle is drawn on every state-2 paint, hovered or
								// focused, unlike the flat look, which draws it only when focused.
								ControlPaint.DrawFocusRectangle(pe.Graphics, new Rectangle(DisplayRectangle.X+4, this.DisplayRectangle.Y+4, this.DisplayRectangle.Width-8, this.DisplayRectangle.Height-8), ForeColor, BackColor);
								break;

						}
					}
					break;
			}
		}


	}
}
