using System;
using System.Collections.Generic;
using System.Threading;


namespace TemplateObjet
{
	/// <summary>
	/// Représente un traitement effectué dans le temps (donc à reporter dans les stats)
	/// Le traitement est lancé via la méthode Execute.
	/// </summary>
	public class ProgressTraitment
	{
		/// <summary>Stats mise à jour par ce traitement</summary>
		public readonly ProgressStats Stats = new ProgressStats();

		/// <summary>Retourne Type Opération</summary>
		public virtual string Title{ get{return "";} set{;} }

		/// <summary>Sera utilisée en retour pour stocker un résultat</summary>
		public Object ContextData;
		/// <summary>Sera utilisée en retour pour stocker un résultat</summary>
		public Object ContextReturnData;

		/// <summary>
		/// SystemAbort is turned into CancelException(true) by CancelCheck, and UserAbort into the
		/// parameterless CancelException.
		/// </summary>
		protected enum CancelExecutionFlag {NoAbort, UserAbort, SystemAbort};

		/// <summary>Indique si le traitement doit être annulé, et par qui</summary>
		protected CancelExecutionFlag _CancelFlag = CancelExecutionFlag.NoAbort;

		/// <summary>Liste des autres traitements à qui ce traitement a passé le témoin, et à qui il faut passer le témoin si on veut arrêter le processus</summary>
		private List<ProgressTraitment> _RegisteredTraitments;
		/// <summary>Mutex pour contrôler l'accés à _RegisteredTraitements</summary>
		private Mutex _protectRegistered = new Mutex();

		/// <summary>Intervalle au delà duquel on vérifie si on doit annuler le traitement en cours</summary>
		private const int _CancelableThreesold = 1000;

		public event EventHandler Canceling;

		/// <summary>Ajoute un traitement à la liste des fils</summary>
		public void Register(ProgressTraitment Traitment)
		{
			// A task registered as its own child would recurse without end when Cancel or
			// BeginCancel walks the list.
			if (Traitment == this || Traitment == null)
				throw new ArgumentException("Impossible d\'enregistrer le traitement fils : il s'agit de lui-même ou d'un traitement non valide !");
			// A child cannot be attached to a task that is already cancelled, because CancelCheck
			// throws first.
			CancelCheck();
			
			_protectRegistered.WaitOne();
			try
			{
				if (_RegisteredTraitments == null)
					_RegisteredTraitments = new List<ProgressTraitment>();
				// Duplicates are skipped, so each child is cancelled only once per cancel.
				if (!_RegisteredTraitments.Contains(Traitment))
					_RegisteredTraitments.Add(Traitment);

			}
			finally
			{
				_protectRegistered.ReleaseMutex();
			}
		}

		/// <summary>Retire un traitement de la liste des fils</summary>
		public void Unregister(ProgressTraitment Traitment)
		{
			_protectRegistered.WaitOne();
			try
			{
				if (_RegisteredTraitments != null)
					_RegisteredTraitments.Remove(Traitment);
			}
			finally
			{
				_protectRegistered.ReleaseMutex();
			}
		}

		/// <summary>Test si l'utilisateur n'a pas besoin d'arrêter ce traitement</summary>
		public void CancelCheck()
		{
			// Long loops are expected to call this often, because cancellation only sets a flag
			// and takes effect when the next check throws.
			if (_CancelFlag != CancelExecutionFlag.NoAbort)
			{
				if (_CancelFlag == CancelExecutionFlag.SystemAbort)
					throw new CancelException(true);
				else
					throw new CancelException();
			}
		}

		/// <summary>
		/// This behaves like SystemCancel: children are flagged before the parent, and the parent
		/// raises Canceling last.
		/// </summary>
		public void BeginCancel()
		{
			_protectRegistered.WaitOne();
			try
			{
				if (_RegisteredTraitments != null)
				{
					// The mutex is held while children cancel their own children. A Canceling
					// handler that calls Register or Unregister on this parent from another thread
					// will wait until the walk ends.
					foreach (ProgressTraitment traitment in _RegisteredTraitments)
						traitment.BeginCancel();
				}
			}
			finally
			{
				_protectRegistered.ReleaseMutex();
			}
			_CancelFlag = CancelExecutionFlag.SystemAbort;
			OnCancel();
		}

		/// <summary>Arrêt du traitement par l'utilisateur</summary>
		public void UserCancel()
		{
			Cancel(CancelExecutionFlag.UserAbort);
		}

		/// <summary>Arrêt du traitement par le système</summary>
		public void SystemCancel()
		{
			Cancel(CancelExecutionFlag.SystemAbort);
		}

		private void Cancel(CancelExecutionFlag CancelType)
		{
			_protectRegistered.WaitOne();
			try
			{
				if (_RegisteredTraitments != null)
				{
					foreach (ProgressTraitment traitment in _RegisteredTraitments)
						traitment.Cancel(CancelType);
				}
			}
			finally
			{
				_protectRegistered.ReleaseMutex();
			}
			// The flag is set only after every child has been flagged, so a child sees the cancel
			// no later than its parent does.
			_CancelFlag = CancelType;
			OnCancel();
		}

