/*
 * Abstract base for the business context that replication instructions run against. It holds the
 * SQL connection pool, progress tracker, user parameter values and rights given at construction.
 * Subclasses supply the sending of jobs or instructions to the replicator, the queuing of work,
 * and the transaction start, commit and rollback.
 */
using RepCommon.Constantes;

using RepGestionBase.Replication;

using RepGestionSQL;

using TemplateObjet;
using TemplateObjet.ParamsControl;

namespace RepGestionBase
{
  public abstract class ContexteMetier
  {
    public readonly ISqlConnectionsPool Pool;
    public readonly ProgressTraitment ProgressTraitment;
    public readonly ParamsValues UserParam;
    public readonly JaldaNex.Rights Rights;
    public abstract NoReturns SendToReplicateur(RepJob Job);
    /// <summary>
    /// Overload that builds the send from instructions, a priority and a list of shop numbers
    /// rather than from a ready-made job.
    /// </summary>
    public abstract NoReturns SendToReplicateur(Instructions Instructions, RepPriorities RepPriorities, string[] No_Magasins);
    public abstract void EnqueueWork(RepCommon.RepQueuedWork Work);
    public abstract void Transaction();
    public abstract NoReturns Commit();
    public abstract void RollBack();
    public ContexteMetier(ProgressTraitment ProgressTraitment, ISqlConnectionsPool Pool, ParamsValues UserParam, JaldaNex.Rights Rights)
    {
      this.Pool=Pool;
      this.ProgressTraitment=ProgressTraitment;
      this.UserParam=UserParam;
      this.Rights=Rights;
    }
  }
}
