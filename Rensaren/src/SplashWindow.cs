/*
 * Shows a borderless, centered 640x400 splash form with a wait cursor while the program starts.
 * The constructor builds the labels, loads the "splash" image through LoadPack, and fills in the
 * publisher and version text. Callers then set PluginLoaded for each extension, and each set pumps
 * pending messages so the new text appears. The background draws the image, or plain white, and
 * OnPaint adds a black frame on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;

namespace Rensaren
{
	/// <summary>
	/// Description résumée de SplashWindow.
	/// </summary>
	public class SplashWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MelnoBex.VLabel labelEditor;
		private MelnoBex.VLabel labelVersion;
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

		private void InitializeComponent()
		{
			this.labelEditor = new MelnoBex.VLabel();
			this.labelVersion = new MelnoBex.VLabel();
			this.labelThx = new MelnoBex.VLabel();
			this.labelThxList = new MelnoBex.VLabel();
			this.labelPlugin = new MelnoBex.VLabel();

			this.SuspendLayout();
			// 
			// labelEditor
			// 
			this.labelEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelEditor.BackColor = System.Drawing.Color.Transparent;
			this.labelEditor.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelEditor.Location = new System.Drawing.Point(12, 363);
			this.labelEditor.Name = "labelEditor";
			this.labelEditor.Size = new System.Drawing.Size(599, 30);
			this.labelEditor.TabIndex = 1;
			this.labelEditor.Text = "-";
			this.labelEditor.UseWaitCursor = true;
			// 
			// labelVersion
			// 
			this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelVersion.BackColor = System.Drawing.Color.Transparent;
			this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelVersion.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelVersion.Location = new System.Drawing.Point(12, 329);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(181, 20);
			this.labelVersion.TabIndex = 3;
			this.labelVersion.Text = "Version 0.9.000.0000";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelVersion.UseWaitCursor = true;
			// 
			// labelThx
			// 
			this.labelThx.BackColor = System.Drawing.Color.Transparent;
			this.labelThx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelThx.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelThx.Location = new System.Drawing.Point(13, 9);
			this.labelThx.Name = "labelThx";
			this.labelThx.Size = new System.Drawing.Size(258, 29);
			this.labelThx.TabIndex = 4;
			this.labelThx.Text = "Nous utilisons les implémentations libres ou assimilées de technologies suivantes :";
			this.labelThx.UseWaitCursor = true;
			// 
			// labelThxList
			// 
			this.labelThxList.BackColor = System.Drawing.Color.Transparent;
			this.labelThxList.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelThxList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelThxList.Location = new System.Drawing.Point(31, 47);
			this.labelThxList.Name = "labelThxList";
			this.labelThxList.Size = new System.Drawing.Size(240, 28);
			this.labelThxList.TabIndex = 5;
			this.labelThxList.Text = "PostgreSQL, NpgSQL, Tao/OpenGL, PDFReport, SharpZipLib, TortoiseSVN, Gimp,  Mono";
			this.labelThxList.UseWaitCursor = true;
			// 
			// labelPlugin
			// 
			this.labelPlugin.BackColor = System.Drawing.Color.Transparent;
			this.labelPlugin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPlugin.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelPlugin.Location = new System.Drawing.Point(240, 279);
			this.labelPlugin.Name = "labelPlugin";
			this.labelPlugin.Size = new System.Drawing.Size(230, 42);
			this.labelPlugin.TabIndex = 6;
			this.labelPlugin.Text = "Chargement plugin.";
			this.labelPlugin.UseWaitCursor = true;
			// 
			// SplashWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.ControlBox = false;
			this.Controls.Add(this.labelPlugin);
			this.Controls.Add(this.labelThxList);
			this.Controls.Add(this.labelThx);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelEditor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.UseWaitCursor = true;
			this.ResumeLayout(false);
		}

		#endregion

		private MelnoBex.VLabel labelThx;
		private MelnoBex.VLabel labelThxList;
		private MelnoBex.VLabel labelPlugin;

		public string PluginLoaded
		{
			set
			{
				// An empty name shows the translated start-up message instead of an extension
				// name, and the constructor uses this to set the initial text.
				if (value == "")
					labelPlugin.Text = LoadResources.LoadPack.Translate("Démarrage du programme en cours...");
				else
					labelPlugin.Text = LoadResources.LoadPack.StringFormat("Chargement de l'extension : \n«{0}»", value);
				// Processes pending window messages so the label repaints even while loading
				// blocks the UI thread.
				Application.DoEvents();
			}
		}

		Image _SplashImg;

		// Pour expension des participants au projet
		public static string[] GetIntervenants()
		{	
			return new string[]{
				"Claire DUMONT DE LAVAL"
				,"Paul MARTEL"
				,"Hugo BLANC"
				,"Lucas FAURE"
				,"Lucas NOVAK"
				,"Thomas GIRARD"
				,"Marc LOPEZ"
				,"Anne MARTEL"
				,"Pierre MOREL"
				,"Louis PERRIN"
				,"Antoine BRUN"
				,"Simon LEBRETON"
				,"Hélène COLIN"
				,"Julie MERCIER"
				,"Olivier CARON"
				,"Laura ROSSI"
				,"Denis LEFORT"
				,"Jean VIDAL"
				,"Sophie GARNIER"
				,"Mathieu ROUX"
				,"Henri LAMBERT"
				,"Emma BARBIER"
				,"Victor FABRE"
				,"Lucas HUBERT"
				,"Karim SAIDI"
				,"Yves MAILLARD"
				};
		}

		public SplashWindow()
		{
			InitializeComponent();
			try 
			{
				// A failed load leaves _SplashImg null, and OnPaintBackground then clears the form
				// to white.
				_SplashImg = LoadPack.GetImage("splash");
			}
			catch {}
			
			PluginLoaded = "";
			// The year is read from the current clock, so the notice shows the year the program
			// runs in.
			labelEditor.Text = LoadPack.StringFormat("{0} est développé, édité par la société {1}, et distribué en France par les sociétés Exemplum Logiciels et Distrinord. Tous droits réservés, {2}."
				, LoadPack.ProductName, LoadPack.PublisherName, System.DateTime.Now.Year);
			labelVersion.Text = LoadPack.StringFormat("Version {0}/{1}", LoadPack.ProductTrunk, LoadPack.ProductRelease);

			System.Text.StringBuilder l2 = new System.Text.StringBuilder();
			foreach (string s in GetIntervenants())
			{
				if (l2.Length != 0) l2.Append(", ");
				l2.Append(s);
			}
			l2.Append(".");
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (_SplashImg != null)
				e.Graphics.DrawImage(_SplashImg, new Point(0, 0));
			else
				e.Graphics.Clear(System.Drawing.Color.White);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Subtracting one keeps the right and bottom edges inside the form; a 640-wide form
			// gets a frame from x 0 to 639.
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
		}

	}
}
