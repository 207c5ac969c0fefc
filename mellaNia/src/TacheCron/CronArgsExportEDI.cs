/*
 * Holds the settings of a scheduled EDI export job, which are serialized as XML through the base
 * class. They cover the sender and recipient identifiers, supplier number, export type, email
 * details and URL, plus lists of per-store and per-brand entries.
 */
using System.Collections.Generic;
using TemplateObjet;
using NetworkLayer.Utilitaires;
using mellaNia.ExportationEDI;

namespace mellaNia.TacheCron
{
    public class CronArgsExportEDI: SerializableXml<CronArgsExportEDI>
    {
        /// <summary>
        /// Both lists start empty instead of null, so a job without stores or brands still has
        /// lists to use.
        /// </summary>
        public List<DonneParMagasin> Magasins = new List<DonneParMagasin>();
        public List<DonneParMarque> Marques = new List<DonneParMarque>();
        public VNWURL URL = new VNWURL();
        public int XJouDebut;
        public string IdentificationDeLEmetteur = "";
        public string IdentificationDuDestinataire = "";
        public string No_Fournisseur = "";
        public TypeExportEdit TypeExportEdit;
        public string EmailAddress = "", EmailSubject = "", Date = "<date>";
        public bool MessageEdi = false;
        
        public class DonneParMagasin
        {
            public bool Actif;
            public string No_Magasin = "";
            /// <summary>
            /// IdentificationDuMagasin defaults to a single space, while the other codes default to
            /// empty.
            /// </summary>
            public string IdentificationDuMagasin = " ", CodeInterne_API = "", CodeArticle_ZZZ = "", CodeVte_FG = "", Code_X47 = "";
        }

        public class DonneParMarque
        {
            public bool Actif;
            public string No_Marque = "";
            public string IdentificationDuFournisseur = "";
        }
    }
}
