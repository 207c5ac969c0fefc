/*
 * A currency row that owns its exchange-rate row, LParites. Setting AliasTable also passes the
 * alias to the rate row as its currency table name. CreateOnMonnaies sets the rate's reference
 * date before reading, so the rate filter uses that date. ToConvert moves an amount from another
 * currency into this one through both currencies' rate rows.
 */
using System;
using System.Windows;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepCommon;

namespace GestionBase.ClassWrite
{
    public class LMonnaies : TClassWrite
    {
        internal string _I_No_Monnaies = "";
        internal string _C_Nom;
        internal string _C_Symbole;
        internal string _C_Code_Int;
        internal LParites _Parites = new LParites();
        internal long _C_Flag;


        public LParites Parites
        {
            get { return _Parites; }
        }

        public string Nom
        {
            get { return _C_Nom; }
            set
            {
                if (_C_Nom != value)
                {
                    _C_Nom = value;
                    _Modifier = true;
                }
            }
        }

        public string Symbole
        {
            get { return _C_Symbole; }
            set
            {
                if (_C_Symbole != value)
                {
                    _C_Symbole = value;
                    _Modifier = true;
                }
            }
        }

        public string Code_Int
        {
            get { return _C_Code_Int; }
            set
            {
                if (_C_Code_Int != value)
                {
                    _C_Code_Int = value;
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

        public override string AliasTable
        {
            get
            {
                return base.AliasTable;
            }
            set
            {
                base.AliasTable = value;
                // LParites uses TableMonnaies only when its own AliasTable or Date_Ref is set, so
                // the new name reaches the rate filter at the next such assignment.
                _Parites.TableMonnaies = value;
            }
        }

        public static LMonnaies CreateOnMonnaies(string No_Monnaies, DateTime DateParite, SQLDirectReader Source)
        {
            LMonnaies Repertoire = new LMonnaies();

            Repertoire.Traitment = Source;
            // Set before Read so the rate filter already carries DateParite.
            Repertoire.Parites.Date_Ref = DateParite;

            Repertoire.Read("monnaies.no_monnaies = '" + (No_Monnaies ?? "").Replace("'", "''") + "'");

            return Repertoire;
        }


        public decimal ToConvert(decimal Montant, LMonnaies Monnaies, int Round)
        {
            // The source currency's rate first turns the amount into the reference unit without
            // rounding. This currency's rate then converts it at 28 decimals, and only the final
            // value is rounded to Round places, with decimal's default banker's rounding (2.345 at
            // 2 places gives 2.34). Example: with a source multiply rate of 2, 100 / 2 = 50; with
            // a target divide rate of 0.5, 50 / 0.5 = 100.
            decimal montant = Monnaies.Parites.ToNormal(Montant);
            decimal montant2 = Parites.ToDevise(montant, 28);
            decimal montant3 = Math.Round(montant2, Round);
            return montant3;
        }

        /// <summary>
        /// Convert.ToDecimal throws OverflowException for NaN, for infinity and for values outside
        /// the decimal range.
        /// </summary>
        public decimal ToConvert(double Montant, LMonnaies Monnaies, int Round)
        {
            return ToConvert(Convert.ToDecimal(Montant), Monnaies, Round);
        }

    }
}
