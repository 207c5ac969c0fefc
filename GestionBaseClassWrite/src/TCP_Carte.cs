/*
 * A card row (cp_carte) with its barcode (PCode) and its parameter set (TCP_Param). A card is
 * loaded by key, or by barcode through a first query that finds the key, or built new from
 * OptionCP. OptionCP decides the validity date, the barcode mask, the value cap and a time-bound
 * percentage bonus. IsValide checks a store against the parameter set and a sale date against the
 * validity date. A write puts the barcode's instruction first and nests the card's own write under
 * it when the barcode produced one.
 */
using System;
using System.Data;
using System.Windows;

using RepGestionBase.Replication;
using RepGestionSQL;

using GestionBase.Carte;

namespace GestionBase.ClassWrite
{
    public class TCP_Carte : TClassWrite
    {
        internal string _I_No_Cp_Carte = "";
        internal string _C_No_Code;
        internal string _C_No_Cp_Param;
        internal DateTime _C_Date_Emit;
        internal DateTime _C_Date_Depart;
        internal decimal _C_Valeur;
        internal string _C_Code;
        internal bool _C_Vendue;
        internal bool _C_Verrou;

        /// <summary>
        /// "%nil%" stands for no member; the factory stores it when it is given an empty member
        /// number.
        /// </summary>
        internal string _C_No_Membre = "%nil%";
        /// <summary>
        /// DateTime.MinValue means no expiry: IsValide accepts any date for it.
        /// </summary>
        internal DateTime _C_Date_Validite = DateTime.MinValue;

        internal DateTime _C_Date_Passage = DateTime.MinValue;


        [NonWrited()]
        internal PCode _Code = new PCode();

        [NonWrited()]
        private TCP_Param _CP_Param = new TCP_Param();

        public TCP_Param CP_Param
        {
            get { return _CP_Param; }
        }

        public PCode CodeBarre
        {
            get { return _Code; }
        }

        public string No_Code
        {
            get { return _C_No_Code; }
            set
            {
                if (_C_No_Code != value)
                {
                    _C_No_Code = value;
                    _Modifier = true;
                }
            }
        }

        public string No_Cp_Param
        {
            get { return _C_No_Cp_Param; }
            set
            {
                if (_C_No_Cp_Param != value)
                {
                    _C_No_Cp_Param = value;
                    _Modifier = true;
                }
            }
        }

        public string No_Membre
        {
            get { return _C_No_Membre; }
            set
            {
                if (_C_No_Membre != value)
                {
                    _C_No_Membre = value;
                    _Modifier = true;
                }
            }
        }

        public DateTime Date_Emit
        {
            get { return _C_Date_Emit; }
            set
            {
                if (_C_Date_Emit != value)
                {
                    _C_Date_Emit = value;
                    _Modifier = true;
                }
            }
        }

