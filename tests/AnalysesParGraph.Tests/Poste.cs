using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Filters;
using Filters.Extractor;
using LienSGBDM;
using LienSGBDM.Tests;
using MelnoBex;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;

namespace AnalysesParGraph.Tests
{
	/// <summary>
	/// The client as 050 formRensaren sets it up: the plug-ins of its folder (this one, beside the
	/// test assembly) with their parameters and filter categories, the main window whose menu
	/// AlterMenuUI builds from the plug-ins' entries and SecurityRecurCheckMenuItem shows as the
	/// licence and rights allow; the server of the test (ServeurDeTest: a database of its own, a
	/// licence signed in memory) whose profile holds the right of the statistics
	/// (ManagedReport_Graphique). The database holds two stores and their sales: today (T), the
	/// same week and weekday of an earlier year (S), and another day of another year (O, one of
	/// its sales quarantined).
	/// </summary>
	public class Poste : IDisposable
	{
		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		public readonly VForm Principale = new VForm();
		public readonly VMainMenu Menu = new VMainMenu();
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _Plugins;
		public readonly DateTime T, S, O;

		static Poste()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			Application.ThreadException += delegate (object s, ThreadExceptionEventArgs e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Exception)); };
		}

		public Poste()
		{
			lock (Journal) Journal.Clear();
			Principale.Menu = Menu;
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_Plugins)
			{
				// As the client at start (formRensaren.designer: LookForPlugins on its folder, then
				// the parameters and the filter categories).
				// The plug-in and its graph controls are those the test names (loaded before the scan).
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(new[] { typeof(StatsWindow).Assembly, typeof(GraphStat.Statistique).Assembly }[0].Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			// The menus of the main window, hidden as before the login (no licence, no rights).
			PluginMenuEntry.AlterMenuUI(PluginManager.DefaultManager, Menu.MenuItems);
			PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, null, null);
			Principale.Show();
			Attendre(() => Principale.IsHandleCreated);

			T = Convert.ToDateTime(Sql("SELECT current_date::text"), CultureInfo.InvariantCulture);
			S = Convert.ToDateTime(Sql("SELECT d::date::text FROM generate_series(current_date - 3000, current_date - 300, interval '1 day') AS d " +
				"WHERE EXTRACT(week FROM d) = EXTRACT(week FROM current_date) AND EXTRACT(dow FROM d) = EXTRACT(dow FROM current_date) " +
				"AND EXTRACT(year FROM d) < EXTRACT(year FROM current_date) ORDER BY d DESC LIMIT 1"), CultureInfo.InvariantCulture);
			O = T.AddYears(-2).AddDays(14);
			Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(JaldaNex.CSTRights.ManagedReport_Graphique).SaveToString() + "' WHERE no_profil = '1'");
			Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'NORD'), (2, 2, 'SUD')");
			Sql(string.Format("INSERT INTO entvte (no_entvte, no_magasin, date_vte, quarantaine) VALUES " +
				"(1, 1, '{0}', 0), (2, 2, '{0}', 0), (3, 1, '{1}', 0), (4, 1, '{2}', 0), (5, 2, '{2}', 1), (6, 2, '{2}', 0)", J(T), J(S), J(O)));
			Sql("INSERT INTO ligvte (no_ligvte, no_entvte) VALUES (11, 1), (12, 1), (21, 2), (31, 3), (41, 4), (51, 5), (61, 6)");
			Sql(string.Format("INSERT INTO detvte (no_detvte, no_ligvte, pvt, remise, heure) VALUES " +
				"(101, 11, 100, 10, '{0} 10:15'), (102, 12, 50, 0, '{0} 15:30'), (103, 12, 30, 0, '{0} 15:40'), (104, 12, 20, 0, '{0} 15:50'), " +
				"(201, 21, 40, 0, '{0} 10:45'), (301, 31, 70, 0, '{1} 11:00'), (401, 41, 200, 0, '{2} 09:00'), (501, 51, 999, 0, '{2} 09:30'), " +
				"(601, 61, 60, 0, '{2} 09:45')", J(T), J(S), J(O)));
		}

		static string J(DateTime Date)
		{
			return Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The login as the client's: the link logged in, the user's parameters, the licence and
		/// rights handed to the plug-ins and to the main window's menus.
		/// </summary>
		public void Connecter()
		{
			Serveur.Connexion();
			Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Parametre.Params.Set, SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentUser.No_Profil);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
		}

		/// <summary>The item of the main window's menu whose entry opens T.</summary>
		public VBaseMenuItem Item(Type T)
		{
			return Items(((MainMenu)Menu).MenuItems).Single(i => i.PluginEntry != null && i.PluginEntry.CallEntry == T);
		}

		static IEnumerable<VBaseMenuItem> Items(Menu.MenuItemCollection Items)
		{
			foreach (MenuItem Item in Items)
			{
				if (Item is VBaseMenuItem)
					yield return (VBaseMenuItem)Item;
				foreach (VBaseMenuItem Enfant in Poste.Items(Item.MenuItems))
					yield return Enfant;
			}
		}

		/// <summary>Logs in and opens the statistics window from its menu item.</summary>
		public StatsWindow Ouvrir()
		{
			Connecter();
			Item(typeof(StatsWindow)).PerformClick();
			StatsWindow Fenetre = null;
			Xunit.Assert.True(Attendre(() => (Fenetre = Application.OpenForms.OfType<StatsWindow>().FirstOrDefault(f => f.Visible)) != null), "the window does not open " + Journal);
			return Fenetre;
		}

		/// <summary>
		/// Picks the chart Index in the window's list as the user's click does, and returns the
		/// chart once computed: its series as "label=value".
		/// </summary>
		public static string Choisir(StatsWindow Fenetre, int Index, Type Attendu)
		{
			Listes.BListView Liste = Champ<Listes.BListView>(Fenetre, "bListView1");
			if (Liste.Selected != Index)
				Liste.Selected = Index;
			return Serie(Fenetre, Attendu, null);
		}

		/// <summary>The series of the chart the window shows, once it is of type Attendu and differs from Avant.</summary>
		public static string Serie(StatsWindow Fenetre, Type Attendu, string Avant)
		{
			VPanel Panneau = Champ<VPanel>(Fenetre, "vPanelObjStat");
			string Texte = null;
			Xunit.Assert.True(Attendre(() =>
			{
				GraphStat.FilteredStatistique Stat = Panneau.Controls.OfType<GraphStat.FilteredStatistique>().FirstOrDefault();
				if (Stat == null || Stat.GetType() != Attendu || Stat.Stat.Series.Count == 0)
					return false;
				Texte = string.Join(";", Stat.Stat.Series[0].Select(d => d.Legende + "=" + d.Valeur.ToString("0.##", CultureInfo.InvariantCulture)));
				return Texte != Avant;
			}), Attendu.Name + " is not computed " + Journal);
			return Texte;
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Principale && f is VForm)
					((VForm)f).Kill();
				else if (f != Principale)
					f.Close();
			Principale.Kill();
			Attendre(() => Application.OpenForms.Count == 0, 3000);
			Serveur.Dispose();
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
	}
}
