using System;

namespace logger
{
    /// <summary>
    /// One log message as VLogger hands it to its subscribers: the exception that carries the
    /// text, its date, the name of the instance (thread or daemon) that logged it and its level.
    /// </summary>
    public class LogEntry
    {
        public readonly Exception Ex;
        public readonly DateTime Date;
        public readonly string Instance;
        public readonly LogType lType;

        public LogEntry(Exception Ex, DateTime Date, string Instance, LogType lType)
        {
            this.Ex = Ex;
            this.Date = Date;
            this.Instance = Instance;
            this.lType = lType;
        }

        /// <summary>
        /// Text of the entry: the message of the exception and of each inner exception.
        /// </summary>
        public string ExMessage
        {
            get
            {
                string Out = "";
                for (Exception e = Ex; e != null; e = e.InnerException)
                    Out += (Out.Length > 0 ? Environment.NewLine : "") + e.Message;
                return Out;
            }
        }
    }

    /// <summary>
    /// Holds the logger that the whole process shares.
    /// </summary>
    public static class RensarenLogs
    {
        public static readonly VLogger logs = new VLogger();
    }
}
