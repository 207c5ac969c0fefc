/*
 * A category row keyed by its label. Labels are stored trimmed and lower-cased. Writing inserts
 * the label only when the row has no internal number yet.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class LCategorie3 : TClassWrite
    {
        internal String _I_No_Categorie3 = "";
        internal String _C_Libelle = "";


        public String Libelle
        {
            get { return _C_Libelle; }
            // Compares case-insensitively after trimming. For example, with "rouge" stored,
            // setting " ROUGE " changes nothing. A real change clears the internal number, so the
            // row is treated as new again.
            set { if (_C_Libelle.ToLower() != value.ToLower().Trim()) { _C_Libelle = value.ToLower().Trim(); _I_No_Categorie3 = ""; _Modifier = true; } }
        }


        public override Instructions InstructionWrite()
        {
            Instructions x = new Instructions();

            // A row that already has a number produces an empty instruction list.
            if (No_Interne == "")
            {
                InstInsNotExist w = new InstInsNotExist(this.GetNameTable(), new Field[] { new Field("Libelle", _C_Libelle) });
                x.Add(w);
            }


            return x;
        }
    }
}
