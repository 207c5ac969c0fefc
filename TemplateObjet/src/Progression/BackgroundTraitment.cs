#region Code d'origine

using System;
using System.Threading;

namespace TemplateObjet.Progression
{
    /// <summary>
    /// Tâches à long terme sur des éléments d'un type donné
    /// </summary>
    /// <remarks>
    /// La logique derrière cette classe est assez simple :
    /// Tant que la méthode HasFinished (TemplateMethod) n'a pas indiqué la fin de processus, le thread principal
    /// appel la méthode DoWork, sinon le thread est tué.
    /// Ce qui donne en peudo code :
    /// <code>
    /// ALogsEnterMain();
    /// try
    /// {
    ///		while(!fin)
    ///		{
    ///			DoWork();
    ///			fin=HasFinished();
    ///		}
    ///		_Process=null;
    /// }
    /// finally
    /// {
    ///		AlogsExitMain();
    /// }
    /// </code>
    /// Ne jamais déclencher d'exception dans HasFinished.
    /// </remarks>
    public abstract class BackgroundTraitment<T>
    {
        #region Constructor & Deconstructor

        /// <summary>
        /// Overridable setup for subclasses. No worker thread exists until the first WorkOn call.
        /// </summary>
        protected BackgroundTraitment()
        {
        }

        #endregion
        #region Method

        /// <summary>
        /// Guards _Process, so a work item added while the worker is deciding to stop is either
        /// seen by HasFinished or starts a new thread.
        /// </summary>
        private Mutex _ProcessMutex = new Mutex();

        private Thread _Process = null;

        protected abstract string GetTitle();

        /// <summary>
        /// Ajoute un travail à faire (SYNCHRONISE)
        /// </summary>
        /// <param name="Work">Le travail</param>
        public void WorkOn(T Work)
        {
            _ProcessMutex.WaitOne();
            try
            {
                // Work is queued under the mutex before the thread check, so a running worker
                // cannot finish without seeing it.
                OnAddWork(Work);
                // Only one worker at a time. A new one starts only after the previous one has
                // cleared _Process.
                if (_Process == null)
                {
                    _Process = new Thread(new ThreadStart(_ProcessProc));
                    _Process.Name = GetTitle();
                    _Process.Start();
                }
            }
            finally
            {
                _ProcessMutex.ReleaseMutex();
            }
        }

        #endregion


        #region Abstract properties and method

        protected abstract void OnAddWork(T Work);

        protected abstract bool HasFinished();

        protected abstract void DoWork();

        protected abstract void OnError(Exception Error, bool Critical);

        #endregion


        #region Template

        protected virtual void ALogsEnterMain()
        {
        }

        protected virtual void AlogsExitMain()
        {
        }

        private void _ProcessProc()
        {
            ALogsEnterMain();
            try
            {
                while (true)
                {
                    // DoWork always runs at least once before HasFinished is asked.
                    try
                    {
                        DoWork();
                    }
                    catch (Exception error)
                    {
                        // A DoWork failure is reported as non-critical and the loop continues.
                        // Exceptions from OnError are swallowed so the thread keeps running.
                        try
                        {
                            OnError(error, false);
                        }
                        catch { }
                    }
                    _ProcessMutex.WaitOne();
                    try
                    {
                        try
                        {
                            bool Finished = HasFinished();
                            if (Finished)
                            {
                                // Cleared under the same mutex as WorkOn, so the next WorkOn
                                // starts a fresh thread.
                                _Process = null;
                                break;
                            }
                        }
                        catch (Exception error)
                        {
                            try
                            {
                                // A HasFinished failure is critical and ends the worker.
                                OnError(error, true);
                            }
                            catch { }

                            _Process = null;
                            break;
                        }
                    }
                    finally
                    {
                        _ProcessMutex.ReleaseMutex();
                    }
                }
            }
            finally
            {
                // Runs on every exit path of the worker.
                AlogsExitMain();
            }
        }

        #endregion
    }
}

#endregion
