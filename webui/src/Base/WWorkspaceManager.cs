/*
 * Renders the session's workspaces as a jQuery UI tab strip: first a list of tab links, then one
 * div per workspace, with content written only into the selected workspace's div. The selected tab
 * is the session's current workspace. When no current workspace is set, it is the tab at position
 * WorkspacesCount in enumeration order. An init script then builds the tabs with that tab
 * preselected, and wires each close icon to an AJAX call that removes the tab once the server
 * answers.
 */
using System.Collections.Generic;
using LoadResources;

namespace web_ui.Base
{
    public class WWorkspaceManager : WContainer
    {
        public WWorkspaceManager()
        {
            // The id is fixed, and the init script's selectors find this element by that id.
            _ID = "WWorkspaceManager";
        }

        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);            
            
            // With no workspaces only the base output is written, and no tabs script is queued.
            if (HTMLDoc.Session.WorkspacesCount == 0)
                return;
            // The position is 1-based, like i below. With 3 workspaces and no current one, the
            // third tab is rendered and preselected. A non-empty CurrentWorkspace sets -1, so only
            // the key match can select a tab.
            int DisplayWorkspace = HTMLDoc.Session.WorkspacesCount;
            if (HTMLDoc.Session.CurrentWorkspace != "")
                DisplayWorkspace = -1;

            int cpt=-1;
            Dictionary<string, Containers.WWorkspace> Workspaces = HTMLDoc.Session.GetCurrentWorkspaces();

            HTMLDoc.Open("div", "WWorkspaceManager", new string[] { _GetIdString() });
            HTMLDoc.Open("ul");
            int i = 1;
            foreach (KeyValuePair<string, Containers.WWorkspace> Workspace in Workspaces)
            {
                HTMLDoc.Open("li");
                // Untitled tabs show only an icon, so they get narrower padding.
                string padding = "";
                if (Workspace.Value.Title == "")
                    padding = "style='padding-left:1ex;padding-right:0;'";
                // The selected tab links to its own in-page div. Other tabs point to the server
                // route for that workspace, so the tabs widget loads their content when they are
                // opened.
                if (i == DisplayWorkspace || Workspace.Key == HTMLDoc.Session.CurrentWorkspace)
                {
                    cpt = i;
                    HTMLDoc.OpenInLine("a", "", new string[] { "href='#" + Workspace.Value.Name + "'", padding });
                }
                else
                    HTMLDoc.OpenInLine("a", "", new string[] { "href='/iw/workspace?id=" + Workspace.Value.Name + "'", padding });
                if (Workspace.Value.Icon != "")
                    HTMLDoc.OpenClose("span", new string[] { "class='ui-icon ui-icon-" + Workspace.Value.Icon + "'", "style='margin-right:0.5em;float:left;'" });
                if (Workspace.Value.Title != "")
                    HTMLDoc.WriteInLine(Workspace.Value.Title);
                HTMLDoc.CloseInLine();
                // Closable workspaces get a close icon whose translated text serves as its label.
                // The script below binds its click.
                if (Workspace.Value.Closable)
                {
                    HTMLDoc.Open("span", "ui-icon ui-icon-close");
                    HTMLDoc.Write(LoadPack.Translate("Fermer cet espace de travail"));
                    HTMLDoc.Close();
                }
                HTMLDoc.Close();
                
                
                i++;
            }
            HTMLDoc.Close();
            i = 1;
            // A second pass in the same order writes one div per workspace, with ids matching the
            // tab anchors. The selection test repeats the one above, so only the selected panel
            // gets content.
            foreach (KeyValuePair<string, Containers.WWorkspace> Workspace in Workspaces)
            {
                HTMLDoc.Open("div", "", new string[] { "id='" + Workspace.Value.Name + "'" });
                if (i == DisplayWorkspace || Workspace.Key == HTMLDoc.Session.CurrentWorkspace)
                    Workspace.Value.ToHTML(HTMLDoc);
                HTMLDoc.Close();
                i++;
            }
            HTMLDoc.Close();

            HTMLDoc.InitScript.Append("var $tabs = $('#" + _ID + "').tabs({");
            // selected is cpt-1 because jQuery UI tabs count from 0: cpt 3 gives selected: 2.
            HTMLDoc.InitScript.Append("tabTemplate: '<li><a href=\"#{href}\" class=\"WWorkspaceLink\">#{label}</a> <span class=\"ui-icon ui-icon-close closeWIco\">Fermer cet espace de travail</span></li>', selected: " + (cpt-1) + ", ");
            HTMLDoc.InitScript.Append("idPrefix:'" + _ID + "-', ");
            HTMLDoc.InitScript.Append("cache : true , ");            
            HTMLDoc.InitScript.Append("});");
            // live binds the handler to close icons added later too, including those in tabs
            // created from the template.
            HTMLDoc.InitScript.Append("$('#" + _ID + " span.ui-icon-close').live('click', function() {");
            HTMLDoc.InitScript.Append("var index = $('li', $tabs).index($(this).parent());");
            HTMLDoc.InitScript.Append("$.ajax({");
            // The tab's 0-based index plus one gives a 1-based position, matching i above. The tab
            // is removed only in the success callback.
            HTMLDoc.InitScript.Append("url: '/close?workspace=' + (index+1),");
            HTMLDoc.InitScript.Append("success: function(data) {");
            HTMLDoc.InitScript.Append("if (index >= 0)");
            HTMLDoc.InitScript.Append("$('#mainPanel').find('.WWorkspaceManager').tabs('remove', index );");
            HTMLDoc.InitScript.Append("}");
            HTMLDoc.InitScript.Append("});");
            HTMLDoc.InitScript.Append("});");
        }
    }
}
