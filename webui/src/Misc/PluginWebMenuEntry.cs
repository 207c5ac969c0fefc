/*
 * Plugin entry that appears in the web menu, where entry names are paths separated by "|".
 * AlterMenuUI splits each auto-startable entry's name into a tree, and segments whose paths match
 * case-insensitively share one node. TreeFillMenu then walks that tree, adding a submenu for each
 * inner node and a menu item or separator for each node holding an entry. Title keeps only the
 * last path segment, and a name ending in "-" becomes a separator.
 */
using System;
using System.Collections.Generic;
using web_ui.Controls;
using web_ui.Containers;
using web_ui.Base;
using System.Collections;
using PlugIns;

namespace web_ui.Misc
{
    public class PluginWebMenuEntry : PlugIns.PluginEntry
    {
        public string Title { get { return _MenuTitle; } set {
                // For example, "Ventes|Factures" gives "Factures". "Ventes|-", or any value ending
                // in "-", gives "-", which CreateMenuItem turns into a separator.
                if (!value.EndsWith("-"))
                {
                    int pos = value.LastIndexOf('|');
                    if (pos > -1)
                        _MenuTitle = value.Substring(pos + 1);
                    else
                        _MenuTitle = value;
                }
                else _MenuTitle = "-";
        } }
        string _MenuTitle = "";
        public bool CanBeAutoStarted = true;
        public readonly string IconPath = "";

        public enum IconSize
        {
            [System.ComponentModel.Description("Petit format")]
            Small = 16,
            [System.ComponentModel.Description("Format standard")]
            Normal = 32,
            [System.ComponentModel.Description("Grand format")]
            Large = 48,
            [System.ComponentModel.Description("Format XXL")]
            ExtraLarge = 64
        }

        public PluginWebMenuEntry(string RefPriority, string EntryName, string EntryIcon, Type EntryType, params JaldaNex.CSTRights[] Rights)
            : base(RefPriority, EntryName, EntryType, Rights)
        {
            // Title is set from Name after the base constructor runs, so the label is Name's last
            // "|" segment.
            Title = Name;
            IconPath = EntryIcon;
        }

        /// <summary>
        /// An empty icon path is passed, so CreateMenuItem sets no image.
        /// </summary>
        public PluginWebMenuEntry(string RefPriority, string EntryName, Type EntryType, bool CanStart, params JaldaNex.CSTRights[] Rights)
            : this(RefPriority, EntryName, "", EntryType, Rights)
        {
            CanBeAutoStarted = CanStart;
        }

        public override bool IsDirectLaunchable()
        {
            return CanBeAutoStarted;
        }

        public override bool RefreshTitles()
        {
            bool ret = base.RefreshTitles();

            // A non-empty _Title from the base refresh replaces the menu title, again trimmed to
            // its last segment.
            if (_Title != "")
                Title = _Title;

            return ret;
        }

        /// <summary>
        /// Create the menu item to the plugin entry
        /// </summary>
        /// <returns></returns>
        public WMenuBaseItem CreateMenuItem()
        {
            if(Title != "-")
            {
                WMenuItem itm = new WMenuItem();
                itm.Label = Title;
                // IconPath "clients" gives /iw/imgs/clients16.png.
                if(IconPath != "")
                    itm.Image = "/iw/imgs/" + IconPath + "16.png";
                itm.Tag = this;
                // Tag links the menu item back to this entry. The action is the HTML-encoded
                // CallEntry name, and it stays unset when that name is empty.
                string target = CallEntry.Name;
                if(target != "")
                    itm._Action = System.Web.HttpUtility.HtmlEncode(target);
                return itm;
            }
            else return new WMenuSeparator();
        }

        public override string ToString()
        {
            // "|" becomes ", ", and single "&" characters are dropped while "&&" is kept through a
            // temporary " et ". For example, "&Ventes|Factures && avoirs" gives "Ventes, Factures
            // && avoirs". A literal " et " already in the name also ends up as "&&".
            return Name.Replace("|", ", ").Replace("&&", " et ").Replace("&", "").Replace(" et ", "&&");
        }

        /// <summary>
        /// Classe temporaire servant a la "tokenisation"
        /// </summary>
        private class PluginsMenuItemTree
        {
            public PluginWebMenuEntry PluginEntry;
            public string Name = "";
            public List<PluginsMenuItemTree> Childs = new List<PluginsMenuItemTree>();
        }

        public class SortByTitle : IComparer<PluginWebMenuEntry>
        {
            /// <summary>
            /// Compares Titles with string.CompareTo, which is culture-sensitive.
            /// </summary>
            public int Compare(PluginWebMenuEntry item1, PluginWebMenuEntry item2)
            {
                return item1.Title.CompareTo(item2.Title);
            }
        }

