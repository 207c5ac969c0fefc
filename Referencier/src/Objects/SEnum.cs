using System;
using RenraLix;

namespace Referencier.Objects
{
    /// <summary>
    /// Contrôle qui étend le combo de base pour ne plus avoir des valeurs entières mais les valeurs
    /// des énumérations saisies
    /// </summary>
    public class SEnum : AvRControlComboBoxEnum
    {
        private Object[] _Data;

        public SEnum():base()
        {
        }

        public SEnum(Type Enum):base(Enum)
        {
        }

        /// <summary>
        /// Exchanges an Object[] whose first element is an InfoParam; only that element's Donnee is
        /// synchronised with the first slot of the base combo's own array.
        /// </summary>
        public override object Donnee
        {
            get
            {
                if (_Data != null)
                {
                    // Reading has a side effect: the combo's current choice is written back into
                    // the InfoParam before the array is returned.
                    Object[] tab = (Object[])base.Donnee;
                    ((mellaNia.Common.InfoParam)_Data[0]).Donnee = tab[0];
                }
                return _Data;
            }
            set
            {
                _Data = (Object[])value;
                if (_Data != null)
                {
                    // Only slot 0 of the base array is replaced; any other slots are kept.
                    Object[] tab = (Object[])base.Donnee;
                    tab[0] = ((mellaNia.Common.InfoParam)_Data[0]).Donnee;
                    base.Donnee = tab;
                }
            }
        }
    }
}
