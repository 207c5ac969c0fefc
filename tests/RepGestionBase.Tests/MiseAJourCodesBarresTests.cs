using System;
using System.IO;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using RepDaemon.Queries;
using RepGestionBase.Replication;
using TemplateObjet;
using Xunit;

namespace RepGestionBase.Tests
{
	/// <summary>
	/// The barcode-terminal updates (084 Utilitaire MAJ*Bar), run as the client's "Mise à jour"
	/// sends them (056 MajBar: "MAJINVBAR 5 ON ", ...): a TRAITMENT command of a logged-in
	/// session, on the terminal files the test puts in.
	/// </summary>
	[Collection("serveur")]
	public class MiseAJourCodesBarresTests : IDisposable
	{
		readonly BaseServeur _Base = new BaseServeur();
		readonly RepDaemon.RepDaemon _Daemon;
		readonly RepSession _Session;
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();

		public MiseAJourCodesBarresTests()
		{
			File.WriteAllText(Path.Combine(_Base.Configs.RepServices[0].LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			_Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			_Daemon = new RepDaemon.RepDaemon(_Base.Configs.RepServices[0], _Base.Configs, _Base.ConfFile, RensarenLogs.logs);
			_Daemon.Prepare();
			_Session = new RepSession(_Daemon);
			_Session.Login("1", _Daemon.CreateEnvironment(), _Daemon.SqlPool.GetConnection(new ProgressTraitment()));
			// Two stores (currency 90), one model of brand 70 (its criteria 1 to 4 named) in one
			// size with its barcode "3760001", in stock 10 at PA 8 in store 1.
			_Base.Sql("INSERT INTO monnaies (no_monnaies, nom) VALUES (90, 'euro');"
				+ "INSERT INTO magasin (no_magasin, code_magasin, no_monnaies) VALUES (1, 1, 90), (2, 2, 90);"
				+ "INSERT INTO marque (no_marque, nom) VALUES (70, 'marque');"
				+ "INSERT INTO modele (no_modele, code_modele, no_marque) VALUES (20, 'pull', 70);"
				+ "INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, 'rouge'); INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'laine');"
				+ "INSERT INTO niveau3 (no_niveau3, libelle) VALUES (1, ''); INSERT INTO niveau4 (no_niveau4, libelle) VALUES (1, '');"
				+ "INSERT INTO critmod (no_critmod, no_modele, pm, no_niveau1, no_niveau2, no_niveau3, no_niveau4) VALUES (30, 20, false, 1, 1, 1, 1);"
				+ "INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (40, 'm', 1);"
				+ "INSERT INTO code (no_code, code, type) VALUES (50, '3760001', 1);"
				+ "INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (50, 30, 40);"
				+ "INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std, pa, pa_hc, pamp, premier_pa) VALUES (60, 30, 40, 1, 10, 8, 8, 8, 8);");
		}

		public void Dispose()
		{
			_Session.Close();
			_Daemon.SqlPool.CloseConnections();
			_Keys.Dispose();
			_Base.Dispose();
		}

		RepMessage Traitment(string Commande)
		{
			VNWPacket Answer = new TraitmentQuery().ExecuteQuery(null, VNWPacket.BuildQuery("TRAITMENT", Commande), new object[] { _Session });
			RepMessage Message = new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
			Assert.True(RepProtocol.OK == Message.AnswerCode, Message.StrErr);
			return Message;
		}

		/// <summary>The messages of the updates' logs (detlog), for the failure messages.</summary>
		string Journal()
		{
			return Convert.ToString(Sql("SELECT string_agg(message, ' | ' ORDER BY no_detlog) FROM detlog"));
		}

		object Sql(string Query)
		{
			return _Base.Sql(Query);
		}

		/// <summary>
		/// MAJINVBAR: each scanned line of the inventory file adds its quantity to the counted
		/// stock of the inventory line of its article, and the update leaves its log.
		/// </summary>
		[Fact]
		public void InventaireAjouteLesQuantitesLuesAuStockInventorie()
		{
			Sql("INSERT INTO invent (no_invent, libelle, filtre, priv) VALUES (80, 'inventaire', '', 0);"
				+ "INSERT INTO invarticle (no_invarticle, no_invent, no_article, qsi) VALUES (81, 80, 60, 0);"
				+ "INSERT INTO entinvbar (no_entinvbar, no_magasin, no_invent, libelle) VALUES (82, 1, 80, 'fichier');"
				+ "INSERT INTO invcode (no_invcode, no_entinvbar, code, qte_d, qte_m, maj) VALUES (83, 82, '3760001', 3, 0, 0), (84, 82, '3760001', 2, 0, 0);");

			Assert.NotNull(SerializableXml<NoReturns>.LoadFromXML(Traitment("MAJINVBAR 82 OFF ").StrErr).ReturnNo_Interne("logapplicatif"));

			Assert.True(5 == Convert.ToInt32(Sql("SELECT qsi FROM invarticle WHERE no_invarticle = 81")), Journal());
			Assert.Equal(5, Sql("SELECT tqsi FROM invent"));
			Assert.Equal(5L, Sql("SELECT SUM(qte_m) FROM invcode"));
			Assert.Equal(1L, Sql("SELECT COUNT(*) FROM logapplicatif"));
		}

		/// <summary>
		/// A file whose inventory is not chosen changes nothing and says so in its log (the
		/// inventory columns of the file's header come back NULL).
		/// </summary>
		[Fact]
		public void InventaireSansInventaireChoisiNeChangeRien()
		{
			Sql("INSERT INTO entinvbar (no_entinvbar, no_magasin, libelle) VALUES (82, 1, 'fichier');"
				+ "INSERT INTO invcode (no_invcode, no_entinvbar, code, qte_d) VALUES (83, 82, '3760001', 3);");

			Traitment("MAJINVBAR 82 ON ");

			Assert.Contains("Aucun inventaire n'a été sélectionné", Journal());
			Assert.Equal(0, Sql("SELECT qte_m FROM invcode"));
		}

		/// <summary>
		/// MAJCHGPRIXBAR without a sale period: the new price of each scanned code goes to the
		/// default tariff of its article, through a revaluation movement (CP) of the stock at the
		/// new price, and the codes and the file are marked applied.
		/// </summary>
		[Fact]
		public void ChangementDePrixAppliqueLeNouveauPrixParUnMouvement()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (61, 16384, 60, 20);"
				+ "INSERT INTO entprixbar (no_entprixbar, no_magasin, no_collection, no_tarification, libelle, date, flag) VALUES (91, 1, 100, 16384, 'hausse', '2026-03-02', 0);"
				+ "INSERT INTO prixcode (no_prixcode, no_entprixbar, code, pv) VALUES (92, 91, '3760001', 25);");

			Traitment("MAJCHGPRIXBAR 91 OFF ");

			Assert.True(25m == Convert.ToDecimal(Sql("SELECT pv FROM prix_tarification WHERE no_article = 60")), Journal());
			Assert.Equal((int)RepCommon.TypeMvt.CP, Sql("SELECT flag_type FROM entmvt"));
			Assert.Equal(10, Sql("SELECT d.qt_liv FROM detmvt AS d JOIN ligmvt AS l ON (l.no_ligmvt = d.no_ligmvt) WHERE d.no_article = 60 AND l.no_critmod = 30"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM prixcode"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM entprixbar"));
		}

