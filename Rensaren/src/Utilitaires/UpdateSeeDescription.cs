/*
 * Shows the available updates in a resizable window, as an HTML page rendered by an embedded web
 * browser. The constructor only builds the layout; content appears once a caller passes the
 * descriptions to ShowUpdates. That method writes each update's heading, text and optional list of
 * resolved problems into one HTML string with an inline style sheet, then hands it to the browser
 * as DocumentText.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using LoadResources;
using RepClient.RepMessaging;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Description résumée de UpdateSeeDescription.
	/// </summary>
	public class UpdateSeeDescription : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components;
		private MelnoBex.VWebBrowser vWebBrowser1;
		private MelnoBex.VPanel vPanel1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateClose;

		public UpdateSeeDescription()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
		}

		private void vButtonTemplateClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Each newline in a description becomes &lt;br/&gt;, so "a\nb" shows as two lines. With no
		/// updates, the page holds only the title, the style sheet and an empty body.
		/// </summary>
		public void ShowUpdates(RensarenUpdatesDescriptions UpdatesDescriptions)
		{
			StringBuilder html = new StringBuilder();
			
			html.AppendLine("<html>");
			html.Append("<title>");
			html.Append(LoadPack.Translate("Liste des mises à jour disponibles"));
			html.AppendLine("</title>");
			html.AppendLine("<style>");
			html.AppendLine("body { font-family: verdana; font-size: 8pt; margin: 0; padding: 2ex 2em; color:black; }");
			html.AppendLine("h1 { font-size : 125%; padding: 2ex 0 0 0; margin: 0; color: IndianRed; }");
			html.AppendLine(".udate { padding: 0; margin: 0 0 2ex 0; color: darkgray; }");
			html.AppendLine(".udesc { padding: 0; margin: 1ex 2em;}");
			html.AppendLine(".uddet { padding: 0; margin: 1ex 2em;}");
			html.AppendLine(".udet { padding: 0; margin: 1ex 0;}");
			html.AppendLine(".udet ul {list-style-type: square; }");
			html.AppendLine(".fixnb { color: royalblue; }");
			html.AppendLine(".fixcat { color: black; font-weight:bold; }");
			html.AppendLine(".fixname { color: black; }");
			html.AppendLine(".fixdesc { color: darkgray; padding: 1ex 1em; margin:0;}");
			html.AppendLine("</style>");
			html.AppendLine("<body>");

			//Liste des mises à jour possibles
			foreach(RensarenUpdateDescription Description in UpdatesDescriptions.Updates)
			{
				html.Append("<h1 class=\"uname\">");
				html.Append(LoadPack.StringFormat("Mise à jour n°{0} : {1}", Description.Version, Description.Title));
				html.AppendLine("</h1>");

				html.Append("<p class=\"udesc\">");
				html.Append(Description.Description.Replace("\n","<br/>"));
				html.Append("</p>");

				//Liste des problemes résolus par cette mise à jour (s'il y en a)
				if(Description.Fix != null && Description.Fix.Length > 0)
				{
				//En-tête des problèmes résolus
				html.Append("<div class=\"uddet\">");
				// This block is emitted only when Fix is a non-empty array, so an update without
				// resolved problems gets neither this introduction nor an empty list.
				html.Append("<p class=\"udet\">");
				html.Append(LoadPack.Translate("Cette mise à jour prend également en charge la résolution des problèmes constatés suivants :"));
				html.AppendLine("</p>");

				//Liste des problèmes résolus
				html.AppendLine("<ul class=\"fixlist\">");
				foreach(RensarenUpdateFixDescription FixDescription in Description.Fix)
				{
					html.AppendLine("<li>");
					html.Append("<span class=\"fixnb\">");
					html.Append(FixDescription.NoFix);
					html.Append("</span>");
					// An item with NoFix 12, Category Cat and Title T renders as "12 : [Cat] T";
					// the non-breaking space keeps the colon on the number's line.
					html.Append("&nbsp;: ");
					html.Append("<span class=\"fixcat\">");
					html.Append("[");
					html.Append(FixDescription.Category);
					html.Append("]");
					html.Append("</span>");
					html.Append(" ");
					html.Append("<span class=\"fixname\">");
					html.Append(FixDescription.Title);
					html.Append("</span>");
					// The extra paragraph appears only for a non-null, non-empty fix description,
					// so a bare item stays on one line.
					if(FixDescription.Description != null && FixDescription.Description != "")
					{
						html.Append("<p class=\"fixdesc\">");
						html.Append(FixDescription.Description.Replace("\n","<br/>"));
						html.Append("</p>");
					}
					html.AppendLine("</li>");
				}
				html.AppendLine("</ul>");
				
				html.AppendLine("</div>");
				}
			}

			html.AppendLine("</ul>");
			html.AppendLine("</body>");
			html.AppendLine("</html>");

			//Ecrit le code HTML dans la page
			vWebBrowser1.DocumentText = html.ToString();
		}

        protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization, when other objects may already be gone.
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
			this.vWebBrowser1 = new MelnoBex.VWebBrowser();
			this.vPanel1 = new MelnoBex.VPanel();
			this.vButtonTemplateClose = new MelnoBex.Templates.VButtonTemplate();
			this.vPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vWebBrowser1
			// 
			this.vWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vWebBrowser1.Location = new System.Drawing.Point(0, 0);
			this.vWebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.vWebBrowser1.Name = "vWebBrowser1";
			this.vWebBrowser1.Size = new System.Drawing.Size(635, 410);
			this.vWebBrowser1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vWebBrowser1, "");
			// 
			// vPanel1
			// 
			this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.vPanel1.Controls.Add(this.vWebBrowser1);
			this.vPanel1.Location = new System.Drawing.Point(12, 12);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(639, 414);
			this.vPanel1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vPanel1, "");
			// 
			// vButtonTemplateClose
			// 
			this.vButtonTemplateClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonTemplateClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonTemplateClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplateClose.IconSize = 32;
			this.vButtonTemplateClose.Image = null;
			this.vButtonTemplateClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplateClose.ImageFromIconPack = "Fermer";
			this.vButtonTemplateClose.Location = new System.Drawing.Point(576, 432);
			this.vButtonTemplateClose.MultiLineLabel = true;
			this.vButtonTemplateClose.Name = "vButtonTemplateClose";
			this.vButtonTemplateClose.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateClose.TabIndex = 1;
			this.vButtonTemplateClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonTemplateClose, "Ferme la fenêtre");
			this.vButtonTemplateClose.UseVisualStyleBackColor = true;
			this.vButtonTemplateClose.Click += new System.EventHandler(this.vButtonTemplateClose_Click);
			// 
			// UpdateSeeDescription
			// 
			this.AcceptButton = this.vButtonTemplateClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vButtonTemplateClose;
			this.ClientSize = new System.Drawing.Size(663, 467);
			this.Controls.Add(this.vButtonTemplateClose);
			this.Controls.Add(this.vPanel1);
			this.Name = "UpdateSeeDescription";
			this.Text = "Détails des mises à jour disponibles";
			this.vToolTip.SetToolTip(this, "");
			this.vPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
