/*
 * Turns one order line of a site request into a line of the current order. It checks both numbers,
 * loads the product within the order's site and the size, and reads the product's two tax factors
 * for the country of the site's shop. It then passes quantity, both prices and both factors to
 * CommandeClient.FixeQte. A product or tax data that cannot be found aborts with a SOAPException.
 */
using System;
using System.Data;
using TemplateObjet;
using RepGestionBase;
using LoadResources;
using RepGestionSQL;
using RepGestionBase.Utilitaire.TacheCron;
using InfosReaders;
using uint64 = System.UInt64;
using uint32 = System.UInt32;
using uint16 = System.UInt16;
using uint8 = System.Byte;
using int64 = System.Int64;
using int32 = System.Int32;
using int16 = System.Int16;
using int8 = System.SByte;
using sydaZo.GestionCdes;
using System.Web;
using sydaZo.Parametrage;

namespace sydaZo.Importation.Requests
{
    /// <summary>
    /// One order line sent by the site. Prices arrive as integers in hundredths, so 1999 means
    /// 19.99.
    /// </summary>
    public class SOAPRequestCdeDetail : SOAPRequestWithinCde
    {
        public string NoCritmod = "";
        public string NoLibTaille = "";
        public int Qty = 0;
        /// <summary>
        /// Both prices are in hundredths and are passed, divided by 100, to
        /// DetailCommandeClientArgs, with PVUTTCx100 first and PVUTTCNormalx100 second.
        /// </summary>
        public int PVUTTCNormalx100 = 0;
        public int PVUTTCx100 = 0;

        public override string HumanName()
        {
            return LoadPack.Translate("Détail d'une commande");
        }

        /// <summary>
        /// FixeQte is the last step, so it is reached only once the product and both tax factors
        /// have been found.
        /// </summary>
        public override void ProcessWithinCde(CommandeClient CurrentCde, ContexteMetier Context, System.Data.IDbConnection SqlConnection)
        {
            _AssureIsANo("NoCritmod", NoCritmod);
            _AssureIsANo("NoLibTaille", NoLibTaille);

            InfosProduit c = InfosProduit.CreateFromNo(Context.ProgressTraitment, Context.Pool, CurrentCde.SiteInternet.NoSite, NoCritmod);
            // Product numbers are looked up within the order's site, so a number from another site
            // also ends here.
            if (c == null)
                throw new SOAPException(LoadPack.Translate("Tous les articles de la commande ne sont pas trouvables dans la base !"));

            // The size is looked up by its number alone, without the site.
            InfosTaille taille = InfosTaille.CreateFromNo(Context.ProgressTraitment, Context.Pool, NoLibTaille);

            // -1 marks "not found": a query with no rows leaves it unchanged and triggers the
            // exception below.
            decimal taxe1 = -1;
            decimal taxe2 = -1;

            // Each factor is 1 plus the latest current, non-quarantined rate for the shop's
            // country; a missing rate gives 1. For example, a rate of 0.2 gives 1.2.
            SQLDirectReader taxes = new SQLDirectReader(
                Context.Pool,
                String.Format(
                    "SELECT 1::numeric + COALESCE(tt1.taux, 0::numeric) AS taxe1, 1::numeric + COALESCE(tt2.taux, 0::numeric) AS taxe2 "
                    + "FROM critmod c "
                    + "LEFT JOIN modele mod ON (mod.no_modele = c.no_modele) "
                    + "LEFT JOIN magasin AS monmag ON (monmag.no_magasin = '{1}') "
                    + "LEFT JOIN taxe t1 ON (t1.no_groupe_taxe = mod.no_groupe_taxe AND t1.no_pays = monmag.no_pays AND t1.quarantaine = 0 AND t1.ordre = 1) "
                    + "LEFT JOIN taxe t2 ON (t2.no_groupe_taxe = mod.no_groupe_taxe AND t2.no_pays = monmag.no_pays AND t2.quarantaine = 0 AND t2.ordre = 10) "
                    + "LEFT JOIN tauxtaxe tt1 ON (tt1.no_taxe = t1.no_taxe AND tt1.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= now() AND tt.no_taxe = t1.no_taxe AND tt.quarantaine = 0)) "
                    + "LEFT JOIN tauxtaxe tt2 ON (tt2.no_taxe = t2.no_taxe AND tt2.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= now() AND tt.no_taxe = t2.no_taxe AND tt.quarantaine = 0)) "
                    + "WHERE c.no_critmod = '{0}'"
                , c.NoCritmod
                , CurrentCde.SiteInternet.Magasin.NoMagasin)
                );

            // The handler writes into the two locals through the closure; if several rows come
            // back, the factors of the last row are kept.
            taxes.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                (SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        // Ordinals 0 and 1 are the taxe1 and taxe2 columns of the SELECT, in that
                        // order.
                        taxe1 = SqlDataResult.DataReader.GetDecimal(0);
                        taxe2 = SqlDataResult.DataReader.GetDecimal(1);
                    }
                }

                ); 
            // The check below relies on Execute having run the handler by the time it returns.
            taxes.Execute(Context.ProgressTraitment);         

            // Every join from critmod is a LEFT JOIN and COALESCE keeps each factor non-null, so a
            // row comes back whenever the critmod number matches; -1 is left in practice only when
            // no critmod row matched.
            if (taxe1 == -1 || taxe2 == -1)
                throw new SOAPException(LoadPack.Translate("Informations de taxes introuvables pour au moins un des articles ?!"));

            // The prices are divided by 100 as decimals so the cents are kept, e.g. 1999 becomes
            // 19.99.
            CurrentCde.FixeQte(c, taille, Qty, new DetailLigneCommandeClient.DetailCommandeClientArgs(PVUTTCx100 / ((decimal)100), PVUTTCNormalx100 / ((decimal)100), taxe1, taxe2, DateTime.MinValue));
        }
    }
}
