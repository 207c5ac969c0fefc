using System;
using sydaZo.Importation.Requests;
using Xunit;

namespace sydaZo.Tests
{
	/// <summary>
	/// The task "Importation des commandes Internet" (PluginImport) run as the server runs
	/// LAUNCHCRON: it reads the mails of the site's POP3 mailbox and has the "soap-internet" module,
	/// found through the server's module lookup, run each SOAP request.
	/// </summary>
	[Collection("serveur")]
	public class ImportationTests : IDisposable
	{
		readonly ServeurSite _S = new ServeurSite();

		public void Dispose()
		{
			_S.Dispose();
		}

		static SOAPRequestCreateCde Commande()
		{
			return new SOAPRequestCreateCde
			{
				IdSite = "1",
				IdClient = "100",
				IdAdresseLivraison = "200",
				IdAdresseFacturation = "200",
				IdTransporteur = "40",
				SQLDateTime = "2026-03-02 10:30:00",
				FraisDePortx100 = 500,
				Details = new[] { new SOAPRequestCdeDetail { NoCritmod = "301", NoLibTaille = "302", Qty = 2, PVUTTCx100 = 4990, PVUTTCNormalx100 = 5990 } }
			};
		}

		[Fact]
		public void LaTacheCreeLaCommandeDuMessageEtLEfface()
		{
			string Retour = _S.Importe(Commande());
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal(1L, _S.Sql("SELECT count(*) FROM si_entcdecli WHERE no_membre = 100 AND no_si_site = 1 AND typecommande = 0"));
			Assert.Equal(99.80m, _S.Sql("SELECT totalttc FROM si_entcdecli"));
			Assert.Equal(5.00m, _S.Sql("SELECT frais_de_port FROM si_entcdecli"));
			Assert.Equal(2, _S.Sql("SELECT d.qte_cde FROM si_detcdecli AS d JOIN si_ligcdecli AS l ON (l.no_si_ligcdecli = d.no_si_ligcdecli) WHERE l.no_critmod = 301"));
			Assert.Contains("DELE 1", _S.Boite.Commandes);
			Assert.Empty(_S.Boite.Messages);
		}
	
		string NoCommande()
		{
			return Convert.ToString(_S.Sql("SELECT no_si_entcdecli FROM si_entcdecli"));
		}

		/// <summary>
		/// Confirming puts the order in «validée, en attente de paiement» and assigns it to the
		/// site's picker, who gets an internal message with the picking slip as a PDF.
		/// </summary>
		[Fact]
		public void LaConfirmationAffecteLaCommandeEtEnvoieLeBonDePreparation()
		{
			_S.Importe(Commande());
			string Retour = _S.Importe(new SOAPRequestConfirmCde { IdCde = NoCommande() });
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal(1, _S.Sql("SELECT etat FROM si_entcdecli"));
			Assert.Equal("7", _S.Sql("SELECT no_profil FROM si_entcdecli"));
			Assert.Equal("INBOX", _S.Sql("SELECT p.directory FROM imessageprofil AS p JOIN imessage AS m ON (m.no_imessage = p.no_imessage) WHERE p.no_profil = '7'"));
			string Pdf = Convert.ToString(_S.Sql("SELECT d.data FROM piece_jointe_imessage AS l JOIN piece_jointe_data AS d ON (d.no_piece_jointe = l.no_piece_jointe) WHERE l.nom LIKE 'Bon de préparation%.pdf'"));
			Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(Convert.FromBase64String(Pdf)));
		}

		[Fact]
		public void LAnnulationAnnuleLesQuantitesRestantes()
		{
			_S.Importe(Commande());
			string Retour = _S.Importe(new SOAPRequestCancelCde { IdCde = NoCommande() });
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal(50, _S.Sql("SELECT etat FROM si_entcdecli"));
			Assert.Equal(2, _S.Sql("SELECT qte_annul FROM si_detcdecli"));
		}
	
