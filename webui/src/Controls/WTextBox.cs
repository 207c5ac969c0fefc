using System.Collections.Generic;
using System.Web;
using web_ui.Base;
using web_ui.Controls;
using RepCommon;
using RepGestionBase;
using web_ui.FormElements;
using web_ui.Containers;
using System.Text;

namespace web_ui.Controls
{
    /// <summary>
    /// Zone de saisie de texte.
    /// </summary>
    public class WTextBox : WFormElement
    {
        private WTextBoxType _Type;
        /// <summary>
        /// Le type de zone de saisie.
        /// </summary>
        public WTextBoxType Type
        {
            get { return _Type; }
            set
            {
                // Multiline fields take the full row width and all other types drop it. Setting
                // the same type again keeps any FullWidth set by hand.
                if (value != _Type)
                {
                    if (value == WTextBoxType.Multiline)
                    {
                        FullWidth = true;
                    }
                    else
                    {
                        FullWidth = false;
                    }
                    _Type = value;
                }
            }
        }

        /// <summary>
        /// Valeur du champ WTextBox.
        /// </summary>
        public string Value = "";
        /// <summary>
        /// Nombre maximum de caractères autorisés dans le champ WTextBox.
        /// </summary>
        public int MaxLength = 25;
        /// <summary>
        /// Le nombre maximum de lignes quand on utilise un textarea
        /// </summary>
        public int MaxLineNumber = 3;
        /// <summary>
        /// Constructeur par défaut d'un WTextBox.
        /// </summary>
        public WTextBox()
        {
        }
        /// <summary>
        /// Constructeur d'un WTextBox.
        /// </summary>
        /// <param name="Label">Le libellé du WTextBox.</param>
        public WTextBox(string Label) :base(Label)
        {
        }
        /// <summary>
        /// Constructeur d'un WTextBox.
        /// </summary>
        /// <param name="Label">Le libellé du WTextBox.</param>
        /// <param name="Type">Le type de WTextBox.</param>
        public WTextBox(string Label, WTextBoxType Type)
            : base(Label)
        {
            this.Type = Type;
        }
        /// <summary>
        /// Fixe la valeur de l'élément.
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
            string ro = "";
            if (ReadOnly) ro = "disabled='disabled'";

