namespace TemplateRecord
{
	public partial class RecordObjectContainer : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Permet de libéré les ressources utilisées par le formulaire
		/// </summary>
		/// <param name="disposing">true : Permet de spécifier que les resources doivent être libérés; false sinon</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Génère le code interne pour ce form
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RecordObjectContainer
			// 
			this.ClientSize = new System.Drawing.Size(300, 147);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
			this.Name = "RecordObjectContainer";
			this.Text = "Titre fenêtre";
			this.vToolTip.SetToolTip(this, "");
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RecordObjectContainer_FormClosed);
			this.ResumeLayout(false);

		}
	}
}
