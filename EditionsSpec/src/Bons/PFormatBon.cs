/*
 * Renders one or more receipt documents from a leveled data set. Level-1 lines carry a currency
 * key, level-2 lines carry a document's key into _bons.EntInfos and its total values, and lines at
 * the deepest level are detail rows. BeginRender loads the first document's header info before
 * drawing starts. After that, ControlDataLine switches CurrentEntInfos at each later level-2 line
 * and raises a flag so that RenderLine pushes the next detail row onto a new page. The first-page
 * header stacks the base title with a centered info block beside the store-or-company and supplier
 * address blocks. Pages get a rotated draft watermark, and each document closes with a boxed
 * totals line and an optional comments box.
 */
using System;
using System.Collections.Generic;
using RepClient;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using RepCommon;
using EditionsSpec.Utils;
using TemplateObjet.API;
using VReport.Constantes;
using VReport.Configuration;
using VReport.Formaters.PrintableUtils;
using VReport.Formaters.PrintableUtils.P;
using P = VReport.Formaters.PrintableUtils.P;
using VReport.Formaters;
using VReport.ReportDatas;
using TemplateObjet;
using LoadResources;


namespace EditionsSpec.Bons
{
	public class PFormatBon : PrintableFormater
	{
		/// <summary>
		/// Header values of the document being drawn, keyed by a prefix plus a field name, such as
		/// "mag1adr1" or "fourncity". The whole dictionary is replaced at each level-2 line.
		/// </summary>
		protected Dictionary<string, object> CurrentEntInfos;
		/// <summary>
		/// Read from the "maj" entry when the first-page header is drawn. The watermark is skipped
		/// only when this is OpMaj.Totale.
		/// </summary>
		private OpMaj _CurrentMaj;
		/// <summary>
		/// Level-2 line whose values EndEditionRender prints as the document totals.
		/// </summary>
		protected DataSetLine _LastTotal;
		/// <summary>
		/// Latest level-2 line seen. It is copied into _LastTotal only once a detail line of that
		/// document reaches ControlDataLine.
		/// </summary>
		private DataSetLine _PreLastTotal;
		/// <summary>
		/// First level-2 line of the data. ControlDataLine returns false for it, so no page jump is
		/// requested before the first document.
		/// </summary>
		private DataSetLine _FirstTotal;
		/// <summary>
		/// Set at each level-2 line except the first, and cleared by the next detail line that
		/// RenderLine receives.
		/// </summary>
		private bool _NeedJumpNextPage;
		/// <summary>
		/// Columns shown in detail rows but hidden while EndEditionRender draws the totals line.
		/// </summary>
		private List<P.PColumn> cToHide = new List<P.PColumn>();
		protected Bons _bons;
		/// <summary>
		/// Key of the last level-1 line seen, used to look up the currency name through
		/// _bons.GetMonnaie.
		/// </summary>
		private String _CurrentMonnaie = "";

		public PFormatBon(Bons bons)
		{
			_bons=bons;
		}

