using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GestionBase.ClassWrite;
using InfosReaders;
using LienSGBDM;
using PlugIns;
using RepClient;
using RepClient.RepMessaging;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl.TypeParametre;
using Xunit;

namespace quaveZa.Tests
{
	/// <summary>
	/// The price grids of a model as 009's model card uses them (PrixModele in TabFormChangePrix,
	/// ManagePriceModele and ManagePriceModeleSolde for the sale prices), edited in bulk by the
	/// logged-in client and written through the server (WRITEBASE).
	/// </summary>
	[Collection("serveur")]
	public class PrixTests : IDisposable
	{
		readonly Poste _Poste = new Poste();
		static readonly CritKey Rouge = new CritKey("rouge", "laine", "-", "-", "30");

		/// <summary>
		/// Model 20 in two colours: red (variant 30, one price for all sizes) and blue (variant
		/// 31, a price per size), sizes M (40) and L (41); red is in stores 1 and 2, blue in store
		/// 1. Every article costs 12 (average 10) and sells at 25 in the default price list
		/// (16384).
		/// </summary>
		public PrixTests()
		{
			_Poste.Sql("INSERT INTO monnaies (no_monnaies, nom) VALUES (90, 'euro'); INSERT INTO pays (no_pays, pays) VALUES (10, 'france');"
				+ "INSERT INTO societe (no_societe, nom, no_pays) VALUES (1, 'Société A', 10);"
				+ "INSERT INTO magasin (no_magasin, code_magasin, nom, no_societe, no_monnaies, no_pays) VALUES (1, 1, 'Centre', 1, 90, 10), (2, 2, 'Gare', 1, 90, 10);"
				+ "INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, 'rouge'), (2, 'bleu');"
				+ "INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'laine'); INSERT INTO niveau3 (no_niveau3, libelle) VALUES (1, '-'); INSERT INTO niveau4 (no_niveau4, libelle) VALUES (1, '-');"
				+ "INSERT INTO modele (no_modele, code_modele) VALUES (20, 'pull');"
				+ "INSERT INTO critmod (no_critmod, no_modele, pm, no_niveau1, no_niveau2, no_niveau3, no_niveau4) VALUES (30, 20, false, 1, 1, 1, 1), (31, 20, true, 2, 1, 1, 1);"
				+ "INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (40, 'M', 1), (41, 'L', 2);"
				+ "INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'Normal');"
				+ "INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa_hc, pa, pamp) VALUES "
				+ "(60, 30, 1, 40, 12, 12, 10), (61, 30, 1, 41, 12, 12, 10), (62, 30, 2, 40, 12, 12, 10), (63, 30, 2, 41, 12, 12, 10), (64, 31, 1, 40, 12, 12, 10), (65, 31, 1, 41, 12, 12, 10);"
				+ "INSERT INTO prix_tarification (no_prix_tarification, no_article, no_tarification, pv) VALUES (1, 60, 16384, 25), (2, 61, 16384, 25), (3, 62, 16384, 25), (4, 63, 16384, 25), (5, 64, 16384, 25), (6, 65, 16384, 25);");
			// The stores of the base, as the client reads them after the login.
			SGBDM.Magasins = InfosMagasin.CreateFromBase(new ProgressTraitment(), SGBDM.ListeConnexions, null);
		}

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>Reads through a link of the client's pool, as the model card's loading reader does.</summary>
		static void Lire(Action<SQLDirectReader> Lecture)
		{
			SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions);
			Reader.RawTraitement += delegate (SQLDirectReader R) { Lecture(R); };
			Reader.Execute();
		}

		static TModele Modele()
		{
			TModele Modele = null;
			Lire(R => Modele = TModele.CreateModele("20", R));
			return Modele;
		}

		string Prix(string Colonne, string Table, string Article)
		{
			return Convert.ToDecimal(_Poste.Sql("SELECT " + Colonne + " FROM " + Table + " WHERE no_article = " + Article)).ToString("0.####", CultureInfo.InvariantCulture);
		}

		void Ecrire(Instructions Instructions)
		{
			RepMessage Reponse = SGBDM.SendToReplicateur(new ProgressTraitment(), new RepJob(Instructions));
			Assert.True(RepProtocol.OK == Reponse.AnswerCode, Reponse.StrErr);
		}

		/// <summary>
		/// PrixModele: a selling price given on one size of the red variant applies to all its
		/// sizes in that store, one given on a size of the blue variant to that size only; a
		/// supplier price given in store 2 applies to the red sizes of store 2. Saved
		/// (CMetier.Sauvegarde), the prices are written by the server, nothing else changes.
		/// </summary>
		[Fact]
		public void LaGrilleDuModeleEnregistreSesPrixParMagasinTailleEtTarif()
		{
			PrixModele Grille = new PrixModele(Modele());
			Grille.Load(new ContexteFrontEnd(new ProgressTraitment()));
			TagCritMod RougeTag = Grille.ListCrit.Single(t => t.CritMod.No_Critmod == "30");
			TagCritMod BleuTag = Grille.ListCrit.Single(t => t.CritMod.No_Critmod == "31");

			Grille.SetPV(RougeTag, "1", "40", "16384", 30);
			Grille.SetPV(BleuTag, "1", "41", "16384", 32);
			Grille.SetPCF(RougeTag, "2", "40", 14);
			Grille.Sauvegarde(new ContexteFrontEnd(new ProgressTraitment()));

			Assert.Equal("30", Prix("pv", "prix_tarification", "60"));
			Assert.Equal("30", Prix("pv", "prix_tarification", "61"));
			Assert.Equal("25", Prix("pv", "prix_tarification", "62"));
			Assert.Equal("25", Prix("pv", "prix_tarification", "64"));
			Assert.Equal("32", Prix("pv", "prix_tarification", "65"));
			Assert.Equal("14", Prix("pa_hc", "article", "62"));
			Assert.Equal("14", Prix("pa_hc", "article", "63"));
			Assert.Equal("12", Prix("pa_hc", "article", "60"));
		}

