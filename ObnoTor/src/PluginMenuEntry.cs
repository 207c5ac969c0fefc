using System;
using System.Collections.Generic;

using PlugIns;
using MelnoBex;
using JaldaNex;
using LoadResources;

namespace ObnoTor
{
    public class PluginMenuEntry :
        PlugIns.PluginEntry
    {
        [System.ComponentModel.Category("PluginMenuEntry"), System.ComponentModel.Description("Création d'un menu"), System.ComponentModel.Browsable(true)]
        public event EventHandler EvCreationMenuItem;
        public readonly PluginIcon pIcon;

        public string Title
        {
            get
            {
                return _EntryTitle;
            }
            set
            {
                // A title ending in "-" collapses to "-", the separator marker. Otherwise only the
                // text after the last '|' is kept, so "Fichier|Outils|Options" gives "Options".
                if (!value.EndsWith("-"))
                {
                    int z = value.LastIndexOf('|');
                    if (z > -1)
                        _EntryTitle = value.Substring(z + 1);
                    else
                        _EntryTitle = value;
                }
                else
                    _EntryTitle = "-";
            }
        }
        string _EntryTitle = "";

        /// <summary>
        /// Indique si le programme peut être démarré automatiquement ou non
        /// </summary>
        public bool CanBeAutoStarted = true;

        /// <summary>
        /// Description de l'entrée de menu
        /// </summary>
        /// <param name="EntryName">Chemin complet de l'entrée de menu</param>
        public PluginMenuEntry(string RefPriority, string EntryName, string EntryIcon, Type EntryType, params CSTRights[] Rights)
            :
            base(RefPriority, EntryName, EntryType, Rights)
        {
            // Name is the full "|" path given to the base class; the Title setter keeps only its
            // last segment.
            Title = Name;
            // Any failure while loading the icon leaves pIcon null, and every icon use checks for
            // null, so a broken icon never stops the entry from being built.
            try
            {
                // Source de l'icone
                if (EntryIcon != "")
                {
                    pIcon = new PluginIcon(EntryIcon);
                }
            }
            catch
            {
                pIcon = null;
            }
        }

        /// <summary>
        /// Description de l'entrée de menu
        /// </summary>
        /// <param name="EntryName">Chemin complet de l'entrée de menu</param>
        /// <param name="EntryType">Type représentant le programme principal à lancer dans une interface. Peut être null s'il n'a pas d'exécutable. Ex avec "-"</param>
        /// <param name="CanStart">Si true, alors le programme peut être démarré automatiquement même en l'absence de menu</param>
        /// <param name="Rights"></param>
        public PluginMenuEntry(string RefPriority, string EntryName, Type EntryType, bool CanStart, params CSTRights[] Rights)
            :
            this(RefPriority, EntryName, "", EntryType, Rights)
        {
            CanBeAutoStarted = CanStart;
        }

        //----
        public override void OnThemeChanged()
        {
            // Recharches les icones
            if (pIcon != null)
                pIcon.ReloadIcons();
        }

        public override bool IsDirectLaunchable()
        {
            return CanBeAutoStarted;
        }

        //=================================================================
        public override bool RefreshTitles()
        {
            bool result = base.RefreshTitles();

            // A non-empty _Title from the base refresh replaces the path-derived title before the
            // menus are updated.
            if (_Title != "")
                Title = _Title;

            // Parcours de tous les menus
            if (result && WindowsManager.Manager != null)
            {
                // This reads MainWindow.Menu without a null check, so it relies on the main window
                // having a menu.
                _SearchMenuItem(WindowsManager.Manager.MainWindow.Menu.MenuItems);

                // Parcours de toutes les formes
                foreach (System.Windows.Forms.Form f in WindowsManager.Manager)
                    _SearchWindows(f);
            }
            return result;
        }

        void _SearchWindows(System.Windows.Forms.Form Form)
        {
            // Met à jour ce form
            if (Form.Menu != null)
                _SearchMenuItem(Form.Menu.MenuItems);

            // Met à jour tous les childs
            foreach (System.Windows.Forms.Form f in Form.OwnedForms)
                _SearchWindows(f);
        }

        //-
        // On tombera pile poil sur l'item du menu concerné
        bool _SearchMenuItem(System.Windows.Forms.Menu.MenuItemCollection MenuItems)
        {
            // The loop stops at the first item whose Tag is this entry, so only one menu item per
            // collection tree is renamed.
            foreach (VMMenuItem mi in MenuItems)
            {
                if (mi.Tag == this)
                {
                    mi.Text = Title;
                    return true;
                }
                else
                {
                    // A true result from a submenu ends the search of every enclosing level too.
                    if (mi.MenuItems != null && _SearchMenuItem(mi.MenuItems))
                        return true;
                }
            }
            return false;
        }

        //=================================================================
        public VMMenuItem CreateMenuItem()
        {
            VMMenuItem newEntry = new VMMenuItem();
            newEntry.Text = Title;
            if (this.pIcon != null)
                newEntry.Image = this.pIcon.GetImage(16);
            // Tag links the item back to this entry; the rename search and the click handler both
            // find the entry through it.
            newEntry.Tag = this;

            newEntry.Click += new EventHandler(newEntry_Click);

            newEntry.PluginEntry = this;

            // Subscribers receive the new item as sender, after Text, Image, Tag and Click are
            // set, and can change it before it is returned.
            if (this.EvCreationMenuItem != null) this.EvCreationMenuItem(newEntry, EventArgs.Empty);

            return newEntry;
        }

        public VBaseMenuItem CreateContextMenuItem()
        {
            VBaseMenuItem newEntry = new VBaseMenuItem();
            newEntry.Text = Title;
            newEntry.Tag = this;
            newEntry.Click += new EventHandler(newEntry_Click);

            newEntry.PluginEntry = this;

            if (this.EvCreationMenuItem != null) this.EvCreationMenuItem(newEntry, EventArgs.Empty);

            return newEntry;
        }

        //=================================================================
        public VToolStripButton GetToolStripItem(int IconSize)
        {
            // Icone
            System.Drawing.Image img = null;
            if (pIcon != null)
                img = pIcon.GetImage(IconSize);

            // Obtention du bouton
            VToolStripButton Result = new VToolStripButton();
            Result.Text = Title;
            Result.Image = img;
            Result.AutoSize = true;
            // Only the image is drawn; Title is still set as the button's text.
            Result.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;

            Result.Tag = this;

            // Evenement lancement
            Result.Click += new EventHandler(newEntry_Click);

            // Renvoie l'objet
            return Result;
        }

        //=================================================================
        void newEntry_Click(object sender, EventArgs e)
        {
            // Actions lié à un morceau de programme
            PluginMenuEntry ent;
            // The result of this test is overwritten, because the following if/else chain always
            // assigns ent or returns.
            if (sender is VMMenuItem)
            {
                ent = (sender as VMMenuItem).Tag as PluginMenuEntry;
            }
            if (sender is System.Windows.Forms.MenuItem)
            {
                ent = (sender as System.Windows.Forms.MenuItem).Tag as PluginMenuEntry;
            }
            else if (sender is System.Windows.Forms.ToolStripItem)
            {
                ent = (sender as System.Windows.Forms.ToolStripItem).Tag as PluginMenuEntry;
            }
            else
                return;

            // Launch runs on the entry taken from the clicked item's Tag, which need not be this
            // instance.
            ent.Launch();
        }

        //-----------------------------------------------------------------
        public override string ToString()
        {
            // "&&" is kept through the "&" removal by passing it through " et ". For example,
            // "A|B&&C|&D" becomes "A, B&&C, D".
            return Name.Replace("|", ", ").Replace("&&", " et ").Replace("&", "").Replace(" et ", "&&");
        }

        /// <summary>
        /// Retourne un menu contextuel sous categorie Autres programmes
        /// </summary>
        /// <param name="Plugs">PluginManager de l'application</param>
        /// <param name="MenuToComplete">Menu item collection à compléter</param>
        public static void GetGeneralContextMenu(PluginManager Plugs, System.Windows.Forms.Menu.MenuItemCollection MenuToComplete)
        {
            // The collection is emptied first, so calling this again rebuilds the menu instead of
            // appending to it.
            MenuToComplete.Clear();
            _AlterMenuUI(Plugs, MenuToComplete);
        }

        /// <summary>
        /// Modifie le menu de l'interface utilisateur
        /// </summary>
        /// <param name="Plugs">PlugManager de l'application</param>
        /// <param name="MenuToComplete">Collection d'items à compléter</param>
        public static void AlterMenuUI(PluginManager Plugs, VMMenuItemCollection MenuToComplete)
        {
            _AlterMenuUI(Plugs, MenuToComplete);
        }

        static void _AlterMenuUI(PluginManager Plugs, System.Windows.Forms.Menu.MenuItemCollection MenuToComplete)
        {
            char[] ccSep = { '|' };
            Dictionary<string, PluginsMenuItemTree> AllBits = new Dictionary<string, PluginsMenuItemTree>();

            // Créé l'arbre
            PluginsMenuItemTree Root = new PluginsMenuItemTree();
            foreach (PlugIns.PluginEntry p in Plugs.GetSortPlugEntries())
            {
                if (p is PluginMenuEntry)
                {
                    PluginMenuEntry pMenu = (PluginMenuEntry)p;
                    string FPath = pMenu.Name;

                    // Chemin du fichier
                    string[] nNames = FPath.Split(ccSep);

                    // Si le programme n'a pas de chemin dans le menu : mettre dans Autres programmes
                    if (nNames.Length < 2)
                        nNames = new string[] { LoadPack.Translate("&Autres programmes"), nNames[0] };

                    // Les niveaux de chemins
                    string totalpath = "";
                    PluginsMenuItemTree ParentBits = Root;
                    int i = 0;
                    foreach (string s in nNames)
                    {
                        i++;
                        // The key is the lowercased path so far, for example "|fichier|ouvrir".
                        // Case variants of a path share one node, and the first spelling seen sets
                        // its Name.
                        totalpath += "|" + s.ToLower();
                        if (!AllBits.ContainsKey(totalpath))
                        {
                            // Créé si n'existe pas
                            PluginsMenuItemTree newItem = new PluginsMenuItemTree();
                            newItem.Name = s;

                            // Only the last segment carries the entry. If two entries share a full
                            // path, the second one is dropped.
                            if (i == nNames.Length)
                                newItem.PluginEntry = pMenu;

                            ParentBits.Childs.Add(newItem);
                            AllBits.Add(totalpath, newItem);
                        }
                        ParentBits = AllBits[totalpath];
                    }
                }
            }
            // Nodes are in the order of GetSortPlugEntries, because children are added only when
            // they are first seen.
            AllBits.Clear();

            // Remplit le menu à partir de l'arbre
            if (MenuToComplete is VMMenuItemCollection)
            {
                TreeFillMenu(((VMMenuItemCollection)MenuToComplete), Root);
            }
            else if (MenuToComplete != null)
            {
                TreeFillMenu(MenuToComplete, Root);
            }
            else
                throw new ArgumentException(LoadPack.Translate("Type de menu non supporté"));
        }

        static void TreeFillMenu(VMMenuItemCollection MenuItems, PluginsMenuItemTree Bits)
        {
            // Contraintes
            int sousbitscount = Bits.Childs.Count;
            if (sousbitscount > 0)
            {
                int i = 0;
                bool avant_est_separateur = true;

                // Ajout des menus
                foreach (PluginsMenuItemTree m in Bits.Childs)
                {
                    // On vérifie des petits trucs
                    if (avant_est_separateur && m.Name.StartsWith("-"))
                    {
                        // Rien
                    }
                    else if (i == Bits.Childs.Count - 1 && m.Name.StartsWith("-"))
                    {
                        // Rien
                    }
                    else
                    {
                        avant_est_separateur = m.Name.StartsWith("-");

                        // Nouveau sous-ménu
                        VMMenuItem newMenu = null;

                        // C'est un vrai programme
                        if (m.PluginEntry != null)
                            MenuItems.Add(m.PluginEntry.CreateMenuItem());
                        else
                        {
                            // C'est un sous-ménu
                            newMenu = new VMMenuItem(m.Name);

                            // Ajout de ce nouveaux programme
                            MenuItems.Add(newMenu);
                            // Nodes without an entry become submenus and are filled recursively.
                            // They are added even when they end up empty.
                            TreeFillMenu(newMenu.MenuItems, m);
                        }
                    }
                    i++;
                }
            }
        }

        static void TreeFillMenu(System.Windows.Forms.Menu.MenuItemCollection MenuItems, PluginsMenuItemTree Bits)
        {
            // Contraintes
            int sousbitscount = Bits.Childs.Count;
            if (sousbitscount > 0)
            {
                int i = 0;
                bool avant_est_separateur = true;

                // Ajout des menus
                foreach (PluginsMenuItemTree m in Bits.Childs)
                {
                    // On vérifie des petits trucs
                    if (avant_est_separateur && m.Name.StartsWith("-"))
                    {
                        // Rien
                    }
                    else if (i == Bits.Childs.Count - 1 && m.Name.StartsWith("-"))
                    {
                        // Rien
                    }
                    else
                    {
                        avant_est_separateur = m.Name.StartsWith("-");

                        // Nouveau sous-ménu
                        VBaseMenuItem newMenu = null;

                        // C'est un vrai programme
                        if (m.PluginEntry != null)
                            MenuItems.Add((System.Windows.Forms.MenuItem)m.PluginEntry.CreateContextMenuItem());
                        else
                        {
                            // C'est un sous-ménu
                            newMenu = new VBaseMenuItem(m.Name);

                            // Ajout de ce nouveaux programme
                            MenuItems.Add(newMenu);
                            TreeFillMenu(newMenu.MenuItems, m);
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Recharge les icones d'un menu item collection.
        /// </summary>
        /// <param name="itemsCollection">Ceci peut être le tag des controles de typeVMenu</param>
        /// <remarks>Appeler ReloadIcons pour que ça fonctionne</remarks>
        public static void ReloadIconsForMenuItems(System.Windows.Forms.Menu.MenuItemCollection itemsCollection)
        {
            if (itemsCollection != null)
                foreach (VBaseMenuItem m in itemsCollection)
                {
                    // Children are reloaded first, so icons are refreshed at every depth.
                    ReloadIconsForMenuItems(m.MenuItems);

                    if (m.PluginEntry != null && m is VMMenuItem &&
                        m.PluginEntry != null && m.PluginEntry is PluginMenuEntry)
                    {
                        // Donc item = "Menu Item"
                        VMMenuItem item = (VMMenuItem)m;
                        PluginMenuEntry ent = (PluginMenuEntry)m.PluginEntry;

                        if (ent.pIcon != null)
                            item.Image = ent.pIcon.GetImage(16);
                    }
                }
        }

        /// <summary>
        /// Vérifie les droits sur un Menu Item.
        /// </summary>
        /// <param name="itemsCollection">Collection d'item de form ou de plugin</param>
        /// <param name="UserLicence">Licence de l'utilisateur (null ruinera des fonctionnalités)</param>
        /// <param name="UserRights">Droits de l'utilisateur (null ruinera des fonctionnalités)</param>
        /// <returns>Renvoie le nombre d'éléments validés par les droits</returns>
        public static int SecurityRecurCheckMenuItem(System.Windows.Forms.Menu.MenuItemCollection itemsCollection, JaldaNex.JaldaNex UserLicence, JaldaNex.Rights UserRights)
        {
            int itemCount = 0;
            bool lastIsSeparator = false;
            if (itemsCollection != null)
            {
                VBaseMenuItem lastVisibleElement = null;
                // Through IEnumerable: a VMMenuItemCollection lists its menu's items (under Mono
                // the base collection of another object keeps a list of its own, empty).
                foreach (VBaseMenuItem m in (System.Collections.IEnumerable)itemsCollection)
                {
                    // Submenus are checked first, so result is the number of visible items below
                    // this one.
                    int result = SecurityRecurCheckMenuItem(m.MenuItems, UserLicence, UserRights);

                    bool passedSecurity;
                    // An item with no entry, such as a submenu, passes the check itself; it is
                    // still hidden below if it has no visible children.
                    if (m.PluginEntry == null)
                        passedSecurity = true;
                    else if (UserLicence != null && UserRights != null)
                        passedSecurity = m.PluginEntry.Control(UserLicence, UserRights);
                    else if (m.PluginEntry.NeededRights.Length > 0)
                        passedSecurity = false;
                    else
                        passedSecurity = true;

                    // An item is hidden if it is a submenu with no visible children, or if it
                    // fails the check and has no visible children. A separator is hidden this way
                    // only after another separator; other separators are handled below.
                    if ((m.Text != "-" || lastIsSeparator) &&
                        (m.MenuItems.Count > 0 && result <= 0 ||
                         passedSecurity == false && result == 0))
                    {
                        // Cache le menu puisque aucun sous élément (donc rien cliquable)
                        // + pas d'élément dans le trsuc + pas passé dans la sécurité
                        m.Visible = false;
                        m.Enabled = false;
                    }
                    else
                    {
                        if (m.Text != "-")
                        {
                            lastVisibleElement = m;
                            m.Enabled = true;
                            m.Visible = true;
                            itemCount++;
                            lastIsSeparator = false;

                            if (m is VMMenuItem && m.PluginEntry is PluginMenuEntry &&
                                ((VMMenuItem)m).Image != null && ((PluginMenuEntry)m.PluginEntry).pIcon != null)
                            {
                                ((VMMenuItem)m).Image = ((PluginMenuEntry)m.PluginEntry).pIcon.GetImage(16);
                            }
                        }
                        else
                        {
                            // A separator is hidden at the top or after another separator, so
                            // visible separators never stack.
                            if (itemCount == 0 || lastIsSeparator)
                            {
                                m.Visible = false;
                                m.Enabled = false;
                            }
                            else
                            {
                                lastVisibleElement = m;
                                m.Enabled = true;
                                m.Visible = true;
                                lastIsSeparator = true;
                            }
                        }
                    }
                }


                // A separator left last among the visible items is hidden. It still does not count
                // in the return value, which counts only non-separator items.
                if (lastVisibleElement != null && lastVisibleElement.Text == "-")
                {
                    lastVisibleElement.Visible = false;
                    lastVisibleElement.Enabled = false;
                }
            }
            return itemCount;
        }

        /// <summary>
        /// Tri des Entrée de Menu par rapport à leur Titre
        /// </summary>
        public class SortByTitle : IComparer<PluginMenuEntry>
        {
            public int Compare(PluginMenuEntry item1, PluginMenuEntry item2)
            {
                // Ordinal comparison of the titles using the current culture; a null title throws.
                return item1.Title.CompareTo(item2.Title);
            }
        }

        public enum IconSize : int
        {
            /// <summary>
            /// Format 16x16
            /// </summary>
            [System.ComponentModel.Description("Petit format")]
            Small = 16,

            /// <summary>
            /// Format standard 32x32
            /// </summary>
            [System.ComponentModel.Description("Format standard")]
            Normal = 32,

            /// <summary>
            /// Format 48x48
            /// </summary>
            [System.ComponentModel.Description("Grand format")]
            Large = 48,

            /// <summary>
            /// Format 64x64
            /// </summary>
            [System.ComponentModel.Description("Format XXL")]
            ExtraLarge = 64,
        }

        //--
        class PluginsMenuItemTree
        {
            public PluginMenuEntry PluginEntry;
            public string Name = "";
            public List<PluginsMenuItemTree> Childs = new List<PluginsMenuItemTree>();
        }
    }
}
