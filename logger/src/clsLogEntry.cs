/*
 * Declares the handler signature that VLogger's events use, and the severity levels from Debug (0)
 * to None (5), each with a French description.
 */
using System.ComponentModel;
using System.Diagnostics;
using LoadResources;

namespace logger
{
    #region "Tableaux"

    public delegate void LogMsgEventHandler(LogEntry Entry);

    public enum LogType
    {
        [Description("Déboggage")]
        Debug = 0,
        [Description("Information")]
        Info = 1,
        [Description("Alerte")]
        Warning = 2,
        [Description("Erreur")]
        Error = 3,
        [Description("Critique")]
        Critical = 4,
        [Description("Aucune")]
        None = 5,
    }

    #endregion
}
