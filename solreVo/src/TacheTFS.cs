using System;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using System.Data;
using RepCommon;

namespace solreVo {
	/// <summary>
	/// Tâche planifiée des travaux de fin de saison.
	/// </summary>
	public class TacheTFS : CronTacheWithArgs<CronArgsTFS> {
		/// <summary>
		/// 2880 minutes in milliseconds, so 2880 * 60 * 1000 = 172,800,000 ms, which is 48 hours;
		/// it also serves as the query timeout for selections.
		/// </summary>
		public const int TimeOut = 2880 * 60 * 1000;

		#region Constructeurs

		/// <summary>
		/// Le constructeur par défaut
		/// </summary>
		public TacheTFS() : base() {
		}

		#endregion

		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs) {
			OutArgs.IsError = false;

			try {
				// On charge le Delete
				Clean Delete = new Clean(this._Configuration);
				// The general resync only starts once the quarantine pass has returned, and never
				// if it threw.
				Delete.Traitement(CronTraitment, this.Environment, SqlConnection);
				if (_Configuration.GeneralResyncAfterTraitment)
					((RepDaemon.RepDaemon)this.Environment.Daemon).GeneralResync(CronTraitment, this.Environment, SqlConnection);
			} catch(Exception ex) {
				// Any exception, from either the cleaning or the resync, is reported through
				// OutArgs instead of escaping the task.
				OutArgs.IsError = true;
				OutArgs.Message = ex.ToString();
			}
		}
	}
}
