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
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, ident, nom, prenom, chef) VALUES (21, 11, 'C21', 'DURAND', 'anne', true), (22, 12, 'C22', 'MARTIN', 'paul', true)");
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
		/// that model only.
		/// </summary>
		[Fact]
		public void UneActionModeleTourneSurLeFiltreDeModeles()
		{
			VBaseMenuItem Item = _P.Item(typeof(ModeleAction));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Params_ReadFicheStock, CSTRights.Params_WriteFicheStock, CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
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
			Assert.True(Poste.Attendre(() => Modeles.Items.Count > 0 && Numeros(Modeles).All(n => n == "301")), "the stock sheet does not list the filter's model " + string.Join(",", Numeros(Modeles)) + Poste.Journal);
		}

		/// <summary>
		/// Analyses|Travaux sur listes ou filtres de clients: ClientAction lists the customer
		/// actions (034's customer list and bulk edit), not the model ones, and the customers; a
		/// filter on the store NORD keeps its customer; "Fiche clients" run on it opens the
		/// customer list with that customer only.
		/// </summary>
		[Fact]
		public void UneActionClientTourneSurLeFiltreDeClients()
		{
			VBaseMenuItem Item = _P.Item(typeof(ClientAction));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Params_ReadFicheStock, CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
			Assert.True(Item.Visible);

			ClientAction F = _P.Ouvrir<ClientAction>();
			ListeAction L = Poste.Champ<ListeAction>(F, "listeAction1");
			Assert.True(Poste.Attendre(() => Actions(L).Contains("Fiche clients")), "the customer actions are not listed " + Poste.Journal);
			Assert.Contains("Modification massive des clients", Actions(L));
			Assert.DoesNotContain("Fiche Stock", Actions(L));
			Browse.Browse B = Poste.Champ<Browse.Browse>(F, "bClient");
			Assert.True(Poste.Attendre(() => B.Items.Count == 2), "the customers are not listed " + Poste.Journal);

			FrontEndFilterComponent Filtre = Poste.Champ<FrontEndFilterComponent>(F, "frontEndFilterComponent1");
			Filtre.ExcludeAll("Magasin");
			Filtre.Include("Magasin", "1");
			Poste.Gestionnaire(F, "filtreBouton1_SelectedFilter", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Numeros(B).SequenceEqual(new[] { "21" })), "the filter does not keep the store's customer " + Poste.Journal);

			Executer(F, "Fiche clients");
			Clients.ListeClients LC = Poste.Fenetre<Clients.ListeClients>();
			Browse.Browse Membres = Poste.Champ<Browse.Browse>(LC, "browse1");
			Assert.True(Poste.Attendre(() => Numeros(Membres).SequenceEqual(new[] { "21" })), "the customer list does not show the filter's customer " + string.Join(",", Numeros(Membres)) + Poste.Journal);
		}
	}
}
