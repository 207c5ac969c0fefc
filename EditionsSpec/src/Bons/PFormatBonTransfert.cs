using System;
using System.Xml.Serialization;
using LoadResources;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.Formaters.PrintableUtils;
using VReport.ReportDatas;
using VReport.Utilitaires;

namespace EditionsSpec.Bons
{
	/// <summary>
	/// Formater PDF pour bon de transfert
	/// </summary>
	public class PFormatBonTransfert
		: PFormatBon
	{
		// Calcule le talon TVA à l'aide des informations transmises
		private TalonTVA TalonTVA;

		/// <summary>
		/// Constructeur du formatteur de bon
		/// </summary>
		/// <param name="bons">Bon s</param>
		public PFormatBonTransfert(BonsTransfert bons)
			: base(bons)
		{
			// Tax summary columns: grouped by slip number, keyed on tax rate, totalling the
			// pre-tax purchase price.
			TalonTVA = new TalonTVA(this, "{NO_BON}", "{TAUX_TAXE}", "{PAHT_PR_TAXE}");
		}

		#region OVERRIDE BASE BON FORMAT METHODS
		/// <summary>
		/// Retourne la légende associée au formater
		/// </summary>
		/// <returns>chaine</returns>
		public override string ToString()
		{
			return LoadPack.Translate("Bon(s) de transfert");
		}

		/// <summary>
		/// Méthode appelée lors de l'écriture des infos du bon
		/// </summary>
		/// <returns>couple title,info</returns>
		protected override string GetInfosTag()
		{
			string lib = Convert.ToString(CurrentEntInfos["lib"]);
			if (lib != "")
			{
				lib = "\n" + lib;
			}

			DateTime datetra = (DateTime)CurrentEntInfos["datetra"];
			// lastmodif is stored as a string and parsed with the current culture, unlike datetra
			// which is already a DateTime.
			DateTime lastModif = DateTime.Parse((string)CurrentEntInfos["lastmodif"]);
			return GetSpecialInfos() + LoadPack.StringLangFormat(ReportDataSet.RenderCulture,
									"Collection {0}, Transfert du {1}, \ndernière modification sur ce transfert le {2} à {3}",
									CurrentEntInfos["collection"],
									datetra.ToString("d", ReportDataSet.RenderCulture),
									lastModif.ToString("d", ReportDataSet.RenderCulture),
									lastModif.ToString("T", ReportDataSet.RenderCulture)) + lib;
		}

		/// <summary>
		///  Méthode appelée lors de l'écriture de la partie destination
		/// </summary>
		protected override double MagasinsHook(Boolean Evaluate, double Position)
		{
			// Each party block is a quarter of the page wide, one on the left edge and one on the
			// right.
			Double maxWidth = Convert.ToInt32(PageBounds.Width / 4);
			double localHeight = 0;
			PdfSharp.Drawing.XSize sizeString;

			string descCompteurEmetteur;
			string descCompteurRecepteur;
			// Either store or company labels and blocks are used, chosen by the same flag at both
			// places below.
			if ((_bons.Params & ParamMvtEdition.Societe) == 0)
			{
				descCompteurEmetteur = LoadPack.Translate("Magasin émetteur:");
				descCompteurRecepteur = LoadPack.Translate("Magasin récepteur:");
			}
			else
			{
				descCompteurEmetteur = LoadPack.Translate("Société émettrice:");
				descCompteurRecepteur = LoadPack.Translate("Société réceptrice:");
			}


			// Affiche les libellés émetteur et récepteur
			XFont descCompteurFont = Styles.GetFont(new PFontModifier(0.8, XFontStyle.Bold)).Font;
			sizeString = Renderer.MeasureString(descCompteurEmetteur, descCompteurFont, new XStringFormat { Alignment = XStringAlignment.Near, LineAlignment = XLineAlignment.Center });
			// In evaluation mode only heights are measured; nothing is drawn.
			if (!Evaluate)
			{
				AdvancedDrawString(Styles, Renderer, descCompteurEmetteur, descCompteurFont, Styles.Headers.BrushForeground, new XRect(PageBounds.Left, PageBounds.Top, maxWidth, sizeString.Height), new XStringFormat { Alignment = XStringAlignment.Near, LineAlignment = XLineAlignment.Center });
				AdvancedDrawString(Styles, Renderer, descCompteurRecepteur, descCompteurFont, Styles.Headers.BrushForeground, new XRect(PageBounds.Right - maxWidth, PageBounds.Top, maxWidth, sizeString.Height), new XStringFormat { Alignment = XStringAlignment.Near, LineAlignment = XLineAlignment.Center });
			}
			// Label row height plus a quarter of it as spacing before the blocks.
			localHeight = localHeight + sizeString.Height + sizeString.Height / 4;

			// Affiche les blocs émetteur et récepteur
			double ret1;
			double ret2;
			if ((_bons.Params & ParamMvtEdition.Societe) == 0)
			{
				ret1 = HeaderBlocPut(Evaluate, FormatMag("magd"), GetAddrBlock("magd"), GetTelBlock("magd"), PageBounds.Left, PageBounds.Top + localHeight, maxWidth);
				ret2 = HeaderBlocPut(Evaluate, FormatMag("magc"), GetAddrBlock("magc"), GetTelBlock("magc"), PageBounds.Right - maxWidth, PageBounds.Top + localHeight, maxWidth);
			}
			else
			{
				ret1 = HeaderBlocPut(Evaluate, ((string)CurrentEntInfos["socdnom"]).ToUpper(), GetAddrBlock("socd"), GetTelBlock("socd"), PageBounds.Left, PageBounds.Top + localHeight, maxWidth);
				ret2 = HeaderBlocPut(Evaluate, ((string)CurrentEntInfos["soccnom"]).ToUpper(), GetAddrBlock("socc"), GetTelBlock("socc"), PageBounds.Right - maxWidth, PageBounds.Top + localHeight, maxWidth);
			}

			// The taller of the two blocks sets the height returned.
			if (ret1 < ret2)
			{
				ret1 = ret2;
			}

			return localHeight + ret1;
		}

		/// <summary>
		/// Méthode appellée pour retourner le titre du rapport
		/// </summary>
		/// <returns>Le titre de l'édition</returns>
		protected override string GetTitle()
		{
			String TitreBon;

			if (CurrentEntInfos != null)
			{
				switch (_bons.TypeBon)
				{
					case RepGestionBase.Utilitaire.TacheCron.CronArgsBon.TypeEditionBon.Annulation:
						TitreBon = LoadPack.Translate("Qtés. Annulées du transfert");
						break;
					case RepGestionBase.Utilitaire.TacheCron.CronArgsBon.TypeEditionBon.Reception:
						TitreBon = LoadPack.Translate("Preuve de transfert");
						break;
					case RepGestionBase.Utilitaire.TacheCron.CronArgsBon.TypeEditionBon.Reliquats:
						TitreBon = LoadPack.Translate("Reliquats de transfert");
						break;
					default:
						TitreBon = LoadPack.Translate("Bon de transfert");
						break;
				}

				return LoadPack.StringLangFormat(ReportDataSet.RenderCulture,
												 "{0} n° {1}",
												 TitreBon,
												 CurrentEntInfos["code"])
						+ "-" + Convert.ToString(CurrentEntInfos["magdcode"]) + "/" + Convert.ToString(CurrentEntInfos["magccode"]);
			}
			return "";
		}

		/// <summary>
		/// Méthode appelée pour rendre l'ensemble de la fin du bon
		/// </summary>
		/// <param name="vPosition">la position de la fin du bloc produit</param>
		/// <param name="Simulate">vrai ne realise pas l'action (appelé pour definir la suite de Position)</param>
		/// <returns>nextposition,lastheightused,newpage</returns>
		protected override double EndEditionRender(double vPosition, Boolean Simulate)
		{
			double ret = base.EndEditionRender(vPosition, Simulate);

			double TalonTVAHeight = 0;

			//Affichage récap tva
			if (_LastTotal != null && ((_bons.Params & (ParamMvtEdition.PAHT |
							ParamMvtEdition.PAHT |
							ParamMvtEdition.PAHT)) > 0))
			{
				// Placed just below what the base method rendered; its height is added to the
				// returned height.
				TalonTVAHeight = TalonTVA.Render(PageBounds.Left, vPosition + ret, _LastTotal.Key, Renderer, this, Simulate, Report.UserParams);
			}

			return ret + TalonTVAHeight;
		}
		#endregion
	}
}
