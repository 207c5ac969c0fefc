/*
 * Exports the current graphic theme to an XML file from a fixed dialog. Clicking OK opens a save
 * dialog filtered on *.theme.xml. Once a file is chosen, the current theme is captured and written
 * by the theme content object into an indented XmlWriter over a StreamWriter, and then the form is
 * closed. An exception raised while capturing or writing goes to the log, and Close is skipped.
 */
#region using

using System;
using System.Xml;
using System.IO;

using ObnoTor;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color; 
using logger;

#endregion

namespace Parametrage
{
    /// <summary>
    /// Boite de dialogue pour l'exportation du thème graphique
    /// </summary>
    public class ExportTheme : VForm
    {
        private System.ComponentModel.IContainer components;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportTheme));
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)))); 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent; 
            this.vExplainations1.ColorFix = true; 
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight; 
            this.vExplainations1.Image = null; 
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft; 
            this.vExplainations1.Location = new System.Drawing.Point(15, 9); 
            this.vExplainations1.Name = "vExplainations1"; 
            this.vExplainations1.Size = new System.Drawing.Size(344, 58); 
            this.vExplainations1.TabIndex = 0; 
            this.vExplainations1.Text = resources.GetString("vExplainations1.Text"); 
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; 
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel; 
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel; 
            this.vButtonTemplateCancel.IconSize = 32; 
            this.vButtonTemplateCancel.Image = null; 
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft; 
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler"; 
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(290, 125); 
            this.vButtonTemplateCancel.MultiLineLabel = true; 
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel"; 
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23); 
            this.vButtonTemplateCancel.TabIndex = 1; 
            this.vButtonTemplateCancel.Text = "&Annuler"; 
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK; 
            this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK; 
            this.vButtonTemplateOK.IconSize = 32; 
            this.vButtonTemplateOK.Image = null; 
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft; 
            this.vButtonTemplateOK.ImageFromIconPack = "Ok"; 
            this.vButtonTemplateOK.Location = new System.Drawing.Point(209, 125); 
            this.vButtonTemplateOK.MultiLineLabel = true; 
            this.vButtonTemplateOK.Name = "vButtonTemplateOK"; 
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23); 
            this.vButtonTemplateOK.TabIndex = 2; 
            this.vButtonTemplateOK.Text = "&Valider"; 
            this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent; 
            this.vGroupBox1.Controls.Add(this.vExplainations2); 
            this.vGroupBox1.Location = new System.Drawing.Point(12, 70); 
            this.vGroupBox1.Name = "vGroupBox1"; 
            this.vGroupBox1.Size = new System.Drawing.Size(353, 49); 
            this.vGroupBox1.TabIndex = 3; 
            this.vGroupBox1.TabStop = false; 
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vExplainations2
            // 
            this.vExplainations2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)))); 
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent; 
            this.vExplainations2.ColorFix = true; 
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight; 
            this.vExplainations2.Image = null; 
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft; 
            this.vExplainations2.Location = new System.Drawing.Point(6, 9); 
            this.vExplainations2.Name = "vExplainations2"; 
            this.vExplainations2.Size = new System.Drawing.Size(341, 30); 
            this.vExplainations2.TabIndex = 0; 
            this.vExplainations2.Text = "Cliquez sur valider pour choisir le fichier d\'exportation et démarrer la sauvegar" +
                "de..."; 
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; 
            this.vToolTip.SetToolTip(this.vExplainations2, "");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "theme.xml"; 
            this.saveFileDialog1.Filter = "Thèmes Rensaren|*.theme.xml"; 
            this.saveFileDialog1.RestoreDirectory = true; 
            this.saveFileDialog1.Title = "Sauver le thème sous...";
            // 
            // ExportTheme
            // 
            this.AcceptButton = this.vButtonTemplateOK; 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F); 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
            this.CancelButton = this.vButtonTemplateCancel; 
            this.ClientSize = new System.Drawing.Size(377, 160); 
            this.Controls.Add(this.vGroupBox1); 
            this.Controls.Add(this.vButtonTemplateOK); 
            this.Controls.Add(this.vButtonTemplateCancel); 
            this.Controls.Add(this.vExplainations1); 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog; 
            this.MaximizeBox = false; 
            this.Name = "ExportTheme"; 
            this.SauvePos = false; 
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen; 
            this.Text = "Exportation du thème graphique"; 
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public ExportTheme()
            : base()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Form
            //
            InitializeComponent();
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Nothing is written if the save dialog is not confirmed with OK.
        /// </summary>
        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
					// The theme is captured at click time, not when the dialog opened.
					ThemeFileContent content = ThemeFileContent.CreateWithCurrent();

					using (StreamWriter file = new StreamWriter(this.saveFileDialog1.FileName))
					{
						XmlWriterSettings settings = new XmlWriterSettings();
						// Line breaks inside values are written as character references, so they
						// come back unchanged when the file is read.
						settings.NewLineHandling = NewLineHandling.Entitize;
						settings.Indent = true;

						// The inner using disposes the XML writer first, which flushes it into the
						// stream before the outer using closes the file.
						using (XmlWriter writer = XmlWriter.Create(file, settings))
						{
							content.WriteXml(writer);
						}
					}

					// This is reached only after the file has been fully written and closed.
					this.Close();
                }
                catch (Exception ex)
                {
                    // The error is logged but not shown, and the file may already exist partly
                    // written.
                    RensarenLogs.logs.AddError(ex);
                }
            }

        }

    }
}
