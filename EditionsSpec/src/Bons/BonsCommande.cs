/*
 * Builds the SQL fragments that the shared Bons base class assembles into a purchase-order report.
 * The fragments cover the header columns, the line and detail joins, the key columns, the
 * quantity, the prices and an optional delivery-date column. Several fragments change with the
 * report's state: the quantity follows _TypeBon, and the prices and extra column follow bits of
 * Params. The formatter returned by CreateDefaultFormater lays out the rows these fragments
 * select.
 */
using TemplateObjet;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using Filters;
using PlugIns;
using RepCommon;
using RepGestionSQL;
using TemplateObjet.ParamsControl;
using RepGestionBase.Utilitaire.TacheCron;
using System.Windows.Forms;
using System.Globalization;
using logger;
namespace EditionsSpec.Bons
{
	public class BonsCommande : Bons
	{
		/// <summary>
		/// Returns the header column list together with its own FROM clause but without the SELECT
		/// keyword. The mag1, soc1, pays1 and pays2 aliases passed to the two generator calls are
		/// the ones this join list defines, so renaming either side breaks the query. Every join is
		/// LEFT, so a header whose store, supplier or collection is missing still returns a row
		/// with nulls in those columns.
		/// </summary>
		protected override string GetEntInfos()
		{
			return "e.code_ent AS code, e.libelle AS lib, e.flag_type AS type, e.maj AS maj, coll.libelle AS collection, date_ent AS datecde, UPPER(e.lastmodif) AS lastmodif, " + GenerateSQLForMag("mag1", "soc1", "pays1") + ", " + GenerateSQLForSoc("soc1", "pays2") + ", fourn.nom AS fournnom, fourn.adresse1 AS fournadr1, fourn.adresse2 AS fournadr2, fourn.adresse3 AS fournadr3, fourn.code_postal AS fourncp, fourn.ville AS fourncity, paysf.province AS fournprovince, paysf.pays AS fourncountry, fourn.tel1 AS fourntel1, fourn.fax AS fournfax, fourn.mail_sc AS fournmail FROM entcde AS e LEFT JOIN magasin AS mag1 ON (mag1.no_magasin = e.no_magasin) LEFT JOIN societe AS soc1 ON (soc1.no_societe = mag1.no_societe) LEFT JOIN pays AS pays1 ON (pays1.no_pays = mag1.no_pays)LEFT JOIN pays AS pays2 ON (pays2.no_pays = soc1.no_pays) LEFT JOIN fournisseur AS fourn ON (fourn.no_fournisseur = e.no_fournisseur) LEFT JOIN pays AS paysf ON (paysf.no_pays = fourn.no_pays) LEFT JOIN collection AS coll ON (coll.no_collection = e.no_collection)";
		}
		/// <summary>
		/// Joins header to lines to details to article, size, criterion and model with LEFT joins,
		/// so a header with no lines still yields one row of nulls.
		/// </summary>
		protected override string GetFromClause()
		{
			return "entcde AS e LEFT JOIN magasin AS mag ON (mag.no_magasin = e.no_magasin) LEFT JOIN ligcde AS l ON (e.no_entcde = l.no_entcde) LEFT JOIN detcde AS d ON (l.no_ligcde = d.no_ligcde) LEFT JOIN article AS art ON (art.no_article = d.no_article) LEFT JOIN libtaille AS taille ON (taille.no_libtaille = art.no_libtaille) LEFT JOIN critmod AS crit ON (crit.no_critmod = art.no_critmod) LEFT JOIN modele AS mod ON (mod.no_modele = crit.no_modele)";
		}
		protected override string GetNoEnt()
		{
			return "e.no_entcde";
		}
		protected override string GetNoLigne()
		{
			return "l.no_ligcde";
		}
		protected override string GetQte()
		{
			// Example with qt_cde 10, qt_ann 2 and qt_liv 5: Annulation gives 2, Reception gives
			// 5, Reliquats gives 10 - 2 - 5 = 3, and any other type gives 10 - 2 = 8.
			switch (_TypeBon)
			{
				case CronArgsBon.TypeEditionBon.Annulation:
					return "d.qt_ann";
				case CronArgsBon.TypeEditionBon.Reception:
					return "d.qt_liv";
				case CronArgsBon.TypeEditionBon.Reliquats:
					return "(d.qt_cde - d.qt_ann - d.qt_liv)";
				default:
					return "(d.qt_cde - d.qt_ann)";
			}
		}
		protected override string GetTaille()
		{
			return "taille.ordre";
		}
		protected override string GetPV()
		{
			// The secondary-currency column is used only when the flag is set and the header has a
			// no_double_monnaie. Otherwise, even with the flag set, the plain PV is kept.
			if ((this.Params & ParamMvtEdition.MonnaieSecIfPossible) == ParamMvtEdition.MonnaieSecIfPossible)
				return "CASE WHEN (e.no_double_monnaie IS NOT NULL) THEN d.PV2 ELSE d.PV END";
			return "d.PV";
		}
		protected override string GetProduit()
		{
			return "art.no_critmod";
		}
		protected override string GetPA()
		{
			// Same rule as GetPV, applied to the purchase price.
			if ((this.Params & ParamMvtEdition.MonnaieSecIfPossible) == ParamMvtEdition.MonnaieSecIfPossible)
				return "CASE WHEN (e.no_double_monnaie IS NOT NULL) THEN d.PA2 ELSE d.PA END";
			return "d.PA";
		}
		protected override void GetOtherSurvey(CultureInfo Culture, ref string Query, Elements<SurveyParameter> Surveys)
		{
			// The survey and the UPPER(l.date_liv) column are added in the same branch, so one
			// never appears without the other.
			if ((Params & ParamMvtEdition.DateLivPrev) > 0)
			{
				Surveys.Add(new SurveyDateLiv());
				Query += ", UPPER(l.date_liv)";
			}
		}
		/// <summary>
		/// Selects orders by code ranges within a collection. The other constructor selects them by
		/// their numbers.
		/// </summary>
		public BonsCommande(ParamsValues UserParam, FilterComponent Filter, string no_collection, params CronArgsBon.PlageBon[] CodeBons)
			: base(UserParam, Filter, no_collection, CodeBons)
		{
		}
		public BonsCommande(ParamsValues UserParam, FilterComponent Filter, params string[] NoBons)
			: base(UserParam, Filter, NoBons)
		{
		}
		public override string ToString()
		{
			return base.ToString() + " " + LoadResources.LoadPack.Translate("commande");
		}

		public override VReportFormater CreateDefaultFormater()
		{
			return new PFormatBonCde(this);
		}
	}
}
