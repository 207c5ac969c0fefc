/*
 * Deletes rows flagged as quarantined from every base table in the given schema that has a
 * quarantaine column, then deletes orphaned barcode rows. Balayage copies the matching tables into
 * the _Schema field and moves critmod and modele to the end of that list. It then calls Passe
 * repeatedly until a pass deletes nothing. Passe reads each table's no_ identifiers where
 * quarantaine = 1 and deletes them one by one, ignoring failures on single rows. Balayage must run
 * before Passe, since Passe reads _Schema. The returned count covers quarantined rows only;
 * barcode deletions are not added.
 */
namespace RepGestionBase.Utilitaire
{
	using System;
	using System.Collections.Generic;

	using System.Text;
	using System.Data;

	using TemplateObjet;
	using logger;
	using LoadResources;
	using RepClient;
	using RepCommon;
	using RepEnvironment = RepGestionBase.RepEnvironment;
	


	public class Balai
	{
		private const string Quarantaine = "quarantaine";
		/// <summary>
		/// Filtered table list rebuilt by each Balayage call and walked in order by Passe.
		/// </summary>
		private InfoTables _Schema;

		public Balai()
		{
		}


        public int Balayage(ProgressTraitment BalayageTraitment, System.Data.IDbConnection SqlConnection, RepEnvironment repEnv, InfoTables Schema)
        {

            // Rebuilt on each call, so tables from an earlier call's schema never carry over.
            _Schema = new InfoTables();

            foreach (InfoTable IT in Schema)
            {
                // Keeps only base tables with a quarantaine column; Passe checks the same
                // condition again.
                if (IT.Champs.ReturnPos(Quarantaine) != -1 && IT.TypeTable == TypeTable.Table)
                {
                    _Schema.Add(IT);
                }
            }

            //
            // Prioriser la suppression des Tables CritModeles et Modeles (les Tables du système...)
            //
            InfoTable critmod = _Schema.ReturnObject(@"critmod");
            InfoTable modele = _Schema.ReturnObject(@"modele");

            // Removing then re-adding puts critmod and modele at the end of the list, so each pass
            // deletes from them after every other table.
            _Schema.Remove(critmod);
            _Schema.Remove(modele);

            _Schema.Add(critmod);
            _Schema.Add(modele);

            int Sum = 0;
            int Passe = 0;
            int i = 0;

            // Rows whose delete failed keep their flag and are selected again on the next pass.
            // For example, pass 1 deletes 5 rows, pass 2 deletes 2 rows that are no longer held by
            // links, pass 3 deletes 0: the loop stops and Sum is 7.
            do
            {
                i++;
                BalayageTraitment.CancelCheck();
                repEnv.Daemon.ALogs.Enter(true, "Suppression des données en quarantaine, passe n°{0}...", i);

                try
                {
                    Passe = this.Passe(SqlConnection);
                    Sum += Passe;

                    repEnv.Daemon.Information(LoadPack.StringFormat("{0} données supprimées!", Passe));
                }
                finally
                {
                    // Runs even when Passe throws, so every log Enter gets its Exit.
                    repEnv.Daemon.ALogs.Exit();
                }

            }
            while (Passe != 0);

            // ###################################################
            // Supprimer les codes barres inutilisés...
            long Result = 0;
            {
                // The count is used only for the log line. It uses the same conditions as the
                // DELETE below: rows with a null code, or rows matching a ConditionCode filter
                // that have no row in critcode, codecarte, bon or vendeur.
                string Requete = "SELECT count(*) FROM code WHERE code is null ";
                Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN critcode AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL) ", ConditionCode.RetourWhereArticle("c"));
                Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN codecarte AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL)", ConditionCode.RetourWhereClient("c"));
                Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN bon AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL)", ConditionCode.RetourWhereBon("c"));
                Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN vendeur AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL)", ConditionCode.RetourWhereVendeur("c"));

                try
                {
                    IDbCommand SqlCmd = SqlConnection.CreateCommand();
                    // 10800 seconds, which is three hours, because these subqueries scan the whole
                    // code table.
                    SqlCmd.CommandTimeout = 10800;
                    SqlCmd.CommandText = Requete;

                    Result = Convert.ToInt64(SqlCmd.ExecuteScalar());
                }
                catch (Exception SqlError)
                {
                    // Wraps the failure with the query text so the failing SQL shows in the error.
                    throw new UEG_Exception(SqlError, ErreurREP.ERR_SQL, Requete);
                }

                // Lancement...
                repEnv.Daemon.ALogs.Enter(true, @"Suppression des codes barres inutile : {0}", Result);

                try
                {
                    // The number of rows removed here is not added to Sum.
                    Requete = "DELETE FROM code WHERE code is null ";
                    Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN critcode AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL) ", ConditionCode.RetourWhereArticle("c"));
                    Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN codecarte AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL)", ConditionCode.RetourWhereClient("c"));
                    Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN bon AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL)", ConditionCode.RetourWhereBon("c"));
                    Requete += string.Format("OR no_code IN(SELECT c.no_code FROM code AS c LEFT JOIN vendeur AS cc ON(c.no_code = cc.no_code) WHERE ({0}) AND cc.no_code IS NULL)", ConditionCode.RetourWhereVendeur("c"));

                    try
                    {
                        IDbCommand SqlCmd = SqlConnection.CreateCommand();
                        SqlCmd.CommandTimeout = 10800;
                        SqlCmd.CommandText = Requete;
                        SqlCmd.ExecuteNonQuery();
                    }
                    catch (Exception SqlError)
                    {
                        throw new UEG_Exception(SqlError, ErreurREP.ERR_SQL, Requete);
                    }
                }
                finally
                {
                    repEnv.Daemon.ALogs.Exit();
                }
            }

            return Sum;
        }


        /// <summary>
        /// Méthode pour éxécuter le the Balai!
        /// </summary>
        /// <param name="sqlConnection">Connection Sql en cours...</param>
        /// <returns></returns>
        private int Passe(IDbConnection sqlConnection)
        {
            int Total = 0;

            try
            {
                // A single command object is reused for every SELECT and DELETE in the pass.
                IDbCommand SqlCmd = sqlConnection.CreateCommand();

                // Pour chaque enregistrement
                foreach (InfoTable Schema in _Schema)
                {	// Si le champ quarataine et une table générique...
                    if (Schema.Champs.ReturnPos(Quarantaine) != -1 && Schema.TypeTable == TypeTable.Table)
                    {
                        // For table Client this gives "client.quarantaine = 1", so the query
                        // becomes "SELECT no_client FROM client WHERE client.quarantaine = 1".
                        string Condition = string.Format("{0}.{1} = {2}", Schema.Table.ToLower(), Quarantaine, 1);

                        // Ok construire la requete de recherche...
                        SqlCmd.CommandText = string.Format("SELECT no_{0} FROM {0} WHERE {1}", Schema.Table.ToLower(), Condition);

                        // All identifiers are read and the reader is closed before any delete,
                        // because the deletes run on the same command and connection.
                        List<string> Reg = new List<string>();

                        // Executer la requete...
                        try
                        {
                            // Any error here, such as a table with no no_ column or a value that
                            // is not a string, is ignored. The table then deletes nothing in this
                            // pass, or only the identifiers read before the error.
                            IDataReader SqlDr = SqlCmd.ExecuteReader();

                            // Executer la requête...
                            try
                            {	// Tanque on à des enregistrements...
                                while (SqlDr.Read())
                                    Reg.Add(SqlDr.GetString(0));
                            }
                            finally
                            {	// Fermer le datareader...
                                SqlDr.Close();
                            }
                        }
                        // Ne pas Gérer d'erreurs à ce niveau...
                        catch { /* Ne pas gérer d'exception des fois que la table ne posède pas de numero interne...*/ }

                        // The {0} placeholder is kept as it is and filled for each identifier
                        // below, for example "DELETE FROM client WHERE no_client = '{0}'".
                        string Delete = string.Format("DELETE FROM {0} WHERE no_{0} = '{1}'", Schema.Table.ToLower(), "{0}");

                        foreach (string NoInterne in Reg)
                        {
                            try
                            {
                                SqlCmd.CommandText = string.Format(Delete, NoInterne);
                                // Adds the rows affected. If a delete fails, the row keeps its
                                // flag and is tried again on the next pass.
                                Total += SqlCmd.ExecuteNonQuery();
                            }
                            catch { /* Ne pas gérer les erreurs à ce niveau, risque de délétion impossible du fait des liens...*/ }
                        }
                    }
                }
            }
            catch (Exception E_Exception)
            {
                // UEG_Exception errors with ERR_SQL are thrown again as they are; all other errors
                // are wrapped as ERR_INCONNUE.
                if (E_Exception is UEG_Exception)
                {
                    if ((E_Exception as UEG_Exception).UError.IdErr == ErreurREP.ERR_SQL)
                        throw E_Exception;
                    else
                        throw new UEG_Exception(E_Exception, ErreurREP.ERR_INCONNUE);
                }
                else
                    throw new UEG_Exception(E_Exception, ErreurREP.ERR_INCONNUE);
            }
            // Count for this pass only; zero ends the loop in Balayage.
            return Total;
        }
	}
}
