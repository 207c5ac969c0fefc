using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using Xunit;

namespace RepGestionBase.Tests
{
	/// <summary>
	/// The commands that the client's menus send (CTRLREP, SEARCHFORUPDATE, localresync), sent by a
	/// RepStream logged in to the service listening on 127.0.0.1 (licence signed in memory), as
	/// 050 formRensaren, 002 AvRepView, 050 SearchUpdates and 091 upgrade_db send them.
	/// </summary>
	[Collection("serveur")]
	public class ControleEtMisesAJourTests : IDisposable
	{
		readonly BaseServeur _Base = new BaseServeur();
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();
		readonly RepDaemon.RepDaemon _Daemon;
		readonly RepStream _Client = new RepStream();
		readonly string _ExeFullFile = RepDaemon.RepDaemon._ExeFullFile;
		const string MotDePasse = "secret";

		public ControleEtMisesAJourTests()
		{
			RepConfig Config = _Base.Configs.RepServices[0];
			Config.SQLServerROURL = _Base.Url.Clone();
			Config.ZonePath = Path.Combine(_Base.Dir, "zone") + Path.DirectorySeparatorChar;
			Config.UpdateURL = Path.Combine(Racine, "stubs/UpdateSource/");
			File.WriteAllText(Path.Combine(Config.LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			_Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			_Base.Sql("INSERT INTO profil (no_profil, utilisateur, password, rights) VALUES (1, 'admin', '" + JaldaNex.Md5Hash.HexaHash(System.Text.Encoding.UTF8.GetBytes(MotDePasse)) + "', '')");
			_Daemon = new RepDaemon.RepDaemon(Config, _Base.Configs, _Base.ConfFile, RensarenLogs.logs);
			_Daemon.Prepare();
			_Daemon.Run();
			_Client.Open(new ProgressTraitment(), "127.0.0.1", "admin", MotDePasse, new OpenConfig(), _Base.Port);
		}

		public void Dispose()
		{
			RepDaemon.RepDaemon._ExeFullFile = _ExeFullFile;
			_Client.Close();
			_Daemon.Stop();
			_Daemon.SqlPool.CloseConnections();
			_Keys.Dispose();
			_Base.Dispose();
		}

		static string Racine
		{
			get
			{
				for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
					if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
						return D.FullName;
				throw new FileNotFoundException("db/schema.sql");
			}
		}

		RepMessage Envoi(string Cmd, string Data)
		{
			return _Client.Send(new ProgressTraitment(), VNWPacket.BuildQuery(Cmd, Data));
		}

		/// <summary>
		/// The main window's buttons: sending and receiving are paused and resumed in the service,
		/// and the client reads the new state (REPSTATE), which it had from the login on.
		/// </summary>
		[Fact]
		public void PauseEtRepriseDeLEnvoiEtDeLaReception()
		{
			Assert.Equal(RepState.PropagateWay.Send | RepState.PropagateWay.Receive, _Client.RepAdvancedState.CurrentState.OptionPropagate);

			Assert.Equal(RepProtocol.OK, Envoi("CTRLREP", "PAUSE SEND").AnswerCode);
			Assert.Equal(RepState.PropagateWay.Receive, _Daemon.Propagation);
			Assert.Equal(RepState.PropagateWay.Receive, _Client.RepAdvancedState.CurrentState.OptionPropagate);

			Assert.Equal(RepProtocol.OK, Envoi("CTRLREP", "PAUSE RECEIVE").AnswerCode);
			Assert.Equal(RepState.PropagateWay.None, _Daemon.Propagation);

			Assert.Equal(RepProtocol.OK, Envoi("CTRLREP", "UNPAUSE SEND").AnswerCode);
			Assert.Equal(RepProtocol.OK, Envoi("CTRLREP", "UNPAUSE RECEIVE").AnswerCode);
			Assert.Equal(RepState.PropagateWay.Send | RepState.PropagateWay.Receive, _Daemon.Propagation);
			Assert.Equal(RepState.PropagateWay.Send | RepState.PropagateWay.Receive, _Client.RepAdvancedState.CurrentState.OptionPropagate);
		}

		/// <summary>
		/// AvRepView's repairs toward "host:port": REPAIR puts the operations in error back in the
		/// queue, FULLREPAIR also asks a full synchronisation of that service; an unknown service
		/// is refused.
		/// </summary>
		[Fact]
		public void LaReparationRemetLesTravauxEnFileVersLeServiceNomme()
		{
			_Base.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, url, port) VALUES ('5', 'Caisse1', 3001), ('6', 'caisse2', 3001)");
			_Base.Sql("INSERT INTO operations (pk_id, flag) VALUES (101, 1), (102, 3), (103, 0)");

			Assert.Equal(RepProtocol.FileNotFound, _Client.Send(new ProgressTraitment(), VNWPacket.BuildQuery("CTRLREP REPAIR", "caisse1:3002")).AnswerCode);
			Assert.Equal(2L, _Base.Sql("SELECT COUNT(*) FROM operations WHERE flag & 1 = 1"));

			Assert.Equal(RepProtocol.OK, _Client.Send(new ProgressTraitment(), VNWPacket.BuildQuery("CTRLREP REPAIR", "caisse1:3001")).AnswerCode);
			Assert.Equal(0L, _Base.Sql("SELECT COUNT(*) FROM operations WHERE flag & 1 = 1"));
			Assert.Equal(2L, _Base.Sql("SELECT flag FROM operations WHERE pk_id = 102"));
			Assert.Equal(0L, _Base.Sql("SELECT COUNT(*) FROM rep_sync"));

			Assert.Equal(RepProtocol.OK, _Client.Send(new ProgressTraitment(), VNWPacket.BuildQuery("CTRLREP FULLREPAIR", "caisse2:3001")).AnswerCode);
			Assert.Equal(1L, _Base.Sql("SELECT COUNT(*) FROM rep_sync WHERE no_rep_replicateur = 6 AND state = 0"));
			Assert.Equal(1L, _Base.Sql("SELECT COUNT(*) FROM rep_sync"));
		}

		/// <summary>
		/// A package for version 99.1 put at the update source: its files and updates.xml.
		/// </summary>
		string Source()
		{
			string Source = Path.Combine(_Base.Dir, "source");
			string Contenu = Path.Combine(_Base.Dir, "contenu");
			Directory.CreateDirectory(Path.Combine(Contenu, "sub"));
			File.WriteAllText(Path.Combine(Contenu, "lisezmoi.txt"), "version 99.1");
			File.WriteAllText(Path.Combine(Contenu, "sub", "module.dll"), "module 99.1");
			Directory.CreateDirectory(Source);
			new FastZip().CreateZip(Path.Combine(Source, "99.1.zip"), Contenu, true, null);
			RensarenUpdateDescription Update = RensarenUpdateDescription.GenerateNeutral("99.1");
			// The version the service has already is no update.
			RensarenUpdateDescription Actuelle = RensarenUpdateDescription.GenerateNeutral(typeof(RepDaemon.RepDaemon).Assembly.GetName().Version.ToString());
			new RensarenUpdatesDescriptions(new[] { Update, Actuelle }).SaveToXmlFile(Path.Combine(Source, "updates.xml"));
			return Source;
		}

		/// <summary>
		/// Search for updates: none at the stand-in; then a package published at a folder the test
		/// makes is found, downloaded, and installed by update.exe in the program's folder (also
		/// one the test makes), after which the service has stopped.
		/// </summary>
		[Fact]
		public void LaMiseAJourTrouveeEstTelechargeePuisInstalleeParUpdateExe()
		{
			Assert.Equal(RepProtocol.NoMajFound, Envoi("SEARCHFORUPDATE", "").AnswerCode);

			_Daemon.Config.UpdateURL = Source();
			RepMessage Trouvees = Envoi("SEARCHFORUPDATE", "");
			Assert.True(RepProtocol.OK == Trouvees.AnswerCode, Trouvees.StrErr);
			RensarenUpdatesDescriptions Descriptions = SerializableXml<RensarenUpdatesDescriptions>.LoadFromXML(Trouvees.StrErr);
			Assert.Equal("99.1", Assert.Single(Descriptions.Updates).Version);

			Assert.Equal(RepProtocol.OK, Envoi("SEARCHFORUPDATE", "DOWNLOAD").AnswerCode);
			string Telechargee = Path.Combine(_Daemon.Config.ZonePath, "updates", "99.1");
			Assert.Equal("module 99.1", File.ReadAllText(Path.Combine(Telechargee, "sub", "module.dll")));

			// The program's folder: update.exe beside the program that it starts again (here
			// update.exe itself, which ends at once on arguments it cannot read).
			string Programme = Path.Combine(_Base.Dir, "programme");
			Directory.CreateDirectory(Programme);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.exe"), Path.Combine(Programme, "update.exe"));
			File.WriteAllText(Path.Combine(Programme, "lisezmoi.txt"), "version 0");
			RepDaemon.RepDaemon._ExeFullFile = Path.Combine(Programme, "update.exe");

			Assert.Equal(RepProtocol.OK, Envoi("SEARCHFORUPDATE", "INSTALL").AnswerCode);
			// update.exe waits for the service's process (this one: 30 s under Unix), then copies.
			for (int i = 0; i < 240 && (Directory.Exists(Telechargee) || File.ReadAllText(Path.Combine(Programme, "lisezmoi.txt")) != "version 99.1"); i++)
				Thread.Sleep(500);
			Assert.Equal("version 99.1", File.ReadAllText(Path.Combine(Programme, "lisezmoi.txt")));
			Assert.Equal("module 99.1", File.ReadAllText(Path.Combine(Programme, "sub", "module.dll")));
			Assert.False(Directory.Exists(Telechargee));
			Assert.Throws<IOException>(() => new RepStream().Connect("127.0.0.1", _Base.Port, 2000));
		}

		/// <summary>
		/// The SearchUpdate task (CronTache.CreateCronTaskForNewRep), run now: with AutoUpdate (the
		/// default) it downloads what it finds.
		/// </summary>
		[Fact]
		public void LaTacheSearchUpdateTelechargeLesMisesAJour()
		{
			PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PluginRepDaemon).Assembly.Location), "RepGestionBase.dll", true, null, true);
			_Daemon.Config.UpdateURL = Source();
			CronTacheLaunchArgs Tache = new CronTacheLaunchArgs("Recherche de mises à jour", "RepDaemon", typeof(RepDaemon.TachesCron.SearchUpdate), 0, "");

