/*
 * A MelnoBex.VCheckBox whose Selectable style is turned off, so it does not take focus.
 */
using System.Windows.Forms;

namespace Listes
{
    public class CheckBoxList : MelnoBex.VCheckBox
    {
        public CheckBoxList()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