		/// <summary>
		/// ManagePriceModele: a selling price given in bulk for the red variant, both stores and
		/// both sizes (SetPriceEnMasse), is written for every red article of each store
		/// (InstMajPrix through WRITEBASE); the blue variant keeps its prices.
		/// </summary>
		[Fact]
		public void UnPrixDeVenteDonneEnMasseEstEcritDansChaqueMagasin()
		{
			ManagePriceModele Grille = null;
			TModele Pull = Modele();
			Lire(R =>
			{
				Grille = new ManagePriceModele(Pull, SGBDM.Replicateur.CurrentRights, Parametre.CurrentUser.Params, SGBDM.Magasins);
				Grille.LoadAllPrices(R, R.SQLConnection);
			});
			ManagePricesArgs Args = new ManagePricesArgs();
			Args.ListNoMagasins.AddRange(new[] { "1", "2" });
			Args.ListKeyCriteres.Add(Rouge);
			Args.ListNoTailles.AddRange(new[] { "40", "41" });
			Args.NoTarificationRef = "16384";
			Args.TypePrix = TypePrix.PV;
			Args.Prix = 30;

			Grille.SetPriceEnMasse(Args, false);
			Ecrire(Grille.Enregistrer(Rouge));

			foreach (string Article in new[] { "60", "61", "62", "63" })
				Assert.Equal("30", Prix("pv", "prix_tarification", Article));
			Assert.Equal("25", Prix("pv", "prix_tarification", "64"));
			Assert.Equal("12", Prix("pa_hc", "article", "62"));
		}

		/// <summary>
		/// The selling price made from a multiplier follows the user's rounding rule
		/// (ParamsArrondi, applied as the client applies its settings): 12 × 2.35 = 28.20, rounded
		/// up to the next price ending in 9 tenths, is 28.90.
		/// </summary>
		[Fact]
		public void LePrixIssuDuMultiplicateurSuitLArrondiDeLUtilisateur()
		{
			Arrondi Regle = Arrondi.Empty();
			Regle.BorneArrondis[0].TArrondi = BorneArrondi.TypeArrondi.Superieur;
			Regle.BorneArrondis[0].ArrondireAs[0].PositionVirgule = 0.1m;
			Regle.BorneArrondis[0].ArrondireAs[0].Terminer = true;
			Regle.BorneArrondis[0].ArrondireAs[0].FinirPar = 9;
			Parametre.CurrentUser.Params["ParamsArrondi"] = Regle;
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);

			ManagePriceModele Grille = null;
			TModele Pull = Modele();
			Lire(R =>
			{
				Grille = new ManagePriceModele(Pull, SGBDM.Replicateur.CurrentRights, Parametre.CurrentUser.Params, SGBDM.Magasins);
				Grille.LoadAllPrices(R, R.SQLConnection);
			});
			ManagePricesArgs Args = new ManagePricesArgs();
			Args.ListNoMagasins.Add("1");
			Args.ListKeyCriteres.Add(Rouge);
			Args.ListNoTailles.Add("40");
			Args.NoTarificationRef = "16384";
			Args.TypePrix = TypePrix.Multiplicateur;
			Args.Multiplicateur = 2.35m;

			Grille.SetPriceEnMasse(Args, false);
			Assert.Equal(28.9m, Grille.GetPrice("1", Rouge, "40", "16384", TypePrix.PV));
			Ecrire(Grille.Enregistrer(Rouge));

			Assert.Equal("28.9", Prix("pv", "prix_tarification", "60"));
			Assert.Equal("28.9", Prix("pv", "prix_tarification", "61"));
		}

		/// <summary>
		/// ManagePriceModeleSolde: the sale prices of store 1's red line (40 for M, 35 for L) copied
		/// in bulk to store 2 (SetPriceEnMasse with the reference line) become sale prices of the
		/// red articles of store 2 in the sale 800, written by the server; store 1's are kept.
		/// </summary>
		[Fact]
		public void LesPrixSoldesDUneLigneSontCopiesDansUnAutreMagasin()
		{
			_Poste.Sql("INSERT INTO entsol (no_entsol, libelle) VALUES (800, 'hiver');"
				+ "INSERT INTO prix_solde (no_prix_solde, no_entsol, no_tarification, no_article, pvs) VALUES (900, 800, 16384, 60, 40), (901, 800, 16384, 61, 35)");
			ManagePriceModeleSolde Grille = null;
			TModele Pull = Modele();
			Lire(R =>
			{
				Grille = new ManagePriceModeleSolde(Pull, "800", Parametre.CurrentUser.Params, SGBDM.Magasins);
				Grille.LoadAllPrices(R, R.SQLConnection);
			});
			ManagePricesArgs Args = new ManagePricesArgs();
			Args.NoMagasinRef = "1";
			Args.CritKeyRef = Rouge;
			Args.ListNoMagasins.Add("2");
			Args.ListKeyCriteres.Add(Rouge);
			Args.ListNoTailles.AddRange(new[] { "40", "41" });

			Grille.SetPriceEnMasse(Args, true);
			Ecrire(Grille.Enregistrer(Rouge));

			Assert.Equal("40", Prix("pvs", "prix_solde", "62"));
			Assert.Equal("35", Prix("pvs", "prix_solde", "63"));
			Assert.Equal("40", Prix("pvs", "prix_solde", "60"));
			Assert.Equal(4L, _Poste.Sql("SELECT count(*) FROM prix_solde WHERE no_entsol = 800"));
		}
	}
}
