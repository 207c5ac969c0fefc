/*
 * Expands an article model into the store and size articles it lacks, during a replicator write.
 * When a user behaviour flag asks for all articles or all prices, _WriteSql asks the database
 * which stores have no article for the sizes the model already uses. It turns each such store and
 * size pair into an InstArticleSansPrix child. It then writes every child instruction through the
 * same operation, version and NoReturns. Its own return is recorded last. The model number comes
 * from the no_critmod field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using RepGestionBase.Utilitaire;
using RepCommon;
using RepGestionBase;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Instruction duplique article
    /// </summary>
    public class DupliqueArticle : InstInsToUpdate
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur à vide pour sérialisation
        /// </summary>
        public DupliqueArticle()
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="No_CritMod">numéro du critère modèle pour duplication</param>
        public DupliqueArticle(string No_CritMod) :
            base("article",
            new Field[]{new Field("no_critmod", No_CritMod)})
        {
        }
        #endregion

        #region _WriteSql
        /// <summary>
        /// Méthode interne d'écriture
        /// </summary>
        /// <param name="Operation">Transaction</param>
        /// <param name="Version">Version instruction</param>
        /// <param name="NoReturns">Retour numéro interne</param>
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);

            // The return entry is built here but added to NoReturns only at the very end, after
            // every child instruction has written its own.
            NoReturn NoRet = new NoReturn(this, _Table);

            if (this.TypeInstruction == TypeInstruction.Replicateur)
            {
                _ChangeNumeroKey();
            }

            string Select = "";
            IDbCommand DbCommand = null;
            bool BPrixModele = false;
            // Each query below embeds this model number through _SqlQuote, which doubles
            // apostrophes inside the literal.
            string No_CritMod = _Fields.ValeurChamp("no_critmod");            

            if (TypeInstruction == TypeInstruction.Replicateur)
            {
                #region Option duplication code articles
                // Nothing is generated unless at least one flag is on; with both on, the
                // all-articles branch wins because it is tested first.
                if (Operation._Environment.UserParams.Comportement.GenerationAllArticle ||
                    Operation._Environment.UserParams.Comportement.GenerationAllPrix)
                {
                    Select = string.Format("SELECT pm FROM critmod WHERE no_critmod = '{0}'", _SqlQuote(No_CritMod));
                    DbCommand = _Operation._SqlConnection.CreateCommand();
                    DbCommand.CommandText = Select;
                    // The model's pm column matters only in the all-prices branch; if no model row
                    // exists, ExecuteScalar returns null and Convert.ToBoolean gives false.
                    BPrixModele = Convert.ToBoolean(DbCommand.ExecuteScalar());

                    List<_Article> A = new List<_Article>();
                    IDataReader DataReader = null;

                    /*Duplication suivant la dimension*/
                    if (Operation._Environment.UserParams.Comportement.GenerationAllArticle)
                    {
                        /*Libtaille suivant la dimension de l'article*/
                        Select = String.Format(
                            "SELECT m.no_magasin, lt.no_libtaille, a.no_article FROM magasin AS m"
                      + " LEFT JOIN libtaille AS lt ON(lt.no_libtaille IN(SELECT DISTINCT a1.no_libtaille FROM article AS a1 WHERE a1.no_critmod = '{0}'))"
                      + " LEFT JOIN article AS a ON(a.no_magasin = m.no_magasin AND a.no_critmod = '{0}'  and lt.no_libtaille = a.no_libtaille)"
                      + " WHERE a.no_article IS NULL"
                      , _SqlQuote(No_CritMod));

                        // The query pairs every store with every size the model already uses and
                        // keeps the pairs with no matching article: with stores 1 and 2, sizes A
                        // and B, and only store 1 holding A, it yields 1-B, 2-A and 2-B.
                        DbCommand = _Operation._SqlConnection.CreateCommand();
                        DbCommand.CommandText = Select;

                        DataReader = null;
                        try
                        {
                            // Only the store and size columns are kept for each row.
                            DataReader = new RepGestionSQL.TextDataReader(DbCommand.ExecuteReader());
                            while (DataReader.Read())
                            {
                                _Article _A = new _Article();
                                _A.No_Magasin = DataReader.GetString(0);
                                _A.No_Libtaille = DataReader.GetString(1);
                                A.Add(_A);
                            }
                        }
                        finally
                        {
                            // The reader is closed even when reading throws, before the next
                            // command runs on the connection.
                            if (DataReader != null)
                            {
                                DataReader.Close();
                            }
                            DataReader = null;
                        }
                    }
                    /*Libtaille universel*/
                    else if (Operation._Environment.UserParams.Comportement.GenerationAllPrix)
                    {
                        /*Dimension pricemaster*/
                        if (BPrixModele == false)
                        {
                            // Without pm, grouping leaves one row per store holding the smallest
                            // missing size number, so each store gets one article: in the example
                            // above, 1-B and 2-A.
                            Select = String.Format(
                               "SELECT m.no_magasin, MIN(lt.no_libtaille) FROM magasin AS m"
                         + " LEFT JOIN libtaille AS lt ON(lt.no_libtaille IN(SELECT DISTINCT a1.no_libtaille FROM article AS a1 WHERE a1.no_critmod = '{0}'))"
                         + " LEFT JOIN article AS a ON(a.no_magasin = m.no_magasin AND a.no_critmod = '{0}' and lt.no_libtaille = a.no_libtaille)"
                         + " WHERE a.no_article IS NULL"
                         + " GROUP BY m.no_magasin, a.no_article, m.code_magasin"
                         , _SqlQuote(No_CritMod));
                        }
                        /*Dimension sans prix*/
                        else
                        {
                            // With pm set, every missing store and size pair is generated, as in
                            // the all-articles query.
                            Select = String.Format(
                                "SELECT m.no_magasin, lt.no_libtaille, a.no_article FROM magasin AS m"
                          + " LEFT JOIN libtaille AS lt ON(lt.no_libtaille IN(SELECT DISTINCT a1.no_libtaille FROM article AS a1 WHERE a1.no_critmod = '{0}'))"
                          + " LEFT JOIN article AS a ON(a.no_magasin = m.no_magasin AND a.no_critmod = '{0}' and lt.no_libtaille = a.no_libtaille)"
                          + " WHERE a.no_article IS NULL"
                          , _SqlQuote(No_CritMod));
                        }

                        DbCommand = _Operation._SqlConnection.CreateCommand();
                        DbCommand.CommandText = Select;

                        DataReader = null;
                        try
                        {
                            DataReader = new RepGestionSQL.TextDataReader(DbCommand.ExecuteReader());
                            while (DataReader.Read())
                            {
                                _Article _A = new _Article();
                                _A.No_Magasin = DataReader.GetString(0);
                                _A.No_Libtaille = DataReader.GetString(1);
                                A.Add(_A);
                            }
                        }
                        finally
                        {
                            if (DataReader != null)
                            {
                                DataReader.Close();
                            }
                            DataReader = null;
                        }
                    }

                    // Crée une instruction par article.
                    foreach (_Article _A in A)
                    {
                        // A null or empty size number is skipped, so a store with no size to pair
                        // produces no instruction.
                        if (_A.No_Libtaille != null &&
                            _A.No_Libtaille != "")
                        {
                            InstArticleSansPrix iap
                                = new InstArticleSansPrix(No_CritMod, _A.No_Magasin, _A.No_Libtaille);
                            iap.GenerationArticle = false;
                            // Children go into this instruction's own list, which the loop below
                            // writes.
                            this.Instructions.Add(iap);
                        }
                    }
                }
                #endregion
            }

            if (this.Instructions.Count != 0)
            {
                // Every child, including any already in the list before this call, is written with
                // the same operation, version and NoReturns.
                foreach (Instruction I in this.Instructions)
                {
                    I._WriteSql(Operation, Version, NoReturns);
                }
            }
            // Once written, the instruction counts as a replicator, so any later write of it takes
            // the replicator branches above.
            TypeInstruction = TypeInstruction.Replicateur;
            NoReturns.Add(NoRet);
        }

        /// <summary>
        /// Méthode protégée pour spécialisation
        /// </summary>
        protected virtual void AddArticle(string No_CritMod, string No_Magasin, string No_LibTaille)
        {
        }

        /// <summary>
        /// Protège une valeur insérée dans une chaîne SQL
        /// </summary>
        private static string _SqlQuote(string Value)
        {
            // Doubles each apostrophe so the value stays one SQL string literal: l'article becomes
            // l''article; null stays null.
            return Value == null ? null : Value.Replace("'", "''");
        }
        #endregion

        #region Internal class
        /// <summary>
        /// Store and size numbers of one missing article, filled from the first two query columns.
        /// </summary>
        private class _Article
        {
            public string No_Magasin = "";
            public string No_Libtaille = "";
        }
        #endregion
    }
}
