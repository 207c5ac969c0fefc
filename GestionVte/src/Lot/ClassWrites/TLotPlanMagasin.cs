/*
 * Models the link between a lot plan and a store, written as a lotplanmagasin link row through
 * InstInsLien, with a collection whose GetListMagasin pulls out the store numbers.
 */
using System.Collections.Generic;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionVte.Lot.ClassWrites
{
    public class TLotPlanMagasins : TClassWrites<TLotPlanMagasin>
    {
        /// <summary>
        /// Returns store numbers in enumeration order and keeps duplicates; an empty collection
        /// gives an empty list.
        /// </summary>
        public List<string> GetListMagasin()
        {
            List<string> Lst = new List<string>();
            foreach (TLotPlanMagasin LotPlanMagasin in this)
            {
                Lst.Add(LotPlanMagasin._I_No_Magasin);
            }
            return Lst;
        }

    }

    public class TLotPlanMagasin : TClassWrite
    {
        internal string _C_No_LotPlan = "";
        internal string _I_No_Magasin = "";

        public string No_Magasin
        {
            get { return _I_No_Magasin; }
            set
            {
                if (_I_No_Magasin != value)
                {
                    _I_No_Magasin = value;
                    _Modifier = true;
                }
            }
        }

        public TLotPlanMagasin()
        {
        }

        /// <summary>
        /// Sets the fields directly, so a row built this way does not have _Modifier set.
        /// </summary>
        public TLotPlanMagasin(string No_LotPlan, string No_Magasin)
        {
            _C_No_LotPlan = No_LotPlan;
            _I_No_Magasin = No_Magasin;
        }


        /// <summary>
        /// Builds the link instruction on every call, whether or not _Modifier is set, and keeps it
        /// in _Instruction.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions ShemaInstructions = new Instructions();
                _Instruction = new InstInsLien("lotplanmagasin", 
                                                new Field("no_lotplan", _C_No_LotPlan),
                                                new Field("no_magasin", _I_No_Magasin));
                ShemaInstructions.Add(_Instruction);
            return ShemaInstructions;
        }

    }
}
