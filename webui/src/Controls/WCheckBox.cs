/*
 * A checkbox form element: the boolean Value becomes a checked attribute, submitted text is read
 * back into it, and the label is placed after the box.
 */
using System;
using web_ui.Base;

namespace web_ui.Controls
{
    public class WCheckBox : WFormElement
    {
        public bool Value;

        public WCheckBox()
            : base()
        {
            LabelAfter = true;
        }

        public WCheckBox(String Label)
            : base(Label)
        {
            LabelAfter = true;
        }

        public WCheckBox(String Label, bool Value)
            : base(Label)
        {
            this.Value = Value;
            LabelAfter = true;
        }

        public override void SetValue(String Value)
        {
            // Only the exact, case-sensitive string "true" sets Value. Null, empty, "True" or "on"
            // all give false.
            if (Value == "true")
                this.Value = true;
            else
                this.Value = false;
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
            String Check = "";
            String ro = "";
            if (Value == true)
                Check = "checked='checked'";

            // Read-only is rendered as the disabled attribute. Empty strings stand for attributes
            // that are left out.
            if (ReadOnly == true)
                ro = "disabled='disabled'";

            HTMLDoc.OpenClose("input", "", "type='checkbox'", _GetIdString(), Check, ro);
        }
    }
}
