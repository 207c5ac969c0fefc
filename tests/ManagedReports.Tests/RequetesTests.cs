using System;
using System.Collections.Generic;
using System.Linq;
using Filters;
using ManagedReports.Params;
using ManagedReports.QueryComputer;
using TemplateObjet;
using VReport.Constantes;
using VReport.ReportDatas;
using Xunit;

namespace ManagedReports.Tests
{
    /// <summary>
    /// The SQL that QueryPlan writes for a report: the joins it finds in the keys of the schema,
    /// one query for the columns that share them, the chosen filters in its WHERE clause.
    /// </summary>
    [Collection("rapports")]
    public class RequetesTests
    {
        readonly BaseRapports _Base;
        public RequetesTests(BaseRapports Base) { _Base = Base; }

        const string Jointure = "FROM detvte AS t1 LEFT JOIN ligvte AS t2 ON (t1.no_ligvte = t2.no_ligvte) LEFT JOIN entvte AS t3 ON (t2.no_entvte = t3.no_entvte) LEFT JOIN magasin AS t4 ON (t3.no_magasin = t4.no_magasin)";

        /// <summary>
        /// The two columns of one join are read by one query grouped on the level; Explain shows
        /// it, and the filters chosen (a period, one store left out) end up in its WHERE clause.
        /// </summary>
        [Fact]
        public void LesFiltresChoisisEntrentDansLaRequeteGeneree()
        {
            ManagedReport R = RapportTests.Rapport(_Base, BaseRapports.CA, BaseRapports.Qte);
            QueryPlan Plan = null;
            R.AlterCervoWork += (Rapport, P) => Plan = P;
            FilterComponent F = RapportTests.Mars(R, 2024);
            F.Exclude("Magasin", "2");
            R.SetFilters(F);

            string Requete = "SELECT t3.no_magasin, SUM(t2.vente), SUM(t2.n_article) " + Jointure + " GROUP BY t3.no_magasin";
            Assert.Contains("Requête retenue (P): " + Requete, R.Explain(new ProgressTraitment()).ToString());

            DataSet Set = RapportTests.Calcul(R);

            Assert.Equal(Requete, Plan.Queries.Single().Query.Replace("\n", "").Replace(" WHERE " + Plan.Queries[0].FiltersClause, ""));
            string Where = Plan.FilteredQueries.Single().FiltersClause;
            Assert.Contains("t3.date_vte", Where);
            Assert.Contains("t3.no_magasin", Where);
            Assert.Equal(new long[] { 1 }, RapportTests.Magasins(Set).Keys.ToArray());
            Assert.Equal(180.5m, RapportTests.Valeur(Set.MainTotalLevelLine, RapportTests.Colonne(R, 0)));
        }

        /// <summary>
        /// The door counter has no key to the sales: for its column the sale day of the level is
        /// read from the counter's own equivalent field (compterpassage.date, CompatibilityGroups),
        /// and the lines of both queries meet on the day.
        /// </summary>
        [Fact]
        public void UnChampHorsDeLaJointureEstLuSurSonEquivalent()
        {
            ManagedReport R = new ManagedReport(_Base.Pool, _Base.Utilisateur);
            R.Parametres.Levels.Add(new EMEditionLevel(BaseRapports.JourVente));
            R.Parametres.Columns.Add(new EMEditionColumn(BaseRapports.CA));
            R.Parametres.Columns.Add(new EMEditionColumn(BaseRapports.Passages));
            ProgressTraitment T = new ProgressTraitment();
            ManagedReport.StepsCompute(T, BaseRapports.Fr);
            R.LoadReport(T, T.Stats);
            QueryPlan Plan = null;
            R.AlterCervoWork += (Rapport, P) => Plan = P;

            DataSet Set = RapportTests.Calcul(R);

            Assert.Equal(new[] { "t1.date ::date", "null", "COUNT(t1.no_compterpassage)" },
                Plan.Queries.Single(Q => Q.FromClause == "compterpassage AS t1").GetSelectFieldsCopy().Select(f => f.Trim()).ToArray());
            Assert.Equal(new[] { "2023-03-07 80.00 ", "2023-03-08 250.00 ", "2024-03-05 150.50 3", "2024-03-06 230.00 2", "2024-03-07  1" },
                Set.Where(L => L.Level == 1).Select(L => ((DateTime)L.Key).ToString("yyyy-MM-dd") + " " + RapportTests.Valeur(L, RapportTests.Colonne(R, 0)) + " " + RapportTests.Valeur(L, RapportTests.Colonne(R, 1))).OrderBy(s => s).ToArray());
        }

        /// <summary>
        /// The queries of a plan are ranked on their relevance: the primary data first, then the
        /// level's properties, then the total's, whatever order they came in.
        /// </summary>
        [Fact]
        public void LesRequetesSeRangentSurLeurPertinence()
        {
            List<MRSQLSelectQuery> Requetes = new[] { DataRelevance.PropertiesOnTotal, DataRelevance.PropertiesOnLevel, DataRelevance.Primary, DataRelevance.PropertiesOnTotal, DataRelevance.PropertiesOnLevel }
                .Select(P => new MRSQLSelectQuery() { Relevance = P }).ToList();

            Assert.Equal(-1, MRSQLSelectQuery.PrimarySorter(Requetes[1], Requetes[0]));
            Assert.Equal(1, MRSQLSelectQuery.PrimarySorter(Requetes[0], Requetes[1]));
            Requetes.Sort(MRSQLSelectQuery.PrimarySorter);
            Assert.Equal(new[] { DataRelevance.Primary, DataRelevance.PropertiesOnLevel, DataRelevance.PropertiesOnLevel, DataRelevance.PropertiesOnTotal, DataRelevance.PropertiesOnTotal },
                Requetes.Select(Q => Q.Relevance).ToArray());
        }
    }
}
