using web_ui.Base;

namespace web_ui.Controls
{
    public abstract class WMenuBaseItem : WElement
    {
        public string Label = "";
        protected bool _NoHeight = false;
        public bool NoHeight { get { return _NoHeight; } }
        internal double _SubListLeft = 0;

        /// <summary>
        /// Return if this menuitem is empty or not
        /// Empty item will be not rendered
        /// PS : This function can be heavy to render !
        /// </summary>
        /// <returns></returns>
        public abstract bool IsEmpty();
    }
}
