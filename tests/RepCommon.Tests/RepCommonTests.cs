using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NetworkLayer.Utilitaires;
using RepCommon;
using RepCommon.Formats;
using TemplateObjet.ParamsControl;
using Xunit;

namespace RepCommon.Tests
{
    public class StringSQLTests
    {
        private static VNWURL TestUrl()
        {
            return VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB"));
        }

        private static object Scalar(IDbConnection Connection, string Sql)
        {
            IDbCommand Cmd = Connection.CreateCommand();
            Cmd.CommandText = Sql;
            return Cmd.ExecuteScalar();
        }

        [Fact]
        public void CreateConnectionOpensPgsqlUrlAndRefusesOtherSchemes()
        {
            VNWURL Url = TestUrl();
            using (IDbConnection Connection = StringSQL.CreateConnection(Url))
            {
                Connection.Open();
                Assert.Equal(Url.Path, Scalar(Connection, "SELECT current_database()"));
                Assert.Equal(120, Connection.CreateCommand().CommandTimeout);
            }
            VNWURL Other = VNWURL.FromString("mysql://u:p@127.0.0.1/base");
            Assert.Equal(StringSQL.BaseType.MySQL5, StringSQL.GetConnectionType(Other));
            Assert.Throws<ArgumentException>(() => StringSQL.CreateConnection(Other));
        }

        [Fact]
        public void PostgreSQLErrorsAreMappedAndReported()
        {
            using (IDbConnection Connection = StringSQL.CreateConnection(TestUrl()))
            {
                Connection.Open();
                Scalar(Connection, "CREATE TEMP TABLE t_err (id integer PRIMARY KEY, nom varchar(5) NOT NULL)");
                Scalar(Connection, "INSERT INTO t_err VALUES (1, 'a')");
                DbException Doublon = Assert.ThrowsAny<DbException>(() => Scalar(Connection, "INSERT INTO t_err VALUES (1, 'b')"));
                string Code;
                Assert.Equal(StringSQL.SqlCommonError.UniqueViolation, StringSQL.GetSqlCommonError(Doublon, out Code));
                Assert.Equal("23505", Code);
                DbException Vide = Assert.ThrowsAny<DbException>(() => Scalar(Connection, "INSERT INTO t_err VALUES (2, NULL)"));
                Assert.Equal(StringSQL.SqlCommonError.NotNullViolation, StringSQL.GetSqlCommonError(Vide));
                Assert.Equal(StringSQL.SqlCommonError.UndefinedTable, StringSQL.GetSqlCommonError(Connection, "42p01"));

                // The report walks down to the database error under the wrapping exception.
                RepError Erreur = null;
                try { throw new Exception("enveloppe", Doublon); }
                catch (Exception e) { Erreur = new RepError(e); }
                Assert.True(Erreur.BaseError);
                Assert.Equal(StringSQL.SqlCommonError.UniqueViolation, Erreur.BaseTypeError);
                Assert.Equal(StringSQL.SqlSGBDM.PostgreSQL, Erreur.TypeSGBDM);
                Assert.Contains("23505", Erreur.GetFormated(""));
                Assert.Equal("enveloppe", Erreur.InnerError.BaseStringRawError);
            }
            // An error raised by the driver, not by the server, has no SQLSTATE.
            VNWURL Ferme = VNWURL.FromString("pgsql://rensaren:rensaren@127.0.0.1:1/rensaren_test");
            DbException Refus = Assert.ThrowsAny<DbException>(() => StringSQL.CreateConnection(Ferme).Open());
            string Aucun;
            Assert.Equal(StringSQL.SqlCommonError.NotSpecified, StringSQL.GetSqlCommonError(Refus, out Aucun));
            Assert.Null(Aucun);
        }

        [Fact]
        public void SqlHelpersBuildValidSql()
        {
            string Liste = StringSQL.GenerationIN(new object[] { "O'Brien", null, "x" }, true, true);
            Assert.Equal("('O''Brien', 'x')", Liste);
            Assert.Equal("(0)", StringSQL.GenerationIN(new object[0], false, true));
            using (IDbConnection Connection = StringSQL.CreateConnection(TestUrl()))
            {
                Connection.Open();
                Assert.Equal(2L, Scalar(Connection, "SELECT count(*) FROM (VALUES ('O''Brien'), ('x'), ('y')) v(n) WHERE n IN " + Liste));
                Assert.Equal("13:45:10", Scalar(Connection, "SELECT to_char('" + StringSQL.FormatSQLTime(new TimeSpan(13, 45, 10)) + "'::time, 'HH24:MI:SS')"));
                Assert.Equal("2024-03-05 07:08:09", StringSQL.FormatSQLDateTime(new DateTime(2024, 3, 5, 7, 8, 9)));
            }
        }

        [Fact]
        public void CleGivesEan13AndEan8CheckDigits()
        {
            Assert.Equal('1', CodeBars.Cle("400638133393"));
            Assert.True(CodeBars.VerifCle("4006381333931"));
            // Shorter codes are padded with zeros on the left: EAN-8 and a code with one leading zero.
            Assert.Equal('4', CodeBars.Cle("9638507"));
            Assert.Equal('4', CodeBars.Cle("071234567890"));
            Assert.Equal((char)0, CodeBars.Cle("12A"));
        }

