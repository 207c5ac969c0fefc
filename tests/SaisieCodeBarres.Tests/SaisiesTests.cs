using System;
using System.Windows.Forms;
using LectureCodeBarres;
using Xunit;

namespace SaisieCodeBarres.Tests
{
	/// <summary>
	/// The entry of each kind of barcode file, as the user makes it from its list behind the
	/// login: "Créer" opens the header record; its OK opens the entry window, where a scanned code
	/// (the item M10 red S of the test, barcode 4006381333931) and its quantity are recorded on
	/// the server (the first line also creates the header).
	/// </summary>
	[Collection("Client")]
	public class SaisiesTests : IDisposable
	{
		const string Code = "4006381333931";
		readonly Session _Session = new Session();

		public void Dispose()
		{
			_Session.Dispose();
		}

		/// <summary>"Créer" of a list's tab: the header record it opens.</summary>
		static T Creer<T>(Form Liste, string Bouton) where T : class
		{
			Form[] Avant = Session.Ouvertes();
			Button Creer = Session.Champ<Button>(Liste, Bouton);
			Assert.True(Creer.Enabled, "création refusée");
			Creer.PerformClick();
			return Session.Fiche<T>(Avant);
		}

		/// <summary>A lookup set as the user's pick does, once it shows the label it read.</summary>
		static void Choisir(RenraLix.AvRecherche Recherche, string Choix)
		{
			Recherche.Choix = Choix;
			Assert.True(Session.Attendre(() => Recherche.Text != ""), "le choix " + Choix + " n'est pas lu " + Session.Journal);
		}

		/// <summary>OK of the header record: the entry window T it opens.</summary>
		static Form Valider(Control Entete, Type T)
		{
			Session.Champ<Button>(Entete.FindForm(), "vButtonOk").PerformClick();
			return Session.Ouverte(T);
		}

		/// <summary>A code scanned in the entry window and its quantity validated (the quantity box's Validated).</summary>
		static void Scanner(Form Saisie, int Quantite)
		{
			Session.Champ<ControlCode>(Saisie, "controlCodeBarres").Text = Code;
			Session.Fixer(Saisie, "schemaNumSaisieQte", (decimal)Quantite);
			Session.Handler(Saisie, "schemaNumSaisieQte_Validated", Saisie, EventArgs.Empty);
		}

		string Valeur(string Requete)
		{
			return Convert.ToString(_Session.Sql(Requete));
		}

		void AttendreLigne(string Requete)
		{
			Assert.True(Session.Attendre(() => Valeur(Requete) != ""), "rien d'enregistré : " + Requete + " " + Session.Journal);
		}

		/// <summary>
		/// Stock|Deliveries & Adjustments|Barcode entry (ListeSaisieRecept): a direct receipt for
		/// store 1 (EnteteRec), then SaisieReception records the scanned code with its quantity and
		/// its purchase and sale prices (entrecbar + reccode).
		/// </summary>
		[Fact]
		public void UneReceptionSaisieParCodesBarresEstEnregistree()
		{
			Form Liste = _Session.Ouvrir(typeof(ListeSaisieRecept));
			Receptions.EnteteRec Entete = Creer<Receptions.EnteteRec>(Liste, "vButtonCreerRec");
			Session.Champ<TextBox>(Entete, "schemaTextBoxLib").Text = "livraison juin";
			Choisir(Session.Champ<RenraLix.AvRecherche>(Entete, "AvRechFileMagasin"), "1");
			Form Saisie = Valider(Entete, typeof(Receptions.SaisieReception));
			Session.Champ<ControlCode>(Saisie, "controlCodeBarres").Text = Code;
			Session.Champ<NumericUpDown>(Saisie, "schemaNumSaisieQte").Value = 3;
			Session.Champ<NumericUpDown>(Saisie, "schemaNumSaisiePA").Value = 12.5m;
			Session.Champ<NumericUpDown>(Saisie, "schemaNumSaisiePV").Value = 29.9m;
			Session.Champ<Button>(Saisie, "vButtonAjouter").PerformClick();

			AttendreLigne("SELECT no_reccode FROM reccode");
			Assert.Equal("4006381333931/3/12.50/29.90", Valeur("SELECT code || '/' || qte_d || '/' || round(pa, 2) || '/' || round(pv, 2) FROM reccode"));
			Assert.Equal("livraison juin/1/0", Valeur("SELECT e.libelle || '/' || e.no_magasin || '/' || e.flag FROM entrecbar AS e JOIN reccode AS r ON (r.no_entrecbar = e.no_entrecbar)"));
		}

