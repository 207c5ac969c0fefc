using System;
using System.Data;
using System.IO;
using Filters;
using ManagedReports.Elements;
using NetworkLayer.Utilitaires;
using RepCommon;
using RepGestionSQL;
using TemplateObjet.ParamsControl;
using VReport.Constantes;
using Xunit;

namespace ManagedReports.Tests
{
    /// <summary>
    /// A database of its own (RENSAREN_TEST_DB + "_mreports_" + a random suffix, loaded from
    /// db/schema.sql, dropped at the end) with two stores, their sales, stock and the report bricks of
    /// mr_element that profile "1" may use.
    /// </summary>
    public class BaseRapports : IDisposable
    {
        public const string Magasin = "{6f0c1d5e-0000-4000-8000-000000000001}";
        public const string CA = "{6f0c1d5e-0000-4000-8000-000000000002}";
        public const string Qte = "{6f0c1d5e-0000-4000-8000-000000000003}";
        public const string PrixMoyen = "{6f0c1d5e-0000-4000-8000-000000000004}";
        public const string Vente = "{6f0c1d5e-0000-4000-8000-000000000005}";
        public const string JourVente = "{6f0c1d5e-0000-4000-8000-000000000006}";
        public const string Passages = "{6f0c1d5e-0000-4000-8000-000000000007}";
        public const string Marque = "{6f0c1d5e-0000-4000-8000-000000000008}";
        public const string Stock = "{6f0c1d5e-0000-4000-8000-000000000009}";
        public const string QteVendue = "{6f0c1d5e-0000-4000-8000-00000000000a}";
        public const string CAVendu = "{6f0c1d5e-0000-4000-8000-00000000000b}";

        public static readonly System.Globalization.CultureInfo Fr = new System.Globalization.CultureInfo("fr-FR");
        public readonly SqlConnectionsPool Pool = new SqlConnectionsPool();
        public readonly ParamsValues Utilisateur;
        readonly VNWURL _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
        readonly VNWURL _Url;

