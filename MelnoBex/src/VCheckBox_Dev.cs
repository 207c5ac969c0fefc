/*
 * Defines a check box that stays transparent, follows the current user's theme colours and reports
 * changes of its checked state through DataChanged, plus a ToolStrip subclass with no added
 * behaviour. Visibility changes pass through TagVisible, so the theme is applied each time the box
 * turns visible and not again while it stays visible. ColorFix keeps the colours set at design
 * time. ImageFromIconPack loads the box image from the icon pack at run time and clears it in
 * design mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex.Designers;
using System.ComponentModel;
using LoadResources;
using System.Runtime.CompilerServices;
using TemplateObjet;
using Parametre;

namespace MelnoBex
{
    public class VCheckBox : CheckBox, IHotModifiableCtrl, IUpdateIU
    {
        private const Int32 CheckBoxSize = 16;

        #region Evenement
        [Description("Evénement produit lorsque la valeur principale du contrôle change"), Category("Rensaren Event"), Browsable(true)]
        public event EventHandler DataChanged;

        /// <summary>
        /// Does nothing here, whereas VTextBox selects all its text.
        /// </summary>
        public void SelectToCorrect()
        { }

        /// <summary>
        /// Lets outside code raise DataChanged by hand; the same event also fires on every
        /// CheckedChanged through the handler wired in the constructor.
        /// </summary>
        public void OnDataChanged()
        { if (DataChanged != null) DataChanged(this, EventArgs.Empty); }
        #endregion

        #region override
        /// <summary>
        /// Reads always give Transparent and any assigned colour is replaced by Transparent, so
        /// assignments made inside this class, UpdateIU's theme background included, also end up
        /// transparent.
        /// </summary>
        public new System.Drawing.Color BackColor { get { return Color.Transparent; } set { base.BackColor = Color.Transparent; } }
        #endregion

        #region _ColorFix
        Boolean colorfix = false;
        [Browsable(true), DefaultValue(false), Category("Apparence"), Description("Si vrai le label garde ca couleur quelque soit le thème")]
        public Boolean ColorFix
        {
            get { return colorfix; }
            set { colorfix = value; }
        }
        #endregion

        #region picpackimg
        string iconPackImg;
        [EditorAttribute(typeof(LoadPackImageDesigner), typeof(System.Drawing.Design.UITypeEditor)), Category("Apparence"), Browsable(true), DefaultValue(""), Description("Image puisée dans l'IconPack")]
        public string ImageFromIconPack
        {
            get { return iconPackImg; }
            set
            {
                iconPackImg = value;
                // A null, empty or whitespace-only name only stores the value and leaves the
                // current Image as it is.
                if (iconPackImg != null && iconPackImg.Trim() != "")
                {
                    // In design mode the image is cleared and the box repainted instead of loading
                    // from the icon pack.
                    if (Params.DesignMode) { Image = null; Invalidate(ClientRectangle, true); }
                    else { if (iconPackImg.Length > 0) Image = LoadResources.LoadPack.Images(iconPackImg); }
                }
            }
        }
        #endregion

        #region constructeur
        public VCheckBox()
            : base()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw/*utile pour les transparances*/, false);
            InitializeComponent();
            // Wired after InitializeComponent so every change of Checked, whether from the user or
            // from code, raises DataChanged.
            CheckedChanged += new EventHandler(VCheckBox_CheckedChanged);
        }


        #endregion

        private void VCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            BackColor = Color.Transparent;///important pour la transparance
            this.UseVisualStyleBackColor = false;
            // 
            //VCheckBox
            //   
            this.VisibleChanged += new System.EventHandler(this.VCheckBox_VisibleChanged);
            this.ResumeLayout(false);
        }

        #region Update IU et control visible
        System.Boolean _TagVisible = false;
        protected bool TagVisible
        {
            get
            {
                // Returns true only on a change to visible: starting from false, showing gives
                // true and stores true; hiding stores false and gives false; showing again gives
                // true. Each read consumes the change, so a second read during the same showing
                // gives false.
                if (_TagVisible != this.Visible)
                {
                    _TagVisible = this.Visible;
                    return this.Visible;
                }
                return false;
            }
        }

        private void VCheckBox_VisibleChanged(object sender, EventArgs e)
        {
            if (TagVisible)
                UpdateIU();
        }
        #endregion

        #region IUpdateIU Membres

        public virtual void UpdateIU()
        {
            if (Params.DesignMode) return;
            // With ColorFix set, both colours are left as they are.
            if (!colorfix)
            {
                //'--------------------------------------------
                ForeColor = CurrentUser.Params.Theme.ParamsCouleurText;
                BackColor = CurrentUser.Params.Theme.ParamsCouleurfond1;
                //'--------------------------------------------
            }
        }
        #endregion
    }

    //******************************************************************
    //Toolstrip
    //******************************************************************
    public class VToolStrip : ToolStrip
    {
        public VToolStrip()
            : base()
        {
        }
    }
}
