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

namespace Gueltes.Tests
{
	/// <summary>
	/// The client as 050 formRensaren sets it up: the plug-ins of its folder (Gueltes.dll and
	/// cyvaVia.dll beside the test assembly) with their parameters, the main window whose menu
	/// AlterMenuUI builds from the plug-ins' entries and SecurityRecurCheckMenuItem shows as the
	/// licence and rights allow, first as before the login; the server of the test (ServeurDeTest:
	/// a database of its own, a licence signed in memory). The database holds two stores (one
	/// currency) with a seller each, one article, and sales of the last days: seller 11 sells for
	/// 400 and 250, seller 12 for 100; and three plans: 1 under way (revenue of the period, 5 % from
	/// 100, 10 % from 500), 2 in preparation, 3 over.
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

			Sql("INSERT INTO pays (no_pays, pays, province) VALUES (1, 'France', '')");
			Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (1, 'Euro', '€', 'EUR')");
			Sql("INSERT INTO societe (no_societe, nom, no_pays) VALUES (1, 'Société test', 1)");
			Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, no_pays, nom) VALUES (1, 1, 1, 1, 1, 'Nord'), (2, 2, 1, 1, 1, 'Sud')");
			Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (11, 1, 'Durand', 'Anne', 1), (12, 2, 'Martin', 'Paul', 2)");
			Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (301, 'TS01', 'T-shirt')");
			Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (201, 301, 'Blanc')");
			Sql("INSERT INTO article (no_article, no_critmod, no_magasin, pamp) VALUES (101, 201, 1, 20)");
			Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, current_date - 3), (2, 1, 1, current_date - 2), (3, 2, 1, current_date - 1)");
			Sql("INSERT INTO ligvte (no_ligvte, no_entvte, n_debit) VALUES (21, 1, 16385), (22, 2, 16386), (23, 3, 16387)");
			Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_vendeur, no_article, qt_vte, pvt, remise) VALUES " +
				"(31, 21, 11, 101, 2, 400, 0), (32, 22, 11, 101, 1, 250, 0), (33, 23, 12, 101, 1, 100, 0)");
			Sql("INSERT INTO planguelte (no_planguelte, libelle, datedebut, datefin, filtre, typedeclencheur, typegain) VALUES " +
				"(1, 'en cours', current_date - 10, current_date + 10, '', " + (int)cyvaVia.TypeDeclencheur.CAPeriode + ", " + (int)cyvaVia.TypeGain.PourcentCA + "), " +
				"(2, 'a venir', current_date + 30, current_date + 60, '', " + (int)cyvaVia.TypeDeclencheur.NbArtVente + ", " + (int)cyvaVia.TypeGain.MontantFixe + "), " +
				"(3, 'passe', current_date - 90, current_date - 60, '', " + (int)cyvaVia.TypeDeclencheur.CAVente + ", " + (int)cyvaVia.TypeGain.PourcentCA + ")");
			Sql("INSERT INTO palierguelte (no_palierguelte, no_planguelte, valeur, gain) VALUES (41, 1, 100, 5), (42, 1, 500, 10), (43, 3, 200, 2)");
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
		/// the link logged in, the user's parameters, the licence and rights handed to the plug-ins
		/// and to the main window's menus.
		/// </summary>
		public void Connecter(JaldaNex.Rights Droits)
		{
			Sql("UPDATE profil SET rights = '" + Droits.SaveToString() + "' WHERE no_profil = '1'");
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

		/// <summary>Calls a handler of a window or control, as its event does.</summary>
		public static object Appeler(object Objet, string Methode, params object[] Args)
		{
			for (Type t = Objet.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(Methode, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (m != null)
					return m.Invoke(Objet, Args);
			}
			throw new MissingMethodException(Objet.GetType().Name, Methode);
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
