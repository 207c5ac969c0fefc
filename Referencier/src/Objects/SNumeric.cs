/*
 * A numeric input control bound to an object array whose first element is an InfoParam. Setting
 * the array loads that parameter's value into the control. Reading it writes the edited value back
 * and returns the same array.
 */
using mellaNia.Common;
using Listes;
using TemplateObjet;

namespace Referencier.Objects
{
    public class SNumeric: RenraLix.AvRControlNumerique
    {
        object[] _Data;

        public override object Donnee
        {
            get
            {
                if (_Data != null) ((InfoParam)_Data[0]).Donnee = base.Donnee;
                return _Data;
            }
            set
            {
                _Data = (object[])value;
                if (_Data != null) base.Donnee = ((InfoParam)_Data[0]).Donnee;
            }
        }
    }
}
