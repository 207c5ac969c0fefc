using System;

using System.ComponentModel;

using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Designers;
using LoadResources;
using Parametre;
using PlugIns;


namespace MelnoBex
{
    /// <summary>
    /// Base class for items in the ContextMenu, MainMenu, and MenuItem controls.
    /// </summary>
    [
    DesignTimeVisible(false),
    ToolboxItem(false)
    ]
    public class VBaseMenuItem : MenuItem
    {
            /// <summary>
            /// Initializes a new instance of the <see cref="MenuItem"/> class.
            /// </summary>
            public VBaseMenuItem()
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="MenuItem"/> class with a specified text label.
            /// </summary>
            /// <param name="text">The text label of the menu item, or "-" to create a separator.</param>
            public VBaseMenuItem(String text)
                : base(text)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="MenuItem"/> class with a
            /// specified text label and a handler for the Click event.
            /// </summary>
            /// <param name="text">The text label of the menu item, or "-" to create a separator.</param>
            /// <param name="onClick">An <see cref="EventHandler"/> that represents the method to call when the menu item is clicked.</param>
            public VBaseMenuItem(String text, EventHandler onClick)
                : base(text, onClick)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="MenuItem"/> class with a specified text
            /// label that includes an array of child items.
            /// </summary>
            /// <param name="text">The text label of the menu item or "-" to create a separator.</param>
            /// <param name="items">An array of <see cref="MenuItem"/> objects that represent submenu items.</param>
            public VBaseMenuItem(String text, MenuItem[] items)
                : base(text, items)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="MenuItem"/> class with the specified text
            /// label and a handler for the Click event, and that is associated with a shortcut key.
            /// </summary>
            /// <param name="text">The text label of the menu item or "-" to create a separator.</param>
            /// <param name="onClick">External event handler</param>
            /// <param name="shortcut">One of the <see cref="Shortcut"/> values.</param>
            public VBaseMenuItem(String text, EventHandler onClick, Shortcut shortcut)
                : base(text, onClick, shortcut)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="MenuItem"/> class.
            /// </summary>
            /// <param name="mergeType">MenuMerge</param>
            /// <param name="mergeOrder">The order the item will display</param>
            /// <param name="shortcut">One of the <see cref="Shortcut"/> values.</param>
            /// <param name="text">The text label of the menu item or "-" to create a separator.</param>
            /// <param name="onClick">External event handler</param>
            /// <param name="onPopup">External Popup event handler</param>
            /// <param name="onSelect">External Select event handler</param>
            /// <param name="items">Menu item array</param>
            public VBaseMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut,
                              string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect,
                              MenuItem[] items)
                : base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
            {
            }
        
