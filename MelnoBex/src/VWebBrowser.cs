using System.Windows.Forms;

namespace MelnoBex
{
    /// <summary>
    /// Navigateur web des fenêtres (contrôle WebBrowser).
    /// </summary>
    public class VWebBrowser : WebBrowser
    {
    }
}
