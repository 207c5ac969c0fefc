using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using RepClient;
using RepClient.RepMessaging;
using Rensaren.Utilitaires;
using Xunit;
using static Rensaren.Tests.MenusSystemeTests;

namespace Rensaren.Tests
{
	/// <summary>
	/// The Utilities menu (UtilsPlugin) and the replication buttons of the main window, in the
	/// logged-in client (Poste), each job done through the service of the test.
	/// </summary>
	[Collection("Poste")]
	public class MenusUtilitairesTests
	{
		/// <summary>
		/// Answers the message boxes (MessageBox.Show runs its own modal loop) with Reponse, from a
		/// timer of the UI thread.
		/// </summary>
		static System.Windows.Forms.Timer Repondre(DialogResult Reponse)
		{
			System.Windows.Forms.Timer T = new System.Windows.Forms.Timer { Interval = 100 };
			T.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
						f.DialogResult = Reponse;
			};
			T.Start();
			return T;
		}

		static void Appeler(object Objet, string Methode)
		{
			Objet.GetType().GetMethod(Methode, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Objet, new object[] { Objet, EventArgs.Empty });
		}

		static void Fermer()
		{
			foreach (Form F in Application.OpenForms.OfType<ObnoTor.VForm>().Where(f => f != Poste.Principale).ToList())
				F.Close();
		}

