/*
 * Keeps, for each thread, a stack of the operations it is running, so that other code can see what
 * every thread is doing and errors can name the operation they came from. Enter and ThreadEnter
 * push a record that links to the one below it through InformationParente, ChangeStep updates the
 * top record's step, and Exit pops it. GetLogs takes a snapshot of the top record of each thread.
 * Encapsulate wraps an exception with the current operation's description. Every access to the
 * shared dictionary locks on it, and each Enter must be paired with one Exit on the same thread.
 */
using System;
using System.Threading;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using LoadResources;

namespace logger
{
    public class ActiveInformationLogger
    {
        /// <summary>
        /// Optional sink. When it is null, the text that Enter, ChangeStep and their thread
        /// variants would send to VLogger is dropped.
        /// </summary>
        private VLogger _OldFashionLogs;
        /// <summary>
        /// Holds only the innermost record for each thread. Older records of the same thread are
        /// reached through InformationParente.
        /// </summary>
        private Dictionary<Thread, ActiveInformationLog> _Informations = new Dictionary<Thread, ActiveInformationLog>();

        public ActiveInformationLogger(VLogger TraditionnalLogs)
        {
            _OldFashionLogs = TraditionnalLogs;
        }

        /// <summary>
        /// The returned roots share the live record objects, so their Step fields can still change
        /// after this call returns.
        /// </summary>
        public ActiveInformationRoot[] GetLogs()
        {
            List<ActiveInformationRoot> ArrayReturn;
            lock (_Informations)
            {
                ArrayReturn = new List<ActiveInformationRoot>();
                foreach (KeyValuePair<Thread, ActiveInformationLog> ThreadItem in _Informations)
                {
                    ArrayReturn.Add(new ActiveInformationRoot(ThreadItem.Key, ThreadItem.Value));
                }
                // string.Compare places threads with a null Name before named ones.
                ArrayReturn.Sort(ActiveInformationRoot.Compare);
                return ArrayReturn.ToArray();
            }
        }
        
        /// <summary>
        /// With Enter("A") followed by Enter("B"), B is on top and its parent is A, so a later Exit
        /// puts A back on top.
        /// </summary>
        public void Enter(bool Important, string ProcessName, params object[] Arguments)
        {
            ActiveInformationLog InfActive = new ActiveInformationLog();
            InfActive.ProcessName = ProcessName;
            InfActive.Args = Arguments;
            lock (_Informations)
            {
                if (_Informations.ContainsKey(Thread.CurrentThread))
                {
                    InfActive.InformationParente = _Informations[Thread.CurrentThread];
                    _Informations[Thread.CurrentThread] = InfActive;
                }
                else
                    _Informations.Add(Thread.CurrentThread, InfActive);
            }
            // Only important operations reach VLogger, at Info level with "..." appended. Other
            // operations are only recorded here.
            if (Important && _OldFashionLogs != null)
                _OldFashionLogs.AddEntry(LogType.Info, LoadPack.StringFormat(ProcessName, Arguments) + "...");
        }

        /// <summary>
        /// Does the same as Enter but for LogThread, which lets one thread record work on behalf of
        /// another.
        /// </summary>
        public void ThreadEnter(bool Important, Thread LogThread, string ProcessName, params object[] Arguments)
        {
            ActiveInformationLog InfActive = new ActiveInformationLog();
            InfActive.ProcessName = ProcessName;
            InfActive.Args = Arguments;
            lock (_Informations)
            {
                if (_Informations.ContainsKey(LogThread))
                {
                    InfActive.InformationParente = _Informations[LogThread];
                    _Informations[LogThread] = InfActive;
                }
                else
                    _Informations.Add(LogThread, InfActive);
            }
            if (Important && _OldFashionLogs != null)
                _OldFashionLogs.AddEntry(LogType.Info, LoadPack.StringFormat(ProcessName, Arguments) + "...");
        }

        /// <summary>
        /// When the current thread has no record, nothing is stored, but the message is still sent
        /// to VLogger.
        /// </summary>
        public void ChangeStep(string StepName, params object[] Arguments)
        {
            ActiveInformationLog InfActive;
            lock (_Informations)
            {
                if (_Informations.ContainsKey(Thread.CurrentThread))
                {
                    InfActive = _Informations[Thread.CurrentThread];
                    InfActive.Step = StepName;
                    InfActive.StepArgs = Arguments;
                }
            }
            
            // Runs outside the lock and whether or not a record was found.
            if (_OldFashionLogs != null)
                _OldFashionLogs.AddEntry(LogType.Debug, LoadPack.StringFormat(StepName, Arguments));
        }

