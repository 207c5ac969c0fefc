/*
 * Renders one draggable item of a sortable list as an li holding an up-down arrow icon, the value
 * in a hidden paragraph, and the label as visible text. ToHTML is overridden as a whole and does
 * not call the base, so _ToHTML stays empty and none of the base element's rendering runs.
 */
using web_ui.Base;

namespace web_ui.Controls
{
    /// <summary>
    /// Un element simple deplacable pour un systeme de liste triable
    /// </summary>
    public class WSortableElement : WFormElement
    {
        public string Value = "";

        public WSortableElement()
        {
        }

        public WSortableElement(string Label)
            : base(Label)
        {
        }

        public WSortableElement(string Label, string Value)
            : base(Label)
        {
            this.Value = Value;
        }

        public override void SetValue(string Value)
        {
            this.Value = Value;
        }

        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            CheckID(HTMLDoc);
            HTMLDoc.Open("li", "ui-state-default");
            try
            {
                HTMLDoc.Open("span", "ui-icon ui-icon-arrowthick-2-n-s");
                HTMLDoc.Close();
                // Value is written before the label inside a paragraph with the hidden class, so
                // it is in the markup but not shown.
                HTMLDoc.Open("p", "hidden");
                try
                {
                    HTMLDoc.Write(Value);
                }
                finally { HTMLDoc.Close(); }
                HTMLDoc.Write(Label);
            }
            finally { HTMLDoc.Close(); }
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
        }
    }
}
