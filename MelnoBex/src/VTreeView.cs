using System.Windows.Forms;

namespace MelnoBex
{
    /// <summary>
    /// Arbre des fenêtres (contrôle TreeView).
    /// </summary>
    public class VTreeView : TreeView
    {
    }
}
