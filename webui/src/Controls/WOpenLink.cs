using System;
using web_ui.Base;
using LoadResources;

namespace web_ui.Controls
{
    /// <summary>
    /// Crée un lien de type href qui Appelle un formulaire, une page html, ...
    /// </summary>
    public class WOpenLink : WControl
    {
        public WOpenMethod OpenMethod ;
        /// <summary>
        /// Le nom de la classe du formulaire à ouvrir
        /// </summary>
        public string WFormType = "";

        /// <summary>
        /// Les arguments du formulaire
        /// </summary>
        public string UrlOpenArgs = "";

        /// <summary>
        /// Crée un lien
        /// </summary>
        public WOpenLink()
        {
        }

        /// <summary>
        /// Crée un lien
        /// </summary>
        /// <param name="Label">Le label du lien</param>
        /// <param name="OpenMethod">Mode d'ouverture</param>
        /// <param name="WFormType">Le nom de la classe du formulaire à ouvrir</param>
        /// <param name="UrlOpenArgs">Arguments du formulaire</param>
        public WOpenLink(string Label, WOpenMethod OpenMethod, string WFormType, string UrlOpenArgs)
            : base(Label)
        {
            this.OpenMethod = OpenMethod;
            this.WFormType = WFormType;
            this.UrlOpenArgs = UrlOpenArgs;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            string onClick = "onclick='";
            string arg = System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(UrlOpenArgs));
            switch (OpenMethod)
            {
                case WOpenMethod.NewWorkspace:
                    onClick += "loadWorkspace(\"" + WFormType + "\", \"" + arg + "\");";
                    break;
                case WOpenMethod.CurrentWorkspace:
                    onClick += "loadForm(\"" + WFormType + "\", \"" + arg + "\");";
                    break;
                case WOpenMethod.ModalWindowed:
                    onClick += "showForm(true, \"" + WFormType + "\", \"" + arg + "\");";
                    break;
                case WOpenMethod.Windowed:
                    onClick += "showForm(false, \"" + WFormType + "\", \"" + arg + "\");";
                    break;
                case WOpenMethod.ToolBox:
                    onClick += "loadInToolBox(\"" + WFormType + "\", \"" + arg + "\");";
                    break;
                default:
                    throw new NotImplementedException(LoadPack.Translate("Méthode d'ouverture de contenu inconnue !"));
            }
            onClick += "'";

            HTMLDoc.Open("a", "WScriptLink", new string[] { "href='#'", onClick});
            HTMLDoc.Write(Label);
            HTMLDoc.Close();

            HTMLDoc.DoSpacer();
        }
    }
}
