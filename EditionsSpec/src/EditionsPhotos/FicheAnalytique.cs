/*
 * Builds a photo report per model, criterion or photo sequence, with prices and per-size stock,
 * order, delivery and sale quantities. ConstructReport registers one level and the columns in the
 * describer and returns three queries. Query 0 returns one aggregated row per key with prices and
 * the size grid. Query 1 returns per-article quantity rows sharing the same key. Query 2 returns
 * size labels. EasyReadDatas turns query 2 into the GrTailles lookup and hands the other two to
 * the base reader. The formatter receives the same describer and the presentation option.
 */
using TemplateObjet;
using RepGestionSQL;
using VReport;
using VReport.Constantes;
using VReport.Configuration;
using LoadResources;
using VReport.Formaters;
using VReport.ReportDatas;

namespace EditionsSpec.EditionsPhotos
{
	public class FicheAnalytique : EditionsSpec.Utils.EasyVReport
	{
		/// <summary>
		/// Chooses the key expression placed first in both data queries; see the switch in
		/// ConstructReport.
		/// </summary>
		public EditionsPhotosRegroupement OptionRegroupement;
		public EditionsPhotosPresentations OptionPresentation;
		public bool OptionPA = true;
		public bool OptionPV = true;
		public bool OptionPVSolde = true;
		/// <summary>
		/// Inserted into the price join as a quoted literal after single quotes are doubled.
		/// </summary>
		public string NoTarification = "";

		public Filters.FilterComponent Filter;
		/// <summary>
		/// Filled in ConstructReport and shared with the formatter created by
		/// CreateDefaultFormater.
		/// </summary>
		FicheAnalytiqueColumnsDescriber _ColumnsDescriber = new FicheAnalytiqueColumnsDescriber();

		public FicheAnalytique(TemplateObjet.ParamsControl.ParamsValues UserParams, string NoTarification)
			: base(UserParams)
		{
			this.NoTarification = NoTarification;
			this.SetName("Fiche analytique".Translate());
		}

		/// <summary>
		/// Null until query 2 has been read. Maps a size-grid id, as an invariant string, to a map
		/// from size order to label.
		/// </summary>
		System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, string>> _GrTailles = null;
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, string>> GrTailles
		{
			get { return _GrTailles; }
		}

		public override VReportFormater CreateDefaultFormater()
		{
			return new FicheAnalytiqueFormater(_ColumnsDescriber, OptionPresentation);
		}

		#region Construction SQL et Données

		/// <summary>
		/// Construit la clause WHERE spécifique ainsi que les filtres XML et personnalisés.
		/// </summary>
		private string GetFilters(string Query)
		{
			System.Text.StringBuilder sbFilter = new System.Text.StringBuilder();
			// This always comes first, so only rows that joined a price in the chosen tarification
			// are kept, even though that join is a LEFT JOIN.
			sbFilter.Append(" WHERE pv.no_article IS NOT NULL");
			if (Filter != null)
			{
				// The filter is applied twice and SQLFilter is read after each FilterQuery call.
				// First it builds a model subquery over the theme table, then a direct condition
				// on Query. The result looks like " WHERE pv.no_article IS NOT NULL AND
				// m.no_modele IN (SELECT ... WHERE f) AND f".
				string subQuery = "SELECT DISTINCT mt2.no_modele FROM modeletheme AS mt2";
				Filter.FilterQuery(subQuery);
				if (Filter.SQLFilter != "")
				{
					sbFilter.Append(" AND m.no_modele IN (");
					sbFilter.Append(subQuery);
					sbFilter.Append(" WHERE ");
					sbFilter.Append(Filter.SQLFilter);
					sbFilter.Append(")");
				}
				Filter.FilterQuery(Query);
				if (Filter.SQLFilter != "")
				{
					sbFilter.Append(" AND ");
					sbFilter.Append(Filter.SQLFilter);
				}
			}
			return sbFilter.ToString();
		}

