using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Filters;
using LienSGBDM;
using LienSGBDM.Tests;
using MelnoBex;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;

namespace Plugins.Tests
{
	/// <summary>
	/// The client as 050 formRensaren sets it up for a plug-in: the plug-ins found by the scan of
	/// its folder (here the test's output folder, which holds the plug-in beside its parts), their
	/// parameters and filter categories, a main window whose menu AlterMenuUI builds from the
	/// plug-ins' entries and SecurityRecurCheckMenuItem shows or hides as the licence and rights
	/// allow (before the login: no licence, no rights). The server of the test (ServeurDeTest: a
	/// database of its own loaded from db/schema.sql, a licence signed in memory) runs in this
	/// process; Connecter logs in as the client does.
	/// </summary>
	public class Poste : IDisposable
	{
		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		public readonly VForm Principale = new VForm();
		public readonly VMainMenu Menu = new VMainMenu();
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _Plugins;
		readonly string _Dossier = Path.Combine(Path.GetTempPath(), "plugins-tests-" + Guid.NewGuid().ToString("N"));

		static Poste()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { Noter(e.Ex); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { Noter(e.Ex); };
			Application.ThreadException += delegate (object s, ThreadExceptionEventArgs e) { Noter(e.Exception); };
		}

		static void Noter(Exception Ex)
		{
			// A list whose load is replaced by a newer one logs its cancellation: not an error.
			if (Ex is TemplateObjet.CancelException)
				return;
			lock (Journal)
				for (; Ex != null; Ex = Ex.InnerException)
					Journal.AppendLine(Ex.GetType().Name + ": " + Ex.Message + "\n" + Ex.StackTrace);
		}

		/// <param name="Plugin">A type of the plug-in's assembly (its folder is scanned).</param>
		public Poste(Type Plugin)
		{
			lock (Journal) Journal.Clear();
			Principale.Menu = Menu;
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_Plugins)
			{
				// As formRensaren at start: LookForPlugins on its folder, the parameters, the
				// built-in filter categories.
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(Plugin.Assembly.Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			// The client keeps its machine settings in ./Local (created at its start).
			Directory.CreateDirectory(_Dossier);
			RepGestionBase.ParamStock.PathToLocalParams = Path.Combine(_Dossier, "local-params.xml");
			Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Parametre.Params.Set, null, "");
			PluginMenuEntry.AlterMenuUI(PluginManager.DefaultManager, Menu.MenuItems);
			PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, null, null);
			PluginManager.DefaultManager.Attrib(null, null);
			Principale.Show();
			Attendre(() => Principale.IsHandleCreated);
		}

		/// <summary>
		/// The login as the client's (Replicateur_AfterLogin): the link logged in with the profile's
		/// rights ('Y' at the number of each right held), the user's parameters read from the
		/// database, the stores, the licence and rights handed to the plug-ins and to the main window's menus.
		/// </summary>
		public void Connecter(string Droits)
		{
			Serveur.Sql("UPDATE profil SET rights = '" + Droits + "'");
			Serveur.Connexion();
			Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set).Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
			// The stores, read again after the login (formRensaren.ReloadForcedFilters).
			SGBDM.Magasins = InfosReaders.InfosMagasin.CreateFromBase(new TemplateObjet.ProgressTraitment(), SGBDM.ListeConnexions, null);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
		}

		/// <summary>The rights string holding the given rights only.</summary>
		public static string Droits(params JaldaNex.CSTRights[] Liste)
		{
			return new JaldaNex.Rights(Liste).SaveToString();
		}

		/// <summary>The item of the main window's menu whose entry opens T.</summary>
		public VBaseMenuItem Item(Type T)
		{
			// The main menu's own items (VMainMenu.MenuItems is a drawing collection over them).
			return Items(((MainMenu)Menu).MenuItems).Single(i => i.PluginEntry != null && i.PluginEntry.CallEntry == T);
		}

		static IEnumerable<VBaseMenuItem> Items(Menu.MenuItemCollection Liste)
		{
			foreach (MenuItem Item in Liste)
			{
				if (Item is VBaseMenuItem)
					yield return (VBaseMenuItem)Item;
				foreach (VBaseMenuItem Enfant in Items(Item.MenuItems))
					yield return Enfant;
			}
		}

		/// <summary>Clicks the menu item that opens T and returns the window it opens.</summary>
		public T Ouvrir<T>() where T : Form
		{
			Item(typeof(T)).PerformClick();
			return Fenetre<T>();
		}

		/// <summary>The window of type T once it is shown.</summary>
		public static T Fenetre<T>(Func<T, bool> Condition = null) where T : Form
		{
			T F = null;
			Xunit.Assert.True(Attendre(() => (F = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (Condition == null || Condition(f)))) != null), typeof(T).Name + " does not open " + Journal);
			return F;
		}

		public void Dispose()
		{
			// A list's load, asked for by the test's last steps too, calls the main window from its
			// worker (005 Browse.ThreadProc): the windows close once the loads asked for
			// (_StartThread) or running have ended.
			Attendre(() => Application.OpenForms.Cast<Control>().SelectMany(ListesDe).All(l => !Champ<bool>(l, "_StartThread") && (Champ<DesignProgress.Traitment>(l, "_Traitment") == null || !Champ<DesignProgress.Traitment>(l, "_Traitment").Executing)));
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Principale && f is VForm)
					((VForm)f).Kill();
				else if (f != Principale)
					f.Close();
			Principale.Kill();
			Attendre(() => Application.OpenForms.Count == 0, 3000);
			Serveur.Dispose();
			try { Directory.Delete(_Dossier, true); } catch { }
		}

		static IEnumerable<Listes.ListeAvecBouton> ListesDe(Control Parent)
		{
			return Parent.Controls.Cast<Control>().SelectMany(c => (c is Listes.ListeAvecBouton ? new[] { (Listes.ListeAvecBouton)c } : new Listes.ListeAvecBouton[0]).Concat(ListesDe(c)));
		}

		public object Sql(string Query)
		{
			return Serveur.Sql(Query);
		}

		public static bool Attendre(Func<bool> Condition, int Ms = 30000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		/// <summary>A field of a window (the designer's controls are private).</summary>
		public static T Champ<T>(object Objet, string Nom)
		{
			for (Type t = Objet.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(Objet);
			}
			throw new MissingFieldException(Objet.GetType().Name, Nom);
		}

		/// <summary>Runs a private handler of a window as its control's event does.</summary>
		public static void Gestionnaire(object Objet, string Nom, params object[] Arguments)
		{
			for (Type t = Objet.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (m != null)
				{
					m.Invoke(Objet, Arguments);
					return;
				}
			}
			throw new MissingMethodException(Objet.GetType().Name, Nom);
		}
	}
}
