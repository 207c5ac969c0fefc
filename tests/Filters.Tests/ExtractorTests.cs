using System;
using Filters;
using Filters.Dynamique;
using Filters.Extractor;
using logger;
using TemplateObjet;
using Xunit;

namespace Filters.Tests
{
    [Collection("base")]
    public class ExtractorTests
    {
        private const string VentesSeules = "FROM entvte AS e";
        private readonly BaseDeTest _Base;
        public ExtractorTests(BaseDeTest Base) { _Base = Base; }

        private UserFilterComponent Filtre()
        {
            UserFilterComponent Filtre = _Base.Filtre(VentesSeules);
            Filtre.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            return Filtre;
        }

        [Fact]
        public void EveryBuiltinCategoryReadsItsRowsAndFiltersTheTablesOfTheSchema()
        {
            UserFilterComponent Tous = new UserFilterComponent(_Base.Pool, null, "");
            Tous.AddBuiltinCategories();
            foreach (ExtractCategory Categorie in Tous.GetPossiblesCategories())
            {
                string Id = Categorie.ExtractInfos.Id;
                Categorie.Load(new ProgressTraitment(), Tous);
                foreach (ExtractFieldInfos Champ in Categorie.ExtractInfos.ConcernedFields)
                {
                    // A wildcard field is tried on a table of the schema that has the column.
                    string Table = Champ.Table != "*" ? Champ.Table : Convert.ToString(_Base.Sql(
                        "SELECT min(c.table_name) FROM information_schema.columns AS c JOIN information_schema.tables AS t USING (table_schema, table_name) " +
                        "WHERE t.table_type = 'BASE TABLE' AND c.column_name = '" + Champ.Field + "'"));
                    Assert.True(Table != "", Id + ": no table has " + Champ.Field);
                    UserFilterComponent Filtre = _Base.Filtre("FROM " + Table);
                    Assert.True(Filtre.Contains(Id), Id + " on " + Table);
                    if (!Id.StartsWith(Filter.TypeDate) && !Id.StartsWith(Filter.TypeDecimal))
                    {
                        Filtre.ExcludeAll(Id);
                        Filtre.Include(Id, "1");
                        _Base.Sql("SELECT count(*) FROM " + Table + " WHERE " + Filtre.SQLFilter);
                    }
                }
            }
        }

        [Fact]
        public void CategoriesLoadFromTheBaseTheirEnumOrTheirOwnRowsAndPickTheShorterList()
        {
            UserFilterComponent Filtre = this.Filtre();
            Filtre.LoadAllDatas(new ProgressTraitment());
            ExtractCategory Magasins = Filtre["Magasin"].Category;
            Assert.Equal(3, Magasins.Count);
            Assert.Equal("Sud", Magasins["2"].GetTitre(null));

            // Two stores out of three excluded: the query keeps the one left.
            Filtre.Exclude("Magasin", "1");
            Filtre.Exclude("Magasin", "2");
            Assert.Equal("(e.no_magasin IN ('3'))", Filtre.SQLFilter);
            Filtre.Include("Magasin", "1");
            Assert.Equal("(e.no_magasin NOT IN ('2'))", Filtre.SQLFilter);

            UserFilterComponent Clients = _Base.Filtre("FROM membre AS m");
            Clients.LoadAllDatas(new ProgressTraitment());
            Assert.Equal("Femme", Clients["Sexe"].Category["2"].GetTitre(null));
            Assert.Equal("Oui", Clients["MailingClient"].Category["true"].GetTitre(null));
        }

        [Fact]
        public void DateAndDecimalFiltersKeepOrDropTheirRange()
        {
            UserFilterComponent Dates = Filtre();
            DateFilter Date = Dates.GetRawDateFilter("Date.Vte", true);
            Date.FirstDate = new DateTime(2024, 3, 6, 12, 0, 0);
            Date.LastDate = new DateTime(2024, 3, 31, 8, 0, 0);
            Assert.Equal(new[] { 2, 3 }, _Base.Ventes(VentesSeules, Dates.SQLFilter));
            Date.InterpretMode = Filter.FilterMode.Exclude;
            Dates.Invalidate();
            Assert.Equal(new[] { 1, 4, 5 }, _Base.Ventes(VentesSeules, Dates.SQLFilter));

            UserFilterComponent Stocks = _Base.Filtre("FROM article AS a");
            Stocks.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            DecimalFilter Stock = Stocks.GetRawDecimalFilter("Decimal.Stock", true);
            Stock.FirstNum = 0;
            Stock.LastNum = 2;
            Stock.InterpretMode = Filter.FilterMode.Exclude;
            Assert.Equal(new[] { 100, 300 }, _Base.Nos("a.no_article", "FROM article AS a", Stocks.SQLFilter));
        }

        [Fact]
        public void ADateOutsideTheRangeOrWithNoFilterIsNotExcluded()
        {
            DateFilter Date = new DateFilter();
            Date.IncludeAll();
            Assert.Equal(Filter.FilterMode.Include, Date[new DateTime(2024, 3, 6)]);
            Date.FirstDate = new DateTime(2024, 3, 6);
            Date.LastDate = new DateTime(2024, 3, 31);
            Date[new DateTime(2024, 4, 2)] = Filter.FilterMode.Exclude;
            Assert.Equal(new DateTime(2024, 3, 6), Date.FirstDate);
        }

        [Fact]
        public void RelativeDateModesFollowTheCalendar()
        {
            DateTime Today = DateTime.Today;
            DateTime FirstOfMonth = new DateTime(Today.Year, Today.Month, 1);
            DateFilter Date = new DateFilter();
            Date.DateMode = FilterDateData.LastMonth;
            Assert.Equal(FirstOfMonth.AddMonths(-1), Date.FirstDate);
            Assert.Equal(FirstOfMonth.AddDays(-1), Date.LastDate.Date);
            Date.DateMode = FilterDateData.CurrentWeek;
            Assert.Equal(DayOfWeek.Monday, Date.FirstDate.DayOfWeek);
            Assert.Equal(Filter.FilterMode.Include, Date[Today.AddHours(12)]);
            Assert.Equal(Filter.FilterMode.Exclude, Date[Date.FirstDate.AddDays(-1)]);
        }

        [Fact]
        public void DynamicFilterCatalogueReadsAssemblyResourcesAndLogsRepeats()
        {
            FiltreDynamique Catalogue = new FiltreDynamique();
            Catalogue.AddAssembly(typeof(FilterComponent).Assembly, "TypeDynamique");
            ParamDynamique Param = Catalogue.DicDonnee["Article"];
            Assert.Equal("SELECT no_critmod FROM critmod", Param.SQLRecherche);
            Assert.True(Catalogue.GetGroupeExiste("Modele"));
            Assert.False(Catalogue.GetGroupeExiste("modele"));

            LogEntry Erreur = null;
            LogMsgEventHandler Ecoute = delegate (LogEntry Entry) { Erreur = Entry; };
            RensarenLogs.logs.NewLogError += Ecoute;
            try
            {
                Catalogue.AddAssembly(typeof(FilterComponent).Assembly, "TypeDynamique");
            }
            finally
            {
                RensarenLogs.logs.NewLogError -= Ecoute;
            }
            Assert.Equal(3, Catalogue.List.Count);
            Assert.Equal(16777350, ((UEG_Exception)Erreur.Ex).UError.IdErr);
        }
    }
}
