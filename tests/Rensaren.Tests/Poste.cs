using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using MelnoBex;
using ObnoTor;
using PlugIns;
using Rensaren.Connexion;
using Xunit;

namespace Rensaren.Tests
{
	/// <summary>
	/// The client in this process, as Main builds it: one main window (formRensaren: its
	/// directories, the plug-in scan of its own folder, the menus), shown, in a working directory
	/// of its own whose machine settings (./Local/local-params.xml) keep notices out of modal
	/// messages. The window is built once for all the tests, since the client's links (SGBDM,
	/// plug-ins) are static as in the program: test classes using it are in [Collection("Poste")].
	/// </summary>
	public static class Poste
	{
		public static formRensaren Principale;
		public static readonly string Dossier = Path.Combine(Path.GetTempPath(), "rensaren-poste-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The program's folder (that of Rensaren.exe's CodeBase, which the plug-in scan reads, not
		/// the runner's shadow copy) gets the plug-ins of bin/ that the test's build did not copy,
		/// so that it holds every plug-in of bin/.
		/// </summary>
		public static string DossierProgramme()
		{
			string Programme = Path.GetDirectoryName(new Uri(typeof(formRensaren).Assembly.CodeBase).LocalPath);
			foreach (string Fichier in Directory.GetFiles(Path.Combine(ServeurDeTest.Racine, "bin")))
				if ((Fichier.EndsWith(".dll") || Fichier.EndsWith(".exe")) && !File.Exists(Path.Combine(Programme, Path.GetFileName(Fichier))))
					File.Copy(Fichier, Path.Combine(Programme, Path.GetFileName(Fichier)));
			return Programme;
		}

		/// <summary>Builds and shows the main window once; it opens the connection dialog, closed here.</summary>
		public static void Demarrer()
		{
			if (Principale != null)
				return;
			DossierProgramme();
			Directory.CreateDirectory(Path.Combine(Dossier, "Local"));
			File.WriteAllText(Path.Combine(Dossier, "Local", "local-params.xml"),
				"<params><ParamsVegaLogsMsg>None</ParamsVegaLogsMsg><ParamsVegaLogsDisk>Info</ParamsVegaLogsDisk></params>");
			Environment.CurrentDirectory = Dossier;
			Principale = new formRensaren();
			Assert.True(Principale.Started);
			Principale.Show();
			Assert.True(Attendre(() => Principale.IsHandleCreated && Application.OpenForms.OfType<ConnectionUtilisateur>().Any()), "the main window does not open the connection dialog");
			Fermer<ConnectionUtilisateur>();
		}

		/// <summary>
		/// Logs the main window in on the test's server as the profile "caisse", given every right,
		/// through ConnectionUtilisateur.Connect, and waits until Replicateur_AfterLogin has applied
		/// the login (menus shown by the licence and rights).
		/// </summary>
		public static void Connecter(ServeurDeTest Serveur)
		{
			Demarrer();
			Serveur.Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(true).SaveToString() + "' WHERE no_profil = '1'");
			// The previous session's settings keep its user name: cleared, the wait below lasts until
			// this login has loaded its own (LoadParams), which would otherwise replace the test's values later.
			Parametre.CurrentUser.Params.Username = "";
			ConnectionUtilisateur.Connect(Principale, "127.0.0.1", Serveur.Port, "caisse", ServeurDeTest.MotDePasse);
			Assert.True(Attendre(() => Parametre.CurrentUser.Params.Username == "caisse" && Item(e => e.Name.EndsWith("Gestion des &utilisateurs")) != null && Item(e => e.Name.EndsWith("Gestion des &utilisateurs")).Visible), "the login is not applied");
		}

		/// <summary>
		/// The user disconnects (System|Se déconnecter...) before the server stops; the program
		/// then offers the connection dialog again, closed here.
		/// </summary>
		public static void Deconnecter()
		{
			if ((SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) != 0)
			{
				Entree("Se &déconnecter...").PerformClick();
				Attendre(() => (SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) == 0 && Application.OpenForms.OfType<ConnectionUtilisateur>().Any());
			}
			Fermer<ConnectionUtilisateur>();
		}

		/// <summary>The item of the main menu whose entry matches.</summary>
		public static VBaseMenuItem Item(Func<PluginEntry, bool> Condition)
		{
			return Items(Principale.Menu.MenuItems).FirstOrDefault(i => i.PluginEntry != null && Condition(i.PluginEntry));
		}

		/// <summary>The item of the main menu with this text.</summary>
		public static MenuItem Entree(string Texte)
		{
			return Items(Principale.Menu.MenuItems).First(i => i.Text == Texte);
		}

		public static IEnumerable<VBaseMenuItem> Items(Menu.MenuItemCollection Liste)
		{
			foreach (MenuItem Item in Liste)
			{
				if (Item is VBaseMenuItem)
					yield return (VBaseMenuItem)Item;
				foreach (VBaseMenuItem Enfant in Items(Item.MenuItems))
					yield return Enfant;
			}
		}

		public static void Fermer<T>() where T : Form
		{
			foreach (T F in Application.OpenForms.OfType<T>().ToList())
				F.Close();
			Attendre(() => false, 200);
		}

		/// <summary>Waits for the condition while the window's messages are handled.</summary>
		public static bool Attendre(Func<bool> Condition, int Ms = 60000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition())
			{
				if (DateTime.Now > Fin)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}
	}
}
