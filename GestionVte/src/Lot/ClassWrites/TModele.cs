/*
 * Defines a lot component that ties a lot price, a critmod, a size label and a quantity, plus a
 * TClassWrites collection of such components. Each setter sets _Modifier only when the new value
 * differs from the stored one. SetNoInterne assigns the internal component number without touching
 * that flag.
 */
using RepCommon;
using RepClient;
using RepGestionBase;
using RepGestionBase.Replication;

using RepGestionSQL;

using GestionBase;
using GestionBase.ClassWrite;

using Listes;

namespace GestionVte.Lot.ClassWrites
{
    public class TLotComposants : TClassWrites<TLotComposant>
    {
    }

    public class TLotComposant : TClassWrite
    {
        #region Instance interne

        internal string _I_No_LotComposant = "";

        /// <summary>
        /// The price and critmod numbers start as null, while No_LibTaille starts as "%nil%".
        /// Assigning "" to any of the three therefore counts as a change.
        /// </summary>
        internal string _C_No_LotPrix;
        internal string _C_No_CritMod;
        internal string _C_No_LibTaille = "%nil%";
        internal int _C_Qte;
        #endregion

        #region Properties

        public string No_LotPrix
        {
            get
            {
                return _C_No_LotPrix;
            }
            set
            {
                if (_C_No_LotPrix != value)
                {
                    _Modifier = true;
                    _C_No_LotPrix = value;
                }
            }
        }

        public string No_CritMod
        {
            get
            {
                return _C_No_CritMod;
            }
            set
            {
                // Compares through the getter, which returns _C_No_CritMod, so it acts like the
                // direct field checks in the other setters.
                if (No_CritMod != value)
                {
                    _Modifier = true;
                    _C_No_CritMod = value;
                }
            }
        }

        public string No_LibTaille
        {
            get
            {
                return _C_No_LibTaille;
            }
            set
            {
                if (_C_No_LibTaille != value)
                {
                    _Modifier = true;
                    _C_No_LibTaille = value;
                }
            }
        }

        /// <summary>
        /// Quantité d'une certaine sous catégorie se trouvant dans un lot composant
        /// </summary>
        public int Qte
        {
            get
            {
                return _C_Qte;
            }
            set
            {
                if (_C_Qte != value)
                {
                    _Modifier = true;
                    _C_Qte = value;
                }
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public TLotComposant()
        {
        }


        #endregion Constructeur

        /// <summary>
        /// Setting the internal number this way leaves _Modifier unchanged.
        /// </summary>
        public void SetNoInterne(string No_Interne)
        {
            _I_No_LotComposant = No_Interne;
        }
    }
}
