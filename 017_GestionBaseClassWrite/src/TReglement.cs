using System;
using System.Windows;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepCommon;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Payment method. Its behaviour flag is read with the GroupeComportement mask, and its
    /// currency is loaded with it.
    /// </summary>
    public class TReglement : TClassWrite
    {
        internal string _I_No_Reglement = "";
        internal string _C_No_Monnaies;
        internal string _C_Type_Reg;
        internal string _C_Libelle;
        internal string _C_LibelleCourt;
        internal int _C_flag;

        internal LMonnaies _Monnaies = new LMonnaies();

        public LMonnaies Monnaies
        {
            get { return _Monnaies; }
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

        public string Type_Reg
        {
            get { return _C_Type_Reg; }
            set
            {
                if (_C_Type_Reg != value)
                {
                    _C_Type_Reg = value;
                    _Modifier = true;
                }
            }
        }



        public string Libelle
        {
            get { return _C_Libelle; }
            set
            {
                if (_C_Libelle != value)
                {
                    _C_Libelle = value;
                    _Modifier = true;
                }
            }
        }

        public string LibelleCourt
        {
            get { return _C_LibelleCourt; }
            set
            {
                if (_C_LibelleCourt != value)
                {
                    _C_LibelleCourt = value;
                    _Modifier = true;
                }
            }
        }

        public ComportementReglement ComportementReglement
        {
            get { return (ComportementReglement)_C_flag; }
            set
            {
                if (_C_flag != (int)value)
                {
                    _C_flag = (int)value;
                    _Modifier = true;
                }
            }
        }

        public static TReglement CreateOnReglement(string No_Reglement, DateTime DateParite, SQLDirectReader Source)
        {
            TReglement Repertoire = new TReglement();

            Repertoire.Traitment = Source;
            
            // The rate date has to be set before Read so that the currency's rate is the one valid
            // on that date.
            Repertoire.Monnaies.Parites.Date_Ref = DateParite;

            Repertoire.Read("reglement.no_reglement = '" + (No_Reglement ?? "").Replace("'", "''") + "'");

            return Repertoire;
        }

        public static TReglement CreateOnTypeReg(string Type_Reg, DateTime DateParite, SQLDirectReader Source)
        {
            TReglement Repertoire = new TReglement();

            Repertoire.Traitment = Source;

            Repertoire.Monnaies.Parites.Date_Ref = DateParite;

            Repertoire.Read("reglement.type_reg = '" + (Type_Reg ?? "").Replace("'", "''") + "'"); ;

            return Repertoire;
        }

        public static TReglement CreateOnCR(ComportementReglement CR, DateTime DateParite, SQLDirectReader Source)
        {
            TReglement Repertoire = new TReglement();

            Repertoire.Traitment = Source;

            Repertoire.Monnaies.Parites.Date_Ref = DateParite;

            // Matches a payment whose behaviour group, taken from the masked flag, equals CR.
            Repertoire.Read(string.Format("reglement.flag & {0} = '{1}'", (int)ComportementReglement.Type_Reglement, (int)CR)); ;

            return Repertoire;
        }

        public static TReglement CreateOnCR(ComportementReglement CR, ComportementReglement Autre, DateTime DateParite, SQLDirectReader Source)
        {
            TReglement Repertoire = new TReglement();

            Repertoire.Traitment = Source;

            Repertoire.Monnaies.Parites.Date_Ref = DateParite;

            // Also requires every bit of Autre to be set in the flag.
            Repertoire.Read(string.Format("reglement.flag & {0} = '{1}' AND reglement.flag & {2} = '{2}'", (int)ComportementReglement.Type_Reglement, (int)CR, (int)Autre)); ;

            return Repertoire;
        }

    }


}