		/// <summary>
		/// A sign-up on the site creates the member with his family, main address and loyalty card
		/// of the site's card type; the title gives the sex.
		/// </summary>
		[Fact]
		public void UneInscriptionCreeLeMembreEtSaCarte()
		{
			string Retour = _S.Importe(new SOAPRequestMembre { IdSite = "1", Ident = "Mr", Nom = "Martin", Prenom = "Paul", Mail = "paul@exemple.fr", OldMail = "paul@exemple.fr", MotDePasse = "s3cret", Newsletter = false });
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal("martin", _S.Sql("SELECT nom FROM membre WHERE mail = 'paul@exemple.fr'"));
			Assert.Equal(1, _S.Sql("SELECT sexe FROM membre WHERE mail = 'paul@exemple.fr'"));
			Assert.Equal(3L, _S.Sql("SELECT c.no_typecarte FROM carte AS c JOIN membre AS m ON (m.no_membre = c.no_membre) WHERE m.mail = 'paul@exemple.fr'"));
			Assert.Equal("adresse principale", _S.Sql("SELECT a.libelle FROM adresses AS a JOIN familleclient AS f ON (f.no_adresses = a.no_adresses) JOIN membre AS m ON (m.no_familleclient = f.no_familleclient) WHERE m.mail = 'paul@exemple.fr'"));
		}

		[Fact]
		public void UneAdresseNouvelleEstAjouteeAuClient()
		{
			string Retour = _S.Importe(new SOAPRequestAddress { IdSite = "1", NoMembre = "100", OldLibelle = "bureau", Libelle = "bureau", Adresse1 = "10 Rue Neuve", CodePostal = "75002", Ville = "paris", NoPays = "1" });
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal("10 rue neuve", _S.Sql("SELECT adresse1 FROM adresses WHERE no_membre = 100 AND libelle = 'bureau'"));
			Assert.Equal(1, _S.Sql("SELECT typeadresse FROM adresses WHERE libelle = 'bureau'"));
			// The client's main address, his family's, cannot be deleted.
			Assert.Contains("Il est impossible de supprimer les adresses principales", _S.Importe(new SOAPRequestAddress { IdSite = "1", NoAdresse = "200", Delete = true }));
			Assert.Equal(0, _S.Sql("SELECT quarantaine FROM adresses WHERE no_adresses = 200"));
		}
	