		public override string ToString()
		{
			return LoadResources.LoadPack.Translate("Bon(s) de réception");
		}
		protected void AddColumnToHideForTotal(string UID)
		{
			// Makes the column visible in the detail layout. It is recorded only when the schema
			// returns a column, so EndEditionRender can hide it around the totals.
			PColumn col = ColumnsSchema.SetVisibility(UID, true);
			if (col != null)
				cToHide.Add(col);
		}
		protected override void OnColumnsSchemaComputed()
		{
			// The base computation must run first, since the visibility calls below act on the
			// computed schema.
			base.OnColumnsSchemaComputed();
			
			AddColumnToHideForTotal("{NO_CRITMOD}");
			AddColumnToHideForTotal("{RFS}");
			AddColumnToHideForTotal("{MARQUE}");
		}
		public override void BeginRender()
		{
			try
			{
				// Scans lines up to the first level-2 line and keeps the last level-1 key as the
				// currency. If no level-2 line exists, _FirstTotal stays null and the lookup below
				// throws. The empty catch then lets base rendering go ahead with CurrentEntInfos
				// unset.
				Report.Options |= ReportOptions.CONDENSED;		

				_FirstTotal = null;
				foreach (DataSetLine EditingData in DataSetLines)
				{
					if (EditingData.Level == 2)
					{
						_FirstTotal = EditingData;
						break;
					}
					else if (EditingData.Level == 1) // MONNAIE GLOBALE DU BON
						_CurrentMonnaie = Convert.ToString(EditingData.Key);
				}
				// Seeds _LastTotal so EndEditionRender has a line to print even before any detail
				// row has passed ControlDataLine.
				_LastTotal = _FirstTotal;

				CurrentEntInfos = _bons.EntInfos[_FirstTotal.Key];
				ReportDataSet.SetLibelleMonnaie(FormatString.Style(_bons.GetMonnaie(_CurrentMonnaie).Nom));
			}
			catch { }
			base.BeginRender();
		}
		/// <summary>
		/// Every key used here must exist and hold a string, otherwise the lookup or the cast
		/// throws. Example: adr1 "1 rue X", adr2 and adr3 empty, cp "75001", city "paris" gives "1
		/// rue X\n75001 " followed by UcFirst of the city. A non-empty country adds a new line with
		/// the optional province and then the country in upper case.
		/// </summary>
		protected string GetAddrBlock(string Id)
		{
			string Result = "";
			
			string Add = ((string)CurrentEntInfos[Id+"adr1"]).Trim();
			if (Add != "")			
				Result += Add+"\n";
			
			Add = ((string)CurrentEntInfos[Id + "adr2"]).Trim();
			if (Add != "")			
				Result += Add+"\n";
			
			Add = ((string)CurrentEntInfos[Id + "adr3"]).Trim();
			if (Add != "")			
				Result += Add + "\n";
			
			Add = ((string)CurrentEntInfos[Id + "cp"]).Trim();
			if (Add != "")
				Result += Add + " ";
			
			Add = ((string)CurrentEntInfos[Id + "city"]).Trim(); ;
			if (Add != "")
				Result += ElementParameter.UcFirst(Add);
			
			Add = ((string)CurrentEntInfos[Id + "country"]).Trim(); ;
			if (Add != "")
			{
				Result += "\n";
				Add = ((string)CurrentEntInfos[Id + "province"]).Trim(); ;
				if (Add != "")
					Result += ElementParameter.UcFirst(Add) + ", ";
				Result += ((string)CurrentEntInfos[Id + "country"]).Trim().ToUpper();
			}
			return Result;
		}

		/// <summary>
		/// Phone and fax share one line, each followed by a space, and the mail goes on its own
		/// line after them. Numbers are formatted by DisplayNumber from the user parameters.
		/// </summary>
		protected string GetTelBlock(string Id)
		{
			string Result = "";
			string Tel = ((string)CurrentEntInfos[Id + "tel1"]).Trim();
			if (Tel != "")
				Result += LoadResources.LoadPack.StringLangFormat(ReportDataSet.RenderCulture, "Tel.: {0}", RepCommon.ProcedureFormatage.DisplayNumber(Report.UserParams, Tel)) + " ";
			
			Tel = ((string)CurrentEntInfos[Id + "fax"]).Trim();
			if (Tel != "")
				Result += LoadResources.LoadPack.StringLangFormat(ReportDataSet.RenderCulture, "Fax.: {0}", RepCommon.ProcedureFormatage.DisplayNumber(Report.UserParams, Tel)) + " ";
			
			Tel = ((string)CurrentEntInfos[Id + "mail"]).Trim();
			if (Tel != "")
				Result += "\n" + Tel;  
			return Result;
		}

