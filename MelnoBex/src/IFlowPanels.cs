/*
 * Contract for panels that expose a settable minimum width and list position.
 */
using System.Windows.Forms;
using Parametre;

namespace MelnoBex
{
    public interface IFlowPanels
    {
        int MinWidth {set;get;}
        int ListPos {set;get;}
    }


}
