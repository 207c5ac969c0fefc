/*
 * Movement lines and their collection. TLigMvts loads every line that shares a ligmulti value.
 * Each line keeps its crit-mod object and its movement details. The write links the line's
 * instruction id into the crit-mod's insert. When the line itself is an update, the detail inserts
 * are flagged to force the master update.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class TLigMvts : TClassWrites<TLigMvt>
    {
        #region "Functions"

        public static TLigMvts CreateLigMvts(String LigMulti, SQLDirectReader Source)
        {
            TLigMvts x = new TLigMvts();
            x.Traitment = Source;
            // A subquery selects the line numbers whose ligmulti matches. Quotes are doubled and
            // null is treated as empty.
            x.Read(String.Format("ligmvt.no_ligmvt IN(SELECT no_ligmvt FROM ligmvt WHERE ligmulti = '{0}')", (LigMulti ?? "").Replace("'", "''")));

            return x;
        }

        #endregion
    }

    public class TLigMvt : ALigMvt
    {
        [NonWrited, NonReaded]
        internal SCritMod _CritMod;
        internal TDetMvts _DetMvts = new TDetMvts();


        public TDetMvts DetMvts
        {
            get { return _DetMvts; }
        }


        public SCritMod CritMod
        {
            get { return _CritMod; }
        }


        /// <summary>
        /// Sets the internal number directly, without marking the row modified.
        /// </summary>
        public void SetNoInterne(String no_interne)
        {
            _I_No_LigMvt = no_interne;
        }




        /// <summary>
        /// Loads the line attached to the given crit-mod number, with the same quote doubling.
        /// </summary>
        public static TLigMvt CreateLigMvt(String No_Critmod, SQLDirectReader Source)
        {
            TLigMvt x = new TLigMvt();
            x.Traitment = Source;
            x.Read(String.Format("ligmvt.no_critmod = '{0}'", (No_Critmod ?? "").Replace("'", "''")));

            return x;
        }
        /// <summary>
        /// The reference is always stored. The row is marked modified only if the number differs.
        /// </summary>
        public void SetCritMod(SCritMod CritMod)
        {
            _CritMod = CritMod;
            if (No_Critmod != _CritMod.No_Interne)
            {
                No_Critmod = _CritMod.No_Interne;
                _Modifier = true;
            }
        }


        public override Instructions InstructionWrite()
        {
            this.AutoClean();
            Instructions x = base.InstructionWrite();

            // Only when the crit-mod produced an insert does its Liens list get this line's
            // instruction id.
            if (_CritMod != null && _CritMod._Instruction != null && _CritMod._Instruction is InstructionInsert)
            {
                (_CritMod._Instruction as InstructionInsert).Liens.Add(_Instruction.IdInsttruction);
            }

            // An update of the line turns each child insert aimed at the details table into a
            // forced master update, compared without regard to case.
            if (this.Instruction is InstructionUpdate)
            {
                foreach (Instruction i in this.Instruction.Instructions)
                    if (i is InstructionInsert && i.Table.ToLower() == this.DetMvts.GetNameTable().ToLower())
                    {
                        (i as InstructionIU).ForceUpdateMaster = true;
                    }

            }

            return x;
        }
    }
}
