/*
 * Links between an automatic parameter set and stores. The collection tells whether a store is
 * present, and each link writes itself as one link insert pairing the parameter number with the
 * store number.
 */
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class TParamChAutoMagasins : TClassWrites<TParamChAutoMagasin>
    {
        #region "Function"

        /// <summary>
        /// A linear scan on each entry's No_Interne. It returns false on an empty collection and
        /// true at the first match.
        /// </summary>
        public bool MagasinExist(String No_Magasin)
        {
            foreach (TParamChAutoMagasin _Carte in this)
            {
                if (_Carte.No_Interne == No_Magasin)
                    return true;
            }
            return false;
        }

        #endregion

    }

    public class TParamChAutoMagasin : TClassWrite
    {
        #region "Variables"

        internal String _C_No_ParamChAuto;
        internal String _I_No_Magasin;

        #endregion

        #region "Propriétés"


        public String No_ParamChAuto
        {
            get { return _C_No_ParamChAuto; }
            set { if (_C_No_ParamChAuto != value) { _C_No_ParamChAuto = value; _Modifier = true; } }
        }
        public String No_Magasin
        {
            get { return _I_No_Magasin; }
            set { if (_I_No_Magasin != value) { _I_No_Magasin = value; _Modifier = true; } }
        }

        #endregion


        public TParamChAutoMagasin()
        {
            // Reads of this class use a RIGHT join.
            Jointure = "RIGHT";
        }

        #region "Methods"
        /// <summary>
        /// Always emits the link insert with both keys, whether or not any property changed.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            this.AutoClean();

            Instructions Instructions = new Instructions();

            Instructions.Add(new InstInsLien(this.GetNameTable(), new Field[] { new Field("No_ParamChAuto", _C_No_ParamChAuto), new Field("No_Magasin", _I_No_Magasin) }));

            return Instructions;
        }

        #endregion

    }
}
