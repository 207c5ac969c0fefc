/*
 * An exchange rate for a currency. Bit 0 of Flag chooses whether the rate divides or multiplies,
 * and ToDevise and ToNormal apply the rate in opposite directions. The AliasTable and Date_Ref
 * setters both rebuild AddOn. AddOn is the condition that picks the rate whose date range covers
 * Date_Ref and whose currency matches the currency table. It is built from the TableMonnaies value
 * current at the time of whichever of those two setters ran last.
 */
using System;
using System.Windows;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepCommon;
using TemplateObjet.API;

namespace GestionBase.ClassWrite
{
    public class LParites : TClassWrite
    {
        internal string _I_No_Parites = "";
        internal string _C_No_Monnaies;
        internal DateTime _C_Date_Validite;
        internal decimal _C_Parite;
        internal DateTime _Date_Ref = DateTime.MinValue;
        internal long _C_Flag;

        public LParites()
        {
            // Going through the property builds AddOn at construction. _TableMonnaies already
            // holds "monnaies" at that point, because field initializers run before the
            // constructor body.
            Date_Ref = DateTime.MinValue;
        }

        private string _TableMonnaies = "monnaies";
        public string TableMonnaies
        {
            get { return _TableMonnaies; }
            set { _TableMonnaies = value; }
        }

        public CalculParite CalculParite
        {
            // Only bit 0 is read: a Flag of 5 (binary 101) gives 1.
            get { return (CalculParite)(_C_Flag & 0x1); }
            // Bit 0 is cleared and the value is added. This goes through Flag, so a change sets
            // _Modifier: a Flag of 6 with value 1 gives 7. The other bits are kept when the value
            // is 0 or 1.
            set { Flag = (_C_Flag & ~0x1L) + (long)value; }
        }

        public override string AliasTable
        {
            get
            {
                return base.AliasTable;
            }
            set
            {
                base.AliasTable = value;
                string NomParites = "parites";
                if (AliasTable != "") NomParites = AliasTable;
                // The range is half-open: a rate applies from date_debut inclusive up to date_fin
                // exclusive. An empty alias falls back to the table name "parites". This format
                // string must stay in step with the copy in Date_Ref.
                AddOn = string.Format("{1}.date_debut <= '{0}' AND {1}.date_fin > '{0}' AND {2}.no_monnaies = {1}.no_monnaies", RepCommon.StringSQL.FormatSQLDate(_Date_Ref), NomParites, _TableMonnaies);
            }
        }

        /// <summary>
        /// Assigning Date_Ref does not set _Modifier; it only changes the filter.
        /// </summary>
        public DateTime Date_Ref
        {
            get
            {
                return _Date_Ref;
            }
            set
            {
                _Date_Ref = value;
                string NomParites = "parites";
                if (AliasTable != "") NomParites = AliasTable;
                AddOn = string.Format("{1}.date_debut <= '{0}' AND {1}.date_fin > '{0}' AND {2}.no_monnaies = {1}.no_monnaies", RepCommon.StringSQL.FormatSQLDate(_Date_Ref), NomParites, _TableMonnaies);
            }
        }

        public string No_Monnaies
        {
            get { return _C_No_Monnaies; }
            set
            {
                if (_C_No_Monnaies != value)
                {
                    _C_No_Monnaies = value;
                    _Modifier = true;
                }
            }
        }

        public DateTime Date_Validite
        {
            get { return _C_Date_Validite; }
            set
            {
                if (_C_Date_Validite != value)
                {
                    _C_Date_Validite = value;
                    _Modifier = true;
                }
            }
        }
        public decimal Parite
        {
            get { return _C_Parite; }
            set
            {
                if (_C_Parite != value)
                {
                    _C_Parite = value;
                    _Modifier = true;
                }
            }
        }

        public long Flag
        {
            get { return _C_Flag; }
            set
            {
                if (_C_Flag != value)
                {
                    _C_Flag = value;
                    _Modifier = true;
                }
            }
        }

        internal decimal ToDevise(decimal Montant, int Round)
        {
            // In divide mode a zero rate returns 0 instead of throwing DivideByZeroException.
            // Example: 10 at a rate of 4 gives 2.5 when dividing and 40 when multiplying.
            if (CalculParite == CalculParite.Div)
            {
                if (_C_Parite != 0)
                    return System.Math.Round(Montant / _C_Parite, Round);
                else
                    return 0;
            }
            else
                return System.Math.Round(Montant * _C_Parite, Round);
        }

        /// <summary>
        /// Applies the same rule to a double amount, which is converted to decimal first.
        /// </summary>
        internal decimal ToDevise(double Montant, int Round)
        {
            if (CalculParite == CalculParite.Div)
            {
                if (_C_Parite != 0)
                    return System.Math.Round(Convert.ToDecimal(Montant) / _C_Parite, Round);
                else
                    return 0;
            }
            else
                return System.Math.Round(Convert.ToDecimal(Montant) * _C_Parite, Round);
        }

        /// <summary>
        /// The inverse of ToDevise, with no rounding. Where ToDevise multiplies this divides, and
        /// the other way round, so 40 in multiply mode at a rate of 4 gives back 10. A zero rate in
        /// multiply mode returns 0.
        /// </summary>
        internal decimal ToNormal(decimal Devise)
        {
            if (CalculParite != CalculParite.Div)
            {
                if (_C_Parite != 0)
                    return Devise / _C_Parite;
                else
                    return 0;
            }
            else
                return Devise * _C_Parite;
        }

        /// <summary>
        /// Applies the same rule after converting the double to decimal.
        /// </summary>
        internal decimal ToNormal(double Devise)
        {
            if (CalculParite != CalculParite.Div)
            {
                if (_C_Parite != 0)
                    return Convert.ToDecimal(Devise) / _C_Parite;
                else
                    return 0;
            }
            else
                return Convert.ToDecimal(Devise) * _C_Parite;
        }
    }
}
