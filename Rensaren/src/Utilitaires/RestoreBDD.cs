/*
 * Dialog that uploads a chosen backup file to the replication service and asks the service to
 * restore from it. When shown on a site that is not the master replication site, it closes. OK
 * checks that the file exists and ends in .rensaren.sav, then opens a password form for the
 * Admin_RestoreBDD right, carrying the path in its Tag. If that form returns OK and the user
 * confirms, a Traitment runs restoreTraitment_TraitmentProc. That method uploads the file under a
 * restore- prefix, sends the restore command, and deletes the remote file if the command fails.
 * The dialog closes only when that processing ends without error.
 */
using System;
using RepCommon;
using DesignProgress;
using System.IO;
using RepClient;
using LienSGBDM;
using TemplateObjet;
using RepGestionBase;
using logger;
using NetworkLayer.Utilitaires;
using System.Windows.Forms;
using ObnoTor;
using LanveTo;
using JaldaNex;
using InfosReaders;
using RepGestionBase.Utilitaire.MessageLog;
using LoadResources;

namespace Rensaren.Utilitaires
{
	public class RestoreBDD : VForm
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#region Code généré par le Concepteur Windows Form

		private System.ComponentModel.IContainer components;

		#region InitializeComponent
		private void InitializeComponent() 
		{
			this.vExplainations1 = new MelnoBex.Templates.VExplainations();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.avFichier1 = new RenraLix.AvFichier();
			this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vPictureBox1 = new MelnoBex.VPictureBox();
			this.vGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// vExplainations1
			// 
			this.vExplainations1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
			this.vGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.avFichier1);
			this.vGroupBox1.Location = new System.Drawing.Point(15, 100);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(428, 48);
			this.vGroupBox1.TabIndex = 3;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Fichier de restauration à utiliser";
			this.vToolTip.SetToolTip(this.vGroupBox1, "");
			// 
			// avFichier1
			// 
			this.avFichier1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.avFichier1.BackColor = System.Drawing.SystemColors.Control;
			this.avFichier1.Fichier = "";
			this.avFichier1.Location = new System.Drawing.Point(6, 19);
			this.avFichier1.Name = "avFichier1";
			this.avFichier1.Size = new System.Drawing.Size(416, 20);
			this.avFichier1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.avFichier1, "");
			// 
			// vButtonTemplateCancel
			// 
			this.vButtonTemplateCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplateCancel.IconSize = 32;
			this.vButtonTemplateCancel.Image = null;
			this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
			this.vButtonTemplateCancel.Location = new System.Drawing.Point(368, 157);
			this.vButtonTemplateCancel.MultiLineLabel = true;
			this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
			this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateCancel.TabIndex = 5;
			this.vButtonTemplateCancel.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
			this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
			this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
			// 
			// vButtonTemplateOK
			// 
			this.vButtonTemplateOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonTemplateOK.IconSize = 32;
			this.vButtonTemplateOK.Image = null;
			this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplateOK.ImageFromIconPack = "Ok";
			this.vButtonTemplateOK.Location = new System.Drawing.Point(287, 157);
			this.vButtonTemplateOK.MultiLineLabel = true;
			this.vButtonTemplateOK.Name = "vButtonTemplateOK";
			this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateOK.TabIndex = 4;
			this.vButtonTemplateOK.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et ferme la fenêtre");
			this.vButtonTemplateOK.UseVisualStyleBackColor = true;
			this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.Color.Crimson;
			this.vSeparator1.InverseColor = true;
			this.vSeparator1.Location = new System.Drawing.Point(12, 87);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(431, 10);
			this.vSeparator1.TabIndex = 2;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ColorFix = true;
			this.vLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.vLabel1.ForeColor = System.Drawing.Color.Crimson;
			this.vLabel1.Location = new System.Drawing.Point(81, 40);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(362, 44);
			this.vLabel1.TabIndex = 1;
			this.vLabel1.Text = "Cette opération effacera l\'intégralité des données actuelles sur tous vos postes e" +
				"t dans tous vos magasins pour les remplacer par celle du fichier proposé.";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vPictureBox1
			// 
			this.vPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.vPictureBox1.ImageFromIconPack = "IconWarning48";
			this.vPictureBox1.Location = new System.Drawing.Point(12, 9);
			this.vPictureBox1.Name = "vPictureBox1";
			this.vPictureBox1.Size = new System.Drawing.Size(63, 65);
			this.vPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.vPictureBox1.TabIndex = 6;
			this.vPictureBox1.TabStop = false;
			this.vToolTip.SetToolTip(this.vPictureBox1, "");
			// 
			// RestoreBDD
			// 
			this.AcceptButton = this.vButtonTemplateOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vButtonTemplateCancel;
			this.ClientSize = new System.Drawing.Size(455, 192);
			this.Controls.Add(this.vPictureBox1);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vButtonTemplateOK);
			this.Controls.Add(this.vButtonTemplateCancel);
			this.Controls.Add(this.vGroupBox1);
			this.Controls.Add(this.vExplainations1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "RestoreBDD";
			this.Text = "Utilitaire de restauration de base de données";
			this.vToolTip.SetToolTip(this, "");
			this.vGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		MelnoBex.Templates.VExplainations vExplainations1;
		MelnoBex.VGroupBox vGroupBox1;
		MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
		MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
		MelnoBex.VSeparator vSeparator1;
		MelnoBex.VLabel vLabel1;
		MelnoBex.VPictureBox vPictureBox1;
		RenraLix.AvFichier avFichier1;
		public RestoreBDD()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			Shown += new EventHandler(RestoreBDD_Shown);
		}

		private void RestoreBDD_Shown(object sender, EventArgs e)
		{
			// This restore is reserved to the master replication site. Elsewhere the error is
			// logged and the dialog closes as soon as it is shown.
			if (!SGBDM.Replicateur.CurrentService.IsMasterRep)
			{
				RensarenLogs.logs.AddError(new UEG_Exception(33554605));
				Close();
			}
		}
		private void vButtonTemplateCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		#region FonctionsPrivate
		/// <summary>
		/// Only the name's ending is checked, case-insensitively: "Base.Rensaren.SAV" passes and
		/// "base.sav" fails; the file's content is never read here.
		/// </summary>
		private bool CheckFile(string PathFileName)
		{
			// verification du type d'extention
			if (!PathFileName.ToLower().EndsWith(".rensaren.sav")) return false;
			return true;
		}
		#endregion
		/// <summary>
		/// The empty or missing check runs before the extension check, so each case puts its own
		/// hot spot message on the file picker and returns before any password form is opened.
		/// </summary>
		private void vButtonTemplateOK_Click(object sender, EventArgs e)
		{
			// pas de fichier est il existe
			if (avFichier1.Fichier == "" || !File.Exists(avFichier1.Fichier))
			{
				new VCtrlHotSpot(avFichier1, 150994945);
				return;
			}
			// vérification du fichier
			if (!CheckFile(avFichier1.Fichier))
			{
				new VCtrlHotSpot(avFichier1, 150994993);
				return;
			}
			// The password form is given the Admin_RestoreBDD right and the current user's name in
			// lower case.
			FormPW f = new FormPW(new MsgLogin() { CSTRights = CSTRights.Admin_RestoreBDD, Nom = SGBDM.Replicateur.CurrentUser.Name.ToLower() });
			// The chosen path travels through the password form's Tag and then ContextData, so it
			// is the path as it was when OK was clicked.
			f.Tag = avFichier1.Fichier;
			// The restore continues only in formMdp_ApresParentReactive, raised by this event of
			// the password form.
			f.ApresParentReactive +=new EventHandler(formMdp_ApresParentReactive);
			f.ShowOwned(this);
		}

		private void formMdp_ApresParentReactive(object sender, EventArgs e)
		{
			FormPW f = (FormPW)sender;
			// Any result other than OK from the password form closes this dialog. After a
			// confirmed Yes, the dialog closes only when the process completes without error.
			if (f.DialogResult == DialogResult.OK)
			{
				if (MessageBox.Show(LoadPack.Translate("Vous êtes sur le point de détruire l'intégralité de vos données sur tous les postes pour les remplacer par celles que vous souhaitez restaurer.\nCette opération est irréversible.\nEst-ce bien ce que vous souhaitez ?"), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
				{
					// Two progress steps are declared before execution;
					// restoreTraitment_TraitmentProc switches to them by index 0 and then 1, so
					// their order here must match.
					Traitment t = new Traitment();
					// définition du traitment
					t.Stats.AddStep(new ProgressStep(LoadPack.Translate("Envoi du fichier de restauration au service de réplication"), LoadPack.Translate("Le fichier de restauration est envoyé au service de réplication pour que ce dernier déploie la mise à jour..."), true));
					t.Stats.AddStep(new ProgressStep(LoadPack.Translate("Déploiement de la restauration"), LoadPack.Translate("Le service de réplication installe la base de restauration"), false));
					t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(restoreTraitment_TraitmentComplete);
					t.TraitmentProc += new Traitment.TraitmentEventHandler(restoreTraitment_TraitmentProc);
					t.ContextData = f.Tag;
					t.BeginExecute(this);
				}
				else Close();
				return;
			}
			else Close();
		}
		private void restoreTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			RepStream st = LienSGBDM.SGBDM.Replicateur;
			// The idle-check mutex is taken before the counter is raised and released only in the
			// finally, so the counter is incremented and decremented under the same lock even when
			// the upload or the command fails.
			Source.CancelableWaitOne(st.ShouldSuspendIdleCheckMutex);
			try
			{
				st.ShouldSuspendIdleCheckCounter++;

				// Step 0 runs from 0 to 100 because exchanger_Progress writes the upload's general
				// progress, rounded to an int, straight into CurrentNbMade.
				Stats.ChangeToStep(0, 100);
				// The exchanger takes the current user's ParamsProxy setting as proxy URL and
				// keeps Stats in its Tag, which is how exchanger_Progress reaches the progress
				// object without access to this method's locals.
				RepFileExchange exchanger = new RepFileExchange(LienSGBDM.SGBDM.Replicateur, VNWURL.FromString(Parametre.CurrentUser.Params.GetString("ParamsProxy")));
				exchanger.Progress += new RepFileExchange.EventProgressChangeHandler(exchanger_Progress);
				exchanger.Tag = Stats;
				string path = (string)Source.ContextData;
				// The remote name is the local file name with a "restore-" prefix, e.g.
				// "c:\b\x.rensaren.sav" becomes "restore-x.rensaren.sav". The same name is sent in
				// the restore command and used for the cleanup.
				string filename = "restore-" + Path.GetFileName(path);
				exchanger.Upload(Source, new RepFileExchange.ExchangeFileName[] { new RepFileExchange.ExchangeFileName(path, filename) });
				// on envoi la commande de restauration au serveur
				try
				{
					// Step 1 is sized 3 but only advanced once here. The rest of the deployment
					// runs on the service after the 250 answer.
					Stats.ChangeToStep(1, 3);
					Stats.CurrentNbMade++;
					// The command names only the remote file, so it must be the same filename that
					// was passed to Upload.
					RepMessage answer = SGBDM.Replicateur.Send(Source, "restore " + filename);
					// vérification que le serveur a bien demarré le service
					if ((int)answer.AnswerCode != 250)
						throw new RepException(answer);
				}
				catch (Exception err)
				{
					// After a failure at this stage, including an answer other than 250, the
					// uploaded file is removed from the service before the exception reaches the
					// Traitment.
					exchanger.DeleteRemoteFile(Source, filename);
					throw err;
				}
			}
			finally
			{
				st.ShouldSuspendIdleCheckCounter--;
				st.ShouldSuspendIdleCheckMutex.ReleaseMutex();
			}
		}
		/// <summary>
		/// On error the dialog stays open, so the path can be changed and OK clicked again.
		/// </summary>
		private void restoreTraitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null) Close();
		}
		private void exchanger_Progress(RepFileExchange Source, RepFileExchange.EventProgressChangeEventArgs Args)
		{
			ProgressStats stats = (ProgressStats)Source.Tag;
			// If the upload progress is fractional it is rounded, for example 42.7 gives 43, and
			// that value lands in step 0's count out of 100.
			stats.CurrentNbMade =  Convert.ToInt32(Args.GeneralProgress);
		}
		
		private void sauvegarde_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null) Close();
		}

	}
}
