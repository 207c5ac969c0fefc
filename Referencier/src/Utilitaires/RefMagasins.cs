/*
 * Plain data holders for a brand and a store, each pairing its identifying text with its own
 * export data object. The strings start empty and those objects are created at construction, so
 * none of them begins null.
 */
namespace Referencier.Utilitaires
{
    class RefMarques
    {
        public string Nom = "";
        public string No_Marque = "";
        public mellaNia.TacheCron.CronArgsExportEDI.DonneParMarque Marque = new mellaNia.TacheCron.CronArgsExportEDI.DonneParMarque();
    }

    class RefMagasins
    {
        public int Code_Magasin;
        public string Nom = "";
        public string Ville = "";
        public string Societe = "";
        public string No_Magasin = "";
        public mellaNia.TacheCron.CronArgsExportEDI.DonneParMagasin Magasin = new mellaNia.TacheCron.CronArgsExportEDI.DonneParMagasin();
    }
}