		/// <summary>
		/// A price-change file of a sale period gives the sale price of the period (prix_solde)
		/// and leaves the stock and the tariff alone.
		/// </summary>
		[Fact]
		public void ChangementDePrixDeSoldesDonneLePrixDeLaPeriode()
		{
			Sql("INSERT INTO entsol (no_entsol, libelle) VALUES (95, 'soldes');"
				+ "INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (61, 16384, 60, 20);"
				+ "INSERT INTO entprixbar (no_entprixbar, no_magasin, no_collection, no_entsol, no_tarification, libelle, date, flag) VALUES (91, 1, 100, 95, 16384, 'soldes', '2026-03-02', 1);"
				+ "INSERT INTO prixcode (no_prixcode, no_entprixbar, code, pv) VALUES (92, 91, '3760001', 12);");

			Traitment("MAJCHGPRIXBAR 91 OFF ");

			Assert.True(12m.Equals(Sql("SELECT pvs FROM prix_solde WHERE no_article = 60 AND no_entsol = 95 AND no_tarification = 16384")), Journal());
			Assert.Equal(20m, Sql("SELECT pv FROM prix_tarification WHERE no_article = 60"));
			Assert.Equal(0L, Sql("SELECT COUNT(*) FROM entmvt"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM prixcode"));
		}

		/// <summary>
		/// A sale price of the period already there is replaced, not doubled.
		/// </summary>
		[Fact]
		public void ChangementDePrixDeSoldesRemplaceLePrixDejaLa()
		{
			Sql("INSERT INTO entsol (no_entsol, libelle) VALUES (95, 'soldes');"
				+ "INSERT INTO prix_solde (no_prix_solde, no_article, no_entsol, no_tarification, pvs) VALUES (96, 60, 95, 16384, 15);"
				+ "INSERT INTO entprixbar (no_entprixbar, no_magasin, no_collection, no_entsol, no_tarification, libelle, date, flag) VALUES (91, 1, 100, 95, 16384, 'soldes', '2026-03-02', 1);"
				+ "INSERT INTO prixcode (no_prixcode, no_entprixbar, code, pv) VALUES (92, 91, '3760001', 12);");

			Traitment("MAJCHGPRIXBAR 91 OFF ");

			Assert.True("12.00".Equals(Convert.ToString(Sql("SELECT string_agg(pvs::text, ' ') FROM prix_solde"))), Journal());
		}

		/// <summary>
		/// MAJRECBAR: the scanned lines of a direct reception file become a reception slip of the
		/// brand's supplier, at the read purchase price times the file's coefficient; the lines
		/// and the file are marked applied.
		/// </summary>
		[Fact]
		public void ReceptionCreeLeBonDuFournisseurDeLaMarque()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag) VALUES (110, 1, 100, 'arrivage', '2026-03-02', 1.5, 0);"
				+ "INSERT INTO reccode (no_reccode, no_entrecbar, code, qte_d, qte_m, pa, pv) VALUES (111, 110, '3760001', 4, 0, 10, 30);");

