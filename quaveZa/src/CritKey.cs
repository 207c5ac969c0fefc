/*
 * Identifies a criterion of a model by its four level labels plus its critmod number. It can be
 * built from raw strings or from a TCritMod record, and it offers a label comparison, an all-empty
 * test and a field-by-field copy.
 */
using System;
using GestionBase;

namespace quaveZa
{
    public struct CritKey
    {
        public String Niveau1;
        public String Niveau2;
        public String Niveau3;
        public String Niveau4;
        public String No_CritMod;

        public CritKey(String niv1, String niv2, String niv3, String niv4, String No_CritMod)
        {
            Niveau1 = niv1;
            Niveau2 = niv2;
            Niveau3 = niv3;
            Niveau4 = niv4;
            this.No_CritMod = No_CritMod;
        }

        public CritKey(GestionBase.ClassWrite.TCritMod CritMod)
        {
            Niveau1 = CritMod.Niveau1.Libelle;
            Niveau2 = CritMod.Niveau2.Libelle;
            Niveau3 = CritMod.Niveau3.Libelle;
            Niveau4 = CritMod.Niveau4.Libelle;
            No_CritMod = CritMod.No_Critmod;
        }

        /// <summary>
        /// Compares only the four labels and ignores No_CritMod. A Dictionary keyed on CritKey
        /// instead uses the default struct equality, which covers all five fields.
        /// </summary>
        public bool IsSame(CritKey toCompare)
        {
            return Niveau1 == toCompare.Niveau1
                && Niveau2 == toCompare.Niveau2
                && Niveau3 == toCompare.Niveau3
                && Niveau4 == toCompare.Niveau4;
        }

        /// <summary>
        /// True only when every level is the empty string; a null level does not count as empty.
        /// </summary>
        public bool IsDefault()
        {
            return Niveau1 == ""
                && Niveau2 == ""
                && Niveau3 == ""
                && Niveau4 == "";
        }

        public void Clone(CritKey toClone)
        {
            Niveau1 = toClone.Niveau1;
            Niveau2 = toClone.Niveau2;
            Niveau3 = toClone.Niveau3;
            Niveau4 = toClone.Niveau4;
            No_CritMod = toClone.No_CritMod;
        }
    }
}
