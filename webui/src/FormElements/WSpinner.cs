using Parametre;
using web_ui.Base;
using web_ui.Controls;
using RepGestionBase;

namespace web_ui.FormElements
{
    /// <summary>
    /// Controle de saisie de nombre avec des spinner.
    /// </summary>
    public class WSpinner : WFormElement
    {
        /// <summary>
        /// Valeur du controle WSpinner.
        /// </summary>
        public string Value = "";
        /// <summary>
        /// Constructeur par défaut d'un WSpinner. La longueur est fixée de base à 'Small'.
        /// </summary>
        public WSpinner()
        {
            Width = WWidth.Small;
        }
        /// <summary>
        /// Constructeur d'un WSpinner. La longueur est fixée de base à 'Small'.
        /// </summary>
        /// <param name="Label">Le libellé du WSpinner.</param>
        public WSpinner(string Label)
            : base(Label)
        {
            Width = WWidth.Small;
        }
        /// <summary>
        /// Fixer la valeur de l'élément.
        /// </summary>
        /// <param name="Value">La valeur.</param>
        public override void SetValue(string Value)
        {
            this.Value = Value;
        }
        /// <summary>
        /// Rendu HTML
        /// </summary>
        /// <param name="HTMLDoc"></param>
        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
            // The "" argument only adds a stray space, since OpenClose has no class parameter.
            // Value is written into the input, so the spinner starts with the stored value.
            HTMLDoc.OpenClose("input", "", _GetIdString(), "style='" + GetFormatedWidth() + "'", "value='" + System.Net.WebUtility.HtmlEncode(Value) + "'");
            // Name is the element id, and the widget is built on page load; this relies on Name
            // and the id from _GetIdString being the same.
            HTMLDoc.InitScript.Append(
                    "$('#"+Name+"').spinner();"
                    );
        }
    }
}
