/*
 * Maps one payment-method record whose property setters set _Modifier only when a value actually
 * changes. Each of the four factories binds a new instance to the given reader, sets the rate date
 * on its currency, then calls Read with a filter on the key, the type code or the behaviour flag.
 * The nested static classes give other names to ComportementReglement bits so that callers can
 * test the flag by meaning.
 */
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
        /// <summary>
        /// Raw behaviour flag. The ComportementReglement property casts to and from this int, so
        /// bits with no enum name are kept as they are.
        /// </summary>
        internal int _C_flag;

        /// <summary>
        /// Created with the instance so that a factory can set its rate date before Read runs.
        /// </summary>
        internal LMonnaies _Monnaies = new LMonnaies();

        public LMonnaies Monnaies
        {
            get { return _Monnaies; }
        }

        /// <summary>
        /// These setters keep the value's case, unlike setters that lowercase their input.
        /// </summary>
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

        /// <summary>
        /// Case matters here, because TModRegs.RechercherReg(string) compares _C_Type_Reg to its
        /// argument exactly.
        /// </summary>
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

        /// <summary>
        /// The comparison is made on the int value. Reassigning the same combination of bits leaves
        /// _Modifier untouched.
        /// </summary>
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

        /// <summary>
        /// A null key is read as an empty string, and single quotes are doubled before being put in
        /// the filter. For example, a key of ab'c gives the filter no_reglement = 'ab''c'.
        /// </summary>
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

        /// <summary>
        /// CR should only use bits inside the Type_Reglement mask. The masked flag can never equal
        /// a CR that has bits outside it, so no row would match.
        /// </summary>
        public static TReglement CreateOnCR(ComportementReglement CR, DateTime DateParite, SQLDirectReader Source)
        {
            TReglement Repertoire = new TReglement();

            Repertoire.Traitment = Source;

            Repertoire.Monnaies.Parites.Date_Ref = DateParite;

            // Matches a payment whose behaviour group, taken from the masked flag, equals CR.
            Repertoire.Read(string.Format("reglement.flag & {0} = '{1}'", (int)ComportementReglement.Type_Reglement, (int)CR)); ;

            return Repertoire;
        }

        /// <summary>
        /// When Autre is zero, flag &amp; 0 = '0' is true for every row, and this overload matches
        /// the same rows as the one above.
        /// </summary>
        public static TReglement CreateOnCR(ComportementReglement CR, ComportementReglement Autre, DateTime DateParite, SQLDirectReader Source)
        {
            TReglement Repertoire = new TReglement();

            Repertoire.Traitment = Source;

            Repertoire.Monnaies.Parites.Date_Ref = DateParite;

            // Also requires every bit of Autre to be set in the flag.
            Repertoire.Read(string.Format("reglement.flag & {0} = '{1}' AND reglement.flag & {2} = '{2}'", (int)ComportementReglement.Type_Reglement, (int)CR, (int)Autre)); ;

            return Repertoire;
        }


        // The views of the behaviour flag (reglement.flag) that the till (093 Ventes) reads, each
        // named on an existing ComportementReglement member: the sign, the way the amount is
        // entered and the currency (DefineComportement), the nature of the payment
        // (NatureComportement: values of the Commande field for closing, credit note and
        // summary) and the payment types (TComportementReglement).
        public static class DefineComportement
        {
            /// <summary>
            /// These are aliases, not new bits. The same value can appear under several names:
            /// ModRegPlus and NatureComportement.Compteur are both Positif.
            /// </summary>
            public const ComportementReglement SensModReg = ComportementReglement.Comportement;
            public const ComportementReglement ModRegPlus = ComportementReglement.Positif;
            public const ComportementReglement ModRegMoins = ComportementReglement.Negatif;
            public const ComportementReglement ModRegLibre = ComportementReglement.Normal;
            public const ComportementReglement VerseDollar = ComportementReglement.SDMonnaies;
            public const ComportementReglement LiDollarise = ComportementReglement.Devise;
            public const ComportementReglement ForceEuro = ComportementReglement.MontantFix;
            /// <summary>
            /// TypeSaisie combines three entry-mode bits into a mask. Remboursement is the case
            /// where DoubleChamp and PasTouche are both set inside that mask, so it is read by
            /// masking with TypeSaisie and comparing the result.
            /// </summary>
            public const ComportementReglement TypeSaisie = ComportementReglement.DoubleChamp | ComportementReglement.PasTouche | ComportementReglement.SaisieAuto;
            public const ComportementReglement SaisieAutre = ComportementReglement.DoubleChamp;
            public const ComportementReglement SaisieMontant = ComportementReglement.SaisieAuto;
            public const ComportementReglement SaisieDevise = ComportementReglement.PasTouche;
            public const ComportementReglement Remboursement = ComportementReglement.DoubleChamp | ComportementReglement.PasTouche;
        }

        public static class NatureComportement
        {
            public const ComportementReglement Nature = ComportementReglement.Commande;
            public const ComportementReglement FinDeVente = ComportementReglement.Fin;
            /// <summary>
            /// Bilan has every bit of Avoir set plus one more. A test of the form (flag &amp;
            /// Avoir) == Avoir therefore also holds for Bilan, and the two can only be told apart
            /// by masking with Nature and comparing for equality.
            /// </summary>
            public const ComportementReglement Avoir = (ComportementReglement)0x20000000;
            public const ComportementReglement Bilan = (ComportementReglement)0x28000000;
            public const ComportementReglement Annexe = ComportementReglement.Virtuel;
            public const ComportementReglement Compteur = ComportementReglement.Positif;
            public const ComportementReglement ComptePlus = ComportementReglement.Negatif;
            public const ComportementReglement Monnaies = ComportementReglement.Espece;
        }

        public static class TComportementReglement
        {
            /// <summary>
            /// This is the same mask the TModRegs searches and CreateOnCR apply to the flag before
            /// comparing it with a payment type.
            /// </summary>
            public const ComportementReglement MasqueType = ComportementReglement.Type_Reglement;
            public const ComportementReglement Cheque = ComportementReglement.Cheque;
            public const ComportementReglement BonCDiffere = ComportementReglement.Date;
            public const ComportementReglement Carte = ComportementReglement.CarteCredit;
            public const ComportementReglement CarteCadeau = ComportementReglement.BonCadeaux;
            public const ComportementReglement Espece = ComportementReglement.Espece;
        }
    }


}
