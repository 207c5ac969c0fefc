using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace GestionVteBis.Tests
{
	/// <summary>
	/// 014's article search aid (AideArticle, opened by the till and by the reservation record):
	/// the models, and the stock of the model chosen in every store, read live from the server
	/// (LIVEQUERY StockCdeCritMod) when the service filters the stores.
	/// </summary>
	public class AideArticleTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));

		public AideArticleTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'MODE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'LILLE', 1, 1), (2, 2, 'SUD', 'NICE', 1, 1)");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (11, 'S', 1, 1), (12, 'M', 2, 1)");
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, flag, no_grille_taille) VALUES (10, 'M10', 'ROBE', 3, 1)");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle, n_artenstock) VALUES (100, 10, 'ROUGE', 2)");
			// Store 1: 3 S and 1 M; store 2: 5 M.
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, std, cde) VALUES (1, 100, 1, 11, 3, 0), (2, 100, 1, 12, 1, 0), (3, 100, 2, 12, 5, 0)");
			_P.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1001, 11, 100)");
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (1001, '2000000010010', 0)");
			_P.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 1, 1, 59.90)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>
		/// Opened as the reservation record's "Ajouter" opens it (stock per store with the order
		/// lines), the aid lists the model; choosing it reads the stock of each store from the
		/// server: one stock row per store, with its quantity in each size (keyed by size number);
		/// its sizes are listed with their sale price in the store's currency.
		/// </summary>
		[Fact]
		public void LeStockDuModeleChoisiEstLuEnDirectParMagasin()
		{
			_P.Connecter(Poste.Droits(CSTRights.Ventes_Read));
			LienSGBDM.SGBDM.Replicateur.CurrentService.RepFiltreMagasin = true;
			AideArticle Aide = new AideArticle(true, true, true, "1", DateTime.Today, "1", "1");
			Aide.ShowOwned(_P.Principale);
			Browse.Browse Modeles = Poste.Champ<Browse.Browse>(Aide, "vModele");
			Modeles.GeneListe();
			Assert.True(Poste.Attendre(() => Modeles.Items.Count == 1), "modèles " + Modeles.Items.Count + Poste.Journal);
			Modeles.Selected = 0;
			Poste.Gestionnaire(Aide, "vModele_SelectedIndexChanged", Modeles, EventArgs.Empty);

			Listes.BListView Stock = Poste.Champ<Listes.BListView>(Aide, "bCdeVteStock");
			Func<CdeVteStock[]> Lignes = () => Enumerable.Range(0, Stock.Items.Count).Select(i => Stock.Items[i].data[Stock.Columns.Count].donnee as CdeVteStock).Where(c => c != null).ToArray();
			Assert.True(Poste.Attendre(() => Lignes().Any(c => c.Code_Mag == "2")), "stock " + Stock.Items.Count + Poste.Journal);
			CdeVteStock Nord = Lignes().First(c => c.Code_Mag == "1" && c.Type == Typeligne.Stock);
			CdeVteStock Sud = Lignes().First(c => c.Code_Mag == "2" && c.Type == Typeligne.Stock);
			Assert.Equal(3, Nord.QteTailles["11"].Qte);
			Assert.Equal(1, Nord.QteTailles["12"].Qte);
			Assert.Equal(5, Sud.QteTailles["12"].Qte);
			Browse.Browse Tailles = Poste.Champ<Browse.Browse>(Aide, "vTaille");
			Browse.BrowseColumnHeader Pv = Poste.Champ<Browse.BrowseColumnHeader>(Aide, "bPv");
			Assert.True(Poste.Attendre(() => Tailles.Items.Count == 1), "tailles " + Tailles.Items.Count + Poste.Journal);
			Assert.Equal("59,90 €", Tailles.Items[0].data[Pv.Index].formatText(Pv).Trim());
			// (closed here: its lists would go on answering selections in the next tests)
			Aide.Close();
		}
	}
}
