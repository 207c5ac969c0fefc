/*
 * Builds a complete XHTML page. The head holds the registered script and style links, per-user
 * colour overrides and the title. The body is laid out as west and east panels, optional north and
 * south panels, and a centre panel. When the renderer has a session, the centre shows the
 * workspace manager's tabs; otherwise it shows the plain Workspace panel. Callers register links
 * with AddLink and elements with Add, then call Render, which writes everything in one pass.
 */
using System;
using System.Collections.Generic;
using web_ui.Base;
using VReport;
using LoadResources;
using TemplateObjet;

namespace web_ui.Containers
{
    public class WPage
    {
        /// <summary>
        /// The outer panels are readonly and created with fixed ids. North and south are written
        /// only when they hold content, while west and east always appear.
        /// </summary>
        public readonly WPanel TopOuter = new WPanel("top-outer");
        public readonly WPanel LeftOuter = new WPanel("left-outer");
        public readonly WPanel RightOuter = new WPanel("right-outer");
        public readonly WPanel BottomOuter = new WPanel("bottom-outer");
        public WWorkspaceManager WorkspaceManager = new WWorkspaceManager();
        public WContainer Workspace = new WPanel("workspace");
        public string Label = "";

        protected bool _LoginPage = false;

        /// <summary>
        /// Links are keyed by URL, so registering the same URL twice makes Dictionary.Add throw
        /// ArgumentException. Render writes each entry as a script or stylesheet tag according to
        /// its type.
        /// </summary>
        Dictionary<string, HeadLinkType> _Links = new Dictionary<string, HeadLinkType>();

        /// <summary>
        /// Registers the base jQuery, jQuery UI, layout, grid, plotting and site assets that every
        /// page starts with.
        /// </summary>
        public WPage()
        {
            AddLink("http://code.jquery.com/jquery-1.6.2.js", HeadLinkType.JS);
            AddLink("/iw/js/jquery.ui.datepicker-fr.js", HeadLinkType.JS);
            AddLink("/iw/js/jquery-ui-1.9m5.js", HeadLinkType.JS);
            AddLink("/iw/js/jquery.layout-1.3.0.rc29.15.js", HeadLinkType.JS);
            AddLink("/iw/js/grid.locale-fr.js", HeadLinkType.JS);
            AddLink("/iw/js/jquery.jqGrid.src.js", HeadLinkType.JS);
            AddLink("/iw/css/jquery-ui-1.9m5.css", HeadLinkType.CSS);
            AddLink("/iw/css/ui.jqgrid.css", HeadLinkType.CSS);            
            AddLink("/iw/css/default.css", HeadLinkType.CSS);
            AddLink("/iw/js/base.js", HeadLinkType.JS);
            AddLink("/iw/js/jquery.jDiaporama.js", HeadLinkType.JS);
            AddLink("/iw/js/jquery.jqplot.js", HeadLinkType.JS);            
            AddLink("/iw/css/jquery.jqplot.min.css", HeadLinkType.CSS);
        }

        public void AddLink(string Url, HeadLinkType Type)
        {
            _Links.Add(Url, Type);
        }

        public void Add(WElement Element)
        {
            // Elements go to the Workspace panel, which Render shows directly only when there is
            // no session.
            Workspace.Add(Element);
        }

        public void ClearWorkspace()
        {
            Workspace.RemoveAll();
        }

