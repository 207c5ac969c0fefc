/*
 * Contract for a control that hands out one inner control through GetNestedControl.
 */
using System.Windows.Forms;

namespace MelnoBex.Designers
{
    public interface ISupportNestedDesigner
    {
        Control GetNestedControl();
    }

}
