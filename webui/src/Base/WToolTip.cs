using web_ui.Base;

namespace web_ui.Base
{
    /// <summary>
    /// Affiche une info bulle au survol d'un élément.
    /// </summary>
    public class WToolTip
    {
        public WToolTip()
        {
        }
    }
}
