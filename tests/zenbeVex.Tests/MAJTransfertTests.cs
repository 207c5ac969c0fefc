using System;
using System.IO;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using RepDaemon.Queries;
using RepGestionBase.Replication;
using RepGestionBase.Tests;
using TemplateObjet;
using Xunit;
using zenbeVex;

namespace zenbeVex.Tests
{
	/// <summary>
	/// The update routine MAJTransfert of the plug-in "zenbeVex", run as the service runs it: a
	/// TRAITMENT command of a logged-in session ("MAJTransfert" and its MiseAJourArgs as XML), on
	/// a transfer request the test puts in.
	/// </summary>
	[Collection("serveur")]
	public class MAJTransfertTests : IDisposable
	{
		readonly BaseServeur _Base = new BaseServeur();
		readonly RepDaemon.RepDaemon _Daemon;
		readonly RepSession _Session;
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();

		/// <summary>
		/// Two stores of one currency; brand 70 sold by supplier 300; one model in one size; the
		/// article of store 1 holds 3 in stock, that of store 2 none. The transfer request 200
		/// (DT, code 5) asks store 1 for 5 of them for store 2, on one line.
		/// </summary>
		public MAJTransfertTests()
		{
			File.WriteAllText(Path.Combine(_Base.Configs.RepServices[0].LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			_Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			_Daemon = new RepDaemon.RepDaemon(_Base.Configs.RepServices[0], _Base.Configs, _Base.ConfFile, RensarenLogs.logs);
			_Daemon.Prepare();
			_Session = new RepSession(_Daemon);
			// The user's default collection receives the supplier orders.
			RepGestionBase.RepEnvironment Environnement = _Daemon.CreateEnvironment();
			Environnement.UserParams.Comportement.CollectionDefaut = "100";
			_Session.Login("1", Environnement, _Daemon.SqlPool.GetConnection(new ProgressTraitment()));
			PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(MAJTransfert).Assembly.Location), Path.GetFileName(typeof(MAJTransfert).Assembly.Location), false, null, true);

			_Base.Sql("INSERT INTO monnaies (no_monnaies, nom) VALUES (90, 'euro');"
				+ "INSERT INTO pays (no_pays, pays) VALUES (10, 'france');"
				+ "INSERT INTO magasin (no_magasin, code_magasin, no_monnaies, no_pays) VALUES (1, 1, 90, 10), (2, 2, 90, 10);"
				+ "INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (50, 'tva');"
				+ "INSERT INTO taxe (no_taxe, no_groupe_taxe, no_pays, libelle, ordre) VALUES (51, 50, 10, 'tva', 1);"
				+ "INSERT INTO tauxtaxe (no_tauxtaxe, no_taxe, date, taux) VALUES (52, 51, '2020-01-01', 0.2);"
				+ "INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (45, 'tailles');"
				+ "INSERT INTO collection (no_collection, libelle, date_debut) VALUES (100, 'ete', '2026-01-01');"
				+ "INSERT INTO marque (no_marque, nom) VALUES (70, 'marque');"
				+ "INSERT INTO fournisseur (no_fournisseur, nom) VALUES (300, 'fournisseur');"
				+ "INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (300, 70);"
				+ "INSERT INTO modele (no_modele, code_modele, no_marque, no_grille_taille, no_groupe_taxe) VALUES (20, 'pull', 70, 45, 50);"
				+ "INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, 'rouge'); INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'laine');"
				+ "INSERT INTO niveau3 (no_niveau3, libelle) VALUES (1, ''); INSERT INTO niveau4 (no_niveau4, libelle) VALUES (1, '');"
				+ "INSERT INTO critmod (no_critmod, no_modele, pm, no_niveau1, no_niveau2, no_niveau3, no_niveau4) VALUES (30, 20, false, 1, 1, 1, 1);"
				+ "INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (40, 'm', 1, 45);"
				+ "INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std, pa, pa_hc, pamp, premier_pa) VALUES (60, 30, 40, 1, 3, 8, 8, 8, 8), (61, 30, 40, 2, 0, 8, 8, 8, 8);"
				+ "INSERT INTO enttra (no_enttra, no_collection, code_ent, date_ent, libelle, coef_pa, flag, maj) VALUES (200, 100, 5, '2026-03-02', 'demande', 1, " + (int)RepCommon.OpTra.DT + ", 0);"
				+ "INSERT INTO ligtra (no_ligtra, no_magasind, no_magasinc, no_enttra, no_critmod, code_ligne, date_tra, maj) VALUES (210, 1, 2, 200, 30, 1, '2026-03-02', 0);"
				+ "INSERT INTO dettra (no_dettra, no_ligtra, no_articled, no_articlec, qt_d, qt_t, qt_a, pad, pac) VALUES (220, 210, 60, 61, 5, 0, 0, 8, 8);");
		}

