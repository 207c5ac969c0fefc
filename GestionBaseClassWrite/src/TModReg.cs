/*
 * Represents a payment line of a sale, tying a sale line to a payment type and optionally to a
 * voucher and a card, with "%nil%" marking an absent voucher or card. The related TReglement, TBon
 * and TCP_Carte references are kept in step with the stored numbers by the Set methods.
 * InstructionWrite writes the line and then the emitted voucher, either nested under the line's
 * instruction or on its own, and finally may lock a single-use card. SetSi_EntCdeCli must run
 * before SetBonEmis, because the order number is copied onto the voucher at that point.
 */
using RepGestionBase.Replication;
using RepCommon;
using System;

namespace GestionBase.ClassWrite
{
    public class TModReg : TClassWrite
    {
        internal string _I_No_ModReg = "";
        internal string _C_No_LigVte = "";
        internal string _C_No_Reglement = "";
        internal string _C_No_Bon = "%nil%";
        internal decimal _C_Rg;
        internal decimal _C_ValeurDevise;
        internal DateTime _C_Date_Reg = DateTime.MinValue;
        internal string _C_TransacId = "";
        internal DateTime _C_Date_Dif = DateTime.MinValue;
        internal string _C_No_CP_Carte = "%nil%";
        internal int _C_Quarantaine;

        /// <summary>
        /// Voucher emitted by this payment; it is marked NonWrited and NonReaded, whereas the three
        /// objects below are only NonWrited.
        /// </summary>
        [NonWrited]
        [NonReaded]
        internal TBon _BonEmit;

        [NonWrited]
        internal TReglement _Reglement = new TReglement();
        [NonWrited]
        internal TBon _BonRetour = new TBon(); //Bon de retour existant ou généré
        [NonWrited]
        internal TCP_Carte _CP_Carte = new TCP_Carte();

        public string No_Profil = "";

        private bool _VerrouTPE;
        public bool CreationCarte = false;

        /// <summary>
        /// Stays "%nil%" until SetSi_EntCdeCli gives it a non-empty value; only SetBonEmis reads
        /// it.
        /// </summary>
        private string _No_Si_EntCdeCli = "%nil%";

        public bool VerrouTPE
        {
            get { return _VerrouTPE; }
        }

        public TCP_Carte CP_Carte
        {
            get { return _CP_Carte; }
        }

        public string No_CP_Carte
        {
            get { return _C_No_CP_Carte; }
            set
            {
                if (_C_No_CP_Carte != value)
                {
                    _C_No_CP_Carte = value;
                    _Modifier = true;
                }
            }
        }


        public TBon BonEmit { get { return _BonEmit; } }

        public TBon BonRetour { get { return _BonRetour; } }

        public TypeQuarantaine Quarantaine
        {
            get { return (TypeQuarantaine)_C_Quarantaine; }
            set
            {
                if (_C_Quarantaine != (int)value)
                {
                    _C_Quarantaine = (int)value;
                    _Modifier = true;
                }
            }
        }

        public string No_LigVte
        {
            get { return _C_No_LigVte; }
            set
            {
                if (_C_No_LigVte != value)
                {
                    _C_No_LigVte = value;
                    _Modifier = true;
                }
            }
        }

        public string No_Reglement
        {
            get { return _C_No_Reglement; }
            set
            {
                if (_C_No_Reglement != value)
                {
                    _C_No_Reglement = value;
                    _Modifier = true;
                }
            }
        }

        public string TransacId
        {
            get { return _C_TransacId; }
            set
            {
                if (_C_TransacId != value)
                {
                    _C_TransacId = value;
                    _Modifier = true;
                }
            }
        }

        public DateTime Date_Reg
        {
            get { return _C_Date_Reg; }
            set
            {
                if (_C_Date_Reg != value)
                {
                    _C_Date_Reg = value;
                    _Modifier = true;
                }
            }
        }

        public string No_Bon
        {
            get { return _C_No_Bon; }
            set
            {
                if (_C_No_Bon != value)
                {
                    _C_No_Bon = value;
                    _Modifier = true;
                }
            }
        }

        public decimal Rg
        {
            get { return _C_Rg; }
            set
            {
                if (_C_Rg != value)
                {
                    _C_Rg = value;
                    _Modifier = true;
                }
            }
        }

        public decimal ValeurDevise
        {
            get { return _C_ValeurDevise; }
            set
            {
                if (_C_ValeurDevise != value)
                {
                    _C_ValeurDevise = value;
                    _Modifier = true;
                }
            }
        }

        public System.DateTime Date_Dif
        {
            get { return _C_Date_Dif; }
            set
            {
                if (_C_Date_Dif != value)
                {
                    _C_Date_Dif = value;
                    _Modifier = true;
                }
            }
        }

