using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;


namespace RenraLix {
	/// <summary>
	/// Contrôle de sélection de font
	/// </summary>
	public class AvFont : MelnoBex.VUserControl, MelnoBex.IHotModifiableCtrl
	{
		#region Membres 
		private		Font	selectFont;
		
		/// <summary>
		/// Starts as the Windows Forms default font, the same font the panel shows after
		/// construction.
		/// </summary>
		private		Font	defaultSelectFont = System.Windows.Forms.Control.DefaultFont;
		#endregion //Membres

		#region Constructeur
		public AvFont() 
		{
			// Cet appel est requis par le Concepteur Windows Form.
			InitializeComponent();

			// Calcul des tailles.
			CalculSize();

			// Mise a jour de la font par défaut
			this.vPanel.Font = System.Windows.Forms.Control.DefaultFont;
		}
		#endregion

		#region Destructeur
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion //Destructeur

		#region Accesseurs
		[Category("Rensaren Event"), Browsable(true), Description("Evénement produit lors du changement de la sélection")]
		public new event EventHandler DataChanged;

		/// <summary>
		/// Retourne ou défini la font par defaut
		/// </summary>
		public Font DefaultSelectFont
		{
			get { return defaultSelectFont; }
			set { defaultSelectFont = value;
				
				// Désactive le bouton par defaut si la font est la meme que la font par défaut.
				if ( defaultSelectFont != null && this.vPanel.Font.ToString() != defaultSelectFont.ToString())
				{
					vDefault.Enabled = true;
				}
				else
				{
					vDefault.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Retourne ou défini la font sélectionné par le contrôle
		/// </summary>
		public Font SelectFont
		{
			get { return selectFont; }
			set	{
					selectFont = value;
					// The panel previews the chosen font. DataChanged below is raised on every
					// assignment, even when the font is the same.
					this.vPanel.Font = value;
				
					// Désactive le bouton par defaut si la font est la meme que la font par défaut.
					if ( defaultSelectFont != null && this.vPanel.Font.ToString() != defaultSelectFont.ToString())
					{
						vDefault.Enabled = true;
					}
					else
					{
						vDefault.Enabled = false;
					}
					
					// But->Gestion des événements en dehors du contrôle.
					if ( DataChanged != null )
						DataChanged(this, new System.EventArgs());
				}
		}
		#endregion //Accesseurs

		#region Code généré par le Concepteur de composants

		#region DECLARATION des OBJETS et VARIABLES
		public MelnoBex.VButton vSelect;
		public MelnoBex.VButton vDefault;
		public MelnoBex.VTextBox vPanel;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.ComponentModel.Container components = null;
		#endregion
		
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.vSelect = new MelnoBex.VButton();
			this.vDefault = new MelnoBex.VButton();
			this.vPanel = new MelnoBex.VTextBox();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.SuspendLayout();
			// 
			// vSelect
			// 
			this.vSelect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.vSelect.IconSize = 32;
			this.vSelect.ImageFromIconPack = null;
			this.vSelect.Location = new System.Drawing.Point(103, 3);
			this.vSelect.MultiLineLabel = true;
			this.vSelect.Name = "vSelect";
			this.vSelect.Size = new System.Drawing.Size(20, 21);
			this.vSelect.TabIndex = 0;
			this.vSelect.TabStop = false;
			this.vSelect.Text = "?";
			this.vSelect.Click += new System.EventHandler(this.vSelect_Click);
			this.vSelect.KeyUp += new System.Windows.Forms.KeyEventHandler(this.vSelect_KeyUp);
			// 
			// vDefault
			// 
			this.vDefault.Enabled = false;
			this.vDefault.IconSize = 32;
			this.vDefault.ImageFromIconPack = "defaulticon";
			this.vDefault.Location = new System.Drawing.Point(126, 3);
			this.vDefault.MultiLineLabel = true;
			this.vDefault.Name = "vDefault";
			this.vDefault.Size = new System.Drawing.Size(22, 21);
			this.vDefault.TabIndex = 2;
			this.vDefault.TabStop = false;
			this.vDefault.Click += new System.EventHandler(this.vDefault_Click);
			// 
			// vPanel
			// 
			this.vPanel.BackColor = System.Drawing.Color.White;
			this.vPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.vPanel.Cursor = System.Windows.Forms.Cursors.Default;
			this.vPanel.Location = new System.Drawing.Point(2, 3);
			this.vPanel.MaxLength = 0;
			this.vPanel.Name = "vPanel";
			this.vPanel.ReadOnly = true;
			this.vPanel.Size = new System.Drawing.Size(95, 20);
			this.vPanel.TabIndex = 4;
			this.vPanel.Text = "AaBbCc...0123";
			this.vPanel.WordWrap = false;

			this.BackColor = System.Drawing.Color.Transparent;
			// 
			// AvFont
			// 
			this.Controls.Add(this.vPanel);
			this.Controls.Add(this.vDefault);
			this.Controls.Add(this.vSelect);
			this.Name = "AvFont";
			this.Size = new System.Drawing.Size(157, 25);
			this.SizeChanged += new System.EventHandler(this.AvFont_SizeChanged);

			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Comportements internes aux contrôles
		private void vSelect_Click(object sender, System.EventArgs e)
		{
			// Ouvre le panel de sélection des font
			this.fontDialog1.Font = this.SelectFont;
			// The dialog result is not read: after Cancel the dialog keeps the font given above,
			// so the same font is assigned again and DataChanged still fires.
			this.fontDialog1.ShowDialog(((Control)sender).FindForm());

			// Affecter la font sélectionnée
			this.SelectFont = fontDialog1.Font;

			// Donner le focus au panel
			this.vPanel.Focus();
		}

		/// <summary>
		/// The buttons are squares the height of the control and the panel fills the rest. With
		/// 157x25: panel 157-25-25-2 = 105 wide, select at 106, reset at 131.
		/// </summary>
		private	void CalculSize()
		{
			this.SuspendLayout();
			this.vPanel.Left = 0;
			this.vPanel.Top	 = 1;
			this.vSelect.Top = 0;
			this.vDefault.Top = 0;

			this.vDefault.Height = this.Height;
			this.vPanel.Height   = this.Height - 2;
			this.vDefault.Width  = this.Height;
			this.vSelect.Width	 = this.Height;
			this.vSelect.Height	 = this.Height;
			this.vPanel.Width = this.Width - this.vSelect.Width - this.vDefault.Width - 2;
			this.vSelect.Left = this.vPanel.Left + this.vPanel.Width + 1;
			this.vDefault.Left = this.vSelect.Left + this.vSelect.Width + 1;
			this.ResumeLayout();
		}
		#endregion

		#region Comportements des contrôles à l'utilisateur		

		private void AvFont_SizeChanged(object sender, System.EventArgs e)
		{
			// Calcul de l'emplacement des controles
			CalculSize();
		}

		private void vDefault_Click(object sender, System.EventArgs e)
		{
			this.SelectFont = this.defaultSelectFont;
		}

		#endregion

		#region Code prototype des fonctions standard

		#region Comportements liés à la gestion des champs composites
		public void SelectToCorrect()
		{
		}
		#endregion

		#region Comportements liés au système d'états du contrôle

		/// <summary>
		/// OnDataChanged est une fonction générale qui "envoit" l'événement DataChanged.
		/// 
		/// A utiliser obligatoirement lors de la mise à jour de la propriété Text. 
		/// </summary>
		public void OnDataChanged()
		{
			// Envoyé lors de la mise à jour Text
			if ( DataChanged != null )
				DataChanged(this, new System.EventArgs());
		}

		private void vSelect_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// F3 on the button opens the font dialog like a click.
				case Keys.F3:
					this.vSelect.PerformClick();
					break;
			}
		}
		#endregion

		#endregion
	}
}
