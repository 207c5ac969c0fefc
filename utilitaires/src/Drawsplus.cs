/*
 * Static drawing helpers for owner-drawn controls. They convert colours between Color, lowercase
 * HTML hex strings and hue/brightness/saturation, measure string width, and build a
 * grayscale-plus-tint ColorMatrix. The drawing methods build GDI+ rounded shapes, fill them with a
 * path gradient and then stroke the outline. HLS_Transform reads a colour's hue, brightness and
 * saturation, shifts the last two by percentages, and hands an HBSCOLOR to HBS2RGB, which calls
 * _ToRGB once per channel; HLSSelect and ColorCalcul are fixed presets over it. One instance
 * method copies part of a window into a new bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace utilitaires
{
	/// <summary>
	/// Utilitaires.
	/// </summary>
	public class Drawsplus
	{
		private static void Drawsplusm() { }

		
		/// <summary>
		/// Measures a string as a single character range laid out in a 1000 by 1000 box and returns
		/// the right edge of its bounds rounded up by truncating right + 1, so a width of 42.3
		/// gives 43.
		/// </summary>
		public static  int MeasureDisplayStringWidth(Graphics graphics ,
												string text, 
												Font font) 
	{ 
		
	// Text wider than this layout box wraps, so its measured right edge is limited to the box.
	const int width = 1000, height = 1000;
			StringFormat format = new StringFormat();
			RectangleF rect = new RectangleF(0, 0, width, height);
			CharacterRange[] ranges = {new CharacterRange(0, text.Length)};
			Region[] regions = new Region[1];

			format.SetMeasurableCharacterRanges(ranges);

			regions = graphics.MeasureCharacterRanges(text, font, rect, format);
			rect = regions[0].GetBounds(graphics);

			return (int)(rect.Right + 1.0f);
	}
		public static Color AlphaToSolidColor(Color Alpha)
		{
			if(Alpha.A == 255)
				return Alpha;
			// Blends the colour over white by its alpha: with A = 128 and R = 0, intensity is
			// about 0.502 and Red becomes (int)(255 * 0.498) = 127.
			double intensity = Alpha.A / 255d;
			int Red = (int)(255 * (1 - intensity) + Alpha.R * intensity);
			int Blue = (int)(255 * (1 - intensity) + Alpha.B * intensity);
            int Green = (int)(255 * (1 - intensity) + Alpha.G * intensity);
			return Color.FromArgb(255,Red,Green,Blue);
		}
		  public static string getHTMLColorCode ( Color rgb ) 
		  {
			  // Each channel becomes two uppercase hex digits that are then lowered, so (255, 128,
			  // 0) gives "#ff8000".
			  string htmlcolor = "#" + string.Format("{0,2:X2}",rgb.R) + string.Format("{0,2:X2}",rgb.G) + string.Format("{0,2:X2}",rgb.B) ;
			  return htmlcolor.ToLower();
		  }
		public static Color FromHTMLColorCode(string CodeRGB)
		{
			Color Color = Color.Black;
			try
			{
				// Expects "#rrggbb": the first character is skipped unread and three two-digit hex
				// pairs are parsed. A short string or non-hex digits end in the ArgumentException
				// below, and anything after the sixth digit is ignored.
				Color = Color.FromArgb(Convert.ToInt32(CodeRGB.Substring(1, 2), 16), Convert.ToInt32(CodeRGB.Substring(3, 2), 16), Convert.ToInt32(CodeRGB.Substring(5, 2), 16));
			}
			catch
			{
				throw new System.ArgumentException();
			}
			return Color;
		}
		/// <summary>
		/// Positive percentages move brightness or saturation that fraction of the way toward 1,
		/// and negative ones scale it toward 0. For example, brightness 0.5 with +60 gives 0.5 +
		/// 0.5 * 0.6 = 0.8, and saturation 0.5 with -17 gives 0.5 * 83 / 100 = 0.415.
		/// </summary>
		public static Color HLS_Transform(Color rgb, int percent_B, int percent_S)
		{
			float Hue = rgb.GetHue();  // Do not change
			float Brightness = rgb.GetBrightness();
			float Saturation = rgb.GetSaturation();
			if (percent_B > 0)
			{
				Brightness = Brightness + ((1 - Brightness) * (float)percent_B) / 100;
			}
			else if (percent_B < 0)
			{
				Brightness = (Brightness * (float)(100 + percent_B)) / 100;
			}
			if (percent_S > 0)
			{
				Saturation = Saturation + ((1 - Saturation) * (float)percent_S) / 100;
			}
			else if (percent_S < 0)
			{
				Saturation = (Saturation * (float)(100 + percent_S)) / 100;
			}
			HBSCOLOR hbs = new HBSCOLOR(Hue, Brightness, Saturation);
			return HBS2RGB(hbs);
		}
		/// <summary>
		/// Holds hue in degrees as Color.GetHue returns it (0 to 360) and brightness and saturation
		/// as fractions from 0 to 1.
		/// </summary>
		public class HBSCOLOR
		{
			public float Hue;
			public float Brightness;
			public float Saturation;
			
			public HBSCOLOR(float hue, float brightness, float saturation)
			{
				Hue = hue;
				Brightness = brightness;
				Saturation = saturation;
			}
		}


	
	/// <summary>
	/// Converts hue/lightness/saturation back to RGB. With zero saturation every channel is
	/// brightness * 255, so 0.5 gives gray (127, 127, 127).
	/// </summary>
	public static Color HBS2RGB(HBSCOLOR hbs)
	{
		float Hue = hbs.Hue;
		float Brightness = hbs.Brightness;
		float Saturation = hbs.Saturation;	
		if (Saturation == 0)
		{
			return Color.FromArgb((int)(hbs.Brightness * 255),(int)(hbs.Brightness * 255),(int)(hbs.Brightness * 255));
		  }
		else 
		{
			float rm1, rm2;
			// rm2 is the upper channel level and rm1 = 2 * Brightness - rm2 the lower one. For
			// brightness 0.8 and saturation 0.5, rm2 = 0.8 + 0.5 - 0.4 = 0.9 and rm1 = 0.7.
			if (Brightness <= (float)0.5)  rm2 = Brightness + Brightness * Saturation;
			else      rm2 = Brightness + Saturation - Brightness * Saturation;
			rm1 = 2 * Brightness - rm2;
			// Red is sampled 120 degrees ahead of the hue and blue 120 behind; _ToRGB wraps the
			// shifted hue back into range.
			byte rR = _ToRGB(rm1, rm2, Hue + 120);
			byte rG = _ToRGB(rm1, rm2, Hue);
			byte rB = _ToRGB(rm1, rm2, Hue - 120);
			return Color.FromArgb((int)rR, (int)rG, (int)rB);
		}
	}
		/// <summary>
		/// Returns one channel for a hue position rh in degrees. The level rises from rm1 to rm2
		/// over 0 to 60, holds at rm2 until 180, and falls back over 180 to 240. From 240 to 360 it
		/// stays at rm1.
		/// </summary>
		public static byte _ToRGB(float rm1 ,float rm2 ,float rh)
	{
		// One wrap is enough because callers pass hue plus or minus 120 from a value in 0 to 360.
		if (rh > 360) 
				rh = rh - 360;
		else if (rh < 0) 
				rh = rh + 360;
		if (rh < 60 )
			rm1 = rm1 + (rm2 - rm1) * rh / 60;
		else if (rh < 180  )
			rm1 = rm2;
		else if (rh < 240   )
			rm1 = rm1 + (rm2 - rm1) * (240 - rh) / 60 ;

		// Truncates instead of rounding, so a level of 0.9 gives 229.
		return (byte)(rm1 * 255);
	}



		/// <summary>
		/// Loads a ColorMatrix into the given ImageAttributes. Each output channel becomes the
		/// luminance 0.299 R + 0.587 G + 0.114 B plus the tint colour's matching channel weighted
		/// by the source alpha, and alpha passes through unchanged.
		/// </summary>
		public static void CalculDisable(ref  ImageAttributes ia, Color color)
		{
				
				
			ColorMatrix matrix ;
			float[][] colorMatrixElements = { 
												new float[] {0.299f,0.299f ,0.299f,  0,  0},
												new float[] {0.587f,0.587f ,0.587f,  0,  0},
												new float[] {0.114f,0.114f ,0.114f,  0,  0},
												new float[] {color.R / 255F, color.G / 255F, color.B / 255F,   1,  0},    
												new float[] {0,   0,   0,   0,   1}};

			matrix = new ColorMatrix(colorMatrixElements);
			ia.SetColorMatrix(matrix);
		}
		/// <summary>
		/// Builds a closed rounded-rectangle path of four quarter arcs, which GraphicsPath links
		/// with straight edges.
		/// </summary>
		public  static GraphicsPath GetRoundedRect(RectangleF BaseRect,float Radius)
		  {
			  // Shrinks the rectangle by one pixel so the stroked right and bottom edges stay
			  // inside the original bounds.
			  BaseRect.Width = BaseRect.Width - 1;
			  BaseRect.Height = BaseRect.Height - 1;
			  // A radius of half the shorter side or more gives an empty path. For 100 by 20 the
			  // limit is 19 / 2 = 9.5, so radius 10 draws nothing.
			  if(Radius >= (Math.Min(BaseRect.Width , BaseRect.Height) / 2.0))
			  {
				  Radius = 0;
			  }
			  if(Radius<=0)
			  {
				  return new GraphicsPath();
			  }
			  //diameter of the lead
			  float Diameter = Radius + Radius;
			  //object to calculate the area of the angle
			  SizeF Size = new SizeF(Diameter,Diameter);
			  RectangleF Arc = new RectangleF(BaseRect.Location,Size);
			  GraphicsPath Path = new GraphicsPath();

			  // Arcs go clockwise from the top-left corner, then top-right, bottom-right and
			  // bottom-left; each one moves the same diameter-sized square to the next corner.
			  Path.AddArc(Arc,180,90);
			  Arc.X = BaseRect.Right - Diameter ;
			  Path.AddArc(Arc,270,90);
			  Arc.Y = BaseRect.Bottom - Diameter ;
			  Path.AddArc(Arc,0,90);
			  Arc.X = BaseRect.Left;
			  Path.AddArc(Arc,90,90);
			  Path.CloseFigure();
			  return Path;

		  }
		public static Color HLSSelect(Color rgb)
		{
			// Lightens 65 percent of the way to white and cuts saturation by 17 percent.
			return HLS_Transform(rgb,65,-17);
		}
		/// <summary>
		/// Returns the two gradient colours for a highlighted item. The click pair (80, 40) is
		/// darker than the plain pair (90, 60), and both cut saturation by 17 percent.
		/// </summary>
		public static void ColorCalcul(Color ColorSelect , out Color f1, out Color f2 , bool click)
		{
			if(!click)
			{
				f1 = Drawsplus.HLS_Transform(ColorSelect,90,-17);
				f2 = Drawsplus.HLS_Transform(ColorSelect,60,-17);

			}
			else  
			{
				f1 = Drawsplus.HLS_Transform(ColorSelect,80,-17);
				f2 = Drawsplus.HLS_Transform(ColorSelect,40,-17);
			}

		}
		/// <summary>
		/// limite must hold at least one rectangle. The first is the shape to draw; a second, if
		/// given, becomes the clip while drawing, and the previous clip is put back at the end.
		/// </summary>
		public static void DrawBull(Graphics g , Color Contour,Color fond1 ,Color fond2  ,params Rectangle[] limite)
		{
			Pen p = new Pen(Contour);
			Region oldClip = g.Clip;
			if(limite.Length > 1)
			{	
				g.Clip = new Region(limite[1]);
			}
			//coordinate drawn a limit frame 
			Rectangle Rect = limite[0];

			//object form of a rounded rectangle
			GraphicsPath myPath = new GraphicsPath();
			// Traces a rectangle with 3-pixel rounded corners (6 by 6 arcs), starting down the
			// left edge and going counter-clockwise. It stays one pixel inside the right and
			// bottom edges.
			myPath.AddLine(Rect.X   ,Rect.Y + 3,                                     Rect.X  ,Rect.Y + Rect.Height - 3 -1);
			myPath.AddArc(Rect.X    ,Rect.Y + Rect.Height - 6 -1,                     6 ,6,180,-90);
			myPath.AddLine(Rect.X +3,Rect.Y  + Rect.Height -1,                       Rect.X + Rect.Width -3 -1,Rect.Y + Rect.Height-1);
			myPath.AddArc(Rect.X + Rect.Width -6 -1,Rect.Y + Rect.Height - 6- 1,     6, 6,-270,-90);
			myPath.AddLine(Rect.X + Rect.Width -1 , Rect.Y + Rect.Height - 3 -1,     Rect.X + Rect.Width-1 ,Rect.Y + 3);
			myPath.AddArc(Rect.X + Rect.Width - 6 -1,Rect.Y  ,                       6, 6,0,-90);
			myPath.AddLine(Rect.X + Rect.Width - 3 -1,Rect.Y ,                       Rect.X + 3,Rect.Y);
			myPath.AddArc(Rect.X, Rect.Y , 6 ,6 ,-90,-90);
			//Transmission of the brush chromatic object form
			PathGradientBrush pthGrBrush=new PathGradientBrush(myPath);

			//particular point to determine the colour gradient start fond1 point
			pthGrBrush.CenterColor=fond1;
			// Integer arithmetic puts the fond1 centre at the lower-right three-quarter point; a
			// width of 10 gives an offset of 7. The colour fades to fond2 at the path edge.
			pthGrBrush.CenterPoint=new PointF(Rect.X+Rect.Width*3/4, Rect.Y+Rect.Height*3/4);

			//define the ending colour fond2
			Color[] colors1_2={fond2};
			pthGrBrush.SurroundColors=colors1_2;
			g.FillPath(pthGrBrush,myPath);
			// The outline is stroked as separate segments over the same coordinates as the path,
			// not with DrawPath.
			g.DrawLine(p,Rect.X   ,Rect.Y + 3,                               Rect.X  ,Rect.Y + Rect.Height - 3 -1);
			g.DrawArc(p,Rect.X    ,Rect.Y + Rect.Height - 6 -1,                 6 ,6,180,-90);
			g.DrawLine(p,Rect.X +3 ,Rect.Y  + Rect.Height -1,                  Rect.X + Rect.Width -3 -1,Rect.Y + Rect.Height-1);
			g.DrawArc(p,Rect.X + Rect.Width -6 -1,Rect.Y + Rect.Height - 6- 1,6, 6,-270,-90);
			g.DrawLine(p,Rect.X + Rect.Width -1 , Rect.Y + Rect.Height - 3 -1, Rect.X + Rect.Width-1 ,Rect.Y + 3);
			g.DrawArc(p,Rect.X + Rect.Width - 6 -1,Rect.Y  ,6, 6,0,-90);
			g.DrawLine(p,Rect.X + Rect.Width - 3 -1,Rect.Y , Rect.X + 3,Rect.Y);
			g.DrawArc(p,Rect.X, Rect.Y , 6 ,6 ,-90,-90);
			g.Clip = oldClip;
		}
		/// <summary>
		/// Same gradient fill and outline as DrawBull, but only the two right-hand corners are
		/// rounded and the left side is square.
		/// </summary>
		public static void DrawMenu(Graphics g , Color Contour,Color fond1 ,Color fond2  ,Rectangle r)
		{
			Pen p = new Pen(Contour);

			//objet forme of a rounded rectangle
			GraphicsPath myPath = new GraphicsPath();
			myPath.AddLine(r.X   ,r.Y ,   r.X  ,r.Y + r.Height - 1);
			myPath.AddLine(r.X  ,r.Y + r.Height - 1 , r.X + r.Width  - 3 -1 ,r.Y + r.Height - 1);
			myPath.AddArc(r.X + r.Width  - 6 -1 ,r.Y + r.Height - 6 - 1,     6 ,6,-270,-90);
			myPath.AddLine(r.X +r.Width - 1  ,r.Y  + r.Height - 3 -1,        r.X + r.Width-1  , r.Y + 3);
			myPath.AddArc(r.X + r.Width -6 - 1 ,r.Y,                         6, 6 ,0 ,-90);
			myPath.AddLine(r.X + r.Width - 3 -1 ,r.Y ,                       r.X , r.Y);
			//Transmission object path color is painted
			PathGradientBrush pthGrBrush=new PathGradientBrush(myPath);

			//c particular point to determine the colour gradient start fond1 point
			pthGrBrush.CenterColor=fond1;
			pthGrBrush.CenterPoint=new PointF(r.X+r.Width*3/4, r.Y+r.Height*3/4);

			//define the ending colour fond2
			Color[] colors1_2={fond2};
			pthGrBrush.SurroundColors=colors1_2;
			g.FillPath(pthGrBrush,myPath);
			g.DrawLine(p,r.X   ,r.Y ,   r.X  ,r.Y + r.Height - 1);
			g.DrawLine(p,r.X  ,r.Y + r.Height - 1 , r.X + r.Width  - 3 -1 ,r.Y + r.Height - 1);
			g.DrawArc(p,r.X + r.Width  - 6 -1 ,r.Y + r.Height - 6 - 1,     6 ,6,-270,-90);
			g.DrawLine(p,r.X +r.Width - 1  ,r.Y  + r.Height - 3 -1,        r.X + r.Width-1  , r.Y + 3);
			g.DrawArc(p,r.X + r.Width -6 - 1 ,r.Y,                         6, 6 ,0 ,-90);
			g.DrawLine(p,r.X + r.Width - 3 -1 ,r.Y ,                       r.X , r.Y);

		}
		/// <summary>
		/// Rounds only the two top corners and keeps a square bottom, for a title strip sitting on
		/// top of a menu body.
		/// </summary>
		public static void DrawTitreMenu(Graphics g , Color Contour,Color fond1 ,Color fond2  ,Rectangle r)
		{
			Pen p = new Pen(Contour);

			//objet forme of a rounded rectangle
			GraphicsPath myPath = new GraphicsPath();
			myPath.AddLine(r.X   ,r.Y + 3 ,   r.X  ,r.Y + r.Height - 1);
			myPath.AddLine(r.X  ,r.Y + r.Height - 1 , r.X + r.Width  - 1 ,r.Y + r.Height - 1);
			myPath.AddLine(r.X + r.Width - 1 ,r.Y + r.Height - 1 , r.X + r.Width - 1 ,r.Y + 3);
			myPath.AddArc(r.X + r.Width - 6 -1,r.Y,   					   6, 6 ,0 ,-90);
			myPath.AddLine(r.X + r.Width - 3 -1 ,r.Y ,                      r.X+3 , r.Y);
			myPath.AddArc(r.X , r.Y  , 6, 6 , -90 ,-90);
			//Transmission object the path to the chromatic

			PathGradientBrush pthGrBrush=new PathGradientBrush(myPath);

			//c particular point to determine the colour gradient start fond1 point
			pthGrBrush.CenterColor=fond1;
			pthGrBrush.CenterPoint=new PointF(r.X+r.Width*3/4, r.Y+r.Height*3/4);

			//define the ending colour fond2
			Color[] colors1_2={fond2};
			pthGrBrush.SurroundColors=colors1_2;
			g.FillPath(pthGrBrush,myPath);

			g.DrawLine(p,r.X   ,r.Y + 3 ,   r.X  ,r.Y + r.Height - 1);
			g.DrawLine(p,r.X  ,r.Y + r.Height - 1 , r.X + r.Width - 1  ,r.Y + r.Height - 1);
			g.DrawLine(p,r.X + r.Width - 1 ,r.Y + r.Height - 1 , r.X + r.Width - 1 ,r.Y + 3);
			g.DrawArc(p,r.X + r.Width - 6 -1,r.Y,                          6, 6 ,0 ,-90 );
			g.DrawLine(p,r.X + r.Width - 3 -1 ,r.Y ,                        r.X+3 , r.Y);
			g.DrawArc(p,r.X , r.Y  , 6, 6 , -90 ,-90);
		}

	       
		
		/// <summary>
		/// Copies a window's area from (nX, nY) up to the exclusive corner (nPX, nPY) into a new
		/// bitmap; nX = 10 and nPX = 110 give a width of 100. A zero or negative size makes the
		/// Bitmap constructor throw.
		/// </summary>
		public System.Drawing.Image CaptureImage(int nX,int nY,int nPX, int nPY , IntPtr hWnd)
		{
			Bitmap bmp = null;			
			int width = nPX - nX; 
			int height = nPY - nY ;
			IntPtr hdcSrc = Gdi32.GetWindowDC(hWnd); 
			// enregistre l'image present dans le handle
			// dans bmp
			bmp = new Bitmap(width, height);          			
			Graphics graphics = Graphics.FromImage(bmp);
			// The bitmap's device context must be released before the Graphics is disposed, and
			// the window DC must be released after the copy.
			IntPtr hDC = graphics.GetHdc();
			Gdi32.BitBlt(hDC, 0, 0,width, height, hdcSrc,nX , nY, 0x00CC0020u); 
			graphics.ReleaseHdc(hDC);
        
			Gdi32.ReleaseDC(hWnd,hdcSrc);    // on relache le DC
			graphics.Dispose();
  			return(bmp);  		

		}
	}
}
