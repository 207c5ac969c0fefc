using System;
using System.Linq;
using System.Text;
using HttpServer;
using web_ui.Base;

namespace web_ui.Controls
{
    /// <summary>
    /// Classe de base au controles appartenant à un WForm
    /// </summary>
    public abstract class WFormElement : WControl
    {
        public WWidth Width = WWidth.Medium;        

        /// <summary>
        /// Mode d'affichage en ligne ?
        /// </summary>
        public WInlineModes InlineMode;

        /// <summary>
        /// Element uniqement en lecture
        /// </summary>
        public bool ReadOnly;

        /// <summary>
        /// La valeur peut être optionnel ?
        /// </summary>
        public bool Optional;

        /// <summary>
        /// Force l'affichage du label en fin de ligne
        /// </summary>
        protected bool LabelAfter = false;

        /// <summary>
        /// Demande l'affichage sur toute la largeur de la ligne (pas de pseudo centrage)
        /// </summary>
        protected bool FullWidth = false;

        /// <summary>
        /// Rendu du contenu propre du contrôle
        /// </summary>
        /// <param name="HTMLDoc">Le document en cours d'écriture</param>
        protected abstract void _ToHTML(HTMLRenderer HTMLDoc);

        /// <summary>
        /// Affectation de la valeur du contrôle depuis une chaine
        /// </summary>
        /// <param name="Value">Valeur reçue</param>
        public abstract void SetValue(string Value);

        /// <summary>
        /// Form elements always need an id, because values come back keyed by it.
        /// </summary>
        public override bool _NeedId()
        {
 	         return true;
        }

        /// <summary>
        /// Initialisation de l'instance
        /// </summary>
        public WFormElement()
        {
            this.Margin = new WMargin (new WebUnits(0), new WebUnits(.5, WMeasureUnit.em), 
                         new WebUnits(0),new WebUnits(.5, WMeasureUnit.ex));
            this.Padding = new WMargin(0);
        }

        /// <summary>
        /// Initialisation du control avec son label
        /// </summary>
        /// <param name="Label"></param>
        public WFormElement(string Label) : base(Label)
        {
            this.Margin = new WMargin(new WebUnits(0), new WebUnits(.5, WMeasureUnit.em),
                         new WebUnits(0), new WebUnits(.5, WMeasureUnit.ex));
            this.Padding = new WMargin(0);
        }


        protected string GetFormatedWidth()
        {
            // Width is the enum's integer value in em; the invariant culture keeps the decimal
            // format independent of the server locale.
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "width:{0}em;", (int)Width);
        }

        /// <summary>
        /// Vérifie si un ID deva être affecté
        /// </summary>
        /// <param name="HTMLDoc">Le document en cours d'écriture</param>
        protected void CheckID(HTMLRenderer HTMLDoc)
        {
            // Calls WElement.ToHTML so the id exists before it is written to label and input.
            base.ToHTML(HTMLDoc);
        }

        private void PrintLabel(HTMLRenderer HTMLDoc)
        {
            string LN = Name;
            // A combobox label points at the "-input" element of the combobox rather than at its
            // own id.
            if(this is WComboBox) 
                {LN += "-input";}

            if (Label != "")
            {
                HTMLDoc.Open("label", "formLabel", "for='" + LN + "'");
                try
                {
                    HTMLDoc.Write(Label);
                }
                finally
                {
                    HTMLDoc.Close(); // Label
                }
            }
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            CheckID(HTMLDoc);

            StringBuilder A = new StringBuilder();

            A.Append("style='");
            this.Margin.EncodeToStyle(A, "margin");
            this.Padding.EncodeToStyle(A, "padding");
            if (this.FullWidth)
                A.Append("width:100%;");
            A.Append("'");

            // The cast throws if the parent is not a WContainer; the result is never used
            // afterwards.
            WContainer PC = (WContainer)this.Parent;

            // Spacers are left out on the side marked inline, so inline controls share a line with
            // their neighbours.
            if ((this.InlineMode & WInlineModes.PermitLeft) == 0)
            {
                HTMLDoc.Open("div", "formSpacer");
                HTMLDoc.Close();
            }


            string CC = "";
            // Only editable, non-optional fields get the "req" class.
            if (!this.Optional && !this.ReadOnly)
                CC = " req";

            HTMLDoc.Open("p", this.GetType().Name + CC, A.ToString(), GetToolTipAttr());
            try
            {
                // LabelAfter puts the control before its label, as for checkbox-like layouts.
                if (this.LabelAfter)
                {
                    this._ToHTML(HTMLDoc);
                    PrintLabel(HTMLDoc);
                }
                else
                {
                    PrintLabel(HTMLDoc);

                    this._ToHTML(HTMLDoc);
                }
            }
            finally
            {
                HTMLDoc.Close(); // P
            }

            if ((this.InlineMode & WInlineModes.PermitRight) == 0)
            {
                HTMLDoc.Open("div", "formSpacer");
                HTMLDoc.Close();
            }

            HTMLDoc.InitScript.Append(GetToolTipJs());
        }
    }
}
