using System;
using Filters;
using Filters.Extractor;
using TemplateObjet.ParamsControl;
using Xunit;

namespace Filters.Tests
{
    [Collection("base")]
    public class FilterComponentTests
    {
        private const string Ventes = "FROM entvte AS e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin)";
        private const string VentesSeules = "FROM entvte AS e";
        private readonly BaseDeTest _Base;
        public FilterComponentTests(BaseDeTest Base) { _Base = Base; }

        [Fact]
        public void IncludesAndExcludesByCategory()
        {
            UserFilterComponent Filtre = _Base.Filtre("SELECT e.no_vente " + Ventes);
            Filtre.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;

            Filtre.Exclude("Magasin", "2");
            Assert.False(Filtre["Magasin", "2"]);
            Assert.True(Filtre["Magasin", "3"]);
            Assert.Equal(new[] { 1, 2, 4, 5 }, _Base.Ventes(Ventes, Filtre.SQLFilter));

            Filtre.ExcludeAll("Magasin");
            Filtre.Include("Magasin", "3");
            Filtre.Exclude("Caisse", "2");
            Assert.Equal(new[] { 4 }, _Base.Ventes(Ventes, Filtre.SQLFilter));

            Filtre.IncludeAll("Magasin");
            Filtre.Remove("Caisse");
            Assert.Equal("", Filtre.SQLFilter);
        }

        [Fact]
        public void FilterQueryPicksTheCategoriesOfTheQueryTables()
        {
            TableFromQuery[] Tables = FilterComponent.ExtractTablesFromQuery(
                "SELECT x FROM Entvte e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin), client cli WHERE e.no_client IN (SELECT no_client FROM famille)");
            Assert.Equal(new[] { "entvte AS e", "magasin AS m", "client AS cli" }, Array.ConvertAll(Tables, T => T.ToString()));

            // A wildcard field goes to the first query table that has it; a precised table wins.
            UserFilterComponent Filtre = _Base.Filtre(Ventes);
            Assert.Equal("e.no_magasin", Filtre["Magasin"].SQLQualifiedName);
            Assert.True(Filtre.Contains("Client"));
            Assert.False(Filtre.Contains("Decimal.CA"));
            Filtre.PreciseTableToUse("Magasin", "magasin");
            Assert.Equal("m.no_magasin", Filtre["Magasin"].SQLQualifiedName);

            // Exclude ids first, then the HAVING categories (only with ActiveHaving), then include ids.
            UserFilterComponent Restreint = new UserFilterComponent(_Base.Pool, null, "");
            Restreint.ExcludeId.Add("Caisse");
            Restreint.ActiveHaving = true;
            Restreint.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            Restreint.FilterQuery(VentesSeules + " GROUP BY e.no_magasin");
            Assert.False(Restreint.Contains("Caisse"));
            Restreint.GetRawDecimalFilter("Decimal.CA", true).FirstNum = 30;
            Assert.Equal("", Restreint.SQLFilter);
            Assert.Equal("1,3", Convert.ToString(_Base.Sql("SELECT string_agg(no_magasin::text, ',' ORDER BY no_magasin) FROM (SELECT e.no_magasin "
                + VentesSeules + " GROUP BY e.no_magasin HAVING " + Restreint.SQLFilterHaving + ") AS t")));
            Restreint.IncludeId.Add("Magasin");
            Restreint.FilterQuery(VentesSeules);
            Assert.Equal(1, Restreint.Count);
        }

        [Fact]
        public void UserBehaviourHidesTheUnusedCategoryLevels()
        {
            ParamsValues Params = new ParamsValues();
            UserFilterComponent Filtre = new UserFilterComponent(_Base.Pool, Params, "");
            Filtre.FilterQuery("FROM client");
            Assert.False(Filtre.Contains("Categorie1"));
            Assert.True(Filtre.Contains("Famille"));

            Params.Comportement.UCategorie1 = 0;
            Filtre = new UserFilterComponent(_Base.Pool, Params, "");
            Filtre.FilterQuery("FROM client");
            Assert.True(Filtre.Contains("Categorie1"));
        }

        [Fact]
        public void QuarantineHidesShowsOrIsolatesFlaggedRows()
        {
            UserFilterComponent Filtre = _Base.Filtre(Ventes);
            Assert.True(Filtre.QuarantineAvailable);
            Assert.Equal("COALESCE(e.quarantaine, 0) | COALESCE(m.quarantaine, 0)", Filtre.ColonneQuarantaine);
            Assert.Equal(new[] { 1, 2, 5 }, _Base.Ventes(Ventes, Filtre.SQLFilter));
            Filtre.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Only;
            Assert.Equal(new[] { 3, 4 }, _Base.Ventes(Ventes, Filtre.SQLFilter));
            Filtre.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            Assert.Equal("", Filtre.SQLFilter);

            UserFilterComponent Clients = _Base.Filtre("FROM client");
            Assert.False(Clients.QuarantineAvailable);
            Assert.Equal("0", Clients.ColonneQuarantaine);
            Assert.Equal("", Clients.SQLFilter);
        }

