using System;
using web_ui.Base;
using web_ui.Containers;

namespace web_ui.Controls
{
    /// <summary>
    /// Contrôle de saisie de date en utilisant un calendrier
    /// </summary>
    public class WDatePicker : WFormElement
    {
        /// <summary>
        /// Date du contrôle
        /// </summary>
        public DateTime Value = DateTime.MinValue;

        /// <summary>
        /// Crée un contrôle de saisie de date
        /// </summary>
        public WDatePicker()
        {
        }

        /// <summary>
        /// Crée un contrôle de saisie de date
        /// </summary>
        /// <param name="Label">Label du contrôle</param>
        public WDatePicker(string Label)
            : base(Label)
        {
        }

        /// <summary>
        /// Crée un contrôle de saisie de date pré-rempli
        /// </summary>
        /// <param name="Label">Label du contrôle</param>
        /// <param name="Value">La date</param>
        public WDatePicker(string Label, DateTime Value)
            : base(Label)
        {
            this.Value = Value;
        }

        public override void SetValue(string Value)
        {
            DateTime parsed;
            this.Value = DateTime.TryParse(Value, out parsed) ? parsed : DateTime.MinValue;
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
            WForm form = HTMLDoc.CurrentForm;
            string disabled = "";
            if (ReadOnly)
                disabled = "disabled='disabled'";
            HTMLDoc.InitScript.Append("$('#" + form.Name + " #" + Name + "').datepicker({changeMonth: true,\tchangeYear: true, yearRange: '1900:+10'});");
            if (Value != DateTime.MinValue)
            {
                HTMLDoc.OpenClose("input", new string[] { "", "value='" + Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'", _GetIdString(), "style='" + GetFormatedWidth() + "'", disabled });
            }
            else
            {
                HTMLDoc.OpenClose("input", new string[] { "", _GetIdString(), "style='" + GetFormatedWidth() + "'", disabled });
            }
        }
    }
}
