using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using Xunit;

namespace LogApplicatif.Tests
{
	/// <summary>
	/// The server of LienSGBDM.Tests, the client logged in to it (the logs are read through
	/// SGBDM.ListeConnexions and written through the server, as the program does).
	/// </summary>
	public class Serveur : IDisposable
	{
		public readonly ServeurDeTest Base = new ServeurDeTest();

		public Serveur()
		{
			Base.Connexion();
			// The client builds the filter categories once at start (050 formRensaren).
			Filters.FilterComponent.ReconstructBuildinCategories();
			Base.Sql("INSERT INTO logapplicatif (no_logapplicatif, datetime, date, titre, type, flag) VALUES (100, '2024-03-01 10:00', '2024-03-01', 'Import du matin', " + (int)TypeLogApplicatif.Importation + ", " + (int)Typeligne.Warning + ")");
			Base.Sql("INSERT INTO detlog (no_detlog, no_logapplicatif, datetime, message, type, typemessage) VALUES (1, 100, '2024-03-01 10:00', 'Fichier articles.csv : 12 lignes lues', 0, 0), (2, 100, '2024-03-01 10:01', 'Ligne 7 : code inconnu', 1, 0)");
		}

		public void Dispose()
		{
			Base.Dispose();
		}
	}

	/// <summary>
	/// The system journal window and the calls the other parts make to show the journal of an
	/// operation.
	/// </summary>
	public class JournalTests : IClassFixture<Serveur>, IDisposable
	{
		readonly Serveur _Serveur;
		readonly List<Exception> _Erreurs = new List<Exception>();
		readonly ThreadExceptionEventHandler _Handler;
		readonly VForm _Principale = new VForm();

		static readonly StringBuilder _Journal = new StringBuilder();

		static JournalTests()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { _Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		public JournalTests(Serveur Serveur)
		{
			_Serveur = Serveur;
			_Handler = (s, e) => _Erreurs.Add(e.Exception);
			Application.ThreadException += _Handler;
			_Principale.Show();
			WindowsManager.Manager.SetMainWindow(_Principale);
			Pump(() => _Principale.IsHandleCreated);
		}

		public void Dispose()
		{
			foreach (System.Windows.Forms.Timer T in _Minuteries)
				T.Dispose();
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != _Principale)
					f.Dispose();
			_Principale.Dispose();
			Application.ThreadException -= _Handler;
		}

