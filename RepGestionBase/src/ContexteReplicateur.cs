/*
 * Runs replication operations for one business context, either at once on a pooled connection or,
 * while a named transaction is open, by adding them to that transaction until Commit or RollBack
 * ends it. Every public entry point that reads or changes the transaction name holds the
 * per-instance mutex, so sending, opening, committing and rolling back do not interleave on one
 * context. Transaction must come before Commit. A second Transaction call before Commit or
 * RollBack throws.
 */
using Constantes = RepCommon.Constantes;
using TemplateObjet;
using RepGestionBase;
using RepCommon;
using RepGestionBase.Replication;
using System.Data;
using RepGestionSQL;
using logger;

namespace RepGestionBase
{
	public class ContexteReplicateur : ContexteMetier
	{
		/// <summary>
		/// Name returned by Operation.BeginTransaction; null means no transaction is open.
		/// </summary>
		string _TransactionName;
		public readonly RepGestionBase.RepEnvironment RepEnvironment;
		/// <summary>
		/// A Mutex must be released by the thread that acquired it, so each wait below is paired
		/// with ReleaseMutex in a finally block within the same call.
		/// </summary>
		System.Threading.Mutex _Mutex = new System.Threading.Mutex();

		public ContexteReplicateur(ProgressTraitment ProgressTraitment, RepGestionBase.RepEnvironment RepEnvironment, IDbConnection SqlConnection)
			: base(ProgressTraitment, new SqlDirectConnection(RepEnvironment.Daemon.SqlPool,SqlConnection), RepEnvironment.UserParams, RepEnvironment.UserRights)
		{
			this.RepEnvironment = RepEnvironment;
		}
		public override void EnqueueWork(RepQueuedWork Work)
		{
			this.RepEnvironment.Daemon.EnqueueWork(this.ProgressTraitment,Work);
		}
		/// <summary>
		/// Common path for both public overloads. With no transaction the operation runs now and
		/// its results are returned. Otherwise Operation.AddOperation files the operation under the
		/// transaction name, and its return value is passed on.
		/// </summary>
		private NoReturns SendToReplicateur(Operation Op)
		{
			ProgressTraitment.CancelableWaitOne(_Mutex);
			try
			{
				if (_TransactionName == null)
				{
					IDbConnection sqlCnx = this.Pool.GetConnection(ProgressTraitment);
					try
					{
						return Op.TraitementOperation(ProgressTraitment, this.RepEnvironment, sqlCnx);
					}
					finally
					{
						// Returns the connection to the pool even when the operation throws.
						this.Pool.Delock(sqlCnx);
					}
				}
				else
				{
					return Operation.AddOperation(this.RepEnvironment, _TransactionName, Op);
				}
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
			
		}
		public override NoReturns SendToReplicateur(Instructions Instructions, Constantes.RepPriorities RepPriorities, string[] No_Magasins)
		{
			Operation oper = new Operation();
			oper.Instructions.Add(Instructions);
			oper.No_Magasins = No_Magasins;
			oper.Priority = RepPriorities;
			return SendToReplicateur(oper);
		}
		public override NoReturns SendToReplicateur(RepGestionBase.Replication.RepJob Job)
		{
			return SendToReplicateur(new Operation(Job));
		}
		public override void Transaction()
		{
			ProgressTraitment.CancelableWaitOne(_Mutex);
			try
			{
				if (_TransactionName != null)
				{
					throw new UEG_Exception(0x100009E);
				}
				this._TransactionName = Operation.BeginTransaction(this.RepEnvironment);
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}
		public override NoReturns Commit()
		{
			ProgressTraitment.CancelableWaitOne(_Mutex);
			try
			{
				if (this._TransactionName == null)
				{
					throw new UEG_Exception(0x100009F);
				}
				IDbConnection sqlCnx = Pool.GetConnection(ProgressTraitment);
				try
				{
					return Operation.CommitTransaction(ProgressTraitment, this.RepEnvironment, sqlCnx, RepJob.OperationWay.Inner, _TransactionName);
				}
				finally
				{
					// Cleared in finally, so a commit that throws also closes the transaction and
					// a new Transaction call can follow.
					this._TransactionName = null;
					this.Pool.Delock(sqlCnx);
				}
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}
		/// <summary>
		/// Does nothing when no transaction is open; otherwise rolls it back and clears _TransactionName.
		/// </summary>
		public override void RollBack()
		{
			ProgressTraitment.CancelableWaitOne(_Mutex);
			try
			{
				if (this._TransactionName != null)
				{
					Operation.RollBackTransaction(this._TransactionName);
					this._TransactionName = null;
				}
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}
	}
}
