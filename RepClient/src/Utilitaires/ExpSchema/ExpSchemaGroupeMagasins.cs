/*
 * Data holder with a group number string, a label and a list of integer entries.
 */
using System.Collections.Generic;


namespace RepClient.Utilitaires.ExpSchema
{
    public class ExpSchemaGroupeMagasins
    {
        public string No_Groupe_Magasins = "";
        public string Libelle = "";
        public List<int> Magasins = new List<int>();
    }

}
