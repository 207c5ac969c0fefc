using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;

namespace Parametrage.Tests
{
	/// <summary>
	/// The entries of 050's MasterPlugin and UtilsPlugin that open 070's windows, as those
	/// plug-ins declare them (menu path, window type, rights).
	/// </summary>
	public class PluginSysteme : Plugin
	{
		protected override string GetName() { return "system (test)"; }

		protected override PluginEntry[] GetEntries()
		{
			return new PluginEntry[] {
				new PluginMenuEntry("", "&Système|&Paramétrages", "", typeof(WinParams), CSTRights.Connected),
				new PluginMenuEntry("", "&Système|&Schéma de la réplication", "", typeof(Rensaren.Configuration.VisualRepConf), CSTRights.Admin_ViewRep, CSTRights.Admin_ConfigRep),
				new PluginMenuEntry("", "&Utilitaires|Exporter mon &thème graphique...", "", typeof(ExportTheme), CSTRights.ImportExport_Themes),
				new PluginMenuEntry("", "&Utilitaires|Importer un &thème graphique...", "", typeof(ImportTheme), CSTRights.ImportExport_Themes) };
		}
	}

	/// <summary>
	/// The client as 050 formRensaren sets it up: the plug-ins registered, their settings declared
	/// in Parametre.Params.Set, a main window; optionally logged in to the server of the test
	/// (tests/LienSGBDM.Tests/ServeurDeTest.cs) with every right, the user's settings then read
	/// from the database as Replicateur_AfterLogin does.
	/// </summary>
	public class Session : IDisposable
	{
		public readonly ServeurDeTest Serveur;
		public readonly VForm Principale = new VForm();
		public readonly string Dossier = Path.Combine(Path.GetTempPath(), "parametrage-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();

		static Session()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		static bool _PluginsEnregistres;

		/// <param name="Droits">The profile's rights ('Y' at the number of each CSTRights held); every right by default.</param>
		public Session(bool Connecte, string Droits = null)
		{
			Journal.Clear();
			Directory.CreateDirectory(Dossier);
			// The main window (with its menu) stands before the plug-ins, whose menu entries look
			// it up.
			Principale.Menu = new MainMenu();
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_PluginsEnregistres)
			{
				PluginManager.DefaultManager.AddPlugin(new PluginParametrage(), true);
				PluginManager.DefaultManager.AddPlugin(new PluginSysteme(), true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_PluginsEnregistres = true;
			}
			// The client keeps its machine settings in ./Local (created at its start).
			RepGestionBase.ParamStock.PathToLocalParams = Path.Combine(Dossier, "local-params.xml");
			Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Parametre.Params.Set, null, "");
			if (Connecte)
			{
				Serveur = new ServeurDeTest();
				Serveur.Sql("UPDATE profil SET rights = '" + (Droits ?? new string('Y', 400)) + "'");
				Serveur.Connexion();
				Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set).Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
				PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			}
			else
				PluginManager.DefaultManager.Attrib(null, new Rights(true));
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
			if (Serveur != null)
				Serveur.Dispose();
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
		/// Clicks the menu entry (PluginEntry.Launch, as the main window's menu does) and returns
		/// the window it opens.
		/// </summary>
		public T Ouvrir<T>() where T : Form
		{
			PluginEntry Entree = PluginManager.DefaultManager.GetAllEntries().First(e => e.CallEntry == typeof(T));
			Entree.Launch();
			T Fenetre = null;
			Assert(Attendre(() => (Fenetre = Application.OpenForms.OfType<T>().FirstOrDefault()) != null && Fenetre.Visible), typeof(T).Name + " ne s'ouvre pas " + Journal);
			return Fenetre;
		}

		/// <summary>The field of a window (its designer's controls are private).</summary>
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

		static void Assert(bool Condition, string Message)
		{
			Xunit.Assert.True(Condition, Message);
		}
	}
}
