/*
 * Builds the styles used by the printable formatters from the report's user parameters. These are
 * the base and title fonts at 80% of their configured size, the pens and spacings, fixed styles
 * for titles, headers, filters and legends, and conditional styles per level and per visible
 * detail. Every configured colour passes through the black-and-white option, which forces black
 * foregrounds and returns null instead of backgrounds. Column styles are created on first request
 * and cached per column, with a default entry used for a null column. GetFont resolves a modifier
 * against the base font through the shared font collection.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;

using PdfSharp;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using PdfSharp.Pdf;

using VReport.Formaters;
using VReport.Configuration;
using VReport.Constantes;

#endregion


namespace VReport.Formaters.PrintableUtils
{
	public class PrintableFormaterStyles
	{
		/// <summary>
		/// Supplies the options, the user parameters and the level and detail descriptions.
		/// </summary>
		private readonly VReport _Report;

        /// <summary>
        /// Half the base font size in both directions: a base font of 8 gives 4 by 4.
        /// </summary>
        public readonly XSize BoundsForRectangle;

		/// <summary>
		/// Both spacings are set to twice the fat pen width, which is 2, in the constructor.
		/// </summary>
		public double HConvSpace;
		public double VConvSpace;

		public PFont BaseFont;
		public PFont TitleFont;

		public PrintableFormaterStyle MainTitle;
		public PrintableFormaterStyle Headers;
		public PrintableFormaterStyle MainFilters;
		public PrintableFormaterStyle ComparativeFilters;
		public PrintableFormaterStyle Legend;
		public PrintableFormaterStyle SortsLegend;
		public PrintableFormaterStyle Mark;
		public PrintableFormaterStyle ColumnHeaders;
		public PrintableFormaterStyle SubColumnHeaders;
		public PrintableFormaterStyle InlineHeaders;

		public PrintableFormaterStyle DefaultStyle;

		#region Configurable columns, levels & details styles
		/// <summary>
		/// Keyed by ColumnParameter instances, plus the int key -1 for the style returned when no
		/// column is given.
		/// </summary>
		private Dictionary<object,PrintableConditionStyle> _Columns;
		/// <summary>
		/// Index 0 is a fixed bold style. Index n+1 holds the style of the nth entry of LevelsDesc.
		/// </summary>
		public PrintableConditionStyle[] Levels;
		/// <summary>
		/// Sized to all details but filled only with visible ones, in order. Entries beyond the
		/// number of visible details stay null.
		/// </summary>
		public PrintableConditionStyle[] Details;
		#endregion

		#region Adaptive styles
		/// <summary>
		/// Epaisse mais visible
		/// </summary>
		public XPen PenFat;
		/// <summary>
		/// Invisible ou peu imprimé
		/// </summary>
		public XPen PenLight;
		/// <summary>
		/// Pour séparateurs (fin, parfois noir, presque invisible)
		/// </summary>
		public XPen PenSeparator;
		/// <summary>
		/// Police pour les marqueurs de l'arbre
		/// </summary>
		public PFont BigMama; 
		/// <summary>
		/// Couleur de fond des lignes alternées
		/// </summary>
		public XBrush BrushAlternativeBackgroundColor;
		/// <summary>
		/// Police des caractères de marquage des lignes d'arbre
		/// </summary>
		public XFont FontLevelMark;
		/// <summary>
		/// Espace optimal entre deux niveaux de rapport
		/// </summary>
		public double HLLSpace;
		#endregion

		#region Get configured colors
        /// <summary>
        /// Retourne les infos de la police selon un modificateur        
        /// </summary>
        /// <param name="Modifier">Permet de modifier les infos de la police</param>
        /// <returns>Police à utiliser</returns>
        public PrintableFontStyle.FontData GetFont(PFontModifier Modifier)
        {
            // Relies on BaseFont, which the constructor sets before anything else.
            return this.FontCollection.GetFontData(Modifier.GetPFont(this.BaseFont));
        }

		public XBrush GetPreferedForeground(XBrush Brush)
		{
			// The option is a flag set, so the test is a bit mask rather than equality.
			if ((this._Report.Options&ReportOptions.NoirAndBlanc)>0)
				return XBrushes.Black;
			else
				return Brush;
		}

		public XBrush GetPreferedBackground(XBrush Brush)
		{
			if ((this._Report.Options&ReportOptions.NoirAndBlanc)>0)
				return null;
			else
				return Brush;
		}

		public XBrush GetPreferedForeground(string ColorName)
		{
			if ((this._Report.Options&ReportOptions.NoirAndBlanc)>0)
				return XBrushes.Black;
			else
			{
				// The parameter must hold a System.Drawing.Color; its alpha, red, green and blue
				// values are copied unchanged.
				System.Drawing.Color C=(System.Drawing.Color)_Report.UserParams[ColorName];
				return new XSolidBrush(XColor.FromArgb(C.A,C.R,C.G,C.B));
			}
		}

		public XColor GetPreferedForecolor(string ColorName)
		{
			if ((this._Report.Options&ReportOptions.NoirAndBlanc)>0)
				return XColors.Black;
			else
			{
				System.Drawing.Color C=(System.Drawing.Color)_Report.UserParams[ColorName];
				return XColor.FromArgb(C.A,C.R,C.G,C.B);
			}
		}

		public XBrush GetPreferedBackground(string ColorName)
		{
			if ((this._Report.Options&ReportOptions.NoirAndBlanc)>0)
				return null;
			else
			{
				System.Drawing.Color C=(System.Drawing.Color)_Report.UserParams[ColorName];
				// Transparent, or White with alpha 0 or 255, gives no brush. The comparison uses
				// System.Drawing.Color's ==, which also checks whether the colour is a named known
				// colour, not just its ARGB value.
				if (C==System.Drawing.Color.Transparent || (C==System.Drawing.Color.White && (C.A==0 || C.A==255)))
					return null;
				else
					return new XSolidBrush(XColor.FromArgb(C.A,C.R,C.G,C.B));
			}
		}
		#endregion

		public readonly PrintableFontStyle FontCollection=new PrintableFontStyle();

		/// <summary>
		/// A CapFontSize of 0 keeps the configured text font size.
		/// </summary>
		public PrintableFormaterStyles(VReport Report) : this(Report,0)
		{}

		public bool RoundedAlternateLine=true;
		public PrintableFormaterStyles(VReport Report,int CapFontSize)
		{
			_Report=Report;

			//Make font and change size
			using (System.Drawing.Font F=(System.Drawing.Font)this._Report.UserParams["VReport_TextFont"])
			{
				double Size=F.Size;
				// A positive value replaces the configured size before scaling. A value of 10
				// gives 8, while a configured 12 with no override gives 9.6.
				if (CapFontSize>0)
					Size=CapFontSize;
				this.BaseFont=new PFont(F.Name,Size*0.8,F.Style);
			}
			//Make font and change size
			using (System.Drawing.Font F=(System.Drawing.Font)this._Report.UserParams["VReport_TitleFont"])
				this.TitleFont=new PFont(F.Name,F.Size*0.8,F.Style);

			PenFat=new XPen(XColors.Black,1);
			PenLight=new XPen(XColors.Black,0.5);
			// The separator colour follows the black-and-white option. Its width is 0.25.
			PenSeparator=new XPen(GetPreferedForecolor("VReport_PenColorSep"),0.25);

			// This must follow the BaseFont assignment, because it reads BaseFont's size.
			BoundsForRectangle=new XSize(this.BaseFont.Size/2,this.BaseFont.Size/2);

			// From a pen width of 1, HConvSpace and VConvSpace are 2 and HLLSpace is 12.
			HConvSpace=PenFat.Width*2;
			VConvSpace=PenFat.Width*2;
			HLLSpace=HConvSpace*6;

			DefaultStyle=new PrintableFormaterStyle();
			DefaultStyle.BrushForeground=GetPreferedForeground("VReport_TextColor");

			Mark=new PrintableFormaterStyle();
			// Marks use half the base size.
			Mark.FontModifier=new PFontModifier(0.5);
			Mark.StringFormat.Alignment=XStringAlignment.Near;

			MainTitle=new PrintableFormaterStyle();
			MainTitle.FontModifier=new PFontModifier(PdfSharp.Drawing.XFontStyleEx.Bold); 
			MainTitle.BrushBackground=GetPreferedBackground("VReport_BackColorTitle");

			Headers=new PrintableFormaterStyle();
			Headers.FontModifier=new PFontModifier(PdfSharp.Drawing.XFontStyleEx.Italic);
			Headers.StringFormat.Alignment=XStringAlignment.Near;
			Headers.BrushForeground=GetPreferedForeground("VReport_TextColorHeader");

			MainFilters=new PrintableFormaterStyle();
			MainFilters.BrushForeground=GetPreferedForeground("VReport_FilterColor");
			MainFilters.StringFormat.Alignment=XStringAlignment.Near;
            
			ComparativeFilters=new PrintableFormaterStyle();
			ComparativeFilters.BrushForeground=GetPreferedForeground("VReport_FilterCompColor");
			ComparativeFilters.StringFormat.Alignment=XStringAlignment.Near;

			Legend=new PrintableFormaterStyle();
			Legend.BrushForeground=GetPreferedForeground("VReport_LegendColor");
			Legend.StringFormat.Alignment=XStringAlignment.Near;

			SortsLegend=new PrintableFormaterStyle();
			SortsLegend.BrushForeground=GetPreferedForeground("VReport_SortsLegendColor");
			SortsLegend.StringFormat.Alignment=XStringAlignment.Near;

			ColumnHeaders=new PrintableFormaterStyle();
			ColumnHeaders.FontModifier=new PFontModifier(PdfSharp.Drawing.XFontStyleEx.Bold);
			ColumnHeaders.BrushForeground=GetPreferedForeground("VReport_TextColor");
			ColumnHeaders.BrushBackground=GetPreferedBackground("VReport_BackColorHeader");

			SubColumnHeaders=new PrintableFormaterStyle();
			SubColumnHeaders.FontModifier=new PFontModifier(PdfSharp.Drawing.XFontStyleEx.Bold);
			SubColumnHeaders.BrushForeground=GetPreferedForeground("VReport_TextColor");
			SubColumnHeaders.BrushBackground=GetPreferedBackground("VReport_BackColorSubHeader");

			InlineHeaders=new PrintableFormaterStyle();
			InlineHeaders.FontModifier=new PFontModifier(PdfSharp.Drawing.XFontStyleEx.Italic);
			InlineHeaders.StringFormat.Alignment=XStringAlignment.Far;

			BrushAlternativeBackgroundColor=GetPreferedBackground("VReport_BackColorAltLine");

			_Columns=new Dictionary<object,PrintableConditionStyle>();
			{
				// Conifgure columns
				{
					PrintableFormaterStyle Style=new PrintableFormaterStyle();
					Style.FontModifier=new PFontModifier(PdfSharp.Drawing.XFontStyleEx.Bold);
					Style.StringFormat.Alignment=XStringAlignment.Near;
					PrintableConditionStyle PCStyle=new PrintableConditionStyle(Style);
					// This default entry for a null column is bold and near-aligned.
					_Columns.Add(-1,PCStyle);
					// The base font with bold and italic added.
					BigMama=BaseFont.AddStyle(XFontStyle.Italic|XFontStyle.Bold);
					int i=0;
					// Conifgure levels
					Levels=new PrintableConditionStyle[Report.LevelsDesc.Count+1];
					Levels[i]=new PrintableConditionStyle(new PrintableFormaterStyle());
					// The post-increment stores the bold modifier at index 0 and moves the first
					// configured level to index 1.
					Levels[i++].Normal.FontModifier=new PFontModifier( PdfSharp.Drawing.XFontStyleEx.Bold);
					foreach (LevelParameter Level in Report.LevelsDesc)
					{
						PCStyle=new PrintableConditionStyle(new PrintableFormaterStyle());
						PCStyle.FetchFromElementStyle(this,Level.NormalStyle,Level.StyleOnCondition);
						Levels[i++]=PCStyle;
					}
					// Conifgure details
					i=0;
					{
						// The size shrinks by 0.9 for each visible detail: 0.9, then 0.81, then
						// 0.729, all italic.
						double Modifier=0.9;
						Details=new PrintableConditionStyle[Report.DetailsDesc.Count];
						foreach (DetailParameter Detail in Report.DetailsDesc)
						{
							if (Detail.Visible)
							{
								PCStyle=new PrintableConditionStyle(new PrintableFormaterStyle());
								PCStyle.Normal.FontModifier=new PFontModifier(Modifier,XFontStyle.Italic);
								Modifier*=0.9;
								// The modifier is set before the fetch. If the element styles
								// differ, the clone made there carries this modifier into
								// OnCondition too.
								PCStyle.FetchFromElementStyle(this,Detail.NormalStyle,Detail.StyleOnCondition);
								Details[i++]=PCStyle;
							}
						}					
					}
				}
			}
		}

		public PrintableConditionStyle GetStyleForColumn(ColumnParameter Column)
		{
			// Standard
			if (Column==null)
				return _Columns[-1];
				// Configured
			else if ( _Columns.ContainsKey(Column))
				return _Columns[Column];
				// Create one now 
			else
			{
				PrintableConditionStyle Style=new PrintableConditionStyle(new PrintableFormaterStyle());
				// Numeric types are aligned far (right), dates and booleans are centred, and
				// everything else is aligned near.
				switch (Column.Type)
				{
					case ElementFieldType.Money:
					case ElementFieldType.UnitPrice:
					case ElementFieldType.Quantity:
					case ElementFieldType.Percentage:
                    case ElementFieldType.Multiplic:
						Style.Normal.StringFormat.Alignment=XStringAlignment.Far;
						break;
					case ElementFieldType.Date:
					case ElementFieldType.Bool:
						Style.Normal.StringFormat.Alignment=XStringAlignment.Center;
						break;
					default:
						Style.Normal.StringFormat.Alignment=XStringAlignment.Near;
						break;
				}
				// The element styles are applied after the type-based alignment, starting from
				// that alignment.
				Style.FetchFromElementStyle(this,Column.NormalStyle,Column.StyleOnCondition);
				// Later calls for the same column return this same instance, so changes made to it
				// persist.
				_Columns.Add(Column,Style);
				return Style;
			}
		}
	}
}
