using VReport;
using System.Xml.Serialization;

using TemplateObjet;
using Filters;
using Filters.Extractor;
using MReportDesigner;

#region Mailing

namespace Mailing
{
    /// <summary>
    /// Public fields and the parameterless constructor let XmlSerializer write and read every
    /// setting of a saved filter.
    /// </summary>
    public class FiltreMailing
    {
        /// <summary>
        /// Mode: ET ou OU
        /// </summary>
        public Filter.FilterMode FilterMode;
        /// <summary>
        /// Each Active switch says whether the matching stored criteria take part in the selection;
        /// the XML string is kept either way.
        /// </summary>
        public bool ActiveClient;
        public bool ActiveCarte;
        public bool ActiveAchats;
        public bool ActiveNonAchats;
        public bool ActiveCompte;
        public bool ActiveBon;
        public bool ActiveMailling;
        public bool ActiveAutreMembre;

        /// <summary>
        /// Personnalisation du libellé
        /// </summary>
        public string Libelle = "";
        /// <summary>
        /// XML équivalent au Filtre Client (Ma_Clientct)
        /// </summary>
        public string FiltreXMLClient = "";
        /// <summary>
        /// XML équivalent au Filtre Carte (Ma_Fidelite)
        /// </summary>
        public string FiltreXMLCarte = "";
        /// <summary>
        /// XML équivalent au Filtre Opération d'achats (Pr_Operation)
        /// </summary>
        public string FiltreXMLAchats = "";
        /// <summary>
        /// XML équivalent au Filtre Opérations de non-achats (Ma_NonAchatctlig)
        /// </summary>
        public string FiltreXMLNonAchats = "";
        /// <summary>
        /// XML équivalent au Filtre Opération de compte (Ma_OpCaisse)
        /// </summary>
        public string FiltreXMLCompte = "";
        /// <summary>
        /// XML équivalent au Filtre Bon (Re_CCETETEREGISTRE)
        /// </summary>
        public string FiltreXMLBon = "";
        /// <summary>
        /// XML équivalent au Filtre Mailling (Ma_Mailctlig)
        /// </summary>
        public string FiltreXMLMailling = "";

        /// <summary>
        /// Required by XmlSerializer to rebuild the filter on load.
        /// </summary>
        public FiltreMailing() { }
    }
}

#endregion
