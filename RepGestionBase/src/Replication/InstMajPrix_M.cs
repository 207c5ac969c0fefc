/*
 * Replays a purchase price change for one article reference in one store, limited to one currency,
 * on the pamonnaies table. _WriteSql reads back the five fields set by the constructor, builds a
 * single UPDATE and runs it, with no cascade and no lookup of the currency number.
 */
using System;
using System.Data;
using logger;
using RepCommon;

namespace RepGestionBase.Replication
{
    public class InstMajPrix_M : InstructionIU
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public InstMajPrix_M()
        {
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="No_CritMod">Numéro de critère de l'article</param>
        /// <param name="No_Magasin">Numéro du magasin de l'article</param>
        /// <param name="PA">Prix d'achat</param>
        /// <param name="No_Monnaies">No de monnaies</param>
        public InstMajPrix_M(string No_CritMod, string No_Magasin, decimal Pa_HC, decimal PA, string No_Monnaies) : 
            base("pamonnaies", new Field[] { new Field("no_critmod", No_CritMod), 
                                        new Field("no_magasin", No_Magasin), 
                                        new Field("pa", PA),
                                        new Field("no_monnaies", No_Monnaies),
                                        new Field("pa_hc", Pa_HC)})
        { }

        /// <summary>
        /// Double les apostrophes d'une valeur placée dans une chaîne SQL
        /// </summary>
        /// <param name="Valeur">Valeur à échapper</param>
        /// <returns>Valeur échappée</returns>
        private static string EchapperSQL(object Valeur)
        {
            return Convert.ToString(Valeur).Replace("'", "''");
        }

        protected internal override string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            // Kept outside the try so the wrapped exception can carry the statement; it stays
            // empty if the failure comes before the statement is built.
            string CurSql = "";
            try
            {
                /// Intialisation des variables
                _InitEnvironement(Operation);

                NoReturn NoReturn = new NoReturn(this, Table);

                _ChangeNumeroKey();
                
                string No_CritMod = _Fields.ValeurChamp("no_critmod");
                string No_Magasin = _Fields.ValeurChamp("no_magasin");
                string No_Monnaies = _Fields.ValeurChamp("no_monnaies");
                decimal Pa_HC = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pa_hc"));
                decimal PA = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pa"));

                IDbCommand Command = _Operation._SqlConnection.CreateCommand();

                string CpHc = "";
                // Pa_HC = 0 leaves pa_hc unchanged; any other value adds ' , pa_hc = <Pa_HC>'
                // after pa.
                if (Pa_HC != 0)
                {
                    CpHc = String.Format(" , pa_hc = {0}", StringSQL.FormatSQLDecimal(Pa_HC));
                }

                // pamonnaies rows are keyed by article number, so the subquery maps the critmod
                // and store pair to article numbers, and no_monnaies is matched exactly as stored.
                CurSql = String.Format("UPDATE pamonnaies SET pa = {2}{3} WHERE no_article IN" +
                    "(SELECT no_article FROM article WHERE no_critmod = '{0}' AND no_magasin = '{1}') AND no_monnaies = '{4}'",
                    EchapperSQL(No_CritMod), EchapperSQL(No_Magasin), StringSQL.FormatSQLDecimal(PA), CpHc, EchapperSQL(No_Monnaies));
                Command.CommandText = CurSql;
                Command.ExecuteNonQuery();

                // Marked Replicateur only after the update succeeds; an exception skips both this
                // and the NoReturns entry.
                TypeInstruction = TypeInstruction.Replicateur;
                NoReturns.Add(NoReturn);
            }
            catch (Exception Exc_)
            {
                // Any failure is rethrown wrapped with the statement text, under the same code as
                // the article price update.
                throw new UEG_Exception(Exc_, 0x100004C, new object[] { CurSql });
            }

        }
    }
}
