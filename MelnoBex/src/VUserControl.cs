/*
 * A user control whose background is forced to transparent at run time and to the system control
 * colour in design mode, whatever value is assigned. It reapplies that setting, through the
 * overridable UpdateIU, each time it becomes visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Parametre;

namespace MelnoBex
{
    /// <summary>
    /// VUserControl est un contrôle utilisateur à fond transparent
    /// </summary>
    public class VUserControl : UserControl, TemplateObjet.IUpdateIU
    {
        bool _TagVisible = false;

        /// <summary>
        /// Couleur de fond : Control en mode design, transparente sinon
        /// </summary>
        public new Color BackColor
        {
            // Both accessors ignore the stored and assigned values, and Params.DesignMode alone
            // decides the colour. As a result, the assignment in InitializeComponent also yields
            // transparent outside design mode.
            get
            {
                if (Params.DesignMode) return SystemColors.Control;
                return Color.Transparent;
            }
            set
            {
                if (Params.DesignMode)
                {
                    base.BackColor = SystemColors.Control;
                    return;
                }
                base.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public VUserControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VUserControl
            // 
            this.BackColor = SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "VUserControl";
            this.VisibleChanged += new System.EventHandler(this.VUserControl_VisibleChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// détecte le changement d'état visible/invisible
        /// </summary>
        protected bool TagVisible
        {
            get
            {
                // Reads have a side effect: the first read after Visible turns true returns true
                // and records it, while later reads and a turn to hidden return false, so UpdateIU
                // runs once per showing.
                if (_TagVisible != this.Visible)
                {
                    _TagVisible = this.Visible;
                    return this.Visible;
                }
                else
                    return false;
            }
        }

        private void VUserControl_VisibleChanged(object sender, EventArgs e)
        {
            if (TagVisible) UpdateIU();
        }

        #region IUpdateIU Membres

        /// <summary>
        /// Rafraichit l'apparence du contrôle
        /// </summary>
        public virtual void UpdateIU()
        {
            if (Params.DesignMode) return;

            base.BackColor = Color.Transparent;
        }
        #endregion
    }
}