            switch(Type)
            {
                case WTextBoxType.Normal :
                // The "" argument only adds a stray space, since OpenClose has no class parameter;
                // the same holds in the other input cases.
                HTMLDoc.OpenClose("input",
                "",
                "type='text'",
                "maxlength='" + MaxLength + "'",
                "value='" + HttpUtility.HtmlAttributeEncode(Value) + "'",
                _GetIdString(),
                "style='" + GetFormatedWidth() + "'",
                ro
                );
                break;
                case WTextBoxType.Password :
                HTMLDoc.OpenClose("input",
                "",
                "type='password'",
                "maxlength='" + MaxLength + "'",
                "value='" + HttpUtility.HtmlAttributeEncode(Value) + "'",
                _GetIdString(),
                "style='" + GetFormatedWidth() + "'",
                "name='password'",
                ro
                );
                // The client's IP address is put in a hidden span next to the password input, so
                // it appears in the page source.
                HTMLDoc.Write("<span class='hidden'>" + HTMLDoc.RemoteAddr + "</span>");
                break;
                case WTextBoxType.UserName :
                HTMLDoc.OpenClose("input",
                "",
                "type='text'",
                "maxlength='" + MaxLength + "'",
                "value='" + HttpUtility.HtmlAttributeEncode(Value) + "'",
                _GetIdString(),
                "style='" + GetFormatedWidth() + "'",
                "name='username'",
                ro
                );
                break;
                case WTextBoxType.Multiline :
                // The textarea body is HTML-encoded because it is element content rather than an
                // attribute. Its width is fixed at 98% and MaxLength is not applied.
                HTMLDoc.Write("<textarea rows='"+MaxLineNumber+"' cols='23' "+_GetIdString()+" style='width:98%;' "+ro+" >"+HttpUtility.HtmlEncode(Value)+"</textarea>");
                break;
                default :
                // Any WTextBoxType without a case here fails at render time with a translated
                // message.
                throw new System.NotImplementedException(LoadResources.LoadPack.Translate("Type de champ de saisie inconnu !"));
            }
        }
    }
    /// <summary>
    /// Un lien
    /// </summary>
    internal class WLink : WControl
    {
        private string _Url;

        public WLink() { }

        public WLink(string Label, string Url)
            : base(Label)
        {
            _Url = Url;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            string uri = "";
            if (!string.IsNullOrEmpty(_Url))
            {
                // The URL is written unescaped inside single quotes; a null or empty URL falls
                // back to "#".
                uri = "href='" + _Url + "' ";
            }
            else
            {
                uri = "href='#' ";
            }
            HTMLDoc.Open("a", "", uri);

            try
            {
                HTMLDoc.Write(Label);
            }
            finally
            {
                HTMLDoc.Close();
            }
        }
    }
    /// <summary>
    /// Le menu
    /// </summary>
    public class WMenu : WElement
    {
        /// <summary>
        /// Liste des items de menu
        /// </summary>
        public WMenuItemsCollection Items;

        public WMenu()
        {
            // Setting Padding.Left assumes Padding already exists when the base constructor
            // returns.
            this.Padding.Left = new WebUnits(0.5, WMeasureUnit.em);
            // Liste des item de menu
            Items = new WMenuItemsCollection(this);
            // Every menu starts with a home entry pointing at "/", ahead of any items added later.
            WMenuItem menuAccueil = new WMenuItem("Accueil", "/");
            this.Items.Add(menuAccueil);
        }
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            // The id is forced to "menu" because WMenuItem checks Parent.Name == "menu" to detect
            // top-level entries.
            _ID = "menu";
            // conteneur pour l'item de menu
            base.ToHTML(HTMLDoc);

            // on recupere le container du parent
            WElement parent = FindPrimaryContainer(true);
            string hPos = parent.Name;

            // class du menu en fonction du conteneur
            string Class = "ui-widget menu ";
            StringBuilder style = new StringBuilder();
            style.Append(_GetIdString());
            style.Append(" ");
            style.Append("style='");
            Margin.EncodeToStyle(style, "margin");
            Padding.EncodeToStyle(style, "padding");

            string stylePos = "style='";
            // on écrit la position du menu
            if (hPos == "top-outer")
            {
                if (HTMLDoc.Session.WUsersParams.WMenuBackgroundColor != "")
                {
                    Class += "topMenu wMenuBackground";
                }
                else
                {
                    Class += "topMenu ui-widget-header";
                }
                // Top menus get an empty style attribute; side menus are fixed at 125px, which the
                // submenu em offsets build on.
                stylePos += "'";

            }
            else if (hPos == "left-outer")
            {
                Class += "leftMenu";
                style.Append("float:left;");
                stylePos += "width:125px;'";
            }
            else
            {
                Class += "rightMenu";
                style.Append("float:right;");
                stylePos += "width:125px;'";
            }
            style.Append("'");

            // creation du menu
            HTMLDoc.Open("div", Class, style.ToString());

            try
            {
                // creation du menu
                HTMLDoc.Open("div", "", stylePos);

                try
                {
                    // on créé le menu
                    HTMLDoc.Open("ul", "ui-widget-header ui-corner-all");

                    try
                    {
                        string ClassA;
                        // pour chaque item de menu
                        foreach (WMenuBaseItem menuItem in this.Items)
                        {
                            ClassA = "baseMenuItem ui-widget ui-corner-top";
                            HTMLDoc.Open("li",ClassA);
                            try
                            {
                                // on crée l'item de menu
                                menuItem.ToHTML(HTMLDoc);
                            }
                            finally
                            {
                                HTMLDoc.Close();
                            }
                        }
                    }
                    finally
                    {
                        // on ferme le menu
                        HTMLDoc.Close();
                    }
                    // The spacer is written after the list closes but still inside the inner div.
                    HTMLDoc.DoSpacer();
                }
                finally
                {
                    HTMLDoc.Close();
                }
            }
            finally
            {
                HTMLDoc.Close();
            }
            // The menu takes focus and a page-wide keypress handler, activateMenu, is attached.
            // Rendering two menus attaches the handler twice.
            HTMLDoc.InitScript.Append("$('#" + Name + "').focus();");
            HTMLDoc.InitScript.Append("$(window).keypress(activateMenu); ");
        }
    }
    /// <summary>
    /// La barre de lancement.
    /// </summary>
    public class WLaunchBar : WElement
    {
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            HTMLDoc.Open("div", "WLaunchBar");
            try
            {
                foreach (WLaunchBarItem item in _Items)
                {
                    item.ToHTML(HTMLDoc);
                }
            }
            finally
            {
                HTMLDoc.Close();
            }
        }
        /// <summary>
        /// Rajoute des items.
        /// </summary>
        /// <param name="Items"></param>
        public void Add(params WLaunchBarItem[] Items)
        {
            foreach (WLaunchBarItem item in Items)
            {
                _Items.Add(item);
            }
        }
        /// <summary>
        /// Les items de la barre de lancement.
        /// </summary>
        List<WLaunchBarItem> _Items = new List<WLaunchBarItem>();
    }
}