		/// <summary>
		/// Defines the level and columns, then builds the three queries. The two data queries have
		/// the same column count, so their rows can share one layout.
		/// </summary>
		protected override SQLQuery[] ConstructReport(ProgressTraitment BuildTraitment, ISqlConnectionsPool SqlPool, System.Globalization.CultureInfo RenderCulture)
		{
			System.Collections.Generic.List<SQLQuery> Lst = new System.Collections.Generic.List<SQLQuery>();

			this.SetName("Fiche analytique".Translate());

			// le rapport n'est pas groupable.
			Options &= (ReportOptions)~ReportOptions.Grouping;
			// Grouping, the formula panel and new rows are switched off, and one row per group is
			// forced.
			Options |= ReportOptions.UnRowPerGroup;
			Options &= (ReportOptions)~ReportOptions.FormulaPanel;
			Options &= (ReportOptions)~ReportOptions.AllowNew;

			if (Filter != null)
				TextualShowedFilters.AddRange(Filter.GetTextualFilters(BuildTraitment, RenderCulture));

			 // On construit les chaînes de la requete SQL.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

			int i = 0;

			VReport.Configuration.LevelParameter lvlFormulation = EasyCreateLevel(RenderCulture, "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}", ""); // Defaut
			// The post-increment gives this level DataIndex 0.
			lvlFormulation.DataIndex = i++;
			LevelsDesc.Add(lvlFormulation);

			_ColumnsDescriber.RFS = EasyCreateColumn(RenderCulture, "{c89dca8f-b44e-46be-ac46-c83b59352965}", "{6a587953-0832-40a8-bf1f-cd2d1f952d24}");
			_ColumnsDescriber.Collection = EasyCreateColumn(RenderCulture, "{a28ab520-f3c7-4cfe-9e05-06479a77083e}", "{5916878b-5593-41d1-9cf5-589133281133}", VReportAgregatMode.List);
			_ColumnsDescriber.Marque = EasyCreateColumn(RenderCulture, "{d5ec042c-e1fe-4d17-aa07-f356643aed6d}", "{d0285783-41e2-48af-b597-f87634facd44}");
			_ColumnsDescriber.Saison = EasyCreateColumn(RenderCulture, "{f0855dea-2e44-484b-a5c3-ac14d38603bd}", "{723d69dd-1ff7-4ec7-a94a-137c2f585647}", VReportAgregatMode.List);
			_ColumnsDescriber.Categorie1 = EasyCreateColumn(RenderCulture, "{c0c10f6e-1cfb-4841-943b-f1aee1d58d55}", "{9e798faf-48c1-4c51-aa79-facd63a094b7}");
			_ColumnsDescriber.Categorie2 = EasyCreateColumn(RenderCulture, "{5c7af48a-3dde-4d10-8252-51a26c4c062a}", "{d8db105a-9127-4644-b9f1-95cb375a98c4}");
			_ColumnsDescriber.Categorie3 = EasyCreateColumn(RenderCulture, "{fce0c47e-1cfb-4f11-a7d8-d7d0c4240a74}", "{56e1caae-d2b7-4565-8b41-92b6e85d85c6}");
			_ColumnsDescriber.Categorie4 = EasyCreateColumn(RenderCulture, "{73495368-4b9f-4765-85ef-7f14b39b47e9}", "{c8e55bb2-9de4-4597-bafa-61c377887193}");
			_ColumnsDescriber.Criteres = EasyCreateColumn(RenderCulture, "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}", "{80963c1c-55ca-4ea0-afb9-40e8de8be9c4}", VReportAgregatMode.List);
			_ColumnsDescriber.CodeModele = EasyCreateColumn(RenderCulture, "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", "{709f9489-2387-488f-a89c-db3968fb867b}");
			_ColumnsDescriber.LibelleModele = EasyCreateColumn(RenderCulture, "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", "{839b52a3-f601-4232-8675-25fe31f89590}");
			_ColumnsDescriber.Themes = EasyCreateColumn(RenderCulture, "{2e880bfa-cf3d-41f4-aa75-33b51dd5dfb3}", "{bc43cc34-1842-4a8f-a5e9-7c955c48c186}", VReportAgregatMode.List);
			_ColumnsDescriber.Photo = EasyCreateColumn(RenderCulture, "{f1636086-1128-41be-8211-2c614b4ac796}", (string)null);
			_ColumnsDescriber.PA = EasyCreateColumn(RenderCulture, "{1dec8db2-a658-4d51-ab9f-78f51f4cec13}", VReportAgregatMode.Minimum);
			_ColumnsDescriber.PV = EasyCreateColumn(RenderCulture, "{9b4351b5-cd33-4393-8609-673e84c6427e}", VReportAgregatMode.Minimum);
			_ColumnsDescriber.PVS = EasyCreateColumn(RenderCulture, "{10ad265d-db62-4938-b0b3-607010c43b9c}", VReportAgregatMode.Minimum);

			// Hidden column that carries the size-grid id selected by query 0, with no formula and
			// invariant aggregation.
			_ColumnsDescriber.GrTaille = new ColumnParameter();
			_ColumnsDescriber.GrTaille.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Invariant);
			_ColumnsDescriber.GrTaille.Visible = false;

