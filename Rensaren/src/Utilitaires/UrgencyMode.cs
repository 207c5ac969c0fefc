/*
 * Runs a database restore from a backup file on a Windows Forms dialog. The OK handler checks the
 * profile name and the file, asks for confirmation, defines three progress steps and starts a
 * Traitment whose context data is the path, the profile name and the password. The TraitmentProc
 * callback then does the work: it opens an emergency-mode connection to Host and Port, uploads the
 * file and sends a restore command. Upload progress reaches the step counter through the
 * exchanger's Tag, and the completion handler closes the form only when no error occurred.
 */
using ObnoTor;
using RenraLix;
using DesignProgress;
using LoadResources;
using NetworkLayer.Utilitaires;
using Parametre;
using RepClient;
using RepCommon;
using RepGestionBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;

namespace Rensaren.Utilitaires
{
	public class UrgencyMode : VForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private VExplainations vExplainations1;
		private VGroupBox vGroupBox1;
		private VButtonTemplate vButtonTemplateCancel;
		private VButtonTemplate vButtonTemplateOK;
		private VSeparator vSeparator1;
		private VLabel vLabel1;
		private VPictureBox vPictureBox1;
		private AvFichier avFichier1;
		private VLabel vLabel2;
		private VLabel vLabel3;
		private VTextBox vTextBoxPassword;
		private Label label3;
		/// <summary>
		/// Host and Port are read only by the restore proc when it opens the connection; they start
		/// as an empty string and 0 and are not assigned anywhere in this class.
		/// </summary>
		public string Host = "";
		public int Port = 0;
		private VTextBox vTextBoxProfil;
		private Label label2;
		private Label label1;

