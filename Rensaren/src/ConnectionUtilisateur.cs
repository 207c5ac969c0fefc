/*
 * Runs the login window: the user picks a replication service from a combo box, sees that
 * service's user profiles, and signs in with a password. Initialize reads the usual host and port
 * from the user parameters and seeds the combo box. Load then starts the announcer on a separate
 * thread. Each discovery is posted to the UI thread, where NewRepDiscovered merges it into the
 * list and may call SeeProfils. SeeProfils fixes CurrentRep and calls GetProfiles, which fetches
 * profiles on a traitment worker through SureConnect; its completion handler sets the display
 * state and calls UpdateInterface. Profils is shared with the worker under a lock, and
 * _InterfaceChange blocks reloads while the list is edited in code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using logger;
using JaldaNex;
using TemplateObjet;
using ObnoTor;
using MelnoBex;
using RepClient;
using MelnoBex.Templates;
using DesignProgress;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using TemplateObjet.API;
using RepClient.RepMessaging;
using System.Net;
using Rensaren.GestionConnexions;
using Parametre;
using Rensaren.Utilitaires;
using Rensaren.Connexion;
using LienSGBDM;
using RepGestionBase;
using LoadResources;
using System.Threading;
using RepCommon;

namespace Rensaren
{
	/// <summary>
	/// Description résumée de ConnectionUtilisateur.
	/// </summary>
	public class ConnectionUtilisateur : ObnoTor.VForm
	{
		/// <summary>
		/// Tag stored on each profile list item. Username is what Login passes to ProceedLogin and
		/// to the password dialog, and Topic is the second tooltip line built in UpdateInterface.
		/// </summary>
		private class TItemExtraInfo
		{
			public string Username = "";
			public string Topic = "";
			public override string ToString()
			{
				return TemplateObjet.API.FormatString.StylePrenom(this.Username);
			}
            public TItemExtraInfo(string myUsername, string myHelp)
            {
                this.Username = myUsername;
                this.Topic = myHelp;
            }
		}
		/// <summary>
		/// Selects the right-hand panel UpdateInterface shows. Profils shows only the list, Error
		/// shows labelError, and Progress shows the pie chart with vLabelInfos.
		/// </summary>
		private enum ShowType
		{
			Profils,
			Error,
			Progress
		}
		private MelnoBex.Templates.VExplainations vLabel1;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VPictureBox vPictureBox1;
		private MelnoBex.VListView vListView1;
		private MelnoBex.VCheckBox vCheckBoxAP;
        /// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Initialize loads the first six images in a fixed order, and UpdateInterface uses that
		/// order as indexes 0 to 5. If one of them fails to load it is skipped, so the images after
		/// it move down one index. Custom profile icons are appended after them.
		/// </summary>
		private System.Windows.Forms.ImageList ListProfilIcons;
		/// <summary>
		/// Used instead of this form as the owner of the progress traitments whenever this form is
		/// not visible.
		/// </summary>
		private ObnoTor.VForm myParent;
		private MelnoBex.VLabel vExplainations1;
		private MelnoBex.VLabel vLabel3;


        /// <summary>
        /// Source of service discoveries. Its event is wired in Initialize, it is started from Load
        /// on a separate thread, and it is stopped in Dispose.
        /// </summary>
        private RepClient.NewAnnouncer Announcer = new NewAnnouncer(RensarenLogs.logs);

		/// <summary>
		/// Set while NewRepDiscovered rewrites the combo box, so that the selection and checkbox
		/// handlers routed through SeeProfils or GetProfiles do not start a fetch in the middle of
		/// the update.
		/// </summary>
		private bool _InterfaceChange = false;
		/// <summary>
		/// The panel UpdateInterface shows; the completion handler sets it and resets it to Profils
		/// on every completion.
		/// </summary>
		private ShowType _Display = ShowType.Profils;
		private string _DisplayPieTxt = "";
		private int _DisplayPiePerc = 0;
		/// <summary>
		/// Creation time of the form. Discoveries that match the selected service only trigger a
		/// reload once more than 2 seconds have passed since this time.
		/// </summary>
		private DateTime _BeginWindow = DateTime.Now;
        /// <summary>
        /// The service used for the profile fetch and for login. It is only assigned in SeeProfils,
        /// and SureConnect dereferences it without a null check.
        /// </summary>
        private Announce CurrentRep = null;
        /// <summary>
        /// Written in SureConnect's finally after every connection attempt. An empty host means no
        /// service is shown and hides the notify icon.
        /// </summary>
        private X509Certificate2 _CurrentCertificate = null;
        private string _CurrentHost = "";
        private string _UsualHost = "localhost";
        /// <summary>
        /// Overwritten in Initialize from ParamsRepLinkPort; the field initialiser only matters if
        /// that never runs.
        /// </summary>
        private Int16 _UsualPort = 2000;
		private MelnoBex.VComboBox vRepList;
		private MelnoBex.VLabel vLabelRep;
		private MelnoBex.VPictureBox vPBCertif;
		/// <summary>
		/// Supervisor reconnect state copied from the link. UpdateInterface shows "connected" once
		/// this date has passed and a host is set.
		/// </summary>
		private DateTime _RepSupNextDate = new DateTime(2000, 1, 1);
		private string _RepSupLastErrMsg = "";
		private System.Drawing.PieChart.PieChartControl pieChartCtrl;
		private System.Windows.Forms.Label vLabelInfos;
		private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelError;
		private MelnoBex.VPictureBox vPBNotify;
        /// <summary>
        /// True only while the restore question box is open, so a second failure arriving meanwhile
        /// does not open another one.
        /// </summary>
        private bool _UrgencyProposition = false;
		private Utilitaires.UrgencyMode _UrgencyModeWindow = null;

		/// <summary>
		/// Guards _licenceShowned so that only one LicenceBox is open at a time. The flag is set in
		/// the completion handler and cleared when the box closes.
		/// </summary>
		private Mutex _licenceMutex = new Mutex();
		private bool _licenceShowned = false;

        /// <summary>
        /// Written by the profile worker and read by UpdateInterface on the UI thread. Every access
        /// goes through lock(Profils).
        /// </summary>
        List<RepProfil> Profils = new List<RepProfil>();
        /// <summary>
        /// Initialize already builds the controls, calls Start and calls UpdateInterface. The pie
        /// chart is then configured with two slices, done and remaining, and hidden until a
        /// progress state shows it.
        /// </summary>
        public ConnectionUtilisateur(ObnoTor.VForm Parent) : base()
		{
            this.myParent = Parent;
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			this.Initialize();
			// All five per-slice arrays have two entries and must keep the same length.
			// UpdateInterface only replaces Values.
			pieChartCtrl.Texts = new string[2] { "", "" };
			pieChartCtrl.Colors = new System.Drawing.Color[2] { System.Drawing.Color.LimeGreen, System.Drawing.Color.Gold };
			pieChartCtrl.SliceRelativeDisplacements = new float[2] { 0.1F, 0.1F };
			pieChartCtrl.Values = new decimal[2] { 1, 1 };
			pieChartCtrl.ToolTips = new string[2] { LoadPack.Translate("Opération réalisée"), LoadPack.Translate("Traitement restant à être réalisé") };
			pieChartCtrl.EdgeColorType = System.Drawing.PieChart.EdgeColorType.FullContrast;
			pieChartCtrl.ShadowStyle = System.Drawing.PieChart.ShadowStyle.GradualShadow;
			pieChartCtrl.EdgeLineWidth = 1F;
			pieChartCtrl.FitChart = true;
			pieChartCtrl.InitialAngle = -15F;
			pieChartCtrl.SliceRelativeHeight = 0.1F;
			pieChartCtrl.LeftMargin = 10F;
			pieChartCtrl.RightMargin = 10F;
			pieChartCtrl.TopMargin = 10F;
			pieChartCtrl.BottomMargin = 10F;

			vLabelInfos.Visible = false;
			pieChartCtrl.Visible = false;

            // Ties timer1 to the form's lifetime; see ConnectionUtilisateur_Closed.
            this.Closed += new EventHandler(ConnectionUtilisateur_Closed);
		}

		/// <summary>
		/// Stops the 10 second retry timer so that no fetch is started after the window has closed.
		/// </summary>
		private void ConnectionUtilisateur_Closed(object sender, EventArgs e)
		{
			this.timer1.Stop();
		}

        /// <summary>
        /// We need a parameterless constructor for the VS designer and bugs in base class
        /// </summary>
        public ConnectionUtilisateur() : this((WindowsManager.Manager.MainWindow as VForm))
        {
        }

		/// <summary>
		/// The icons must be added before any profile is shown, because UpdateInterface indexes
		/// them by position.
		/// </summary>
		private void Initialize()
		{
			InitializeComponent();

			try
			{
				ListProfilIcons.Images.Add(LoadPack.Images("ProfilCaisse"));
			}
			catch
			{ }
			try
			{
				ListProfilIcons.Images.Add(LoadPack.Images("ProfilCentral"));
			}
			catch
			{ }
			try
			{
				ListProfilIcons.Images.Add(LoadPack.Images("ProfilConsole"));
			}
			catch
			{ }
			try
			{
				ListProfilIcons.Images.Add(LoadPack.Images("ProfilConsultation"));
			}
			catch
			{ }
			try
			{
				ListProfilIcons.Images.Add(LoadPack.Images("ProfilShowroom"));
			}
			catch
			{ }
			try
			{
				ListProfilIcons.Images.Add(LoadPack.Images("ProfilGestion"));
			}
			catch
			{ }
			// The handler only forwards the call to the UI thread; the announcer itself is started
			// later, in Load.
			this.Announcer.ServiceDiscovered +=new AnnouncerRepDiscoverEventHandler(RepAnnounce_RepDiscovered);
            this._UsualHost = ((string)Parametre.CurrentUser.Params["ParamsRepLinkHost"]).ToLower().Trim();
            // The text is parsed as UInt16, so anything outside 0 to 65535 throws; the result is
            // then cast to Int16, which turns, for example, 40000 into -25536.
            this._UsualPort = (Int16)Convert.ToUInt16((string)Parametre.CurrentUser.Params["ParamsRepLinkPort"]);
            if (this._UsualHost == "0.0.0.0")
                this._UsualHost = "";

			this.Start();
		}

		/// <summary>
		/// When a usual host is configured its entry is put at index 0. NewRepDiscovered relies on
		/// this when it replaces index 0 with the usual service's own announcement.
		/// </summary>
		private void Start()
		{
			this.vRepList.Items.Clear();

            if (this._UsualHost != "")
            {
                Announce newHostAnnounce = new Announce(this._UsualHost, this._UsualPort);
                newHostAnnounce.Alias = LoadPack.Translate("Réplicateur usuel");
                this.vRepList.Items.Add(newHostAnnounce);
            }

			this.UpdateInterface();
		}

        /// <summary>
        /// Turns the combo box into a service in this order: the selected item, then an exact match
        /// of the typed text, then the text followed by " *" (the suffix NewRepDiscovered adds to
        /// the usual service), and finally a parse of "host:port" or "host;port". For example,
        /// "Srv1:2500" gives Announce("srv1", 2500), and "srv1" alone gets the default port 3000. A
        /// port that does not parse as Int16 also leaves 3000. The parsed Announce is not added to
        /// the list, and empty text returns null.
        /// </summary>
        private Announce GetSelectedRep()
        {
            if (vRepList.SelectedItem != null)
                return (Announce)vRepList.SelectedItem;
            if (vRepList.Text != "")
            {
                try
                {
                    int idxfound = vRepList.FindStringExact(vRepList.Text.Trim(), 0);
                    if (idxfound > -1)
                        return (Announce)vRepList.Items[idxfound];

                    idxfound = vRepList.FindStringExact(vRepList.Text.Trim() + " *", 0);
                    if (idxfound > -1)
                        return (Announce)vRepList.Items[idxfound];

                    string[] xsplit = vRepList.Text.ToLower().Split(':', ';');
                    string xhost = xsplit[0];
                    int xport = 3000;
                    if (xsplit.Length > 1)
                        try
                        {
                            xport = Convert.ToInt16(xsplit[1]);
                        }
                        catch
                        {
                        }
                    return new Announce(xhost, xport);
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Discoveries can be raised off the UI thread, so they are posted to it with BeginInvoke
        /// and the announcer does not wait for the combo box update.
        /// </summary>
        private void RepAnnounce_RepDiscovered(NewAnnouncer Source, Announce RepFound)
		{
			this.BeginInvoke(new AnnouncerRepDiscoverEventHandler(this.NewRepDiscovered), new object[] {Source, RepFound});
		}

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the result is true either when the usual host
        /// is local and the found host equals this machine's DNS name, or when the found host
        /// equals the usual host. The port is not checked here; callers compare it themselves.
        /// </summary>
        private bool isUsual(Announce FoundedRep)
        {
            if (VNWNetworks.IsLocalHost(this._UsualHost) && FoundedRep.Hostname.ToLower() == Dns.GetHostName().ToLower() || FoundedRep.Hostname.ToLower() == this._UsualHost)
                return true;
            return false;
        }

        /// <summary>
        /// Announcements with an empty host list are ignored. An answer from the usual service on
        /// the usual port replaces the index 0 entry and keeps the selection if it was on the usual
        /// service. Any other service is updated in place when host (case-insensitive) and port
        /// match, or else appended.
        /// </summary>
        private void NewRepDiscovered(NewAnnouncer Source, Announce FoundedRep)
		{
			bool InsertAnnounce = true;

			try
			{
                if (FoundedRep.GetHostsList() == "")
                    return;

				this._InterfaceChange = true;
                if (FoundedRep.Port == this._UsualPort && this.isUsual(FoundedRep))
                {
                    // Cas du rep habituel qui retourne la demande

                    if (FoundedRep.Alias.Trim() == "")
                        FoundedRep.Alias = FoundedRep.ToString();
                    // The " *" suffix marks the usual service as confirmed live, and
                    // GetSelectedRep looks for that suffix when it matches typed text. The
                    // hostname is reset to the configured value so that later isUsual checks keep
                    // matching.
                    FoundedRep.Alias += " *";
                    FoundedRep.Hostname = this._UsualHost;

                    // Read before RemoveAt, because removing the selected item loses the selection
                    // that has to be restored.
                    Announce sel = this.GetSelectedRep();
                    this.vRepList.Items.RemoveAt(0);
                    this.vRepList.Items.Insert(0, FoundedRep);

                    if (sel != null && isUsual(sel))
                    {
                        this.vRepList.Text = FoundedRep.ToString();
                        this.vRepList.SelectedIndex = 0;
                    }
                    InsertAnnounce = false;
                }

                if (InsertAnnounce)
                {
                    bool Found = false;
                    foreach (Announce ann in this.vRepList.Items)
                    {
                        if (ann.Hostname.ToLower() == FoundedRep.Hostname.ToLower() && ann.Port == FoundedRep.Port)
                        {
                            ann.Update(FoundedRep);
                            Found = true;
                            break;
                        }
                    }
                    if (Found == false)
                        this.vRepList.Items.Add(FoundedRep);
                    // Falls back to the first entry when nothing in the box resolves to a service.
                    if (this.GetSelectedRep() == null)
                        this.vRepList.SelectedIndex = 0;
                }
			}
			finally
			{
				// Reset in finally so that an exception during the merge cannot leave every later
				// reload blocked.
				this._InterfaceChange = false;
			}



            // Runs after the flag is reset so that SeeProfils is not blocked. A fresh announcement
            // from the service being viewed refreshes its profiles, but not during the first 2
            // seconds after opening, when Load's own selection already starts a fetch.
            Announce srep = this.GetSelectedRep();
            if (srep != null && FoundedRep.Port == srep.Port)
			{
                if ((VNWNetworks.IsLocalHost(srep.Hostname) && FoundedRep.Hostname.ToLower() == Dns.GetHostName().ToLower() ||
                        FoundedRep.Hostname.ToLower() == srep.Hostname.ToLower()) &&
					(DateTime.Now - this._BeginWindow).TotalSeconds > 2)
                    SeeProfils();
			}
		}

		/// <summary>
		/// The announcer is stopped on every Dispose call, whatever the value of disposing, before
		/// the designer components are released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.Announcer.Stop();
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
            this.components = new System.ComponentModel.Container();
            this.vLabel1 = new MelnoBex.Templates.VExplainations();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vCheckBoxAP = new MelnoBex.VCheckBox();
            this.vPictureBox1 = new MelnoBex.VPictureBox();
            this.vListView1 = new MelnoBex.VListView();
            this.ListProfilIcons = new System.Windows.Forms.ImageList(this.components);
            this.vExplainations1 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vRepList = new MelnoBex.VComboBox();
            this.vLabelRep = new MelnoBex.VLabel();
            this.vPBCertif = new MelnoBex.VPictureBox();
            this.pieChartCtrl = new System.Drawing.PieChart.PieChartControl();
            this.vLabelInfos = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelError = new System.Windows.Forms.Label();
            this.vPBNotify = new MelnoBex.VPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vPBCertif)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vPBNotify)).BeginInit();
            this.SuspendLayout();
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ColorFix = true;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vLabel1.Image = null;
            this.vLabel1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel1.Location = new System.Drawing.Point(66, 16);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(171, 32);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "L\'accès à ce programme nécessite une authentification.";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.InverseColor = true;
            this.vSeparator1.Location = new System.Drawing.Point(13, 48);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(219, 10);
            this.vSeparator1.TabIndex = 3;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(16, 96);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(216, 56);
            this.vLabel2.TabIndex = 9;
            this.vLabel2.Text = "Pour vous authentifier, double-cliquez sur votre profil dans la fenêtre de droite et saisissez le mot de passe dans la fenêtre qui apparait.";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vCheckBoxAP
            // 
            this.vCheckBoxAP.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAP.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vCheckBoxAP.ImageFromIconPack = null;
            this.vCheckBoxAP.Location = new System.Drawing.Point(59, 214);
            this.vCheckBoxAP.Name = "vCheckBoxAP";
            this.vCheckBoxAP.Size = new System.Drawing.Size(173, 16);
            this.vCheckBoxAP.TabIndex = 11;
            this.vCheckBoxAP.Text = "&Afficher les profils hors-site";
            this.vToolTip.SetToolTip(this.vCheckBoxAP, "");
            this.vCheckBoxAP.UseVisualStyleBackColor = false;
            this.vCheckBoxAP.CheckedChanged += new System.EventHandler(this.vCheckBoxAP_CheckedChanged);
            // 
            // vPictureBox1
            // 
            this.vPictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.vPictureBox1.ImageFromIconPack = "PasswordProfil32";
            this.vPictureBox1.Location = new System.Drawing.Point(13, 10);
            this.vPictureBox1.Name = "vPictureBox1";
            this.vPictureBox1.Size = new System.Drawing.Size(50, 40);
            this.vPictureBox1.TabIndex = 2;
            this.vPictureBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.vPictureBox1, "");
            // 
            // vListView1
            // 
            this.vListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vListView1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vListView1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vListView1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.vListView1.ColorGrille = System.Drawing.Color.LightGray;
            this.vListView1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.vListView1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.vListView1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vListView1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vListView1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vListView1.FullRowSelect = true;
            this.vListView1.HeaderImageList = null;
            this.vListView1.HideSelection = false;
            this.vListView1.LargeImageList = this.ListProfilIcons;
            this.vListView1.Location = new System.Drawing.Point(239, 38);
            this.vListView1.MultiSelect = false;
            this.vListView1.Name = "vListView1";
            this.vListView1.Size = new System.Drawing.Size(331, 222);
            this.vListView1.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vListView1, "");
            this.vListView1.UseCompatibleStateImageBehavior = false;
            this.vListView1.DoubleClick += new System.EventHandler(this.vListView1_DoubleClick);
            this.vListView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vListView1_MouseMove);
            this.vListView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vListView1_KeyPress);
            // 
            // ListProfilIcons
            // 
            this.ListProfilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ListProfilIcons.ImageSize = new System.Drawing.Size(48, 48);
            this.ListProfilIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // vExplainations1
            // 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.vExplainations1.ForeColor = System.Drawing.Color.DarkOrange;
            this.vExplainations1.Location = new System.Drawing.Point(16, 56);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(208, 32);
            this.vExplainations1.TabIndex = 4;
            this.vExplainations1.Text = "LocatedServer";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(16, 161);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(216, 40);
            this.vLabel3.TabIndex = 10;
            this.vLabel3.Text = "Si vous êtes de passage sur le site et que vous souhaitez travailler sur un profil" +
                " non listé ci-contre, cochez la case suivante :";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vRepList
            // 
            this.vRepList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vRepList.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vRepList.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vRepList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vRepList.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vRepList.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vRepList.FormattingEnabled = true;
            this.vRepList.Location = new System.Drawing.Point(301, 12);
            this.vRepList.Name = "vRepList";
            this.vRepList.Size = new System.Drawing.Size(216, 21);
            this.vRepList.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vRepList, "");
            this.vRepList.SelectedIndexChanged += new System.EventHandler(this.vRepList_SelectedIndexChanged);
            this.vRepList.Validated += new System.EventHandler(this.vRepList_Validated);
            // 
            // vLabelRep
            // 
            this.vLabelRep.AutoSize = true;
            this.vLabelRep.BackColor = System.Drawing.Color.Transparent;
            this.vLabelRep.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelRep.Location = new System.Drawing.Point(246, 15);
            this.vLabelRep.Name = "vLabelRep";
            this.vLabelRep.Size = new System.Drawing.Size(49, 13);
            this.vLabelRep.TabIndex = 1;
            this.vLabelRep.Text = "Service :";
            this.vToolTip.SetToolTip(this.vLabelRep, "");
            // 
            // vPBCertif
            // 
            this.vPBCertif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vPBCertif.BackColor = System.Drawing.Color.Transparent;
            this.vPBCertif.ImageFromIconPack = "licence";
            this.vPBCertif.Location = new System.Drawing.Point(523, 12);
            this.vPBCertif.Name = "vPBCertif";
            this.vPBCertif.Size = new System.Drawing.Size(24, 21);
            this.vPBCertif.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.vPBCertif.TabIndex = 15;
            this.vPBCertif.TabStop = false;
            this.vToolTip.SetToolTip(this.vPBCertif, "");
            this.vPBCertif.DoubleClick += new System.EventHandler(this.vPictureBox2_DoubleClick);
            // 
            // pieChartCtrl
            // 
            this.pieChartCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pieChartCtrl.BackColor = System.Drawing.SystemColors.Window;
            this.pieChartCtrl.Location = new System.Drawing.Point(268, 114);
            this.pieChartCtrl.Name = "pieChartCtrl";
            this.pieChartCtrl.Size = new System.Drawing.Size(272, 131);
            this.pieChartCtrl.TabIndex = 7;
            this.vToolTip.SetToolTip(this.pieChartCtrl, "");
            this.pieChartCtrl.ToolTips = null;
            // 
            // vLabelInfos
            // 
            this.vLabelInfos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelInfos.BackColor = System.Drawing.SystemColors.Window;
            this.vLabelInfos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.vLabelInfos.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelInfos.Location = new System.Drawing.Point(265, 48);
            this.vLabelInfos.Name = "vLabelInfos";
            this.vLabelInfos.Size = new System.Drawing.Size(275, 63);
            this.vLabelInfos.TabIndex = 8;
            this.vLabelInfos.Text = "-";
            this.vLabelInfos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vToolTip.SetToolTip(this.vLabelInfos, "");
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelError.BackColor = System.Drawing.SystemColors.Window;
            this.labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelError.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelError.Location = new System.Drawing.Point(265, 48);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(275, 197);
            this.labelError.TabIndex = 6;
            this.labelError.Text = "-";
            this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vToolTip.SetToolTip(this.labelError, "");
            // 
            // vPBNotify
            // 
            this.vPBNotify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vPBNotify.BackColor = System.Drawing.Color.Transparent;
            this.vPBNotify.ImageFromIconPack = "propa_out";
            this.vPBNotify.Location = new System.Drawing.Point(546, 12);
            this.vPBNotify.Name = "vPBNotify";
            this.vPBNotify.Size = new System.Drawing.Size(24, 21);
            this.vPBNotify.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.vPBNotify.TabIndex = 16;
            this.vPBNotify.TabStop = false;
            this.vToolTip.SetToolTip(this.vPBNotify, "");
            // 
            // ConnectionUtilisateur
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(580, 268);
            this.Controls.Add(this.vPBNotify);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.vLabelInfos);
            this.Controls.Add(this.pieChartCtrl);
            this.Controls.Add(this.vPBCertif);
            this.Controls.Add(this.vLabelRep);
            this.Controls.Add(this.vRepList);
            this.Controls.Add(this.vSeparator1);
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.vCheckBoxAP);
            this.Controls.Add(this.vListView1);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vPictureBox1);
            this.Controls.Add(this.vLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MustBeHidden = false;
            this.Name = "ConnectionUtilisateur";
            this.SauvePos = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Authentification utilisateur...";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.ConnectionUtilisateur_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vPBCertif)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vPBNotify)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
        #region All Displaying items

        /// <summary>
        /// Must run on the UI thread; SureConnect posts it with BeginInvoke for that reason. All
        /// three panels are hidden first and then only the one chosen by _Display is shown. For
        /// example, _DisplayPiePerc 40 gives the slices {0.40, 0.60}.
        /// </summary>
        void UpdateInterface()
        {
            try
            {
                this.SuspendLayout();

                labelError.Visible = false;
                pieChartCtrl.Visible = false;
                vLabelInfos.Visible = false;

                switch (_Display)
                {
                    case ShowType.Progress:
                        pieChartCtrl.Values = new decimal[2] { (decimal)_DisplayPiePerc / 100.0M, 1M - (decimal)_DisplayPiePerc / 100.0M };
                        pieChartCtrl.Visible = true;

                        vLabelInfos.Text = _DisplayPieTxt;
                        vLabelInfos.Visible = true;

                        pieChartCtrl.Refresh();
                        break;
                    case ShowType.Error:
                        labelError.Visible = true;
                        break;
                }

                // The header text and the notify icon follow _CurrentHost, which SureConnect sets
                // after each connection attempt.
                if (_CurrentHost != "")
                {
                    vExplainations1.Text = LoadPack.StringFormat("Vous affichez les profils de\n{0}", _CurrentHost);
                    vPBNotify.Visible = true;
                }
                else
                {
                    vExplainations1.Text = LoadPack.Translate("Vous n'affichez les profils d'aucun service pour le moment.");
                    vPBNotify.Visible = false;
                }
                if (_CurrentCertificate != null)
                {
                    vPBCertif.ImageFromIconPack = "licence";
                    this.vToolTip.SetToolTip(vPBCertif, LoadPack.StringFormat("Authentifié par {0}", X509Utils.GetCertIssuerName(_CurrentCertificate)));
                }
                else
                {
                    vPBCertif.ImageFromIconPack = "Annuler";
                    this.vToolTip.SetToolTip(vPBCertif, LoadPack.Translate("Site non authentifié"));
                }
                // Shows the disconnected state, with the reason and the time left until the next
                // reconnect, whenever the next attempt date is still in the future or no host is
                // shown.
                if (_RepSupNextDate <= DateTime.Now && _CurrentHost != "")
                {
                    vPBNotify.ImageFromIconPack = "propa_in";
                    this.vToolTip.SetToolTip(vPBNotify, LoadPack.Translate("Actuellement connecté au réseau de réplication"));
                }
                else
                {
                    vPBNotify.ImageFromIconPack = "propa_out";
                    this.vToolTip.SetToolTip(vPBNotify, LoadPack.Translate("Actuellement déconnecté du service superviseur.") + "\n" +
                        LoadPack.StringFormat("Raison: {0}", _RepSupLastErrMsg) + "\n" +
                        LoadPack.StringFormat("Prochaine tentative de reconnexion dans {0}", LoadPack.FormatDuration(_RepSupNextDate - DateTime.Now)));
                }

                // Rebuilt under the lock because the worker thread refills Profils. Profiles with
                // an empty No_Profil are skipped. Profiles from another site are shown only when
                // the checkbox is ticked, so the condition reduces to "same site or checkbox
                // ticked".
                lock (Profils)
                {
                    vListView1.Items.Clear();
                    foreach (RepProfil p in Profils)
                    {
                        if (p.No_Profil != "")
                        {
                            if ((p.Properties & RepProfilProperties.SameSite) > 0 ||
                                (p.Properties & RepProfilProperties.SameSite) == 0 && vCheckBoxAP.Checked)
                            {
                                TItemExtraInfo xTag;
                                ListViewItem i = new ListViewItem(TemplateObjet.API.FormatString.StylePrenom(p.CompleteName));

                                string xHelp = "";
                                // These image indexes match the load order in Initialize: 0
                                // caisse, 1 central, 2 console, 3 consultation, 4 showroom and 5
                                // gestion.
                                switch (p.TokenKind)
                                {
                                    case TokenKind.Consultation:
                                        xHelp = LoadPack.Translate("Profil de consultation");
                                        i.ImageIndex = 3;
                                        break;
                                    case TokenKind.Central:
                                        xHelp = LoadPack.Translate("Profil d'administrateur");
                                        i.ImageIndex = 1;
                                        break;
                                    case TokenKind.Gestion:
                                        xHelp = LoadPack.Translate("Profil de gestion");
                                        i.ImageIndex = 5;
                                        break;
                                    case TokenKind.Showroom:
                                        xHelp = LoadPack.Translate("Profil de showroom");
                                        i.ImageIndex = 4;
                                        break;
                                    case TokenKind.Console:
                                        xHelp = LoadPack.Translate("Accès console");
                                        i.ImageIndex = 2;
                                        break;
                                    default:
                                        i.ImageIndex = 0;
                                        xHelp = LoadPack.Translate("Profil de caisse");
                                        break;
                                }

                                // A custom icon is decoded, appended to the image list and used
                                // through the new last index. If decoding fails, the kind-based
                                // icon is kept.
                                if (p.ProfilIcon != "")
                                {
                                    try
                                    {
                                        this.ListProfilIcons.Images.Add(RepCommon.StringSQL.ImgFromSQL(p.ProfilIcon));
                                        i.ImageIndex = this.ListProfilIcons.Images.Count - 1;
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Later colour assignments win: no tokens left (gray) overrides
                                // another site (orange), which overrides web autologin (violet).
                                // The help text still gets both suffixes.
                                if ((p.Properties & RepProfilProperties.WebAutologIn) > 0)
                                    i.ForeColor = Color.DarkViolet;

                                if ((p.Properties & RepProfilProperties.SameSite) == 0)
                                {
                                    i.ForeColor = Color.DarkOrange;
                                    xHelp += " " + LoadPack.StringFormat("du site {0}", TemplateObjet.API.FormatString.Style(p.SiteName));
                                }
                                if (!p.HaveToken)
                                {
                                    i.ForeColor = Color.LightGray;
                                    xHelp += " " + LoadPack.Translate("(plus de jetons)");
                                }
                                xTag = new TItemExtraInfo(p.CompleteName, xHelp);
                                i.Tag = xTag;
                                this.vListView1.Items.Add(i);
                            }
                        }
                    }
                }
            }
            finally
            {
                this.ResumeLayout(true);
            }
        }

        #endregion

        /// <summary>
        /// The tooltip shows the item text plus its Topic line. It is only reassigned when the text
        /// changes, not on every mouse move over the same item.
        /// </summary>
        private void vListView1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ListViewItem xLVI = vListView1.GetItemAt(e.X, e.Y);
                string xNewToolTip = "";
                if (xLVI != null && xLVI.Tag != null)
                    xNewToolTip = xLVI.Text + "\n" +
                        ((TItemExtraInfo)xLVI.Tag).Topic;
                else
                    xNewToolTip = "";
                if (vToolTip.GetToolTip(vListView1) != xNewToolTip)
                    vToolTip.SetToolTip(vListView1, xNewToolTip);
            }
            catch { }
        }

		/// <summary>
		/// Selecting index 0 raises SelectedIndexChanged, which leads to the first profile fetch.
		/// The announcer is started on a separate thread so loading the form does not wait for it,
		/// and its exceptions are logged rather than shown.
		/// </summary>
		private void ConnectionUtilisateur_Load(object sender, System.EventArgs e)
		{
			if (vRepList.Items.Count > 0)
				vRepList.SelectedIndex = 0;

            new Thread(new ThreadStart(delegate()
            {
                try
                {
                    Announcer.Start();
                    Announcer.Call();
                }
                catch (Exception ex)
                {
                    RensarenLogs.logs.AddError(ex);
                }
            })).Start();
        }

		/// <summary>
		/// The off-site filter changes what the list shows, so the list is fetched again, except
		/// while NewRepDiscovered is updating the combo box.
		/// </summary>
		private void vCheckBoxAP_CheckedChanged(object sender, EventArgs e)
		{
			if (this._InterfaceChange == false)
				this.GetProfiles();
		}

        /// <summary>
        /// Login invoqué par la sélection d'un profil dans la liste des profils
        /// </summary>
        void Login()
		{
            // Places the password dialog centred on the selected item, shows it modally and then
            // calls ProceedLogin with whatever password it holds. ProceedLoginThread skips a blank
            // password. Any exception, including having no selected item, is swallowed.
            SaisieMdP msaisie = new SaisieMdP();
            try
            {
                AddOwnedForm(msaisie);

                // Placement de la fenêtre en position centrale sur la selection
                ListViewItem selectedItem = this.vListView1.SelectedItems[0];
                msaisie.Location = this.vListView1.PointToScreen(new Point(selectedItem.Bounds.X - msaisie.Width / 2, selectedItem.Bounds.Y - msaisie.Height / 2));
                vToolTip.SetToolTip(this.vListView1, "");

                msaisie.Profil = ((TItemExtraInfo)selectedItem.Tag).Username;
                // Shows the same icon as the list item, using the item's index in the shared image
                // list.
                msaisie.ProfilImg = this.ListProfilIcons.Images[selectedItem.ImageIndex];

                msaisie.ShowDialog(this);
                ProceedLogin(((TItemExtraInfo)selectedItem.Tag).Username, msaisie.mdp);
            }
            catch { }
		}

		private void vListView1_DoubleClick(object sender, System.EventArgs e)
		{
			this.Login();
		}

		private void vListView1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter in the list starts the same login as a double-click.
			if (e.KeyChar == '\r')
				this.Login();
		}

		/// <summary>
		/// The timer is stopped here and only restarted by the completion handler for the progress
		/// states. Profils is cleared before the worker starts, so an update during the fetch shows
		/// an empty list.
		/// </summary>
		private void GetProfiles()
		{
			this.timer1.Stop();
			Traitment gp_traitment = new Traitment();
			gp_traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Connexion au service de réplication"),
				LoadPack.Translate("Le programme tente de se connecter au service de réplication sélectionné. Cette opération peut être longue si l'hôte est introuvable sur le réseau.")));
			gp_traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Vérification de sécurité"),
				LoadPack.Translate("Le programme est en train de tenter de s'assurer que le serveur de réplication est bien celui qu'il prétend être...")));
			gp_traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Interrogation du réplicateur..."),
				LoadPack.Translate("Le programme est en train de rétribuer la liste des profils disponibles sur le réplicateur")));

			gp_traitment.TraitmentProc += new Traitment.TraitmentEventHandler(GetProfiles_Thread);
			gp_traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(gp_traitment_TraitmentComplete);

			ObnoTor.VForm parent = this;
			if (this.Visible == false)
				parent = this.myParent;

            lock (Profils)
            {
                this.Profils.Clear();
            }
            gp_traitment.BeginExecute(parent);
		}
		/// <summary>
		/// Runs on the traitment worker. The connection is made without a username, so _SureConnect
		/// opens a new RepStream instead of the shared one, and that stream is always closed in
		/// finally. Answer 250 carries one XML RepProfil per string. Answer 515 is turned into the
		/// code the completion handler treats as the restore offer, and any other answer throws the
		/// server's StrErr.
		/// </summary>
		void GetProfiles_Thread(Traitment Source, ProgressStats ProgressView)
		{
            OpenConfig OutputConn = new OpenConfig();
            RepStream ConnectorStreamModified = null;

            try
            {
                ConnectorStreamModified = this.SureConnect(Source, "", "", OutputConn);

                RepMessage xResult = ConnectorStreamModified.Send(Source, "profiles");

                if ((int)xResult.AnswerCode == 250)
                {
                    //[250][Liste des profiles]
                    lock (Profils)
                    {
                        this.Profils.Clear();
                        foreach (string p in xResult.StringDatas)
                        {
                            this.Profils.Add(SerializableXml<RepClient.RepMessaging.RepProfil>.LoadFromXML(new System.IO.StringReader(p)));
                        }
                    }
                    return;
                }
                if ((int)xResult.AnswerCode == 515)
                    throw new UEG_Exception(33554614);
                throw new Exception(xResult.StrErr);
            }
            catch (UEG_Exception e)
            {
                // Only for this code is OutputConn handed back through ContextReturnData, because
                // the completion handler reads its MagicNumber and KnownNUR to open the licence
                // box.
                if (e.UError.IdErr == 33554491)
                {
                    Source.ContextReturnData = OutputConn;
                }
                throw e;
            }
            catch (Exception e)
            {
                // Any other exception is wrapped with a fixed code, so the completion handler
                // always receives a UEG_Exception from this worker.
                throw new UEG_Exception(e, 33554542);
            }
            finally
            {
                if (ConnectorStreamModified != null)
                    ConnectorStreamModified.Close();
                ConnectorStreamModified = null;
            }
        }

		/// <summary>
		/// Marks every error as handled and chooses the panel from the error code. A failure always
		/// empties the profile list, and UpdateInterface runs at the end in every case.
		/// </summary>
		void gp_traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			ExceptionHandled = true;

			this._Display = ShowType.Profils;
			if (Error != null)
			{
                lock(this.Profils)
                    this.Profils.Clear();
                if (Error is UEG_Exception)
				{
					UEG_Exception gpe = (UEG_Exception)Error;
					switch (gpe.UError.IdErr)
					{
						case 33554491:	// Besoin de créer un enregistrement base de donnée
                            OpenConfig OutputConn = (OpenConfig)Source.ContextReturnData;

                            // Verrou : Assurons qu'une seule licence est affichée en même temps
                            bool ShowLicence = false;
							// Only the first error of this kind opens LicenceBox. While that box
							// is open, later errors of the same kind show their text in the error
							// panel instead.
							this._licenceMutex.WaitOne();
							try
							{
								ShowLicence = !this._licenceShowned;
								this._licenceShowned = true;
							}
							finally
							{
								this._licenceMutex.ReleaseMutex();
							}
							if (ShowLicence)
                                this.InstallLicence(OutputConn.MagicNumber, OutputConn.KnownNUR);
							else
							{
								this._Display = ShowType.Error;
								this.labelError.Text = gpe.Message;
								if (gpe.InnerException != null)
									this.labelError.Text += "\n" + gpe.InnerException.Message;
							}
							break;
						// Each progress code shows its own message and the percentage from the
						// exception's "Progression" data; for example, "75" gives a 0.75/0.25 pie.
						// The restarted timer fires after 10000 ms and calls SeeProfils, which
						// fetches again.
						case 33554592:	// Réplicateur en cours de maintenance
							this._Display = ShowType.Progress;
							this._DisplayPiePerc = Convert.ToInt32(gpe.Data["Progression"]);
							this._DisplayPieTxt = LoadPack.Translate("Ce service de réplication est en train de réaliser une opération de maintenance. Pour sécuriser l'opération, il est momentanément injoignable jusqu'à la fin du traitement.");
							this.timer1.Start();
							break;

						case 33554590:
							this._Display = ShowType.Progress;
							this._DisplayPiePerc = Convert.ToInt32(gpe.Data["Progression"]);
							this._DisplayPieTxt = LoadPack.Translate("Ce service de réplication est en train de sauvegarder ses données. Pour sécuriser l'opération, il est momentanément injoignable jusqu'à la fin du traitement.");
							this.timer1.Start();
							break;

						case 33554591:
							this._Display = ShowType.Progress;
							this._DisplayPiePerc = Convert.ToInt32(gpe.Data["Progression"]);
							this._DisplayPieTxt = LoadPack.Translate("Ce service de réplication est en train de restaurer une base de données, il est actuellement inutilisable jusqu'à la fin de l'opération.");
							this.timer1.Start();
							break;

						case 33554596:
							this._Display = ShowType.Progress;
							this._DisplayPiePerc = Convert.ToInt32(gpe.Data["Progression"]);
							this._DisplayPieTxt = LoadPack.Translate("Ce service de réplication est en train de convertir ses données dans un nouveau format, il est actuellement inutilisable jusqu'à la fin de l'opération.");
							this.timer1.Start();
							break;

						case 33554608:
							this._Display = ShowType.Progress;
							this._DisplayPiePerc = Convert.ToInt32(gpe.Data["Progression"]);
							this._DisplayPieTxt = LoadPack.Translate("Ce service de réplication est en train de rapatrier les données du serveur superviseur, il est actuellement inutilisable jusqu'à la fin de l'opération.");
							this.timer1.Start();
							break;

						case 33554609:
							this._Display = ShowType.Progress;
							this._DisplayPiePerc = Convert.ToInt32(gpe.Data["Progression"]);
							this._DisplayPieTxt = LoadPack.Translate("Ce service de réplication est en train de décompresser la base de donnée reçue, il va procéder à son installation.");
							this.timer1.Start();
							break;

						// The question is asked only when no urgency window is open and no
						// question is pending. The window reference is cleared when
						// ApresParentReactive fires. The display stays on Profils with an empty
						// list.
						case 33554614:	// Demande de mise en route du mode urgence ?
                            if (_UrgencyModeWindow == null && _UrgencyProposition == false)
							{
								_UrgencyProposition = true;
								try
								{
									if (MessageBox.Show(LoadPack.Translate("La base de données de ce service de réplication principal n'est pas intègre et est inutilisable.\nSouhaitez-vous la restaurer ?"),
										gpe.UError.Titre, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
									{
										_UrgencyModeWindow = new Utilitaires.UrgencyMode();

										// Copy current rep host and port
										_UrgencyModeWindow.Host = this.CurrentRep.SenderIP;
										_UrgencyModeWindow.Port = this.CurrentRep.Port;

                                        _UrgencyModeWindow.ApresParentReactive += delegate(object sender, EventArgs e)
                                            {
                                                _UrgencyModeWindow = null;
                                            };
										_UrgencyModeWindow.ShowOwned(this);
									}
								}
								finally
								{
									_UrgencyProposition = false;
								}
							}
							break;

						default:
							this._Display = ShowType.Error;
							this.labelError.Text = gpe.Message;
							if (gpe.InnerException != null)
								this.labelError.Text += "\n" + gpe.InnerException.Message;
							break;
					}
				}
				else
				{
					this._Display = ShowType.Error;
                    this.labelError.Text = Error.Message;
				}
			}

            UpdateInterface();
		}

		/// <summary>
		/// Signature for the dialog callbacks that _SureConnect runs through Parent.Invoke, so that
		/// each dialog opens on the UI thread while the connection loop runs on a worker.
		/// </summary>
		private delegate object AskInConnection(RepClient.RepStream Link, params object[] args);

        /// <summary>
        /// Returns the chosen number, or 0 when cancelled. _SureConnect treats 0 as a refusal and
        /// aborts with RepCaisseBindException.
        /// </summary>
        static object AskForCaisse(RepClient.RepStream Link, params object[] args)
        {
			CaisseBinder CB = new CaisseBinder();
			if (CB.ShowDialog() == DialogResult.OK)
				return CB.NoCaisse;
			else
				return 0;
        }

        /// <summary>
        /// Returns true when the user accepts reusing the number already taken. _SureConnect stores
        /// that as force_register, and false makes it ask for a new number.
        /// </summary>
        static object AskForDuplicateCaisse(RepClient.RepStream Link, params object[] args)
        {
            if (MessageBox.Show((VForm)args[0],
                LoadPack.Translate("Le service de réplication auquel vous essayez de vous connecter a répondu que le numéro de caisse que vous souhaitez attribuer à cette machine est déjà pris.") + " " +
                LoadPack.StringFormat("Souhaitez-vous réellement assigner ce numéro à cette machine ou bien préférez vous attribuer un autre numéro ?", Link.Host),
                "Attention! Numéro de caisse déjà attribué !",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the dialog's Choice, or 0 when it is cancelled or throws. Choice 2 first records
        /// the certificate in local/server-keys.xml. In _SureConnect, 1 retries with
        /// ignore_certificate set, 2 retries, and 0 or 3 rethrow.
        /// </summary>
        static object AskForCertificate(RepClient.RepStream Link, params object[] args)
        {
            try
            {
                CertificatValidation CV = new CertificatValidation((X509Certificate2)args[0]);
                if (CV.ShowDialog() == DialogResult.OK)
                {
                    int Answer = CV.Choice;
                    if (Answer == 2)
                        RepClient.RepStream.ValidateCertificate((X509Certificate2)args[0], @"local/server-keys.xml");
                    return Answer;
                }
            }
            catch (Exception x)
            {
                RensarenLogs.logs.AddError(x);
            }
            return 0;
        }

        /// <summary>
        /// Requires CurrentRep to be set and turns it into a multi-host string; an empty list fails
        /// with "Hôte inconnu". Because an out argument writes straight into LinkHdl, the finally
        /// still sees the connector when _SureConnect throws. It copies that connector's state when
        /// a service was reached and resets the fields otherwise.
        /// </summary>
        private RepClient.RepStream SureConnect(TemplateObjet.ProgressTraitment ConnectTraitment, string Username, string Password, RepClient.OpenConfig OpenConf)
        {
            RepClient.RepStream LinkHdl = null;
            try
            {
                // On génère depuis selectedhost et selectedport un multi-hosts
                string xhosts = this.CurrentRep.GetHostsList();

                if (xhosts == "")
                    throw new Exception(LoadPack.Translate("Hôte inconnu"));

                _SureConnect(this, ConnectTraitment, xhosts, Username, Password, OpenConf, out LinkHdl);
            }
            finally
            {
                if (LinkHdl != null && LinkHdl.CurrentService != null)
                {
                    _CurrentHost = LinkHdl.CurrentService.HostName + ":" + LinkHdl.Port;
                    _CurrentCertificate = LinkHdl.ServiceCertificate;
                    _RepSupLastErrMsg = LinkHdl.RepSupLastConnectError;
                    _RepSupNextDate = LinkHdl.RepSupLastDateReconnect;
                }
                else
                {
                    _CurrentHost = "";
                    _CurrentCertificate = null;
                    _RepSupLastErrMsg = "";
                    _RepSupNextDate = DateTime.Now;
                }
                // Posted rather than called because this runs on traitment worker threads; it is
                // skipped while the form is hidden.
                if (this.Visible)
                    this.BeginInvoke(new InvokeHandler(UpdateInterface));
            }
            return LinkHdl;
        }

		private delegate void InvokeHandlerWithArgs(string Salt);
		private delegate void InvokeHandler();

		/// <summary>
		/// Static login to an explicit host and port without this window, using the same five-step
		/// traitment. No OpenConfig is passed, so _SureConnect creates a fresh one, and a non-empty
		/// Username makes it use the shared SGBDM.Replicateur link.
		/// </summary>
		public static void Connect(ObnoTor.VForm Parent, string Hostname, int Port, string Username, string Password)
		{
			DesignProgress.Traitment login_traitement = GetLoginTraitment();
            login_traitement.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    RepClient.RepStream LinkHdl = null;

                    VNWURL xHostpath = new VNWURL();
                    xHostpath.Host = Hostname;
                    xHostpath.Port = (UInt16)Port;

                    _SureConnect(Parent, Source, xHostpath.ToString(false), Username, Password, null, out LinkHdl);
                };
			login_traitement.BeginExecute(Parent);
		}

		/// <summary>
		/// Retries until an attempt succeeds or an error is rethrown, checking for cancellation
		/// before each attempt. A bound caisse number goes through the two dialogs; for example,
		/// number 12 reported as taken asks whether to force it, Yes retries with force_register
		/// and No asks for another number. Certificate prompts, and the two maintenance codes when
		/// a username is given, also retry.
		/// </summary>
		private static void _SureConnect(ObnoTor.VForm Parent, TemplateObjet.ProgressTraitment ConnectTraitment, string MultiHosts, string Username, string Password, RepClient.OpenConfig OpenConf, out RepClient.RepStream Connector)
		{
			Connector = null;
			if (OpenConf == null)
				OpenConf = new OpenConfig();

			bool IncompleteConnect = true;
			while (IncompleteConnect)
			{
				ConnectTraitment.CancelCheck();
				IncompleteConnect = false;

				try
				{
					lock (new object())
					{
						// A named login reuses the shared SGBDM.Replicateur link: it closes it,
						// points its id file at "computer-id" next to the executable, and reopens
						// it. An anonymous call, such as the profile fetch, gets its own new
						// RepStream.
						if (Username != "")
						{
							Connector = SGBDM.Replicateur;
                            Connector.OverrideIdFilename = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar + "computer-id";
							Connector.Close();
                            Connector.DisableZipping = !Parametre.CurrentUser.GetBool("ParamsRepLinkActivateZip");
                            Connector.OpenMultiHosts(ConnectTraitment, MultiHosts, Username, Password, OpenConf);
						}
						else
						{
							if (Connector != null)
								Connector.Close();
							Connector = new RepStream();
                            Connector.DisableZipping = !Parametre.CurrentUser.GetBool("ParamsRepLinkActivateZip");
							Connector.OpenMultiHosts(ConnectTraitment, MultiHosts, "", "", OpenConf);
						}
					}
				}
				catch (RepCaisseBindException)
				{
					IncompleteConnect = true;
                    OpenConf.force_register = false;
                    // The duplicate question is only asked when a number was already chosen; a
                    // zero number goes straight to AskForCaisse.
                    if (OpenConf.no_caisse != 0)
                        OpenConf.force_register = (bool)Parent.Invoke(new AskInConnection(AskForDuplicateCaisse), new object[] { Connector, new object[] { Parent } });
                    if (OpenConf.force_register == false)
                    {
                        OpenConf.no_caisse = (int)Parent.Invoke(new AskInConnection(AskForCaisse), new object[] { Connector, new object[0] });
                        if (OpenConf.no_caisse == 0)
                            throw new RepCaisseBindException();
                    }
				}
				catch (UEG_Exception e)
				{
					if (e.UError.IdErr == 33554578)	// No certificate has been provided yet
					{
						int ret = (int)Parent.Invoke(new AskInConnection(AskForCertificate), new object[] { Connector, new object[] { Connector.ServiceCertificate } });
						if (ret == 0 || ret == 3)
							throw e;
						else
						{
                            if (ret == 1)
                                OpenConf.ignore_certificate = true;
							IncompleteConnect = true;
						}
					}
					else if (e.UError.IdErr == 33554592 && Username != "")
					{
						// The current step's text is swapped for a waiting message during a 5
						// second pause (50 × 100 ms, checking for cancellation each time) and then
						// restored before the retry.
						string t = ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Title;
						string d = ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Description;
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Title = LoadPack.Translate("Attente service de réplication...");
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Description = LoadPack.Translate("Le service de réplication auquel vous essayez de vous connecter est en train de réaliser une opération de maintenance. Merci de bien vouloir patienter");
						ConnectTraitment.Stats.Invalidate();
						for (int x = 0; x < 50; x++)
						{
							Thread.Sleep(100);
							ConnectTraitment.CancelCheck();
						}
						IncompleteConnect = true;
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Title = t;
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Description = d;
						ConnectTraitment.Stats.Invalidate();
					}
					else if (e.UError.IdErr == 33554596 && Username != "")
					{
						string t = ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Title;
						string d = ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Description;
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Title = LoadPack.Translate("Attente service de réplication...");
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Description = LoadPack.Translate("Le service de réplication auquel vous essayez de vous connecter est en train de réaliser une opération de maintenance. Merci de bien vouloir patienter");
						ConnectTraitment.Stats.Invalidate();
						for (int x = 0; x < 50; x++)
						{
							Thread.Sleep(100);
							ConnectTraitment.CancelCheck();
						}
						IncompleteConnect = true;
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Title = t;
						ConnectTraitment.Stats[ConnectTraitment.Stats.CurrentStepIndex].Description = d;
						ConnectTraitment.Stats.Invalidate();
					}
					else
						throw e;
				}
			}
		}

		/// <summary>
		/// Opens LicenceBox without blocking, for the current service's host list with the given
		/// Salt and oldNUR. Closing it clears the single-box flag in install_licence_Closed.
		/// </summary>
		public void InstallLicence(string Salt, int oldNUR)
		{
			LicenceBox vg = new LicenceBox(this.CurrentRep.GetHostsList(), Salt, oldNUR);
			vg.Owner = this;
			vg.Closed += new EventHandler(this.install_licence_Closed);
			vg.ShowOwned();
		}

		private void install_licence_Closed(object sender, System.EventArgs e)
		{
			this._licenceMutex.WaitOne();
			try
			{
				// Cleared under the same mutex the completion handler uses, so a later error of
				// that kind can open a new box.
				this._licenceShowned = false;
			}
			finally
			{
				this._licenceMutex.ReleaseMutex();
			}

			Form sv = (Form)sender;
			// After an OK result the profile fetch is retried on the same service.
			if (sv.DialogResult == DialogResult.OK)	// Mise à jour inscription effectuée, on tente la connexion soft
				this.GetProfiles();
		}

		private void ProceedLoginThread(Traitment Source, ProgressStats ProgressView)
		{
			// ContextData is the two-element array {Username, MdP} built in ProceedLogin. A blank
			// password skips the connection, so the traitment ends without error and without
			// authentication, and login_TraitmentComplete keeps the form open.
			string Profil = (string)((object[])Source.ContextData)[0];
			string mdp = (string)((object[])Source.ContextData)[1];
			if (mdp.Trim() != "")                       // Aucune porte d'entrée sans mot de passe
			{
                // Serialises logins started from this form, since every named connection reuses
                // the same shared link.
                lock (this)
                {
                    this.SureConnect(Source, Profil, mdp, null);
                }
            }
		}

		/// <summary>
		/// Shared by ProceedLogin and the static Connect. It builds a new five-step traitment on
		/// each call.
		/// </summary>
		private static Traitment GetLoginTraitment()
		{
			Traitment traitement = new Traitment();
			traitement.Title = LoadPack.Translate("Connexion au service...");

			traitement.Stats.AddStep(new ProgressStep(LoadPack.Translate("Connexion au service de réplication"),
				LoadPack.Translate("Le programme tente de se connecter au service de réplication sélectionné. Cette opération peut être longue si l'hôte est introuvable sur le réseau.")));
			traitement.Stats.AddStep(new ProgressStep(LoadPack.Translate("Vérification de sécurité"),
				LoadPack.Translate("Le programme est en train de tenter de s'assurer que le serveur de réplication est bien celui qu'il prétend être...")));
			traitement.Stats.AddStep(new ProgressStep(LoadPack.Translate("Authentification"),
				LoadPack.Translate("Connexion établie, une demande d'authentification utilisateur à ce réplicateur est en cours...")));
			traitement.Stats.AddStep(new ProgressStep(LoadPack.Translate("Recherche de mise à jour"),
				LoadPack.Translate("Le programme s'assure que vous utilisez une version compatible avec celle du service de réplication, et procède à la mise à jour au besoin...")));
			traitement.Stats.AddStep(new ProgressStep(LoadPack.Translate("Retrait des paramètres utilisateur"),
				LoadPack.Translate("Vos données de profil (thème graphique, couleurs, réglages personnalisés) sont en cours de téléchargement.")));

			traitement.QuietTime = 10;

			return traitement;
		}

        #region Elements d'interface et autres...

        /// <summary>
        /// When this window is hidden the progress is owned by myParent. The credentials travel as
        /// ContextData to ProceedLoginThread.
        /// </summary>
        private void ProceedLogin(string Username, string MdP)
		{
            Traitment gp_traitment = GetLoginTraitment();
			gp_traitment.TraitmentProc += new Traitment.TraitmentEventHandler(ProceedLoginThread);
			gp_traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(login_TraitmentComplete);

			ObnoTor.VForm parent = this;
			if (this.Visible == false)
				parent = this.myParent;
			gp_traitment.BeginExecute(parent, new object[] { Username, MdP });
		}

		private void login_TraitmentComplete(Traitment Source, Exception ex, ref bool Handled)
		{
			// The window closes only when there was no error and the shared link has the
			// Authentificated flag. Handled is left unchanged here.
			if ((ex == null) && (SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
			{
				this.Close();
			}
		}

        /// <summary>
        /// Double-clicking the certificate icon opens the standard certificate viewer; nothing
        /// happens while no certificate is held.
        /// </summary>
        private void vPictureBox2_DoubleClick(object sender, EventArgs e)
        {
            X509Certificate2 xc = _CurrentCertificate;
            if (xc != null)
                X509Certificate2UI.DisplayCertificate(xc);
        }

        private void timer1_Tick(object sender, EventArgs e)
		{
			// Only started for the progress states, so each tick fetches again until the service
			// answers with profiles or another error.
			this.SeeProfils();
		}

		private void vRepList_Validated(object sender, EventArgs e)
		{
            // Text typed into the combo box triggers a fetch only when it resolves to a different
            // host than CurrentRep, or when no service has been chosen yet.
            if (CurrentRep == null || !CurrentRep.IsSameHost(GetSelectedRep()))
                this.SeeProfils();
		}

        /// <summary>
        /// Keeps the previous CurrentRep when the combo box resolves to nothing, so empty text
        /// still refreshes the last service. The fetch is skipped while NewRepDiscovered is
        /// updating the list.
        /// </summary>
        private void SeeProfils()
        {
            if (this.GetSelectedRep() != null)   // Si changement d'hôte ciblé
                this.CurrentRep = this.GetSelectedRep();

            // Traitement de mise à jour de la liste
            if (this.CurrentRep != null && this._InterfaceChange == false)
                this.GetProfiles();
        }

        private void vRepList_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetSelectedRep();

            // Same check as vRepList_Validated: choosing an entry for the host already shown does
            // not fetch again.
            if (this.CurrentRep == null || !this.CurrentRep.IsSameHost(GetSelectedRep()))
                this.SeeProfils();
        }

        #endregion
    }
}
