/*
 * Shows one log entry's full text in a read-only box that fills the window, with both scrollbars
 * for long or wide lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;

namespace Rensaren
{
	/// <summary>
	/// Texte complet d'une entrée de la console d'application (LogWindow), que la liste n'affiche
	/// que tronqué.
	/// </summary>
	internal class LogDetail : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VTextBox vTextEntry;

		public LogDetail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Texte de l'entrée
		/// </summary>
		public string LogEntry
		{
			get { return vTextEntry.Text; }
			// A null value shows as empty. Line endings are normalised so that \n-only text still
			// breaks lines.
			set { vTextEntry.Text = (value ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vTextEntry = new MelnoBex.VTextBox();
			this.SuspendLayout();
			// 
			// vTextEntry
			// 
			this.vTextEntry.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTextEntry.Multiline = true;
			this.vTextEntry.Name = "vTextEntry";
			this.vTextEntry.ReadOnly = true;
			this.vTextEntry.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.vTextEntry.TabIndex = 0;
			// 
			// LogDetail
			// 
			this.ClientSize = new System.Drawing.Size(560, 240);
			this.Controls.Add(this.vTextEntry);
			this.Name = "LogDetail";
			this.Text = LoadPack.Translate("Détail de l'entrée");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
