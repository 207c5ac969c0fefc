/*
 * Extends MainMenu with a VMMenuItemCollection wrapper exposed to the designer as MenuItems, an
 * icon ImageList and a bar colour. Both constructors build that wrapper after InitializeComponent,
 * which is empty. The lookup methods cast the base results to the project's item and menu types.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MelnoBex
{
    /// <summary>
    /// Menu amélioré
    /// </summary>
    public class VMainMenu : MainMenu
    {

        public const int IconSize = 16;

        internal int _Distance = 0;
        internal int _Top = 0;
        private   Color _ColorBar = SystemColors.Highlight;
        private ImageList _IconMenu;

        /// <summary>
        /// Created once in each constructor and never replaced; MenuItems has no setter.
        /// </summary>
        VMMenuItemCollection IMenu;   
        
        [Description("Couleur de la bar vertical// désactivé"), Category("Comportement"), Browsable(true)]
        public Color ColorBar
        {
            get { return _ColorBar; }
            set { _ColorBar = value; }
        }

        [Description("Liste d'icone pour le menu"),Category("Comportement"), Browsable(true)]
        public ImageList IconMenu
        {
            get { return _IconMenu; }
            set { _IconMenu = value; }
        }

        #region Constructeur
        public VMainMenu()
        {
            // Cet appel est requis par le Concepteur de composants.
            this.InitializeComponent();
            IMenu = new VMMenuItemCollection(this);
        }

        public VMainMenu(VMMenuItem[] menuItems)
           
            : base(menuItems)
        {
            // Cet appel est requis par le Concepteur de composants.
            this.InitializeComponent();
            IMenu = new VMMenuItemCollection(this);
        }
        #endregion

        /// <summary>
        /// Hides Menu.MenuItems when accessed through VMainMenu. The Content serialization setting
        /// makes the designer write the collection's items rather than assign a new collection.
        /// </summary>
        [Browsable(true), Category("Comportement"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),Description("Enumeration des menus")]
        public VMMenuItemCollection MenuItems
        {
            get { return IMenu; }
        }

        /// <summary>
        /// The `as` cast returns null both when nothing is found and when the found item is not a
        /// VMMenuItem.
        /// </summary>
        public  VMMenuItem FindMenuItem(int type, IntPtr value)
        { return (base.FindMenuItem(type, value)) as VMMenuItem; }

        /// <summary>
        /// Returns null when there is no context menu or when it is not a VContextMenu.
        /// </summary>
        public  VContextMenu GetContextMenu()
        { return (base.GetContextMenu()) as VContextMenu; }


        private void InitializeComponent()
        {
           
        }
    } // class
}