        public void Render(HTMLRenderer htmlDoc)
        {
            htmlDoc.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
            htmlDoc.WriteLine("<html xmlns='http://www.w3.org/1999/xhtml'>");
            // Login pages also load md5.js. The link is added on each call, so a second Render of
            // the same login page repeats the key and AddLink throws.
            if (this._LoginPage)
                AddLink("/iw/js/md5.js", HeadLinkType.JS);
            htmlDoc.WriteLine("<head>");

            htmlDoc.WriteLine("<meta http-equiv='Content-Type' content='text/html; charset=utf-8' />");

            
            htmlDoc.WriteLine("<meta name='generator' content='" + LoadPack.ProductName + " " + LoadPack.ProductRelease + "' />");
            htmlDoc.WriteLine("<meta name='author' content='" + LoadPack.PublisherName + "' />");

            htmlDoc.WriteLine("<meta http-equiv='pragma' content='no-cache' />");
            htmlDoc.WriteLine("<meta http-equiv='expires' content='-1' />");

            htmlDoc.WriteLine("<link rel='shortcut icon' href='/iw/favicon.ico' />");
            htmlDoc.WriteLine("<link rel='icon' type='image/x-icon' href='/iw/favicon.ico' />");
            // This conditional comment loads excanvas only in Internet Explorer versions below 9.
            htmlDoc.WriteLine(@"<!--[if lt IE 9]><script language='javascript' type='text/javascript' src='excanvas.js'></script><![endif]-->");

            foreach (KeyValuePair<string, HeadLinkType> link in _Links)
            {
                switch (link.Value)
                {
                    case HeadLinkType.CSS:
                        htmlDoc.WriteLine("<link rel='stylesheet' type='text/css' href='" + link.Key + "' />");
                        break;
                    case HeadLinkType.JS:
                        htmlDoc.WriteLine("<script src='" + link.Key + "' type='text/javascript'></script>");
                        break;
                    default:
                        // Any HeadLinkType other than CSS or JS stops rendering with
                        // NotImplementedException.
                        throw new NotImplementedException("Type de lien inconnu !");
                }
            }

            // The overrides come after the library stylesheets, so their rules win over rules of
            // equal specificity.
            ApplyOvverides(htmlDoc);

            htmlDoc.WriteLine("<title>" + Label + "</title>");

            htmlDoc.WriteLine("</head>");

            htmlDoc.Open("body","",new string[]{"id='body'"});
            {
                // The mouse handlers call outerLayout's allowOverflow and resetOverflow for this
                // pane while it is hovered.
                htmlDoc.Open("div", "ui-layout-west", new string[] { "onmouseleave='outerLayout.resetOverflow(this)'", "onmouseover='outerLayout.allowOverflow(\"west\")'" });
                {
                    htmlDoc.Open("div", "ui-widget-header ui-corner-top header");
                    {
                        htmlDoc.Open("div", "", new string[] {"style='position:absolute;top:3px;left:22px;'"});
                        htmlDoc.Write("Titre");
                        htmlDoc.Close();
                    }
                    htmlDoc.Close();
                    htmlDoc.Open("div", "content ui-widget-content", new string[] { "style='overflow:visible;'" });
                    {
                        LeftOuter.ToHTML(htmlDoc);
                    }
                    htmlDoc.Close();
                }
                htmlDoc.Close();

                htmlDoc.Open("div", "ui-layout-east");
                {
                    htmlDoc.Open("div", "ui-widget-header ui-corner-top header");
                    {
                        htmlDoc.Open("div", "", new string[] { "style='position:absolute;top:3px;left:22px;'" });
                        htmlDoc.Write("Titre");
                        htmlDoc.Close();
                    }
                    htmlDoc.Close();
                    htmlDoc.Open("div", "content ui-widget-content", new string[] { "style='overflow:visible;'" });
                    {
                        RightOuter.ToHTML(htmlDoc);
                    }
                    htmlDoc.Close();
                }
                htmlDoc.Close();
                // Empty is tested so that an empty north or south panel emits no layout pane at
                // all.
                if (TopOuter.Empty == false)
                {
                    htmlDoc.Open("div", "ui-layout-north", new string[] { "onmouseleave='outerLayout.resetOverflow(this)'", "onmouseover='outerLayout.allowOverflow(\"north\")'" });
                    {
                        htmlDoc.Open("div", "content", new string[] { "style='overflow:visible;'" });
                        TopOuter.ToHTML(htmlDoc);
                        htmlDoc.Close();
                    }
                    htmlDoc.Close();
                }
                if (BottomOuter.Empty == false)
                {
                    htmlDoc.Open("div", "ui-layout-south");
                    {
                        htmlDoc.Open("div", "content ui-widget-content", new string[] { "style='overflow:visible;'" });
                        BottomOuter.ToHTML(htmlDoc);
                        htmlDoc.Close();
                    }
                    htmlDoc.Close();
                }
                // Three nested divs follow: mainContent, the layout centre pane, and mainPanel.
                // The workspace close script searches mainPanel for the tabs.
                htmlDoc.Open("div", "", new string[] { "id='mainContent'" });
                htmlDoc.Open("div", "ui-layout-center", new string[] { "style='overflow:auto;'" });
                htmlDoc.Open("div", "ui-layout-content", new string[] { "style='margin-left:10px;margin-right:10px;'", "id='mainPanel'" });
                if (htmlDoc.Session != null)
                    WorkspaceManager.ToHTML(htmlDoc);
                else
                    Workspace.ToHTML(htmlDoc);
                // These three Close calls end the divs above. WriteScripts then runs inside the
                // body, before the body closes.
                htmlDoc.Close();
                htmlDoc.Close();
                htmlDoc.Close();
                htmlDoc.WriteScripts();
                htmlDoc.Close();
            }

            htmlDoc.WriteLine("</html>");            
        }

