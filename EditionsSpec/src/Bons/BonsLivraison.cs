/*
 * Supplies the SQL pieces for delivery-slip reports as overrides of Bons. The header query reads
 * entmvt with its store, company, countries, supplier and collection. The detail FROM clause walks
 * from the header through lines, details, articles, sizes and models. Price and cost expressions
 * depend on flags in Params. ForceParams sets bulk lines before handing over to the base class.
 */
using TemplateObjet.ParamsControl;
using VReport.ReportDatas;
using VReport.Configuration;
using Filters;
using VReport;
using RepCommon;
using LoadResources;
using RepGestionBase.Utilitaire.TacheCron;
using static RepGestionBase.Utilitaire.TacheCron.CronArgsBon;
using VReport.Constantes;

namespace EditionsSpec.Bons
{
    /// <summary>
    /// Delivery slips read from entmvt with store and supplier details per header.
    /// </summary>
    public class BonsLivraison : Bons
    {
        /// <summary>
        /// Both constructors only pass their arguments to Bons: one takes slip numbers, the other a
        /// collection and code ranges.
        /// </summary>
        public BonsLivraison(ParamsValues UserParam, FilterComponent Filter, params string[] NoBons) :
            base(UserParam, Filter, NoBons)
        { }
        public BonsLivraison(ParamsValues UserParam, FilterComponent Filter, string no_collection, params CronArgsBon.PlageBon[] CodeBons) :
            base(UserParam, Filter, no_collection, CodeBons)
        { }

        protected override string GetEntInfos()
        {
            // The aliases mag1, soc1, pays1 and pays2 are passed to GenerateSQLForMag and
            // GenerateSQLForSoc, so the columns those helpers return name these joins, and
            // renaming an alias means changing both places.
            return "e.code_ent AS code, e.libelle AS lib, e.flag_type AS type, e.maj AS maj, coll.libelle AS collection, date_ent AS dateliv, frais AS frais, UPPER(e.lastmodif) AS lastmodif, " +
                GenerateSQLForMag("mag1", "soc1", "pays1") + @", " + GenerateSQLForSoc("soc1", "pays2") +
                ", fourn.nom AS fournnom, fourn.adresse1 AS fournadr1, fourn.adresse2 AS fournadr2, fourn.adresse3 AS fournadr3, fourn.code_postal AS fourncp, fourn.ville AS fourncity, paysf.province AS fournprovince, paysf.pays AS fourncountry, fourn.tel1 AS fourntel1, fourn.fax AS fournfax, fourn.mail_sc AS fournmail" +
                " FROM entmvt AS e " +
                // Magasin
                "LEFT JOIN magasin AS mag1 ON (mag1.no_magasin = e.no_magasin) " +
                "LEFT JOIN societe AS soc1 ON (soc1.no_societe = mag1.no_societe) " +
                "LEFT JOIN pays AS pays1 ON (pays1.no_pays = mag1.no_pays)" +
                "LEFT JOIN pays AS pays2 ON (pays2.no_pays = soc1.no_pays)" +
                // Fournisseur
                "LEFT JOIN fournisseur AS fourn ON (fourn.no_fournisseur = e.no_fournisseur) " +
                "LEFT JOIN pays AS paysf ON (paysf.no_pays = fourn.no_pays) " +
                // Collection
                "LEFT JOIN collection AS coll ON (coll.no_collection = e.no_collection)";
        }
        protected override string GetFromClause()
        {
            // Every join is a LEFT JOIN, so a header with no lines still yields one row with null
            // detail columns.
            return "entmvt AS e " +
                "LEFT JOIN magasin AS mag ON (mag.no_magasin = e.no_magasin) " +
                "LEFT JOIN ligmvt AS l ON (l.no_entmvt = e.no_entmvt) " +
                "LEFT JOIN detmvt AS d ON (l.no_ligmvt = d.no_ligmvt) " +
                "LEFT JOIN article AS art ON (art.no_article = d.no_article) " +
                "LEFT JOIN libtaille AS taille ON (taille.no_libtaille = art.no_libtaille) " +
                "LEFT JOIN critmod AS crit ON (crit.no_critmod = art.no_critmod) " +
                "LEFT JOIN modele AS mod ON (mod.no_modele = crit.no_modele)";
        }
        /// <summary>
        /// MultiBonsLivraison overrides this and GetNoLigne with the multi-slip numbers, so
        /// grouping is keyed by whatever these return.
        /// </summary>
        protected override string GetNoEnt()
        {
            return "e.no_entmvt";
        }
        protected override string GetNoLigne()
        {
            return "l.no_ligmvt";
        }
        protected override string GetTaille()
        {
            // Sizes are ordered by the size label's ordre column rather than by its text.
            return "taille.ordre";
        }
        protected override string GetRFS()
        {
            return "mod.no_sous_famille";
        }
        protected override string GetQte()
        {
            // The printed quantity is the detail row's qt_liv, with no cancelled or remaining
            // variants as in transfers.
            return "d.qt_liv";
        }
        protected override string DoNotFilterQtyOnFlag()
        {
            // Movements flagged 256 or 257 keep their quantity lines unfiltered.
            return "e.flag_type IN (" + RepCommon.StringSQL.GenerationIN(new int[] { 257, 256 }) + ")";
        }
        protected override string GetPV()
        {
            // With the secondary-price option, headers carrying a second currency use PV2; others
            // keep PV.
            if (((int)Params & (int)RepCommon.ParamMvtEdition.MonnaieSecIfPossible) == (int)RepCommon.ParamMvtEdition.MonnaieSecIfPossible)
                return "CASE WHEN (e.no_double_monnaie IS NOT NULL) THEN d.PV2 ELSE d.PV END";
            // Without the secondary-currency option every header uses the primary price.
            return "d.PV";
        }

        protected override string GetProduit()
        {
            return "art.no_critmod";
        }

        protected override string GetPA()
        {
            // The secondary price option is checked before bit 16, so it overrides pamp.
            if (((int)Params & (int)RepCommon.ParamMvtEdition.MonnaieSecIfPossible) == (int)RepCommon.ParamMvtEdition.MonnaieSecIfPossible)
                return "CASE WHEN (e.no_double_monnaie IS NOT NULL) THEN d.PA2 ELSE d.PA END";
            else if (((int)Params & 16) == 16)
                return "art.PAMP";
            // With only bit 16 set this returns art.PAMP; with both flags the CASE on PA2 wins;
            // with neither it returns the detail cost.
            return "d.PA";
        }

        protected override void ForceParams()
        {
            // Delivery slips always include bulk lines, whatever the user chose.
            Params |= ParamMvtEdition.BlAvecVrac;
            // The flag is set before the base call so the base class already sees it;
            // MultiBonsLivraison adds Multibon first and then calls this, so both flags end up
            // set.
            base.ForceParams();
        }

        public override string ToString()
        {
            // The title is translated on every call, so it follows the current language.
            return LoadPack.Translate("Bons de mouvement");
        }
    }
}
