using System;
using System.Linq;
using GestionVteBis.GeoVentes;
using JaldaNex;
using MelnoBex;
using Plugins.Tests;
using Xunit;

namespace GestionVteBis.Tests
{
	/// <summary>
	/// 014's map of sales (Analyses|Géolocalisation des ventes): the sales lines counted per
	/// postal code of the customer, placed with the coordinates of the postal codes (table
	/// code_postal, which 076's task fills from the geocoding service), the maps service reached
	/// at the geocoding stand-in the setting names.
	/// </summary>
	public class GeoVentesTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));
		readonly Stubs.GeocodeServer _Geocodage = new Stubs.GeocodeServer();
		readonly string _Service = norteRo.GeoLocalisation.GeoLocalisation.AdresseService;

		public GeoVentesTests()
		{
			norteRo.GeoLocalisation.GeoLocalisation.AdresseService = _Geocodage.Adresse;
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, code_postal, adresse1, no_monnaies) VALUES (1, 1, 'NORD', 'LILLE', '59000', 'RUE FAIDHERBE', 1)");
			_P.Sql("INSERT INTO code_postal (no_code_postal, code_poste, ville, no_pays, lat, lng) VALUES (1, '69001', 'LYON', 1949696, 45.7675216, 4.8341577), (2, '75001', 'PARIS', 1949696, 48.8640493, 2.3310526), (3, '59000', 'LILLE', 1949696, 50.6310622, 3.0471410)");
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, date_vte) VALUES (1, 1, '" + DateTime.Today.ToString("yyyy-MM-dd") + "')");
			_P.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, code_postal, flag) VALUES (1, 1, '69001', 0), (2, 1, '69001', 0), (3, 1, '75001', 0), (4, 1, '', 0)");
		}

		public void Dispose()
		{
			_P.Dispose();
			norteRo.GeoLocalisation.GeoLocalisation.AdresseService = _Service;
			_Geocodage.Dispose();
		}

		/// <summary>
		/// The entry is hidden before the login and shown behind it with the right to read the
		/// sales; the window asks the maps service (the stand-in) whether it is reachable, and maps
		/// the sales: Lyon 2, Paris 1 (a line without postal code is left out), centred on Lyon,
		/// with the store placed at its town, and the chart of the sales per town drawn. (Mono's
		/// WebBrowser has no engine nor Document: the page is not written; see README.)
		/// </summary>
		[Fact]
		public void LesVentesSontPlaceesParCodePostal()
		{
			VBaseMenuItem Item = _P.Item(typeof(GestionVteBis.GeoVentes.GeoVentes));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Ventes_Read));
			Assert.True(Item.Visible);

			GestionVteBis.GeoVentes.GeoVentes F = _P.Ouvrir<GestionVteBis.GeoVentes.GeoVentes>();
			Assert.True(Poste.Attendre(() => Poste.Champ<string>(F, "_Xml") != ""), "pas de carte " + Poste.Journal);
			Assert.NotEmpty(_Geocodage.Adresses);
			Assert.False(Poste.Champ<bool>(F, "deco"), "service injoignable");
			Ventes Carte = Ventes.LoadFromXML(Poste.Champ<string>(F, "_Xml"));
			Assert.Equal(new[] { "69001 2", "75001 1" }, Carte.VillesVentes.Select(v => v.Code_postal + " " + v.Ventes).OrderBy(s => s).ToArray());
			Assert.Equal("45.76752160", Carte.MapLAT);
			Assert.Equal("Lille", Carte.Magasins.Single().Ville);
			Assert.Equal(50.6310622m, Carte.Magasins.Single().Lat);
			Assert.True(Poste.Attendre(() => Graphe(F).Count == 2), "pas de graphique " + Poste.Journal);
			Assert.Equal(new[] { "Lyon 2", "Paris 1" }, Graphe(F).Select(d => d.Legende + " " + d.Valeur).OrderBy(d => d).ToArray());
		}

		static VReport.Graphs.TypeDonnees.Serie Graphe(GestionVteBis.GeoVentes.GeoVentes F)
		{
			return Poste.Champ<GraphStat.Statistique>(F, "statistiques").Stat.Series.FirstOrDefault(s => s.Name == "Ventes") ?? new VReport.Graphs.TypeDonnees.Serie("", "", VReport.Graphs.TypeGraphSerie.Histogramme);
		}

		/// <summary>
		/// The maps service out of reach (the window's first check fails): the window still opens,
		/// marks the service unreachable and builds its map data and chart.
		/// </summary>
		[Fact]
		public void SansServiceDeCartesLaFenetreSOuvreEtConstruitSesDonnees()
		{
			norteRo.GeoLocalisation.GeoLocalisation.AdresseService = "http://127.0.0.1:1/";
			_P.Connecter(Poste.Droits(CSTRights.Ventes_Read));

			GestionVteBis.GeoVentes.GeoVentes F = _P.Ouvrir<GestionVteBis.GeoVentes.GeoVentes>();
			Assert.True(Poste.Champ<bool>(F, "deco"));
			Assert.True(Poste.Attendre(() => Graphe(F).Count == 2), "pas de graphique " + Poste.Journal);
			Assert.Equal(2, Ventes.LoadFromXML(Poste.Champ<string>(F, "_Xml")).VillesVentes.Count());
		}
	}
}
