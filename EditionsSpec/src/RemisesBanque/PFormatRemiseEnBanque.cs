/*
 * Renders a bank-deposit report in which data lines of Level 1 are break lines whose Key selects
 * the deposit's information from _RemiseEnBanque._Infos. BeginRender loads the information for the
 * first break before the base setup. ControlDataLine switches the information at each later break
 * and arms _NeedJumpNextPage, and RenderLine turns the next detail line into an oversized height
 * and resets _NoPage. The first-page header shows the deposit code and date, its label, and the
 * bank's name, address and account.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;
using VReport;
using VReport.ReportDatas;
using VReport.Formaters;
using VReport.Formaters.PrintableUtils;
using VReport.Formaters.PrintableUtils.C;
using VReport.Formaters.PrintableUtils.P;
using Styles = VReport.Formaters.PrintableUtils.PrintableFontStyle;
using PdfSharp.Pdf;
using LoadResources;
using PlugIns;
using InfosReaders;
using TemplateObjet.API;

namespace EditionsSpec.RemisesBanque
{
	public class PFormatRemiseEnBanque : PrintableFormater
	{
		#region Variables locales

		/// <summary>
		/// Level value that marks a break line.
		/// </summary>
		const int _RupturePosition = 1;
		InfosReaders.InfosRemiseEnBanque _CurrentEntInfos;
		RemiseEnBanque _RemiseEnBanque;
		DataSetLine _Rupture;
		bool _NeedJumpNextPage = false;

		#endregion

		#region Constructeur

		public PFormatRemiseEnBanque(RemiseEnBanque rbanque)
		{
			_RemiseEnBanque = rbanque;
		}

		#endregion


		#region Mécanisme d'initialisation

		public override void BeginRender()
		{
			try
			{
				_Rupture = null;
				// Only the first break line is taken; its information has to be ready before the
				// first header is drawn.
				foreach (DataSetLine line in DataSetLines)
				{
					if (line.Level == _RupturePosition)
					{
						_Rupture = line;
						break;
					}
				}
				if (_Rupture != null)
				{
					_CurrentEntInfos = _RemiseEnBanque._Infos[Convert.ToString(_Rupture.Key)];
				}
				else
				{
					_CurrentEntInfos = InfosReaders.InfosRemiseEnBanque.Empty;
				}
			}
			catch           // il ne faut pas bloquer l'édition, la rupture pourra avoir le même mécanisme d'affichage que le principal.
			{ }
			base.BeginRender();
		}

		/// <summary>
		/// Every break resets SurveyReset and reloads _CurrentEntInfos. The first break, already
		/// handled in BeginRender, returns false, while each later one sets the page jump that
		/// RenderLine carries out.
		/// </summary>
		protected override bool ControlDataLine(DataSetLine DataLine)
		{
			if (DataLine.Level == _RupturePosition)
			{
				SurveyReset();      // on vide le manager de contrôle saut de page autonome.
				_CurrentEntInfos = _RemiseEnBanque._Infos[Convert.ToString(DataLine.Key)];
				if (DataLine == _Rupture)   // C'est la ligne provoquant une rupture, donc il y a déjà eu saut de page.
				{
					return false;
				}
				_NeedJumpNextPage = true;
				return base.ControlDataLine(DataLine);
			}
			return base.ControlDataLine(DataLine);
		}

		protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
		{
			if (Data.Level == _RupturePosition)         // ligne de rupture
			{
				// Break lines take no height.
				return 0;
			}
			else
			{
				if (_NeedJumpNextPage)
				{
					// The first detail line after a break returns the page height plus one, which
					// cannot fit in the remaining space, and sets _NoPage to 0; the flag is
					// cleared, so only one line is turned into a jump.
					_NeedJumpNextPage = false;
					_NoPage = 0;
					return GetPageSize() + 1;
				}
				else
				{
					return base.RenderLine(Position, Data, Evaluate);
				}
			}
		}


		/// <summary>
		/// The label is measured within labelWidth and the value within the rest of the page less a
		/// 4×HConvSpace gap. The "W" prefix means even an empty value is measured as one line. The
		/// taller of the two plus VConvSpace is returned, so a two-line label beside a one-line
		/// value uses the label's height.
		/// </summary>
		protected double PrintLabelValue(bool Evaluate, double Position, double labelWidth, string Label, string Value)
		{
			XStringFormat FormatS = new XStringFormat();
			FormatS.Alignment = XStringAlignment.Near;
			FormatS.LineAlignment = XLineAlignment.Center;

			XFont font = Styles.GetFont(new PFontModifier(1.0f)).Font;

			double labelHeight = CorrectSizeWithMultilines(Label, font, FormatS, labelWidth, Styles.HConvSpace * 2).Height;
			double valueHeight = CorrectSizeWithMultilines("W" + Value, font, FormatS, PageBounds.Width - labelWidth - (Styles.HConvSpace * 4), Styles.HConvSpace * 2).Height;

			if (!Evaluate)
			{
				AdvancedMLDrawString(Styles, Renderer, Label, font, Styles.Headers.BrushForeground,
					new XRect(PageBounds.X, Position, labelWidth, labelHeight), FormatS);
				AdvancedMLDrawString(Styles, Renderer, Value, font, Styles.Headers.BrushForeground,
					new XRect(PageBounds.X + labelWidth + (Styles.HConvSpace * 4), Position, PageBounds.Width - labelWidth, valueHeight), FormatS);
			}
			if (labelHeight < valueHeight)
			{
				return valueHeight + Styles.VConvSpace;
			}
			return labelHeight + Styles.VConvSpace;
		}

		/// <summary>
		/// Joins two texts with a newline, leaving out an empty one: ("", "Lyon") gives "Lyon" and
		/// ("A", "") gives "A". The nested calls below build the address from Adresse1 down to the
		/// country name, skipping empty parts.
		/// </summary>
		private string AddIfDefined(string chaine, string ajout)
		{
			if (ajout != "")
			{
				if (chaine != "")
				{
					return chaine + Environment.NewLine + ajout;
				}
				else
				{
					return ajout;
				}
			}
			return chaine;
		}

		protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
		{
			// With no deposit information, no header is drawn and only a token height is returned.
			if (_CurrentEntInfos == null)
			{
				return 0.1;
			}
            double start = Position;

			// The title size and the report name (deposit code and date in RenderCulture) are set
			// before the base header is drawn, so that header shows them.
			_TitlePageRelativeMaxSize = _TitlePageRelativeMinSize = 0.7f;
			ReportLocalizedName = LoadPack.StringLangFormat(RenderCulture,"Remise en banque {0} du {1}", 
				_CurrentEntInfos.CodeRemise, ((DateTime)_CurrentEntInfos.Date).ToString("d", RenderCulture));
			InvalidateReportSubName();

			Position += base.BeginPageDrawFirstPageHeader(Evaluate, Position);

			double labelWidth = PageBounds.Width / 6;
			Position += PrintLabelValue(Evaluate, Position, labelWidth, "Libellé de la remise", FormatString.Style(_CurrentEntInfos.Libelle));

			Position += PrintLabelValue(Evaluate, Position, labelWidth, "Nom de la banque de remise", _CurrentEntInfos.CompteBancaire.Banque.Nom.ToUpper());
			Position += PrintLabelValue(Evaluate, Position, labelWidth, "Adresse de la banque",
				AddIfDefined(_CurrentEntInfos.CompteBancaire.Banque.Adresse1,
					AddIfDefined(_CurrentEntInfos.CompteBancaire.Banque.Adresse2,
						AddIfDefined(_CurrentEntInfos.CompteBancaire.Banque.Adresse3,
							AddIfDefined(_CurrentEntInfos.CompteBancaire.Banque.CP.ToUpper(),
								AddIfDefined(FormatString.StylePrenom(_CurrentEntInfos.CompteBancaire.Banque.Ville),
									_CurrentEntInfos.CompteBancaire.Banque.Pays.Nom.ToUpper()))))));
			Position += Styles.VConvSpace * 4;
			// The account line is printed only when the RIB is not blank.
			if (_CurrentEntInfos.CompteBancaire.RIB.Trim() != "")
			{
				Position += PrintLabelValue(Evaluate, Position, labelWidth, "Compte", _CurrentEntInfos.CompteBancaire.RIB);
			}
            return Position - start;
		}

		#endregion

		#region Fonctions virtuelles spécifiques

		#endregion
	}
}