		/// <summary>
		/// Permet de demander un verrou munitor sur l'objet donné mais cela pourra être interrompu par la propriété CancelFlag avec la primitive
		/// EnterMonitor
		/// </summary>
		/// <param name="SyncObject">Objet dont on veut récupérer le verrou moniteur</param>
		public void CancelableEnterMonitor(object SyncObject)
		{
			// The wait runs in 1000 ms slices so a cancel can interrupt it with a CancelException.
			// Without a cancel it can wait forever.
			while (!Monitor.TryEnter(SyncObject, _CancelableThreesold))
			{
				CancelCheck();
			}
		}

		/// <summary>
		/// Permet de demander un verrou munitor sur l'objet donné mais cela pourra être interrompu par la propriété CancelFlag avec la primitive
		/// EnterMonitor
		/// </summary>
		/// <param name="SyncObject">Objet dont on veut récupérer le verrou moniteur</param>
		/// <param name="TimeOut">Indique un timeout au delà du quel la fonction retourne false</param>
		public bool CancelableEnterMonitor(object SyncObject, int TimeOut)
		{
			int time=0;
			do
			{
				if (Monitor.TryEnter(SyncObject, _CancelableThreesold))
				{
					return true;
				}
				CancelCheck();

				// Time is counted in whole slices, so a TimeOut of 2500 allows three tries of
				// about 3000 ms in total. A TimeOut of -1 waits until the lock is taken or a
				// cancel comes.
				time += _CancelableThreesold;
			}
			while((TimeOut == -1) || 
				(time < TimeOut));

			return false;
		}

		/// <summary>
		/// Alternative non bloquante à la méthode WaitOne d'un Mutex (method WaitOne provoque une interblocage si le même thread est utilisé pour un appel à CancelCheck.
		/// </summary>
		/// <param name="MutexToWaitFrom">Mutex sur lequel ont doit attendre</param>
		public void CancelableWaitOne(WaitHandle MutexToWaitFrom)
		{
			// The second argument, false, makes WaitOne wait without first leaving the
			// synchronization context.
			while (!MutexToWaitFrom.WaitOne(_CancelableThreesold, false))
			{
				CancelCheck();
			}
		}

		/// <summary>
		/// Alternative non bloquante à la méthode WaitOne d'un Mutex (method WaitOne provoque une interblocage si le même thread est utilisé pour un appel à CancelCheck.
		/// </summary>
		/// <param name="MutexToWaitFrom">Mutex sur lequel ont doit attendre</param>
		/// <param name="TimeOut">Indique un timeout au delà du quel la fonction retourne false</param>
		public bool CancelableWaitOne(WaitHandle MutexToWaitFrom, int TimeOut)
		{
			int time=0;
			do
			{
				if (MutexToWaitFrom.WaitOne(_CancelableThreesold, false))
				{
					return true;
				}
				CancelCheck();

				time += _CancelableThreesold;
			}
			while((TimeOut == -1) || 
				(time < TimeOut));

			return false;
		}

        /// <summary>
        /// Permet de faire une attente non bloquante (contrairement à System.Thread.Sleep) mais cancelable
        /// </summary>
        /// <param name="TimeToSleep">Indique le temps d'attente en milisecondes</param>
        public void CancelableSleep(int TimeToSleep)
        {
            int TotalSleepDone = 0;
            int ThreesoldToUse = 250;

            // Short waits sleep once for the full time. For example, 100 ms sleeps one slice of
            // 100 ms, and 600 ms sleeps three slices of 250 ms, which is 750 ms in total. A value
            // of zero or less does not sleep.
            if (TimeToSleep < ThreesoldToUse)
                ThreesoldToUse = TimeToSleep;
            while (TotalSleepDone < TimeToSleep)
            {
                System.Threading.Thread.Sleep(ThreesoldToUse);
                CancelCheck();
                TotalSleepDone += ThreesoldToUse;
            }
        }

		/// <summary>
		/// Lancement du traitment principal, qu'il faudra intercepter dans le thread appelant 
		/// </summary>
		/// <param name="Traitment">Indique le traitement auquel le thread actuel sera associé, et qui définira les conditions de fin d'exécution du traitement</param>
		public virtual void Execute(ProgressTraitment Traitment, params object[] Donnees)
		{
		}

		/// <summary>
		/// Lancement du traitment principal, qu'il faudra intercepter dans le thread appelant 
		/// Cette fonction doit être appelée par l'ojet appelant dans le thread principal.
		/// </summary>
		public virtual void Execute(params object[] Donnees)
		{
		}

		/// <summary>
		/// Canceling is raised on the thread that called the cancel, which need not be the worker
		/// thread.
		/// </summary>
		protected virtual void OnCancel()
		{
			if (Canceling != null)
				Canceling(this, EventArgs.Empty);
		}


	}
}
