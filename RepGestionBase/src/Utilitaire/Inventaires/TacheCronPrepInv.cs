/*
 * Cron task that prepares an inventory described by its Inventaire argument. It builds a
 * PreparationInventaire from the task configuration, the environment and the loaded filters. It
 * subscribes to that object's WriteInstructions event, so each batch of instructions is processed
 * as a low-priority Operation on the caller's connection. The outcome is reported through OutArgs:
 * a success message, a formatted message for one specific error code, or the exception is rethrown
 * for anything else.
 */
using System;
using System.Xml.Serialization;
using RepGestionBase.Replication;
using RepCommon.Constantes;

namespace RepGestionBase.Utilitaire.Inventaires
{
    public class TacheCronPrepInv : RepGestionBase.Utilitaire.TacheCron.CronTacheWithArgs<Inventaire>
    {
        public override bool NeedUserParams
        {
            get
            {
                return true;
            }
        }
        protected override void Run(TemplateObjet.ProgressTraitment CronTraitment, System.Data.IDbConnection SqlConnection, TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
        {
            // Reset first; only the matched-error path below sets it back to true.
            OutArgs.IsError = false;

            PreparationInventaire prepa = new PreparationInventaire(_Configuration, Environment, LoadFilters(CronTraitment, SqlConnection));
            // Subscribed before FillSteps and Preparation, so that every batch emitted during
            // preparation goes through prepa_WriteInstructions.
            prepa.WriteInstructions += new PreparationInventaire.WriteInstructionsEventHandler(prepa_WriteInstructions);
            prepa.FillSteps(CronTraitment);

            try
            {
                // Wraps the given connection together with the daemon's SQL pool before handing it
                // to the preparation.
                prepa.Preparation(CronTraitment, new RepGestionSQL.SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection));
                OutArgs.Message = LoadResources.LoadPack.StringFormat("La préparation de l'inventaire «{0}» s'est terminée sans erreur !", _Configuration.Name);
            }
            catch (Exception ex)
            {
                // Searches the exception and its inner exceptions for the error code 33554600.
                // Only that error becomes a user message; any other exception is rethrown.
                logger.UEG_Exception eLog = logger.UEG_Exception.SearchFirstMatchingException(ex, 33554600);

                if (eLog != null)
                {
                    // The message is the error's title, cause and solution, separated by blank
                    // lines.
                    OutArgs.Message = eLog.UError.Titre + "\n\n" + eLog.UError.Cause + "\n\n" + eLog.UError.Solution;
                    OutArgs.IsError = true;
                }
                else
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Each batch becomes its own Operation with low priority.
        /// </summary>
        void prepa_WriteInstructions(PreparationInventaire Preparation, PreparationInventaire.WriteInstructionsEventArgs Args)
        {
            RepGestionBase.Replication.Operation op = new Operation();
            op.Priority = RepPriorities.Low;
            op.Instructions.Add(Args.InstructionsToWrite);

            // The operation is restricted to a single store only when NoMagasin is non-empty;
            // otherwise No_Magasins keeps its default.
            if (Args.NoMagasin != null && Args.NoMagasin != "")
            {
                op.No_Magasins = new string[] { Args.NoMagasin };
            }
            // Private batches run as a Private job; all others run as an Inventaire job.
            if (Args.Private)
            {
                op.JobType = JobTypes.Private;
            }
            else
            {
                op.JobType = JobTypes.Inventaire;
            }
            // Processes the operation on the connection supplied in Args and returns the resulting
            // NoReturns to the preparation through Args.
            Args.NoReturns = op.TraitementOperation(Args.WriteTraitment, Environment, Args.SqlConnection);
        }
    }
}
