using System;
using System.Xml.Serialization;

namespace RepCommon
{
    /// <summary>
    /// Décrit une clé primaire ou simple
    /// </summary>
    public class DescriptionCle:TChamp
    {
        /// <summary>
        /// nom de la clé
        /// </summary>
        public string Cle;
        /// <summary>
        /// indexes des champs compris dans la clé
        /// </summary>
        public int[] Index;
        /// <summary>
        /// Vrai si chaque valeur de la clé est unique
        /// </summary>
        public bool Unique;
        /// <summary>
        /// Contrainte de la clé : NON NULL ou vide
        /// </summary>
        public string Contrainte = "";

        /// <summary>
        /// Reference mirrors Cle and is left out of XML.
        /// </summary>
        [XmlIgnore]
        public string Reference
        {
            get
            {
                return Cle;
            }
        }
    }
}
