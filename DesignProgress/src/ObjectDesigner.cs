using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using PdfSharp.Drawing;
using TemplateObjet.Interfaces;


namespace DesignProgress
{
	/// <summary>
	/// concepteur de design
	/// </summary>
	public class ObjectDesigner : MelnoBex.VUserControl
	{

		private System.ComponentModel.IContainer components = null;

		//Evènements
		//******************************************************************************
		public delegate void ObjectDesignerRenderEventHandler(ObjectDesigner Designer, XGraphics Graph);
		[System.ComponentModel.Category("Comportement"), System.ComponentModel.Description("Evènement se produisant avant chaque rendu")]
		public event ObjectDesignerRenderEventHandler BeginRender;
        
		[System.ComponentModel.Category("Comportement"), System.ComponentModel.Description("Evènement se produisant pour chaque rendu")]
		public event ObjectDesignerRenderEventHandler Rendering;
        
		[System.ComponentModel.Category("Comportement"), System.ComponentModel.Description("Evènement se produisant après chaque rendu")]
		public event ObjectDesignerRenderEventHandler EndRender;

		
		/// <summary>
		/// Raised only from MouseUp, and only when the selection differs from the one last
		/// reported. SelectObject does not raise it.
		/// </summary>
		public delegate void ObjectDesignerSelectChangeEventHandler(ObjectDesigner Designer, IObjectDesignable Selected);
		[System.ComponentModel.Category("Comportement"), System.ComponentModel.Description("Evènement se produisant lorsque l'utilisateur change de sélection")]
		public event ObjectDesignerSelectChangeEventHandler SelectChange;
		//******************************************************************************


		/// <summary>
		/// Liste des objets gérés par le concepteur de design
		/// </summary>
		public readonly List<IObjectDesignable> Objects = new List<IObjectDesignable>();


		public ObjectDesigner()
		{
			InitializeComponent();
		}


		#region Variables


		private bool _ShowBackground = true;
		/// <summary>
		/// Obtient ou définit si l'image de fond doit être affichée
		/// </summary>
		public bool ShowBackground
		{
			get
			{
				return this._ShowBackground;
			}
			set
			{
				this._ShowBackground = value;
				base.Invalidate();
			}
		}


