/*
 * A journal account row. It ties a journal code and type either to a company or to a store, never
 * both at once. "%nil%" marks the unset side. Setting a real value on one side resets the other
 * side to "%nil%". Each setter marks the row modified only when the value actually changes.
 */
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public sealed class TCpt_Journal : TClassWrite
    {
        internal String _I_No_Cpt_Journal = "";
        internal String _C_No_Societe = "%nil%";
        internal String _C_No_Magasin = "%nil%";
        internal int _C_Type;
        /// <summary>
        /// -1 is the starting register value until Caisse is set.
        /// </summary>
        internal int _C_Caisse = -1;
        internal String _C_CodeJournal = "";




        public int Caisse
        {
            get { return _C_Caisse; }
            set { if (_C_Caisse != value) { _C_Caisse = value; _Modifier = true; } }
        }
        public String No_Societe
        {
            get { return _C_No_Societe; }
            set
            {
                if (_C_No_Societe != value)
                {
                    _C_No_Societe = value;
                    _Modifier = true;
                    // Giving a real company clears the store. Assigning "%nil%" itself leaves the
                    // store untouched.
                    if (_C_No_Societe != "%nil%")
                        _C_No_Magasin = "%nil%";
                }
            }
        }
        public String No_Magasin
        {
            get { return _C_No_Magasin; }
            set
            {
                if (_C_No_Magasin != value)
                {
                    _C_No_Magasin = value;
                    _Modifier = true;
                    // The reverse rule: a real store clears the company.
                    if (_C_No_Magasin != "%nil%")
                        _C_No_Societe = "%nil%";
                }
            }
        }
        public String CodeJournal
        {
            get { return _C_CodeJournal; }
            // Stored lower-cased. Setting "VT" over "vt" is not a change.
            set { if (_C_CodeJournal != value.ToLower()) { _C_CodeJournal = value.ToLower(); _Modifier = true; } }
        }
        public JournauxCompta Type
        {
            get { return (JournauxCompta)_C_Type; }
            // The enum is kept as its integer value, and a change is detected by comparing those
            // integers.
            set { if (_C_Type != (int)value) { _C_Type = (int)value; _Modifier = true; } }
        }




        public static TCpt_Journal CreateCpt_Journal(String No_Cpt_Journal, SQLDirectReader Source)
        {
            TCpt_Journal x = new TCpt_Journal();
            x.Traitment = Source;
            // Quotes in the number are doubled, and null is read as an empty string.
            x.Read(String.Format("cpt_Journal.no_cpt_Journal = '{0}'", (No_Cpt_Journal ?? "").Replace("'", "''")));
            return x;
        }
    }
}