        public TReglement Reglement { get { return _Reglement; } }

        public TModReg()
        {
            // The return voucher is joined on modreg.no_bon = bon.no_bon, and the card's
            // parameters use a LEFT join, which keeps rows that have no matching card.
            _BonRetour.AddOn = "modreg.no_bon = bon.no_bon";
            _CP_Carte.CP_Param.Jointure = "LEFT";
        }

        public void SetReglement(TReglement Reglement)
        {
            _Reglement = Reglement;

            // A null Reglement throws here; the No_Reglement setter already flags the change.
            if (No_Reglement != _Reglement.No_Interne)
            {
                No_Reglement = _Reglement.No_Interne;
                _Modifier = true;
            }
        }

        public void SetBonRetour(TBon Bon)
        {
            _BonRetour = Bon;
            // Passing null clears the reference and resets No_Bon to "%nil%"; otherwise No_Bon
            // follows the voucher's number.
            if (_BonRetour != null)
            {
                if (No_Bon != _BonRetour.No_Interne)
                {
                    No_Bon = _BonRetour.No_Interne;
                    _Modifier = true;
                }
            }
            else if (No_Bon != "%nil%")
            {
                No_Bon = "%nil%";
                _Modifier = true;
            }
        }

        public void SetBonEmis(TBon Bon)
        {
            _BonEmit = Bon;

            // The voucher is stamped with this payment's number and the order number only when
            // No_Bon differs from the voucher's number; when they already match, nothing is
            // stamped.
            if (No_Bon != _BonEmit.No_Interne)
            {
                _BonEmit.No_ModReg = No_Interne;
                _BonEmit.No_Si_EntCdeCli = _No_Si_EntCdeCli;
                _Modifier = true;
            }
        }

        public override RepGestionBase.Replication.Instructions InstructionWrite()
        {
            AutoClean();
            Instructions result = base.InstructionWrite();
            // When the payment itself produced instructions, the voucher's instructions are nested
            // as children of its Instruction and linked to it. Otherwise the voucher receives this
            // payment's number and its instructions are added at top level.
            if (result.Count > 0)
            {
                if (_BonEmit != null)
                {
                    Instruction.Instructions.Add(_BonEmit.InstructionWrite());

                    if (_BonEmit.Instruction != null)
                    {
                        Instruction.Liens.Add(_BonEmit.Instruction.IdInsttruction);
                    }
                }
            }
            else
            {
                if (_BonEmit != null)
                {
                    _BonEmit.No_ModReg = No_Interne;
                    result.Add(_BonEmit.InstructionWrite());
                }
            }

            ///si le règlement n'est pas encore validé et qu'il s'agit d'une carte utiisable une seul foi
            ///nous verouillons la carte pour éviter les doubles
            if (_C_No_CP_Carte != "%nil%" && _C_No_CP_Carte != ""
                && ((int)Reglement.ComportementReglement & 0x7F80000) == 0x880000
                && CP_Carte.CP_Param.OptionCarte.UtilisableUneFois)
            {
                // Added only when all three conditions hold: the card number is neither "%nil%"
                // nor "", the bits of ComportementReglement under mask 0x7F80000 equal exactly
                // 0x880000, and the card option is single-use. It sets verrou to true on that card
                // row, after every other instruction.
                InstructionUpdate instr = new InstructionUpdate("cp_carte", new Field[] { new Field("verrou", true) }, _C_No_CP_Carte);
                result.Add(instr);
            }

            return result;
        }

        /// <summary>
        /// Only this method writes _VerrouTPE in this class, and it only sets it to true.
        /// </summary>
        public void ActiveVerrouTPE()
        {
            _VerrouTPE = true;
        }

        public void SetCP_Carte(TCP_Carte CP_Carte)
        {
            // A null card resets No_CP_Carte to "%nil%" and puts a fresh TCP_Carte in place, so
            // CP_Carte is not null after this call.
            if (CP_Carte != null)
            {
                No_CP_Carte = CP_Carte.No_Interne;
                _CP_Carte = CP_Carte;
            }
            else
            {
                No_CP_Carte = "%nil%";
                _CP_Carte = new TCP_Carte();
            }
        }

        public void SetSi_EntCdeCli(string No_Si_EntCdeCli)
        {
            // An empty string is stored as "%nil%" so that it matches the marker used for an
            // absent link.
            if (No_Si_EntCdeCli == "")
                _No_Si_EntCdeCli = "%nil%";
            else
                _No_Si_EntCdeCli = No_Si_EntCdeCli; ;
        }
    }
}