		static bool Pump(Func<bool> Fini = null, int Ms = 15000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			for (int i = 0; (i < 10 || (Fini != null && !Fini())) && DateTime.Now < Fin; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Fini == null || Fini();
		}

		static T Champ<T>(object Objet, string Nom)
		{
			for (Type T1 = Objet.GetType(); T1 != null; T1 = T1.BaseType)
			{
				var F = T1.GetField(Nom, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
				if (F != null)
					return (T)F.GetValue(Objet);
			}
			throw new MissingFieldException(Objet.GetType().Name, Nom);
		}

		static object Appelle(object Objet, string Methode, params object[] Arguments)
		{
			for (Type T = Objet.GetType(); T != null; T = T.BaseType)
				foreach (var M in T.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
					if (M.Name == Methode && M.GetParameters().Length == Arguments.Length)
						return M.Invoke(Objet, Arguments);
			throw new MissingMethodException(Objet.GetType().Name, Methode);
		}

		readonly List<System.Windows.Forms.Timer> _Minuteries = new List<System.Windows.Forms.Timer>();

		/// <summary>
		/// Answers the message boxes (MessageBox.Show runs its own modal loop) with Reponse, from a
		/// timer of the UI thread; gives back the texts of the boxes answered (Mono's box keeps its
		/// text in a field of its own).
		/// </summary>
		List<string> RepondAuxMessages(DialogResult Reponse)
		{
			List<string> Textes = new List<string>();
			HashSet<Form> Vues = new HashSet<Form>();
			System.Windows.Forms.Timer T = new System.Windows.Forms.Timer();
			T.Interval = 100;
			T.Tick += delegate
			{
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
					if (f.GetType().Name.Contains("MessageBox") && f.Visible && Vues.Add(f))
					{
						Textes.Add(string.Join(" ", f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
							.Where(c => c.FieldType == typeof(string)).Select(c => (string)c.GetValue(f))));
						f.DialogResult = Reponse;
					}
			};
			T.Start();
			_Minuteries.Add(T);
			return Textes;
		}

		/// <summary>
		/// The journal lists the logs; the selected one is shown as HTML, its lines included.
		/// </summary>
		[Fact]
		public void LeJournalMontreLeDetailDuJournalChoisi()
		{
			ListeLog Journal = new ListeLog();
			Journal.ShowOwned(_Principale);
			Browse.Browse Liste = Champ<Browse.Browse>(Journal, "browse1");
			Assert.True(Pump(() => Liste.Items.Count > 0 && Champ<FilterBalise>(Journal, "_FilterBalise") != null));
			Liste.SelectReference = "100";
			Liste.Selected = Enumerable.Range(0, Liste.Items.Count).First(i => Convert.ToString(Liste.GetChampDeReference(i)) == "100");
			Appelle(Journal, "browse1_SelectedIndexChanged", Liste, EventArgs.Empty);
			Assert.True(Pump(() => Champ<LogWriter>(Journal, "_LogWriter") != null));
			// Mono's WebBrowser has no engine to hold the page: the page given to it is rebuilt as
			// the window builds it (the log read, through the window's tag filter).
			string Html = Champ<FilterBalise>(Journal, "_FilterBalise").Changement(Champ<LogWriter>(Journal, "_LogWriter").GenerationHtml(Parametre.CurrentUser.Params));
			Assert.Contains("Import du matin", Html);
			Assert.Contains("Ligne 7 : code inconnu", Html);
			Assert.Empty(_Erreurs);
		}
	
		/// <summary>
		/// Writes a log through the server, as an operation does, and gives the server's answer.
		/// </summary>
		static RepClient.RepMessage EcritUnJournal(string Titre, Typeligne Niveau)
		{
			LogWriter Log = new LogWriter(Titre, TypeLogApplicatif.Importation);
			Log.Add("Ligne 3 : prix manquant", Niveau);
			return SGBDM.SendToReplicateur(new TemplateObjet.ProgressTraitment(), RepCommon.Constantes.RepPriorities.High, Log.InstructionsWrite());
		}

		/// <summary>
		/// After an operation, its caller hands the server's answer to the journal: on success it
		/// asks whether to see the journal, and opens it on the operation's log.
		/// </summary>
		[Fact]
		public void ApresUneOperationLeJournalSOuvreSurSonJournal()
		{
			RepClient.RepMessage Reponse = EcritUnJournal("Import du soir", Typeligne.Information);
			string NoLog = NoReturns.LoadFromXML(Reponse.StrErr).ReturnNo_Interne("logapplicatif");
			Assert.False(string.IsNullOrEmpty(NoLog));

			List<string> Messages = RepondAuxMessages(DialogResult.Yes);
			ListeLog Journal = new ListeLog();
			Journal.ControlErreur(Reponse, _Principale, false);
			Assert.True(Pump(() => Journal.Visible && Champ<LogWriter>(Journal, "_LogWriter") != null));
			Assert.Contains(Messages, m => m.Contains("Traitement terminé avec succès"));
			Assert.Equal(NoLog, Convert.ToString(Champ<Browse.Browse>(Journal, "browse1").ChampDeReference));
			Assert.Equal("Import du soir", Champ<LogWriter>(Journal, "_LogWriter").Titre);
			Assert.Empty(_Erreurs);
		}

		/// <summary>
		/// An operation that logged errors offers its journal; with BClose, closing the journal
		/// closes the caller's window too. Only-on-error stays silent for a clean operation.
		/// </summary>
		[Fact]
		public void UneOperationEnErreurProposeSonJournal()
		{
			RepClient.RepMessage Reponse = EcritUnJournal("Import en erreur", Typeligne.Erreur);
			string NoLog = NoReturns.LoadFromXML(Reponse.StrErr).ReturnNo_Interne("logapplicatif");
			VForm Appelant = new VForm();
			Appelant.ShowOwned(_Principale);
			Pump(() => Appelant.Visible);

			List<string> Messages = RepondAuxMessages(DialogResult.Yes);
			new ListeLog().ControlErreurOnlyOnError(NoLog, Typeligne.Information, Appelant, true);
			Pump();
			Assert.Empty(Messages);

			ListeLog Journal = new ListeLog();
			Journal.ControlErreur(NoLog, Typeligne.Erreur, Appelant, true);
			Assert.True(Pump(() => Journal.Visible && Champ<LogWriter>(Journal, "_LogWriter") != null));
			Assert.Contains(Messages, m => m.Contains("provoqué des erreurs"));
			Assert.Equal(NoLog, Convert.ToString(Champ<Browse.Browse>(Journal, "browse1").ChampDeReference));

			Journal.Close();
			Assert.True(Pump(() => !Appelant.Visible));
			Assert.Empty(_Erreurs);
		}

		/// <summary>
		/// "Send to support" mails the selected journal (as an HTML attachment) with the system
		/// report, through the relay the setting names: here a stand-in on this machine.
		/// </summary>
		[Fact]
		public void LeJournalSEnvoieAuSupport()
		{
			List<string> Recu = new List<string>();
			TcpListener Smtp = null;
			// Port 25 (the mail client's): another test of the run may hold it for a moment.
			for (int i = 0; Smtp == null; i++)
				try { Smtp = new TcpListener(IPAddress.Loopback, 25); Smtp.Start(); }
				catch (SocketException) { Smtp = null; if (i > 100) throw; Thread.Sleep(100); }
			Thread Serveur = new Thread(() =>
			{
				using (TcpClient Client = Smtp.AcceptTcpClient())
				using (NetworkStream Flux = Client.GetStream())
				using (StreamReader Lecteur = new StreamReader(Flux))
				using (StreamWriter Ecrivain = new StreamWriter(Flux) { NewLine = "\r\n", AutoFlush = true })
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
			});
			Serveur.IsBackground = true;
			Serveur.Start();
			string Avant = ListeLog.ServeurSMTPSupport;
			ListeLog.ServeurSMTPSupport = "127.0.0.1";
			try
			{
				ListeLog Journal = new ListeLog();
				Journal.ShowOwned(_Principale);
				Browse.Browse Liste = Champ<Browse.Browse>(Journal, "browse1");
				Assert.True(Pump(() => Liste.Items.Count > 0 && Champ<FilterBalise>(Journal, "_FilterBalise") != null));
				Liste.Selected = Enumerable.Range(0, Liste.Items.Count).First(i => Convert.ToString(Liste.GetChampDeReference(i)) == "100");

				List<string> Messages = RepondAuxMessages(DialogResult.Yes);
				Appelle(Journal, "vMenuItemToMail_Click", Journal, EventArgs.Empty);
				// The window closes once the mail is sent.
				Assert.True(Pump(() => !Journal.Visible, 30000));
				Assert.Contains(Messages, m => m.Contains("rapport de problème"));
				string Courrier;
				lock (Recu) Courrier = string.Join("\n", Recu);
				Assert.Contains("RCPT TO:<" + LoadResources.LoadPack.SupportEmail + ">", Courrier);
				// The parts of the message, each in base64: the report, then the journal.
				string[] Parties = Courrier.Split(new[] { "----boundary" }, StringSplitOptions.None).Skip(1).Take(2)
					.Select(p => p.Split('\n').SkipWhile(l => l.Trim() != "").TakeWhile(l => !l.StartsWith("--")))
					.Select(l => Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(l).Trim()))).ToArray();
				Assert.Contains("Licence ID : T-1", Parties[0]);
				Assert.Contains("Ligne 7 : code inconnu", Parties[1]);
				Assert.Contains("filename=Log.html", Courrier);
				Assert.Empty(_Erreurs);
			}
			finally
			{
				ListeLog.ServeurSMTPSupport = Avant;
				Smtp.Stop();
			}
		}
	}
}
