using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using LienSGBDM.Tests;
using Listes;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;

namespace BaseSetup.Tests
{
	/// <summary>
	/// The client as 050 formRensaren sets it up for 004's windows: the plug-in PlugInfos (and
	/// 070's settings plug-in) registered, the settings declared, a main window, logged in to the
	/// server of the test (tests/LienSGBDM.Tests/ServeurDeTest.cs: its own database, a licence
	/// signed in memory) with every right; the user's settings then read from the database as
	/// Replicateur_AfterLogin does.
	/// </summary>
	public class Session : IDisposable
	{
		public readonly ServeurDeTest Serveur;
		public readonly VForm Principale = new VForm();
		readonly string _Dossier = Path.Combine(Path.GetTempPath(), "basesetup-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _PluginsEnregistres;

		static Session()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { Noter(e.Ex); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { Noter(e.Ex); };
		}

		static void Noter(Exception Ex)
		{
			// A list whose load is replaced by a newer one logs its cancellation: not an error.
			if (Ex is TemplateObjet.CancelException)
				return;
			for (; Ex != null; Ex = Ex.InnerException)
				Journal.AppendLine(Ex.GetType().Name + ": " + Ex.Message + "\n" + Ex.StackTrace);
		}

		public Session()
		{
			Journal.Clear();
			Directory.CreateDirectory(_Dossier);
			Principale.Menu = new MainMenu();
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_PluginsEnregistres)
			{
				PluginManager.DefaultManager.AddPlugin(new Parametrage.PluginParametrage(), true);
				PluginManager.DefaultManager.AddPlugin(new PlugInfos(), true);
				// As the client has it from bin/ (the report settings that the label sheets read).
				PluginManager.DefaultManager.AddPlugin(new VReport.ParametresPlugin(), true);
				// And the reports' settings, which the print preview reads (a class name that 037 has too).
				PluginManager.DefaultManager.AddPlugin((Plugin)Activator.CreateInstance(Type.GetType("ManagedReports.PluginInfos, MReportDesigner", true)), true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				// As the client does after its plug-in scan (formRensaren: the built-in filter
				// categories of the lists).
				Filters.FilterComponent.ReconstructBuildinCategories();
				_PluginsEnregistres = true;
			}
			RepGestionBase.ParamStock.PathToLocalParams = Path.Combine(_Dossier, "local-params.xml");
			// A licence whose label option lets the label designer edit (level 2).
			Serveur = new ServeurDeTest("OptionCreateEtiquette", "2");
			Serveur.Sql("UPDATE profil SET rights = '" + new string('Y', 420) + "'");
			Serveur.Connexion();
			Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set).Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			Principale.Show();
			Attendre(() => Principale.IsHandleCreated);
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Principale && f is VForm)
					((VForm)f).Kill();
			Principale.Kill();
			Attendre(() => false, 50);
			Serveur.Dispose();
			try { Directory.Delete(_Dossier, true); } catch { }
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
		/// The menu entry of the plug-in that opens T (its own PluginMenuEntry list), launched as
		/// the main window's menu does (PluginEntry.Launch); returns the window it opens.
		/// </summary>
		public Form Ouvrir(Type T)
		{
			PluginEntry Entree = PluginManager.DefaultManager.GetAllEntries().First(e => e.CallEntry == T && e is ObnoTor.PluginMenuEntry);
			Xunit.Assert.True(Entree.Control(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights), T.Name + " : entrée refusée");
			Entree.Launch();
			Form Fenetre = null;
			Xunit.Assert.True(Attendre(() => (Fenetre = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == T)) != null && Fenetre.Visible), T.Name + " ne s'ouvre pas " + Journal);
			return Fenetre;
		}

		/// <summary>
		/// Clicks the create button of a list window (its browse opens the record window of its
		/// TypeFormSaisie) and returns the record window and the record control it holds.
		/// </summary>
		public IBrowseRecordFormTemplateContainer Creer(Form Liste, string Bouton = "vButtonCreate")
		{
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Button Creer = Champ<Button>(Liste, Bouton);
			Xunit.Assert.True(Creer.Enabled, "création refusée");
			Creer.PerformClick();
			return Fiche(Avant);
		}

		/// <summary>The record window opened since Avant.</summary>
		public IBrowseRecordFormTemplateContainer Fiche(Form[] Avant)
		{
			Form Fiche = null;
			Xunit.Assert.True(Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is IBrowseRecordFormTemplateContainer)) != null && Fiche.Visible), "la fiche ne s'ouvre pas " + Journal);
			return (IBrowseRecordFormTemplateContainer)Fiche;
		}

		/// <summary>Clicks OK on a record window and waits for it to close (the write done).</summary>
		public static void Valider(IBrowseRecordFormTemplateContainer Fiche)
		{
			Form f = (Form)Fiche;
			IBrowseRecordFormTemplate Contenu = Fiche.GetContain();
			Champ<Button>(f, "vButtonOk").PerformClick();
			Xunit.Assert.True(Attendre(() => f.IsDisposed || !f.Visible), "la fiche ne se ferme pas après l'écriture " + Journal);
			Xunit.Assert.True(Contenu.GetIfRecordValidated(), "non validée " + Journal);
		}

		/// <summary>
		/// Opens the record Reference in a record window of type T, as the list does for
		/// "Modifier" (the program's read path), and returns its control once loaded.
		/// </summary>
		public T Relire<T>(object Reference) where T : IBrowseRecordFormTemplate, new()
		{
			T Fiche = new T();
			Relire(Fiche, Reference);
			return Fiche;
		}

		public void Relire(IBrowseRecordFormTemplate Fiche, object Reference)
		{
			Reference = Convert.ToString(Reference);
			VForm Fenetre = Fiche.CreateRecordWindow(Principale);
			Fenetre.Owner = Principale;
			Fiche.LoadData(Reference);
			Xunit.Assert.True(Attendre(() => Fenetre.Visible), "la fiche ne se relit pas " + Journal);
			Xunit.Assert.True(Attendre(() => Journal.Length > 0, 300) == false, "erreur à la lecture " + Journal);
		}

		/// <summary>
		/// Sets the choice of a lookup as the user's pick does, and waits for the lookup to show
		/// the label it reads from the database.
		/// </summary>
		public static void Choisir(RenraLix.AvRecherche Recherche, string Choix)
		{
			Recherche.Choix = Choix;
			Xunit.Assert.True(Attendre(() => Recherche.Text != ""), "le choix " + Choix + " n'est pas lu " + Journal);
		}

		/// <summary>A field of a window (the designer's controls are private).</summary>
		public static T Champ<T>(object Fenetre, string Nom)
		{
			for (Type t = Fenetre.GetType(); t != null; t = t.BaseType)
			{
				System.Reflection.FieldInfo f = t.GetField(Nom, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(Fenetre);
			}
			throw new MissingFieldException(Fenetre.GetType().Name, Nom);
		}

		public object Sql(string Requete)
		{
			return Serveur.Sql(Requete);
		}
	}
}
