/*
 * Runs replication jobs inside one database transaction. It executes each job's instructions,
 * records the job row, saves tracked maxima and deferred jobs, then commits and publishes the
 * generated operations. An operation can run at once through TraitementOperation, or go through a
 * file transaction: BeginTransaction creates an empty file, AddOperation appends one job as XML
 * per line, and CommitTransaction replays every line. _ExecuteAllOperations drives one attempt at
 * a time, runs each job through _Execute with a shared EspaceOperation, and ends with
 * _FinalizeTransaction, which assigns OPID/OA, commits and runs after-commit work. A static map
 * per NUR lets a single thread reject other threads' operations during synchronisation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using logger;
using LoadResources;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase.Replication;
using RepGestionBase.Replication.Utilities;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using TemplateObjet;

namespace RepGestionBase.Replication {

    /// <summary>
    /// Classe permettant de faire une opération de réplication, avec ou sans phase de communication réseau
    /// </summary>
	[Serializable]
    public class Operation {

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut, permet la serialisation XML
        /// </summary>
        public Operation()
        {
            // An empty job is created so XML deserialisation and the TypeOperation constructor
            // have a job to fill.
            _Job = new RepJob();
        }

        public Operation(uint TypeOperation)
            : this()
        {
            // Only the operation type is set on the fresh job.
            _Job.TO = TypeOperation;
        }

        /// <summary>
        /// Wraps the given job directly, without creating a new one; used when replaying jobs read
        /// from a transaction file.
        /// </summary>
        public Operation(RepJob Job)
        {
            _Job = Job;
        }

        /// <summary>
        /// Permet de définir la version de base de données utilisée pour cette opération.
        /// </summary>
        public const double CurrentBaseVersion = 0d;

        #endregion

        #region Attributs publiques

        /// <summary>
        /// Travail de réplication porté par l'opération
        /// </summary>
        private RepJob _Job;

        /// <summary>
        /// Information de traitement asynchrone (voir TemplateObjet.ProgressTraitment)
        /// </summary>
        internal TemplateObjet.ProgressTraitment _OperationProgressTraitment;
        /// <summary>
        /// Holds the ProgressTraitment passed to the last _Execute call; null until the operation
        /// has run.
        /// </summary>
        public ProgressTraitment OperationProgressTraitment
        {
            get { return this._OperationProgressTraitment; }
        }

        /// <summary>
        /// Espace de travail servant à contenir le contexte de l'opération
        /// </summary>
        internal EspaceOperation _EspaceOperation;

        /// <summary>
        /// Connexion en cour comprenant les instructions sql de l'opération
        /// </summary>
        internal IDbConnection _SqlConnection;

        /// <summary>
        /// Accès à la connexion en cour
        /// </summary>
        public IDbConnection SqlConnection
        {
            // Assigned only by _Execute, so it is null before the operation is processed.
            get { return this._SqlConnection; }
        }

        /// <summary>
        /// Environnement d'exécution
        /// </summary>
        internal RepEnvironment _Environment;

        /// <summary>
        /// Accès à l'environnement de réplication
        /// </summary>
        public RepEnvironment Environment
        {
            get { return this._Environment; }
        }

        /// <summary>
        /// Force la génération d'un nur / id car on est en insertion à base forcée depuis la table maximale.
        /// Ce paramètre est nécessaire, puisque la seule vérification au moment du firstlast ne suffit plus puisqu'on peut se retracter !
        /// </summary>
        internal bool _ForceAutoIDMax = false;
	
        /// <summary>
        /// Force la génération d'un nur / id car on est en insertion à base DIRECTE depuis la table maximale.
        /// Ce paramètre est nécessaire, puisque la seule vérification au moment du firstlast ne suffit plus puisqu'on peut se retracter !
        /// </summary>
        internal bool _ForceIDMax = false;

        /// <summary>
        /// Désactive l'enregistrement des déclencheurs lors de l'opération
        /// </summary>
        [NonSerialized,
        XmlIgnore]
        public bool DisableTriggers = false;

        /// <summary>
        /// Date du dernier traitement de l'opération
        /// </summary>
        public DateTime DateDernierTraitement
        {
            get { return this._Job.UT; }
        }

        /// <summary>
        /// Priorité d'execution.
        /// <para>Les priorités têtes de listes sont exécutées en premier.</para>
        /// </summary>
        public RepPriorities Priority
        {
            // Priority is stored on the job and is used again in _Execute as the priority of the
            // GenedOps entry.
            get { return this._Job.Priority; }
            set { this._Job.Priority = value; }
        }

        public string[] No_Magasins
        {
            get { return this._Job.No_Magasins; }
            set { this._Job.No_Magasins = value; }
        }
        
        /// <summary>
        /// Retourne la valeur de l'OA (numéro d'origine) de l'opération telle que reçu du superviseur 
        /// <para>0 signifie que l'opération est une opération locale ou inconnue (première émission d'opération)</para>
        /// </summary>
        public ulong OA
        {
            get { return this._Job.OA; }
        }

        /// <summary>
        /// Liste des instructions comprise dans l'opération
        /// </summary>
        public Instructions Instructions
        {
            get { return this._Job.Instructions; }
        }

        /// <summary>
        /// Version du format des données de cette opération
        /// </summary>
        public double Version
        {
            get { return this._Job.V; }
        }

        /// <summary>
        /// Retourne le poste émetteur de l'opération
        /// </summary>
        public int OrignalNUR
        {
            // Le numéro d'opération permet de connaitre le NUR d'émission
            get { return OpIdUtils.NUR(this._Job.Id); }
        }

        /// <summary>
        /// Flag de l'opération détermine l'état de l'opération pour le réseau
        /// </summary>
        public OperationFlag Flags
        {
            get { return this._Job.F; }
        }

        /// <summary>
        /// Type d'opération
        /// </summary>
        public uint TypeOperation 
        {
            get { return this._Job.TO; }
        }

        /// <summary>
        /// Type d'interprétation de l'opération
        /// </summary>
        public JobTypes JobType
        {
            get { return this._Job.JobType; }
            set { this._Job.JobType = value; }
        }

        #endregion

        #region Gestion opérations réseau non concordantes

        /// <summary>
        /// Indique si l'on est passé par le dejatraitee, c'est-à-dire s'il on déjà traité cette opération
        /// <para>L'opération peut avoir été traitée par un autre processus ou au moment de l'émission de l'opération</para>
        /// </summary>
        public bool DejaTraitee = false;

        /// <summary>
        /// Raised from _Execute just before trigger registration, and only when the operation was
        /// not already processed.
        /// </summary>
        public delegate void BeforeCommitEventHandler(Operation Source, BeforeCommitEventArgs Args);

        public class BeforeCommitEventArgs
        {
        }

        /// <summary>
        /// Caches whether any NUR is blocked, so _Execute and _FinalizeTransaction can skip the
        /// lock when nothing is blocked. It is recomputed under the lock on every change.
        /// </summary>
        private static bool _GeneralBlockOpSync = false;
        /// <summary>
        /// Maps a NUR to the only thread still allowed to run operations for it. It is static, so
        /// it is shared by every Operation in the process.
        /// </summary>
        private static Dictionary<int, System.Threading.Thread> _BlockOpSyncData = new Dictionary<int, System.Threading.Thread>();

        private event BeforeCommitEventHandler _BeforeCommit;
        public event BeforeCommitEventHandler BeforeCommit
        {
            // Synchronized accessors serialise subscription changes on this instance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _BeforeCommit = _BeforeCommit + value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _BeforeCommit = _BeforeCommit - value;
            }
        }

        #endregion

        #region Méthodes pour le suivi des numéros interne pendant l'export

        /// <summary>
        /// One pending row of maxtable or maxcodebarre gathered during execution. Insert chooses
        /// INSERT over UPDATE, and Type is used only for the barcode table.
        /// </summary>
        public class InfoTableMax
        {
            public bool Insert = false;
            public string Table = "";
            public string Max = "";
            public int Type = 0;
        }

        #endregion

        #region Surcharges des méthodes d'affichage

        public override string ToString()
        {
            return _Job.ToString();
        }

        #endregion

        #region Méthodes utilitaires

        /// <summary>
        /// Instructions des opérations différées à générer, par étiquette d'opération
        /// </summary>
        internal Dictionary<TagOperation, Instructions> _DicOperation = new Dictionary<TagOperation, Instructions>();

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une chaîne SQL
        /// </summary>
        private static string _SqlEscape(string Value)
        {
            // Doubles single quotes so the value fits inside a quoted SQL literal, for example
            // O'Brien becomes O''Brien. Null stays null, and string.Format renders it as empty.
            return Value == null ? null : Value.Replace("'", "''");
        }

        #endregion

        #region Méthodes diverses et variées


        /// <summary>
        /// Registers the authorised thread for a NUR, or replaces it if one is already registered.
        /// Only the last caller's thread remains authorised.
        /// </summary>
        public static void BlockAllOpExceptThisThread(int NUR,System.Threading.Thread AuthorizedThread)
        {
            lock (_BlockOpSyncData)
            {
                if (!_BlockOpSyncData.ContainsKey(NUR))
                {
                    _BlockOpSyncData.Add(NUR, AuthorizedThread);
                }
                else
                {
                    _BlockOpSyncData[NUR] = AuthorizedThread;
                }
                _GeneralBlockOpSync = _BlockOpSyncData.Count > 0;
            }
        }

        /// <summary>
        /// Débloque toutes les opérations pour tons les threads.
        /// </summary>
        public static void DeblockAllOp(int NUR)
        {
            // Removing an unregistered NUR does nothing. The global flag is recomputed so removing
            // the last entry clears it.
            lock (_BlockOpSyncData)
            {
                if (_BlockOpSyncData.ContainsKey(NUR))
                {
                    _BlockOpSyncData.Remove(NUR);
                }
                _GeneralBlockOpSync = _BlockOpSyncData.Count > 0;
            }
        }

        /// <summary>
        /// Returns true only when the NUR is registered and the current thread is not the
        /// registered one. An unregistered NUR, or the authorised thread itself, gives false.
        /// </summary>
        public static bool Blocked(int NUR)
        {
            lock(_BlockOpSyncData)
            {
                if (_BlockOpSyncData.ContainsKey(NUR))
                {
                    System.Threading.Thread AuthorizedThread = _BlockOpSyncData[NUR];
                    if (AuthorizedThread != System.Threading.Thread.CurrentThread)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Exécute l'opération
        /// </summary>
        /// <param name="OperationTraitment"></param>
        /// <param name="Environment"></param>
        /// <param name="SqlConnection"></param>
        /// <param name="Way"></param>
        /// <returns></returns>
        public NoReturns TraitementOperation(ProgressTraitment OperationTraitment, RepEnvironment Environment, IDbConnection SqlConnection, RepJob.OperationWay Way)
        {
            // Runs this operation alone in its own transaction, with no transaction file.
            return _ExecuteAllOperations(OperationTraitment, Environment, SqlConnection, Way, null, this);
        }

        /// <summary>
        /// Exécute l'opération en sens interne
        /// </summary>
        /// <param name="OperationTraitment"></param>
        /// <param name="Environment"></param>
        /// <param name="SqlConnection"></param>
        /// <returns></returns>
        public NoReturns TraitementOperation(ProgressTraitment OperationTraitment, RepEnvironment Environment, IDbConnection SqlConnection)
        {
            // Same as above with the Inner direction.
            return _ExecuteAllOperations(OperationTraitment, Environment, SqlConnection, RepJob.OperationWay.Inner, null, this);
        }

        public NoReturns TraitementOperation(RepEnvironment Environment, String NomTransaction)
        {
            // Does not execute anything: it appends the job to the named transaction file and
            // returns an empty NoReturns.
            return AddOperation(Environment, NomTransaction, this);
        }

        public static String BeginTransaction(RepEnvironment Environment)
        {
            // Creates an empty file named "transct-" plus the temp file name in that file's
            // directory. It returns only the name, which AddOperation and CommitTransaction later
            // combine with Config.TmpPath.
            string PathName = Environment.Daemon.GetNewTmpFilename();
            PathName = System.IO.Path.GetDirectoryName(PathName) + System.IO.Path.DirectorySeparatorChar + "transct-" + System.IO.Path.GetFileName(PathName);
            StreamWriter sw = new StreamWriter(PathName, false);
            sw.Close();
            return new FileInfo(PathName).Name;
        }

        public static NoReturns AddOperation(RepEnvironment Environment, String NomTransaction, Operation Operation)
        {
            // Trailing slashes are trimmed so joining with the separator never doubles it.
            string PathName = Environment.Daemon.Config.TmpPath.TrimEnd(new char[] { '/', '\\' }) + Path.DirectorySeparatorChar + NomTransaction;

            // The file must already exist, so BeginTransaction has to be called first.
            if (!File.Exists(PathName))
                throw new Exception(LoadPack.Translate("La transaction n'existe pas !"));

            // Opened in append mode as UTF-8. The reader in _ExecuteAllOperations rebuilds one job
            // from each line.
            StreamWriter sw = new StreamWriter(PathName, true, Encoding.UTF8);
            
            try
            {
                sw.WriteLine(Operation._Job.ToXml());
            }
            finally
            {
                sw.Close();
            }
            return new NoReturns();
        }

        public static void RollBackTransaction(String NomTransaction)
        {
            // Deletes only a non-empty name that exists as given; the path is not combined with
            // TmpPath here.
            if (NomTransaction != null && NomTransaction != "" && File.Exists(NomTransaction))
                File.Delete(NomTransaction);
        }

        public static NoReturns CommitTransaction(ProgressTraitment OperationTraitment, RepEnvironment Environment, IDbConnection SqlConnection, RepJob.OperationWay Way, String TransactionName)
        {
            // AndOperation is null, so only the jobs stored in the file are run.
            return _ExecuteAllOperations(OperationTraitment, Environment, SqlConnection, Way, TransactionName, null);
        }

        /// <summary>
        /// Runs the file jobs, then AndOperation, in one transaction per attempt. If a PostgreSQL
        /// deadlock happens before commit, the whole attempt is repeated from the start. Results
        /// come from the successful attempt's EspaceOperation.
        /// </summary>
        static NoReturns _ExecuteAllOperations(ProgressTraitment OperationTraitment, RepEnvironment Environment, IDbConnection SqlConnection, RepJob.OperationWay Way, String FromFilename, Operation AndOperation)
        {
            Environment.Daemon.ALogs.Enter(false, "Ecriture d'opérations");
            try
            {
                int NbEssais = 0;
                bool Rejouer = true;
                while (Rejouer)
                {
                    // Rejouer is reset at each attempt, so only the deadlock branch below can
                    // cause another pass.
                    NbEssais += 1;
                    Environment.Daemon.ALogs.ChangeStep("Essai n°{0}", NbEssais);
                    Rejouer = false;
                    // Each attempt opens a new transaction and a fresh EspaceOperation, so results
                    // and generated ops from a failed attempt are dropped.
                    IDbTransaction SqlTransaction = SqlConnection.BeginTransaction();
                    EspaceOperation _OpContext = new EspaceOperation(Environment);
                    _OpContext._OpWay = Way;
                    try
                    {
                        bool HaveDelayedOperation = false;
                        try
                        {
                            if (FromFilename != null && FromFilename != "")
                            {
                                StreamReader sr = new StreamReader(Environment.Daemon.Config.TmpPath.TrimEnd(new char[] { '/', '\\' }) + System.IO.Path.DirectorySeparatorChar + FromFilename, Encoding.UTF8);
                                try
                                {
                                    while (!sr.EndOfStream)
                                    {
                                        String xml = sr.ReadLine();
                                        // Every line must deserialise; a null job aborts the whole
                                        // transaction.
                                        RepJob Job = SerializableXml<RepJob>.LoadFromXML(xml);
                                        if (Job == null)
                                            throw new Exception(LoadPack.Translate("Impossible de déserialiser le travail !"));
                                        Job.NomDeTransation = "";

                                        // Deferred jobs are stored for later instead of executed.
                                        // The flag triggers the daemon notification only after
                                        // finalisation succeeds.
                                        if ((Job.F & OperationFlag.Differee) == OperationFlag.Differee)
                                        {
                                            Job.StoreForLater(OperationTraitment, Environment, SqlTransaction.Connection);
                                            HaveDelayedOperation = true;
                                        }
                                        else
                                        {
                                            Operation op = new Operation(Job);
                                            op._Execute(OperationTraitment, _OpContext, SqlConnection, SqlTransaction);
                                        }
                                    }
                                }
                                finally
                                {
                                    sr.Close();
                                }
                            }

                            // The direct operation runs after the file jobs, in the same context
                            // and transaction.
                            if (AndOperation != null)
                                AndOperation._Execute(OperationTraitment, _OpContext, SqlConnection, SqlTransaction);
                        }
                        catch
                        {
                            // On failure, the buffer is cancelled and a rollback is tried, with
                            // rollback errors ignored. Nulling SqlTransaction makes the finally
                            // block skip the commit.
                            HaveDelayedOperation = false;
                            try
                            {
                                _AnnulBuffer();
                                SqlTransaction.Rollback();
                            }
                            catch { }
                            SqlTransaction = null;
                            throw;
                        }
                        finally
                        {
                            // Runs even after a failure. With a null transaction it commits
                            // nothing, and _CommitDone stays false, so no after-commit work runs.
                            _FinalizeTransaction(OperationTraitment, _OpContext, SqlConnection, SqlTransaction);
                        }
                        if (HaveDelayedOperation)
                            Environment.Daemon.OnNewDelayedOperations();

                        // Reached only when execution and finalisation both succeed.
                        return _OpContext.Results;
                    }
                    catch (Exception ex)
                    {
                        // En cas d'erreur DeadLock on réitère l'opération qui a échouée (on ne répétera pas l'intégralité de l'envoi pour une erreur plus tard dans la transaction qui suit l'envoi)
                        if (!_OpContext._CommitDone)
                        {
                            Npgsql.NpgsqlException npe = (Npgsql.NpgsqlException)logger.UEG_Exception.ContainsExceptionType(ex, typeof(Npgsql.NpgsqlException));
                            // SQLSTATE 40P01 is PostgreSQL's deadlock_detected. Any other error,
                            // or a non-Postgres exception, is rethrown.
                            if (npe is Npgsql.PostgresException && ((Npgsql.PostgresException)npe).SqlState == "40P01")
                            {
                                Rejouer = true;
                            }
                        }
                        if (Rejouer)
                        {
                            Environment.Daemon.ALogs.ChangeStep("Attente pour réessai...");
                            // Waits 50 ms, then reruns the entire attempt, including every file
                            // job. The number of attempts is not capped.
                            System.Threading.Thread.Sleep(50);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                Environment.Daemon.ALogs.Exit();
                // The transaction file is deleted after the last attempt, whether it succeeded or
                // failed.
                if ( FromFilename != null && FromFilename != "" )
                    File.Delete(FromFilename);
            }
            return null;
        }

        internal static void _AnnulBuffer()
        {
            // Called before every rollback in this class.
            RepGestionBase.Replication.Instructions.AppeleMoiApresRestauration();
        }

        /// <summary>
        /// Commits the transaction and publishes its results. It first gives each generated op its
        /// OA (and OPID when 0) inside the transaction, then commits and confirms the OAs to the
        /// daemon. After that it publishes stats, commits the triggers and runs the after-commit
        /// calls and jobs.
        /// </summary>
        static NoReturns _FinalizeTransaction(ProgressTraitment FinalizeTraitment, EspaceOperation OpContext, IDbConnection SqlConnection, IDbTransaction SqlTransaction)
        {
            ReplicationDaemon Daemon = OpContext.Environment.Daemon;
            // A null transaction means the caller already rolled back; then only the after-commit
            // checks run, and they stay inactive.
            if (SqlTransaction != null)
            {
                try
                {
                    Daemon.ALogs.Enter(false, "Enregistrement {0} opération(s)", OpContext.GeneratedOps.Count);
                    try
                    {
                        try
                        {
                            // Mise à jour de toutes les Ops générées
                            Daemon.ALogs.ChangeStep("Génération OA/OPID");
                            foreach (GenedOps op in OpContext.GeneratedOps)
                            {
                                SQLDirectReader result = null;
                                // Ops inserted with OPID 0 (deferred jobs) get a new OPID and OA;
                                // other ops get only a new OA. Each row is updated by pk_id.
                                if (op.OPID == 0)
                                {
                                    op.OPID = Daemon.GetNewOPID(FinalizeTraitment, SqlConnection);
                                    op.OA = Daemon.GetNewOA(FinalizeTraitment, SqlConnection, op.Priority);
                                    result = new SQLDirectReader(SqlConnection, string.Format("UPDATE operations SET op_id = {1}, oa = {2} WHERE pk_id = {0}", op.PKID, op.OPID, op.OA));
                                }
                                else
                                {
                                    op.OA = Daemon.GetNewOA(FinalizeTraitment, SqlConnection, op.Priority);
                                    result = new SQLDirectReader(SqlConnection, string.Format("UPDATE operations SET oa = {1} WHERE pk_id = {0}", op.PKID, op.OA));
                                }
                                result.Execute(FinalizeTraitment);
                            }

                            // Checked again just before the commit, so a block set while
                            // instructions ran still rejects the transaction.
                            if (_GeneralBlockOpSync)
                            {
                                if (Operation.Blocked(OpContext.Environment.Daemon.Environment.NUR))
                                {
                                    throw new Exception(LoadPack.Translate("Les nouvelles opérations de réplication sont rejetées jusqu'à la fin de la synchronisation !"));
                                }
                            }
                            Daemon.ALogs.ChangeStep("COMMIT");
                            // After the commit, SqlTransaction is nulled so the catch below never
                            // tries to roll back a committed transaction.
                            SqlTransaction.Commit();
                            OpContext._CommitDone = true;
                            SqlTransaction = null;
                            // For each op, confirms its OA, records its ID in LocalReplicationMap
                            // under its priority and emitting NUR, and signals new operations.
                            foreach (GenedOps op in OpContext.GeneratedOps)
                            {
                                // Confirm les OA
                                Daemon.ConfimOA(op.Priority, op.OA);
                                Daemon.LocalReplicationMap[op.Priority, OpIdUtils.NUR(op.OPID)] = OpIdUtils.ID(op.OPID);
                                Daemon.SignalNewOperations(op.Priority, OpContext._OpWay, OpContext.Environment.IdSlot);
                            }
                            // Cleared so the confirmations are not repeated by the catch below.
                            OpContext.GeneratedOps.Clear();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back only when the commit has not happened. If the rollback
                            // itself fails, all pooled connections are closed.
                            if (SqlTransaction != null)
                            {
                                try
                                {
                                    Daemon.ALogs.ChangeStep("ROLLBACK");
                                    _AnnulBuffer();
                                    SqlTransaction.Rollback();
                                }
                                catch
                                {
                                    Daemon.SqlPool.CloseConnections();
                                }
                            }
                            // Every OA already obtained (non-zero) is still passed to ConfimOA
                            // even though the transaction failed.
                            foreach (GenedOps op in OpContext.GeneratedOps)
                            {
                                if (op.OA != 0)
                                    Daemon.ConfimOA(op.Priority, op.OA);
                            }
                            throw Daemon.ALogs.Encapsulate(ex);
                        }
                    }
                    finally
                    {
                        Daemon.ALogs.Exit();
                    }
                    Daemon.ALogs.ChangeStep("Fin");
                    Daemon._PublishStats(OpContext._Stats);

                    // ListMagic is rebuilt from the values collected in _DicMagic during
                    // execution.
                    OpContext.Results.ListMagic.Clear();
                    OpContext.Results.ListMagic.AddRange(OpContext._DicMagic.Values);

                    if (OpContext._RepTriggers != null)
                    {
                        Daemon.ALogs.Enter(false, "Exécution des déclencheurs opérations");
                        try
                        {
                            // Runs after the database commit, so a failure here is thrown although
                            // the data is already committed.
                            OpContext._RepTriggers.Commit(FinalizeTraitment, SqlConnection, OpContext.Results);
                        }
                        catch (Exception ex)
                        {
                            throw Daemon.ALogs.Encapsulate(ex);
                        }
                        finally
                        {
                            Daemon.ALogs.Exit();
                        }
                    }
                }
                finally
                {
                    // In a finally, so deferred operations are announced even when the commit
                    // fails.
                    if (OpContext.HaveOperationDelayed)
                        Daemon.OnNewDelayedOperations();
                }
            }

            // Calls queued for after commit run only when the commit really happened.
            if (OpContext._CommitDone && OpContext.HaveCallsAfterCommit)
            {
                foreach (EspaceOperation.DelegateToCall cell in OpContext.CallsAfterCommit)
                {
                    cell.Call();
                }
            }

            // Jobs queued for after commit are stored as deferred jobs on the same connection,
            // then the daemon is notified once.
            if (OpContext._CommitDone && OpContext.HaveInstrsAfterCommit)
            {
                foreach (RepJob job in OpContext.JobsAfterCommit)
                {
                    job.StoreForLater(FinalizeTraitment, OpContext.Environment, SqlConnection);
                }
                Daemon.OnNewDelayedOperations();
            }

            return OpContext.Results;
        }

        /// <summary>
        /// Executes one job inside the caller's transaction. If the job is new, it writes its
        /// instructions and inserts it; if it is stored with the Erreur or Differee flag, it
        /// replays it; otherwise it is marked DejaTraitee. In every case it saves the maxima
        /// gathered in OpContext and the deferred jobs from _DicOperation. On any error it rolls
        /// back and rethrows the encapsulated exception.
        /// </summary>
        void _Execute(ProgressTraitment OperationTraitment, EspaceOperation OpContext, IDbConnection SqlConnection, IDbTransaction SqlTransaction)
        {
            // Binds the context, environment and connection first. Instructions read them through
            // their _Operation reference during _WriteSql.
            _EspaceOperation = OpContext;
            _Environment = OpContext.Environment;
            _SqlConnection = SqlConnection;
            _Environment.Daemon.ALogs.Enter(false, "Traitement opération «{0}»", this.ToString());
            try
            {
                // Rejects the job early when another thread holds the block for this daemon's NUR.
                if (_GeneralBlockOpSync)
                {
                    if (Operation.Blocked(OpContext.Environment.Daemon.Environment.NUR))
                    {
                        throw new Exception(LoadPack.Translate("Les nouvelles opérations de réplication sont rejetées jusqu'à la fin de la synchronisation !"));
                    }
                }

                _Environment.Daemon.ALogs.ChangeStep("Initialisation");
                _Environment.Daemon._StatsOperations(this);
                MagicNumber.Replicateur = true;
                DejaTraitee = false;
                _OperationProgressTraitment = OperationTraitment;

                // The EspaceOperation is shared by every job of the transaction, so the maxima are
                // cleared per job. This keeps only the values gathered by this job's instructions.
                _EspaceOperation._DicInfoTableMax.Clear();
                _EspaceOperation._DicInfoCodeMax.Clear();

                // The Differee and Erreur bits are cleared on the in-memory job before it is
                // checked and written.
                _Job.F &= ~OperationFlag.Differee;
                _Job.F &= ~OperationFlag.Erreur;

                _Environment.Daemon.ALogs.ChangeStep("Vérification existence opération");
                OperationFlag AttrOperation;
                // AttrOperation receives the flag of the stored job when it already exists.
                bool opexiste = _Job.Exists(_OperationProgressTraitment, _Environment.Daemon, _SqlConnection, out AttrOperation);
                if (!opexiste)
                {
                    // Génération instructions
                    for (int J = 0; J < this.Instructions.Count; J++)
                    {
                        Instruction Instruction = this.Instructions[J];
                        _Environment.Daemon.ALogs.ChangeStep("Ecriture {0}", Instruction.Table);
                        Instruction._WriteSql(this, this.Version, OpContext.Results);
                    }

                    // Sauvegarde operation
                    _Environment.Daemon.ALogs.ChangeStep("Ecriture opération");
                    // OA is reset to 0 so _FinalizeTransaction assigns a fresh one before commit.
                    _Job.OA = 0; // Nouvelle Operation
                    ulong NewOpId = _Job._InsertBase(_OperationProgressTraitment, _Environment, _SqlConnection, this._EspaceOperation._OpWay, this._EspaceOperation._Stats, true);
                    // The op is queued for OA assignment in _FinalizeTransaction using the id
                    // returned by the insert.
                    _EspaceOperation.GeneratedOps.Add(new GenedOps(Priority, NewOpId, _Job.Id));
                }
                else
                {
                    // A stored job is replayed only when its flag is exactly Erreur or exactly
                    // Differee. Any other value, including a combination of bits, is treated as
                    // already processed.
                    if (AttrOperation == OperationFlag.Erreur || AttrOperation == OperationFlag.Differee)
                    {
                        if (AttrOperation == OperationFlag.Erreur)
                        {
                            _Environment.Daemon.ALogs.Replace(true, "Repassage de l'opération en erreur {0}", this.ToString());
                        }
                        else if (AttrOperation == OperationFlag.Differee)
                        {
                            _Environment.Daemon.ALogs.Replace(true, "Exécution de l'opération différée {0}", this.ToString());
                        }

                        // mise à jour instructions
                        _Environment.Daemon.ALogs.ChangeStep("Traitement des instructions");
                        foreach (Instruction I in this.Instructions)
                        {
                            I._WriteSql(this, this.Version, OpContext.Results);
                        }

                        // mise à jour opération
                        _Environment.Daemon.ALogs.ChangeStep("Mise à jour de l'opération");
                        _Job._UpdateBase(_OperationProgressTraitment, _Environment, _SqlConnection, this._EspaceOperation._OpWay, true);
                    }
                    else
                    {
                        // Nothing is written for this job, but the maxima and deferred jobs below
                        // are still processed. BeforeCommit and trigger registration are skipped.
                        DejaTraitee = true;
                        _Environment.Daemon.Information(LoadPack.StringFormat("Opération «{0}» existante : pas de mise à jour de la base!", this.ToString()));
                    }
                }

                _Environment.Daemon.ALogs.ChangeStep("Sauvegarde des maximums");
                // With Insert set, the row is inserted, and zero affected rows is an error.
                // Otherwise the row is updated, and if the update throws or affects no row, an
                // INSERT is tried instead; that fallback failing ends the operation.
                foreach (InfoTableMax tmpinfotablemaximum in _EspaceOperation._DicInfoTableMax.Values)
                {
                    IDbCommand result = _SqlConnection.CreateCommand();
                    if (tmpinfotablemaximum.Insert)
                    {
                        result.CommandText = string.Format("INSERT INTO maxtable VALUES('{0}','{1}')", _SqlEscape(tmpinfotablemaximum.Table), _SqlEscape(tmpinfotablemaximum.Max));
                        try
                        {
                            if (result.ExecuteNonQuery() == 0)
                            {
                                throw new UEG_Exception(16777221, result.CommandText);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new UEG_Exception(ex, 16777221, result.CommandText);
                        }
                    }
                    else
                    {
                        result.CommandText = string.Format("UPDATE maxtable SET max_no_interne = '{0}' WHERE nomtable = '{1}'", _SqlEscape(tmpinfotablemaximum.Max.ToString()), _SqlEscape(tmpinfotablemaximum.Table));
                        try
                        {
                            if (result.ExecuteNonQuery() == 0)
                            {
                                throw new UEG_Exception(16777221, result.CommandText);
                            }
                        }
                        catch (Exception ex)
                        {
                            result.CommandText = string.Format("INSERT INTO maxtable VALUES('{0}','{1}')", _SqlEscape(tmpinfotablemaximum.Table), _SqlEscape(tmpinfotablemaximum.Max));
                            try
                            {
                                if (result.ExecuteNonQuery() == 0)
                                {
                                    throw new UEG_Exception(ex, 16777221, result.CommandText);
                                }
                            }
                            catch (Exception ex2)
                            {
                                throw new UEG_Exception(ex2, 16777221, result.CommandText);
                            }
                        }
                    }
                }

                // Same insert or update logic for barcode maxima, keyed by Type instead of table
                // name.
                foreach (InfoTableMax tmpinfocodebarremax in _EspaceOperation._DicInfoCodeMax.Values)
                {
                    IDbCommand result = _SqlConnection.CreateCommand();
                    if (tmpinfocodebarremax.Insert)
                    {
                        result.CommandText = string.Format("INSERT INTO maxcodebarre (type, max_code) VALUES ('{0}', '{1}')", tmpinfocodebarremax.Type, _SqlEscape(tmpinfocodebarremax.Max));
                        try
                        {
                            if (result.ExecuteNonQuery() == 0)
                            {
                                throw new UEG_Exception(16777221, result.CommandText);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new UEG_Exception(ex, 16777221, result.CommandText);
                        }
                    }
                    else
                    {
                        result.CommandText = string.Format("UPDATE maxcodebarre SET max_code = '{1}' WHERE type = '{0}'", tmpinfocodebarremax.Type, _SqlEscape(tmpinfocodebarremax.Max));
                        try
                        {
                            if (result.ExecuteNonQuery() == 0)
                            {
                                throw new UEG_Exception(16777221, result.CommandText);
                            }
                        }
                        catch (Exception ex)
                        {
                            result.CommandText = string.Format("INSERT INTO maxcodebarre (type, max_code) VALUES ('{0}', '{1}')", tmpinfocodebarremax.Type, _SqlEscape(tmpinfocodebarremax.Max));
                            try
                            {
                                if (result.ExecuteNonQuery() == 0)
                                {
                                    throw new UEG_Exception(ex, 16777221, result.CommandText);
                                }
                            }
                            catch (Exception ex2)
                            {
                                throw new UEG_Exception(ex2, 16777221, result.CommandText);
                            }
                        }
                    }
                }

                // Each tag in _DicOperation becomes one deferred job holding its instructions.
                // PlanAchat gets Low priority, ArticleInv gets Medium, and any other tag keeps
                // this job's priority; all tags copy the store list.
                if (_DicOperation.Count != 0)
                {
                    _Environment.Daemon.ALogs.ChangeStep("Sauvegarde opérations différées");
                    // Ecriture des jobs différés
                    foreach (KeyValuePair<TagOperation, Instructions> kvp in _DicOperation)
                    {
                        try
                        {
                            //Création du job
                            RepJob job = new RepJob(kvp.Value);
                            job.F = OperationFlag.Differee;
                            switch (kvp.Key)
                            {
                                case TagOperation.PlanAchat:
                                    job.No_Magasins = _Job.No_Magasins;
                                    job.Priority = RepPriorities.Low;
                                    break;
                                case TagOperation.ArticleInv:
                                    job.No_Magasins = _Job.No_Magasins;
                                    job.Priority = RepPriorities.Medium;
                                    break;
                                default:
                                    job.No_Magasins = _Job.No_Magasins;
                                    job.Priority = _Job.Priority;
                                    break;
                            }
                            _Job.OA = 0; // Toujours nouvelle opération
                            ulong OpInsert = job._InsertBase(OperationTraitment, _Environment, _SqlConnection, RepJob.OperationWay.Inner, this._EspaceOperation._Stats, false);
                            // Queued with OPID 0, so _FinalizeTransaction assigns both a new OPID
                            // and an OA.
                            _EspaceOperation.GeneratedOps.Add(new GenedOps(job.Priority, OpInsert, 0));

                            // Makes _FinalizeTransaction notify the daemon of deferred operations.
                            OpContext.HaveOperationDelayed = true;
                        }
                        catch (Exception ex)
                        {
                            throw new UEG_Exception(ex, 16777315);
                        }
                    }
                }

                // BeforeCommit handlers and trigger registration run only for new or replayed
                // jobs. Triggers are also skipped when DisableTriggers is set.
                if (!DejaTraitee)
                {
                    _Environment.Daemon.ALogs.ChangeStep("Validation opération");
                    if (_BeforeCommit != null)
                        _BeforeCommit(this, new BeforeCommitEventArgs());

                    if (_EspaceOperation._RepTriggers != null && DisableTriggers == false)
                        _EspaceOperation._RepTriggers.Register(OperationTraitment, _SqlConnection, this);
                }
            }
            catch (Exception ex)
            {
                // Cancels the buffer and rolls back. If the rollback fails, the connection and
                // every pooled connection are closed before the error is rethrown with the
                // operation's identity in Data under "no_op".
                try
                {
                    _AnnulBuffer();
                    SqlTransaction.Rollback();
                }
                catch
                {
                    try { _SqlConnection.Close(); } catch { }
                    OpContext.Environment.Daemon.SqlPool.CloseConnections();
                }
                ex.Data.Add("no_op", this.ToString());
                throw _Environment.Daemon.ALogs.Encapsulate(ex);
            }
            finally
            {
                _Environment.Daemon.ALogs.Exit();
            }
        }

        #endregion
    }
}
