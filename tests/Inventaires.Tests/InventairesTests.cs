using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using StockIdeal.Tests;
using Xunit;

namespace Inventaires.Tests
{
	/// <summary>
	/// The stock counts in the client (the fixture of StockIdeal's tests: stores 1 and 2, model M1
	/// with article 11 in store 1, stock 0, and article 12 in store 2, stock 10): the list of
	/// inventories from "Stock|Inventaires", the preparation sent to the server from the model
	/// selection, the stock sheet's inventory tab; driven through the windows' own handlers.
	/// </summary>
	public class InventairesTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		void Connecter()
		{
			_Poste.Connecter(new Rights(CSTRights.Params_WriteFicheStock, CSTRights.Params_ReadFicheStock, CSTRights.Inventaire_read,
				CSTRights.Inventaire_write, CSTRights.Inventaire_saisie, CSTRights.PaFicheST));
		}

		/// <summary>An inventory prepared (state Open) on model M1: 10 computed, 8 counted in store 2.</summary>
		void InventairePrepare()
		{
			_Poste.Sql("INSERT INTO invent (no_invent, libelle, date, filtre, priv, no_monnaies, state, date_derniere_prepa, percentprepa) VALUES (5, 'inventaire de printemps', now() - interval '1 day', '', 0, 1, 2, now(), 100)");
			_Poste.Sql("INSERT INTO invarticle (no_invarticle, no_invent, no_article, qsr, qsi, pamp) VALUES (51, 5, 11, 0, 0, 10), (52, 5, 12, 10, 8, 10)");
		}