			// The four quantity columns are summed and each gets a detail element.
			_ColumnsDescriber.Stocks = EasyCreateColumn(RenderCulture, "{6eb10b31-33ff-4c25-9c69-212e3a27f92d}", VReportAgregatMode.Sum);
			_ColumnsDescriber.Stocks.DetailsElement = EasyCreateDetail(RenderCulture, "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}", "");
			_ColumnsDescriber.Commandes = EasyCreateColumn(RenderCulture, "{c614b8a1-64a8-4503-ae90-cae1ac3bbe32}", VReportAgregatMode.Sum);
			_ColumnsDescriber.Commandes.DetailsElement = EasyCreateDetail(RenderCulture, "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}", "");
			_ColumnsDescriber.Livraisons = EasyCreateColumn(RenderCulture, "{69adc480-c907-4ae9-8823-fbb0133f0595}", VReportAgregatMode.Sum);
			_ColumnsDescriber.Livraisons.DetailsElement = EasyCreateDetail(RenderCulture, "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}", "");
			_ColumnsDescriber.Ventes = EasyCreateColumn(RenderCulture, "{e9e8d836-ca6b-4b26-bd82-b1d0cf1a251d}", VReportAgregatMode.Sum);
			_ColumnsDescriber.Ventes.DetailsElement = EasyCreateDetail(RenderCulture, "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}", "");

			_ColumnsDescriber.AddToReport(this);

			// Rows are sorted by model code ascending.
			lvlFormulation.SortDescription = new VReport.Configuration.DataSetSorter(new DataSetSorter.Descriptor[] { new DataSetSorter.Descriptor(_ColumnsDescriber.CodeModele.UID, VReport.Constantes.ReportSortOrder.Ascending) });

			// On remplit le SELECT : types d'id des 4 premiers niveaux.
			sb.Append("SELECT ");

			// Key Id
			switch (OptionRegroupement)
			{
				// Auto concatenates the model id, a dash and the sequence id. For example, model
				// 12 with sequence 5 gives the key "12-5".
				case EditionsPhotosRegroupement.Auto:
					// Concatène IdModele et Seq
					sb.Append("ADDSTR(c.no_modele,'-', c.no_sequencephoto),");
					break;
				case EditionsPhotosRegroupement.Critere:
					sb.Append("c.no_critmod,");
					break;
				case EditionsPhotosRegroupement.Modele:
					sb.Append("c.no_modele,");
					break;
				// Any other grouping value stops the build.
				default:
					throw new System.NotSupportedException();
			}

			// Two builders share the key prefix. SelectSB gets the real descriptor fields, and sb
			// gets one null for each, so query 1 rows carry only the key followed by quantities.
			// Counted through: key, 13 descriptors, 3 prices, grid and 8 trailing fields make 26
			// columns in both queries.
			System.Text.StringBuilder SelectSB = new System.Text.StringBuilder();
			SelectSB.Append(sb.ToString());
			SelectSB.Append("m.no_sous_famille,");
			sb.Append("null,");

			SelectSB.Append("c.no_collection,");
			sb.Append("null,");

			SelectSB.Append("m.no_marque,");
			sb.Append("null,");

			SelectSB.Append("c.no_saison,");
			sb.Append("null,");

			// Catégories 1 à 4
			SelectSB.Append("m.no_categorie1,");
			sb.Append("null,");

			SelectSB.Append("m.no_categorie2,");
			sb.Append("null,");

			SelectSB.Append("m.no_categorie3,");
			sb.Append("null,");

			SelectSB.Append("m.no_categorie4,");
			sb.Append("null,");

			// Critères
			SelectSB.Append("c.no_critmod,");
			sb.Append("null,");

			// Modèle
			SelectSB.Append("c.no_modele,");
			sb.Append("null,");

			SelectSB.Append("c.no_modele,");
			sb.Append("null,");

			SelectSB.Append("mt.no_theme,");
			sb.Append("null,");

			SelectSB.Append("c.no_sequencephoto");
			sb.Append("null,");

			// On recopie la partie 'SELECT' dans la requête des stats.
			string GroupByClause = SelectSB.ToString().Substring(7);

			// The GROUP BY text was taken just before this comma. Substring(7) drops "SELECT ",
			// leaving the key and the 13 descriptor fields.
			SelectSB.Append(",");

			// Permissions.
			// si l'utilisateur n'a pas la permission, on peut laisser l'article afin de pas empêcher la jointure
			// avec les prix, car tous les prix ont un articleid not null (et du coup le && renvoi false)
			if (!HaveRightsFor(_ColumnsDescriber.PA.UID))
				OptionPA = false;

			// PA & PV & PVSolde
			if (OptionPA)
				SelectSB.Append("COALESCE(MIN(a.pamp), 0),");
			else
				SelectSB.Append("0,");
			// Without rights on the PA column, OptionPA was forced off above, so 0 is selected
			// instead of the cost. The article join stays in place so the price join still works.
			sb.Append("null,");

			if (OptionPV)
				SelectSB.Append("COALESCE(MIN(pv.pv), 0),");
			else
				SelectSB.Append("0,");
			sb.Append("null,");

