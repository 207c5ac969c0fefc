/*
 * Formats purchase order slips for printing by extending PFormatBon with a title, an information
 * block and a delivery-date band. The constructor subscribes a handler to SurveyAlert; when the
 * alert concerns a SurveyDateLiv, the handler writes the expected delivery date across the page
 * and moves the vertical position down. GetTitle and GetInfosTag read the current header row from
 * CurrentEntInfos and format their text in the report's render culture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TemplateObjet;
using VReport;
using VReport.Formaters;
using VReport.Formaters.PrintableUtils;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using EditionsSpec.Bons;
using PdfSharp.Drawing;

namespace EditionsSpec.Bons
{
	public class PFormatBonCde : PFormatBon
	{
		public PFormatBonCde (BonsCommande bons)
			: base (bons)
		{
			SurveyAlert += new SurveyAlertEventHandler (PFormatBonCde_SurveyAlert);
		}

		public override string ToString ()
		{
			return LoadResources.LoadPack.Translate ("Bon(s) de commande");
		}

		void PFormatBonCde_SurveyAlert (VReportFormater Source, SurveyAlertEventArgs Args)
		{
			if (Args.Survey is Bons.SurveyDateLiv)
			{
				PrintableFormaterStyle mainstyle = Styles.Levels [0].Normal;
				PrintableFontStyle.FontData fd = Styles.GetFont (mainstyle.FontModifier);
				// In a simulated pass nothing is drawn, yet the position is still advanced below,
				// so measured and printed layouts stay aligned.
				if (!Args.Simulate)
				{
					double _y = Args.Position + Styles.VConvSpace;
					StringFormat sf = new StringFormat ();
					sf.Alignment = StringAlignment.Near;
					sf.LineAlignment = StringAlignment.Center;
					// The date is taken from the line's column data at the survey's
					// DataStockIndex, parsed from its SQL string form and shown as a short date.
					AdvancedDrawString (Styles, Renderer
					                    , LoadResources.LoadPack.StringLangFormat (ReportDataSet.RenderCulture, "Date de livraison prévisionnelle des articles suivants : {0}", StringSQL.FromSQLDateTime ((string)((List<Object>)Args.Line.ColumnsDatas) [Args.Survey.DataStockIndex]).ToString ("d", ReportDataSet.RenderCulture))
					                    , fd.Font
					                    , mainstyle.BrushForeground
					                    , new XRect (PageBounds.Left, _y, PageBounds.Width, fd.BaseLineHeight (Renderer))
					                    , mainstyle.StringFormat);
				}
				// Advances by one base line height plus the vertical spacing above and below it.
				Args.Position += fd.BaseLineHeight (Renderer) + Styles.VConvSpace * 2D;
			}
		}

		protected override string GetInfosTag ()
		{
			string lib = Convert.ToString (CurrentEntInfos ["lib"]);
			// An empty label adds nothing; otherwise it goes on its own line after the main text.
			if (lib != "")
				lib = '\n' + lib;
			DateTime dateCde = (DateTime)CurrentEntInfos ["datecde"];
			// Unlike datecde, lastmodif arrives as a string and is parsed here before being shown
			// as a date and a long time.
			DateTime dateModif = DateTime.Parse ((string)CurrentEntInfos ["lastmodif"]);
			return GetSpecialInfos ()
				+ LoadResources.LoadPack.StringLangFormat (ReportDataSet.RenderCulture, "Collection {0}, Commande du {1}, \ndernière modification sur cette commande le {2} à {3}"
			                                           ,CurrentEntInfos ["collection"]
			                                           ,dateCde.ToString ("d", ReportDataSet.RenderCulture)
			                                           ,dateModif.ToString ("d", ReportDataSet.RenderCulture)
			                                           ,dateModif.ToString ("T", ReportDataSet.RenderCulture)
			                                           ) + lib;
		}

		protected override string GetTitle ()
		{
			if (CurrentEntInfos != null)
			{
				string Doc;
				switch (_bons.TypeBon)
				{
					case CronArgsBon.TypeEditionBon.Annulation:
						Doc = LoadResources.LoadPack.Translate ("Qtés. Annulées de {0}");
						break;
					case CronArgsBon.TypeEditionBon.Reception:
						Doc = LoadResources.LoadPack.Translate ("Réception de {0}");
						break;
					case CronArgsBon.TypeEditionBon.Reliquats:
						Doc = LoadResources.LoadPack.Translate ("Reliquats de {0}");
						break;
					default:
						// Other slip types show the order type description alone.
						Doc = "{0}";
						break;
				}
				TypeCde cde = (TypeCde)Convert.ToInt32 (CurrentEntInfos ["type"]);
				// The first six characters of the type description are dropped, so a description
				// shorter than six characters makes Substring throw.
				Doc = String.Format (Doc, TemplateObjet.EnumDescription.ReturnDescription (ReportDataSet.RenderCulture, cde).Substring (6));

				return LoadResources.LoadPack.StringLangFormat (ReportDataSet.RenderCulture, "{0} n° {1}", Doc, CurrentEntInfos ["code"]);
			}
			// Without a current header row the title is empty.
			return "";
		}
	}
}
