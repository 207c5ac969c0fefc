/*
 * Subclasses ListView so that, in Details view, rows are painted by this control into an offscreen
 * bitmap, with alternating row colours, a selection fill and outline, grid lines, check boxes and
 * state images; keyboard navigation and paint messages are also taken over in WndProc.
 * ListViewSettings rebuilds listViewCols from the native column order on every paint, so painting,
 * saving and restoring always work from the current on-screen layout. Column order, widths and
 * optionally header icons are saved to and loaded from the current user's registry under a key
 * built from the form's type, the form's title and a caller-supplied name. LoadPosCol applies a
 * saved layout only when its column count equals sauvPosCol's, so SauvOriginalPosCol must run
 * first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Win32Types;
using utilitaires;

namespace MelnoBex
{		
	// Event List View
	public delegate void EventHandlerOrder(object sender, EventOrderArgs e);
	/// <summary>
	/// Raised by ListViewSettings with the Index of the column now sitting at a screen position
	/// that held a different column in the previous snapshot.
	/// </summary>
	public class EventOrderArgs:EventArgs {
		public int Index;
		public EventOrderArgs(int index)
		{
			Index = index;
		}
		
	}
	//les arguments de l'événement
	   
	#region Déclaration
	//*************************************************************************
	// Description: Classe Pour la gestion des Ordres des colonnes
	//				On crée un objet ListViewColumn avec la largeur, l'ordre et l'index d'une colonne
	//				Les objets ListViewColumn sont sauvegardé dans une ArrayList
	//*************************************************************************
	
	#region Classe(s) Imbriquée(s)
	[Serializable]
	public class ListViewColumn {
		/// <summary>
		/// One snapshot entry: Order is the on-screen position read from the native control, Index
		/// is the column's position in Columns, and Width and Header are copied from the column.
		/// </summary>
		public string Header;
		public int Width;
		public int Order;
		public int Index;

		// Constructeur
		public ListViewColumn(string colHeader, int colWidth, int colOrder, int colIndex){
			Header = colHeader;
			Width = colWidth;
			Order = colOrder;
			Index = colIndex;
		}
	}
	#endregion
	#endregion

	#region Tri
	//*************************************************************************
	// Description: Classe Tri
	//		
	//		On crée un objet qui contient les fonctions de tri des objets
	//		On construit cet objet en utilisant la syntaxe
	//
	//		System.Collections.IComparer r =new myReverserClass();	//<-----
	//		listViewCols.Sort(r);											//<-----
	//
	//		La première ligne définit quelles fonctions sont utilisée pour le tri et
	//		la seconde ordonne à la collection (ici un ArrayList) de se trier.
	//*************************************************************************

	#region Classe publique : myReverserClass
	public class myReverserClass:IComparer {
		
		// Fonction "Compare"
		int IComparer.Compare(object x, object y) {
			// Sorting with this comparer puts listViewCols in ascending Order, so listViewCols[t]
			// is the t-th column on screen. A list entry of any other type makes the cast throw.
			ListViewColumn Lx = (ListViewColumn)x;
			ListViewColumn Ly = (ListViewColumn)y;
			if(Lx.Order == Ly.Order){return(0);}	//retour 0 si égalité
			if(Lx.Order < Ly.Order){return(-1);}	//retour -1 si Lx < Ly
			return(1);								//retour +1 si Lx > Ly
		}
	}
	#endregion
	#endregion

	/// <summary>
	/// Saved layout for one column. Arrays of PosCol are indexed by column Index, not by screen
	/// order.
	/// </summary>
	public struct PosCol{
		public int Order;
		public int Width;
		public int StateImageIndex;
	}
	
	public class VListView : ListView
	{

		#region Propriété(s) Publique(s)
		[Category("Comportement")]
		[Description("Force l'affichage comme si le control avais tjs le focus")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool HyperSelection{
			// When true, the selected row keeps its full-focus colours while the control is
			// unfocused, even if HideSelection is set.
			get{return hyperSelection;}
			set{hyperSelection = value;}
		}
		
		[Category("Comportement")]
		[Description("Active oui ou non la sauvegarde/restauration des icones de la tête de liste")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool SauveIcone{
			// When false, header StateImageIndex values are neither written to the registry nor
			// applied on restore, and loaded values are set to -1.
			get{return sauveIcone;}
			set{sauveIcone = value;}
		}
		
		#endregion
		
		#region Déclaration
		
		private bool hyperSelection = false;
		
		private bool sauveIcone = false;
		/// <summary>
		/// Filled by SauvOriginalPosCol. LoadPosCol compares its length with the saved column count
		/// before it restores anything.
		/// </summary>
		public PosCol[] sauvPosCol=null;
		
		//création d'un tableau pour faire des tests sur l'affichage
		[System.Xml.Serialization.XmlElement("ListViewColumns", typeof(ListViewColumn))]
		public ArrayList listViewCols = new ArrayList();
		
		
		/// <summary>
		/// Opened and closed again within each call of LoadPosCol and SauvPosCol.
		/// </summary>
		private RegistryKey PosColKey;

		/// <summary>
		/// Fill of even-index rows while UneLigneSur2 is on; Backligne2 fills the odd-index rows.
		/// </summary>
		private Color Backligne1=Color.FromArgb(220,232,255);
		private Color Foreligne1 = SystemColors.WindowText;
		
		private Color Backligne2 = SystemColors.Window;
		private Color Foreligne2 = SystemColors.WindowText;

		/// <summary>
		/// Selection fill. Whenever CSC2CSF is true it is recomputed from CSContour by
		/// Drawsplus.HLSSelect, so an assigned value is lost.
		/// </summary>
		private Color CSFond =Color.LightSteelBlue;
		private Color CSContour = SystemColors.Highlight;
		private Color CGrille = Color.LightGray;
				
		private bool UneLigneSur2 = false;
		private bool CSC2CSF = true;
		private bool GrillH = false;
		private bool GrillV = false;
		private Color CDisable = SystemColors.GrayText;

		/// <summary>
		/// Set to 1 by every WM_KEYDOWN branch in Details view and reset to 0 on WM_KEYUP. While it
		/// is non-zero, WM_PAINT does no painting, and the key handlers paint through ipaint
		/// themselves.
		/// </summary>
		public int testpaint;
		
		/// <summary>
		/// Pixel margin taken off the row width, the right edge of cell text, the x of the vertical
		/// grid lines and the width of the selection outline.
		/// </summary>
		public int decalge=2;
		
		#endregion
		
		#region ColumnOderChange
		//***********************************************************************************
		// Description: Evénement qui intercepte le changement d'ordre des colonnes
		//***********************************************************************************
		private EventHandlerOrder columnOderChange;
		[Category("Action")]
		[Description("Evenement de changement de position de la colonne")]
		[Browsable(true)] 
		public event EventHandlerOrder ColumnOderChange{
			// Both accessors lock on the instance, so handlers added from different threads do not
			// overwrite each other.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{
				columnOderChange += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{
				columnOderChange -= value;
			}
		}
		#endregion
			

		
		#region Propriétés
		

		#region ColorDisable
		[Description("Couleur de text quand le control est déactivé")]
		[Category("Apparence")]
		[DefaultValue(0)]
		[Browsable(true)]
		public Color ColorDisable{
			get{return CDisable;}
			// Colour used for all text while Enabled is false, including subitems that have their
			// own style.
			set{
				CDisable = value;
				Invalidate();
			}
		}
		#endregion
		
		#region ColorSelectFond
		[Description("Couleur de sélection de fond calculé en fonction de la couleur de contour")]
		[Category("Apparence")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool CSContour2CSFond
		{
			get{return CSC2CSF;}
			set{
				// Turning the option on derives the fill from the outline at once. Turning it off
				// keeps the last fill until ColorSelectFond is assigned.
				CSC2CSF=value;
				if(CSC2CSF)
				{
					CSFond = Drawsplus.HLSSelect(CSContour);								
				}
				Invalidate();
			}
		}
		
		[Description("Couleur de sélection de fond")]
		[Category("Apparence")]
		[Browsable(true)]
		public Color ColorSelectFond{
			get{return CSFond;}
			set
			{
				// While the fill is derived, the assigned value is ignored and the fill is
				// recomputed from the current outline colour.
				if(CSC2CSF)
				{
					CSFond = Drawsplus.HLSSelect(CSContour);
				}
				else
				{
					CSFond = value;
				}
				Invalidate();
			}
		}
		#endregion
	    
		#region ColorSelectContour
		[Description("Couleur de sélection de contour")]
		[Category("Apparence")]
		[Browsable(true)]
		public Color ColorSelectContour{
			get{return CSContour;}
			set
			{
				CSContour = value;
				// A new outline colour also changes the fill whenever the fill is derived.
				if(CSC2CSF)
				{
					CSFond = Drawsplus.HLSSelect(CSContour);		
				}
				Invalidate();
			}
		}
		#endregion
		
		#region ColorGrille
		[Description("Couleur de sélection de la grille")]
		[Category("Apparence")]
		[Browsable(true)]
		public Color ColorGrille{
			get{return CGrille;}
			set
			{
				CGrille = value;
				Invalidate();
			}
		}
		
		[Description("Grille Horizontal")]
		[Category("Apparence")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool GrillHorizontal{
			// Goes by the code in OnPaint: GrillH draws the vertical column separators and GrillV
			// the horizontal line under each row. Either one draws only when GridLines is also
			// true.
			get{return GrillH;}
			set
			{
				GrillH = value;
				Invalidate();
			}
		}
		
		[Description("Grille Vertical")]
		[Category("Apparence")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool GrillVertical{
			get{return GrillV;}
			set
			{
				GrillV = value;
				Invalidate();
			}
		}
		
		#endregion
		
		#region columns
		/// <summary>
		/// Created in the constructor and bound to this control; the Columns property below hides
		/// the base ListView.Columns.
		/// </summary>
		private MelnoBex.VColumnHeaderCollection IColumns;
		[Category("Comportement")]
		[Description("Enumeration des entêtes de colonne")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public VColumnHeaderCollection Columns
		{
			get{return IColumns;}
		}
		#endregion
		
		#region BackColor_ligne1
		[Category("Couleurs lignes")]
		[Description("Couleur de fond de la 1er ligne du browse")]
		[Browsable(true)]
		public virtual Color BackColor_ligne1{ 
			// The row colour setters do not invalidate the control, so a change shows on the next
			// repaint.
			get{return Backligne1;}
	   		set{Backligne1 = value;}
		}
		#endregion
		
		#region View
		[Category("Apparence")]
		[Description("Obtient ou Fixe le mode d'affichage de la liste")]
		[Browsable(true)]
        public new View View
		{
			get
			{
				return base.View;
				
			}
			set
			{
				// Switching to Details turns on UserPaint and double buffering so that painting
				// goes through this control. Switching to another view does not turn these styles
				// off again.
				base.View=value;
				if(value==View.Details){
					
					this.SetStyle(
						ControlStyles.UserPaint |
						ControlStyles.AllPaintingInWmPaint |
						ControlStyles.DoubleBuffer |
						ControlStyles.OptimizedDoubleBuffer, true);
				}
			}
		}
		#endregion
		
		#region ForeColor_ligne1
		[Category("Couleurs lignes")]
		[Description("Couleur d'écriture de la 1er ligne du browse")]
		[Browsable(true)]
		public virtual Color ForeColor_ligne1{ 
			get{return Foreligne1;}
	   		set{Foreligne1 = value;}
		}
		#endregion
		
		#region BackColor_ligne2
		[Description("Couleur de fond de la 2eme ligne du browse")]
		[Category("Couleurs lignes")]
		[Browsable(true)]
		public virtual Color BackColor_ligne2{ 
			get{return Backligne2;}
	   		set{Backligne2 = value;}
		}
		#endregion
		
		#region ForeColor_ligne2
		[Category("Couleurs lignes")]
		[Description("Couleur d'écriture de la 2eme ligne du browse")]
		[Browsable(true)]
		public virtual Color ForeColor_ligne2{ 
			get{return Foreligne2;}
	   		set{Foreligne2 = value;}
		}
		#endregion

		#region UneLigneSur_2
		[Description("Active une ligne de couleur sur 2")]
		[Category("Couleurs lignes")]
		[Browsable(true)]
		[DefaultValue(false)]
		public virtual bool UneLigneSur_2{ 
			get{return UneLigneSur2;}
	   		set{UneLigneSur2 = value;}
		}
		#endregion
		
		#region HeaderImageList
		ImageList headerImageList;
		[Description("Liste des icones pour l'entête de colonne. Doit être complètement initialiste avant l'affectation")]
		[Category("Comportement")]
		[Browsable(true)]
		public ImageList HeaderImageList{
			set{
				headerImageList = value;
				// The image list reaches the header window only if the header handle already
				// exists; before that, the list is only stored.
				if(headerImageList!=null && Columns.Handle!=System.IntPtr.Zero)
				{
					Win32.SendMessage(Columns.Handle,Win32.HDM_SETIMAGELIST, IntPtr.Zero, headerImageList.Handle);
				}
			}
			get{return headerImageList;}
		
		}
		#endregion

		#endregion
		
		#region Constructeur
		//constructeur pour la List View
		public VListView()
		{
			// The fill is derived from the outline before the column collection is created with
			// this control as its owner. UpdateStyles then applies the style bits.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();			
			ListViewSettings();
			if(CSC2CSF)
			{
				CSFond = Drawsplus.HLSSelect(CSContour);								
			}
			IColumns = new VColumnHeaderCollection(this);
			UpdateStyles();
		}				
		#endregion
		
		#region CountItemsVisible
		public virtual int CountItemsVisible()
		{
			// Whole rows that fit below the top item, computed as (display height - TopItem top) /
			// row height; the integer division drops a partial row. Example: height 200, top 20,
			// row 18 gives 180 / 18 = 10. Returns 0 when the list is empty.
			if (TopItem==null) return 0;
			Rectangle r = this.DisplayRectangle;
			return (r.Height - TopItem.Bounds.Top) / TopItem.Bounds.Height;
		}
		#endregion
		
		#region InitializeComponent
		/// <summary>
		/// Wires the handlers that keep the focus, the derived fill and the forced selection
		/// settings in step.
		/// </summary>
		private void InitializeComponent()
		{	
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.SystemColorsChanged += new System.EventHandler(this.VListView_SystemColorsChanged);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VListView_MouseDown);
			this.ParentChanged +=new EventHandler(this.VListView_ParentChanged);
		}
		#endregion
		
		#region Methode vegetale
			
		#region OnKeyUp
       	/// <summary>
       	/// Only forwards to the base handler.
       	/// </summary>
       	public virtual void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);					
		}
		#endregion		
		
		#region OnPaint
		/// <summary>
		/// Paints in Details view only. For each visible row it chooses a fill, widens the row to
		/// the display width, sets the text colour, then draws each subitem in screen order from
		/// listViewCols. Grid lines and the single-selection outline follow, and the bitmap is
		/// copied to the screen last.
		/// </summary>
		public virtual void OnPaint(PaintEventArgs pe)
		{
			if (View != View.Details)
			{
				base.OnPaint(pe);
				return;
			}
			// ive keeps the index of the last selected row painted, or -1 when none is, for the
			// outline drawn after the loop.
			int i,ive = -1;
			
			
			
			if (Items.Count > 0)
			{
				// Refreshes the column snapshot so that columns dragged or resized by the user are
				// drawn where they now are.
				ListViewSettings();
				
				int itemVisible;
				Rectangle ritems;
				int X; 
				Font font;
				
				
				Rectangle ClipArea = pe.ClipRectangle;
				
				//define the bitmap
				Bitmap backBuffer = new Bitmap(ClipArea.Width, pe.ClipRectangle.Height);				
				//create the offscreen graphics
				Graphics doubleBuffer = Graphics.FromImage(backBuffer);				
				//clear it
				doubleBuffer.Clear(BackColor);

				SolidBrush CBrush;
				Rectangle CRect = new Rectangle();
				
				StringFormat sf = new StringFormat();
				// Starts at TopItem and runs for one page of rows; the i < Items.Count test skips
				// slots past the end of a short last page.
				for (itemVisible=CountItemsVisible(),i=TopItem.Index; i < TopItem.Index + itemVisible; i++)
				{
					if (i < Items.Count)
					{
						sf.Trimming = StringTrimming.EllipsisCharacter;
						sf.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
						sf.LineAlignment = StringAlignment.Center;
						// Selection colours are used only when enabled and either focused, or
						// unfocused with HideSelection off or HyperSelection on. An unfocused row
						// without HyperSelection gets a dimmed fill from HLS_Transform(CSFond, 0,
						// -100).
						if (Items[i].Selected && this.Enabled && ((!this.ContainsFocus && (!HideSelection || HyperSelection)) || this.ContainsFocus))	
						{
							ive = i;
							if(this.ContainsFocus || HyperSelection)
							{
								CBrush = new SolidBrush(CSFond);
							}
							else
							{
								CBrush = new SolidBrush(Drawsplus.HLS_Transform(CSFond, 0, -100));
							}
						}
						else
						{
							// Without alternation each row uses its own BackColor. With
							// alternation, parity picks the colour: row 4 gets ligne1, row 5 gets
							// ligne2.
							if(!UneLigneSur_2)
							{CBrush = new SolidBrush(Items[i].BackColor);}
							else if((i & 1) == 0){CBrush= new SolidBrush(BackColor_ligne1);}
							else {CBrush= new SolidBrush(BackColor_ligne2);}
						}
						
						//*********************************************
						CRect=Items[i].Bounds;
						// A row narrower than the display is stretched across it, and a wider one
						// keeps its width; both lose decalge. Example: display 500, row 300,
						// decalge 2 gives width 498.
						if (CRect.Width<DisplayRectangle.Width)
						{
							CRect.Width = DisplayRectangle.Width - decalge;
						}
						else
							CRect.Width = CRect.Width - decalge;
						doubleBuffer.FillRectangle(CBrush, CRect);
						
						
						//if not enabled, grey text
						if(Enabled){
							// The same brush is reused for the text, so its colour is replaced
							// after the fill.
							if(!UneLigneSur_2)
							{
								CBrush.Color = Items[i].ForeColor;
							}
							else if((i & 1) == 0)
							{
								CBrush.Color = ForeColor_ligne1;
							}
							else
							{
								CBrush.Color = ForeColor_ligne2;
							}
						}
						else{
							CBrush.Color = CDisable;
						}
						//*********************************************
						
						ritems = Items[i].Bounds;
						X = ritems.Left;
						font = Items[i].Font;
						//browse all the subitems
						for (int t=0; t<Columns.Count; t++)
						{
							// listViewCols[t] is the t-th column on screen, and its Index maps
							// back to the matching column and subitem. A column whose subitem the
							// item lacks is left blank.
							if (((ListViewColumn)listViewCols[t]).Index >= Items[i].SubItems.Count)
							{X += ((ListViewColumn)listViewCols[t]).Width; continue;}
							// Text alignment comes from the ColAlign of the column that maps to
							// this screen position.
							switch(Columns[((ListViewColumn)listViewCols[t]).Index].ColAlign){
								case HorizontalAlignment.Left:sf.Alignment = StringAlignment.Near;break;
								case HorizontalAlignment.Center:sf.Alignment = StringAlignment.Center;break;
								case HorizontalAlignment.Right:sf.Alignment = StringAlignment.Far;break;
							}
							
							// When UseItemStyleForSubItems is off, the font and colour are taken
							// from the subitem of the column being drawn.
							if(!Items[i].UseItemStyleForSubItems){
							// Font and colour from the subitem replace those of the item for this
							// cell only; font keeps that value for the cells drawn after it in
							// this row.
							font = Items[i].SubItems[((ListViewColumn)listViewCols[t]).Index].Font;
								if(Enabled){
									CBrush.Color = Items[i].SubItems[((ListViewColumn)listViewCols[t]).Index].ForeColor;
								}else{
									CBrush.Color = CDisable;
								}
							}
							
							// Indent of the cell text past a check box or state image, which is
							// the row height + 3 in both cases.
							int left=0;
							//Dessine les checkbox first column
							
							if (CheckBoxes && ((ListViewColumn)listViewCols[t]).Index == 0)
							{
								Rectangle rect = new Rectangle();
								rect.X = X + 4;
								rect.Y = Items[i].Bounds.Top+2;
								rect.Width = Items[i].Bounds.Height-4;
								rect.Height = Items[i].Bounds.Height-4;
								// With a theme active the visual-style renderer draws the box; any
								// exception from it is swallowed and no box is drawn. Without a
								// theme a flat classic box is drawn.
								if (ThemeRoutines.IsThemeActive() == 1)
								{
									try
									{
										VisualStyleRenderer r = null;
										if (Items[i].Checked)
										{
											r = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedNormal);
										}
										else
										{
											r = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
										}
										r.DrawBackground(doubleBuffer, rect);
									}
									catch{}
								}
								else
								{
									if (Items[i].Checked)
									{
										ControlPaint.DrawCheckBox(doubleBuffer, rect, ButtonState.Flat | ButtonState.Checked);
									}
									else
									{
										ControlPaint.DrawCheckBox(doubleBuffer, rect, ButtonState.Flat);
									}
								}
								left = Items[i].Bounds.Height+3;
							}
							else if (SmallImageList != null && Items[i].StateImageIndex != -1 && ((ListViewColumn)listViewCols[t]).Index == 0 && Items[i].StateImageIndex<SmallImageList.Images.Count)
							{
								Bitmap image = (Bitmap)SmallImageList.Images[Items[i].StateImageIndex];
								Rectangle dest=new Rectangle();
								dest.X=X+2;
								dest.Y=Items[i].Bounds.Top;
								dest.Width=Items[i].Bounds.Height;
								dest.Height=Items[i].Bounds.Height;
								doubleBuffer.DrawImageUnscaled(image, dest);
								left = Items[i].Bounds.Height+3;
							}
							// The text rectangle runs from X + left to X + width - decalge - 2
							// over the full row height, and overflow ends in an ellipsis without
							// wrapping.
							doubleBuffer.DrawString(Items[i].SubItems[((ListViewColumn)listViewCols[t]).Index].Text, font, CBrush, Rectangle.FromLTRB(X+left,Items[i].Bounds.Top,X+((ListViewColumn)listViewCols[t]).Width-decalge-2,Items[i].Bounds.Top+Items[i].Bounds.Height),sf);
							X += ((ListViewColumn)listViewCols[t]).Width;
						}
						// Each row creates its own brush, so it is disposed here.
						CBrush.Dispose();
						
						//draw horizontal grille
						if (GridLines && GrillV)
						{
							Pen CPen = new Pen(CGrille);
							Point[] ptsv = new Point[2];
							ptsv[0].X = 0;
							ptsv[1].X = this.Width;
							ptsv[0].Y = Items[i].Bounds.Y+Items[i].Bounds.Height-1;
							ptsv[1].Y = ptsv[0].Y;
							doubleBuffer.DrawLines(CPen, ptsv);
							CPen.Dispose();
						}
					}
				}
				//draw vertical grille
				if (GridLines && GrillH)
				{
					// Separators sit at the cumulative right edge of each screen column, less
					// decalge, and run the full control height. Example: left 0, widths 100 and
					// 80, decalge 2 give lines at 98 and 178.
					int posb=Items[0].Bounds.Left;
					Pen CPen = new Pen(CGrille);
					Point[] ptsh = new Point[2];
					ptsh[0].Y = 0;
					ptsh[1].Y = this.Height;
					for (int j=0;j<Columns.Count;j++)
					{
						posb=posb+((ListViewColumn)listViewCols[j]).Width;
						ptsh[0].X = posb-decalge;
						ptsh[1].X = posb-decalge;
						doubleBuffer.DrawLines(CPen, ptsh);
					}
				}
				//select item rect
				if (ive != -1 && MultiSelect==false && Enabled
				    && ((!this.ContainsFocus && (!HideSelection || HyperSelection)) || this.ContainsFocus))
				{
					Pen CPen;
					if(this.ContainsFocus || HyperSelection)
					{
						CPen = new Pen(CSContour);
					}
					else
					{
						CPen = new Pen(Drawsplus.HLS_Transform(CSContour, 0, -100));
					}
					Rectangle r2 = new Rectangle();
					r2=Items[ive].Bounds;
					// Every row except the top one is outlined one pixel higher.
					if(ive!=TopItem.Index)
						r2.Y = r2.Y -1;
					if (r2.Width<DisplayRectangle.Width)
					{
						r2.Width = DisplayRectangle.Width - decalge;
					}
					else
						r2.Width = r2.Width - decalge;
					doubleBuffer.DrawRectangle(CPen, r2);
					CPen.Dispose();
				}
				
				//copy backbuffer to the forms graphics
				GraphicsContainer containerState=pe.Graphics.BeginContainer();
				pe.Graphics.DrawImage(backBuffer, 0, 0);
				pe.Graphics.EndContainer(containerState);
				//destroy the back buffer
				doubleBuffer.Dispose();
				backBuffer.Dispose();			
			}
			else
			{
				// An empty list is just cleared to BackColor.
				pe.Graphics.Clear(BackColor);
			}
		}
		#endregion

		#region Custom Paint
		/// <summary>
		/// BeginPaint and EndPaint on the message's window bracket a full repaint of the client
		/// rectangle through OnPaint, on a Graphics created for the control rather than on the
		/// PAINTSTRUCT's device context. The key handlers also call it, passing the WM_KEYDOWN
		/// message.
		/// </summary>
		private void ipaint(ref Message message)
		{
			Win32.PAINTSTRUCT ps;
			ps = new Win32.PAINTSTRUCT();
			Win32.BeginPaint(message.HWnd, ref ps);
			
			Graphics g = this.CreateGraphics();
			OnPaint(new PaintEventArgs(g, ClientRectangle));
			g.Dispose();
			
			Win32.EndPaint(message.HWnd, ref ps);
		}
		#endregion
		
		#region WndProc
		/// <summary>
		/// In Details view, navigation keys are handled here instead of by the native control,
		/// background erase is skipped, and WM_PAINT is routed to ipaint.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			switch (message.Msg)
			{
				case Win32.WM_KEYDOWN:
				{ 
					if (View != View.Details)
					{
						base.WndProc(ref message);
						return;
					}
					// WParam carries the virtual key code.
					Keys KeyVal = (Keys)message.WParam.ToInt32();
					
					switch (KeyVal)
					{
						// Selects the first row when none is selected, otherwise the row after
						// SelectedItems[0]; on the last row nothing moves. The key is not passed
						// on to the base, so nothing happens without focus.
						case Keys.Down:								
							testpaint = 1;
							BeginUpdate();
							if (this.ContainsFocus && Items.Count > 0)
							{
								if(SelectedItems.Count == 0)
								{
									Items[0].Selected = true;
								}
								else if(SelectedItems[0].Index < Items.Count-1)
								{
									Items[SelectedItems[0].Index+1].Selected=true;
								}
								Items[SelectedItems[0].Index].EnsureVisible();
								ipaint(ref message);
							}
							this.EndUpdate();
						return;
						
						// When the selection is not the top visible row, this jumps to the top
						// visible row. Otherwise it moves one full page up only if a full page
						// exists above: with 10 visible and top 25 selected, row 15 is selected.
						// With top at 5 nothing moves.
						case Keys.PageUp:
							testpaint = 1;
							BeginUpdate();
							//component default behavior
							if (SelectedItems.Count == 0)
							{
								if (Items.Count > 0)
									Items[0].Selected=true;
							}
							else	
							{
								Items[SelectedItems[0].Index].EnsureVisible();
								if (SelectedItems[0].Index != TopItem.Index)
								{
									TopItem.Selected = true;
								}
								else if(TopItem.Index != 0 && SelectedItems[0].Index - CountItemsVisible()>=0)
								{
									Items[SelectedItems[0].Index - CountItemsVisible()].Selected = true;
									Items[SelectedItems[0].Index].EnsureVisible();
								}
							}
							ipaint(ref message);
							EndUpdate();
						return;
							

							
						// With no selection, the last row of the first page is selected. Otherwise
						// a selection short of the bottom visible row jumps there, clamped to the
						// last row. At the bottom row, a selection moves a page down if that lands
						// before the last row, else to the last row. Example: top 0, 10 visible,
						// selection 3 goes to 9, then 9 goes to 19.
						case Keys.PageDown:
							testpaint = 1;
							BeginUpdate();								
							if (this.ContainsFocus && Items.Count > 0)
							{
								//default behavoir
								if(SelectedItems.Count==0)
								{
	    							int temp = CountItemsVisible();
	    							if(temp<=Items.Count && temp>0)
	    							{
	    								Items[temp-1].Selected=true;
	    							}
								}
								else//default behavoir
								{
									Items[SelectedItems[0].Index].EnsureVisible();
									if(SelectedItems[0].Index!=Items.Count-1){

										//default behavoir								
										if(SelectedItems[0].Index!=TopItem.Index+CountItemsVisible()-1)
										{
											int select=TopItem.Index+CountItemsVisible()-1;
											if(select<=Items.Count-1)
											{
												Items[select].Selected=true;
											}
											else
											{
												Items[Items.Count-1].Selected=true;
											}
											//default behaviour
										}
										else if(SelectedItems[0].Index+CountItemsVisible()<Items.Count-1)
										{		
											Items[SelectedItems[0].Index+CountItemsVisible()].Selected=true;		
											Items[SelectedItems[0].Index].EnsureVisible();
										}
										else
										{
											Items[Items.Count-1].Selected=true;
											Items[SelectedItems[0].Index].EnsureVisible();
										}
									}
								}
								ipaint(ref message);
							}
							EndUpdate();
						return;
						
						
						// Moves to the previous row; on row 0, or with no selection, nothing
						// moves.
						case Keys.Up:
							testpaint = 1;
							BeginUpdate();
							if (SelectedItems.Count != 0 && SelectedItems[0].Index > 0)
							{
								Items[SelectedItems[0].Index - 1].Selected = true;
							}
							if (SelectedItems.Count > 0) Items[SelectedItems[0].Index].EnsureVisible();
							ipaint(ref message);
							EndUpdate();
						return;
						
						// Other keys get default handling, and then the selection is scrolled into
						// view and the whole control repainted.
						default:
							testpaint = 1;
							BeginUpdate();
							base.WndProc(ref message);
							if(SelectedItems.Count > 0)	Items[SelectedItems[0].Index].EnsureVisible();
							ipaint(ref message);
							EndUpdate();
						return;
					}
				}
				
				case Win32.WM_KEYUP:{
					base.WndProc(ref message);
					// Clearing the flag lets WM_PAINT paint again.
					testpaint = 0;
					return;
				};
				
				case Win32.WM_ERASEBKGND:{
					if (View != View.Details)
					{
						base.WndProc(ref message);
						return;
					}
					else
					{
						// Erasing is skipped because OnPaint fills the whole back buffer with
						// BackColor before it draws.
						return;
					}
					
				};
				
				case Win32.WM_PAINT:{
					if (View == View.Details)
					{
						// While a key is down no painting is done here, since the key handler has
						// painted already.
						if (testpaint == 0)
						{ipaint(ref message);}
					}
					else
					{
						base.WndProc(ref message);
						return;
					}
					return;
				};

				default:base.WndProc(ref message);break;
			}
		}
		#endregion
		#endregion

		#region Méthode(s) Publique(s)
		public new event PaintEventHandler Paint{
			// Re-exposes the base Paint event unchanged.
			add{base.Paint+=value;}
			remove{base.Paint-=value;}
		}
		#endregion

		#region Méthode(s) Privée(s)	
		
		#region ListViewSettings
		/// <summary>
		/// Saves the previous order as indexs[position] = column index, rebuilds the snapshot from
		/// each native column's LVCF_ORDER, sorts it, and raises ColumnOderChange for every screen
		/// position that now holds a different column. Moving column 2 to the front of three
		/// columns changes positions 0, 1 and 2, so three events are raised. Exceptions are caught
		/// and ignored, which leaves listViewCols as far as it got.
		/// </summary>
		public void ListViewSettings()
		{
			int tableau=0;
			
        	try{	
				///si il existe du contenu dans la collection
				///alors on relève à quels index correspond l'ordre des colonnes
				///on s'en servira juste après la création du contenu
				int[] indexs=null;
				
				if(listViewCols.Count>0)
				{
					indexs= new int[listViewCols.Count];
					foreach (ListViewColumn x in listViewCols)
					{
						// Order is used as an array index, so a previous snapshot must hold one
						// entry per position, from 0 to Count - 1.
						indexs[x.Order] = x.Index;
					}											
				}
				
        		//vide la collection avant de la remplir
        		listViewCols.Clear();

        		//foreach pour les colonnes itératives dans la collection'
				Win32.LVCOLUMN _lvc;
				// Initialisation de la structure
				foreach(System.Windows.Forms.ColumnHeader col in Columns){					
					_lvc = new Win32.LVCOLUMN();
					_lvc.mask=(int)Win32.LVCF_ORDER;
					// Only iOrder is requested; width and header text are taken from the managed
					// column.
					Win32.SendMessage(this.Handle,(int)Win32.LVM_GETCOLUMND,col.Index, ref _lvc);
        			//Ajoute un objet colonne à la collection
					listViewCols.Add(new ListViewColumn(col.Text,col.Width,  _lvc.iOrder, col.Index));
        			//crée l'offset du début pour visualiser comment est positionné le premier pixel
					tableau = tableau + col.Width;
				}
				
				
				////////gestion de l'ordre des colonnes
				
				///mise à jour du comparateur par rapport à l'actuel
				System.Collections.IComparer r =new myReverserClass();

				//on ordonne le contenu de la collection
				listViewCols.Sort(r);

				//si Indexs existe, 
				//alors on compare ce que l'on vient de sortir avec 
				//les index originals sinon on balance un event à l'utilisateur
				if(indexs!=null)
				{
					//foreach pour les colonnes itératives dans la collection'
					foreach (ListViewColumn x in listViewCols)
					{
						// A column count greater than the size of indexs makes this index throw;
						// the catch then ends the comparison quietly.
						if(indexs[x.Order]!=x.Index && columnOderChange!=null)
						{
							// on envoie l'evenement que nous avons n nouveau ordre
							columnOderChange(this, new EventOrderArgs(x.Index));
						}
					}	
				}
			}catch{}
		}
		#endregion

		#region VListView_MouseDown
		/// <summary>
		/// A click gives the control focus so that the selection uses the focused colours. A click
		/// at or above the bottom edge of Items[0] also repaints everything.
		/// </summary>
		private void VListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Items.Count>0)
			{
				if(!Focused){
					Focus();
				}
				if (e.Y<=Items[0].Bounds.Y+Items[0].Bounds.Height)
				{
					Invalidate();					
				}
			}
		}
		#endregion
		
		#region VListView_SystemColorsChanged
		private void VListView_SystemColorsChanged(object sender, System.EventArgs e)
		{
			// CSContour defaults to a system colour, so a derived fill is recomputed when the
			// system colours change.
			if(CSC2CSF)
			{
				CSFond = Drawsplus.HLSSelect(CSContour);
			}
		}
		#endregion
		#endregion
		
		#region SauvOriginalPosCol
		//method qui sauvegarde toutes les infos avant la configuration de l'utilisateur
		public void SauvOriginalPosCol()
		{
			// Records the current order, width and header icon of each column by column index.
			// LoadPosCol needs this array to check the saved column count.
			ListViewSettings();
			sauvPosCol = new PosCol[listViewCols.Count];
			foreach (ListViewColumn x in listViewCols)
			{							
				sauvPosCol[x.Index].Order=x.Order;
				sauvPosCol[x.Index].Width=x.Width;
				sauvPosCol[x.Index].StateImageIndex=Columns[x.Index].StateImageIndex;
			}			
		}
		#endregion
		
		#region LoadPosCol
		//methode qui recharge les positions de colonnes à partir des infos passées en paramètres
		public void LoadPosCol(string name)
		{
			// Works only while the control is hosted on a form. CreateSubKey creates the key if it
			// is missing, so a first run reads a count of 0, and the layout is restored only if
			// sauvPosCol is empty too.
			if (this.FindForm() != null)
			{
				//calcul du nom en fonction du control parent
				PosColKey = Registry.CurrentUser.CreateSubKey(@"Software\ZALVAREN Informatique\Browse\" + this.FindForm().GetType().ToString() + this.FindForm().Text + name + @"\Position");
				PosCol[] resPosCol = new PosCol[(int)PosColKey.GetValue("SauvPosCol.Length",0)] ;
					
				int OrderLength = (int)PosColKey.GetValue("SauvPosCol.Length",0);
				//	Charge dans un tableau les ordres d'affichages sauvegardés
				for (int i=0; i < resPosCol.Length; i++){
					// Missing values default to the column's own position for Order and to 20 for
					// Width.
					resPosCol[i].Order = (int)PosColKey.GetValue("SauvPosCol." + i.ToString() + ".Order", i);
					resPosCol[i].Width = (int)PosColKey.GetValue("SauvPosCol." + i.ToString() + ".Width", 20);
					
					if(sauveIcone)
					{
						resPosCol[i].StateImageIndex = (int)PosColKey.GetValue("SauvPosCol." + i.ToString() + ".StateImageIndex", -1);
					}
					else
					{
						resPosCol[i].StateImageIndex = -1;
					}
				}		
				
				//RestorePosCol
				if(resPosCol!=null && resPosCol.Length==sauvPosCol.Length)
				{
					RestorePosCol(resPosCol);
				}
				PosColKey.Close();
			}
		}
		#endregion
		
		#region SauvPosCol
		//methode qui relève les infos nécessaires pour la sauvegarde , puis qui appel Sauvegarde
		public void SauvPosCol(string name)
		{
			// Refreshes the snapshot first so that the current on-screen layout is saved, then
			// reorders it by column index.
			ListViewSettings();
			PosCol[] Index = new PosCol[listViewCols.Count];
			foreach (ListViewColumn x in listViewCols)
			{							
				Index[x.Index].Order=x.Order;
				Index[x.Index].Width=x.Width;
				Index[x.Index].StateImageIndex=Columns[x.Index].StateImageIndex;
			}

			// Nothing is written when the control has no form or no columns.
			if( this.FindForm() != null && Index.Length>0	)
			{
				PosColKey = Registry.CurrentUser.CreateSubKey(@"Software\ZALVAREN Informatique\Browse\" + this.FindForm().GetType().ToString() + this.FindForm().Text + name + @"\Position");
				// Values from an earlier save with more columns stay in the key, but the stored
				// length limits how many LoadPosCol reads.
				PosColKey.SetValue("SauvPosCol.Length",Index.Length);
				
				
				for (int i=0; i < Index.Length; i++){
					PosColKey.SetValue("SauvPosCol." + i.ToString() + ".Order", Index[i].Order);
					PosColKey.SetValue("SauvPosCol." + i.ToString() + ".Width", Index[i].Width);

					// Icons are written only when SauveIcone is on, matching what LoadPosCol
					// reads.
					if(sauveIcone)
					{
						PosColKey.SetValue("SauvPosCol." + i.ToString() + ".StateImageIndex", Index[i].StateImageIndex);
					}
				}
				PosColKey.Close();
			}
		}
		#endregion
		
		#region RestorePosCol
		//methode qui positionne l'affichage des colonnes
		public void RestorePosCol(PosCol[] resPosCol)
		{
			// resPosCol is indexed by column, so entry i holds the order and width for column i.
			// Each column's current format, width, image and order are read first so that only
			// order and width change when the column is written back.
			for (int i=0; i < resPosCol.Length; i++){
				Win32.LVCOLUMN lvc;
				// Initialisation de la structure
				lvc = new Win32.LVCOLUMN ();
				lvc.mask = Win32.LVCF_FMT | Win32.LVCF_WIDTH | Win32.LVCF_IMAGE | Win32.LVCF_ORDER;
				Win32.SendMessage(this.Handle, Win32.LVM_GETCOLUMND, i, ref lvc);
				lvc.iOrder = resPosCol[i].Order;
				lvc.cx = resPosCol[i].Width;
				
				Win32.SendMessage(this.Handle, LVM_SETCOLUMNW, i, ref lvc);
				if(sauveIcone)
				{
					// Header icons are applied only when SauveIcone is on.
					Columns[i].StateImageIndex = resPosCol[i].StateImageIndex;
				}
			}
			Invalidate();
		}
		#endregion

		#region VListView_ParentChanged
		/// <summary>
		/// Each change of parent forces full-row selection, a selection that stays visible without
		/// focus and single selection, overriding designer values, then calls ActiveIcon on the
		/// columns.
		/// </summary>
		private void VListView_ParentChanged(object sender, EventArgs e)
		{
			FullRowSelect = true;
			HideSelection = false;
			MultiSelect = false;								
			IColumns.ActiveIcon();
		}
		#endregion

		#region Constantes
		/// <summary>
		/// Message used by RestorePosCol to write each column back.
		/// </summary>
		private const int LVM_SETCOLUMNW = 0x1060;
		#endregion
	}
}//namespace
