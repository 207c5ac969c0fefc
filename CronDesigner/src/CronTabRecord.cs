/*
 * Edits one row of the crontab table as a scheduled task held in _Tache, a CronTache that gets the
 * owner, service, label, schedule fields, plugin id, configuration text and option bits. The
 * schedule is edited either as one date and time or as six checkable lists. Each edit rebuilds
 * _Tache's schedule strings and refreshes the next-run label. Picking a plugin in the categorised
 * list sets the plugin id, may fill in the name, and shows or hides the options tab. That tab's
 * configuration control is built when the tab is selected, and its text is copied back into
 * _Tache. SaveAndTest writes the record and then asks the service to launch the task at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RepGestionBase;
using TemplateRecord;
using MelnoBex;
using Listes;
using LienSGBDM;
using LanveTo;
using ObnoTor;
using DesignProgress;
using RepGestionBase.Utilitaire.TacheCron;
using System.Reflection;
using RepClient;
using TemplateObjet;
using TemplateObjet.Interfaces;
using PlugIns;
using NetworkLayer.Comm;
using LoadResources;


namespace CronDesigner
{
	/// <summary>
	/// Record control for the crontab table, keyed by no_crontab. Its overrides supply the table
	/// name, the window titles, the loading of selected columns, data preparation and checks, and
	/// the add, update and delete instructions, all built from _Tache.
	/// </summary>
	public class CronTabRecord : RecordSQLObject
	{

		#region Var

		/// <summary>
		/// Working copy of the task that every control writes into. ReceiptSQLData replaces it with
		/// a new instance, so a reference to the old object held elsewhere no longer follows the
		/// form.
		/// </summary>
		private CronTache	_Tache	= new	CronTache();


		/// <summary>
		/// Owns timer1, which is created with this container, so disposing the container also stops
		/// the refresh timer.
		/// </summary>
		private System.ComponentModel.IContainer	components;
		private VTabControl vTabControl1;
		private VTabPage tabPage1;
		private VTabPage tabPage2;
		private VGroupBox vGroupBox2;
		private VLabel vLabel3;
		private VGroupBox vGroupBox3;
		private VLabel vLabel4;
		private VCheckBox vCheckBoxWEB;
		private VCheckBox vCheckBoxSOE;
		private VCheckBox vCheckBoxSTP;
		private VGroupBox vGroupBox1;
		private BListView bListViewMin;
		private BColumnHeader bColumnHeader1;
		private BListView bListViewMois;
		private BListView bListViewHeures;
		private BListView bListViewAnnees;
		private BListView bListViewJdS;
		private BListView bListViewJour;
		private BColumnHeader bColumnHeader2;
		private BColumnHeader bColumnHeader3;
		private BColumnHeader bColumnHeader5;
		private BColumnHeader bColumnHeader6;
		private BColumnHeader bColumnHeader4;
		private VLabel vLabelNE;
		private VLabel vLabel1;
		private Timer timer1;
		private LienSGBDM.UIs.SchemaTextBox vTextBox1;
		private VCheckBox vCheckBoxKill;
		private RenraLix.AvRechFile avRechFile2;
		private RenraLix.AvRechFile avRechFile1;
		private VLabel vLabel5;
		private AvDate avDate1;
		private VRadioButton vRadioButton2;
		private VRadioButton vRadioButton1;
		private VDateTimePicker vDateTimePicker1;
		private BColumnHeader bColumnHeader7;
		private VCheckBox vCheckBoxOSDProfil;
		private VCheckBox vCheckBoxOSDAll;
        private LanveTo.Categoriseur bListTasks;
        private VCheckBox vCheckBoxInLate;

		/// <summary>
		/// Set once the name box has been typed in by the user or filled from the database. While
		/// it is false, picking a task copies the plugin's name into the name box.
		/// </summary>
		private bool	_HaveNameModify;
		/// <summary>
		/// True only while code writes to vTextBox1, so vTextBox1_TextChanged does not count that
		/// write as a user edit.
		/// </summary>
		private bool	_AutoTextModify;

		#endregion

		#region Access

		#endregion

		#region Dispose

		/// <summary>
		/// The container and the timer it owns are released only on an explicit dispose; base
		/// disposal runs in both cases.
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
			base.Dispose(disposing);
		}

		#endregion

		#region Générateur Windows Form

		/// <summary>
		/// Builds the layout. tabPage2 is created here but never added to vTabControl1;
		/// UpdateTabState adds it when needed. All six schedule lists share one checkbox handler,
		/// and timer1 starts enabled at 30000 ms. The column order of SqlSelect fixes the indexes
		/// that ReceiptSQLData reads.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.tabPage1 = new MelnoBex.VTabPage();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.vCheckBoxOSDProfil = new MelnoBex.VCheckBox();
            this.vCheckBoxOSDAll = new MelnoBex.VCheckBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vCheckBoxKill = new MelnoBex.VCheckBox();
            this.avRechFile2 = new RenraLix.AvRechFile();
            this.vCheckBoxWEB = new MelnoBex.VCheckBox();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.vCheckBoxSOE = new MelnoBex.VCheckBox();
            this.vCheckBoxSTP = new MelnoBex.VCheckBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vTextBox1 = new LienSGBDM.UIs.SchemaTextBox();
            this.bListTasks = new LanveTo.Categoriseur();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vDateTimePicker1 = new MelnoBex.VDateTimePicker();
            this.avDate1 = new ObnoTor.AvDate();
            this.vRadioButton2 = new MelnoBex.VRadioButton();
            this.vRadioButton1 = new MelnoBex.VRadioButton();
            this.vLabelNE = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.bListViewMin = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bListViewMois = new Listes.BListView();
            this.bColumnHeader5 = new Listes.BColumnHeader();
            this.bListViewHeures = new Listes.BListView();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bListViewAnnees = new Listes.BListView();
            this.bColumnHeader6 = new Listes.BColumnHeader();
            this.bListViewJdS = new Listes.BListView();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.bListViewJour = new Listes.BListView();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.tabPage2 = new MelnoBex.VTabPage();
            this.bColumnHeader7 = new Listes.BColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.vCheckBoxInLate = new MelnoBex.VCheckBox();
            this.vTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = "crontab";
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.tabPage1);
            this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(700, 550);
            this.vTabControl1.TabIndex = 0;
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vGroupBox3);
            this.tabPage1.Controls.Add(this.vGroupBox2);
            this.tabPage1.Controls.Add(this.vGroupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(692, 524);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Définition de la tâche";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.vCheckBoxInLate);
            this.vGroupBox3.Controls.Add(this.vCheckBoxOSDProfil);
            this.vGroupBox3.Controls.Add(this.vCheckBoxOSDAll);
            this.vGroupBox3.Controls.Add(this.vLabel5);
            this.vGroupBox3.Controls.Add(this.vCheckBoxKill);
            this.vGroupBox3.Controls.Add(this.avRechFile2);
            this.vGroupBox3.Controls.Add(this.vCheckBoxWEB);
            this.vGroupBox3.Controls.Add(this.avRechFile1);
            this.vGroupBox3.Controls.Add(this.vCheckBoxSOE);
            this.vGroupBox3.Controls.Add(this.vCheckBoxSTP);
            this.vGroupBox3.Controls.Add(this.vLabel4);
            this.vGroupBox3.Location = new System.Drawing.Point(425, 6);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(260, 261);
            this.vGroupBox3.TabIndex = 1;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Options";
            // 
            // vCheckBoxOSDProfil
            // 
            this.vCheckBoxOSDProfil.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxOSDProfil.ImageFromIconPack = null;
            this.vCheckBoxOSDProfil.Location = new System.Drawing.Point(13, 168);
            this.vCheckBoxOSDProfil.Name = "vCheckBoxOSDProfil";
            this.vCheckBoxOSDProfil.Size = new System.Drawing.Size(241, 17);
            this.vCheckBoxOSDProfil.TabIndex = 15;
            this.vCheckBoxOSDProfil.Text = "Informer le propriétaire de l\'avancement";
            this.vToolTip.SetToolTip(this.vCheckBoxOSDProfil, "Informe le propriétaire de la tâche de l\'avancement de l\'exécution par affichage O" +
                    "SD");
            this.vCheckBoxOSDProfil.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxOSDAll
            // 
            this.vCheckBoxOSDAll.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxOSDAll.ImageFromIconPack = null;
            this.vCheckBoxOSDAll.Location = new System.Drawing.Point(13, 190);
            this.vCheckBoxOSDAll.Name = "vCheckBoxOSDAll";
            this.vCheckBoxOSDAll.Size = new System.Drawing.Size(241, 17);
            this.vCheckBoxOSDAll.TabIndex = 14;
            this.vCheckBoxOSDAll.Text = "Informer tout le monde de l\'avancement";
            this.vToolTip.SetToolTip(this.vCheckBoxOSDAll, "Informe les terminaux de l\'avancement de l\'exécution par affichage OSD");
            this.vCheckBoxOSDAll.UseVisualStyleBackColor = true;
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(7, 74);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(71, 14);
            this.vLabel5.TabIndex = 5;
            this.vLabel5.Text = "&Propriétaire :";
            // 
            // vCheckBoxKill
            // 
            this.vCheckBoxKill.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxKill.ImageFromIconPack = null;
            this.vCheckBoxKill.Location = new System.Drawing.Point(13, 213);
            this.vCheckBoxKill.Name = "vCheckBoxKill";
            this.vCheckBoxKill.Size = new System.Drawing.Size(241, 17);
            this.vCheckBoxKill.TabIndex = 3;
            this.vCheckBoxKill.Text = "Supprimer la tâc&he quand plus d\'exécutions";
            this.vToolTip.SetToolTip(this.vCheckBoxKill, "Supprime la tâche du système une fois qu\'elle a été exécutée pour la dernière fois" +
                    ".");
            this.vCheckBoxKill.UseVisualStyleBackColor = true;
            // 
            // avRechFile2
            // 
            this.avRechFile2.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile2.IgnoreRef = "";
            this.avRechFile2.Location = new System.Drawing.Point(85, 71);
            this.avRechFile2.Name = "avRechFile2";
            this.avRechFile2.PreActiveRechereche = false;
            this.avRechFile2.Size = new System.Drawing.Size(169, 21);
            this.avRechFile2.SqlAddTable = "profil";
            this.avRechFile2.SqlChampDeReference = "no_profil";
            this.avRechFile2.TabIndex = 13;
            this.avRechFile2.TableToUse = RenraLix.AvRechFile.table.PROFIL;
            this.avRechFile2.Titre = "";
            // 
            // vCheckBoxWEB
            // 
            this.vCheckBoxWEB.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxWEB.ImageFromIconPack = null;
            this.vCheckBoxWEB.Location = new System.Drawing.Point(13, 145);
            this.vCheckBoxWEB.Name = "vCheckBoxWEB";
            this.vCheckBoxWEB.Size = new System.Drawing.Size(228, 17);
            this.vCheckBoxWEB.TabIndex = 2;
            this.vCheckBoxWEB.Text = "Prévenir les c&onnectés de l\'exécution";
            this.vToolTip.SetToolTip(this.vCheckBoxWEB, "Préviens les utilisateurs actuellement connectés au service de réplication exécut" +
                    "ant la tâche que celle-ci est en cours...");
            this.vCheckBoxWEB.UseVisualStyleBackColor = true;
            // 
            // avRechFile1
            // 
            this.avRechFile1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(13, 40);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.PreActiveRechereche = false;
            this.avRechFile1.Size = new System.Drawing.Size(241, 21);
            this.avRechFile1.SqlAddTable = "rep_replicateur";
            this.avRechFile1.SqlChampDeReference = "no_rep_replicateur";
            this.avRechFile1.TabIndex = 12;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.REP_REPLICATEUR;
            this.avRechFile1.Titre = "";
            // 
            // vCheckBoxSOE
            // 
            this.vCheckBoxSOE.AutoSize = true;
            this.vCheckBoxSOE.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSOE.Checked = true;
            this.vCheckBoxSOE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxSOE.ImageFromIconPack = null;
            this.vCheckBoxSOE.Location = new System.Drawing.Point(13, 124);
            this.vCheckBoxSOE.Name = "vCheckBoxSOE";
            this.vCheckBoxSOE.Size = new System.Drawing.Size(198, 17);
            this.vCheckBoxSOE.TabIndex = 1;
            this.vCheckBoxSOE.Text = "N\'en&voyer le message que sur erreur";
            this.vCheckBoxSOE.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxSTP
            // 
            this.vCheckBoxSTP.AutoSize = true;
            this.vCheckBoxSTP.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSTP.Checked = true;
            this.vCheckBoxSTP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxSTP.ImageFromIconPack = null;
            this.vCheckBoxSTP.Location = new System.Drawing.Point(13, 103);
            this.vCheckBoxSTP.Name = "vCheckBoxSTP";
            this.vCheckBoxSTP.Size = new System.Drawing.Size(215, 17);
            this.vCheckBoxSTP.TabIndex = 0;
            this.vCheckBoxSTP.Text = "Envoyer &un message à la fin de la tâche";
            this.vCheckBoxSTP.UseVisualStyleBackColor = true;
            this.vCheckBoxSTP.CheckedChanged += new System.EventHandler(this.vCheckBoxSTP_CheckedChanged);
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(7, 23);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(235, 14);
            this.vLabel4.TabIndex = 4;
            this.vLabel4.Text = "&Service sur lequel exécuter la tâche :";
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vTextBox1);
            this.vGroupBox2.Controls.Add(this.bListTasks);
            this.vGroupBox2.Controls.Add(this.vLabel3);
            this.vGroupBox2.Location = new System.Drawing.Point(3, 6);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(416, 261);
            this.vGroupBox2.TabIndex = 0;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Tâche à exécuter";
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.Champs = "libelle";
            this.vTextBox1.FileSchema = this.TableSchema;
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(112, 18);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(298, 20);
            this.vTextBox1.TabIndex = 1;
            this.vTextBox1.TextChanged += new System.EventHandler(this.vTextBox1_TextChanged);
            // 
            // bListTasks
            // 
            this.bListTasks.AllowDrop = true;
            this.bListTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListTasks.BackColor = System.Drawing.SystemColors.Control;
            this.bListTasks.ImgDefaultDossier = "Dossier";
            this.bListTasks.Location = new System.Drawing.Point(9, 43);
            this.bListTasks.Name = "bListTasks";
            this.bListTasks.SelectedItem = null;
            this.bListTasks.Size = new System.Drawing.Size(401, 212);
            this.bListTasks.TabIndex = 3;
            this.bListTasks.SelectedChange += new System.EventHandler(this.bListTasks_SelectedIndexChanged);
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 21);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(100, 18);
            this.vLabel3.TabIndex = 0;
            this.vLabel3.Text = "&Nom de la tâche :";
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vDateTimePicker1);
            this.vGroupBox1.Controls.Add(this.avDate1);
            this.vGroupBox1.Controls.Add(this.vRadioButton2);
            this.vGroupBox1.Controls.Add(this.vRadioButton1);
            this.vGroupBox1.Controls.Add(this.vLabelNE);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.bListViewMin);
            this.vGroupBox1.Controls.Add(this.bListViewMois);
            this.vGroupBox1.Controls.Add(this.bListViewHeures);
            this.vGroupBox1.Controls.Add(this.bListViewAnnees);
            this.vGroupBox1.Controls.Add(this.bListViewJdS);
            this.vGroupBox1.Controls.Add(this.bListViewJour);
            this.vGroupBox1.Location = new System.Drawing.Point(3, 273);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(682, 245);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Déclenchement de la tâche";
            // 
            // vDateTimePicker1
            // 
            this.vDateTimePicker1.Enabled = false;
            this.vDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.vDateTimePicker1.Location = new System.Drawing.Point(333, 19);
            this.vDateTimePicker1.Name = "vDateTimePicker1";
            this.vDateTimePicker1.ShowUpDown = true;
            this.vDateTimePicker1.Size = new System.Drawing.Size(74, 20);
            this.vDateTimePicker1.TabIndex = 2;
            this.vDateTimePicker1.Validated += new System.EventHandler(this.vDateTimePicker1_Validated);
            this.vDateTimePicker1.DataChanged += new System.EventHandler(this.vDateTimePicker1_DataChanged);
            // 
            // avDate1
            // 
            this.avDate1.BackColor = System.Drawing.SystemColors.Control;
            this.avDate1.DateMin = null;
            this.avDate1.Enabled = false;
            this.avDate1.Location = new System.Drawing.Point(206, 19);
            this.avDate1.Name = "avDate1";
            this.avDate1.Size = new System.Drawing.Size(121, 21);
            this.avDate1.TabIndex = 1;
            this.avDate1.Validated += new System.EventHandler(this.avDate1_Validated);
            this.avDate1.DataChanged += new System.EventHandler(this.avDate1_DataChanged);
            // 
            // vRadioButton2
            // 
            this.vRadioButton2.AutoSize = true;
            this.vRadioButton2.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButton2.Checked = true;
            this.vRadioButton2.Location = new System.Drawing.Point(19, 46);
            this.vRadioButton2.Name = "vRadioButton2";
            this.vRadioButton2.Size = new System.Drawing.Size(218, 17);
            this.vRadioButton2.TabIndex = 3;
            this.vRadioButton2.TabStop = true;
            this.vRadioButton2.Text = "Dé&clencher la tâche à intervalle régulier :";
            this.vRadioButton2.UseVisualStyleBackColor = true;
            this.vRadioButton2.CheckedChanged += new System.EventHandler(this.vRadioButton2_CheckedChanged);
            // 
            // vRadioButton1
            // 
            this.vRadioButton1.AutoSize = true;
            this.vRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButton1.Location = new System.Drawing.Point(19, 20);
            this.vRadioButton1.Name = "vRadioButton1";
            this.vRadioButton1.Size = new System.Drawing.Size(181, 17);
            this.vRadioButton1.TabIndex = 0;
            this.vRadioButton1.Text = "&Déclencher la tâche une fois, le :";
            this.vRadioButton1.UseVisualStyleBackColor = true;
            this.vRadioButton1.CheckedChanged += new System.EventHandler(this.vRadioButton1_CheckedChanged);
            // 
            // vLabelNE
            // 
            this.vLabelNE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelNE.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.vLabelNE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNE.Location = new System.Drawing.Point(413, 39);
            this.vLabelNE.Name = "vLabelNE";
            this.vLabelNE.Size = new System.Drawing.Size(198, 16);
            this.vLabelNE.TabIndex = 5;
            this.vLabelNE.Text = "?";
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(413, 23);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(198, 16);
            this.vLabel1.TabIndex = 4;
            this.vLabel1.Text = "Prochain déclenchement de la tâche :";
            // 
            // bListViewMin
            // 
            this.bListViewMin.AllowDrop = true;
            this.bListViewMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bListViewMin.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
            this.bListViewMin.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewMin.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewMin.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewMin.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewMin.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (231)))), ((int) (((byte) (237)))), ((int) (((byte) (245)))));
            this.bListViewMin.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewMin.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (203)))), ((int) (((byte) (231)))));
            this.bListViewMin.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewMin.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.bListViewMin.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewMin.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewMin.Location = new System.Drawing.Point(40, 69);
            this.bListViewMin.Name = "bListViewMin";
            this.bListViewMin.Size = new System.Drawing.Size(77, 169);
            this.bListViewMin.TabIndex = 6;
            this.bListViewMin.TailleHeader = 20;
            this.bListViewMin.Tailleligne = 18;
            this.bListViewMin.TailleSupHeader = 20;
            this.bListViewMin.Text = "bListView1";
            this.bListViewMin.TreeColumn = null;
            this.bListViewMin.EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(this.bListViewMin_EvCheckBoxChange);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.CheckBox = true;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.bListViewMin;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader1.Text = "Minutes";
            this.bColumnHeader1.Width = 50;
            // 
            // bListViewMois
            // 
            this.bListViewMois.AllowDrop = true;
            this.bListViewMois.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewMois.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
            this.bListViewMois.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewMois.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewMois.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewMois.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewMois.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (231)))), ((int) (((byte) (237)))), ((int) (((byte) (245)))));
            this.bListViewMois.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewMois.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (203)))), ((int) (((byte) (231)))));
            this.bListViewMois.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewMois.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader5});
            this.bListViewMois.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewMois.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewMois.Location = new System.Drawing.Point(394, 69);
            this.bListViewMois.Name = "bListViewMois";
            this.bListViewMois.Size = new System.Drawing.Size(172, 169);
            this.bListViewMois.TabIndex = 10;
            this.bListViewMois.TailleHeader = 20;
            this.bListViewMois.Tailleligne = 18;
            this.bListViewMois.TailleSupHeader = 20;
            this.bListViewMois.Text = "bListViewMois";
            this.bListViewMois.TreeColumn = null;
            this.bListViewMois.EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(this.bListViewMin_EvCheckBoxChange);
            // 
            // bColumnHeader5
            // 
            this.bColumnHeader5.CheckBox = true;
            this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader5.IconPackImg = null;
            this.bColumnHeader5.ListView = this.bListViewMois;
            this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader5.Text = "Mois";
            this.bColumnHeader5.Width = 90;
            // 
            // bListViewHeures
            // 
            this.bListViewHeures.AllowDrop = true;
            this.bListViewHeures.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bListViewHeures.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
            this.bListViewHeures.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewHeures.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewHeures.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewHeures.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewHeures.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (231)))), ((int) (((byte) (237)))), ((int) (((byte) (245)))));
            this.bListViewHeures.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewHeures.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (203)))), ((int) (((byte) (231)))));
            this.bListViewHeures.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewHeures.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader2});
            this.bListViewHeures.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewHeures.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewHeures.Location = new System.Drawing.Point(123, 69);
            this.bListViewHeures.Name = "bListViewHeures";
            this.bListViewHeures.Size = new System.Drawing.Size(74, 169);
            this.bListViewHeures.TabIndex = 7;
            this.bListViewHeures.TailleHeader = 20;
            this.bListViewHeures.Tailleligne = 18;
            this.bListViewHeures.TailleSupHeader = 20;
            this.bListViewHeures.Text = "bListViewHeures";
            this.bListViewHeures.TreeColumn = null;
            this.bListViewHeures.EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(this.bListViewMin_EvCheckBoxChange);
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.CheckBox = true;
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.bListViewHeures;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader2.Text = "Heures";
            this.bColumnHeader2.Width = 50;
            // 
            // bListViewAnnees
            // 
            this.bListViewAnnees.AllowDrop = true;
            this.bListViewAnnees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewAnnees.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
            this.bListViewAnnees.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewAnnees.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewAnnees.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewAnnees.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewAnnees.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (231)))), ((int) (((byte) (237)))), ((int) (((byte) (245)))));
            this.bListViewAnnees.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewAnnees.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (203)))), ((int) (((byte) (231)))));
            this.bListViewAnnees.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewAnnees.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader6});
            this.bListViewAnnees.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewAnnees.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewAnnees.Location = new System.Drawing.Point(572, 69);
            this.bListViewAnnees.Name = "bListViewAnnees";
            this.bListViewAnnees.Size = new System.Drawing.Size(91, 169);
            this.bListViewAnnees.TabIndex = 11;
            this.bListViewAnnees.TailleHeader = 20;
            this.bListViewAnnees.Tailleligne = 18;
            this.bListViewAnnees.TailleSupHeader = 20;
            this.bListViewAnnees.Text = "bListView2";
            this.bListViewAnnees.TreeColumn = null;
            this.bListViewAnnees.EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(this.bListViewMin_EvCheckBoxChange);
            // 
            // bColumnHeader6
            // 
            this.bColumnHeader6.CheckBox = true;
            this.bColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader6.IconPackImg = null;
            this.bColumnHeader6.ListView = this.bListViewAnnees;
            this.bColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader6.Text = "Années";
            this.bColumnHeader6.Width = 70;
            // 
            // bListViewJdS
            // 
            this.bListViewJdS.AllowDrop = true;
            this.bListViewJdS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bListViewJdS.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
            this.bListViewJdS.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewJdS.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewJdS.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewJdS.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewJdS.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (231)))), ((int) (((byte) (237)))), ((int) (((byte) (245)))));
            this.bListViewJdS.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewJdS.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (203)))), ((int) (((byte) (231)))));
            this.bListViewJdS.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewJdS.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader3});
            this.bListViewJdS.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewJdS.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewJdS.Location = new System.Drawing.Point(203, 69);
            this.bListViewJdS.Name = "bListViewJdS";
            this.bListViewJdS.Size = new System.Drawing.Size(102, 169);
            this.bListViewJdS.TabIndex = 8;
            this.bListViewJdS.TailleHeader = 20;
            this.bListViewJdS.Tailleligne = 18;
            this.bListViewJdS.TailleSupHeader = 20;
            this.bListViewJdS.Text = "bListView5";
            this.bListViewJdS.TreeColumn = null;
            this.bListViewJdS.EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(this.bListViewMin_EvCheckBoxChange);
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.CheckBox = true;
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ListView = this.bListViewJdS;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader3.Text = "Jours de la semaine";
            this.bColumnHeader3.Width = 90;
            // 
            // bListViewJour
            // 
            this.bListViewJour.AllowDrop = true;
            this.bListViewJour.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bListViewJour.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
            this.bListViewJour.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewJour.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewJour.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewJour.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewJour.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (231)))), ((int) (((byte) (237)))), ((int) (((byte) (245)))));
            this.bListViewJour.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewJour.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (185)))), ((int) (((byte) (203)))), ((int) (((byte) (231)))));
            this.bListViewJour.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewJour.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader4});
            this.bListViewJour.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewJour.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewJour.Location = new System.Drawing.Point(311, 69);
            this.bListViewJour.Name = "bListViewJour";
            this.bListViewJour.Size = new System.Drawing.Size(77, 169);
            this.bListViewJour.TabIndex = 9;
            this.bListViewJour.TailleHeader = 20;
            this.bListViewJour.Tailleligne = 18;
            this.bListViewJour.TailleSupHeader = 20;
            this.bListViewJour.Text = "bListViewJour";
            this.bListViewJour.TreeColumn = null;
            this.bListViewJour.EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(this.bListViewMin_EvCheckBoxChange);
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.CheckBox = true;
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.ListView = this.bListViewJour;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.bColumnHeader4.Text = "Jours";
            this.bColumnHeader4.Width = 50;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(692, 524);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Options de la tâche";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // bColumnHeader7
            // 
            this.bColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader7.IconPackImg = null;
            this.bColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // vCheckBoxInLate
            // 
            this.vCheckBoxInLate.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxInLate.ImageFromIconPack = null;
            this.vCheckBoxInLate.Location = new System.Drawing.Point(13, 236);
            this.vCheckBoxInLate.Name = "vCheckBoxInLate";
            this.vCheckBoxInLate.Size = new System.Drawing.Size(241, 17);
            this.vCheckBoxInLate.TabIndex = 16;
            this.vCheckBoxInLate.Text = "Ne pas démarrer si en retard";
            this.vToolTip.SetToolTip(this.vCheckBoxInLate, "Lorsque cette case est cochée, la tâche automatisée ne démarrera que si l\'heure c" +
                    "onvenue est respectée, avec plus ou moins une heure de battement. Autrement, ell" +
                    "e sera ignorée avec une erreur.");
            this.vCheckBoxInLate.UseVisualStyleBackColor = true;
            // 
            // CronTabRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vTabControl1);
            this.IdTable = "no_crontab";
            this.Name = "CronTabRecord";
            this.Size = new System.Drawing.Size(700, 550);
            this.SqlSelect = "no_profil, no_rep_replicateur, libelle, minutes, heures, jom, mois, annee, jos, o" +
                "peration, args, options FROM crontab";
            this.ContainerShown += new System.EventHandler(this.CronTabRecord_ContainerShown);
            this.vTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox3.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox2.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Proc

		/// <summary>
		/// Matches the TableSchema.Table value set in InitializeComponent.
		/// </summary>
		protected override string GetSQLTableName()
		{
			return "crontab";
		}

		public override RecordObjectContainer GetNewRecordWindow()
		{
			return new CronTabRecordContainer(this);
		}


		#endregion

		#region Construct

		public CronTabRecord()
			: base()
		{
			InitializeComponent();

			// The task list is filled before anything selects a task, because SetPreRecordedParams
			// and ReceiptSQLData look entries up in it.
			FillList(bListTasks);

			// Minutes are offered only in steps of 5, giving 12 rows from 0 to 55; a stored minute
			// outside that step shows no checked row in interval mode.
			for (int i = 0; i < 60; i+=5)
			{
				// Minute rows have a single cell, so GetChoice and SyncTab read the label text
				// itself as the value.
				BListViewItem	Crt	= new	BListViewItem(new BListViewModule(i.ToString()));

				if (i == 0)
					Crt.data[0].Check	= CheckState.Checked;
				else
					Crt.data[0].Check	= CheckState.Unchecked;

				bListViewMin.Items.Add(Crt);
			}

			// Hours 0 to 23, with only hour 0 checked by default; together with minute 0 this
			// makes a new task default to midnight.
			for (int i = 0; i < 24; i++)
			{
				BListViewItem	Crt	= new	BListViewItem(new BListViewModule(i.ToString()));

				if (i == 0)
					Crt.data[0].Check	= CheckState.Checked;
				else
					Crt.data[0].Check	= CheckState.Unchecked;

				bListViewHeures.Items.Add(Crt);
			}

			// Days 1 to 31 are all checked, which GetChoice turns into "*".
			for (int i = 1; i <= 31; i++)
			{
				BListViewItem	Crt	= new	BListViewItem(new BListViewModule(i.ToString()));

				Crt.data[0].Check	= CheckState.Checked;

				bListViewJour.Items.Add(Crt);
			}

			// Years are listed from the current year through ten years ahead, 11 rows in all; a
			// stored year outside that window cannot be shown as checked.
			for (int i = DateTime.Now.Year; i < DateTime.Now.Year + 11; i++)
			{
				BListViewItem	Crt	= new	BListViewItem(new BListViewModule(i.ToString()));

				Crt.data[0].Check	= CheckState.Checked;

				bListViewAnnees.Items.Add(Crt);
			}

			// Weekday rows have two cells, the translated name and its number. The number is the
			// last cell, which is the one GetChoice and SyncTab read.
			bListViewJdS.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("lundi")),new BListViewModule(1)}));
			bListViewJdS.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("mardi")),new BListViewModule(2)}));
			bListViewJdS.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("mercredi")),new BListViewModule(3)}));
			bListViewJdS.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("jeudi")),new BListViewModule(4)}));
			bListViewJdS.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("vendredi")),new BListViewModule(5)}));
			bListViewJdS.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("samedi")),new BListViewModule(6)}));
			// Sunday carries 0, not 7, so the weekday numbers run 0 to 6 with Monday as 1.
			bListViewJdS.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("dimanche")),new BListViewModule(0)}));

			// Month rows likewise carry the month number 1 to 12 in their last cell.
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("janvier")),new BListViewModule(1)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("février")),new BListViewModule(2)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("mars")),new BListViewModule(3)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("avril")),new BListViewModule(4)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("mai")),new BListViewModule(5)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("juin")),new BListViewModule(6)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("juillet")),new BListViewModule(7)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("août")),new BListViewModule(8)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("septembre")),new BListViewModule(9)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("octobre")),new BListViewModule(10)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("novembre")),new BListViewModule(11)}));
			bListViewMois.Items.Add(new BListViewItem(new BListViewModule[] {new BListViewModule(LoadPack.Translate("décembre")),new BListViewModule(12)}));

			for (int i = 0; i < bListViewMois.Items.Count; i++)
				bListViewMois.Items[i].data[0].Check	= CheckState.Checked;

			for (int i = 0; i < bListViewJdS.Items.Count; i++)
				bListViewJdS.Items[i].data[0].Check	= CheckState.Checked;

			// At this point the label reflects the schedule of a freshly built CronTache, because
			// no list has been written into _Tache yet.
			ComputeNextTime();

			// A new record defaults to the current service and to the current user as owner.
			avRechFile1.Choix	= SGBDM.Replicateur.CurrentService.NoReplicateur;
			avRechFile2.Choix	= SGBDM.Replicateur.CurrentUser.No_Profil;
			// Keeps the send-only-on-error box enabled to match the designer's checked state of
			// the send-message box.
			DisableCheck();
			vRadioButton2.Checked	= true;

			// Only administrators may change the owner; others keep their own profile set just
			// above.
			if (SGBDM.Replicateur.CurrentUser.ProfilToken != JaldaNex.TokenKind.Central)
				avRechFile2.Enabled	= false;
		}

		/// <summary>
		/// Preselects a plugin and its configuration text, then locks the list so the plugin cannot
		/// be changed. The text is loaded into the options control when that tab is opened.
		/// </summary>
		public void	SetPreRecordedParams(PlugIns.PluginCronTache CronType, string XmlArgs)
		{
			// SelectTache throws when the plugin identifier is not in the list, which also happens
			// when the licence filtered it out in FillList.
			SelectTache(CronType.GetUniqueIdentifier());

			_Tache.Config	= XmlArgs;

			bListTasks.Enabled	= false;
		}

		protected void	ComputeNextTime()
		{
			DateTime	D	= _Tache.GetNextExecution(DateTime.Now);

			// GetNextExecution returning a year of 2000 or earlier is treated as "no further run".
			if (D.Year > 2000)
				vLabelNE.Text	= LoadPack.StringFormat("{0} à {1}", D.ToLongDateString(), D.ToShortTimeString());
			else
				vLabelNE.Text	= LoadPack.Translate("Jamais !");
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Nouvelle tâche automatique");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'une tâche automatique");
		}

		/// <summary>
		/// On success it records the plugin id and rebuilds the options tab; when the entry is not
		/// found, _Tache is left unchanged before the throw.
		/// </summary>
		protected void	SelectTache(string EntryName)
		{
			bool	Selected	= false;

			if (bListTasks.SelectedEntry(EntryName))
			{
				Selected	= true;

				_Tache.PluginEntryName	= EntryName;
				UpdateTabState();
			}

			if (!Selected)
				throw	new Exception(LoadPack.Translate("La tâche automatisée spécifiée est inconnue !"));
		}

		/// <summary>
		/// SqlDatas follows SqlSelect: 0 no_profil, 1 no_rep_replicateur, 2 libelle, 3 minutes, 4
		/// heures, 5 jom, 6 mois, 7 annee, 8 jos, 9 operation, 10 args, 11 options.
		/// </summary>
		protected override void	ReceiptSQLData(string[] SqlDatas)
		{
			base.ReceiptSQLData(SqlDatas);

			// A fresh task object keeps values from the constructor defaults or from an earlier
			// record out of this one.
			_Tache	= new	CronTache();

			_Tache.NoTache	= Convert.ToString(_Reference);
			_Tache.NoProfil	= SqlDatas[0];
			_Tache.NoReplicateur	= SqlDatas[1];
			_Tache.Libelle			= SqlDatas[2];
			// SetDateString takes minutes, hours, day of month, day of week, month, year; the
			// SELECT column order is minutes, heures, jom, mois, annee, jos, so indexes 8, 6 and 7
			// reorder the columns into that parameter order.
			_Tache.SetDateString(SqlDatas[3], SqlDatas[4], SqlDatas[5], SqlDatas[8], SqlDatas[6], SqlDatas[7]);
			_Tache.PluginEntryName	= SqlDatas[9];

			_Tache.Config	= SqlDatas[10];

			// Options are stored as an integer of CronTabOptions bits; text that is not numeric
			// makes Convert.ToInt32 throw and stops the load.
			_Tache.Flags	= (CronTabOptions)Convert.ToInt32(SqlDatas[11]);

			avRechFile1.Choix	= _Tache.NoReplicateur;
			avRechFile2.Choix	= _Tache.NoProfil;

			// The handler is detached while the stored name is written, and the name is then
			// marked as set so that a later task pick does not overwrite the stored name.
			vTextBox1.TextChanged	-= vTextBox1_TextChanged;

			vTextBox1.Text	= _Tache.Libelle;
			_HaveNameModify	= true;

			vTextBox1.TextChanged	+= vTextBox1_TextChanged;

			// Each checkbox mirrors one bit. For example, flags holding only SendToProfil check
			// the send-message box and leave the others unchecked.
			vCheckBoxSOE.Checked	= (_Tache.Flags & CronTabOptions.SendOnlyWhenError) > 0;
			vCheckBoxSTP.Checked	= (_Tache.Flags & CronTabOptions.SendToProfil) > 0;
			vCheckBoxWEB.Checked	= (_Tache.Flags & CronTabOptions.WarnEverybody) > 0;
			vCheckBoxOSDProfil.Checked	= (_Tache.Flags & CronTabOptions.OSDInform) > 0;
			vCheckBoxOSDAll.Checked	= (_Tache.Flags & CronTabOptions.OSDInformAll) > 0;
			vCheckBoxKill.Checked	= (_Tache.Flags & CronTabOptions.DeleteAfterExecution) > 0;
			vCheckBoxInLate.Checked	= (_Tache.Flags & CronTabOptions.DoNotIfInLate) > 0;

			// Selecting the entry can raise the list's selection event, and the name set just
			// above survives it because _HaveNameModify is already true.
			SelectTache(_Tache.PluginEntryName);

			// Runs after the send-message box is restored, so the enabled state of the error-only
			// box matches the loaded flags.
			DisableCheck();

			// Each list is synced from the loaded arrays, whatever mode is restored below, so
			// switching to interval mode shows the stored values.
			SyncTab(_Tache.Minutes, bListViewMin.Items);
			SyncTab(_Tache.Heures, bListViewHeures.Items);
			SyncTab(_Tache.JdS, bListViewJdS.Items);
			SyncTab(_Tache.Jours, bListViewJour.Items);
			SyncTab(_Tache.Mois, bListViewMois.Items);
			SyncTab(_Tache.Annee, bListViewAnnees.Items);

			ComputeNextTime();

			// Building the date can throw when the stored values do not form a real calendar date,
			// such as the 31st of a 30-day month; the record then falls back to interval mode
			// instead of failing to load.
			try
			{
				// A single value in each of year, month, day, hour and minute is read back as a
				// one-time run, so the "once" radio is restored; any other combination opens in
				// interval mode.
				if (_Tache.Annee.Length == 1 && _Tache.Mois.Length == 1 && _Tache.Jours.Length == 1 && _Tache.Heures.Length == 1 && _Tache.Minutes.Length == 1)
				{
					avDate1.Date	= new DateTime(_Tache.Annee[0], _Tache.Mois[0], _Tache.Jours[0]);

					vDateTimePicker1.Value	= new DateTime(_Tache.Annee[0], _Tache.Mois[0], _Tache.Jours[0], _Tache.Heures[0], _Tache.Minutes[0], 0);

					vRadioButton1.Checked	= true;
				}
				else
					vRadioButton2.Checked	= true;
			}
			catch
			{
				vRadioButton2.Checked	= true;
			}
		}

		/// <summary>
		/// Checks each row whose last-cell value is in tab. For example, tab {0, 15} on minutes
		/// checks rows "0" and "15". A stored value with no row, such as minute 7, is not shown,
		/// and GetChoice will not send it back.
		/// </summary>
		private void	SyncTab(int[] tab, BListViewItemCollection Collection)
		{
			List<int>	List	= new	List<int>();

			if (tab != null)
				List.AddRange(tab);

			for (int i = 0; i < Collection.Count; i++)
			{
				// A null array means no restriction, so every row is checked, which matches
				// GetChoice turning a full list back into "*".
				if (tab == null || List.Contains(Convert.ToInt32(Collection[i].data[Collection[i].data.Length - 1].donnee)))
					Collection[i].data[0].Check	= CheckState.Checked;
				else
					Collection[i].data[0].Check	= CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Clearing tabPage2 drops the previous plugin's control, so CheckData reads no
		/// configuration until the tab is opened again. Any exception from the lookup is swallowed,
		/// leaving the tab set as it was.
		/// </summary>
		private void	UpdateTabState()
		{
            try
            {
                this.SuspendLayout();

			    tabPage2.Controls.Clear();
			
			    string	CfgControl	= _Tache.PluginInfos.VisualConfigObjectType;

                // The options tab is shown only for plugins that declare a configuration control
                // type; the control itself is created when the tab is selected.
                if (CfgControl != "")
                {
                    if (!vTabControl1.TabPages.Contains(tabPage2))
				        vTabControl1.TabPages.Add(tabPage2);
                }
                else
                    vTabControl1.TabPages.Remove(tabPage2);
		    }
            catch
            {
            }
            finally
            {
                this.ResumeLayout();
            }
		}

		/// <summary>
		/// Add and update both write through the task's save instruction; for an update the task
		/// number comes from ReceiptSQLData.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			return _Tache.InstructionSave();
		}

		protected override RepGestionBase.Replication.Instruction	InstructionUpdate(string reference)
		{
			return _Tache.InstructionSave();
		}

		/// <summary>
		/// Deletion is built from the reference and the quarantine value alone, without using
		/// _Tache.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction	InstructionDelete(string reference, string Quarantaine)
		{
			return CronTache.InstructionDelete(reference, Quarantaine);
		}

		/// <summary>
		/// Copies the form into _Tache before it is checked. The schedule is not written here;
		/// CheckData does that.
		/// </summary>
		protected override void	PrepareData()
		{
			base.PrepareData();

			// Each option bit is cleared before being set from its checkbox, so unchecking a box
			// removes a bit loaded from the database while bits with no checkbox are kept.
			_Tache.Flags	&= ~CronTabOptions.SendToProfil;
			if (vCheckBoxSTP.Checked)
				_Tache.Flags	|= CronTabOptions.SendToProfil;

			_Tache.Flags	&= ~CronTabOptions.SendOnlyWhenError;
			if (vCheckBoxSOE.Checked)
				_Tache.Flags	|= CronTabOptions.SendOnlyWhenError;

			_Tache.Flags	&= ~CronTabOptions.WarnEverybody;
			if (vCheckBoxWEB.Checked)
				_Tache.Flags	|= CronTabOptions.WarnEverybody;

			_Tache.Flags	&= ~CronTabOptions.DeleteAfterExecution;
			if (vCheckBoxKill.Checked)
				_Tache.Flags	|= CronTabOptions.DeleteAfterExecution;

			_Tache.Flags	&= ~CronTabOptions.OSDInform;
			if (vCheckBoxOSDProfil.Checked)
				_Tache.Flags	|= CronTabOptions.OSDInform;

			_Tache.Flags	&= ~CronTabOptions.OSDInformAll;
			if (vCheckBoxOSDAll.Checked)
				_Tache.Flags	|= CronTabOptions.OSDInformAll;

			_Tache.Flags	&= ~CronTabOptions.DoNotIfInLate;
			if (vCheckBoxInLate.Checked)
				_Tache.Flags	|= CronTabOptions.DoNotIfInLate;

			// The stored label is always lower-cased and trimmed, so a name of spaces alone fails
			// the length check in CheckData.
			_Tache.Libelle			= vTextBox1.Text.ToLower().Trim();

			_Tache.NoReplicateur	= avRechFile1.Choix;

			// With nothing selected, the previous plugin id stays in _Tache, and CheckData flags
			// the missing selection.
			ICategorizableItem	Item	= bListTasks.SelectedItem;

			if (Item != null)
				_Tache.PluginEntryName	= Item.Id;

			_Tache.NoProfil	= avRechFile2.Choix;
		}

		/// <summary>
		/// Failures are collected rather than returned at once, so each invalid field gets its own
		/// hotspot. The one exception is an empty plugin configuration.
		/// </summary>
		protected override bool	CheckData()
		{
			bool	Result	= base.CheckData();

			if (_Tache.Libelle.Length < 1)
			{
				Result	= false;
				new	VCtrlHotSpot(vTextBox1, 150994945);
			}

			if (!avRechFile1.CheckMustExist(true))
				Result	= false;

			if (!avRechFile2.CheckMustExist(true))
				Result	= false;

			// When a plugin configuration control is shown, its text is saved into the task here;
			// an empty result stops validation at once, skipping the remaining checks.
			if (tabPage2.Controls.Count > 0)
			{
				_Tache.Config	= ((ICronConfControl)tabPage2.Controls[0]).SaveToString();
	
				if (_Tache.Config == "")
					return	false;
			}

			if (bListTasks.SelectedItem == null)
			{
				Result	= false;
				new	VCtrlHotSpot(bListTasks, 150994945);
			}

			// The schedule is rebuilt from whichever mode is selected right before saving, so the
			// saved schedule always matches the visible mode.
			if (vRadioButton1.Checked)
				UpdateOneTime();
			else
				UpdateWithList();

			return Result;
		}

		#endregion

		#region Events

		/// <summary>
		/// The cast relies on FillList adding only PluginCronTache items to this list.
		/// </summary>
		private void bListTasks_SelectedIndexChanged(object sender, EventArgs e)
		{
			ICategorizableItem	Item	= bListTasks.SelectedItem;

			if (Item != null)
			{
				PlugIns.PluginCronTache	CronItem	= (PlugIns.PluginCronTache)Item;

				_Tache.PluginEntryName	= CronItem.GetUniqueIdentifier();

				// The task's name is copied into the name box only until the user has typed a
				// name; _AutoTextModify keeps this programmatic write from setting
				// _HaveNameModify.
				if (!_HaveNameModify)
				{
					try
					{
						_AutoTextModify	= true;
						vTextBox1.Text	= CronItem.Name;
					}
					finally
					{
						_AutoTextModify	= false;
					}
				}	

				UpdateTabState();
			}
			else
			{
				// With no selection the options tab is hidden and the name is cleared as a code
				// edit, so _HaveNameModify keeps its value.
				try
				{
					vTabControl1.TabPages.Remove(tabPage2);
					_AutoTextModify	= true;
					vTextBox1.Text	= "";
				}
				finally
				{
					_AutoTextModify	= false;
				}
			}
		}

		/// <summary>
		/// The timer refreshes the next-run label every 30 seconds, since it is computed from the
		/// current time.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			ComputeNextTime();
		}

		/// <summary>
		/// Builds one schedule field from the checked rows, joined by commas. For example, with all
		/// 11 year rows checked the result is "*", meaning any year, including years past the
		/// listed window.
		/// </summary>
		protected string GetChoice(BListViewItemCollection Collection)
		{
			int	Checked	= 0;
			int	Total	= 0;

			string	Result	= "";

			foreach (BListViewItem CurrentItem in Collection)
			{
				Total++;

				if (CurrentItem.data[0].Check == CheckState.Checked)
				{
					Checked++;
					// The value sent is taken from the last cell of the row; for weekdays and
					// months that is the number column, for the other lists it is the label
					// itself.
					Result	+= "," + Convert.ToString(CurrentItem.data[CurrentItem.data.Length - 1].donnee);
				}
			}

			// All checked and none checked both give "*", so unchecking everything in a list means
			// "every value", not "never". Example: minutes 0 and 15 checked of 12 rows gives
			// "0,15".
			if (Total == Checked || Checked < 1)
				return "*";
			else
				return Result.Substring(1);
		}

		/// <summary>
		/// Shared by all six lists. Any checkbox change rebuilds the whole schedule from the lists
		/// and refreshes the next-run label.
		/// </summary>
		private void bListViewMin_EvCheckBoxChange(object sender, EventArgsCheckBox e)
		{
			UpdateWithList();
		}

		/// <summary>
		/// The error-only option is only enabled, never unchecked, so its checked value is still
		/// saved while it is greyed out.
		/// </summary>
		private void DisableCheck()
		{
			if (vCheckBoxSTP.Checked)
				vCheckBoxSOE.Enabled	= true;
			else
				vCheckBoxSOE.Enabled	= false;
		}

		private void vCheckBoxSTP_CheckedChanged(object sender, EventArgs e)
		{
			DisableCheck();
		}

		/// <summary>
		/// Checking one radio unchecks the other, so both handlers fire on a switch and the
		/// schedule is rebuilt from the newly active mode each time.
		/// </summary>
		private void vRadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			UpdateGrise();

			if (vRadioButton1.Checked)
				UpdateOneTime();
			else
				UpdateWithList();
		}

		private void vRadioButton2_CheckedChanged(object sender, EventArgs e)
		{
			UpdateGrise();

			if (vRadioButton1.Checked)
				UpdateOneTime();
			else
				UpdateWithList();
		}

		/// <summary>
		/// Everything is disabled first and then only the active mode's inputs are enabled, so the
		/// two input groups are never editable together.
		/// </summary>
		private void UpdateGrise()
		{
            try
            {
                this.SuspendLayout();

			    avDate1.Enabled	= false;
			    vDateTimePicker1.Enabled	= false;
			    bListViewAnnees.Enabled	= false;
			    bListViewMois.Enabled	= false;
			    bListViewJour.Enabled	= false;
			    bListViewJdS.Enabled	= false;
			    bListViewHeures.Enabled	= false;
			    bListViewMin.Enabled	= false;

			    if (vRadioButton1.Checked)
			    {
				    avDate1.Enabled	= true;
				    vDateTimePicker1.Enabled	= true;
			    }
			    else
			    {
				    bListViewAnnees.Enabled	= true;
				    bListViewMois.Enabled	= true;
				    bListViewJour.Enabled	= true;
				    bListViewJdS.Enabled	= true;
				    bListViewHeures.Enabled	= true;
				    bListViewMin.Enabled	= true;
			    }
            }
            finally
            {
                this.ResumeLayout();
            }
		}

		private void CronTabRecord_ContainerShown(object sender, EventArgs e)
		{
			vTextBox1.Focus();
		}

		/// <summary>
		/// Arguments follow SetDateString's order: minutes, hours, day of month, weekday, month,
		/// year.
		/// </summary>
		private void UpdateWithList()
		{
			_Tache.SetDateString(GetChoice(bListViewMin.Items), GetChoice(bListViewHeures.Items), GetChoice(bListViewJour.Items), GetChoice(bListViewJdS.Items), GetChoice(bListViewMois.Items), GetChoice(bListViewAnnees.Items));

			ComputeNextTime();
		}

		/// <summary>
		/// The weekday is sent as "*" so only the date and time restrict the run. For example, a
		/// picker time of 14:30 sends minute "30" and hour "14", and the date comes from avDate1.
		/// </summary>
		private void UpdateOneTime()
		{
			_Tache.SetDateString(vDateTimePicker1.Value.Minute.ToString(), vDateTimePicker1.Value.Hour.ToString(), avDate1.Date.Day.ToString(), "*", avDate1.Date.Month.ToString(), avDate1.Date.Year.ToString());

			ComputeNextTime();
		}

		private void vDateTimePicker1_Validated(object sender, EventArgs e)
		{
			UpdateOneTime();
		}

		private void avDate1_Validated(object sender, EventArgs e)
		{
			UpdateOneTime();
		}

		/// <summary>
		/// DataChanged updates the schedule while the value is being edited, and Validated updates
		/// it again when focus leaves.
		/// </summary>
		private void avDate1_DataChanged(object sender, EventArgs e)
		{
			UpdateOneTime();
		}

		private void vDateTimePicker1_DataChanged(object sender, EventArgs e)
		{
			UpdateOneTime();
		}

		/// <summary>
		/// Any user edit, even clearing the box, stops automatic naming for as long as this control
		/// lives.
		/// </summary>
		private void vTextBox1_TextChanged(object sender, EventArgs e)
		{
			if (!_AutoTextModify)
				_HaveNameModify	= true;
		}

		#endregion

		/// <summary>
		/// Each licensed plugin is added with the current rights, and GenListe builds the display
		/// once all items are in.
		/// </summary>
		private void	FillList(Categoriseur Liste)
		{
			JaldaNex.JaldaNex	Licence	= LienSGBDM.SGBDM.Replicateur.CurrentLicence;
			JaldaNex.Rights	Rights	= LienSGBDM.SGBDM.Replicateur.CurrentRights;

			foreach (PluginCronTache C in PluginManager.DefaultManager.CronTasks)
			{
				// Plugins not covered by the current licence are left out of the list.
				if (C.ControlLicence(Licence))
					Liste.AddItem(Rights, C);
			}

			Liste.GenListe();
		}

		/// <summary>
		/// Uses the same preparation and checks as a normal save and returns quietly if they fail.
		/// The test run starts only from DataWrited, so it runs only when the write raises that
		/// event.
		/// </summary>
		public void		SaveAndTest()
		{
			PrepareData();

			if (!CheckData())
				return;
			
			// The handler is attached only for this call and removes itself on the first write, so
			// ordinary saves never launch a test run.
			DataWrited	+= new DataWritedEventHandler(CronTabRecord_DataWrited);

			bool	Handled	= false;
			ThreadLecture_TraitmentComplete(null, null, ref Handled);
		}

		private void CronTabRecord_DataWrited(RecordObjectControl Source, DataWritedEventArgs Args)
		{
			// The window stays open and leaves creation mode so that _Reference holds the new
			// record number used by the launch query.
			Args.CloseWindow	= false;
			Args.KeepInCreation	= false;

			// The task number is taken from the freshly written record before the launch query
			// uses _Reference.
			_Tache.NoTache	= _Reference.ToString();

			DataWrited	-= CronTabRecord_DataWrited;

			// The launch runs as a background treatment owned by the form, with one progress step
			// shown while the service is contacted.
			Traitment	T	= new	Traitment();

			T.Title	= LoadPack.Translate("Test de la tâche");

			T.Stats.AddStep(new	TemplateObjet.ProgressStep(LoadPack.Translate("Lancement de la tâche..."), LoadPack.Translate("La tâche CRON est programmée pour une exécution immédiate et va bientôt démarrer..."), false));


			T.TraitmentProc	+= SaveAndTestTraitment_TraitmentProc;
			T.TraitmentComplete	+= new Traitment.TraitmentCompleteEventHandler(SaveAndTestTraitment_TraitmentComplete);

			T.BeginExecute(FindForm());
		}

		private void SaveAndTestTraitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null && Error == null)
				new	GeneralAlertWindow("", LoadPack.Translate("La tâche a bien été programmée sur le service et va débuter immédiatement !"), Parametre.CurrentUser.Params.Comportement.AlertDurationSec);
		}

		private void SaveAndTestTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			RepMessage	M;

			Stats.ChangeToStep(1, 3);

			Stats.CurrentNbMade	+= 1;
			// Sends the LAUNCHCRON query with the record number to the replication service.
			M	= SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("LAUNCHCRON", Convert.ToString(_Reference)));

			// Any answer other than 250 from the service is raised as an error and ends the test
			// run.
			if ((int)M.AnswerCode != 250)
				throw	new	RepGestionBase.RepException(M);
		}

        /// <summary>
        /// On every tab change the form is copied into _Tache again, and a save instruction is
        /// built from it and then discarded.
        /// </summary>
        private void vTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (vTabControl1.SelectedTab == tabPage2)
            {
                try
                {
                    tabPage2.SuspendLayout();
                    tabPage2.Controls.Clear();
                    string CfgControl = _Tache.PluginInfos.VisualConfigObjectType;

                    // The configuration control is looked up in turn in the calling assembly, this
                    // assembly, by type name, and finally through the plugin manager, using the
                    // part of the type name before the first dot as the plugin name.
                    ICronConfControl Ctrl = (ICronConfControl)Assembly.GetCallingAssembly().CreateInstance(CfgControl);
                    if (Ctrl == null)
                        Ctrl = (ICronConfControl)Assembly.GetExecutingAssembly().CreateInstance(CfgControl);
                    if (Ctrl == null)
                    {
                        Type T = Type.GetType(CfgControl);
                        if (T != null)
                            Ctrl = (ICronConfControl)Activator.CreateInstance(T);
                    }
                    if (Ctrl == null)
                        Ctrl = (ICronConfControl)PluginManager.DefaultManager.CreateInstance(CfgControl.Split('.')[0], CfgControl);

                    if (Ctrl != null)
                    {
                        // An implementation that is not a Control is created but not shown, so its
                        // configuration is never loaded or saved.
                        if (Ctrl is Control)
                        {
                            // The owner profile is passed to the control before it loads its
                            // configuration.
                            Ctrl.PostData(avRechFile2.Choix);
                            Control Crt = (Control)Ctrl;

                            tabPage2.Controls.Add(Crt);

                            // When the control declares a minimum size, the page scrolls instead
                            // of shrinking it below that size.
                            if (Crt.MinimumSize.Height > 0 || Crt.MinimumSize.Width > 0)
                            {
                                tabPage2.AutoScroll = true;
                                tabPage2.AutoScrollMinSize = new System.Drawing.Size(Crt.MinimumSize.Width, Crt.MinimumSize.Height);
                                tabPage2.AutoScrollMargin = new System.Drawing.Size(0, 5);
                            }
                            else
                                tabPage2.AutoScroll = false;

                            Crt.Dock = System.Windows.Forms.DockStyle.Fill;

                            // Loads after docking. The text comes from the database, from
                            // SetPreRecordedParams, or from a previous visit to this tab.
                            Ctrl.LoadFromString(_Tache.Config);
                        }
                    }
                }
                finally
                {
                    tabPage2.ResumeLayout();
                }
            }
            else
            {
                // Leaving the options tab saves the control's state into the task so it is not
                // lost when the control is rebuilt on the next visit.
                if (tabPage2.Controls.Count > 0)
                    _Tache.Config = ((ICronConfControl)tabPage2.Controls[0]).SaveToString();
            }

            PrepareData();
            _Tache.InstructionSave();
        }
	}
}
