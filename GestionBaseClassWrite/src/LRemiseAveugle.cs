/*
 * Maps remiseaveugle rows. LRemiseAveugle holds one row, and its setters raise _Modifier only when
 * the value changes. LRemiseAveugles loads every row of one sale.
 */
using System;

using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    public class LRemiseAveugles : TClassWrites<LRemiseAveugle>
    {
        public static LRemiseAveugles CreateRemiseAveugleOnEntVte(string No_EntVte, SQLDirectReader Source)
        {
            LRemiseAveugles OP = new LRemiseAveugles();
            OP.Traitment = Source;
            // A null No_EntVte becomes empty, and each quote is doubled so the value stays inside
            // the SQL string literal.
            OP.Read("remiseaveugle.no_entvte = '" + (No_EntVte ?? "").Replace("'", "''") + "'");
            return OP;
        }
    }

    public class LRemiseAveugle : TClassWrite
    {
        internal string _I_No_RemiseAveugle = "";
        internal string _C_No_Reglement;
        internal string _C_No_EntVte;
        internal decimal _C_Montant;

        /// <summary>
        /// Assigning the current value leaves _Modifier unchanged.
        /// </summary>
        public string No_Reglement { get { return _C_No_Reglement; } set { if (_C_No_Reglement != value) { _C_No_Reglement = value; _Modifier = true; } } }
        public string No_EntVte { get { return _C_No_EntVte; } set { if (_C_No_EntVte != value) { _C_No_EntVte = value; _Modifier = true; } } }
        public decimal Montant { get { return _C_Montant; } set { if (_C_Montant != value) { _C_Montant = value; _Modifier = true; } } }
    }
}
