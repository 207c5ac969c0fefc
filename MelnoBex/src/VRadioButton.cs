/*
 * Defines a double-buffered radio button that takes the current user's theme text colour and a
 * transparent background each time it becomes visible. The VisibleChanged handler reads
 * TagVisible, which is true only on a change from hidden to shown, so UpdateIU runs once per
 * showing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using Parametre;
using TemplateObjet;

namespace MelnoBex
{
    public class VRadioButton : RadioButton, IUpdateIU
    {
        public VRadioButton()
            : base()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            this.VisibleChanged += new EventHandler(VRadioButton_VisibleChanged);
        }

        #region Update IU et control visible
        System.Boolean _TagVisible = false;
        protected bool TagVisible
        {
            get
            {
                // Reading this getter stores the new state, so a second read during the same
                // showing returns false.
                if (_TagVisible != this.Visible)
                {
                    _TagVisible = this.Visible;
                    return this.Visible;
                }
                return false;
            }
        }

        private void VRadioButton_VisibleChanged(object sender, EventArgs e)
        {
            if (TagVisible)
                UpdateIU();
        }
        #endregion

        private void InitializeComponent()
        {

        }

        #region IUpdateIU Membres

        public virtual void UpdateIU()
        {
            // In design mode the colours set in the designer are kept.
            if (Params.DesignMode) return;
            //'--------------------------------------------
            ForeColor = CurrentUser.Params.Theme.ParamsCouleurText;
            BackColor = Color.Transparent;
            //'--------------------------------------------            
        }
        #endregion
    }
}
