/*
 * A flow layout panel drawn with user painting and double buffering, and not repainted merely
 * because it is resized. Each time it turns visible, it sets its background to transparent, except
 * in design mode. ReOrganise makes it lay out again by raising OnResize.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using Parametre;

namespace MelnoBex
{
    public class VFlowLayoutPanel : FlowLayoutPanel, TemplateObjet.IUpdateIU
    {
        #region Cstor
        public VFlowLayoutPanel() : base()
        {           
            SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
            InitializeComponent();
        }
        #endregion

        bool _TagVisible = false;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VFlowLayoutPanel
            // 
            this.VisibleChanged += new System.EventHandler(this.VFlowLayoutPanel_VisibleChanged);
            this.ResumeLayout(false);          

        }
        /// <summary>
        /// détecte le changement d'état visible/invisible
        /// </summary>
        protected bool TagVisible
        {
            get
            {
                // Reading this updates _TagVisible, so it returns true only on a change to
                // visible: shown from hidden gives true, and hidden again gives false.
                if (_TagVisible != this.Visible)
                {
                    _TagVisible = this.Visible;
                    return this.Visible;
                }
                else
                    return false;
            }
        }

        private void VFlowLayoutPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (TagVisible) UpdateIU();
        }
        public void ReOrganise()
        {
            this.OnResize(EventArgs.Empty);
        }
        #region IUpdateIU Membres

        public virtual void UpdateIU()
        {
            if (Params.DesignMode) return;
            
            this.BackColor = Color.Transparent;
        }
        #endregion
    }
}
