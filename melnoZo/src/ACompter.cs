/*
 * Base for counter imports. Importation runs the subclass's VaChercher, which gathers readings and
 * calls Lecture. Lecture hands DonneeCompter lists to Enregistre. Enregistre keeps only readings
 * that differ from rows already in compterpassage and passes them in batches to Send, which turns
 * them into Instructions run through an Operation for the configured store. Messages and
 * exceptions collect in one LogWriter per instance, and its instructions are run once at the end
 * of Importation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionBase;
using Port;
using System.Data;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepCommon;
using TemplateObjet;
using melnoZo.GestionCompter;
using LoadResources;
using RepGestionBase.Utilitaire;
using PlugIns;

namespace melnoZo
{
    public abstract class ACompter
    {
        protected readonly IDbConnection _SqlConnection;
        protected readonly RepEnvironment _RepEnvironment;
        protected readonly OptionCompter _OptionCompter;
        protected readonly ProgressTraitment _ProgressTraitment;
        protected readonly LogWriter _LogWriter;

        /// <summary>
        /// Subclasses fetch the raw data here; Importation calls it and treats any exception from
        /// it as a failed run.
        /// </summary>
        protected abstract void VaChercher();
        /// <summary>
        /// Decodes one source of readings; the subclasses shown call Enregistre from it with what
        /// they parsed.
        /// </summary>
        protected abstract void Lecture();

        public ACompter(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection)
        {
            _OptionCompter = OptionCompter;
            _ProgressTraitment = ProgressTraitment;
            _RepEnvironment = RepEnvironment;
            _SqlConnection = SqlConnection;
            // One log per instance: Message and WriteException append to it, and Importation
            // writes it out at the end.
            _LogWriter = new LogWriter(LoadPack.StringFormat("Importation automatique des passages"), TypeLogApplicatif.Importation);
        }

        /// <summary>
        /// Returns true exactly when the log's NiveauErreur is anything other than
        /// Typeligne.Information. An exception from VaChercher is logged and rethrown, and the log
        /// is still written.
        /// </summary>
        public bool Importation()
        {
            try
            {
                VaChercher();
            }
            catch (Exception e)
            {
                // The whole inner-exception chain is logged before the exception leaves the
                // method.
                WriteException(e);
                throw e;
            }
            finally
            {
                // Runs in every case, so the log reaches the store's operation even when the
                // import failed.
                Operation Operation = new Operation();
                Operation.No_Magasins = new string[] {_OptionCompter.No_Magasin};
                Operation.Instructions.Add(_LogWriter.InstructionsWrite());
                Operation.TraitementOperation(_ProgressTraitment, _RepEnvironment, _SqlConnection);
            }
            return _LogWriter.NiveauErreur != Typeligne.Information;
        }

        /// <summary>
        /// An empty list returns an empty NoReturns without building any Operation; otherwise the
        /// readings become one CompterPassage whose instructions run for the configured store.
        /// </summary>
        protected virtual NoReturns Send(List<DonneeCompter> Liste)
        {
            if (Liste.Count == 0) return new NoReturns();
            CompterPassage CompterPassage = new CompterPassage();
            CompterPassage.AddRange(Liste);
            Instructions Instructions = CompterPassage.InstructionWrite();
            Operation Operation = new Operation();
            Operation.No_Magasins = new string[]{_OptionCompter.No_Magasin};
            Operation.Instructions.Add(Instructions);
            NoReturns Result = Operation.TraitementOperation(_ProgressTraitment, _RepEnvironment, _SqlConnection);
            return Result;
        }

        /// <summary>
        /// Only readings that are new with a non-zero count, or whose count differs from the stored
        /// row, are sent, so importing the same data again sends nothing.
        /// </summary>
        protected virtual void Enregistre(List<DonneeCompter> listeComplete)
        {
            List<DonneeCompter> Liste = new List<DonneeCompter>();
            // The oldest reading bounds the lookup query; with an empty list MinDate stays at
            // DateTime.MaxValue and nothing is sent.
            DateTime MinDate = DateTime.MaxValue;
            foreach (DonneeCompter Donnee in listeComplete)
            {
                if (MinDate > Donnee.Heure) MinDate = Donnee.Heure;
            }
            Dictionary<string, int> dicheure = new Dictionary<string, int>();
            // Existing rows are read from the earliest reading onward for this store and machine;
            // quotes in No_Magasin are doubled before going into the SQL text.
            SQLDirectReader Reader = new SQLDirectReader(_SqlConnection, string.Format("SELECT UPPER(heure), idcapteur, passage FROM compterpassage WHERE heure >= '{0}' AND no_magasin = '{1}' AND idmachine = '{2}' ", StringSQL.FormatSQLDateTime(MinDate), (_OptionCompter.No_Magasin ?? "").Replace("'", "''"), _OptionCompter.IdMachine));
            Reader.DatasTraitment += delegate(SQLDirectReader Reader1, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    string heure = SqlDataResult.DataReader.GetString(0);
                    int capteur = SqlDataResult.DataReader.GetInt32(1);
                    int passage = SqlDataResult.DataReader.GetInt32(2);
                    // Keys pair the stored hour text with the sensor, so sensor 2 gives
                    // '<hour>-2'; when several rows share a key, the first one read is kept.
                    string key = string.Format("{0}-{1}", heure, capteur);
                    if (!dicheure.ContainsKey(key)) dicheure.Add(key, passage);
                }
            };
            Reader.Execute(_ProgressTraitment);

            foreach (DonneeCompter Donnee in listeComplete)
            {
                // Built with the same date formatting as the query so that it can match the stored
                // UPPER(heure) text.
                string Key = string.Format("{0}-{1}", StringSQL.FormatSQLDateTime(Donnee.Heure), Donnee.IdCapteur);
                if (!dicheure.ContainsKey(Key) && Donnee.Passage != 0 || dicheure.ContainsKey(Key) && Donnee.Passage != dicheure[Key])
                {
                    Liste.Add(Donnee);
                    // A batch is sent once it passes 50 items, so every full batch holds 51
                    // readings.
                    if (Liste.Count > 50)
                    {
                        Send(Liste);
                        Liste.Clear();
                    }
                }
            }
            // Sends whatever remains after the loop, if anything.
            if (Liste.Count > 0) Send(Liste);
        }

        protected void Message(string donnee)
        {
            _LogWriter.Add(donnee, Typeligne.Information);
        }

        /// <summary>
        /// Each exception in the chain becomes its own Erreur line, with newlines turned into
        /// &lt;br/&gt; and the source plus stack trace in italics.
        /// </summary>
        public void WriteException(Exception e)
        {
            for (; e != null; e = e.InnerException)
            {
                _LogWriter.Add(e.Message.Replace("\n", "<br/>") + "<br/><br/><i>" + (e.Source ?? "").Replace("\n", "<br/>") + (e.StackTrace ?? "").Replace("\n", "<br/>") + "</i>", Typeligne.Erreur);
            }
        }
    }
}