        public DateTime Date_Depart
        {
            get { return _C_Date_Depart; }
            set
            {
                if (_C_Date_Depart != value)
                {
                    _C_Date_Depart = value;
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

        public DateTime Date_Passage
        {
            get { return _C_Date_Passage; }
            set
            {
                if (_C_Date_Passage != value)
                {
                    _C_Date_Passage = value;
                    _Modifier = true;
                }
            }
        }

        public decimal Valeur
        {
            get { return _C_Valeur; }
            set
            {
                if (_C_Valeur != value)
                {
                    _C_Valeur = value;
                    _Modifier = true;
                }
            }
        }

        public string Code
        {
            get { return _C_Code; }
            set
            {
                // The code is stored lower-case and compared after lowering, so setting "ABCD"
                // over "abcd" marks nothing.
                if (_C_Code != value.ToLower())
                {
                    _C_Code = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public bool Vendue
        {
            get { return _C_Vendue; }
            set
            {
                if (_C_Vendue != value)
                {
                    _C_Vendue = value;
                    _Modifier = true;
                }
            }
        }

        public bool Verrou
        {
            get { return _C_Verrou; }
            set
            {
                if (_C_Verrou != value)
                {
                    _C_Verrou = value;
                    _Modifier = true;
                }
            }
        }


        public static TCP_Carte CreateCP_Carte(string No_CP_Carte, SQLDirectReader Source)
        {
            TCP_Carte Repertoire = new TCP_Carte();

            Repertoire.Traitment = Source;

            // A null key becomes empty and apostrophes are doubled, which keeps the key inside the
            // SQL literal.
            Repertoire.Read("cp_carte.no_cp_carte = '" + (No_CP_Carte ?? "").Replace("'", "''") + "'");

            return Repertoire;
        }

        public static TCP_Carte CreateCP_CarteCode(string Code, SQLDirectReader Source)
        {
            String NoCP_Carte = "";

            // Spaces and leading zeros are dropped, so " 000457 " is looked up as "457".
            Code = Code.Trim().TrimStart(new char[] { '0' });
            
            // The barcode text is escaped the same way before it enters the query.
            SQLDirectReader SqlCp_Carte = new SQLDirectReader(Source.SQLConnection, string.Format("SELECT cc.no_cp_carte FROM cp_carte AS cc LEFT JOIN code AS c ON(c.no_code = cc.no_code) WHERE c.code = '{0}' AND c.type = 11", Code.Replace("'", "''")));
            SqlCp_Carte.DatasTraitment += (Reader, SqlDataResult) =>
            {
                // If several cards match, each row overwrites NoCP_Carte, so the last one read is
                // kept.
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    NoCP_Carte = SqlDataResult.DataReader.GetString(0);
                }
            };
            SqlCp_Carte.Execute(Source);

            // No match returns null rather than an empty card.
            if (NoCP_Carte == "")
                return null;

            // The key found here drives a second read that loads the full card.
            return CreateCP_Carte(NoCP_Carte, Source);
        }

        /// <summary>
        /// Builds a new card in memory from the options; nothing is read from the database here.
        /// </summary>
        public static TCP_Carte CreateCP_Carte(OptionCP OptionCP, string No_Cp_Param, decimal Montant, DateTime Date, DateTime DateDepart, string CodeMP, String No_Membre, String CodeBarre)
        {
            TCP_Carte CP_Carte = new TCP_Carte();

            CP_Carte.No_Cp_Param = No_Cp_Param;
            CP_Carte.Date_Emit = Date;
            CP_Carte.Date_Depart = DateDepart;
            CP_Carte.Date_Passage = DateTime.MinValue;

            // Computed from the emission date, so both relative validity types count from Date.
            CP_Carte.Date_Validite = DateValidite(OptionCP, Date);

            // Without a barcode, a mask is set for generation: the configured FormatCode, or the
            // default mask when EncodageDefaut is true. A barcode that is given is used as the
            // code itself.
            if (CodeBarre == null)
            {
                if (OptionCP.EncodageDefaut == false)
                    CP_Carte.CodeBarre.AutoCodeBarres.Masque = OptionCP.FormatCode;
                else
                    CP_Carte.CodeBarre.AutoCodeBarres.Masque = "27<id>______<key>";
            }
            else
                CP_Carte.CodeBarre.Code = CodeBarre;

            // The cap applies before the bonus, and RecalculValeur may cap again. Example: with
            // MaxValue 100, an amount of 120 and a 10 percent bonus, 120 becomes 100 and then 110,
            // and goes back to 100 unless DebordementPlaton is true.
            if (OptionCP.ValeurMax && Montant > OptionCP.MaxValue)
                Montant = OptionCP.MaxValue;

            CP_Carte.Valeur = RecalculValeur(Montant, OptionCP, Date);

            // Keeps at most the first four characters, which the Code setter lowers: "ABCDEF"
            // becomes "abcd". A shorter code is kept whole.
            CP_Carte.Code = CodeMP.Substring(0, Math.Min(4, CodeMP.Length)); ;

            if (No_Membre != "")
                CP_Carte.No_Membre = No_Membre;
            else
                CP_Carte.No_Membre = "%nil%";

            return CP_Carte;
        }

        /// <summary>
        /// Fix takes the date from the OptionCP script. Both relative types add NombreDeJour days
        /// to the start of the given day, so 30 days from any time on a day gives midnight 30 days
        /// later. Any other type returns MinValue, which IsValide treats as never expiring.
        /// </summary>
        public static DateTime DateValidite(OptionCP OptionCP, DateTime DateVte)
        {
            switch (OptionCP.TypeValidite)
            {
                case GestionBase.Carte.Validite.Fix:
                    return TemplateObjet.API.FormatDate.ScriptDate(OptionCP.ScriptDate);
                case GestionBase.Carte.Validite.RelativeCreation:
                case GestionBase.Carte.Validite.RelativeVente:
                    return DateVte.Date.AddDays(OptionCP.NombreDeJour);
            }
            return DateTime.MinValue;
        }

        public static decimal RecalculValeur(decimal Montant, OptionCP OptionCP, DateTime Date)
        {
            // The bonus applies only when it is enabled and Date lies within the optional bounds,
            // with both ends inclusive; a missing bound sets no limit. P100 is a percentage: 50
            // with a P100 of 20 gives 60.
            if (OptionCP.ActiverBonus)
                if (!OptionCP.ADateDebut || OptionCP.DateDebut <= Date)
                    if (!OptionCP.ADateFin || OptionCP.DateFin >= Date)
                    {
                        Montant *= 1 + OptionCP.P100 / (decimal)100;
                        // With DebordementPlaton true, the bonus may take the value above
                        // MaxValue.
                        if (!OptionCP.DebordementPlaton)
                            if (OptionCP.ValeurMax && Montant > OptionCP.MaxValue)
                                Montant = OptionCP.MaxValue;
                    }

            return Montant;
        }

        public bool IsValide(String No_Magasin, DateTime DateVte)
        {
            // A store that is not listed in the card's parameter set fails first. Otherwise the
            // card holds while its validity date is on or after the sale day, or is MinValue. Only
            // the date part of DateVte is compared, so a validity date at midnight still passes at
            // any time on that day.
            if (CP_Param.CP_Magasins.MagasinExist(No_Magasin) == false)
                return false;
            else
                if (Date_Validite >= DateVte.Date || Date_Validite == DateTime.MinValue)
                    return true;
                else
                    return false;
        }

        public override Instructions InstructionWrite()
        {
            Instructions Instruction = new Instructions();

            // The barcode's write is added first. CodeBarre.Instruction is checked after that
            // call, so the check sees what the call left there.
            Instruction.Add(CodeBarre.InstructionWrite());
            // When the barcode holds an instruction, the card's own write goes into that
            // instruction's list instead of beside it.
            if (!(CodeBarre.Instruction is null))
                CodeBarre.Instruction.Instructions.Add(base.InstructionWrite());
            else
                Instruction.Add(base.InstructionWrite());

            return Instruction;
        }

        /// <summary>
        /// Sets both the key and the object, so IsValide and the written No_Cp_Param agree. The
        /// factories never call this method, so a card they return keeps an empty TCP_Param until
        /// it runs.
        /// </summary>
        public void SetCp_Param(TCP_Param CP_Param)
        {
            No_Cp_Param = CP_Param.No_Interne;
            _CP_Param = CP_Param;
        }
        
    }
}
