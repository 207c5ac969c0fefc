using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using LienSGBDM.Tests;
using Xunit;

namespace webui.Tests
{
	/// <summary>
	/// The web interface over a real loopback socket: the login against the profile table of the
	/// service's database, then one request per route of IWHttpServer, each showing its page.
	/// </summary>
	public class InterfaceWebTests : IDisposable
	{
		readonly ServiceWeb _Service = new ServiceWeb();

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// Without a session every page is the login page of the web application. The login checks
		/// the profile (md5 of its password, with or without the "_" the client stores before it,
		/// salted with the client's address, not in quarantine):
		/// a wrong password and a profile in quarantine get "0" and no session; the right one gets
		/// "1" and the session's cookie, with which "/" is the main page: the plug-ins' web menu
		/// (its labels measured for the drop-down width) and the home workspace.
		/// </summary>
		[Fact]
		public void LaConnexionVerifieLeProfilPuisOuvreLaPagePrincipale()
		{
			ServiceWeb.Reponse Connexion = _Service.Get("/iw/workspace?type=ListeMagasins");
			Assert.Equal(HttpStatusCode.OK, Connexion.Statut);
			Assert.Contains("type='password'", Connexion.Texte);
			Assert.Contains("name='username'", Connexion.Texte);
			Assert.Contains("<span class='hidden'>127.0.0.1</span>", Connexion.Texte);
			Assert.Contains("/iw/js/md5.js", Connexion.Texte);
			Assert.Contains("login('", Connexion.Texte);
			Assert.DoesNotContain("liste", Connexion.Texte);

			ServiceWeb.Reponse Refus = _Service.Get("/login?username=caisse&password=" + ServiceWeb.Empreinte("autre"));
			Assert.Equal("0", Refus.Texte);
			Assert.Null(Refus.Cookie);
			_Service.Serveur.Sql("UPDATE profil SET quarantaine = 1");
			Assert.Equal("0", _Service.Get("/login?username=caisse&password=" + ServiceWeb.Empreinte(ServeurDeTest.MotDePasse)).Texte);
			_Service.Serveur.Sql("UPDATE profil SET quarantaine = 0");
			// A profile saved by the client holds its MD5 behind a "_": the same password logs in.
			_Service.Serveur.Sql("UPDATE profil SET password = '_' || password");

			string Cookie = _Service.Connexion();
			string Page = _Service.Get("/", Cookie).Texte;
			Assert.Contains("loadWorkspace(\"ListeMagasins\")", Page);
			Assert.Contains("loadWorkspace(\"VentesDuJour\")", Page);
			Assert.DoesNotContain("WGadgetInterventions\")", Page);
			// The drop-down of "Stock" is as wide as its longest label (GDI measure on the desktop).
			Assert.Matches(@"<ul class='box-shadow ui-corner-all' style='width:\d+\.\d\dem;left:0\.00em;border:0;'>", Page);
			Assert.Contains("Liste des <u>m</u>agasins", Page);
			// The home workspace, the current tab of the workspaces: its tabs and the dashboard
			// with the user's gadget.
			Assert.Contains("<span class='args'>{\"Title\":\"Accueil\"", Page);
			Assert.Contains("Tableau de bord", Page);
			Assert.Contains("WDashboardCol", Page);
			Assert.Contains("Interventions", Page);
			Assert.DoesNotContain("<ul>\n<li>", Page.Replace("\r", ""));
		}

		/// <summary>
		/// Behind the login, each route shows its page: /iw/workspace opens an entry's form in a new
		/// workspace (the grid), /iw/submit answers the grid's rows from the database (the stores
		/// not in quarantine, sorted, one page), /iw/content gives an element (chart and photos),
		/// /iw/rsc the photo, and /iw/js, /iw/css the scripts and style sheets of the pages.
		/// </summary>
		[Fact]
		public void ChaqueRouteMontreSaPage()
		{
			_Service.Serveur.Sql("INSERT INTO magasin (no_magasin, nom, ville, quarantaine) VALUES (1, 'Nord', 'Lille', 0), (2, 'Sud', 'Nice', 0), (3, 'Ancien', 'Metz', 1)");
			string Cookie = _Service.Connexion();

			string Espace = _Service.Get("/iw/workspace?type=ListeMagasins", Cookie).Texte;
			Assert.Contains("{\"Title\":\"Liste des magasins\"", Espace);
			string Grille = Regex.Match(Espace, "url:'/iw/submit\\?id=(\\w+)'").Groups[1].Value;
			Assert.NotEqual("", Grille);
			Assert.Contains("<table id='liste" + Grille + "'>", Espace);
			Assert.Contains("colNames:[\"Nom\",\"Ville\"]", Espace);

			string Lignes = _Service.Get("/iw/submit?id=" + Grille + "&rows=10&page=1&sidx=m.nom&sord=asc", Cookie).Texte;
			Assert.Equal("{\"total\":\"1\",\"records\":\"2\",\"page\":\"1\",\"rows\":[{\"id\":\"1\",\"cell\":[\"Nord\",\"Lille\"]},{\"id\":\"2\",\"cell\":[\"Sud\",\"Nice\"]}]}", Lignes.Trim());

			string Contenu = _Service.Get("/iw/content?type=VentesDuJour", Cookie).Texte;
			Assert.Contains("renderer:$.jqplot.BarRenderer", Contenu);
			Assert.Contains("'10h',", Contenu);
			Assert.Contains("80.5", Contenu);
			string Photos = Regex.Match(Contenu, "src='/iw/rsc\\?id=(\\w+)&amp;photo=1'").Groups[1].Value;
			Assert.NotEqual("", Photos);
			Assert.Contains("style='height:3px;width:4px'", Contenu);

			ServiceWeb.Reponse Photo = _Service.Get("/iw/rsc?id=" + Photos + "&photo=1", Cookie);
			Assert.Equal("image/png", Photo.TypeDeContenu);
			using (Bitmap Image = new Bitmap(new MemoryStream(Photo.Octets)))
			{
				Assert.Equal(new Size(4, 3), Image.Size);
				Assert.Equal(Color.Red.ToArgb(), Image.GetPixel(1, 1).ToArgb());
			}

			ServiceWeb.Reponse Script = _Service.Get("/iw/js/base.js", Cookie);
			Assert.Equal("text/javascript", Script.TypeDeContenu);
			Assert.Contains("function loadWorkspace(", Script.Texte);
			ServiceWeb.Reponse Style = _Service.Get("/iw/css/default.css");
			Assert.Equal("text/css", Style.TypeDeContenu);
			Assert.Contains(".WForm", Style.Texte);
		}

		/// <summary>
		/// A chart of three series on the same axes: each series gets its data and its options,
		/// separated from the next one's.
		/// </summary>
		[Fact]
		public void UnGraphiqueMontreSesTroisSeries()
		{
			string Cookie = _Service.Connexion();
			string Contenu = _Service.Get("/iw/content?type=VentesParRayon", Cookie).Texte.Replace("\r", "");
			Assert.Equal(3, Regex.Matches(Contenu, "renderer:\\$\\.jqplot\\.BarRenderer").Count);
			Assert.DoesNotContain("]\n[", Contenu);
			Assert.DoesNotContain("}\n{", Contenu);
		}
	}
}
