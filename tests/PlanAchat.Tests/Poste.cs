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

namespace PlanAchat.Tests
{
	/// <summary>
	/// The client as 050 formRensaren sets it up: the plug-ins of its folder (PlanAchat.dll beside
	/// the test assembly) with their parameters, the main window whose menu AlterMenuUI builds
	/// from the plug-ins' entries and SecurityRecurCheckMenuItem shows as the licence and rights
	/// allow, first as before the login; the server of the test (ServeurDeTest: a database of its
	/// own, a licence signed in memory). The database holds three collections (this season, the
	/// season of reference a year before, the next one) and three plans on this season: 1
	/// validated (maj 2) with one line (sales 10 for 200, orders 5 for 100, budget 20 for 400,
	/// received 6 for 120, orders left 4 for 80), 2 a draft, 3 unavailable (maj -1).
	/// </summary>
	public class Poste : IDisposable
	{
		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		public readonly VForm Principale = new VForm();
		public readonly VMainMenu Menu = new VMainMenu();
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _Plugins;

		static Poste()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			Application.ThreadException += delegate (object s, ThreadExceptionEventArgs e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Exception)); };
		}

		public Poste()
		{
			lock (Journal) Journal.Clear();
			// InfoPlan keeps the plan it read last in static fields (one client process, one
			// base); each test has a database of its own, so it starts as a new client would.
			InfoPlan.ResetLecture();
			Principale.Menu = Menu;
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_Plugins)
			{
				// As the client at start (formRensaren.designer: LookForPlugins on its folder, then
				// the parameters and the filter categories).
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(Poste).Assembly.Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			// The menus of the main window, hidden as before the login (no licence, no rights).
			PluginMenuEntry.AlterMenuUI(PluginManager.DefaultManager, Menu.MenuItems);
			PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, null, null);
			Principale.Show();
			Attendre(() => Principale.IsHandleCreated);

			Sql("INSERT INTO collection (no_collection, libelle, date_debut) VALUES (1, 'Ete 2025', current_date - 30), (2, 'Ete 2024', current_date - 395), (3, 'Hiver 2025', current_date + 150)");
			Sql("INSERT INTO entplan (no_entplan, libelle, no_collection, no_collectionref, maj, niveaudetail, niveausaisie, filtrexml) VALUES " +
				"(1, 'Plan ete', 1, 2, 2, 0, 0, ''), (2, 'Brouillon', 1, 2, 0, 0, 0, ''), (3, 'Indisponible', 1, 2, -1, 0, 0, '')");
			Sql("INSERT INTO detplan (no_detplan, no_entplan, qtevte, pavte, qtecde, pacde, qtestofin, pastofin, qtesai, pasai, qteencours, paencours, qterestcde, parestcde) VALUES " +
				"(1, 1, 10, 200, 5, 100, 3, 60, 20, 400, 6, 120, 4, 80)");
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Principale && f is VForm)
					((VForm)f).Kill();
				else if (f != Principale)
					f.Close();
			Principale.Kill();
			Attendre(() => false, 50);
			Serveur.Dispose();
		}

		public object Sql(string Query)
		{
			return Serveur.Sql(Query);
		}

		/// <summary>
		/// The login as the client's: the profile's rights ('Y' at the number of each right held),
		/// the link logged in, the user's parameters, the licence, rights and options handed to the
		/// plug-ins and to the main window's menus.
		/// </summary>
		public void Connecter(JaldaNex.Rights Droits)
		{
			Sql("UPDATE profil SET rights = '" + Droits.SaveToString() + "' WHERE no_profil = '1'");
			Serveur.Connexion();
			// The user's parameters as formRensaren.LoadParams reads them (options of the base, the
			// store and the profile over the defaults; no machine file of local settings here).
			Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set) { UseLocal = false }.Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			// The options handed to the plug-ins (formRensaren.ApplyOptions after the login).
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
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

		/// <summary>The window of type T once it is shown.</summary>
		public static T Fenetre<T>(Func<T, bool> Condition = null) where T : Form
		{
			T Trouvee = null;
			Xunit.Assert.True(Attendre(() => (Trouvee = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (Condition == null || Condition(f)))) != null), typeof(T).Name + " ne s'ouvre pas " + Journal);
			return Trouvee;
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

		/// <summary>The field of a window or control (its designer's controls are private).</summary>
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

		/// <summary>A click of the user on a control (its Click handlers).</summary>
		public static void Cliquer(Control Cible)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cible, new object[] { EventArgs.Empty });
		}

		/// <summary>The texts one column of a list shows, row by row (as the list draws them).</summary>
		public static string[] Textes(Listes.BListView Liste, int Colonne)
		{
			string[] Lignes = new string[Liste.Items.Count];
			for (int i = 0; i < Lignes.Length; i++)
				Lignes[i] = Liste.Items[i].data[Colonne].formatText(Liste.Columns[Colonne]).Trim();
			return Lignes;
		}
	}
}
