/*
 * Defines a text box that raises DataChanged on every text change and takes the theme's input text
 * colour each time it becomes visible, unless ForceColor is set. It also lets handlers of
 * PressTabKey swallow the Tab key. ProcessCmdKey raises PressTabKey before normal key handling,
 * and a handler that sets Cancel stops the key there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using LoadResources;
using TemplateObjet;
using Parametre;
using utilitaires;
using System.Security.Permissions;
using MelnoBex.Designers;

namespace MelnoBex
{
    public class VTextBox : TextBox, IHotModifiableCtrl, IUpdateIU
    {
        [Browsable(true), Description("Evénement produit lorsque la valeur principale du contrôle change"), Category("Rensaren Event")]
        public event EventHandler DataChanged;
        /// <summary>
        /// Unlike VCheckBox's empty version, this selects all the text.
        /// </summary>
        public void SelectToCorrect()
        { this.SelectAll(); }

        public void OnDataChanged()
        { if (DataChanged != null) DataChanged(this, EventArgs.Empty); }

        bool _ForceColor = false;
        [Description("Autorise la modification manuelle de la couleur"), Category("Comportement"), Browsable(true)]
        public bool ForceColor
        {
            get { return _ForceColor; }
            set { _ForceColor = value; }
        }

        [DefaultValue(false), Browsable(true), Description("Retourne ou définit l'événement se produisant après la frappe de la touche Tab"), Category("Comportement")]
        public event EventHandler<EventArgTab> PressTabKey;

        public class EventArgTab : EventArgs
        {
            /// <summary>
            /// Handlers set this to true to keep the Tab key from reaching base processing, so
            /// focus does not move on.
            /// </summary>
            public bool Cancel = false;
        }

        public VTextBox()
            : base()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            TextChanged += new EventHandler(VTextBox_TextChanged);
        }

        private void VTextBox_TextChanged(object sender, EventArgs e)
        {
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VTextBox
            // 
            this.VisibleChanged += new System.EventHandler(this.VTextBox_VisibleChanged);
            this.ResumeLayout(false);
        }

        bool _TagVisible = false;
        protected bool TagVisible
        {
            get
            {
                // Same change detector as in VCheckBox: true only when the box has just turned
                // visible, and each read consumes the change.
                if (_TagVisible != this.Visible)
                {
                    _TagVisible = this.Visible;
                    return this.Visible;
                }
                return false;
            }
        }

        private void VTextBox_VisibleChanged(object sender, EventArgs e)
        {
            if (TagVisible)
                UpdateIU();
        }

        public virtual void UpdateIU()
        {
            if (Params.DesignMode) return;

            //'--------------------------------------------
            if (!_ForceColor) ForeColor = CurrentUser.Params.Theme.ParamsCouleurSaisie;
            //'--------------------------------------------
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The key code comes from the message's WParam, which carries no modifier bits, so
            // Shift+Tab and Ctrl+Tab raise PressTabKey too.
            Keys keyCode = (Keys)(int)msg.WParam & Keys.KeyCode;
            if (keyCode == Keys.Tab)
            {
                // A fresh argument object is created for each press, so Cancel starts false each
                // time; with several handlers, the last value set wins.
                EventArgTab e = new EventArgTab();
                if (PressTabKey != null) PressTabKey(this, e);
                if (e.Cancel) return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
