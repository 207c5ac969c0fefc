using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using LoadResources;
using logger;
using NetworkLayer.Utilitaires;
using RepCommon;
using Xunit;

namespace RepGestionSQL.Tests
{
    /// <summary>
    /// A database of its own (RENSAREN_TEST_DB + "_repgestionsql"), so that creating and dropping
    /// InternalDatas touches no other test project.
    /// </summary>
    public class BaseDeTest : IDisposable
    {
        public readonly VNWURL Url;
        private readonly VNWURL _Admin;

        public BaseDeTest()
        {
            _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB"));
            Url = _Admin.Clone();
            Url.Path = _Admin.Path + "_repgestionsql";
            Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
            Run(_Admin, "CREATE DATABASE " + Url.Path);
            // Read by the schema loader (RepCommon Npgsql_Handler); PostgreSQL 12+ no longer has it.
            Sql("CREATE FUNCTION information_schema._pg_keysequal(smallint[], smallint[]) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'select $1 operator(pg_catalog.<@) $2 and $2 operator(pg_catalog.<@) $1'");
        }

        public object Sql(string Query)
        {
            return Run(Url, Query);
        }

        private static object Run(VNWURL Target, string Query)
        {
            using (IDbConnection Connection = StringSQL.CreateConnection(Target))
            {
                Connection.Open();
                IDbCommand Cmd = Connection.CreateCommand();
                Cmd.CommandText = Query;
                return Cmd.ExecuteScalar();
            }
        }

        public SqlConnectionsPool NewPool()
        {
            SqlConnectionsPool Pool = new SqlConnectionsPool();
            Pool.DbURL = Url.Clone();
            return Pool;
        }

        public void Dispose()
        {
            Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
        }
    }

    [CollectionDefinition("base")]
    public class BaseCollection : ICollectionFixture<BaseDeTest> { }

    [Collection("base")]
    public class SqlConnectionsPoolTests
    {
        private readonly BaseDeTest _Base;
        public SqlConnectionsPoolTests(BaseDeTest Base) { _Base = Base; }

        [Fact]
        public void PoolConnectsChecksVersionAndCachesSchema()
        {
            _Base.Sql("CREATE TABLE IF NOT EXISTS t_pool (id integer PRIMARY KEY, libelle varchar(20))");
            SqlConnectionsPool Pool = _Base.NewPool();
            int Originales = 0;
            Pool.OriginalSqlConnection += delegate { Originales++; };
            try
            {
                IDbConnection Connection = Pool.GetConnection(null);
                Assert.Equal(ConnectionState.Open, Connection.State);
                Assert.Equal(StringSQL.BaseType.PostgreSQL8, Pool.TypeBase);
                int Majeure = Convert.ToInt32(_Base.Sql("SHOW server_version_num")) / 10000;
                Assert.Equal(Majeure, Pool.Version_Actuelle.Major);
                Assert.Equal(LoadPack.PostgreSQL_Conseillee, Pool.Version_A_Avoir);
                Assert.True(Pool.Is_SGBDM_Updated);
                Assert.NotNull(Pool.BaseSchema.ReturnObject("t_pool"));

                // Released connections are handed out again; the first-connect sequence runs once.
                Pool.Delock(Connection);
                Assert.Same(Connection, Pool.GetConnection(null));
                Assert.Equal(1, Pool.NbActiveConnections);
                Assert.Equal(1, Originales);
            }
            finally
            {
                Pool.CloseConnections();
            }
        }

        [Fact]
        public void PoolLimitsConnectionsAndFlagsAnOldServer()
        {
            SqlConnectionsPool Pool = _Base.NewPool();
            Version Conseillee = LoadPack.PostgreSQL_Conseillee;
            try
            {
                IDbConnection Connection = Pool.GetConnection(null);
                // MaxConcurrentConnect is 1: a second user waits, then times out.
                Assert.Throws<TimeoutException>(() => Pool.GetConnection(null, 600));
                Pool.Delock(Connection);

                // A server older than the advised version asks for an update on the next first connect.
                LoadPack.PostgreSQL_Conseillee = new Version(99, 0);
                Pool.CloseConnections();
                Pool.Delock(Pool.GetConnection(null));
                Assert.False(Pool.Is_SGBDM_Updated);

                // The same address keeps the connections, an empty one drops them and refuses to connect.
                Pool.DbURL = _Base.Url.Clone();
                Assert.Equal(1, Pool.NbActiveConnections);
                Pool.DbURL = null;
                Assert.Equal(0, Pool.NbActiveConnections);
                UEG_Exception Refus = Assert.Throws<UEG_Exception>(() => Pool.GetConnection(null));
                Assert.Equal(16777251, Refus.UError.IdErr);
                Assert.Equal(33554570, ((UEG_Exception)Refus.InnerException).UError.IdErr);
            }
            finally
            {
                LoadPack.PostgreSQL_Conseillee = Conseillee;
                Pool.CloseConnections();
            }
        }

