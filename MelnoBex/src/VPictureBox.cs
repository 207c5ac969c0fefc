/*
 * A picture box with a transparent default background that can take its image by name from an icon
 * pack through LoadPack.Images. At run time, setting the name loads the image into Image. In
 * design mode Image is cleared and OnPaint draws the named picture itself. The background follows
 * the visual theme for transparent or default-coloured boxes; otherwise it uses a theme colour or
 * BackColor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Parametre;
using System.Windows.Forms.VisualStyles;
using LoadResources;
using MelnoBex.Designers;

namespace MelnoBex
{
	public class VPictureBox : System.Windows.Forms.PictureBox
	{
        #region Variables
        /// <summary>
        /// Shared by every instance, created on the first themed paint and used only to draw the
        /// parent's background.
        /// </summary>
        private static VisualStyleRenderer _Renderer;
        private bool bTranslucide;
        private string iconPackImg;
        #endregion
        #region Translucide
        public bool Translucide
		{
			set
			{
				bTranslucide=value;
				if (Parametre.Params.DesignMode){this.Invalidate() ; }
			}
        }
        #endregion

        #region IconPack
        [Category("Apparence")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Image puisée dans l'IconPack")]
        [System.ComponentModel.Editor(typeof(LoadPackImageDesigner), typeof(UITypeEditor))]
        public string ImageFromIconPack
        {
            get { return iconPackImg; }
            set
            {
                iconPackImg = value;
                // A null or blank name leaves the current Image in place.
                if ((iconPackImg != null) && (iconPackImg.Trim() != ""))
                {
                    if (Parametre.Params.DesignMode)
                    {
                        this.Image=null ;
                        this.Invalidate(this.ClientRectangle , true);
                        return;
                    }
                    
                    Image = LoadPack.Images(iconPackImg, 64);
                }

            }
        }
        #endregion
        #region construct
        public VPictureBox()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint,true);
            // This style must be on before BackColor is set to Transparent, because a Control
            // rejects a transparent back colour without it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
			InitializeComponent();
		}
        #endregion

		private void InitializeComponent()
		{
        }
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {

            if (utilitaires.ThemeRoutines.IsThemeActive()==1)
            {
                // The constructor sets Transparent, so while a theme is active a box left at its
                // default takes this path.
                if ((this.BackColor == System.Drawing.Color.Transparent) || (this.BackColor == System.Drawing.SystemColors.Control))
                {
                    if (_Renderer == null)
                    {
                        _Renderer = new VisualStyleRenderer (VisualStyleElement.TextBox.TextEdit.Normal);
                    }
                    _Renderer.DrawParentBackground(pevent.Graphics, this.ClientRectangle , this);
                    return;
                }
            }
            if (this.BackColor == System.Drawing.SystemColors.Control)
            {
                pevent.Graphics.Clear(Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1);
                return;
            }
            pevent.Graphics.Clear(this.BackColor);

        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            if ((Parametre.Params.DesignMode) && (iconPackImg!=null))
            {

                base.OnPaint(pe);
                if (iconPackImg.Trim() != "")
                {
                    Image bmp = LoadPack.Images(iconPackImg);
                    // An image that cannot be loaded clears the name, so later designer paints
                    // skip the lookup and the box stays empty.
                    if (bmp == null) { iconPackImg = ""; return; }
                    // StretchImage fills the client area; any other size mode draws the picture
                    // unscaled from the top-left corner.
                    if (this.SizeMode == PictureBoxSizeMode.StretchImage) { pe.Graphics.DrawImage(bmp, this.ClientRectangle); }
                    else
                    {
                        pe.Graphics.DrawImage(bmp, this.ClientRectangle.Location);
                    }
                }
            }
            else
            {
                // At run time Image already holds the loaded picture, so the base painting is
                // enough.
                base.OnPaint(pe);

            }
        }

		
		#region Windows Form Designer generated code
		#endregion
	}
}
