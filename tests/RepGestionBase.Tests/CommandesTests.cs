using System;
using System.Data;
using System.IO;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using RepDaemon.Queries;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Utilitaires;
using TemplateObjet;
using Xunit;

namespace RepGestionBase.Tests
{
	/// <summary>
	/// The commands behind the login, run as the service runs them once a user is logged in: a
	/// session holding the user's environment and a connection of the pool.
	/// </summary>
	/// <summary>
	/// A TRAITMENT module for the tests: writes its first argument under the key "Traitment".
	/// </summary>
	public class MajTest : MAJGeneric
	{
		string _Valeur;

		protected override void SetParams(string Args)
		{
			_Valeur = Args.Split(' ')[0];
		}

		public override JaldaNex.CSTRights[] NeedRights()
		{
			return new[] { JaldaNex.CSTRights.SaisieParCodeBarre_MiseAJourInv };
		}

		protected override NoReturns Run()
		{
			return new Operation(new RepJob(new InstructionInsert("params_base", new Field("params_key", "Traitment"), new Field("params_value", _Valeur)))).TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
		}
	}

	public class PluginTests : PlugIns.Plugin
	{
		protected override string GetName() { return "Tests"; }

		protected override PlugIns.PluginEntry[] GetEntries()
		{
			return new PlugIns.PluginEntry[] { new PlugIns.PluginMAJTraitment("MAJTEST", typeof(MajTest)) };
		}
	}

	[Collection("serveur")]
	public class CommandesTests : IDisposable
	{
		readonly BaseServeur _Base = new BaseServeur();
		readonly RepDaemon.RepDaemon _Daemon;
		readonly RepSession _Session;
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();

		/// <summary>
		/// Writes need the licence of the service: one signed with a key pair made for the test
		/// (TestKeys), put in LicencePath where the service loads it.
		/// </summary>
		public CommandesTests()
		{
			File.WriteAllText(Path.Combine(_Base.Configs.RepServices[0].LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			_Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			_Daemon = new RepDaemon.RepDaemon(_Base.Configs.RepServices[0], _Base.Configs, _Base.ConfFile, RensarenLogs.logs);
			_Daemon.Prepare();
			Assert.True(_Daemon.LicenceLoaded);
			_Session = new RepSession(_Daemon);
			_Session.Login("1", _Daemon.CreateEnvironment(), _Daemon.SqlPool.GetConnection(new ProgressTraitment()));
		}

		public void Dispose()
		{
			_Session.Close();
			_Daemon.SqlPool.CloseConnections();
			_Keys.Dispose();
			_Base.Dispose();
		}

		RepMessage Envoi(IVNWQuery Query, string Cmd, string Data)
		{
			VNWPacket Answer = Query.ExecuteQuery(null, VNWPacket.BuildQuery(Cmd, Data), new object[] { _Session });
			return new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
		}

		static string Job(string Transaction, string Cle, string Valeur)
		{
			RepJob Job = new RepJob(new InstructionInsert("params_base", new Field[] { new Field("params_key", Cle), new Field("params_value", Valeur) }));
			Job.NomDeTransation = Transaction;
			return Job.ToXml();
		}

		object Valeur(string Cle)
		{
			return _Base.Sql("SELECT params_value FROM params_base WHERE params_key = '" + Cle + "'");
		}

		[Fact]
		public void WriteBaseEcritLaLigneParOperation()
		{
			RepMessage Answer = Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "Devise", "EUR"));
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);
			Assert.NotNull(SerializableXml<NoReturns>.LoadFromXML(Answer.StrErr));
			Assert.Equal("EUR", Valeur("Devise"));
		}

