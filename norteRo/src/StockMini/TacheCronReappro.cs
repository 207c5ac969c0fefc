/*
 * Scheduled task that runs the stock replenishment computation and reports its outcome. Run hands
 * its configuration to a ManageReappro, subscribes to its order and transfer events, then calls
 * ComputeReappro. Each event handler appends one line to the run's message per generated document.
 * OutArgs travels through the Tag property, so the handlers, which receive only the ManageReappro,
 * can reach it.
 */
#region Usings
using System;
using System.Data;

using TemplateObjet;

using RepGestionBase.Utilitaire.TacheCron;

using RepCommon;

using LoadResources;
#endregion

namespace norteRo.StockMini
{
    public class TacheCronReappro : CronTacheWithArgs<ReapproArgs>
    {
        public override bool NeedUserParams
        {
            get { return true; }
        }

        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
        {
            OutArgs.IsError = false;

            ManageReappro reapprovisionneur = new ManageReappro(this.Environment);
            reapprovisionneur.Arguments = _Configuration;
            // Both handlers cast Tag back to CronTacheRunOutArgs, so Tag must hold OutArgs
            // whenever an event fires.
            reapprovisionneur.Tag = OutArgs;

            reapprovisionneur.CreateTransfert += new ManageReappro.CreateTransfertEventHandler(mon_reapprovisionneur_CreateTransfert);
            reapprovisionneur.CreateCde += new ManageReappro.CreateCdeEventHandler(mon_reapprovisionneur_CreateCde);

            reapprovisionneur.ComputeReappro(CronTraitment, this.Environment.Daemon.SqlPool);

            if (!reapprovisionneur.ReapproNeeded)
            {
                OutArgs.Message = LoadPack.Translate("Aucun article n'a besoin d'être réapprovisionné.");
                return;
            }

            // This assignment replaces whatever message the handlers built instead of appending to
            // it.
            if (!reapprovisionneur.Transferts && !reapprovisionneur.Commandes)
                OutArgs.Message = LoadPack.Translate("Aucun article n'a pu être réapprovisionné.");
        }

        private void mon_reapprovisionneur_CreateCde(ManageReappro Source, ManageReappro.CreateCdeEventArgs Args)
        {
            CronTacheRunOutArgs outArgs = (CronTacheRunOutArgs)Source.Tag;
            // Each generated order adds one line ending in a newline, so several documents build
            // up a multi-line message.
            outArgs.Message = outArgs.Message + LoadPack.StringFormat("* le bon de commande {0} a été généré dans la collection {1}.", StringSQL.FormatNoInterne(Args.CodeCommande), Args.Collection) + "\n";
        }

        private void mon_reapprovisionneur_CreateTransfert(ManageReappro Source, ManageReappro.CreateTransfertEventArgs Args)
        {
            CronTacheRunOutArgs outArgs = (CronTacheRunOutArgs)Source.Tag;
            outArgs.Message = outArgs.Message + LoadPack.StringFormat("* le bon de transfert {0} a été généré dans la collection {1}.", StringSQL.FormatNoInterne(Args.CodeTransfert), Args.Collection) + "\n";
        }
    }
}
