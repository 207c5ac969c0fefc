/*
 * Abstract customer family record keyed by _I_No_FamilleClient. It holds a magasin, an address
 * key, a sector key, a creation date, a quarantine state, and a Flag integer that packs two enums
 * into bit fields. Six totals live in _C_Total fields and are exposed read-only. InstructionWrite
 * strips the totals from an InstructionIU field list so that write does not carry them. Setters
 * raise _Modifier only on a real change, and only No_Magasin lowercases its value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- FamilleClient
    public abstract class AFamilleClient : TClassWrite
    {
        internal string _I_No_FamilleClient = "";
        internal string _C_No_Magasin;
        internal string _C_No_Adresses;
        /// <summary>
        /// "%nil%" is set on the field, so a new object starts with it without being flagged as
        /// modified.
        /// </summary>
        internal string _C_No_SecteurCom = "%nil%";
        internal DateTime _C_Date_Create;
        internal int _C_Flag;
        internal int _C_Quarantaine;

        internal decimal _C_TotalAvoir;
        internal decimal _C_TotalCredit;
        internal decimal _C_TotalArrhes;
        internal decimal _C_TotalAcompte;
        internal decimal _C_TotalBonCad;
        internal decimal _C_TotalChCad;

        [NonWrited]
        internal TAdresses _Adresses = new TAdresses();

        /// <summary>
        /// These totals have no setters, so they change only through the internal fields.
        /// </summary>
        public decimal TotalAvoir { get { return _C_TotalAvoir; } }
        public decimal TotalCredit { get { return _C_TotalCredit; } }
        public decimal TotalArrhes { get { return _C_TotalArrhes; } }
        public decimal TotalAcompte { get { return _C_TotalAcompte; } }
        public decimal TotalBonCad { get { return _C_TotalBonCad; } }
        public decimal TotalChCad { get { return _C_TotalChCad; } }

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
        public string No_Adresses
        {
            get { return _C_No_Adresses; }
            set
            {
                if (_C_No_Adresses != value)
                {
                    _C_No_Adresses = value;
                    _Modifier = true;
                }
            }
        }
        public string No_SecteurCom
        {
            get { return _C_No_SecteurCom; }
            set
            {
                if (_C_No_SecteurCom != value)
                {
                    _C_No_SecteurCom = value;
                    _Modifier = true;
                }
            }
        }
        public int Flag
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
        public TypeCompte TCompte
        {
            // Reads bit 0 of Flag. Example: Flag 7 (binary 00111) gives TCompte 1.
            get { return (TypeCompte)(_C_Flag & 1); }
            set
            {
                if ((_C_Flag & 1) != (int)value)
                {
                    // Clears bit 0 and then adds the value, so value must be 0 or 1: Flag 6 set to
                    // 1 becomes 7. Larger values would spill into the TClient bits.
                    _C_Flag = (_C_Flag & ~1) + (int)value;
                    _Modifier = true;
                }
            }
        }
        public string No_Magasin
        {
            get { return _C_No_Magasin; }
            set
            {
                if (_C_No_Magasin != value.ToLower())
                {
                    _C_No_Magasin = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public DateTime Date_Create
        {
            get { return _C_Date_Create; }
            set
            {
                if (_C_Date_Create != value)
                {
                    _C_Date_Create = value;
                    _Modifier = true;
                }
            }
        }
        public TypeClient TClient
        {
            // Mask 30 is binary 11110, which covers bits 1 to 4. Example: Flag 7 gives TClient 6.
            get { return (TypeClient)(_C_Flag & 30); }
            set
            {
                if ((_C_Flag & 30) != (int)value)
                {
                    // Clears bits 1 to 4 and adds value, so value must use only those bits (an
                    // even number up to 30). Bit 0 and the bits above 4 are preserved. Example:
                    // Flag 7 set to 8 gives 1 + 8 = 9.
                    _C_Flag = (_C_Flag & ~30) + (int)value;
                    _Modifier = true;
                }
            }
        }

        public TAdresses Adresses
        {
            get
            {
                return _Adresses;
            }
        }

        /// <summary>
        /// Read-only; the key is set only through the internal field.
        /// </summary>
        public string No_FamilleClient
        {
            get
            {
                return _I_No_FamilleClient;
            }
        }

        public override Instructions InstructionWrite()
        {
            Instructions Inst = base.InstructionWrite();   

            // Tests the inherited Instruction member, not the returned Inst, and acts only when it
            // is an InstructionIU.
            if (Instruction != null && Instruction is InstructionIU)
            {
                InstructionIU IU = Instruction as InstructionIU;

                // Each total column is looked up by its lowercase name and removed. The six
                // removals match the six _C_Total fields.
                IU.Fields.Remove(IU.Fields.ReturnObject("totalavoir"));
                IU.Fields.Remove(IU.Fields.ReturnObject("totalcredit"));
                IU.Fields.Remove(IU.Fields.ReturnObject("totalarrhes"));
                IU.Fields.Remove(IU.Fields.ReturnObject("totalacompte"));
                IU.Fields.Remove(IU.Fields.ReturnObject("totalboncad"));
                IU.Fields.Remove(IU.Fields.ReturnObject("totalchcad"));
            }

            return Inst;
        }
    }
    // -- XML include end -- FamilleClient
}
