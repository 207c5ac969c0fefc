/*
 * Exercises the replication server's utilities window (MainForm) against a PostgreSQL database of
 * its own and a temporary working folder. The constructor derives the database name from
 * RENSAREN_TEST_DB, rebuilds it from db/schema.sql, moves the current directory into the folder
 * and gives the window one master RepConfig on a free loopback port. Each test hands a utility to
 * Executer, which runs it through the window and waits until the launch button is enabled again,
 * then reads the window's log lines. Results are checked both in that log and by querying the
 * database. Dispose restores the directory and drops the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;
using NetworkLayer.Utilitaires;
using RepClient;
using RepCommon;
using TechUtils;
using TechUtils.InterfaceUtiltaires;
using TechUtils.Utilitaires;
using Xunit;

namespace TechUtils.Tests
{
    /// <summary>
    /// A scratch database of its own (RENSAREN_TEST_DB + "_techutils") loaded from db/schema.sql,
    /// and a scratch working folder (the backup writes Base*.sql into the current directory), both
    /// dropped afterwards.
    /// </summary>
    public class TechUtilsTests : IDisposable
    {
        /// <summary>
        /// Connection to the database named by the variable itself; creating and dropping the
        /// scratch base goes through it, since PostgreSQL cannot drop the database a session is
        /// connected to.
        /// </summary>
        readonly VNWURL _Admin;
        readonly VNWURL _Url;
        readonly RepConfig _Conf = new RepConfig();
        readonly MainForm _Form;
        /// <summary>
        /// A Guid in the name gives each test instance its own folder, so Base*.sql files from two
        /// instances never meet.
        /// </summary>
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "techutils-" + Guid.NewGuid().ToString("N"));
        readonly string _OldDir = Environment.CurrentDirectory;

        public TechUtilsTests()
        {
            _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB"));
            _Url = _Admin.Clone();
            _Url.Path = _Admin.Path + "_techutils";
            // WITH (FORCE) ends any sessions still on a base left behind by a run that never
            // reached Dispose, so the CREATE that follows does not fail.
            Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
            Run(_Admin, "CREATE DATABASE " + _Url.Path);
            Sql(File.ReadAllText(Schema()));
            Directory.CreateDirectory(_Dir);
            // The backup writes its Base*.sql files into the current directory, and the tests read
            // them by relative name.
            Environment.CurrentDirectory = _Dir;

            _Conf.IsMasterRep = true;
            _Conf.SQLServerURL = _Url.Clone();
            _Conf.SQLServerROURL = _Url.Clone();
            // Used as a path prefix: psql is looked up as BddSaveUtilities + "psql", so the
            // trailing slash is needed.
            _Conf.BddSaveUtilities = "/usr/bin/";
            // The first port tried is below 30000, which leaves the cast to short room for the
            // loop's increments.
            _Conf.ListenPort = (short)FreePort();
            RepConfigsCollection Services = new RepConfigsCollection();
            Services.RepServices.Add(_Conf);
            _Form = new MainForm(Services);
            // Reading Handle creates the window's native handle without showing it; the variable
            // is otherwise unused.
            IntPtr Handle = _Form.Handle;
        }

        public void Dispose()
        {
            _Form.Dispose();
            Environment.CurrentDirectory = _OldDir;
            // A failed delete is ignored so that the database is still dropped.
            try { Directory.Delete(_Dir, true); } catch { }
            Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
        }

        /// <summary>
        /// Returns the first port, counting up from a random start, that a loopback listener can
        /// bind and release.
        /// </summary>
        static int FreePort()
        {
            // RepConfig.ListenPort is a short
            for (int Port = 20000 + new Random().Next(10000); ; Port++)
            {
                TcpListener L = new TcpListener(IPAddress.Loopback, Port);
                try { L.Start(); L.Stop(); return Port; }
                catch (SocketException) { }
            }
        }

        static string Schema()
        {
            // Walks up from the test binary's folder through each parent until one holds
            // db/schema.sql, and throws once the root is passed.
            for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
                if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
                    return Path.Combine(D.FullName, "db/schema.sql");
            throw new FileNotFoundException("db/schema.sql");
        }

        object Sql(string Query) { return Run(_Url, Query); }

        /// <summary>
        /// Opens a new connection for each query and returns ExecuteScalar's value: the first
        /// column of the first row, or null when there is no row.
        /// </summary>
        static object Run(VNWURL Target, string Query)
        {
            using (IDbConnection Connection = StringSQL.CreateConnection(Target))
            {
                Connection.Open();
                IDbCommand Cmd = Connection.CreateCommand();
                Cmd.CommandText = Query;
                return Cmd.ExecuteScalar();
            }
        }

        /// <summary>Runs the utility the way the window does (its own thread), then returns the log.</summary>
        List<string> Executer(IUtilitaires U)
        {
            U.Configuration = _Conf;
            U.ParentForm = _Form;
            _Form.Executer(U, U.ToString());
            // The window keeps btnLancer disabled while the utility runs; DoEvents lets it process
            // its messages (log lines included) while waiting, for at most two minutes.
            DateTime Limite = DateTime.Now.AddMinutes(2);
            while (!_Form.btnLancer.Enabled && DateTime.Now < Limite)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // One last DoEvents takes in log lines posted just before the button came back.
            Application.DoEvents();
            Assert.True(_Form.btnLancer.Enabled, "utility still running");
            return _Form.lvLog.Items.Cast<ListViewItem>().Select(i => i.Text.Trim()).ToList();
        }

        [Fact]
        public void TheWindowListsTheUtilities()
        {
            Assert.Equal(new[] { "Maintenance de la base SQL", "Regénération des jetons", "Restauration de base de données", "Sauvegarde de la base en SQL" },
                _Form.lstUtilitaires.Items.Cast<object>().Select(o => o.ToString()).ToArray());
            Assert.Same(_Conf, _Form.cmbServices.SelectedItem);
            Assert.Contains("/" + _Url.Path, _Form.lblConfiguration.Text);
        }

        [Fact]
        public void BackupWritesEveryTableAsAScriptThatPutsTheRowsBack()
        {
            // The E'' literal holds a doubled quote, a newline and backslashes, so the round trip
            // tests how the backup quotes text.
            Sql(@"INSERT INTO bon (no_bon, libelle, montant, date_emis) VALUES (1, E'L''été\nC:\\temp\\new', 12.50, '2024-03-01 10:20:30')");
            Sql("INSERT INTO theme (no_theme) VALUES (2)");
            // Views are named with a leading "_" in this base (InfoTables.Sort puts them last)
            Sql("CREATE VIEW _v_bon AS SELECT no_bon FROM bon");
            // A leftover numbered script: the backup must remove it (checked below) and write
            // Base0000UTF8.sql.
            File.WriteAllText("Base0007UTF8.sql", "stale");

            List<string> Log = Executer(new SauvegardeBase());

            Assert.False(File.Exists("Base0007UTF8.sql"));
            string Script = File.ReadAllText("Base0000UTF8.sql");
            Assert.StartsWith("SET client_encoding = 'UTF8';", Script);
            // Line ends are normalised so that the check holds whatever Environment.NewLine is.
            Assert.Contains("ALTER TABLE bon DISABLE TRIGGER ALL;\r\nDELETE FROM bon;", Script.Replace(Environment.NewLine, "\r\n"));
            // Every column is written out, with each value in quotes, numbers included, and nulls
            // as a bare null.
            Assert.Contains("INSERT INTO theme (no_theme, libelle, quarantaine, no_groupetheme, ipsrev) VALUES('2', null, '0', null, '0');", Script);
            Assert.DoesNotContain("_v_bon", Script);
            Assert.Contains("Fichier en cours : bon", Log);

            // The script alone puts the data back
            Sql("UPDATE bon SET libelle = 'changé', montant = 1");
            Sql("INSERT INTO bon (no_bon) VALUES (3)");
            // Row 3 and the changed values must both go: the count of 1 and the restored row show
            // that the script empties the table before inserting.
            Psql("-f Base0000UTF8.sql");
            Assert.Equal(1L, Sql("SELECT count(*) FROM bon"));
            Assert.Equal("L'été\nC:\\temp\\new|12.50|2024-03-01 10:20:30", Sql("SELECT libelle||'|'||montant||'|'||date_emis FROM bon WHERE no_bon = 1"));
        }

        void Psql(string Args)
        {
            // -X skips any psqlrc, ON_ERROR_STOP makes a failing statement give a non-zero exit
            // code, and the password goes through PGPASSWORD.
            System.Diagnostics.ProcessStartInfo P = new System.Diagnostics.ProcessStartInfo("psql", "-X -q -v ON_ERROR_STOP=1 -h " + _Url.Host + " -p " + _Url.Port + " -U " + _Url.User + " -d " + _Url.Path + " " + Args);
            P.UseShellExecute = false;
            P.EnvironmentVariables["PGPASSWORD"] = _Url.Password;
            using (System.Diagnostics.Process Pr = System.Diagnostics.Process.Start(P))
            {
                Pr.WaitForExit();
                Assert.Equal(0, Pr.ExitCode);
            }
        }

        /// <summary>
        /// Writes the text as UTF-8 into a gzip file under the folder and returns its full path;
        /// disposing the stream finishes the gzip data before the file is read.
        /// </summary>
        string Gzip(string Name, string Content)
        {
            string Path = System.IO.Path.Combine(_Dir, Name);
            using (FileStream F = File.Create(Path))
            using (GZipOutputStream Z = new GZipOutputStream(F))
            {
                byte[] Data = Encoding.UTF8.GetBytes(Content);
                Z.Write(Data, 0, Data.Length);
            }
            return Path;
        }

        /// <summary>
        /// Fills in the restore's own interface as a user would (file and ReTag box) and hands it
        /// back through OnUserInterfaceLaunched; Executer then runs the returned utility.
        /// </summary>
        RestoreBDD Restauration(string Fichier, bool ReTag)
        {
            RestoreBDD R = new RestoreBDD();
            R.Configuration = _Conf;
            InterfaceRestauration I = (InterfaceRestauration)R.OnUserInterfaceLaunch();
            I.txtFichier.Text = Fichier;
            I.chkReTag.Checked = ReTag;
            R.OnUserInterfaceLaunched(I);
            return R;
        }

        [Fact]
        public void RestoreReplacesTheBaseWithTheGzippedBackup()
        {
            Sql("CREATE TABLE ancienne (id int PRIMARY KEY)");
            Sql("CREATE VIEW v_ancienne AS SELECT id FROM ancienne");
            // The archive holds the full schema plus rows; maxtable and maxcodebarre get rows here
            // yet are expected empty after the restore.
            string Fichier = Gzip("base.sql.gz", File.ReadAllText(Schema()) +
                "INSERT INTO maxtable VALUES ('theme', 12);\n" +
                "INSERT INTO maxcodebarre VALUES (1, '200000000012');\n" +
                "INSERT INTO theme (no_theme, libelle) VALUES (1, 'L''été'), (2, 'hiver');\n");
            // As a new user's repdconf.xml: no psql folder given, the restore looks for this machine's
            _Conf.BddSaveUtilities = new RepConfig().BddSaveUtilities;

            List<string> Log = Executer(Restauration(Fichier, true));
            Assert.True(File.Exists(_Conf.BddSaveUtilities + "psql"), _Conf.BddSaveUtilities);

            Assert.Contains("Restauration terminée !", Log);
            Assert.Equal(0L, Sql("SELECT count(*) FROM pg_tables WHERE tablename = 'ancienne'"));
            Assert.Equal(0L, Sql("SELECT count(*) FROM pg_views WHERE viewname = 'v_ancienne'"));
            Assert.Equal("L'été,hiver", Sql("SELECT string_agg(libelle, ',' ORDER BY no_theme) FROM theme"));
            Assert.Equal(0L, Sql("SELECT count(*) FROM maxtable") );
            Assert.Equal(0L, Sql("SELECT count(*) FROM maxcodebarre"));
            // With ReTag on, the restore records today as LAST_RESTORE and writes a BDDTAG row.
            Assert.Equal(DateTime.Now.Date, DateTime.Parse((string)Sql("SELECT data_value FROM internaldatas WHERE data_name = 'LAST_RESTORE'")).Date);
            Assert.NotNull(Sql("SELECT data_value FROM internaldatas WHERE data_name = 'BDDTAG'"));
            // No licence here: the NUR is not written, and that is only logged
            Assert.Contains("Impossible de trouver le NUR, le gravage dans la base n'a pas eu lieu !", Log);
        }

        [Fact]
        public void TheSearchForPsqlEndsOnATreeWhoseFolderLinksLoopBack()
        {
            // As /usr/lib/llvm-14/build/{Release,Debug+Asserts} -> .. on Debian
            string Arbre = Path.Combine(_Dir, "usr");
            // Two links pointing at their parent turn the tree into a cycle; the private
            // LookForFile must still return "" within 30 seconds.
            Directory.CreateDirectory(Path.Combine(Arbre, "lib", "llvm", "build"));
            foreach (string Lien in new[] { "Release", "Debug+Asserts" })
                System.Diagnostics.Process.Start("ln", "-s .. " + Path.Combine(Arbre, "lib", "llvm", "build", Lien)).WaitForExit();
            System.Reflection.MethodInfo LookForFile = typeof(RestoreBDD).GetMethod("LookForFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            System.Threading.Tasks.Task<object> Recherche = System.Threading.Tasks.Task.Run(() => LookForFile.Invoke(new RestoreBDD(), new object[] { Arbre, "psql" }));

            // Waited for here: an await would resume on the window's synchronisation context, which nothing pumps
            Assert.True(Recherche.Wait(TimeSpan.FromSeconds(30)), "the search does not end");
            Assert.Equal("", Recherche.Result);
        }

        [Fact]
        public void RestoreOfAFileThatIsNotGzipStopsBeforeDroppingAnything()
        {
            // Plain text under a .gz name.
            File.WriteAllText(Path.Combine(_Dir, "pas-gzip.gz"), "CREATE TABLE x (id int);");

            List<string> Log = Executer(Restauration(Path.Combine(_Dir, "pas-gzip.gz"), false));

            Assert.Contains(Log, l => l.StartsWith("Erreur : "));
            Assert.DoesNotContain("Restauration terminée !", Log);
            // The schema's theme table is still there, so nothing was dropped.
            Assert.Equal(1L, Sql("SELECT count(*) FROM pg_tables WHERE tablename = 'theme'"));
        }

        [Fact]
        public void MaintenanceReindexesAndVacuumsEachTableButNotTheViews()
        {
            Sql("CREATE VIEW v_article AS SELECT no_article FROM article");

            List<string> Log = Executer(new MaintenanceBase());

            Assert.Contains("Reindexation de la table «article»...", Log);
            Assert.Contains("Vacuum/Analyze de la table «article»...", Log);
            Assert.DoesNotContain(Log, l => l.Contains("v_article"));
            Assert.DoesNotContain(Log, l => l.StartsWith("Erreur"));
            // pg_stat_user_tables shows a vacuum and an analyze on article, so the utility really
            // ran them.
            Assert.Equal(true, Sql("SELECT last_vacuum IS NOT NULL AND last_analyze IS NOT NULL FROM pg_stat_user_tables WHERE relname = 'article'"));
        }

        [Fact]
        public void TokenRegenerationEmptiesTheTokenTablesOnlyOnAMasterWithTheServiceStopped()
        {
            Sql("INSERT INTO rep_token (no_rep_token, no_rep_replicateur, type, xml_def) VALUES (1, 1, 0, '<t/>')");
            Sql("INSERT INTO rep_wanted_token VALUES (1, 2, 1, now(), 0)");

            // The service answers on its port: nothing is touched
            TcpListener Service = new TcpListener(IPAddress.Loopback, _Conf.ListenPort);
            Service.Start();
            try
            {
                List<string> Refus = Executer(new RegenerateTokens());
                Assert.Contains(Refus, l => l.StartsWith("Erreur : ") && l.Contains("en ligne"));
                Assert.Equal(1L, Sql("SELECT count(*) FROM rep_token"));
            }
            finally
            {
                // Stopped in finally so that the port is free for the run below even if an
                // assertion fails.
                Service.Stop();
            }

            List<string> Log = Executer(new RegenerateTokens());
            Assert.Contains("Regénération terminée !", Log);
            Assert.Equal(0L, Sql("SELECT count(*) FROM rep_token") );
            Assert.Equal(0L, Sql("SELECT count(*) FROM rep_wanted_token"));

            // Only the master service (TLR) may regenerate
            _Conf.IsMasterRep = false;
            RegenerateTokens Secondaire = new RegenerateTokens();
            Secondaire.Configuration = _Conf;
            Assert.Throws<Exception>(() => Secondaire.OnUserInterfaceLaunch());
        }
    }
}
