/*
 * Edits one replication-service row of rep_replicateur in a tabbed form. The SqlSelect set in
 * InitializeComponent fetches the row, ReceiptSQLData spreads its columns onto the controls and
 * into two shared fields, the certificate _LoadedCertif and the settings object _LoadedConfig, and
 * Publish and PublishCertificate copy those fields back to the screen. On save, CheckData
 * validates the controls and serializes the options to the XML string _WantToSaveConfig, which
 * InstructionAdd and InstructionUpdate then send along with host, port, store, certificate and
 * parent. The certificate can be replaced from a file, from the running service through a
 * background job, or from a store chooser.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Serialization;

using TemplateRecord;
using LoadResources;
using Parametre;
using logger;
using LienSGBDM;
using NetworkLayer.Utilitaires;
using TemplateObjet;
using DesignProgress;
using RepCommon.Constantes;
using RepClient;
using GestionBase;
using RepClient.Utilitaires;
using RepGestionBase.Replication;

namespace Parametrage.Replication
{
	public class VisualRepRecord : TemplateRecord.RecordSQLObject
	{
		private System.ComponentModel.IContainer components;
        private ObnoTor.FormFlottante.ConteneurTabForm conteneurTabForm;
        private MelnoBex.VTabPage tabPage1;
        private MelnoBex.VTabPage tabPage2;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VLabel vLabelCertif;
        private MelnoBex.VButton vButton1;
        private MelnoBex.VButton vButton3;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VTextBox vTextBox2;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VGroupBox vGroupBox3;
        private RenraLix.AvRechFile avRechFile1;
        private MelnoBex.AvComboBoxEnum avComboBoxEnum1;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel10;
        private MelnoBex.VLabel vLabel9;
        private MelnoBex.VLabel vLabel6;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VCheckBox vCheckBox3;
        private MelnoBex.VTextBox vTextBox3;
        private MelnoBex.VCheckBox vCheckBox4;
        private MelnoBex.VTextBox vTextBox6;
        private MelnoBex.VTextBox vTextBox5;
        private MelnoBex.VTextBox vTextBox4;
        private MelnoBex.VLabel vLabel12;
        private MelnoBex.VLabel vLabel8;
        private MelnoBex.VLabel vLabel7;
        private MelnoBex.VCheckBox vCheckBox5;
        private MelnoBex.VCheckBox vCheckBox6;
        private MelnoBex.VLabel vLabel13;
        private MelnoBex.VTextBox vTextBox11;
        private MelnoBex.VTextBox vTextBox10;
        private MelnoBex.VTextBox vTextBox9;
        private MelnoBex.VTextBox vTextBox8;
        private MelnoBex.VContextMenu vContextMenu1;
        private MelnoBex.VMenuItem vMenuItem1;
        private MelnoBex.VMenuItem vMenuItem2;
        private MelnoBex.VTextBox vTextBox12;
        private MelnoBex.VLabel vLabel5;
        private RenraLix.AvRechFile avRechFileRep;
        private MelnoBex.VLabel vLabel14;
        private MelnoBex.VTextBox vTextBox13;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        private MelnoBex.VRetractGroup2 vRetractGroup22;
        private MelnoBex.VRetractGroup2 vRetractGroup23;
        private MelnoBex.VRetractGroup2 vRetractGroup24;
        private MelnoBex.VLabel vLabel15;
        private MelnoBex.VLabel vLabel16;
        private MelnoBex.VTextBox vTextBoxSmtpHost;
        private MelnoBex.VTextBox vTextBoxSmtpPort;
        private MelnoBex.VCheckBox vCheckBox7;
        private MelnoBex.VMenuItem menuItem1;
        private MelnoBex.VMenuItem menuItemDepuisStore;
        private MelnoBex.VButton vButtonDelock;
        private MelnoBex.VCheckBox vCheckBoxProxy;
        private MelnoBex.VLabel vLabel17;
        private MelnoBex.VTextBox vTextBoxSmtpPassword;
        private MelnoBex.VLabel vLabel11;
        private MelnoBex.VTextBox vTextBoxSmtpUser;
        private MelnoBex.VCheckBox vCheckBoxSmtpSSL;
        private MelnoBex.VTextBox vTextBoxNbConcTransfert;
        private MelnoBex.VLabel vLabel18;
        private MelnoBex.VCheckBox vCheckBoxProxyLan;
        private MelnoBex.VLabel vLabel19;
        private MelnoBex.VTextBox vTextBoxNbSQL;
        private MelnoBex.VLabel vLabel20;
        private MelnoBex.VTextBox vTextBoxRepCharge;
        private MelnoBex.VGroupBox vGroupBox4;
        private MelnoBex.VCheckBox vCheckBoxDeAct;
        private RenraLix.AvRechFile avRechFileGroupeMagasins;
        private LienSGBDM.UIs.FileSchema fileSchemaGroupeMagasins;
        private MelnoBex.VCheckBox vCheckPartielle;
        private MelnoBex.VLabel vLabel21;
        private MelnoBex.VTextBox vTextBoxOPCCD;
        private MelnoBex.VTabPage vTabPageFRep;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private MelnoBex.Templates.VExplainations vExplainations3;
        private MelnoBex.VGroupBox vGroupBox6;
        private MelnoBex.VCheckBox vCheckBoxRF_Inv;
        private MelnoBex.VGroupBox vGroupBox5;
        private MelnoBex.VCheckBox vCheckBoxRF_O;
        private MelnoBex.Templates.VExplainations vExplainations4;
        /// <summary>
        /// Certificate identifying the service; null when none is loaded or the stored one could
        /// not be decoded, which makes CheckData fail and disables the view button.
        /// </summary>
        private X509Certificate2 _LoadedCertif;
        /// <summary>
        /// Options shown by Publish; starts as a default-constructed object, so a new record shows
        /// those defaults rather than the designer's initial texts, and is replaced from the
        /// repconf column on load.
        /// </summary>
        private RepClient.Utilitaires.RepRemoteConfig _LoadedConfig = new RepClient.Utilitaires.RepRemoteConfig();
		#region IDisposable
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisualRepRecord));
            this.conteneurTabForm = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPage1 = new MelnoBex.VTabPage();
            this.vGroupBox4 = new MelnoBex.VGroupBox();
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.vCheckBoxDeAct = new MelnoBex.VCheckBox();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.avRechFileRep = new RenraLix.AvRechFile();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vButtonDelock = new MelnoBex.VButton();
            this.vLabel14 = new MelnoBex.VLabel();
            this.vTextBox13 = new MelnoBex.VTextBox();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.vTextBox2 = new MelnoBex.VTextBox();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vLabelCertif = new MelnoBex.VLabel();
            this.vButton1 = new MelnoBex.VButton();
            this.vButton3 = new MelnoBex.VButton();
            this.vTabPageFRep = new MelnoBex.VTabPage();
            this.vExplainations3 = new MelnoBex.Templates.VExplainations();
            this.vGroupBox6 = new MelnoBex.VGroupBox();
            this.vCheckBoxRF_O = new MelnoBex.VCheckBox();
            this.vExplainations4 = new MelnoBex.Templates.VExplainations();
            this.vCheckBoxRF_Inv = new MelnoBex.VCheckBox();
            this.vGroupBox5 = new MelnoBex.VGroupBox();
            this.vCheckPartielle = new MelnoBex.VCheckBox();
            this.avRechFileGroupeMagasins = new RenraLix.AvRechFile();
            this.tabPage2 = new MelnoBex.VTabPage();
            this.vRetractGroup24 = new MelnoBex.VRetractGroup2();
            this.vLabel17 = new MelnoBex.VLabel();
            this.vTextBoxSmtpPassword = new MelnoBex.VTextBox();
            this.vLabel11 = new MelnoBex.VLabel();
            this.vTextBoxSmtpUser = new MelnoBex.VTextBox();
            this.vCheckBoxSmtpSSL = new MelnoBex.VCheckBox();
            this.vLabel15 = new MelnoBex.VLabel();
            this.vLabel16 = new MelnoBex.VLabel();
            this.vTextBoxSmtpHost = new MelnoBex.VTextBox();
            this.vTextBoxSmtpPort = new MelnoBex.VTextBox();
            this.vRetractGroup23 = new MelnoBex.VRetractGroup2();
            this.vCheckBox7 = new MelnoBex.VCheckBox();
            this.vCheckBox5 = new MelnoBex.VCheckBox();
            this.vTextBox11 = new MelnoBex.VTextBox();
            this.vLabel12 = new MelnoBex.VLabel();
            this.vLabel7 = new MelnoBex.VLabel();
            this.vCheckBox6 = new MelnoBex.VCheckBox();
            this.vTextBox10 = new MelnoBex.VTextBox();
            this.vLabel13 = new MelnoBex.VLabel();
            this.vLabel8 = new MelnoBex.VLabel();
            this.vTextBox8 = new MelnoBex.VTextBox();
            this.vTextBox9 = new MelnoBex.VTextBox();
            this.vRetractGroup22 = new MelnoBex.VRetractGroup2();
            this.vLabel21 = new MelnoBex.VLabel();
            this.vTextBoxOPCCD = new MelnoBex.VTextBox();
            this.vLabel20 = new MelnoBex.VLabel();
            this.vTextBoxRepCharge = new MelnoBex.VTextBox();
            this.vLabel19 = new MelnoBex.VLabel();
            this.vTextBoxNbSQL = new MelnoBex.VTextBox();
            this.vCheckBoxProxyLan = new MelnoBex.VCheckBox();
            this.vTextBoxNbConcTransfert = new MelnoBex.VTextBox();
            this.vLabel18 = new MelnoBex.VLabel();
            this.vCheckBoxProxy = new MelnoBex.VCheckBox();
            this.vTextBox12 = new MelnoBex.VTextBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vCheckBox3 = new MelnoBex.VCheckBox();
            this.vCheckBox4 = new MelnoBex.VCheckBox();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vTextBox6 = new MelnoBex.VTextBox();
            this.vLabel9 = new MelnoBex.VLabel();
            this.vTextBox5 = new MelnoBex.VTextBox();
            this.vLabel10 = new MelnoBex.VLabel();
            this.vTextBox4 = new MelnoBex.VTextBox();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vLabel3 = new MelnoBex.VLabel();
            this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
            this.vTextBox3 = new MelnoBex.VTextBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.fileSchemaGroupeMagasins = new LienSGBDM.UIs.FileSchema(this.components);
            this.vContextMenu1 = new MelnoBex.VContextMenu();
            this.vMenuItem1 = new MelnoBex.VMenuItem();
            this.vMenuItem2 = new MelnoBex.VMenuItem();
            this.menuItem1 = new MelnoBex.VMenuItem();
            this.menuItemDepuisStore = new MelnoBex.VMenuItem();
            this.conteneurTabForm.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.vGroupBox4.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vTabPageFRep.SuspendLayout();
            this.vGroupBox6.SuspendLayout();
            this.vGroupBox5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.vRetractGroup24.vPanelContainer.SuspendLayout();
            this.vRetractGroup24.SuspendLayout();
            this.vRetractGroup23.vPanelContainer.SuspendLayout();
            this.vRetractGroup23.SuspendLayout();
            this.vRetractGroup22.vPanelContainer.SuspendLayout();
            this.vRetractGroup22.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.SuspendLayout();
            // 
            // conteneurTabForm
            // 
            this.conteneurTabForm.Controls.Add(this.tabPage1);
            this.conteneurTabForm.Controls.Add(this.vTabPageFRep);
            this.conteneurTabForm.Controls.Add(this.tabPage2);
            this.conteneurTabForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conteneurTabForm.Location = new System.Drawing.Point(0, 0);
            this.conteneurTabForm.MinimumSize = new System.Drawing.Size(475, 382);
            this.conteneurTabForm.Name = "conteneurTabForm";
            this.conteneurTabForm.SelectedIndex = 0;
            this.conteneurTabForm.Size = new System.Drawing.Size(607, 457);
            this.conteneurTabForm.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vGroupBox4);
            this.tabPage1.Controls.Add(this.vGroupBox3);
            this.tabPage1.Controls.Add(this.vGroupBox2);
            this.tabPage1.Controls.Add(this.vGroupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(599, 430);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Identification";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // vGroupBox4
            // 
            this.vGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox4.Controls.Add(this.vExplainations2);
            this.vGroupBox4.Controls.Add(this.vCheckBoxDeAct);
            this.vGroupBox4.Location = new System.Drawing.Point(8, 306);
            this.vGroupBox4.Name = "vGroupBox4";
            this.vGroupBox4.Size = new System.Drawing.Size(585, 104);
            this.vGroupBox4.TabIndex = 4;
            this.vGroupBox4.TabStop = false;
            this.vGroupBox4.Text = "Désactivation";
            // 
            // vExplainations2
            // 
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix = true;
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image = null;
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location = new System.Drawing.Point(9, 16);
            this.vExplainations2.Name = "vExplainations2";
            this.vExplainations2.Size = new System.Drawing.Size(559, 51);
            this.vExplainations2.TabIndex = 1;
            this.vExplainations2.Text = resources.GetString("vExplainations2.Text");
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vCheckBoxDeAct
            // 
            this.vCheckBoxDeAct.AutoSize = true;
            this.vCheckBoxDeAct.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDeAct.ImageFromIconPack = null;
            this.vCheckBoxDeAct.Location = new System.Drawing.Point(371, 81);
            this.vCheckBoxDeAct.Name = "vCheckBoxDeAct";
            this.vCheckBoxDeAct.Size = new System.Drawing.Size(208, 17);
            this.vCheckBoxDeAct.TabIndex = 0;
            this.vCheckBoxDeAct.Text = "Ce service de réplication est désactivé";
            this.vToolTip.SetToolTip(this.vCheckBoxDeAct, "Lorsque cochée, désactive l\'accès à ce service temporairement.");
            this.vCheckBoxDeAct.UseVisualStyleBackColor = true;
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.avRechFileRep);
            this.vGroupBox3.Location = new System.Drawing.Point(277, 114);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(314, 44);
            this.vGroupBox3.TabIndex = 1;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Réplicateur parent (NON MODIFIABLE)";
            // 
            // avRechFileRep
            // 
            this.avRechFileRep.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileRep.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileRep.IgnoreRef = "";
            this.avRechFileRep.Location = new System.Drawing.Point(6, 19);
            this.avRechFileRep.Name = "avRechFileRep";
            this.avRechFileRep.PreActiveRechereche = false;
            this.avRechFileRep.Size = new System.Drawing.Size(300, 21);
            this.avRechFileRep.SqlAddTable = "rep_replicateur";
            this.avRechFileRep.SqlChampDeReference = "no_rep_replicateur";
            this.avRechFileRep.TabIndex = 0;
            this.avRechFileRep.TableToUse = RenraLix.AvRechFile.table.REP_REPLICATEUR;
            this.avRechFileRep.Titre = "";
            this.avRechFileRep.DataValidated += new System.EventHandler(this.avRechFileRep_DataValidated);
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vButtonDelock);
            this.vGroupBox2.Controls.Add(this.vLabel14);
            this.vGroupBox2.Controls.Add(this.vTextBox13);
            this.vGroupBox2.Controls.Add(this.avRechFile1);
            this.vGroupBox2.Controls.Add(this.vTextBox2);
            this.vGroupBox2.Controls.Add(this.vTextBox1);
            this.vGroupBox2.Controls.Add(this.vLabel1);
            this.vGroupBox2.Controls.Add(this.vLabel2);
            this.vGroupBox2.Location = new System.Drawing.Point(6, 6);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(587, 102);
            this.vGroupBox2.TabIndex = 0;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Connexion";
            // 
            // vButtonDelock
            // 
            this.vButtonDelock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonDelock.IconSize = 32;
            this.vButtonDelock.ImageFromIconPack = "paramSysteme";
            this.vButtonDelock.Location = new System.Drawing.Point(528, 14);
            this.vButtonDelock.MultiLineLabel = true;
            this.vButtonDelock.Name = "vButtonDelock";
            this.vButtonDelock.Size = new System.Drawing.Size(24, 20);
            this.vButtonDelock.TabIndex = 7;
            this.vButtonDelock.UseVisualStyleBackColor = true;
            this.vButtonDelock.Click += new System.EventHandler(this.vButtonDelock_Click);
            // 
            // vLabel14
            // 
            this.vLabel14.BackColor = System.Drawing.Color.Transparent;
            this.vLabel14.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel14.Location = new System.Drawing.Point(28, 43);
            this.vLabel14.Name = "vLabel14";
            this.vLabel14.Size = new System.Drawing.Size(137, 15);
            this.vLabel14.TabIndex = 6;
            this.vLabel14.Text = "&Libellé du service :";
            // 
            // vTextBox13
            // 
            this.vTextBox13.ForceColor = false;
            this.vTextBox13.Location = new System.Drawing.Point(171, 40);
            this.vTextBox13.Name = "vTextBox13";
            this.vTextBox13.Size = new System.Drawing.Size(249, 20);
            this.vTextBox13.TabIndex = 2;
            // 
            // avRechFile1
            // 
            this.avRechFile1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(237, 65);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.PreActiveRechereche = false;
            this.avRechFile1.Size = new System.Drawing.Size(315, 21);
            this.avRechFile1.TabIndex = 5;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechFile1.Titre = "";
            // 
            // vTextBox2
            // 
            this.vTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBox2.ForceColor = true;
            this.vTextBox2.ForeColor = System.Drawing.Color.Crimson;
            this.vTextBox2.Location = new System.Drawing.Point(171, 66);
            this.vTextBox2.Name = "vTextBox2";
            this.vTextBox2.Size = new System.Drawing.Size(60, 20);
            this.vTextBox2.TabIndex = 4;
            this.vTextBox2.Text = "3000";
            this.vTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBox1.ForceColor = true;
            this.vTextBox1.ForeColor = System.Drawing.Color.Crimson;
            this.vTextBox1.Location = new System.Drawing.Point(171, 14);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(351, 20);
            this.vTextBox1.TabIndex = 1;
            this.vTextBox1.Text = "localhost";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(28, 17);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(137, 15);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Nom d\'hôte du service :";
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(28, 69);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(137, 15);
            this.vLabel2.TabIndex = 3;
            this.vLabel2.Text = "&Port et mag. du service :";
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vExplainations1);
            this.vGroupBox1.Controls.Add(this.vLabelCertif);
            this.vGroupBox1.Controls.Add(this.vButton1);
            this.vGroupBox1.Controls.Add(this.vButton3);
            this.vGroupBox1.Location = new System.Drawing.Point(6, 166);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(587, 136);
            this.vGroupBox1.TabIndex = 3;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Certificat de sécurité";
            // 
            // vExplainations1
            // 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(6, 16);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(443, 40);
            this.vExplainations1.TabIndex = 4;
            this.vExplainations1.Text = resources.GetString("vExplainations1.Text");
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabelCertif
            // 
            this.vLabelCertif.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelCertif.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCertif.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCertif.Location = new System.Drawing.Point(25, 62);
            this.vLabelCertif.Name = "vLabelCertif";
            this.vLabelCertif.Size = new System.Drawing.Size(556, 42);
            this.vLabelCertif.TabIndex = 3;
            this.vLabelCertif.Text = "-";
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.IconSize = 32;
            this.vButton1.ImageFromIconPack = null;
            this.vButton1.Location = new System.Drawing.Point(510, 107);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(71, 23);
            this.vButton1.TabIndex = 1;
            this.vButton1.Text = "&Changer...";
            this.vToolTip.SetToolTip(this.vButton1, "Importe un nouveau certificat pour identifier ce service");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vButton3
            // 
            this.vButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButton3.IconSize = 32;
            this.vButton3.ImageFromIconPack = null;
            this.vButton3.Location = new System.Drawing.Point(6, 107);
            this.vButton3.MultiLineLabel = true;
            this.vButton3.Name = "vButton3";
            this.vButton3.Size = new System.Drawing.Size(101, 23);
            this.vButton3.TabIndex = 0;
            this.vButton3.Text = "&Voir le certificat";
            this.vButton3.UseVisualStyleBackColor = true;
            this.vButton3.Click += new System.EventHandler(this.vButton3_Click);
            // 
            // vTabPageFRep
            // 
            this.vTabPageFRep.Controls.Add(this.vExplainations3);
            this.vTabPageFRep.Controls.Add(this.vGroupBox6);
            this.vTabPageFRep.Controls.Add(this.vGroupBox5);
            this.vTabPageFRep.Location = new System.Drawing.Point(4, 23);
            this.vTabPageFRep.Name = "vTabPageFRep";
            this.vTabPageFRep.Size = new System.Drawing.Size(599, 430);
            this.vTabPageFRep.TabIndex = 2;
            this.vTabPageFRep.Text = "Filtrage de la réplication";
            // 
            // vExplainations3
            // 
            this.vExplainations3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations3.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations3.ColorFix = true;
            this.vExplainations3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations3.Image = null;
            this.vExplainations3.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations3.Location = new System.Drawing.Point(8, 9);
            this.vExplainations3.Name = "vExplainations3";
            this.vExplainations3.Size = new System.Drawing.Size(578, 24);
            this.vExplainations3.TabIndex = 22;
            this.vExplainations3.Text = "Le filtrage de la réplication vous permet de décider quelles informations sont répliquées sur ce service de réplication.";
            this.vExplainations3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vGroupBox6
            // 
            this.vGroupBox6.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox6.Controls.Add(this.vCheckBoxRF_O);
            this.vGroupBox6.Controls.Add(this.vExplainations4);
            this.vGroupBox6.Controls.Add(this.vCheckBoxRF_Inv);
            this.vGroupBox6.Location = new System.Drawing.Point(11, 127);
            this.vGroupBox6.Name = "vGroupBox6";
            this.vGroupBox6.Size = new System.Drawing.Size(378, 100);
            this.vGroupBox6.TabIndex = 21;
            this.vGroupBox6.TabStop = false;
            this.vGroupBox6.Text = "Filtrer par type de service :";
            // 
            // vCheckBoxRF_O
            // 
            this.vCheckBoxRF_O.AutoSize = true;
            this.vCheckBoxRF_O.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxRF_O.ImageFromIconPack = null;
            this.vCheckBoxRF_O.Location = new System.Drawing.Point(215, 43);
            this.vCheckBoxRF_O.Name = "vCheckBoxRF_O";
            this.vCheckBoxRF_O.Size = new System.Drawing.Size(107, 17);
            this.vCheckBoxRF_O.TabIndex = 24;
            this.vCheckBoxRF_O.Text = "Toutes les autres";
            this.vCheckBoxRF_O.UseVisualStyleBackColor = true;
            // 
            // vExplainations4
            // 
            this.vExplainations4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations4.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations4.ColorFix = true;
            this.vExplainations4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations4.Image = null;
            this.vExplainations4.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations4.Location = new System.Drawing.Point(8, 16);
            this.vExplainations4.Name = "vExplainations4";
            this.vExplainations4.Size = new System.Drawing.Size(294, 24);
            this.vExplainations4.TabIndex = 23;
            this.vExplainations4.Text = "Ce service prend en charge les opérations suivantes :";
            this.vExplainations4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vCheckBoxRF_Inv
            // 
            this.vCheckBoxRF_Inv.AutoSize = true;
            this.vCheckBoxRF_Inv.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxRF_Inv.ImageFromIconPack = null;
            this.vCheckBoxRF_Inv.Location = new System.Drawing.Point(36, 43);
            this.vCheckBoxRF_Inv.Name = "vCheckBoxRF_Inv";
            this.vCheckBoxRF_Inv.Size = new System.Drawing.Size(78, 17);
            this.vCheckBoxRF_Inv.TabIndex = 0;
            this.vCheckBoxRF_Inv.Text = "Inventaires";
            this.vCheckBoxRF_Inv.UseVisualStyleBackColor = true;
            // 
            // vGroupBox5
            // 
            this.vGroupBox5.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox5.Controls.Add(this.vCheckPartielle);
            this.vGroupBox5.Controls.Add(this.avRechFileGroupeMagasins);
            this.vGroupBox5.Location = new System.Drawing.Point(11, 45);
            this.vGroupBox5.Name = "vGroupBox5";
            this.vGroupBox5.Size = new System.Drawing.Size(378, 76);
            this.vGroupBox5.TabIndex = 20;
            this.vGroupBox5.TabStop = false;
            this.vGroupBox5.Text = "Filtrage par magasins";
            // 
            // vCheckPartielle
            // 
            this.vCheckPartielle.AutoSize = true;
            this.vCheckPartielle.BackColor = System.Drawing.Color.Transparent;
            this.vCheckPartielle.Enabled = false;
            this.vCheckPartielle.ImageFromIconPack = null;
            this.vCheckPartielle.Location = new System.Drawing.Point(11, 22);
            this.vCheckPartielle.Name = "vCheckPartielle";
            this.vCheckPartielle.Size = new System.Drawing.Size(282, 17);
            this.vCheckPartielle.TabIndex = 19;
            this.vCheckPartielle.Text = "Filtrer la réplication sur le groupe de magasins suivant :";
            this.vToolTip.SetToolTip(this.vCheckPartielle, "Reduit le champ de réplication au magasin seul pour certaines opérations");
            this.vCheckPartielle.UseVisualStyleBackColor = true;
            this.vCheckPartielle.CheckStateChanged += new System.EventHandler(this.vCheckPartielle_CheckStateChanged);
            // 
            // avRechFileGroupeMagasins
            // 
            this.avRechFileGroupeMagasins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileGroupeMagasins.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileGroupeMagasins.Enabled = false;
            this.avRechFileGroupeMagasins.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileGroupeMagasins.IgnoreRef = "";
            this.avRechFileGroupeMagasins.Location = new System.Drawing.Point(36, 43);
            this.avRechFileGroupeMagasins.Name = "avRechFileGroupeMagasins";
            this.avRechFileGroupeMagasins.PreActiveRechereche = false;
            this.avRechFileGroupeMagasins.Size = new System.Drawing.Size(322, 21);
            this.avRechFileGroupeMagasins.SqlAddTable = "groupe_magasins";
            this.avRechFileGroupeMagasins.SqlChampDeReference = "no_groupe_magasins";
            this.avRechFileGroupeMagasins.TabIndex = 9;
            this.avRechFileGroupeMagasins.TableToUse = RenraLix.AvRechFile.table.GroupeMagasins;
            this.avRechFileGroupeMagasins.Titre = "Groupes de magasins";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.vRetractGroup24);
            this.tabPage2.Controls.Add(this.vRetractGroup23);
            this.tabPage2.Controls.Add(this.vRetractGroup22);
            this.tabPage2.Controls.Add(this.vRetractGroup21);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(597, 428);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Options";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // vRetractGroup24
            // 
            this.vRetractGroup24.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup24.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup24.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup24.Location = new System.Drawing.Point(3, 636);
            this.vRetractGroup24.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup24.Name = "vRetractGroup24";
            this.vRetractGroup24.Size = new System.Drawing.Size(574, 153);
            this.vRetractGroup24.TabIndex = 3;
            this.vRetractGroup24.Title = "Configuration de la messagerie Internet";
            // 
            // vRetractGroup24.vPanelContainer
            // 
            this.vRetractGroup24.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vLabel17);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vTextBoxSmtpPassword);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vLabel11);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vTextBoxSmtpUser);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vCheckBoxSmtpSSL);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vLabel15);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vLabel16);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vTextBoxSmtpHost);
            this.vRetractGroup24.vPanelContainer.Controls.Add(this.vTextBoxSmtpPort);
            this.vRetractGroup24.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup24.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup24.vPanelContainer.Size = new System.Drawing.Size(556, 132);
            this.vRetractGroup24.vPanelContainer.TabIndex = 2;
            // 
            // vLabel17
            // 
            this.vLabel17.BackColor = System.Drawing.Color.Transparent;
            this.vLabel17.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel17.Location = new System.Drawing.Point(117, 95);
            this.vLabel17.Name = "vLabel17";
            this.vLabel17.Size = new System.Drawing.Size(145, 13);
            this.vLabel17.TabIndex = 14;
            this.vLabel17.Text = "Mot de passe (si requis) :";
            this.vLabel17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // vTextBoxSmtpPassword
            // 
            this.vTextBoxSmtpPassword.ForceColor = false;
            this.vTextBoxSmtpPassword.Location = new System.Drawing.Point(286, 92);
            this.vTextBoxSmtpPassword.Name = "vTextBoxSmtpPassword";
            this.vTextBoxSmtpPassword.PasswordChar = '*';
            this.vTextBoxSmtpPassword.Size = new System.Drawing.Size(114, 20);
            this.vTextBoxSmtpPassword.TabIndex = 15;
            // 
            // vLabel11
            // 
            this.vLabel11.BackColor = System.Drawing.Color.Transparent;
            this.vLabel11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel11.Location = new System.Drawing.Point(117, 69);
            this.vLabel11.Name = "vLabel11";
            this.vLabel11.Size = new System.Drawing.Size(148, 13);
            this.vLabel11.TabIndex = 12;
            this.vLabel11.Text = "Nom d\'utilisateur (si requis) :";
            this.vLabel11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // vTextBoxSmtpUser
            // 
            this.vTextBoxSmtpUser.ForceColor = false;
            this.vTextBoxSmtpUser.Location = new System.Drawing.Point(286, 66);
            this.vTextBoxSmtpUser.Name = "vTextBoxSmtpUser";
            this.vTextBoxSmtpUser.Size = new System.Drawing.Size(114, 20);
            this.vTextBoxSmtpUser.TabIndex = 13;
            // 
            // vCheckBoxSmtpSSL
            // 
            this.vCheckBoxSmtpSSL.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSmtpSSL.ImageFromIconPack = null;
            this.vCheckBoxSmtpSSL.Location = new System.Drawing.Point(53, 42);
            this.vCheckBoxSmtpSSL.Name = "vCheckBoxSmtpSSL";
            this.vCheckBoxSmtpSSL.Size = new System.Drawing.Size(105, 16);
            this.vCheckBoxSmtpSSL.TabIndex = 11;
            this.vCheckBoxSmtpSSL.Text = "Utiliser SSL";
            this.vCheckBoxSmtpSSL.UseVisualStyleBackColor = true;
            // 
            // vLabel15
            // 
            this.vLabel15.AutoSize = true;
            this.vLabel15.BackColor = System.Drawing.Color.Transparent;
            this.vLabel15.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel15.Location = new System.Drawing.Point(164, 43);
            this.vLabel15.Name = "vLabel15";
            this.vLabel15.Size = new System.Drawing.Size(174, 13);
            this.vLabel15.TabIndex = 2;
            this.vLabel15.Text = "Port du &service d\'envoi de courrier :";
            // 
            // vLabel16
            // 
            this.vLabel16.BackColor = System.Drawing.Color.Transparent;
            this.vLabel16.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel16.Location = new System.Drawing.Point(1, 15);
            this.vLabel16.Name = "vLabel16";
            this.vLabel16.Size = new System.Drawing.Size(189, 13);
            this.vLabel16.TabIndex = 0;
            this.vLabel16.Text = "&Hôte utilisé pour envoyer du courrier :";
            // 
            // vTextBoxSmtpHost
            // 
            this.vTextBoxSmtpHost.ForceColor = false;
            this.vTextBoxSmtpHost.Location = new System.Drawing.Point(196, 12);
            this.vTextBoxSmtpHost.Name = "vTextBoxSmtpHost";
            this.vTextBoxSmtpHost.Size = new System.Drawing.Size(204, 20);
            this.vTextBoxSmtpHost.TabIndex = 1;
            // 
            // vTextBoxSmtpPort
            // 
            this.vTextBoxSmtpPort.ForceColor = false;
            this.vTextBoxSmtpPort.Location = new System.Drawing.Point(348, 40);
            this.vTextBoxSmtpPort.Name = "vTextBoxSmtpPort";
            this.vTextBoxSmtpPort.Size = new System.Drawing.Size(52, 20);
            this.vTextBoxSmtpPort.TabIndex = 3;
            this.vTextBoxSmtpPort.Text = "25";
            // 
            // vRetractGroup23
            // 
            this.vRetractGroup23.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup23.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup23.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup23.Location = new System.Drawing.Point(3, 433);
            this.vRetractGroup23.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup23.Name = "vRetractGroup23";
            this.vRetractGroup23.Size = new System.Drawing.Size(574, 203);
            this.vRetractGroup23.TabIndex = 2;
            this.vRetractGroup23.Title = "Options de sécurité";
            // 
            // vRetractGroup23.vPanelContainer
            // 
            this.vRetractGroup23.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vCheckBox7);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vCheckBox5);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vTextBox11);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vLabel12);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vLabel7);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vCheckBox6);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vTextBox10);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vLabel13);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vLabel8);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vTextBox8);
            this.vRetractGroup23.vPanelContainer.Controls.Add(this.vTextBox9);
            this.vRetractGroup23.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup23.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup23.vPanelContainer.Size = new System.Drawing.Size(556, 182);
            this.vRetractGroup23.vPanelContainer.TabIndex = 2;
            // 
            // vCheckBox7
            // 
            this.vCheckBox7.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox7.ImageFromIconPack = null;
            this.vCheckBox7.Location = new System.Drawing.Point(19, 52);
            this.vCheckBox7.Name = "vCheckBox7";
            this.vCheckBox7.Size = new System.Drawing.Size(381, 16);
            this.vCheckBox7.TabIndex = 2;
            this.vCheckBox7.Text = "Utiliser des co&mmunications sécurisées, même sur le réseau local";
            this.vCheckBox7.UseVisualStyleBackColor = true;
            // 
            // vCheckBox5
            // 
            this.vCheckBox5.AutoSize = true;
            this.vCheckBox5.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox5.Checked = true;
            this.vCheckBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBox5.ImageFromIconPack = null;
            this.vCheckBox5.Location = new System.Drawing.Point(19, 6);
            this.vCheckBox5.Name = "vCheckBox5";
            this.vCheckBox5.Size = new System.Drawing.Size(199, 17);
            this.vCheckBox5.TabIndex = 0;
            this.vCheckBox5.Text = "Activer le su&pport anti-injections SQL";
            this.vCheckBox5.UseVisualStyleBackColor = true;
            // 
            // vTextBox11
            // 
            this.vTextBox11.ForceColor = false;
            this.vTextBox11.Location = new System.Drawing.Point(365, 154);
            this.vTextBox11.Name = "vTextBox11";
            this.vTextBox11.Size = new System.Drawing.Size(52, 20);
            this.vTextBox11.TabIndex = 10;
            this.vTextBox11.Text = "30";
            // 
            // vLabel12
            // 
            this.vLabel12.AutoSize = true;
            this.vLabel12.BackColor = System.Drawing.Color.Transparent;
            this.vLabel12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel12.Location = new System.Drawing.Point(18, 105);
            this.vLabel12.Name = "vLabel12";
            this.vLabel12.Size = new System.Drawing.Size(315, 13);
            this.vLabel12.TabIndex = 5;
            this.vLabel12.Text = "Attente (en ms.) pour chq mot de passe e&rroné (anti-BruteForce) : ";
            // 
            // vLabel7
            // 
            this.vLabel7.AutoSize = true;
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(18, 157);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(293, 13);
            this.vLabel7.TabIndex = 9;
            this.vLabel7.Text = "Déla&i (en minutes) d\'inactivité maximum avant déconnexion : ";
            // 
            // vCheckBox6
            // 
            this.vCheckBox6.AutoSize = true;
            this.vCheckBox6.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox6.Checked = true;
            this.vCheckBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBox6.ImageFromIconPack = null;
            this.vCheckBox6.Location = new System.Drawing.Point(19, 29);
            this.vCheckBox6.Name = "vCheckBox6";
            this.vCheckBox6.Size = new System.Drawing.Size(334, 17);
            this.vCheckBox6.TabIndex = 1;
            this.vCheckBox6.Text = "&Utiliser des communications sécurisées en dehors du réseau local";
            this.vCheckBox6.UseVisualStyleBackColor = true;
            // 
            // vTextBox10
            // 
            this.vTextBox10.ForceColor = false;
            this.vTextBox10.Location = new System.Drawing.Point(365, 128);
            this.vTextBox10.Name = "vTextBox10";
            this.vTextBox10.Size = new System.Drawing.Size(52, 20);
            this.vTextBox10.TabIndex = 8;
            this.vTextBox10.Text = "3";
            // 
            // vLabel13
            // 
            this.vLabel13.AutoSize = true;
            this.vLabel13.BackColor = System.Drawing.Color.Transparent;
            this.vLabel13.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel13.Location = new System.Drawing.Point(18, 131);
            this.vLabel13.Name = "vLabel13";
            this.vLabel13.Size = new System.Drawing.Size(320, 13);
            this.vLabel13.TabIndex = 7;
            this.vLabel13.Text = "Nb de tentatives maximales de mot de pa&sse avant déconnexion : ";
            // 
            // vLabel8
            // 
            this.vLabel8.AutoSize = true;
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(18, 79);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(310, 13);
            this.vLabel8.TabIndex = 3;
            this.vLabel8.Text = "Temps ma&x. (en secondes) de la procédure de login (anti-DoS) : ";
            // 
            // vTextBox8
            // 
            this.vTextBox8.ForceColor = false;
            this.vTextBox8.Location = new System.Drawing.Point(365, 76);
            this.vTextBox8.Name = "vTextBox8";
            this.vTextBox8.Size = new System.Drawing.Size(52, 20);
            this.vTextBox8.TabIndex = 4;
            this.vTextBox8.Text = "30";
            // 
            // vTextBox9
            // 
            this.vTextBox9.ForceColor = false;
            this.vTextBox9.Location = new System.Drawing.Point(365, 102);
            this.vTextBox9.Name = "vTextBox9";
            this.vTextBox9.Size = new System.Drawing.Size(52, 20);
            this.vTextBox9.TabIndex = 6;
            this.vTextBox9.Text = "1000";
            // 
            // vRetractGroup22
            // 
            this.vRetractGroup22.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup22.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup22.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup22.Location = new System.Drawing.Point(3, 86);
            this.vRetractGroup22.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup22.Name = "vRetractGroup22";
            this.vRetractGroup22.Size = new System.Drawing.Size(574, 347);
            this.vRetractGroup22.TabIndex = 1;
            this.vRetractGroup22.Title = "Options du support réseau";
            // 
            // vRetractGroup22.vPanelContainer
            // 
            this.vRetractGroup22.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel21);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBoxOPCCD);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel20);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBoxRepCharge);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel19);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBoxNbSQL);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vCheckBoxProxyLan);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBoxNbConcTransfert);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel18);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vCheckBoxProxy);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBox12);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel5);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vCheckBox3);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vCheckBox4);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel6);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBox6);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel9);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBox5);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vLabel10);
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.vTextBox4);
            this.vRetractGroup22.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup22.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup22.vPanelContainer.Size = new System.Drawing.Size(556, 326);
            this.vRetractGroup22.vPanelContainer.TabIndex = 2;
            // 
            // vLabel21
            // 
            this.vLabel21.BackColor = System.Drawing.Color.Transparent;
            this.vLabel21.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel21.Location = new System.Drawing.Point(16, 300);
            this.vLabel21.Name = "vLabel21";
            this.vLabel21.Size = new System.Drawing.Size(332, 17);
            this.vLabel21.TabIndex = 19;
            this.vLabel21.Text = "Nombre maximum de distributions concurrentes aux enfants :";
            // 
            // vTextBoxOPCCD
            // 
            this.vTextBoxOPCCD.ForceColor = false;
            this.vTextBoxOPCCD.Location = new System.Drawing.Point(365, 297);
            this.vTextBoxOPCCD.Name = "vTextBoxOPCCD";
            this.vTextBoxOPCCD.Size = new System.Drawing.Size(52, 20);
            this.vTextBoxOPCCD.TabIndex = 18;
            this.vTextBoxOPCCD.Text = "4";
            // 
            // vLabel20
            // 
            this.vLabel20.BackColor = System.Drawing.Color.Transparent;
            this.vLabel20.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel20.Location = new System.Drawing.Point(16, 274);
            this.vLabel20.Name = "vLabel20";
            this.vLabel20.Size = new System.Drawing.Size(332, 17);
            this.vLabel20.TabIndex = 17;
            this.vLabel20.Text = "Ressources allouées à la réplication (en pourcentage) :";
            // 
            // vTextBoxRepCharge
            // 
            this.vTextBoxRepCharge.ForceColor = false;
            this.vTextBoxRepCharge.Location = new System.Drawing.Point(365, 271);
            this.vTextBoxRepCharge.Name = "vTextBoxRepCharge";
            this.vTextBoxRepCharge.Size = new System.Drawing.Size(52, 20);
            this.vTextBoxRepCharge.TabIndex = 16;
            this.vTextBoxRepCharge.Text = "4";
            // 
            // vLabel19
            // 
            this.vLabel19.BackColor = System.Drawing.Color.Transparent;
            this.vLabel19.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel19.Location = new System.Drawing.Point(16, 248);
            this.vLabel19.Name = "vLabel19";
            this.vLabel19.Size = new System.Drawing.Size(332, 17);
            this.vLabel19.TabIndex = 15;
            this.vLabel19.Text = "Nombre de connexions SQL simultannées : ";
            // 
            // vTextBoxNbSQL
            // 
            this.vTextBoxNbSQL.ForceColor = false;
            this.vTextBoxNbSQL.Location = new System.Drawing.Point(365, 245);
            this.vTextBoxNbSQL.Name = "vTextBoxNbSQL";
            this.vTextBoxNbSQL.Size = new System.Drawing.Size(52, 20);
            this.vTextBoxNbSQL.TabIndex = 14;
            this.vTextBoxNbSQL.Text = "4";
            // 
            // vCheckBoxProxyLan
            // 
            this.vCheckBoxProxyLan.AutoSize = true;
            this.vCheckBoxProxyLan.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxProxyLan.ImageFromIconPack = null;
            this.vCheckBoxProxyLan.Location = new System.Drawing.Point(22, 76);
            this.vCheckBoxProxyLan.Name = "vCheckBoxProxyLan";
            this.vCheckBoxProxyLan.Size = new System.Drawing.Size(367, 17);
            this.vCheckBoxProxyLan.TabIndex = 13;
            this.vCheckBoxProxyLan.Text = "Utiliser le proxy même pour les connexions locales quand il est disponible";
            this.vCheckBoxProxyLan.UseVisualStyleBackColor = true;
            // 
            // vTextBoxNbConcTransfert
            // 
            this.vTextBoxNbConcTransfert.ForceColor = false;
            this.vTextBoxNbConcTransfert.Location = new System.Drawing.Point(365, 219);
            this.vTextBoxNbConcTransfert.Name = "vTextBoxNbConcTransfert";
            this.vTextBoxNbConcTransfert.Size = new System.Drawing.Size(52, 20);
            this.vTextBoxNbConcTransfert.TabIndex = 12;
            this.vTextBoxNbConcTransfert.Text = "2";
            // 
            // vLabel18
            // 
            this.vLabel18.BackColor = System.Drawing.Color.Transparent;
            this.vLabel18.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel18.Location = new System.Drawing.Point(15, 222);
            this.vLabel18.Name = "vLabel18";
            this.vLabel18.Size = new System.Drawing.Size(332, 17);
            this.vLabel18.TabIndex = 11;
            this.vLabel18.Text = "Nombre de transferts sortants simultannés autorisés : ";
            // 
            // vCheckBoxProxy
            // 
            this.vCheckBoxProxy.AutoSize = true;
            this.vCheckBoxProxy.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxProxy.ImageFromIconPack = null;
            this.vCheckBoxProxy.Location = new System.Drawing.Point(22, 53);
            this.vCheckBoxProxy.Name = "vCheckBoxProxy";
            this.vCheckBoxProxy.Size = new System.Drawing.Size(377, 17);
            this.vCheckBoxProxy.TabIndex = 10;
            this.vCheckBoxProxy.Text = "Ac&tiver les synchronisations via Proxy (si vous avez souscrit à cette option)";
            this.vCheckBoxProxy.UseVisualStyleBackColor = true;
            this.vCheckBoxProxy.CheckedChanged += new System.EventHandler(this.vCheckBoxProxy_CheckedChanged);
            // 
            // vTextBox12
            // 
            this.vTextBox12.ForceColor = false;
            this.vTextBox12.Location = new System.Drawing.Point(365, 193);
            this.vTextBox12.Name = "vTextBox12";
            this.vTextBox12.Size = new System.Drawing.Size(52, 20);
            this.vTextBox12.TabIndex = 1;
            this.vTextBox12.Text = "5";
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(15, 196);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(332, 17);
            this.vLabel5.TabIndex = 0;
            this.vLabel5.Text = "Délai (en secondes) de s&ynchronisation descendante :";
            // 
            // vCheckBox3
            // 
            this.vCheckBox3.AutoSize = true;
            this.vCheckBox3.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox3.Checked = true;
            this.vCheckBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBox3.ImageFromIconPack = null;
            this.vCheckBox3.Location = new System.Drawing.Point(21, 7);
            this.vCheckBox3.Name = "vCheckBox3";
            this.vCheckBox3.Size = new System.Drawing.Size(329, 17);
            this.vCheckBox3.TabIndex = 0;
            this.vCheckBox3.Text = "&Mise à jour automatique depuis le serveur de Editeur Exemple";
            this.vCheckBox3.UseVisualStyleBackColor = true;
            // 
            // vCheckBox4
            // 
            this.vCheckBox4.AutoSize = true;
            this.vCheckBox4.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox4.Checked = true;
            this.vCheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBox4.ImageFromIconPack = null;
            this.vCheckBox4.Location = new System.Drawing.Point(22, 30);
            this.vCheckBox4.Name = "vCheckBox4";
            this.vCheckBox4.Size = new System.Drawing.Size(197, 17);
            this.vCheckBox4.TabIndex = 5;
            this.vCheckBox4.Text = "Ac&tiver le support de décompression";
            this.vCheckBox4.UseVisualStyleBackColor = true;
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(16, 117);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(339, 17);
            this.vLabel6.TabIndex = 3;
            this.vLabel6.Text = "&Attente (en seconde) de reconnexion de réplication :";
            // 
            // vTextBox6
            // 
            this.vTextBox6.ForceColor = false;
            this.vTextBox6.Location = new System.Drawing.Point(365, 140);
            this.vTextBox6.Name = "vTextBox6";
            this.vTextBox6.Size = new System.Drawing.Size(52, 20);
            this.vTextBox6.TabIndex = 7;
            this.vTextBox6.Text = "120";
            // 
            // vLabel9
            // 
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel9.Location = new System.Drawing.Point(16, 143);
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(339, 17);
            this.vLabel9.TabIndex = 6;
            this.vLabel9.Text = "Délai d\'att&ente des réponses du réplicateur parent (en secondes) :";
            // 
            // vTextBox5
            // 
            this.vTextBox5.ForceColor = false;
            this.vTextBox5.Location = new System.Drawing.Point(365, 166);
            this.vTextBox5.Name = "vTextBox5";
            this.vTextBox5.Size = new System.Drawing.Size(52, 20);
            this.vTextBox5.TabIndex = 9;
            this.vTextBox5.Text = "0";
            // 
            // vLabel10
            // 
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel10.Location = new System.Drawing.Point(16, 169);
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(332, 17);
            this.vLabel10.TabIndex = 8;
            this.vLabel10.Text = "&Seuil (en octets) de la compression des paquets réseaux :";
            // 
            // vTextBox4
            // 
            this.vTextBox4.ForceColor = false;
            this.vTextBox4.Location = new System.Drawing.Point(365, 114);
            this.vTextBox4.Name = "vTextBox4";
            this.vTextBox4.Size = new System.Drawing.Size(52, 20);
            this.vTextBox4.TabIndex = 4;
            this.vTextBox4.Text = "300";
            this.vToolTip.SetToolTip(this.vTextBox4, "IMPORTANT : Ne jamais prévoir un délai de reconnexion inférieur à 120secondes !");
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(3, 3);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(574, 83);
            this.vRetractGroup21.TabIndex = 0;
            this.vRetractGroup21.Title = "Options du journal";
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vLabel3);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.avComboBoxEnum1);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vTextBox3);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vLabel4);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(556, 62);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            // 
            // vLabel3
            // 
            this.vLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(171, 7);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(198, 14);
            this.vLabel3.TabIndex = 0;
            this.vLabel3.Text = "&Journaliser les évènements à partir de :";
            // 
            // avComboBoxEnum1
            // 
            this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnum1.DropDownWidth = 97;
            this.avComboBoxEnum1.Enumeration = "logger.LogType,logger";
            this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.FormattingEnabled = true;
            this.avComboBoxEnum1.Location = new System.Drawing.Point(245, 4);
            this.avComboBoxEnum1.Name = "avComboBoxEnum1";
            this.avComboBoxEnum1.Size = new System.Drawing.Size(175, 21);
            this.avComboBoxEnum1.TabIndex = 1;
            // 
            // vTextBox3
            // 
            this.vTextBox3.ForceColor = false;
            this.vTextBox3.Location = new System.Drawing.Point(368, 31);
            this.vTextBox3.Name = "vTextBox3";
            this.vTextBox3.Size = new System.Drawing.Size(52, 20);
            this.vTextBox3.TabIndex = 2;
            this.vTextBox3.Text = "7";
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(19, 34);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(335, 16);
            this.vLabel4.TabIndex = 1;
            this.vLabel4.Text = "Nombre de jours de journaux système que le service doit conserver :";
            // 
            // fileSchemaGroupeMagasins
            // 
            this.fileSchemaGroupeMagasins.Table = "groupe_magasins";
            // 
            // vContextMenu1
            // 
            this.vContextMenu1.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenu1.IconMenu = null;
            this.vContextMenu1.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItem1,
            this.vMenuItem2,
            this.menuItem1,
            this.menuItemDepuisStore});
            // 
            // vMenuItem1
            // 
            this.vMenuItem1.Image = null;
            this.vMenuItem1.ImageFromIconPack = null;
            this.vMenuItem1.Index = 0;
            this.vMenuItem1.OwnerDraw = true;
            this.vMenuItem1.Text = "Importer depuis un fichier...";
            this.vMenuItem1.Click += new System.EventHandler(this.vMenuItem1_Click);
            // 
            // vMenuItem2
            // 
            this.vMenuItem2.Image = null;
            this.vMenuItem2.ImageFromIconPack = null;
            this.vMenuItem2.Index = 1;
            this.vMenuItem2.OwnerDraw = true;
            this.vMenuItem2.Text = "Importer directement depuis le service...";
            this.vMenuItem2.Click += new System.EventHandler(this.vMenuItem2_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Image = null;
            this.menuItem1.ImageFromIconPack = null;
            this.menuItem1.Index = 2;
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.Text = "-";
            // 
            // menuItemDepuisStore
            // 
            this.menuItemDepuisStore.Image = null;
            this.menuItemDepuisStore.ImageFromIconPack = null;
            this.menuItemDepuisStore.Index = 3;
            this.menuItemDepuisStore.OwnerDraw = true;
            this.menuItemDepuisStore.Text = "Depuis le magasin de certificats publiques de Editeur Exemple ...";
            this.menuItemDepuisStore.Click += new System.EventHandler(this.menuItemDepuisStore_Click);
            // 
            // VisualRepRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.conteneurTabForm);
            this.IdTable = "r.no_rep_replicateur";
            this.Name = "VisualRepRecord";
            this.Size = new System.Drawing.Size(607, 457);
            this.SqlSelect = "r.no_rep_replicateur, r.no_magasin, r.no_replicateur_maitre, r.url, r.port, r.pro" +
                "pagate, r.pem_certificate, r.repconf, r.extraconf, r.no_groupe_magasins FROM rep_" +
                "replicateur AS r";
            this.conteneurTabForm.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.vGroupBox4.ResumeLayout(false);
            this.vGroupBox4.PerformLayout();
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox2.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vTabPageFRep.ResumeLayout(false);
            this.vGroupBox6.ResumeLayout(false);
            this.vGroupBox6.PerformLayout();
            this.vGroupBox5.ResumeLayout(false);
            this.vGroupBox5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.vRetractGroup24.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup24.vPanelContainer.PerformLayout();
            this.vRetractGroup24.ResumeLayout(false);
            this.vRetractGroup24.PerformLayout();
            this.vRetractGroup23.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup23.vPanelContainer.PerformLayout();
            this.vRetractGroup23.ResumeLayout(false);
            this.vRetractGroup23.PerformLayout();
            this.vRetractGroup22.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup22.vPanelContainer.PerformLayout();
            this.vRetractGroup22.ResumeLayout(false);
            this.vRetractGroup22.PerformLayout();
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.PerformLayout();
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        #region Construction / Destruction
		public VisualRepRecord()
		{
			InitializeComponent();
			
			// Host and port stay locked on an existing record until the user confirms through
			// vButtonDelock; GetTitleOnCreate unlocks them for a new one.
			vTextBox1.Enabled = false;
			vTextBox2.Enabled = false;

			// Swaps the literal publisher name in the menu caption for LoadPack.PublisherName.
			menuItemDepuisStore.Text = menuItemDepuisStore.Text.Replace("Editeur Exemple", LoadResources.LoadPack.PublisherName);

			// Fills the controls from the default _LoadedConfig, overwriting the texts set in
			// InitializeComponent.
			Publish();
		}
		#endregion
		#region Fonctions protegées d'états
		protected override RepPriorities GetOpPriority()
		{
			return RepPriorities.High;
		}
		protected override string GetTitleOnCreate()
		{
			// Called when creating, so host and port are editable from the start and the unlock
			// button has nothing to do.
			vTextBox1.Enabled = true;
			vTextBox2.Enabled = true;
			vButtonDelock.Enabled = false;

			return LoadResources.LoadPack.Translate("Ajout d'un serveur de réplication");
		}
		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Configuration d'un serveur de réplication");
		}
		#endregion
		#region Préparation d'instructions
		protected override Instruction InstructionAdd()
		{
			// The certificate travels as base64 of its DER export; an empty string means no
			// certificate, which ReceiptSQLData reads back as null.
			string strCertif = "";
			if (_LoadedCertif!=null)
			{
				strCertif = System.Convert.ToBase64String(_LoadedCertif.Export(X509ContentType.Cert));
			}
			// Host is lowercased and trimmed; Convert.ToInt32 throws on a non-numeric port, which
			// CheckData rejects beforehand. The config sent is the XML built by the latest
			// CheckData call.
			return GestionBase.Add.Replicateur(
				vTextBox1.Text.ToLower().Trim(),
				System.Convert.ToInt32(vTextBox2.Text.Trim()),
                LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil,
				avRechFile1.Choix,
				strCertif,
				_WantToSaveConfig,
				avRechFileRep.Choix,
				vCheckBoxDeAct.Checked,
				avRechFileGroupeMagasins.Choix);
		}
		protected override Instruction InstructionUpdate( string reference )
		{
			string strCertif = "";
			if( _LoadedCertif!=null )
			{
				strCertif = System.Convert.ToBase64String( _LoadedCertif.Export( X509ContentType.Cert ) );
			}
			// Same values as InstructionAdd, but keyed by the record reference held in _Reference
			// and without the current user's profile.
			return GestionBase.Update.Replicateur(
				vTextBox1.Text.ToLower().Trim(),
				System.Convert.ToInt32(vTextBox2.Text.Trim()),
				avRechFile1.Choix,
				strCertif,
				_WantToSaveConfig,
                avRechFileRep.Choix,
                vCheckBoxDeAct.Checked,
				System.Convert.ToString(_Reference),
				avRechFileGroupeMagasins.Choix);
		}
		protected override Instruction InstructionDelete( string reference, string Quarantaine )
		{
			// Only the exact string "1" quarantines the row; any other value, null included,
			// deletes it.
			if( Quarantaine=="1" )
				return new InstructionQuarantaine(
					"rep_replicateur", 
					reference,
					RepCommon.TypeQuarantaine.Enable);
			else
				return new InstructionDelete(
					"rep_replicateur",
					reference);
		}
		#endregion
		#region Publication
		public void PublishCertificate()
		{
			// The view button is enabled only when there is a certificate to show.
			if (_LoadedCertif==null)
			{
				vButton3.Enabled = false;
				vLabelCertif.Text = LoadResources.LoadPack.Translate("Certificat inexistant ou illisible!");
			}
			else
			{
				vButton3.Enabled = true;
				vLabelCertif.Text = LoadResources.LoadPack.StringFormat(
					"Certificat d'authentification délivré par {0} pour {1} valide jusqu'au {2}.\nEmprunte : {3}",
					X509Utils.GetCertIssuerName(_LoadedCertif),
					X509Utils.GetCertOwnerHost(_LoadedCertif),
					_LoadedCertif.GetExpirationDateString(),
					_LoadedCertif.Thumbprint);
			}
		}
		public void Publish()
		{
			avComboBoxEnum1.SelectedItem		= _LoadedConfig.LogLevel;
			vCheckBox3.Checked					= _LoadedConfig.AutoUpdate;
			vCheckBox4.Checked					= _LoadedConfig.EnableZipping;
			vCheckBox5.Checked					= _LoadedConfig.DoSQLSanitize;
			vCheckBox6.Checked					= _LoadedConfig.CryptOutLAN;
			vCheckBox7.Checked					= _LoadedConfig.CryptInLAN;
			vTextBoxRepCharge.Text				= Convert.ToString(_LoadedConfig.ChargeReplication);
			vTextBox3.Text						= Convert.ToString(_LoadedConfig.LogKeepInDays);
			vTextBox4.Text						= Convert.ToString(_LoadedConfig.SyncReconnectWait);
			vTextBox5.Text						= Convert.ToString(_LoadedConfig.PacketZipSize);
			vTextBox6.Text						= Convert.ToString(_LoadedConfig.OperationTimeout);
			vTextBox8.Text						= Convert.ToString(_LoadedConfig.LoginTimeOut);
			vTextBox9.Text						= Convert.ToString(_LoadedConfig.BadPasswordDelay);
			vTextBox10.Text						= Convert.ToString(_LoadedConfig.BadPasswordAccepted);
			vTextBox11.Text						= Convert.ToString(_LoadedConfig.IdleTimeOut);
			vTextBox12.Text						= Convert.ToString(_LoadedConfig.RepSyncPool);
			vTextBox13.Text						= Convert.ToString(_LoadedConfig.RepAlias);
			vTextBoxOPCCD.Text					= Convert.ToString(_LoadedConfig.MaxConcurrentOperationsDispatch);
			vTextBoxNbConcTransfert.Text		= Convert.ToString(_LoadedConfig.MaxConcurrentTransfert);
			vTextBoxNbSQL.Text					= Convert.ToString(_LoadedConfig.MaxSqlConnections);

			vCheckBoxSmtpSSL.Checked			= _LoadedConfig.SmtpSSL;
			vTextBoxSmtpUser.Text				= _LoadedConfig.SmtpUser;
			vTextBoxSmtpPassword.Text			= _LoadedConfig.SmtpPassword;
			vTextBoxSmtpHost.Text				= _LoadedConfig.SmtpHost;
			vTextBoxSmtpPort.Text				= Convert.ToString(_LoadedConfig.SmtpPort);

			// Changing this box fires vCheckBoxProxy_CheckedChanged, so loading a config with the
			// proxy on starts the proxy login check.
			vCheckBoxProxy.Checked				= _LoadedConfig.UseFTPProxy;
			vCheckBoxProxyLan.Checked			= !_LoadedConfig.DisableFTPProxyOnLAN;

			vCheckPartielle.Checked				= _LoadedConfig.RepFiltreMagasin;
			// JobType Tous ticks both boxes; otherwise each box follows its own flag in JobType.
			vCheckBoxRF_O.Checked				= _LoadedConfig.JobType==JobTypes.Tous || ((_LoadedConfig.JobType & JobTypes.Standard) > 0);
			vCheckBoxRF_Inv.Checked				= _LoadedConfig.JobType==JobTypes.Tous || ((_LoadedConfig.JobType & JobTypes.Inventaire) > 0);

			PublishCertificate();
		}
		#endregion
		#region Controle de données
		/// <summary>
		/// Parses the text into Champ; on failure Champ keeps its previous value, the control is
		/// flagged and false is returned.
		/// </summary>
		private bool CheckAndAffectInt( MelnoBex.VTextBox Control, ref int Champ )
		{
			try
			{
				Champ = Convert.ToInt32(Control.Text);
				return true;
			}
			catch
			{
				new ObnoTor.VCtrlHotSpot(Control, 0x09000002);
				return false;
			}
		}

		private string _WantToSaveConfig = "";
		/// <summary>
		/// Runs every check even after one fails, so all wrong controls are flagged in one pass;
		/// the XML config is rebuilt whatever the result.
		/// </summary>
		protected override bool CheckData()
		{
			bool fResult = base.CheckData();
			_WantToSaveConfig = "";

			RepClient.Utilitaires.RepRemoteConfig	rcToSave	= new RepClient.Utilitaires.RepRemoteConfig();
			{
				// The store must exist; its choice is also copied into the config.
				if (avRechFile1.CheckMustExist(true))
					rcToSave.NoMagasin = avRechFile1.Choix;
				else
					fResult = false;

				// A parent is validated only when something is typed in it.
				if (avRechFileRep.Text != "" && !avRechFileRep.CheckMustExist(true))
					fResult = false;

				// An emptied group field also clears its choice, so the instructions send no
				// group.
				if (avRechFileGroupeMagasins.Text=="")
					avRechFileGroupeMagasins.Choix = "";

				rcToSave.LogLevel		= (logger.LogType)avComboBoxEnum1.SelectedItem;

				rcToSave.AutoUpdate		= vCheckBox3.Checked;
				rcToSave.EnableZipping	= vCheckBox4.Checked;
				rcToSave.DoSQLSanitize	= vCheckBox5.Checked;
				rcToSave.CryptOutLAN	= vCheckBox6.Checked;
				rcToSave.CryptInLAN		= vCheckBox7.Checked;

				// Starts at Tous and ORs in one flag per ticked box; the pair of both flags is
				// folded back to Tous, which Publish shows as both boxes ticked, and with no box
				// ticked JobType stays Tous.
				rcToSave.JobType = RepCommon.Constantes.JobTypes.Tous;
				if (vCheckBoxRF_O.Checked) rcToSave.JobType |= RepCommon.Constantes.JobTypes.Standard;
				if (vCheckBoxRF_Inv.Checked) rcToSave.JobType |= RepCommon.Constantes.JobTypes.Inventaire;

				if (rcToSave.JobType == (RepCommon.Constantes.JobTypes.Standard | RepCommon.Constantes.JobTypes.Inventaire)) rcToSave.JobType = RepCommon.Constantes.JobTypes.Tous;

				if( vTextBox1.Text.Trim().Length==0 )
				{
					fResult = false;
					new ObnoTor.VCtrlHotSpot(vTextBox1, 0x09000001);
				}

				// ReceiptSQLData disables the parent field, so a parent is required only when
				// creating.
				if (avRechFileRep.Enabled && avRechFileRep.Choix=="")
				{
					fResult = false;
					new ObnoTor.VCtrlHotSpot(avRechFileRep, 0x09000001);
				}

				rcToSave.RepAlias = vTextBox13.Text.Trim();

				if( vTextBox2.Text.Trim().Length==0 )
				{
					fResult = false;
					new ObnoTor.VCtrlHotSpot(vTextBox2, 0x09000001);
				}
				else
				{
					try
					{
						Convert.ToInt32(vTextBox2.Text);
					}
					catch
					{
						fResult = false;
						new ObnoTor.VCtrlHotSpot(vTextBox2, 0x09000002);
					}
				}

				rcToSave.SmtpHost				= vTextBoxSmtpHost.Text.ToLower().Trim();
				if (rcToSave.SmtpHost=="")
				{
					new ObnoTor.VCtrlHotSpot(vTextBoxSmtpHost, 0x09000001);
					fResult = false;
				}
				rcToSave.UseFTPProxy			= vCheckBoxProxy.Checked;
				rcToSave.DisableFTPProxyOnLAN	= !vCheckBoxProxyLan.Checked;

				rcToSave.SmtpSSL				= vCheckBoxSmtpSSL.Checked;
				rcToSave.SmtpUser				= vTextBoxSmtpUser.Text;
				rcToSave.SmtpPassword			= vTextBoxSmtpPassword.Text;

				// Uses & rather than &&, so CheckAndAffectInt runs, and flags its control, even
				// when fResult is already false.
				fResult &= CheckAndAffectInt(vTextBoxRepCharge, ref rcToSave.ChargeReplication);

				// Clamped to 10..100 after parsing: 4 is saved as 10, 150 as 100.
				if (rcToSave.ChargeReplication<10) rcToSave.ChargeReplication=10;
				if (rcToSave.ChargeReplication>100) rcToSave.ChargeReplication=100;

				fResult &= CheckAndAffectInt(vTextBoxSmtpPort, ref rcToSave.SmtpPort);
				fResult &= CheckAndAffectInt(vTextBox3, ref rcToSave.LogKeepInDays);
				fResult &= CheckAndAffectInt(vTextBox4, ref rcToSave.SyncReconnectWait);
				fResult &= CheckAndAffectInt(vTextBox5, ref rcToSave.PacketZipSize);
				fResult &= CheckAndAffectInt(vTextBox6, ref rcToSave.OperationTimeout);
				fResult &= CheckAndAffectInt(vTextBox8, ref rcToSave.LoginTimeOut);
				fResult &= CheckAndAffectInt(vTextBox9, ref rcToSave.BadPasswordDelay);
				fResult &= CheckAndAffectInt(vTextBox10, ref rcToSave.BadPasswordAccepted);
				fResult &= CheckAndAffectInt(vTextBox11, ref rcToSave.IdleTimeOut);
				fResult &= CheckAndAffectInt(vTextBox12, ref rcToSave.RepSyncPool);
				fResult &= CheckAndAffectInt(vTextBoxNbConcTransfert, ref rcToSave.MaxConcurrentTransfert);
				fResult &= CheckAndAffectInt(vTextBoxOPCCD, ref rcToSave.MaxConcurrentOperationsDispatch);

				// At least one dispatch is kept: 0 or -3 becomes 1.
				if (rcToSave.MaxConcurrentOperationsDispatch < 1) rcToSave.MaxConcurrentOperationsDispatch = 1;

				fResult &= CheckAndAffectInt(vTextBoxNbSQL, ref rcToSave.MaxSqlConnections);

				rcToSave.RepAlias = vTextBox13.Text;
				rcToSave.RepFiltreMagasin = vCheckPartielle.Checked;

				// A certificate is mandatory; the certificate label is flagged when it is missing.
				if (_LoadedCertif==null)
				{
					new ObnoTor.VCtrlHotSpot(vLabelCertif, 0x09000001);
					fResult = false;
				}
			}

			// The writer is closed in finally even if serialization throws; _WantToSaveConfig then
			// stays empty.
			StringWriter  sw = new StringWriter();
			try
			{	
				XmlSerializer serializer = new XmlSerializer( typeof(RepClient.Utilitaires.RepRemoteConfig) );
				serializer.Serialize( sw, rcToSave );
				_WantToSaveConfig = sw.GetStringBuilder().ToString();
			}
			finally
			{
				sw.Close();
			}

			return fResult;
		}
		#endregion
		#region Données SQL vers publication
		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			base.ReceiptSQLData(SqlDatas);

			// Indices follow the SqlSelect column order: 0 id, 1 store, 2 parent, 3 url, 4 port, 5
			// propagate, 6 certificate, 7 repconf, 9 store group.
			vTextBox1.Text							= SqlDatas[3];
			vTextBox2.Text							= SqlDatas[4];
			avRechFile1.Choix						= SqlDatas[1];
			avRechFileGroupeMagasins.Choix			= SqlDatas[9];

			try
			{
				// Mono's X509Certificate2 cannot Import, and makes an empty certificate of no bytes.
				byte[] Certif = System.Convert.FromBase64String(SqlDatas[6]);
				// A certificate that fails to decode or build leaves _LoadedCertif null instead of
				// stopping the load.
				_LoadedCertif = Certif.Length == 0 ? null : new X509Certificate2(Certif);
			}
			catch
			{
				_LoadedCertif = null;
			}

			try
			{
				// Unreadable XML falls back to default options.
				_LoadedConfig = SerializableXml<RepClient.Utilitaires.RepRemoteConfig>.LoadFromXML(SqlDatas[7]);
			}
			catch
			{
				_LoadedConfig = new RepClient.Utilitaires.RepRemoteConfig();
			}

			// The parent field is filled while enabled and then locked, matching its read-only
			// group caption; the store-group filter is offered only when a parent exists.
			avRechFileRep.Enabled = true;
			avRechFileRep.IgnoreRef = (string)SqlDatas[0];
			avRechFileRep.Choix = SqlDatas[2];
			vCheckPartielle.Enabled = avRechFileRep.Choix!="";
			avRechFileRep.Enabled = false;

			// Only sets the box; a zero value leaves it as it was.
			if (Convert.ToInt32(SqlDatas[5])!=0)
				vCheckBoxDeAct.Checked = true;

			// Without a parent the filtering tab is removed altogether.
			if (SqlDatas[2]==null || SqlDatas[2]=="")
			{
				conteneurTabForm.TabPages.Remove(vTabPageFRep);
			}

			// Runs after _LoadedCertif and _LoadedConfig are set, so the screen shows the loaded
			// values.
			Publish();
		}
		#endregion
		#region Appellation d'évènements
		private void vButton3_Click(object sender, System.EventArgs e)
		{
			if (_LoadedCertif!=null)
			{
				X509Certificate2UI.DisplayCertificate(_LoadedCertif);
			}
		}
		private void vMenuItem2_Click(object sender, System.EventArgs e)
		{
			// Avertit l'utilisateur du téléchargement depuis le service en lui-même
			MessageBox.Show((IWin32Window)this.FindForm(),
				LoadResources.LoadPack.Translate("Vous avez souhaité importer le certificat de ce service de réplication directement depuis ce dernier.") + "\n" +
					LoadResources.LoadPack.Translate("Nous vous conseillons de grandement étudier la cohérence des données importées, telle que l'emprunte numérique du certificat ou son émetteur."),
				LoadResources.LoadPack.Translate("Importation de certificat"),
				MessageBoxButtons.OK);

			// Lance le chargement du certificat
			DesignProgress.Traitment traitement = new DesignProgress.Traitment();
			traitement.Title = LoadResources.LoadPack.Translate("Importation du certificat");
			traitement.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Connexion au service"), LoadResources.LoadPack.Translate("Le programme se connecte au service afin de lui demander son certificat..."), false));
			traitement.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(ImportCertifFromService_TraitmentProc);
			traitement.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(ImportCertifFromService_TraitmentComplete);
			// Host and port are captured as typed; ImportCertifFromService_TraitmentProc reads
			// them back by index, 0 then 1.
			traitement.ContextData = new object[] {vTextBox1.Text, vTextBox2.Text};
			traitement.BeginExecute(this.FindForm());
		}

		private void ImportCertifFromService_TraitmentComplete(DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
		{
			if (Error==null)
			{
				// Only a run without error replaces the certificate; a failed run leaves the
				// current one.
				_LoadedCertif = (X509Certificate2)Source.ContextReturnData;
				PublishCertificate();
			}
		}

		private void ImportCertifFromService_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			// Progress goes 25 on start and 75 once the certificate is read.
			Stats.ChangeToStep(0, 100);
			Stats.CurrentNbMade += 25;

			X509Certificate2 cert = null;

			RepStream rs = new RepStream();
			try
			{
				OpenConfig cfgo = new OpenConfig();
				// Certificate checking is off, so the connection goes through with whatever
				// certificate the service presents; the earlier warning asks the user to check
				// thumbprint and issuer.
				cfgo.ignore_certificate = true;
				cfgo.LogInEmergencyMode = true;
				rs.Open(Source, (string)((object[])Source.ContextData)[0], "", "", cfgo, System.Convert.ToInt32(((object[])Source.ContextData)[1]));
				cert = rs.ServiceCertificate;
				Stats.CurrentNbMade += 50;
			}
			finally
			{
				// Always closes the stream and hands back the certificate, which is null when
				// opening failed.
				rs.Close();
				Source.ContextReturnData = cert;
			}
		}

		private void vButton1_Click(object sender, System.EventArgs e)
		{
			// Opens the import menu at the button's top-left corner.
			vContextMenu1.Show((Control)sender, new Point( 0, 0));
		}

		private void vMenuItem1_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.DefaultExt = "*.p12";
				ofd.CheckFileExists = true;
				ofd.CheckPathExists = true;
				ofd.Filter = LoadResources.LoadPack.Translate("Certificat au format PEM")+"|*.pem|"+
					LoadResources.LoadPack.Translate("Certificat au format CRT")+"|*.crt|"+
					LoadResources.LoadPack.Translate("Certificat au format CER")+"|*.cer|"+
					LoadResources.LoadPack.Translate("Certificat au format PKCS#12")+"|*.p12";
				ofd.Multiselect = false;
				ofd.RestoreDirectory = true;
				ofd.Title = LoadResources.LoadPack.Translate("Choisissez le certificat de ce service...");
				if (ofd.ShowDialog()==DialogResult.OK)
				{
					X509Certificate2 newcert = null;
					// Only .p12 files ask for a password; an empty password uses the file-only
					// constructor and cancelling keeps the current certificate.
					if (ofd.FileName.EndsWith(".p12"))
					{
						CertPassword	cs	= new CertPassword();
						if( cs.ShowDialog()==DialogResult.OK )
						{
							if( cs.PasswordSet!="" )
								newcert = new X509Certificate2(ofd.FileName, cs.PasswordSet);
							else
								newcert = new X509Certificate2(ofd.FileName);
						}
						else
						{
							return;
						}
					}
					else
					{
						newcert = new X509Certificate2(ofd.FileName);
					}
					_LoadedCertif = newcert;
					PublishCertificate();
				}
			}
			catch(Exception ex)
			{
				// A file that cannot be read is logged and the current certificate stays.
				RensarenLogs.logs.AddError(ex);
			}
		}

		private void menuItemDepuisStore_Click(object sender, System.EventArgs e)
		{
			StoreCertificatesChooser	scc	= new StoreCertificatesChooser();
			// The choice is read back when the chooser hands control back to this form.
			scc.ApresParentReactive += new EventHandler(storecert_chooser_ApresParentReactive);
			scc.ShowOwned(this.FindForm());
		}

		private void storecert_chooser_ApresParentReactive(object sender, System.EventArgs e)
		{
			StoreCertificatesChooser	scc	= sender as StoreCertificatesChooser;
			// Closing the chooser without a choice keeps the current certificate.
			if (scc.ChoosedCertificate!=null)
			{
				_LoadedCertif = scc.ChoosedCertificate;
				PublishCertificate();
			}
		}

		private void vButtonDelock_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(
				LoadResources.LoadPack.Translate("Attention, merci de confirmer que vous souhaitez modifier le nom de la machine qui héberge ce service de réplication. Un mauvais paramétrage peut entraîner l'arrêt du fonctionnement du système de réplication.")+" "+
				LoadResources.LoadPack.Translate("Ne faîtes rien si vous n'êtes pas sûr et certain de savoir précisemment ce que vous êtes en train de faire. ")+"\n"+
				LoadResources.LoadPack.Translate("Souhaitez-vous confirmer votre action ?"),
				LoadResources.LoadPack.Translate("Attention!"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning)==DialogResult.Yes)
			{
				// After confirmation host and port become editable; the button is disabled so the
				// warning is not asked again.
				this.vTextBox1.Enabled = true;
				this.vTextBox2.Enabled = true;
				this.vButtonDelock.Enabled = false;
			}
		}

		private void vCheckBoxProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only ticking starts the check; unticking, including the untick done on failure, does
			// nothing, so there is no loop.
			if (vCheckBoxProxy.Checked)
			{
				DesignProgress.Traitment traitement = new DesignProgress.Traitment(LoadResources.LoadPack.Translate("Vérification du proxy..."));
				traitement.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(delegate(DesignProgress.Traitment Source, ProgressStats Stats)
					{
						// Logs into the proxy with the user's proxy settings; any failure is
						// rethrown wrapped with its own error code.
						FtpClient client = new FtpClient(VNWURL.FromString(Parametre.CurrentUser.Params.GetString("ParamsProxy")));
						client.URL = RepFileExchange.GetProxyURL(LienSGBDM.SGBDM.Replicateur.CurrentLicence);
						try
						{
							client.Login(Source);
						}
						catch(Exception Error)
						{
							throw new UEG_Exception(Error, 0x020000B8);
						}
						finally
						{
							client.Close();
						}
					} );
				traitement.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(delegate(DesignProgress.Traitment Source, System.Exception Erreur, ref bool ExceptionHandled)
					{
						if (Erreur!=null)
						{
							// A failed login unticks the box, so a proxy that cannot be reached is
							// not saved.
							vCheckBoxProxy.Checked = false;
						}
					} );
				traitement.BeginExecute(this.FindForm());
			}
		}

		private void vCheckPartielle_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The group field is usable only while filtering is ticked.
			avRechFileGroupeMagasins.Enabled = vCheckPartielle.Checked;
		}

		private void avRechFileRep_DataValidated(object sender, System.EventArgs e)
		{
			if (avRechFileRep.Choix!="")
				vCheckPartielle.Enabled = true;
			else
			{
				// Clearing the parent also unticks filtering, which in turn disables the group
				// field through vCheckPartielle_CheckStateChanged.
				vCheckPartielle.Enabled = false;
				vCheckPartielle.Checked = false;
			}
		}
		#endregion
	}
}
