/*
 * A GroupBox that paints double-buffered over a transparent background. When its text is empty and
 * a theme is active, it draws the themed group frame into an off-screen bitmap and copies that to
 * the screen. The frame uses the disabled or normal style depending on Enabled. In every other
 * case it falls back to the standard GroupBox painting. The two renderers are static, so all
 * instances share them, and both are created on the first themed paint.
 */
using System.Windows.Forms;
using System.Drawing;
using utilitaires;

namespace MelnoBex
{
	public class VGroupBox : System.Windows.Forms.GroupBox
	{
		public VGroupBox()
		{
			this.SetStyle(
						ControlStyles.UserPaint|
						ControlStyles.DoubleBuffer|
						ControlStyles.OptimizedDoubleBuffer,
						true);
			// Resizing does not force a full repaint of the box.
			SetStyle(ControlStyles.ResizeRedraw, false);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
            // 
			// VGroupBox
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Both renderers are created together, so OnPaint checks only this one for null.
		/// </summary>
		private static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererDisabled;
		private static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererNormal;
		protected override void OnPaint(PaintEventArgs pe) 
		{
			// Only a box with empty text takes the custom themed path.
			if(this.Text == "")
			{
				if(utilitaires.ThemeRoutines.IsThemeActive() == 1)
				{
					if (_RendererDisabled == null)
					{
						_RendererDisabled = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Button.GroupBox.Disabled);
						_RendererNormal = new System.Windows.Forms.VisualStyles.VisualStyleRenderer( System.Windows.Forms.VisualStyles.VisualStyleElement.Button.GroupBox.Normal);
					}
					
					// The bitmap matches the client area and uses the screen graphics' resolution.
					// It is cleared to transparent so pixels left undrawn let the background show
					// through when it is copied at 0,0.
					System.Drawing.Bitmap pic = new Bitmap(this.ClientRectangle.Width,this.ClientRectangle.Height,pe.Graphics);
					System.Drawing.Graphics picGraph=System.Drawing.Graphics.FromImage(pic);
					picGraph.Clear(System.Drawing.Color.Transparent) ;
					utilitaires.RECT rect = new utilitaires.RECT(this.ClientRectangle);

					System.Drawing.Rectangle r= new System.Drawing.Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top, 1, 1);
					if( this.Text != "" )
					{
						rect.Top = rect.Top + ((this.DisplayRectangle.Top - rect.Top) / 2) -1;
						SizeF sizeText = pe.Graphics.MeasureString("  " + this.Text.Trim(), this.Font);
						r =  new System.Drawing.Rectangle(this.ClientRectangle.Left+6, this.ClientRectangle.Top, (int)sizeText.Width+1, (int)sizeText.Height);
					}

					System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer = null;
					if(!this.Enabled)
						renderer = VGroupBox._RendererDisabled;
					else
						renderer = VGroupBox._RendererNormal;

					renderer.DrawBackground((System.Drawing.IDeviceContext)picGraph, this.ClientRectangle);
					// Repaints the small rectangle r with the parent's background, covering that
					// part of the frame.
					renderer.DrawParentBackground((System.Drawing.IDeviceContext)picGraph,r,this);

					StringFormat stringFormat = new StringFormat();
					stringFormat.Trimming = StringTrimming.EllipsisCharacter;
					stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.FitBlackBox;
					stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
					if(this.Text != ""){
						if (this.Enabled) 
						{
							using(System.Drawing.SolidBrush brushParentText = new SolidBrush(SystemColors.ActiveCaption) )
							{
								picGraph.DrawString(" " + this.Text.Trim() + " ", this.Font, brushParentText, r, stringFormat);
							}
						} 
						else 
						{
							ControlPaint.DrawStringDisabled(picGraph, " " + this.Text.Trim() + " " , this.Font, SystemColors.GrayText, r, stringFormat);
						}
					}
	
					// The bitmap's Graphics is disposed before the bitmap is drawn, and the bitmap
					// is disposed after each paint.
					picGraph.Dispose();
					pe.Graphics.DrawImage(pic,new System.Drawing.Point(0,0));
					pic.Dispose();
				}
				else
				{
					// Unthemed: the standard painting over the background OnPaintBackground drew (the
					// parent's, the box being Transparent by default).
					base.OnPaint(pe);
				}
			}
			else
			{
				// With text set, the standard GroupBox painting draws the frame and caption.
				base.OnPaint (pe);
			}
		}

	}
}
