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
        public void CategoriesLoadFromTheBaseOrTheirOwnRowsAndPickTheShorterList()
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

            ExtractCategory Familles = _Base.Filtre("FROM client AS cli")["Famille"].Category;
            Familles.Load(new ProgressTraitment(), Filtre);
            Assert.Equal(3, Familles.Count);
            Assert.Equal(1, Familles.LevelsDepth);
            Assert.Equal("Gros", Familles.GetBranch(Familles["20"].Branches[0]));
            Assert.Equal("Particuliers", Familles["10"].GetTitre(null));
        }

        [Fact]
        public void DateTimeAndDecimalFiltersKeepOrDropTheirRange()
        {
            UserFilterComponent Dates = Filtre();
            DateFilter Date = Dates.GetRawDateFilter("Date.Vte", true);
            Date.FirstDate = new DateTime(2024, 3, 6, 12, 0, 0);
            Date.LastDate = new DateTime(2024, 3, 31, 8, 0, 0);
            Assert.Equal(new[] { 2, 3 }, _Base.Ventes(VentesSeules, Dates.SQLFilter));
            Date.InterpretMode = Filter.FilterMode.Exclude;
            Dates.Invalidate();
            Assert.Equal(new[] { 1, 4, 5 }, _Base.Ventes(VentesSeules, Dates.SQLFilter));

            UserFilterComponent Heures = Filtre();
            TimeFilter Heure = (TimeFilter)Heures.RAWFilter.GetOrCreateFilter("Heure.Vte");
            Heure.FirstTime = new DateTime(2000, 1, 1, 10, 0, 0);
            Heure.LastTime = new DateTime(2000, 1, 1, 11, 0, 0);
            Assert.Equal(new[] { 1, 4 }, _Base.Ventes(VentesSeules, Heures.SQLFilter));

            UserFilterComponent Montants = Filtre();
            DecimalFilter Montant = Montants.GetRawDecimalFilter("Decimal.Montant", true);
            Montant.FirstNum = 0;
            Montant.LastNum = 30;
            Montant.InterpretMode = Filter.FilterMode.Exclude;
            Assert.Equal(new[] { 3, 4, 5 }, _Base.Ventes(VentesSeules, Montants.SQLFilter));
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
            Catalogue.AddAssembly(typeof(ExtractorTests).Assembly, "TypeDynamique");
            ParamDynamique Param = Catalogue.DicDonnee["ClientsParFamille"];
            Assert.Equal("SELECT no_client FROM client", Param.SQLRecherche);
            Assert.True(Catalogue.GetGroupeExiste("Client"));
            Assert.False(Catalogue.GetGroupeExiste("client"));

            LogEntry Erreur = null;
            LogMsgEventHandler Ecoute = delegate (LogEntry Entry) { Erreur = Entry; };
            RensarenLogs.logs.NewLogError += Ecoute;
            try
            {
                Catalogue.AddAssembly(typeof(ExtractorTests).Assembly, "TypeDynamique");
            }
            finally
            {
                RensarenLogs.logs.NewLogError -= Ecoute;
            }
            Assert.Single(Catalogue.List);
            Assert.Equal(16777350, ((UEG_Exception)Erreur.Ex).UError.IdErr);
        }
    }
}
