/*
 * Base for actions that write their script into an HTMLRenderer.
 */
using web_ui.Base;

namespace web_ui
{
    public abstract class WAction
    {
        public abstract void GenerateScript(HTMLRenderer HTMLDoc);
    }
}
