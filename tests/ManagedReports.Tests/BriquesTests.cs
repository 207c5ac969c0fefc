using System;
using System.Linq;
using ManagedReports.Elements;
using ManagedReports.Params;
using TemplateObjet;
using VReport.Constantes;
using VReport.ReportDatas;
using Xunit;

namespace ManagedReports.Tests
{
    /// <summary>
    /// The building blocks (EMSQLElement, EMOperationElement) as the engine reads them from
    /// mr_element, and the way a column aggregates what they bring.
    /// </summary>
    [Collection("rapports")]
    public class BriquesTests
    {
        readonly BaseRapports _Base;
        public BriquesTests(BaseRapports Base) { _Base = Base; }

        /// <summary>
        /// The operation brick "CA / Articles" is linked to the SQL bricks it names and made
        /// executable over their values; in a report it is worked out on each line's totals, so
        /// the grand total is 380.5 / 10, not the mean of the store averages.
        /// </summary>
        [Fact]
        public void LOperationSeLieASesBriquesEtSeCalculeSurLesTotaux()
        {
            EMElementsCollection Briques = EMElementsCollection.GetGeneralCollection(new ProgressTraitment(), _Base.Pool, null);
            EMOperationElement Pm = (EMOperationElement)Briques[BaseRapports.PrixMoyen];
            Assert.IsType<EMSQLElement>(Briques[BaseRapports.CA]);
            Assert.Equal(new[] { BaseRapports.Qte, BaseRapports.CA }, Pm.PrimaryData.Select(C => C.SqlElement.UID).ToArray());
            Assert.Equal("nombre[1] / nombre[0]", Pm.ExecutableFormula);

            ManagedReport R = RapportTests.Rapport(_Base, BaseRapports.PrixMoyen);
            R.SetFilters(RapportTests.Mars(R, 2024));
            DataSet Set = RapportTests.Calcul(R);

            var Col = RapportTests.Colonne(R, 0);
            Assert.Equal(50m, RapportTests.Valeur(RapportTests.Magasins(Set)[2], Col));
            Assert.Equal(38.05m, RapportTests.Valeur(Set.MainTotalLevelLine, Col));
        }

        /// <summary>
        /// A brick without SQL aggregate brings the sale lines one by one; the column's aggregate
        /// (EMEditionColumn.Agregate) then merges them: Sum by default, Maximum when chosen.
        /// </summary>
        [Fact]
        public void LAgregatDeLaColonneFusionneLesLignesLues()
        {
            ManagedReport R = RapportTests.Rapport(_Base, BaseRapports.Vente, BaseRapports.Vente);
            R.Parametres.Columns[1].Agregate = VReportAgregatMode.Maximum;
            R.SetFilters(RapportTests.Mars(R, 2024));

            DataSet Set = RapportTests.Calcul(R);

            DataSetLine Nord = RapportTests.Magasins(Set)[1];
            Assert.Equal(180.5m, RapportTests.Valeur(Nord, RapportTests.Colonne(R, 0)));
            Assert.Equal(100m, RapportTests.Valeur(Nord, RapportTests.Colonne(R, 1)));
            Assert.Equal(200m, RapportTests.Valeur(Set.MainTotalLevelLine, RapportTests.Colonne(R, 1)));
        }
    }
}
