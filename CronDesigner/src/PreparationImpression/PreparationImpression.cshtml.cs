/*
 * Declares the print type, the print status and the action kind used for print preparations. Each
 * member has a French Description label. ParamsImpression groups one preparation's number, type,
 * XML parameters, label, page counts and related codes.
 */
using System.ComponentModel;


namespace CronDesigner.PreparationImpression
{
    public enum TypeImpression
    {
        /// <summary>
        /// Etiquettes is the only print type declared.
        /// </summary>
        [Description("étiquettes")]
        Etiquettes = 0,
    }

    public enum StatutImpression
    {
        [Description("Imprimé")]
        Printed = 0,

        [Description("A imprimer")]
        ToPrint = 1,
    }

    public enum TypeAction
    {
        [Description("Création")]
        Creation = 0,

        [Description("Impression")]
        Impression = 1,

        [Description("Ré-impression")]
        ReImpression = 2,
    }

    public class ParamsImpression
    {
        /// <summary>
        /// The empty-string defaults on NoPrepa, no_mag and no_etiquette are overwritten by the
        /// constructor with whatever is passed, including null.
        /// </summary>
        public string NoPrepa = "";

        public TypeImpression typeImpression;
        public string XmlParams;
        public string libelle;

        public int nbpages;
        public int nbIntercalaires;

        public string no_mag = "";
        public string no_etiquette = "";

        public ParamsImpression(string NoPrepa, TypeImpression typeImpression, string xmlParams, string libelle, int nbpages, int nbIntercalaires, string no_mag, string no_etiquette)
        {
            this.NoPrepa = NoPrepa;
            this.typeImpression = typeImpression;
            this.XmlParams = xmlParams;
            this.libelle = libelle;
            this.nbpages = nbpages;
            this.nbIntercalaires = nbIntercalaires;
            this.no_mag = no_mag;
            this.no_etiquette = no_etiquette;
        }
    }
}
