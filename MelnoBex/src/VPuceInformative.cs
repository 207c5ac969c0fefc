/*
 * A small badge control that draws its integer Value in bold white, centred on a crimson shape
 * filling the client area. The shape is a nine-point star or an ellipse. Setting Puce, or changing
 * Value, invalidates the control so OnPaint redraws it. A Value of zero draws nothing beyond the
 * base painting.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MelnoBex
{
	public class VPuceInformative : VUserControl
	{
		private int		_Information	= 0;
		private TypePuce	_TypePuce	= TypePuce.Star;
		/// <summary>
		/// These private colours have no setters and are separate from the inherited BackColor and
		/// ForeColor properties.
		/// </summary>
		private Color	_BackColor = Color.Crimson;
		private Color	_ForeColor = Color.White;

		public enum TypePuce 
		{
			Star,
			Bubble
		}

		public TypePuce Puce
		{
			get 
			{
				return this._TypePuce;
			}
			set
			{
				this._TypePuce	= value;
				base.Invalidate();
			}
		}
	
		public int Value
		{
			get
			{
				return this._Information;
			}
			set
			{
				// Assigning the same value skips the repaint.
				if(this._Information != value)
				{	
					this._Information = value;
					base.Invalidate();
				}
			}
		}

		public VPuceInformative()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	
		/// <summary>
		/// Returns 2*num_points vertices, alternating outer and inner points. Outer points lie on
		/// the ellipse with radii of half the width and height, and inner points use half those
		/// radii. Each vertex turns pi/num_points further, starting at the top. For example, 30x26
		/// bounds with 9 points give 18 vertices: the first is (15,0), the step is 20 degrees, and
		/// the second is the inner point at -70 degrees, about (17.57,6.89).
		/// </summary>
		private PointF[]ComputeStar(int num_points, Rectangle bounds)
		{
			PointF[] points = new PointF[2 * num_points];			
			double center_x 	= bounds.Width/2d;
			double center_y 	= bounds.Height/2d;
			double inner_x		= center_x * 0.500;
			double inner_y		= center_y * 0.500;
			
			double scaled_center_x	= bounds.X + center_x;
			double scaled_center_y	= bounds.Y + center_y;

			// Screen y grows downward, so -pi/2 puts the first outer point at the top centre.
			double theta = -Math.PI/2;

			double delta_theta = Math.PI / num_points;
			
			for(int point = 0; point < 2 * num_points; point += 2)
			{
				points[point] 		= new PointF((float)(scaled_center_x + center_x * Math.Cos(theta)), 
													(float)(scaled_center_y + center_y * Math.Sin(theta)));
				theta 				+= delta_theta;
				points[point + 1]	= new PointF((float)(scaled_center_x  + inner_x  * Math.Cos(theta)),
													(float)(scaled_center_y  + inner_y  * Math.Sin(theta)));
				theta += delta_theta;
			}
			return points;
		}
	    
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Any non-zero value is drawn, negatives included.
			if(this._Information != 0)
			{
				using (Brush b = new SolidBrush(_BackColor))
				{     
					using (Brush brFore = new SolidBrush(_ForeColor))
					{
						using (Font f = new Font(this.Font, FontStyle.Bold))
						{
							using (StringFormat sf = new StringFormat())
							{     
								e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
								e.Graphics.InterpolationMode = InterpolationMode.High;
								e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

								sf.Alignment 		= StringAlignment.Center;
								sf.LineAlignment	= StringAlignment.Center;
								switch(this._TypePuce)
								{
									case TypePuce.Star:
										e.Graphics.FillPolygon(b, this.ComputeStar(9, this.ClientRectangle));
										break;
									case TypePuce.Bubble:
										e.Graphics.FillEllipse(b, this.ClientRectangle);
										break;
								}
								// The text is drawn after the shape so it sits on top, centred
								// both ways in the client area.
								e.Graphics.DrawString(this._Information.ToString(), f, brFore, ClientRectangle, sf);
							}
						}
					}
				}
			}
		}
	
		#region Code généré par le Concepteur de composants
	
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VPuceInformative
			// 
			this.Name = "VPuceInformative";
			this.Size = new System.Drawing.Size(30, 26);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