        public void ThreadChangeStep(Thread LogThread, string StepName, params object[] Arguments)
        {
            ActiveInformationLog InfActive;
            lock (_Informations)
            {
                if (_Informations.ContainsKey(LogThread))
                {
                    InfActive = _Informations[LogThread];
                    InfActive.Step = StepName;
                    InfActive.StepArgs = Arguments;
                }
            }
            
            if (_OldFashionLogs != null)
                _OldFashionLogs.AddEntry(LogType.Debug, LoadPack.StringFormat(StepName, Arguments));
        }

        /// <summary>
        /// When the popped record had no parent, the thread's entry is removed, so GetLogs stops
        /// listing that thread. Nothing is sent to VLogger.
        /// </summary>
        public void Exit()
        {
            ActiveInformationLog InfActive;
            lock (_Informations)
            {
                if (_Informations.ContainsKey(Thread.CurrentThread))
                {
                    InfActive = _Informations[Thread.CurrentThread];
                    if (InfActive.InformationParente == null)
                        _Informations.Remove(Thread.CurrentThread);
                    else
                        _Informations[Thread.CurrentThread] = InfActive.InformationParente;
                }
            }
        }

        public void ThreadExit(Thread LogThread)
        {
            ActiveInformationLog InfActive;
            lock (_Informations)
            {
                if (_Informations.ContainsKey(LogThread))
                {
                    InfActive = _Informations[LogThread];
                    if (InfActive.InformationParente == null)
                        _Informations.Remove(LogThread);
                    else
                        _Informations[LogThread] = InfActive.InformationParente;
                }
            }
        }

        /// <summary>
        /// Exit runs before Enter, so the new record is pushed onto the old one's parent and the
        /// nesting depth stays the same. If the thread had no record, this simply adds a root.
        /// </summary>
        public void Replace(bool Important, string ProcessName, params object[] Arguments)
        {
            Exit();
            Enter(Important, ProcessName, Arguments);
        }

        /// <summary>
        /// The original exception is kept as InnerException. When the current thread has no record,
        /// ex is returned unchanged.
        /// </summary>
        public Exception Encapsulate(Exception ex)
        {
            ActiveInformationLog InfActive = null;
            lock (_Informations)
            {
                if (_Informations.ContainsKey(Thread.CurrentThread))
                {
                    InfActive = _Informations[Thread.CurrentThread];
                }
            }
            if (InfActive == null)
                return ex;
            // Step starts as "", so the step is only named after ChangeStep has set a non-empty
            // one.
            if (InfActive.Step != "")
                return new Exception(LoadPack.StringFormat("Erreur pendant le traitement «{0} / {1}» !",
                    LoadPack.StringFormat(InfActive.ProcessName, InfActive.Args), LoadPack.StringFormat(InfActive.Step, InfActive.StepArgs))
                    , ex);
            return new Exception(LoadPack.StringFormat("Erreur pendant le traitement «{0}» !",
                LoadPack.StringFormat(InfActive.ProcessName, InfActive.Args)), ex);
        }

        /// <summary>
        /// Pairs a thread with its innermost record, for GetLogs.
        /// </summary>
        public class ActiveInformationRoot
        {
            public readonly Thread RootThread;
            public readonly ActiveInformationLog RootLog;

            internal ActiveInformationRoot(Thread RootThread, ActiveInformationLog LogRoot)
            {
                this.RootThread = RootThread;
                this.RootLog = LogRoot;
            }
            public static int Compare(ActiveInformationRoot A, ActiveInformationRoot B)
            {
                return string.Compare(A.RootThread.Name, B.RootThread.Name);
            }
        }

        /// <summary>
        /// Describes one running operation, with a link to the operation that encloses it.
        /// </summary>
        public class ActiveInformationLog
        {
            /// <summary>
            /// Set when the record is created, which is when Enter or ThreadEnter runs.
            /// </summary>
            public DateTime Date = DateTime.Now;
            public string ProcessName = "";
            public string Step = "";
            public object[] Args;
            public object[] StepArgs;
            public ActiveInformationLog InformationParente;

            /// <summary>
            /// Produces "process (step)", or the process text alone while Step is "".
            /// </summary>
            public string Translate(CultureInfo Culture)
            {
                if (Step == "")
                    return TranslateProcessName(Culture);
                return TranslateProcessName(Culture) + " (" + TranslateStep(Culture) + ")";
            }

            public string TranslateProcessName(CultureInfo Culture)
            {
                // Args comes from a params array, so calling Enter with no extra arguments gives
                // an empty array rather than null, and the formatting branch below is used.
                if (Args == null)
                    return LoadPack.Translate(Culture, ProcessName);
                return LoadPack.StringLangFormat(Culture, ProcessName, Args);
            }

            public string TranslateStep(CultureInfo Culture)
            {
                if (StepArgs == null)
                    return LoadPack.Translate(Culture, Step);
                return LoadPack.StringLangFormat(Culture, Step, StepArgs);
            }
        }
    }
}
