using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LoadResources;

namespace BaseSetup.AideSaisie
{
	public class GrilleNiveau1 : GrilleNiveau
	{	
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Grille must be set after InitializeComponent, because the setter writes to the browse
		/// control that the base constructor has already created.
		/// </summary>
		public GrilleNiveau1() {
			// Requis pour la prise en charge du Concepteur Windows Forms
			InitializeComponent();
			Grille = TypeGrille.Niveau1;
		}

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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "GrilleNiveau1";
		}
		#endregion
	}
}
