using System;
using System.IO;
using System.Linq;
using JaldaNex.Distribution;
using LienSGBDM;
using ManagedReports.Elements;
using ManagedReports.Fichiers;
using ManagedReports.Params;
using RepCommon;
using RepCommon.Constantes;
using TemplateObjet;
using VReport.ReportDatas;
using Xunit;

namespace ManagedReports.Tests
{
    /// <summary>
    /// Report definitions (EMEdition) and distribution files as they leave one base and come back.
    /// </summary>
    [Collection("rapports")]
    public class EditionTests
    {
        readonly BaseRapports _Base;
        public EditionTests(BaseRapports Base) { _Base = Base; }

        /// <summary>
        /// The definition saved by GetSaveInstruction goes through the server's WRITEBASE into
        /// mr_report (title, options, XML); read back from there it runs the same report.
        /// </summary>
        [Fact]
        public void LaDefinitionEnregistreeSeRelitEtDonneLeMemeRapport()
        {
            ManagedReport R = RapportTests.Rapport(_Base, BaseRapports.CA, BaseRapports.Qte);
            using (LienSGBDM.Tests.ServeurDeTest Serveur = new LienSGBDM.Tests.ServeurDeTest())
            {
                Serveur.Connexion();
                new ContexteFrontEnd(new ProgressTraitment()).SendToReplicateur(R.Parametres.GetSaveInstruction("1", new ProgressTraitment()), RepPriorities.Medium, new string[0]);

                Assert.Equal("Ventes par magasin", Serveur.Sql("SELECT libelle FROM mr_report WHERE uid_export = '" + R.Parametres.EditionUID + "'"));
                Assert.Equal((int)R.Parametres.EMOptions, Convert.ToInt32(Serveur.Sql("SELECT options FROM mr_report")));
                EMEdition Relue = EMEdition.LoadFromXML((string)Serveur.Sql("SELECT xml_def FROM mr_report"));

                ManagedReport R2 = new ManagedReport(_Base.Pool, _Base.Utilisateur);
                R2.Parametres = Relue;
                ProgressTraitment T = new ProgressTraitment();
                ManagedReport.StepsCompute(T, BaseRapports.Fr);
                R2.LoadReport(T, T.Stats);
                R2.SetFilters(RapportTests.Mars(R2, 2024));
                DataSet Set = RapportTests.Calcul(R2);

                Assert.Equal(new[] { BaseRapports.CA, BaseRapports.Qte }, Relue.Columns.Select(C => C.UID_Element).ToArray());
                Assert.Equal(380.5m, RapportTests.Valeur(Set.MainTotalLevelLine, RapportTests.Colonne(R2, 0)));
                Assert.Equal(10m, RapportTests.Valeur(Set.MainTotalLevelLine, RapportTests.Colonne(R2, 1)));
            }
        }

        /// <summary>
        /// Bricks shipped as a distribution file (ElementsDistribution, *.pereport.xml) signed with
        /// the distributor's key are recognised and read back whole; a file altered after signing
        /// is not recognised.
        /// </summary>
        [Fact]
        public void LesBriquesDistribueesSigneesSontReconnuesEtRelues()
        {
            EMElementsCollection Briques = EMElementsCollection.GetGeneralCollection(new ProgressTraitment(), _Base.Pool, null);
            ElementsDistribution Envoi = new ElementsDistribution();
            Envoi.Author = "jean";
            Envoi.Collection = new object[] { Briques[BaseRapports.CA], Briques[BaseRapports.PrixMoyen] };
            string Fichier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ElementsDistribution.Extension);
            try
            {
                using (new JaldaNex.Tests.TestKeys())
                {
                    new DistributionFile<ElementsDistribution>(Envoi).Save(Fichier);

                    DistributionFile<ElementsDistribution> Recu = DistributionFile<ElementsDistribution>.ImportFromStdAuthArchiveXml(Fichier);
                    Assert.True(Recu.IsAuthentified);
                    Assert.Equal("jean", Recu.Data.Author);
                    EMSQLElement CA = Assert.IsType<EMSQLElement>(Recu.Data.Collection[0]);
                    Assert.Equal("SUM(ligvte.vente)", CA.SQLField.SQLField);
                    EMOperationElement Pm = Assert.IsType<EMOperationElement>(Recu.Data.Collection[1]);
                    Assert.Equal(BaseRapports.CA + " / " + BaseRapports.Qte, Pm.Formula);

                    File.WriteAllText(Fichier, File.ReadAllText(Fichier).Replace("SUM(ligvte.vente)", "SUM(ligvte.vente) * 2"));
                    Assert.False(DistributionFile<ElementsDistribution>.ImportFromStdAuthArchiveXml(Fichier).IsAuthentified);
                }
            }
            finally
            {
                File.Delete(Fichier);
            }
        }
    }
}
