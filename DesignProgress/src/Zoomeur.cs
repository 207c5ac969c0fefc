/*
 * Shows a bitmap scaled into the control's top-left corner, keeping its aspect ratio, and outlines
 * SnapArea over it in crimson. SnapArea is kept in image pixels; each paint recomputes _Zoom, the
 * number of screen pixels per image pixel. Dragging with the left button centres SnapArea on the
 * cursor by dividing the mouse position by that factor. _Zoom stays 1 until the first paint with
 * an image.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DesignProgress
{
	public class Zoomeur : MelnoBex.VUserControl
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Bitmap _Img;
		[System.ComponentModel.Category("Données"), System.ComponentModel.Description("Image à zoomer")]
		public Bitmap Img
		{
			get
			{
				return _Img;
			}
			set
			{
				_Img = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// Stored in image pixel coordinates, not control coordinates.
		/// </summary>
		private Rectangle _SnapArea = new Rectangle(0, 0, 100, 100);
		[System.ComponentModel.Category("Données"), System.ComponentModel.Description("Zone de découpage")]
		public Rectangle SnapArea
		{
			get
			{
				return _SnapArea;
			}
			set
			{
				_SnapArea = value;
				this.Invalidate();
			}
		}

		float _Zoom = 1;

		public Zoomeur()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(SystemColors.AppWorkspace);
			if (_Img != null)
			{
				if (_Img.Width > 0 && _Img.Height > 0)
				{
					float rt = ( float) _Img.Width / (float) _Img.Height;
					int iw = this.Width;
					int iH = this.Height;
					// Wide image: it is fitted to the width first; for example, a 400x200 image in
					// a 300x300 control gives rt 2, iH 150, a 300x150 drawing and a _Zoom of 0.75.
					if (rt >= 1f)
					{
						iH = (int)(iw / rt);
						// If fitting to the width is too tall, the height is used as the limit and
						// the width is recomputed from it.
						if (iH > this.Height)
						{
							iH = this.Height;
							iw = (int)(iH * rt);
						}
					}
					else
					{
						iw = (int)(iH * rt);
						if (iw > this.Width)
						{
							iw = this.Width;
							iH = (int)(iw / rt);
						}
					}
					
					e.Graphics.DrawImage(_Img, new Rectangle(0, 0, iw, iH));
					// The factor is taken from the width only; both sides are scaled by the same
					// ratio, apart from integer truncation.
					_Zoom = (float)iw / (float)_Img.Width;

					e.Graphics.DrawRectangle(new Pen(Color.Crimson, 1f), new Rectangle( (int) (_SnapArea.X * _Zoom), (int) ( _SnapArea.Y * _Zoom), (int)( _SnapArea.Width * _Zoom), (int)( _SnapArea.Height * _Zoom) ));


				}
			}
		}

		private void Zoomeur_MouseMove(object sender, MouseEventArgs e)
		{
			if ( (e.Button & System.Windows.Forms.MouseButtons.Left) > 0)
			{
				Point pPos = e.Location;
				// Centres the area on the cursor: with a _Zoom of 0.75, a mouse X of 150 and a
				// width of 100, X = 200 - 50 = 150.
				_SnapArea.X = (int)( pPos.X / (_Zoom) - _SnapArea.Width / 2f );
				_SnapArea.Y = (int)( pPos.Y / _Zoom - _SnapArea.Height / 2f );
				Invalidate();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Zoomeur
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Zoomeur";
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Zoomeur_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
