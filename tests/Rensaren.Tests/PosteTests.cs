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
	/// The client in this process (Poste: the main window as Main builds it) against servers
	/// started in this process too (ServeurDeTest: a database of its own, a licence signed in
	/// memory with TestKeys).
	/// </summary>
	[Collection("Poste")]
	public class PosteTests
	{
		/// <summary>
		/// The connection dialog of the main window reads the profiles of a service that has no
		/// licence: the service refuses (error 33554491) and the licence dialog opens with the
		/// service's MagicNumber and address. A licence file signed with another key is refused by
		/// the service and nothing changes; one that the service's key verifies is installed, the
		/// dialog closes and the connection dialog lists the profiles of the service's store.
		/// </summary>
		[Fact]
		public void LeDialogueDeConnexionMeneALaLicenceQueLeServiceInstalle()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				// The profile is one of the service's store (listed without ticking "other sites").
				Serveur.Sql("UPDATE profil SET no_magasin = 1 WHERE no_profil = '1'");
				RepGestionBase.Tests.BaseServeur.ReglerService(Serveur.Daemon, Service => Service.NoMagasin = "1");
				// The service as it starts without a licence: the file removed, the service prepared again.
				string Fichier = Path.Combine(Serveur.Daemon.Config.LicencePath, "licence.xml");
				File.Delete(Fichier);
				Serveur.Daemon.Prepare();
				Assert.False(Serveur.Daemon.LicenceLoaded);

				Poste.Demarrer();
				Parametre.CurrentUser.Params["ParamsRepLinkHost"] = "127.0.0.1";
				Parametre.CurrentUser.Params["ParamsRepLinkPort"] = Serveur.Port.ToString();
				try
				{
					// System|Se connecter... of the main window.
					Poste.Entree("Se &connecter...").PerformClick();

					LicenceBox Licence = null;
					Assert.True(Poste.Attendre(() => (Licence = Application.OpenForms.OfType<LicenceBox>().FirstOrDefault()) != null), "no licence dialog");
					Assert.Equal(Serveur.Daemon.Environment.GetMagicNumber(), Licence.MagicNumber);
					Assert.Contains("127.0.0.1:" + Serveur.Port, Licence.Controls.Find("vLabelHosts", true)[0].Text);
					ConnectionUtilisateur Connexion = Application.OpenForms.OfType<ConnectionUtilisateur>().Single();

					string Autre = Path.Combine(Poste.Dossier, "autre-licence.xml");
					RSACryptoServiceProvider Cle = JaldaNex.JaldaNex.ZALVARENPrivateKey;
					JaldaNex.JaldaNex.ZALVARENPrivateKey = new RSACryptoServiceProvider(1024);
					File.WriteAllText(Autre, JaldaNex.Tests.TestKeys.Licence("T-9", 2));
					JaldaNex.JaldaNex.ZALVARENPrivateKey = Cle;
					Licence.Fichier = Autre;
					((Button)Licence.Controls.Find("vButtonOK", true)[0]).PerformClick();
					Control Erreur = Licence.Controls.Find("labelError", true)[0];
					Assert.True(Poste.Attendre(() => Erreur.Text != ""), "no refusal shown");
					Assert.False(Serveur.Daemon.LicenceLoaded);
					Assert.False(File.Exists(Fichier));

					string Bonne = Path.Combine(Poste.Dossier, "licence.xml");
					File.WriteAllText(Bonne, JaldaNex.Tests.TestKeys.Licence("T-1", 2));
					Licence.Fichier = Bonne;
					((Button)Licence.Controls.Find("vButtonOK", true)[0]).PerformClick();
					Assert.True(Poste.Attendre(() => Licence.IsDisposed || !Licence.Visible), "the licence dialog stays: " + Erreur.Text);
					Assert.True(Serveur.Daemon.LicenceLoaded);
					Assert.Equal(File.ReadAllText(Bonne), File.ReadAllText(Fichier));
					ListView Profils = (ListView)Connexion.Controls.Find("vListView1", true)[0];
					Assert.True(Poste.Attendre(() => Profils.Items.Cast<ListViewItem>().Any(i => i.Text == "Caisse")), "no profile listed: " + Connexion.Controls.Find("labelError", true)[0].Text);
				}
				finally
				{
					Poste.Fermer<LicenceBox>();
					Poste.Fermer<ConnectionUtilisateur>();
				}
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
				Serveur.Sql("UPDATE profil SET datafilters = '<filters><Magasin mode=\"Exclude\"><i>2</i></Magasin></filters>', no_magasin = 1 WHERE no_profil = '1'");
				Serveur.Sql("INSERT INTO params_profil (no_params_profil, no_profil, params_key, params_value) VALUES (1, '1', 'ParamsAutoConnectProfil', 'profil-du-test')");
				Serveur.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'alpha')");
				Serveur.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'Euro', 'E')");
				Serveur.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom) VALUES (1, 1, 1, 1, 'centre')");
				RepGestionBase.Tests.BaseServeur.ReglerService(Serveur.Daemon, Service => Service.NoMagasin = "1");
				try
				{
					Poste.Connecter(Serveur);
					// The title names the service's store, read with the stores after the login.
					Assert.True(Poste.Attendre(() => Poste.Principale.Text.Contains("Magasin CENTRE /"), 10000), Poste.Principale.Text);
					Assert.True(Poste.Attendre(() => Parametre.CurrentUser.Params.GetString("ParamsAutoConnectProfil") == "profil-du-test"), "the profile's parameters are not loaded");
					Assert.True(Poste.Attendre(() => FilterComponent.DataFilters.ContainsKey("entvte") && FilterComponent.DataFilters["entvte"] == "(entvte.no_magasin NOT IN ('2'))"), "the profile's data filters are not applied");

					// Every plug-in of the program's folder was found by the scan.
					string Dossier = Poste.DossierProgramme();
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
					int Visibles = 0;
					foreach (PluginEntry Entree in PluginManager.DefaultManager.GetAllEntries())
					{
						if (!(Entree is PluginMenuEntry) || Entree is PluginMenuSeparator)
							continue;
						VBaseMenuItem Item = Poste.Item(e => e == Entree);
						Assert.True(Item != null, "no menu item for " + Entree.Name);
						Assert.True(Poste.Attendre(() => Entree.Control(Licence, Droits) == Item.Visible, 5000), Entree.Name + ": visible " + Item.Visible);
						if (Item.Visible)
							Visibles++;
					}
					Assert.True(Visibles > 20, Visibles + " visible entries");
				}
				finally
				{
					Poste.Deconnecter();
				}
			}
		}
	}
}
