using System;
using System.Collections.Generic;
using System.Linq;
using Filters;
using Filters.Extractor;
using InfosReaders;
using ManagedReports.Params;
using TemplateObjet;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Graphs.TypeDonnees;
using VReport.ReportDatas;
using Xunit;

namespace ManagedReports.Tests
{
    /// <summary>
    /// ManagedReport as a window of the client runs it: the bricks and rights are read from the
    /// database, the filters chosen, the DataSet computed by the engine's own queries.
    /// </summary>
    [Collection("rapports")]
    public class RapportTests
    {
        readonly BaseRapports _Base;
        public RapportTests(BaseRapports Base) { _Base = Base; }

        /// <summary>
        /// A report by store with the given columns, loaded (rights, then bricks) for profile "1".
        /// </summary>
        internal static ManagedReport Rapport(BaseRapports Base, params string[] Colonnes)
        {
            ManagedReport R = new ManagedReport(Base.Pool, Base.Utilisateur);
            R.Parametres.Title[BaseRapports.Fr] = "Ventes par magasin";
            R.Parametres.Levels.Add(new EMEditionLevel(BaseRapports.Magasin));
            foreach (string C in Colonnes)
                R.Parametres.Columns.Add(new EMEditionColumn(C));
            ProgressTraitment T = new ProgressTraitment();
            ManagedReport.StepsCompute(T, BaseRapports.Fr);
            R.LoadReport(T, T.Stats);
            return R;
        }

        /// <summary>The sales of March of the given year (category Date.Vte on entvte).</summary>
        internal static FilterComponent Mars(ManagedReport R, int Annee)
        {
            FilterComponent F = R.GetNewFilterComponent();
            F.FilterQuery("FROM entvte");
            DateFilter D = F.GetRawDateFilter("Date.Vte", true);
            D.FirstDate = new DateTime(Annee, 3, 1);
            D.LastDate = new DateTime(Annee, 3, 31, 23, 59, 59);
            F.Invalidate();
            return F;
        }

        internal static DataSet Calcul(ManagedReport R, InfosMonnaie Monnaie = null)
        {
            ProgressTraitment T = new ProgressTraitment();
            ManagedReport.StepsCompute(T, BaseRapports.Fr);
            ManagedReport.MngReportArgs Args = new ManagedReport.MngReportArgs();
            Args.Monnaie = Monnaie;
            return R.Compute(T, T.Stats, Args);
        }

        internal static object Valeur(DataSetLine Line, ColumnParameter Col)
        {
            return Line.ColumnsDatas[Col.DataStockIndex];
        }

        internal static ColumnParameter Colonne(ManagedReport R, int i)
        {
            return (ColumnParameter)R.Parametres.Columns[i].GetElement();
        }

        /// <summary>The store lines of the report, by store number.</summary>
        internal static Dictionary<long, DataSetLine> Magasins(DataSet Set)
        {
            return Set.Where(L => L.Level == 1).ToDictionary(L => Convert.ToInt64(L.Key));
        }

        /// <summary>
        /// The turnover and the items sold in March 2024, store by store and in total; the chart
        /// of the report names the stores by their label query.
        /// </summary>
        [Fact]
        public void LeRapportDonneLesChiffresParMagasinSurLaPeriodeFiltree()
        {
            ManagedReport R = Rapport(_Base, BaseRapports.CA, BaseRapports.Qte);
            R.SetFilters(Mars(R, 2024));

            DataSet Set = Calcul(R);

            Dictionary<long, DataSetLine> M = Magasins(Set);
            Assert.Equal(new long[] { 1, 2 }, M.Keys.OrderBy(k => k).ToArray());
            Assert.Equal(180.5m, Valeur(M[1], Colonne(R, 0)));
            Assert.Equal(6m, Valeur(M[1], Colonne(R, 1)));
            Assert.Equal(200m, Valeur(M[2], Colonne(R, 0)));
            Assert.Equal(4m, Valeur(M[2], Colonne(R, 1)));
            Assert.Equal(380.5m, Valeur(Set.MainTotalLevelLine, Colonne(R, 0)));
            Assert.Equal("Euro", Set.LibelleMonnaie);

            Stat Graphe = R.MakeSyntheticGraph(Set, null, ReportOptions.PrimaryHistogramme);
            Assert.Equal(new[] { "ΣCA: NORD 180.50, SUD 200.00", "ΣArticles: NORD 6, SUD 4" },
                Graphe.Series.Select(S => S.Name + ": " + string.Join(", ", S.OrderBy(D => D.Legende).Select(D => D.Legende + " " + D.Valeur))).ToArray());
        }

