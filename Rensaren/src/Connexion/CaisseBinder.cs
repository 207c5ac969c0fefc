/*
 * Shows a modal WinForms dialog asking for a till number for this machine on its first connection
 * to the replication service, and exposes that number through NoCaisse. InitializeComponent builds
 * the controls and binds OK and Cancel to AcceptButton and CancelButton, so Enter and Escape close
 * the form with the matching DialogResult. NoCaisse reads the numeric control each time it is
 * called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rensaren.Connexion
{
	/// <summary>
	/// First-connection dialog for the replication service. OK and Cancel set DialogResult, so the
	/// caller should check it before reading NoCaisse.
	/// </summary>
	public class CaisseBinder : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private MelnoBex.Templates.VButtonTemplate vButtonCancel;
		private MelnoBex.VSeparator vSeparator2;
		private MelnoBex.Templates.VExplainations vExplainations1;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VNumericUpDown vNoCaisse;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only dispose owned components on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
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
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.vExplainations1 = new MelnoBex.Templates.VExplainations();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vNoCaisse = new MelnoBex.VNumericUpDown();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(12, 101);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(338, 10);
			this.vSeparator1.TabIndex = 4;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			this.vSeparator1.Click += new System.EventHandler(this.vSeparator1_Click);
			// 
			// vButtonOK
			// 
			this.vButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonOK.IconSize = 32;
			this.vButtonOK.Image = null;
			this.vButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonOK.ImageFromIconPack = "Ok";
			this.vButtonOK.Location = new System.Drawing.Point(194, 115);
			this.vButtonOK.MultiLineLabel = true;
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.Size = new System.Drawing.Size(75, 23);
			this.vButtonOK.TabIndex = 5;
			this.vButtonOK.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonOK, "Valide les modifications et ferme la fenêtre");
			this.vButtonOK.UseVisualStyleBackColor = true;
			this.vButtonOK.Click += new System.EventHandler(this.vButtonOK_Click);
			// 
			// vButtonCancel
			// 
			this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonCancel.IconSize = 32;
			this.vButtonCancel.Image = null;
			this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCancel.ImageFromIconPack = "Annuler";
			this.vButtonCancel.Location = new System.Drawing.Point(275, 115);
			this.vButtonCancel.MultiLineLabel = true;
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.vButtonCancel.TabIndex = 6;
			this.vButtonCancel.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
			this.vButtonCancel.UseVisualStyleBackColor = true;
			// 
			// vSeparator2
			// 
			this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Location = new System.Drawing.Point(12, 61);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(338, 10);
			this.vSeparator2.TabIndex = 1;
			this.vSeparator2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vExplainations1
			// 
			this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations1.ColorFix = true;
			this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.vExplainations1.Image = null;
			this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.vExplainations1.Location = new System.Drawing.Point(12, 9);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(338, 49);
			this.vExplainations1.TabIndex = 0;
			this.vExplainations1.Text = "Le service de réplication a détecté que c\'est la première connexion de votre mach" +
				"ine. Vous devez spécifier un numéro de caisse UNIQUE qui sera associé à cet ordin" +
				"ateur.";
			this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vExplainations1, "");
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(171, 79);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(98, 13);
			this.vLabel1.TabIndex = 2;
			this.vLabel1.Text = "Numéro de caisse :";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vNoCaisse
			// 
			this.vNoCaisse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vNoCaisse.BackColor = System.Drawing.SystemColors.Window;
			this.vNoCaisse.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNoCaisse.Location = new System.Drawing.Point(275, 77);
			this.vNoCaisse.Maximum = new decimal(new int[] {
															   999,
															   0,
															   0,
															   0});
			this.vNoCaisse.Minimum = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.vNoCaisse.Name = "vNoCaisse";
			this.vNoCaisse.Size = new System.Drawing.Size(75, 20);
			this.vNoCaisse.TabIndex = 3;
			this.vNoCaisse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.vToolTip.SetToolTip(this.vNoCaisse, "");
			this.vNoCaisse.Value = new decimal(new int[] {
															 1,
															 0,
															 0,
															 0});
			// 
			// CaisseBinder
			// 
			this.AcceptButton = this.vButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vButtonCancel;
			this.ClientSize = new System.Drawing.Size(362, 150);
			this.Controls.Add(this.vNoCaisse);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.vExplainations1);
			this.Controls.Add(this.vSeparator2);
			this.Controls.Add(this.vButtonCancel);
			this.Controls.Add(this.vButtonOK);
			this.Controls.Add(this.vSeparator1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CaisseBinder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Paramétrage de caisse";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Till number chosen for this machine. The control limits it to 1..999 (default 1), so a
		/// value read after OK lies in that range; 0 is returned only if the conversion throws.
		/// </summary>
		public int NoCaisse
		{
			get
			{
				int noCaisse;
				try
				{
					// Convert.ToInt32 rounds the decimal Value, and within 1..999 it cannot
					// overflow an int.
					noCaisse = Convert.ToInt32(this.vNoCaisse.Value);
				}
				catch
				{
					noCaisse = 0;
				}
				return noCaisse;
			}
		}

		public CaisseBinder( )
		{
			// This must run before anything else, because it creates every control field that
			// NoCaisse dereferences.
			InitializeComponent();
			
		}

		private void vSeparator1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void vButtonOK_Click(object sender, System.EventArgs e)
		{
		}
	}
}