		public void Dispose()
		{
			_Session.Close();
			_Daemon.SqlPool.CloseConnections();
			_Keys.Dispose();
			_Base.Dispose();
		}

		RepMessage Traitment(OptionsMiseAJour Options)
		{
			MiseAJourArgs Args = new MiseAJourArgs(Options);
			Args.NoEntTra = "200";
			VNWPacket Answer = new TraitmentQuery().ExecuteQuery(null, VNWPacket.BuildQuery("TRAITMENT", "MAJTransfert " + Args.ToXml()), new object[] { _Session });
			return new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
		}

		/// <summary>The messages of the update's log (detlog), for the failure messages.</summary>
		string Journal()
		{
			return Convert.ToString(_Base.Sql("SELECT string_agg(message, ' | ' ORDER BY no_detlog) FROM detlog"));
		}

		/// <summary>
		/// Without options, the line takes what the emitter holds (3 of the 5 asked), the rest (2)
		/// goes to the cancelled quantity, the line is marked updated and the log warns that not
		/// everything could be transferred.
		/// </summary>
		[Fact]
		public void LaMiseAJourTransfereLeStockDisponibleEtAnnuleLeReste()
		{
			RepMessage Answer = Traitment(OptionsMiseAJour.Aucune);
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);

			Assert.True(3 == Convert.ToInt32(_Base.Sql("SELECT qt_t FROM dettra WHERE no_dettra = 220")), Journal());
			Assert.Equal(2, _Base.Sql("SELECT qt_a FROM dettra WHERE no_dettra = 220"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, _Base.Sql("SELECT maj FROM ligtra WHERE no_ligtra = 210"));
			Assert.True(Journal().Contains("Toutes les quantités n'ont pas pu être transférées, le transfert de ces dernières a été annulé"), Journal());
			Assert.Equal(1L, _Base.Sql("SELECT count(*) FROM enttra"));
		}

		/// <summary>
		/// When the emitter's stock is below zero nothing is transferred: the 2 already cancelled
		/// stay cancelled with the 3 left, so the whole 5 asked are cancelled.
		/// </summary>
		[Fact]
		public void SansStockToutLeResteEstAnnule()
		{
			_Base.Sql("UPDATE article SET std = -1 WHERE no_article = 60; UPDATE dettra SET qt_a = 2");

			RepMessage Answer = Traitment(OptionsMiseAJour.Aucune);
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);

			Assert.Equal("0 5", Convert.ToString(_Base.Sql("SELECT qt_t || ' ' || qt_a FROM dettra WHERE no_dettra = 220")));
		}

		/// <summary>
		/// With the remainder option, what could not be transferred (2) is asked again in a new
		/// transfer request from the same store to the same store, which the log names.
		/// </summary>
		[Fact]
		public void LeResteVaDansUneNouvelleDemandeDeTransfert()
		{
			RepMessage Answer = Traitment(OptionsMiseAJour.GenererDemandeTransfertAvecReliquats);
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);

