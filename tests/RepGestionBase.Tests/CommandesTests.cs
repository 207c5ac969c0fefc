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
using TemplateObjet;
using Xunit;

namespace RepGestionBase.Tests
{
	/// <summary>
	/// The commands behind the login, run as the service runs them once a user is logged in: a
	/// session holding the user's environment and a connection of the pool.
	/// </summary>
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
		}

		[Fact]
		public void QueryCacheDonneLesDatesDesEcritures()
		{
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "C", "3"));
			string[] Lignes = Envoi(new QueryCacheQuery(), "querycache", "params_base,").StringDatas;
			Assert.Equal(3, Lignes.Length);
			Assert.True(RepCommon.StringSQL.FromSQLDateTime(Lignes[1]) > DateTime.Now.AddMinutes(-5));
		}

		[Fact]
		public void BackupPuisRestoreRendLaBase()
		{
			Envoi(new WriteBaseQuery(), "WRITEBASE", Job("", "Avant", "1"));
			RepMessage Sauvegarde = Envoi(new BackupQuery(), "BACKUP", "");
			Assert.Equal(RepProtocol.OK, Sauvegarde.AnswerCode);
			_Base.Sql("INSERT INTO params_base VALUES ('Apres', '2')");

			Assert.Equal(RepProtocol.OK, Envoi(new RestoreQuery(), "restore", Sauvegarde.StrErr).AnswerCode);
			Assert.Equal("1", Valeur("Avant"));
			Assert.Null(Valeur("Apres"));
		}
	}
}
