using System;
using JaldaNex;
using RepClient;
using RepClient.RepMessaging;
using Xunit;

namespace quaveZa.Tests
{
	/// <summary>
	/// The supplier back-margin rebates: the server's command plug-in "Remises arrières"
	/// (RemiseArriere.TraitementRemise, an ICmdPlugin) run by the logged-in client's command
	/// "TRAITMENT quaveZa.RemiseArriere.TraitementRemise,quaveZa supplier start end amount", which
	/// spreads the rebate over the supplier's deliveries of the period (CalculRemiseArriere).
	/// </summary>
	[Collection("serveur")]
	public class RemisesArrieresTests : IDisposable
	{
		const string Commande = "quaveZa.RemiseArriere.TraitementRemise,quaveZa 300 20260101 20260131 ";
		Poste _Poste;

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>
		/// Supplier 300 delivered 10 pieces at 10 (delivery note total 100) to store 1 on
		/// 2026-01-10; 4 of them were sold on 2026-01-20 at an average cost of 10; 6 remain. Another
		/// supplier's delivery is in the same period.
		/// </summary>
		void UneLivraisonEtUneVente(string Droits = null)
		{
			_Poste = new Poste(Droits);
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Centre');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (300, 'fournisseur'), (301, 'autre');"
				+ "INSERT INTO collection (no_collection, libelle) VALUES (100, 'hiver');"
				+ "INSERT INTO modele (no_modele, code_modele) VALUES (20, 'pull');"
				+ "INSERT INTO critmod (no_critmod, no_modele, pm) VALUES (30, 20, false), (31, 20, false);"
				+ "INSERT INTO libtaille (no_libtaille, libelle) VALUES (40, 'm');"
				+ "INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, qvt, pa, pa_hc, pamp) VALUES (60, 30, 1, 40, 4, 10, 10, 10), (70, 31, 1, 40, 0, 9, 9, 9);"
				+ "INSERT INTO entmvt (no_entmvt, no_fournisseur, no_magasin, no_collection, code_ent, date_ent, flag_type) VALUES (500, 300, 1, 100, 7, '2026-01-10', 0), (501, 301, 1, 100, 8, '2026-01-12', 0);"
				+ "INSERT INTO ligmvt (no_ligmvt, no_entmvt, no_critmod) VALUES (510, 500, 30), (511, 501, 31);"
				+ "INSERT INTO detmvt (no_detmvt, no_ligmvt, no_article, qt_liv, pa, flag_type) VALUES (520, 510, 60, 10, 10, 0), (521, 511, 70, 5, 9, 0);"
				+ "INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (600, 1, 1, '2026-01-20');"
				+ "INSERT INTO ligvte (no_ligvte, no_entvte) VALUES (610, 600);"
				+ "INSERT INTO detvte (no_detvte, no_ligvte, no_article, no_critmod, qt_vte, pamp, maj, date_vte) VALUES (620, 610, 60, 30, 4, 10, 2, '2026-01-20');");
		}

		RepMessage Rembourser(string Montant)
		{
			return _Poste.Envoyer("TRAITMENT", Commande + Montant);
		}