		/// <summary>
		/// Stock|Deliveries & Adjustments|Returns by barcode (ListeSaisieRetour): a supplier
		/// return (EnteteRet) whose entry window SaisieRetour records the scanned code and its
		/// quantity (entmvtbar + mvtcode).
		/// </summary>
		[Fact]
		public void UnRetourFournisseurSaisiParCodesBarresEstEnregistre()
		{
			Form Liste = _Session.Ouvrir(typeof(ListeSaisieRetour));
			Retours.EnteteRet Entete = Creer<Retours.EnteteRet>(Liste, "vButtonCreerRet");
			Session.Champ<TextBox>(Entete, "schemaTextBoxLib").Text = "retour defauts";
			Choisir(Session.Champ<RenraLix.AvRecherche>(Entete, "AvRechFileMagasin"), "1");
			Form Saisie = Valider(Entete, typeof(Retours.SaisieRetour));
			Scanner(Saisie, 2);

			AttendreLigne("SELECT no_mvtcode FROM mvtcode");
			Assert.Equal("4006381333931/2", Valeur("SELECT code || '/' || qte_d FROM mvtcode"));
			Assert.Equal("retour defauts/1/0", Valeur("SELECT e.libelle || '/' || e.no_magasin || '/' || e.flag FROM entmvtbar AS e JOIN mvtcode AS m ON (m.no_entmvtbar = e.no_entmvtbar)"));
		}

		/// <summary>
		/// Stock|Deliveries & Adjustments|Price changes by barcode (ListeSaisieChangement): a price
		/// change on the tariff of the test (EnteteChg) whose entry window SaisieChgPrix records
		/// the scanned code and its new price (entprixbar + prixcode), listed.
		/// </summary>
		[Fact]
		public void UnChangementDePrixSaisiParCodesBarresEstEnregistre()
		{
			_Session.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (3, 'public')");
			Form Liste = _Session.Ouvrir(typeof(ListeSaisieChangement));
			ChangementPrix.EnteteChg Entete = Creer<ChangementPrix.EnteteChg>(Liste, "vButtonCreerPrix");
			Session.Champ<TextBox>(Entete, "schemaTextBoxLib").Text = "nouveaux prix";
			Choisir(Session.Champ<RenraLix.AvRecherche>(Entete, "avRechFileTarification"), "3");
			Session.Champ<CheckBox>(Entete, "vCheckBoxTousMag").Checked = true;
			Form Saisie = Valider(Entete, typeof(ChangementPrix.SaisieChgPrix));
			Session.Champ<ControlCode>(Saisie, "controlCodeBarres").Text = Code;
			Session.Fixer(Saisie, "schemaNumUpDownPV", 19.9m);
			Session.Handler(Saisie, "schemaNumUpDownPV_Validated", Saisie, EventArgs.Empty);

			AttendreLigne("SELECT no_prixcode FROM prixcode");
			Assert.Equal("4006381333931/19.90", Valeur("SELECT code || '/' || round(pv, 2) FROM prixcode"));
			Assert.Equal("nouveaux prix/3", Valeur("SELECT e.libelle || '/' || e.no_tarification FROM entprixbar AS e JOIN prixcode AS p ON (p.no_entprixbar = e.no_entprixbar)"));
			// Read back in the entry's list, its price with the store's currency (the list's query
			// named a currency it did not join: 42P01).
			Assert.True(Session.Attendre(() => Session.Champ<Browse.Browse>(Saisie, "browseCb").Items.Count == 1), "la ligne n'est pas relue " + Session.Journal);
		}