		/// <summary>
		/// A credit voucher of the customer pays part of the order: the payment is recorded on the
		/// order, the order is «partiellement réglée» and the payment goes onto a till sale of the
		/// site's shop.
		/// </summary>
		[Fact]
		public void UnBonDuClientRegleUnePartieDeLaCommande()
		{
			// The credit notes' payment (Avoir Positif, 147456), and the deposit that balances a web
			// order's payments on its sale (376832): both ship with the base.
			_S.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte) VALUES (110, 100, 3)");
			_S.Sql("INSERT INTO bon (no_bon, no_membre, no_monnaies, montant, type_bon, n_retour, date_emis, date_validite) VALUES (500, 100, 1, 30, 2, 0, '2026-01-01', '2030-01-01')");
			_S.Importe(Commande());
			string Retour = _S.Importe(new SOAPRequestUseBon { IdCde = NoCommande(), IdBon = "500" });
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal(30m, _S.Sql("SELECT rg FROM si_modreg WHERE no_bon = 500 AND no_reglement = 147456"));
			Assert.Equal(2, _S.Sql("SELECT etat FROM si_entcdecli"));
			Assert.Equal(30m, _S.Sql("SELECT m.rg FROM modreg AS m JOIN ligvte AS l ON (l.no_ligvte = m.no_ligvte) JOIN entvte AS e ON (e.no_entvte = l.no_entvte) WHERE e.no_magasin = 10"));
		}
	
		/// <summary>
		/// A card payment of the whole amount (lines and shipping) settles the order: «totalement
		/// réglée», the payment kept with its authorisation number.
		/// </summary>
		[Fact]
		public void UnPaiementParCarteDuTotalSoldeLaCommande()
		{
			_S.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte) VALUES (110, 100, 3)");
			_S.Importe(Commande());
			string Retour = _S.Importe(new SOAPRequestUseCC { IdCde = NoCommande(), TypePayment = (int)EServicePaiement.CarteBancaire, Montantx100 = 10480, AuthorizationId = "A-991" });
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal(104.80m, _S.Sql("SELECT rg FROM si_modreg WHERE transacid = 'A-991' AND no_reglement = 114688"));
			Assert.Equal(3, _S.Sql("SELECT etat FROM si_entcdecli"));
		}

		[Fact]
		public void UnAvisEstEnregistreSiLeSiteLesAccepte()
		{
			SOAPRequestUserRating Avis = new SOAPRequestUserRating { IdSite = "1", IdModele = "300", IdMembre = "100", Libelle = "Parfaite", Texte = "Belle robe", Note = 5, Date = "2026-03-05 09:00:00" };
			Assert.Contains("n'accepte pas les avis", _S.Importe(Avis));
			_S.Sql("UPDATE si_site SET flags = 4");
			_S.Boite.Messages.Clear();
			string Retour = _S.Importe(Avis);
			Assert.True(!Retour.Contains("Erreur") && !Retour.Contains("n'accepte"), Retour);
			Assert.Equal(5, _S.Sql("SELECT rate FROM si_userrating WHERE no_modele = 300 AND no_membre = 100"));
			// Without post-moderation the review waits for the shop before it is shown.
			Assert.Equal(0, _S.Sql("SELECT published FROM si_userrating"));
		}

		[Fact]
		public void UneVisiteCompteLaPageDuProduit()
		{
			_S.Sql("INSERT INTO si_critmod (no_si_critmod, no_critmod, no_si_site, nb_visits) VALUES (90, 301, 1, 4)");
			string Retour = _S.Importe(new SOAPRequestVisit { IdSite = "1", IdCritmod = "301", IdSICritmod = "90" });
			Assert.True(!Retour.Contains("Erreur"), Retour);
			Assert.Equal(5, _S.Sql("SELECT nb_visits FROM si_critmod WHERE no_si_critmod = 90"));
		}
	
		/// <summary>
		/// The option of PluginInternet «Envoyer un message d'affectation de commande au profil
		/// concerné» turned off: the confirmed order is still assigned, without a message.
		/// </summary>
		[Fact]
		public void SansLOptionDuPluginInternetLAffectationNEnvoiePasDeMessage()
		{
			_S.Session.Environment.UserParams["ParamsSitesAlertProfil"] = false;
			_S.Importe(Commande());
			_S.Importe(new SOAPRequestConfirmCde { IdCde = NoCommande() });
			Assert.Equal("7", _S.Sql("SELECT no_profil FROM si_entcdecli"));
			Assert.Equal(0L, _S.Sql("SELECT count(*) FROM imessage"));
		}

		/// <summary>
		/// A request that fails (an unknown site) is reported and its mail stays in the mailbox for
		/// the next run; the other mails are still run.
		/// </summary>
		[Fact]
		public void UnMessageEnErreurResteDansLaBoite()
		{
			SOAPRequestCreateCde Mauvaise = Commande();
			Mauvaise.IdSite = "99";
			_S.Boite.Depose("Mauvaise commande", new SOAPMsg { Requests = new SOAPRequest[] { Mauvaise } }.ToXml());
			string Retour = _S.Importe(Commande());
			Assert.Contains("Le site 99 n'existe pas", Retour);
			Assert.Equal(1L, _S.Sql("SELECT count(*) FROM si_entcdecli"));
			Assert.Contains("Mauvaise commande", Assert.Single(_S.Boite.Messages));
		}
	}

	/// <summary>
	/// PluginImport needs the web-site option of the licence (SiteDeVente): without it the task
	/// refuses to run and leaves the mailbox as it is.
	/// </summary>
	[Collection("serveur")]
	public class LicenceTests
	{
		[Fact]
		public void SansLOptionSiteInternetLaTacheNeLitPasLaBoite()
		{
			using (ServeurSite S = new ServeurSite("OptionCompteursPassages", "1"))
			{
				Assert.Contains("0x02000095", S.Importe(new SOAPRequestVisit { IdSite = "1", IdCritmod = "301", IdSICritmod = "90" }));
				Assert.Empty(S.Boite.Commandes);
				Assert.Single(S.Boite.Messages);
			}
		}
	}
}