			Traitment("MAJRECBAR 110 OFF ");

			Assert.True(71L.Equals(Sql("SELECT no_fournisseur FROM entmvt")), Journal());
			Assert.Equal((int)RepCommon.TypeMvt.LBD, Sql("SELECT flag_type FROM entmvt"));
			Assert.Equal(4, Sql("SELECT qt_liv FROM detmvt WHERE no_article = 60"));
			Assert.Equal(15m, Sql("SELECT pa FROM detmvt WHERE no_article = 60"));
			Assert.Equal("4/60", Sql("SELECT qt_liv || '/' || round(pa) FROM entmvt"));
			Assert.Equal(14, Sql("SELECT stock FROM article WHERE no_article = 60"));
			Assert.Equal(4, Sql("SELECT qte_m FROM reccode"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM entrecbar"));
		}

		/// <summary>
		/// A reception file dated on the first day of the store's parity periods takes those
		/// parities for its second-currency prices.
		/// </summary>
		[Fact]
		public void ReceptionDateeAuDebutDeLaPariteConvertitLesPrix()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO monnaies (no_monnaies, nom) VALUES (91, 'franc'); UPDATE magasin SET no_double_monnaie = 91;"
				+ "INSERT INTO parites (no_parites, no_monnaies, parite, flag, date_debut, date_fin) VALUES (1, 90, 1, 1, '2026-03-02', '2026-04-01'), (2, 91, 2, 1, '2026-03-02', '2026-04-01');"
				+ "INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag) VALUES (110, 1, 100, 'arrivage', '2026-03-02', 1.5, 0);"
				+ "INSERT INTO reccode (no_reccode, no_entrecbar, code, qte_d, qte_m, pa, pv) VALUES (111, 110, '3760001', 4, 0, 10, 30);");

			Traitment("MAJRECBAR 110 OFF ");

			Assert.True(30m.Equals(Sql("SELECT pa2 FROM detmvt WHERE no_article = 60")), Journal());
		}

