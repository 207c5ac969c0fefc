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
            UserFilterComponent Filtre = _Base.Filtre("SELECT e.no_entvte " + Ventes);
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
        public void ExcludeAllKeepsNoRowUntilANewSelectionIsSet()
        {
            UserFilterComponent Filtre = _Base.Filtre(VentesSeules);
            Filtre.ExcludeAll("Magasin");
            Assert.Empty(_Base.Ventes(VentesSeules, Filtre.SQLFilter));
            Filtre.RAWFilter = new Extractor.Filters();
            Assert.NotEmpty(_Base.Ventes(VentesSeules, Filtre.SQLFilter));
        }

        [Fact]
        public void FilterQueryPicksTheCategoriesOfTheQueryTables()
        {
            TableFromQuery[] Tables = FilterComponent.ExtractTablesFromQuery(
                "SELECT x FROM Entvte e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin), membre cli WHERE e.no_membre IN (SELECT no_membre FROM carte)");
            Assert.Equal(new[] { "entvte AS e", "magasin AS m", "membre AS cli" }, Array.ConvertAll(Tables, T => T.ToString()));

            // A wildcard field goes to the first query table that has it; a precised table wins.
            UserFilterComponent Filtre = _Base.Filtre(Ventes);
            Assert.Equal("e.no_magasin", Filtre["Magasin"].SQLQualifiedName);
            Assert.True(Filtre.Contains("Caisse"));
            Assert.False(Filtre.Contains("Client"));
            Filtre.PreciseTableToUse("Magasin", "magasin");
            Assert.Equal("m.no_magasin", Filtre["Magasin"].SQLQualifiedName);

            // A category of a table that the query lacks goes through its sub-query: the company of
            // the sale's store.
            UserFilterComponent Societes = _Base.Filtre(VentesSeules);
            Societes.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            Societes.ExcludeAll("Societe");
            Societes.Include("Societe", "2");
            Assert.Equal(new[] { 4 }, _Base.Ventes(VentesSeules, Societes.SQLFilter));

            // Exclude ids first, then include ids.
            UserFilterComponent Restreint = new UserFilterComponent(_Base.Pool, null, "");
            Restreint.ExcludeId.Add("Caisse");
            Restreint.FilterQuery(VentesSeules);
            Assert.False(Restreint.Contains("Caisse"));
            Assert.True(Restreint.Contains("Societe"));
            Restreint.IncludeId.Add("Magasin");
            Restreint.FilterQuery(VentesSeules);
            Assert.Equal(1, Restreint.Count);
        }

        [Fact]
        public void UserBehaviourHidesTheUnusedCategoryLevels()
        {
            ParamsValues Params = new ParamsValues();
            UserFilterComponent Filtre = new UserFilterComponent(_Base.Pool, Params, "");
            Filtre.FilterQuery("FROM modele");
            Assert.False(Filtre.Contains("Categorie1"));
            Assert.True(Filtre.Contains("Marque"));

            Params.Comportement.UCategorie1 = 0;
            Filtre = new UserFilterComponent(_Base.Pool, Params, "");
            Filtre.FilterQuery("FROM modele");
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

            UserFilterComponent Liens = _Base.Filtre("FROM lientrabar");
            Assert.False(Liens.QuarantineAvailable);
            Assert.Equal("0", Liens.ColonneQuarantaine);
            Assert.Equal("", Liens.SQLFilter);
        }

        [Fact]
        public void SelectionIsSavedToXmlAndReadBack()
        {
            UserFilterComponent Filtre = _Base.Filtre(VentesSeules);
            Filtre.Exclude("Magasin", "2");
            DateFilter Dates = Filtre.GetRawDateFilter("Date.Vte", true);
            Dates.FirstDate = new DateTime(2024, 3, 1);
            Dates.LastDate = new DateTime(2024, 3, 31);
            Filtre.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            Filtre.Invalidate();
            string Xml = Filtre.XMLFilter;
            Assert.True(Filtre.FilterActive);

            UserFilterComponent Relu = _Base.Filtre(VentesSeules);
            Relu.XMLFilter = Xml;
            Assert.Equal(Filtre.SQLFilter, Relu.SQLFilter);
            Assert.Equal(new[] { 1, 2 }, _Base.Ventes(VentesSeules, Relu.SQLFilter));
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
        public void YesNoCategoriesKeepTheSaleLinesOfTheirValue()
        {
            // 062's plan that ignores the discounted sales, and 075's labels of the returns.
            UserFilterComponent Lignes = _Base.Filtre("FROM detvte AS d");
            Lignes.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.Yes;
            Lignes.Exclude("RemisesCaisse", "false");
            Assert.True(Lignes.RAWFilter.IsFiltered("RemisesCaisse", "false"));
            Assert.Equal(new[] { 1, 3 }, _Base.Nos("d.no_detvte", "FROM detvte AS d", Lignes.SQLFilter));
            Lignes.ResetFilter();
            Lignes.ExcludeAll("VteRetour");
            Lignes.Include("VteRetour", "true");
            Assert.Equal(new[] { 3 }, _Base.Nos("d.no_detvte", "FROM detvte AS d", Lignes.SQLFilter));
        }

        [Fact]
        public void DynamicFilterSelectsThroughItsSubQueryAndIsSavedWithTheSelection()
        {
            // 014's article help: the models that have an article in store 1.
            const string Modeles = "FROM critmod AS c";
            Assert.True(FilterComponent.FiltreDynamique.GetGroupeExiste("Modele"));
            UserFilterComponent Filtre = _Base.Filtre(Modeles);
            Filtre.ExcludeAll("Modele", "Article", "Magasin");
            Filtre.Include("Modele", "Article", "Magasin", "1");
            Assert.Equal(new[] { 10, 30 }, _Base.Nos("c.no_critmod", Modeles, Filtre.SQLFilter));

            // A save group in Exclude mode keeps the models outside the sub-query.
            Filtre.GetDataDynamique("Modele")[0].FilterMode = Extractor.Filter.FilterMode.Exclude;
            Filtre.Invalidate();
            Assert.Equal(new[] { 20 }, _Base.Nos("c.no_critmod", Modeles, Filtre.SQLFilter));

            UserFilterComponent Relu = _Base.Filtre(Modeles);
            Relu.XMLFilter = Filtre.XMLFilter;
            Assert.NotNull(Relu.GetFilterComponent("Modele-Article-0"));
            Assert.Equal(new[] { 20 }, _Base.Nos("c.no_critmod", Modeles, Relu.SQLFilter));
        }
    }
}
