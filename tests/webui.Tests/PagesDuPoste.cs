using System.Drawing;
using JaldaNex;
using PlugIns;
using PlugIns.Addons;
using web_ui;
using web_ui.Base;
using web_ui.Containers;
using web_ui.Controls;
using web_ui.Misc;

namespace webui.Tests
{
	/// <summary>
	/// A plug-in with a web application, as the program's plug-ins declare their web side: its
	/// login page and home workspace (PluginWebApp), its menu entries (PluginWebMenuEntry) and a
	/// dashboard gadget that the menu does not show.
	/// </summary>
	public class PluginWebDuTest : Plugin
	{
		protected override string GetName() { return "web (test)"; }

		protected override PluginEntry[] GetEntries()
		{
			PluginWebApp Application = new PluginWebApp("Interface web", typeof(PageConnexion));
			Application.LoginPageType = typeof(PageConnexion);
			Application.HomeWorkspaceType = typeof(EspaceAccueil);
			return new PluginEntry[] {
				Application,
				new PluginWebMenuEntry("", "&Stock|Liste des &magasins", "magasin", typeof(ListeMagasins)),
				new PluginWebMenuEntry("", "&Stock|&Ventes du jour", "", typeof(VentesDuJour)),
				new PluginWebMenuEntry("", "&Stock|Ventes par &rayon", "", typeof(VentesParRayon)),
				new PluginWebMenuEntry("", "Interventions", typeof(WGadgetInterventions), false) };
		}
	}

	/// <summary>The login page: user, password and the login button in a form.</summary>
	public class PageConnexion : WPage
	{
		public PageConnexion()
		{
			_LoginPage = true;
			WForm Formulaire = new WForm("Connexion");
			Formulaire.Add(new WTextBox("Utilisateur", WTextBoxType.UserName), new WTextBox("Mot de passe", WTextBoxType.Password), new WButton(WButtonType.Login, "Se connecter"));
			Add(Formulaire);
		}
	}

	/// <summary>The home workspace: tabs, the first one holding the user's dashboard.</summary>
	public class EspaceAccueil : WWorkspace
	{
		public EspaceAccueil()
		{
			WForm Accueil = new WForm("Accueil");
			WTabControl Onglets = new WTabControl();
			WTabElement Tableau = new WTabElement();
			Tableau.Label = "Tableau de bord";
			Tableau.Add(new WDashboard());
			WTabElement Notes = new WTabElement();
			Notes.Label = "Notes";
			Onglets.Add(Tableau, Notes);
			Accueil.Add(Onglets);
			Add(Accueil);
		}
	}

	/// <summary>The gadget that the default user settings put on the dashboard.</summary>
	public class WGadgetInterventions : WGroupBox
	{
		public WGadgetInterventions() : base("Interventions", WGroupBoxTypes.Gadget) { }
	}

	/// <summary>A grid of the stores still in use.</summary>
	public class ListeMagasins : WForm
	{
		public ListeMagasins() : base("Liste des magasins")
		{
			WBrowse Grille = new WBrowse("Magasins");
			Grille.SQLRef = "m.no_magasin";
			Grille.SQLFrom = "magasin AS m";
			Grille.SQLFilter = "m.quarantaine = 0";
			Grille.AddColumn(new WBrowseColumnHeader("Nom", "m.nom", 150), new WBrowseColumnHeader("Ville", "m.ville", 120));
			Add(Grille);
		}
	}

	/// <summary>A chart of the day's sales and the shop window's photo.</summary>
	public class VentesDuJour : WForm
	{
		public VentesDuJour() : base("Ventes du jour")
		{
			WGraph Graphique = new WGraph();
			Graphique.Title = "Chiffre d'affaires";
			WSerie Serie = new WSerie();
			Serie.TypeGraph = WGraphType.Histogramme;
			Serie.XTitle.Title = "Heure";
			Serie.YTitle.Title = "CA";
			Serie.Add("10h", 120m);
			Serie.Add("11h", 80.5m);
			Graphique.AddSerie(Serie);
			WPhotoCollection Photos = new WPhotoCollection();
			Bitmap Vitrine = new Bitmap(4, 3);
			Vitrine.SetPixel(1, 1, Color.Red);
			Photos.Add(Vitrine, "Vitrine");
			Add(Graphique, Photos);
		}
	}

	/// <summary>A chart of three series on the same axes.</summary>
	public class VentesParRayon : WForm
	{
		public VentesParRayon() : base("Ventes par rayon")
		{
			WGraph Graphique = new WGraph();
			foreach (decimal Vente in new[] { 120m, 80m, 40m })
			{
				WSerie Serie = new WSerie();
				Serie.TypeGraph = WGraphType.Histogramme;
				Serie.XTitle.Title = "Heure";
				Serie.YTitle.Title = "CA";
				Serie.Add("10h", Vente);
				Graphique.AddSerie(Serie);
			}
			Add(Graphique);
		}
	}
}
