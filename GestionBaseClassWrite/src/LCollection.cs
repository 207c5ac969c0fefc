/*
 * A collection row holding only a label, stored trimmed and lower-cased.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class LCollection : TClassWrite
    {
        internal String _I_No_Collection = "";
        internal String _C_Libelle = "";


        public String Libelle
        {
            get { return _C_Libelle; }
            // Unlike the category rows, a label change keeps the internal number.
            set { if (_C_Libelle.ToLower() != value.ToLower().Trim()) { _C_Libelle = value.ToLower().Trim(); _Modifier = true; } }
        }
    }
}
