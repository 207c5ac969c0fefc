/*
 * Tests the logger library with xUnit facts. They cover how VLogger sends entries to subscribers
 * by level, how UEG_Exception codes and causes are found inside a chain of inner exceptions and
 * reported as critical, and how ActiveInformationLogger wraps exceptions with the current task and
 * step. The first and third tests use their own VLogger; the second uses the shared
 * RensarenLogs.logs instance.
 */
using System;
using System.Collections.Generic;
using logger;
using Xunit;

namespace logger.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void EntriesReachOnlyTheStreamsOfTheirLevel()
        {
            VLogger logs = new VLogger();
            List<LogEntry> errors = new List<LogEntry>();
            List<LogEntry> notices = new List<LogEntry>();
            // WorstMode is None while nothing listens, and becomes Info once the error and notice
            // handlers are subscribed.
            Assert.Equal(LogType.None, logs.WorstMode);
            logs.NewLogError += e => errors.Add(e);
            logs.NewLogNotice += e => notices.Add(e);
            Assert.Equal(LogType.Info, logs.WorstMode);

            logs.AddError(new InvalidOperationException("disque plein"));
            logs.AddNotice("démarrage");
            // Debug and None entries have no subscriber here, so neither list receives them.
            logs.AddDebugMsg("ignoré");
            logs.AddEntry(LogType.None, "ignoré aussi");

            Assert.Single(errors);
            Assert.Equal(LogType.Error, errors[0].lType);
            Assert.Equal("disque plein", errors[0].ExMessage);
            Assert.Single(notices);
            Assert.Equal("démarrage", notices[0].ExMessage);
        }

        [Fact]
        public void ErrorRaisedWithCodeIsFoundAndReported()
        {
            Exception cause = new TimeoutException("délai dépassé");
            Exception raised;
            try { throw new UEG_Exception(cause, 33554491, "magasin 3"); }
            catch (Exception e) { raised = new Exception("appel", e); }

            UEG_Exception found = UEG_Exception.SearchFirstMatchingException(raised, 33554491);
            Assert.NotNull(found);
            Assert.Equal(33554491, found.UError.IdErr);
            Assert.Null(UEG_Exception.SearchFirstMatchingException(raised, 42));
            Assert.Same(cause, UEG_Exception.ContainsExceptionType(raised, typeof(TimeoutException)));
            Assert.Null(UEG_Exception.ContainsDbError(raised));

            LogEntry reported = null;
            RensarenLogs.logs.NewLogCritical += e => reported = e;
            RensarenLogs.logs.AddCritical(found);
            // The critical report carries the error code in hexadecimal, the context text and the
            // cause's message.
            Assert.Contains("0x0200003B", reported.ExMessage);
            Assert.Contains("magasin 3", reported.ExMessage);
            Assert.Contains("délai dépassé", reported.ExMessage);
        }

        [Fact]
        public void ActiveTaskNamesTheErrorsRaisedInside()
        {
            VLogger logs = new VLogger();
            List<LogEntry> infos = new List<LogEntry>();
            logs.NewLogNotice += e => infos.Add(e);
            ActiveInformationLogger active = new ActiveInformationLogger(logs);
            Exception ex = new Exception("x");

            // With no task entered, Encapsulate returns the exception unchanged; after Exit it
            // does so again.
            Assert.Same(ex, active.Encapsulate(ex));
            active.Enter(true, "Import {0}", "stock");
            active.ChangeStep("ligne {0}", 12);
            Exception wrapped = active.Encapsulate(ex);
            Assert.Contains("Import stock / ligne 12", wrapped.Message);
            Assert.Same(ex, wrapped.InnerException);
            // Enter with true announces the formatted task name, followed by an ellipsis, on the
            // notice stream.
            Assert.Equal("Import stock...", infos[0].ExMessage);
            active.Exit();
            Assert.Same(ex, active.Encapsulate(ex));
        }
    }
}
