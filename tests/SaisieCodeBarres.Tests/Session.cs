using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;

namespace SaisieCodeBarres.Tests
{
	/// <summary>
	/// The client for 056's windows: the plug-ins found by the client's own scan of its folder
	/// (PluginManager.LookForPlugins over the test's output, where SaisieCodeBarres.dll stands
	/// beside 066 and 068), a main window, logged in to the server of the test
	/// (tests/LienSGBDM.Tests/ServeurDeTest.cs: its own database, a licence signed in memory) with
	/// every right; the user's settings read from the database as the client does after login.
	/// </summary>
	public class Session : IDisposable
	{
		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		public readonly VForm Principale = new VForm();
		public readonly string Dossier = Path.Combine(Path.GetTempPath(), "saisiecb-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _Plugins;

		static Session()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { Noter(e.Ex); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { Noter(e.Ex); };
			// An error thrown in a window's message handler is noted, as the other client fixtures
			// do: with no handler Mono's Application.Exit closes every window from inside that
			// handler, and a list closing while its load waits on the window never ends.
			Application.ThreadException += delegate (object s, ThreadExceptionEventArgs e) { Noter(e.Exception); };
		}

		static void Noter(Exception Ex)
		{
			if (Ex is TemplateObjet.CancelException)
				return;
			lock (Journal)
				for (; Ex != null; Ex = Ex.InnerException)
					Journal.AppendLine(Ex.GetType().Name + ": " + Ex.Message + "\n" + Ex.StackTrace);
		}

		public Session()
		{
			lock (Journal) Journal.Clear();
			Directory.CreateDirectory(Dossier);
			Principale.Menu = new MainMenu();
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_Plugins)
			{
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PluginInfos).Assembly.Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			RepGestionBase.ParamStock.PathToLocalParams = Path.Combine(Dossier, "local-params.xml");
			Serveur.Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(true).ToString() + "' WHERE no_profil = '1'");
			Serveur.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			Serveur.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'rensaren')");
			Serveur.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_monnaies, no_societe, nom) VALUES (1, 1, 1, 1, 'lyon'), (2, 2, 1, 1, 'paris')");
			Serveur.Sql("INSERT INTO collection (no_collection, libelle) VALUES (1, 'ete')");
			Serveur.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (11, 'S', 1)");
			Serveur.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (10, 'M10', 'robe')");
			Serveur.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (100, 10, 'rouge')");
			Serveur.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '4006381333931', 1)");
			Serveur.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 11, 100)");
			Connecter();
			_Reponses = new System.Threading.Timer(Repondre, null, 200, 200);
			Principale.Show();
			Attendre(() => Principale.IsHandleCreated);
		}

		/// <summary>The questions the windows asked (MessageBox), answered "No" as they came.</summary>
		public static readonly System.Collections.Generic.List<string> Questions = new System.Collections.Generic.List<string>();
		System.Threading.Timer _Reponses;

		/// <summary>
		/// Answers "No" to a question a window asks (a modal MessageBox, such as the list's "MAJ ?"
		/// when an entry window closes), from its own message loop.
		/// </summary>
		static void Repondre(object Etat)
		{
			Form[] Ouvertes;
			try { Ouvertes = Application.OpenForms.Cast<Form>().ToArray(); }
			catch (InvalidOperationException) { return; }
			foreach (Form f in Ouvertes)
				if (f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && !f.IsDisposed)
				{
					Form Question = f;
					try
					{
						Question.BeginInvoke(new MethodInvoker(delegate
						{
							lock (Questions) Questions.Add(Question.Text);
							Question.DialogResult = DialogResult.No;
							Question.Close();
						}));
					}
					catch (InvalidOperationException) { }
				}
		}

		void Connecter()
		{
			Serveur.Connexion();
			SGBDM.Replicateur.CurrentService.NoMagasin = "1";
			Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set).Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
			// The SQL links of the machine's setting (068 ParamsRepSQLLinks): Stock|Barcode entry
			// loads its five lists at once.
			Parametre.CurrentUser.Params["ParamsRepSQLLinks"] = 8;
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
		}

		/// <summary>
		/// The service's licence replaced by one carrying the option given, read again by the
		/// service; the user logs in again, as after the client's login.
		/// </summary>
		public void Licence(string Option, string Valeur)
		{
			File.WriteAllText(Path.Combine(Serveur.Daemon.Config.LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2, Option, Valeur));
			Serveur.Daemon.Prepare();
			SGBDM.Replicateur.Close();
			Connecter();
		}

		/// <summary>Steps of the run, for a run that stops (/tmp/saisiecb-tests.log).</summary>
		public static void Trace(string Etape)
		{
			File.AppendAllText(Path.Combine(Path.GetTempPath(), "saisiecb-tests.log"), DateTime.Now.ToString("HH:mm:ss ") + Etape + "\n");
		}

		public void Dispose()
		{
			Trace("fin");
			lock (Questions) Questions.Clear();
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Principale && f is VForm)
					((VForm)f).Kill();
				else if (f != Principale)
					f.Close();
			Trace("fenetres fermees");
			// Each test is a client of its own: the windows the manager still lists are forgotten.
			System.Collections.IList Fenetres = (System.Collections.IList)typeof(WindowsManager).GetField("_windows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(WindowsManager.Manager);
			lock (Fenetres) Fenetres.Clear();
			Principale.Kill();
			Attendre(() => false, 50);
			Trace("principale fermee");
			_Reponses.Dispose();
			Serveur.Dispose();
			Trace("serveur arrete");
			try { Directory.Delete(Dossier, true); } catch { }
		}

		public static bool Attendre(Func<bool> Condition, int Ms = 20000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		/// <summary>
		/// The menu entry of the plug-in that opens T, launched as the main window's menu does
		/// (PluginEntry.Launch) after its right was checked; returns the window it opens.
		/// </summary>
		public Form Ouvrir(Type T)
		{
			PluginEntry Entree = PluginManager.DefaultManager.GetAllEntries().First(e => e.CallEntry == T && e is PluginMenuEntry);
			Xunit.Assert.True(Entree.Control(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights), T.Name + " : entrée refusée");
			Entree.Launch();
			return Ouverte(T);
		}

		/// <summary>The open window of that type, once shown.</summary>
		public static Form Ouverte(Type T)
		{
			Form Fenetre = null;
			Xunit.Assert.True(Attendre(() => (Fenetre = Application.OpenForms.Cast<Form>().FirstOrDefault(f => T.IsInstanceOfType(f) && !f.IsDisposed)) != null && Fenetre.Visible), T.Name + " ne s'ouvre pas " + Journal);
			return Fenetre;
		}

		/// <summary>The record window opened since Avant, and the record control it holds.</summary>
		public static T Fiche<T>(Form[] Avant) where T : class
		{
			Form Fiche = null;
			Xunit.Assert.True(Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && !f.IsDisposed)) != null && Fiche.Visible), "la fiche ne s'ouvre pas " + Journal);
			return ((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain() as T;
		}

		public static Form[] Ouvertes()
		{
			return Application.OpenForms.Cast<Form>().ToArray();
		}

		/// <summary>A field of a window (the designer's controls are private).</summary>
		public static T Champ<T>(object Fenetre, string Nom)
		{
			for (Type t = Fenetre.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(Fenetre);
			}
			throw new MissingFieldException(Fenetre.GetType().Name, Nom);
		}

		/// <summary>Sets the value of a field's control (its Value, as the user types it).</summary>
		public static void Fixer(object Fenetre, string Nom, object Valeur)
		{
			object Controle = Champ<object>(Fenetre, Nom);
			Controle.GetType().GetProperty("Value", BindingFlags.Instance | BindingFlags.Public, null, Valeur.GetType(), Type.EmptyTypes, null).SetValue(Controle, Valeur);
		}

		/// <summary>Runs a private handler of a window, as its control's event does.</summary>
		public static void Handler(object Fenetre, string Nom, params object[] Args)
		{
			for (Type t = Fenetre.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (m != null)
				{
					m.Invoke(Fenetre, Args);
					return;
				}
			}
			throw new MissingMethodException(Fenetre.GetType().Name, Nom);
		}

		/// <summary>A key as the keyboard gives it to the focused control (WM_KEYDOWN through ProcessCmdKey).</summary>
		public static bool Touche(Control Cible, Keys Touche)
		{
			Message m = Message.Create(Cible.Handle, 0x100, (IntPtr)(int)(Touche & Keys.KeyCode), IntPtr.Zero);
			return (bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cible, new object[] { m, Touche });
		}

		public object Sql(string Requete)
		{
			return Serveur.Sql(Requete);
		}
	}
}
