using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.AccessControl;

using LoadResources;

using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using logger;

using RepClient;
using RepClient.Utilitaires;

using MelnoBex;

using LienSGBDM;
using RepGestionBase;
using ParamXml;

using JaldaNex;

using ObnoTor;
using ObnoTor.VirtualForms;

using PlugIns;
using Filters;

using ExtractionWindow;

using TemplateObjet;
using TemplateObjet.ParamsControl;

using NetworkLayer;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;

using DesignProgress;

using RepStream = RepClient.RepStream;
using API = TemplateObjet.API;

using ImpressionDirect.Afficheur;
using InfosReaders;

////////////////Définitions////////////////
//	Name	et	Type	-	Description
//	mainRensaren	MelnoBex.VMainMenu	-	-
//	imageList1	ImageList	-	-
//	vButtonSession	MelnoBex.VButton	-	Menu session
//	DiodeRepLink	MelnoBex.VPictureBox	-	-
//	DiodeRepSecure	MelnoBex.VPictureBox	-	-
//	vmMenuItem1	MelnoBex.VMMenuItem	-	-
//	vmMenuItem2	MelnoBex.VMMenuItem	-	-
//	vmMenuItem3	MelnoBex.VMMenuItem	-	-
//	vGroupConnect	MelnoBex.VGroupBox	-	-
//	vContextMenu1	MelnoBex.VContextMenu	-	-
//	vMenuItem2	MelnoBex.VMenuItem	-	-
//	vMenuItem3	MelnoBex.VMenuItem	-	-
//	vMenuItem4	MelnoBex.VMenuItem	-	-
//	vGroupBoxRep	MelnoBex.VGroupBox	-	-
//	vButtonPropReceive	MelnoBex.VButton	Réception des données pour le programme Rensaren
//	vButtonPropSend	MelnoBex.VButton	Émission des données pour le programme Rensaren
//	toolStripBox	MelnoBex.VToolStrip	Barre d'icone des plugins
//	timerRepAntiTimeOut	System.Windows.Forms.Timer	Envoit un message toutes les 5 secondes au TimeOut de l'Identd
//	panel1	MelnoBex.VPanel	-
//	mainNotifyIcon	System.Windows.Forms.NotifyIcon	-
//	timerIsolationMode	System.Windows.Forms.Timer	-
//	vPuce1	VPuceInformative	-
//	vGroupBoxIPS	MelnoBex.VGroupBox	-
//	vPBIPSWaiter	MelnoBex.VPictureBox	-
//	vPVIPSError	MelnoBex.VPictureBox	-
//	timerIPSwaiter	System.Windows.Forms.Timer	-


//////////////Fin Définitions//////////////

namespace Rensaren
{
	public partial class formRensaren : VForm
	{
		#region Composants Windows

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private	MelnoBex.VMainMenu		mainRensaren;
		private	ImageList					imageList1;
		private	MelnoBex.VMMenuItem vmMenuItem1;
		private	MelnoBex.VMMenuItem vmMenuItem2;
		private	MelnoBex.VMMenuItem vmMenuItem3;
		private	MelnoBex.VButton		vButtonSession;
        private MelnoBex.VPictureBox DiodeRepLink;
		private	MelnoBex.VPictureBox		DiodeRepSecure;
		private MelnoBex.VGroupBox vGroupConnect;
		private MelnoBex.VContextMenu vContextMenu1;
		private MelnoBex.VMenuItem vMenuItem2;
		private MelnoBex.VMenuItem vMenuItem3;
		private MelnoBex.VMenuItem vMenuItem4;
		private MelnoBex.VGroupBox vGroupBoxRep;
		private MelnoBex.VToolStrip      toolStripBox;
		private MelnoBex.VButton vButtonPropSend;
		private MelnoBex.VButton vButtonPropReceive;
		private System.Windows.Forms.Timer timerRepAntiTimeOut;
		private MelnoBex.VPanel panel1;
	    private System.Windows.Forms.NotifyIcon mainNotifyIcon;
		private System.Windows.Forms.Timer timerIsolationMode;
		private MelnoBex.VPuceInformative vPuce1;
		private MelnoBex.VGroupBox vGroupBoxIPS;
		private MelnoBex.VPictureBox vPBIPSWaiter;
		private MelnoBex.VPictureBox vPVIPSError;
		private System.Windows.Forms.Timer timerIPSwaiter;


		private Dictionary<string, ProgressAlertWindow> _in_progressw = new Dictionary<string, ProgressAlertWindow>();

		private RepClient.Constantes.RepLinkStatus _LastLinkStatus;

        string _cacheMagName = "";

        PluginManager PlugInManager = PluginManager.DefaultManager;
        bool _resizing = false;

		/// <summary>
		/// Variable utilisé pour dire que le programme est correctement démarré
		/// </summary>
		public bool Started = false;
		#endregion

		SplashWindow _splashWindows = null;

		internal static bool _DoSplash = true;

		// Auto connexion, données capturées de la ligne de commande
		private static NetworkLayer.Utilitaires.VNWURL _AutoConnectURL = null;

		public formRensaren ()
		{
			if (_DoSplash)
			{
				_splashWindows = new SplashWindow ();
				_splashWindows.Show ();

				Application.DoEvents ();
			}

			// Vérification des répertoires
			string lDirName;
			foreach (string lParsing in new string [] {"Cache", "Local", "update-tmp"})
			{
				lDirName = lParsing;

				try
				{
					if (!Directory.Exists (lDirName))
					{
						_CreateDir (lDirName);
					}
				}
				catch (Exception err)
				{
					logs_DialogBox (new LogEntry (err, DateTime.Now, "", LogType.Critical));
					
					return;
				}
			}

		    // Création et nettoyage du répertoire temporaire
		    try
		    {
				foreach (string lName in Directory.GetFiles ("update-tmp"))
				{
					File.Delete (lName);
				}
				foreach (string lName in Directory.GetDirectories ("update-tmp"))
				{
					Directory.Delete (lName, true);
				}
		    }
		    catch (Exception e)
		    {
		        logs_DialogBox (new LogEntry (new UEG_Exception (e, 0, LoadPack.Translate ("Impossible de vider le répertoire «./update-tmp/», assurez-vous d'avoir les droits sur les répertoires «./Local/», «./Cache/» et «./update-tmp/»")), DateTime.Now, "", LogType.Critical));

		        return;
		    }

			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent ();

			mainNotifyIcon.ContextMenu = new ContextMenu();
			mainNotifyIcon.ContextMenu.Popup += new EventHandler(this.ContextMenu_Popup);

			if (!_DoSplash)
			{
    			this.timerRepAntiTimeOut.Interval = 30000;
			}

			ChangeAppTitle(LoadPack.ProductName);
			
			Closing += new System.ComponentModel.CancelEventHandler(this.formRensaren_Closing);

			VForm.ScreenshotGeneralEvent += new System.EventHandler(this.VForm_ScreenshotGeneralEvent);
			VForm.SupportGeneralEvent += new System.EventHandler(this.VForm_SupportGeneralEvent);
			
			WindowsManager.Manager.SetMainWindow (this);
			
			LienSGBDM.SGBDM.Replicateur.AfterLogin += new RepClientLoginEventHandler (Replicateur_AfterLogin);
			LienSGBDM.SGBDM.Replicateur.BeforeDisconnect += new RepClientEventHandler (Replicateur_BeforeDisconnect);
			LienSGBDM.SGBDM.Replicateur.UpdateNeeded += new RepStream.UpdateNeededEventHandler (Replicateur_UpdateNeeded);
			
			InitReplicateurLink ();

			try
			{
			    // Find Plugins
				string PluginDir = Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly ().CodeBase.Replace ("file:///", "").Replace ('/',Path.DirectorySeparatorChar));
	            if (Environment.OSVersion.Platform == PlatformID.Unix)
	                PluginDir = (char)Path.DirectorySeparatorChar + PluginDir;

   				PlugInManager.LookForPlugins (PluginDir, "*.exe", true, new PluginManager.LoadedPluginEventHandler (LoadedPluginChange), true);
    			PlugInManager.LookForPlugins (PluginDir, "*.dll", false, new PluginManager.LoadedPluginEventHandler (LoadedPluginChange), true);

				LoadedPluginChange (PlugInManager, "");

                // Reconstruction des catégories
				FilterComponent.ReconstructBuildinCategories ();
				
				// Tout se met en place (Desktop)
				PlugInManager.InitPlugins ();
				
				// Associer les traitements de sortie des plugins
				foreach (PluginEntry plugEnt in PlugInManager.GetAllEntries ())
				if (plugEnt is PluginMenuEntry)
				{
					plugEnt.CustomInfos = new PluginEntry.CustomInfosEventHandler (this.RefreshToolBarPuces);
				}

				PluginMenuEntry.AlterMenuUI (PlugInManager, mainRensaren.MenuItems);

                // Définition des paramètres en défaut (Fonction virtuelle)
				PlugInManager.SetParamsList (Parametre.Params.Set);

				Parametre.CurrentUser.Params = ParamsValues.CreateFromSet (Parametre.Params.Set, null, "");
				Parametre.CurrentUser.Params ["ParamsVegaLogsMsg"] = LogType.Error;
				UpdateLogsLayer();
			}
			catch (Exception gErr)
			{
				MessageBox.Show (LoadPack.Translate("Erreur au démarrage du programme : ") + gErr.Message, LoadPack.Translate("Erreur"), MessageBoxButtons.OK);
			}
			
			try
			{
			    PlugInManager.Attrib (null, null);
				PluginMenuEntry.SecurityRecurCheckMenuItem (this.mainRensaren.MenuItems, null, null);
			}
			catch (Exception err)
			{
				RensarenLogs.logs.AddEntry (LogType.Critical, new UEG_Exception (err, 0x2000084, new object [] {}));
				
				return;
			}

			Started = true;
		}

		private void _CreateDir (string dir)
		{
			try
			{
				Directory.CreateDirectory (dir);

				try
				{
					_DirectoryAddSecurity (Path.GetFullPath (dir), "Tout le monde");
				}
				catch (System.Security.Principal.IdentityNotMappedException)
				{
					try
					{
						_DirectoryAddSecurity (Path.GetFullPath (dir), "All users");
					}
					catch (System.Security.Principal.IdentityNotMappedException)
					{
						try
						{
							_DirectoryAddSecurity (Path.GetFullPath (dir), "Rensaren");
						}
						catch (System.Security.Principal.IdentityNotMappedException ex)
						{
							throw new Exception (LoadPack.StringFormat ("Impossible de trouver le groupe d'utilisateurs «Rensaren», assurez-vous d'avoir créé ce groupe et que l'utilisateur en cours en soit membre !"), ex);
						}
					}
				}
			}
			catch (Exception err)
			{
				if (Directory.Exists (dir))
				{
					try
					{
						Directory.Delete (dir, false);
					}
					catch
					{
					}
				}

				throw new UEG_Exception (err, 0, new object [] {LoadPack.StringFormat ("Impossible de créer le répertoire «.{1}{0}{1}», assurez-vous d'avoir les droits sur les répertoires «.{1}Local{1}», «.{1}Cache{1}» et «.{1}update-tmp{1}»", dir, Path.DirectorySeparatorChar)});
			}
		}

