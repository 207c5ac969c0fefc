/*
 * Copies screen pixels into a bitmap and shows it at full size inside a scrolling panel, with a
 * button that saves it as PNG. The constructor always shows a whole-screen capture. Callers can
 * replace it through PublishImage, for example with GetWindowShot of a window.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LoadResources;
using ObnoTor;

namespace Rensaren
{
	/// <summary>
	/// Impression écran : la capture de l'écran entier (menu Utilitaires, ScreenshotGeneralEvent de
	/// la fenêtre principale) ou d'une fenêtre (ScreenshotGeneralEvent d'une autre fenêtre), que
	/// l'utilisateur enregistre en image PNG. SupportForm en reprend la capture de l'écran.
	/// </summary>
	public class Screenshot : VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VPanel vPanelShoot;
		private MelnoBex.VPictureBox vShoot;
		private MelnoBex.VButton vButtonSave;
		private MelnoBex.Templates.VButtonTemplate vButtonClose;

		public Screenshot()
		{
			// Comme SupportForm : cette fenêtre ne propose pas sa propre capture.
			bCanBeScreenshoot = false;
			InitializeComponent();
			// Ouverte depuis le menu, elle montre l'écran tel qu'il est à l'ouverture.
			PublishImage(GetScreenShot());
		}

		/// <summary>
		/// Capture de tout l'écran
		/// </summary>
		public static Image GetScreenShot()
		{
			// VirtualScreen spans all monitors, so two side-by-side 1920x1080 screens give a
			// 3840x1080 bitmap.
			return _Capture(SystemInformation.VirtualScreen);
		}

		/// <summary>
		/// Capture de la zone d'une fenêtre
		/// </summary>
		public static Image GetWindowShot(VForm Window)
		{
			return _Capture(Window.Bounds);
		}

		static Image _Capture(Rectangle Zone)
		{
			// Width and height are clamped to at least 1 because a Bitmap cannot be created with a
			// zero dimension.
			Bitmap Shot = new Bitmap(Math.Max(1, Zone.Width), Math.Max(1, Zone.Height), PixelFormat.Format32bppArgb);
			using (Graphics G = Graphics.FromImage(Shot))
				G.CopyFromScreen(Zone.Location, Point.Empty, Zone.Size);
			return Shot;
		}

		/// <summary>
		/// Remplace la capture affichée
		/// </summary>
		public void PublishImage(Image myImage)
		{
			vShoot.Image = myImage;
			// Sizing the picture box to the image lets the AutoScroll panel scroll across the
			// whole capture.
			if (myImage != null)
				vShoot.Size = myImage.Size;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vPanelShoot = new MelnoBex.VPanel();
			this.vShoot = new MelnoBex.VPictureBox();
			this.vButtonSave = new MelnoBex.VButton();
			this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
			this.vPanelShoot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vShoot)).BeginInit();
			this.SuspendLayout();
			// 
			// vPanelShoot
			// 
			this.vPanelShoot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vPanelShoot.AutoScroll = true;
			this.vPanelShoot.Controls.Add(this.vShoot);
			this.vPanelShoot.Location = new System.Drawing.Point(8, 8);
			this.vPanelShoot.Name = "vPanelShoot";
			this.vPanelShoot.Size = new System.Drawing.Size(584, 350);
			this.vPanelShoot.TabIndex = 0;
			// 
			// vShoot
			// 
			this.vShoot.Location = new System.Drawing.Point(0, 0);
			this.vShoot.Name = "vShoot";
			this.vShoot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.vShoot.TabIndex = 0;
			this.vShoot.TabStop = false;
			// 
			// vButtonSave
			// 
			this.vButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonSave.ImageFromIconPack = "Enregistrer";
			this.vButtonSave.Location = new System.Drawing.Point(402, 366);
			this.vButtonSave.Name = "vButtonSave";
			this.vButtonSave.Size = new System.Drawing.Size(100, 23);
			this.vButtonSave.TabIndex = 1;
			this.vButtonSave.Text = LoadPack.Translate("&Enregistrer...");
			this.vButtonSave.Click += new System.EventHandler(this.vButtonSave_Click);
			// 
			// vButtonClose
			// 
			this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonClose.Location = new System.Drawing.Point(510, 366);
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.TabIndex = 2;
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// Screenshot
			// 
			this.CancelButton = this.vButtonClose;
			this.ClientSize = new System.Drawing.Size(600, 398);
			this.Controls.Add(this.vPanelShoot);
			this.Controls.Add(this.vButtonSave);
			this.Controls.Add(this.vButtonClose);
			this.Name = "Screenshot";
			this.Text = LoadPack.Translate("Impression écran");
			this.vPanelShoot.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.vShoot)).EndInit();
			this.ResumeLayout(false);
		}

		private void vButtonSave_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog Dialog = new SaveFileDialog())
			{
				Dialog.Filter = LoadPack.Translate("Image PNG") + " (*.png)|*.png";
				// The proposed name embeds the current time to the second, so successive saves do
				// not suggest the same file.
				Dialog.FileName = "capture-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".png";
				if (Dialog.ShowDialog(this) == DialogResult.OK)
					vShoot.Image.Save(Dialog.FileName, ImageFormat.Png);
			}
		}

		private void vButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
