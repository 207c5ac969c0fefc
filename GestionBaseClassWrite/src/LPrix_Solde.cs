/*
 * Record of a sale price PVS for one article under a given tarification and EntSol number. Each
 * setter stores the value and sets _Modifier only when the value differs from the current one, so
 * repeated identical assignments leave the record unmodified. There is no InstructionWrite
 * override, so writing follows TClassWrite's behaviour.
 */
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class LPrix_Solde : TClassWrite
    {
        #region Variables

        internal string _I_No_Prix_Solde = "";

        /// <summary>
        /// The reference strings start null, unlike _I_No_Prix_Solde, and _C_PVS starts at 0.
        /// Assigning null to a field that is still null is not a change.
        /// </summary>
        internal string _C_No_EntSol;
        internal string _C_No_Tarification;
        internal string _C_No_Article;
        internal decimal _C_PVS; 
        #endregion

        #region Attributs

        public string No_EntSol
        {
            set
            {
                if (_C_No_EntSol != value)
                {
                    _C_No_EntSol = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_EntSol; }
        }

        public string No_Tarification
        {
            set
            {
                if (_C_No_Tarification != value)
                {
                    _C_No_Tarification = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_Tarification; }
        }

        public string No_Article
        {
            set
            {
                if (_C_No_Article != value)
                {
                    _C_No_Article = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_Article; }
        }

        public decimal PVS
        {
            set
            {
                if (_C_PVS != value)
                {
                    _C_PVS = value;
                    _Modifier = true;
                }
            }
            get { return _C_PVS; }
        } 
        #endregion
    }
}
