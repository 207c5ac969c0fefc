/*
 * Builds a model/photo listing as one grouped SQL query over critmod, joined to models, articles,
 * tariff prices and sale prices. It declares a single level and a fixed set of columns through
 * _ColumnsDescriber. PlancheContactFormater renders the result using the same describer and the
 * chosen presentation. The regrouping key, the three price switches and NoTarification must be set
 * before the report is built, because ConstructReport reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TemplateObjet.ParamsControl;
using LoadResources;
using VReport;
using VReport.Constantes;
using VReport.Configuration;
using TemplateObjet;
using RepGestionSQL;
using System.Globalization;
using Filters;
using EditionsSpec.Utils;
using RepCommon;

namespace EditionsSpec.EditionsPhotos
{
	public class PlancheContact : EasyVReport
	{
		#region Export Properties
		public EditionsPhotosRegroupement OptionRegroupement;
		public EditionsPhotosPresentations OptionPresentation;
		/// <summary>
		/// ConstructReport forces this to false when the user has no rights for the PA column.
		/// Setting it true therefore does not guarantee the purchase price is queried.
		/// </summary>
		public bool OptionPA = true;
		public bool OptionPV = true;
		public bool OptionPVSolde = true;

		public int NbPointsParPixel = 3;
		/// <summary>
		/// Selects the prix_tarification rows joined for PV. Null is treated as empty, and single
		/// quotes are doubled before the value is inlined into the SQL.
		/// </summary>
		public string NoTarification = "";

		public FilterComponent Filter;
		#endregion
		#region Private objects
		EditionsPhotosColumnsDescriber _ColumnsDescriber = new EditionsPhotosColumnsDescriber();
		#endregion
		public PlancheContact(ParamsValues UserParams, string NoTarification)
			: base(UserParams)
		{
			this.NoTarification = NoTarification;
			SetName(LoadPack.Translate("Planche contact"));
		}
		public override VReport.Formaters.VReportFormater CreateDefaultFormater()
		{
			// The formater shares _ColumnsDescriber, whose columns are filled in ConstructReport.
			return new PlancheContactFormater(_ColumnsDescriber, OptionPresentation) { NbPointsParPixel = NbPointsParPixel };
		}
		#region SQL construction
		/// <summary>
		/// Lists critmod and the joined tables with their aliases, without join conditions.
		/// ConstructReport does not call it and writes its own FROM clause.
		/// </summary>
		public static string GetQueryForFilter(string NoTarification)
		{
			StringBuilder SQL = new StringBuilder();
			SQL.Append("FROM critmod AS c ");
			SQL.Append("LEFT JOIN modele AS m ");
			SQL.Append("LEFT JOIN article AS a ");
			SQL.Append("LEFT JOIN libtaille AS lt ");
			SQL.Append("LEFT JOIN entsol AS s ");

			return SQL.ToString();
		}
		protected override SQLQuery[] ConstructReport(ProgressTraitment BuildTraitment, ISqlConnectionsPool SqlPool, CultureInfo RenderCulture)
		{
			// At build time this replaces the name set in the constructor.
			SetName(LoadPack.Translate("Catalogue"));
			Options &= ~(ReportOptions.DrawGroupNamesAtEveryPage);
			Options |= ReportOptions.MergeAdjacentColumns;

			Options &= ~(ReportOptions.AddColumnMarginOption);
			Options &= ~(ReportOptions.StarWithPage);
			if (Filter != null)
				TextualShowedFilters.AddRange(Filter.GetTextualFilters(BuildTraitment, RenderCulture));
			/////// Construction de la requete principale
			StringBuilder Sql_Main = new StringBuilder();
			StringBuilder Sql_Data = new StringBuilder();
			int dataIndex = 0;
			// DataIndex 0 ties this level to the single SQLQuery with index 0 returned at the end.
			LevelParameter Master = EasyCreateLevel(RenderCulture, "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}", string.Empty);
			Master.DataIndex = dataIndex++;
			LevelsDesc.Add(Master);

			// The SELECT built below emits a grouping key, then one expression per column in this
			// same order. For example, sous_famille comes first for RFS, and the three price
			// expressions come last for PA, PV and PVS.
			_ColumnsDescriber.RFS = EasyCreateColumn(RenderCulture, "{c89dca8f-b44e-46be-ac46-c83b59352965}", "{6a587953-0832-40a8-bf1f-cd2d1f952d24}");
			_ColumnsDescriber.Collection = EasyCreateColumn(RenderCulture, "{a28ab520-f3c7-4cfe-9e05-06479a77083e}", "{5916878b-5593-41d1-9cf5-589133281133}", VReportAgregatMode.Invariant);
			_ColumnsDescriber.Marque = EasyCreateColumn(RenderCulture, "{d5ec042c-e1fe-4d17-aa07-f356643aed6d}", "{d0285783-41e2-48af-b597-f87634facd44}");
			_ColumnsDescriber.Saison = EasyCreateColumn(RenderCulture, "{f0855dea-2e44-484b-a5c3-ac14d38603bd}", "{723d69dd-1ff7-4ec7-a94a-137c2f585647}", VReportAgregatMode.Invariant);
			_ColumnsDescriber.Categorie1 = EasyCreateColumn(RenderCulture, "{c0c10f6e-1cfb-4841-943b-f1aee1d58d55}", "{9e798faf-48c1-4c51-aa79-facd63a094b7}");
			_ColumnsDescriber.Categorie2 = EasyCreateColumn(RenderCulture, "{5c7af48a-3dde-4d10-8252-51a26c4c062a}", "{d8db105a-9127-4644-b9f1-95cb375a98c4}");
			_ColumnsDescriber.Categorie3 = EasyCreateColumn(RenderCulture, "{fce0c47e-1cfb-4f11-a7d8-d7d0c4240a74}", "{56e1caae-d2b7-4565-8b41-92b6e85d85c6}");
			_ColumnsDescriber.Categorie4 = EasyCreateColumn(RenderCulture, "{73495368-4b9f-4765-85ef-7f14b39b47e9}", "{c8e55bb2-9de4-4597-bafa-61c377887193}");
			_ColumnsDescriber.Criteres = EasyCreateColumn(RenderCulture, "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}", "{80963c1c-55ca-4ea0-afb9-40e8de8be9c4}", VReportAgregatMode.Invariant);
			_ColumnsDescriber.CodeModele = EasyCreateColumn(RenderCulture, "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", "{709f9489-2387-488f-a89c-db3968fb867b}");
			_ColumnsDescriber.LibelleModele = EasyCreateColumn(RenderCulture, "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", "{839b52a3-f601-4232-8675-25fe31f89590}");
			_ColumnsDescriber.Themes = EasyCreateColumn(RenderCulture, "{2e880bfa-cf3d-41f4-aa75-33b51dd5dfb3}", "{bc43cc34-1842-4a8f-a5e9-7c955c48c186}", VReportAgregatMode.Invariant);
			_ColumnsDescriber.Photo = EasyCreateColumn(RenderCulture, "{f1636086-1128-41be-8211-2c614b4ac796}", null);
			// Minimum aggregation matches the MIN used for each price in the SQL.
			_ColumnsDescriber.PA = EasyCreateColumn(RenderCulture, "{1dec8db2-a658-4d51-ab9f-78f51f4cec13}", VReportAgregatMode.Minimum);
			_ColumnsDescriber.PV = EasyCreateColumn(RenderCulture, "{9b4351b5-cd33-4393-8609-673e84c6427e}", VReportAgregatMode.Minimum);
			_ColumnsDescriber.PVS = EasyCreateColumn(RenderCulture, "{10ad265d-db62-4938-b0b3-607010c43b9c}", VReportAgregatMode.Minimum);

			_ColumnsDescriber.AddToReport(this);

			Master.SortDescription = new DataSetSorter(new DataSetSorter.Descriptor(_ColumnsDescriber.CodeModele.UID, ReportSortOrder.Ascending));
			// The first selected value is the grouping key. Auto gives one row per model and photo
			// sequence, Critere one row per critmod, and Modele one row per model. Any other value
			// throws NotSupportedException.
			switch (OptionRegroupement)
			{
				case EditionsPhotosRegroupement.Auto:
					Sql_Main.Append("ADDSTR(c.no_modele,'-', c.no_sequencephoto),");
					break;
				case EditionsPhotosRegroupement.Critere:
					Sql_Main.Append("c.no_critmod,");
					break;
				case EditionsPhotosRegroupement.Modele:
					Sql_Main.Append("c.no_modele,");
					break;
				default:
					throw new NotSupportedException();
			}
			Sql_Main.Append("m.no_sous_famille,");
			Sql_Main.Append("c.no_collection,");
			Sql_Main.Append("m.no_marque,");
			Sql_Main.Append("c.no_saison,");
			Sql_Main.Append("m.no_categorie1,");
			Sql_Main.Append("m.no_categorie2,");
			Sql_Main.Append("m.no_categorie3,");
			Sql_Main.Append("m.no_categorie4,");
			Sql_Main.Append("c.no_critmod,");
			// c.no_modele appears twice, once for CodeModele and once for LibelleModele.
			Sql_Main.Append("c.no_modele,");
			Sql_Main.Append("c.no_modele,");
			Sql_Main.Append("mt.no_theme,");
			Sql_Main.Append("c.no_sequencephoto");

			Sql_Data.Append("SELECT ");
			// Sql_Main is used both here and in GROUP BY. Every non-price column is therefore
			// grouped, and only the three prices are aggregated.
			Sql_Data.Append(Sql_Main);
			Sql_Data.Append(",");

			if (!HaveRightsFor(_ColumnsDescriber.PA.UID)) OptionPA = false;

			// A disabled price still emits a constant 0, so the column count and positions stay
			// the same.
			if (OptionPA) Sql_Data.Append("MIN(a.pamp),"); else Sql_Data.Append("0,");
			if (OptionPV) Sql_Data.Append("MIN(pv.pv),"); else Sql_Data.Append("0,");
			// A sale price counts only when its prix_solde row has a matching entsol. Otherwise
			// CASE yields NULL, which MIN ignores.
			if (OptionPVSolde) Sql_Data.Append("MIN(CASE WHEN pe.no_entsol IS NOT NULL THEN ps.pvs ELSE NULL END)");
			else Sql_Data.Append("0");
			Sql_Data.Append(" ");

			Sql_Data.Append("FROM critmod AS c ");
			Sql_Data.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
			Sql_Data.Append("LEFT JOIN article AS a ON (a.no_critmod = c.no_critmod) ");
			Sql_Data.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
			Sql_Data.Append("LEFT JOIN prix_tarification AS pv ON (pv.no_article = a.no_article AND pv.no_tarification = '");
			// For example, a tariff code A'B is written as 'A''B'.
			Sql_Data.Append((NoTarification ?? "").Replace("'", "''"));
			Sql_Data.Append("') ");
			Sql_Data.Append("LEFT JOIN thememodele AS mt ON (mt.no_modele = m.no_modele) ");

			Sql_Data.Append("LEFT JOIN prix_solde AS ps ON (ps.no_article = a.no_article) ");
			Sql_Data.Append("LEFT JOIN entsol AS pe ON (pe.no_entsol = ps.no_entsol) ");

			// Rows without a price in the chosen tariff are dropped, so the pv LEFT JOIN acts as
			// an inner join. A null or empty tariff code that matches no price leaves no rows.
			Sql_Data.Append("WHERE pv.no_article IS NOT NULL");

			if (Filter != null)
			{
				// The filter receives the query text built so far before its SQLFilter is read. An
				// empty SQLFilter appends nothing.
				Filter.FilterQuery(Sql_Data.ToString());
				if (Filter.SQLFilter != string.Empty)
				{
					Sql_Data.Append(" AND ");
					Sql_Data.Append(Filter.SQLFilter);
				}
			}

			Sql_Data.Append(" GROUP BY ");
			Sql_Data.Append(Sql_Main);

			return new SQLQuery[] { new SQLQuery(0, Sql_Data.ToString()) };
		}
		#endregion
	}
}
