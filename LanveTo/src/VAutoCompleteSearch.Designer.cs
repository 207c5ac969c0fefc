namespace LanveTo
{
	partial class VAutoCompleteSearch
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.searchTB = new MelnoBex.VTextBox();
			this.timerSaisie = new System.Windows.Forms.Timer(this.components);
			this.vPictureBox = new MelnoBex.VPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// searchTB
			// 
			this.searchTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchTB.ForceColor = false;
			this.searchTB.Location = new System.Drawing.Point(0, 0);
			this.searchTB.Name = "searchTB";
			this.searchTB.Size = new System.Drawing.Size(132, 20);
			this.searchTB.TabIndex = 0;
			this.searchTB.TextChanged += new System.EventHandler(this.searchTB_TextChanged);
			// 
			// timerSaisie
			// 
			this.timerSaisie.Interval = 800;
			this.timerSaisie.Tick += new System.EventHandler(this.timerSaisie_Tick);
			// 
			// vPictureBox
			// 
			this.vPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.vPictureBox.ImageFromIconPack = "filtre";
			this.vPictureBox.Location = new System.Drawing.Point(134, 0);
			this.vPictureBox.Name = "vPictureBox";
			this.vPictureBox.Size = new System.Drawing.Size(16, 20);
			this.vPictureBox.TabIndex = 1;
			this.vPictureBox.TabStop = false;
			this.vPictureBox.Click += new System.EventHandler(this.vPictureBox_Click);
			// 
			// VAutoCompleteSearch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vPictureBox);
			this.Controls.Add(this.searchTB);
			this.Name = "VAutoCompleteSearch";
			this.Size = new System.Drawing.Size(150, 20);
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private MelnoBex.VTextBox searchTB;
		private System.Windows.Forms.Timer timerSaisie;
		private MelnoBex.VPictureBox vPictureBox;
	}
}
