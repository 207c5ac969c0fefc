/*
 * Owner-draws the items of a WinForms menu and keeps them in the wrapped menu's own item
 * collection. MeasureItem first reloads the theme colours and flags through UpdateIU, then sizes
 * each item from its caption. DrawItem paints the background, the highlight, an icon or a check or
 * radio glyph, the caption and the shortcut, or a separator line. On a top-level bar, the item at
 * index 0 paints the whole bar band, sizing it in rows from the owning form, and then lays out and
 * draws every other visible item itself. The first such paint hooks the form's Resize event once
 * so that resizing repaints the bar through DrawMenuBar.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using utilitaires;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LoadResources;
using System.Windows.Forms.VisualStyles;

namespace MelnoBex
{
	/// <summary>
	/// Collection that owner-draws the items of a menu. Only items added through Add without an
	/// index or through AddRange get the draw and measure handlers.
	/// </summary>
	public class VMMenuItemCollection : System.Windows.Forms.Menu.MenuItemCollection, System.Collections.IEnumerable
	{
		/// <summary>
		/// Renderers shared by every instance. Each is created on the first draw that runs under an
		/// active visual-style theme and is only read by the glyph code in that same themed case.
		/// </summary>
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRCheckedNormal;
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRUncheckedNormal;
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRCheckedDisabled;
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRUncheckedDisabled;
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererCheckedNormal;
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererUncheckedNormal;
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererCheckedDisabled;
		internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererUncheckedDisabled;
		/// <summary>
		/// Defaults taken from system colours. UpdateIU replaces them with the current user's theme
		/// values on every measure, except in design mode.
		/// </summary>
		private System.Drawing.Color _ColorBar=System.Drawing.SystemColors.Highlight;
        private System.Drawing.Color _ColorText = System.Drawing.SystemColors.MenuText;
        private System.Drawing.Color _ColorSelect = System.Drawing.SystemColors.Highlight;
        private System.Drawing.Color _ColorFond1 = System.Drawing.SystemColors.Control;
        private System.Drawing.Color _ColorFond2 = System.Drawing.SystemColors.ControlLightLight;
        private System.Drawing.Color _ColorFond = System.Drawing.SystemColors.Menu;
		/// <summary>
		/// _PetiteBar adds a 22-pixel strip of _ColorBar at the left of each unhighlighted
		/// drop-down item. _Degrader picks a 45-degree gradient from _ColorFond2 to _ColorFond1 for
		/// the themed bar band instead of one flat theme colour.
		/// </summary>
		private bool _PetiteBar=true;
		private bool _Degrader=true;
 
		/// <summary>
		/// Becomes true once window_Resize is hooked to the form, so later paints of item 0 do not
		/// add the handler again.
		/// </summary>
		private bool _ContoleSize=false;

		/// <summary>
		/// Menu whose own MenuItems collection really holds the items. Add, the indexer, Count,
		/// enumeration, Clear, Remove and IndexOf all go through it.
		/// </summary>
		private System.Windows.Forms.Menu _Menu;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components;

		public VMMenuItemCollection(System.Windows.Forms.Menu pmenu): base(pmenu)
		{
			// The same menu is passed to the base collection and kept here for the delegating
			// members.
			_Menu=pmenu;
			components = new System.ComponentModel.Container();
 
		}
	

		[System.Runtime.InteropServices.DllImport("user32")]
		public static extern int UpdateWindow(IntPtr hwnd);
		/// <summary>
		/// Dessine une un menu
		/// </summary>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		[System.Runtime.InteropServices.DllImport("user32", CharSet=System.Runtime.InteropServices.CharSet.Auto, ExactSpelling=true)]
		public static extern bool DrawMenuBar(System.Runtime.InteropServices.HandleRef hWnd);
		/// <summary>
		/// Dessine le menu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// IsThemeActive returns 1 when a visual-style theme is on. Only then are the renderers
			// built, each one at most once and then reused across draws and instances.
			if (ThemeRoutines.IsThemeActive() == 1)
			{
				if (_RendererRCheckedNormal == null)
				{
					_RendererRCheckedNormal = new VisualStyleRenderer(VisualStyleElement.Button.RadioButton.CheckedNormal);
				}
				if (_RendererRUncheckedNormal == null)
				{
					_RendererRUncheckedNormal = new VisualStyleRenderer(VisualStyleElement.Button.RadioButton.UncheckedNormal);
				}
				if (_RendererRCheckedDisabled == null)
				{
					_RendererRCheckedDisabled = new VisualStyleRenderer(VisualStyleElement.Button.RadioButton.CheckedDisabled);
				}
				if (_RendererRUncheckedDisabled == null)
				{
					_RendererRUncheckedDisabled = new VisualStyleRenderer(VisualStyleElement.Button.RadioButton.UncheckedDisabled);
				}
				if (_RendererCheckedNormal == null)
				{
					_RendererCheckedNormal = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedNormal);
				}
				if (_RendererUncheckedNormal == null)
				{
					_RendererUncheckedNormal = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
				}
				if (_RendererCheckedDisabled == null)
				{
					_RendererCheckedDisabled = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedDisabled);
				}
				if (_RendererUncheckedDisabled == null)
				{
					_RendererUncheckedDisabled = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedDisabled);
				}

			}
            // A caption starting with "-" is drawn as a separator line instead of icon and text.
            // For example, both "-" and "-x" take the separator branch here.
            bool petitset=true;
            if ( ((sender as MenuItem)).Text.Length > 0 && ((sender as MenuItem)).Text.Substring(0,1)=="-")
            {
                petitset = false;
            }
            using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(this._ColorText))
            {
                Rectangle borderedRectangle;
                // True for an item on the top bar, whose parent is the main menu, and false for an
                // item in a drop-down or context menu.
                bool dessinmenu = ((MenuItem)sender).Parent is VMainMenu;
                // The item is highlighted, either because it is selected or because it is
                // hot-lighted under the mouse.
                if (((e.State & (DrawItemState.HotLight | DrawItemState.Selected)) != DrawItemState.None))
                {
                    // A selected top-bar item has its drop-down open. It gets a 7-pixel shadow at
                    // its right edge that fades from black to transparent. The rest of its width,
                    // less 5 pixels, is filled with the menu background and bordered on the left,
                    // top and right only. For example, with bounds 60 wide, the shadow starts at
                    // Left+51 and the fill is 55 wide.
                    if ( (((e.State & DrawItemState.Selected) != DrawItemState.None)) && dessinmenu == true)
                    {
                        borderedRectangle = new Rectangle(e.Bounds.Left + e.Bounds.Width - 9, e.Bounds.Top + 3, 7, e.Bounds.Height - 3);

                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this._ColorFond))
                        {
                            // LinearGradientBrush throws for an empty rectangle, so a very short
                            // item skips the shadow.
                            if ((borderedRectangle.Width > 0) && (borderedRectangle.Height > 0))
                            {
                                using (LinearGradientBrush brush5 = new LinearGradientBrush(borderedRectangle, System.Drawing.Color.Black, System.Drawing.Color.Transparent, 0F, false))
                                {
                                    e.Graphics.FillRectangle(brush5, borderedRectangle);
                                }
                            }
                            borderedRectangle = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 5, e.Bounds.Height);
                            e.Graphics.FillRectangle(brush, borderedRectangle);
                            ControlPaint.DrawBorder3D(e.Graphics, borderedRectangle, Border3DStyle.Flat, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right);
                        }
                    }
                    else
                    {
                        // Only drop-down items get a background fill under the highlight.
                        // ColorCalcul derives two shades from the selection colour, and DrawMenu
                        // or DrawBull then draws the highlight in the item bounds.
                        if (dessinmenu==false)
                        {
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this._ColorFond))
                            {
                                e.Graphics.FillRectangle(brush, e.Bounds);
                            }
                        }
                        Color color1;
                        Color color2;
                        Drawsplus.ColorCalcul(this._ColorSelect, out color1, out color2, false);
                        if (dessinmenu == false)
                        {
                        
                            Drawsplus.DrawMenu(e.Graphics, this._ColorSelect, color1, color2,  e.Bounds);
                        }
                        else
                            Drawsplus.DrawBull(e.Graphics, this._ColorSelect, color1, color2, new Rectangle[] { e.Bounds});

                    }
                }
            else
            {
                // An unhighlighted drop-down item: background fill, then the optional left strip.
                if (dessinmenu == false)
                {
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this._ColorFond))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                    }
                    if (_PetiteBar)
                    {
                        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this._ColorBar))
                        {
                            e.Graphics.FillRectangle(brush, e.Bounds.Left, e.Bounds.Top, 22, e.Bounds.Height);
                        }
                    }

                }
                else
                {

                    // An unhighlighted top-bar item paints the bar band. Without an owning form
                    // nothing is drawn here.
                    Form fen = (((MenuItem)sender)).GetMainMenu().GetForm();
                    if (fen != null)
                    {
                        // Item 0 records where the bar starts. _Top is then read for the row count
                        // and for the band rectangle.
                        if (e.Index == 0)
                        {
                            ((VMainMenu)(((MenuItem)sender)).GetMainMenu())._Top = e.Bounds.Top;
                        }

                        // The Resize hook lets the bar be repainted whenever the form size changes
                        // the number of rows.
                        if (_ContoleSize == false)
                        {
                            fen.Resize += new EventHandler(window_Resize);
                            _ContoleSize = true;
                        }
                        // Number of bar rows: the non-client height above the client area, less
                        // the bar top, divided by the item height, using integer division.
                        // Example: Height 600, client height 540 and _Top 20 give 40 / 20 = 2
                        // rows.
                        // Mono draws an item it has just hidden with a height of 0: no row then.
                        int n1 = e.Bounds.Height == 0 ? 0 : (fen.Height - fen.ClientRectangle.Height - ((VMainMenu)(((MenuItem)sender)).GetMainMenu())._Top) / e.Bounds.Height;
	 
	

                        // Band height is rows times item height. For example, 2 rows of 20 pixels
                        // give a band 40 high.
                        int y = e.Bounds.Height * n1 ;
                        // The band spans the full form width, starting at the recorded bar top.
                        Rectangle recheader = new Rectangle(0, ((VMainMenu)(((MenuItem)sender)).GetMainMenu())._Top, fen.Width, y);
                        // Zero rows or zero width give an empty rectangle, and nothing is painted.
                        if (recheader.Width > 0 && recheader.Height > 0)
                        {
                            LinearGradientBrush brushfond;
                            // With a theme and _Degrader, the band is a 45-degree gradient.
                            // Otherwise both gradient ends use the same theme colour, which paints
                            // it flat.
                            if (ThemeRoutines.IsThemeActive() == 1)
                            {
                                if (_Degrader)
                                {
                                    brushfond = new LinearGradientBrush(recheader, _ColorFond2, _ColorFond1, 45F, false);
                                }
                                else
                                {
                                    brushfond = new LinearGradientBrush(recheader, Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1, Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1, 45F, false);
                                }
                            }
                            else
                                brushfond = new LinearGradientBrush(recheader, Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1, Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1, 45F, false);

                            // Item 0 fills the whole band and then draws all other visible items
                            // at positions it computes itself. Every other item only fills its own
                            // bounds with the band brush.
                            if (e.Index == 0)
                            {



                                recheader = new Rectangle(e.Bounds.Left, ((VMainMenu)(((MenuItem)sender)).GetMainMenu())._Top, fen.DisplayRectangle.Width, y);
	

                                // The band is filled through a Graphics built on the raw device
                                // context. The context must be released before e.Graphics is used
                                // again for the items below.
                                IntPtr hdc = e.Graphics.GetHdc();
                                //Dessine le contenur
                                using (Graphics g = Graphics.FromHdc(hdc))
                                {
                                    g.FillRectangle(brushfond, recheader);


                                }
                                e.Graphics.ReleaseHdc(hdc);

                                // Layout cursor: hautmenu is the current row height, positiony the
                                // current row top, and positionx starts just after item 0.
                                int hautmenu = e.Bounds.Height;
                                int positiony = e.Bounds.Y;
                                int positionx = e.Bounds.X + e.Bounds.Width;
                                // Item 0 is measured again to get its bare text width. hauteurMax
                                // is the extra width the system gave item 0 beyond that text
                                // width, and the same padding is added to every other item. For
                                // example, bounds 70 wide with a measured width of 50 give 20.
                                VMMenuItem it = this[0];

                                //calcul la taille du menus
                                MeasureItemEventArgs me2 = new MeasureItemEventArgs(e.Graphics, 0);
                                it.PaintOnMeasureItem(me2);

                                int hauteurMax = e.Bounds.Width - me2.ItemWidth;


                                // Starts at 1 because item 0 is the one drawing. Hidden items are
                                // skipped and take no space.
                                for (int i = 1; i < this.Count; i++)
                                {
                                    VMMenuItem menu = this[i];
                                    if (menu.Visible == true)
                                    {
                                        MeasureItemEventArgs me = new MeasureItemEventArgs(e.Graphics, i);
                                        menu.PaintOnMeasureItem(me);


                                        Rectangle rec = new Rectangle();

                                        //pour la calcul de la hauteur
                                        if (hautmenu < e.Bounds.Height)
                                        {
                                            hautmenu = e.Bounds.Height;
                                        }

                                        //faire un retour chariot s'il est dans la marge
                                        if (fen.DisplayRectangle.Width < (me.ItemWidth + positionx))
                                        {
                                            positiony = positiony + hautmenu;
                                            hautmenu = 0;
                                            positionx = (e.Bounds.Left);


                                        }

                                        rec.Y = positiony;
                                        rec.X = positionx;
                                        // The item rectangle and the x advance both use the
                                        // measured width plus padding, and the height is item 0's
                                        // height.
                                        rec.Width = (me.ItemWidth+ hauteurMax);
                                        rec.Height = e.Bounds.Height;
	

                                        positionx += me.ItemWidth + hauteurMax; ;

                                        // A new event argument with state None and the theme menu
                                        // font is handed to the item's PaintOnDrawItem for its
                                        // computed rectangle.
                                        System.Windows.Forms.DrawItemEventArgs e2 = new DrawItemEventArgs(e.Graphics, Parametre.CurrentUser.Params.Theme.ParamsFontMenu, rec, i, DrawItemState.None);

                                        menu.PaintOnDrawItem(e2);

                                    }
                                }
                            }
                            else
                            {

                                e.Graphics.FillRectangle(brushfond, e.Bounds);


                            }

                        }
                    }

                }
            }

        // Ordinary items get an icon or glyph, then text. Separator captions take the else branch
        // at the end.
        if (petitset) // menus
        {
        // Icon and glyph are drawn only for drop-down items. The image source is chosen in order:
        // the main menu's IconMenu list when IndexIcon is non-negative, then an Image already set,
        // then a named icon loaded at size 16 from the icon pack. When IconMenu is set and
        // IndexIcon is at or past the list's end, the image is left unchanged.
        if (!(((MenuItem)sender).Parent is VMainMenu) )
         {
        {
                    if (((VMMenuItem)sender).GetMainMenu().IconMenu != null && ((VMMenuItem)sender).IndexIcon >= 0)
                    {
                        if (((VMMenuItem)sender).IndexIcon < ((VMMenuItem)sender).GetMainMenu().IconMenu.Images.Count)
                        {
                            ((VMMenuItem)sender).Image = (System.Drawing.Bitmap)((VMMenuItem)sender).GetMainMenu().IconMenu.Images[((VMMenuItem)sender).IndexIcon];
                        }
                    }
                    else if (((VMMenuItem)sender).Image != null)
                    {
                        ((VMMenuItem)sender).Image = (System.Drawing.Bitmap)((VMMenuItem)sender).Image;

                    }
                    else if (((VMMenuItem)sender).ImageFromIconPack != null && ((VMMenuItem)sender).ImageFromIconPack.Trim() != "")
                    {
                        ((VMMenuItem)sender).Image = (System.Drawing.Bitmap)LoadResources.LoadPack.Images(((VMMenuItem)sender).ImageFromIconPack, 16);
                        // A name that loads no image is cleared, so later paints do not try to
                        // load it again.
                        if (((VMMenuItem)sender).Image == null)
                        {
                            ((VMMenuItem)sender).ImageFromIconPack = "";
                        }
                    }
        }
						
							// The icon takes priority over a check glyph: ActiveChecked is used
							// only when there is no image.
							if (((VMMenuItem)sender).Image != null)
                            {
                                Image image = ((VMMenuItem)sender).Image;
                                Rectangle destRect = new Rectangle();
                                Rectangle sourceRect = new Rectangle();
                                System.Drawing.Imaging.ImageAttributes attributes = new ImageAttributes();
                                Point[] destParaAlefaire = new Point[3];

                                // Unselected or disabled items draw the image at the left edge,
                                // top+3, as a square of side height-6. Disabled items are
                                // recoloured through CalculDisable with GrayText. The source is a
                                // centred crop of the same size. For example, an item 22 high
                                // gives 16 pixels, and a 32×32 image uses source (8,8,16,16).
                                if (((e.State & DrawItemState.Selected) == DrawItemState.None) || !((MenuItem)sender).Enabled)
                                {

                                    destRect.X = e.Bounds.Left;
                                    destRect.Y = e.Bounds.Top + 3;
                                    destRect.Width = e.Bounds.Height - 6;
                                    destRect.Height = e.Bounds.Height - 6;
                                    sourceRect = new Rectangle((image.Width - destRect.Height) / 2, (image.Height - destRect.Height) / 2, destRect.Height, destRect.Height);


                                    // DrawImage with three points takes the upper-left,
                                    // upper-right and lower-left corners of the destination.
                                    destParaAlefaire[0].X = destRect.X;
                                    destParaAlefaire[0].Y = destRect.Y;
                                    destParaAlefaire[1].X = destRect.X + destRect.Width;
                                    destParaAlefaire[1].Y = destRect.Y;
                                    destParaAlefaire[2].X = destRect.X;
                                    destParaAlefaire[2].Y = destRect.Y + destRect.Height;

                                    if (!((MenuItem)sender).Enabled)
                                    {
                                        Drawsplus.CalculDisable(ref attributes, System.Drawing.SystemColors.GrayText);
                                    }
                                    e.Graphics.DrawImage(image, destParaAlefaire, sourceRect, System.Drawing.GraphicsUnit.Pixel, attributes);
                                }
                                else
                                {
                                    // A selected, enabled item draws the image twice: first tinted
                                    // with Black at +3,+3 as a shadow, then untinted one pixel up
                                    // and left at +2,+2, so the icon looks raised.
                                    destRect.X = e.Bounds.Left + 3;
                                    destRect.Y = e.Bounds.Top + 3;
                                    destRect.Width = e.Bounds.Height - 6;
                                    destRect.Height = e.Bounds.Height - 6;
                                    sourceRect = new Rectangle((image.Width - destRect.Height) / 2, (image.Height - destRect.Height) / 2, destRect.Height, destRect.Height);
                                    Drawsplus.CalculDisable(ref attributes, System.Drawing.Color.Black);

                                    destParaAlefaire[0].X = destRect.X;
                                    destParaAlefaire[0].Y = destRect.Y;
                                    destParaAlefaire[1].X = destRect.X + destRect.Width;
                                    destParaAlefaire[1].Y = destRect.Y;
                                    destParaAlefaire[2].X = destRect.X;
                                    destParaAlefaire[2].Y = destRect.Y + destRect.Height;

                                    e.Graphics.DrawImage(image, destParaAlefaire, sourceRect, System.Drawing.GraphicsUnit.Pixel, attributes);
                                    // Clears the tint so the second draw shows the image's own
                                    // colours.
                                    attributes.ClearColorMatrix();
                                    
                                    destRect.X = e.Bounds.Left + 2;
                                    destRect.Y = e.Bounds.Top + 2;
					
                                    sourceRect = new Rectangle((image.Width - destRect.Height) / 2, (image.Height - destRect.Height) / 2, destRect.Height, destRect.Height);
                                    destParaAlefaire[0].X = destRect.X;
                                    destParaAlefaire[0].Y = destRect.Y;
                                    destParaAlefaire[1].X = destRect.X + destRect.Width;
                                    destParaAlefaire[1].Y = destRect.Y;
                                    destParaAlefaire[2].X = destRect.X;
                                    destParaAlefaire[2].Y = destRect.Y + destRect.Height;
							
                                    e.Graphics.DrawImage(image, destParaAlefaire, sourceRect, System.Drawing.GraphicsUnit.Pixel, attributes);
                                }
                            }
							else if ( ((VMMenuItem)sender).ActiveChecked)
							{
								Rectangle destRect = new Rectangle();
								destRect.X = e.Bounds.Left + 3;
								destRect.Y = e.Bounds.Top + 3;
								destRect.Width = e.Bounds.Height - 6;
								destRect.Height = e.Bounds.Height - 6;
								// Under a theme, the renderer is chosen by RadioCheck, then
								// Enabled, then Checked. If the chosen renderer is null, no glyph
								// is drawn.
								if (ThemeRoutines.IsThemeActive() == 1)
								{
									System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer = null;
									if (((MenuItem)sender).RadioCheck)
									{
										if (((MenuItem)sender).Enabled)
										{
											try
											{
												if (((MenuItem)sender).Checked)
												{
													renderer = _RendererRCheckedNormal;
												}
												else
												{
													renderer = _RendererRUncheckedNormal;
												}
											}
											catch
											{
											}
										}
										else
										{
											try
											{
												if (((MenuItem)sender).Checked)
												{
													renderer = _RendererRCheckedDisabled;
												}
												else
												{
													renderer = _RendererRUncheckedDisabled;
												}
											}
											catch
											{
											}

										}
									}
									else if (((MenuItem)sender).Enabled)
									{
										try
										{
											if (((MenuItem)sender).Checked)
											{
												renderer = _RendererCheckedNormal;
											}
											else
											{
												renderer = _RendererUncheckedNormal;
											}
										}
										catch
										{
										}

									}
									else
									{
										try
										{
											if (((MenuItem)sender).Checked)
											{
												renderer = _RendererCheckedDisabled;
											}
											else
											{
												renderer = _RendererUncheckedDisabled;
											}
										}
										catch
										{
										}

									}
									if (renderer != null)
									{
										renderer.DrawBackground(e.Graphics, destRect);
									}
								}
								else
								{
									// Without a theme, ControlPaint draws a flat glyph, using
									// Inactive for a disabled item and adding Checked when the
									// item is checked.
									System.Windows.Forms.ButtonState buttonState = ButtonState.Normal;

									if (((MenuItem)sender).Enabled)
									{
										buttonState = ButtonState.Normal;
									}
									else
									{
										buttonState = ButtonState.Inactive;
									}

									if (((MenuItem)sender).Checked)
									{
										if (!((MenuItem)sender).RadioCheck)
										{
											ControlPaint.DrawCheckBox(e.Graphics, destRect, System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Flat | buttonState);
										}
										else
										{
											ControlPaint.DrawRadioButton(e.Graphics, destRect, System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Flat | buttonState);
										}
									}
									else
									{
										if (!((MenuItem)sender).RadioCheck)
										{
											ControlPaint.DrawCheckBox(e.Graphics, destRect, System.Windows.Forms.ButtonState.Flat | buttonState);
										}
										else
										{
											ControlPaint.DrawRadioButton(e.Graphics, destRect, System.Windows.Forms.ButtonState.Flat | buttonState);
										}
									}
								}
							}
         }
		
							// Drop-down text starts 25 pixels in to leave room for the icon and
							// strip, while top-bar text starts 5 pixels in.
							RectangleF layoutRectangle;
							//Si menus
							if (!(((MenuItem)sender).Parent is VMainMenu))
							{
								layoutRectangle = new RectangleF(e.Bounds.Left + 25, e.Bounds.Top + 2, (e.Bounds.Width - 1) - 25, e.Bounds.Height - 2);
							}
							else
							{
								layoutRectangle = new RectangleF(e.Bounds.Left + 5, e.Bounds.Top + 2, (e.Bounds.Width - 1)-5, e.Bounds.Height - 2);
							}

							// One line, vertically centred and cut with an ellipsis when too long.
							// HotkeyPrefix.Show turns a single & into an underline under the next
							// character.
							StringFormat textRenderFormat = new StringFormat();
							textRenderFormat.Trimming = StringTrimming.EllipsisCharacter;
							textRenderFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
							textRenderFormat.LineAlignment = StringAlignment.Center;
							textRenderFormat.HotkeyPrefix = HotkeyPrefix.Show;
							// The shortcut is drawn right-aligned in the same rectangle as the
							// caption, using the name of the Shortcut enum value. Disabled items
							// draw both through DrawStringDisabled instead.
							if (((MenuItem)sender).Enabled)
							{
								e.Graphics.DrawString(((MenuItem)sender).Text, Parametre.CurrentUser.Params.Theme.ParamsFontMenu, brush2, layoutRectangle, textRenderFormat);
								if (((MenuItem)sender).ShowShortcut && (((MenuItem)sender).Shortcut != Shortcut.None))
								{
									textRenderFormat.Alignment = StringAlignment.Far;
									e.Graphics.DrawString(((Shortcut)((MenuItem)sender).Shortcut).ToString(), Parametre.CurrentUser.Params.Theme.ParamsFontMenu, brush2, layoutRectangle, textRenderFormat);
								}
							}
							else
							{
								ControlPaint.DrawStringDisabled(e.Graphics, ((MenuItem)sender).Text, Parametre.CurrentUser.Params.Theme.ParamsFontMenu, System.Drawing.SystemColors.ControlLightLight, layoutRectangle, textRenderFormat);
								if (((MenuItem)sender).ShowShortcut && (((MenuItem)sender).Shortcut != Shortcut.None))
								{
									textRenderFormat.Alignment = StringAlignment.Far;
									ControlPaint.DrawStringDisabled(e.Graphics, ((Shortcut)((MenuItem)sender).Shortcut).ToString(), Parametre.CurrentUser.Params.Theme.ParamsFontMenu, System.Drawing.SystemColors.ControlLightLight, layoutRectangle, textRenderFormat);
								}
							}

						}
						else
						{
							// A separator is a 2-pixel line at Top+3, running from Left+25 to the
							// right edge, in a gradient from the bar colour to the background.
							LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, _ColorBar, _ColorFond, 0f, false);
							Pen pen2 = new Pen(brush, 2f);
							e.Graphics.DrawLine(pen2, (float) (e.Bounds.Left + 25), (float) (e.Bounds.Top + 3), (float) e.Bounds.Right, (float) (e.Bounds.Top + 3));
						}
            }
		}
		/// <summary>
		/// Resize de la fen^tre
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void window_Resize(object sender, EventArgs e)
		{
			// Item 0 leads to the owning form, and DrawMenuBar makes Windows repaint its menu bar
			// so the band is redrawn with the new row count.
			VMMenuItem menu = this[0];
			Form fen = menu.GetMainMenu().GetForm();
			if (fen != null)
			{
				DrawMenuBar(new HandleRef(fen, fen.Handle));

			}
		}
		/// <summary>
		/// Calcule la taille du menu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem1_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// The theme is reloaded on every measure, so drawing uses the colours loaded by the
			// most recent measure.
			UpdateIU();
	 
			// The same theme menu font is used for drawing, so measured and drawn sizes agree.
			System.Drawing.Font font = Parametre.CurrentUser.Params.Theme.ParamsFontMenu;
			System.Windows.Forms.MenuItem mi1 =(System.Windows.Forms.MenuItem)sender;

			// Only a caption that is exactly "-" gets separator sizing, 6 high and 0 wide. A
			// caption such as "-x" is measured as text.
			if (mi1.Text !="-")
			{
				SizeF sf;

				string text=mi1.Text;
				// Mnemonic markers are removed before measuring: "&&" stays as one literal "&" and
				// a single "&" disappears. For example, "Save && &Quit" becomes "Save ## Quit" and
				// then "Save & Quit".
				if (text.Contains("&&"))
				{
					text=text.Replace("&&","##");
					text=text.Replace("&","");
					text=text.Replace("##","&");
				}
				else 
				{
					text=text.Replace("&","");
				}
				// Two spaces separate the caption from the shortcut name so the width covers both.
				if ((mi1.ShowShortcut ) && ((mi1.Shortcut) != Shortcut.None))    
				{
					 sf= e.Graphics.MeasureString(text+"  "+(mi1.Shortcut).ToString(), font);
				}
				else
				{
					sf = e.Graphics.MeasureString(text, font);
				}
			
				// Height is the truncated text height plus 11. For example, 15.4 gives 26.
				e.ItemHeight=(int) sf.Height + 11; 

      
				// Top-bar items get the bare text width. Drop-down items get 15 extra pixels, or
				// 30 when they have sub-items.
				if ((mi1.Parent  ) is VMainMenu)     
				{   
					
					e.ItemWidth=(int) sf.Width ; 
				}
				else
				{
					if (mi1.MenuItems.Count>0)
					{
						e.ItemWidth=(int) sf.Width +30; 
					}
					else
					{
						e.ItemWidth=(int) sf.Width +15; 
					}
				
				}

			}
			else
			{
				e.ItemHeight=6;
				e.ItemWidth=0;  
			}
	 
	 
		}
		/// <summary>
		/// Retourne le Menu Principal
		/// </summary>
		/// <returns></returns>
		public virtual VMainMenu GetMainMenu()
		{
			// Returns null when the wrapped menu is not a VMainMenu.
			return _Menu as VMainMenu;
		}
		/// <summary>
		/// <b>Ajoute une options de menu</b>
		/// </summary>
		/// <param name="menuItem">qui permet de créé le menu</param>
		/// <returns></returns>
		public virtual int Add(VMMenuItem menuItem)
		{	
			// This overload, which the caption overloads use too, attaches the draw and measure
			// handlers and sets OwnerDraw. It acts on the last item, the one just added.
			int ret=_Menu.MenuItems.Add(menuItem);
			// The just-added item is found as the last entry of the menu's collection.
			_Menu.MenuItems[_Menu.MenuItems.Count-1].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
			_Menu.MenuItems[_Menu.MenuItems.Count-1].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItem);
			_Menu.MenuItems[_Menu.MenuItems.Count-1].OwnerDraw=true;
			return ret;

		}
		/// <summary>
		/// <param name="index">Emplacement</param>
		/// <param name="item">qui permet de créé le menu</param>
		/// </summary>
		/// <returns></returns>
		public virtual int Add(int index,VMMenuItem item)
		{
			return _Menu.MenuItems.Add(index,item);
		}
		/// <summary>
		/// <b>Ajoute une options de menu</b>
		/// </summary>
		/// <param name="caption">caption pour la création du menu</param>
		/// <returns>VMMenuItem</returns>
		public virtual VMMenuItem Add(string caption)
		{
			// Each caption overload builds the item and routes it through Add, so it is
			// owner-drawn.
			VMMenuItem item = new VMMenuItem(caption);
			Add(item);
			return item;
		}
		/// <summary>
		/// <b>Ajoute une options de menu</b>
		/// </summary>
		/// <param name="caption">caption pour la création du menu</param>
		/// <param name="onClick">Evenement onClick</param>
		/// <returns>VMMenuItem</returns>
		public virtual VMMenuItem Add(string caption,System.EventHandler onClick)
		{
			VMMenuItem item = Add(caption);
			item.Click += onClick;
			return item;
		}

		/// <summary>
		/// <b>Ajoute une options de menu</b>
		/// </summary>
		/// <param name="caption">caption pour la création du menu</param>
		/// <param name="Item">Sous menu</param>
		/// <returns>VMMenuItem</returns>
		public virtual VMMenuItem Add(string caption,VMMenuItem[] Item)
		{
			VMMenuItem item = Add(caption);
			// A null array leaves the new item without sub-items.
			if (Item != null)
				item.MenuItems.AddRange(Item);
			return item;

		}
		/// <summary>
		/// <b>Retourne l'index de l'options</b>
		/// </summary>
		/// <param name="index"></param>
		/// <returns>VMMenuItem</returns>
		new public VMMenuItem this [int index]
		{
			get
			{
				// Returns null for an index whose item is not a VMMenuItem.
				return _Menu.MenuItems[index] as VMMenuItem;
			}
		}
		// The items are kept by the menu's own collection (Add writes there), so counting,
		// listing and removing go through it too.
		new public int Count
		{
			get { return _Menu.MenuItems.Count; }
		}
		new public System.Collections.IEnumerator GetEnumerator()
		{
			return _Menu.MenuItems.GetEnumerator();
		}
		public override void Clear()
		{
			_Menu.MenuItems.Clear();
		}
		public override void Remove(MenuItem item)
		{
			_Menu.MenuItems.Remove(item);
		}
		/// <summary>
		/// <b>Ajoute plusieurs options de menu</b>
		/// </summary>
		/// <param name="menuItem"></param>
		public virtual void AddRange(VMMenuItem[] menuItem)
		{
			// Every item goes through Add, so each one gets the handlers. The array itself must
			// not be null.
			foreach(VMMenuItem m in menuItem)
				Add(m);
		}


	 
		/// <summary>
		/// <b>Retourne l'index de l'objet de l'objet </b>
		/// </summary>
		/// <param name="value">VMMenuItem</param>
		/// <returns></returns>
		public virtual int IndexOf(VMMenuItem value)
		{
			// Returns -1 when the item is not in the menu.
			return _Menu.MenuItems.IndexOf(value);
		}
		/// <summary>
		/// Met à jour les couleurs du thème
		/// </summary>
		private void UpdateIU()
		{
			
			// In design mode the colours keep their current values, which at first are the system
			// colours set on the fields.
			if(Parametre.Params.DesignMode) return ;
			_ColorText = Parametre.CurrentUser.Params.Theme.ParamsCouleurTextMenu;
			_ColorSelect = Parametre.CurrentUser.Params.Theme.ParamsCouleurSelecteMenu;
			_ColorFond = Parametre.CurrentUser.Params.Theme.ParamsCouleurFondMenu;
			_ColorFond1 = Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1;
			_ColorFond2 = Parametre.CurrentUser.Params.Theme.ParamsCouleurfond2;
			_ColorBar = Parametre.CurrentUser.Params.Theme.ParamsCouleurBarMenu;
			_PetiteBar = Parametre.CurrentUser.Params.Theme.ParamsBar;
			_Degrader = Parametre.CurrentUser.Params.Theme.ParamsDegrade;


		}
	}
}
