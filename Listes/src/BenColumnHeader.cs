/*
 * Draws and drives one column header of a BListView, which it reaches as its parent's parent.
 * Painting happens in two stages: CalBuffPaint renders the frame, image, text and drag ghost into
 * a cached bitmap, and OnPaint copies that bitmap to the screen only while the list is in
 * immediate modification mode. A splitter docked on the right resizes the header. While it is
 * held, every header is hidden and the parent BPanel draws a snapshot instead, until release shows
 * them again. Dragging the header body starts a drag-and-drop carrying a DataDragDrop; the drop
 * target rewrites PosIndex values, and the dragged header then re-sorts the list's columns and
 * raises ChangeColonneDePlace.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
using System.Drawing.Imaging;
using utilitaires;
using VReport;
using System.ComponentModel;
using System.Collections.Generic;
using RepCommon;
using ParamXml;
using MelnoBex;

namespace Listes
{
	#region BenColumnHeader controle
	/// <summary>
	/// Header control for one BColumnHeader, kept out of the designer toolbox. Its display position
	/// is the PosIndex of _Colonne, so headers in the same list are ordered through the column
	/// models and not through their own Left.
	/// </summary>
	[DesignTimeVisible(false)]
	internal class BenColumnHeader : System.Windows.Forms.Control
	{
		/// <summary>
		/// Smallest width, in pixels, that dragging the splitter to the left can leave; widths set
		/// directly are not clamped.
		/// </summary>
		private const int MinTaille=15;

		/// <summary>
		/// Extra tooltip text, appended after InfoToolTip when CalBuffPaint builds the tooltip.
		/// </summary>
		protected internal string _IInfoToolTip="";
		/// <summary>
		/// Column model shown by this header; Index reads and writes its PosIndex, and both return
		/// 0 or do nothing while it is null.
		/// </summary>
		internal BColumnHeader _Colonne;

		/// <summary>
		/// Assumes the header sits in a panel whose parent is the BListView; anywhere else the cast
		/// fails.
		/// </summary>
		private BListView List
		{
			get {return (BListView)Parent.Parent;}
		}

		/// <summary>
		/// Last width wider than 1 pixel, starting at 40 before any resize.
		/// </summary>
		internal int _SauvWidth=40;
		private int _OldLeft=0;
		/// <summary>
		/// Pointer X from the previous MouseMove; 0 means no earlier sample, so a drag cannot start
		/// on the first move.
		/// </summary>
		private int _OldX=0;
		/// <summary>
		/// Pointer X inside the dragged header when the drag began, copied to every sibling so
		/// _RePaint keeps the grab point under the cursor.
		/// </summary>
		internal int _PostXPrimaire=0;
		/// <summary>
		/// Snapshot of the dragged header, shared by every sibling header; while it is non-null
		/// GiveFeedback refreshes the siblings and _RePaint draws the ghost.
		/// </summary>
		internal Bitmap _Mask;
		/// <summary>
		/// Cached rendering of the header, copied by OnPaint and reallocated only when the display
		/// size changes.
		/// </summary>
		internal Bitmap _BufferControl;
		/// <summary>
		/// Offsets added to the display rectangle before the image and text are laid out; Width and
		/// Height are added too, so negative values shrink the area.
		/// </summary>
		private Rectangle _MargeColumn=new Rectangle();
		public Rectangle MargeColumn
		{
			get{return _MargeColumn;}
			set{_MargeColumn=value;}
		}

		private string _InfoToolTip="";
		public string InfoToolTip
		{
			set{_InfoToolTip=value;}
			get{return _InfoToolTip;}
		}

		#region Evenement

		private BListView.PHeaderClickColumn headerClickColumn;
		public event BListView.PHeaderClickColumn HeaderClickColumn
		{
			add {headerClickColumn+=value;}
			remove {headerClickColumn-=value;}
		}
		private BListView.PChangeColonneDePlace changeColonneDePlace;
		public event BListView.PChangeColonneDePlace ChangeColonneDePlace
		{
			add {changeColonneDePlace+=value;}
			remove {changeColonneDePlace-=value;}
		}

		#endregion

        private bool _Cliquable = true;
        [Browsable(true), DefaultValue(true), Description("Retourne ou définit si le control est this._Cliquable"), Category("Comportement")]
		public bool Cliquable
		{
			set{_Cliquable=value;}
			get{return _Cliquable;}
		}
		/// <summary>
		/// When false, no insertion line is drawn on this header, and a neighbour with it cleared
		/// gets no right-edge line either.
		/// </summary>
		internal bool _Trait=true;
		/// <summary>
		/// Chooses LineLimit wrapping instead of NoWrap when the text is laid out.
		/// </summary>
		private bool _ReturnLigne=false;
		[Browsable(true),
		 Category("Apparence"),
		 DefaultValue(false),
		 Description("Retourne ou définit si le texte retourne à la ligne si la largeur est trop petite")]
		public bool ReturnLigne
		{
			set{_ReturnLigne=value;}
			get{return _ReturnLigne;}
		}

		#region Gestion des images dans le control.
		private ImageList _ImageList=null;
		[Description("Liste des images affiché par le control"),
		 Browsable(true),
		 DefaultValue(null),Category("Apparence")]
		public ImageList ImageList
		{
			set{_ImageList=value;}
			get{return _ImageList;}
		}

		/// <summary>
		/// -1 means no image from ImageList; an index at or past the image count draws nothing and
		/// does not fall back to Image.
		/// </summary>
		private int _ImageIndex=-1;
		[Description("Retourne ou définit l'index de l'image affiché"),
		 DefaultValue(-1),
		 Category("Apparence"),
		 Browsable(true)]
		public int ImageIndex
		{
			set{_ImageIndex=value;}
			get{return _ImageIndex;}
		}

		private Image _Image=null;
        [Browsable(true), Category("Apparence"), Description("Image en direct"), DefaultValue(null)]
		public Image Image
		{
			set{_Image=value;}
			get{return _Image;}
		}

		private ContentAlignment _TextAlign=ContentAlignment.MiddleLeft;
		[Browsable(true),
		 DefaultValue(ContentAlignment.MiddleLeft),
		 Description("Retourne ou définit l'alignement du texte dans le contrôle"),
		 Category("Apparence")]
		public ContentAlignment TextAlign
		{
			set{_TextAlign=value;}
			get{return _TextAlign;}
		}
		private ContentAlignment _ImageAlign=ContentAlignment.MiddleLeft;
		[Category("Apparence"),
		 Browsable(true),
		 DefaultValue(ContentAlignment.MiddleLeft),
		 Description("Retourne ou définit l'alignement de l'image")]
		public ContentAlignment ImageAlign
		{
			set{_ImageAlign=value;}
			get{return _ImageAlign;}
		}

		#endregion

        /// <summary>
        /// When set, the frame stays in its normal state, no image, text or splitter is drawn, and
        /// drops onto this header follow their own rules.
        /// </summary>
        internal bool _BoisMort = false;
        [Browsable(true), DefaultValue(false), Description("Désactive toutes les gestions graphiques"), Category("Apparence")]
		public bool BoisMort
		{
			// Hiding the splitter and bringing the header to the front happen on every assignment
			// of true, not only on a change.
			set
			{
				_BoisMort=value;
				if(_BoisMort)
				{
					bSplitter1.Visible=false;
					BringToFront();
				}
				else
				{
					bSplitter1.Visible=true;
				}
			}
			get{return _BoisMort;}
		}

        /// <summary>
        /// Name looked up in the icon pack; null or blank leaves the current Image untouched.
        /// </summary>
        private string _IconPackImg = "";
		[Category("Apparence"),
		 Description("Retourne ou définit le nom de l'image dans l'iconepack"),
		 DefaultValue(""),
		 Browsable(true)]
		public string IconPackImg
		{
			// In design mode the image is cleared here and loaded on each paint instead; at run
			// time it is loaded once and stored in _Image.
			set
			{
				_IconPackImg=value;
				if(_IconPackImg!=null && _IconPackImg.Trim()!="")
				{
					if(Parametre.Params.DesignMode)
					{
						_Image=null;
						Invalidate(this.ClientRectangle,true);
					}
					else
						_Image=LoadResources.LoadPack.Images(_IconPackImg);
				}
			}
			get{return _IconPackImg;}
		}

		/// <summary>
		/// Five-pixel strip docked on the right edge; its mouse events drive the resize.
		/// </summary>
		internal BSplitter bSplitter1;
		internal bool _BMouseEnter=false;
		private bool _BMousePress=false;
		/// <summary>
		/// Set by the splitter MouseDown and cleared on MouseUp or MouseLeave; width changes happen
		/// only while it is set.
		/// </summary>
		private bool _VSplitMove=false;

        [Browsable(true), Category("Comportement"), Description("Position de la colonne")]
		public int Index
		{
			set
			{
				if(_Colonne!=null)
					_Colonne.PosIndex=value;
			}
			get
			{
				if(_Colonne!=null)
					return _Colonne.PosIndex;
				return 0;
			}
		}
		/// <summary>
		/// Super header that covers this header; _RePaint uses it to decide whether the pointer is
		/// over its right half.
		/// </summary>
		internal SupColumnHeader _RefSubTitre=null;

		/// <summary>
		/// Shared by all headers and created lazily, one renderer per frame state, the first time
		/// that state is drawn with visual styles on.
		/// </summary>
		private static System.Windows.Forms.VisualStyles.VisualStyleRenderer
			_RendererNORMAL=null,
			_RendererPRESSED=null,
			_RendererHOT=null;

		/// <summary>
		/// _BoisMort is still false here from its initializer, so the splitter always starts
		/// visible.
		/// </summary>
		public BenColumnHeader()
		{
			InitializeComponent();
			this.Controls.Add(this.bSplitter1);
			// User painting with double buffering, so OnPaint alone draws the header.
			SetStyle(
				ControlStyles.UserPaint|
				ControlStyles.DoubleBuffer|
				ControlStyles.OptimizedDoubleBuffer,true);

			if(_BoisMort)
			{
				bSplitter1.Visible=false;
				BringToFront();
			}
			else
			{
				bSplitter1.Visible=true;
			}
		}

		/// <summary>
		/// Builds the splitter and wires every mouse, drag and size handler; AllowDrop makes each
		/// header a drop target for column moves.
		/// </summary>
		private void InitializeComponent()
		{
			this.bSplitter1 = new BSplitter();
			this.SuspendLayout();
			// 
			// bSplitter1
			// 
			this.bSplitter1.BackColor = System.Drawing.Color.Transparent;
			this.bSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.bSplitter1.Location = new System.Drawing.Point(17, 17);
			this.bSplitter1.Name = "bSplitter1";
			this.bSplitter1.Size = new System.Drawing.Size(5, 10);
			this.bSplitter1.StatusBarHelp = "";
			this.bSplitter1.TabIndex = 0;
			this.bSplitter1.TabStop = false;
			this.bSplitter1.MouseLeave += new System.EventHandler(this.bSplitter1_MouseLeave);
			this.bSplitter1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bSplitter1_MouseDown);
			this.bSplitter1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.bSplitter1_MouseMove);
			this.bSplitter1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bSplitter1_MouseUp);

			// BenColumnHeader
			this.AllowDrop=true;
			this.TabStop = false;
			this.MouseLeave += new System.EventHandler(this.BenColumnHeader_MouseLeave);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.BenColumnHeader_DragOver);
			this.Click += new System.EventHandler(this.BenColumnHeader_Click);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BenColumnHeader_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BenColumnHeader_MouseMove);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.BenColumnHeader_DragDrop);
			this.MouseEnter += new System.EventHandler(this.BenColumnHeader_MouseEnter);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BenColumnHeader_MouseUp);
			this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.BenColumnHeader_GiveFeedback);
			this.SizeChanged += new System.EventHandler(this.BenColumnHeader_SizeChanged);
			this.ResumeLayout(false);

		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// While the list is not in immediate modification mode nothing is painted at all, not
			// even the cached buffer. Nor is a header already taken out of its list (Mono still
			// paints it after the list's columns are cleared on close).
			if(Parent==null || !List._ImediateModification)
				return;

			// The buffer is rebuilt on every paint; when the width is zero or less CalBuffPaint
			// returns early and the previous buffer, if any, is shown.
			CalBuffPaint();
			if(_BufferControl!=null)
				pe.Graphics.DrawImageUnscaled(_BufferControl,0,0);
		}

		/// <summary>
		/// Lets other code paint this header onto any Graphics, as the drag snapshot in MouseMove
		/// does.
		/// </summary>
		public void ForceOnPaint(PaintEventArgs pe)
		{
			OnPaint(pe);
		}

		/// <summary>
		/// Renders the header into _BufferControl: background frame for the current state, then
		/// image and text unless _BoisMort, then the drag ghost from _RePaint.
		/// </summary>
		internal void CalBuffPaint()
		{
			if(DisplayRectangle.Width<=0)
				return;

			if(_BufferControl==null ||
				(_BufferControl.Width != DisplayRectangle.Width ||
				_BufferControl.Height!=DisplayRectangle.Height))
			{
				_BufferControl = new Bitmap(DisplayRectangle.Width, DisplayRectangle.Height);
			}
			Graphics gcontrol = Graphics.FromImage(_BufferControl);
			try
			{
#region gestion des différents états
				// 1 is normal, 2 hot, 3 pressed; pressed wins over hover, hover counts only when
				// the header is clickable, and _BoisMort always keeps 1.
				int typeCadre=1;

				if(!_BoisMort)
				{
					if(_BMousePress)
						typeCadre=3;
					else if(_BMouseEnter && _Cliquable==true)
						typeCadre=2;
				}
#endregion

#region type de dessin
				// When IsThemeActive returns 1 the themed header element is drawn; any other value
				// falls back to a classic button, with the hot state drawn flat.
				if(ThemeRoutines.IsThemeActive()==1)
				{
					#region dessin XP
					switch(typeCadre)
					{
						case 1:
							if(_RendererNORMAL==null)
								_RendererNORMAL=new System.Windows.Forms.VisualStyles.VisualStyleRenderer(VisualStyleElement.Header.Item.Normal);

							_RendererNORMAL.DrawBackground(gcontrol,this.DisplayRectangle);
							break;
						case 3:
							if(_RendererPRESSED==null)
								_RendererPRESSED=new System.Windows.Forms.VisualStyles.VisualStyleRenderer(VisualStyleElement.Header.Item.Pressed);

							_RendererPRESSED.DrawBackground(gcontrol,this.DisplayRectangle);
							break;
						case 2:
							if(_RendererHOT==null)
								_RendererHOT=new System.Windows.Forms.VisualStyles.VisualStyleRenderer(VisualStyleElement.Header.Item.Hot);

							_RendererHOT.DrawBackground(gcontrol,this.DisplayRectangle);
							break;
					}
					#endregion
				}
				else
				{
					#region dessin non XP
					if(typeCadre==3)
					{
						ControlPaint.DrawButton(gcontrol,this.DisplayRectangle,ButtonState.Pushed);
					}
					else if(typeCadre==2)
					{
						ControlPaint.DrawButton(gcontrol,this.DisplayRectangle,ButtonState.Flat);
					}
					else
					{
						ControlPaint.DrawButton(gcontrol,this.DisplayRectangle,ButtonState.Normal);
					}
					#endregion
				}
#endregion

				// With _BoisMort set only the background and the drag ghost are drawn.
				if(!_BoisMort)
				{
					StringFormat InitialformatTexte = null;
#region format de texte au départ
					InitialformatTexte = new StringFormat();

					// Text that does not fit ends in an ellipsis; NoWrap keeps it on one line
					// unless ReturnLigne is set.
					InitialformatTexte.Trimming=StringTrimming.EllipsisCharacter;
					if(!_ReturnLigne)
						InitialformatTexte.FormatFlags=StringFormatFlags.FitBlackBox|StringFormatFlags.NoWrap;
					else
						InitialformatTexte.FormatFlags=StringFormatFlags.FitBlackBox|StringFormatFlags.LineLimit;

					// An ampersand in Text is drawn as an underline under the next character.
					InitialformatTexte.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

					SolidBrush mybrush = new SolidBrush(ForeColor);

					// Maps the nine ContentAlignment values onto vertical (LineAlignment) and
					// horizontal (Alignment) string alignment.
					switch(_TextAlign)
					{
						case ContentAlignment.BottomCenter:
							InitialformatTexte.LineAlignment = StringAlignment.Far;
							InitialformatTexte.Alignment = StringAlignment.Center;
							break;
						case ContentAlignment.BottomLeft:
							InitialformatTexte.LineAlignment = StringAlignment.Far;
							InitialformatTexte.Alignment = StringAlignment.Near;
							break;
						case ContentAlignment.BottomRight:
							InitialformatTexte.LineAlignment = StringAlignment.Far;
							InitialformatTexte.Alignment = StringAlignment.Far;
							break;
						case ContentAlignment.MiddleCenter:
							InitialformatTexte.LineAlignment = StringAlignment.Center;
							InitialformatTexte.Alignment = StringAlignment.Center;
							break;
						case ContentAlignment.MiddleLeft:
							InitialformatTexte.LineAlignment = StringAlignment.Center;
							InitialformatTexte.Alignment = StringAlignment.Near;
							break;
						case ContentAlignment.MiddleRight:
							InitialformatTexte.LineAlignment = StringAlignment.Center;
							InitialformatTexte.Alignment = StringAlignment.Far;
							break;
						case ContentAlignment.TopCenter:
							InitialformatTexte.LineAlignment = StringAlignment.Near;
							InitialformatTexte.Alignment = StringAlignment.Center;
							break;
						case ContentAlignment.TopLeft:
							InitialformatTexte.LineAlignment = StringAlignment.Near;
							InitialformatTexte.Alignment = StringAlignment.Near;
							break;
						case ContentAlignment.TopRight:
							InitialformatTexte.LineAlignment = StringAlignment.Near;
							InitialformatTexte.Alignment = StringAlignment.Far;
							break;
					}
#endregion

					// Space the image takes from the text rectangle on each side; a side stays 0
					// unless the image alignment uses it.
					int largeur_image_gauche=0;
					int largeur_image_droite=0;
					int hauteur_image_haute=0;
					int hauteur_image_basse=0;

					#region calcul de l'image à afficher...
					// Image source, first match wins: ImageList with a non-negative index, then
					// Image, then in design mode the icon pack. The cast requires a Bitmap.
					Bitmap image=null;
					if(_ImageList!=null && _ImageIndex>=0)
					{
						if(_ImageIndex<_ImageList.Images.Count)
							image = (Bitmap)_ImageList.Images[_ImageIndex];
					}
					else if(_Image!=null)
						image=(Bitmap)_Image;
					else if(Parametre.Params.DesignMode && _IconPackImg!=null && _IconPackImg.Trim()!="")
					{
						image=(Bitmap)LoadResources.LoadPack.Images(_IconPackImg);
						// A failed design-time lookup clears the name so later paints do not retry
						// it.
						if(image==null)
							_IconPackImg="";
					}

					Rectangle DrawRectangle=this.DisplayRectangle;
					DrawRectangle.X+=_MargeColumn.X;
					DrawRectangle.Y+=_MargeColumn.Y;
					DrawRectangle.Width+=_MargeColumn.Width;
					DrawRectangle.Height+=_MargeColumn.Height;

					// The image is drawn as a square of side Height-8 taken from a source square
					// of side Height-4. For a 24-pixel header the destination is 16×16 at (Left+4,
					// Top+4) and the source is 20×20.
					if(image!=null)
					{
						Rectangle DestRect=new Rectangle();
						Rectangle SourceRect=new Rectangle();
						ImageAttributes ImgAttr=new ImageAttributes();
						Point[] ptsSource=new Point[3];

						switch(_ImageAlign)
						{
							case ContentAlignment.BottomCenter:
								hauteur_image_basse=Math.Min(DrawRectangle.Height-4,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+4+(DrawRectangle.Width-DrawRectangle.Height)/2, DrawRectangle.Top+4, DrawRectangle.Height-8,DrawRectangle.Height-8);
								SourceRect = new Rectangle((image.Width-(DrawRectangle.Height-4))/2, image.Height - (DrawRectangle.Height-4),DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.MiddleCenter:
								DestRect = new Rectangle(DrawRectangle.Left+4+(DrawRectangle.Width-DrawRectangle.Height)/2, DrawRectangle.Top+4, DrawRectangle.Height-8,DrawRectangle.Height-8);
								SourceRect = new Rectangle((image.Width-(DrawRectangle.Height-4))/2, (image.Height-(DrawRectangle.Height-4))/2,DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.TopCenter:
								hauteur_image_haute=Math.Min(DrawRectangle.Height-4,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+4+(DrawRectangle.Width-DrawRectangle.Height)/2, DrawRectangle.Top+4, DrawRectangle.Height-8, DrawRectangle.Height-8);
								SourceRect = new Rectangle((image.Width-(DrawRectangle.Height-4))/2,0, DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.BottomLeft:
								largeur_image_gauche=Math.Min(DrawRectangle.Height-8,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+4,DrawRectangle.Top+4, DrawRectangle.Height-8, DrawRectangle.Height-8);
								SourceRect = new Rectangle(0, image.Height - (DrawRectangle.Height-4),DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.MiddleLeft:
								largeur_image_gauche=Math.Min(DrawRectangle.Height-8,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+4,DrawRectangle.Top+4, DrawRectangle.Height-8, DrawRectangle.Height-8);
								SourceRect = new Rectangle(0, (image.Height-(DrawRectangle.Height-4))/2,DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.TopLeft:
								largeur_image_gauche=Math.Min(DrawRectangle.Height-8,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+4,DrawRectangle.Top+4, DrawRectangle.Height-8, DrawRectangle.Height-8);
								SourceRect = new Rectangle(0,0,DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.BottomRight:
								largeur_image_droite=Math.Min(DrawRectangle.Height-8,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+DrawRectangle.Width-4-largeur_image_droite,DrawRectangle.Top+4, DrawRectangle.Height-8, DrawRectangle.Height-8);
								SourceRect = new Rectangle(0, image.Height - (DrawRectangle.Height-4),DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.MiddleRight:
								largeur_image_droite=Math.Min(DrawRectangle.Height-8,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+DrawRectangle.Width-4-largeur_image_droite,DrawRectangle.Top+4, DrawRectangle.Height-8, DrawRectangle.Height-8);
								SourceRect = new Rectangle(0, (image.Height-(DrawRectangle.Height-4))/2,DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;
							case ContentAlignment.TopRight:
								largeur_image_droite=Math.Min(DrawRectangle.Height-8,image.Width);
								DestRect = new Rectangle(DrawRectangle.Left+DrawRectangle.Width-4-largeur_image_droite,DrawRectangle.Top+4, DrawRectangle.Height-8, DrawRectangle.Height-8);
								SourceRect = new Rectangle(0,0,DrawRectangle.Height-4,DrawRectangle.Height-4);
								break;

						}

						// When the image is at least Height-4 wide, the source square is recentred
						// on the image whatever the alignment chose. A 32×32 image in a 24-pixel
						// header gives the source (6, 6, 20, 20).
						if(image.Width-(DrawRectangle.Height-4)>=0)
							SourceRect = new Rectangle((image.Width-(DrawRectangle.Height-4))/2, (image.Height-(DrawRectangle.Height-4))/2,DrawRectangle.Height-4,DrawRectangle.Height-4);

						// The three points are the destination's upper-left, upper-right and
						// lower-left corners, which DrawImage uses as the target parallelogram,
						// here the plain DestRect.
						ptsSource[0].X=DestRect.X;
						ptsSource[0].Y=DestRect.Y;
						ptsSource[1].X=DestRect.X + DestRect.Width;
						ptsSource[1].Y=DestRect.Y;
						ptsSource[2].X=DestRect.X;
						ptsSource[2].Y=DestRect.Y + DestRect.Height;

						// A disabled header gets colour attributes from CalculDisable, based on
						// GrayText, for the image.
						if(Enabled==false)
							Drawsplus.CalculDisable(ref ImgAttr,SystemColors.GrayText);

						gcontrol.DrawImage(image, ptsSource, SourceRect, GraphicsUnit.Pixel, ImgAttr);
					}
					#endregion


					#region affichage du text
					// Text area after padding and image space. A 100×24 header with a MiddleLeft
					// image 16 wide and no margin gives X = Left+20, Y = Top+2, width 76 and
					// height 20.
					Rectangle TexteRect = new Rectangle(DrawRectangle.Left + 4 + largeur_image_gauche,
						DrawRectangle.Top + 2 + hauteur_image_haute,
						DrawRectangle.Width - 8 - largeur_image_gauche - largeur_image_droite,
						DrawRectangle.Height - 4 - hauteur_image_haute - hauteur_image_basse);

					int characterFitted, linesFilled;
					// characterFitted counts the characters that fit the text area with the same
					// format, so a smaller count means the text is cut.
					gcontrol.MeasureString(Text, this.Font,new SizeF(TexteRect.Width,TexteRect.Height),
						InitialformatTexte, out characterFitted, out linesFilled);

					// The tooltip joins, with newlines, the full text when it is cut, InfoToolTip
					// and _IInfoToolTip; when all three are empty it falls back to Text.
					string infoToolTip="";
					if(characterFitted<Text.Length)
						infoToolTip=this.Text;

					if(_InfoToolTip.Length>0)
					{
						if(infoToolTip!="")
							infoToolTip+="\n";
						infoToolTip+=_InfoToolTip;
					}

					if(_IInfoToolTip.Length>0)
					{
						if(infoToolTip!="")
							infoToolTip+="\n";

						infoToolTip+=_IInfoToolTip;
					}

					if(infoToolTip=="")
						infoToolTip=Text;


					// Only set when it differs, so repainting does not reset the tooltip each
					// time.
					if(List._BToolTip.GetToolTip(this)!=infoToolTip)
						List._BToolTip.SetToolTip(this,infoToolTip);


					if(Enabled)
					{
						gcontrol.DrawString(Text,Font,mybrush,TexteRect,InitialformatTexte);
					}
					else
					{
						ControlPaint.DrawStringDisabled(gcontrol,Text,Font,SystemColors.GrayText,TexteRect,InitialformatTexte);
					}
					#endregion
				}

				// Drawn last so the drag ghost and insertion lines sit over the header.
				_RePaint(gcontrol);
			}
			finally
			{
				gcontrol.Dispose();
			}
		}

		#region Evenement Mouse click et paint
		private void BenColumnHeader_MouseEnter(object sender, System.EventArgs e)
		{
			_BMouseEnter=true;
			this.Invalidate();
		}

		private void BenColumnHeader_MouseLeave(object sender, System.EventArgs e)
		{
			_BMouseEnter=false;
			this.Invalidate();
			// Update paints the normal frame at once, without waiting for the next paint cycle.
			this.Update();
		}

		private void BenColumnHeader_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any button release clears the pressed look, although only the left button sets it.
			_BMousePress=false;
			this.Invalidate();
		}

		private void BenColumnHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if((e.Button & MouseButtons.Left)==MouseButtons.Left)
			{
				_BMousePress=true;
				this.Invalidate();
			}
		}
		#endregion

		#region Evenement Split

		private void bSplitter1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only during a resize started by the splitter MouseDown with the left button held.
			if(_VSplitMove==true && e.Button==MouseButtons.Left)
			{
				// The distance the pointer has moved past the header's right edge, taken from the
				// screen: under Mono, once the headers were hidden at the press, e.X comes relative
				// to the window under the pointer. Values above 2 grow the header. Zero or less
				// shrink it. Values of 1 and 2 change nothing.
				int newW = bSplitter1.PointToClient(Control.MousePosition).X;
				if(newW > 2)
				{
					this.Width += newW;
				}
				else if(newW < 2 && newW <= 0)
				{
					// The +2 compensates the two dead pixels. From width 40 with newW -5: 37 > 15,
					// so the width becomes 35. From width 20 with newW -8: 14 is not above 15, so
					// the width is clamped to 15.
					if(this.Width+(newW+2) > MinTaille)
					{
						this.Width += newW;
					}
					else if(this.Width != MinTaille)
					{
						this.Width = MinTaille;
					}
				}

				// The list's page is refreshed and the panel painted at once so the new width
				// shows while the pointer moves.
				List.RefreshPageList();
				this.Invalidate();
				Parent.Update();
			}
			_OldLeft=Parent.Left;
		}

		/// <summary>
		/// Starts a resize. All headers are hidden, the parent panel is given a snapshot buffer as
		/// wide as all headers together, and then only this header is shown again.
		/// </summary>
		private void bSplitter1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int PosXApres=0;
			int IndexSortie=0;

			// Left set until the splitter MouseUp.
			List._DesactiveHeader=true;

			// The check column's width counts toward the snapshot width only when the list is
			// multi-select.
			if(List._MultiSelect)
				PosXApres+=List.benColumnCheck0.Width;

			// A copy is enumerated: under Mono hiding a header repaints the panel at once, and
			// its paint sorts List._Columns.
			foreach(BColumnHeader colonne in new System.Collections.ArrayList(List._Columns))
			{
				// Each header's cached bitmap is brought up to date before the header is hidden
				// and its width added to the total.
				colonne.ControlHeader.CalBuffPaint();
				colonne.ControlHeader.Visible=false;
				PosXApres+=colonne.ControlHeader.Width;

				// Records this header's display position, which the panel receives through
				// _PosMove.
				if(this.Index==colonne.ControlHeader.Index)
					IndexSortie=colonne.PosIndex;
			}

			if(List.benColumnHeader0.Width!=0)
				List.benColumnHeader0.CalBuffPaint();

			if(List.benColumnCheck0.Width!=0)
				List.benColumnCheck0.CalBuffPaint();

			List.benColumnHeader0.Visible=false;
			List.benColumnCheck0.Visible=false;
			((BPanel)Parent)._BufferControl = new Bitmap(PosXApres,((BPanel)Parent).Height+30);
			Graphics gbuffer = Graphics.FromImage(((BPanel)Parent)._BufferControl);
			((BPanel)Parent)._AfficheCadreSelecte=false;
			((BPanel)Parent).OnPaintCal(gbuffer,0,PosXApres,((BPanel)Parent).Height+30);
			((BPanel)Parent)._AfficheCadreSelecte=true;
			((BPanel)Parent)._MoveW=this.Width;
			this.Visible=true;
			((BPanel)Parent)._PosMove=IndexSortie;

			_VSplitMove = true;
			gbuffer.Dispose();
		}

		/// <summary>
		/// Leaving the splitter only stops width tracking; header visibility and _DesactiveHeader
		/// are restored by MouseUp.
		/// </summary>
		private void bSplitter1_MouseLeave(object sender, System.EventArgs e)
		{
			_VSplitMove = false;
		}

		private void bSplitter1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_VSplitMove = false;
			List._DesactiveHeader=false;
			// Headers are laid out again from the horizontal scroll offset before they are shown,
			// so the new width moves the later headers.
			List._CalculPosHeader(-List.bhScrollBar.Value);

			foreach(BColumnHeader colonne in new System.Collections.ArrayList(List._Columns))
				colonne.ControlHeader.Visible=true;

			List.benColumnHeader0.Visible=true;
			List.benColumnCheck0.Visible=true;
			((BPanel)this.Parent)._PosMove=-1;
		}
		#endregion

		#region Changement de colonne dans le listview
		private void BenColumnHeader_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only headers on the panel's top row can start a column drag.
			if(Top!=0)
				return;

			// Needs the left button, a header not marked _BoisMort, a list that allows column
			// moves and a previous sample at another X, so at least two moves are needed.
			if((e.Button & MouseButtons.Left)==MouseButtons.Left && _BoisMort==false && _OldX!=e.X && _OldX!=0 && List.ColumnMove==true)
			{
				// The mask is cleared and the pressed state set before the snapshot, so the
				// picture shows a pressed header without a ghost. When OnPaint skips drawing, the
				// snapshot keeps only BackColor.
				_Mask = null;
				_BMousePress = true;
				//Création du bitmap à afficher lors du drag and drop.
				Rectangle rectControl=this.DisplayRectangle;
				Bitmap image = new Bitmap(rectControl.Width,this.DisplayRectangle.Height);
				Graphics gb = Graphics.FromImage(image);
				gb.Clear(this.BackColor);
				this.OnPaint(new PaintEventArgs(gb,this.DisplayRectangle));
				gb.Dispose();

				// Every sibling gets the same grab X, a hidden splitter and the shared snapshot,
				// so each draws its own slice of one ghost.
				Point posM=PointToClient(Control.MousePosition);
				foreach(Control ctr in this.Parent.Controls)
				{
					if(ctr is BenColumnHeader)
					{
						((BenColumnHeader)ctr)._PostXPrimaire = posM.X;
						((BenColumnHeader)ctr).bSplitter1.Visible=false;
						((BenColumnHeader)ctr)._Mask=image;
					}
				}

				// Under Mono DoDragDrop may return before the drop has run, so only the ghost is
				// cleared here; the drop itself moves the column and calls _ApresDeplacement.
				DragDropEffects dropEffect = this.DoDragDrop(new DataDragDrop(this, this.Index),
					DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
				// Cleanup after DoDragDrop: splitters come back only on headers not marked
				// _BoisMort, and every mask is dropped.
				_BMousePress=false;

				foreach(Control ctr in this.Parent.Controls)
				{
					if(ctr is BenColumnHeader)
					{
						if(((BenColumnHeader)ctr)._BoisMort==false)
							((BenColumnHeader)ctr).bSplitter1.Visible=true;

						((BenColumnHeader)ctr)._Mask=null;
					}
				}

				this._Colonne._ListView.Refresh();

				_OldX = 0;
			}
			_OldX = e.X;
		}

		/// <summary>
		/// Finishes a column move: sorts the list's columns into display order, raises
		/// ChangeColonneDePlace with the list as sender and this header's new Index, and refreshes
		/// the list.
		/// </summary>
		private void _ApresDeplacement()
		{
			ListColumnHeader.TrieDansLOdreDAffichage otri = new ListColumnHeader.TrieDansLOdreDAffichage();
			List._Columns.Sort(otri);

			if(changeColonneDePlace!=null)
				changeColonneDePlace(this.Parent.Parent,new EventArgsColonneChange(Index));

			this._Colonne._ListView.Refresh();
		}

		/// <summary>
		/// While a drag is running every sibling is repainted at once so the ghost and insertion
		/// lines follow the pointer.
		/// </summary>
		private void BenColumnHeader_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			if(_Mask!=null)
			{
				foreach(Control ctr in this.Parent.Controls)
					ctr.Refresh();
			}
		}


		/// <summary>
		/// Applies a drop: moves the dragged column or super-column group by rewriting PosIndex
		/// values, then lets the dragged header finish with _ApresDeplacement.
		/// </summary>
		private void BenColumnHeader_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(DataDragDrop)))
			{
				DataDragDrop ddd = (DataDragDrop)e.Data.GetData(typeof(DataDragDrop));
				int IndexOld=ddd.Index;

				// A normal header dropped on a normal header.
				if(!_BoisMort && ddd.Control is BenColumnHeader)
				{
					int IndexNew = this.Index;

					BColumnHeader colAv = null;
					// Reads the list by this header's position, which assumes _Columns is sorted
					// in display order.
					colAv = List._Columns[IndexNew];
					if(colAv!=null)
					{
						Point cur = this.PointToClient(Control.MousePosition);

						// A move happens when the pointer is past the middle while moving right,
						// before the middle while moving left, or two or more places away.
						// Dropping column 1 on the left half of column 2 meets none of these and
						// changes nothing.
						if(((cur.X>=this.Width/2) && IndexNew>IndexOld) || 
							((cur.X<this.Width/2) && IndexNew<IndexOld) ||
							Math.Abs(IndexNew-IndexOld)>=2)
						{
							// Moving right by two or more onto a left half targets the previous
							// column. Dragging 1 onto the left half of 4 takes position 3.
							if(IndexOld-IndexNew<=-2 && IndexNew>0 && cur.X<this.Width/2)
								colAv=List._Columns[IndexNew-1];

							// Only the dragged column's PosIndex is assigned here; the selected
							// column index follows it when it was the one moved.
							foreach(BColumnHeader column in List._Columns)
							{
								if(column.PosIndex==IndexOld)
								{
									if(List.ColSelect==column.PosIndex)
									{
										column.PosIndex=colAv.PosIndex;
										List.ColSelect=column.PosIndex;
									}
									else
										column.PosIndex=colAv.PosIndex;
									break;
								}
							}
						}
					}
				}
				else if(ddd.Control is BenColumnHeader)
				{
					foreach(BColumnHeader column in List._Columns)
					{
						if(column.PosIndex==IndexOld)
						{
							if(this!=List.benColumnCheck0)
							{
								if(List.ColSelect==column.PosIndex)
								{
									column.PosIndex=List._Columns.Count-1;
									List.ColSelect=column.PosIndex;
								}
								else
									column.PosIndex=List._Columns.Count-1;
							}
							else
							{
								if(List.ColSelect==column.PosIndex)
								{
									column.PosIndex=0;
									List.ColSelect=column.PosIndex;
								}
								else
									column.PosIndex=0;
							}
							break;
						}
					}
				}
				else if(ddd.Control is SupColumnHeader)
				{
					// Dropped on a _BoisMort header other than the check column: the group's
					// columns are renumbered from the first PosIndex of the last super column, or
					// from its last PosIndex when the group starts before it.
					if(BoisMort && this!=List.benColumnCheck0)
					{
						SupColumnHeader sav = List._SupColumns[List._SupColumns.Count-1];
						int i=0;
						int IndexNew=sav.Index;
						foreach(SupColumnHeader col in List._SupColumns)
						{
							if(i==IndexOld)
							{
								int posaff=sav.BColumnHeaders[0].PosIndex;
								if(col.BColumnHeaders[0].PosIndex<posaff)
									posaff=sav.BColumnHeaders[sav.BColumnHeaders.Count-1].PosIndex;

								foreach(BColumnHeader bcol in col.BColumnHeaders)
								{
									if(bcol.PosIndex<=posaff)
										bcol.PosIndex=posaff;
									else
									{
										bcol.PosIndex=posaff;
										posaff++;
									}
									if(List.ColSelect==i)
										List.ColSelect=bcol.PosIndex;
								}
								// Whatever the loop did, the selection ends on the moved group's
								// first column.
								List.ColSelect=col.BColumnHeaders[0].PosIndex;
							}
							i++;
						}
					}
					else if(BoisMort && this==List.benColumnCheck0)
					{
						SupColumnHeader sav = List._SupColumns[0];
						int i=0;
						int IndexNew=sav.Index;
						foreach(SupColumnHeader col in List._SupColumns)
						{
							if(i==IndexOld)
							{
								int posaff=sav.BColumnHeaders[0].PosIndex;
								if(col.BColumnHeaders[0].PosIndex>posaff)
									posaff=sav.BColumnHeaders[0].PosIndex;

								foreach(BColumnHeader bcol in col.BColumnHeaders)
								{
									if(bcol.PosIndex>posaff)
										bcol.PosIndex=posaff;
									else
									{
										bcol.PosIndex=posaff;
										posaff++;
									}
									if(List.ColSelect==i)
										List.ColSelect=bcol.PosIndex;
								}
								List.ColSelect=col.BColumnHeaders[0].PosIndex;
							}
							i++;
						}
					}
					else
					{
						// Any other target: the drop is forwarded to the super column that
						// contains this header. The break leaves only the inner loop.
						foreach(SupColumnHeader col in List._SupColumns)
						{
							foreach(BColumnHeader sav in col.BColumnHeaders)
							{
								if(sav.ControlHeader==this)
								{
									col.SupColumnHeader_DragDrop(col,e);
									break;
								}
							}
						}
					}
				}

				// The dragged header's move ends here, whether DoDragDrop has returned or not.
				if(ddd.Control is BenColumnHeader)
					((BenColumnHeader)ddd.Control)._ApresDeplacement();
			}
		}

		private void BenColumnHeader_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only DataDragDrop payloads are accepted, always as a move.
			if(e.Data.GetDataPresent(typeof(DataDragDrop)))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Draws the drag ghost at half opacity and, when allowed, navy insertion lines showing
		/// where the dragged column would land.
		/// </summary>
		private void _RePaint(Graphics gcontrol)
		{
			if(this._Mask!=null)
			{
				// Identity colour matrix except the alpha factor of 0.5.
				float[][] ptsArray = 
					{
						new float[] { 1,  0,  0,  0, 0},
						new float[] { 0,  1,  0,  0, 0},
						new float[] { 0,  0,  1,  0, 0},
						new float[] { 0,  0,  0,  0.5f, 0},
						new float[] { 0,  0,  0,  0, 1}
					};

				ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
				ImageAttributes imgAttributes = new ImageAttributes();
				imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

				gcontrol.CompositingMode=CompositingMode.SourceOver;

				Point curPos = PointToClient(Control.MousePosition);
				Pen monpen = new Pen(Color.Navy,2);
				if(_BoisMort==false && _Trait==true)
				{
					#region trait droit
					// The next column is found by display position, so this also assumes _Columns
					// is sorted.
					int index = this.Index;
					Control ctrN=null;
					if(index+1<List._Columns.Count)
						ctrN = List._Columns[index+1].ControlHeader;
					if(ctrN!=null)
					{
						// Right-edge line when the pointer is between this header's middle and the
						// middle of the next one, both measured from this header's left edge.
						if(curPos.X>=this.Width/2 && curPos.X<this.Width+ctrN.Width/2 && ((BenColumnHeader)ctrN)._Trait==true)
						{
							gcontrol.DrawLine(monpen,this.Width-1,0,this.Width-1,this.Height);
						}
						else if(this._RefSubTitre!=null)
						{
							Point curseur = this._RefSubTitre.PointToClient(Control.MousePosition);
							if(curseur.X>=this._RefSubTitre.Width/2 && curseur.X<this._RefSubTitre.Width)
							{
								gcontrol.DrawLine(monpen,this.Width-1,0,this.Width-1,this.Height);
							}
						}
					}
					else if(curPos.X>=this.Width/2)
					{
						gcontrol.DrawLine(monpen,this.Width-1,0,this.Width-1,this.Height);
					}
					else if(this._RefSubTitre!=null)
					{
						Point curseur = this._RefSubTitre.PointToClient(Control.MousePosition);
						if(curseur.X>=this._RefSubTitre.Width/2 && curseur.X<this._RefSubTitre.Width)
						{
							gcontrol.DrawLine(monpen,this.Width-1,0,this.Width-1,this.Height);
						}
					}

					// Left-edge line only on the first column, when the pointer is in its left
					// half.
					if(index==0 && curPos.X<this.Width/2)
					{
						gcontrol.DrawLine(monpen,1,0,1,this.Height);
					}

					#endregion
				}
				// Offsetting by the shared grab X in each header's own coordinates lines every
				// slice up into one ghost under the pointer.
				Rectangle Destrect = new Rectangle(curPos.X-this._PostXPrimaire,0,this._Mask.Width,this._Mask.Height);
				gcontrol.DrawImage(this._Mask, Destrect,0,0,this._Mask.Width,this._Mask.Height,GraphicsUnit.Pixel,imgAttributes);
			}

		}

		#endregion



		private void BenColumnHeader_Click(object sender, System.EventArgs e)
		{
			// The handler receives the control that raised Click and this header's display
			// position.
			if(_Cliquable && headerClickColumn!=null)
				headerClickColumn(sender, Index);
		}

		private void BenColumnHeader_SizeChanged(object sender, System.EventArgs e)
		{
			// The last width wider than 1 is kept so a header collapsed to 0 can be given its
			// width back: Mono makes a header collapsed before its window is shown 1 pixel wide
			// when it creates it.
			if(Width>1)
				_SauvWidth=Width;
		}
		
		/// <summary>
		/// Goes through OnClick, so the click event fires only while the header is clickable and
		/// has a handler.
		/// </summary>
		public void PerformClick()
        {
			OnClick(EventArgs.Empty);
        }
	}
	#endregion
}
