using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Filters;
using LienSGBDM;
using NetworkLayer.Utilitaires;
using Npgsql;
using ObnoTor;
using Xunit;

// The lists share the client's static connection pool and main window: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Browse.Tests
{
    /// <summary>
    /// A database of its own (RENSAREN_TEST_DB + "_browse_" + a random suffix, dropped at the end)
    /// loaded from db/schema.sql, that the client's pool (SGBDM.ListeConnexions) reads, and the
    /// client's main window.
    /// </summary>
    public class BaseBrowse : IDisposable
    {
        readonly VNWURL _Admin;
        public readonly VNWURL Url;

        public BaseBrowse()
        {
            _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
            Url = _Admin.Clone();
            Url.Path = _Admin.Path + "_browse_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Run(_Admin, "CREATE DATABASE " + Url.Path);
            Sql(File.ReadAllText(SchemaFile()));
            Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, quarantaine) VALUES " +
                "(1, 10, 'Nord', 'Lille', 0), (2, 20, 'Sud', 'Nice', 0), (3, 30, 'Est', 'Metz', 1), (4, 40, 'Ouest', 'Brest', 0)");

            SGBDM.ListeConnexions.DbURL = Url.Clone();

            FilterComponent.ReconstructBuildinCategories();
        }

        /// <summary>The program's main window, on the test's thread: the lists send their rows to it.</summary>
        public static VForm FenetrePrincipale()
        {
            VForm Principale = new VForm();
            Principale.Text = "Principale";
            Principale.Show();
            WindowsManager.Manager.SetMainWindow(Principale);
            Pump(() => Principale.IsHandleCreated);
            return Principale;
        }

        public static bool Pump(Func<bool> Until, int TimeOutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(TimeOutMs);
            while (!Until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return Until();
        }

        static string SchemaFile()
        {
            for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
                if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
                    return Path.Combine(D.FullName, "db/schema.sql");
            throw new FileNotFoundException("db/schema.sql");
        }

        public object Sql(string Query)
        {
            return Run(Url, Query);
        }

        static object Run(VNWURL Target, string Query)
        {
            using (NpgsqlConnection C = new NpgsqlConnection(string.Format("Host={0};Port={1};Username={2};Password={3};Database={4};Pooling=false", Target.Host, Target.Port == 0 ? 5432 : Target.Port, Target.User, Target.Password, Target.Path)))
            {
                C.Open();
                using (NpgsqlCommand Cmd = new NpgsqlCommand(Query, C))
                    return Cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            SGBDM.ListeConnexions.CloseConnections();
            Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
        }
    }

    [CollectionDefinition("base")]
    public class BaseCollection : ICollectionFixture<BaseBrowse> { }
}
