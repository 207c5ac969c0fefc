using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using NetworkLayer.Utilitaires;
using Npgsql;
using RepClient;
using upgrade_db;
using Xunit;

namespace upgrade_db.Tests
{
    public class UpgradeDbTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "upgradedb-" + Guid.NewGuid().ToString("N"));
        static readonly Type ProgramType = typeof(PostgreSqlUtils).Assembly.GetType("upgrade_db.Program");

        public UpgradeDbTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        static object Call(string Method, params object[] Args)
        {
            try { return ProgramType.GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, Args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static VNWURL TestUrl()
        {
            return VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB"));
        }

        static object Scalar(string Sql)
        {
            VNWURL u = TestUrl();
            using (var cnx = new NpgsqlConnection(String.Format("Host={0};Port={1};Username={2};Password={3};Database={4}", u.Host, u.Port, u.User, u.Password, u.Path)))
            {
                cnx.Open();
                var cmd = cnx.CreateCommand();
                cmd.CommandText = Sql;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void ProgramLogsTheErrorOfABadPathAndExitsWithOne()
        {
            Process ps = new Process();
            ps.StartInfo = new ProcessStartInfo("mono", "\"" + new Uri(ProgramType.Assembly.CodeBase).LocalPath + "\" \"" + Path.Combine(dir, "absent") + "\" resync=1");
            ps.StartInfo.UseShellExecute = false;
            ps.StartInfo.WorkingDirectory = dir;
            ps.StartInfo.RedirectStandardInput = true;
            ps.StartInfo.RedirectStandardOutput = true;
            ps.Start();
            ps.StandardInput.Close();
            string output = ps.StandardOutput.ReadToEnd();
            Assert.True(ps.WaitForExit(60000));

            Assert.Equal(1, ps.ExitCode);
            Assert.Contains("Utilitaire de migration PostgreSQL", output);
            Assert.Equal("Le chermin passé n'est pas un répertoire !", File.ReadAllText(Path.Combine(dir, "upgrade.log")).Trim());
        }

        [Fact]
        public void ArgumentsGiveThePathBareOrNamedAndTheResyncFlag()
        {
            var bare = (Dictionary<string, string>)Call("GetArgs", new object[] { new[] { "resync=1", @"C:\Program Files\PostgreSQL\8.4" } });
            Assert.Equal(@"C:\Program Files\PostgreSQL\8.4", bare["pgPath"]);
            Assert.Equal("1", bare["resync"]);

            var named = (Dictionary<string, string>)Call("GetArgs", new object[] { new[] { "bare", "pgPath=named" } });
            Assert.Equal("named", named["pgPath"]);
            Assert.Empty((Dictionary<string, string>)Call("GetArgs", new object[] { new string[0] }));
        }

        [Fact]
        public void RepdconfHoldsEveryServiceAndIsSavedBack()
        {
            string file = Path.Combine(dir, "repdconf.xml");
            RepConfigsCollection conf = new RepConfigsCollection();
            foreach (short port in new short[] { 2000, 2100 })
            {
                RepConfig c = new RepConfig();
                c.ListenPort = port;
                c.HostName = "shop";
                c.SQLServerURL = VNWURL.FromString("pgsql://rensaren:secret@127.0.0.1:5432/base" + port);
                conf.RepServices.Add(c);
            }
            conf.SaveToXmlFile(file);
            File.WriteAllText(file, File.ReadAllText(file).Replace("<HostName>shop</HostName>", "<HostName> Shop </HostName>"));

            // As Program does after a migration: point every service at the new server's tools
            RepConfigsCollection read = RepConfigsCollection.LoadFromXmlFile(file);
            foreach (var rs in read.RepServices)
                rs.BddSaveUtilities = "/new/bin/";
            read.SaveToXmlFile(file);
            read = RepConfigsCollection.LoadFromXmlFile(file);

            Assert.Equal(new[] { "shop:2000", "shop:2100" }, read.RepServices.ConvertAll(c => c.ToString()).ToArray());
            Assert.Equal("base2100", read.RepServices[1].SQLServerURL.Path);
            Assert.All(read.RepServices, c => Assert.Equal("/new/bin/", c.BddSaveUtilities));
        }

        [Fact]
        public void ResyncFlagsTheBaseThenCreatesUsersAndDatabase()
        {
            VNWURL u = TestUrl();
            Scalar("DELETE FROM internaldatas WHERE data_name = 'UPGRADEDB'");
            Call("SetResync", u.User, u.Password, u.Host, u.Port, u.Path);
            Scalar("UPDATE internaldatas SET data_value = '0' WHERE data_name = 'UPGRADEDB'");
            Call("SetResync", u.User, u.Password, u.Host, u.Port, u.Path); // the row exists: 23505, then UPDATE
            Assert.Equal("1", Scalar("SELECT data_value FROM internaldatas WHERE data_name = 'UPGRADEDB'"));
            Assert.Throws<Exception>(() => Call("SetResync", u.User, "wrong", u.Host, u.Port, u.Path));

            // The statements of the resync mode (Program.cs, "Installation d'une nouvelle DB vierge")
            string user = "upgradedb_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Assert.Equal("0", PostgreSqlUtils.ExecuteQuery(u.User, u.Password, u.Host, u.Port, "postgres", String.Format("CREATE USER {0} WITH PASSWORD '{1}'", user, "it''s")));
                Assert.Equal("42710", PostgreSqlUtils.ExecuteQuery(u.User, u.Password, u.Host, u.Port, "postgres", String.Format("CREATE USER {0} WITH PASSWORD '{1}'", user, "x")));
                Assert.Equal("0", PostgreSqlUtils.ExecuteQuery(u.User, u.Password, u.Host, u.Port, "postgres", String.Format("CREATE DATABASE {0} OWNER {0}", user)));
                Assert.Equal("0", PostgreSqlUtils.ExecuteQuery(user, "it's", u.Host, u.Port, user, "CREATE TABLE t (i int)"));
            }
            finally
            {
                NpgsqlConnection.ClearAllPools();
                PostgreSqlUtils.ExecuteQuery(u.User, u.Password, u.Host, u.Port, "postgres", "DROP DATABASE IF EXISTS " + user);
                PostgreSqlUtils.ExecuteQuery(u.User, u.Password, u.Host, u.Port, "postgres", "DROP USER IF EXISTS " + user);
            }
        }

        [Fact]
        public void PortIsReadAndChangedInPostgresqlConf()
        {
            string conf = Path.Combine(dir, "postgresql.conf");
            File.WriteAllLines(conf, new[] { "listen_addresses = '*'\t\t# what IP", "port = 5432\t\t\t\t# (change requires restart)", "#port = 5432\t\t# old" });

            PostgreSqlUtils.UpdatePortFromConfig(conf, "5433", "6000"); // not the current port: unchanged
            Assert.Equal("5432", Call("_ReadPortFromConfigFile", conf));
            PostgreSqlUtils.UpdatePortFromConfig(conf, "5432", "5433");

            Assert.Equal("5433", Call("_ReadPortFromConfigFile", conf));
            Assert.Equal(new[] { "listen_addresses = '*'\t\t# what IP", "port = 5433\t\t\t\t# (change requires restart)", "#port = 5432\t\t# old" }, File.ReadAllLines(conf));
        }

        [Fact]
        public void PortIsReadFromALineWithoutComment()
        {
            string conf = Path.Combine(dir, "postgresql.conf");
            File.WriteAllLines(conf, new[] { "port = 5432" });
            Assert.Equal("5432", Call("_ReadPortFromConfigFile", conf));
        }

        [Fact]
        public void AnInstallerWritingMuchOutputIsWaitedFor()
        {
            string installer = Path.Combine(dir, "installer.sh");
            File.WriteAllText(installer, "#!/bin/sh\nhead -c 1000000 /dev/zero | tr '\\0' x\n");
            Process.Start("chmod", "+x \"" + installer + "\"").WaitForExit();
            Task install = Task.Run(() => Call("_InstallPgSql", installer, "postgres", "secret", "5433"));
            Assert.True(install.Wait(30000), "the install hangs");
        }

        [Fact]
        public void PgHbaOfTheNewServerGetsTheRulesItLacks()
        {
            string oldHba = Path.Combine(dir, "old_hba.conf"), newHba = Path.Combine(dir, "new_hba.conf");
            File.WriteAllLines(oldHba, new[] { "# TYPE DATABASE USER ADDRESS METHOD", "host all all 127.0.0.1/32 md5", "host\tall\tall\t192.168.1.0/24\tmd5  # shops", "" });
            File.WriteAllLines(newHba, new[] { "# TYPE DATABASE USER ADDRESS METHOD", "host    all    all    127.0.0.1/32    md5" });

            PostgreSqlUtils.SyncPgHba(oldHba, newHba);
            PostgreSqlUtils.SyncPgHba(oldHba, newHba);

            string[] lines = File.ReadAllLines(newHba);
            Assert.Single(lines, l => l.Contains("127.0.0.1/32"));
            Assert.Single(lines, l => l == "host\tall\tall\t192.168.1.0/24\tmd5  # shops");
        }

        [Fact]
        public void VersionIsReadFromTheServerOfABaseDir()
        {
            string baseDir = Directory.GetDirectories("/usr/lib/postgresql")[0];
            Assert.Matches(@"^" + Path.GetFileName(baseDir) + @"\.[0-9]+$", PostgreSqlUtils.ReadVersionFromBaseDir(baseDir));
            Assert.Equal("", PostgreSqlUtils.ReadVersionFromBaseDir(dir));
        }
    }
}