			if (OptionPVSolde)
				SelectSB.Append("MIN(CASE WHEN pe.no_entsol IS NOT NULL THEN ps.pvs ELSE NULL END),");
			else
				SelectSB.Append("0,");
			// The sale price only counts when the sale header joined. Because there is no COALESCE
			// here, the value is NULL when no active sale matches.
			sb.Append("null,");

			SelectSB.Append("m.no_grille_taille, ");
			sb.Append("null, ");

			// Placeholders for the 8 quantity fields of query 1.
			SelectSB.Append("null, null, null, null, null, null, null, null ");

			// A null tarification becomes an empty literal, and quotes are doubled, so O'X becomes
			// O''X.
			string SafeNoTarification = (NoTarification ?? "").Replace("'", "''");

			// ********************
			// REQUÊTE STATS
			// ********************
			// Construction des requetes séparées.
			SelectSB.Append("FROM critmod AS c ");
			SelectSB.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
			SelectSB.Append("LEFT JOIN article AS a ON (a.no_critmod = c.no_critmod) ");
			SelectSB.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
			//pv actif sur une tarification donnée
			SelectSB.Append("LEFT JOIN prix_tarification AS pv ON (pv.no_article = a.no_article AND pv.no_tarification = '" + SafeNoTarification + "') ");
			SelectSB.Append("LEFT JOIN thememodele AS mt ON (mt.no_modele = m.no_modele) ");
			// The filter clause is built from the query text before the sale joins are added, then
			// placed after them.
			string Filters = GetFilters(SelectSB.ToString());
			SelectSB.Append("LEFT JOIN prix_solde AS ps ON (ps.no_article = a.no_article) ");
			//on ne prend que les soldes actifs
			SelectSB.Append("LEFT JOIN entsol AS pe ON (pe.no_entsol = ps.no_entsol AND pe.quarantaine = 0) ");
			SelectSB.Append(Filters);
			SelectSB.Append(" GROUP BY ");
			SelectSB.Append(GroupByClause);
			// The grid id is selected without aggregation, so it must also be grouped on.
			SelectSB.Append(", m.no_grille_taille");

			Lst.Add(new SQLQuery(0, SelectSB.ToString()));

			SelectSB = new System.Text.StringBuilder();
			SelectSB.Append(sb.ToString());
			// Four (size order, quantity) pairs: stock, orders, deliveries and sales.
			SelectSB.Append("lt.ordre, a.stock, lt.ordre, a.cde, lt.ordre, a.qlv, lt.ordre, a.qvt ");

			SelectSB.Append("FROM critmod AS c ");
			SelectSB.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
			SelectSB.Append("LEFT JOIN article AS a ON (a.no_critmod = c.no_critmod) ");
			SelectSB.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
			//pv actif sur une tarification donnée
			SelectSB.Append("LEFT JOIN prix_tarification AS pv ON (pv.no_article = a.no_article AND pv.no_tarification = '" + SafeNoTarification + "') ");
			// Query 1 has no GROUP BY and returns one row per article.
			SelectSB.Append(GetFilters(SelectSB.ToString()));

			Lst.Add(new SQLQuery(1, SelectSB.ToString()));

			// Lists every size label with its grid.
			Lst.Add(new SQLQuery(2, "SELECT gt.no_grille_taille, lt.ordre, lt.libelle FROM libtaille AS lt LEFT JOIN grille_taille AS gt ON (gt.no_grille_taille = lt.no_grille_taille)"));

			return Lst.ToArray();
		}

		#endregion Construction SQL et Données

		#region Lecture des données

		protected override void EasyReadDatas(SQLDirectReader Reader, DataSet DataSet, SQLReaderResult SqlDataResult)
		{
			if (SqlDataResult.Query.UID == 2)
			{
				// The lookup is rebuilt from scratch on each read of query 2.
				_GrTailles = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, string>>();

				// Requête pour récupérer les grilles de tailles.
				while (SqlDataResult.DataReader.Read())
				{
					// An integer grid id becomes its invariant text, for example 12 becomes "12",
					// which is the key format stored in GrTailles.
					string gt = SqlDataResult.DataReader.GetInt32(0).ToString(System.Globalization.CultureInfo.InvariantCulture);
					int ordre = SqlDataResult.DataReader.GetInt32(1);
					string libelle = SqlDataResult.DataReader.GetString(2);

					if (!_GrTailles.ContainsKey(gt))
						_GrTailles.Add(gt, new System.Collections.Generic.Dictionary<int, string>());

					System.Collections.Generic.Dictionary<int, string> ditLib = _GrTailles[gt];
					// For a duplicate size order within one grid, the later label wins.
					if (!ditLib.ContainsKey(ordre))
						ditLib.Add(ordre, libelle);
					else
						ditLib[ordre] = libelle;
				}
			}
			else
			{
				base.EasyReadDatas(Reader, DataSet, SqlDataResult);
			}
		}

		#endregion Lecture des données
	}
}