		/// <summary>
		/// Stock|Transfers|Barcode entry (ListeSaisieTrf): a transfer (EnteteTra) whose entry
		/// window SaisieTransfert records the scanned code and its quantity from store 1 to store 2
		/// (enttrabar + tracode); closed, it leaves the file to update and the list offers to.
		/// </summary>
		[Fact]
		public void UnTransfertSaisiParCodesBarresEstEnregistre()
		{
			Form Liste = _Session.Ouvrir(typeof(ListeSaisieTrf));
			Transfert.EnteteTra Entete = Creer<Transfert.EnteteTra>(Liste, "vButtonCreerTra");
			Session.Champ<TextBox>(Entete, "schemaTextBoxLib").Text = "vers paris";
			Form Saisie = Valider(Entete, typeof(Transfert.SaisieTransfert));
			Choisir(Session.Champ<RenraLix.AvRecherche>(Saisie, "avRechFileMagEme"), "1");
			Choisir(Session.Champ<RenraLix.AvRecherche>(Saisie, "avRechFileMagRec"), "2");
			Scanner(Saisie, 4);

			AttendreLigne("SELECT no_tracode FROM tracode");
			Assert.Equal("4006381333931/4/1/2", Valeur("SELECT code || '/' || qte_d || '/' || no_magasind || '/' || no_magasinc FROM tracode"));
			Assert.Equal("vers paris", Valeur("SELECT e.libelle FROM enttrabar AS e JOIN tracode AS t ON (t.no_enttrabar = e.no_enttrabar)"));

			// Closed, the entry flags its file for the update and the list offers to post it, even
			// when the flag is still being written once the window is gone (held here by a lock on
			// the file's row): the flag's task ran on the closing window, which cancelled it.
			Assert.True(Session.Attendre(() => Session.Champ<Browse.Browse>(Saisie, "browseCb").Items.Count == 1), "la ligne n'est pas relue " + Session.Journal);
			lock (Session.Questions) Session.Questions.Clear();
			using (System.Data.IDbConnection Verrou = RepCommon.StringSQL.CreateConnection(_Session.Serveur.Url))
			{
				Verrou.Open();
				System.Data.IDbTransaction Transaction = Verrou.BeginTransaction();
				System.Data.IDbCommand Ligne = Verrou.CreateCommand();
				Ligne.Transaction = Transaction;
				Ligne.CommandText = "SELECT maj FROM enttrabar FOR UPDATE";
				Ligne.ExecuteScalar();
				Saisie.Close();
				Session.Attendre(() => false, 1000);
				Transaction.Rollback();
			}
			Assert.True(Session.Attendre(() => { lock (Session.Questions) return Session.Questions.Contains("MAJ ?"); }), "la mise à jour n'est pas proposée " + Session.Journal);
			Assert.Equal("0", Valeur("SELECT maj FROM enttrabar"));
		}

