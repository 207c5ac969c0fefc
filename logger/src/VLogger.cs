using System;
using System.Threading;
using System.Data.SqlClient;

namespace logger
{
    #region "Classe"

    /// <summary>
    /// Routes each log message to the event for its severity. A level with no subscribers drops its
    /// messages silently.
    /// </summary>
    public class VLogger
    {
        #region "Définition des événements"

        public event LogMsgEventHandler NewLogDebug;
        public event LogMsgEventHandler NewLogNotice;
        public event LogMsgEventHandler NewLogWarning;
        public event LogMsgEventHandler NewLogError;
        public event LogMsgEventHandler NewLogCritical;

        #endregion

        #region "Variable de base"
        /// <summary>
        /// This mutex is never acquired in the code shown, so dispatch runs on the caller's thread
        /// without locking.
        /// </summary>
        readonly private Mutex _LogMutex = new Mutex();
        #endregion

        #region "Propriétés"

        /// <summary>
        /// Retourne le plus haut niveau d'alerte actif sur cet outil
        /// </summary>
        public LogType WorstMode
        {
            // Returns the lowest subscribed level (Debug 0 first, Critical 4 last), not the most
            // severe one. With Debug and Error both subscribed, the result is Debug. With no
            // subscribers it is None.
            get
            {
                if (NewLogDebug != null) return LogType.Debug;
                if (NewLogNotice != null) return LogType.Info;
                if (NewLogWarning != null) return LogType.Warning;
                if (NewLogError != null) return LogType.Error;
                if (NewLogCritical != null) return LogType.Critical;
                return LogType.None;
            }
        }

        #endregion

        #region "Méthodes pub"

        /// <summary>
        /// Permet d'ajouter une entrée dans le gestionnaire de logs
        /// </summary>
        /// <param name="Type">Type d'entrée dans les logs (info, bug, etc.)</param>
        /// <param name="Ex">Exception en corrélation avec les logs (null autorisé)</param>
        public void AddEntry(LogType Type, Exception Ex)
        {
            LogMsg(Ex, Type);
        }

        /// <summary>
        /// Permet d'ajouter une entrée dans le gestionnaire de logs
        /// </summary>
        /// <param name="Type">Type d'entrée dans les logs (info, bug, etc.)</param>
        /// <param name="TxtEntry">Texte de l'entrée</param>
        public void AddEntry(LogType Type, string TxtEntry)
        {
            // Plain text is wrapped in an Exception so every entry has the same shape. Subscribers
            // read the text from its Message.
            LogMsg(new Exception(TxtEntry), Type);
        }

        /// <summary>
        /// Permet d'ajouter une information d'erreur dans les logs
        /// </summary>
        public void AddError(Exception Ex)
        {
            AddEntry(LogType.Error, Ex);
        }


        /// <summary>
        /// Permet d'ajouter une information d'erreur critique dans les logs
        /// </summary>
        public void AddCritical(Exception Ex)
        {
            AddEntry(LogType.Critical, Ex);
        }

        /// <summary>
        /// Permet d'ajouter une information d'erreur dans les logs
        /// </summary>
        public void AddWarning(Exception Ex)
        {
            AddEntry(LogType.Warning, Ex);
        }

        /// <summary>
        /// Permet d'ajouter une information générale dans les logs
        /// </summary>
        public void AddNotice(String Notice)
        {
            LogMsg(new Exception(Notice), LogType.Info);
        }

        /// <summary>
        /// Permet d'ajouter une information d'erreur dans les logs
        /// </summary>
        public void AddWarning(string Notice)
        {
            LogMsg(new Exception(Notice), LogType.Warning);
        }

        /// <summary>
        /// Permet d'ajouter un message de déboggage dans les logs
        /// </summary>
        public void AddDebugMsg(String Notice)
        {
            LogMsg(new Exception(Notice), LogType.Debug);
        }

        #endregion

        #region "Méthodes pri"

        /// <summary>
        /// Each entry is stamped with the local time and the calling thread's Name, which is null
        /// for unnamed threads.
        /// </summary>
        private void LogMsg(Exception Ex, LogType lType)
        {
            DateTime dDate = DateTime.Now;
            LogEntry newEntry = new LogEntry(Ex, dDate, Thread.CurrentThread.Name, lType);

            // LogType.None has no case, so entries of that type reach no subscriber.
            switch (lType)
            {
                case LogType.Debug:
                    // The handler runs synchronously. An exception it throws propagates back to
                    // the caller of Add*.
                    if (NewLogDebug != null) NewLogDebug.Invoke(newEntry);
                    break;
                case LogType.Info:
                    if (NewLogNotice != null) NewLogNotice.Invoke(newEntry);
                    break;
                case LogType.Warning:
                    if (NewLogWarning != null) NewLogWarning.Invoke(newEntry);
                    break;
                case LogType.Error:
                    if (NewLogError != null) NewLogError.Invoke(newEntry);
                    break;
                case LogType.Critical:
                    if (NewLogCritical != null) NewLogCritical.Invoke(newEntry);
                    break;
            }
        }

        #endregion
    }
    #endregion
}