		public void ChangeAppTitle (string Title)
		{
			Text = Title;
			
			if (Title.Length > 63)
				Title = Title.Substring (0, 62) + "…";
			
			mainNotifyIcon.Text = Title;
		}

		private void LoadedPluginChange (PlugIns.PluginManager Manager, string Filename)
		{
			if (_splashWindows != null)
				_splashWindows.PluginLoaded = Path.GetFileName (Filename);
		}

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
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formRensaren));
            this.components = new System.ComponentModel.Container();
            this.mainRensaren = new MelnoBex.VMainMenu();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.vButtonSession = new MelnoBex.VButton();
            this.DiodeRepLink = new MelnoBex.VPictureBox();
            this.DiodeRepSecure = new MelnoBex.VPictureBox();
            this.vmMenuItem1 = new MelnoBex.VMMenuItem();
            this.vmMenuItem2 = new MelnoBex.VMMenuItem();
            this.vmMenuItem3 = new MelnoBex.VMMenuItem();
            this.vGroupConnect = new MelnoBex.VGroupBox();
            this.vContextMenu1 = new MelnoBex.VContextMenu();
            this.vMenuItem2 = new MelnoBex.VMenuItem();
            this.vMenuItem3 = new MelnoBex.VMenuItem();
            this.vMenuItem4 = new MelnoBex.VMenuItem();
            this.vGroupBoxRep = new MelnoBex.VGroupBox();
            this.vButtonPropReceive = new MelnoBex.VButton();
            this.vButtonPropSend = new MelnoBex.VButton();
            this.toolStripBox = new MelnoBex.VToolStrip();
            this.timerRepAntiTimeOut = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new MelnoBex.VPanel();
            this.vGroupBoxIPS = new MelnoBex.VGroupBox();
            this.vPVIPSError = new MelnoBex.VPictureBox();
            this.vPBIPSWaiter = new MelnoBex.VPictureBox();
            this.vPuce1 = new MelnoBex.VPuceInformative();
            this.mainNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.timerIsolationMode = new System.Windows.Forms.Timer(this.components);
            this.timerIPSwaiter = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.DiodeRepLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiodeRepSecure)).BeginInit();
            this.vGroupConnect.SuspendLayout();
            this.vGroupBoxRep.SuspendLayout();
            this.panel1.SuspendLayout();
            this.vGroupBoxIPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vPVIPSError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vPBIPSWaiter)).BeginInit();
            this.SuspendLayout();
            // 
            // mainRensaren
            // 
            this.mainRensaren.ColorBar = System.Drawing.SystemColors.Highlight;
            this.mainRensaren.IconMenu = this.imageList1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // vButtonSession
            // 
            this.vButtonSession.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSession.BackColor = System.Drawing.SystemColors.Control;
            this.vButtonSession.IconSize = 32;
            this.vButtonSession.ImageFromIconPack = "Ok";
            this.vButtonSession.Location = new System.Drawing.Point(50, 14);
            this.vButtonSession.MultiLineLabel = true;
            this.vButtonSession.Name = "vButtonSession";
            this.vButtonSession.Size = new System.Drawing.Size(24, 15);
            this.vButtonSession.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vButtonSession, "");
            this.vButtonSession.UseVisualStyleBackColor = false;
            this.vButtonSession.Click += new System.EventHandler(this.vButtonSession_Click);
            // 
            // DiodeRepLink
            // 
            this.DiodeRepLink.BackColor = System.Drawing.Color.Transparent;
            this.DiodeRepLink.ImageFromIconPack = null;
            this.DiodeRepLink.Location = new System.Drawing.Point(10, 16);
            this.DiodeRepLink.Name = "DiodeRepLink";
            this.DiodeRepLink.Size = new System.Drawing.Size(12, 12);
            this.DiodeRepLink.TabIndex = 0;
            this.DiodeRepLink.TabStop = false;
            this.vToolTip.SetToolTip(this.DiodeRepLink, "");
            // 
            // DiodeRepSecure
            // 
            this.DiodeRepSecure.BackColor = System.Drawing.Color.Transparent;
            this.DiodeRepSecure.ImageFromIconPack = null;
            this.DiodeRepSecure.Location = new System.Drawing.Point(26, 16);
            this.DiodeRepSecure.Name = "DiodeRepSecure";
            this.DiodeRepSecure.Size = new System.Drawing.Size(12, 12);
            this.DiodeRepSecure.TabIndex = 5;
            this.DiodeRepSecure.TabStop = false;
            this.vToolTip.SetToolTip(this.DiodeRepSecure, "");
            this.DiodeRepSecure.DoubleClick += new System.EventHandler(this.DiodeRepSecure_DoubleClick);
            // 
            // vmMenuItem1
            // 
            this.vmMenuItem1.Image = null;
            this.vmMenuItem1.ImageFromIconPack = null;
            this.vmMenuItem1.Index = -1;
            this.vmMenuItem1.OwnerDraw = true;
            this.vmMenuItem1.Text = "&Informations de connexion";
            // 
            // vmMenuItem2
            // 
            this.vmMenuItem2.Image = null;
            this.vmMenuItem2.ImageFromIconPack = null;
            this.vmMenuItem2.Index = -1;
            this.vmMenuItem2.OwnerDraw = true;
            this.vmMenuItem2.Text = "-";
            // 
            // vmMenuItem3
            // 
            this.vmMenuItem3.Image = null;
            this.vmMenuItem3.ImageFromIconPack = null;
            this.vmMenuItem3.Index = -1;
            this.vmMenuItem3.OwnerDraw = true;
            this.vmMenuItem3.Text = "-";
            // 
            // vGroupConnect
            // 
            this.vGroupConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupConnect.BackColor = System.Drawing.Color.Transparent;
            this.vGroupConnect.Controls.Add(this.DiodeRepSecure);
            this.vGroupConnect.Controls.Add(this.DiodeRepLink);
            this.vGroupConnect.Controls.Add(this.vButtonSession);
            this.vGroupConnect.Location = new System.Drawing.Point(859, 6);
            this.vGroupConnect.Name = "vGroupConnect";
            this.vGroupConnect.Size = new System.Drawing.Size(80, 33);
            this.vGroupConnect.TabIndex = 2;
            this.vGroupConnect.TabStop = false;
            this.vGroupConnect.Text = "Connexion";
            this.vToolTip.SetToolTip(this.vGroupConnect, "");
            // 
            // vContextMenu1
            // 
            this.vContextMenu1.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenu1.IconMenu = null;
            this.vContextMenu1.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItem2,
            this.vMenuItem3,
            this.vMenuItem4});
            // 
            // vMenuItem2
            // 
            this.vMenuItem2.Image = null;
            this.vMenuItem2.ImageFromIconPack = null;
            this.vMenuItem2.Index = 0;
            this.vMenuItem2.OwnerDraw = true;
            this.vMenuItem2.Text = "vMenuItem2";
            // 
            // vMenuItem3
            // 
            this.vMenuItem3.Image = null;
            this.vMenuItem3.ImageFromIconPack = null;
            this.vMenuItem3.Index = 1;
            this.vMenuItem3.OwnerDraw = true;
            this.vMenuItem3.Text = "vMenuItem3";
            // 
            // vMenuItem4
            // 
            this.vMenuItem4.Image = null;
            this.vMenuItem4.ImageFromIconPack = null;
            this.vMenuItem4.Index = 2;
            this.vMenuItem4.OwnerDraw = true;
            this.vMenuItem4.Text = "vMenuItem4";
            // 
            // vGroupBoxRep
            // 
            this.vGroupBoxRep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxRep.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxRep.Controls.Add(this.vButtonPropReceive);
            this.vGroupBoxRep.Controls.Add(this.vButtonPropSend);
            this.vGroupBoxRep.Location = new System.Drawing.Point(766, 6);
            this.vGroupBoxRep.Name = "vGroupBoxRep";
            this.vGroupBoxRep.Size = new System.Drawing.Size(87, 33);
            this.vGroupBoxRep.TabIndex = 1;
            this.vGroupBoxRep.TabStop = false;
            this.vGroupBoxRep.Text = "Propagation";
            this.vToolTip.SetToolTip(this.vGroupBoxRep, "");
            // 
            // vButtonPropReceive
            // 
            this.vButtonPropReceive.IconSize = 32;
            this.vButtonPropReceive.ImageFromIconPack = null;
            this.vButtonPropReceive.Location = new System.Drawing.Point(47, 13);
            this.vButtonPropReceive.MultiLineLabel = true;
            this.vButtonPropReceive.Name = "vButtonPropReceive";
            this.vButtonPropReceive.Size = new System.Drawing.Size(35, 18);
            this.vButtonPropReceive.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vButtonPropReceive, "");
            this.vButtonPropReceive.UseVisualStyleBackColor = true;
            this.vButtonPropReceive.Click += new System.EventHandler(this.vButtonPropReceive_Click);
            // 
            // vButtonPropSend
            // 
            this.vButtonPropSend.IconSize = 32;
            this.vButtonPropSend.ImageFromIconPack = null;
            this.vButtonPropSend.Location = new System.Drawing.Point(6, 13);
            this.vButtonPropSend.MultiLineLabel = true;
            this.vButtonPropSend.Name = "vButtonPropSend";
            this.vButtonPropSend.Size = new System.Drawing.Size(35, 18);
            this.vButtonPropSend.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vButtonPropSend, "");
            this.vButtonPropSend.UseVisualStyleBackColor = true;
            this.vButtonPropSend.Click += new System.EventHandler(this.vButtonPropSend_Click);
            // 
            // toolStripBox
            // 
            this.toolStripBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripBox.AutoSize = false;
            this.toolStripBox.BackColor = System.Drawing.Color.Transparent;
            this.toolStripBox.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripBox.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripBox.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripBox.Location = new System.Drawing.Point(2, 2);
            this.toolStripBox.Name = "toolStripBox";
            this.toolStripBox.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripBox.Size = new System.Drawing.Size(657, 55);
            this.toolStripBox.TabIndex = 0;
            this.toolStripBox.Text = "toolStrip1";
            this.vToolTip.SetToolTip(this.toolStripBox, "");
            // 
            // timerRepAntiTimeOut
            // 
            this.timerRepAntiTimeOut.Enabled = true;
            this.timerRepAntiTimeOut.Interval = 5000;
            this.timerRepAntiTimeOut.Tick += new System.EventHandler(this.timerRepAntiTimeOut_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.vGroupBoxIPS);
            this.panel1.Controls.Add(this.vPuce1);
            this.panel1.Controls.Add(this.toolStripBox);
            this.panel1.Controls.Add(this.vGroupConnect);
            this.panel1.Controls.Add(this.vGroupBoxRep);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(948, 55);
            this.panel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.panel1, "");
            // 
            // vGroupBoxIPS
            // 
            this.vGroupBoxIPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxIPS.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxIPS.Controls.Add(this.vPVIPSError);
            this.vGroupBoxIPS.Controls.Add(this.vPBIPSWaiter);
            this.vGroupBoxIPS.Location = new System.Drawing.Point(721, 6);
            this.vGroupBoxIPS.Name = "vGroupBoxIPS";
            this.vGroupBoxIPS.Size = new System.Drawing.Size(39, 33);
            this.vGroupBoxIPS.TabIndex = 4;
            this.vGroupBoxIPS.TabStop = false;
            this.vGroupBoxIPS.Text = "IPS";
            this.vToolTip.SetToolTip(this.vGroupBoxIPS, "");
            // 
            // vPVIPSError
            // 
            this.vPVIPSError.BackColor = System.Drawing.Color.Transparent;
            this.vPVIPSError.Image = ((System.Drawing.Image)(resources.GetObject("vPVIPSError.Image")));
            this.vPVIPSError.ImageFromIconPack = null;
            this.vPVIPSError.Location = new System.Drawing.Point(4, 7);
            this.vPVIPSError.Name = "vPVIPSError";
            this.vPVIPSError.Size = new System.Drawing.Size(34, 27);
            this.vPVIPSError.TabIndex = 5;
            this.vPVIPSError.TabStop = false;
            this.vToolTip.SetToolTip(this.vPVIPSError, "");
            this.vPVIPSError.Visible = false;
            // 
            // vPBIPSWaiter
            // 
            this.vPBIPSWaiter.BackColor = System.Drawing.Color.Transparent;
            this.vPBIPSWaiter.Image = ((System.Drawing.Image)(resources.GetObject("vPBIPSWaiter.Image")));
            this.vPBIPSWaiter.ImageFromIconPack = null;
            this.vPBIPSWaiter.Location = new System.Drawing.Point(11, 15);
            this.vPBIPSWaiter.Name = "vPBIPSWaiter";
            this.vPBIPSWaiter.Size = new System.Drawing.Size(21, 21);
            this.vPBIPSWaiter.TabIndex = 0;
            this.vPBIPSWaiter.TabStop = false;
            this.vToolTip.SetToolTip(this.vPBIPSWaiter, "");
            this.vPBIPSWaiter.Visible = false;
            // 
            // vPuce1
            // 
            this.vPuce1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vPuce1.BackColor = System.Drawing.SystemColors.Control;
            this.vPuce1.Location = new System.Drawing.Point(642, 12);
            this.vPuce1.Name = "vPuce1";
            this.vPuce1.Puce = MelnoBex.VPuceInformative.TypePuce.Bubble;
            this.vPuce1.Size = new System.Drawing.Size(73, 27);
            this.vPuce1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vPuce1, "Erreurs de réplication !");
            this.vPuce1.Value = 0;
            // 
            // mainNotifyIcon
            // 
            this.mainNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("mainNotifyIcon.Icon")));
            this.mainNotifyIcon.Text = "Rensaren";
            this.mainNotifyIcon.DoubleClick += new System.EventHandler(this.mainNotifyIcon_DoubleClick);
            // 
            // timerIsolationMode
            // 
            this.timerIsolationMode.Interval = 1000;
            this.timerIsolationMode.Tick += new System.EventHandler(this.timerIsolationMode_Tick);
            // 
            // timerIPSwaiter
            // 
            this.timerIPSwaiter.Interval = 2000;
            this.timerIPSwaiter.Tick += new System.EventHandler(this.timerIPSwaiter_Tick);
            // 
            // formRensaren
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(948, 55);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(4000, 110);
            this.Menu = this.mainRensaren;
            this.MinimumSize = new System.Drawing.Size(100, 110);
            this.Name = "formRensaren";
            this.NomDeSauveGarde = "Fenêtre principal";
            this.ShowInTaskbar = true;
            this.Text = "-";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.formRensaren_Load);
            this.Shown += new System.EventHandler(this.formRensaren_Shown);
            this.Resize += new System.EventHandler(this.formRensaren_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.DiodeRepLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiodeRepSecure)).EndInit();
            this.vGroupConnect.ResumeLayout(false);
            this.vGroupBoxRep.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.vGroupBoxIPS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vPVIPSError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vPBIPSWaiter)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void InitReplicateurLink ()
		{
			LienSGBDM.SGBDM.Replicateur.LinkStatusChange += new RepClientEventHandler (Replicateur_LinkStatusChange);
			LienSGBDM.SGBDM.Replicateur.RightsChanged += new RepClientEventHandler (Replicateur_RightsChanged);
			LienSGBDM.SGBDM.Replicateur.ReplicateurStatusInfoChange += new RepStream.ReplicateurStatusInfoChangeEventHandler (Replicateur_ReplicationStatusChange);
			LienSGBDM.SGBDM.Replicateur.CertificateApprove += new RepStream.CertificateApproveEventHandler (Replicateur_CertificateApprove);
			
			LienSGBDM.SGBDM.Replicateur.IsolationModeChanged += new RepClientEventHandler (Replicateur_IsolationModeChanged);
			LienSGBDM.SGBDM.Replicateur.ProgressMessageNotification += new RepStream.ProgressMessageNotificationEventHandler (Replicateur_ProgressMessageNotification);
			LienSGBDM.SGBDM.Replicateur.MessageNotification += new RepStream.MessageNotificationEventHandler (Replicateur_MessageNotification);
			LienSGBDM.SGBDM.Replicateur.UserParamsChanged += new RepStream.UserParamsChangedEventHandler (Replicateur_UserParamsChanged);
			LienSGBDM.SGBDM.Replicateur.BaseParamsChanged += new RepStream.BaseParamsChangedEventHandler (Replicateur_BaseParamsChanged);
		
        }

        #region Answser to IceRepClient events

        void Replicateur_CertificateApprove(RepClient.RepStream Source, System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate, RepClient.OpenConfig Config, ref bool Approved)
        {
            if (Config.ignore_certificate || Config.register_certificate)
            {
                Approved = true;
                return;
            }
            Approved = RepClient.RepStream.LookValidatedCertificate(Certificate, @"local/server-keys.xml");
        }

        void Replicateur_UserParamsChanged(RepClient.RepStream Source, RepClient.RepStream.UserParamsChangedEventArgs Args)
        {
            try
            {
                LoadParams(new ProgressTraitment(), Source);
                
                Replicateur_BaseParamsChanged(Source, new RepClient.RepStream.BaseParamsChangedEventArgs());
            }
            catch (Exception err)
            {
                RensarenLogs.logs.AddError(err);
            }

            BeginInvoke(new RepClient.RepStream.UserParamsChangedEventHandler(this.ReloadParamsNotice), new object [] {Source, Args});
        }

		private void Replicateur_BaseParamsChanged(RepClient.RepStream Source, RepClient.RepStream.BaseParamsChangedEventArgs Args)
		{
			try
			{
				RepClient.RepMessaging.RepConnectedUser lCurrentUser = Source.CurrentUser;
				
				if (lCurrentUser != null)
					if (lCurrentUser.No_Profil != "")
				{
					ReloadForcedFilters (new ProgressTraitment(), lCurrentUser.No_Profil);
				}
			}
			catch (Exception err)
			{
				RensarenLogs.logs.AddError(err);
			}
		}


        private void ReloadParamsNotice(RepClient.RepStream Source, RepClient.RepStream.UserParamsChangedEventArgs Args)
        {
            ApplyOptions();
        }

        void Replicateur_IsolationModeChanged(RepClient.RepStream Replicateur)
        {
            BeginInvoke(new System.Threading.ThreadStart(this.Replicateur_IsolationModeChanged_Invoke));
        }
        void Replicateur_IsolationModeChanged_Invoke()
        {
            DisplayTitleName();
            try
            {
                Parametre.CurrentUser.Params.Drafting = LienSGBDM.SGBDM.Replicateur.CurrentService.IsolatedMode;
            }
            catch
            { }
            
	        Handle_LinkRepStats (LienSGBDM.SGBDM.Replicateur, LienSGBDM.SGBDM.Replicateur.LinkState);
        }

        void Replicateur_MessageNotification(RepClient.RepStream Source, RepClient.RepStream.MessageNotificationEventArgs Args)
        {
            BeginInvoke(new RepClient.RepStream.MessageNotificationEventHandler(this.MsgNotice), new object[] { Source, Args });
        }

        private void MsgNotice(RepClient.RepStream Source, RepClient.RepStream.MessageNotificationEventArgs Args)
        {
            if (Args.Message != "")
            {
                new ObnoTor.GeneralAlertWindow("", Args.Message, Parametre.CurrentUser.Params.Comportement.AlertDurationSec);
            }
        }


        void CloseAllInProgress()
        {

            lock (_in_progressw)
            {
                foreach (string k in _in_progressw.Keys)
                {
                    ProgressAlertWindow s = _in_progressw[k];

                    s.Close();
                }

                _in_progressw.Clear();
            }
        }

        void Replicateur_ProgressMessageNotification(RepClient.RepStream Source, RepClient.RepStream.ProgressMessageNotificationEventArgs Args)
        {
            BeginInvoke(new RepClient.RepStream.ProgressMessageNotificationEventHandler(this.InProgressMsgNotice), new object[] { Source, Args });
        }

        private void InProgressMsgNotice(RepClient.RepStream Source, RepClient.RepStream.ProgressMessageNotificationEventArgs Args)
        {
            ProgressAlertWindow d;

            lock (_in_progressw)
            {
                d = null;

                if (_in_progressw.ContainsKey(Args.Message))
                {
                    d = _in_progressw[Args.Message];
                }

                if (d == null && Args.Progression < 100)
                {
                    d = new ProgressAlertWindow(Args.Message);
                    _in_progressw.Add(Args.Message, d);
                }

                if (d != null)
                {
                    d.PercentMade = Args.Progression;
                    if (d.PercentMade > 99)
                    {
                        _in_progressw.Remove(Args.Message);
                    }
                }
            }
        }

        void Replicateur_RightsChanged(RepClient.RepStream Replicateur)
        {
            BeginInvoke(new System.Threading.ThreadStart(this.ChangedRights));
        }

        void ChangedRights()
        {
            ChangedRights(LienSGBDM.SGBDM.Replicateur.CurrentLicence, LienSGBDM.SGBDM.Replicateur.CurrentRights);
    	}

        void ChangedRights(JaldaNex.JaldaNex CurrentLicence, JaldaNex.Rights CurrentRights)
        {
            try
            {
                PlugInManager.Attrib(CurrentLicence, CurrentRights);
                PluginMenuEntry.SecurityRecurCheckMenuItem(mainRensaren.MenuItems, CurrentLicence, CurrentRights);

                foreach (Form d in ObnoTor.WindowsManager.Manager)
                {
                    _DroitForm(d, CurrentLicence, CurrentRights);
                }

                Construct_ToolBar();
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddWarning(new Exception(LoadResources.LoadPack.Translate("Erreur à l'application des droits à la volée"), ex));
            }
        }

		private void _DroitForm (Form Form, JaldaNex.JaldaNex CurrentLicence, JaldaNex.Rights CurrentRights)
		{
			if (Form is VForm)
			{
				if (((VForm)Form).MainMenu != null)
				{
					PluginMenuEntry.SecurityRecurCheckMenuItem(((VForm)Form).MainMenu.MenuItems, CurrentLicence, CurrentRights);
				}
			
				foreach (Form ChildForm in Form.OwnedForms)
				{
					_DroitForm(ChildForm, CurrentLicence, CurrentRights);
				}
			}
		}

        void Replicateur_ReplicationStatusChange(RepClient.RepStream Replicateur, RepClient.RepMessaging.RepState Infos)
        {
            if (Infos.ServiceID == Replicateur.ReplicateurID)
            {
                Invoke(new System.Threading.ThreadStart(this.UpdateReplicationState));
            }
        }

        void UpdateReplicationState()
        {
            Handle_LinkRepStats(LienSGBDM.SGBDM.Replicateur, LienSGBDM.SGBDM.Replicateur.LinkState);
        }

        void Replicateur_LinkStatusChange(RepClient.RepStream Replicateur)
        {
            if (ForceClose)
            	return;

            if ((Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) == 0)
            {
            	LienSGBDM.SGBDM.ListeConnexions.CloseConnections ();
            	LienSGBDM.SGBDM.ListeConnexions.DbURL = null;
            	
                CloseAllInProgress ();
            }

            try
            {
                if (!Disposing)
                {
                    Invoke(new System.Threading.ThreadStart(this.UpdateReplicateurThings));
                }
            }
            catch
            { }
        }

        #endregion

        private	void Handle_LinkQuality (RepClient.RepStream Replicateur, RepClient.Constantes.RepLinkStatus Status)
		{
		    if (ForceClose)
                return;

			string Puce = "";
			
			if ((Status & RepClient.Constantes.RepLinkStatus.Connected) == 0)
			{
				Puce = LoadPack.Translate ("Aucune liaison");
				
				_DiodeRepSecureImg = LoadPack.Images ("drpl_off");
				DiodeRepSecure.Image = _DiodeRepSecureImg;
			}
			else
			{
				string Cert = LoadPack.Translate ("\nSite distant non authentifié");

				if (Replicateur.ServiceCertificate != null)
				{
					Cert = LoadPack.StringFormat ("\nSite distant authentifié par {0}", X509Utils.GetCertIssuerName (Replicateur.ServiceCertificate));
				}

			
				if ((Status & RepClient.Constantes.RepLinkStatus.Securized) > 0)
				{
					_DiodeRepSecureImg = LoadPack.Images ("drpl_onc");
					DiodeRepSecure.Image = _DiodeRepSecureImg;
					if ((Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.HazardousNetwork) > 0)
					{
						Puce = LoadPack.Translate ("Liaison sécurisée sur réseau suspect" + Cert);
					}
					else
					{
						Puce = LoadPack.Translate ("Liaison sécurisée sur réseau sûr" + Cert);
					}
				}
				else
				{
					_DiodeRepSecureImg = LoadPack.Images ("drpl_on");
					DiodeRepSecure.Image = _DiodeRepSecureImg;
					if ((Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.HazardousNetwork) > 0)
					{
						Puce = LoadPack.Translate ("Liaison non sécurisée sur réseau suspect" + Cert);
					}
					else
					{
						Puce = LoadPack.Translate ("Liaison non sécurisée sur réseau sûr" + Cert);
					}
				}
			}

			vToolTip.SetToolTip(DiodeRepSecure, Puce);
		}

        private void Handle_LinkConnection (RepClient.RepStream Replicateur, RepClient.Constantes.RepLinkStatus Status)
		{
		    if (ForceClose)
                return;

			if ((Status & RepClient.Constantes.RepLinkStatus.Connected) > 0)
			{
				vToolTip.SetToolTip(DiodeRepLink, LoadPack.Translate ("Liaison établie"));
				_DiodeRepLinkImg = LoadPack.Images ("drpl_on");
			}
			else
			{
				vToolTip.SetToolTip(DiodeRepLink, LoadPack.Translate ("Liaison déconnectée"));
				_DiodeRepLinkImg = LoadPack.Images ("drpl_off");
			}

			DiodeRepLink.Image = _DiodeRepLinkImg;
		}
		
		private void DisplayTitleName ()
		{
		    RepClient.RepStream Replicateur = LienSGBDM.SGBDM.Replicateur;
            string tmpstr = LoadPack.ProductName;

			if (Replicateur != null && Replicateur.CurrentService != null && (Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
			{
				if (!Replicateur.CurrentService.IsolatedMode)
				{
					ChangeAppTitle(LoadPack.StringFormat ("{4} - Magasin {2} / Caisse {3} - {0} ({1})", API.FormatString.StylePrenom(Replicateur.CurrentUser.Name), Replicateur.CurrentLicence.Name, _cacheMagName, Replicateur.CurrentToken.CodeCaisse, tmpstr));
					timerIsolationMode.Stop ();
					Handle_LinkQuality (Replicateur, Replicateur.LinkState);
				}
				else
				{
					ChangeAppTitle(LoadPack.StringFormat ("{4} [!!Mode Isolé!!] - Magasin {2} / Caisse {3} - {0} ({1})", API.FormatString.StylePrenom(Replicateur.CurrentUser.Name), Replicateur.CurrentLicence.Name, _cacheMagName, Replicateur.CurrentToken.CodeCaisse, tmpstr));
					timerIsolationMode.Start ();
	
					new ObnoTor.GeneralAlertWindow ("", LoadPack.Translate ("Votre service est en mode isolé (test). Toutes les actions que vous allez entreprendre peuvent être annulées au retour en mode normal !"), Parametre.CurrentUser.Params.Comportement.AlertDurationSec);
				}
			}
			else
			{
				timerIsolationMode.Stop ();
				Handle_LinkQuality (Replicateur, Replicateur.LinkState);
	
				ChangeAppTitle(tmpstr + " - " + LoadPack.Translate ("Hors connexion"));
			}
		}

		void ResizeWithToolBar ()
		{
            if (_resizing)
                return;

            _resizing = true;

            try
            {
		    int lToolBarSize = Convert.ToInt32 (Parametre.CurrentUser.Params ["ToolBarSize"]);
		    int lInterTool = 10;
		    int lToolCornerSize = Height - ClientRectangle.Height;
		    

		    if (lToolBarSize > 32)
                MinimumSize = new Size (MinimumSize.Width, lToolBarSize + lToolCornerSize + lInterTool + 2);
            else
                MinimumSize = new Size (MinimumSize.Width, 32 + lToolCornerSize + lInterTool + 2);
		    
		    MaximumSize = new Size (MaximumSize.Width, MinimumSize.Height);
            Height = MinimumSize.Height;

		    if (lToolBarSize > 32)
                panel1.Height = lToolBarSize + lInterTool;
            else
                panel1.Height = 32 + lInterTool;
            }
            finally
            {
                _resizing = false;
            }
		}

		public void ChangeIconPack (string IconPack)
		{
			LoadPack.LoadIconPack (IconPack);
			
			PluginManager.DefaultManager.SignalThemeChange ();
			
			Construct_ToolBar ();
			PluginMenuEntry.ReloadIconsForMenuItems (mainRensaren.MenuItems);
		}

		public override void UpdateIU ()
		{
		    if (Parametre.Params.DesignMode)
		        return;
		    
			base.UpdateIU ();
			
			Construct_ToolBar ();
			
			PlugInManager.RefreshTitles ();
		}

		void Construct_ToolBar ()
		{
		    if (toolStripBox == null)
		        return;

			toolStripBox.Items.Clear ();
			
		    try
	        {
	            SuspendLayout();
			ResizeWithToolBar ();
			
			if ((LienSGBDM.SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
			{
				int	lToolBarSize = Convert.ToInt32 (Parametre.CurrentUser.Params ["ToolBarSize"]);
				string lToolBarCompo = (string)Parametre.CurrentUser.Params ["ToolBarCompo"];
				foreach (string CompoName in lToolBarCompo.Split ('\n'))
					if (CompoName != "")
				{
					try
					{
						PluginEntry lParsing = PlugInManager.GetPluginEntry (CompoName);
						
						if (lParsing != null)
							if (LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne (lParsing.NeededRights))
								if (lParsing is PluginMenuEntry)
						{
							VToolStripButton vToolbutton = ((PluginMenuEntry)lParsing).GetToolStripItem (lToolBarSize);
							
							if (vToolbutton != null)
							{
								vToolbutton.TextImageRelation = TextImageRelation.ImageAboveText;
								vToolbutton.ImageScaling = ToolStripItemImageScaling.None;
								toolStripBox.Items.Add (vToolbutton);
							}
						}
					}
					catch (Exception gErr)
					{
						RensarenLogs.logs.AddEntry (LogType.Debug, gErr);
					}
				}
			}
		    }
		    finally
		    {
	            ResumeLayout();
		    }
		}

	    void RefreshToolBarPuces (PluginEntry PlugEntry, PluginEntry.CustomInfosEventArgs Infos)
		{
			foreach (ToolStripItem Item in toolStripBox.Items)
				if (Item.Tag == PlugEntry)
    			{
				    (Item as VToolStripButton).PuceText = Infos.TextInfos;
				    
				    Item.Invalidate ();

				    break;
				}
		}


        private void Handle_LinkRepStats (RepClient.RepStream Replicateur, RepClient.Constantes.RepLinkStatus Status)
		{
		    if (ForceClose)
                return;

            if ((Status & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
		    {
				string Puce = LoadPack.Translate ("En marche");
				
			    RepClient.RepMessaging.RepState rs = LienSGBDM.SGBDM.Replicateur.RepAdvancedState.CurrentState;
			    RepClient.RepMessaging.RepState.PropagateWay pw;
			    
			    if (rs != null && rs.IsPropagating > 0)
			    {
				    pw = rs.IsPropagating;
				    if ((pw & RepClient.RepMessaging.RepState.PropagateWay.Send) == 0 || (pw & RepClient.RepMessaging.RepState.PropagateWay.Receive) == 0)
				    {
				        _DiodeRepLinkImg = LoadPack.Images ("drpl_onwr");
					    DiodeRepLink.Image = _DiodeRepLinkImg;
					    if ((pw & RepClient.RepMessaging.RepState.PropagateWay.Send) == 0 && (pw & RepClient.RepMessaging.RepState.PropagateWay.Receive) == 0)
					    {
						    Puce = LoadPack.Translate ("Arrêtée");
					    }
					    else if ((pw & RepClient.RepMessaging.RepState.PropagateWay.Send) > 0)
					    {
						    Puce = LoadPack.Translate ("Envoi des données seulement");
					    }
					    else
					    {
						    Puce = LoadPack.Translate ("Réception des données seulement");
					    }
				    }
				    else
				    {
				        _DiodeRepLinkImg = LoadPack.Images ("drpl_onc");
					    DiodeRepLink.Image = _DiodeRepLinkImg;
				    }
			    }
			    else
			    {
				    _DiodeRepLinkImg = LoadPack.Images ("drpl_onwr");
				    DiodeRepLink.Image = _DiodeRepLinkImg;
				    Puce = LoadPack.Translate ("Niveau supérieur injoignable!");
			    }

			    UpdatePropagateChecker();
		    
		        string HostAndPort = Replicateur.CurrentService.HostName + ":" + Replicateur.Port.ToString();
			    
				if (Replicateur.CurrentService.AliasName != "")
					HostAndPort = Replicateur.ServiceName + " (" + HostAndPort + ")";

				if (Replicateur.CurrentService.IsolatedMode)
					Puce = LoadPack.Translate ("En mode isolé (mode test)!");

				vToolTip.SetToolTip(DiodeRepLink, LoadPack.StringFormat ("Connecté sur {0}\navec un jeton de {1} en tant que {2}/{3}\n\nPropagation des données: {4}", HostAndPort,
				                                                         Replicateur.CurrentToken.OriginalToken.Kind.ToString().ToLower(),
				                                                         API.FormatString.StylePrenom(Replicateur.CurrentUser.Name), Replicateur.CurrentUser.No_Profil, Puce));
		    }
		}


		private void Handle_LinkAuthentification (RepClient.RepStream Replicateur, RepClient.Constantes.RepLinkStatus Status)
		{
			if (ForceClose)
            	return;

		    vGroupBoxRep.Enabled = false;

            if ((Status & RepClient.Constantes.RepLinkStatus.Authentificated) > 0 && Replicateur.CurrentToken != null)
		    {
            	vGroupBoxRep.Enabled = true;
            	
            	vGroupConnect.Text = Replicateur.CurrentUser.ProfilToken.ToString();

				Handle_LinkRepStats (Replicateur, Status);
				ChangedRights (Replicateur.CurrentLicence, Replicateur.CurrentRights);

                UpdateLogsLayer();
                
                WindowsManager.Manager.ResumeAllWindows(Replicateur.CurrentUser.Name.ToLower());
				
	            if (Replicateur.CurrentUser.StartPlugin != "")
				{
					PluginEntry lParsing = PlugInManager.GetPluginEntry (Replicateur.CurrentUser.StartPlugin);
					
					if (lParsing != null)
					{
						if (lParsing.IsDirectLaunchable ())
							lParsing.Launch ();
					}
					else
					{
						RensarenLogs.logs.AddEntry (logger.LogType.Warning, new logger.UEG_Exception (0x2000083, new object[] {Replicateur.CurrentUser.StartPlugin}));
					}
				}

				PlugInManager.NewSessionStarted ();
				
				DisplayTitleName();
			}
			else
			{
				_cacheMagName = "";
				
				DisplayTitleName();

				vGroupConnect.Text = LoadPack.Translate ("Connexion");

				vPuce1.Visible = false;
				vPuce1.Value = 0;
				vToolTip.SetToolTip(vPuce1, "");
				ChangedRights (null, null);
				ApplyOptions ();
				
				
				if (Replicateur.BrokeReason != RepClient.Constantes.RepBrokeReason.NotBroken)
				{
					string Message = EnumDescription.ReturnDescription (Replicateur.BrokeReason);
					
					WindowsManager.Manager.SuspendAllWindows (Replicateur.LastAuthentificatedUser.Name.ToLower ());
					
	                if ((bool)Parametre.CurrentUser.Params ["ParamsRepAutoReconnect"])
	                {
					if (MessageBox.Show (this, Message + "\n" + LoadPack.Translate ("Souhaitez-vous vous reconnecter avec le même profil ?"), LoadPack.Translate ("Déconnecté(e)!"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
					{
						string mdp  = Replicateur.LastPassword;
					
						if (mdp == "")
						{
							Rensaren.Utilitaires.SaisieMdP TmpProfil = new Rensaren.Utilitaires.SaisieMdP ();
							TmpProfil.Profil = Replicateur.LastAuthentificatedUser.Name;
							TmpProfil.StartPosition = FormStartPosition.CenterScreen;
							
							string iprofile = Replicateur.LastAuthentificatedUser.ProfilIcon;
							
							if (iprofile != "")
								TmpProfil.ProfilImg = RepCommon.StringSQL.ImgFromSQL(iprofile);
							
							TmpProfil.ShowDialog (this);
							
							mdp = TmpProfil.mdp.Trim ();
						}
						
						if (mdp != "")
						{
							ConnectionUtilisateur.Connect (this, Replicateur.Host, Replicateur.Port, Replicateur.LastAuthentificatedUser.Name, mdp);
						}
						else
						{
							vButtonSession_Click (this, EventArgs.Empty);
						}
					}
					else
					{
						vButtonSession_Click (this, EventArgs.Empty);
					}
	                }
	                else
	                {
	                	logs_DialogBox(new LogEntry(new Exception (Message), DateTime.Now, "", LogType.Info));
	                	
	                    vButtonSession_Click (this, EventArgs.Empty);
	                }
				}
				else
				{
				    WindowsManager.Manager.SuspendAllWindows ("");
				    WindowsManager.Manager.CloseAllDesactivatedWindows ();
				}
			}
		}

		private void UpdateReplicateurThings ()
		{
            RepClient.RepStream Replicateur = LienSGBDM.SGBDM.Replicateur;

            RepClient.Constantes.RepLinkStatus NStatus = Replicateur.LinkState;

			if (NStatus == _LastLinkStatus)
			    return;

			RepClient.Constantes.RepLinkStatus	ChangeLinkStatus = NStatus ^ _LastLinkStatus;
			try
			{
			    SuspendLayout ();

				if ((ChangeLinkStatus & RepClient.Constantes.RepLinkStatus.Connected) > 0 || (ChangeLinkStatus & RepClient.Constantes.RepLinkStatus.Securized) > 0)
			    {
				    Handle_LinkQuality (Replicateur, NStatus);
			    }

			    if ((ChangeLinkStatus & RepClient.Constantes.RepLinkStatus.Connected) > 0)
			    {
				    Handle_LinkConnection (Replicateur, NStatus);
			    }

			    if ((ChangeLinkStatus & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
			    {
				    Handle_LinkAuthentification (Replicateur, NStatus);
			    }

			    _LastLinkStatus = Replicateur.LinkState;
			}
			catch (Exception gErr)
			{
				RensarenLogs.logs.AddEntry (LogType.Error, gErr);
			}
			finally
			{
			    ResumeLayout ();
			}
		}

		void UpdatePropagateChecker ()
		{
			try
			{
			    SuspendLayout ();

                RepClient.RepStream Replicateur = LienSGBDM.SGBDM.Replicateur;

		        if ((Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
		        {
		            vGroupBoxRep.Enabled = true;

				    JaldaNex.Rights CurrentRights = Replicateur.CurrentRights;
		        
			        if (CurrentRights.ContainsAll (new CSTRights [] {CSTRights.Admin_PauseReceive}))
			        {
				        vButtonPropReceive.Enabled = true;
			        }
			        else
			        {
				        vButtonPropReceive.Enabled = false;
			        }

			        if (CurrentRights.ContainsAll (new CSTRights [] {CSTRights.Admin_PauseSend}))
			        {
				        vButtonPropSend.Enabled = true;
			        }
			        else
			        {
				        vButtonPropSend.Enabled = false;
			        }

				    RepClient.RepMessaging.RepState rs = Replicateur.RepAdvancedState.CurrentState;
				    if (rs != null)
				    {
				        JaldaNex.Token t = Replicateur.CurrentToken;
				        
                        vToolTip.SetToolTip(vPuce1, "");
                        vPuce1.Value = 0;
				        
				        if (t != null && (t.OriginalToken.Kind == TokenKind.Central || t.OriginalToken.Kind == TokenKind.Console))
				        {
			                if (rs.RepErrCount > 0)
			                {
			                    vPuce1.Value = rs.RepErrCount;
                                vToolTip.SetToolTip(vPuce1, LoadPack.StringFormat ("{0} erreurs de réplication !", rs.RepErrCount));
			                }
			                
			                vPuce1.Visible = true;
			            }
			            else
			            {
			                vPuce1.Visible = false;
			            }
				        
				        if ((rs.OptionPropagate & RepClient.RepMessaging.RepState.PropagateWay.Send) > 0)
				        {
					        vButtonPropSend.ImageFromIconPack = "propa_out16on";
					        vToolTip.SetToolTip (vButtonPropSend, LoadPack.Translate ("Stoppe l'envoi des données"));
				        }
				        else
				        {
					        vButtonPropSend.ImageFromIconPack = "propa_out16off";
					        vToolTip.SetToolTip (vButtonPropSend, LoadPack.Translate ("Reprend l'envoi des données"));
				        }

				        if ((rs.OptionPropagate & RepClient.RepMessaging.RepState.PropagateWay.Receive) > 0)
				        {
					        vButtonPropReceive.ImageFromIconPack = "propa_in16on";
					        vToolTip.SetToolTip (vButtonPropReceive, LoadPack.Translate ("Stoppe la réception des données"));
				        }
				        else
				        {
					        vButtonPropReceive.ImageFromIconPack = "propa_in16off";
					        vToolTip.SetToolTip (vButtonPropReceive, LoadPack.Translate ("Reprend la réception des données"));
				        }
                    }
                    else
                    {
				    	vButtonPropReceive.Enabled = false;
				    	vButtonPropSend.Enabled = false;
				    	
				    	vButtonPropReceive.Text = "?";
				    	vButtonPropSend.Text = "?";
				    }
		        }
		        else
		        {
				    vGroupBoxRep.Enabled = false;
                }
            }
            catch
            { }
            finally
            {
    		    ResumeLayout ();
            }
		}

        public override MelnoBex.VMainMenu MainMenu
		{
		    get
		    {
				MelnoBex.VMainMenu	lMainMenu = new MelnoBex.VMainMenu ();
				
				RepClient.RepStream Replicateur = LienSGBDM.SGBDM.Replicateur;
		    	
				// Call All plugins to deploy their menus
				PluginMenuEntry.AlterMenuUI (PlugInManager, lMainMenu.MenuItems);
				
				PluginMenuEntry.SecurityRecurCheckMenuItem (lMainMenu.MenuItems, Replicateur.CurrentLicence, Replicateur.CurrentRights);

				return lMainMenu;
	        }
		}

		void timerIPSwaiter_Tick(object sender, EventArgs e)
		{
		    if (!_WaiterIPS)
		        vPBIPSWaiter.Visible = false;
		    
		    timerIPSwaiter.Stop ();
		}

		void _DirectoryAddSecurity (string Directory, string User)
		{
			RepClient.Utilitaires.InstallUpdates.AddDirectorySecurity(Directory, User, FileSystemRights.FullControl, AccessControlType.Allow);
		}
		#region Icones changing effector

		Image _DiodeRepSecureImg = LoadPack.Images ("drpl_off");
		Image _DiodeRepLinkImg = LoadPack.Images ("drpl_off");
		Image _DiodeRepIsolation = LoadPack.Images ("drpl_isolation");
		#endregion

		private string _No_ProfileCurrent = "";

		#region IPS Status

		private bool _WaiterIPS = false;

		private Regex _ipsRegEx = new Regex (@"\((?<site>[\w]*)\) (?<msg>.*)", RegexOptions.Compiled);
		private Regex _ipsRegExProgress = new Regex (@"(?<table>.*) \((?<size>[0-9]+)\)", RegexOptions.Compiled);

		#endregion

		#region Logging
		
	    System.IO.StreamWriter DiskLogs = null;
	    LogWindow WindowedLogs = null;
		Mutex _LogProtection = new System.Threading.Mutex ();
	    #endregion

#region EventHandler
		#region Logging

		public void UpdateLogsLayer ()
		{
			try
			{
				_LogProtection.WaitOne ();
				
	    	    if (DiskLogs != null)
	    	    {
	    	    	DiskLogs.Close ();
	    	    	
	    	    	DiskLogs = null;
	    	    }
		    
	            RensarenLogs.logs.NewLogDebug -= logs_Disk;
	            RensarenLogs.logs.NewLogNotice -= logs_Disk;
	            RensarenLogs.logs.NewLogWarning -= logs_Disk;
	            RensarenLogs.logs.NewLogError -= logs_Disk;
	            RensarenLogs.logs.NewLogCritical -= logs_Disk;
	
	            RensarenLogs.logs.NewLogDebug -= logs_LaunchDialogBox;
	            RensarenLogs.logs.NewLogNotice -= logs_LaunchDialogBox;
	            RensarenLogs.logs.NewLogWarning -= logs_LaunchDialogBox;
	            RensarenLogs.logs.NewLogError -= logs_LaunchDialogBox;
	            RensarenLogs.logs.NewLogCritical -= logs_LaunchDialogBox;
	
	            RensarenLogs.logs.NewLogDebug -= logs_LaunchWinBox;
	            RensarenLogs.logs.NewLogNotice -= logs_LaunchWinBox;
	            RensarenLogs.logs.NewLogWarning -= logs_LaunchWinBox;
	            RensarenLogs.logs.NewLogError -= logs_LaunchWinBox;
	            RensarenLogs.logs.NewLogCritical -= logs_LaunchWinBox;
	
	            // Gestion des logs
	            LogType TmpDisk = (LogType)Parametre.CurrentUser.Params ["ParamsVegaLogsDisk"];
	            
	            if (TmpDisk <= LogType.Debug)
	                RensarenLogs.logs.NewLogDebug += logs_Disk;
	            if (TmpDisk <= LogType.Info)
	                RensarenLogs.logs.NewLogNotice += logs_Disk;
	            if (TmpDisk <= LogType.Warning)
	                RensarenLogs.logs.NewLogWarning += logs_Disk;
	            if (TmpDisk <= LogType.Error)
	                RensarenLogs.logs.NewLogError += logs_Disk;
	            if (TmpDisk <= LogType.Critical)
	                RensarenLogs.logs.NewLogCritical += logs_Disk;
	
	            LogType TmpWin = (LogType)Parametre.CurrentUser.Params ["ParamsVegaLogsWin"];
	            
	            if (TmpWin <= LogType.Debug)
	                RensarenLogs.logs.NewLogDebug += logs_LaunchWinBox;
	            if (TmpWin <= LogType.Info)
	                RensarenLogs.logs.NewLogNotice += logs_LaunchWinBox;
	            if (TmpWin <= LogType.Warning)
	                RensarenLogs.logs.NewLogWarning += logs_LaunchWinBox;
	            if (TmpWin <= LogType.Error)
	                RensarenLogs.logs.NewLogError += logs_LaunchWinBox;
	            if (TmpWin <= LogType.Critical)
	                RensarenLogs.logs.NewLogCritical += logs_LaunchWinBox;
	
	            LogType TmpMess = (LogType)Parametre.CurrentUser.Params ["ParamsVegaLogsMsg"];
	            
	            if (TmpMess <= LogType.Debug)
	                RensarenLogs.logs.NewLogDebug += logs_LaunchDialogBox;
	            if (TmpMess <= LogType.Info)
	                RensarenLogs.logs.NewLogNotice += logs_LaunchDialogBox;
	            if (TmpMess <= LogType.Warning)
	                RensarenLogs.logs.NewLogWarning += logs_LaunchDialogBox;
	            if (TmpMess <= LogType.Error)
	                RensarenLogs.logs.NewLogError += logs_LaunchDialogBox;
	            if (TmpMess <= LogType.Critical)
	                RensarenLogs.logs.NewLogCritical += logs_LaunchDialogBox;				
			}
			finally
			{
				_LogProtection.ReleaseMutex ();
			}
		}

		void logs_Windowed(LogEntry Entry)
		{
			try
			{
			    _LogProtection.WaitOne ();
			    
                if (WindowedLogs == null)
                {
                    WindowedLogs = WindowsManager.Manager.Open (null, typeof (LogWindow), false) as LogWindow;
					WindowedLogs.Closed += new EventHandler (WindowedLogs_Closed);
                }

                WindowedLogs.PublishLogEntry(Entry);
			}
			finally
			{
				_LogProtection.ReleaseMutex ();
			}
		}
		void WindowedLogs_Closed (object sender, EventArgs e)
		{
			try
			{
				try
				{
					_LogProtection.WaitOne ();
					
					WindowedLogs.Closed -= WindowedLogs_Closed;
					WindowedLogs = null;
				}
				catch
				{}
			}
			finally
			{
				_LogProtection.ReleaseMutex ();
			}
		}
		void logs_LaunchDialogBox (LogEntry Entry)
		{
		    try
		    {
		        if (!ForceClose)
		            Invoke (new LogMsgEventHandler (logs_DialogBox), new object [] {Entry});
		    }
		    catch
		    {}
		}
		void logs_LaunchWinBox (LogEntry Entry)
		{
		    try
		    {
		        if (Visible || mainNotifyIcon.Visible)
		            BeginInvoke (new LogMsgEventHandler (logs_Windowed), new object [] {Entry});
		    }
		    catch
		    {}
		}
		void logs_Disk(LogEntry Entry)
		{
		    string strLog = "";

		    lock (this)
		    {
				try
				{
				    if (DiskLogs == null)
				        DiskLogs = new System.IO.StreamWriter ("./" + LoadPack.ProductName + ".log", true);

				    strLog = string.Format ("[{0}] : {1} : {2}", Entry.Date.ToShortDateString() + " " + Entry.Date.ToLongTimeString(), Entry.Instance, Entry.ExMessage);
				    DiskLogs.WriteLine (strLog);
				    
				    DiskLogs.Flush ();
				}
				catch
				{
				    if (DiskLogs != null)
				        DiskLogs.Close ();
				    
				    DiskLogs = null;
				}
		    }
		}

		void logs_DialogBox(LogEntry Entry)
		{
			try
			{
			    ErrorWindow t = new ErrorWindow ();
			    t.Entry = Entry;
		        
			    t.ShowDialog ();
			}
			catch { }
		}
		#endregion

        private void DiodeRepSecure_DoubleClick(object sender, EventArgs e)
        {
            if (LienSGBDM.SGBDM.Replicateur != null && LienSGBDM.SGBDM.Replicateur.ServiceCertificate != null)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2UI.DisplayCertificate(LienSGBDM.SGBDM.Replicateur.ServiceCertificate);
            }
        }
        private void _sendCtrlRep(NetworkLayer.Comm.VNWPacket Packet)
        {
            DesignProgress.Traitment t = new DesignProgress.Traitment();

            t.Title = LoadPack.Translate("Contrôle de la réplication");

            t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(PauseRep_TraitmentProc);
            t.ContextData = Packet;
            t.BeginExecute(this);
        }

        private void PauseRep_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            LienSGBDM.SGBDM.Replicateur.Send(Source, (NetworkLayer.Comm.VNWPacket)Source.ContextData);
        }

        private void vButtonPropSend_Click(object sender, EventArgs e)
        {
            RepClient.RepMessaging.RepState rs = LienSGBDM.SGBDM.Replicateur.RepAdvancedState.CurrentState;
            if (rs != null)
            {
                if ((rs.OptionPropagate & RepClient.RepMessaging.RepState.PropagateWay.Send) > 0)
                {
                    _sendCtrlRep(NetworkLayer.Comm.VNWPacket.BuildQuery("CTRLREP", "PAUSE SEND"));
                }
                else
                {
                    _sendCtrlRep(NetworkLayer.Comm.VNWPacket.BuildQuery("CTRLREP", "UNPAUSE SEND"));
                }
            }
        }

        private void vButtonPropReceive_Click(object sender, EventArgs e)
        {
            RepClient.RepMessaging.RepState rs = LienSGBDM.SGBDM.Replicateur.RepAdvancedState.CurrentState;
            if (rs != null)
            {
                if ((rs.OptionPropagate & RepClient.RepMessaging.RepState.PropagateWay.Receive) > 0)
                {
                    _sendCtrlRep(NetworkLayer.Comm.VNWPacket.BuildQuery("CTRLREP", "PAUSE RECEIVE"));
                }
                else
                {
                    _sendCtrlRep(NetworkLayer.Comm.VNWPacket.BuildQuery("CTRLREP", "UNPAUSE RECEIVE"));
                }
            }
        }

        bool _requestingPING = false;

        private void timerRepAntiTimeOut_Tick(object sender, EventArgs e)
        {
	    	if (_splashWindows != null)
	    	{
	    		_splashWindows.Close ();
	    		_splashWindows = null;
	    		
    			timerRepAntiTimeOut.Interval = 30000;
	    	}

		    RepClient.RepStream Replicateur = LienSGBDM.SGBDM.Replicateur;
		    if (Replicateur != null)
		    if ((Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
		    {
		    	System.TimeSpan Inactivity = utilitaires.ComputerShutterDown.GetUserInactivity();
		    	
		        if (!_requestingPING)
		        {
		            _requestingPING = true;

		            DesignProgress.Traitment t = new DesignProgress.Traitment(LoadPack.Translate("Notification d'utilisation"));

		            t.QuietTime = 60000 * Parametre.CurrentUser.Params.Comportement.IdleMaxTime;
		            t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(PingTraitment_TraitmentProc);
		            t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(PingTraitment_TraitmentComplete);
		            t.BeginExecute(this);
		        }

				if (Parametre.CurrentUser.Params.Comportement.IdleMaxTime > 0)
					if (Inactivity.TotalMinutes >= Parametre.CurrentUser.Params.Comportement.IdleMaxTime)
					if (Replicateur.ShouldSuspendIdleCheckCounter == 0)
				{
				    Replicateur.Close (RepClient.Constantes.RepBrokeReason.IdleTime);
				}
		    }
        }
        void PingTraitment_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            try
            {
                LienSGBDM.SGBDM.Replicateur.Send(Source, "PING");
            }
            catch
            { }
        }
        void PingTraitment_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            _requestingPING = false;
        }        

        #region Connexion utilisateur

        private void vButtonSession_Click(object sender, EventArgs e)
        {
			ConnectionUtilisateur t = new ConnectionUtilisateur (this);
			
			AddOwnedForm (t);
			
            t.Show();
        }
        #endregion Connexion utilisateur

        #endregion EventHandler

        private void formRensaren_Shown(object sender, EventArgs e)
        {
            if (!RepClient.RepStream.CheckNET4Framework ())
            {
                if (MessageBox.Show(
                        LoadResources.LoadPack.Translate ("Rensaren nécessite une mise à jour de Windows. La mise à jour va démarrer maintenant, si une fenêtre vous demandant confirmation apparait, cliquez sur oui."),
                        LoadResources.LoadPack.Translate("Mise à jour de Windows (.NET)"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                        System.Diagnostics.Process.Start ("dotNetFx40_Full_setup.exe", "/norestart /q");
                }
            }

			int lPort;
			
			if (_AutoConnectURL != null)
			{
				lPort = 3000;
				if (_AutoConnectURL.Port > 0)
					lPort = _AutoConnectURL.Port;
			
				ConnectionUtilisateur.Connect (this, _AutoConnectURL.Host, lPort, _AutoConnectURL.User, _AutoConnectURL.Password);
			
				return;
			}

			if (Parametre.CurrentUser.Params.GetBool ("ParamsAutoConnect"))
			{
				ConnectionUtilisateur.Connect (this, Parametre.CurrentUser.Params.GetString ("ParamsRepLinkHost"),
							(Int16)Convert.ToUInt16 (Parametre.CurrentUser.Params.GetString ("ParamsRepLinkPort")),
							Parametre.CurrentUser.Params.GetString ("ParamsAutoConnectProfil").ToLower (),
							Parametre.CurrentUser.Params.GetString ("ParamsAutoConnectPassword"));
			}
			else
			{
				ConnectionUtilisateur t = new ConnectionUtilisateur ();
				t.ShowOwned (this);
			}
        }

	    private	void mainNotifyIcon_DoubleClick(object sender, EventArgs e)
		{
			Visible = !Visible;
		}


		void ContextMenu_Popup (object sender, EventArgs e)
		{
			RepClient.RepStream Replicateur = LienSGBDM.SGBDM.Replicateur;
			
			PluginMenuEntry.GetGeneralContextMenu(PlugInManager, mainNotifyIcon.ContextMenu.MenuItems);
			PluginMenuEntry.SecurityRecurCheckMenuItem (mainNotifyIcon.ContextMenu.MenuItems, Replicateur.CurrentLicence, Replicateur.CurrentRights);
		}

		public void EnableNotify (bool Enable)
		{
			mainNotifyIcon.Visible = Enable;
		}

		void timerIsolationMode_Tick(object sender, EventArgs e)
		{
			if (DiodeRepSecure.Image == _DiodeRepIsolation)
			{
			    DiodeRepSecure.Image = _DiodeRepSecureImg;
			    DiodeRepLink.Image = _DiodeRepLinkImg;
			}
			else
			{
			    DiodeRepSecure.Image = _DiodeRepIsolation;
			    DiodeRepLink.Image = _DiodeRepIsolation;
			}
	    }

		private void formRensaren_Resize(object sender, EventArgs e)
		{
			// Not when minimized !
			if (WindowState == FormWindowState.Minimized)
				return;
				
			ResizeWithToolBar ();
		}

		#region Local Traitments


		#region Replicateur Things
		private void Replicateur_UpdateNeeded(RepStream Replicateur, RepStream.UpdateNeededEventArgs Args)
		{
		    try
		    {
		    	// Application d'une mise à jour du front-end
		    	if (Args.Reason != RepStream.UpdateReason.Directory && Args.Reason != RepStream.UpdateReason.User)
		    		return;

		        Args.Traitment.Stats[Args.Traitment.Stats.CurrentStepIndex].Title = LoadPack.Translate ("Mise à jour du terminal d'accès...");
		        Args.Traitment.Stats[Args.Traitment.Stats.CurrentStepIndex].Description = LoadPack.Translate ("Le programme a détecté que la version de votre terminal d'accès est trop ancienne et nécessite une mise à jour. Téléchargement en cours...");

		        RepClient.Utilitaires.InstallUpdates Installer = new RepClient.Utilitaires.InstallUpdates (RensarenLogs.logs, Args.Traitment, Replicateur, NetworkLayer.Utilitaires.VNWURL.FromString (Parametre.CurrentUser.Params.GetString("ParamsProxy")));
		        NetworkLayer.Utilitaires.VNWURL RepURL = new NetworkLayer.Utilitaires.VNWURL();

		        RepURL.Host = Replicateur.Host;
		        RepURL.Port = Convert.ToUInt16(Replicateur.Port);

                RepURL.User = Args.User;
                RepURL.Password = Args.Password;

		        string [] newFiles = Installer.Download(Args.Traitment);
		        
		        Args.Traitment.CancelableSleep(2000);

		        if (Installer.UpdateFrontEnd(newFiles, RepURL))
		        {
		            Replicateur.Close();
		            
		            (new Thread(new ThreadStart(this.WaitAMomentAndClose))).Start();
		        }
		    }
		    catch (Exception gErr)
		    {
                throw new UEG_Exception(gErr, 0x20000A6, new object[] { });
		    }
		}

		
		void WaitAMomentAndClose()
		{
			System.Threading.Thread.Sleep (1000);

			((VForm)WindowsManager.Manager.MainWindow).BeginInvoke (new System.Threading.ThreadStart(CloseToUpdate));
		}

		private void CloseToUpdate()
		{
			((VForm)WindowsManager.Manager.MainWindow).ForceClose = true;
			((Form)WindowsManager.Manager.MainWindow).Close ();
		}

		private void VForm_SupportGeneralEvent(object sender, EventArgs e)
		{
			SupportForm SuppF = new SupportForm ();
			
			SuppF.PublishImage (Screenshot.GetScreenShot ());

			SuppF.Owner = this;
            SuppF.ShowOwned();
		}

		private void VForm_ScreenshotGeneralEvent(object sender, EventArgs e)
		{
			Screenshot SShot= new Screenshot ();

			if (sender == this)
				SShot.PublishImage(Screenshot.GetScreenShot());
			else
				SShot.PublishImage(Screenshot.GetWindowShot((VForm)sender));

			SShot.Owner = this;
            SShot.ShowOwned();
		}

        private delegate void InvokeDelegate ();

		void ApplyOptions()
		{
            try
            {
            PlugInManager.ApplyOptions (Parametre.CurrentUser.Params);

		    Parametre.Params.AppliquerTheme ();
        
            if (LienSGBDM.SGBDM.Replicateur == null || LienSGBDM.SGBDM.Replicateur.CurrentUser == null || _No_ProfileCurrent != LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil)
            {
                ((VForm)ObnoTor.WindowsManager.Manager.MainWindow).LoadPosForm ();
                ObnoTor.WindowsManager.Manager.ReloadPosForm ();
                
                if (LienSGBDM.SGBDM.Replicateur != null && LienSGBDM.SGBDM.Replicateur.CurrentUser != null)
                	_No_ProfileCurrent = LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil;
            }

		    // IPS
		    vGroupBoxIPS.Visible = false;

		    if (LienSGBDM.SGBDM.Replicateur.CurrentToken != null &&
		        Parametre.CurrentUser.Params != null && LienSGBDM.SGBDM.Replicateur.CurrentLicence != null)
		    {
		        if (LienSGBDM.SGBDM.Replicateur.CurrentLicence.ContainsAll (JaldaNexOptions.OptionSiteInternet) && Parametre.CurrentUser.Params.GetBool ("ParamsShowIPSIndicator"))
		        {
		            vGroupBoxIPS.Visible = true;
		            vPBIPSWaiter.Visible = false;

		            LienSGBDM.SGBDM.Replicateur.StopInterceptNotice ("IPSNOTICE", new NetworkLayer.Comm.NetworkNoticeHandler(this._HandleIPSStatus));
		            LienSGBDM.SGBDM.Replicateur.InterceptNotice ("IPSNOTICE", new NetworkLayer.Comm.NetworkNoticeHandler(this._HandleIPSStatus));

		            DesignProgress.Traitment DelayedTraitment = new DesignProgress.Traitment();
		            DelayedTraitment.QuietTime = -1;
		            DelayedTraitment.TraitmentProc += delegate(Traitment Source, TemplateObjet.ProgressStats Stats)
		            {
		            	try
		            	{
		                	LienSGBDM.SGBDM.Replicateur.Send((TemplateObjet.ProgressTraitment)Source, "INTERCEPT ON IPSNOTICE");
		                }
		                catch
		                {}
		            	
		                return;
		            };

		            DelayedTraitment.BeginExecute (this);
		        }
		    }
            }
            catch (Exception err)
            {
                RensarenLogs.logs.AddCritical(err);
            }
		}

        private bool _HandleIPSStatus (NetworkLayer.Comm.VNWClient Client, string NoticeHead, string NoticeMsg)
        {
            if (NoticeHead == "IPSNOTICE")
            {
                Match FullCheck = _ipsRegEx.Match (NoticeMsg);

			    if (FullCheck != Match.Empty)
			    {
			        string ExtractedSite = FullCheck.Groups ["site"].Value;
			        string ExtractedMsg = FullCheck.Groups ["msg"].Value;
                
                    BeginInvoke (new ThreadStart(() =>
                    {
				        if (ExtractedMsg.StartsWith ("ERROR:"))
				        {
				            vPVIPSError.Visible = true;
				            vToolTip.SetToolTip (vPVIPSError, LoadPack.StringFormat ("Site {0}", ExtractedSite) + " :" + LoadPack.Translate (ExtractedMsg.Substring (6)));
				        }
				        else
				        {
				            vPVIPSError.Visible = false;

				            if (ExtractedMsg.StartsWith ("START_PUSH "))
				            {
				                _WaiterIPS = true;
				                if (!vPBIPSWaiter.Visible)
				                    vPBIPSWaiter.Visible = true;

				                string tstr = ExtractedMsg.Substring (11);
				                string finalstr;

				                if (_ipsRegExProgress.IsMatch (tstr))
				                {
				                    Match exmatch = _ipsRegExProgress.Match (tstr);
				                    finalstr = LoadPack.StringFormat ("Envoi {0} en cours sur «{1}» ({2})", exmatch.Groups ["table"].Value, ExtractedSite, LoadPack.FormatSize (true, Convert.ToInt32(exmatch.Groups ["size"].Value)));
				                }
				                else
				                {
				                    finalstr = LoadPack.StringFormat ("Envoi {0} en cours sur «{1}»", ExtractedMsg.Substring (11), ExtractedSite);
				                }
				                
				                if (vToolTip.GetToolTip (vPBIPSWaiter) != finalstr)
                                    vToolTip.SetToolTip (vPBIPSWaiter, finalstr);
				            }
				            if (ExtractedMsg == "STOP_PUSH")
				            {
				                _WaiterIPS = false;
				                timerIPSwaiter.Start ();
				            }
				        }
			        }));
			    }
            }

            return false;
        }

		void Replicateur_BeforeDisconnect(RepStream Replicateur)
		{
		    SauvePosForm();

		    Parametre.CurrentUser.ConfortParams = new ParamXml.UtilisateurParam("localuser-none");
        }

		private void LoadParams(TemplateObjet.ProgressTraitment Traitment, RepClient.RepStream Replicateur)
		{
		    try
		    {
		        ParamStock paramStock = new ParamStock(Parametre.Params.Set);
		        Parametre.CurrentUser.Params = paramStock.Load(Traitment, Replicateur.CurrentLicence, LienSGBDM.SGBDM.ListeConnexions, Replicateur.CurrentService.NoMagasin, Replicateur.CurrentUser.No_Profil);
		        Parametre.CurrentUser.Params.Drafting = Replicateur.CurrentService.IsolatedMode;
		        

		        Parametre.CurrentUser.Params.Username = Replicateur.CurrentUser.Name;
            }
            catch (Exception ex)
            {
                throw new System.Exception(LoadResources.LoadPack.Translate("Erreur au chargement des paramètres utilisateur"), ex);
            }
		}

		void Replicateur_AfterLogin (TemplateObjet.ProgressTraitment Traitment, RepClient.RepStream Replicateur, RepClient.RepMessaging.RepConnectedUser Infos)
		{
		    try
		    {
		        LoadParams(Traitment, Replicateur);

				try
				{
		            if (Parametre.CurrentUser.ConfortParams != null)
		                Parametre.CurrentUser.ConfortParams.SauveXml();
				}
				catch (Exception ex)
    			{
    				RensarenLogs.logs.AddEntry(logger.LogType.Warning, new System.Exception(LoadResources.LoadPack.Translate("Erreur à la sauvegarde des paramètres de confort sur la machine locale !"), ex));
    			}

		        try
		        {
		            Parametre.CurrentUser.ConfortParams = new ParamXml.UtilisateurParam("netuser-" + Replicateur.CurrentUser.Name);
		        }
				catch (Exception ex)
    			{
    				RensarenLogs.logs.AddWarning(new System.Exception(LoadResources.LoadPack.Translate("Erreur à la lecture des paramètres de confort sur la machine locale, création des paramètres par défaut..."), ex));

                    Parametre.CurrentUser.ConfortParams = ParamXml.UtilisateurParam.OverwriteIfError("netuser-" + Replicateur.CurrentUser.Name, true);
		        }

		        BeginInvoke(new InvokeDelegate(ApplyOptions));

                ReloadForcedFilters(Traitment, Infos.No_Profil);
		    }
		    catch (Exception err)
		    {
		        RensarenLogs.logs.AddEntry(logger.LogType.Critical, err);
		        LienSGBDM.SGBDM.Replicateur.Close();
		    }
		}

		private void _CheckDbVersion ()
		{
			System.Threading.ThreadStart delProc = null;

			if (LienSGBDM.SGBDM.ListeConnexions.Version_Actuelle < LienSGBDM.SGBDM.ListeConnexions.Version_A_Avoir && NetworkLayer.Comm.VNWNetworks.IsLocalMachine(LienSGBDM.SGBDM.ListeConnexions.DbURL.Host))
			{
				if (delProc == null)
				{
					delProc = new System.Threading.ThreadStart(delegate ()
		            {
						String txtMsg = LoadResources.LoadPack.Translate ("Une mise à jour de votre système de gestion de bases de données est disponible :\r\n");

						if (LienSGBDM.SGBDM.ListeConnexions.Version_Actuelle.Major == LienSGBDM.SGBDM.ListeConnexions.Version_A_Avoir.Major && LienSGBDM.SGBDM.ListeConnexions.Version_Actuelle.Minor <= LienSGBDM.SGBDM.ListeConnexions.Version_A_Avoir.Minor)
						{
							txtMsg += LoadResources.LoadPack.Translate ("Il s'agit d'une mise à jour mineure. Cette opération ne devrait durer que quelques minutes selon la vitesse de vôtre connexion internet.") + "\r\n";
						}
						else
						{
							txtMsg += LoadResources.LoadPack.Translate ("Il s'agit d'une mise à jour majeure qui vous permettra d'utiliser les prochaines versions de Rensaren.") + "\r\n";
							txtMsg += LoadResources.LoadPack.Translate ("Cette opération est longue et peut durer plusieurs heures, Rensaren sera inutilisable durant la mise à jour.") + "\r\n";
						}
						txtMsg += LoadResources.LoadPack.Translate ("Êtes-vous certain de vouloir lancer cette opération maintenant ?");
		            
						if (MessageBox.Show (FindForm (), txtMsg, LoadResources.LoadPack.Translate ("Mise à jour de votre système de gestion de bases de données"), MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
			                System.Diagnostics.Process.Start(Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar+"upgrade_db.exe");
						    LienSGBDM.SGBDM.Replicateur.Close();
		                }
		            });
		        }

		        Invoke (delProc);
			}
        }

		private void ReloadForcedFilters(TemplateObjet.ProgressTraitment traitment, string noProfil)
		{
		    try
		    {
		        RepGestionSQL.SQLDirectReader SQLReader = new RepGestionSQL.SQLDirectReader (LienSGBDM.SGBDM.ListeConnexions, "SELECT datafilters FROM profil WHERE no_profil = '" + (noProfil ?? "").Replace ("'", "''") +"'");
		        SQLReader.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(this.ProfilReading);
		        
		        SQLReader.Execute(traitment, this);

		        // Reload Magasin list
		        LienSGBDM.SGBDM.Magasins = InfosMagasin.CreateFromBase(SQLReader, LienSGBDM.SGBDM.ListeConnexions, new FrontEndFilterComponent());

                BeginInvoke (new ThreadStart(RefreshMag));
		    }
		    catch (Exception gErr)
		    {
		        throw new UEG_Exception (gErr, 0x20000AE, new object [] {});
		    }
		}
		
		void RefreshMag ()
		{
			try
			{
		        _cacheMagName = LienSGBDM.SGBDM.Magasins.GetByNoSafe (LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin).Libelle.Trim ().ToUpper ();
	        }
	        catch
	        {
	            _cacheMagName = "";
	        }
			DisplayTitleName();
		}

		private void ProfilReading(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult ReaderResult)
		{
			string ForcedDataFilter = "";

		    while (ReaderResult.DataReader.Read())
		    {
		        ForcedDataFilter = ReaderResult.DataReader.GetString(0);
		        
		        if (ForcedDataFilter == null)
		            ForcedDataFilter = "";
		    }
		    
		    FrontEndFilterComponent.CurrentSessionFF.LoadFromXML(ForcedDataFilter);
		    new FrontEndFilterComponent().ApplyForcedDataFilters(new FrontEndFilterComponent(), ForcedDataFilter);
        }
		#endregion

		void formRensaren_Load(object sender, EventArgs e)
		{
		    try
		    {
				RepGestionBase.ParamStock lNewUserParam = new RepGestionBase.ParamStock (Parametre.Params.Set);
				
				Parametre.CurrentUser.Params = lNewUserParam.Load (new DesignProgress.Traitment(), null, null, "", "");
				// The base's settings (the messages' level among them) are read at the login: until
				// then, unless the machine's file names it, the messages keep the client's own level.
				if (Equals (Parametre.CurrentUser.Params ["ParamsVegaLogsMsg"], Parametre.Params.Set ["ParamsVegaLogsMsg"].DefaultValue))
					Parametre.CurrentUser.Params ["ParamsVegaLogsMsg"] = LogType.Error;
				
				Handle_LinkQuality (LienSGBDM.SGBDM.Replicateur, 0);
				Handle_LinkConnection (LienSGBDM.SGBDM.Replicateur, 0);
				Handle_LinkAuthentification (LienSGBDM.SGBDM.Replicateur, 0);

                UpdateLogsLayer();

				RensarenLogs.logs.AddNotice(LoadPack.StringFormat ("Démarrage {0} ...", LoadResources.LoadPack.ProductName));
				
				try
				{
        			RepClient.RepStream.CheckPreRequisite (0);
				}
				catch (UEG_Exception ugErr)
				{
				    RensarenLogs.logs.AddCritical(ugErr);
                    
                    Close();
					
					return;
				}
				catch (Exception err)
				{
					RensarenLogs.logs.AddWarning(new System.Exception(LoadPack.Translate("Erreur à la vérification des prérequis !"), err));
				}
		    }
		    catch (Exception gErr)
		    {
				RensarenLogs.logs.AddCritical(gErr);
		    }
		}

		#region Event Handlers

		private void formRensaren_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (ForceClose)
		    {
		        ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.SystemCancel();
		        ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.EndExecute();
		        
				if (Parametre.CurrentUser.ConfortParams != null)
				{
					SauvePosForm ();
					
					Parametre.CurrentUser.ConfortParams.SauveXml ();
					Parametre.CurrentUser.ConfortParams = null;
			    }
			    
				try
				{
				    LienSGBDM.SGBDM.Replicateur.Close();
				}
                catch
                {}
 		    }
		}
		#endregion
		#endregion
	}
}