        [Fact]
        public void InternalDatasIsCreatedReadAndWritten()
        {
            _Base.Sql("DROP TABLE IF EXISTS internaldatas");
            SqlConnectionsPool Pool = _Base.NewPool();
            SqlConnectionsPool Suivant = _Base.NewPool();
            try
            {
                IDbConnection Connection = Pool.GetConnection(null);
                // Without the table the NUR cannot be read; the connection is granted anyway.
                Assert.Equal(-2, Pool.BDD_NUR);
                Assert.False(Pool.TestTable(null, Connection, "internaldatas"));

                Pool.AssureInternalConfigTableExists(null, Connection);
                Assert.Equal(new DateTime(2000, 1, 1), Pool.LastBackup);
                Assert.Equal("2000-01-01 00:00:00", Convert.ToString(_Base.Sql("SELECT data_value FROM internaldatas WHERE data_name = 'LAST_BACKUP'")));

                DateTime Sauvegarde = new DateTime(2024, 5, 6, 7, 8, 9);
                Pool.SetInternalDataValue(null, Connection, SqlConnectionsPool.InternalDataTypes.LastBackup, StringSQL.FormatSQLDateTime(Sauvegarde));
                Assert.Equal(Sauvegarde, Pool.LastBackup);
                Pool.SetInternalDataValue(null, Connection, SqlConnectionsPool.InternalDataTypes.BddNUR, "7");
                Assert.Equal("7", Pool.GetInternalDataValue(null, Connection, SqlConnectionsPool.InternalDataTypes.BddNUR, "-1"));

                Pool.ChangeBDDTag(null, Connection, "base-l'a");
                Assert.Equal("base-l'a", Pool.BDD_UID);
                Assert.Equal("base-l'a", Convert.ToString(_Base.Sql("SELECT data_value FROM internaldatas WHERE data_name = 'BDDTAG'")));
                Pool.SetReloadBaseTag(null, Connection);
                Assert.True(Pool.NeedToDownloadFromParent);
                Assert.False(Pool.IsBaseOkay);

                // The next pool reads the NUR at its first connection.
                Suivant.Delock(Suivant.GetConnection(null));
                Assert.Equal(7, Suivant.BDD_NUR);
            }
            finally
            {
                Pool.CloseConnections();
                Suivant.CloseConnections();
            }
        }

        [Fact]
        public void ExclusiveAccessClosesOtherConnectionsAndHoldsOtherThreads()
        {
            SqlConnectionsPool Pool = _Base.NewPool();
            Pool.MaxConcurrentConnect = 2;
            try
            {
                IDbConnection Mienne = Pool.GetConnection(null);
                IDbConnection Autre = Pool.GetConnection(null);
                SqlAccessLockContext Verrou = Pool.ObtainExclusiveAccess(null, Mienne, SqlMaintenanceOperation.Maintenance, "");
                Assert.Equal(ConnectionState.Closed, Autre.State);
                Assert.Equal(1, Pool.NbActiveConnections);
                Assert.Equal(SqlMaintenanceOperation.Maintenance, Pool.ExclusiveLockReason);

                Exception Bloque = null;
                Thread Tiers = new Thread(delegate () { try { Pool.GetConnection(null, 700); } catch (Exception e) { Bloque = e; } });
                Tiers.Start();
                Tiers.Join();
                Assert.IsType<TimeoutException>(Bloque);
                // The owner of the lock still gets connections.
                Pool.Delock(Mienne);
                Assert.Same(Mienne, Pool.GetConnection(null, 700));
                Pool.Delock(Mienne);

                Pool.ReleaseExclusiveAccess(Verrou);
                Assert.Equal(SqlMaintenanceOperation.NonLocked, Pool.ExclusiveLockReason);
                IDbConnection Obtenue = null;
                Tiers = new Thread(delegate () { Obtenue = Pool.GetConnection(null, 2000); });
                Tiers.Start();
                Tiers.Join();
                Assert.NotNull(Obtenue);
            }
            finally
            {
                Pool.CloseConnections();
            }
        }
    }

    [Collection("base")]
    public class SQLDirectReaderTests
    {
        private readonly BaseDeTest _Base;
        public SQLDirectReaderTests(BaseDeTest Base) { _Base = Base; }