        /// <summary>
        /// A stock analysis: the stock by the brand of the model, joined from article through
        /// critmod to modele along the keys of db/schema.sql.
        /// </summary>
        [Fact]
        public void LeStockSeTotaliseParMarqueDuModele()
        {
            ManagedReport R = new ManagedReport(_Base.Pool, _Base.Utilisateur);
            R.Parametres.Levels.Add(new EMEditionLevel(BaseRapports.Marque));
            R.Parametres.Columns.Add(new EMEditionColumn(BaseRapports.Stock));
            ProgressTraitment T = new ProgressTraitment();
            ManagedReport.StepsCompute(T, BaseRapports.Fr);
            R.LoadReport(T, T.Stats);

            Dictionary<long, DataSetLine> M = Magasins(Calcul(R));
            Assert.Equal(new object[] { 8m, 10m }, new[] { M[1], M[2] }.Select(L => Valeur(L, Colonne(R, 0))).ToArray());
        }

        /// <summary>
        /// The sales details by model, then by size (the bricks of db/mr_element.sql): each
        /// detail is joined to the criterion and the article it sold along the keys of
        /// db/schema.sql, so each model and size has its own quantity and turnover.
        /// </summary>
        [Fact]
        public void LesDetailsDeVenteSeTotalisentParModeleEtParTaille()
        {
            Fichier(_Base);
            Dictionary<string, object[]> Attendus = new Dictionary<string, object[]>
            {
                { "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", new object[] { 14m, 580m, 2m, 130.5m } },
                { "{e6aba08d-ab2e-4949-9627-bd06008bd7b5}", new object[] { 7m, 260.5m, 9m, 450m } }
            };
            foreach (KeyValuePair<string, object[]> Niveau in Attendus)
            {
                ManagedReport R = new ManagedReport(_Base.Pool, _Base.Utilisateur);
                R.Parametres.Levels.Add(new EMEditionLevel(Niveau.Key));
                R.Parametres.Columns.Add(new EMEditionColumn(BaseRapports.QteVendue));
                R.Parametres.Columns.Add(new EMEditionColumn(BaseRapports.CAVendu));
                ProgressTraitment T = new ProgressTraitment();
                ManagedReport.StepsCompute(T, BaseRapports.Fr);
                R.LoadReport(T, T.Stats);

                Dictionary<long, DataSetLine> M = Magasins(Calcul(R));
                Assert.Equal(Niveau.Value, M.OrderBy(L => L.Key).SelectMany(L => new[] { Valeur(L.Value, Colonne(R, 0)), Valeur(L.Value, Colonne(R, 1)) }).ToArray());
            }
        }

