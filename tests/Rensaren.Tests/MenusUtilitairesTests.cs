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
		/// the service and brings it back; the local resync writes UPGRADEDB = 1, which the service
		/// confirms ("localresync check") and stops.
		/// </summary>
		[Fact]
		public void ResynchronisationsEtIsolation()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Serveur.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, quarantaine) VALUES ('1', 0), ('2', 0)");
				Poste.Connecter(Serveur);
				System.Windows.Forms.Timer Oui = Repondre(DialogResult.Yes);
				try
				{
					Poste.Item(e => e.CallEntry == typeof(Resync)).PerformClick();
					Assert.True(Poste.Attendre(() => Convert.ToInt64(Serveur.Sql("SELECT COUNT(DISTINCT no_rep_replicateur) FROM rep_sync")) == 2), "no sync asked");

					Form Isolation = Ouvrir(typeof(GestionIsolation));
					Champ<Button>(Isolation, "vButtonIsolate").PerformClick();
					Assert.True(Poste.Attendre(() => Isolation.IsDisposed), "not isolated");
					Assert.True(Poste.Attendre(() => SGBDM.Replicateur.CurrentService.IsolatedMode), "the client is not told");
					Isolation = Ouvrir(typeof(GestionIsolation));
					Champ<Button>(Isolation, "vButtonRejoin").PerformClick();
					Assert.True(Poste.Attendre(() => Isolation.IsDisposed && !SGBDM.Replicateur.CurrentService.IsolatedMode), "not back to normal");

					Poste.Item(e => e.CallEntry == typeof(LocalResync)).PerformClick();
					Assert.True(Poste.Attendre(() => "1".Equals(Serveur.Sql("SELECT data_value FROM internaldatas WHERE data_name = 'UPGRADEDB'"))), "no UPGRADEDB");
					Assert.True(Poste.Attendre(() => { try { new RepStream().Connect("127.0.0.1", Serveur.Port, 1000); return false; } catch (IOException) { return true; } }), "the service still runs");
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
		/// Tech support mails the screenshot and the report to the support address through the
		/// relay of the setting (here a stand-in on this machine).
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
			string Avant = LogApplicatif.ListeLog.ServeurSMTPSupport;
			LogApplicatif.ListeLog.ServeurSMTPSupport = "127.0.0.1";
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
					LogApplicatif.ListeLog.ServeurSMTPSupport = Avant;
					Smtp.Stop();
					Fermer();
					Poste.Deconnecter();
				}
			}
		}
	}
}
