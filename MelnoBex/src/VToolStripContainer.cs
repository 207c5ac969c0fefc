/*
 * Enables transparent backgrounds on the four edge tool-strip panels so they can take a
 * Transparent BackColor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MelnoBex
{
	/// <summary>
	/// ToolStripContainer with no added behaviour; InitializeComponent is never called from the
	/// constructor, so its transparent panel settings do not apply.
	/// </summary>
	public class VToolStripContainer : ToolStripContainer
	{
        #region constructeur
        /// <summary>
        /// Control.SetStyle is protected, so it is reached by reflection; the base constructor has
        /// already created all four panels.
        /// </summary>
        public VToolStripContainer()
        {
            // Mono's ToolStripPanel lacks SupportsTransparentBackColor (.NET's has it): the designers' Transparent panels (093 ModificationVte) need it.
            foreach (Control p in new Control[] { TopToolStripPanel, BottomToolStripPanel, LeftToolStripPanel, RightToolStripPanel }) typeof(Control).GetMethod("SetStyle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(p, new object[] { ControlStyles.SupportsTransparentBackColor, true });
        }
        #endregion 

        /// <summary>
        /// Assigning Color.Transparent throws unless SupportsTransparentBackColor is already set on
        /// that panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.BottomToolStripPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 175);
            this.BottomToolStripPanel.Name = "";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BottomToolStripPanel.Size = new System.Drawing.Size(150, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.ContentPanel.Size = new System.Drawing.Size(150, 175);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.LeftToolStripPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftToolStripPanel.Name = "";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 175);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.RightToolStripPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightToolStripPanel.Location = new System.Drawing.Point(150, 0);
            this.RightToolStripPanel.Name = "";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.RightToolStripPanel.Size = new System.Drawing.Size(0, 175);
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            this.TopToolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.TopToolStripPanel.Name = "";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TopToolStripPanel.Size = new System.Drawing.Size(150, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
