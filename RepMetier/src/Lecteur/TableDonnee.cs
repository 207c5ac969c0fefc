/*
 * Creates an empty ChampDonnee for each field in a Comportement's structure. _ExistBase is set
 * once the row is loaded from the database.
 */
using System.Collections.Generic;
using RepCommon;

namespace RepMetier.Lecteur
{
    internal class TableDonnee : Dictionary<string, ChampDonnee>
    {
        internal bool _ExistBase = false;
        private TableDonnee() { }

        public TableDonnee(Comportement Comportement)
        {
            foreach (TClassChampStruct Champ in Comportement._ChampsStructure.Values)
            {
                this.Add(Champ.Champ, new ChampDonnee());
            }
        }
    }
}
