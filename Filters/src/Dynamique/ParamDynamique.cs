/*
 * Serializable description of one dynamic filter parameter: its SQL query, group, display name,
 * table, include and exclude ids and search fields, exposed to the XML resource reader under its
 * Id.
 */
using System;
using RepGestionSQL;

using TemplateObjet.SerializableRessouces;

namespace Filters.Dynamique
{
    /// <summary>
    /// Description résumée de ParamDynamique.
    /// </summary>
    [Serializable]
    public class ParamDynamique
        : IRessourceXML
    {
        public ParamDynamique()
        { }
        
        #region IRessourceXML Membres

        /// <summary>
        /// The IRessourceXML name is the Id itself, so two entries with the same Id share a name.
        /// </summary>
        public string Name
        {
            get
            {
                return Id;
            }
        }

        #endregion

        public string Id = "";
        public string GroupeId = "";
        public string SQLQuerie = "";
        public string Nom = "";
        public string PreciseTableToUse = "";
        public string ExcludeId = "";
        public string IncludeId = "";
        public string ChampsRecherche = "";
        public string SQLRecherche = "";
    }
}