			RepMessage Compte = Envoi("LAUNCHCRON", "new " + Tache.ToXml());
			Assert.Equal(RepProtocol.OK, Compte.AnswerCode);
			Assert.Contains("99.1", Compte.StrErr);
			Assert.True(File.Exists(Path.Combine(_Daemon.Config.ZonePath, "updates", "99.1", "lisezmoi.txt")));
		}

		/// <summary>
		/// upgrade_db's check, anonymous: refused until upgrade_db has asked the resync
		/// (internaldatas UPGRADEDB = 1); then confirmed, and the service stops.
		/// </summary>
		[Fact]
		public void LocalResyncCheckConfirmeLaDemandeDUpgradeDbPuisArreteLeService()
		{
			RepStream Anonyme = new RepStream();
			Anonyme.Open(new ProgressTraitment(), "127.0.0.1", _Base.Port);
			Assert.Equal(RepProtocol.Failed, Anonyme.Send(new ProgressTraitment(), VNWPacket.BuildQuery("localresync check")).AnswerCode);

			_Base.Sql("UPDATE internaldatas SET data_value = '1' WHERE data_name = 'UPGRADEDB'");
			Assert.Equal(250, (int)Anonyme.Send(new ProgressTraitment(), VNWPacket.BuildQuery("localresync check")).AnswerCode);
			Anonyme.Close();
			Thread.Sleep(2000);
			Assert.Throws<IOException>(() => new RepStream().Connect("127.0.0.1", _Base.Port, 2000));
		}

		/// <summary>
		/// QUEUEWORK (035 RepStream.EnqueueWork) with a work type the service cannot load is
		/// refused (BadParams); nothing is run.
		/// </summary>
		[Fact]
		public void QueueWorkRefuseUnTravailDeTypeInconnu()
		{
			Assert.Equal(RepProtocol.BadParams, Envoi("QUEUEWORK", "Inconnu.Travail, Inconnu\n<Travail />").AnswerCode);
		}

		/// <summary>
		/// Ventes|Liste des ventes, "Mise à jour" (093 Utilitaires): MAJVTE with the ParameCaisse
		/// runs the sales update (084 MAJJournee): the day's sold line counts in its article's sales
		/// and is marked updated; the answer (250) carries the update's log.
		/// </summary>
		[Fact]
		public void MajVteMetAJourLesVentesDuJour()
		{
			_Base.Sql("INSERT INTO monnaies (no_monnaies, nom) VALUES (90, 'euro');"
				+ "INSERT INTO magasin (no_magasin, code_magasin, no_monnaies) VALUES (1, 1, 90);"
				+ "INSERT INTO marque (no_marque, nom) VALUES (70, 'marque');"
				+ "INSERT INTO modele (no_modele, code_modele, no_marque) VALUES (20, 'pull', 70);"
				+ "INSERT INTO critmod (no_critmod, no_modele, pm) VALUES (30, 20, false);"
				+ "INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (40, 'm', 1);"
				+ "INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std, stock, qvt, qvs, qlv, pamp) VALUES (60, 30, 40, 1, 10, 10, 0, 0, 0, 8);"
				+ "INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (70, 1, 1, CURRENT_DATE);"
				+ "INSERT INTO ligvte (no_ligvte, no_entvte, n_debit, maj) VALUES (71, 70, 1, 0);"
				+ "INSERT INTO detvte (no_detvte, no_ligvte, no_critmod, no_article, code, qt_vte, pv, pvt) VALUES (72, 71, 30, 60, '3760001', 1, 25, 25);");
			RepCommon.ParameCaisse Parame = new RepCommon.ParameCaisse();
			Parame.DateDeb = Parame.DateFin = DateTime.Today;
			Parame.ListMagasin = new System.Collections.Generic.List<string> { "1" };
			Parame.AllCaisse = true;

			RepMessage Answer = Envoi("MAJVTE", Parame.ToXml());
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);
			Assert.NotNull(SerializableXml<Replication.NoReturns>.LoadFromXML(Answer.StrErr).ReturnNo_Interne("logapplicatif"));
			Assert.Equal(1, _Base.Sql("SELECT qvt FROM article WHERE no_article = 60"));
			Assert.Equal((int)RepCommon.OpMaj.Totale, _Base.Sql("SELECT maj FROM detvte WHERE no_detvte = 72"));
		}

		/// <summary>
		/// Ma messagerie (065 ListePJ, AttachmentStatusPoller): CTRLCOPY PJ COPY answers from the
		/// base, the attachment done when its blocks are all there, in error when one is missing;
		/// PJ STATUS gives the profile's progressions, PJ CLEAR forgets the finished ones.
		/// </summary>
		[Fact]
		public void CtrlCopyDonneLaProgressionDesBlocsDeLaBase()
		{
			_Base.Sql("INSERT INTO piece_jointe (no_piece_jointe, total_block) VALUES (5, 2), (6, 2);"
				+ "INSERT INTO piece_jointe_data (no_piece_jointe_data, no_piece_jointe, ordre) VALUES (51, 5, 0), (52, 5, 1), (62, 6, 1);");
			Assert.Equal(RepProtocol.OK, Envoi("CTRLCOPY", "PJ COPY 1 5").AnswerCode);
			Assert.Equal(RepProtocol.OK, Envoi("CTRLCOPY", "PJ COPY 1 6").AnswerCode);

			PJProfil[] Progressions = PJProgression.LoadFromXML(Envoi("CTRLCOPY", "PJ STATUS 1").StrErr).Progressions;
			Assert.Equal(new[] { "5", "6" }, Array.ConvertAll(Progressions, P => P.PieceJointe.No_PieceJointe));
			Assert.Equal(new[] { 2, 2, 2 }, new[] { Progressions[0].PieceJointe.NbBlockDone, Progressions[0].PieceJointe.NbBlockTotal, Progressions[1].PieceJointe.NbBlockTotal });
			Assert.Equal("", Progressions[0].PieceJointe.Erreur);
			Assert.NotEqual("", Progressions[1].PieceJointe.Erreur);

			Assert.Equal(RepProtocol.OK, Envoi("CTRLCOPY", "PJ CLEAR 1").AnswerCode);
			Assert.Empty(PJProgression.LoadFromXML(Envoi("CTRLCOPY", "PJ STATUS 1").StrErr).Progressions);
		}
	}
}