		/// <summary>
		/// For a brand with several suppliers the reception goes to the supplier chosen in the
		/// command (brand,supplier); without a choice the line is left out and logged.
		/// </summary>
		[Fact]
		public void ReceptionDUneMarqueAPlusieursFournisseursVaAuFournisseurChoisi()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur'), (72, 'second');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70), (72, 70);"
				+ "INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag) VALUES (110, 1, 100, 'arrivage', '2026-03-02', 1, 0);"
				+ "INSERT INTO reccode (no_reccode, no_entrecbar, code, qte_d, qte_m, pa, pv) VALUES (111, 110, '3760001', 4, 0, 10, 30);");

			Traitment("MAJRECBAR 110 OFF ");
			Assert.Contains("impossible de déterminer un fournisseur", Journal());
			Assert.Equal(0L, Sql("SELECT COUNT(*) FROM entmvt"));

			Traitment("MAJRECBAR 110 OFF 70,72");
			Assert.True(72L.Equals(Sql("SELECT no_fournisseur FROM entmvt")), Journal());
			Assert.Equal(4, Sql("SELECT qt_liv FROM detmvt WHERE no_article = 60"));
		}

		/// <summary>
		/// A brand linked to no supplier receives for the supplier stored on the brand itself.
		/// </summary>
		[Fact]
		public void ReceptionDUneMarqueSansLienVaAuFournisseurDeLaMarque()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "UPDATE marque SET no_fournisseur = 71;"
				+ "INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag) VALUES (110, 1, 100, 'arrivage', '2026-03-02', 1, 0);"
				+ "INSERT INTO reccode (no_reccode, no_entrecbar, code, qte_d, qte_m, pa, pv) VALUES (111, 110, '3760001', 4, 0, 10, 30);");

			Traitment("MAJRECBAR 110 OFF ");

			Assert.True(71L.Equals(Sql("SELECT no_fournisseur FROM entmvt")), Journal());
			Assert.Equal(4, Sql("SELECT qte_m FROM reccode"));
		}

		/// <summary>
		/// MAJRETBAR: the scanned lines of a supplier return file (flag RT) become a return slip
		/// (RB) of the brand's supplier, the quantities going out of stock.
		/// </summary>
		[Fact]
		public void RetourFournisseurSortLesQuantitesParUnBonDuFournisseur()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO entmvtbar (no_entmvtbar, no_magasin, no_collection, libelle, date, flag) VALUES (120, 1, 100, 'retour', '2026-03-02', 0);"
				+ "INSERT INTO mvtcode (no_mvtcode, no_entmvtbar, code, qte_d, qte_m) VALUES (121, 120, '3760001', 2, 0);");

			Traitment("MAJRETBAR 120 OFF");

			Assert.True(71L.Equals(Sql("SELECT no_fournisseur FROM entmvt")), Journal());
			Assert.Equal((int)RepCommon.TypeMvt.RB, Sql("SELECT flag_type FROM entmvt"));
			Assert.Equal(-2, Sql("SELECT qt_liv FROM detmvt WHERE no_article = 60"));
			Assert.Equal(8, Sql("SELECT stock FROM article WHERE no_article = 60"));
			Assert.Equal(2, Sql("SELECT qte_m FROM mvtcode"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM entmvtbar"));
		}

		/// <summary>
		/// Without negative returns allowed, a line returning more than the stock is left out
		/// and logged, and no slip is made for it.
		/// </summary>
		[Fact]
		public void RetourAuDelaDuStockEstRefuse()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO entmvtbar (no_entmvtbar, no_magasin, no_collection, libelle, date, flag) VALUES (120, 1, 100, 'retour', '2026-03-02', 0);"
				+ "INSERT INTO mvtcode (no_mvtcode, no_entmvtbar, code, qte_d, qte_m) VALUES (121, 120, '3760001', 12, 0);");

			Traitment("MAJRETBAR 120 OFF");

			Assert.Contains("supérieure à celle disponible en stock", Journal());
			Assert.Equal(0L, Sql("SELECT COUNT(*) FROM entmvt"));
			Assert.Equal(0, Sql("SELECT qte_m FROM mvtcode"));
		}

		/// <summary>
		/// Two scans of the same article go out on one detail, and each scan is marked applied
		/// with its own quantity, so a later run returns neither again.
		/// </summary>
		[Fact]
		public void RetourDeDeuxLecturesDuMemeArticleLesMarqueToutesDeux()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO entmvtbar (no_entmvtbar, no_magasin, no_collection, libelle, date, flag) VALUES (120, 1, 100, 'retour', '2026-03-02', 0);"
				+ "INSERT INTO mvtcode (no_mvtcode, no_entmvtbar, code, qte_d, qte_m) VALUES (121, 120, '3760001', 1, 0), (122, 120, '3760001', 2, 0);");

			Traitment("MAJRETBAR 120 OFF");

			Assert.True((-3).Equals(Sql("SELECT qt_liv FROM detmvt WHERE no_article = 60")), Journal());
			Assert.Equal("1/1 2/1", Sql("SELECT string_agg(qte_m || '/' || (maj = " + (int)RepCommon.OpMaj.Totale + ")::int, ' ' ORDER BY no_mvtcode) FROM mvtcode"));
		}

		/// <summary>
		/// MAJRECCDEBAR: the scanned lines of a reception file linked to an order are received on
		/// that order: a delivery slip (LBC) of the order's supplier at the ordered prices, the
		/// delivered quantity written on the order detail and the used quantity on the scan.
		/// </summary>
		[Fact]
		public void ReceptionSurCommandeLivreLaCommandeLiee()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO entcde (no_entcde, no_fournisseur, no_magasin, no_collection, libelle, date_ent) VALUES (130, 71, 1, 100, 'commande', '2026-02-01');"
				+ "INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, date_liv) VALUES (131, 130, 30, '2026-03-01');"
				+ "INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa, pa_hc, pv) VALUES (132, 131, 60, 5, 0, 0, 9, 9, 30);"
				+ "INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag) VALUES (140, 1, 100, 'arrivage', '2026-03-02', 1, 1);"
				+ "INSERT INTO lienrecbar (no_entrecbar, no_entcde) VALUES (140, 130);"
				+ "INSERT INTO reccode (no_reccode, no_entrecbar, code, qte_d, qte_m) VALUES (141, 140, '3760001', 3, 0);");

			Traitment("MAJRECCDEBAR 140 OFF ");

			Assert.True(130L.Equals(Sql("SELECT no_entcde FROM entmvt")), Journal());
			Assert.Equal((int)RepCommon.TypeMvt.LBC, Sql("SELECT flag_type FROM entmvt"));
			Assert.Equal(71L, Sql("SELECT no_fournisseur FROM entmvt"));
			Assert.Equal(3, Sql("SELECT qt_liv FROM detmvt WHERE no_article = 60"));
			Assert.Equal(9m, Sql("SELECT pa FROM detmvt WHERE no_article = 60"));
			Assert.Equal(3, Sql("SELECT qt_liv FROM detcde"));
			Assert.Equal(3, Sql("SELECT qte_m FROM reccode"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM entmvt"));
		}

		/// <summary>
		/// What is scanned beyond the open quantity of the order is delivered on its last detail
		/// (over-delivery: the order line counts it, its detail is full); an article of a brand
		/// the order's supplier does not deliver is refused.
		/// </summary>
		[Fact]
		public void ReceptionSurCommandeLivreLeSurplusEtRefuseLesAutresMarques()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO marque (no_marque, nom) VALUES (73, 'autre marque');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO modele (no_modele, code_modele, no_marque) VALUES (21, 'veste', 73);"
				+ "INSERT INTO critmod (no_critmod, no_modele, pm, no_niveau1, no_niveau2, no_niveau3, no_niveau4) VALUES (31, 21, false, 1, 1, 1, 1);"
				+ "INSERT INTO code (no_code, code, type) VALUES (51, '3760002', 1);"
				+ "INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (51, 31, 40);"
				+ "INSERT INTO entcde (no_entcde, no_fournisseur, no_magasin, no_collection, libelle, date_ent) VALUES (130, 71, 1, 100, 'commande', '2026-02-01');"
				+ "INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, date_liv) VALUES (131, 130, 30, '2026-03-01');"
				+ "INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa, pa_hc, pv) VALUES (132, 131, 60, 5, 0, 0, 9, 9, 30);"
				+ "INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag) VALUES (140, 1, 100, 'arrivage', '2026-03-02', 1, 1);"
				+ "INSERT INTO lienrecbar (no_entrecbar, no_entcde) VALUES (140, 130);"
				+ "INSERT INTO reccode (no_reccode, no_entrecbar, code, qte_d, qte_m) VALUES (141, 140, '3760001', 7, 0), (142, 140, '3760002', 1, 0);");

			Traitment("MAJRECCDEBAR 140 OFF ");

			Assert.True(7.Equals(Sql("SELECT SUM(qt_liv)::integer FROM detmvt")), Journal());
			Assert.Equal(7, Sql("SELECT qtreel_liv FROM ligcde"));
			Assert.Equal(5, Sql("SELECT qt_liv FROM detcde"));
			Assert.Contains("ne peut livrer l'article ayant le code barres «3760002»", Journal());
			Assert.Equal(0, Sql("SELECT qte_m FROM reccode WHERE no_reccode = 142"));
		}

		/// <summary>
		/// Two scans of the article fill the order's details in delivery order, each detail up to
		/// its open quantity; a scan already used in part keeps what it had used.
		/// </summary>
		[Fact]
		public void ReceptionSurCommandeRemplitLesDetailsLUnApresLAutre()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (71, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (71, 70);"
				+ "INSERT INTO entcde (no_entcde, no_fournisseur, no_magasin, no_collection, libelle, date_ent) VALUES (130, 71, 1, 100, 'commande', '2026-02-01');"
				+ "INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, date_liv) VALUES (131, 130, 30, '2026-03-01'), (133, 130, 30, '2026-03-10');"
				+ "INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa, pa_hc, pv) VALUES (132, 131, 60, 2, 0, 0, 9, 9, 30), (134, 133, 60, 2, 0, 0, 9, 9, 30);"
				+ "INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag) VALUES (140, 1, 100, 'arrivage', '2026-03-02', 1, 1);"
				+ "INSERT INTO lienrecbar (no_entrecbar, no_entcde) VALUES (140, 130);"
				+ "INSERT INTO reccode (no_reccode, no_entrecbar, code, qte_d, qte_m, maj) VALUES (141, 140, '3760001', 2, 0, 0), (142, 140, '3760001', 4, 2, 1);");

			Traitment("MAJRECCDEBAR 140 OFF ");

			Assert.True("2/2".Equals(Sql("SELECT string_agg(qt_liv::text, '/' ORDER BY no_detcde) FROM detcde")), Journal());
			Assert.Equal("2/4", Sql("SELECT string_agg(qte_m::text, '/' ORDER BY no_reccode) FROM reccode"));
		}

		/// <summary>
		/// MAJTRABAR of a direct transfer file (TD): a transfer by barcodes (CB) from the sending
		/// to the receiving store, its whole quantity shipped, the scans and the file marked
		/// applied.
		/// </summary>
		[Fact]
		public void TransfertDirectCreeLeTransfertEntreLesMagasins()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std, pa, pa_hc, pamp, premier_pa) VALUES (62, 30, 40, 2, 0, 8, 8, 8, 8);"
				+ "INSERT INTO enttrabar (no_enttrabar, no_collection, libelle, date, coef_pa, flag) VALUES (150, 100, 'navette', '2026-03-02', 1, 0);"
				+ "INSERT INTO tracode (no_tracode, no_enttrabar, code, qte_d, qte_m, no_magasind, no_magasinc) VALUES (151, 150, '3760001', 2, 0, 1, 2);");

			Traitment("MAJTRABAR 150 OFF ");

			Assert.True(RepCommon.StringSQL.ComputeFlagTra(RepCommon.OpTra.TD, RepCommon.TypeTra.Code_barres).Equals(Sql("SELECT flag FROM enttra")), Journal());
			Assert.Equal(2L, Sql("SELECT no_magasinc FROM ligtra WHERE no_magasind = 1"));
			Assert.Equal(2, Sql("SELECT qt_t FROM dettra WHERE no_articled = 60 AND no_articlec = 62"));
			Assert.Equal("8/2", Sql("SELECT string_agg(stock::text, '/' ORDER BY no_magasin) FROM article"));
			Assert.Equal(2, Sql("SELECT qte_m FROM tracode"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM enttrabar"));
		}

		/// <summary>
		/// A transfer to a store that does not have the article yet creates it there, priced
		/// like the same model elsewhere in the same currency, and ships to it.
		/// </summary>
		[Fact]
		public void TransfertVersUnMagasinSansLArticleLeCree()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO enttrabar (no_enttrabar, no_collection, libelle, date, coef_pa, flag) VALUES (150, 100, 'navette', '2026-03-02', 1, 0);"
				+ "INSERT INTO tracode (no_tracode, no_enttrabar, code, qte_d, qte_m, no_magasind, no_magasinc) VALUES (151, 150, '3760001', 2, 0, 1, 2);");

			Traitment("MAJTRABAR 150 OFF ");

			object Cree = Sql("SELECT no_article FROM article WHERE no_magasin = 2 AND no_critmod = 30 AND no_libtaille = 40");
			Assert.True(Cree != null, Journal());
			Assert.Equal(8m, Sql("SELECT pa FROM article WHERE no_article = " + Cree));
			Assert.Equal(2, Sql("SELECT qt_t FROM dettra WHERE no_articled = 60 AND no_articlec = " + Cree));
		}

		/// <summary>
		/// With negative transfers forced, a sending store that does not have the article yet
		/// gets it created and still ships the scanned quantity.
		/// </summary>
		[Fact]
		public void TransfertForceDepuisUnMagasinSansLArticleLeCree()
		{
			_Session.Environment.UserParams.Comportement.ForceNegTraProfil = true;
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO enttrabar (no_enttrabar, no_collection, libelle, date, coef_pa, flag) VALUES (150, 100, 'navette', '2026-03-02', 1, 0);"
				+ "INSERT INTO tracode (no_tracode, no_enttrabar, code, qte_d, qte_m, no_magasind, no_magasinc) VALUES (151, 150, '3760001', 2, 0, 2, 1);");

			Traitment("MAJTRABAR 150 OFF ");

			object Cree = Sql("SELECT no_article FROM article WHERE no_magasin = 2 AND no_critmod = 30 AND no_libtaille = 40");
			Assert.True(Cree != null, Journal());
			Assert.Equal(2, Sql("SELECT qt_t FROM dettra WHERE no_articlec = 60 AND no_articled = " + Cree));
			Assert.Equal(2, Sql("SELECT qte_m FROM tracode"));
		}

		/// <summary>
		/// MAJTRABAR of a validation file (VD): the scanned quantities are shipped on the open
		/// details of the linked transfer, and the scans and the file, all placed, are marked
		/// applied.
		/// </summary>
		[Fact]
		public void ValidationDeTransfertExpedieLesQuantitesLues()
		{
			Sql("INSERT INTO collection (no_collection, libelle) VALUES (100, 'ete');"
				+ "INSERT INTO enttra (no_enttra, no_collection, code_ent, libelle, date_ent, flag) VALUES (160, 100, 16385, 'demande', '2026-03-01', 1);"
				+ "INSERT INTO ligtra (no_ligtra, no_enttra, no_critmod, no_magasind, no_magasinc) VALUES (161, 160, 30, 1, 2);"
				+ "INSERT INTO dettra (no_dettra, no_ligtra, no_articled, qt_d, qt_t, qt_a) VALUES (162, 161, 60, 3, 0, 0);"
				+ "INSERT INTO enttrabar (no_enttrabar, no_collection, libelle, date, coef_pa, flag) VALUES (150, 100, 'validation', '2026-03-02', 1, 5);"
				+ "INSERT INTO lientrabar (no_enttrabar, no_enttra) VALUES (150, 160);"
				+ "INSERT INTO tracode (no_tracode, no_enttrabar, code, qte_d, qte_m, no_magasind, no_magasinc) VALUES (151, 150, '3760001', 2, 0, 1, 2);");

			Traitment("MAJTRABAR 150 OFF ");

			Assert.True(2.Equals(Sql("SELECT qt_t FROM dettra")), Journal());
			Assert.Equal("3/2/1", Sql("SELECT qt_d || '/' || qt_t || '/' || maj FROM enttra"));
			Assert.Contains("(M) [3760001] transferé du magasin [(MAG 1)] vers [(MAG 2)] quantité transfert 2 pour une quantité demandée de 3", Journal());
			Assert.Equal(2, Sql("SELECT qte_m FROM tracode"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM tracode"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, Sql("SELECT maj FROM enttrabar"));
		}
	}
}
