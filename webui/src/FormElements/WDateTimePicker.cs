/*
 * A date-time field rendered as two inputs: a jQuery UI datepicker for the date and a
 * five-character text box for the time. Both are prefilled from Value unless it is
 * DateTime.MinValue, which the class treats as having no value.
 */
using System;
using System.Linq;
using System.Globalization;
using web_ui.Base;
using web_ui.Controls;
using web_ui.Containers;

namespace web_ui.FormElements
{
    public class WDateTimePicker : WFormElement
    {
        public DateTime Value = DateTime.MinValue;

        public WDateTimePicker()
            : base()
        {
        }

        public WDateTimePicker(String Label)
            : base(Label)
        {
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
            String ro = "";
            // The selector "#form #name" is scoped to the current form, so CurrentForm must be set
            // while this element renders.
            WForm WForm = HTMLDoc.CurrentForm;
            if (base.ReadOnly)
                ro = "disabled='disabled'";

            // The month and year dropdowns span 1900 to ten years past the current year.
            HTMLDoc.InitScript.Append(
                "$('#" + WForm.Name + " #" + Name + "').datepicker({" +
                "changeMonth: true,\tchangeYear: true, yearRange: '1900:+10'});"
                );

            // InvariantCulture keeps the date as month/day/year with slashes, whatever the
            // server's culture is.
            if (Value != DateTime.MinValue)
                HTMLDoc.OpenClose("input", "WDateTimePicker", "value='" + Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "'", _GetIdString(), "style='width:" + (int)WWidth.Small + "em'", ro);
            else
                HTMLDoc.OpenClose("input", "WDateTimePicker", _GetIdString(), "style='width:" + (int)WWidth.Small + "em'", ro);

            if (Value != DateTime.MinValue)
                HTMLDoc.OpenClose("input", "WDateTimePicker", "type='text'", "maxlength='5'", "value='" + Value.TimeOfDay + "'", "style='width:" + (int)WWidth.Tiny + "em'", ro);
            else
                HTMLDoc.OpenClose("input", "WDateTimePicker", "type='text'", "maxlength='5'", "style='width:" + (int)WWidth.Tiny + "em'", ro);
        }
        public override void SetValue(string Value)
        {
            DateTime parsed;
            // Text that cannot be parsed, or null, resets Value to MinValue, so the field renders
            // empty. Parsing uses the current culture.
            this.Value = DateTime.TryParse(Value, out parsed) ? parsed : DateTime.MinValue;
        }
    }
}