		private int _marge_visuelle = 32;
		/// <summary>
		/// Obtient ou définit le nombre de pixel pour la marge du contrôle (plus joli)
		/// </summary>
		[System.ComponentModel.Category("Theme"), System.ComponentModel.Description("Obtient ou définit le nombre de pixel pour la marge du contrôle (plus joli)")]
		public int VisualMarge
		{
			get
			{
				return _marge_visuelle;
			}
			set
			{
				_marge_visuelle = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Obtient la résolution en point(DPI) PDF par pouce de l'affichage.
		/// </summary>
		public float DpiX = 300;
		/// <summary>
		/// Obtient la résolution en point(DPI) PDF par pouce de l'affichage.
		/// </summary>
		public float DpiY = 300;


		/// <summary>
		/// Page size in PDF points (1/72 inch). Setting it does not repaint; the new size is used
		/// at the next paint.
		/// </summary>
		private SizeF _ViewportBounds = new SizeF(300f, 300f);
		/// <summary>
		/// Obtient ou définit la taille en point PDF de la zone de conception
		/// </summary>
		public SizeF ViewportBounds
		{
			get
			{
				return this._ViewportBounds;
			}
			set
			{
				this._ViewportBounds = value;
			}
		}

		
		/// <summary>
		/// Obtient le rectangle en pixel de la surface de conception en fonction de son facteur de zoom.
		/// </summary>
		private Rectangle pixSurface_Affichage = new Rectangle ();
		

		private Image _Background_img;
		/// <summary>
		/// Obtient ou définit une image de fond pour aider au design
		/// </summary>
		[System.ComponentModel.Category("Theme"), System.ComponentModel.Description("Obtient ou définit une image de fond pour aider au design")]
		public Image BackgroundImg
		{
			get
			{
				return _Background_img;
			}
			set
			{
				_Background_img = value;
				base.Invalidate();
			}
		}

		private VerticalAlignment _VerticalAlignment = VerticalAlignment.Center;

		public VerticalAlignment VerticalAlignment
		{
			get
			{
				return _VerticalAlignment;
			}
			set
			{
				_VerticalAlignment = value;
			}
		}



		/// <summary>
		/// Blocks selection and manipulation and hides the selection frame. Hover cursors still
		/// change in this mode.
		/// </summary>
		private bool _ViewModeOnly = false;
		/// <summary>
		/// Obtient ou définit si le mode vue est activé (le mode vue empêche les actions de l'utilisateur)
		/// </summary>
		public bool ViewMode
		{
			get
			{
				return _ViewModeOnly;
			}
			set
			{
				_ViewModeOnly = value;
			}
		}

		UIAction _current_action = UIAction.None;

		IObjectDesignable _SelectedObject;
		public IObjectDesignable SelectedObject
		{
			get
			{
				return _SelectedObject;
			}
		}

		IObjectDesignable _OldSelectedObject = null;

		IObjectDesignable _SelectedObjectForManipulation;

		IObjectDesignable _HoverObject;
		public IObjectDesignable HoverObject
		{
			get
			{
				return _HoverObject;
			}
		}


		#endregion

		#region  IObjectDesignable members


		/// <summary>
		/// Ignored in view mode. An object that is not in Objects leaves the selection unchanged,
		/// but the control still repaints.
		/// </summary>
		public void SelectObject(IObjectDesignable se)
		{
			if (_ViewModeOnly)
			{
				return;
			}

			if (Objects.Contains(se))
			{
				_SelectedObject = se;
			}

			base.Invalidate();
		}
		#endregion

		#region  Dessin


		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

			//fond de l'application
			g.Clear(SystemColors.AppWorkspace);

			// The page is laid out inside the control minus the margin on each side. With the
			// defaults, 376x260 gives 312x196.
			Size szControl = new Size(this.Width - this._marge_visuelle * 2, this.Height - this._marge_visuelle * 2);

			// Leaves pixSurface_Affichage at its last value (empty before the first full paint),
			// which TranslatePoint then uses.
			if ( this._ViewportBounds.Width <= 0f | this._ViewportBounds.Height <= 0 |  szControl.Width <= 0 || szControl.Height <= 0)
			{
				return;
			}
			
			Size szSurface_Affichage = new Size(szControl.Width, szControl.Height);


			{
				//Calculer le facteur de zoom pour afficher la surface de conception
				float rw = this._ViewportBounds.Width / this._ViewportBounds.Height;

				if (rw < 0)
				{
					//si la largeur de la surface est plus grande que la hauteur
					szSurface_Affichage.Width = (int)(szSurface_Affichage.Height * rw);
				}
				else
				{
					//si la hauteur de la surface est plus grande que la largeur
					szSurface_Affichage.Height = (int)(szSurface_Affichage.Width / rw);
				}

				// Each step shrinks both sides by the same ratio, so the page keeps its aspect
				// ratio while it fits. For example, a 600x300 page in 312x196 becomes 312x156.
				if (szControl.Width < szSurface_Affichage.Width)
				{
					double ratio = (double)szControl.Width / (double)szSurface_Affichage.Width;
					szSurface_Affichage.Width = (int)(szSurface_Affichage.Width * ratio);
					szSurface_Affichage.Height = (int)(szSurface_Affichage.Height * ratio);
				}

				if (szControl.Height < szSurface_Affichage.Height)
				{
					double ratio = (double)szControl.Height / (double)szSurface_Affichage.Height;
					szSurface_Affichage.Width = (int)(szSurface_Affichage.Width * ratio);
					szSurface_Affichage.Height = (int)(szSurface_Affichage.Height * ratio);
				}
                

				//point en pixel du début de la surface de conception dans le control
				
				if (this._VerticalAlignment == VerticalAlignment.Center)
				{
					// The page is always centred horizontally. Bottom pins it to the lower margin,
					// and every value other than Center and Bottom pins it to the top margin. In
					// the example above, Center gives (32, 52).
					pixSurface_Affichage = new Rectangle(
						new Point(this._marge_visuelle + (szControl.Width - szSurface_Affichage.Width) / 2, this._marge_visuelle + (szControl.Height - szSurface_Affichage.Height) / 2),
						szSurface_Affichage
						);
				}
				else if (this._VerticalAlignment == VerticalAlignment.Bottom)
				{
					pixSurface_Affichage = new Rectangle(
						new Point(this._marge_visuelle + (szControl.Width - szSurface_Affichage.Width) / 2,
							this._marge_visuelle + (szControl.Height - szSurface_Affichage.Height)), szSurface_Affichage
						);

				}
				else
				{
					pixSurface_Affichage = new Rectangle(
						new Point(this._marge_visuelle + (szControl.Width - szSurface_Affichage.Width) / 2, this._marge_visuelle),
						szSurface_Affichage
					);
				}

			}
			
			//affichage d'une ombre et d'un rectangle blanc
			using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
			{
				// The shadow path is the page shifted 5 px right and down, with rounded right
				// corners. It is filled before the white page, so only the offset edge stays
				// visible.
				gp.StartFigure();
				float radius = 5;

				RectangleF rRz = this.pixSurface_Affichage;
				rRz.X += 5f;
				rRz.Y += 5f;

				gp.AddLine(new PointF(rRz.Left, rRz.Top), new PointF(rRz.Right, rRz.Top));

				gp.AddArc(new RectangleF(new PointF(rRz.Right - radius, rRz.Top), new SizeF(radius * 2, radius * 2)), 270, 90);
				gp.AddArc(new RectangleF(new PointF(rRz.Right - radius, rRz.Bottom - radius), new SizeF(radius * 2, radius * 2)), 0, 90);

				gp.AddArc(new RectangleF(new PointF(rRz.Left, rRz.Bottom - radius), new SizeF(radius * 2, radius * 2)), 90, 90);

				gp.CloseFigure();

				using (System.Drawing.Drawing2D.PathGradientBrush chBr = new System.Drawing.Drawing2D.PathGradientBrush(gp))
				{
					// Dark near the point at 75% of the width and height, fading to transparent at
					// the edge of the path.
					chBr.CenterPoint = new PointF(rRz.Left + (int)(rRz.Width * 0.75), rRz.Top + (int)(rRz.Height * 0.75));
					chBr.CenterColor = Color.Black;
					chBr.SurroundColors = new Color[] { Color.FromArgb(0, Color.Black) };
					chBr.FocusScales = new PointF(0.9f, 0.9f);

					g.FillPath(chBr, gp);
				}

			}

			//Affichage du rectangle blanc de la surface de conception*****************
			g.FillRectangle(Brushes.White, this.pixSurface_Affichage);
			// The border sits one pixel outside the page and is drawn before the clip is set.
			// After that, the background and all renderers are confined to the page rectangle.
			g.DrawRectangle(Pens.Black, this.pixSurface_Affichage.X - 1, this.pixSurface_Affichage.Y - 1, this.pixSurface_Affichage.Width + 2, this.pixSurface_Affichage.Height + 2);
			//*************************************************************************
			

			//Définition de la zone de clippage
			g.Clip = new Region(this.pixSurface_Affichage);


			//dessin du background
			if ( this._Background_img != null && this._ShowBackground )
			{
				g.DrawImage(this._Background_img, this.pixSurface_Affichage);
			}


			{
		
				// PDFsharp 6.2.4 (core) cannot draw on System.Drawing.Graphics (FromGraphics is in its GDI+ build only): the
				// handlers draw on the page of a PDF that is not kept; the canvas shows the page and its background.
				XGraphics xGraph = XGraphics.FromPdfPage(new PdfSharp.Pdf.PdfDocument().AddPage());
				xGraph.SmoothingMode = XSmoothingMode.HighQuality;
				if ( this.BeginRender != null)
				{
					// Runs before the translation and scaling, so BeginRender draws in control
					// pixels.
					this.BeginRender(this,xGraph);
				}


				//définir la translation du systeme de coordonnées réel (le point 0,0 de la surface est le coin supérieur gauche)
				xGraph.TranslateTransform(this.pixSurface_Affichage.X, this.pixSurface_Affichage.Y);


				//calculer les coordonnées par rapport à la surface de conception.
				xGraph.ScaleTransform((float)this.pixSurface_Affichage.Width / XUnit.FromPoint(this._ViewportBounds.Width).Inch / 72, (float)this.pixSurface_Affichage.Height / XUnit.FromPoint(this._ViewportBounds.Height).Inch / 72);

				//dessin de rendu des object enfants
                if (Rendering != null)
                {
                    // Rendering and EndRender draw in PDF points, with the origin at the page's
                    // top-left corner. The scale works out to page pixels per point; 312 / 600 =
                    // 0.52 in the example above.
                    Rendering(this, xGraph);
                }

				//Dessin de fin de rendu
				if ( this.EndRender != null)
				{
					this.EndRender(this, xGraph);
				}



				// Drawn after EndRender, so the selection frame stays above everything the
				// handlers draw.
				if (this._SelectedObject != null)
				{
					if (!this._ViewModeOnly)
					{
						//dessiner un cadre autour de l'objet actif
						RectangleF rComponent = this._SelectedObject.GetBoundsInPoint();


						//dessin d'un rectangle autour de l'objet sélectionné
						using (Pen bPe = new Pen(Color.FromArgb(160, Color.Crimson), 1f))
						{
							xGraph.DrawRectangle(new XPen(XColor.FromArgb(bPe.Color.ToArgb()), bPe.Width), rComponent.X, rComponent.Y, rComponent.Width, rComponent.Height);
						}
					}
				}

			}



		}

		#endregion



		#region  Calculs


		/// <summary>
		/// Calcule le décalage du curseur vers la surface de conception.
		/// </summary>
		private PointF TranslatePoint(Point CurrentPoint)
		{
			//Décalage du curseur vers la surface rapportée
			PointF pFin = new Point();
			// Inverse of the render transform: converts control pixels to page points. In the
			// example above, pixel (188, 130) gives (300, 150). While the page rectangle is empty,
			// the results are not finite.
			pFin.X = (float)(CurrentPoint.X - this.pixSurface_Affichage.X) / ((float)this.pixSurface_Affichage.Width / this._ViewportBounds.Width);
			pFin.Y = (float)(CurrentPoint.Y - this.pixSurface_Affichage.Y) / ((float)this.pixSurface_Affichage.Height / this._ViewportBounds.Height);
			return pFin;
		}

		/// <summary>
		/// Cursor position in points from the previous move event. Resize steps are computed from
		/// it.
		/// </summary>
		public PointF RealMousePosition = new Point();



		#endregion

		#region  Utils


		private void ChangeMouseCursor(Cursor cursor)
		{
			if (this.Cursor != cursor)
			{
				this.Cursor = cursor;
			}
		}

		enum UIAction : int
		{
			None,
			/// <summary>
			/// sélectionne l'objet pour le déplacement
			/// </summary>
			Move,
			SizeSE,
			SizeNE,
			SizeSW,
			SizeNW
		}

		/// <summary>
		/// Définir le mode d'action en fonction de la position du curseur
		/// </summary>
		private UIAction ActionSelect(PointF MouseReal, IObjectDesignable Obj)
		{
			// Corner handles are 5% of the object's side, with a minimum of 2 points. For example,
			// 100x30 gives handles of 5x2. They are tested in the order SE, NE, NW, SW, so where
			// they overlap on small objects the first match wins. Any other point inside the
			// object means Move.
			RectangleF rHandle = Obj.GetBoundsInPoint();
			float f100 = rHandle.Width * 0.05f;
			float f100H = rHandle.Height * 0.05f;

			if (f100 < 2)
			{
				f100 = 2;
			}
			if (f100H < 2)
			{
				f100H = 2;
			}
			rHandle.X += (rHandle.Width - f100);
			rHandle.Y += (rHandle.Height - f100H);
			rHandle.Width = f100;
			rHandle.Height = f100H;

			if (rHandle.Contains(MouseReal))
			{
				return UIAction.SizeSE;
			}

			RectangleF rCurr = Obj.GetBoundsInPoint();
			rHandle.Y = rCurr.Y;
			if (rHandle.Contains(MouseReal))
			{
				return UIAction.SizeNE;
			}

			rHandle.X = rCurr.X;
			if (rHandle.Contains(MouseReal))
			{
				return UIAction.SizeNW;
			}
			// Moves the handle back to the bottom-left corner.
			rHandle.X = rCurr.X;
			rHandle.Y += (rCurr.Height - f100H);
			if (rHandle.Contains(MouseReal))
			{
				return UIAction.SizeSW;
			}

			return UIAction.Move;
		}

		#endregion



		private PointF _MovePoint = new PointF();
		private void ObjectDesigner_MouseDown(object sender, MouseEventArgs e)
		{
			if (this._ViewModeOnly)
			{
				return;
			}

			this.ChangeMouseCursor(Cursors.Cross);

			//sélectionner l'objet et en faire le contenu qui sera déplacé
			if (this._SelectedObjectForManipulation == null)
			{
				if ((e.Button & System.Windows.Forms.MouseButtons.Left) > 0)
				{
					PointF pRealCoord = TranslatePoint(e.Location);
					foreach (IObjectDesignable oItem in Objects)
					{
						RectangleF rObjRetang = oItem.GetBoundsInPoint();
						if (rObjRetang.Contains(pRealCoord) )
						{
							//sélectionne l'objet
							this._SelectedObjectForManipulation = oItem;
							this._SelectedObject = this._SelectedObjectForManipulation;

							//changement de curseur
							this.ChangeMouseCursor(Cursors.SizeAll);

							// Offset of the grab point from the object's corner, so a Move keeps
							// that point under the cursor.
							this._MovePoint.X = pRealCoord.X - rObjRetang.X;
							this._MovePoint.Y = pRealCoord.Y - rObjRetang.Y;
							this._current_action = ActionSelect(pRealCoord, oItem);

						}
					}
				}
			}
		}

		private void ObjectDesigner_MouseUp(object sender, MouseEventArgs e)
		{
			//relâchement du clic sur l'objet
			if (this._ViewModeOnly)
			{
				return;
			}

			// On release, the selection becomes whatever was grabbed. A release without a grab
			// clears it.
			this._SelectedObject = this._SelectedObjectForManipulation;

			this._SelectedObjectForManipulation = null;

			this.ChangeMouseCursor(Cursors.Cross);
			this.Invalidate();


			//lever l'évènement si l'objet sélectionné a changé.
			if (this._SelectedObject != this._OldSelectedObject)
			{
				this._OldSelectedObject = this._SelectedObject;

				if (this.SelectChange != null)
				{
					this.SelectChange(this, this._SelectedObject);
				}
			}
		}

		private void ObjectDesigner_MouseMove(object sender, MouseEventArgs e)
		{
			PointF pRealCoord = TranslatePoint(e.Location);

			// Deltas run from the previous move event, so resizing adds up per event. Move instead
			// uses the absolute position minus the grab offset.
			float deltaX = pRealCoord.X - RealMousePosition.X;
			float deltaY = pRealCoord.Y - RealMousePosition.Y;

			RealMousePosition.X = pRealCoord.X;
			RealMousePosition.Y = pRealCoord.Y;

			// Hover and cursor feedback also run in view mode. Manipulation cannot start there,
			// because MouseDown returns early.
			this._HoverObject = null;
			foreach (IObjectDesignable oItem in Objects)
			{
				RectangleF rObj = oItem.GetBoundsInPoint();
				if (rObj.Contains(pRealCoord))
				{
					this._HoverObject = oItem;
				}
			}
			if (this._HoverObject != null)
			{

				switch (this.ActionSelect(pRealCoord, _HoverObject))
				{
					case UIAction.Move:
						ChangeMouseCursor(Cursors.SizeAll);
						break;
					case UIAction.SizeNE:
                        ChangeMouseCursor(Cursors.SizeNESW);
						break;
					case UIAction.SizeNW:
						ChangeMouseCursor(Cursors.SizeNWSE);
						break;
					case UIAction.SizeSE:
						ChangeMouseCursor(Cursors.SizeNWSE);
						break;
					case UIAction.SizeSW:
						ChangeMouseCursor(Cursors.SizeNESW);
						break;
				}
			}
			else
			{
				ChangeMouseCursor(Cursors.Cross);
			}




			//drag and drop
			if (this._SelectedObjectForManipulation == null)
			{
				//sortir s'il n'y a pas de sélection
				return;
			}


			RectangleF resultStru = this._SelectedObjectForManipulation.GetBoundsInPoint();
			// Each resize keeps the corner opposite the handle fixed; X and Y change by the
			// opposite amount to Width and Height.
			switch (_current_action)
			{
				case UIAction.Move:
					resultStru.X = pRealCoord.X - _MovePoint.X;
					resultStru.Y = pRealCoord.Y - _MovePoint.Y;
					break;
				case UIAction.SizeSE:
					resultStru.Width += deltaX;
					resultStru.Height += deltaY;
					break;
				case UIAction.SizeNW:
					resultStru.X += deltaX;
					resultStru.Y += deltaY;
					resultStru.Width -= deltaX;
					resultStru.Height -= deltaY;
					break;
				case UIAction.SizeNE:
					resultStru.Y += deltaY;
					resultStru.Width += deltaX;
					resultStru.Height -= deltaY;
					break;
				case UIAction.SizeSW:
					resultStru.X += deltaX;
					resultStru.Width -= deltaX;
					resultStru.Height += deltaY;
					break;
			}
			this._SelectedObjectForManipulation.SetBoundsInPoint(resultStru);

			this.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ObjectDesigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Cursor = System.Windows.Forms.Cursors.Cross;
			this.Name = "ObjectDesigner";
			this.Size = new System.Drawing.Size(376, 260);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ObjectDesigner_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ObjectDesigner_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ObjectDesigner_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
