using System;
using norteRo.StockMini;
using RepCommon;
using Xunit;

namespace norteRo.Tests
{
	/// <summary>
	/// The cron task "Réapprovisionnement par stocks d'alerte" (TacheCronReappro, plug-in
	/// norteRo), run by the service from a crontab row: stores under their alert stock are served
	/// by transfers from the stores that have more, and what no store can give is ordered from the
	/// brand's supplier.
	/// </summary>
	[Collection("serveur")]
	public class ReapproTests : IDisposable
	{
		readonly ServiceStock _Service = new ServiceStock(true);

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// Stores 1 (Centre) and 2 (Nord); model 1 (size 1): store 1 has 0 for an alert stock of 3,
		/// store 2 has 10 for 2; model 2: store 1 has 0 for 2, store 2 has none. The brand's
		/// supplier is 7.
		/// </summary>
		void DeuxMagasins()
		{
			_Service.Sql("INSERT INTO collection (no_collection, libelle) VALUES (1, 'Été')");
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville) VALUES (1, 1, 'Centre', 'Lyon'), (2, 2, 'Nord', 'Lille')");
			_Service.Sql("INSERT INTO fournisseur (no_fournisseur, nom) VALUES (7, 'Fourn')");
			_Service.Sql("INSERT INTO marque (no_marque, nom) VALUES (3, 'Marque')");
			_Service.Sql("INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (7, 3)");
			_Service.Sql("INSERT INTO modele (no_modele, code_modele, no_marque) VALUES (1, 'M1', 3), (2, 'M2', 3)");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele) VALUES (1, 1), (2, 2)");
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (1, 'U', 1)");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std, qsm, cde, pa, pa_hc) VALUES " +
				"(11, 1, 1, 1, 0, 3, 0, 10, 10), (12, 1, 1, 2, 10, 2, 0, 10, 10), (21, 2, 1, 1, 0, 2, 0, 5, 5), (22, 2, 1, 2, 0, 0, 0, 5, 5)");
		}

		/// <summary>
		/// Every store sends and receives, in the order given by the user (ForcedPrio); transfer
		/// requests (DT).
		/// </summary>
		static string Arguments()
		{
			ReapproArgs Args = new ReapproArgs();
			Args.StockSecuType = ManageReappro.StockSecu.Aucun;
			Args.MethodeReappro = ManageReappro.MethReappro.Both;
			Args.TypePriorite = (int)TypePrio.ForcedPrio;
			Args.ModeTransfert = (int)OpTra.DT;
			Args.DatePrevLivraison = new DateTime(2024, 6, 1);
			Args.PrioritesMagasin.MagasinsEArray = new Magasin[] { new Magasin("1", "1", "Centre", "", "Lyon", "", 1, 1, true, true), new Magasin("2", "2", "Nord", "", "Lille", "", 2, 2, true, true) };
			Args.PrioritesMagasin.MagasinsRArray = Args.PrioritesMagasin.MagasinsEArray;
			return Args.ToXml();
		}

		[Fact]
		public void LeReapproTransfereEtCommandeCeQuiManque()
		{
			DeuxMagasins();

			string Message = _Service.Lancer("5", "norteRo|norteRo.StockMini.TacheCronReappro", Arguments());

			Assert.True(Message.Contains("bon de transfert") && Message.Contains("bon de commande"), Message);
			// Store 2 sends store 1 the 3 it lacks of model 1, as a transfer request made by the
			// replenishment.
			Assert.Equal("1", Convert.ToString(_Service.Sql("SELECT COUNT(*) FROM enttra")));
			Assert.Equal(StringSQL.ComputeFlagTra(OpTra.DT, TypeTra.Enc).ToString(), Convert.ToString(_Service.Sql("SELECT flag FROM enttra")));
			Assert.Equal(((int)OpTypeGenerationTra.Reapprovisionnement).ToString(), Convert.ToString(_Service.Sql("SELECT flag2 FROM enttra")));
			Assert.Equal("2>1:1", Convert.ToString(_Service.Sql("SELECT no_magasind || '>' || no_magasinc || ':' || no_critmod FROM ligtra")));
			Assert.Equal("12>11:3", Convert.ToString(_Service.Sql("SELECT no_articled || '>' || no_articlec || ':' || qt_d FROM dettra")));
			// Model 2 is nowhere in stock: store 1's 2 are ordered from supplier 7.
			Assert.Equal("7:1", Convert.ToString(_Service.Sql("SELECT no_fournisseur || ':' || no_magasin FROM entcde")));
			Assert.Equal("21:2", Convert.ToString(_Service.Sql("SELECT no_article || ':' || qt_cde FROM detcde")));
		}

		/// <summary>
		/// Store 2 (sender) in a country taxing 10 % and 2 %, store 1 (receiver) in one taxing
		/// 20 % and 5 %: the transfer detail keeps each store's own taxes.
		/// </summary>
		[Fact]
		public void LeTransfertGardeLesTaxesDeChaqueMagasin()
		{
			DeuxMagasins();
			_Service.Sql("INSERT INTO taxe (no_taxe, no_groupe_taxe, no_pays, libelle, ordre) VALUES (1, 1, 1, 'TVA', 1), (2, 1, 1, 'EQ', 10), (3, 1, 2, 'TVA', 1), (4, 1, 2, 'EQ', 10)");
			_Service.Sql("INSERT INTO tauxtaxe (no_tauxtaxe, no_taxe, taux, date_debut, date_fin) VALUES (1, 1, 0.2, '2000-01-01', '2100-01-01'), (2, 2, 0.05, '2000-01-01', '2100-01-01'), " +
				"(3, 3, 0.1, '2000-01-01', '2100-01-01'), (4, 4, 0.02, '2000-01-01', '2100-01-01')");
			_Service.Sql("UPDATE modele SET no_groupe_taxe = 1; UPDATE magasin SET no_pays = no_magasin");

			_Service.Lancer("5", "norteRo|norteRo.StockMini.TacheCronReappro", Arguments());

			Assert.Equal("1.1000 1.0200 1.2000 1.0500", Convert.ToString(_Service.Sql("SELECT taxed1 || ' ' || taxed2 || ' ' || taxec1 || ' ' || taxec2 FROM dettra")));
		}

		/// <summary>
		/// A transfer request and an order that the replenishment made and that are still open
		/// cover the need (the order's quantity counted in the article's cde): a second run asks
		/// for neither again.
		/// </summary>
		[Fact]
		public void UneDemandeOuverteDuReapproNEstPasRedemandee()
		{
			DeuxMagasins();
			_Service.Lancer("5", "norteRo|norteRo.StockMini.TacheCronReappro", Arguments());

			string Message = _Service.Lancer("6", "norteRo|norteRo.StockMini.TacheCronReappro", Arguments());

			Assert.True(!Message.Contains("bon de commande") && !Message.Contains("bon de transfert"), Message);
			Assert.Equal("1/1", Convert.ToString(_Service.Sql("SELECT (SELECT COUNT(*) FROM enttra) || '/' || COUNT(*) FROM entcde")));
		}

		/// <summary>
		/// With the profile setting "only the replenishment's transfer requests" off, an open
		/// request made by hand (store 2 sends store 1 the 3 of model 1) covers the need: no
		/// transfer is asked again.
		/// </summary>
		[Fact]
		public void UneDemandeManuelleOuverteCompteSiLOptionEstDecochee()
		{
			DeuxMagasins();
			_Service.Sql("INSERT INTO params_profil (no_params_profil, no_profil, params_key, params_value) VALUES (1, '1', 'DTFromReapproOnly', 'False')");
			_Service.Sql("INSERT INTO enttra (no_enttra, flag, flag2, maj) VALUES (1, " + StringSQL.ComputeFlagTra(OpTra.DT, TypeTra.Enc) + ", 0, 0)");
			_Service.Sql("INSERT INTO ligtra (no_ligtra, no_enttra, no_magasind, no_magasinc, no_critmod, maj) VALUES (1, 1, 2, 1, 1, 0)");
			_Service.Sql("INSERT INTO dettra (no_dettra, no_ligtra, no_articled, no_articlec, qt_d, qt_t, qt_a) VALUES (1, 1, 12, 11, 3, 0, 0)");
			LienSGBDM.SGBDM.Replicateur.Close();
			_Service.Serveur.Connexion();

			string Message = _Service.Lancer("5", "norteRo|norteRo.StockMini.TacheCronReappro", Arguments());

			Assert.True(!Message.Contains("bon de transfert"), Message);
			Assert.Equal(1L, _Service.Sql("SELECT COUNT(*) FROM enttra"));
		}
	}
}
