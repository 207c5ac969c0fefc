using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObnoTor.FormFlottante
{
	/// <summary>
	/// Summary description for FormFlottante.
	/// </summary>
	public class VFormFlottante : VForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        internal TabForm _TabForm = null;

        public VFormFlottante() :this (null)
        {
        }

        public VFormFlottante(TabForm TabForm)
        {
            // Repaints the whole form on resize so the margin around the tab form is redrawn.
            SetStyle(ControlStyles.ResizeRedraw, true);
            _TabForm = TabForm;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // VFormFlottante
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(228, 266);
            this.Name = "VFormFlottante";
            this.ShowInTaskbar = false;
            this.Text = "";
            this.vToolTip.SetToolTip(this, "");
            this.SizeChanged += new System.EventHandler(this.VFormFlottante_SizeChanged);
            this.ResumeLayout(false);
        }
        #endregion

        private void VFormFlottante_SizeChanged(object sender, System.EventArgs e)
        {
            // Skipped in design mode and when no tab form is hosted, since the parameterless
            // constructor passes null.
            if (_TabForm != null && !Parametre.Params.DesignMode)
            {
                // Leaves an 8-pixel margin left and right, 4 above and 8 below; a 300x200 display
                // area gives a 284x188 tab form at (8,4).
                _TabForm.SetBounds(8, 4, DisplayRectangle.Width - 16, DisplayRectangle.Height - 12);
            }
        }
    }
}
