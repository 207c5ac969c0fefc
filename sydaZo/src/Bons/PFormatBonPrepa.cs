/*
 * Renders preparation slips for customer orders as a printable report, with one order per level-1
 * data line and its detail lines after it. BeginRender takes the line at index 1 as the first
 * total and looks up its order. As lines pass, ControlDataLine switches the current order and sets
 * a page-jump flag. RenderLine then draws the totals block for level-1 lines and forces a page
 * break on the next line after a new order starts. The first-page header combines the base title,
 * a centred info box, and preparer and delivery blocks placed side by side. Columns listed in
 * cToHide are hidden only while the totals row is drawn.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VReport.Formaters.PrintableUtils;
using VReport.Formaters.PrintableUtils.P;
using VReport.Formaters;
using LoadResources;

namespace sydaZo.Bons
{
	public class PFormatBonPrepa : PrintableFormater
	{
		/// <summary>
		/// Order whose data fills the header and title; while it is null, the header and the totals
		/// block both report zero height.
		/// </summary>
		protected GestionCdes.CommandeClient _CurrentCde = null;

		/// <summary>
		/// Level-1 line whose totals EndEditionRender prints; it only takes the value of
		/// _PreLastTotal once a detail line of that order is printed.
		/// </summary>
		protected VReport.ReportDatas.DataSetLine _LastTotal = null;
		/// <summary>
		/// Most recent level-1 line seen by ControlDataLine, whether or not any of its details have
		/// been printed yet.
		/// </summary>
		VReport.ReportDatas.DataSetLine _PreLastTotal = null;
		/// <summary>
		/// First total line, recognised in ControlDataLine so that the first order does not trigger
		/// a page jump.
		/// </summary>
		VReport.ReportDatas.DataSetLine _FirstTotal = null;
		/// <summary>
		/// Set when a later order's total line arrives and cleared by the next non-total
		/// RenderLine, which forces the page break.
		/// </summary>
		Boolean _NeedJumpNextPage = false;

		protected BonsPreparation _bons;

		public PFormatBonPrepa(BonsPreparation bons)
		{
			_bons = bons;
		}

		public override string ToString()
		{
			return LoadPack.Translate("Bon(s) de préparation");
		}

		#region Gestion Colonnes masquées
		/// <summary>
		/// Columns blanked on the totals row and made visible again right after it.
		/// </summary>
		List<PColumn> cToHide = new List<PColumn>();

		protected void AddColumnToHideForTotal(string UID)
		{
			// The column is made visible here and, if SetVisibility returns it, recorded so that
			// EndEditionRender can toggle it; a null result is skipped.
			PColumn toHide = ColumnsSchema.SetVisibility(UID, true);
			if (toHide != null) { cToHide.Add(toHide); }
		}

		/// <summary>
		/// pas de photo sur le total, on la cache 
		/// </summary>
		protected override void OnColumnsSchemaComputed()
		{
			// The base schema is computed first so that the columns exist before they are looked
			// up by UID.
			base.OnColumnsSchemaComputed();

			AddColumnToHideForTotal("{TAILLE}");
			AddColumnToHideForTotal("{PHOTO}");
			AddColumnToHideForTotal("{CODE_MODELE}");
			AddColumnToHideForTotal("{DESC_MODELE}");
		}
		#endregion

		public override void BeginRender()
		{
			try
			{
				Report.Options |= VReport.Constantes.ReportOptions.POption2;
				// Index 1 is taken as the first total line; any exception here is swallowed,
				// leaving _CurrentCde null so that the header and totals draw nothing.
				_FirstTotal = DataSetLines[1];
				_LastTotal = DataSetLines[1];
				_CurrentCde = _bons.FindCde(_FirstTotal.Key);
			}
			catch
			{
			}
			// Base rendering still runs when the setup above failed.
			base.BeginRender();
		}

		protected string GetAddrBlock(InfosReaders.InfosAdresse Adresse)
		{
			StringBuilder result = new StringBuilder();
			if (Adresse.Adresse1 != "") { result.AppendLine(Adresse.Adresse1); }
			if (Adresse.Adresse2 != "") { result.AppendLine(Adresse.Adresse2); }
			if (Adresse.Adresse3 != "") { result.AppendLine(Adresse.Adresse3); }
			result.AppendLine(Adresse.CodePostal + " " + Adresse.Ville);

			return result.ToString();
		}

		/// <summary>
		/// Stacks a bold name, then the address, then the phone, in a column of width WidthBlock;
		/// with Evaluate true it only measures. The returned height is name + address + a tenth of
		/// the address height + phone.
		/// </summary>
		protected double HeaderBlocPut(bool Evaluate, string Name, string Addr, string Tel, double XPos, double Position, double WidthBlock)
		{
			double Delta = 0.0f;
			PdfSharp.Drawing.XFont NormalFont = Styles.GetFont(new PFontModifier(1.0)).Font;
			PdfSharp.Drawing.XFont HeaderFont = Styles.GetFont(new PFontModifier(1.0, PdfSharp.Drawing.XFontStyleEx.Bold)).Font;
			PdfSharp.Drawing.XStringFormat fmt = new PdfSharp.Drawing.XStringFormat();
			fmt.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;
			fmt.Alignment = PdfSharp.Drawing.XStringAlignment.Near;

			//	Mise en page du bloc
			PdfSharp.Drawing.XSize size = Renderer.MeasureString(Name, HeaderFont, fmt);
			if (Evaluate == false) { AdvancedDrawString(Styles, Renderer, Name, HeaderFont, Styles.Headers.BrushForeground, new PdfSharp.Drawing.XRect(XPos, Position, WidthBlock, size.Height), fmt); }
			Delta += size.Height;
			size = CorrectSizeWithMultilines(Addr, NormalFont, fmt, WidthBlock, 0);
			if (Evaluate == false) { AdvancedMLDrawString(Styles, Renderer, Addr, NormalFont, Styles.Headers.BrushForeground, new PdfSharp.Drawing.XRect(XPos, Position + Delta, WidthBlock, size.Height), fmt); }
			Delta += size.Height + (size.Height / 10);
			size = CorrectSizeWithMultilines(Tel, NormalFont, fmt, WidthBlock, 0);
			if (Evaluate == false) { AdvancedMLDrawString(Styles, Renderer, Tel, NormalFont, Styles.Headers.BrushForeground, new PdfSharp.Drawing.XRect(XPos, Position + Delta, WidthBlock, size.Height), fmt); }

			return Delta + size.Height;
		}

		protected virtual double MagasinsHook(bool Evaluate, double Position)
		{
			// Each side block is a quarter of the page width, rounded by Convert.ToInt32: a width
			// of 595.3 gives 148.8, which becomes 149.
			double LimiteMilieu = Convert.ToInt32(this.PageBounds.Width / 4d);
			double DeltaPositionY = 0.0f;

			PdfSharp.Drawing.XFont HeaderFont = Styles.GetFont(new PFontModifier(0.8, PdfSharp.Drawing.XFontStyleEx.Bold)).Font;
			PdfSharp.Drawing.XStringFormat fmt = new PdfSharp.Drawing.XStringFormat();
			fmt.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
			fmt.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;

			String sPreparate = LoadPack.Translate(RenderCulture, "Préparateur de la commande :");
			PdfSharp.Drawing.XSize Hauteur = Renderer.MeasureString(sPreparate, HeaderFont, fmt);
			// Both labels are anchored at PageBounds.Top rather than at Position: the preparer
			// label on the left and the delivery label in the right quarter.
			if (!Evaluate) { AdvancedDrawString(Styles, Renderer, sPreparate, HeaderFont, Styles.Headers.BrushForeground, new PdfSharp.Drawing.XRect(PageBounds.Left, PageBounds.Top, LimiteMilieu, Hauteur.Height), fmt); }

			if (!Evaluate) { AdvancedDrawString(Styles, Renderer, LoadPack.Translate("A livrer à :"), HeaderFont, Styles.Headers.BrushForeground, new PdfSharp.Drawing.XRect(PageBounds.Right - LimiteMilieu, PageBounds.Top, LimiteMilieu, Hauteur.Height), fmt); }

			DeltaPositionY += Hauteur.Height + this.Styles.VConvSpace;

			double dPrepa = 0;
			string sPrepa = LoadPack.Translate(RenderCulture, "Aucun");
			// Shows "Aucun" when no profile is assigned to the order.
			if (_CurrentCde.ProfilAffecte != null) { sPrepa = TemplateObjet.API.FormatString.StylePrenom(_CurrentCde.ProfilAffecte.Username); }
			dPrepa = HeaderBlocPut(Evaluate, sPrepa, "", "", PageBounds.Left, PageBounds.Top + DeltaPositionY, LimiteMilieu);

			double dDest = HeaderBlocPut(Evaluate, _CurrentCde.Client.Titre.ToUpper() + " " + _CurrentCde.Client.Nom.ToUpper() + " " + TemplateObjet.API.FormatString.StylePrenom(_CurrentCde.Client.Prenom), GetAddrBlock(_CurrentCde.AdresseLivraison), _CurrentCde.Client.Email, PageBounds.Right - LimiteMilieu, PageBounds.Top + DeltaPositionY, LimiteMilieu);

			// The taller of the preparer and delivery blocks sets the height.
			if (dPrepa < dDest) { dPrepa = dDest; }

			// The height is measured from PageBounds.Top, which the caller relies on when it adds
			// PageBounds.Top back.
			return DeltaPositionY + dPrepa;

		}

		protected virtual string GetInfosTag()
		{
			StringBuilder Result = new StringBuilder();
			// The site label comes first, and the customer text goes on its own line only when it
			// is non-empty.
			Result.Append(_CurrentCde.SiteInternet.Libelle);
			if (_CurrentCde.Texte != null && _CurrentCde.Texte != "")
			{
				Result.AppendLine(); 
				Result.Append(LoadPack.Translate(ReportDataSet.RenderCulture, "Texte indiqué par le client : "));
				Result.Append(_CurrentCde.Texte);
			}
			return Result.ToString();
		}

		protected virtual double InfosHook(bool Evaluate, double Position)
		{
			// The info box is 40% of the page width and centred horizontally.
			double ThirdLimite = this.PageBounds.Width / 2.5;
			string InfosTag = GetInfosTag();

			PdfSharp.Drawing.XStringFormat fmt = new PdfSharp.Drawing.XStringFormat();
			fmt.Alignment = PdfSharp.Drawing.XStringAlignment.Center;
			fmt.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;
			PdfSharp.Drawing.XFont NormalFont = Styles.GetFont(new PFontModifier(1)).Font;
			// Height comes from the multiline measurement with two HConvSpace of horizontal
			// padding.
			PdfSharp.Drawing.XSize Max = CorrectSizeWithMultilines(InfosTag, NormalFont, fmt, ThirdLimite, Styles.HConvSpace*2);
			if (!Evaluate) { AdvancedMLDrawString(Styles, Renderer, InfosTag, NormalFont, Styles.Headers.BrushForeground, new PdfSharp.Drawing.XRect(PageBounds.X + (PageBounds.Width - ThirdLimite) / 2, Position, ThirdLimite, Max.Height), fmt); }
			
			return Max.Height;
		}

		#region Formatage de la première page du document
		protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
		{
			if (_CurrentCde == null) { return 0; }

			double StartPosition = Position;

			// Min and max are both set to 0.45, so the title always takes that relative size.
			_TitlePageRelativeMaxSize = 0.45f;
			_TitlePageRelativeMinSize = 0.45f;

			ReportLocalizedName = GetTitle();
			double DeltaHead = base.BeginPageDrawFirstPageHeader(Evaluate, Position);

			// The info box sits directly below the base header; YClntHead is its absolute bottom.
			double YClntHead = Position + DeltaHead + InfosHook(Evaluate, Position + DeltaHead);

			// The customer blocks start at the page top, so their bottom is PageBounds.Top plus
			// their height. The lower of the two bottoms, minus StartPosition, becomes the header
			// height.
			double YAdrLiv = PageBounds.Top + MagasinsHook(Evaluate, Position);

			if (YAdrLiv > YClntHead) { return YAdrLiv - StartPosition; }

			return YClntHead - StartPosition;
		}
		#endregion

		#region Gestion des totaux et du pied de page=> Inverser l'ordre des totaux

		/// <summary>
		/// Draws a title bar, then the total row of _LastTotal with the order-details reference and
		/// the cToHide columns turned off, then a shipping-fees line. With Simulate true it only
		/// measures.
		/// </summary>
		protected override double EndEditionRender(double Position, bool Simulate)
		{
			if (_CurrentCde == null) { return 0; }

			double StartPosition = Position;

			//Calcul de la hauteur de la ligne.
			PrintableFontStyle.FontData FontData = Styles.GetFont(Styles.Levels[0].Normal.FontModifier);

			// Row height is the font's baseline height plus one VConvSpace above and one below.
			double HauteurLigne = FontData.BaseLineHeight(Renderer) + (2 * Styles.VConvSpace);

			//Ligne de titre.
			Position += Styles.VConvSpace;
			if (!Simulate)
			{
				PdfSharp.Drawing.XRect rect = new PdfSharp.Drawing.XRect(PageBounds.Left, Position, PageBounds.Width, HauteurLigne);
				Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, rect);
				Renderer.DrawRectangle(Styles.PenFat, rect);
				AdvancedDrawString(Styles, Renderer, LoadPack.Translate(ReportDataSet.RenderCulture, "TOTAUX DU BON"), FontData.Font, Styles.ColumnHeaders.BrushForeground, rect, Styles.ColumnHeaders.StringFormat);
			}
			Position += HauteurLigne;

			//Tracé de la ligne des totaux.
			ColumnsSchema.SetRefVisibility(false); //Désactivation de 'Details commande'.
			// Hiding, rendering and then restoring must stay in this order, or the following
			// detail rows would lose these columns.
			foreach (PColumn column in cToHide) { column.SetVisibility(column.DataUID, false); }
			Position += base.RenderLine(Position, _LastTotal, Simulate);
			ColumnsSchema.SetRefVisibility(true); //Restauration de 'Details commande'.
			foreach (PColumn column in cToHide) { column.SetVisibility(column.DataUID, true); }

			// Shipping fees come from the order found by _LastTotal.Key, which is not necessarily
			// _CurrentCde.
			Position += SubLineTotal(Position, Simulate, LoadPack.Translate("Frais de port"), _bons.FindCde(_LastTotal.Key).TotalFraisDePortTTC);

			return Position - StartPosition;
		}


		/// <summary>
		/// Override de la durée de vie d'un groupe H1 ou du détail.
		/// </summary>
		/// <param name="DataLine"></param>
		protected override bool ControlDataLine(VReport.ReportDatas.DataSetLine DataLine)
		{
			//Cas d'un total de zone.
			if (DataLine.Level == 1)
			{
				// A level-1 line restarts survey tracking and switches the current order. Only the
				// first total returns false; any later total sets the page-jump flag and returns
				// true.
				base.SurveyReset();
				_PreLastTotal = DataLine;
				_CurrentCde = _bons.FindCde(DataLine.Key);
				if (DataLine == _FirstTotal) { return false; }
				_NeedJumpNextPage = true;
				return true;
			}
			//Impression du détail
			if (DataLine.Level == _nbLevels)
			{
				// When a detail line is printed, the pending total becomes the one
				// EndEditionRender will print, so the totals match the printed details.
				_LastTotal = _PreLastTotal;
				return base.ControlDataLine(DataLine);
			}
			//Dans les 2 cas, ça dure le temps d'une ligne.
			return false;
		}

		protected override double RenderLine(double Position, VReport.ReportDatas.DataSetLine Data, bool Evaluate)
		{
			//Cas d'un total de zone.
			if (Data.Level == 1)
			{
				// Level-1 lines are drawn as the totals block rather than as a data row.
				return EndEditionRender(Position, Evaluate);
			}
			if (_NeedJumpNextPage)
			{
				_NeedJumpNextPage = false;
				_NoPage = 0;
				// Returns a position past the page size without drawing Data, after setting
				// _NoPage to 0.
				return this.GetPageSize() + 1; //on renvoit une position suffisante pour forcer un saut de page
				
			}
			return base.RenderLine(Position, Data, Evaluate);
		}

		/// <summary>
		/// Imprime sur une ligne le libellé, et la valeur du total
		/// </summary>
		protected double SubLineTotal(double Position, bool Simulate, string Title, decimal Amount)
		{
			//Calcul de la hauteur de la ligne.
			PrintableFontStyle.FontData FontData = Styles.GetFont(Styles.Levels[0].Normal.FontModifier);
			double HauteurLigne = FontData.BaseLineHeight(Renderer) + (2 * Styles.VConvSpace);

			if (!Simulate)
			{
				// Label and amount boxes are each 40 mm wide and aligned to the right edge, with
				// an HConvSpace gap between them; the label box is filled and the amount box only
				// outlined.
				double TitleWidth = PdfSharp.Drawing.XUnit.FromMillimeter(40).Point;
				double AmountWidth = PdfSharp.Drawing.XUnit.FromMillimeter(40).Point;
				Position += Styles.VConvSpace;
				PdfSharp.Drawing.XRect rect = new PdfSharp.Drawing.XRect(PageBounds.Right - TitleWidth - AmountWidth - Styles.HConvSpace, Position, AmountWidth, HauteurLigne);
				Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, rect);
				Renderer.DrawRectangle(Styles.PenFat, rect);
				AdvancedDrawString(Styles, Renderer, LoadPack.Translate(ReportDataSet.RenderCulture, Title), FontData.Font, Styles.ColumnHeaders.BrushForeground, rect, Styles.ColumnHeaders.StringFormat);

				rect = new PdfSharp.Drawing.XRect(PageBounds.Right - TitleWidth, Position, TitleWidth, HauteurLigne);
				Renderer.DrawRectangle(Styles.PenFat, rect);
				// Decimals come from TailleDecimal: with 2, an amount of 12.5 prints as "12.50"
				// using the render culture's separator.
				AdvancedDrawString(Styles, Renderer, LoadPack.Translate(ReportDataSet.RenderCulture, string.Format(ReportDataSet.RenderCulture, "{0:F" + Report.UserParams.Comportement.TailleDecimal + "}", Amount)), FontData.Font, Styles.ColumnHeaders.BrushForeground, rect, Styles.ColumnHeaders.StringFormat);
				
			}

			// The same height is returned whether drawing or simulating, even though only the
			// drawing branch shifts Position by VConvSpace.
			return HauteurLigne + (2 * Styles.VConvSpace);
		}
		#endregion

		protected virtual string GetTitle()
		{
			// Two-line title with the formatted order code; it is empty when there is no current
			// order.
			if (_CurrentCde != null) { return LoadPack.StringLangFormat(ReportDataSet.RenderCulture, "Bon de préparation" + "\n" + "Cde. n° {0}", _CurrentCde.CodeCdeFormated); }
			return "";
		}
	}
}
