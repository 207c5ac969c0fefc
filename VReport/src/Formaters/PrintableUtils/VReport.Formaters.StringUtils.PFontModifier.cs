/*
 * Describes a relative change to a font: a family name (empty means keep the base family), a size
 * multiplier and a style. HaveStyle tells whether that style should be applied. MergeWith combines
 * two modifiers, and GetPFont applies a modifier to a concrete font to give a PFont. WrapStyle
 * converts System.Drawing font style flags to the PdfSharp style flags.
 */
#region Using directives

using System.Drawing;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

#endregion


namespace VReport.Formaters.PrintableUtils
{
	public struct PFontModifier
	{
		public string Name;
		public double VarSize;
		public XFontStyle Style;
		/// <summary>
		/// Regular is also the value used when no style is given, so this flag is needed to tell an
		/// explicit Regular apart from "keep the base style".
		/// </summary>
		public bool HaveStyle;

		public PFontModifier(string Name,double VarSize,FontStyle FStyle)
		{
			this.Name=Name;
			this.VarSize=VarSize;
			this.Style=WrapStyle(FStyle);
			HaveStyle=true;
		}

		public PFontModifier(string Name,double VarSize,XFontStyle FStyle)
		{
			this.Name=Name;
			this.VarSize=VarSize;
			this.Style=FStyle;
			HaveStyle=true;
		}

		public PFontModifier(string Name,double VarSize)
		{
			this.Name=Name;
			this.VarSize=VarSize;
			this.Style=XFontStyle.Regular;
			HaveStyle=false;
		}
		
		
		public PFontModifier(double VarSize,XFontStyle FStyle)
		{
			this.Name="";
			this.VarSize=VarSize;
			this.Style=FStyle;
			HaveStyle=true;
		}

		public PFontModifier(string Name)
		{
			this.Name=Name;
			this.VarSize=1;
			this.Style=XFontStyle.Regular;
			HaveStyle=false;
		}
		public PFontModifier(double VarSize)
		{
			this.Name="";
			this.VarSize=VarSize;
			this.Style=XFontStyle.Regular;
			HaveStyle=false;
		}

		public PFontModifier(XFontStyle FStyle)
		{
			this.Name="";
			this.VarSize=1;
			this.Style=FStyle;
			HaveStyle=true;
		}

		public bool IsNull()
		{
			// True only for the neutral state that None has: multiplier 1, empty name, Regular and
			// no style flag.
			return (VarSize==1 &&Name=="" && Style==XFontStyle.Regular && ! HaveStyle);
		}

		public static XFontStyle WrapStyle(FontStyle WindowsStyle)
		{
			XFontStyle S=XFontStyle.Regular;
			// Bold and Italic together map to BoldItalic. Strikeout and Underline are added on
			// top, so Bold|Underline gives Bold|Underline.
			if ((WindowsStyle & FontStyle.Bold)==FontStyle.Bold && (WindowsStyle & FontStyle.Italic)==FontStyle.Italic)
				S|=XFontStyle.BoldItalic;
			else
			{
				if ((WindowsStyle & FontStyle.Bold)==FontStyle.Bold)
					S|=XFontStyle.Bold;
				if ((WindowsStyle & FontStyle.Italic)==FontStyle.Italic)
					S|=XFontStyle.Italic;
			}
			if ((WindowsStyle & FontStyle.Strikeout)==FontStyle.Strikeout)
				S|=XFontStyle.Strikeout;
			if ((WindowsStyle & FontStyle.Underline)==FontStyle.Underline)
				S|=XFontStyle.Underline;
			return S;
		}

		public static readonly PFontModifier None=new PFontModifier("");

		public PFontModifier MergeWith(PFontModifier BaseModifier)
		{
			string Name=this.Name;
			// The base modifier's name wins when it is not empty. Sizes multiply, so 0.9 merged
			// with 0.5 gives 0.45. Styles are ORed, so a merge can add styles but never remove
			// one.
			if (BaseModifier.Name!="")
				Name=BaseModifier.Name;
			double Size=BaseModifier.VarSize*this.VarSize;
			XFontStyle FStyle=BaseModifier.Style|this.Style;
			// The result carries a style if either side had one. Otherwise it is built without the
			// style flag and its Style is Regular.
			if (this.HaveStyle || BaseModifier.HaveStyle)
				return new PFontModifier(Name,Size,FStyle);
			else
				return new PFontModifier(Name,Size);
		}

		public PFont GetPFont(PFont OtherFont)
		{
			string Name;
            if (this.Name!="")
				Name=this.Name;
			else
				Name=OtherFont.Name;
			// A base font of size 10 with VarSize 0.5 gives size 5. A flagged style replaces the
			// font's style instead of being combined with it.
			double Size=OtherFont.Size*this.VarSize;
			XFontStyle FStyle;
            if (this.HaveStyle)
				FStyle=this.Style;
			else
				FStyle=OtherFont.Style;
			return new PFont(Name,Size,FStyle);
		}
	}


}