		/// <summary>
		/// "Stock|Inventaires" is hidden before the login and shown behind it; the list shows the
		/// prepared inventory among the current ones, "Créer" opens the preparation of a new one,
		/// and "Modifier" on the prepared one asks the store of the count (AskMagasin), then opens
		/// the count entry (056's barcode entry) on both: its first scanned code is saved in a
		/// count file of that store and listed (the entry had no store: 22P02 on no_magasin '').
		/// </summary>
		[Fact]
		public void LaListeCreeEtOuvreLaSaisieDeLInventaire()
		{
			InventairePrepare();
			Assert.False(_Poste.Item(typeof(ListeInventaires)).Visible);
			Connecter();
			Assert.True(_Poste.Item(typeof(ListeInventaires)).Visible);

			_Poste.Item(typeof(ListeInventaires)).PerformClick();
			ListeInventaires Liste = Poste.Fenetre<ListeInventaires>();
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse1");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la liste ne montre pas l'inventaire " + Poste.Journal);
			Assert.Equal("Inventaire de printemps", Poste.Textes(Lignes, 1)[0], StringComparer.OrdinalIgnoreCase);
			// Its totals: computed, counted and their difference (of its lines, as the base keeps them).
			Assert.Equal(new[] { "10,00", "8,00", "2,00" }, new[] { 4, 5, 6 }.Select(c => Poste.Textes(Lignes, c)[0]).ToArray());

			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonTemplateCreate").PerformClick();
			Preparation Prepa = Poste.Fenetre<Preparation>(f => !Avant.Contains(f));
			Assert.Equal("", Prepa.Inventaire.NoInvent);
			Poste.Attendre(() => false, 500);
			Prepa.Kill();
			Assert.True(Poste.Attendre(() => Liste.Enabled), "la liste reste désactivée " + Poste.Journal);

			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '4006381333931', 1); INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 1, 1)");
			Lignes.Selected = 0;
			Poste.Champ<Button>(Liste, "vButtonTemplateModif").PerformClick();
			AskMagasin Magasin = Poste.Fenetre<AskMagasin>();
			RenraLix.AvRechFile Choix = Poste.Champ<RenraLix.AvRechFile>(Magasin, "avRechFile1");
			Choix.Choix = "2";
			Assert.True(Poste.Attendre(() => Choix.Text != ""), "le magasin n'est pas lu " + Poste.Journal);
			Poste.Champ<Button>(Magasin, "vButtonTemplateOK").PerformClick();
			SaisieInventaire Saisie = Poste.Fenetre<SaisieInventaire>();
			Assert.Equal("5", Poste.Champ<RenraLix.AvRechFile>(Saisie, "AvRechFileInv").Choix);

			LectureCodeBarres.ControlCode Code = Poste.Champ<LectureCodeBarres.ControlCode>(Saisie, "controlCodeBarres");
			Code.Text = "4006381333931";
			Code.RechercheParCode(Code.Text);
			Browse.Browse Codes = Poste.Champ<Browse.Browse>(Saisie, "browseCb");
			Assert.True(Poste.Attendre(() => Codes.Items.Count == 1), "le code n'est pas enregistré " + Poste.Journal);
			Assert.Equal("2/5/4006381333931/1", Convert.ToString(_Poste.Sql("SELECT e.no_magasin || '/' || e.no_invent || '/' || i.code || '/' || i.qte_d FROM entinvbar AS e JOIN invcode AS i ON (i.no_entinvbar = e.no_entinvbar)")));
		}

		/// <summary>
		/// The model selection's action "Inventaires" (InventaireDirect) opens the preparation with
		/// the selection's filter in its panel (InvPreparationCtrl); "Valider" sends it to the
		/// server as the cron task TacheCronPrepInv (LAUNCHCRON), which creates the inventory,
		/// prepared (state Open) with the computed stock of each article.
		/// </summary>
		[Fact]
		public void LaPreparationDepuisLaSelectionEstFaiteParLeServeur()
		{
			Connecter();
			ExtractionWindow.FrontEndFilterComponent Filtre = new ExtractionWindow.FrontEndFilterComponent();
			Filtre.XMLFilter = new RepGestionBase.Utilitaire.Inventaires.Inventaire().XMLFilter;
			PlugIns.PluginEntry Action = PlugIns.PluginManager.DefaultManager.GetAllEntries().Single(e => e is PlugIns.PluginSelectModele && e.CallEntry.Name == "InventaireDirect");
			Assert.True(Action.Control(LienSGBDM.SGBDM.Replicateur.CurrentLicence, LienSGBDM.SGBDM.Replicateur.CurrentRights));
			Action.Launch(new object[] { PlugIns.PluginSelectList.TypeParam.ListCrit, Filtre });

			Preparation Prepa = Poste.Fenetre<Preparation>();
			InvPreparationCtrl Panneau = Poste.Champ<InvPreparationCtrl>(Prepa, "invPreparationCtrl1");
			Poste.Champ<Control>(Panneau, "vTextBox1").Text = "Inventaire d'été";
			Poste.Cliquer(Poste.Champ<Control>(Prepa, "vButtonTemplateOK"));

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT state FROM invent WHERE libelle = 'inventaire d''été'")) == "2", 60000),
				"l'inventaire n'est pas préparé : " + Convert.ToString(_Poste.Sql("SELECT string_agg(libelle || ':' || state, ' ') FROM invent")) + Poste.Journal);
			Assert.Equal("11:0 12:10", Convert.ToString(_Poste.Sql("SELECT string_agg(no_article || ':' || qsr, ' ' ORDER BY no_article) FROM invarticle")));

			// The box telling the preparation started, closed; then the preparation (Mono leaves it
			// open: its close is asked while the box still disables it).
			PreparationDemarree Boite = Poste.Fenetre<PreparationDemarree>();
			Poste.Cliquer(Poste.Champ<Control>(Boite, "vButtonTemplate1"));
			Assert.True(Poste.Attendre(() => Prepa.IsDisposed || Prepa.Enabled), "la préparation reste désactivée");
			if (!Prepa.IsDisposed)
				Prepa.Kill();
		}

		/// <summary>
		/// "Clôturer" on the counted inventory opens the automatic adjustments (AjustementsAuto);
		/// "Valider" posts its difference as an inventory adjustment (article 12: 10 computed, 8
		/// counted, its stock 10 becomes 8), closes it and keeps the movement; the list shows it under
		/// "Clôturés", where "Saisie directe" shows the adjustment made (LoadAjust).
		/// </summary>
		[Fact]
		public void LaClotureAjusteLeStockEtClotLInventaire()
		{
			InventairePrepare();
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '3000000000014', 1); INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 1, 1)");
			Connecter();
			_Poste.Item(typeof(ListeInventaires)).PerformClick();
			ListeInventaires Liste = Poste.Fenetre<ListeInventaires>();
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse1");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la liste ne montre pas l'inventaire " + Poste.Journal);
			Lignes.Selected = 0;
			Poste.Champ<Button>(Liste, "vButtonCloture").PerformClick();
			Poste.Champ<Button>(Poste.Fenetre<AjustementsAuto>(), "vButtonTemplateOK").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT state FROM invent WHERE no_invent = 5")) == "3"), "l'inventaire n'est pas clôturé " + Poste.Journal);
			Assert.Equal("11:0 12:8", Convert.ToString(_Poste.Sql("SELECT string_agg(no_article || ':' || stock, ' ' ORDER BY no_article) FROM article")));
			Assert.Equal("2/131/-2", Convert.ToString(_Poste.Sql("SELECT e.no_magasin || '/' || e.flag_type || '/' || d.qt_liv FROM invent AS i JOIN entmvt AS e ON (e.no_entmvt = i.no_entmvt) JOIN ligmvt AS l ON (l.no_entmvt = e.no_entmvt) JOIN detmvt AS d ON (d.no_ligmvt = l.no_ligmvt)")));
			// "En cours" lists it no more: with no inventory chosen, neither button acts.
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 0 && !Poste.Champ<Button>(Liste, "vButtonCloture").Enabled && !Poste.Champ<Button>(Liste, "vButtonSaisieDirecte").Enabled), "boutons actifs sans inventaire " + Lignes.Items.Count);

			TabControl Onglets = Poste.Champ<TabControl>(Liste, "vTabControl1");
			Onglets.SelectedTab = Poste.Champ<TabPage>(Liste, "vTabPageClosed");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1 && Poste.Textes(Lignes, 2)[0] == "Clôturé"), "l'inventaire n'est pas listé clôturé " + Poste.Journal);
			Lignes.Selected = 0;
			Poste.Champ<Button>(Liste, "vButtonSaisieDirecte").PerformClick();
			Listes.BListView Grille = Poste.Champ<Listes.BListView>(Poste.Champ<ListeSaisieDirecte>(Poste.Fenetre<SaisieDirecte>(), "listeSaisieDirecte"), "listeSaisie");
			Assert.True(Poste.Attendre(() => Grille.Items.Count == 2 && Poste.Textes(Grille, 1)[1] == "-2"), "l'ajustement n'est pas montré " + Poste.Journal);
		}

		/// <summary>
		/// Opened to choose an inventory (as the barcode files' import asks it), the list keeps its
		/// "Sélectionner" button on "En cours" after another tab was shown.
		/// </summary>
		[Fact]
		public void LeChoixDUnInventaireGardeSonBoutonApresUnChangementDOnglet()
		{
			Connecter();
			ListeInventaires Liste = new ListeInventaires(true, "comptage", "comptage.txt");
			Liste.Show(_Poste.Principale);
			TabControl Onglets = Poste.Champ<TabControl>(Liste, "vTabControl1");
			Onglets.SelectedTab = Poste.Champ<TabPage>(Liste, "vTabPageAll");
			Onglets.SelectedTab = Poste.Champ<TabPage>(Liste, "vTabPageCurrent");
			Assert.Same(Onglets.SelectedTab, Poste.Champ<Button>(Liste, "vButtonSelect").Parent);
		}

		/// <summary>
		/// "Saisie directe" on the prepared inventory shows its model store by store, size by size,
		/// with the counted quantities; 3 typed in store 1's size U and "Appliquer" count it on the
		/// inventory's line of that article.
		/// </summary>
		[Fact]
		public void LaSaisieDirecteCompteLesQuantites()
		{
			InventairePrepare();
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '3000000000014', 1); INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 1, 1)");
			Connecter();
			_Poste.Item(typeof(ListeInventaires)).PerformClick();
			ListeInventaires Liste = Poste.Fenetre<ListeInventaires>();
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse1");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la liste ne montre pas l'inventaire " + Poste.Journal);
			Lignes.Selected = 0;
			Poste.Champ<Button>(Liste, "vButtonSaisieDirecte").PerformClick();
			SaisieDirecte Saisie = Poste.Fenetre<SaisieDirecte>();
			ListeSaisieDirecte Directe = Poste.Champ<ListeSaisieDirecte>(Saisie, "listeSaisieDirecte");
			Listes.BListView Grille = Poste.Champ<Listes.BListView>(Directe, "listeSaisie");
			Assert.True(Poste.Attendre(() => Grille.Items.Count == 2), "la grille reste vide " + Poste.Journal);
			Assert.Equal(new[] { "0", "8" }, Poste.Textes(Grille, 1));

			Grille.EditCase(0, 2);
			Grille.GetControlSaisie().Donnee = 3;
			typeof(Listes.BListView).GetMethod("ValidetedEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Grille, new object[] { Listes.EventArgsEdit.SensValidation.Aucun });
			Poste.Champ<Button>(Directe, "vButtonApply").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT qsi FROM invarticle WHERE no_invarticle = 51")) == "3"), "la quantité n'est pas comptée " + Poste.Journal);
		}

		/// <summary>
		/// The stock sheet (FSMere) carries the tab "inventory by model" (InventByModele); on model
		/// M1 it lists the prepared inventory with its computed and counted stock.
		/// </summary>
		[Fact]
		public void LOngletDeLaFicheStockMontreLesInventairesDuModele()
		{
			InventairePrepare();
			_Poste.Sql("UPDATE modele SET libelle = 'pull', flag = 0; UPDATE critmod SET libelle = 'bleu', no_collection = 1");
			Connecter();
			_Poste.Item(typeof(FicheStock.FSMere)).PerformClick();
			FicheStock.FSMere Fiche = Poste.Fenetre<FicheStock.FSMere>();
			Browse.Browse Modeles = Poste.Champ<Browse.Browse>(Fiche, "browse1");
			Assert.True(Poste.Attendre(() => Modeles.Items.Count > 0), "la liste des modèles reste vide " + Poste.Journal);
			Modeles.Selected = 0;
			ObnoTor.FormFlottante.ConteneurTabForm Conteneur = Poste.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(Fiche, "conteneurTabForm1");
			InventByModele Onglet = Conteneur.TabForms.OfType<InventByModele>().Single();
			Conteneur.SelectedTab = (TabPage)Onglet.Parent;

			Listes.BListView Liste = Poste.Champ<Listes.BListView>(Onglet, "listeAvecBouton1");
			Assert.True(Poste.Attendre(() => Liste.Items.Count > 0), "l'onglet reste vide " + Poste.Journal);
			string[] Textes = Liste.Items.Cast<Listes.BListViewItem>().Select(i => string.Join("|", i.data.Select(d => Convert.ToString(d.donnee)))).ToArray();
			Assert.Contains(Textes, t => t.StartsWith("Inventaire de printemps"));
			Assert.Contains(Textes, t => t.StartsWith("Quantité en stock|10"));
			Assert.Contains(Textes, t => t.StartsWith("Quantité inventoriée|8"));
		}
	}
}
