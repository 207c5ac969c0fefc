using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExtractionWindow;
using JaldaNex;
using Listes;
using MelnoBex;
using ObnoTor;
using PlugIns;
using Plugins.Tests;
using SelectionUniversel.SelectionAction;
using Xunit;

namespace SelectionUniversel.Tests
{
	/// <summary>
	/// 086 SelectionUniversel in the client: the menu entries Analyses|Travaux sur listes ou
	/// filtres de modèles / de clients (ModeleAction, ClientAction) and Système|Gestion des
	/// filtres (ListeFiltre), opened behind the login on rows the tests put in. Two brands with a
	/// model each, two stores with a customer each.
	/// </summary>
	public class SelectionTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginInfos));

		public SelectionTests()
		{
			_P.Sql("INSERT INTO marque (no_marque, nom) VALUES (1, 'ALPHA'), (2, 'BETA')");
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, no_marque, flag) VALUES (301, 'TS01', 'T-shirt', 1, 0), (302, 'PU02', 'Pull', 2, 0)");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (201, 301, 'Blanc'), (202, 302, 'Noir')");
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'NORD', 1), (2, 2, 'SUD', 1)");
			_P.Sql("INSERT INTO adresses (no_adresses, no_membre, adresse1, code_postal, ville) VALUES (10, 21, '3 rue haute', '59000', 'lille'), (11, 22, '1 rue basse', '13000', 'marseille')");
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses) VALUES (11, 1, 10), (12, 2, 11)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, ident, nom, prenom, chef, sexe) VALUES (21, 11, 'C21', 'DURAND', 'anne', true, 1), (22, 12, 'C22', 'MARTIN', 'paul', true, 2)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>The names of the actions the list shows.</summary>
		static string[] Actions(ListeAction L)
		{
			return L.Items.Cast<BListViewItem>().Select(i => ((PluginSelectList)i.data[1].donnee).Name).ToArray();
		}

		/// <summary>The references of the rows of a list.</summary>
		static string[] Numeros(ListeAvecBouton L)
		{
			return Enumerable.Range(0, L.Items.Count).Select(i => Convert.ToString(L.GetChampDeReference(i))).ToArray();
		}

		/// <summary>Chooses the action Nom in the window's list and runs it (Exécuter).</summary>
		static void Executer(SAction F, string Nom)
		{
			ListeAction L = Poste.Champ<ListeAction>(F, "listeAction1");
			L.Selected = Array.IndexOf(Actions(L), Nom);
			Poste.Champ<Button>(F, "vButtonExecuter").PerformClick();
		}

		/// <summary>
		/// Analyses|Travaux sur listes ou filtres de modèles is hidden before the login and shown
		/// behind it. ModeleAction lists the model actions the plug-ins registered (009's stock
		/// sheet and bulk model edit), not the customer ones, and the models; a filter chosen on
		/// the brand ALPHA keeps its model; "Fiche Stock" run on it opens the stock sheet listing
		/// that model's criteria only.
		/// </summary>
		[Fact]
		public void UneActionModeleTourneSurLeFiltreDeModeles()
		{
			VBaseMenuItem Item = _P.Item(typeof(ModeleAction));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Params_ReadFicheStock, CSTRights.Params_WriteFicheStock, CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
			Assert.True(Item.Visible);

			ModeleAction F = _P.Ouvrir<ModeleAction>();
			ListeAction L = Poste.Champ<ListeAction>(F, "listeAction1");
			Assert.True(Poste.Attendre(() => Actions(L).Contains("Fiche Stock")), "the model actions are not listed " + Poste.Journal);
			Assert.Contains("Modification massive des modèles", Actions(L));
			Assert.DoesNotContain("Fiche clients", Actions(L));
			Browse.Browse B = Poste.Champ<Browse.Browse>(F, "bModeles");
			Assert.True(Poste.Attendre(() => B.Items.Count == 2), "the models are not listed " + Poste.Journal);

			FrontEndFilterComponent Filtre = Poste.Champ<FrontEndFilterComponent>(F, "frontEndFilterComponent1");
			Filtre.ExcludeAll("Marque");
			Filtre.Include("Marque", "1");
			Poste.Gestionnaire(F, "filtreBouton1_SelectedFilter", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Numeros(B).SequenceEqual(new[] { "301" })), "the filter does not keep the brand's model " + Poste.Journal);

			Executer(F, "Fiche Stock");
			FicheStock.FSMere FS = Poste.Fenetre<FicheStock.FSMere>();
			Browse.Browse Modeles = Poste.Champ<Browse.Browse>(FS, "browse1");
			// The stock sheet lists the model's criteria (critmod 201 of model 301).
			Assert.True(Poste.Attendre(() => Numeros(Modeles).SequenceEqual(new[] { "201" })), "the stock sheet does not list the filter's model " + string.Join(",", Numeros(Modeles)) + Poste.Journal);
		}

		/// <summary>
		/// Analyses|Travaux sur listes ou filtres de clients: ClientAction lists the customer
		/// actions (034's customer list and bulk edit), not the model ones, and the customers; a
		/// filter on the sex 1 keeps its customer; "Fiche clients" run on it opens the
		/// customer list with that customer only.
		/// </summary>
		[Fact]
		public void UneActionClientTourneSurLeFiltreDeClients()
		{
			VBaseMenuItem Item = _P.Item(typeof(ClientAction));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Params_ReadFicheStock, CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
			Assert.True(Item.Visible);

			ClientAction F = _P.Ouvrir<ClientAction>();
			ListeAction L = Poste.Champ<ListeAction>(F, "listeAction1");
			Assert.True(Poste.Attendre(() => Actions(L).Contains("Fiche clients")), "the customer actions are not listed " + Poste.Journal);
			Assert.Contains("Modification massive des clients", Actions(L));
			Assert.DoesNotContain("Fiche Stock", Actions(L));
			Browse.Browse B = Poste.Champ<Browse.Browse>(F, "bClient");
			Assert.True(Poste.Attendre(() => B.Items.Count == 2), "the customers are not listed " + Poste.Journal);

			FrontEndFilterComponent Filtre = Poste.Champ<FrontEndFilterComponent>(F, "frontEndFilterComponent1");
			Filtre.ExcludeAll("Sexe");
			Filtre.Include("Sexe", "1");
			Poste.Gestionnaire(F, "filtreBouton1_SelectedFilter", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Numeros(B).SequenceEqual(new[] { "21" })), "the filter does not keep the customer of sex 1 " + Poste.Journal);

			Executer(F, "Fiche clients");
			Clients.ListeClients LC = Poste.Fenetre<Clients.ListeClients>();
			Browse.Browse Membres = Poste.Champ<Browse.Browse>(LC, "browse1");
			Assert.True(Poste.Attendre(() => Numeros(Membres).SequenceEqual(new[] { "21" })), "the customer list does not show the filter's customer " + string.Join(",", Numeros(Membres)) + " where=" + Membres.SqlAddWhereAvancer + " xml=" + Membres.XMLFilters + Poste.Journal);
		}
			/// <summary>
		/// Système|Gestion des filtres is hidden before the login and shown behind it. ListeFiltre
		/// lists the filters of the logged-in profile only (not another profile's); Modifier opens
		/// Modificationfiltres on the filter, an empty name is refused, a new name and Valider
		/// rename it through the server.
		/// </summary>
		[Fact]
		public void UnFiltreDuProfilEstRenomme()
		{
			_P.Sql("INSERT INTO mr_filtre (no_mr_filtre, no_profil, nom, xml_def) VALUES (1, 1, 'filtre nord', ''), (2, 99, 'autre profil', '')");
			VBaseMenuItem Item = _P.Item(typeof(Filtres.ListeFiltre));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected));
			Assert.True(Item.Visible);

			Filtres.ListeFiltre F = _P.Ouvrir<Filtres.ListeFiltre>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => Numeros(L).SequenceEqual(new[] { "1" })), "the profile's filters are not listed " + string.Join(",", Numeros(L)) + Poste.Journal);
			Assert.False(Poste.Champ<Button>(F, "vButtonCreate").Enabled);

			L.Selected = 0;
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(F, "vButtonModify").PerformClick();
			Filtres.Modificationfiltres M = null;
			Assert.True(Poste.Attendre(() => (M = Application.OpenForms.OfType<Filtres.Modificationfiltres>().FirstOrDefault(f => !Avant.Contains(f) && f.Visible)) != null), "the filter's record does not open " + Poste.Journal);
			System.Windows.Forms.Control Nom = Poste.Champ<System.Windows.Forms.Control>(M, "schemaTextBox1");
			// The name field shows the name as the field's schema writes it (first letter capital).
			Assert.True(Poste.Attendre(() => Nom.Text == "Filtre nord"), "the filter's name is not read [" + Nom.Text + "]" + Poste.Journal);

			Nom.Text = "";
			Poste.Champ<Button>(M, "vOk").PerformClick();
			Assert.False(Poste.Attendre(() => !M.Visible, 500), "an empty name is accepted");

			Nom.Text = "filtre sud";
			Poste.Champ<Button>(M, "vOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT lower(nom) FROM mr_filtre WHERE no_mr_filtre = 1")) == "filtre sud"), "the filter is not renamed " + Poste.Journal);
			Assert.Equal("autre profil", Convert.ToString(_P.Sql("SELECT nom FROM mr_filtre WHERE no_mr_filtre = 2")));
		}

		/// <summary>A window holding a picker control, shown as the windows that use it are.</summary>
		static VForm Hote(System.Windows.Forms.Control C)
		{
			VForm F = new VForm();
			C.Dock = DockStyle.Top;
			F.Controls.Add(C);
			F.Show();
			return F;
		}

		/// <summary>
		/// The model/criterion pickers (AvSelectModele, AvSelectCritere), behind the login with the
		/// list preloading of the user's settings: they read the models (criteria) out of
		/// quarantine ordered by model code and choose the first.
		/// </summary>
		[Fact]
		public void LesSelecteursParcourentLesModelesEtCriteres()
		{
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Params_ReadFicheStock));
			Parametre.CurrentUser.Params.Comportement.PreChargementListe = true;

			Control.AvSelectModele SM = new Control.AvSelectModele();
			Hote(SM);
			Assert.True(Poste.Attendre(() => SM.Choix == "302"), "the first model (PU02) is not chosen " + SM.Choix + Poste.Journal);

			AvSelectCritere SC = new AvSelectCritere();
			Hote(SC);
			Assert.True(Poste.Attendre(() => SC.Choix == "202"), "the first criterion (of PU02) is not chosen " + SC.Choix + Poste.Journal);
		}

		/// <summary>
		/// The criterion picker's search on a typed model code lists its criterion, whose level
		/// labels are unset (no niveau rows), as the model code alone.
		/// </summary>
		[Fact]
		public void LaRechercheDeCritereListeUnCritereSansNiveaux()
		{
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Params_ReadFicheStock));
			AvSelectCritere SC = new AvSelectCritere();
			Hote(SC);
			SC.AvRecherche.vSaisieText.Text = "pu0";
			SC.AvRecherche.RechercheInformation("");
			Assert.True(Poste.Attendre(() => SC.AvRecherche.vSaisieText.Items.Count == 1), "the criterion is not found " + Poste.Journal);
			Assert.StartsWith("PU02", Convert.ToString(SC.AvRecherche.vSaisieText.Items[0]));
		}

		/// <summary>
		/// The list pickers (AvListeRecherCriteres, AvListeRecherModeles): they list the criteria
		/// (models); a filter on the brand ALPHA keeps its criterion (model); the row clicked is
		/// the control's choice.
		/// </summary>
		[Fact]
		public void LesListesDeRechercheSuiventLeFiltre()
		{
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Params_ReadFicheStock));

			AvListeRecherCriteres LC = new AvListeRecherCriteres();
			Hote(LC);
			Browse.Browse BC = Poste.Champ<Browse.Browse>(LC, "vListeSelect");
			Assert.True(Poste.Attendre(() => LC.ToArrayNo().OrderBy(n => n).SequenceEqual(new[] { "201", "202" })), "the criteria are not listed " + string.Join(",", LC.ToArrayNo()) + Poste.Journal);
			LC.FilterComponent.ExcludeAll("Marque");
			LC.FilterComponent.Include("Marque", "1");
			LC.SelectedFilter();
			Assert.True(Poste.Attendre(() => LC.ToArrayNo().SequenceEqual(new[] { "201" })), "the filter does not keep the brand's criterion " + string.Join(",", LC.ToArrayNo()) + Poste.Journal);
			BC.Selected = 0;
			Assert.True(Poste.Attendre(() => LC.Choix == "201"), "the row is not the choice " + LC.Choix);

			Control.AvListeRecherModeles LM = new Control.AvListeRecherModeles();
			Hote(LM);
			Assert.True(Poste.Attendre(() => LM.ToArrayNo().OrderBy(n => n).SequenceEqual(new[] { "301", "302" })), "the models are not listed " + string.Join(",", LM.ToArrayNo()) + Poste.Journal);
			LM.FilterComponent.ExcludeAll("Marque");
			LM.FilterComponent.Include("Marque", "2");
			LM.SelectedFilter();
			Assert.True(Poste.Attendre(() => LM.ToArrayNo().SequenceEqual(new[] { "302" })), "the filter does not keep the brand's model " + string.Join(",", LM.ToArrayNo()) + Poste.Journal);
		}
	}
}