		/// <summary>
		/// A line chosen for modification, then left by selecting another row: the next scan
		/// adds a line of its own and leaves the chosen one as it was.
		/// </summary>
		[Fact]
		public void UnScanApresUneLigneQuitteeAjouteUneLigne()
		{
			Form Liste = _Session.Ouvrir(typeof(ListeSaisieTrf));
			Transfert.EnteteTra Entete = Creer<Transfert.EnteteTra>(Liste, "vButtonCreerTra");
			Session.Champ<TextBox>(Entete, "schemaTextBoxLib").Text = "vers paris";
			Form Saisie = Valider(Entete, typeof(Transfert.SaisieTransfert));
			Choisir(Session.Champ<RenraLix.AvRecherche>(Saisie, "avRechFileMagEme"), "1");
			Choisir(Session.Champ<RenraLix.AvRecherche>(Saisie, "avRechFileMagRec"), "2");
			Scanner(Saisie, 4);
			Browse.Browse Lignes = Session.Champ<Browse.Browse>(Saisie, "browseCb");
			Assert.True(Session.Attendre(() => Lignes.Items.Count == 1), "la ligne n'est pas relue " + Session.Journal);

			Lignes.Selected = 0;
			Session.Handler(Saisie, "browseCb_EventModification", Lignes, null);
			Session.Handler(Saisie, "browseCb_SelectedIndexChanged", Lignes, EventArgs.Empty);
			Scanner(Saisie, 6);
			Assert.True(Session.Attendre(() => Valeur("SELECT count(*) FROM tracode") == "2"), "la ligne choisie est écrasée " + Session.Journal);
			Assert.Equal("4/6", Valeur("SELECT string_agg(qte_d::text, '/' ORDER BY qte_d) FROM tracode"));
		}

		/// <summary>
		/// The choice of one supplier per brand (SelectFournisseurs) lists the brands that have
		/// several suppliers, and its OK is refused while a brand has none chosen.
		/// </summary>
		[Fact]
		public void LeChoixDesFournisseursDemandeUnFournisseurParMarque()
		{
			var Fourns = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
			Fourns["7"] = new System.Collections.Generic.List<string> { "1", "2" };
			Fourns["8"] = new System.Collections.Generic.List<string> { "1" };
			var Marques = new System.Collections.Generic.Dictionary<string, string> { { "7", "NORDIK" }, { "8", "SUDAS" } };
			SelectFournisseurs Choix = new SelectFournisseurs(Fourns, Marques, "23", false);
			Choix.Show(_Session.Principale);
			Listes.ListeAvecBouton Lignes = Session.Champ<Listes.ListeAvecBouton>(Choix, "listeAvecBouton1");
			Assert.True(Session.Attendre(() => Lignes.Items.Count == 1, 5000), "aucune marque " + Session.Journal);
			Session.Champ<Button>(Choix, "vOk").PerformClick();
			Assert.NotEqual(DialogResult.OK, Choix.DialogResult);
		}

		/// <summary>
		/// The inventory count entry SaisieInventaire (the count-entry window 055 opens): from the
		/// inventory tab of Stock|Barcode entry, a count file for store 1 and inventory 5
		/// (EnteteInv) records the scanned code and its counted quantity (entinvbar + invcode).
		/// </summary>
		[Fact]
		public void UnComptageDInventaireEstEnregistre()
		{
			_Session.Sql("INSERT INTO invent (no_invent, libelle, date) VALUES (5, 'inventaire juin', '2026-06-01')");
			Form Liste = _Session.Ouvrir(typeof(ListeSaisieAll));
			Inventaire.EnteteInv Entete = Creer<Inventaire.EnteteInv>(Liste, "vButtonCreerInv");
			Session.Champ<TextBox>(Entete, "schemaTextBoxLib").Text = "rayon robes";
			Choisir(Session.Champ<RenraLix.AvRecherche>(Entete, "AvRechFileMagasin"), "1");
			Choisir(Session.Champ<RenraLix.AvRecherche>(Entete, "AvRechFileInv"), "5");
			Form Saisie = Valider(Entete, typeof(Inventaire.SaisieInventaire));
			Scanner(Saisie, 7);

			AttendreLigne("SELECT no_invcode FROM invcode");
			Assert.Equal("4006381333931/7", Valeur("SELECT code || '/' || qte_d FROM invcode"));
			Assert.Equal("rayon robes/1/5", Valeur("SELECT e.libelle || '/' || e.no_magasin || '/' || e.no_invent FROM entinvbar AS e JOIN invcode AS i ON (i.no_entinvbar = e.no_entinvbar)"));
		}
	}
}
