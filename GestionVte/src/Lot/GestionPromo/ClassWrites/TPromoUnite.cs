/*
 * Defines a promotion unit row and its collection type. Each setter stores a new value and raises
 * the modified flag only when the value differs, so assigning the current value again leaves the
 * row unmodified.
 */
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionVte.Lot.GestionPromo.ClassWrites
{
    /// <summary>
    /// Adds nothing to the generic collection base; it only fixes the element type to TPromoUnite.
    /// </summary>
    public class TPromoUnites : TClassWrites<TPromoUnite>
    {        
    }

    /// <summary>
    /// Promotion unit row: required quantity, XML filter and quarantine type within a promotion
    /// group.
    /// </summary>
    public class TPromoUnite : TClassWrite
    {

        internal string _I_No_PromoUnite = "";

        internal string _C_No_PromoGroup;
        /// <summary>
        /// Starts at one.
        /// </summary>
        internal int _C_Qte = 1;
        internal string _C_FiltreXML;
        /// <summary>
        /// Raw quarantine value, zero until set, read through the Quarantaine cast.
        /// </summary>
        internal int _C_Quarantaine;

        internal string No_PromoGroup
        {
            get { return _C_No_PromoGroup; }
            set
            {
                // The field starts null, so assigning null leaves the row unmodified while
                // assigning an empty string marks it.
                if (_C_No_PromoGroup != value)
                {
                    _C_No_PromoGroup = value;
                    _Modifier = true;
                }
            }
        }


        /// <summary>
        /// Stored as an int and cast to and from the enum.
        /// </summary>
        internal TypeQuarantaine Quarantaine
        {
            get { return (TypeQuarantaine) _C_Quarantaine; }

            set
            {
                // Compared as int, so if 2 is stored, assigning the member whose value is 2
                // changes nothing.
                if (_C_Quarantaine != (int) value)
                {
                    _C_Quarantaine = (int) value;
                    _Modifier = true;
                }
            }
        }

        internal int Qte
        {
            get { return _C_Qte; }
            set
            {
                // Since Qte starts at 1, setting 1 on a new row does not mark it modified.
                if (_C_Qte != value)
                {
                    _C_Qte = value;
                    _Modifier = true;
                }
            }
        }

        internal string FiltreXML
        {
            get { return _C_FiltreXML; }
            set
            {
                if (_C_FiltreXML != value)
                {
                    _C_FiltreXML = value;
                    _Modifier = true;
                }
            }
        }


		
    }
}