        /// <summary>The bricks and reports of db/mr_element.sql, loaded once, granted to profile "1".</summary>
        internal static void Fichier(BaseRapports Base)
        {
            if (Convert.ToInt64(Base.Sql("SELECT COUNT(*) FROM mr_element WHERE original = 1")) > 0)
                return;
            Base.Sql(System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(BaseRapports.SchemaFile()), "mr_element.sql")));
            Base.Sql("INSERT INTO mr_element_right (no_mr_element_right, no_mr_element, no_profil, can) SELECT no_mr_element, no_mr_element, '1', 1 FROM mr_element WHERE no_mr_element % 16384 = 0");
        }

        /// <summary>
        /// A saved report of db/mr_element.sql as 029's ReportBuilder opens it from a job: read from
        /// mr_report by uid_export, loaded, given the job's filter as its basic filters.
        /// </summary>
        internal static ManagedReport Enregistre(BaseRapports Base, string Uid, FilterComponent Filtre)
        {
            Fichier(Base);
            ManagedReport R = new ManagedReport(Base.Pool, Base.Utilisateur);
            R.Parametres = SerializableXml<EMEdition>.LoadFromXMLWithError((string)Base.Sql("SELECT xml_def FROM mr_report WHERE uid_export = '" + Uid + "'"));
            ProgressTraitment T = new ProgressTraitment();
            ManagedReport.StepsCompute(T, BaseRapports.Fr);
            R.LoadReport(T, T.Stats);
            Filtre.Invalidate();
            R.Parametres.EditionBasicFilters = Filtre.XMLFilter;
            return R;
        }

        /// <summary>
        /// 045 ListeEcheanciers' Editer ({c3b318cb}, FROM entech, invoices of the day): the
        /// instalments of the day's invoices by supplier, invoice and due date.
        /// </summary>
        [Fact]
        public void LEditionDesEcheanciersDonneLesEcheancesDesFacturesDuJour()
        {
            _Base.Sql("INSERT INTO fournisseur (no_fournisseur, nom) VALUES (1, 'Tissages')");
            _Base.Sql("INSERT INTO entech (no_entech, no_fournisseur, facture, date_facture) VALUES (1, 1, 'F-1', current_date), (2, 1, 'F-2', current_date - 40)");
            _Base.Sql("INSERT INTO ligech (no_ligech, no_entech, date_ech, somme) VALUES (1, 1, current_date + 30, 180), (2, 1, current_date + 60, 120), (3, 2, current_date + 10, 99)");
            FilterComponent F = new ManagedReport(_Base.Pool, _Base.Utilisateur).GetNewFilterComponent();
            F.FilterQuery("FROM entech");
            ((DateFilter)F.RAWFilter.GetOrCreateFilter("Date.EntEch")).DateMode = FilterDateData.CurrentDay;
            ManagedReport R = Enregistre(_Base, "{c3b318cb-3862-41c3-936f-7dd40a8dd8c6}", F);

            DataSet Set = Calcul(R);

            Assert.Equal(300m, Valeur(Set.MainTotalLevelLine, Colonne(R, 0)));
        }

        /// <summary>
        /// 069 ListeMailing's Rendement CP ({e4c690ac}, FROM _view_d_entmail_achat, the chosen
        /// campaigns): members mailed, buyers since the dispatch and their rate, by postal code.
        /// </summary>
        [Fact]
        public void LeRendementDuMailingParCodePostalCompteLesAcheteursDepuisLEnvoi()
        {
            _Base.Sql("INSERT INTO adresses (no_adresses, code_postal) VALUES (1, '59000'), (2, '59000'), (3, '75001')");
            _Base.Sql("INSERT INTO familleclient (no_familleclient, no_adresses) VALUES (1, 1), (2, 2), (3, 3)");
            _Base.Sql("INSERT INTO membre (no_membre, no_familleclient) VALUES (1, 1), (2, 2), (3, 3)");
            _Base.Sql("INSERT INTO entmail (no_entmail, libelle, date_exp) VALUES (1, 'Printemps', '2024-03-01'), (2, 'Hiver', '2024-01-01')");
            _Base.Sql("INSERT INTO climailing (no_climailing, no_membre, no_entmail) VALUES (1, 1, 1), (2, 2, 1), (3, 3, 1), (4, 3, 2)");
            _Base.Sql("INSERT INTO achats (no_achats, no_membre, date_vte, qt_vte, pvt) VALUES (1, 1, '2024-03-05', 2, 80), (2, 3, '2024-03-06', 1, 45.5), (3, 2, '2024-02-20', 1, 30)");
            FilterComponent F = new ManagedReport(_Base.Pool, _Base.Utilisateur).GetNewFilterComponent();
            F.FilterQuery("FROM _view_d_entmail_achat");
            Filter M = F.RAWFilter.GetOrCreateFilter("Mailing");
            M.ExcludeAll();
            M.Datas["1"] = Filter.FilterMode.Include;
            ManagedReport R = Enregistre(_Base, "{e4c690ac-94b0-441d-87ff-9759b026f8e2}", F);

            DataSet Set = Calcul(R);

            Dictionary<string, DataSetLine> Cp = Set.Where(L => L.Level == 2).ToDictionary(L => (string)L.Key);
            Assert.Equal(new[] { 2m, 1m, 0.5m }, Enumerable.Range(0, 3).Select(i => Convert.ToDecimal(Valeur(Cp["59000"], Colonne(R, i)))).ToArray());
            Assert.Equal(new[] { 1m, 1m, 1m }, Enumerable.Range(0, 3).Select(i => Convert.ToDecimal(Valeur(Cp["75001"], Colonne(R, i)))).ToArray());
            Assert.Equal(125.5m, Valeur(Set.MainTotalLevelLine, Colonne(R, 4)));
        }

        /// <summary>
        /// The stock by model on the bricks of db/mr_element.sql, detailed by size rank: the report
        /// also breaks on the model's size grid (the brick 037's QueryPlan adds) for its survey.
        /// </summary>
        [Fact]
        public void LeStockDetailleParRangDeTailleSeRangeParGrilleDeTailles()
        {
            Fichier(_Base);
            _Base.Sql("UPDATE modele SET no_grille_taille = 1");
            ManagedReport R = new ManagedReport(_Base.Pool, _Base.Utilisateur);
            R.Parametres.Levels.Add(new EMEditionLevel("{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}"));
            R.Parametres.Columns.Add(new EMEditionColumn("{6eb10b31-33ff-4c25-9c69-212e3a27f92d}") { ColumnsDetail = new EMEditionDetail("{bf3f6e05-8e02-4246-bee7-3e7713b55e17}") });
            ProgressTraitment T = new ProgressTraitment();
            ManagedReport.StepsCompute(T, BaseRapports.Fr);
            R.LoadReport(T, T.Stats);

            DataSet Set = Calcul(R);

            Assert.Single(Set.Report.SurveysDesc.OfType<GrTaillesSurveyParameter>());
            Assert.Equal(new object[] { 8m, 10m }, Set.Where(L => L.Level == 1).OrderBy(L => Convert.ToInt64(L.Key)).Select(L => Valeur(L, Colonne(R, 0))).ToArray());
        }

        /// <summary>
        /// With a comparative filter (March 2023) each column gets its comparative twin and the
        /// evolutions: main minus comparative, and that difference over the comparative figure.
        /// </summary>
        [Fact]
        public void LeFiltreComparatifDonneLaPeriodeDeComparaisonEtLesEvolutions()
        {
            ManagedReport R = Rapport(_Base, BaseRapports.CA);
            R.Parametres.Columns[0].EvolutionQteWF = true;
            R.SetFilters(Mars(R, 2024));
            R.SetComparativeFilters(Mars(R, 2023));

            DataSet Set = Calcul(R);

            EMEditionColumn C = R.Parametres.Columns[0];
            Dictionary<long, DataSetLine> M = Magasins(Set);
            Assert.Equal(new object[] { 180.5m, 80m, 100.5m, 1.25625m },
                new[] { Colonne(R, 0), C.CompareModeFilter2Column, C.CompareModeEvolutionQteColumn, C.CompareModeEvolutionPercColumn }.Select(Col => Valeur(M[1], Col)).ToArray());
            Assert.Equal(new object[] { 200m, 250m, -50m, -0.2m },
                new[] { Colonne(R, 0), C.CompareModeFilter2Column, C.CompareModeEvolutionQteColumn, C.CompareModeEvolutionPercColumn }.Select(Col => Valeur(M[2], Col)).ToArray());
        }

        /// <summary>
        /// Stores of two currencies in one report are refused (MultiMoneyReportException) unless
        /// an analysis currency is given; the report then keeps the stores of that currency.
        /// </summary>
        [Fact]
        public void DeuxMonnaiesDansUnRapportSontRefuseesSansMonnaieDAnalyse()
        {
            _Base.Sql("UPDATE magasin SET no_monnaies = 2 WHERE no_magasin = 2");
            try
            {
                ManagedReport R = Rapport(_Base, BaseRapports.CA);
                R.SetFilters(Mars(R, 2024));
                Assert.Throws<MultiMoneyReportException>(() => Calcul(R));

                InfosMonnaie Euro = InfosMagasin.CreateFromBase(new ProgressTraitment(), _Base.Pool, null).GetByCodeMagasin(1).Monnaie;
                DataSet Set = Calcul(R, Euro);
                Assert.Equal(new long[] { 1 }, Magasins(Set).Keys.ToArray());
                Assert.Equal("Euro", Set.LibelleMonnaie);
            }
            finally
            {
                _Base.Sql("UPDATE magasin SET no_monnaies = 1 WHERE no_magasin = 2");
            }
        }

        /// <summary>
        /// A brick the profile may not use (mr_element_right.can = 0) is left out of the report.
        /// </summary>
        [Fact]
        public void UneBriqueSansDroitNEstPasCalculee()
        {
            _Base.Sql("UPDATE mr_element_right SET can = 0 WHERE no_mr_element = (SELECT no_mr_element FROM mr_element WHERE uid = '" + BaseRapports.Qte + "')");
            try
            {
                ManagedReport R = Rapport(_Base, BaseRapports.CA, BaseRapports.Qte);
                R.SetFilters(Mars(R, 2024));
                DataSet Set = Calcul(R);

                Assert.True(R.Parametres.Columns[0].Compute);
                Assert.False(R.Parametres.Columns[1].Compute);
                Assert.Equal(new[] { "CA" }, Set.Report.ColumnsDesc.Select(C => C.Title[BaseRapports.Fr]).ToArray());
            }
            finally
            {
                _Base.Sql("UPDATE mr_element_right SET can = 1");
            }
        }
    }
}
