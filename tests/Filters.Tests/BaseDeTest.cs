using System;
using System.Data;
using System.IO;
using Filters;
using NetworkLayer.Utilitaires;
using RepCommon;
using RepGestionSQL;
using Xunit;

namespace Filters.Tests
{
    /// <summary>
    /// A database of its own (RENSAREN_TEST_DB + "_filters_" + a random suffix, loaded from
    /// db/schema.sql, dropped at the end) holding stores, sales, models and their articles with
    /// quarantine flags; the category catalogue (046's built-in categories) is rebuilt once, as the
    /// client does at start.
    /// </summary>
    public class BaseDeTest : IDisposable
    {
        public readonly SqlConnectionsPool Pool;
        private readonly VNWURL _Admin;
        private readonly VNWURL _Url;

        public BaseDeTest()
        {
            _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
            _Url = _Admin.Clone();
            _Url.Path = _Admin.Path + "_filters_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Run(_Admin, "CREATE DATABASE " + _Url.Path);
            Sql(File.ReadAllText(SchemaFile()));
            Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'Mode SA'), (2, 'Sport SA')");
            Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, nom, quarantaine) VALUES (1, 1, 1, 'Nord', 0), (2, 2, 1, 'Sud', 0), (3, 3, 2, 'Est', 1)");
            Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte, quarantaine) VALUES " +
                "(1, 1, 1, '2024-03-05 10:00', 0), (2, 1, 2, '2024-03-06 15:30', 0), (3, 2, 1, '2024-03-06 09:00', 1), " +
                "(4, 3, 1, '2024-04-01 11:00', 0), (5, 1, 3, '2024-02-28 18:00', 0)");
            // Sale lines: a plain one, a discounted one, a return.
            Sql("INSERT INTO detvte (no_detvte, qt_vte, remise, statutvte) VALUES (1, 1, 0, 0), (2, 1, 5, 0), (3, -1, 0, 0)");
            Sql("INSERT INTO membre (no_membre, nom, sexe) VALUES (1, 'alain', 1), (2, 'berthe', 2)");
            Sql("INSERT INTO marque (no_marque, nom) VALUES (1, 'Nordique'), (2, 'Sudiste')");
            Sql("INSERT INTO modele (no_modele, code_modele, no_marque) VALUES (1, 'M1', 1), (2, 'M2', 2)");
            Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (10, 1, 'rouge'), (20, 1, 'bleu'), (30, 2, 'vert')");
            Sql("INSERT INTO article (no_article, no_critmod, no_magasin, std) VALUES (100, 10, 1, 3), (200, 20, 2, 0), (300, 30, 1, -1)");

            Pool = new SqlConnectionsPool();
            Pool.DbURL = _Url.Clone();
            Pool.MaxConcurrentConnect = 2;

            FilterComponent.ReconstructBuildinCategories();
        }

        public object Sql(string Query)
        {
            return Run(_Url, Query);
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

        private static string SchemaFile()
        {
            for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
                if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
                    return Path.Combine(D.FullName, "db/schema.sql");
            throw new FileNotFoundException("db/schema.sql");
        }

        /// <summary>
        /// Numbers of "SELECT Colonne FROM ... WHERE filter", in order.
        /// </summary>
        public int[] Nos(string Colonne, string From, string Where)
        {
            string Query = "SELECT array_to_string(array_agg(DISTINCT " + Colonne + " ORDER BY " + Colonne + "), ',') " + From;
            if (Where != "") { Query += " WHERE " + Where; }
            string Result = Convert.ToString(Sql(Query));
            if (Result == "") { return new int[0]; }
            return Array.ConvertAll(Result.Split(','), int.Parse);
        }

        /// <summary>
        /// Sale numbers of "SELECT e.no_entvte FROM entvte AS e ... WHERE filter".
        /// </summary>
        public int[] Ventes(string From, string Where)
        {
            return Nos("e.no_entvte", From, Where);
        }

        public UserFilterComponent Filtre(string Query)
        {
            UserFilterComponent Filter = new UserFilterComponent(Pool, null, "");
            Filter.FilterQuery(Query);
            return Filter;
        }

        public void Dispose()
        {
            Pool.CloseConnections();
            Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
        }
    }

    [CollectionDefinition("base")]
    public class BaseCollection : ICollectionFixture<BaseDeTest> { }
}