        public static void AlterMenuUI(PluginManager Plugs, web_ui.Controls.WMenu MenuToComplete)
        {
            _AlterMenuUI(Plugs, MenuToComplete);
        }

        /// <summary>
        /// Alter menu ui
        /// </summary>
        /// <param name="Plugs"></param>
        /// <param name="MenuToComplete"></param>
        private static void _AlterMenuUI(PluginManager Plugs, web_ui.Controls.WMenu MenuToComplete)
        {
            char[] tokens = new char[] { '|' };

            //First, dertermine the tree form off menu
            Dictionary<string, PluginsMenuItemTree> PathCreated = new Dictionary<string, PluginsMenuItemTree>();
            PluginsMenuItemTree PluginsElementTree = new PluginsMenuItemTree();

            //Build tree structure
            foreach (PluginEntry pe in Plugs.GetSortPlugEntries())
            {
                if (pe is PluginWebMenuEntry)
                {
                    PluginWebMenuEntry p = (PluginWebMenuEntry)pe;
                    // Only auto-startable entries appear in the menu.
                    if (p.CanBeAutoStarted)
                    {
                        //Split Name into branchs
                        string realName = p.Name;
                        string[] bits = realName.Split(tokens);
                        // A name without "|" is placed under the category that Translate returns
                        // for "&Autres programmes".
                        if (bits.Length < 2) //Default catgegory
                        {
                            bits = new string[] { LoadResources.LoadPack.Translate("&Autres programmes"), bits[0] };
                        }

                        string cPath = "";
                        PluginsMenuItemTree prev = PluginsElementTree;
                        int cNdx = 0;
                        foreach (string item in bits)
                        {
                            cNdx++;
                            // Path keys are lowercased and prefixed with "|", so "Ventes|Factures"
                            // gives keys "|ventes" and then "|ventes|factures". A later
                            // "VENTES|Avoirs" reuses the "|ventes" node, whose displayed Name
                            // stays "Ventes".
                            cPath += "|" + item.ToLower();
                            if (PathCreated.ContainsKey(cPath) == false)
                            {
                                var newItem = new PluginsMenuItemTree();
                                newItem.Name = item;
                                // Only a newly created node receives the entry. If the full path
                                // was already created, by an earlier entry or as a category of a
                                // longer path, this entry is not attached to the tree.
                                if (cNdx == bits.Length)
                                {
                                    newItem.PluginEntry = p;
                                }
                                prev.Childs.Add(newItem);
                                PathCreated.Add(cPath, newItem);
                            }
                            prev = PathCreated[cPath];
                        }
                    }
                }
            }
            PathCreated.Clear();

            //Ok, tree builded, fill menu
            TreeFillMenu(MenuToComplete.Items, PluginsElementTree);
        }

        /// <summary>
        /// Linear search of the default manager's entries by CallEntry.Name. It returns the first
        /// PluginWebMenuEntry that matches, or null.
        /// </summary>
        public static PluginWebMenuEntry GetEntryByModuleName(string ModuleName)
        {
            foreach (PlugIns.PluginEntry pe in PlugIns.PluginManager.DefaultManager.GetSortPlugEntries())
            {
                if (pe is PluginWebMenuEntry)
                {
                    PluginWebMenuEntry p = (PluginWebMenuEntry)pe;
                    if (pe.CallEntry.Name == ModuleName)
                    {
                        return p;
                    }
                }
            }
            return null;
        }


        private static void TreeFillMenu(WMenuItemsCollection MenuItems, PluginsMenuItemTree Bits)
        {
            int childsCount = Bits.Childs.Count;
            if (childsCount > 0)
            {

                int i = 0;
                // LastSeparator starts true so that no separator comes first, and it drops
                // consecutive separators. The index check drops a separator in last position. For
                // example, children "-", "A", "-", "-", "B", "-" render as A, separator, B.
                bool LastSeparator = true;
                foreach (PluginsMenuItemTree tree in Bits.Childs)
                {
                    if ((LastSeparator && tree.Name.StartsWith("-")) == false)
                    {
                        if ((i != Bits.Childs.Count - 1) || !tree.Name.StartsWith("-"))
                        {
                            if (tree.Name.StartsWith("-"))
                                LastSeparator = true;
                            else LastSeparator = false;
                            WMenuItem newItem = null;
                            // A node holding an entry becomes that single item, even if longer
                            // paths added children under it. Every other node becomes a submenu
                            // labelled with its Name and is filled recursively through its _Items.
                            if (tree.PluginEntry != null)
                            {
                                MenuItems.Add(tree.PluginEntry.CreateMenuItem());
                            }
                            else
                            {
                                newItem = new WMenuItem(tree.Name);
                                MenuItems.Add(newItem);
                                TreeFillMenu(newItem._Items, tree);
                            }

                        }
                    }
                    i++;
                }
            }
        }
    }
}
