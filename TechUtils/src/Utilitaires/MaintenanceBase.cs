/*
 * Reindexes, then vacuums and analyzes, every plain table in the connected database. Each step is
 * logged, and a failure on one table is logged without stopping the rest. Cancellation is checked
 * before each table and between its two commands, and the connection is released at the end in
 * every case.
 */
using System;
using RepCommon;
using System.Data;

namespace TechUtils.Utilitaires
{
    public class MaintenanceBase:IUtilitaires
    {
        public override string ToString()
        {
            return "Maintenance de la base SQL";
        }

        public override void Run(TemplateObjet.ProgressTraitment Traitment)
        {
            try
            {
                SqlConnexion(true);
                CancelCheck();
                foreach(InfoTable I in Schema)
                {
                    CancelCheck();
                    // Views and any other entry types are skipped, because REINDEX TABLE and
                    // VACUUM apply only to real tables.
                    if (I.TypeTable == TypeTable.Table)
                    {
                        Log(String.Format("Reindexation de la table «{0}»...", I.Table), LogType.Step);
                        IDbCommand Cmd = CreateQuery(String.Format("REINDEX TABLE {0}", I.Table));
                        try
                        {
                            // A failed reindex is logged only as information, and the vacuum of
                            // the same table still runs.
                            Cmd.ExecuteNonQuery();
                        }
                        catch (Exception E1)
                        {
                            Log(String.Format("Erreur lors du réindex sur {0} : ", I.Table) + E1.Message , LogType.Infos);
                        }
                        CancelCheck();
                        Log(String.Format("Vacuum/Analyze de la table «{0}»...", I.Table), LogType.Step);
                        Cmd = CreateQuery(String.Format("VACUUM ANALYZE {0}", I.Table));
                        try
                        {
                            Cmd.ExecuteNonQuery();
                        }
                        catch (Exception E1)
                        {
                            Log(String.Format("Erreur lors du VACUUM sur {0} : ", I.Table) + E1.Message, LogType.Infos);
                        }
                    }
                }
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
                SqlDeconnexion();
            }
        }
    }
}
