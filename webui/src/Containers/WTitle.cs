/*
 * Renders a heading whose level comes from Niveau or, when Niveau is -1, from how many WTitle
 * ancestors this title has. Any children are then rendered inside a div with class titles. The
 * label is HTML-encoded, and alignment, margin and padding become an inline style on the heading.
 */
using System;
using LoadResources;
using web_ui.Base;

namespace web_ui.Containers
{
    public class WTitle : WContainer
    {
        /// <summary>
        /// Texte du titre (pas en HTML)
        /// </summary>
        public string Label = "";

        public WTextAlign TextAlign;

        /// <summary>
        /// Niveau FORCE du titre (-1 = niveau récursif)
        /// </summary>
        public int Niveau = -1;

        public WTitle()
        {
        }
        public WTitle(string Label)
        {
            this.Label = Label;
        }
        public WTitle(string Label, int Niveau)
        {
            this.Label = Label;
            this.Niveau = Niveau;
        }

        public override void ToHTML ( HTMLRenderer HTMLDoc )
        {
 	        base.ToHTML(HTMLDoc);

            int n;
            // Depth count: a title whose parent chain holds two WTitle ancestors gets n = 3 and
            // renders as h3. Other containers in between add no level.
            if (Niveau == -1)
            {
                n = 1;
                WElement A = this.Parent;
                while (A != null)
                {
                    if (A is WTitle)
                        n++;
                    A = A.Parent;
                }
            }
            else
            {
                // A forced level is used as given. For example, Niveau 2 gives h2 whatever the
                // nesting.
                n = Niveau;
            }

            string T = "h" + n.ToString();

            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("style='text-align:");
            switch (this.TextAlign)
            {
                case WTextAlign.Left: s.Append("left;"); break;
                case WTextAlign.Right: s.Append("right;"); break;
                case WTextAlign.Center: s.Append("center;"); break;
                case WTextAlign.Justify: s.Append("justify;"); break;
                case WTextAlign.Inherit: s.Append("inherit;"); break;
                default:
                    // Any TextAlign value outside the five handled cases stops rendering with an
                    // exception, before the heading is opened.
                    throw new NotImplementedException(LoadPack.StringFormat("Type d'alignement {0} de texte inconnu !", this.TextAlign));
            }
            this.Margin.EncodeToStyle(s, "margin");
            this.Padding.EncodeToStyle(s, "padding");
            s.Append("'");
            
            HTMLDoc.Open(T, "WTitle", s.ToString());
            try
            {
                HTMLDoc.Write(System.Net.WebUtility.HtmlEncode(this.Label));
            }
            finally
            {
                HTMLDoc.Close();
            }
            
            // Children are rendered directly in order rather than through RenderChilds, so no
            // float spacers are inserted between them.
            if (this._Childs.Count > 0)
            {
                HTMLDoc.Open("div", "titles");
                try
                {
                    foreach (WElement A in this._Childs)
                        A.ToHTML(HTMLDoc);
                }
                finally
                {
                    HTMLDoc.Close();
                }
            }
        }
    }
}
