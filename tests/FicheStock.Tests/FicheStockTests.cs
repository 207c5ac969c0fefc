using System;
using System.Linq;
using System.Windows.Forms;
using ObnoTor.FormFlottante;
using Xunit;

namespace FicheStock.Tests
{
	/// <summary>
	/// The stock sheet (Analyses|Fiche Stock → FSMere) on the model of the test, and its tabs: each
	/// tab is shown as the user picks it, on the model picked in the sheet's list.
	/// </summary>
	[Collection("Fenetres")]
	public class FicheStockTests
	{
		/// <summary>Opens FSMere from its menu entry and picks the model M001 in its list.</summary>
		static FSMere OuvrirFiche(Session S)
		{
			FSMere Fiche = (FSMere)S.Ouvrir(typeof(FSMere));
			Browse.Browse Liste = Session.Champ<Browse.Browse>(Fiche, "browse1");
			Assert.True(Session.Attendre(() => Liste.Items.Count > 0), "la liste des modèles reste vide " + Session.Journal);
			Liste.Selected = 0;
			Assert.True(Session.Attendre(() => Fiche.InfoCurrentModele[(int)InfoModele.NoModele] == "M001"), "le modèle n'est pas choisi " + Session.Journal);
			return Fiche;
		}

		/// <summary>Shows the tab (FSMere's tabs are internal: named by their type) of the sheet as a click on its page does; returns it.</summary>
		static TabForm Onglet(FSMere Fiche, string Nom)
		{
			ConteneurTabForm Conteneur = Session.Champ<ConteneurTabForm>(Fiche, "conteneurTabForm1");
			TabForm Tab = Conteneur.TabForms.Cast<TabForm>().FirstOrDefault(t => t.GetType().Name == Nom);
			Assert.True(Tab != null, Nom + " n'est pas un onglet de la fiche");
			Conteneur.SelectedTab = (TabPage)Tab.Parent;
			return Tab;
		}

		/// <summary>Waits for the list of a tab to show rows and returns its texts, one line per row.</summary>
		static string[] Lignes(Listes.BListView Liste)
		{
			Assert.True(Session.Attendre(() => Liste.Items.Count > 0), Liste.Name + " reste vide " + Session.Journal);
			Session.Attendre(() => false, 300);
			return Liste.Items.Cast<Listes.BListViewItem>().Select(i => string.Join("|", i.data.Select(d => d.Text))).ToArray();
		}

		[Fact]
		public void LaFicheStockListeLeModeleEtPorteSesTreizeOnglets()
		{
			using (Session S = new Session())
			{
				FSMere Fiche = OuvrirFiche(S);
				ConteneurTabForm Conteneur = Session.Champ<ConteneurTabForm>(Fiche, "conteneurTabForm1");
				string[] Attendus = { "GeneralMagasin", "Magasin", "Detail", "Commande", "Reception", "CodeArticle", "Transfert", "Vente", "PrixSolde", "Critere", "Ecoulement", "Lots", "VisioCdesClient" };
				foreach (string T in Attendus)
					Assert.True(Conteneur.TabForms.Cast<object>().Any(t => t.GetType().Name == T), T + " manque " + Session.Journal);
				Assert.Equal("pull marin", Fiche.InfoCurrentModele[(int)InfoModele.ModelLib].ToLower());
			}
		}
	}
}
