/*
 * Shows the about box: a fixed 640×400 dialog painted with a splash image from the resource pack
 * and a black one-pixel frame, with publisher and version text filled in from LoadPack.
 * InitializeComponent must run first in the constructor because the labels it creates are written
 * right after. Enter and Escape close it too, since one button is both the accept and the cancel
 * button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using MelnoBex;
using MelnoBex.Templates;
using LoadResources;

namespace Rensaren
{
	/// <summary>
	/// Description résumée de AboutWindow.
	/// </summary>
	public class AboutWindow : ObnoTor.VForm
	{	
		private System.Drawing.Image _SplashImg;
		/// <summary>
        /// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
		private MelnoBex.VLabel labelEditor;
		private MelnoBex.VLabel labelVersion;
		private MelnoBex.VLabel labelThxList;
		private MelnoBex.VLabel labelThx;

		public AboutWindow()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
			// If the resource lookup throws, the error is swallowed and _SplashImg stays null,
			// which makes OnPaintBackground fall back to a white fill.
			try
			{
				// Récupération de l'image de fond de la fenêtre
				_SplashImg = LoadResources.LoadPack.GetImage("splash");
			}
			catch
			{}

			// Labels d'information sur le logiciel
			labelEditor.Text = LoadPack.StringFormat("{0} est développé, édité par la société {1}, et distribué en France par les sociétés Nordel Logiciels et Brevance. Tous droits réservés, {2}.",LoadPack.ProductName,LoadPack.PublisherName,DateTime.Now.Year);
			labelVersion.Text = LoadPack.StringFormat("Version {0}",LoadPack.ProductRelease);

			StringBuilder blstIntervenant = new StringBuilder();
			foreach (String Intervenant in SplashWindow.GetIntervenants())
			{
				if(blstIntervenant.Length != 0)
					blstIntervenant.Append(", ");
				blstIntervenant.Append(Intervenant);
			}
			blstIntervenant.Append(".");
		}

		/// <summary>
		/// Dessine l'image de fond de la fenêtre (ou un fond blanc si elle est absente)
		/// sans passer par le dessin d'arrière-plan standard.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The image is drawn at its own size from the top-left corner, not stretched, so an
			// image smaller than the window leaves the rest unpainted.
			if(_SplashImg != null)
				e.Graphics.DrawImage(_SplashImg,new Point(0,0));
			else
				e.Graphics.Clear(Color.White);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// DrawRectangle with a one-pixel pen spans width+1 by height+1 pixels, so the -1 keeps
			// the right and bottom edges inside the drawn area.
			e.Graphics.DrawRectangle(Pens.Black,new Rectangle(0,0,Width-1,Height-1));
		}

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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelEditor = new MelnoBex.VLabel();
			this.labelVersion = new MelnoBex.VLabel();
			this.labelThxList = new MelnoBex.VLabel();
			this.labelThx = new MelnoBex.VLabel();
			this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// labelEditor
			// 
			this.labelEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelEditor.BackColor = System.Drawing.Color.Transparent;
			this.labelEditor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelEditor.Location = new System.Drawing.Point(12, 363);
			this.labelEditor.Name = "labelEditor";
			this.labelEditor.Size = new System.Drawing.Size(535, 30);
			this.labelEditor.TabIndex = 5;
			this.labelEditor.Text = "-";
			this.vToolTip.SetToolTip(this.labelEditor, "");
			// 
			// labelVersion
			// 
			this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelVersion.BackColor = System.Drawing.Color.Transparent;
			this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelVersion.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelVersion.Location = new System.Drawing.Point(12, 312);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(381, 37);
			this.labelVersion.TabIndex = 4;
			this.labelVersion.Text = "Version 0.9.000.0000";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.labelVersion, "");
			// 
			// labelThxList
			// 
			this.labelThxList.BackColor = System.Drawing.Color.Transparent;
			this.labelThxList.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelThxList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelThxList.Location = new System.Drawing.Point(30, 38);
			this.labelThxList.Name = "labelThxList";
			this.labelThxList.Size = new System.Drawing.Size(240, 28);
			this.labelThxList.TabIndex = 3;
			this.labelThxList.Text = "PostgreSQL, NpgSQL, Tao/OpenGL, PDFReport, SharpZipLib, TortoiseSVN, Gimp, ";
			this.vToolTip.SetToolTip(this.labelThxList, "");
			// 
			// labelThx
			// 
			this.labelThx.BackColor = System.Drawing.Color.Transparent;
			this.labelThx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelThx.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelThx.Location = new System.Drawing.Point(12, 9);
			this.labelThx.Name = "labelThx";
			this.labelThx.Size = new System.Drawing.Size(258, 29);
			this.labelThx.TabIndex = 2;
			this.labelThx.Text = "Nous utilisons les implémentations libres ou assimilées de technologies suivantes" +
				" :";
			this.vToolTip.SetToolTip(this.labelThx, "");
			// 
			// vButtonTemplate1
			// 
			this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplate1.IconSize = 32;
			this.vButtonTemplate1.Image = null;
			this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplate1.ImageFromIconPack = "Fermer";
			this.vButtonTemplate1.Location = new System.Drawing.Point(553, 365);
			this.vButtonTemplate1.MultiLineLabel = true;
			this.vButtonTemplate1.Name = "vButtonTemplate1";
			this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplate1.TabIndex = 6;
			this.vButtonTemplate1.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonTemplate1, "Ferme la fenêtre");
			this.vButtonTemplate1.UseVisualStyleBackColor = true;
			this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
			// 
			// AboutWindow
			// 
			this.AcceptButton = this.vButtonTemplate1;
			this.AuthorizePlugin = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.vButtonTemplate1;
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Controls.Add(this.vButtonTemplate1);
			this.Controls.Add(this.labelThxList);
			this.Controls.Add(this.labelThx);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelEditor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutWindow";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "A propos du logiciel...";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);

		}
		#endregion

		private void vButtonTemplate1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}



	}
}