		string Prix(string Requete)
		{
			return Convert.ToDecimal(_Poste.Sql(Requete)).ToString("0.####", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A rebate of 20 on deliveries worth 100 lowers their prices by a fifth: the delivery line
		/// is repriced at 8, the sale made since at the new average cost 8, the article's average
		/// cost becomes 8; the other supplier's delivery is untouched; the run is logged in the
		/// application log as a back-margin rebate.
		/// </summary>
		[Fact]
		public void LaRemiseEstRepartieSurLesLivraisonsDuFournisseur()
		{
			UneLivraisonEtUneVente();

			RepMessage Reponse = Rembourser("20");

			Assert.True(RepProtocol.OK == Reponse.AnswerCode, Reponse.StrErr);
			Assert.Equal("8", Prix("SELECT pa FROM detmvt WHERE no_detmvt = 520"));
			Assert.Equal("8", Prix("SELECT pamp FROM detvte WHERE no_detvte = 620"));
			Assert.Equal("8", Prix("SELECT pamp FROM article WHERE no_article = 60"));
			Assert.Equal("9", Prix("SELECT pa FROM detmvt WHERE no_detmvt = 521"));
			Assert.Equal("9", Prix("SELECT pamp FROM article WHERE no_article = 70"));
			Assert.Equal((int)RepGestionBase.Utilitaire.TypeLogApplicatif.RemiseArriere, _Poste.Sql("SELECT type FROM logapplicatif"));
		}

		/// <summary>
		/// Another supplier's delivery of the same article in the period keeps its price, and the
		/// sale is costed at the average of the deliveries made before it, not after: supplier
		/// 301 delivers 5 at 12 on 2026-01-15, supplier 300 delivers 5 more at 20 on 2026-01-25
		/// (the article's average cost is then 13.75).
		/// </summary>
		[Fact]
		public void LesAutresFournisseursEtLesLivraisonsPosterieuresNeChangentPasLaVente()
		{
			UneLivraisonEtUneVente();
			_Poste.Sql("INSERT INTO entmvt (no_entmvt, no_fournisseur, no_magasin, no_collection, code_ent, date_ent, flag_type) VALUES (502, 301, 1, 100, 9, '2026-01-15', 0), (503, 300, 1, 100, 10, '2026-01-25', 0);"
				+ "INSERT INTO ligmvt (no_ligmvt, no_entmvt, no_critmod) VALUES (512, 502, 30), (513, 503, 30);"
				+ "INSERT INTO detmvt (no_detmvt, no_ligmvt, no_article, qt_liv, pa, flag_type) VALUES (522, 512, 60, 5, 12, 0), (523, 513, 60, 5, 20, 0);"
				+ "UPDATE article SET pamp = 13.75 WHERE no_article = 60;");

			RepMessage Reponse = Rembourser("40");

			Assert.True(RepProtocol.OK == Reponse.AnswerCode, Reponse.StrErr);
			Assert.Equal("12", Prix("SELECT pa FROM detmvt WHERE no_detmvt = 522"));
			Assert.Equal("16", Prix("SELECT pa FROM detmvt WHERE no_detmvt = 523"));
			Assert.Equal("9.33", Prix("SELECT pamp FROM detvte WHERE no_detvte = 620"));
		}

		/// <summary>
		/// A rebate as large as the deliveries (coefficient 0) changes no price: only the log of
		/// the run is written.
		/// </summary>
		[Fact]
		public void UneRemiseAuMoinsEgaleAuxLivraisonsNeChangeAucunPrix()
		{
			UneLivraisonEtUneVente();

			RepMessage Reponse = Rembourser("100");

			Assert.True(RepProtocol.OK == Reponse.AnswerCode, Reponse.StrErr);
			Assert.Equal("10", Prix("SELECT pa FROM detmvt WHERE no_detmvt = 520"));
			Assert.Equal("10", Prix("SELECT pamp FROM detvte WHERE no_detvte = 620"));
			Assert.Equal("10", Prix("SELECT pamp FROM article WHERE no_article = 60"));
			Assert.Equal(1L, _Poste.Sql("SELECT count(*) FROM logapplicatif"));
		}

		/// <summary>
		/// Without the right "Calcul de remises arrières" the server refuses the command and
		/// nothing is repriced.
		/// </summary>
		[Fact]
		public void SansLeDroitLaRemiseEstRefusee()
		{
			UneLivraisonEtUneVente(Poste.SaufLeDroit(CSTRights.Mouvement_Calculderemisesarrieres));

			RepMessage Reponse = Rembourser("20");

			Assert.Equal(RepProtocol.NeedRights, Reponse.AnswerCode);
			Assert.Equal("10", Prix("SELECT pa FROM detmvt WHERE no_detmvt = 520"));
		}
	}
}
