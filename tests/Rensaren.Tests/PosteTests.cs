using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Filters;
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
	/// messages. The servers are started in this process too (ServeurDeTest: a database of its
	/// own, a licence signed in memory with TestKeys). The window is built once for all the
	/// tests, since the client's links (SGBDM, plug-ins) are static as in the program.
	/// </summary>
	public class PosteTests
	{
		static formRensaren _Principale;
		static readonly string _Poste = Path.Combine(Path.GetTempPath(), "rensaren-poste-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The program's folder (that of Rensaren.exe, which the plug-in scan reads) gets the
		/// plug-ins of bin/ that the test's build did not copy, so that it holds every plug-in of
		/// bin/.
		/// </summary>
		static string _DossierProgramme()
		{
			string Dossier = Path.GetDirectoryName(typeof(formRensaren).Assembly.Location);
			foreach (string Fichier in Directory.GetFiles(Path.Combine(ServeurDeTest.Racine, "bin")))
				if ((Fichier.EndsWith(".dll") || Fichier.EndsWith(".exe")) && !File.Exists(Path.Combine(Dossier, Path.GetFileName(Fichier))))
					File.Copy(Fichier, Path.Combine(Dossier, Path.GetFileName(Fichier)));
			return Dossier;
		}

		static void _Demarrer()
		{
			if (_Principale != null)
				return;
			_DossierProgramme();
			Directory.CreateDirectory(Path.Combine(_Poste, "Local"));
			File.WriteAllText(Path.Combine(_Poste, "Local", "local-params.xml"),
				"<params><ParamsVegaLogsMsg>None</ParamsVegaLogsMsg><ParamsVegaLogsDisk>Info</ParamsVegaLogsDisk></params>");
			Environment.CurrentDirectory = _Poste;
			_Principale = new formRensaren();
			Assert.True(_Principale.Started);
			_Principale.Show();
			Assert.True(Attendre(() => _Principale.IsHandleCreated && Application.OpenForms.OfType<ConnectionUtilisateur>().Any()), "the main window does not open the connection dialog");
			Fermer<ConnectionUtilisateur>();
		}

		/// <summary>
		/// The connection dialog of the main window reads the profiles of a service that has no
		/// licence: the service refuses (error 33554491) and the licence dialog opens with the
		/// service's MagicNumber and address. A licence file signed with another key is refused by
		/// the service and nothing changes; one that the service's key verifies is installed, the
		/// dialog closes and the connection dialog lists the profiles.
		/// </summary>
		[Fact]
		public void LeDialogueDeConnexionMeneALaLicenceQueLeServiceInstalle()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				// The service as it starts without a licence: the file removed, the service prepared again.
				string Fichier = Path.Combine(Serveur.Daemon.Config.LicencePath, "licence.xml");
				File.Delete(Fichier);
				Serveur.Daemon.Prepare();
				Assert.False(Serveur.Daemon.LicenceLoaded);

				_Demarrer();
				Parametre.CurrentUser.Params["ParamsRepLinkHost"] = "127.0.0.1";
				Parametre.CurrentUser.Params["ParamsRepLinkPort"] = Serveur.Port.ToString();
				// System|Se connecter... of the main window.
				_Entree("Se &connecter...").PerformClick();

				LicenceBox Licence = null;
				Assert.True(Attendre(() => (Licence = Application.OpenForms.OfType<LicenceBox>().FirstOrDefault()) != null), "no licence dialog");
				Assert.Equal(Serveur.Daemon.Environment.GetMagicNumber(), Licence.MagicNumber);
				Assert.Contains("127.0.0.1:" + Serveur.Port, Licence.Controls.Find("vLabelHosts", true)[0].Text);
				ConnectionUtilisateur Connexion = Application.OpenForms.OfType<ConnectionUtilisateur>().Single();

				string Autre = Path.Combine(_Poste, "autre-licence.xml");
				RSACryptoServiceProvider Cle = JaldaNex.JaldaNex.ZALVARENPrivateKey;
				JaldaNex.JaldaNex.ZALVARENPrivateKey = new RSACryptoServiceProvider(1024);
				File.WriteAllText(Autre, JaldaNex.Tests.TestKeys.Licence("T-9", 2));
				JaldaNex.JaldaNex.ZALVARENPrivateKey = Cle;
				Licence.Fichier = Autre;
				((Button)Licence.Controls.Find("vButtonOK", true)[0]).PerformClick();
				Control Erreur = Licence.Controls.Find("labelError", true)[0];
				Assert.True(Attendre(() => Erreur.Text != ""), "no refusal shown");
				Assert.False(Serveur.Daemon.LicenceLoaded);
				Assert.False(File.Exists(Fichier));

				string Bonne = Path.Combine(_Poste, "licence.xml");
				File.WriteAllText(Bonne, JaldaNex.Tests.TestKeys.Licence("T-1", 2));
				Licence.Fichier = Bonne;
				((Button)Licence.Controls.Find("vButtonOK", true)[0]).PerformClick();
				Assert.True(Attendre(() => Licence.IsDisposed || !Licence.Visible), "the licence dialog stays: " + Erreur.Text);
				Assert.True(Serveur.Daemon.LicenceLoaded);
				Assert.Equal(File.ReadAllText(Bonne), File.ReadAllText(Fichier));
				ListView Profils = (ListView)Connexion.Controls.Find("vListView1", true)[0];
				Assert.True(Attendre(() => Profils.Items.Cast<ListViewItem>().Any(i => i.Text == "Caisse")), "no profile listed");
				Fermer<ConnectionUtilisateur>();
			}
		}

		/// <summary>
		/// Behind the login: ConnectionUtilisateur.Connect logs the main window's link in;
		/// Replicateur_AfterLogin reloads the parameters (the profile's own from the database) and
		/// the profile's data filters (SQL of each table in FilterComponent.DataFilters); the menus
		/// of the main window hold an item for each menu entry of every plug-in of the program's
		/// folder, shown when the licence and the user's rights allow it.
		/// </summary>
		[Fact]
		public void ApresLaConnexionLesParametresLesFiltresEtLesMenus()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Serveur.Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(true).SaveToString() + "', datafilters = '<filters><Magasin mode=\"Exclude\"><i>1</i></Magasin></filters>' WHERE no_profil = '1'");
				Serveur.Sql("INSERT INTO params_profil (no_params_profil, no_profil, params_key, params_value) VALUES (1, '1', 'ParamsAutoConnectProfil', 'profil-du-test')");

				_Demarrer();
				try
				{
				ConnectionUtilisateur.Connect(_Principale, "127.0.0.1", Serveur.Port, "caisse", ServeurDeTest.MotDePasse);
				Assert.True(Attendre(() => Parametre.CurrentUser.Params.GetString("ParamsAutoConnectProfil") == "profil-du-test"), "the profile's parameters are not loaded");
				Assert.Equal("Caisse", Parametre.CurrentUser.Params.Username);
				Assert.True(Attendre(() => FilterComponent.DataFilters.ContainsKey("entvte") && FilterComponent.DataFilters["entvte"] == "(entvte.no_magasin NOT IN ('1'))"), "the profile's data filters are not applied");
				Assert.True(Attendre(() => _Principale.Text.Contains("Caisse")), "the title does not show the user: " + _Principale.Text);

				// Every plug-in of the program's folder was found by the scan.
				string Dossier = _DossierProgramme();
				List<Plugin> Plugins = PluginManager.DefaultManager.Cast<Plugin>().ToList();
				foreach (string Fichier in Directory.GetFiles(Dossier, "*.dll").Concat(Directory.GetFiles(Dossier, "*.exe")))
				{
					Type[] Types;
					try { Types = Assembly.LoadFrom(Fichier).GetExportedTypes(); }
					catch { continue; }
					foreach (Type T in Types)
						if (T.IsSubclassOf(typeof(Plugin)) && !T.IsAbstract && T.GetConstructor(Type.EmptyTypes) != null)
							Assert.True(Plugins.Any(p => p.GetType().FullName == T.FullName), T.FullName + " (" + Path.GetFileName(Fichier) + ") not loaded");
				}
				Assert.Contains(Plugins, p => p is MasterPlugin);
				Assert.Contains(Plugins, p => p is UtilsPlugin);

				// Each of their menu entries has its item, shown as the licence and rights allow.
				JaldaNex.JaldaNex Licence = SGBDM.Replicateur.CurrentLicence;
				JaldaNex.Rights Droits = SGBDM.Replicateur.CurrentRights;
				Assert.True(Attendre(() => _Item(e => e.Name.EndsWith("Gestion des &utilisateurs")) != null && _Item(e => e.Name.EndsWith("Gestion des &utilisateurs")).Visible), "the System menu is not opened by the login");
				int Visibles = 0;
				foreach (PluginEntry Entree in PluginManager.DefaultManager.GetAllEntries())
				{
					if (!(Entree is PluginMenuEntry) || Entree is PluginMenuSeparator)
						continue;
					VBaseMenuItem Item = _Item(e => e == Entree);
					Assert.True(Item != null, "no menu item for " + Entree.Name);
					Assert.Equal(Entree.Control(Licence, Droits), Item.Visible);
					if (Item.Visible)
						Visibles++;
				}
				Assert.True(Visibles > 20, Visibles + " visible entries");
				}
				finally
				{
					// The user disconnects (System|Se déconnecter...) before the server stops; the
					// program then offers the connection dialog again.
					if ((SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) != 0)
					{
						_Entree("Se &déconnecter...").PerformClick();
						Attendre(() => (SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) == 0 && Application.OpenForms.OfType<ConnectionUtilisateur>().Any());
					}
					Fermer<ConnectionUtilisateur>();
				}
			}
		}

		/// <summary>The item of the main menu whose entry matches.</summary>
		static VBaseMenuItem _Item(Func<PluginEntry, bool> Condition)
		{
			return _Items(_Principale.Menu.MenuItems).FirstOrDefault(i => i.PluginEntry != null && Condition(i.PluginEntry));
		}

		static MenuItem _Entree(string Texte)
		{
			return _Items(_Principale.Menu.MenuItems).First(i => i.Text == Texte);
		}

		static IEnumerable<VBaseMenuItem> _Items(Menu.MenuItemCollection Items)
		{
			foreach (MenuItem Item in Items)
			{
				if (Item is VBaseMenuItem)
					yield return (VBaseMenuItem)Item;
				foreach (VBaseMenuItem Enfant in _Items(Item.MenuItems))
					yield return Enfant;
			}
		}

		static void Fermer<T>() where T : Form
		{
			foreach (T F in Application.OpenForms.OfType<T>().ToList())
				F.Close();
			Attendre(() => false, 200);
		}

		static bool Attendre(Func<bool> Condition, int Ms = 60000)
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
