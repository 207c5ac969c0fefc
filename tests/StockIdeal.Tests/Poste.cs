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

namespace StockIdeal.Tests
{
	/// <summary>
	/// The client as 050 formRensaren sets it up (as tests/PlanAchat.Tests/Poste.cs): the plug-ins
	/// of its folder (StockIdeal.dll, norteRo.dll beside the test assembly) with their parameters,
	/// the main window whose menu AlterMenuUI builds from the plug-ins' entries and
	/// SecurityRecurCheckMenuItem shows as the licence and rights allow, first as before the login;
	/// the server of the test (ServeurDeTest: a database of its own, a licence signed in memory,
	/// the same plug-ins for its cron tasks). The database holds two stores (1 Centre, 2 Nord), a
	/// brand with its supplier 7, model M1 (size grid Unique, size U) with an article in each store: store 1 has 0
	/// for an alert stock of 3, store 2 has 10 for 2.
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

			Sql("INSERT INTO collection (no_collection, libelle) VALUES (1, 'Ete')");
			Sql("INSERT INTO pays (no_pays, pays, province) VALUES (1, 'France', '')");
			Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (1, 'Euro', '€', 'EUR')");
			Sql("INSERT INTO societe (no_societe, nom, no_pays) VALUES (1, 'Société', 1)");
			Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_pays, no_monnaies, no_societe) VALUES (1, 1, 'Centre', 'Lyon', 1, 1, 1), (2, 2, 'Nord', 'Lille', 1, 1, 1)");
			Sql("INSERT INTO fournisseur (no_fournisseur, nom) VALUES (7, 'Fourn')");
			Sql("INSERT INTO marque (no_marque, nom) VALUES (3, 'Marque')");
			Sql("INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (7, 3)");
			Sql("INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (1, 'Unique')");
			Sql("INSERT INTO modele (no_modele, code_modele, no_marque, no_grille_taille) VALUES (1, 'M1', 3, 1)");
			Sql("INSERT INTO critmod (no_critmod, no_modele) VALUES (1, 1)");
			Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (1, 'U', 1, 1)");
			Sql("INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std, qsm, cde, pa, pa_hc) VALUES (11, 1, 1, 1, 0, 3, 0, 10, 10), (12, 1, 1, 2, 10, 2, 0, 10, 10)");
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
		/// the link logged in, the user's parameters, the stores, the licence, rights and options handed to the
		/// plug-ins and to the main window's menus.
		/// </summary>
		public void Connecter(JaldaNex.Rights Droits)
		{
			Sql("UPDATE profil SET rights = '" + Droits.SaveToString() + "' WHERE no_profil = '1'");
			Serveur.Connexion();
			// The user's parameters as formRensaren.LoadParams reads them (options of the base, the
			// store and the profile over the defaults; no machine file of local settings here).
			Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set) { UseLocal = false }.Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
			// The stores, read again after the login (formRensaren.ReloadForcedFilters).
			SGBDM.Magasins = InfosReaders.InfosMagasin.CreateFromBase(new TemplateObjet.ProgressTraitment(), SGBDM.ListeConnexions, new ExtractionWindow.FrontEndFilterComponent());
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
