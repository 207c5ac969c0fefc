/*
 * Runs a subclass's update work inside an application log and then writes that log to the
 * database. Run asks the subclass for the log type, creates a LogWriter and passes it to
 * RunInsideLog. It records either a completion line or an HTML list of the whole exception chain.
 * It then writes the log through its own Operation, tags the logapplicatif return with the log's
 * error level, and returns those results.
 */
using System;
using System.Text;
using LoadResources;
using RepGestionBase.Replication;
using TemplateObjet;

namespace RepGestionBase.Utilitaire
{
	public abstract class MAJGenericWithLogs : MAJGeneric
	{
		protected abstract TypeLogApplicatif GetTypeLog();

		protected abstract void RunInsideLog(LogWriter logWriter);

		protected virtual void OnLoadBeforeLogCreate()
		{ }

		protected override NoReturns Run()
		{
			bool cancelException = false;
			Operation OperationLog = null;
			LogWriter logs = null;

			// The hook runs before the LogWriter exists, so it cannot write to the log.
			OnLoadBeforeLogCreate();
			logs = new LogWriter(GetTraitmentName(), GetTypeLog());
			logs.DateTime = DateTime.Now;
			try
			{
				RunInsideLog(logs);
				logs.Add(LoadPack.Translate("Mise à jour terminée"), Typeligne.Information);
			}
			catch (Exception ex)
			{
				if (ex is CancelException)
				{
					cancelException = true;
				}
				StringBuilder Errors = new StringBuilder();
				Errors.Append("<ul>");
				// Each exception in the InnerException chain becomes one list item. Its message,
				// source and stack trace have newlines turned into <br/>.
				while (ex != null)
				{
					Errors.Append("<li>");
					Errors.Append(ex.Message.Replace("\n", "<br/>"));
					Errors.Append("<blockquote>");
					Errors.Append("<i>");
					Errors.Append((ex.Source ?? "").Replace("\n", "<br/>"));
					Errors.Append((ex.StackTrace ?? "").Replace("\n", "<br/>"));
					Errors.Append("</i>");
					Errors.Append("</blockquote>");
					Errors.Append("</li>");
					ex = ex.InnerException;
				}
				Errors.Append("</ul>");
				logs.Add(Errors.ToString(), Typeligne.Erreur);
			}

			OperationLog = new Operation();
			OperationLog.Instructions.Add(logs.InstructionsWrite());

			NoReturns LogReturn = null;
			if (OperationLog != null)
			{
				LogReturn = OperationLog.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
				NoReturn Ret = LogReturn.ReturnNoReturn("logapplicatif");
				Ret.Tag = logs.NiveauErreur;
			}
			// A cancellation is rethrown only after the log has been written, so a cancelled run
			// still leaves its log.
			if (cancelException)
			{
				throw new CancelException(false);
			}
			return LogReturn;
		}
	}
}
