/*
 * Holds a shop's forecast turnover for one sales date. One factory sets the SQL source and reads
 * the row whose number matches, and the other builds the object in memory from four values.
 * Setters mark the object modified only when a value changes, and InstructionWrite is not
 * overridden, so writing uses the base class.
 */
using System;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// A shop's forecast turnover for a sales date.
    /// </summary>
    public class TObjectif : TClassWrite
    {
        /// <summary>
        /// Empty until a number is read or given to the four-value factory.
        /// </summary>
        internal string _I_No_Objectif = "";
        internal string _C_No_Magasin;
        internal DateTime _C_Date_Vte;
        internal decimal _C_Ca_Prev;

        public string No_Magasin
        {
            get
            {
                return this._C_No_Magasin;
            }
            set
            {
                if (this._C_No_Magasin != value)
                {
                    this._C_No_Magasin = value;
                    this._Modifier = true;
                }
            }
        }
        public DateTime Date_Vte
        {
            get
            {
                return this._C_Date_Vte;
            }
            set
            {
                // DateTime equality includes the time of day, so the same date with a different
                // time still marks the object modified.
                if (this._C_Date_Vte != value)
                {
                    this._C_Date_Vte = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal Ca_Prev
        {
            get
            {
                return this._C_Ca_Prev;
            }
            set
            {
                if (this._C_Ca_Prev != value)
                {
                    this._C_Ca_Prev = value;
                    this._Modifier = true;
                }
            }
        }

        public static TObjectif CreateObjectif(string No_Objectif, SQLDirectReader Source)
        {
            TObjectif Objectif = new TObjectif();
            Objectif.Traitment = Source;
            // Each single quote is doubled so the number stays inside the SQL literal, turning O'1
            // into 'O''1'; a null number is read as an empty one.
            Objectif.Read("objectif.no_objectif = '" + (No_Objectif ?? "").Replace("'", "''") + "'");
            return Objectif;
        }

        /// <summary>
        /// Fills the fields directly, so the new object is not marked modified.
        /// </summary>
        public static TObjectif CreateObjectif(string No_Objectif, string No_Magasin, DateTime Date_Vte, decimal Ca_Prev)
        {
            TObjectif Objectif = new TObjectif();
            Objectif._I_No_Objectif = No_Objectif;
            Objectif._C_No_Magasin = No_Magasin;
            Objectif._C_Date_Vte = Date_Vte;
            Objectif._C_Ca_Prev = Ca_Prev;
            return Objectif;
        }
    }
}
