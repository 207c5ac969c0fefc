/*
 * Renders radio buttons that share one name and are grouped by jQuery UI buttonset. The button
 * whose key equals Value is checked. Keys become the submitted values and dictionary values the
 * visible labels. SetValue only stores the string to compare.
 */
using System.Collections.Generic;
using System.Text;
using web_ui.Base;

namespace web_ui.Controls
{
    public class WRadioGroup : WFormElement
    {
        public string Value = "";

        /// <summary>
        /// The key is the submitted value and the value is the displayed text. The second
        /// constructor keeps the caller's dictionary itself, so later changes to it show up when
        /// rendered.
        /// </summary>
        Dictionary<string, string> _Vals = new Dictionary<string, string>();

        /// <summary>
        /// Crée un nouveau groupe de radio bouton
        /// </summary>
        public WRadioGroup()
        {/*Force le rendu inline à false !*/
            // A 1 ex bottom margin separates the group from the next field.
            InlineMode = WInlineModes.None;
            Margin.Bottom.Unit = WMeasureUnit.ex;
            Margin.Bottom.Value = 1.0;
        }

        /// <summary>
        /// Crée un groupe de radio bouton pré-rempli
        /// </summary>
        /// <param name="Label">Label du champ</param>
        /// <param name="Values">Dictionnaire nom=>affichage des boutons</param>
        public WRadioGroup(string Label, Dictionary<string, string> Values)
            : base(Label)
        {/*Force le rendu inline à false !*/
            InlineMode = WInlineModes.None;
            _Vals = Values;
            Margin.Bottom.Unit = WMeasureUnit.ex;
            Margin.Bottom.Value = 1.0;
        }

        public override void SetValue(string Value)
        {
            this.Value = Value;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            // This override replaces the base rendering with its own id check, an optional spacer
            // and _ToHTML.
            CheckID(HTMLDoc);

            // A spacer div is written unless the PermitLeft flag is set in InlineMode.
            if ((InlineMode & WInlineModes.PermitLeft) <= 0)
            {
                HTMLDoc.Open("div", "formSpacer");
                HTMLDoc.Close();
            }
            _ToHTML(HTMLDoc);            
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
            HTMLDoc.InitScript.Append("$('#" + Name + "').buttonset();");
            StringBuilder st = new StringBuilder();
            st.Append("style='");
            Margin.EncodeToStyle(st, "margin");
            Padding.EncodeToStyle(st, "padding");
            
            st.Append("display:block-inline;white-space:nowrap;'");

            HTMLDoc.Open("div", "", new string[] { _GetIdString(), st.ToString() });            
            if (Label != "")
            {
                HTMLDoc.Open("label", "formLabel");
                HTMLDoc.Write(Label);
                HTMLDoc.Close();
            }            

            int i = 0;
            foreach (KeyValuePair<string, string> Val in _Vals)
            {
                // Each input's id is Name plus its index, for example genre0 and genre1, and its
                // label's for attribute points to it. buttonset relies on these pairs, and the
                // shared name makes the choices mutually exclusive.
                List<string> attrs = new List<string> { "type='radio'", "name='" + Name + "'", "id='" + Name + i.ToString() + "'", "value='" + Val.Key + "'" };
                // Matching is on the key. A Value that matches no key leaves every button
                // unchecked.
                if (Val.Key == Value)
                    attrs.Add("checked='checked'");
                HTMLDoc.OpenClose("input", attrs.ToArray());
                HTMLDoc.Open("label", "", new string[]{"for='"+Name+i.ToString()+"'"});
                HTMLDoc.Write(Val.Value);
                HTMLDoc.Close();
                i++;
            }

            HTMLDoc.Close();
        }
    }
}