		/// <summary>
		/// Screenshot shows the screen; Infos service names the service and the user; the DB schema
		/// lists the tables; the benchmark times the database; the address book, mini photos and
		/// print preparations open; the search for updates finds none at the stand-in.
		/// </summary>
		[Fact]
		public void LesEntreesDesUtilitairesFontLeurTravail()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Serveur.Daemon.Config.UpdateURL = Path.Combine(ServeurDeTest.Racine, "stubs/UpdateSource/");
				Poste.Connecter(Serveur);
				try
				{
					Assert.NotNull(Champ<PictureBox>(Ouvrir(typeof(Screenshot)), "vShoot").Image);
					string Infos = Champ<Control>(Ouvrir(typeof(WhoisBox)), "vTextInfos").Text;
					Assert.Contains("127.0.0.1:" + Serveur.Port, Infos);
					Assert.Contains("Utilisateur : caisse", Infos);

					Listes.BListView Schema = Champ<Listes.BListView>(Ouvrir(typeof(FormBaseInfo)), "bListView1");
					Assert.Contains("profil", Lignes(Schema));

					Form Bench = Ouvrir(typeof(SGBDMBenchMark));
					Champ<Button>(Bench, "vButtonStart").PerformClick();
					Control Resultats = Champ<Control>(Bench, "vTextResultats");
					Assert.True(Poste.Attendre(() => Resultats.Text.Contains("Requête simple")), "no benchmark result");

					Ouvrir(typeof(IMailer.Annuaire));
					Ouvrir(typeof(SqlPhotosCollection.MiniPhoto.MiniPhoto));
					Ouvrir(typeof(CronDesigner.PreparationImpression.PrepasImpression));

					DesignProgress.VPanelWaiter Attente = Champ<DesignProgress.VPanelWaiter>(Ouvrir(typeof(GestionConnexions.SearchUpdates)), "vPanelWaiter1");
					Assert.True(Poste.Attendre(() => (Attente.Title ?? "").Contains("déjà à jour")), "no 'up to date' answer");
				}
				finally
				{
					Fermer();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>Closes, from a timer of the UI thread, the error windows the broken link pops.</summary>
		static System.Windows.Forms.Timer FermerLesErreurs()
		{
			System.Windows.Forms.Timer T = new System.Windows.Forms.Timer { Interval = 100 };
			T.Tick += delegate
			{
				foreach (ErrorWindow f in Application.OpenForms.OfType<ErrorWindow>().Where(f => f.Visible).ToList())
					f.Close();
			};
			T.Start();
			return T;
		}

		/// <summary>
		/// Search for updates on a package for version 99.1 that the test publishes in a folder
		/// (UpdateURL): the window offers it; its button downloads it and hands it to update.exe,
		/// which copies its files into the program's folder (one the test makes, with update.exe).
		/// </summary>
		[Fact]
		public void LaMiseAJourTrouveeEstTelechargeeEtInstallee()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				string Racine = Path.Combine(Poste.Dossier, "maj-" + Serveur.Port);
				string Source = Path.Combine(Racine, "source"), Contenu = Path.Combine(Racine, "contenu"), Programme = Path.Combine(Racine, "programme");
				Directory.CreateDirectory(Source);
				Directory.CreateDirectory(Contenu);
				Directory.CreateDirectory(Programme);
				File.WriteAllText(Path.Combine(Contenu, "lisezmoi.txt"), "version 99.1");
				new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(Path.Combine(Source, "99.1.zip"), Contenu, true, null);
				new RensarenUpdatesDescriptions(new[] { RensarenUpdateDescription.GenerateNeutral("99.1") }).SaveToXmlFile(Path.Combine(Source, "updates.xml"));
				File.Copy(Path.Combine(ServeurDeTest.Racine, "bin", "update.exe"), Path.Combine(Programme, "update.exe"));
				File.WriteAllText(Path.Combine(Programme, "lisezmoi.txt"), "version 0");
				string Exe = RepDaemon.RepDaemon._ExeFullFile;
				RepDaemon.RepDaemon._ExeFullFile = Path.Combine(Programme, "update.exe");
				Serveur.Daemon.Config.UpdateURL = Source;
				Poste.Connecter(Serveur);
				System.Windows.Forms.Timer Erreurs = FermerLesErreurs();
				try
				{
					Form Fenetre = Ouvrir(typeof(GestionConnexions.SearchUpdates));
					Button Installer = Champ<Button>(Fenetre, "vButtonUpdate");
					Assert.True(Poste.Attendre(() => Installer.Visible), "no update offered");
					Assert.True(Champ<Button>(Fenetre, "vButtonMajSee").Visible);
					Installer.PerformClick();
					// update.exe waits for the service's process (this one: 30 s under Unix), then copies.
					// (The file is missing for a moment while update.exe replaces it.)
					Assert.True(Poste.Attendre(() => { try { return File.ReadAllText(Path.Combine(Programme, "lisezmoi.txt")) == "version 99.1"; } catch (IOException) { return false; } }, 120000), "update.exe installed nothing");
				}
				finally
				{
					Erreurs.Stop();
					RepDaemon.RepDaemon._ExeFullFile = Exe;
					Fermer();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// Theme export writes the current theme to the file chosen in its save dialog.
		/// </summary>
		[Fact]
		public void LeThemeEstExporte()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Poste.Connecter(Serveur);
				string Fichier = Path.Combine(Poste.Dossier, "export-" + Serveur.Port + ".theme.xml");
				object Avant = Parametre.CurrentUser.Params["ParamsUserAlertTransparency"];
				System.Windows.Forms.Timer Dialogue = new System.Windows.Forms.Timer { Interval = 200 };
				try
				{
					Form Export = Ouvrir(typeof(Parametrage.ExportTheme));
					Parametre.CurrentUser.Params["ParamsUserAlertTransparency"] = 35;
					// Mono's save dialog: its file name box and its Save button.
					SaveFileDialog Sauver = Champ<SaveFileDialog>(Export, "saveFileDialog1");
					Dialogue.Tick += delegate
					{
						if (Champ<Form>(Sauver, "form").Visible)
						{
							Dialogue.Stop();
							Champ<ComboBox>(Sauver, "fileNameComboBox").Text = Fichier;
							Champ<Button>(Sauver, "openSaveButton").PerformClick();
						}
					};
					Dialogue.Start();
					Champ<Button>(Export, "vButtonTemplateOK").PerformClick();
					Assert.True(Poste.Attendre(() => Export.IsDisposed), "not exported");
					Assert.Contains("key=\"paramsuseralerttransparency\">35<", File.ReadAllText(Fichier));
				}
				finally
				{
					Dialogue.Stop();
					Fermer();
					Parametre.CurrentUser.Params["ParamsUserAlertTransparency"] = Avant;
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// Theme import: the theme file chosen in ImportTheme is applied to the session (the main
		/// window's bounds reloaded), and ThemeAccept's OK saves it.
		/// </summary>
		[Fact]
		public void LeThemeEstImporte()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Poste.Connecter(Serveur);
				string Fichier = Path.Combine(Poste.Dossier, "import-" + Serveur.Port + ".theme.xml");
				File.WriteAllText(Fichier, "<rensaren_theme><options><element key=\"paramsuseralerttransparency\">42</element></options></rensaren_theme>");
				object Avant = Parametre.CurrentUser.Params["ParamsUserAlertTransparency"];
				string Reglages = Path.Combine(Poste.Dossier, "Local", "local-params.xml"), ReglagesAvant = File.ReadAllText(Reglages);
				try
				{
					Form Import = Ouvrir(typeof(Parametrage.ImportTheme));
					Champ<RenraLix.AvFichier>(Import, "avFichier1").Fichier = Fichier;
					Champ<Button>(Import, "vButtonTemplateOK").PerformClick();
					Form Accepter = null;
					Assert.True(Poste.Attendre(() => (Accepter = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ThemeAccept" && f.Visible)) != null, 30000), "ThemeAccept does not open");
					Assert.Equal(42, Convert.ToInt32(Parametre.CurrentUser.Params["ParamsUserAlertTransparency"]));
					Champ<Button>(Accepter, "vButtonOK").PerformClick();
					Assert.True(Poste.Attendre(() => Accepter.IsDisposed), "the theme is not saved");
					// A theme option is a setting of this machine: saved in its local settings file.
					Assert.Matches("(?i)<paramsuseralerttransparency>42<", File.ReadAllText(Reglages));
				}
				finally
				{
					Fermer();
					Parametre.CurrentUser.Params["ParamsUserAlertTransparency"] = Avant;
					File.WriteAllText(Reglages, ReglagesAvant);
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// DBMS upgrade, on a server older than the advised version: OK starts upgrade_db.exe of
		/// the application folder (here a wrapper, built with mcs, that writes its arguments), with "resync=1" when
		/// the local resync is checked (a service that is not the master).
		/// </summary>
		[Fact]
		public void LaMiseAJourDuSGBDLanceUpgradeDb()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Version Conseillee = LoadResources.LoadPack.PostgreSQL_Conseillee;
				LoadResources.LoadPack.PostgreSQL_Conseillee = new Version(99, 0);
				Serveur.Daemon.Config.IsMasterRep = false;
				Poste.Connecter(Serveur);
				string Programme = Path.Combine(Application.StartupPath, "upgrade_db.exe");
				string Arguments = Path.Combine(Poste.Dossier, "upgrade_db.args");
				string Source = Path.Combine(Poste.Dossier, "upgrade_db.cs");
				File.WriteAllText(Source, "class P { static void Main(string[] a) { System.IO.File.WriteAllText(@\"" + Arguments + "\", string.Join(\" \", a)); } }");
				System.Diagnostics.Process.Start("mcs", "-out:\"" + Programme + "\" \"" + Source + "\"").WaitForExit();
				try
				{
					Form Fenetre = Ouvrir(typeof(Upgrade_db));
					CheckBox Resync = Champ<CheckBox>(Fenetre, "vCheckBoxResync");
					Assert.True(Resync.Enabled);
					Resync.Checked = true;
					Champ<Button>(Fenetre, "vButtonTemplateOK").PerformClick();
					Assert.True(Poste.Attendre(() => File.Exists(Arguments) && File.ReadAllText(Arguments).Trim() == "resync=1"), "upgrade_db.exe not started");
					Assert.True(Fenetre.IsDisposed);
				}
				finally
				{
					LoadResources.LoadPack.PostgreSQL_Conseillee = Conseillee;
					File.Delete(Programme);
					Fermer();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// The main window's send and receive buttons pause then resume the service's sending and
		/// receiving (its Propagation), as the state it notifies back shows.
		/// </summary>
		[Fact]
		public void LaPauseEtLaRepriseDeLaReplicationDepuisLaFenetrePrincipale()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Poste.Connecter(Serveur);
				try
				{
					RepState.PropagateWay Tout = RepState.PropagateWay.Send | RepState.PropagateWay.Receive;
					Assert.True(Poste.Attendre(() => SGBDM.Replicateur.RepAdvancedState.CurrentState != null), "no replication state");
					// The buttons' own handlers (their group box is not shown on this screen).
					Action Envoi = () => Appeler(Poste.Principale, "vButtonPropSend_Click");
					Action Reception = () => Appeler(Poste.Principale, "vButtonPropReceive_Click");
					Envoi();
					Assert.True(Poste.Attendre(() => SGBDM.Replicateur.RepAdvancedState.CurrentState.OptionPropagate == RepState.PropagateWay.Receive), "sending not paused");
					Assert.Equal(RepState.PropagateWay.Receive, Serveur.Daemon.Propagation);
					Reception();
					Assert.True(Poste.Attendre(() => Serveur.Daemon.Propagation == RepState.PropagateWay.None), "receiving not paused");
					Assert.True(Poste.Attendre(() => SGBDM.Replicateur.RepAdvancedState.CurrentState.OptionPropagate == RepState.PropagateWay.None));
					Envoi();
					Assert.True(Poste.Attendre(() => SGBDM.Replicateur.RepAdvancedState.CurrentState.OptionPropagate == RepState.PropagateWay.Send));
					Reception();
					Assert.True(Poste.Attendre(() => Serveur.Daemon.Propagation == Tout), "not resumed");
				}
				finally
				{
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// The replication schema's repair (AvRepView's "local repair" on the service pointed at):
		/// the service puts the operations in error back in the queue.
		/// </summary>
		[Fact]
		public void LaReparationDepuisLeSchemaDeLaReplication()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Serveur.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, url, port) VALUES ('5', 'Caisse1', 3001)");
				Serveur.Sql("INSERT INTO operations (pk_id, flag) VALUES (101, 1), (102, 3), (103, 0)");
				Poste.Connecter(Serveur);
				try
				{
					LanveTo.AvRepView Vue = Champ<LanveTo.AvRepView>(Ouvrir(typeof(Rensaren.Configuration.VisualRepConf)), "avRepView1");
					System.Collections.IDictionary Services = null;
					Assert.True(Poste.Attendre(() => (Services = Champ<System.Collections.IDictionary>(Vue, "_VReplicateurs")).Contains("5")), "the service is not shown");
					// The service under the mouse when the context menu pops.
					Vue.GetType().GetField("_LastPointedRep", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Vue, Services["5"]);
					Appeler(Vue, "vMenuItemRSL_Click");
					Assert.True(Poste.Attendre(() => Convert.ToInt64(Serveur.Sql("SELECT COUNT(*) FROM operations WHERE flag & 1 = 1")) == 0), "not repaired");
					Assert.Equal(2L, Convert.ToInt64(Serveur.Sql("SELECT flag FROM operations WHERE pk_id = 102")));
				}
				finally
				{
					Fermer();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// A live message typed in SendLiveMsg reaches another client logged in to the service.
		/// </summary>
		[Fact]
		public void LeMessageInstantaneArriveALAutrePoste()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Poste.Connecter(Serveur);
				RepStream Autre = new RepStream();
				try
				{
					Autre.Open(new TemplateObjet.ProgressTraitment(), "127.0.0.1", "caisse", ServeurDeTest.MotDePasse, new OpenConfig(), Serveur.Port);
					List<string> Recus = new List<string>();
					Autre.MessageNotification += (s, e) => { lock (Recus) Recus.Add(e.Message); };
					Form Fenetre = Ouvrir(typeof(SendLiveMsg));
					Champ<Control>(Fenetre, "vTextMessage").Text = "Fermeture à 19h";
					Champ<Button>(Fenetre, "vButtonSend").PerformClick();
					Assert.True(Poste.Attendre(() => { lock (Recus) return Recus.Contains("Fermeture à 19h"); }), "the other client got nothing");
				}
				finally
				{
					Autre.Close();
					Fermer();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// The general resync asks a sync of each service (rep_sync); the isolation window isolates
		/// the service and brings it back.
		/// </summary>
		[Fact]
		public void ResynchronisationGeneraleEtIsolation()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Serveur.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, quarantaine) VALUES ('1', 0), ('2', 0)");
				Poste.Connecter(Serveur);
				System.Windows.Forms.Timer Oui = Repondre(DialogResult.Yes);
				try
				{
					Cliquer(typeof(Resync));
					// The two services and the server's own.
					Assert.True(Poste.Attendre(() => Convert.ToInt64(Serveur.Sql("SELECT COUNT(DISTINCT no_rep_replicateur) FROM rep_sync")) == 3), "no sync asked");

					Form Isolation = Ouvrir(typeof(GestionIsolation));
					Champ<Button>(Isolation, "vButtonIsolate").PerformClick();
					Assert.True(Poste.Attendre(() => Isolation.IsDisposed), "not isolated");
					Assert.True(Poste.Attendre(() => SGBDM.Replicateur.CurrentService.IsolatedMode), "the client is not told");
					Isolation = Ouvrir(typeof(GestionIsolation));
					Champ<Button>(Isolation, "vButtonRejoin").PerformClick();
					Assert.True(Poste.Attendre(() => Isolation.IsDisposed && !SGBDM.Replicateur.CurrentService.IsolatedMode), "not back to normal");
				}
				finally
				{
					Oui.Stop();
					Fermer();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// Backup: the service's dump (BACKUP NOW) is downloaded into the folder chosen in SaveBDD.
		/// Restore: that file, chosen in RestoreBDD, with the password (as the program stores it,
		/// changed in ChangePassword) and the warning confirmed, is uploaded and restored by the
		/// service: a row written after the backup is gone.
		/// </summary>
		[Fact]
		public void LaSauvegardeEstRapatrieePuisRestauree()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Serveur.Sql("INSERT INTO params_base (no_params_base, params_key, params_value) VALUES (1, 'Avant', '1')");
				Poste.Connecter(Serveur);
				string Dossier = Path.Combine(Poste.Dossier, "sauvegardes-" + Serveur.Port);
				System.Windows.Forms.Timer Oui = Repondre(DialogResult.Yes);
				try
				{
					Form Sauvegarde = Ouvrir(typeof(SaveBDD));
					Champ<RenraLix.AvRepertoire>(Sauvegarde, "avRepertoire1").Repertoire = Dossier;
					Champ<Button>(Sauvegarde, "vButtonTemplateOK").PerformClick();
					Assert.True(Poste.Attendre(() => Sauvegarde.IsDisposed), "no backup downloaded");
					string Fichier = Directory.GetFiles(Dossier).Single();
					Assert.EndsWith(".rensaren.sav", Fichier);
					Assert.Contains("params_base", File.ReadAllText(Fichier));

					Serveur.Sql("INSERT INTO params_base (no_params_base, params_key, params_value) VALUES (2, 'Apres', '2')");
					Form Mdp = Ouvrir(typeof(BaseSetup.Profils.ChangePassword));
					foreach (string Boite in new[] { "vTextBox1", "vTextBox2", "vTextBox3" })
						Champ<Control>(Mdp, Boite).Text = ServeurDeTest.MotDePasse;
					Champ<Button>(Mdp, "vButtonTemplate1").PerformClick();
					Assert.True(Poste.Attendre(() => Mdp.IsDisposed), "the password is not changed");
					Form Restauration = Ouvrir(typeof(RestoreBDD));
					Champ<RenraLix.AvFichier>(Restauration, "avFichier1").Fichier = Fichier;
					Champ<Button>(Restauration, "vButtonTemplateOK").PerformClick();
					LanveTo.FormPW MotDePasse = null;
					Assert.True(Poste.Attendre(() => (MotDePasse = Application.OpenForms.OfType<LanveTo.FormPW>().FirstOrDefault(f => f.Visible)) != null), "no password asked");
					// A wrong password is refused: the window stays, not accepted.
					Champ<Control>(MotDePasse, "vTextBoxMdp").Text = "faux";
					Champ<Button>(MotDePasse, "vButtonTemplateOK").PerformClick();
					Assert.False(MotDePasse.IsDisposed || MotDePasse.DialogResult == DialogResult.OK, "a wrong password is accepted");
					Champ<Control>(MotDePasse, "vTextBoxMdp").Text = ServeurDeTest.MotDePasse;
					Champ<Button>(MotDePasse, "vButtonTemplateOK").PerformClick();
					Assert.True(Poste.Attendre(() => Restauration.IsDisposed, 120000), "not restored");
					Assert.Null(Serveur.Sql("SELECT params_value FROM params_base WHERE params_key = 'Apres'"));
					Assert.Equal("1", Serveur.Sql("SELECT params_value FROM params_base WHERE params_key = 'Avant'"));
				}
				finally
				{
					Fermer();
					Oui.Stop();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// Local resync, confirmed: the resync is asked (UPGRADEDB = 1) and the service, asked by
		/// "localresync check", stops, which disconnects the client.
		/// </summary>
		[Fact]
		public void LaResynchronisationLocaleArreteLeService()
		{
			// The client shows the broken link in an error window: closed until the server is gone.
			System.Windows.Forms.Timer Erreurs = FermerLesErreurs();
			try
			{
				using (ServeurDeTest Serveur = new ServeurDeTest())
				{
					Poste.Connecter(Serveur);
					System.Windows.Forms.Timer Oui = Repondre(DialogResult.Yes);
					try
					{
						Cliquer(typeof(LocalResync));
						Assert.True(Poste.Attendre(() => Serveur.Daemon.OnlineSince == DateTime.MinValue), "the service does not stop");
						Assert.Equal("1", Serveur.Sql("SELECT data_value FROM internaldatas WHERE data_name = 'UPGRADEDB'"));
						Assert.True(Poste.Attendre(() => (SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) == 0), "the client is still logged in");
					}
					finally
					{
						Oui.Stop();
						Fermer();
						Poste.Deconnecter();
					}
				}
			}
			finally
			{
				Erreurs.Stop();
			}
		}

		/// <summary>
		/// Tech support mails the screenshot and the report to the support address through the
		/// relay of the machine setting that the login applies (here a stand-in on this machine).
		/// </summary>
		[Fact]
		public void LeSupportRecoitLaCopieDEcran()
		{
			List<string> Recu = new List<string>();
			TcpListener Smtp = null;
			for (int i = 0; Smtp == null; i++)
				try { Smtp = new TcpListener(IPAddress.Loopback, 25); Smtp.Start(); }
				catch (SocketException) { Smtp = null; if (i > 100) throw; Thread.Sleep(100); }
			new Thread(() =>
			{
				using (TcpClient Client = Smtp.AcceptTcpClient())
				using (StreamReader Lecteur = new StreamReader(Client.GetStream()))
				using (StreamWriter Ecrivain = new StreamWriter(Client.GetStream()) { NewLine = "\r\n", AutoFlush = true })
				{
					Ecrivain.WriteLine("220 support");
					string Ligne;
					bool Donnees = false;
					while ((Ligne = Lecteur.ReadLine()) != null)
					{
						lock (Recu) Recu.Add(Ligne);
						if (Donnees) { if (Ligne == ".") { Donnees = false; Ecrivain.WriteLine("250 ok"); } }
						else if (Ligne.StartsWith("DATA")) { Donnees = true; Ecrivain.WriteLine("354 go"); }
						else if (Ligne.StartsWith("QUIT")) { Ecrivain.WriteLine("221 bye"); break; }
						else Ecrivain.WriteLine("250 ok");
					}
				}
			}) { IsBackground = true }.Start();
			Poste.Demarrer();
			string Machine = Path.Combine(Poste.Dossier, "Local", "local-params.xml"), Avant = File.ReadAllText(Machine);
			File.WriteAllText(Machine, Avant.Insert(Avant.LastIndexOf("</"), "<ParamsServeurSMTPSupport>127.0.0.1</ParamsServeurSMTPSupport>"));
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Poste.Connecter(Serveur);
				System.Windows.Forms.Timer Oui = Repondre(DialogResult.Yes);
				try
				{
					Form Support = Ouvrir(typeof(SupportForm));
					Champ<Control>(Support, "vTextBoxPB").Text = "La caisse ne s'ouvre plus";
					Champ<Button>(Support, "vButtonSendTo").PerformClick();
					Assert.True(Poste.Attendre(() => Support.IsDisposed, 30000), "the mail is not sent");
					string Courrier;
					lock (Recu) Courrier = string.Join("\n", Recu);
					Assert.Contains("RCPT TO:<" + LoadResources.LoadPack.SupportEmail + ">", Courrier);
					// The screenshot attached under its name (UTF-8, base64 in the MIME header).
					Assert.Contains("filename=\"=?utf-8?B?" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Copie d'écran.jpg")) + "?=\"", Courrier);
				}
				finally
				{
					Oui.Stop();
					File.WriteAllText(Machine, Avant);
					Smtp.Stop();
					Fermer();
					Poste.Deconnecter();
				}
			}
		}
	}
}
