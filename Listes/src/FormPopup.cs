using System;
using System.Drawing;
using System.Windows.Forms;

namespace Listes
{
	/// <summary>
	/// Form quasi transparente provoquant un reaffichage lors de sa fermeture
	/// </summary>
	public class FormPopup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// The back colour and TransparencyKey are the same, so the client area is transparent;
		/// Opacity 0 keeps the form hidden until it is shown.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // FormPopup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Red;
            this.ClientSize = new System.Drawing.Size(135, 90);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPopup";
            this.Opacity = ((double)(0));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TransparencyKey = System.Drawing.Color.Red;
            this.Shown += new System.EventHandler(this.FormPopup_Shown);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructeur : la Form ne doit pas être sélectionnable
        /// </summary>
		public FormPopup()
		{
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
		}

        /// <summary>
        /// A l'affichage, rend la form visible par opacité
        /// </summary>
		private void FormPopup_Shown(object sender, System.EventArgs e)
		{
            // The form is painted first and then made fully opaque, so an unpainted frame is never
            // seen.
            this.Refresh();
            this.Opacity = 1;
		}
	}
}
