using System.Threading;

namespace LienSGBDM
{
	/// <summary>
	/// Autorise un thread que par instance de type ThreadNonReentrant
	/// </summary>
	public class ThreadNonReentrant
	{
		#region Variables privées
		internal Thread _Thread;
		private Mutex _MutexThread = new Mutex();
		private bool _Sortie =false;
		private ManualResetEvent startEvent = new ManualResetEvent(false);
		public ThreadStart _PAction;

		#endregion
		#region Propriétées
		public bool Sortie
		{
			get
			{
				return _Sortie;
			}
			set
			{
                lock (this)
                {
                    _Sortie = value;
                }
			}
		}

		public Thread Thread
		{
			get
			{
				return _Thread;
			}
		}
		#endregion
		#region Consructeurs
		public ThreadNonReentrant(ThreadStart PAction)
		{
			_PAction = PAction;
		}
		#endregion

		#region Methodes
		/// <summary>
		/// Va aller exceter le délégué donnée à l'initialisation
		/// </summary>
		public void Run()
		{
			Thread Newthread = new Thread(new ThreadStart(Lanceur));
			Newthread.Start();
		}
		
		/// <summary>
		/// Assure la non réetranscription de la méthode pointée pas _PAction
		/// </summary>
		private void Lanceur()
		{
			// The mutex serialises launches so that only one Lanceur at a time stops the previous
			// worker and starts the next one.
			_MutexThread.WaitOne();		// On a obligatoirement la main pour faire la suite

			// Setting Sortie asks the running action to stop; Join then waits for it, so the
			// action must poll Sortie to end promptly.
			_Sortie = true;
			if (_Thread != null)
			{
				_Thread.Join();
			}

			// On a terminé les threads précedents, on repart avec le _PAction
			_Sortie = false;

			_Thread = new Thread(new ThreadStart(TExecuteReader));
			_Thread.Name="ExecuteReader";
			_Thread.Start();
			// Waits at most 500 ms for the worker to signal. The event is never reset, so after
			// the first run this wait returns immediately.
			startEvent.WaitOne(500,false);		// On attend que le thread soit bien lancé

			_MutexThread.ReleaseMutex();
		}

		private void TExecuteReader()
		{
			startEvent.Set();
			// A launch cancelled before the worker reaches this point skips the action entirely.
			if (! _Sortie && _PAction!=null)
			{
				_PAction();
			}
		}
		#endregion
	}
}
