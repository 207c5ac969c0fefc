/*
 * Owner-draws the items of a menu. Add puts each VMenuItem into the wrapped menu's own item
 * collection and hooks it to menuItem1_MeasureItem and menuItem1_DrawItem. Measuring refreshes
 * colors from the current user's theme and sizes normal items, separators and special captions.
 * Drawing paints background, optional left band, an icon or check/radio box, the text and a
 * right-hand text or shortcut. Captions starting with "-", other than a lone "-", are laid out by
 * DrawSpecialItem in both passes. The visual-style renderers are static, built on the first themed
 * paint and shared by all instances.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using utilitaires;  
using LoadResources;
namespace MelnoBex
{
	public class VMenuItemCollection: Menu.MenuItemCollection, System.Collections.IEnumerable
	{
        /// <summary>
        /// Shared by all collections and filled lazily in menuItem1_DrawItem while a visual theme
        /// is active; the R ones serve radio items, the others check boxes.
        /// </summary>
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRCheckedNormal = null;
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRUncheckedNormal = null;
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRCheckedDisabled = null;
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererRUncheckedDisabled = null ;
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererCheckedNormal = null;
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererUncheckedNormal = null;
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererCheckedDisabled = null;
        internal static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererUncheckedDisabled = null ;

        /// <summary>
        /// Set by the constructor; GetMainMenu casts it and returns null when it is not a
        /// VMainMenu.
        /// </summary>
        System.Windows.Forms.Menu menu;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Lays out a special caption and returns its size: with DrawItemEventArgs it also paints,
        /// with MeasureItemEventArgs it only measures, and with any other argument it returns 0 by
        /// 0. After the leading '-', each leading '^' adds 4 pixels of indent and '|' splits lines.
        /// Within a line, '¨' toggles between bold and normal font, starting with bold, and a bold
        /// segment beginning with '`' uses a bold font at 95% size.
        /// </summary>
        private System.Drawing.SizeF DrawSpecialItem(MenuItem sender, object param)
        {
            bool isDraw = false;
            System.Drawing.SizeF size= new SizeF(0, 0);
                System.Drawing.RectangleF rectangle = new RectangleF();
            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
            drawFormat.LineAlignment = StringAlignment.Center;
            Brush brushText = new SolidBrush(ColorFond2);

            Graphics graphics;
            System.Drawing.Font font;
            System.Drawing.Font fontnormal = Parametre.CurrentUser.Params.Theme.ParamsFontMenu;
            Font fontspecial = new System.Drawing.Font(fontnormal.FontFamily, fontnormal.Size * 0.95F, FontStyle.Bold);
            Font fontbold = new System.Drawing.Font(fontnormal, FontStyle.Bold);
            
            if (param is DrawItemEventArgs)
            {
                DrawItemEventArgs drawe = (DrawItemEventArgs)param;
                graphics = drawe.Graphics;
                isDraw = true;
                // In draw mode the whole item is filled with the bar color, then text is kept 2
                // pixels inside each edge.
                rectangle = drawe.Bounds;
                graphics.FillRectangle(new System.Drawing.SolidBrush(ColorBar), rectangle);
                rectangle.X = rectangle.X + 2;
                rectangle.Y = rectangle.Y + 2;
                rectangle.Width = rectangle.Width - 4;
                rectangle.Height = rectangle.Height - 4;
            }
            else if (param is MeasureItemEventArgs)
            {
                MeasureItemEventArgs measuree = (MeasureItemEventArgs)param;
                graphics = measuree.Graphics;
            }
            else
            {
                return size;
            }
           
            size.Height += 2f;

            //Regarde combien de ^ il faut en remarge
            int cMarge =0 ;
            // Both callers pass only captions that start with '-' and are longer than "-", so the
            // first character is dropped unread.
            string ligne = sender.Text.Substring(1); //On retire le -
            while (ligne.Length > 0)
            {
                if (ligne[0] != '^')
                {
                    break;
                }
                cMarge += 4;
                ligne = ligne.Substring(1);
            }
            string caption = ligne;
            foreach (string linetxt in caption.Split('|'))
            {
                // The line's height comes from measuring it whole in bold; its width is rebuilt
                // segment by segment below.
                System.Drawing.SizeF sizetxt = graphics.MeasureString(linetxt, fontbold);
                sizetxt.Width = 0;
                bool isBold = true;
                // Example: "Total¨ 12" draws "Total" in bold and " 12" in the normal font, the
                // second starting where the first ended.
                foreach (string word in linetxt.Split('¨'))
                {
                    string wordtext = word;
                    if (isBold)
                    {
                        font = fontbold;
                        if ((wordtext.Length > 0) && (wordtext[0] == '`'))
                        {
                            wordtext = wordtext.Substring(1); //supprime le `
                            font = fontspecial;
                        }
 
                    }
                    else
                        font = fontnormal;

                    // Empty segments draw nothing but still flip the bold state, so "¨¨x" shows x
                    // in bold.
                    if (wordtext != "")
                    {
                        //Affiche
                        if (isDraw)
                             graphics.DrawString(wordtext,
                                                    font,
                                                    brushText,
                                                   new RectangleF(rectangle.Left + sizetxt.Width + cMarge,
                                                                 rectangle.Top +size.Height ,
                                                                 rectangle.Width - sizetxt.Width-cMarge,
                                                                 sizetxt.Height),
                                                      drawFormat);
                        // Each drawn segment advances the width by its measured width plus the
                        // indent.
                        sizetxt.Width += Drawsplus.MeasureDisplayStringWidth(graphics, wordtext, font)+cMarge;
                    
                    }
                    isBold = !isBold;
                }

                // The widest line sets the returned width.
                if (sizetxt.Width > size.Width)
                {
                    size.Width = sizetxt.Width;
                }
                size.Height += sizetxt.Height + 2f;
               
            }
            size.Height += 4F;
            return size;
        }

        /// <summary>
        /// Defaults used until IUpdateIU copies the theme in; they stay in design mode.
        /// </summary>
        private Color ColorBar = SystemColors.Highlight;
		private Color ColorText = SystemColors.MenuText;
		private Color ColorSelect = SystemColors.Highlight;
		private Color ColorFond1 = SystemColors.Control;
		private Color ColorFond2 = SystemColors.ControlLightLight;
		private Color ColorFond = SystemColors.Menu;
		/// <summary>
		/// When true, a 22-pixel band in the bar color is painted down the left of each item, under
		/// the icon or check box.
		/// </summary>
		private bool PetiteBar = true;

        /// <summary>
        /// Paints one owner-drawn item. A caption starting with "-" is not a normal item: exactly
        /// "-" is a separator line, and anything longer goes to DrawSpecialItem. Normal items get
        /// background, optional left band, selection highlight, an icon or check mark, then the
        /// text at 25 pixels from the left.
        /// </summary>
        private void menuItem1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Pour les boutons radio (VisualStyleElement.Button.RadioButton.CheckedNormal)

            if (utilitaires.ThemeRoutines.IsThemeActive()==1)
            {
                // Each renderer is built once, on the first paint with a theme active; later
                // paints reuse it.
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

                // Pour les boutons non radio (VisualStyleElement.Button.CheckBox.CheckedNormal)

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
			bool isMenu=true;
			if ((((MenuItem)sender).Text.Length > 0 ) && ((MenuItem)sender).Text.Substring(0,1)=="-")
				isMenu=false;
			// The default background is covered right away by the menu color fill.
			e.DrawBackground();
			
            Brush brushText = new SolidBrush(ColorText);

			Brush brushFond = new SolidBrush(ColorFond);
			e.Graphics.FillRectangle(brushFond,e.Bounds);

            if (PetiteBar)
            {
                Brush brushBack = new SolidBrush(ColorBar);
                e.Graphics.FillRectangle(brushBack, e.Bounds.Left, e.Bounds.Top, 22, e.Bounds.Height);
            }

			// The selection highlight is drawn only for normal items; ColorCalcul derives its two
			// gradient colors from ColorSelect.
			if ((e.State & DrawItemState.Selected) != 0)
			{
				if (isMenu)
				{
					Color c1,c2;
					utilitaires.Drawsplus.ColorCalcul(ColorSelect,out c1,out c2,false);
						utilitaires.Drawsplus.DrawMenu(e.Graphics,ColorSelect,c1,c2,e.Bounds);
				}
			}


            System.Drawing.RectangleF Rect;
            System.Drawing.Image image;
			if (isMenu)
			{
				// dessine image
				if ((((VMenuItem)sender).GetContextMenu().IconMenu!=null) && (((VMenuItem)sender).IndexIcon>=0))
				{
					if (((VMenuItem)sender).IndexIcon< ((VMenuItem)sender).GetContextMenu().IconMenu.Images.Count)
						((VMenuItem)sender).Image=(Bitmap)((VMenuItem)sender).GetContextMenu().IconMenu.Images[((VMenuItem)sender).IndexIcon];
				}
				else if (((VMenuItem)sender).Image!=null)
						((VMenuItem)sender).Image=(Bitmap)((VMenuItem)sender).Image;
				else if ((((VMenuItem)sender).ImageFromIconPack != null) && 
					(((VMenuItem)sender).ImageFromIconPack.Trim() != ""))
				{
					((VMenuItem)sender).Image=(Bitmap)LoadResources.LoadPack.Images(((VMenuItem)sender).ImageFromIconPack);
					// A failed icon-pack load clears the name, so the load is not tried again on
					// later paints.
					if (((VMenuItem)sender).Image==null)
					{
						((VMenuItem)sender).ImageFromIconPack="";
					}
				}
				if (((VMenuItem)sender).Image!=null)
				{
					image=((VMenuItem)sender).Image;

				// Fits the icon in a square of the bounds height minus 6, 3 pixels in from the
				// top-left, and takes a same-size square from the middle of the image. A 22-pixel
				// item with a 32 by 32 image gives a 16 by 16 box and the source square (8, 8, 16,
				// 16).
				System.Drawing.Rectangle rc= new Rectangle();
    				System.Drawing.Rectangle rcsrc= new Rectangle();
	
				ImageAttributes imgattr= new ImageAttributes();
				// The three points are the destination's upper-left, upper-right and lower-left
				// corners, the form DrawImage takes for a parallelogram.
				Point[] ptlist= new Point[3];
				// Unselected or disabled items draw the icon once; a disabled item is tinted
				// toward GrayText through the image attributes.
				if (((e.State & DrawItemState.Selected)==0) ||
					   (!((MenuItem)sender).Enabled))
				   {
					rc.X=e.Bounds.Left +3;
					rc.Y=e.Bounds.Top +3;
					rc.Width=e.Bounds.Height-6;
					rc.Height=e.Bounds.Height-6;

					rcsrc=new Rectangle((image.Width-rc.Height)/2,(image.Height-rc.Height)/2,
						rc.Height,rc.Height);


					ptlist[0].X=rc.X;
					ptlist[0].Y=rc.Y;
					ptlist[1].X=rc.X+rc.Width;
					ptlist[1].Y=rc.Y;
					ptlist[2].X=rc.X;
					ptlist[2].Y=rc.Y+rc.Height;
					if (!((MenuItem)sender).Enabled)
						Drawsplus.CalculDisable(ref imgattr,SystemColors.GrayText);
				  }
				   else
				   {// pour faire les ombres sous l'icone


					// Selected and enabled: a black-tinted copy is drawn 3 pixels in as a shadow.
					// The color matrix is then cleared and the icon is drawn 2 pixels in, one
					// pixel up and left of its shadow.
					rc.X=e.Bounds.Left +3;
					rc.Y=e.Bounds.Top +3;
					rc.Width=e.Bounds.Height-6;
					rc.Height=e.Bounds.Height-6;

					rcsrc=new Rectangle((image.Width-rc.Height)/2,(image.Height-rc.Height)/2,
						rc.Height,rc.Height);

					Drawsplus.CalculDisable(ref imgattr,Color.Black);


					ptlist[0].X=rc.X;
					ptlist[0].Y=rc.Y;
					ptlist[1].X=rc.X+rc.Width;
					ptlist[1].Y=rc.Y;
					ptlist[2].X=rc.X;
					ptlist[2].Y=rc.Y+rc.Height;
					e.Graphics.DrawImage(image,ptlist,rcsrc,GraphicsUnit.Pixel,imgattr);

					imgattr.ClearColorMatrix();

					rc.X=e.Bounds.Left +2;
					rc.Y=e.Bounds.Top +2;
					rcsrc=new Rectangle((image.Width-rc.Height)/2,(image.Height-rc.Height)/2,
						rc.Height,rc.Height);


					ptlist[0].X=rc.X;
					ptlist[0].Y=rc.Y;
					ptlist[1].X=rc.X+rc.Width;
					ptlist[1].Y=rc.Y;
					ptlist[2].X=rc.X;
					ptlist[2].Y=rc.Y+rc.Height;
				}

					// et on dessine
				
				e.Graphics.DrawImage(image,ptlist,rcsrc,GraphicsUnit.Pixel,imgattr);
				
				} else if (((VMenuItem)sender).ActiveChecked)  //--------------------------------
				{
					// Check and radio marks use a square of the bounds height minus 6, placed 1
					// pixel from the left and 3 from the top.
					System.Drawing.Rectangle rcsrc= new Rectangle();
					rcsrc.X=e.Bounds.Left +1;
					rcsrc.Y=e.Bounds.Top +3;
					rcsrc.Width=e.Bounds.Height-6;
					rcsrc.Height=e.Bounds.Height-6;

					if (utilitaires.ThemeRoutines.IsThemeActive()==1)  //------------------------
					{
						VisualStyleRenderer renderer = null;
						// Picks one of the eight cached renderers from RadioCheck, Enabled and
						// Checked.
						if (((MenuItem)sender).RadioCheck == true)
						{
							if (((MenuItem)sender).Enabled)
							{
									// Pour les boutons radio (VisualStyleElement.Button.RadioButton.CheckedNormal)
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
								catch {}
							}
							else
							{

								// Pour les boutons radio (VisualStyleElement.Button.RadioButton.CheckedNormal)
								try
								{
									if (((MenuItem)sender).Checked )
									{
										renderer = _RendererRCheckedDisabled;
									}
									else
									{
										renderer = _RendererRUncheckedDisabled;
									}
								}
								catch {}
							}

						}
						else
						{
							if (((MenuItem)sender).Enabled)
							{
								// Pour les boutons non radio (VisualStyleElement.Button.CheckBox.CheckedNormal)

								try
								{
									if (((MenuItem)sender).Checked )
									{
										renderer = _RendererCheckedNormal;
									}
									else
									{
										renderer = _RendererUncheckedNormal;
									}
								}
								catch {}
							}
							else
							{

								// Pour les boutons non radio (VisualStyleElement.Button.CheckBox.CheckedNormal)

                                try
                                {
									if (((MenuItem)sender).Checked )
									{
										renderer = _RendererCheckedDisabled;
									}
									else
									{
										renderer = _RendererUncheckedDisabled;
									}
								}
								catch {}
							}
						}
						if (renderer != null)
						{
							renderer.DrawBackground(e.Graphics, rcsrc);
						}
					}
					else // mode non visualtetyle. //-------------------------------------------------------------------------------
					{

						// Without visual styles, ControlPaint draws a flat box; Inactive greys it
						// for disabled items, and Checked is added for checked ones.
						ButtonState state;
						if (((MenuItem)sender).Enabled)
							state = ButtonState.Normal;
						else
							state = ButtonState.Inactive;
						if (((MenuItem)sender).Checked)
						{
							if (!((MenuItem)sender).RadioCheck)
								System.Windows.Forms.ControlPaint.DrawCheckBox(e.Graphics, rcsrc, ButtonState.Checked | ButtonState.Flat | state);
							else
								System.Windows.Forms.ControlPaint.DrawRadioButton(e.Graphics, rcsrc, ButtonState.Checked | ButtonState.Flat | state);
						}
						else
						{
							if (!((MenuItem)sender).RadioCheck)
								System.Windows.Forms.ControlPaint.DrawCheckBox(e.Graphics, rcsrc, ButtonState.Flat | state);
							else
								System.Windows.Forms.ControlPaint.DrawRadioButton(e.Graphics, rcsrc, ButtonState.Flat | state);
						}
					}
		   }
                // On dessine le texte
                    Rect = new RectangleF(e.Bounds.Left +25,
                                                    e.Bounds.Top + 2,
                                                    e.Bounds.Width - 1 - 25,
                                                      e.Bounds.Height - 2);
                    StringFormat drawFormat = new StringFormat();
                    drawFormat.Trimming = StringTrimming.EllipsisCharacter;
                    drawFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
                    drawFormat.LineAlignment = StringAlignment.Center;
                    // Show makes '&' in the caption underline the next letter instead of being
                    // printed.
                    drawFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                    if (((MenuItem)sender).Enabled)
                    {
                        e.Graphics.DrawString(((MenuItem)sender).Text,
                                                    Parametre.CurrentUser.Params.Theme.ParamsFontMenu,
                                                   brushText,
                                                   Rect,
                                                   drawFormat);
                        // RightText takes precedence: the shortcut is shown at the right only when
                        // RightText is empty, ShowShortcut is set and a shortcut exists.
                        if (((VMenuItem)sender).RightText != string.Empty)
                        {
                            drawFormat.Alignment = StringAlignment.Far;
                            e.Graphics.DrawString(((VMenuItem)sender).RightText,
                                                    Parametre.CurrentUser.Params.Theme.ParamsFontMenu,
                                                   brushText,
                                                   Rect,
                                                   drawFormat);
                        }
                        else if (((MenuItem)sender).ShowShortcut && ((int)((MenuItem)sender).Shortcut != (int)Shortcut.None))
                        {
                            drawFormat.Alignment = StringAlignment.Far;
                            e.Graphics.DrawString(((MenuItem)sender).Shortcut.ToString(),
                                                   Parametre.CurrentUser.Params.Theme.ParamsFontMenu,
                                                  brushText,
                                                  Rect,
                                                  drawFormat);
                        }
                    }
                    else
                    {
                        // Disabled items draw all text in GrayText through ControlPaint, with the
                        // same layout.
                        ControlPaint.DrawStringDisabled(e.Graphics, ((MenuItem)sender).Text,
                                                  Parametre.CurrentUser.Params.Theme.ParamsFontMenu,
                                                   SystemColors.GrayText,
                                                    Rect,
                                                   drawFormat);
                        if (((VMenuItem)sender).RightText != string.Empty)
                        {
                            drawFormat.Alignment = StringAlignment.Far;
                            ControlPaint.DrawStringDisabled(e.Graphics, ((VMenuItem)sender).RightText,
                                                     e.Font,
                                                     SystemColors.GrayText,
                                                    Rect,
                                                   drawFormat);
                        }
                        else if (((MenuItem)sender).ShowShortcut && ((int)((MenuItem)sender).Shortcut != (int)Shortcut.None))
                        {
                            drawFormat.Alignment = StringAlignment.Far;
                            ControlPaint.DrawStringDisabled(e.Graphics, ((MenuItem)sender).Shortcut.ToString(),
                                                  e.Font,
                                                   SystemColors.GrayText,
                                                    Rect,
                                                   drawFormat);
                        }
                    }
			}
			else // si c'est un séparateur
			{
                if (((MenuItem)sender).Text=="-" && e.Bounds.Height > 0)
				{
                    LinearGradientBrush WindowBrush = new LinearGradientBrush(e.Bounds,
                                                     ColorBar, ColorFond, 0.0f, false);
                    Pen sep1 = new Pen(WindowBrush, 2);
                    e.Graphics.DrawLine(sep1, e.Bounds.Left + 25, e.Bounds.Bottom - 3, e.Bounds.Right,
                                              e.Bounds.Bottom - 3);


				}
				else
				{
                    DrawSpecialItem((MenuItem)sender, e);
				}
			}
		
		}

		/// <summary>
		/// Sizes one item, and first refreshes from the current theme the colors that
		/// menuItem1_DrawItem uses.
		/// </summary>
		private void menuItem1_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			IUpdateIU();
			VMenuItem itm = (VMenuItem)sender;
			Font font = Parametre.CurrentUser.Params.Theme.ParamsFontMenu;
			if (itm.Text!="-")
			{
				bool isMenu = true;
				if ((itm.Text.Length > 0 ) && (itm.Text.Substring(0,1)=="-"))
					isMenu=false;
				SizeF textSize;
				if (isMenu)
				{
					// Normal items measure their text, two spaces and the right-hand text or
					// shortcut, then add 8 to the height and 15 to the width: text measuring 60 by
					// 14 gives a 75 by 22 item.
					if (itm.RightText != string.Empty)
						textSize = e.Graphics.MeasureString(itm.Text+"  "+itm.RightText,
							font);
					else if (itm.ShowShortcut && ((int)itm.Shortcut != (int)Shortcut.None))
						textSize = e.Graphics.MeasureString(itm.Text+"  "+itm.Shortcut.ToString(),
															font);
					else
						textSize = e.Graphics.MeasureString(itm.Text, font);
					e.ItemHeight = (int) textSize.Height+8;
					e.ItemWidth = (int) textSize.Width+15;
				}
				else
				{
					// Special items take the size DrawSpecialItem computes in measure mode.
					textSize=DrawSpecialItem(itm,e);
					e.ItemHeight = (int) textSize.Height;
					e.ItemWidth = (int) textSize.Width;

				}
			}
			else
			{
					// Separators are 6 high and add no width.
					e.ItemHeight=6;
				e.ItemWidth = 0;
			}
		}

/// <summary>
/// pmenu is both the base collection's owner and the menu whose MenuItems receive every add.
/// </summary>
public VMenuItemCollection(System.Windows.Forms.Menu pmenu):base(pmenu)
		{
			this.menu=pmenu;
			this.components = new System.ComponentModel.Container();
		}
		public virtual VMainMenu GetMainMenu()
		{
			return this.menu as VMainMenu;
		}
		/// <summary>
		/// Appends to the wrapped menu's MenuItems, hooks the measure and draw handlers and turns
		/// on OwnerDraw; returns the position from that append.
		/// </summary>
		public virtual int Add(VMenuItem menuItem)
		{
			int position = this.menu.MenuItems.Add(menuItem);
			menuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
			menuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItem);
			menuItem.OwnerDraw = true;
			return position;
		}
		/// <summary>
		/// Appends first, then moves the item by setting Index; the returned value is the append
		/// position, not index.
		/// </summary>
		public virtual int Add(int index, VMenuItem item)
		{
			int position = this.Add(item);
			item.Index = index;
			return position;
		}
		/// <summary>
		/// Items created from a caption are VMenuItems added through Add, so they are owner-drawn.
		/// </summary>
		public virtual VMenuItem Add(string caption)
		{
            VMenuItem item = new VMenuItem(caption);
            Add(item);
            return item;
        }
		/// <summary>
		/// onClick joins Click after the item is already added and owner-drawn.
		/// </summary>
		public virtual VMenuItem Add(string caption, EventHandler onClick)
		{
            VMenuItem item = Add(caption);
            item.Click += onClick;
            return item;
        }
		
		/// <summary>
		/// Item may be null; otherwise its entries become sub-items of the new item through the
		/// item's own MenuItems, not through this collection's Add.
		/// </summary>
		public virtual VMenuItem Add(string caption, VMenuItem[] Item)
		{
            VMenuItem item = Add(caption);
            if (Item != null)
                item.MenuItems.AddRange(Item);
            return item;
        }
		
		/// <summary>
		/// Returns null for an entry of the menu that is not a VMenuItem.
		/// </summary>
		public VMenuItem this[int index]
		{

			get
			{
                return this.menu.MenuItems[index] as VMenuItem;
			}
		}
		// The items are kept by the menu's own collection (Add writes there), so counting,
		// listing and removing go through it too.
		new public int Count
		{
			get { return this.menu.MenuItems.Count; }
		}
		new public System.Collections.IEnumerator GetEnumerator()
		{
			return this.menu.MenuItems.GetEnumerator();
		}
		public override void Clear()
		{
			this.menu.MenuItems.Clear();
		}
		public override void Remove(MenuItem item)
		{
			this.menu.MenuItems.Remove(item);
		}
		/// <summary>
		/// Each item goes through Add, so each is hooked and owner-drawn; a null array throws when
		/// enumerated.
		/// </summary>
		public virtual void AddRange(VMenuItem[] menuItem)
		{
			foreach(VMenuItem item in menuItem)
				Add(item);
		}
		public virtual int IndexOf(VMenuItem value)
		{
			return this.menu.MenuItems.IndexOf(value);
		}



		/// <summary>
		/// Copies the menu colors, the two background colors and the left-band setting from the
		/// current user's theme; in design mode the defaults stay.
		/// </summary>
		private void IUpdateIU()
		{
			if (Parametre.Params.DesignMode)
				return;
			ColorText=Parametre.CurrentUser.Params.Theme.ParamsCouleurTextMenu;
			ColorSelect=Parametre.CurrentUser.Params.Theme.ParamsCouleurSelecteMenu;
			ColorFond=Parametre.CurrentUser.Params.Theme.ParamsCouleurFondMenu;
			ColorFond1=Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1;
			ColorFond2=Parametre.CurrentUser.Params.Theme.ParamsCouleurfond2;
			ColorBar=Parametre.CurrentUser.Params.Theme.ParamsCouleurBarMenu;
			PetiteBar=Parametre.CurrentUser.Params.Theme.ParamsBar;
		}




	}
}
