using System;
using System.Text;
using System.Data;
using TemplateObjet;
using RepCommon.Constantes;
using RepCommon;
using RepGestionBase.Utilitaire;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace mellaNia.Utilitaire
{
    /// <summary>
    /// Base class for extractors. It holds the connection, the cron progress object and the
    /// application log, and batches log writes to the replicator.
    /// </summary>
    public abstract class IExtracteur
    {
        #region Variables
        /// <summary>
        /// connexion sql
        /// </summary>
        protected IDbConnection _SqlConnection;

        /// <summary>
        /// TemplateTraitment appeler par le cron
        /// </summary>
        protected ProgressTraitment _CronTraitment;

        /// <summary>
        /// No de LogApplicatif courrant
        /// </summary>
        protected internal string _No_LogApplicatif = "";

        /// <summary>
        /// logwritter à utiliser
        /// </summary>
        public LogWriter _LogWriter;
        #endregion

        #region Propriety
        /// <summary>
        /// retourne le LogWriter associer àl'extracteur
        /// </summary>
        public LogWriter LogWriter
        {
            get { return _LogWriter; }
            set
            {
                // A new log writer starts a new log record, so the remembered log number is reset
                // and the next WriteLog inserts instead of updating.
                _LogWriter = value;
                _No_LogApplicatif = "";
            }
        }

        /// <summary>
        /// connexion à utiliser pour les extractions
        /// </summary>
        public IDbConnection SqlConnection
        {
            get { return _SqlConnection; }
            set { _SqlConnection = value; }
        }

        /// <summary>
        /// retourne si l'extracteur est graphique ou non
        /// </summary>
        public abstract bool Graphique { get; }

        /// <summary>
        /// Retourne les infos sur les tables de la base
        /// </summary>
        public abstract InfoTables InfoTables { get; }

        /// <summary>
        /// Retourne l'id de l'extracteur
        /// </summary>
        public abstract int ID { get; }

        /// <summary>
        /// retourne le no_profil utilisé
        /// </summary>
        public abstract string No_Profil { get; }

        #endregion

        #region Constructor
        /// <summary>
        /// Paramètres minimum requies pour éxécuter le module
        /// </summary>
        /// <param name="CronTraitment">Traitment à utiliser pour informé le cron de l'avancé du module</param>
        /// <param name="SqlConnection">Connexion SQL à utilisé pour les requêtes</param>
        public IExtracteur(ProgressTraitment CronTraitment, IDbConnection SqlConnection)
        {
            _SqlConnection = SqlConnection;
            _CronTraitment = CronTraitment;
        }
        #endregion

        #region Use
        /// <summary>
        /// donne No_ d'une base suivant une requête
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="SQL"></param>
        /// <returns></returns>
        public string DonneeMoiLeNoDe(ProgressTraitment Source, string SQL)
        {
            SQLDirectReader reader = new SQLDirectReader(_SqlConnection, SQL);
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.Execute(Source);
            // Returns "" when the query yields no row and "%nil%" when the first column is NULL.
            // Only the first column of the first row is read, and it must be a string or the cast
            // fails.
            return (string)reader.ContextReturnData;
        }

        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (SqlDataResult.DataReader.Read())
            {
                if (SqlDataResult.DataReader.IsDBNull(0))
                {
                    Reader.ContextReturnData = "%nil%";
                    return;
                }
                Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
            }
            else
            {
                Reader.ContextReturnData = "";
            }
        }

        /// <summary>
        /// envoi la demande de sauvegarde du log applicatif au replicateur
        /// </summary>
        /// <param name="Source">TemplateTraitment en cour</param>
        public void WriteLog(ProgressTraitment Source)
        {
            NoReturns Returns;
            // The first call inserts the log record with its lines and remembers its number. Later
            // calls update the flag and append only the lines added since, because the buffer is
            // cleared after each send.
            if (_No_LogApplicatif == "")
            {
                Returns = SendToReplicateur(Source, LogWriter.InstructionsWrite());
                LogWriter.LigneWriters.Clear();
                _No_LogApplicatif = Returns.ReturnNo_Interne("logapplicatif");
            }
            else
            {
                Instructions Instructions = new Instructions();
                InstructionUpdate Instruction = new InstructionUpdate("logapplicatif"
                                                                      , new Field[] { new Field("Flag", LogWriter.Flag) }
                                                                      , _No_LogApplicatif);
                Instructions.Add(Instruction);
                LogWriter.InsertLigne(Instructions, _No_LogApplicatif);
                SendToReplicateur(Source, Instructions);
                LogWriter.LigneWriters.Clear();
            }
        }

        /// <summary>
        /// écrit un message d'information
        /// </summary>
        /// <param name="Msg"></param>
        public void Message(string Msg)
        {
            LogWriter.Add(Msg, Typeligne.Information);
        }

        /// <summary>
        /// ajoute l'exception et ses exceptions internes au log
        /// </summary>
        /// <param name="e"></param>
        public void WriteException(Exception e)
        {
            while (e != null)
            {
                // The message, source and stack trace of each exception in the inner chain are
                // logged as HTML, with newlines turned into <br/>.
                LogWriter.Add(e.Message.Replace("\n", "<br/>") + "<br/><br/><i>" + (e.Source ?? "").Replace("\n", "<br/>") + (e.StackTrace ?? "").Replace("\n", "<br/>") + "</i>", Typeligne.Erreur);
                e = e.InnerException;
            }
        }
        #endregion

        #region SendToReplicateur

        /// <summary>
        /// appel le replicateur pour envoyer les instructions
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Instructions"></param>
        /// <returns></returns>
        public abstract NoReturns SendToReplicateur(ProgressTraitment Source, Instructions Instructions);

        /// <summary>
        /// appel le replicateur pour envoyer l'instruction
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Instruction"></param>
        /// <returns></returns>
        public abstract NoReturns SendToReplicateur(ProgressTraitment Source, Instruction Instruction);

        /// <summary>
        /// appel le replicateur pour envoyer la commande
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Commande"></param>
        /// <param name="donnee"></param>
        /// <returns></returns>
        public abstract NoReturns SendToReplicateur(ProgressTraitment Source, string Commande, object donnee);

        /// <summary>
        /// appel le replicateur pour envoyer l'instruction
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Instruction"></param>
        /// <returns></returns>
        public abstract NoReturns SendToReplicateur(ProgressTraitment Source, Instruction Instruction, RepPriorities RepPriorities);

        /// <summary>
        /// appel le replicateur pour envoyer les instructions
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Instructions"></param>
        /// <returns></returns>
        public abstract NoReturns SendToReplicateur(ProgressTraitment Source, Instructions Instructions, RepPriorities RepPriorities);


        #endregion
    }
}