    /// <summary>
    /// Plugin entry attached to this item; null unless a caller assigns one.
    /// </summary>
    public PlugIns.PluginEntry PluginEntry = null;
    }
    /// <summary>
    /// Represents VMenuItem that currently support ImageList use  <see cref="VMenuItemCollection"/>.
    /// </summary>
    public class VMenuItem : VBaseMenuItem
    {
        #region private variables
        /// <summary>
        /// -1 is the default index, meaning no entry of the icon list has been chosen.
        /// </summary>
        int indexIcon = -1;
        Image image;
        bool activeChecked = false;
        VMenuItemCollection IMenu;
        /// <summary>
        /// Key into the icon pack; Image is only refreshed from it when the key is non-blank.
        /// </summary>
        string iconPackImg;
        /// <summary>
        /// Empty by default, so no right-aligned text is shown unless a value is set.
        /// </summary>
        string _RightText = string.Empty;	// Support des Raccourcis "affichables"
        #endregion

        #region constructors and dispose
        /// <summary>
        /// Initializes a new instance of the VMenuItem class
        /// </summary>
        public VMenuItem()
            : base()
        { IMenu = new VMenuItemCollection(this); }

        /// <summary>
        /// Initializes a new instance of the VMenuItem class specifying the text
        /// </summary>
        /// <param name="text">Text to display, or '-' if to make a divider</param>
        /// <PermissionSet>
        ///     <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///          version="1"
        ///          Read="$AppDir$" />
        /// </PermissionSet>
        public VMenuItem(string text)
            : base(text)
        { IMenu = new VMenuItemCollection(this); }

        /// <summary>
        /// Initializes a new instance of the VMenuItem class specifying the text
        /// and event handler
        /// </summary>
        /// <param name="text">Text to display, or '-' if to make a divider</param>
        /// <param name="onClick">Event handler to call when clicked</param>
        /// <PermissionSet>
        ///     <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///          version="1"
        ///          Read="$AppDir$" />
        /// </PermissionSet>
        public VMenuItem(string text, EventHandler onClick)
            : base(text, onClick)
        { IMenu = new VMenuItemCollection(this); }

        /// <summary>
        /// Initializes a new instance of the VMenuItem class specifying the text
        /// and contained sub-Items
        /// </summary>
        /// <param name="text">Text to display, or '-' if to make a divider</param>
        /// <param name="items">Submenu items</param>
        /// <PermissionSet>
        ///     <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///          version="1"
        ///          Read="$AppDir$" />
        /// </PermissionSet>
        public VMenuItem(string text, VMenuItem[] items)
            : base(text, (MenuItem[])items)
        { IMenu = new VMenuItemCollection(this); }

        /// <summary>
        /// Initializes a new instance of the VMenuItem class specifying the text
        /// event handler and shortcut key
        /// </summary>
        /// <param name="text">Text to display, or '-' if to make a divider</param>
        /// <param name="onClick">Event handler to call when clicked</param>
        /// <param name="shortcut"><see cref="Shortcut"/> key combination to call event handler</param>
        /// <PermissionSet>
        ///     <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///          version="1"
        ///          Read="$AppDir$" />
        /// </PermissionSet>
        public VMenuItem(string text, EventHandler onClick, Shortcut shortcut)
            : base(text, onClick, shortcut)
        { IMenu = new VMenuItemCollection(this); }

        /// <summary>
        /// Initializes a new instance of the VMenuItem class specifying everything
        /// </summary>
        /// <param name="mergeType"></param>
        /// <param name="mergeOrder"></param>
        /// <param name="shortcut"><see cref="Shortcut"/> key combination to call event handler</param>
        /// <param name="text">Text to display, or '-' if to make a divider</param>
        /// <param name="onClick">Event handler to call when clicked</param>
        /// <param name="onPopup"></param>
        /// <param name="onSelect"></param>
        /// <param name="items"></param>
        /// <PermissionSet>
        ///     <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///          version="1"
        ///          Read="$AppDir$" />
        /// </PermissionSet>
        public VMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut,
                          string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect,
                          VMenuItem[] items)
            : base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, (MenuItem[])items)
        { IMenu = new VMenuItemCollection(this); }
        #endregion

        /// <summary>
        /// index of the imagelist used to display an icon
        /// </summary>
        [Browsable(true), Description("indexe de l'icone"), DefaultValue(-1)]
        public int IndexIcon
        {
            get
            {
                return indexIcon;
            }
            set
            {
                indexIcon = value;
            }
        }

        /// <summary>
        /// image du menu
        /// </summary>
        [DefaultValue(-1), Browsable(true), Description("Image")]
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }
        /// <summary>
        /// utiliser le pack d'icons pour remplir Image
        /// </summary>
        [Browsable(true), DefaultValue(""), Description("Image puisée dans l'IconPack"), Category("Apparence"),
        Editor(typeof(LoadPackImageDesigner), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageFromIconPack
        {
            get { return iconPackImg; }
            set
            {
                // A null or whitespace-only key stores the key but leaves Image as it was; only a
                // non-blank key reloads it.
                iconPackImg = value; if (iconPackImg != null && iconPackImg.Trim() != "")
                {
                    
                    // In design mode the pack is not read and Image is cleared, so the designer
                    // never holds a pack image.
                    if (Params.DesignMode) Image = null;
                    else Image = LoadPack.Images(iconPackImg); }
            }
        }
        /// <summary>
        /// Active la case cocher ou l'option radio dans le menu contextuel
        /// </summary>
        [Browsable(true), Description("Active la case cocher ou l'option radio"), DefaultValue(false)]
        public bool ActiveChecked
        {
            get
            {
                return activeChecked;
            }
            set
            {
                // Only stores the flag; nothing here draws or toggles the check mark.
                activeChecked = value;
            }
        }

        /// <summary>
        /// Obtient ou défini le text aligné à droite
        /// </summary>
        [Browsable(true), Description("Obtient ou défini le text aligné à droite"), DefaultValue("")]
        public string RightText	// Support des Raccourcis "affichables"
        {
            get { return _RightText; }
            // Stored as given; a null value is kept as null, not turned back into an empty string.
            set { _RightText = value; }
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
        [
        Browsable(true),
        Description("Enumeration des menus"),
        Category("Comportement"),
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
        ]
        public virtual VMenuItemCollection MenuItems
        {
            get
            {
                // Same collection instance on every call; callers add children through it.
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
            // Null when nothing matches or the match is not a VMenuItem.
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
            // Null when the item is not inside a VContextMenu.
            return base.GetContextMenu() as VContextMenu;
        }
        #endregion

    }
}
