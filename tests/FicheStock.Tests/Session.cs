using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using PlugIns;

namespace FicheStock.Tests
{
	/// <summary>
	/// The client as 050 formRensaren sets it up for 009's windows: the plug-ins FicheStock
	/// PlugInfos, 068's utilities (the SQL pool), 070's and 094's settings registered, a main
	/// window, logged in to the server of the test (tests/LienSGBDM.Tests/ServeurDeTest.cs: its own
	/// database, a licence signed in memory) with every right, the rows of the test put in before
	/// the login (the stores are read at the login).
	/// </summary>
	public class Session : IDisposable
	{
		public readonly ServeurDeTest Serveur;
		public readonly VForm Principale = new VForm();
		readonly string _Dossier = Path.Combine(Path.GetTempPath(), "fichestock-tests-" + Guid.NewGuid().ToString("N"));
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _PluginsEnregistres;

		static Session()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { Noter(e.Ex); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { Noter(e.Ex); };
			// An exception in a window's event (a tab's Load...) reaches the message loop.
			Application.ThreadException += delegate (object s, ThreadExceptionEventArgs e) { Noter(e.Exception); };
		}

		static void Noter(Exception Ex)
		{
			if (Ex is TemplateObjet.CancelException)
				return;
			for (; Ex != null; Ex = Ex.InnerException)
				Journal.AppendLine(Ex.GetType().Name + ": " + Ex.Message + "\n" + Ex.StackTrace);
		}

		/// <summary>One model M001 "Pull marin", criterion "Bleu", sizes S and M, in store 1, priced 25 in the
		/// default price list (16384, the settings' default TarificationDefaut).</summary>
		public const string Modele = @"
INSERT INTO societe (no_societe, nom) VALUES (1, 'rensa');
INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E');
INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville) VALUES (1, 1, 1, 1, 'paris', 'paris');
INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (1, 'tailles');
INSERT INTO libtaille (no_libtaille, no_grille_taille, libelle, ordre) VALUES (1, 1, 'S', 1), (2, 1, 'M', 2);
INSERT INTO collection (no_collection, libelle) VALUES (1, 'hiver');
INSERT INTO modele (no_modele, code_modele, libelle, no_grille_taille, flag) VALUES (1, 'M001', 'pull marin', 1, 0);
INSERT INTO critmod (no_critmod, no_modele, libelle, no_collection, n_artenstock) VALUES (1, 1, 'bleu', 1, 2);
INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, cde, std, qlv, qrc, qrd, qvt, qvs, qsm, qrev, pa, pa_hc, premier_pa) VALUES
 (1, 1, 1, 1, 0, 5, 0, 0, 0, 2, 0, 0, 0, 10, 10, 10), (2, 1, 1, 2, 0, 4, 0, 0, 0, 0, 0, 0, 0, 10, 10, 10);
INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'public');
INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 16384, 1, 25), (2, 16384, 2, 25);
";

		public Session(string Donnees = Modele)
		{
			Journal.Clear();
			Directory.CreateDirectory(_Dossier);
			Principale.Menu = new MainMenu();
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_PluginsEnregistres)
			{
				PluginManager.DefaultManager.AddPlugin(new PlugInfosUtils(), true);
				PluginManager.DefaultManager.AddPlugin(new Parametrage.PluginParametrage(), true);
				PluginManager.DefaultManager.AddPlugin(new FicheStock.PlugInfos(), true);
				PluginManager.DefaultManager.AddPlugin(new VReport.ParametresPlugin(), true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_PluginsEnregistres = true;
			}
			RepGestionBase.ParamStock.PathToLocalParams = Path.Combine(_Dossier, "local-params.xml");
			Serveur = new ServeurDeTest();
			Serveur.Sql(Donnees);
			Serveur.Sql("UPDATE profil SET rights = '" + new string('Y', 420) + "'");
			Serveur.Connexion();
			Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set).Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			// As formRensaren does after the login: the stores of the base.
			SGBDM.Magasins = InfosReaders.InfosMagasin.CreateFromBase(new TemplateObjet.ProgressTraitment(), SGBDM.ListeConnexions, null);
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
		/// The plug-in's entry (menu or model-selection action) that opens T, launched as the main
		/// window's menu does (PluginEntry.Launch); returns the window it opens.
		/// </summary>
		public Form Ouvrir(Type T, Func<PluginEntry, bool> Quelle = null)
		{
			PluginEntry Entree = PluginManager.DefaultManager.GetAllEntries().First(e => e.CallEntry == T && (Quelle == null ? e is ObnoTor.PluginMenuEntry : Quelle(e)));
			Xunit.Assert.True(Entree.Control(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights), T.Name + " : entrée refusée");
			Entree.Launch();
			Form Fenetre = null;
			Xunit.Assert.True(Attendre(() => (Fenetre = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == T)) != null && Fenetre.Visible), T.Name + " ne s'ouvre pas " + Journal);
			return Fenetre;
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
