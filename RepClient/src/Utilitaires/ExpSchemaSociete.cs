/*
 * Holds one company row as plain public fields, all strings except Date_exercice, which is why
 * System is imported.
 */
using System;

namespace RepClient.Utilitaires
{
    /// <summary>
    /// Configuration d'une société (table societe) dans l'export du schéma de réplication.
    /// </summary>
    public class ExpSchemaSociete
    {
        /// <summary>
        /// Like the other key columns, this one is kept as text.
        /// </summary>
        public string No_societe = "";
        public string No_pays = "";
        public string No_sequencephoto = "";
        public string Nom = "";
        public string Adresse1 = "";
        public string Adresse2 = "";
        public string Adresse3 = "";
        public string Code_postal = "";
        public string Ville = "";
        public string Tel = "";
        public string Fax = "";
        /// <summary>
        /// Starts as the time the object is created rather than empty.
        /// </summary>
        public DateTime Date_exercice = DateTime.Now;
        public string Siret = "";
        public string Ordrecheque = "";
        public string Mail = "";
        public string Web = "";
    }
}
