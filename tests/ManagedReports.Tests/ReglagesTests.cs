using System.IO;
using PlugIns;
using TemplateObjet.ParamsControl;
using Xunit;

namespace ManagedReports.Tests
{
    public class ReglagesTests
    {
        /// <summary>
        /// The client finds the plug-in "ManagedReports" in its folder; it brings no entry, only the
        /// drawing settings of the analyses (legends, filter summary, no empty lines), all on by
        /// default and kept for the whole base.
        /// </summary>
        [Fact]
        public void LePluginApporteLesReglagesDesAnalyses()
        {
            PluginManager Manager = new PluginManager();
            Manager.LookForPlugins(Path.GetDirectoryName(typeof(ManagedReport).Assembly.Location), "ManagedReports.dll", true, null, true);
            Plugin Plugin = Manager["ManagedReports"];
            Assert.IsType<PluginInfos>(Plugin);

            ParamsSet Set = new ParamsSet();
            Manager.SetParamsList(Set);
            ParamsValues Valeurs = ParamsValues.CreateFromSet(Set, null, "1");

            foreach (string Cle in new[] { "VReport_Legends", "VReport_Filters", "VReport_NoEmptyLines" })
            {
                Assert.True(Valeurs.GetBool(Cle));
                Assert.Equal("vreporto", Set[Cle].Category);
                Assert.Equal(ParamLocation.CurrentBase, Set[Cle].SaveMethod);
            }
            Assert.Equal("vreport", Set.GetCategory("VReportO").Category);
        }
    }
}