		protected string FormatMag(string Id)
		{
			return RepCommon.ProcedureFormatage.NomMagasin(Report.UserParams, new string[] { 
								CurrentEntInfos[Id + "code"].ToString(), 
								(string)CurrentEntInfos[Id + "nom"], 
								(string)CurrentEntInfos[Id + "city"], 
								(string)CurrentEntInfos[Id + "soc"]
			                         }).ToUpper();
		}
		/// <summary>
		/// With Evaluate true nothing is drawn and only the height is computed, so a caller can
		/// measure first and then draw at the same size. The returned height is the name height,
		/// plus the address height times 1.1, plus the phone height.
		/// </summary>
		protected double HeaderBlocPut(bool Evaluate, string Name, string Addr, string Tel, double XPos, double Position, double WidthBlock)
		{
			double Result = 0;
			double Ratio = 1;

			// A GRatio between 0 and 1 scales fonts up by its inverse. Example: GRatio 0.5 gives
			// Ratio 2, and a BI_ADRESSE_FONTSIZE of 8 against a base size of 10 then gives 2 × 0.8
			// = 1.6. The name font uses 0.9 of that ratio, in bold.
			if (ColumnsSchema.GRatio < 1 && ColumnsSchema.GRatio != 0)
				Ratio = 1 / ColumnsSchema.GRatio;
			
			int MinSize = Report.UserParams.GetInt("BI_ADRESSE_FONTSIZE"); if (MinSize < 1) MinSize = 1;
			Ratio *= ((double)MinSize / Styles.BaseFont.Size);
			
			XFont FontStd = Styles.GetFont(new PFontModifier(Ratio)).Font;
			XFont FontBig = Styles.GetFont(new PFontModifier(Ratio*0.9, XFontStyle.Bold)).Font;

			XStringFormat StrComputer = new XStringFormat();
			StrComputer.LineAlignment = XLineAlignment.Center;
			StrComputer.Alignment = XStringAlignment.Near;

			//Print name
			XSize name = Renderer.MeasureString(Name, FontBig, StrComputer);
			if (!Evaluate)
				AdvancedDrawString(Styles, Renderer, Name, FontBig, Styles.Headers.BrushForeground, new XRect(XPos, Position, WidthBlock, name.Height), StrComputer);
			Result += name.Height;
			
			//Print adress under name
			XSize add = CorrectSizeWithMultilines(Addr, FontStd, StrComputer, WidthBlock, 0);
			if (!Evaluate)
				AdvancedMLDrawString(Styles, Renderer, Addr, FontStd, Styles.Headers.BrushForeground, new XRect(XPos, Position + Result, WidthBlock, add.Height), StrComputer);
			
			Result += add.Height + add.Height / 10;

			//Print tel under adress
			XSize tel = CorrectSizeWithMultilines(Tel, FontStd, StrComputer, WidthBlock, 0);
			if(!Evaluate)
				AdvancedMLDrawString(Styles, Renderer, Tel, FontStd, Styles.Headers.BrushForeground, new XRect(XPos, Position +Result , WidthBlock, tel.Height), StrComputer);
			
			return Result + tel.Height;
		}

		protected virtual double MagasinsHook(bool Evaluate, double Position)
		{
			// The two blocks are each a quarter of the page width, rounded to a whole number. The
			// store or company block sits on the left and the supplier block on the right.
			double BlocWidthArea = Convert.ToInt32(PageBounds.Width / 4);
			double Result = 0;
			string Tag;
			// The Societe flag in _bons.Params chooses the company fields (soc1) over the store
			// fields (mag1) for the left block.
			if ((_bons.Params & ParamMvtEdition.Societe) == 0)
				Tag = LoadResources.LoadPack.Translate("Magasin:");
			else				
				Tag = LoadResources.LoadPack.Translate("Société:");
			XFont FontStd = Styles.GetFont(new PFontModifier(0.8, XFontStyle.Bold)).Font;
			XStringFormat StrComputer = new XStringFormat();			
			StrComputer.Alignment = XStringAlignment.Near;
			StrComputer.LineAlignment = XLineAlignment.Center;
			
			XSize tagsize = Renderer.MeasureString(Tag, FontStd, StrComputer);			
			if (!Evaluate)
			{
				// Tags are placed at PageBounds.Top, not at Position, so the returned height is
				// measured from the page top.
				AdvancedDrawString(Styles, Renderer, Tag, FontStd, Styles.Headers.BrushForeground, new XRect(PageBounds.Left, PageBounds.Top, BlocWidthArea, tagsize.Height), StrComputer);
				AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate("Fournisseur:"), FontStd, Styles.Headers.BrushForeground, new XRect(PageBounds.Right - BlocWidthArea, PageBounds.Top, BlocWidthArea, tagsize.Height), StrComputer);
			}			
			Result += tagsize.Height + Styles.VConvSpace;

