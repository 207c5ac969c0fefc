/*
 * A support window that shows a screenshot, a read-only system report and a box where the user
 * describes the problem. The constructor builds the controls first, then fills the report and
 * takes the screenshot, because both steps write into those controls. The Print button prints the
 * screenshot. The Send button emails the problem text and the report, with the screenshot attached
 * as a JPEG. The _Img stream holds that JPEG from the send click until sim_Finish closes it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net.Mail;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using MelnoBex;


using DesignProgress;
using logger;
using LoadResources;
using TemplateObjet;



namespace Rensaren
{
	public class SupportForm : ObnoTor.VForm
	{
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VPictureBox vPictureBox2;
		private MelnoBex.VSeparator vSeparator2;
		private MelnoBex.VButton vButtonClose;
		private MelnoBex.VPanel vPanel1;
		private System.Windows.Forms.PictureBox vShoot;
		private MelnoBex.VButton vButtonSendTo;
		private MelnoBex.VButton vButtonPrint;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VGroupBox vGroupBox2;
		private MelnoBex.VGroupBox vGroupBox3;
		private MelnoBex.VTextBox vTextBoxIS;
		private MelnoBex.VTextBox vTextBoxPB;

		// Feuille image
		MemoryStream _Img = null;

		/// <summary>
		/// Builds the window, fills the system report, then takes a fresh screenshot.
		/// </summary>
		public SupportForm()
		{
			bCanBeScreenshoot = false;

			InitializeComponent();
			CollectSystemInformation();
			PublishImage();
		}

		/// <summary>
		/// Replaces the screenshot with the caller's image. vShoot is AutoSize, so the picture box
		/// takes the image's size and vPanel1's AutoScroll lets a large image be scrolled.
		/// </summary>
		public void PublishImage(System.Drawing.Image myImage)
		{
			vShoot.Image = myImage;
		}

		public void PublishImage()
		{
			vShoot.Image = Screenshot.GetScreenShot();
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportForm));
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vPictureBox2 = new MelnoBex.VPictureBox();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.vButtonClose = new MelnoBex.VButton();
			this.vButtonSendTo = new MelnoBex.VButton();
			this.vButtonPrint = new MelnoBex.VButton();
			this.vPanel1 = new MelnoBex.VPanel();
			this.vShoot = new System.Windows.Forms.PictureBox();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vGroupBox2 = new MelnoBex.VGroupBox();
			this.vTextBoxPB = new MelnoBex.VTextBox();
			this.vGroupBox3 = new MelnoBex.VGroupBox();
			this.vTextBoxIS = new MelnoBex.VTextBox();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox2)).BeginInit();
			this.vPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vShoot)).BeginInit();
			this.vGroupBox1.SuspendLayout();
			this.vGroupBox2.SuspendLayout();
			this.vGroupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(8, 56);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(600, 16);
			this.vSeparator1.TabIndex = 1;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(72, 8);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(536, 48);
			this.vLabel1.TabIndex = 0;
			this.vLabel1.Text = resources.GetString("vLabel1.Text");
			this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vPictureBox2
			// 
			this.vPictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.vPictureBox2.ImageFromIconPack = "printscreen32";
			this.vPictureBox2.Location = new System.Drawing.Point(16, 8);
			this.vPictureBox2.Name = "vPictureBox2";
			this.vPictureBox2.Size = new System.Drawing.Size(56, 48);
			this.vPictureBox2.TabIndex = 6004;
			this.vPictureBox2.TabStop = false;
			this.vToolTip.SetToolTip(this.vPictureBox2, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Location = new System.Drawing.Point(8, 384);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(600, 16);
			this.vSeparator2.TabIndex = 5;
			this.vSeparator2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonClose.IconSize = 32;
			this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonClose.ImageFromIconPack = "Fermer";
			this.vButtonClose.Location = new System.Drawing.Point(528, 400);
			this.vButtonClose.MultiLineLabel = true;
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.Size = new System.Drawing.Size(75, 23);
			this.vButtonClose.TabIndex = 8;
			this.vButtonClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// vButtonSendTo
			// 
			this.vButtonSendTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonSendTo.IconSize = 32;
			this.vButtonSendTo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonSendTo.ImageFromIconPack = "sendto";
			this.vButtonSendTo.Location = new System.Drawing.Point(384, 400);
			this.vButtonSendTo.MultiLineLabel = true;
			this.vButtonSendTo.Name = "vButtonSendTo";
			this.vButtonSendTo.Size = new System.Drawing.Size(138, 23);
			this.vButtonSendTo.TabIndex = 7;
			this.vButtonSendTo.Text = "&Envoyer au support";
			this.vToolTip.SetToolTip(this.vButtonSendTo, "Envoi le problème au support technique de votre distributeur par courrier électro" +
				"nique");
			this.vButtonSendTo.Click += new System.EventHandler(this.vButtonSendTo_Click);
			// 
			// vButtonPrint
			// 
			this.vButtonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonPrint.IconSize = 32;
			this.vButtonPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonPrint.ImageFromIconPack = "imprimer";
			this.vButtonPrint.Location = new System.Drawing.Point(298, 400);
			this.vButtonPrint.MultiLineLabel = true;
			this.vButtonPrint.Name = "vButtonPrint";
			this.vButtonPrint.Size = new System.Drawing.Size(80, 23);
			this.vButtonPrint.TabIndex = 6;
			this.vButtonPrint.Text = "&Imprimer";
			this.vToolTip.SetToolTip(this.vButtonPrint, "Imprime le rapport de ce problème");
			this.vButtonPrint.Click += new System.EventHandler(this.vButtonPrint_Click);
			// 
			// vPanel1
			// 
			this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vPanel1.AutoScroll = true;
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.vPanel1.Controls.Add(this.vShoot);
			this.vPanel1.Location = new System.Drawing.Point(8, 16);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(304, 288);
			this.vPanel1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vPanel1, "");
			// 
			// vShoot
			// 
			this.vShoot.Location = new System.Drawing.Point(8, 8);
			this.vShoot.Name = "vShoot";
			this.vShoot.Size = new System.Drawing.Size(112, 50);
			this.vShoot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.vShoot.TabIndex = 0;
			this.vShoot.TabStop = false;
			this.vToolTip.SetToolTip(this.vShoot, "Copie de votre écran. Vérifiez bien que vous n\'avez pas de données compromettante" +
				" avant de nous envoyer le formulaire");
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vPanel1);
			this.vGroupBox1.Location = new System.Drawing.Point(8, 72);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(320, 312);
			this.vGroupBox1.TabIndex = 2;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Copie d\'écran";
			this.vToolTip.SetToolTip(this.vGroupBox1, "");
			// 
			// vGroupBox2
			// 
			this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox2.Controls.Add(this.vTextBoxPB);
			this.vGroupBox2.Location = new System.Drawing.Point(336, 232);
			this.vGroupBox2.Name = "vGroupBox2";
			this.vGroupBox2.Size = new System.Drawing.Size(272, 152);
			this.vGroupBox2.TabIndex = 4;
			this.vGroupBox2.TabStop = false;
			this.vGroupBox2.Text = "Votre problème ?";
			this.vToolTip.SetToolTip(this.vGroupBox2, "");
			// 
			// vTextBoxPB
			// 
			this.vTextBoxPB.AcceptsReturn = true;
			this.vTextBoxPB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxPB.ForceColor = false;
			this.vTextBoxPB.Location = new System.Drawing.Point(8, 16);
			this.vTextBoxPB.MaxLength = 100000;
			this.vTextBoxPB.Multiline = true;
			this.vTextBoxPB.Name = "vTextBoxPB";
			this.vTextBoxPB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.vTextBoxPB.Size = new System.Drawing.Size(256, 128);
			this.vTextBoxPB.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTextBoxPB, "Renseignez votre problème ou posez votre question ici.");
			// 
			// vGroupBox3
			// 
			this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox3.Controls.Add(this.vTextBoxIS);
			this.vGroupBox3.Location = new System.Drawing.Point(336, 72);
			this.vGroupBox3.Name = "vGroupBox3";
			this.vGroupBox3.Size = new System.Drawing.Size(272, 152);
			this.vGroupBox3.TabIndex = 3;
			this.vGroupBox3.TabStop = false;
			this.vGroupBox3.Text = "Informations systèmes";
			this.vToolTip.SetToolTip(this.vGroupBox3, "");
			// 
			// vTextBoxIS
			// 
			this.vTextBoxIS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxIS.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.vTextBoxIS.ForceColor = false;
			this.vTextBoxIS.Location = new System.Drawing.Point(8, 16);
			this.vTextBoxIS.MaxLength = 100000;
			this.vTextBoxIS.Multiline = true;
			this.vTextBoxIS.Name = "vTextBoxIS";
			this.vTextBoxIS.ReadOnly = true;
			this.vTextBoxIS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.vTextBoxIS.Size = new System.Drawing.Size(256, 128);
			this.vTextBoxIS.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTextBoxIS, "Ici sont collectées des informations sur votre système afin de nous permettre de" +
				" mieux comprendre votre problème.");
			// 
			// SupportForm
			// 
			this.AcceptButton = this.vButtonSendTo;
			this.CancelButton = this.vButtonClose;
			this.ClientSize = new System.Drawing.Size(616, 435);
			this.Controls.Add(this.vGroupBox2);
			this.Controls.Add(this.vGroupBox1);
			this.Controls.Add(this.vButtonPrint);
			this.Controls.Add(this.vButtonSendTo);
			this.Controls.Add(this.vButtonClose);
			this.Controls.Add(this.vSeparator2);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vPictureBox2);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.vGroupBox3);
			this.Name = "SupportForm";
			this.Text = "Fenêtre de Support technique";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox2)).EndInit();
			this.vPanel1.ResumeLayout(false);
			this.vPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vShoot)).EndInit();
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox2.ResumeLayout(false);
			this.vGroupBox2.PerformLayout();
			this.vGroupBox3.ResumeLayout(false);
			this.vGroupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void vButtonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Prints the screenshot on landscape pages with user-chosen settings. Nothing prints
		/// unless the dialog returns OK.
		/// </summary>
		private void vButtonPrint_Click(object sender, System.EventArgs e)
		{
			PrintDialog printDialog1 = new PrintDialog();

			PrintDocument myPrintDocument = new PrintDocument();

			// Provide printing options like landscape mode.
			PrinterSettings myPrinterSettings = new PrinterSettings();
			PageSettings myPageSettings = new PageSettings();
			myPageSettings.Landscape = true;

			// Add settings to the document.
			myPrintDocument.DefaultPageSettings = myPageSettings;
			// The same PrinterSettings object is shared with the dialog below, so printer choices
			// made in the dialog reach this document.
			myPrintDocument.PrinterSettings = myPrinterSettings;

			// Add PrintPageEvent handler.
			myPrintDocument.PrintPage += new PrintPageEventHandler(myPrinting_PrintPage);

			// Add PrinterSettings object to the dialog,
			printDialog1.PrinterSettings = myPrinterSettings;

			// Provide extra options to the user.
			printDialog1.AllowPrintToFile = true;
			printDialog1.AllowSelection = false;
			printDialog1.AllowSomePages = false;
			printDialog1.ShowNetwork = true;

			// Invoke the dialog. If print button on dialog pressed
			// it initiates the print process and invokes the PrintPage event of the PrintDocument object.
			if (printDialog1.ShowDialog() == DialogResult.OK)
				myPrintDocument.Print();
		}

		/// <summary>
		/// Builds four sections (environment, memory, disks, log tail) in a StringBuilder and puts
		/// the text in vTextBoxIS. Any error outside the log reading is swallowed by the outer
		/// empty catch, so the box shows whatever was built before the failure, possibly nothing.
		/// </summary>
		public void CollectSystemInformation()
		{
			System.Text.StringBuilder sbParam = new System.Text.StringBuilder();

			try
			{
				TemplateObjet.SystemInformations info = TemplateObjet.SystemInformations.Collect();

				GC.Collect();

				// Environnement Windows

				sbParam.Append("---- ").Append(LoadResources.LoadPack.Translate("Environnement")).AppendLine(" ----");
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Version OS : {0}", info.OSVersion.ToString()));
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Version Framework : {0}", info.FrameworkVersion.ToString()));
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Nom Netbios de la machine : {0}", info.sMachineName));
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Démarée depuis : {0}h {1}m {2}s", info.tsDuration.Hours, info.tsDuration.Minutes, info.tsDuration.Seconds));
				sbParam.AppendLine();

				// Mémoire utilisée

				sbParam.Append("---- ").Append(LoadResources.LoadPack.Translate("Mémoire")).AppendLine(" ----");
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Mémoire physique disponible : {0} Mégas.", info.PhysicalMemory.ToString()));
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Mémoire swap occupée : {0:F2} %.", info.lSwapUsedMemory));
				// Divides the allocated memory by 1000000 for the Mégas label, so 250000000 is
				// shown as 250.
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Mémoire occupée : {0} Mégas.", (info.lAllocatedRensarenMemory /1000000).ToString()));
				sbParam.AppendLine();

				// Espace disque libre disponible pour Windows, TMP et autre

				sbParam.Append("---- ").Append(LoadResources.LoadPack.Translate("Disques")).AppendLine(" ----");
				// Divides the disk size by 1000 for the Gigas label.
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Taille des disques : {0} Gigas.", (info.lDisksSize / 1000).ToString()));
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Place disponible pour l'application : {0} Mégas.", info.lAppDiskSpace));
				sbParam.AppendLine(LoadResources.LoadPack.StringFormat("Place disponible pour tmp : {0} Mégas.", info.lTmpDiskSpace));
				sbParam.AppendLine();


				// Affichage de extrait de fichier de Log /////////////////////////////////////

				// On réouvre afin de lire le fin du fichier
				sbParam.Append("---- ").Append(LoadResources.LoadPack.Translate("Extrait du journal")).AppendLine(" ----");
				// If the log file cannot be opened, this constructor throws before the inner try,
				// and the outer catch drops the error without a message.
				System.IO.StreamReader srFile = new System.IO.StreamReader("./" + LoadResources.LoadPack.ProductName + ".log");

				// Reads the file twice. The first pass counts its lines. The second pass skips all
				// but the last 100 and appends those. With 250 lines it skips 150 and appends 100.
				// With 40 lines the skip bound is -60, so nothing is skipped and all 40 are
				// appended.
				try
				{
					// On recherche les 100 derniéres lignes et on ajoute le résultat
					long lTotalLines = 0;
					while (!srFile.EndOfStream)
					{
						srFile.ReadLine();
						lTotalLines ++;
					}

					srFile.Close();
					srFile = new System.IO.StreamReader("./" + LoadResources.LoadPack.ProductName + ".log");

					for (long lLine = 0; lLine < lTotalLines - 100; lLine ++)
						srFile.ReadLine();

					while (!srFile.EndOfStream)
						sbParam.AppendLine(srFile.ReadLine());
				}
				catch (Exception e)
				{
					// A read failure leaves a visible error line in the report instead of aborting
					// it.
					sbParam.AppendLine(LoadResources.LoadPack.Translate("Erreur avec le journal disque : ") + e.Message);
				}
				finally
				{
					srFile.Close();
				}
			}
			catch {}

			vTextBoxIS.Text = sbParam.ToString();
		}

		/// <summary>
		/// Sends only after the user answers Yes to the warning that the screenshot and report will
		/// be sent.
		/// </summary>
		private void vButtonSendTo_Click(object sender, System.EventArgs e)
		{
			if (System.Windows.Forms.MessageBox.Show(this, LoadResources.LoadPack.StringFormat("Vous êtes sur le point d'envoyer un rapport de problème à {0}. ", LoadResources.LoadPack.PublisherName) +
				LoadResources.LoadPack.Translate("Avec ce rapport seront transmis la copie d'écran présentée ainsi que le relevé des informations systèmes. ") +
				LoadResources.LoadPack.Translate("Souhaitez-vous continuer ?"), LoadResources.LoadPack.Translate("Attention!"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					// Creation du message

					System.Net.Mail.MailMessage myMsg = new System.Net.Mail.MailMessage();
					myMsg.Attachments.Clear();

					// Creation du screenshot

					try
					{
						// Image
						_Img = new System.IO.MemoryStream();
						// The image is written to memory as JPEG and the stream is rewound to 0,
						// so the attachment reads it from the start. The stream stays open until
						// sim_Finish, because the attachment still needs it when the mail is sent.
						vShoot.Image.Save(_Img, System.Drawing.Imaging.ImageFormat.Jpeg);
						_Img.Seek(0, System.IO.SeekOrigin.Begin);

						// And attach it
						myMsg.Attachments.Add(new System.Net.Mail.Attachment(_Img,"Copie d'écran.jpg"  ));
					}
					catch
					{
						// if attachment went wrong, just not attach...
						if(_Img != null)
						{
							// If encoding fails, the stream is closed and nulled, so the mail goes
							// out without an attachment and sim_Finish does not close the stream
							// again.
							_Img.Close();
						}
						_Img = null;
					}

					// Parametrage du message
					myMsg.BodyEncoding = System.Text.Encoding.UTF8;
					myMsg.Subject = String.Format("Rapport de problème {0}", ProductName.ToUpper());
					myMsg.To.Add(LoadResources.LoadPack.SupportEmail);

					myMsg.Body = "";

					// Client (si il n'est pas anonyme)
					myMsg.Body += "--- Client ---\r\n";
					// Licence, user and token details are added only when the replicator link
					// state has the Authentificated flag bit set.
					if ((LienSGBDM.SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
					{
						myMsg.Body += String.Format("Licence ID : {0}\r\n", LienSGBDM.SGBDM.Replicateur.CurrentLicence.LicenceID);
						myMsg.Body += String.Format("Nom du client : {1} / {0}\r\n", LienSGBDM.SGBDM.Replicateur.CurrentLicence.Name, LienSGBDM.SGBDM.Replicateur.CurrentUser.Name);
						myMsg.Body += String.Format("Jeton utilisé : {0} sur le NUR {1}\r\n", LienSGBDM.SGBDM.Replicateur.CurrentUser.ProfilToken.ToString(), LienSGBDM.SGBDM.Replicateur.CurrentService.NUR);
					}
					else
						myMsg.Body += String.Format("Licence ID : n/a");

					// Probléme
					myMsg.Body += "\r\n--- Problème ---\r\n";
					myMsg.Body += vTextBoxPB.Text;

					// Information systémes
					myMsg.Body += "\r\n--- Relevé d'informations systèmes ---\r\n";
					myMsg.Body += vTextBoxIS.Text;

					// On indique l'email en plus du nom de l'utilsateur pour que ça apparaisse dans le flag loggué
					string strEmailPlus = "";
					// If the user's email cannot be read, strEmailPlus stays empty and sending
					// goes on.
					try
					{
						strEmailPlus = LienSGBDM.SGBDM.Replicateur.CurrentUser.Email;
					}
					catch {} // Pas d'email, pas grave...

					// The outcome of sending is reported through the Finish event to sim_Finish.
					DesignProgress.SendInternetMail sim = new SendInternetMail(LogApplicatif.ListeLog.ServeurSMTPSupport, strEmailPlus);
					sim.Finish += new Traitment.TraitmentCompleteEventHandler(sim_Finish);
				 	sim.Send(this, myMsg);
				}
				catch (Exception ex)
				{
					// Errors while building the message are logged, and the window stays open.
					RensarenLogs.logs.AddEntry(LogType.Error, ex);
				}
			}
		}

		/// <summary>
		/// Closes the window only when sending succeeded, so after a failure the user can try
		/// again. A retry creates a new stream. The JPEG stream is closed in both cases.
		/// </summary>
		private void sim_Finish (DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
				Close();

			if(_Img != null)
			{
				_Img.Close();
			}
		}

		private void myPrinting_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Stretches the screenshot to fill the page's margin rectangle, so the image's aspect
			// ratio is not kept. HasMorePages is left false, so only one page prints.
			e.Graphics.DrawImage(vShoot.Image, e.MarginBounds);
		}
    }
}
