using System;
using System.Linq;
using web_ui.Base;

namespace web_ui
{
    public class WActionLoadIn : WAction
    {
        public WContainer WhereToLoad;
        public String TypeToLoad = ""; // Si I, on charge la liste d'item. Sinon, on charge des pages

        /// <summary>
        /// Strignee UTF8 pour compléter l'url de l'item récupéré. ex : &utilisateurs=....
        /// </summary>
        public String UrlArgs = ""; // donnees

        public WActionLoadIn(String TypeToLoad, WContainer WhereToLoad, String UrlArgs)
        {
            this.TypeToLoad = TypeToLoad;
            this.WhereToLoad = WhereToLoad;
            this.UrlArgs = UrlArgs;
        }

        public override void GenerateScript(HTMLRenderer HTMLDoc)
        {
            WhereToLoad.AssureNewId(HTMLDoc.Session);
            HTMLDoc.Script.Append("loadIn('" + TypeToLoad + "', '" + WhereToLoad.Name + "'," + UrlArgs + ");");
        }


    }
}
