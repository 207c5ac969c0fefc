using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using Rensaren.Tests;
using Xunit;

namespace SolveRio.Tests
{
	/// <summary>
	/// The handheld terminal's window, opened from the client's menu "Utilitaires|Pocket PC|
	/// Communication" (050 MasterPlugin) behind the login, with the licence's option Pocket PC. The
	/// terminal is stubs/Rapi (librapi.so for rapi.dll): a folder of this test (RAPI_PORTABLE)
	/// whose "My Documents" holds the *.SPE headers and *.SPD data the test writes.
	/// </summary>
	[Collection("Poste")]
	public class SolveRioTests : IDisposable
	{
		readonly ServeurDeTest _Serveur = new ServeurDeTest();
		readonly string _Portable = Path.Combine(Path.GetTempPath(), "solverio-portable-" + Guid.NewGuid().ToString("N"));
		readonly string _Documents;
		readonly System.Windows.Forms.Timer _Reponses = new System.Windows.Forms.Timer { Interval = 100 };

		public SolveRioTests()
		{
			_Documents = Path.Combine(_Portable, "My Documents");
			Directory.CreateDirectory(_Documents);
			Environment.SetEnvironmentVariable("RAPI_PORTABLE", _Portable);
			_Serveur.Sql(@"
INSERT INTO societe (no_societe, nom) VALUES (1, 'rensa');
INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E');
INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville) VALUES (1, 1, 1, 1, 'paris', 'paris');
INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (1, 'tailles');
INSERT INTO libtaille (no_libtaille, no_grille_taille, libelle, ordre) VALUES (1, 1, 'S', 1);
INSERT INTO modele (no_modele, code_modele, libelle, no_grille_taille, flag) VALUES (1, 'M001', 'pull', 1, 0);
INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (1, 1, 'bleu');
INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, std, pa, pa_hc) VALUES (1, 1, 1, 1, 5, 10, 10);
INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 1);
INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1, 1, 1);
INSERT INTO invent (no_invent, libelle, date, filtre, priv, no_monnaies, state, date_derniere_prepa, percentprepa) VALUES (5, 'inventaire de printemps', now() - interval '1 day', '', 0, 1, 2, now(), 100);
INSERT INTO invarticle (no_invarticle, no_invent, no_article, qsr, qsi, pamp) VALUES (51, 5, 1, 5, 0, 10);");
			// The questions of the window (done, delete from the handheld?) answered "No".
			_Reponses.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
						f.DialogResult = DialogResult.No;
			};
			_Reponses.Start();
		}

		public void Dispose()
		{
			// The window asks whether to delete the fetched files when it closes: answered "No" too.
			foreach (ObnoTor.VForm F in Application.OpenForms.OfType<ObnoTor.VForm>().Where(f => f != Poste.Principale).ToList())
				F.Kill();
			Poste.Deconnecter();
			_Reponses.Stop();
			_Serveur.Dispose();
			try { Directory.Delete(_Portable, true); } catch { }
		}

		/// <summary>A file of the handheld: header lines (date, label, store, ...) and data lines.</summary>
		void Fichier(string Nom, string[] Entete, params string[] Donnees)
		{
			File.WriteAllLines(Path.Combine(_Documents, Nom + ".SPE"), Entete);
			File.WriteAllLines(Path.Combine(_Documents, Nom + ".SPD"), Donnees);
		}

		/// <summary>The entry of the client's menu that opens the terminal's window.</summary>
		static MelnoBex.VBaseMenuItem Entree()
		{
			return Poste.Item(e => e.CallEntry == typeof(SolveRio));
		}

		/// <summary>Logs in with the option Pocket PC in the licence and opens the window from its menu entry.</summary>
		SolveRio Ouvrir()
		{
			Poste.Connecter(_Serveur);
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "OptionPocketPC", "1"));
			Entree().PerformClick();
			SolveRio Fenetre = null;
			Assert.True(Poste.Attendre(() => (Fenetre = Application.OpenForms.OfType<SolveRio>().FirstOrDefault(f => f.Visible)) != null), "SolveRio ne s'ouvre pas");
			return Fenetre;
		}

		static System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static SolveRioTests()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		static T Champ<T>(object Objet, string Nom)
		{
			return (T)Objet.GetType().GetField(Nom, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Objet);
		}

		static Listes.BListView Liste(SolveRio Fenetre, int Lignes)
		{
			Listes.BListView Fichiers = Champ<Listes.BListView>(Fenetre, "listeFichiers");
			Assert.True(Poste.Attendre(() => Fichiers.Enabled && Fichiers.Items.Count == Lignes), "les fichiers du portable ne sont pas listés " + Journal);
			return Fichiers;
		}

		/// <summary>Picks the rows whose label is given and asks for them as the user does ("Récupérer").</summary>
		static void Recuperer(SolveRio Fenetre, Listes.BListView Fichiers, string Libelle)
		{
			int Ligne = Enumerable.Range(0, Fichiers.Items.Count).Single(i => Convert.ToString(Fichiers.Items[i].data[2].donnee) == Libelle);
			Fichiers.Selected = Ligne;
			Button Recup = Champ<Button>(Fenetre, "buttonRecup");
			Assert.True(Poste.Attendre(() => Recup.Enabled), "Récupérer reste grisé");
			Recup.PerformClick();
		}

		/// <summary>
		/// The entry is hidden before the login and shown behind it; the window lists the files of
		/// the handheld with their headers read (receipt, supplier return, sale, price change,
		/// inventory, transfer), and sends the help lists (stores, suppliers...) to the handheld.
		/// </summary>
		[Fact]
		public void LesFichiersDuPortableSontListesAvecLeursEntetes()
		{
			Fichier("REC-2", new[] { "2026-12-01", "reception portable", "001", "Fourn" }, "3000000000017;2");
			Fichier("RFOUR-3", new[] { "2026-12-01", "retour portable", "001", "Fourn" }, "3000000000017");
			Fichier("VENTE-4", new[] { "2026-12-01", "vente portable", "001", "12" }, "3000000000017;1");
			Fichier("CHP-5", new[] { "2026-12-01", "prix portable", "001", "False", "False" }, "3000000000017;19.90");
			Fichier("INV-6", new[] { "2026-12-01", "inventaire portable", "001" }, "3000000000017;2");
			Fichier("TRANSF-7", new[] { "2026-12-01", "transfert portable", "D001C001" }, "3000000000017;1");
			Poste.Demarrer();
			Assert.False(Entree().Visible);

			SolveRio Fenetre = Ouvrir();
			Assert.True(Entree().Visible);
			Listes.BListView Fichiers = Liste(Fenetre, 6);
			string[] Lignes = Enumerable.Range(0, 6).Select(i => Fichiers.Items[i].data[1].donnee + "|" + Fichiers.Items[i].data[2].donnee + "|" + Fichiers.Items[i].data[3].donnee).OrderBy(l => l, StringComparer.Ordinal).ToArray();
			Assert.Equal(new[] {
				"Changement de prix|prix portable|Mag. : 1 - paris",
				"Inventaire|inventaire portable|Mag. : 1 - paris",
				"Retour fournisseur|retour portable|Mag. : 001 - paris / Fourn. : Inconnu",
				"Réception|reception portable|Mag. : 001 - paris / Fourn. : Inconnu",
				"Transfert|transfert portable|Mag. Emet. : 1 - paris / Mag. Réc. : 1 - paris",
				"Vente|vente portable|Mag. : 1 - paris" }, Lignes);
			Assert.Contains("\"1\";\"paris\"", File.ReadAllText(Path.Combine(_Documents, "magasins.dat")));
			Assert.True(File.Exists(Path.Combine(_Documents, "barcodes.dat")));
		}

		/// <summary>
		/// A receipt of the handheld, fetched ("Récupérer", bons not updated automatically),
		/// becomes a barcode receipt entry of its store with its scanned lines (a code alone counts
		/// one), ready for the update (maj 0).
		/// </summary>
		[Fact]
		public void UneReceptionDuPortableDevientUneSaisieParCodesBarres()
		{
			Fichier("REC-2", new[] { "2026-12-01", "reception portable", "001", "Fourn" }, "3000000000017;2", "3000000000017");
			SolveRio Fenetre = Ouvrir();
			Listes.BListView Fichiers = Liste(Fenetre, 1);
			Champ<CheckBox>(Fenetre, "vCheckBoxUpdateAuto").Checked = false;
			Recuperer(Fenetre, Fichiers, "reception portable");

			Assert.True(Poste.Attendre(() => Convert.ToString(_Serveur.Sql("SELECT e.libelle || ':' || e.no_magasin || ':' || e.maj FROM entrecbar AS e")) == "reception portable:1:0"),
				Convert.ToString(_Serveur.Sql("SELECT string_agg(libelle || ':' || no_magasin || ':' || maj, ' ') FROM entrecbar")) + Journal);
			Assert.Equal("3000000000017:1 3000000000017:2", Convert.ToString(_Serveur.Sql("SELECT string_agg(code || ':' || qte_d, ' ' ORDER BY qte_d) FROM reccode")));
		}

		/// <summary>
		/// A receipt of the handheld of an article of the référencier import (its barcode of the
		/// type the import writes by default, Gencod), fetched and updated automatically
		/// (MAJRECBAR): the article is found and received on a slip of its brand's supplier.
		/// </summary>
		[Fact]
		public void UneReceptionDuPortableEstMiseAJour()
		{
			_Serveur.Sql("INSERT INTO fournisseur (no_fournisseur, nom) VALUES (1, 'nord'); INSERT INTO marque (no_marque, nom) VALUES (1, 'nordique');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (1, 1); UPDATE modele SET no_marque = 1");
			Fichier("REC-2", new[] { "2026-12-01", "reception portable", "001", "Fourn" }, "3000000000017;3");
			SolveRio Fenetre = Ouvrir();
			Recuperer(Fenetre, Liste(Fenetre, 1), "reception portable");

			Assert.True(Poste.Attendre(() => Convert.ToString(_Serveur.Sql("SELECT (SELECT no_fournisseur FROM entmvt) || ':' || (SELECT qt_liv FROM detmvt WHERE no_article = 1)")) == "1:3"),
				Convert.ToString(_Serveur.Sql("SELECT string_agg(message, ' | ' ORDER BY no_detlog) FROM detlog")) + Journal);
		}

		/// <summary>
		/// An inventory count of the handheld: "Récupérer" asks for the inventory it belongs to
		/// (055's list in choice mode); the count is written as a barcode count of that inventory
		/// and, updated automatically (MAJINVBAR), gives the counted stock of the article (2 + 1).
		/// </summary>
		[Fact]
		public void UnInventaireDuPortableEstPorteDansLInventaireChoisi()
		{
			Fichier("INV-6", new[] { "2026-12-01", "inventaire portable", "001" }, "3000000000017;2", "3000000000017;1");
			SolveRio Fenetre = Ouvrir();
			Listes.BListView Fichiers = Liste(Fenetre, 1);
			Recuperer(Fenetre, Fichiers, "inventaire portable");

			Inventaires.ListeInventaires Choix = null;
			Assert.True(Poste.Attendre(() => (Choix = Application.OpenForms.OfType<Inventaires.ListeInventaires>().FirstOrDefault(f => f.Visible)) != null), "pas de choix de l'inventaire");
			Browse.Browse Inventaires = Champ<Browse.Browse>(Choix, "browse1");
			Assert.True(Poste.Attendre(() => Inventaires.Items.Count == 1), "l'inventaire n'est pas proposé");
			Inventaires.Selected = 0;
			Champ<Button>(Choix, "vButtonSelect").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToString(_Serveur.Sql("SELECT qsi FROM invarticle WHERE no_invarticle = 51")) == "3"),
				Convert.ToString(_Serveur.Sql("SELECT string_agg(libelle || ':' || no_invent || ':' || maj, ' ') FROM entinvbar")) + " / " + Convert.ToString(_Serveur.Sql("SELECT string_agg(code || ':' || qte_d || ':' || maj, ' ') FROM invcode")) + Journal);
		}
	}
}