			double hmag;
			//Magasin header?
			if ((_bons.Params & ParamMvtEdition.Societe) == 0)
				hmag = HeaderBlocPut(Evaluate, FormatMag("mag1").ToUpper(), GetAddrBlock("mag1"), GetTelBlock("mag1"), PageBounds.Left, PageBounds.Top + Result, BlocWidthArea);
			else
				hmag = HeaderBlocPut(Evaluate, ((string)CurrentEntInfos["soc1nom"]).ToUpper(), GetAddrBlock("soc1"), GetTelBlock("soc1"), PageBounds.Left, PageBounds.Top + Result, BlocWidthArea);
			double hfourn = HeaderBlocPut(Evaluate, ((string)CurrentEntInfos["fournnom"]).ToUpper(), GetAddrBlock("fourn"), GetTelBlock("fourn"), PageBounds.Right - BlocWidthArea, PageBounds.Top + Result, BlocWidthArea);
			
			// The taller of the two blocks sets the height, so content below clears both.
			if (hmag < hfourn) hmag = hfourn;

			return Result + hmag;
		}
		protected virtual string GetInfosTag()
		{
			// The "lib" text, when not empty, goes on its own line at the end.
			string Addition = Convert.ToString(CurrentEntInfos["lib"]);
			if (Addition != "")
				Addition = "\n" + Addition;
			DateTime DELiv = (DateTime)CurrentEntInfos["dateliv"];
			// "dateliv" must be a boxed DateTime, and "lastmodif" must be a string that
			// DateTime.Parse accepts.
			DateTime DateModif = DateTime.Parse((string)CurrentEntInfos["lastmodif"]);
			return GetSpecialInfos() +
				LoadResources.LoadPack.StringLangFormat(ReportDataSet.RenderCulture ,
			"Collection {0}, Livraison en date du {1}, Frais : {2:n" +
			Report.UserParams.Comportement.TailleDecimal +
			"},\ndernière modification sur cette livraison le {3} à {4}",
			    CurrentEntInfos["collection"], DELiv.ToString("d", ReportDataSet.RenderCulture),CurrentEntInfos["frais"], DateModif.ToString("d", ReportDataSet.RenderCulture),DateModif.ToString("T", ReportDataSet.RenderCulture)) + Addition;
		}

		protected virtual double InfosHook(bool Evaluate, double Position)
		{
			// The block is 40% of the page width and centered horizontally. Its font ratio is
			// derived the same way as in HeaderBlocPut, and 2*HConvSpace of padding is passed to
			// the measurement.
			double BlocWidth = PageBounds.Width / 2.5;
			string totalString = GetInfosTag();
			
			XStringFormat StrComputer = new XStringFormat();
			StrComputer.Alignment = XStringAlignment.Center;
			StrComputer.LineAlignment = XLineAlignment.Center;
			
			double Ratio = 1;
			
			if (ColumnsSchema.GRatio < 1 && ColumnsSchema.GRatio != 0)
				Ratio = 1 / ColumnsSchema.GRatio;
			
			int MinSize = Report.UserParams.GetInt("BI_ADRESSE_FONTSIZE"); if (MinSize < 1) MinSize = 1;
			Ratio *= ((double)MinSize / Styles.BaseFont.Size);
			
			XFont Total = Styles.GetFont(new PFontModifier(Ratio)).Font;
			XSize ss = CorrectSizeWithMultilines(totalString, Total, StrComputer, BlocWidth, 2*Styles.HConvSpace);
			if (!Evaluate)
				AdvancedMLDrawString(Styles, Renderer, totalString, Total, Styles.Headers.BrushForeground, new XRect(PageBounds.X + (PageBounds.Width - BlocWidth) / 2, Position, BlocWidth, ss.Height), StrComputer);
			return ss.Height;
		}
		
		protected virtual string GetTitle()
		{
			if (CurrentEntInfos != null)
			{
				TypeMvt Type = (TypeMvt)Convert.ToInt32(CurrentEntInfos["type"]);
				// Drops the first five characters of the movement type description before adding
				// the document code.
				string TitleData = EnumDescription.ReturnDescription(ReportDataSet.RenderCulture, Type).Substring(5);
				return LoadResources.LoadPack.StringLangFormat(ReportDataSet.RenderCulture, "{0} n° {1}", TitleData, CurrentEntInfos["code"]);
			}
			return "";
		}
		