        public BaseRapports()
        {
            LoadResources.LoadPack.CurrentCulture = Fr;
            _Url = _Admin.Clone();
            _Url.Path = _Admin.Path + "_mreports_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Run(_Admin, "CREATE DATABASE " + _Url.Path);
            Sql(File.ReadAllText(SchemaFile()));
            Sql("INSERT INTO pays (no_pays, pays, province, codeiso) VALUES (1, 'France', '', 'FR')");
            Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int, flag) VALUES (1, 'Euro', '€', 'EUR', 0), (2, 'Franc suisse', 'CHF', 'CHF', 0)");
            Sql("INSERT INTO societe (no_societe, nom, no_pays, date_exercice) VALUES (1, 'MODE SA', 1, '2024-01-01 00:00:00')");
            Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays, jourouverture) VALUES " +
                "(1, 1, 1, 1, 'NORD', 'lille', 1, 0), (2, 2, 1, 1, 'SUD', 'nice', 1, 0)");
            Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES " +
                "(1, 1, 1, '2024-03-05 10:00'), (2, 1, 2, '2024-03-06 15:00'), (3, 2, 1, '2024-03-06 09:00'), " +
                "(4, 1, 1, '2023-03-07 11:00'), (5, 2, 1, '2023-03-08 11:00')");
            Sql("INSERT INTO ligvte (no_ligvte, no_entvte, vente, n_article) VALUES " +
                "(11, 1, 100, 2), (12, 1, 50.5, 1), (21, 2, 30, 3), (31, 3, 200, 4), (41, 4, 80, 1), (51, 5, 250, 5)");
            // The stock: the articles of two models, of the brands 1 and 2, through their criteria.
            Sql("INSERT INTO marque (no_marque, nom) VALUES (1, 'NORDIQUE'), (2, 'SUDISTE')");
            Sql("INSERT INTO modele (no_modele, no_marque) VALUES (301, 1), (302, 2)");
            Sql("INSERT INTO critmod (no_critmod, no_modele) VALUES (201, 301), (202, 302)");
            Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (1, 'S', 1), (2, 'M', 2)");
            Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, std) VALUES (1001, 201, 1, 1, 5), (1002, 201, 2, 2, 3), (1003, 202, 1, 1, 10)");
            // Each line's detail (the article it sold, of its criterion), as the till writes it.
            Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_critmod, no_article, qt_vte, pvt) VALUES (111, 11, 201, 1001, 2, 100), (121, 12, 202, 1003, 1, 50.5), " +
                "(211, 21, 201, 1001, 3, 30), (311, 31, 201, 1002, 4, 200), (411, 41, 202, 1003, 1, 80), (511, 51, 201, 1002, 5, 250)");
            // The door counter: visitors by time, no key to the sales.
            Sql("INSERT INTO compterpassage (no_compterpassage, date) VALUES " +
                "(1, '2024-03-05 10:01'), (2, '2024-03-05 11:30'), (3, '2024-03-05 17:00'), (4, '2024-03-06 09:10'), (5, '2024-03-06 15:20'), (6, '2024-03-07 12:00')");

            Brique(0, Element(Magasin, "Magasin", "entvte.no_magasin", ElementFieldType.Reference, "SELECT no_magasin, '', nom FROM magasin"));
            Brique(0, Element(Vente, "Vente", "ligvte.vente", ElementFieldType.Money, null));
            Brique(0, Element(JourVente, "Jour", "entvte.date_vte::date", ElementFieldType.Date, null));
            Brique(0, Element(Passages, "Passages", "COUNT(compterpassage.no_compterpassage)", ElementFieldType.Quantity, null));
            Brique(0, Element(CA, "CA", "SUM(ligvte.vente)", ElementFieldType.Money, null));
            Brique(0, Element(Qte, "Articles", "SUM(ligvte.n_article)", ElementFieldType.Quantity, null));
            Brique(0, Element(Marque, "Marque", "modele.no_marque", ElementFieldType.Reference, null));
            Brique(0, Element(Stock, "Stock", "SUM(article.stock)", ElementFieldType.Quantity, null));
            Brique(0, Element(QteVendue, "Qte vendue", "SUM(detvte.qt_vte)", ElementFieldType.Quantity, null));
            Brique(0, Element(CAVendu, "CA vendu", "SUM(detvte.pvt)", ElementFieldType.Money, null));
            EMOperationElement Pm = new EMOperationElement();
            Pm.UID = PrixMoyen;
            Pm.Name[Fr] = Pm.Title[Fr] = "Prix moyen";
            Pm.Type = ElementFieldType.Money;
            Pm.Formula = CA + " / " + Qte;
            Brique(1, Pm);

            Pool.DbURL = _Url.Clone();
            Pool.MaxConcurrentConnect = 2;

            FilterComponent.ReconstructBuildinCategories();

            JaldaNex.JaldaNex Licence;
            using (new JaldaNex.Tests.TestKeys())
                Licence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("MR-1", 1));
            ParamsSet Set = new ParamsSet();
            new VReport.ParametresPlugin().SetParamsList(Set);
            Utilisateur = ParamsValues.CreateFromSet(Set, Licence, "1");
            Utilisateur.Username = "jean";
        }

        public static EMSQLElement Element(string Uid, string Nom, string Champ, ElementFieldType Type, string Libelles)
        {
            EMSQLElement E = new EMSQLElement();
            E.UID = Uid;
            E.Name[Fr] = E.Title[Fr] = Nom;
            E.SQLField.SQLField = Champ;
            E.Type = Type;
            if (Libelles != null)
                E.AddLibQuery(new EMSQLQuery() { SQLQuery = Libelles });
            return E;
        }

        int _NoElement = 0;

        /// <summary>
        /// A brick as 029 MReportDesigner writes it (mr_element), with the right of profile "1".
        /// </summary>
        public void Brique(int Type, EMElement E)
        {
            _NoElement++;
            Sql(string.Format("INSERT INTO mr_element (no_mr_element, uid, type_element, xml_def) VALUES ({0}, '{1}', {2}, '{3}')",
                _NoElement, E.UID, Type, E.ExportToXml().Replace("'", "''")));
            Sql(string.Format("INSERT INTO mr_element_right (no_mr_element_right, no_mr_element, no_profil, can) VALUES ({0}, {0}, '1', 1)", _NoElement));
        }

        public object Sql(string Query)
        {
            return Run(_Url, Query);
        }

        static object Run(VNWURL Target, string Query)
        {
            using (IDbConnection C = StringSQL.CreateConnection(Target))
            {
                C.Open();
                IDbCommand Cmd = C.CreateCommand();
                Cmd.CommandText = Query;
                return Cmd.ExecuteScalar();
            }
        }

        internal static string SchemaFile()
        {
            for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
                if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
                    return Path.Combine(D.FullName, "db/schema.sql");
            throw new FileNotFoundException("db/schema.sql");
        }

        public void Dispose()
        {
            Pool.CloseConnections();
            Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
        }
    }

    [CollectionDefinition("rapports")]
    public class RapportsCollection : ICollectionFixture<BaseRapports> { }
}
