/*
 * Reads and writes gift vouchers through the TClassWrite base. TBons factories load vouchers
 * issued on a sale line, vouchers used by that line's payments, or vouchers tied to a list of
 * payment numbers, and TBon factories load one voucher by number or by a voucher-type code.
 * Setters raise _Modifier only on a real change, while N_Retour changes only through SetN_Retour,
 * which also raises a private flag. InstructionWrite emits the code's instruction first, nests the
 * voucher's under it and drops n_retour unless that flag is set. SetCarte copies the member from a
 * loaded card or clears it.
 */
using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TBons : TClassWrites<TBon>
    {
        /// <summary>
        /// Example: if sale line x has two payment rows, the vouchers whose no_modreg matches
        /// either of their numbers are loaded.
        /// </summary>
        public static TBons CreateOnLigVte(string No_LigVte, SQLDirectReader Source)
        {
            TBons Bons = new TBons();
            Bons.Traitment = Source;
            // Vouchers used by the payment lines of the given sale line.
            Bons.Read(string.Format("bon.no_modreg IN(SELECT no_modreg FROM modreg WHERE no_ligvte = '{0}')", (No_LigVte ?? "").Replace("'", "''")));

            return Bons;
        }

        public static TBons CreateOnNo_LigVte(string No_LigVte, SQLDirectReader Source)
        {
            TBons Bons = new TBons();
            Bons.Traitment = Source;
            // Vouchers issued on the given sale line.
            Bons.Read(string.Format("bon.no_ligvte = '{0}'", (No_LigVte ?? "").Replace("'", "''")));

            return Bons;
        }

        /// <summary>
        /// The whole list becomes one IN condition, so vouchers tied to any listed payment are
        /// loaded together.
        /// </summary>
        public static TBons CreateOnModReg(List<string> ListModReg, SQLDirectReader Source)
        {
            TBons Bons=new TBons();
            Bons.Traitment = Source;
            Bons.Read(string.Format("bon.no_modreg IN({0})", StringSQL.GenerationIN(ListModReg)));
            return Bons;
        }
    }


    /// <summary>
    /// Gift voucher. "%nil%" defaults mean no member, sale line, payment or order is linked.
    /// </summary>
    public class TBon : TClassWrite
    {
        internal string _I_No_Bon = "";
        internal string _C_No_Code;
        internal string _C_No_Membre = "%nil%";
        internal string _C_No_LigVte = "%nil%";
        internal string _C_No_Monnaies;
        internal DateTime _C_Date_Emis = DateTime.MinValue;
        internal DateTime _C_Date_Retour = DateTime.MinValue;
        internal decimal _C_Montant;
        /// <summary>
        /// Type_Bon and Quarantaine keep their enum as its underlying int, and the properties cast
        /// in both directions.
        /// </summary>
        internal int _C_Type_Bon = 0;
        /// <summary>
        /// Raised only by SetN_Retour and read by InstructionWrite.
        /// </summary>
        private bool _N_Retour = false;
        internal int _C_N_Retour = 0;
        internal int _C_Flag = 0;
        /// <summary>
        /// Unlike LCarte, whose validity defaults to MaxValue, a voucher's validity starts at
        /// MinValue.
        /// </summary>
        internal DateTime _C_Date_Validite = DateTime.MinValue;
        internal string _C_No_ModReg = "%nil%";
        internal string _C_Libelle;
        internal int _C_Quarantaine = 0;
        internal string _C_No_Si_EntCdeCli = "%nil%";
        /// <summary>
        /// Although marked NonWrited, the code still gets written, because InstructionWrite adds
        /// its instruction explicitly.
        /// </summary>
        [NonWrited]
        private BCode _Code = new BCode();
        [NonWrited]
        private LMonnaies _Monnaies = new LMonnaies();

        public TBon()
            :base()
        {
            // Distinct aliases keep the currency, parity and code joins from clashing with other
            // tables in the same query.
            this._Monnaies.AliasTable = "mbon";
            this._Monnaies.Parites.AliasTable = "pbon";
            this._Code.AliasTable = "cbon";
        }

        public LMonnaies Monnaies
        {
            get
            {
                return this._Monnaies;
            }
        }

		/// <summary>
		/// The enum is compared by its int value, so assigning the current state leaves the voucher
		/// unmodified.
		/// </summary>
		public RepCommon.TypeQuarantaine Quarantaine
		{
			get {return (RepCommon.TypeQuarantaine)this._C_Quarantaine;}
			set
			{
				if (this._C_Quarantaine != (int)value)
				{
					this._C_Quarantaine = (int)value;
					this._Modifier = true;
				}
			}
		}

		public string Libelle
		{
            get { return this._C_Libelle; }
			set
			{
				if (this._C_Libelle != value)
				{
					this._C_Libelle = value;
					this._Modifier = true;
				}
			}
		}

        /// <summary>
        /// %nil% is an ordinary string here, so setting null over it counts as a change.
        /// </summary>
        public string No_LigVte
        {
            get { return this._C_No_LigVte; }
            set
            {
                if (this._C_No_LigVte != value)
                {
                    this._C_No_LigVte = value;
                    this._Modifier = true;
                }
            }
        }

        public string No_Si_EntCdeCli
        {
            get { return this._C_No_Si_EntCdeCli; }
            set
            {
                if (this._C_No_Si_EntCdeCli != value)
                {
                    this._C_No_Si_EntCdeCli = value;
                    this._Modifier = true;
                }
            }
        }

        public string No_ModReg
        {
            get { return this._C_No_ModReg; }
            set
            {
                if (this._C_No_ModReg != value)
                {
                    this._C_No_ModReg = value;
                    this._Modifier = true;
                }
            }
        }

		public BCode Code
        {
			get {return this._Code;}
        }

		public string No_Code
		{
			get {return this._C_No_Code;}
			set
			{
				if (this._C_No_Code != value)
				{
					this._C_No_Code = value;
					this._Modifier = true;
				}
			}
		}

        public string No_Monnaies
        {
            get { return this._C_No_Monnaies; }
            set
            {
                if (this._C_No_Monnaies != value)
                {
                    this._C_No_Monnaies = value;
                    this._Modifier = true;
                }
            }
        }

        public string No_Membre
        {
            get { return this._C_No_Membre; }
            set
            {
                if (this._C_No_Membre != value)
                {
                    this._C_No_Membre = value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime Date_Emis
        {
            get { return this._C_Date_Emis; }
            set
            {
                if (this._C_Date_Emis != value)
                {
                    this._C_Date_Emis = value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime Date_Retour
        {
            get { return this._C_Date_Retour; }
            set
            {
                if (this._C_Date_Retour != value)
                {
                    this._C_Date_Retour = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal Montant
        {
            get { return this._C_Montant; }
            set
            {
                if (this._C_Montant != value)
                {
                    this._C_Montant = value;
                    this._Modifier = true;
                }
            }
        }

		public TType_Bon Type_Bon
        {
			get {return (TType_Bon)this._C_Type_Bon;}
			set
			{
				if (this._C_Type_Bon != (int)value)
				{
					this._C_Type_Bon = (int)value;
					this._Modifier = true;
				}
			}
        }

        public int N_Retour
        {
            get { return this._C_N_Retour; }
        }

        /// <summary>
        /// N_Retour can only be set through this method. The flag records that it changed so the
        /// write keeps it.
        /// </summary>
        public void SetN_Retour(int N_Retour)
        {
            // Example: with N_Retour at 2, SetN_Retour(2) changes nothing and n_retour is still
            // dropped on write. SetN_Retour(3) stores 3 and keeps it in the write.
            if (this._C_N_Retour != N_Retour)
            {
                this._C_N_Retour = N_Retour;
                this._Modifier = true;
                this._N_Retour = true;
            }
        }

        public int Flag
        {
            get { return this._C_Flag; }
            set
            {
                if (this._C_Flag != value)
                {
                    this._C_Flag = value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime Date_Validite
        {
            get { return this._C_Date_Validite; }
            set
            {
                if (this._C_Date_Validite != value)
                {
                    this._C_Date_Validite = value;
                    this._Modifier = true;
                }
            }
        }

        /// <summary>
        /// A null number is read as empty and quotes are doubled, so the filter becomes bon.no_bon
        /// = ''.
        /// </summary>
        public static TBon CreateOnBon(string No_Bon, SQLDirectReader Source)
        {
            TBon Bon = new TBon();
            Bon.Traitment = Source;
            Bon.Read("bon.no_bon = '" + (No_Bon ?? "").Replace("'", "''") + "'");

            return Bon;
        }

        /// <summary>
        /// With no code of that value and type, the equality compares against NULL and no voucher
        /// loads. The enum's int value is quoted as text in the filter.
        /// </summary>
        public static TBon CreateOnCode(String Code, SQLDirectReader Source)
        {
            TBon Bon = new TBon();
            Bon.Traitment = Source;
            // Only codes of type BON match.
            Bon.Read(string.Format("bon.no_code  = (SELECT no_code FROM code WHERE code = '{0}' AND type = '{1}')", (Code ?? "").Replace("'", "''"), (int)RepCommon.TTypeDeCode.Bon));

            return Bon;
        }

        public override Instructions InstructionWrite()
        {
            // AutoClean runs before any instruction is built, as in TCarteMagasin's override.
            AutoClean();

            Instructions Instructions = new Instructions();

			// The code is written first. The voucher's instruction is nested under it so it
			// follows its code.
			Instructions.Add(this._Code.InstructionWrite());
			
			// Count stays 0 when the code produced no instruction, and the voucher's instruction
			// then sits at top level.
			if (Instructions.Count > 0)
				Instructions[0].Instructions.Add(base.InstructionWrite());
			else
				Instructions.Add(base.InstructionWrite());
			
            // Unless SetN_Retour changed it, n_retour is removed from the written fields, so the
            // stored value is left untouched.
            if (this.Instruction != null && !_N_Retour)
            {
				// Instruction is cast to InstructionIU to reach its field list. A null lookup
				// result leaves the fields unchanged.
				Field F = ((TChamps<Field>)((InstructionIU)this.Instruction).Fields).ReturnObject("n_retour");
				
            	if (F != null)
            		((TChamps<Field>)((InstructionIU)this.Instruction).Fields).Remove(F);
            }

            // The returned list holds the code's instructions with the voucher nested in the
            // first, or only the voucher's instruction when the code gave none.
            return Instructions;
        }

        /// <summary>
        /// Takes the member from the card. A card or member that was not read clears the link to
        /// "%nil%".
        /// </summary>
        public void SetCarte(LCarte Carte)
        {
            // Writes _C_No_Membre directly instead of through No_Membre, with the same rule of
            // raising _Modifier only when the number differs. Example: a read card whose read
            // member has number m1 stores m1, while passing null when the link is already %nil%
            // changes nothing.
            if(Carte != null && Carte.ReadOk())
            {
                if (Carte.Membre != null && Carte.Membre.ReadOk())
                {
                    if (this._C_No_Membre != Carte.Membre.No_Interne)
                    {
                        this._C_No_Membre = Carte.Membre.No_Interne;
                        this._Modifier = true;
                    }
                }
                else if (this._C_No_Membre != "%nil%")
                {
                    this._C_No_Membre = "%nil%";
                    this._Modifier = true;
                }
            }
            else if (this._C_No_Membre != "%nil%")
            {
                this._C_No_Membre = "%nil%";
                this._Modifier = true;
            }

        }

    }
}