		/// <summary>
		/// Returns 0 without drawing when no document info is loaded.
		/// </summary>
		protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
		{
			if (CurrentEntInfos == null)
				return 0;
			if (CurrentEntInfos.ContainsKey("maj"))
				_CurrentMaj = (OpMaj)(Convert.ToInt32(CurrentEntInfos["maj"]));
			else
				_CurrentMaj = OpMaj.Aucune;

			double Result = Position;
			try 
			{
				_TitlePageRelativeMaxSize = _TitlePageRelativeMinSize = 0.45f;	//Better title
				ReportLocalizedName = GetTitle();
				InvalidateReportSubName();
				
				Result = base.BeginPageDrawFirstPageHeader(Evaluate, Position);
				// The info block goes below the base header, while the address blocks start at
				// PageBounds.Top. The result is the distance from Position to the lower of the two
				// bottoms. Example: Position 50, base header 30 and info 20 give a firstPos of
				// 100; a Top of 40 plus blocks of 70 gives 110, so the result is 60.
				double firstPos = Position + Result + InfosHook(Evaluate, Position + Result);
				double magHeight = PageBounds.Top + MagasinsHook(Evaluate, Position);
			
				if (magHeight>firstPos)
					Result = magHeight - Position;
				else
					Result = firstPos - Position;
			}
			catch { Result = 0; }

			return Result;
		}

		protected override double OnPrintedPageEnded(double Position, bool Evaluate)
		{			
			// Only drawn on real output, when the report allows watermarks and the update mode is
			// not total.
			if (!Evaluate && ((Report.Options & ReportOptions.NO_WATERMARK) == 0) && _CurrentMaj != OpMaj.Totale)
			{
				XStringFormat StrComputer = new XStringFormat();
				StrComputer.Alignment = XStringAlignment.Center;
				StrComputer.LineAlignment = XLineAlignment.Center;

				new XFont("arial", PageBounds.Width * 0.8 / (10), XFontStyle.Bold);
				XGraphicsState gs = Renderer.Save();
				try
				{
					XGraphicsPath gp = new XGraphicsPath();
					gp.AddString(
							LoadResources.LoadPack.Translate("BROUILLON"),
							new XFontFamily("arial"),
							XFontStyle.Bold,
							48,
							PageBounds,
							StrComputer
					);
					// The angle is the page diagonal in degrees, negated. Example: 595 by 842
					// gives atan2(842, 595) ≈ 54.7°, so the text is rotated by −54.7° about the
					// page center.
					double ang = -180 * Math.Atan2(PageBounds.Height, PageBounds.Width) / Math.PI;

					Renderer.RotateAtTransform(ang, new XPoint((PageBounds.Width / 2) + PageBounds.X, (PageBounds.Height / 2) + PageBounds.Y));
					Renderer.DrawPath(
							new XPen(XColors.Crimson),
							gp
					);
				}
				finally
				{
					// Restoring in finally undoes the rotation even if drawing throws, so later
					// drawing on the page is not rotated.
					Renderer.Restore(gs);
				}
			}

			return base.OnPrintedPageEnded(Position, Evaluate);
		}

