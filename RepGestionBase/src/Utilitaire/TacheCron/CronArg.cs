/*
 * Holds settings objects for scheduled reports, each XML-serializable through SerializableXml of
 * its own type. Field initializers supply the defaults, and each constructor builds the report
 * name from the product name, a translated title and brace tokens kept literally.
 * CronArgsBrouillard selects cash-journal sections with a flags enum; CronArgsFactures sets photo
 * size, sort order, issuer source and custom issuer details.
 */
using System;
using System.Xml.Serialization;
using TemplateObjet;
using RepCommon;
using RepCommon.Formats;
using RepGestionBase.Utilitaire;
using LoadResources;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using VReport;
using logger;
using RepGestionBase.Utilitaire.TacheCron;

namespace RepGestionBase.Utilitaire.TacheCron
{
    public class CronArgsBrouillard : SerializableXml<CronArgsBrouillard>
    {
        /// <summary>
        /// Flags can be combined; Rien (0) selects nothing.
        /// </summary>
        [Flags]
        public enum BrouillardOptions
        {
            Rien = 0,
            [Description("Détails client")]
            Client = 1,
            [Description("Détails brouillard")]
            Details = 2,
            [Description("Z de caisse A4")]
            ZA4 = 4,
            [Description("Détail vendeurs")]
            Vendeurs = 8,
            [Description("Document comptable")]
            Comptable = 16,
            [Description("Grouper les caisses sur le document comptable")]
            GroupCaisseOnComptable = 32,
            [Description("Remise en banque")]
            RemiseBanque = 64,
            [Description("Avoir, Acompte et Arrhes émis")]
            Bons = 128
        }

        public CronArgsReport ReportOptions = new CronArgsReport();
        public bool FeuilleJournee = false;
        /// <summary>
        /// Default is ZA4 | Details, numeric value 6.
        /// </summary>
        public BrouillardOptions Options = BrouillardOptions.ZA4 | BrouillardOptions.Details;
        public string XMLFilters = "";

        public CronArgsBrouillard()
        {
            // The brace tokens are kept literally in the stored name.
            this.ReportOptions.Name = LoadPack.ProductName + "-"
                + LoadPack.Translate("Brouillard de caisse")
                + "-{y}-{m}-{d}-{h}-{i}";
        }
    }
}
namespace RepGestionBase.Utilitaire.TacheCron
{
    /// <summary>
    /// Settings for the scheduled customer-invoice report. It derives from SerializableXml of
    /// its own type.
    /// </summary>
    public class CronArgsFactures : SerializableXml<CronArgsFactures>
    {
        /// <summary>
        /// Numeric values 0 to 2 are explicit, so the stored numbers stay fixed if members are
        /// reordered.
        /// </summary>
        public enum PhotoFacture
        {
            [Description("Sans photo")]
            None = 0,
            [Description("Petite photo")]
            Min = 1,
            [Description("Grande photo")]
            Max = 2
        }
        public enum FacturesSortMethods
        {
            [Description("Nom")]
            Nom,
            [Description("Codes postaux")]
            CodePostaux,
            [Description("Date de facturation")]
            Date,
        }
        /// <summary>
        /// Members carry no Description, unlike the other enums here.
        /// </summary>
        public enum FacturesAdrMethods
        {
            SocieteVendeuse,
            MagasinVendeur,
            Societe,
            Magasin,
            Autre
        }
        public CronArgsReport ReportOptions = new CronArgsReport();
        public PhotoFacture TypePhoto = PhotoFacture.None;
        public FacturesSortMethods Sorting = FacturesSortMethods.Nom;
        public FacturesAdrMethods Emetteur = FacturesAdrMethods.SocieteVendeuse;
        public bool MontrerSIRET = true;
        public bool TitreMixe = true;
        public bool EquivSecondeMonnaie = false;
        public bool Traduire = false;
        public bool UseTTC = false;
        public TypeModele DesignationModele = TypeModele.Modele;
        public bool SeulementClientAvecAchat = true;
        public bool SeulementFactureAvecSoldeNonNul = true;
        public string NoDevise = "0";
        public string Notes = "";
        /// <summary>
        /// Set one month after the time the settings object is created, not after the report runs.
        /// </summary>
        public DateTime Exigibilite = DateTime.Now.AddMonths(1);

        #region emetteur autre
        public string CustomNo = "";
        public string CustomNom = "";
        public string CustomAdr1 = "";
        public string CustomAdr2 = "";
        public string CustomCP = "";
        public string CustomVille = "";
        public string CustomPays = "";
        public string CustomTel = "";
        public string CustomFax = "";
        public string CustomEmail = "";
        public string CustomSite = "";
        public string CustomSIRET = "";
        #endregion

        public CronArgsFactures()
        {
            // Same name pattern as the cash-journal settings, with a different translated title.
            this.ReportOptions.Name = LoadPack.ProductName + "-"
                + LoadPack.Translate("Factures_clients")
                + "-{y}-{m}-{d}-{h}-{i}";
        }
    }
}
