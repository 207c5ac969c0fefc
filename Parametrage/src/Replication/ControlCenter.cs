using System.Windows.Forms;
using MelnoBex;
using LoadResources;
using TemplateObjet.ParamsControl;

namespace Parametrage.Replication
{
	/// <summary>
	/// Replication control window; it has no controls beyond its title and size.
	/// </summary>
	public class ControlCenter : System.Windows.Forms.Form
	{
		#region Methods (2) 

		// Protected Methods (1) 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components only on explicit disposal and not from the finalizer;
			// components may stay null because no designer component is ever created.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// Public Constructors (1) 

        public ControlCenter()
        {
            // Applies the designer's size and title; removing this call leaves the form untitled.
            InitializeComponent();
        }

		#endregion Methods 

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ControlCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 488);
            this.Name = "ControlCenter";
            this.Text = "Centre de contrôle de la réplication";
            this.ResumeLayout(false);
		}
		#endregion


    }
}
