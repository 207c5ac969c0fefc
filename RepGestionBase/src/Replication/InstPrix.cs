/*
 * Writes a price row for one tariff, first resolving the article number and then carrying prices
 * over from an article that shares its model and store. When no article number is given, it is
 * found from size, store and model numbers, and it replaces them in the field list. Purchase
 * prices and any existing sale price are read before the inherited write and written back after
 * it, to the article and to its price row. Each reader is closed in a finally block before the
 * next command runs on the same connection.
 */
using LoadResources;
using logger;
using RepCommon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace RepGestionBase.Replication
{
    public class InstPrix : InstInsToUpdate
    {
        public InstPrix()
        {
        }

        /// <summary>
        /// Every constructor except the empty one targets the prix_tarification table through the
        /// base class.
        /// </summary>
        public InstPrix(Field[] fields)
            : base("prix_tarification", fields)
        {
        }

        public InstPrix(Fields fields)
            : base("prix_tarification", fields)
        {
        }

        public InstPrix(string[] Keys, Field[] fields)
            : base("prix_tarification", Keys, fields)
        {
        }

        public InstPrix(string[] Keys, Fields fields)
            : base("prix_tarification", Keys, fields)
        {
        }

        /// <summary>
        /// A null value is sent as DBNull.Value, the form ADO.NET providers expect for SQL NULL.
        /// </summary>
        private static void AddParameter(IDbCommand command, string name, string value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value == null ? (object)DBNull.Value : value;
            command.Parameters.Add(parameter);
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);
            // _ChangeNumeroKey runs only for instructions already marked Replicateur, such as one
            // this method has written before, since it sets that type at the end.
            if (base.TypeInstruction == TypeInstruction.Replicateur)
            {
                _ChangeNumeroKey();
            }

            string no_article = _Fields.ValeurChamp("no_article");

            // The size lookup applies only when no article number came in and a size number did.
            // Otherwise no_article stays as given, possibly empty.
            if (no_article == "")
            {
                string no_libtaille = _Fields.ValeurChamp("no_libtaille");
                if (no_libtaille != "")
                {
                    // Size, store and model numbers are mapped to internal numbers before they are
                    // compared with the article table.
                    no_libtaille = _ReturnRNoInterne("no_libtaille", no_libtaille, "libtaille");
                    string no_magasin = _ReturnRNoInterne("no_magasin", _Fields.ValeurChamp("no_magasin"), "magasin");
                    string no_critmod = _ReturnRNoInterne("no_critmod", _Fields.ValeurChamp("no_critmod"), "critmod");

                    string sqlQuery = "SELECT DISTINCT a.no_article FROM article AS a WHERE a.no_libtaille = @no_libtaille AND a.no_magasin = @no_magasin AND a.no_critmod = @no_critmod";

                    IDbCommand query = _Operation._SqlConnection.CreateCommand();
                    query.CommandText = sqlQuery;
                    AddParameter(query, "@no_libtaille", no_libtaille);
                    AddParameter(query, "@no_magasin", no_magasin);
                    AddParameter(query, "@no_critmod", no_critmod);
                    IDataReader reader = null;
                    try
                    {
                        reader = query.ExecuteReader();
                        while (reader.Read())
                        {
                            // Only the first row counts, and a NULL article number leaves
                            // no_article empty.
                            if (reader.IsDBNull(0))
                             {
                                 break;
                             }
                            no_article = reader.GetString(0);
                            break;
                        }
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                        }
                        reader = null;
                    }

                    // The three lookup fields are swapped for a single no_article field, which is
                    // empty when no article matched.
                    _Fields.Remove(_Fields.ReturnObject("no_libtaille"));
                    _Fields.Remove(_Fields.ReturnObject("no_magasin"));
                    _Fields.Remove(_Fields.ReturnObject("no_critmod"));
                    _Fields.Add(new Field("no_article", no_article));
                }
            }

            string no_tarification = _Fields.ValeurChamp("no_tarification");

            string no_mag = "";
            string no_critmod_article = "";
            string sqlArticleQuery = "SELECT DISTINCT a.no_critmod, a.no_magasin FROM article AS a WHERE a.no_article = @no_article";
            IDbCommand articleQuery = _Operation._SqlConnection.CreateCommand();
            articleQuery.CommandText = sqlArticleQuery;
            AddParameter(articleQuery, "@no_article", no_article);
            IDataReader articleReader = null;
            try
            {
                articleReader = articleQuery.ExecuteReader();
                // The first article row supplies model and store. With no row, both stay empty and
                // the price query runs with empty values.
                while (articleReader.Read())
                {
                    no_critmod_article = articleReader.GetString(0);
                    no_mag = articleReader.GetString(1);
                    break;
                }
            }
            finally
            {
                if (articleReader != null)
                {
                    articleReader.Close();
                }
                articleReader = null;
            }

            decimal pa = 0;
            // The incoming pv is the default sale price, kept when the query finds no existing
            // price.
            decimal pv = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pv"));
            decimal pa_hc = 0;
            decimal pamp = 0;
            bool isModify = false;

            // Prices come from any article with the same model and store, joined to its price for
            // this tariff. For example, a match with an existing pv of 35 gives pv 35 even when
            // the incoming pv was 30.
            string sqlPrixQuery = "SELECT DISTINCT a.pa, a.pa_hc, a.pamp, p.pv FROM article AS a LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = @no_tarification) WHERE a.no_critmod = @no_critmod AND a.no_magasin = @no_magasin";
            IDbCommand prixQuery = _Operation._SqlConnection.CreateCommand();
            prixQuery.CommandText = sqlPrixQuery;
            AddParameter(prixQuery, "@no_tarification", no_tarification);
            AddParameter(prixQuery, "@no_critmod", no_critmod_article);
            AddParameter(prixQuery, "@no_magasin", no_mag);
            IDataReader prixReader = null;
            try
            {
                prixReader = prixQuery.ExecuteReader();
                // Only the first row is used, and without ORDER BY the database picks which one
                // that is. Any row sets isModify.
                while (prixReader.Read())
                {
                    pa = prixReader.GetDecimal(0);
                    pa_hc = prixReader.GetDecimal(1);
                    pamp = prixReader.GetDecimal(2);
                    if (!prixReader.IsDBNull(3))
                     {
                         pv = prixReader.GetDecimal(3);
                     }
                    isModify = true;
                    break;
                }
            }
            finally
            {
                if (prixReader != null)
                {
                    prixReader.Close();
                }
                prixReader = null;
            }

            // The inherited write runs after all reads and before the updates below, which target
            // the rows for no_article and no_tarification.
            base._WriteSql(Operation, Version, NoReturns);
            _Fields.ValeurChamp("no_prix_tarification");

            if (isModify)
            {
                IDbCommand updateArticle = _Operation._SqlConnection.CreateCommand();
                // The decimals are formatted into the SQL text while the article number is a
                // parameter. The matched article's pa, pa_hc and pamp are copied onto this
                // article.
                updateArticle.CommandText = string.Format("UPDATE article SET pa = {0}, pa_hc = {1}, pamp = {2} WHERE no_article = @no_article", StringSQL.FormatSQLDecimal(pa), StringSQL.FormatSQLDecimal(pa_hc), StringSQL.FormatSQLDecimal(pamp));
                AddParameter(updateArticle, "@no_article", no_article);
                updateArticle.ExecuteNonQuery();

                IDbCommand updatePrix = _Operation._SqlConnection.CreateCommand();
                updatePrix.CommandText = string.Format("UPDATE prix_tarification SET pv = {0} WHERE no_article = @no_article AND no_tarification = @no_tarification", StringSQL.FormatSQLDecimal(pv));
                AddParameter(updatePrix, "@no_article", no_article);
                AddParameter(updatePrix, "@no_tarification", no_tarification);
                updatePrix.ExecuteNonQuery();
            }

            // Marking the instruction Replicateur makes a later call run _ChangeNumeroKey first.
            base.TypeInstruction = TypeInstruction.Replicateur;
        }
    }
}
