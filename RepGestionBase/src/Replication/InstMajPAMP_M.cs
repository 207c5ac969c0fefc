/*
 * Recomputes the weighted average purchase price (pamp) in the pamonnaies table for the articles
 * of one model and store in one currency, optionally limited to one size. The constructors pack
 * the inputs as named fields. _WriteSql reads them back, queries the current price and the summed
 * stock, blends in the new price, and issues one UPDATE over the matching articles that also sets
 * pampok to false. On success it marks the instruction as Replicateur and appends its NoReturn.
 * Any exception is rethrown as UEG_Exception carrying the last SQL text built.
 */
using System;
using System.Data;
using RepGestionBase.Replication;
using logger;
using RepCommon;

namespace RepGestionBase.Replication
{
    public class InstMajPAMP_M : InstructionIU
    {
        public InstMajPAMP_M()
            : base()
        { }
        /// <summary>
        /// Without a size, the queries and the UPDATE cover every size of the model in that store
        /// and currency.
        /// </summary>
        public InstMajPAMP_M(string No_CritMod, string No_Magasin, string No_Monnaies, decimal PA, int Qte)
            : base("pamonnaies", new Field("no_critmod", No_CritMod), new Field("no_magasin", No_Magasin), new Field("no_monnaies", No_Monnaies), new Field("pa", PA), new Field("qte", Qte) )
        { }
        /// <summary>
        /// With a size, the queries and the UPDATE are also filtered on article.no_libtaille.
        /// </summary>
        public InstMajPAMP_M(string No_CritMod, string No_Magasin, string No_Monnaies, string No_LibTaille, decimal PA, int Qte)
            : base("pamonnaies", new Field("no_critmod", No_CritMod), new Field("no_magasin", No_Magasin), new Field("no_monnaies", No_Monnaies), new Field("no_libtaille", No_LibTaille), new Field("pa", PA), new Field("qte", Qte))
        { }
        protected internal override string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Doubles single quotes so a value can sit between quotes in the SQL text. Null passes
        /// through, and String.Format then writes it as an empty string.
        /// </summary>
        private static string EchapperSQL(string Valeur)
        {
            if (Valeur == null)
            {
                return null;
            }
            return Valeur.Replace("'", "''");
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            string CommandText = "";
            try
            {
                // Runs before _Operation is used and before the NoReturn is built.
                _InitEnvironement(Operation);
                NoReturn NoReturn = new NoReturn(this, Table);

                _ChangeNumeroKey();
                string no_critmod = EchapperSQL(_Fields.ValeurChamp("no_critmod"));
                string no_magasin = EchapperSQL(_Fields.ValeurChamp("no_magasin"));
                string no_monnaies = EchapperSQL(_Fields.ValeurChamp("no_monnaies"));
                string no_libtaille = EchapperSQL(_Fields.ValeurChamp("no_libtaille"));
                decimal pa = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pa"));
                int qte = Convert.ToInt32(_Fields.ValeurChamp("qte"));
                // A zero quantity skips all SQL, yet TypeInstruction is still set and the NoReturn
                // is still added below.
                if (qte != 0)
                {
                    string basePA = "";
                    string filtreLibTaille = "";
                    // A null or empty size adds no filter. With a size, MAX reads pamp from every
                    // row. Without one, rows whose pampok is true count as 0 in the MAX.
                    if (no_libtaille != null && no_libtaille != "")
                    {
                        filtreLibTaille = String.Format(" AND a.no_libtaille = '{0}'", no_libtaille);
                        basePA = "pa.pamp";
                    }
                    else
                    {
                        basePA = "case when pa.pampok THEN 0 ELSE pa.pamp END";
                    }

                    IDbCommand SelectCommand = _Operation._SqlConnection.CreateCommand();
                    CommandText = String.Format("SELECT MAX({3}), SUM(stock) FROM pamonnaies AS pa LEFT JOIN article AS a ON(pa.no_article = a.no_article) WHERE a.no_critmod = '{0}' AND a.no_magasin = '{1}' AND pa.no_monnaies = '{4}'{2}", no_critmod, no_magasin, filtreLibTaille, basePA, no_monnaies);
                    SelectCommand.CommandText = CommandText;
                    IDataReader Reader = null;
                    decimal oldPa = 0;
                    int oldQte = 0;
                    try
                    {
                        Reader = SelectCommand.ExecuteReader();
                        // If no row comes back, the method returns without setting TypeInstruction
                        // or adding the NoReturn.
                        if (!Reader.Read())
                        {
                            return;
                        }
                        oldPa = Reader.IsDBNull(0) ? 0 : Reader.GetDecimal(0);
                        oldQte = Reader.IsDBNull(1) ? 0 : Reader.GetInt32(1);
                    }
                    finally
                    {
                        if (Reader != null) { Reader.Close(); }
                        Reader = null;
                    }
                    if (oldQte != 0)
                    {
                        // A zero maximum, for instance when every row is flagged pampok, falls
                        // back to the unfiltered MAX(pa.pamp) over the same articles.
                        if (oldPa == 0)
                        {
                            SelectCommand = _Operation._SqlConnection.CreateCommand();
                            CommandText = String.Format("SELECT MAX(pa.pamp) FROM pamonnaies AS pa LEFT JOIN article AS a ON(pa.no_article = a.no_article) WHERE a.no_critmod = '{0}' AND a.no_magasin = '{1}' AND pa.no_monnaies = '{3}'{2}", no_critmod, no_magasin, filtreLibTaille, no_monnaies);
                            SelectCommand.CommandText = CommandText;
                            Reader = null;
                            try
                            {
                                Reader = SelectCommand.ExecuteReader();
                                if (!Reader.Read())
                                {
                                    return;
                                }
                                oldPa = Reader.GetDecimal(0);
                            }
                            finally
                            {
                                if (Reader != null) { Reader.Close(); }
                                Reader = null;
                            }
                        }
                        // The summed stock is treated as already including qte. With an old price
                        // of 10, stock of 100, qte of 20 and pa of 16, the result is (10×80 +
                        // 16×20)/100 = 11.2.
                        oldPa = (oldPa * (oldQte - qte) + pa * qte) / oldQte;
                        CommandText = String.Format("UPDATE pamonnaies SET pamp = {3}, pampok = 'false' WHERE no_article IN(SELECT no_article FROM article WHERE no_critmod = '{0}' AND no_magasin = '{1}'{2}) AND no_monnaies = '{4}'", no_critmod, no_magasin, filtreLibTaille, StringSQL.FormatSQLDecimal(oldPa), no_monnaies);
                    }
                    else
                    {
                        // With no stock on hand, the incoming price is written as is.
                        CommandText = String.Format("UPDATE pamonnaies SET pamp = {3}, pampok = 'false'WHERE no_article IN(SELECT no_article FROM article WHERE no_critmod = '{0}' AND no_magasin = '{1}'{2}) AND no_monnaies = '{4}'", no_critmod, no_magasin, filtreLibTaille, StringSQL.FormatSQLDecimal(pa), no_monnaies);
                    }
                    // The UPDATE reuses the most recently created command object.
                    SelectCommand.CommandText = CommandText;
                    SelectCommand.ExecuteNonQuery();
                }
                TypeInstruction = TypeInstruction.Replicateur;
                NoReturns.Add(NoReturn);
            }
            catch (Exception e)
            {
                // CommandText is still empty if the failure came before the first query was built.
                throw new UEG_Exception(e, 0x0100004B, CommandText );
            }
        }
    }
}