		public UrgencyMode()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Besides building the controls, this wires both button Click handlers and makes them the
		/// AcceptButton and CancelButton, so Enter and Escape reach the same handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.vExplainations1 = new VExplainations();
			this.vGroupBox1 = new VGroupBox();
			this.avFichier1 = new AvFichier();
			this.vButtonTemplateCancel = new VButtonTemplate();
			this.vButtonTemplateOK = new VButtonTemplate();
			this.vSeparator1 = new VSeparator();
			this.vLabel1 = new VLabel();
			this.vPictureBox1 = new VPictureBox();
			this.vLabel2 = new VLabel();
			this.vLabel3 = new VLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.vTextBoxProfil = new MelnoBex.VTextBox();
			this.vTextBoxPassword = new MelnoBex.VTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.vGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).BeginInit();
			this.SuspendLayout();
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
			this.vExplainations1.Location = new System.Drawing.Point(81, 9);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(362, 31);
			this.vExplainations1.TabIndex = 0;
			this.vExplainations1.Text = "L\'utilitaire suivant vous permet d\'effectuer une RESTAURATION de la base de donné" +
				"es du système.";
			this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vExplainations1, "");
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vTextBoxPassword);
			this.vGroupBox1.Controls.Add(this.label3);
			this.vGroupBox1.Controls.Add(this.vTextBoxProfil);
			this.vGroupBox1.Controls.Add(this.label2);
			this.vGroupBox1.Controls.Add(this.label1);
			this.vGroupBox1.Controls.Add(this.avFichier1);
			this.vGroupBox1.Location = new System.Drawing.Point(15, 191);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(428, 129);
			this.vGroupBox1.TabIndex = 5;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Fichier de restauration à utiliser";
			this.vToolTip.SetToolTip(this.vGroupBox1, "");
			// 
			// avFichier1
			// 
			this.avFichier1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avFichier1.BackColor = System.Drawing.SystemColors.Control;
			this.avFichier1.Fichier = "";
			this.avFichier1.Location = new System.Drawing.Point(6, 100);
			this.avFichier1.Name = "avFichier1";
			this.avFichier1.Size = new System.Drawing.Size(416, 20);
			this.avFichier1.TabIndex = 5;
			this.vToolTip.SetToolTip(this.avFichier1, "");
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
			this.vButtonTemplateCancel.Location = new System.Drawing.Point(368, 326);
			this.vButtonTemplateCancel.MultiLineLabel = true;
			this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
			this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateCancel.TabIndex = 7;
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
			this.vButtonTemplateOK.Location = new System.Drawing.Point(287, 326);
			this.vButtonTemplateOK.MultiLineLabel = true;
			this.vButtonTemplateOK.Name = "vButtonTemplateOK";
			this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateOK.TabIndex = 6;
			this.vButtonTemplateOK.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et ferme la fenêtre");
			this.vButtonTemplateOK.UseVisualStyleBackColor = true;
			this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.Color.Crimson;
			this.vSeparator1.InverseColor = true;
			this.vSeparator1.Location = new System.Drawing.Point(15, 175);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(431, 10);
			this.vSeparator1.TabIndex = 4;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ColorFix = true;
			this.vLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.vLabel1.ForeColor = System.Drawing.Color.Crimson;
			this.vLabel1.Location = new System.Drawing.Point(81, 40);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(362, 34);
			this.vLabel1.TabIndex = 1;
			this.vLabel1.Text = "Cette opération effacera l\'intégralité de vos données actuelles pour les remplace" +
				"r par celle du fichier proposé.";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vPictureBox1
			// 
			this.vPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.vPictureBox1.ImageFromIconPack = "IconCritical48";
			this.vPictureBox1.Location = new System.Drawing.Point(12, 9);
			this.vPictureBox1.Name = "vPictureBox1";
			this.vPictureBox1.Size = new System.Drawing.Size(63, 65);
			this.vPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.vPictureBox1.TabIndex = 6;
			this.vPictureBox1.TabStop = false;
			this.vToolTip.SetToolTip(this.vPictureBox1, "");
			// 
			// vLabel2
			// 
			this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ColorFix = true;
			this.vLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.vLabel2.ForeColor = System.Drawing.Color.Black;
			this.vLabel2.Location = new System.Drawing.Point(81, 74);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(362, 63);
			this.vLabel2.TabIndex = 2;
			this.vLabel2.Text = "ATTENTION, vous devez comprendre que si vous choisissez cette méthode de restaura" +
				"tion, les données saisies depuis la sauvegarde indiquée seront perdues, et ce, s" +
				"ur tous les sites/magasins !";
			this.vToolTip.SetToolTip(this.vLabel2, "");
			// 
			// vLabel3
			// 
			this.vLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.ColorFix = true;
			this.vLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.vLabel3.ForeColor = System.Drawing.Color.Crimson;
			this.vLabel3.Location = new System.Drawing.Point(12, 137);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(431, 35);
			this.vLabel3.TabIndex = 3;
			this.vLabel3.Text = "DANS LE DOUTE, contactez votre revendeur afin de trouver une solution moins expéd" +
				"itive pour vos données.";
			this.vToolTip.SetToolTip(this.vLabel3, "");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(172, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nom du profil super-administrateur :";
			this.vToolTip.SetToolTip(this.label1, "");
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 83);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Base à restaurer :";
			this.vToolTip.SetToolTip(this.label2, "");
			// 
			// vTextBoxProfil
			// 
			this.vTextBoxProfil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxProfil.ForceColor = false;
			this.vTextBoxProfil.Location = new System.Drawing.Point(238, 22);
			this.vTextBoxProfil.Name = "vTextBoxProfil";
			this.vTextBoxProfil.Size = new System.Drawing.Size(184, 20);
			this.vTextBoxProfil.TabIndex = 1;
			this.vToolTip.SetToolTip(this.vTextBoxProfil, "");
			// 
			// vTextBoxPassword
			// 
			this.vTextBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxPassword.ForceColor = false;
			this.vTextBoxPassword.Location = new System.Drawing.Point(238, 54);
			this.vTextBoxPassword.Name = "vTextBoxPassword";
			this.vTextBoxPassword.Size = new System.Drawing.Size(184, 20);
			this.vTextBoxPassword.TabIndex = 3;
			this.vToolTip.SetToolTip(this.vTextBoxPassword, "");
			this.vTextBoxPassword.UseSystemPasswordChar = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 57);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(214, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Mot de passe du profil super-administrateur :";
			this.vToolTip.SetToolTip(this.label3, "");
			// 
			// UrgencyMode
			// 
			this.AcceptButton = this.vButtonTemplateOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vButtonTemplateCancel;
			this.ClientSize = new System.Drawing.Size(455, 361);
			this.Controls.Add(this.vLabel3);
			this.Controls.Add(this.vLabel2);
			this.Controls.Add(this.vPictureBox1);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vButtonTemplateOK);
			this.Controls.Add(this.vButtonTemplateCancel);
			this.Controls.Add(this.vGroupBox1);
			this.Controls.Add(this.vExplainations1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "UrgencyMode";
			this.Text = "Utilitaire de restauration de base de données";
			this.vToolTip.SetToolTip(this, "");
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		private void vButtonTemplateCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel closes the form without starting any Traitment.
			this.Close();
		}

		/// <summary>
		/// Only the extension is checked, case-insensitively, so "X.RENSAREN.SAV" passes; the file's
		/// contents are not inspected here.
		/// </summary>
		private bool CheckFile(string PathFileName)
		{
			if(!PathFileName.ToLower().EndsWith(".rensaren.sav")){
				return false;
			}
            return true;
		}

		private void vButtonTemplateOK_Click(object sender, System.EventArgs e)
		{
			// An empty profile name is flagged on its text box and stops the handler; the password
			// is not checked, so an empty one is passed on as is.
			if(vTextBoxProfil.Text==""){
				new VCtrlHotSpot(vTextBoxProfil, 150994945);
				return;
			}
			// The path must be non-empty and point to an existing file before the extension check
			// runs.
			if(this.avFichier1.Fichier==""||!File.Exists(this.avFichier1.Fichier)){

				new VCtrlHotSpot(avFichier1, 150994945);
				return;
			}
			// An existing file with the wrong extension is flagged on the same control but with a
			// different code from the missing-file case.
			if(!CheckFile(this.avFichier1.Fichier)){
				new VCtrlHotSpot(avFichier1, 150994993);
				return;
			}
			
			// Nothing is sent unless the user answers Yes; answering No closes the dialog.
			if(MessageBox.Show(LoadPack.Translate("Vous êtes sur le point de détruire l\'intégralité de vos données sur tous les postes pour les remplacer par celles que vous souhaitez restaurer.\nCette opération est irréversible.\nEst-ce bien ce que vous souhaitez ?"),LoadPack.Translate( "Attention"),MessageBoxButtons.YesNo,MessageBoxIcon.Error)==DialogResult.Yes){

				// The steps are added in the order the proc moves through them with
				// ChangeToStep(0), (1) and (2), so adding or reordering steps means changing those
				// indexes.
				Traitment restoreTraitment = new Traitment();
				restoreTraitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Connexion en mode URGENCE"), LoadPack.Translate("Pour remplacer la base défectueuse, le programme se connecte en mode d\'urgence..."), true));
				restoreTraitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Envoi du fichier de restauration au service de réplication"), LoadPack.Translate("Le fichier de restauration est envoyé au service de réplication pour que ce dernier déploie la mise à jour..."), true));
				restoreTraitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Déploiement de la restauration"), LoadPack.Translate("Le service de réplication installe la base de restauration"), false));

				restoreTraitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(restoreTraitment_TraitmentComplete);
				restoreTraitment.TraitmentProc += new Traitment.TraitmentEventHandler(restoreTraitment_TraitmentProc);
				// BeginExecute hands the form and the context array to the Traitment and returns
				// at once; the actual work happens in restoreTraitment_TraitmentProc.
				restoreTraitment.BeginExecute(this, new object[]{this.avFichier1.Fichier, vTextBoxProfil.Text, vTextBoxPassword.Text});
			}else{
				this.Close();
			}

		}

		private void restoreTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			RepStream stream = new RepStream();
			OpenConfig config = new OpenConfig();
			// The emergency-mode flag is what lets this login differ from a normal one, while
			// certificate checking stays enabled.
			config.LogInEmergencyMode = true;
			config.ignore_certificate = false;

			// Steps 0 and 2 are counted in 3 units, and only one is marked done before the
			// blocking call.
			Stats.ChangeToStep(0,3);
			Stats.CurrentNbMade++;

			// ContextDatas is the array built in the OK handler: [0] backup path, [1] profile
			// name, [2] password; the indexes here must match that order.
			stream.Open(Source, this.Host, (string)((object[])Source.ContextDatas)[1], (string)((object[])Source.ContextDatas)[2], config, this.Port);
			// Step 1 uses a total of 100 so that exchanger_Progress can write the upload
			// percentage straight into it.
			Stats.ChangeToStep(1,100);

			// The proxy comes from the current user's "ParamsProxy" parameter.
			RepFileExchange exchanger = new RepFileExchange(stream, VNWURL.FromString(Parametre.CurrentUser.Params.GetString("ParamsProxy")));
			exchanger.Progress += new RepClient.RepFileExchange.EventProgressChangeHandler(exchanger_Progress);
			exchanger.Tag = Stats;
			string source_file = (string)((object[])Source.ContextDatas)[0];
			// The upload lands under a "restore-" prefixed name, e.g. "base.rensaren.sav" becomes
			// "restore-base.rensaren.sav"; the restore command and the cleanup below both use this
			// same name.
			string destination_file = "restore-" + Path.GetFileName(source_file);
			// The upload runs before the try block, so if it fails no remote delete is attempted.
			exchanger.Upload(Source,new RepFileExchange.ExchangeFileName[]{new RepFileExchange.ExchangeFileName(source_file, destination_file)});

			try{
				Stats.ChangeToStep(2,3);
				Stats.CurrentNbMade++;

				RepMessage ans = stream.Send(Source, "restore "+destination_file);
				// Any answer code other than 250 is treated as a failed restore and raised as a
				// RepException so the catch below runs.
				if((int)ans.AnswerCode!=250){
					throw new RepException(ans);
				}
			}catch(Exception x){
				// On any failure after the upload, the uploaded file is deleted from the service
				// before the error is rethrown to the Traitment.
				exchanger.DeleteRemoteFile(Source,destination_file);
				throw x;
			}
		}

		private void restoreTraitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// On error the dialog stays open so the user can correct the input and try again; only
			// success closes it.
			if(Error==null){
				// Only a null Error closes the form.
				this.Close();
			}
		}

		private void exchanger_Progress(RepClient.RepFileExchange Source, RepClient.RepFileExchange.EventProgressChangeEventArgs Args)
		{
			ProgressStats _stats = (ProgressStats)Source.Tag;
			// The exchanger's Tag carries the ProgressStats of step 1, whose total is 100, so the
			// overall upload progress is stored directly as the step count.
			_stats.CurrentNbMade = Convert.ToInt32(Args.GeneralProgress);
		}

	}
}
