using LoadResources;
using System.Windows.Forms;

namespace MelnoBex
{
    /// <summary>
    /// Gestion des menus par click Droit
    /// </summary>
    public class VContextMenuStrip:ContextMenuStrip
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        public VContextMenuStrip():base()
        {
        }
    }
}