        /// <summary>
        /// Writes a style block from the user's colour settings, or from the defaults when there is
        /// no session. It also chooses the CSS class names that the menu script uses for the hover
        /// and active states.
        /// </summary>
        void ApplyOvverides(HTMLRenderer HTMLDoc)
        {
            // The jQuery UI state classes are used unless the user set a colour, in which case the
            // custom classes actif and survol defined below replace them. For example, setting
            // only a hover colour gives initMenu('survol', 'ui-state-active').
            string hoverClass = "ui-state-hover";
            string activeClass = "ui-state-active";

            HTMLDoc.Open("style", "", new string[] { "type='text/css'" });

            WUserParams Params = null;
            if (HTMLDoc.Session != null)
                Params = HTMLDoc.Session.WUsersParams;
            else
                Params = WUserParams.DefaultParams();

            // Colours are stored without the leading #, which is added here. An empty string keeps
            // the theme's colour.
            if (Params.WMenuBackgroundColor != "")
                HTMLDoc.Write(".wMenuBackground { background-color:#" + Params.WMenuBackgroundColor + "; }");
            if (Params.WMenuActiveColor != "")
            {                
                HTMLDoc.Write(".actif , .ui-widget-content .actif, .ui-widget-header .actif { background-color:#" + Params.WMenuActiveColor + "; }");
                activeClass = "actif";
            }
            if (Params.WMenuHoverColor != "")
            {
                HTMLDoc.Write(".survol { background-color:#" + Params.WMenuHoverColor + "; }");
                hoverClass = "survol";
            }

            if (Params.WHeaderColor != "")
                HTMLDoc.Write(".ui-widget-header { background:#" + Params.WHeaderColor + "; }");
            if (Params.WButtonColor != "")
            {
                HTMLDoc.Write(".ui-state-default, .ui-widget-content .ui-state-default, .ui-widget-header .ui-state-default { background:#" + Params.WButtonColor + "; }");
                // This second rule uses the same bare selector as the first one, so plain
                // .ui-state-default ends up #dddddd. The contextual selectors have higher
                // specificity and keep the user colour.
                HTMLDoc.Write(".ui-state-default { background:#dddddd; }");
            } 
            if (Params.WHoverColor != "")
                HTMLDoc.Write(".ui-state-hover, .ui-widget-content .ui-state-hover, .ui-widget-header .ui-state-hover, .ui-state-focus, .ui-widget-content .ui-state-focus, .ui-widget-header .ui-state-focus  { background:#" + Params.WHoverColor + "; }");

            HTMLDoc.Close();

            // initMenu is queued only when there is a session. WriteScripts is called here inside
            // the head, and again at the end of the body in Render.
            if (HTMLDoc.Session != null)
                HTMLDoc.InitScript.Append("initMenu('" + hoverClass + "', '" + activeClass + "');");

            HTMLDoc.WriteScripts();
        }
    }
}
