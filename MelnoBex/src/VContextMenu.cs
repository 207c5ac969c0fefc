using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using PlugIns;

using LoadResources;
using Parametre;
using MelnoBex;

namespace MelnoBex
{
    /// <summary>
    /// Context menu that exposes its items as a VMenuItemCollection and carries an icon list and a
    /// bar colour for its VMenuItem children.
    /// </summary>
    public class VContextMenu : ContextMenu
    {
        /// <summary>
        /// Stored and returned as set; the designer description marks this colour as disabled.
        /// </summary>
        Color colorBar = SystemColors.Highlight;
        ImageList iconMenu;

        /// <summary>
        /// Couleur de la barre verticale
        /// </summary>
        [Browsable(true), Description("Couleur de la barre verticale //désactivé"), Category("Comportement")]
        public Color ColorBar
        {
            get
            {
                return colorBar;
            }
            set
            {
                colorBar = value;
            }
        }

        /// <summary>
        /// Typed view over this menu's items, created once per instance in each constructor.
        /// </summary>
        private VMenuItemCollection IMenu;

        #region Constructores
        /// <summary>
        /// Creates a contextmenu
        /// </summary>
        public VContextMenu()
        {
            InitializeComponent();
            // The collection is bound to this menu, so items added through MenuItems belong to it.
            IMenu = new VMenuItemCollection(this);
        }
        /// <summary>
        /// Creates the context menu with menu items
        /// </summary>
        /// <param name="menuItems"></param>
        public VContextMenu(VMenuItem[] menuItems)
            : base(menuItems)
        {
            InitializeComponent();
            // Created after the base has taken menuItems, so those items are already in the
            // underlying list.
            IMenu = new VMenuItemCollection(this);
        }
        #endregion

        /// <summary>
        /// Liste d'icones pour le menu
        /// </summary>
        [Browsable(true), Description("Liste d'icone pour le menu"), Category("Comportement")]
        public ImageList IconMenu
        {
            get
            {
                return iconMenu;
            }
            set
            {
                iconMenu = value;
            }
        }
        /// <summary>
        /// Enumeration des menus
        /// </summary>
        /// <value></value>
        /// <returns>MenuItem[] indicating the menu's submenu structure, specified as an array of VMenuItem.</returns>
        /// <PermissionSet>
        ///     <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///          version="1"
        ///          Read="$AppDir$" />
        /// </PermissionSet>
        [Browsable(true),
        Description("Enumeration des menus"),
        Category("Comportement"),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public VMenuItemCollection MenuItems
        {
            get
            {
                return IMenu;
            }
        }

        #region FindMenuItem
        /// <summary>
        /// Searches the tree of menus under this context menu for the specified menu command ID.
        /// </summary>
        /// <param name="type">The command ID for which to search.</param>
        /// <param name="value">The command ID for which to search.</param>
        /// <returns>The <see cref="VMenuItem"/> that has a command ID that matches the specified value; otherwise, <see langword="null"/> if no menu item with the matching command ID is found.</returns>
        public VMenuItem FindMenuItem(int type, IntPtr value)
        {
            // Returns null both when no item matches and when the match is a plain MenuItem rather
            // than a VMenuItem.
            return base.FindMenuItem(type, value) as VMenuItem;
        }
        #endregion

        #region GetContextMenu
        /// <summary>
        /// Get the context menu that contains this menu item
        /// </summary>
        /// <returns></returns>
        public new VContextMenu GetContextMenu()
        {
            // Hides the base method; yields null when the owning context menu is not a
            // VContextMenu.
            return base.GetContextMenu() as VContextMenu;
        }
        #endregion

        private void InitializeComponent()
        {
        }
    }
}