        [Fact]
        public void SelectionIsSavedToXmlAndReadBack()
        {
            UserFilterComponent Filtre = _Base.Filtre(VentesSeules);
            Filtre.Exclude("Magasin", "2");
            DateFilter Dates = Filtre.GetRawDateFilter("Date.Vte", true);
            Dates.FirstDate = new DateTime(2024, 3, 1);
            Dates.LastDate = new DateTime(2024, 3, 31);
            Filtre.GetRawDecimalFilter("Decimal.Montant", true).NumMode = FilterNumData.Superieur0;
            ((TimeFilter)Filtre.RAWFilter.GetOrCreateFilter("Heure.Vte")).TimeMode = FilterTimeData.Matin;
            Filtre.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            Filtre.Invalidate();
            string Xml = Filtre.XMLFilter;
            Assert.True(Filtre.FilterActive);

            UserFilterComponent Relu = _Base.Filtre(VentesSeules);
            Relu.XMLFilter = Xml;
            Assert.Equal(Filtre.SQLFilter, Relu.SQLFilter);
            Assert.Equal(new[] { 1 }, _Base.Ventes(VentesSeules, Relu.SQLFilter));
            Assert.Equal(Xml, Relu.XMLFilter);

            // Older saves wrote the quarantine choice as a boolean.
            Relu.XMLFilter = "<filters quarantine=\"true\"><Magasin mode=\"Include\"><i>3</i></Magasin></filters>";
            Assert.Equal(Extractor.Filters.QuarantineState.Yes, Relu.IncludeQuarantineDatas);
            Assert.Equal(new[] { 4 }, _Base.Ventes(VentesSeules, Relu.SQLFilter));
            Relu.ResetFilter();
            Assert.Equal(new[] { 1, 2, 4, 5 }, _Base.Ventes(VentesSeules, Relu.SQLFilter));
            Assert.False(Relu.FilterActive);
        }

        [Fact]
        public void ForcedSessionFiltersStayOnTopOfTheUserSelection()
        {
            string Session = "<filters><Magasin mode=\"Exclude\"><i>1</i></Magasin></filters>";
            UserFilterComponent Filtre = new UserFilterComponent(_Base.Pool, null, Session);
            Assert.Equal("(entvte.no_magasin NOT IN ('1'))", FilterComponent.DataFilters["entvte"]);
            Assert.Equal("(mag.no_magasin NOT IN ('1'))", FilterComponent.DataFilters["magasin AS mag LEFT JOIN societe AS soc ON (mag.no_societe = soc.no_societe)"]);

            Filtre.FilterQuery(Ventes);
            Filtre.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            Filtre.Include("Magasin", "1");
            Assert.False(Filtre["Magasin", "1"]);
            Assert.False(Filtre.IsAuthorizedByForcedFilter("Magasin", "1"));
            Assert.Equal(new[] { 3, 4 }, _Base.Ventes(Ventes, Filtre.SQLFilter));
            Assert.Equal(Session, Filtre.ForcedXMLFilter);
        }

        [Fact]
        public void CreateForEntvteKeepsTheStoresDatesAndTills()
        {
            FilterComponent Filtre = FilterComponent.CreateForEntvte(_Base.Pool, null, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), false, 1, 2, new[] { "1", "2" });
            Filtre.FilterQuery(VentesSeules);
            Assert.Equal(new[] { 1, 2 }, _Base.Ventes(VentesSeules, Filtre.SQLFilter));

            Filtre = FilterComponent.CreateForEntvte(_Base.Pool, null, new DateTime(2024, 2, 1), new DateTime(2024, 4, 30), true, 0, 0, new[] { "1", "3" });
            Filtre.FilterQuery(VentesSeules);
            Assert.Equal(new[] { 1, 2, 4, 5 }, _Base.Ventes(VentesSeules, Filtre.SQLFilter));
            Assert.Null(Filtre.GetRawFilter("Caisse"));
        }

        [Fact]
        public void DynamicFilterSelectsThroughItsSubQueryAndIsSavedWithTheSelection()
        {
            Assert.True(FilterComponent.FiltreDynamique.GetGroupeExiste("Client"));
            UserFilterComponent Filtre = _Base.Filtre(VentesSeules);
            Filtre.Include("Client", "ClientsParFamille", "Famille", "10");
            Assert.Equal(new[] { 1, 4 }, _Base.Ventes(VentesSeules, Filtre.SQLFilter));

            // A save group in Exclude mode keeps the customers outside the sub-query.
            Filtre.GetDataDynamique("Client")[0].FilterMode = Extractor.Filter.FilterMode.Exclude;
            Filtre.Invalidate();
            Assert.Equal(new[] { 2, 5 }, _Base.Ventes(VentesSeules, Filtre.SQLFilter));

            UserFilterComponent Relu = _Base.Filtre(VentesSeules);
            Relu.XMLFilter = Filtre.XMLFilter;
            Assert.NotNull(Relu.GetFilterComponent("Client-ClientsParFamille-0"));
            Assert.Equal(new[] { 2, 5 }, _Base.Ventes(VentesSeules, Relu.SQLFilter));
        }
    }
}
