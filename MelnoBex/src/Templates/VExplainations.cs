/*
 * A label whose look is fixed. The constructor writes alignment, colours and ColorFix through the
 * base members. Thirteen inherited properties are then redeclared with `new`, hidden from the
 * property grid, and given setters that discard the value, so those constructor values stay while
 * reads still return the base values.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Parametre;

namespace MelnoBex.Templates
{
    public class VExplainations:VLabel
    {

        /// <summary>
        /// `new` hides a member only when it is accessed through the VExplainations type; code that
        /// holds the object as VLabel or Control still reaches the base setter and can change the
        /// value.
        /// </summary>
        [Browsable(false)]
        public new ContentAlignment ImageAlign
        {
            get { return base.ImageAlign; }
            // The assigned value is dropped, so any assignment made through this type, including
            // one replayed from designer code, has no effect.
            set { }
        }

        [Browsable(false)]
        public new string AccessibleDescription
        {
            get
            {
                return base.AccessibleDescription;
            }
            set { }
        }

        [Browsable(false)]
        public new string AccessibleName
        {
            get
            {
                return base.AccessibleName;
            }
            set {  }
        }

        [Browsable(false)]
        public new AccessibleRole AccessibleRole
        {
            get
            {
                return base.AccessibleRole;
            }
            set {  }
        }

        [Browsable(false)]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set { }
        }

        [Browsable(false)]
        public new Image BackgroundImage 
        { 
            get
            {
                return base.BackgroundImage;
            }
            set {  }
        }

        [Browsable(false)]
        public new int ImageIndex
        {
            get
            {
                return base.ImageIndex;
            }
            set {  }
        }

        [Browsable(false)]
        public new ContentAlignment TextAlign 
        {
            get
            {
                return base.TextAlign;
            }
            set {  }
        }

        [Browsable(false)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            // Ignoring writes here keeps the SystemColors.Control background that SetProperties
            // applied.
            set { }
        }

        [Browsable(false)]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set {  }
        }

        [Browsable(false)]
        public new Font Font
        {
            get
            {
                return base.Font;
            }
            set {  }
        }

        [Browsable(false)]
        public new ImageList ImageList
        {
            get
            {
                return base.ImageList;
            }
            set { }
        }

        [Browsable(false)]
        public new bool ColorFix
        {
            // ColorFix is a VLabel member; it is set to true once in SetProperties, and this
            // getter reports the base value.
            get
            {
                return base.ColorFix;
            }
            set { }
        }

        public VExplainations()
        {
            SetProperties();
        }

        /// <summary>
        /// Every write goes through `base` because this class's own setters discard values; it is
        /// protected, so a subclass can call it again to restore these settings.
        /// </summary>
        protected void SetProperties()
        {  
            base.ImageAlign = ContentAlignment.TopLeft;
            base.TextAlign = ContentAlignment.MiddleLeft;
            base.ForeColor = SystemColors.Highlight;
            base.BackColor = SystemColors.Control;
            base.ColorFix=true;
        }
    }
}
