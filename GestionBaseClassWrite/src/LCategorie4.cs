/*
 * A category row keyed by its label. Labels are stored trimmed and lower-cased. Writing emits an
 * insert-if-missing on the label only while the row has no internal number.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class LCategorie4 : TClassWrite
    {
        internal String _I_No_Categorie4 = "";
        internal String _C_Libelle = "";


        public String Libelle
        {
            get { return _C_Libelle; }
            // Setting " Bleu " over a stored "bleu" is not a change. Any real change clears
            // _I_No_Categorie4 and marks the row modified.
            set { if (_C_Libelle.ToLower() != value.ToLower().Trim()) { _C_Libelle = value.ToLower().Trim(); _I_No_Categorie4 = ""; _Modifier = true; } }
        }


        public override Instructions InstructionWrite()
        {
            this.AutoClean();
            Instructions x = new Instructions();

            // Rows that already carry an internal number write nothing here.
            if (No_Interne == "")
            {
                InstInsNotExist w = new InstInsNotExist(this.GetNameTable(), new Field[] { new Field("Libelle", _C_Libelle) });
                x.Add(w);
            }


            return x;
        }
    }
}
