/*
 * Adds only a public Label field to WPanel; rendering is inherited unchanged.
 */
using web_ui.Base;
using web_ui.Containers;

namespace web_ui.Controls
{
    public class WTabElement : WPanel
    {
        public string Label;

        public WTabElement()
        {
        }
    }
}