        [Fact]
        public void PMembreFollowsTheMemberNameOrder()
        {
            ParamsValues Params = new ParamsValues();
            Assert.Equal((int)TypeMembre.NomPrenom, Params.Comportement.TypeMembre);
            Assert.Equal("DUPONT Jean", ProcedureFormatage.PMembre(Params, "dupont", "jean"));
            Params.Comportement.TypeMembre = (int)TypeMembre.PrenomNom;
            Assert.Equal("Jean DUPONT", ProcedureFormatage.PMembre(Params, "dupont", "jean"));
        }
    }

    public class SchemaTests
    {
        [Fact]
        public void GetShemaReadsTablesKeysRelationsAndJoinPaths()
        {
            VNWURL Url = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB"));
            VNWURL Scratch = Url.Clone();
            Scratch.Path = Url.Path + "_repcommon";
            using (IDbConnection Admin = StringSQL.CreateConnection(Url))
            {
                Admin.Open();
                Exec(Admin, "DROP DATABASE IF EXISTS " + Scratch.Path);
                Exec(Admin, "CREATE DATABASE " + Scratch.Path);
            }
            try
            {
                using (IDbConnection Connection = StringSQL.CreateConnection(Scratch))
                {
                    Connection.Open();
                    // Catalog function the foreign key query calls, gone from PostgreSQL 12 on.
                    Exec(Connection, "CREATE OR REPLACE FUNCTION information_schema._pg_keysequal(smallint[], smallint[]) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'select $1 operator(pg_catalog.<@) $2 and $2 operator(pg_catalog.<@) $1'");
                    Exec(Connection, "CREATE TABLE client (no_client integer PRIMARY KEY, nom varchar(30), no_magasin integer NOT NULL, no_societe integer, solde numeric(10,2), ne_le date)");
                    Exec(Connection, "CREATE TABLE magasin (no_magasin integer PRIMARY KEY, no_societe integer NOT NULL)");
                    Exec(Connection, "CREATE TABLE societe (no_societe integer PRIMARY KEY, nom text)");
                    Exec(Connection, "ALTER TABLE client ADD CONSTRAINT client_magasin FOREIGN KEY (no_magasin) REFERENCES magasin ON DELETE CASCADE");
                    Exec(Connection, "ALTER TABLE client ADD CONSTRAINT client_societe FOREIGN KEY (no_societe) REFERENCES societe");
                    Exec(Connection, "ALTER TABLE magasin ADD CONSTRAINT magasin_societe FOREIGN KEY (no_societe) REFERENCES societe");
                    Exec(Connection, "CREATE UNIQUE INDEX client_nom ON client (nom)");
                    Exec(Connection, "CREATE VIEW _view_client AS SELECT no_client, nom FROM client");

                    InfoTables Schema = InfoTables.GetShema(Connection);

                    Assert.Equal(new[] { "_view_client", "client", "magasin", "societe" }, Schema.Cast<InfoTable>().Select(T => T.Table).ToArray());
                    InfoTable Client = Schema.ReturnObject("client");
                    Assert.Equal(TypeTable.View, Schema.ReturnObject("_view_client").TypeTable);
                    Assert.Equal(30m, Client.Champs.ReturnObject("nom").Taille);
                    Assert.Equal(10.02m, Client.Champs.ReturnObject("solde").Taille);
                    Assert.Equal(4m, Client.Champs.ReturnObject("no_magasin").Taille);
                    Assert.Equal(0m, Client.Champs.ReturnObject("ne_le").Taille);
                    Assert.True(Client.Champs.ReturnObject("no_magasin").NotNull);
                    Assert.Equal("client_pkey", Client.ClePrimaire.Cle);
                    Assert.Equal(new[] { Client.Champs.ReturnPos("no_client") }, Client.ClePrimaire.Index);

                    DescriptionRelation Montante = Client.RelationMontante.Cast<DescriptionRelation>().Single(R => R.Name == "client_magasin");
                    Assert.Equal("magasin", Montante.ForeignTable);
                    Assert.Equal(ActionRule.Cascade, Montante.TypeDelete);
                    Assert.Equal(new[] { Client.Champs.ReturnPos("no_magasin") }, Montante.Index);
                    Assert.Contains(Schema.ReturnObject("magasin").RelationDescendante.Cast<DescriptionRelation>(), R => R.ForeignTable == "client");

                    DescriptionCle Unique = Client.Index.ReturnObject("client_nom");
                    Assert.True(Unique.Unique);
                    Assert.Equal(new[] { Client.Champs.ReturnPos("nom") }, Unique.Index);

                    // Two joins on NOT NULL keys cost less than the one nullable client.no_societe.
                    Assert.Equal("client LEFT JOIN magasin USING (no_magasin)  LEFT JOIN societe USING (no_societe) ", Schema.GetShortestLeftJoins("client", "societe"));
                    Assert.Null(Schema.GetShortestPath("societe", "client"));
                }
            }
            finally
            {
                using (IDbConnection Admin = StringSQL.CreateConnection(Url))
                {
                    Admin.Open();
                    Exec(Admin, "DROP DATABASE IF EXISTS " + Scratch.Path);
                }
            }
        }

        private static void Exec(IDbConnection Connection, string Sql)
        {
            IDbCommand Cmd = Connection.CreateCommand();
            Cmd.CommandText = Sql;
            Cmd.ExecuteNonQuery();
        }
    }
}