			Assert.True(2L == Convert.ToInt64(_Base.Sql("SELECT count(*) FROM enttra")), Journal());
			object Nouvelle = _Base.Sql("SELECT no_enttra FROM enttra WHERE no_enttra <> 200");
			Assert.Equal((int)RepCommon.OpTra.DT, _Base.Sql("SELECT flag FROM enttra WHERE no_enttra = " + Nouvelle));
			Assert.Equal(2, _Base.Sql("SELECT d.qt_d FROM dettra AS d JOIN ligtra AS l ON (l.no_ligtra = d.no_ligtra) WHERE l.no_enttra = " + Nouvelle + " AND l.no_magasind = 1 AND l.no_magasinc = 2 AND d.no_articled = 60"));
			Assert.True(Journal().Contains("leur demande de transfert a été reportée dans la demande numéro «"), Journal());
			Assert.Equal(0L, _Base.Sql("SELECT count(*) FROM entcde"));
		}

		/// <summary>
		/// With the supplier orders as well, the remainder is also ordered from the supplier of the
		/// model's brand, for the emitting store, as a backorder.
		/// </summary>
		[Fact]
		public void LeResteEstCommandeAuFournisseurDeLaMarque()
		{
			RepMessage Answer = Traitment(OptionsMiseAJour.GenererDemandeTransfertAvecReliquats | OptionsMiseAJour.GenererCommandesFournisseur);
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);

			Assert.True(1L == Convert.ToInt64(_Base.Sql("SELECT count(*) FROM entcde")), Journal());
			Assert.Equal(300L, _Base.Sql("SELECT no_fournisseur FROM entcde"));
			Assert.Equal(1L, _Base.Sql("SELECT no_magasin FROM entcde"));
			Assert.Equal((int)RepCommon.TypeCde.RCD, _Base.Sql("SELECT flag_type FROM entcde"));
			Assert.Equal(2, _Base.Sql("SELECT d.qt_cde FROM detcde AS d JOIN ligcde AS l ON (l.no_ligcde = d.no_ligcde) WHERE l.no_critmod = 30 AND d.no_article = 60"));
			Assert.True(Journal().Contains("et les bons de commande «"), Journal());
		}

		/// <summary>
		/// The same line as a transfer (TD) of 5: once its quantities are cancelled it has nothing
		/// left to transfer.
		/// </summary>
		[Fact]
		public void UnTransfertAnnuleNAPlusRienATransferer()
		{
			_Base.Sql("UPDATE enttra SET flag = " + (int)RepCommon.OpTra.TD + "; UPDATE dettra SET qt_t = 5");
			ManageTransfert Transfert = ManageTransfert.CreateFromNoEntTra(_Daemon.CreateEnvironment().UserParams, new ProgressTraitment(), _Daemon.SqlPool, "200");
			MiseAJourArgs Args = new MiseAJourArgs(OptionsMiseAJour.Aucune);
			Args.NoEntTra = "200";
			ManageTransfertLigne Ligne = Transfert.GetLinesToMaj(new ProgressTraitment(), _Daemon.SqlPool, Args)[0];

			Ligne.AnnulerQteATransferer();

			Assert.Equal(0, Ligne.CalculTotalQuantiteEnTransfert());
		}

		/// <summary>
		/// The request of 5 edited with cancellation: lowering it by 2 leaves 3 to transfer and
		/// 2 cancelled.
		/// </summary>
		[Fact]
		public void UneBaisseRelativeAnnuleLaDifference()
		{
			ManageTransfert Transfert = ManageTransfert.CreateFromNoEntTra(_Daemon.CreateEnvironment().UserParams, new ProgressTraitment(), _Daemon.SqlPool, "200");
			MiseAJourArgs Args = new MiseAJourArgs(OptionsMiseAJour.Aucune);
			Args.NoEntTra = "200";
			ManageTransfertLigne Ligne = Transfert.GetLinesToMaj(new ProgressTraitment(), _Daemon.SqlPool, Args)[0];
			Transfert.ModificationAvecAnnulation = true;
			GestionBase.ClassWrite.TLibTaille Taille = new GestionBase.ClassWrite.TLibTaille("m", 1, "40");

			Ligne.ModifierQteATransfererSansControleRealtif(new InfosArticle { Taille = Taille, Magasin = Ligne.MagE }, new InfosArticle { Taille = Taille, Magasin = Ligne.MagR }, -2);

			Assert.Equal("3 2", Ligne.CalculTotalQuantiteEnTransfert() + " " + Ligne.CalculTotalQuantiteEnAnnulation());
		}

		/// <summary>
		/// The routine asks for the RawImport right: a user without it is refused and the transfer
		/// stays as it was.
		/// </summary>
		[Fact]
		public void SansLeDroitRawImportLaMiseAJourEstRefusee()
		{
			_Session.Login("2", new RepGestionBase.RepEnvironment(_Daemon, -1, 1, "", new JaldaNex.Rights(false), null), _Session.SqlConnection);
			Assert.Equal(RepProtocol.NeedRights, Traitment(OptionsMiseAJour.Aucune).AnswerCode);
			Assert.Equal(0, _Base.Sql("SELECT qt_t FROM dettra WHERE no_dettra = 220"));
		}
	}
}