		[Fact]
		public void LaTransactionNEcritQuAuCommitEtRienApresRollback()
		{
			string Nom = Envoi(new TransactionQuery(), "TRANSACTION", "").StrErr;
			Assert.Equal(RepProtocol.OK, Envoi(new WriteBaseQuery(), "WRITEBASE", Job(Nom, "A", "1")).AnswerCode);
			Assert.Null(Valeur("A"));
			Assert.Equal(RepProtocol.OK, Envoi(new CommitQuery(), "COMMIT", Nom).AnswerCode);
			Assert.Equal("1", Valeur("A"));

			Nom = Envoi(new TransactionQuery(), "TRANSACTION", "").StrErr;
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job(Nom, "B", "2"));
			Assert.Equal(RepProtocol.OK, Envoi(new RollbackQuery(), "ROLLBACK", Nom).AnswerCode);
			Assert.Equal(RepProtocol.Failed, Envoi(new WriteBaseQuery(), "WRITEBASE", Job(Nom, "B", "2")).AnswerCode);
			Assert.Null(Valeur("B"));
		}

		/// <summary>
		/// A transaction whose file holds a line that is no job fails at its commit, and the
		/// session's next write still goes through.
		/// </summary>
		[Fact]
		public void UnCommitEnEchecLaisseLaSessionEcrire()
		{
			string Nom = Envoi(new TransactionQuery(), "TRANSACTION", "").StrErr;
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job(Nom, "A", "1"));
			File.AppendAllText(Path.Combine(_Daemon.Config.TmpPath, Nom), "pas un travail\n");
			Assert.Equal(RepProtocol.Failed, Envoi(new CommitQuery(), "COMMIT", Nom).AnswerCode);

			RepMessage Answer = Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "B", "2"));
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);
			Assert.Equal("2", Valeur("B"));
			Assert.Null(Valeur("A"));
		}

		[Fact]
		public void UneCommandeAnonymeRefuseeHorsSession()
		{
			object[] Args;
			VNWPacket Refus = new WriteBaseQuery().ValidateQuery(null, VNWPacket.BuildQuery("WRITEBASE", ""), out Args);
			Assert.Equal(((int)RepProtocol.AccessDenied).ToString(), Refus.Query);
			Assert.Equal("PONG", Envoi(new PingQuery(), "PING", "").StrErr);
		}

		[Fact]
		public void LaunchCronExecuteLaTacheSysteme()
		{
			string Vieux = Path.Combine(_Daemon.Config.TmpPath, "vieux.tmp");
			File.WriteAllText(Vieux, "");
			File.SetLastWriteTime(Vieux, DateTime.Now.AddDays(-2));
			_Base.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, lastexecution) VALUES ('7', '1', 'Purge', 'RepDaemon|RepDaemon.TachesCron.PurgeTempFiles', '2026-01-01 00:00:00')");
			PlugIns.PluginManager.DefaultManager.AddPlugin(new PluginRepDaemon(), true);
			PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PluginRepDaemon).Assembly.Location), "RepGestionBase.dll", true, null, true);

			RepMessage Answer = Envoi(new LaunchCronQuery(), "LAUNCHCRON", "7");
			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			Assert.False(File.Exists(Vieux));
			Assert.Equal(RepProtocol.FileNotFound, Envoi(new LaunchCronQuery(), "LAUNCHCRON", "8").AnswerCode);

			// "LAUNCHCRON new": a task the client describes, run without a crontab row.
			File.WriteAllText(Vieux, "");
			File.SetLastWriteTime(Vieux, DateTime.Now.AddDays(-2));
			CronTacheLaunchArgs Nouvelle = new CronTacheLaunchArgs("Purge", "RepDaemon", typeof(RepDaemon.TachesCron.PurgeTempFiles), 0, "");
			Assert.Equal(RepProtocol.OK, Envoi(new LaunchCronQuery(), "LAUNCHCRON", "new " + Nouvelle.ToXml()).AnswerCode);
			Assert.False(File.Exists(Vieux));
		}

		/// <summary>
		/// TRAITMENT runs the update module named by its first word with the rest of the line, if
		/// the user holds one of its rights.
		/// </summary>
		[Fact]
		public void TraitmentLanceLeModuleNommeSelonLesDroits()
		{
			PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(MajTest).Assembly.Location), Path.GetFileName(typeof(MajTest).Assembly.Location), false, null, true);
			RepMessage Answer = Envoi(new TraitmentQuery(), "TRAITMENT", "MAJTEST 42 ON ");
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);
			Assert.NotNull(SerializableXml<NoReturns>.LoadFromXML(Answer.StrErr));
			Assert.Equal("42", Valeur("Traitment"));
			Assert.Equal(RepProtocol.UnknowedCmd, Envoi(new TraitmentQuery(), "TRAITMENT", "MAJINCONNU 1 ON").AnswerCode);

			_Session.Login("2", new RepEnvironment(_Daemon, -1, 1, "", new JaldaNex.Rights(false), null), _Session.SqlConnection);
			Assert.Equal(RepProtocol.NeedRights, Envoi(new TraitmentQuery(), "TRAITMENT", "MAJTEST 43 ON").AnswerCode);
			Assert.Equal("42", Valeur("Traitment"));
		}

		/// <summary>
		/// ISOLATE saves the base; RESET gives it back, REJOIN keeps what was written meanwhile.
		/// </summary>
		[Fact]
		public void LIsolationRendLaBaseOuGardeLesModifications()
		{
			Assert.Equal(RepProtocol.ServiceIsNonIsolated, Envoi(new IsolationQuery(), "ISOLATION", "REJOIN").AnswerCode);
			Assert.Equal(RepProtocol.OK, Envoi(new IsolationQuery(), "ISOLATION", "ISOLATE").AnswerCode);
			Assert.Equal(RepProtocol.ServiceAlreadyIsolated, Envoi(new IsolationQuery(), "ISOLATION", "ISOLATE").AnswerCode);
			Assert.True(SerializableXml<RepServerInfos>.LoadFromXML(Envoi(new HelloQuery(), "HELLO", "").StrErr).IsolatedMode);
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "Isole", "1"));
			Assert.Equal(RepProtocol.OK, Envoi(new IsolationQuery(), "ISOLATION", "RESET").AnswerCode);
			Assert.Null(Valeur("Isole"));

			Envoi(new IsolationQuery(), "ISOLATION", "ISOLATE");
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "Garde", "1"));
			Assert.Equal(RepProtocol.OK, Envoi(new IsolationQuery(), "ISOLATION", "REJOIN").AnswerCode);
			Assert.Equal("1", Valeur("Garde"));
			Assert.False(SerializableXml<RepServerInfos>.LoadFromXML(Envoi(new HelloQuery(), "HELLO", "").StrErr).IsolatedMode);
		}

		[Fact]
		public void LiveQueryRepondDepuisLaBase()
		{
			_Base.Sql("INSERT INTO article (no_article, no_magasin) VALUES ('7', '7'), ('8', '7')");
			RepMessage Answer = Envoi(new LiveQueryQuery(), "LIVEQUERY", new LiveQuery(LiveQuery.Queries.StockTailleMagasin, "7").ToXml());
			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			Assert.Single(LiveQuery.LiveResults.LoadFromXML(Answer.StrErr).lignes);
		}

		[Fact]
		public void QueryCacheDonneLesDatesDesEcritures()
		{
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "C", "3"));
			string[] Lignes = Envoi(new QueryCacheQuery(), "querycache", "params_base,").StringDatas;
			Assert.Equal(3, Lignes.Length);
			Assert.True(RepCommon.StringSQL.FromSQLDateTime(Lignes[1]) > DateTime.Now.AddMinutes(-5));
		}

		/// <summary>
		/// One sync request per service out of quarantine, numbered on the NUR of the database
		/// (read before the licence), two inserts of one operation apart.
		/// </summary>
		[Fact]
		public void GeneralResyncDemandeUneSynchroParService()
		{
			_Base.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, quarantaine) VALUES ('1', 0), ('2', 0), ('3', 1)");
			_Daemon.GeneralResync(new ProgressTraitment(), _Session.Environment, _Session.SqlConnection);
			Assert.Equal(2L, _Base.Sql("SELECT COUNT(DISTINCT no_rep_sync) FROM rep_sync WHERE no_rep_replicateur IN ('1', '2') AND CAST(no_rep_sync AS bigint) & 16383 = 3"));
		}

		[Fact]
		public void BackupPuisRestoreRendLaBase()
		{
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "Avant", "1"));
			RepMessage Sauvegarde = Envoi(new BackupQuery(), "BACKUP", "");
			Assert.Equal(RepProtocol.OK, Sauvegarde.AnswerCode);
			_Base.Sql("INSERT INTO params_base (no_params_base, params_key, params_value) VALUES (1, 'Apres', '2')");

			Assert.Equal(RepProtocol.OK, Envoi(new RestoreQuery(), "restore", Sauvegarde.StrErr).AnswerCode);
			Assert.Equal("1", Valeur("Avant"));
			Assert.Null(Valeur("Apres"));
		}

		/// <summary>
		/// A conditional update, magic or not, adds its increment fields (UField) to the column, as
		/// the update by number does.
		/// </summary>
		[Fact]
		public void LaMiseAJourSousConditionAjouteLIncrement()
		{
			_Base.Sql("INSERT INTO invarticle (no_invarticle, qsr) VALUES (81, 5)");
			RepMessage Answer = Envoi(new WriteBaseQuery(), "WRITEBASE", new RepJob(new InstructionUpdateWithCondition("invarticle", new UField("qsr", 3), "no_invarticle = '{0}'", new Field("no_invarticle", "81"))).ToXml());
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);
			Assert.Equal(8, _Base.Sql("SELECT qsr FROM invarticle"));
			Envoi(new WriteBaseQuery(), "WRITEBASE", new RepJob(new InsUpdateConditionMagic("invarticle", new Field[] { new UField("qsr", 2) }, "no_invarticle = '{0}'", new[] { new Field("no_invarticle", "81") })).ToXml());
			Assert.Equal(10, _Base.Sql("SELECT qsr FROM invarticle"));
		}

		/// <summary>
		/// A duplicate barcode (TGencod of type Doublon) whose existing code has no critcode link
		/// is written as a new code with its own link.
		/// </summary>
		[Fact]
		public void UnDoublonDUnCodeSansLienEstEcrit()
		{
			_Base.Sql("INSERT INTO code (no_code, code, type) VALUES (50, '3760001', 10)");
			InstDoublon Doublon = new InstDoublon(new[] { new Field("code", "3760001"), new Field("type", (int)RepCommon.TTypeDeCode.Doublon) }, "30", "40");
			Doublon.Instructions.Add(new InstInsLien("critcode", new Field("no_critmod", "30"), new Field("no_libtaille", "40"), new Field("no_code", "")));
			RepMessage Answer = Envoi(new WriteBaseQuery(), "WRITEBASE", new RepJob(Doublon).ToXml());
			Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);
			Assert.Equal(1L, _Base.Sql("SELECT COUNT(*) FROM code AS c JOIN critcode AS cc ON (cc.no_code = c.no_code) WHERE c.code = '3760001' AND cc.no_critmod = 30"));
		}

		/// <summary>
		/// A barcode with leading zeros, written twice as a duplicate or as a primary code, is
		/// stored once, without its zeros, as the barcode lookups read it.
		/// </summary>
		[Fact]
		public void UnCodeAZerosEnTeteEcritDeuxFoisNEstStockeQuUneFois()
		{
			for (int Fois = 0; Fois < 2; Fois++)
				foreach (InstructionInsert Code in new InstructionInsert[] { new InstDoublon(new[] { new Field("code", "003760002"), new Field("type", (int)RepCommon.TTypeDeCode.Doublon) }, "30", "40"), new InstGencod(new[] { new Field("code", "003760003"), new Field("type", (int)RepCommon.TTypeDeCode.Ean13) }, "30", "41") })
				{
					Code.Instructions.Add(new InstInsLien("critcode", new Field("no_critmod", "30"), new Field("no_libtaille", Code is InstDoublon ? "40" : "41"), new Field("no_code", "")));
					RepMessage Answer = Envoi(new WriteBaseQuery(), "WRITEBASE", new RepJob(Code).ToXml());
					Assert.True(RepProtocol.OK == Answer.AnswerCode, Answer.StrErr);
				}
			Assert.Equal("3760002 3760003", _Base.Sql("SELECT string_agg(code, ' ' ORDER BY code) FROM code"));
		}

		/// <summary>
		/// A mail instruction of an operation numbered on this service (NUR 3), as when its own
		/// deferred operation runs, goes out through the SMTP relay with its attachments.
		/// </summary>
		[Fact]
		public void LeMailPartAvecSesPiecesJointes()
		{
			using (Stubs.SmtpServer Smtp = new Stubs.SmtpServer())
			{
				BaseServeur.ReglerService(_Daemon, Service => { Service.SmtpHost = "127.0.0.1"; Service.SmtpPort = Smtp.Port; });
				InstPostMail Mail = new InstPostMail { FromEmail = "service@magasin.test", ToEmail = "compta@magasin.test", Subject = "Bilan", PiecesJointes = new[] { Convert.ToBase64String(new byte[] { 1, 2, 3 }) }, PiecesJointesName = new[] { "bilan.bin" } };
				new Operation(new RepJob(Mail) { Id = (100UL << 14) + 3 }).TraitementOperation(new ProgressTraitment(), _Session.Environment, _Session.SqlConnection);
				Assert.True(Smtp.Wait(1, 10000));
				Assert.Contains("bilan.bin", Smtp.Messages[0]);
			}
		}

		/// <summary>
		/// A setting kept for the whole base and for store 1: the store's value is the one loaded
		/// for store 1.
		/// </summary>
		[Fact]
		public void LeParametreDuMagasinPasseAvantCeluiDeLaBase()
		{
			TemplateObjet.ParamsControl.ParamsSet Set = new TemplateObjet.ParamsControl.ParamsSet();
			Set.AddParam(new TemplateObjet.ParamsControl.Param("", "Devise", "", TemplateObjet.ParamsControl.ParamType.Text, "", TemplateObjet.ParamsControl.ParamLocation.CurrentSite, ""));
			_Base.Sql("INSERT INTO params_base (no_params_base, params_key, params_value) VALUES (1, 'Devise', 'EUR'); INSERT INTO params_magasin (no_params_magasin, no_magasin, params_key, params_value) VALUES (1, 1, 'Devise', 'CHF')");
			Assert.Equal("CHF", new ParamStock(Set) { UseLocal = false }.Load(new ProgressTraitment(), null, _Daemon.SqlPool, "1", "")["Devise"]);
		}
	}
}
