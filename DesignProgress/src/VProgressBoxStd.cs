/*
 * Declares the handler type for progress box events, such as the cancel request that Traitment
 * subscribes to.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace DesignProgress
{
    public delegate void VProgressBoxStdEventHandler(VProgressControl Source);

}
