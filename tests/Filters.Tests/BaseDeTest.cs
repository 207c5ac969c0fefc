using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Filters;
using Filters.Extractor;
using NetworkLayer.Utilitaires;
using PlugIns;
using RepCommon;
using RepGestionSQL;
using Xunit;

namespace Filters.Tests
{
    /// <summary>
    /// A plug-in that brings the filter categories embedded in this assembly (Categories/*.xml),
    /// the way the client's plug-ins bring theirs.
    /// </summary>
    public class PluginDeTest : Plugin
    {
        protected override PluginEntry[] GetEntries() { return new PluginEntry[0]; }

        public override object[] GetFiltersCategories()
        {
            Assembly Asm = typeof(PluginDeTest).Assembly;
            List<ExtractCategory> Categories = new List<ExtractCategory>();
            foreach (string Res in FilterComponent.AutoDetectBuildInCategories(Asm))
                Categories.Add(new ExtractCategory(Asm, Res));
            return Categories.ToArray();
        }
    }

    /// <summary>
    /// A database of its own (RENSAREN_TEST_DB + "_filters") holding stores, customers and sales
    /// with quarantine flags; the category catalogue is rebuilt once, as the client does at start.
    /// </summary>
    public class BaseDeTest : IDisposable
    {
        public readonly SqlConnectionsPool Pool;
        private readonly VNWURL _Admin;
        private readonly VNWURL _Url;

        public BaseDeTest()
        {
            _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB"));
            _Url = _Admin.Clone();
            _Url.Path = _Admin.Path + "_filters";
            Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
            Run(_Admin, "CREATE DATABASE " + _Url.Path);
            // Read by the schema loader (RepCommon Npgsql_Handler); PostgreSQL 12+ no longer has it.
            Sql("CREATE FUNCTION information_schema._pg_keysequal(smallint[], smallint[]) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'select $1 operator(pg_catalog.<@) $2 and $2 operator(pg_catalog.<@) $1'");
            Sql("CREATE TABLE magasin (no_magasin integer PRIMARY KEY, nom varchar(20), quarantaine integer)");
            Sql("CREATE TABLE client (no_client integer PRIMARY KEY, nom varchar(20), no_famille integer, no_categorie1 integer)");
            Sql("CREATE TABLE entvte (no_vente integer PRIMARY KEY, no_magasin integer, no_caisse integer, date_vte timestamp, montant numeric(12,2), no_client integer, quarantaine integer)");
            Sql("INSERT INTO magasin VALUES (1, 'Nord', 0), (2, 'Sud', 0), (3, 'Est', 1)");
            Sql("INSERT INTO client VALUES (1, 'Alain', 10), (2, 'Berthe', 20), (3, 'Carole', 10), (4, 'Denis', NULL)");
            Sql("INSERT INTO entvte VALUES " +
                "(1, 1, 1, '2024-03-05 10:00', 10, 1, 0), (2, 1, 2, '2024-03-06 15:30', 25.5, 2, NULL), " +
                "(3, 2, 1, '2024-03-06 09:00', -5, 3, 1), (4, 3, 1, '2024-04-01 11:00', 100, 1, 0), " +
                "(5, 1, 3, '2024-02-28 18:00', 40, 4, 0)");

            Pool = new SqlConnectionsPool();
            Pool.DbURL = _Url.Clone();
            Pool.MaxConcurrentConnect = 2;

            PluginManager.DefaultManager.AddPlugin(new PluginDeTest(), false);
            FilterComponent.ReconstructBuildinCategories();
            // Plugin.Assembly names PlugIns.dll, not the plug-in's own assembly (see the report), so
            // the test's dynamic filters are read into the catalogue here.
            FilterComponent.FiltreDynamique.AddAssembly(typeof(BaseDeTest).Assembly, "TypeDynamique");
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

        /// <summary>
        /// Sale numbers of "SELECT e.no_vente FROM entvte AS e ... WHERE filter".
        /// </summary>
        public int[] Ventes(string From, string Where)
        {
            string Query = "SELECT array_to_string(array_agg(DISTINCT e.no_vente ORDER BY e.no_vente), ',') " + From;
            if (Where != "") { Query += " WHERE " + Where; }
            string Result = Convert.ToString(Sql(Query));
            if (Result == "") { return new int[0]; }
            return Array.ConvertAll(Result.Split(','), int.Parse);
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
