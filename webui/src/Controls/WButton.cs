/*
 * Renders a jQuery UI button whose click behaviour depends on its Type. Submit and Login pass the
 * enclosing identified form's name to submit or login, and Cancel calls getBack. The button writes
 * its own button tag and init script instead of the label-and-paragraph layout of WFormElement.
 * Cancel buttons float left and all other types float right.
 */
using System;
using HttpServer;
using LoadResources;
using web_ui.Base;
using web_ui.Containers;

namespace web_ui.Controls
{
    /// <summary>
    /// Bouton Jquery
    /// </summary>
    public class WButton : WFormElement
    {
        /// <summary>
        /// Type de bouton (ajoute les comportement par défaut de jquery ou de WEbUI
        /// </summary>
        public WButtonType Type;

        public WButton()
        {
            // Replaces the margins set by the WFormElement constructor with the button's own em
            // and ex spacing.
            SetMargins();
        }

        public WButton(WButtonType Type, string Label)
            : base(Label)
        {
            SetMargins();
            this.Type = Type;
        }

        /// <summary>
        /// Buttons hold no value, so a value received from a request is ignored.
        /// </summary>
        public override void SetValue(string Value)
        {
            
        }

        private void SetMargins()
        {
            this.Margin = new WMargin(new WebUnits(.5, WMeasureUnit.em), new WebUnits(.5, WMeasureUnit.em),
                                      new WebUnits(1, WMeasureUnit.ex), new WebUnits(1,WMeasureUnit.ex));
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            // The fixed id is set before CheckID. When a session is present, this id is then
            // registered as is, rather than a generated one.
            if (this.Type == WButtonType.Login)
                this._ID = "login_button";

            CheckID(HTMLDoc);

            System.Text.StringBuilder A = new System.Text.StringBuilder();

            if (this.Type != WButtonType.Cancel)
            {
                A.Append("style='float:right;");
            }
            else
            {
                A.Append("style='float:left;");
            }
            this.Margin.EncodeToStyle(A, "margin");
            A.Append("'");

            HTMLDoc.Open("button", "ui-button", _GetIdString(), A.ToString());

            try
            {
                HTMLDoc.Write(Label);
            }
            finally
            {
                HTMLDoc.Close(); // Button
            }

            // Script wiring happens only when the button has an id. The enclosing form must also
            // have a name, because the click handlers pass that name to submit or login.
            if (this.Name != "")
            {
                HTMLDoc.InitScript.Append("$('#" + this.Name + "').button();");
                WForm CF = HTMLDoc.CurrentForm;
                if (CF == null || CF.Name == "")
                {
                    throw new InvalidOperationException(LoadPack.Translate("Les boutons doivent être à l'intérieur d'un WForm identifié !"));
                }

                switch (this.Type)
                {
                    case WButtonType.Submit:
                        HTMLDoc.InitScript.Append("$('#" + this.Name + "').click(function() {submit('" + HTMLDoc.CurrentForm.Name + "');} );");
                        break;
                    case WButtonType.Login:
                        HTMLDoc.InitScript.Append("$('#" + this.Name + "').click(function() {login('" + HTMLDoc.CurrentForm.Name + "');} );");
                        // A Login button also flushes the pending scripts at once through
                        // WriteScripts.
                        HTMLDoc.WriteScripts();
                        break;
                    case WButtonType.Cancel:
                        HTMLDoc.InitScript.Append("$('#" + this.Name + "').click(function() {getBack();} );");
                        break;
                    default:
                        // A Type outside Submit, Login and Cancel throws only after the button
                        // markup and its .button() init line have already been written.
                        throw new NotImplementedException(LoadPack.Translate("Type de bouton non pris en charge !"));
                }

            }

        }



        /// <summary>
        /// Création d'un bouton de sauvegarde par défaut
        /// </summary>
        /// <returns>Bouton prêt à l'emploi</returns>
        public static WButton NewSaveButton()
        {
            // Submit button with the translated save label. Rendering it still requires an
            // identified WForm.
            return new WButton(WButtonType.Submit, LoadPack.Translate("Enregistrer"));
        }

        /// <summary>
        /// Création d'un bouton d'annulation
        /// </summary>
        /// <returns>Bouton prêt à l'emploi</returns>
        public static WButton NewCancelButton()
        {
            return new WButton(WButtonType.Cancel, LoadPack.Translate("Annuler"));
        }
    }
}
