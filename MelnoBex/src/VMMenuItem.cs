/*
 * Defines an owner-drawn menu item that adds an icon index, an image, an icon-pack image name and
 * a check flag on top of VBaseMenuItem. Every constructor passes its arguments to the base,
 * creates a VMMenuItemCollection bound to this item and turns on owner drawing. Lookup methods
 * re-expose the base results cast to the project's own menu types. Public paint methods let
 * outside code run the base measure and draw handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using Parametre;
using MelnoBex.Designers;
using LoadResources;

namespace MelnoBex
{
	public class VMMenuItem:VBaseMenuItem
	{
		Image image=null;
		private bool activeChecked=false;
		/// <summary>
		/// Child collection exposed through MenuItems, created with this item as its owner by each
		/// constructor.
		/// </summary>
		private VMMenuItemCollection IMenu;
		private string iconPackImg;
		/// <summary>
		/// -1 marks that no icon index has been set, matching the DefaultValue attribute.
		/// </summary>
		private int indexIcon=-1;

		[DefaultValue(-1)]
		[Description("index de l'icone")]
		[Browsable(true)]
		public int IndexIcon
		{
			get{return indexIcon;}
			set{indexIcon=value;}
		}

		[Browsable(true)]
		[DefaultValue(-1)]
		[Description("Image")]
		public Image    Image
		{
		    get{return image;}
		    set{image=value;}
		}//Image

        [Category("Apparence")]
		[Browsable(true)]
		[DefaultValue("")]
        [Description("Image puisée dans l'IconPack")]
        [Editor(typeof(MelnoBex.Designers.LoadPackImageDesigner), typeof(UITypeEditor))]
        /// <summary>
        /// Design image Pack pour designer editor
        /// </summary>
        public string ImageFromIconPack
        {
            get
            {
                return iconPackImg;
            }
            // The name is always stored. A null or blank name (for example "  ", which trims to
            // "") leaves Image as it was. In design mode Image is cleared instead of loaded.
            // Otherwise the pack image is loaded at size 16.
            set
            {
                iconPackImg = value;
                if (iconPackImg != null)
                    if (iconPackImg.Trim() != "")
                    {
                        if (Parametre.Params.DesignMode)
                        {
                            Image = null;
                            return;
                        }
                        Image = LoadResources.LoadPack.Images(iconPackImg, 16);
                    }
            }//set
        }//IconPackImg

		[Description("Active la case cocher ou l'option radio")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool  ActiveChecked
		{
		    get{return activeChecked;}
		    set{activeChecked=value;}
		}//ActiveChecked

		public VMMenuItem():base()
		{
			IMenu=new VMMenuItemCollection(this);
			// With OwnerDraw set, WinForms raises MeasureItem and DrawItem for this item instead
			// of drawing it itself.
			this.OwnerDraw=true;
		}//fin new

		public VMMenuItem(string text):base(text)
		{
			IMenu=new VMMenuItemCollection(this);
			this.OwnerDraw=true;
		}//fin new

		public VMMenuItem(string text,EventHandler onClick):base(text,onClick)
		{
			IMenu=new VMMenuItemCollection(this);
			this.OwnerDraw=true;
		}//fin new

		/// <summary>
		/// The VMMenuItem array is passed to the base as MenuItem[] through array covariance.
		/// </summary>
		public VMMenuItem(string text,VMMenuItem[] items):base(text,(MenuItem[]) items)
		{
			IMenu=new VMMenuItemCollection(this);
			this.OwnerDraw=true;
		}

		public VMMenuItem(string text,EventHandler onClick,Shortcut shortcut):base(text,onClick,shortcut)
		{
			IMenu=new VMMenuItemCollection(this);
			this.OwnerDraw=true;
		}

		public VMMenuItem(
			MenuMerge mergeType,
			int mergeOrder,
			Shortcut shortcut,
			string text,
			EventHandler onClick,
			EventHandler onPopup,
			EventHandler onSelect,
			VMMenuItem[] items
			):base(mergeType,
				   mergeOrder,
				   shortcut,
				   text,
				   onClick,
				   onPopup,
				   onSelect,
				   (MenuItem[]) items)
		{
			IMenu=new VMMenuItemCollection(this);
			this.OwnerDraw=true;
		}//new

		#region propertiesandoverriden

        [Category("Comportement")]
		[Browsable(true)]
		[Description("Enumeration des menus")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		public virtual VMMenuItemCollection MenuItems
        {
			get
			{
				return this.IMenu;
			}
		}//MenuItems

		#endregion

		#region overridden methods

		/// <summary>
		/// find a MenuItem that either matches a commandid or a handle
		/// </summary>
		/// <param name="type">0 id,1 handle</param>
		/// <param name="value">value for Item's corresponding type</param>
		/// <returns></returns>
		new public VMMenuItem FindMenuItem(int type,IntPtr value)
		{
			// Yields null when nothing matches or when the match is not a VMMenuItem.
			return base.FindMenuItem(type,value) as VMMenuItem;
		}//fin FindItemByType

		new public VContextMenu GetContextMenu()
		{
			return base.GetContextMenu() as VContextMenu;
		}//fin GetContext

            /// <summary>
            /// Gets the menu that contains this item;
            /// </summary>
            /// <returns></returns>
		new public VMainMenu GetMainMenu()
		{
			// Yields null when the owning main menu is not a VMainMenu.
			return base.GetMainMenu() as VMainMenu;
		}//

		//Custom Drawing
		public void PaintOnMeasureItem(MeasureItemEventArgs e)
		{
			// Makes the protected base handler callable from outside, for example from a parent
			// menu doing the custom drawing.
			base.OnMeasureItem(e);
		}
		public void PaintOnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
		}
		#endregion
	}//fin VMMenuItem
}//fin namespace
