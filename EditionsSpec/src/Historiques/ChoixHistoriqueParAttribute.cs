using System;
namespace EditionsSpec.Historiques
{
    // Attribut pour caractériser les varaibles utilisées dans les historiques obtenus par choix d'attribut
    class ChoixHistoriqueParAttribute : Attribute
    {
        public string SqlField;
        public string UID;
        public string LibUID;
        /// <summary>
        /// Stores the SQL field and the two UIDs as given, without any check.
        /// </summary>
        public ChoixHistoriqueParAttribute(string SqlField, string UID, string LibUID)
        {
            this.SqlField = SqlField;
            this.UID = UID;
            this.LibUID = LibUID;
        }
    }
}
