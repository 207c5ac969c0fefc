/*
 * Displays one LogEntry. The Entry setter fills the title, date line and message, so Entry must be
 * set before the window is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using logger;

namespace Rensaren
{
	/// <summary>
	/// Message modal d'une entrée du journal (logs_DialogBox) : sa gravité en titre, sa date et
	/// son texte complet (ExMessage, avec les erreurs internes).
	/// </summary>
	public class ErrorWindow : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VLabel vLabelDate;
		private MelnoBex.VTextBox vTextMessage;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private LogEntry _Entry;

		public ErrorWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Entrée du journal affichée
		/// </summary>
		public LogEntry Entry
		{
			get { return _Entry; }
			set
			{
				_Entry = value;
				Text = LoadPack.ProductName + " - " + value.lType.ToString();
				// The instance name is appended after " - " only when it is not empty; otherwise
				// the line shows the date alone.
				vLabelDate.Text = value.Date.ToString("G") + (value.Instance != "" ? " - " + value.Instance : "");
				// Line endings are first folded to \n and then expanded, so both \n and \r\n text
				// breaks lines in the box without doubling.
				vTextMessage.Text = value.ExMessage.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vLabelDate = new MelnoBex.VLabel();
			this.vTextMessage = new MelnoBex.VTextBox();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// vLabelDate
			// 
			this.vLabelDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDate.Location = new System.Drawing.Point(12, 9);
			this.vLabelDate.Name = "vLabelDate";
			this.vLabelDate.Size = new System.Drawing.Size(400, 18);
			this.vLabelDate.TabIndex = 0;
			// 
			// vTextMessage
			// 
			this.vTextMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextMessage.Location = new System.Drawing.Point(12, 30);
			this.vTextMessage.Multiline = true;
			this.vTextMessage.Name = "vTextMessage";
			this.vTextMessage.ReadOnly = true;
			this.vTextMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.vTextMessage.Size = new System.Drawing.Size(400, 120);
			this.vTextMessage.TabIndex = 1;
			// 
			// vButtonOK
			// 
			this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonOK.Location = new System.Drawing.Point(337, 158);
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.TabIndex = 2;
			// 
			// ErrorWindow
			// 
			this.AcceptButton = this.vButtonOK;
			this.CancelButton = this.vButtonOK;
			this.ClientSize = new System.Drawing.Size(424, 190);
			this.Controls.Add(this.vLabelDate);
			this.Controls.Add(this.vTextMessage);
			this.Controls.Add(this.vButtonOK);
			this.MinimizeBox = false;
			this.Name = "ErrorWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