        [Fact]
        public void ReaderRunsABatchOnAPooledConnection()
        {
            _Base.Sql("DROP TABLE IF EXISTS t_lecteur; CREATE TABLE t_lecteur (id integer PRIMARY KEY)");
            SqlConnectionsPool Pool = _Base.NewPool();
            try
            {
                SQLDirectReader Reader = new SQLDirectReader(Pool, new SQLQuery[] {
                    new SQLQuery(1, TypeQuery.NonQuery, "INSERT INTO t_lecteur VALUES (1), (2)"),
                    new SQLQuery(2, TypeQuery.Scalar, "SELECT count(*) FROM t_lecteur"),
                    new SQLQuery(3, TypeQuery.Query, "SELECT id FROM t_lecteur ORDER BY id") });
                List<string> Lu = new List<string>();
                Reader.DatasTraitment += delegate (SQLDirectReader R, SQLReaderResult Res)
                {
                    if (Res.Query.UID == 1) Lu.Add("modif " + Res.SqlNbRowAltered);
                    if (Res.Query.UID == 2) Lu.Add("compte " + Res.ScalarResult);
                    if (Res.Query.UID == 3) while (Res.DataReader.Read()) Lu.Add("id " + Res.DataReader.GetInt32(0));
                };
                Reader.Execute();
                Assert.Equal(new[] { "modif 2", "compte 2", "id 1", "id 2" }, Lu);
                Assert.Equal(0, Pool.NbUsedConnections);
            }
            finally
            {
                Pool.CloseConnections();
            }
        }

        [Fact]
        public void SqlErrorsAreWrappedOrSwallowedAndTheConnectionIsReleased()
        {
            SqlConnectionsPool Pool = _Base.NewPool();
            try
            {
                // An error the SQL code raises on purpose ends its query quietly; the batch goes on.
                SQLDirectReader Reader = new SQLDirectReader(Pool, new SQLQuery[] {
                    new SQLQuery(1, TypeQuery.NonQuery, "DO $$BEGIN RAISE EXCEPTION 'voulu'; END$$"),
                    new SQLQuery(2, TypeQuery.Scalar, "SELECT 5") });
                List<int> Traitees = new List<int>();
                Reader.DatasTraitment += delegate (SQLDirectReader R, SQLReaderResult Res) { Traitees.Add(Res.Query.UID); };
                Reader.Execute();
                Assert.Equal(new[] { 2 }, Traitees);

                SQLDirectReader Faux = new SQLDirectReader(Pool, "SELECT * FROM t_absente");
                UEG_Exception Erreur = Assert.Throws<UEG_Exception>(() => Faux.Execute());
                Assert.Equal(16777231, Erreur.UError.IdErr);
                Assert.Equal(StringSQL.SqlCommonError.UndefinedTable, StringSQL.GetSqlCommonError(UEG_Exception.ContainsDbError(Erreur)));
                Assert.Equal(0, Pool.NbUsedConnections);
            }
            finally
            {
                Pool.CloseConnections();
            }
        }

        [Fact]
        public void SqlDirectConnectionLendsItsSingleConnection()
        {
            SqlConnectionsPool Pool = _Base.NewPool();
            try
            {
                IDbConnection Connection = Pool.GetConnection(null);
                SqlDirectConnection Direct = new SqlDirectConnection(Pool, Connection);
                IDbConnection Utilisee = null;
                SQLDirectReader Reader = new SQLDirectReader(Direct, "SELECT 1");
                Reader.DatasTraitment += delegate (SQLDirectReader R, SQLReaderResult Res) { Utilisee = R.SQLConnection; };
                Reader.Execute();
                Assert.Same(Connection, Utilisee);
                // Releasing through the wrapper leaves the connection held by its owner.
                Assert.Equal(1, Pool.NbUsedConnections);

                UEG_Exception Aucune = Assert.Throws<UEG_Exception>(() => new SqlDirectConnection(Pool, null).GetConnection(null));
                Assert.Equal(16777252, Aucune.UError.IdErr);
            }
            finally
            {
                Pool.CloseConnections();
            }
        }

        /// <summary>
        /// With an aggregate, an unqualified column name goes into GROUP BY; a constant does not.
        /// </summary>
        [Fact]
        public void AnUnqualifiedColumnIsGroupedWithAnAggregate()
        {
            SQLSelectQuery Query = new SQLSelectQuery(1);
            Query.AddSelectField("nom", "null", "count(*)");
            Assert.Equal("nom", Query.GroupByClause);
        }
    }
}