		/// <summary>
		/// With Simulate true only heights are added up. The return value is the total height used,
		/// from the header box through the optional comments box.
		/// </summary>
		protected override double EndEditionRender(double Position, bool Simulate)
		{
			if (CurrentEntInfos == null)
				return 0;

			double BasePosition = Position;
			
			PrintableFontStyle.FontData Font = Styles.GetFont(Styles.Levels[0].Normal.FontModifier);
			//print Total Header
			double CaseHeight = Font.BaseLineHeight(Renderer) + 2 * Styles.VConvSpace;

			if (!Simulate)
			{
				Position += Styles.VConvSpace;
				XRect CaseRect = new XRect(PageBounds.Left, Position, PageBounds.Width, CaseHeight);

				if (Styles.ColumnHeaders.BrushBackground != null)
					Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, CaseRect);
				Renderer.DrawRectangle(Styles.PenFat, CaseRect);

				//Writing total title
				AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "TOTAUX DU BON"), Font.Font, Styles.ColumnHeaders.BrushForeground, CaseRect, Styles.ColumnHeaders.StringFormat);
			}
			
			Position += CaseHeight;

			//Printing TOTAL
			ColumnsSchema.SetRefVisibility(false);
			foreach (P.PColumn col in cToHide)
				col.SetVisibility(col.DataUID, false);
			// Calls the base RenderLine directly, because this class's override would send a
			// level-2 line back into EndEditionRender.
			Position += base.RenderLine(Position, _LastTotal, Simulate);
			ColumnsSchema.SetRefVisibility(true);
			foreach (P.PColumn col in cToHide)
				col.SetVisibility(col.DataUID,true);

			//print comments?
			if (BaseReport.UserParams.GetBool("BI_COMMENTS"))
			{
				Position += Styles.VConvSpace*2;
				int Lines = BaseReport.UserParams.GetInt("BI_COMMENTS_SIZE");
				// BI_COMMENTS_SIZE sets the box height in base lines, with a minimum of 2. The box
				// fills the right half of the page.
				if (Lines < 2) Lines = 2;
				
				XRect Rect = new XRect(PageBounds.Right-PageBounds.Width/2,Position,PageBounds.Width/2,Font.BaseLineHeight(Renderer) * Lines);
                if (!Simulate)
                {
                    //print external rect
                    XStringFormat SubStr = new XStringFormat();
                    SubStr.Alignment = XStringAlignment.Near;
                    SubStr.LineAlignment = XLineAlignment.Near;
                    Renderer.DrawRectangle(Styles.PenLight, Rect);
                    // Insets the title area by the standard spacing so the caption does not touch
                    // the border.
                    Rect.Width -= Styles.HConvSpace * 2;
                    Rect.X += Styles.HConvSpace;
                    Rect.Y += Styles.VConvSpace;
                    Rect.Height -= Styles.VConvSpace * 2;
                    AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "Commentaires"), Styles.GetFont(Styles.ColumnHeaders.FontModifier).Font, Styles.ColumnHeaders.BrushForeground, Rect, SubStr);
                }
                Position+=Rect.Height;
			}
			return Position - BasePosition;
		}

		protected override bool ControlDataLine(DataSetLine DataLine)
		{
			// Each level-2 line resets the survey state and loads that document's header info. It
			// returns true for every level-2 line except the first, and in that case the next
			// detail row starts a new page.
			if (DataLine.Level == 2)
			{
				SurveyReset();

				_PreLastTotal = DataLine;

				CurrentEntInfos = _bons.EntInfos[DataLine.Key];
				ReportDataSet.SetLibelleMonnaie(FormatString.Style(_bons.GetMonnaie(_CurrentMonnaie).Nom));

				if (DataLine == _FirstTotal)
					return false;
				
				_NeedJumpNextPage = true;				
				return true;
			}
			else if (DataLine.Level == 1)
				_CurrentMonnaie = Convert.ToString(DataLine.Key);
			// Only lines at the deepest level reach the base check. Other levels, including
			// level-1 currency lines, return false here unless _nbLevels equals their level.
			if (DataLine.Level != _nbLevels)
				return false;

			// Promotes the latest level-2 line to _LastTotal once a detail line of its document
			// arrives.
			_LastTotal = _PreLastTotal;
			return base.ControlDataLine(DataLine);
		}

		protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
		{
			// Currency lines take no space, and level-2 lines print the totals block.
			if (Data.Level == 1) //Monnaie line
				return 0;
			else if (Data.Level == 2) //end of edition
				return EndEditionRender(Position, Evaluate);
			if (_NeedJumpNextPage)
			{
				_NeedJumpNextPage = false;
				// Reports a height one unit taller than a page, which moves the next content onto
				// a new page. This detail row is not drawn in this call.
				_NoPage = 0;
				return GetPageSize() + 1;
			}
			return base.RenderLine(Position, Data, Evaluate);
		}
		protected virtual string GetSpecialInfos()
		{
			// A code containing a comma marks a grouped document, and the full code list is
			// prefixed to the info block.
			if (((string)CurrentEntInfos["code"]).IndexOf(',') >= 0)
				return "Multi-bons regroupant : " + (string)CurrentEntInfos["code"] + "\n";
			return "";
		}
	}
}
