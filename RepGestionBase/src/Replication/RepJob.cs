/*
 * RepJob is one replication operation: its instructions are kept either as encoded XML text or as
 * a parsed Instructions cache, and each form is rebuilt from the other on demand. A job is read
 * from a row of the operations table, either through the IDataReader constructor or through
 * LoadFromBase. It is written back by _InsertBase or _UpdateBase, which build SQL text with
 * literal values. StoreForLater and StoreWithError hold a process-wide mutex while they ask the
 * daemon for an OA and an id, insert the row, confirm the OA, publish statistics and signal new
 * operations. The security level RS is the highest level returned by the job's instructions.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Xml.Serialization;
using LoadResources;
using TemplateObjet;
using RepCommon;
using RepCommon.Constantes;
using RepGestionSQL;
using logger;
using NetworkLayer.Comm;
using RepGestionBase.Utilitaire;
using NetworkLayer;
using RepGestionBase.Replication.Utilities;
using System.Threading;

namespace RepGestionBase.Replication
{
    public class RepJob : SerializableXml<RepJob>
    {
        /// <summary>
        /// Column list for LoadFromBase; it names every column that the IDataReader constructor
        /// reads by name, so a column added there must also be added here.
        /// </summary>
        public const string JobSelectFields = "op_id, flag, version, typeoperation, instruction, oa, maj, no_magasins, rs, priority, typeop";
        /// <summary>
        /// Static, so it is shared by every RepJob in the process; StoreForLater and StoreWithError
        /// run their OA allocation, insert and confirmation one at a time under it.
        /// </summary>
        private static Mutex _MutexMAJ = new Mutex();

        [XmlIgnore]
        private Instructions _CacheInstrs = null ;

        /// <summary>
        /// Passed to _InsertBase and _UpdateBase, where OuterFromParent can cause the instruction
        /// text to be dropped; the store methods pass Inner.
        /// </summary>
        public enum OperationWay { Inner, OuterFromChild, OuterFromParent }

        public ulong Id;
        public OperationFlag F;
        public uint TO;
        public ulong OA;
        /// <summary>
        /// Set from BaseApi.Version() for new jobs; the reader constructor overwrites it with the
        /// stored version column.
        /// </summary>
        public double V = BaseApi.Version();
        public DateTime UT;
        public string NomDeTransation = "";
        // Magasin(s) concerné(s)
        public string[] No_Magasins = null;
        [XmlIgnore]
        public string LastError = "";
        [NonSerialized]
        [XmlIgnore]
        private int _InstructionSize;
        [XmlIgnore]
        private string _RInsts = "";
        
        // Niveau une opération de sécurisation pour l'obtention du résumé par priorité des opérations en attentes ?
        public VNWCrypting RS = VNWCrypting.NonCrypte;

        // Priorité
        public RepPriorities Priority = RepPriorities.Medium;
        // Type travail
        public JobTypes JobType = JobTypes.Standard;

        /// <summary>
        /// With a cache, the getter serializes and encodes it on every call but records the size
        /// only while _InstructionSize is 0, so later edits to the cache do not change
        /// InstructionSize; without a cache it returns the stored text and sets the size to its
        /// length, or to 0 for null.
        /// </summary>
        public string RInsts
        {
            get
            {
                if (_CacheInstrs != null)
                {
                    string Result = StringSQL.EncodeSlash(_CacheInstrs.ToXml());
                    if (_InstructionSize == 0)
                        _InstructionSize = Result.Length;
                    return Result;
                }

                if (_RInsts != null)
                    _InstructionSize = _RInsts.Length;
                else
                    _InstructionSize = 0;
                return _RInsts;
            }
            // The setter leaves _CacheInstrs as it is, so while a cache exists the getter keeps
            // returning the serialized cache instead of this value; a null value throws at
            // value.Length.
            set 
            {
                _InstructionSize = value.Length;
                _RInsts = value; 
            }
        }

        [XmlIgnore]
        public int InstructionSize
        {
            get { return _InstructionSize; }
        }

        [XmlIgnore]
        public Instructions Instructions
        {
            // The text is parsed lazily on first access and the result is kept: an empty string
            // gives an empty collection, and a parse failure is rethrown with the job's ToString
            // text, keeping the original error as the inner exception. Changes to _RInsts made
            // after the first access are not picked up.
            get
            {
                if (_CacheInstrs == null)
                {
                    if (_RInsts == "")
                        _CacheInstrs = new Instructions();
                    else
                    {
                        try
                        {
                            _CacheInstrs = Instructions.LoadFromXMLWithError(StringSQL.DecoSlash(_RInsts));
                        }
                        catch (Exception e)
                        {
                            throw new Exception
                            (
                                LoadPack.StringFormat("Impossible de désérialiser les instructions du travail n°{0}", ToString()),
                                e
                            );
                        }
                    }
                }
                return _CacheInstrs;
            }
        }

        public RepJob() { }

        /// <summary>
        /// Keeps the given collection as the cache; RInsts produces the text only when it is asked
        /// for.
        /// </summary>
        public RepJob(Instructions Instructions)
            : this()
        {
            _CacheInstrs = Instructions;
        }

        /// <summary>
        /// Wraps a single instruction in a new one-element collection.
        /// </summary>
        public RepJob(Instruction Instruction)
            : this()
        {
            _CacheInstrs = new Instructions();
            _CacheInstrs.Add(Instruction);
        }

        /// <summary>
        /// Expects the reader to be on a row selected with JobSelectFields. no_magasins is read as
        /// a long array and turned into strings: {12, 40} gives ["12","40"], while DB null or an
        /// empty array gives null. Any failure is rethrown as one translated decoding error that
        /// keeps the original as its inner exception.
        /// </summary>
        public RepJob(IDataReader sqlReader)
        {
            try
            {
                this.Id = Convert.ToUInt64(sqlReader.GetValue(sqlReader.GetOrdinal("op_id")));
                this.F = (OperationFlag)sqlReader.GetInt32(sqlReader.GetOrdinal("flag"));
                this.TO = Convert.ToUInt32(sqlReader.GetInt32(sqlReader.GetOrdinal("typeoperation")));
                this.V = sqlReader.GetDouble(sqlReader.GetOrdinal("version"));
                this._RInsts = sqlReader.GetString(sqlReader.GetOrdinal("instruction"));
                this.OA = Convert.ToUInt64(sqlReader.GetValue(sqlReader.GetOrdinal("oa")));
                this.UT = StringSQL.FromSQLDateTime(sqlReader.GetString(sqlReader.GetOrdinal("maj")));
                this.RS = (VNWCrypting)Convert.ToUInt32(sqlReader.GetInt32(sqlReader.GetOrdinal("rs")));
                this.Priority = (RepPriorities)sqlReader.GetInt32(sqlReader.GetOrdinal("priority"));
                this.JobType = (JobTypes)sqlReader.GetInt32(sqlReader.GetOrdinal("typeop"));

                int ResultNoMagOrdinal = sqlReader.GetOrdinal("no_magasins");
                if (sqlReader.IsDBNull(ResultNoMagOrdinal))
                    No_Magasins = null;
                else
                {
                    long[] Result = (long[])sqlReader.GetValue(ResultNoMagOrdinal);
                    if (Result.Length > 0)
                    {
                        string[] Result2 = new string[Result.Length];
                        int i=0;
                        foreach (long no in Result)
                            Result2[i++] = no.ToString();
                            
                        No_Magasins = Result2;
                    }
                    else
                        No_Magasins = null;
                }
            }
            catch (Exception e)
            {
                throw new Exception(LoadPack.Translate("Erreur au décodage du travail de réplication !"), e);
            }
        }

        /// <summary>
        /// Id 0 marks a job that has not been stored yet and shows as the translated "n/a". Any
        /// other Id is shown as the first two letters of the priority description in upper case, a
        /// colon, then OpIdUtils.Format(Id).
        /// </summary>
        public override string ToString()
        {
            if (Id == 0)
                return LoadPack.Translate("n/a");
            else
                return string.Format("{0}:{1}", EnumDescription.ReturnDescription(Priority).Substring(0, 2).ToUpper(), OpIdUtils.Format(Id));
        }

        public bool Exists(ProgressTraitment CheckTraitment, ReplicationDaemon parentDaemon, IDbConnection SqlConnection)
        {
            OperationFlag FlagOp;
            return Exists(CheckTraitment, parentDaemon, SqlConnection, out FlagOp);
        }

        /// <summary>
        /// With Id 0 the method returns false and None without querying; otherwise
        /// OpIdUtils.InBaseExists looks the job up under its Priority and gives back the stored
        /// flag.
        /// </summary>
        public bool Exists(ProgressTraitment CheckTraitment, ReplicationDaemon parentDaemon, IDbConnection SqlConnection, out OperationFlag FlagOp)
        {
            if (Id == 0)
            {
                FlagOp = OperationFlag.None;
                return false;
            }

            return OpIdUtils.InBaseExists(CheckTraitment, parentDaemon, SqlConnection, Priority, Id, out FlagOp);
        }

        /// <summary>
        /// Returns null when no row matches. If several rows match, the last one read wins, and
        /// CancelCheck is called on each row so the traitment can stop the read.
        /// </summary>
        public static RepJob LoadFromBase(ProgressTraitment Traitment, IDbConnection SqlConnection, ulong Id)
        {
            RepJob result = null;
            SQLDirectReader DirectReader = new SQLDirectReader
            (
                SqlConnection,
                "SELECT " + JobSelectFields + " FROM operations WHERE op_id = " + Id.ToString()
            );
            DirectReader.TryToDoNotPreloadReader = true;

            DirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    result = new RepJob(SqlDataResult.DataReader);
                }
            });

            DirectReader.Execute(Traitment);

            return result;
        }

        /// <summary>
        /// StoreForLater marks the job as deferred (Differee) and inserts it as a new row.
        /// Statistics are published and new operations are signalled only if the insert returns
        /// normally. The OA is confirmed in a finally block, so it is confirmed even when the
        /// insert throws.
        /// </summary>
        public void StoreForLater(ProgressTraitment SaveTraitment, RepEnvironment Environment, IDbConnection SqlConnection)
        {
            Environment.Daemon.ALogs.Enter(false, "Enregistrement opération différée");
            try
            {
                Environment.Daemon.ALogs.ChangeStep("Attente verrou");
                // The wait sits outside the try whose finally releases the mutex, so a cancelled
                // or failed wait never releases a mutex this thread does not own.
                SaveTraitment.CancelableWaitOne(_MutexMAJ);

                try
                {
                    // Allocation d'une nouvelle opération
                    Environment.Daemon.ALogs.ChangeStep("Lecture OA");
                    // Filled in by _InsertBase with the count and size of the inserted rows, then
                    // handed to the daemon after the OA is confirmed.
                    CacheOperationStats StatCache = new CacheOperationStats();
                    OA = Environment.Daemon.GetNewOA(SaveTraitment, SqlConnection, Priority);

                    try
                    {
                        Environment.Daemon.ALogs.ChangeStep("Ecriture base");

                        // Id is unsigned, so this test only matches 0: a new job gets an id from
                        // the daemon and an existing id is kept.
                        if (Id <= 0)
                            Id = Environment.Daemon.GetNewOPID(SaveTraitment, SqlConnection);
                        F = OperationFlag.Differee;
                        _InsertBase(SaveTraitment, Environment, SqlConnection, OperationWay.Inner, StatCache, false);
                    }
                    finally
                    {
                        // Confirmation de fin de transaction
                        Environment.Daemon.ConfimOA(Priority, OA);
                    }

                    // Mise à jour des stats opérations éventuellement en cours
                    Environment.Daemon._PublishStats(StatCache);

                    // Signal de nouvelles opérations
                    Environment.Daemon.SignalNewOperations(Priority, OperationWay.Inner);
                }
                finally
                {
                    _MutexMAJ.ReleaseMutex();
                }
            }
            finally
            {
                Environment.Daemon.ALogs.Exit();
            }
        }

        /// <summary>
        /// StoreWithError sets the Erreur flag and builds LastError from the exception chain. It
        /// then updates the row if the job is already stored, and otherwise inserts it by the same
        /// path StoreForLater uses.
        /// </summary>
        public void StoreWithError(ProgressTraitment SaveTraitment, RepEnvironment Environment, IDbConnection SqlConnection, Exception Error)
        {
            // Tenter d'enregistrer l'opération en erreur même en cas d'échec
            Environment.Daemon.ALogs.Enter(false, "Enregistrement opération en erreur");
            try
            {
                Environment.Daemon.ALogs.ChangeStep("Attente verrou");
                SaveTraitment.CancelableWaitOne(_MutexMAJ);

                try
                {
                    Environment.Daemon.ALogs.ChangeStep("Verification");
                    F = OperationFlag.Erreur;
                    StringBuilder AllErrors = new StringBuilder();
                    // Each exception level adds its message, "@@", its stack trace and "||"; an
                    // outer "A" with inner "B" gives "A@@trace||B@@trace||". Only "\n" is stripped
                    // afterwards, so any "\r" stays in the text.
                    for (Exception scanErr = Error; scanErr != null; scanErr = scanErr.InnerException)
                    {
                        AllErrors.Append(scanErr.Message);
                        AllErrors.Append("@@");
                        AllErrors.Append(scanErr.StackTrace);
                        AllErrors.Append("||");
                    }
                    LastError = AllErrors.Replace("\n", "").ToString();
                    // Exists returns false without querying when Id is 0, so a job with no id
                    // always takes the insert branch.
                    if (Exists(SaveTraitment, Environment.Daemon, SqlConnection))
                        _UpdateBase(SaveTraitment, Environment, SqlConnection, OperationWay.Inner, false);
                    else
                    {
                        // Allocation d'une nouvelle opération
                        CacheOperationStats StatCache = new CacheOperationStats();
                        // A new OA is taken only on the insert branch; the update branch keeps the
                        // job's current OA.
                        OA = Environment.Daemon.GetNewOA(SaveTraitment, SqlConnection, Priority);

                        try
                        {
                            Environment.Daemon.ALogs.ChangeStep("Ecriture base");

                            if (Id <= 0)
                                Id = Environment.Daemon.GetNewOPID(SaveTraitment, SqlConnection);
                            _InsertBase(SaveTraitment, Environment, SqlConnection, OperationWay.Inner, StatCache, false);
                        }
                        finally
                        {
                            // Confirmation de fin de transaction
                            Environment.Daemon.ConfimOA(Priority, OA);
                        }

                        // Mise à jour des stats opérations éventuellement en cours
                        Environment.Daemon._PublishStats(StatCache);

                        // Signal de nouvelles opérations
                        Environment.Daemon.SignalNewOperations(Priority, OperationWay.Inner);
                    }
                }
                finally
                {
                    _MutexMAJ.ReleaseMutex();
                }
            }
            finally
            {
                Environment.Daemon.ALogs.Exit();
            }
        }

        /// <summary>
        /// Builds and runs an INSERT with every value quoted as a literal, and returns the new
        /// pk_id. op_id and oa are written only when they are non-zero, so the column list and the
        /// value list must keep the same order; a new column has to be added at the matching place
        /// in both.
        /// </summary>
        internal ulong _InsertBase(ProgressTraitment SaveTraitment, RepEnvironment Environment, IDbConnection SqlConnection, OperationWay Origin, CacheOperationStats StatsToUpdate, bool Updated)
        {
            bool HaveInstructions = true;
            ulong NPK = Environment.Daemon.GetNewPKID(SaveTraitment, SqlConnection);

            // Instructions are left out and opsize is written as 0 when the flag is None, the
            // daemon has no child, and either the daemon is TLR or the job came from the parent.
            if (F == OperationFlag.None &&
                !Environment.Daemon.HaveChild &&
                (Environment.Daemon.IsTLR || Origin == OperationWay.OuterFromParent)
            )
                HaveInstructions = false;

            // && binds tighter than ||, so this reads as ((BlockedToTLR on a TLR daemon) or
            // Private) and the flag is None. A Private job with flag None is stored without
            // instructions on any daemon.
            if (((JobType & JobTypes.BlockedToTLR) != 0 && Environment.Daemon.IsTLR || (JobType & JobTypes.Private) != 0) && F == OperationFlag.None)
                HaveInstructions = false;
            
            StringBuilder Req = new StringBuilder();
            Req.Append("INSERT INTO operations (pk_id, ");
            if (Id > 0)
                Req.Append("op_id, ");
            if (OA > 0)
                Req.Append("oa, ");
            // Fixed columns; the values appended below follow this exact order, with instruction
            // and erreur added last when present.
            Req.Append("priority, typeop, flag, version, typeoperation, opsize, maj, date_insert, rs, no_magasins");
            if (HaveInstructions)
                Req.Append(", instruction");
            if (LastError != null && LastError != "")
                Req.Append(", erreur");
            Req.Append(") VALUES (");
            Req.Append("'");
            Req.Append(NPK);
            Req.Append("', ");
            if (Id > 0)
            {
                Req.Append("'");
                Req.Append(Id);
                Req.Append("', ");
            }
            if (OA > 0)
            {
                Req.Append("'");
                Req.Append(OA);
                Req.Append("', ");
            }
            Req.Append("'");
                Req.Append((int)Priority);
            Req.Append("', ");
            Req.Append("'");
                Req.Append((int)JobType);
            Req.Append("', ");
            Req.Append("'");
                Req.Append(Convert.ToUInt32(F));
            Req.Append("', ");
            Req.Append("'");
                Req.Append(V);
            Req.Append("', ");
            Req.Append("'");
                Req.Append(TO);
            Req.Append("', ");
            if (HaveInstructions)
            {
                Req.Append("'");
                    // opsize is the length of the encoded text. Reading RInsts here also sets
                    // _InstructionSize, which the statistics use below.
                    Req.Append(RInsts.Length);
                Req.Append("', ");
            }
            else
                Req.Append("'0', ");
            Req.Append("'");
                // maj gets the job's UT, while date_insert always gets the current time.
                Req.Append(StringSQL.FormatSQLDateTime(UT));
            Req.Append("', ");
            Req.Append("'");
                Req.Append(StringSQL.FormatSQLDateTime(DateTime.Now));
            Req.Append("', ");
            Req.Append("'");
                Req.Append(Convert.ToInt32(RS));
            Req.Append("', ");
            // Store numbers are written as an array literal, for example ["12","40"] becomes
            // '{12,40}'; a null or empty array is written as SQL null.
            if (No_Magasins == null || No_Magasins.Length == 0)
                Req.Append("null");
            else
            {
                Req.Append("'{");
                int i = 0;
                foreach (string no_mag in No_Magasins)
                {
                    Req.Append(no_mag);
                    i++;
                    if (i != No_Magasins.Length)
                        Req.Append(",");
                }
                Req.Append("}'");
            }
            if (HaveInstructions)
            {
                Req.Append(", '");
                    // The text is written as RInsts returns it; a cached collection has already
                    // gone through EncodeSlash, while LastError below goes through AddSlash.
                    Req.Append(RInsts);
                Req.Append("'");
            }
            if (LastError != null && LastError != "")
            {
                Req.Append(", '");
                    Req.Append(StringSQL.AddSlash(LastError));
                Req.Append("'");
            }
            Req.Append(")");
            SQLDirectReader Direct = new RepGestionSQL.SQLDirectReader(SqlConnection, "", new RepGestionSQL.SQLQuery(0, RepGestionSQL.TypeQuery.NonQuery, Req.ToString()));
            // UT is changed after the SQL text is built, so the row keeps the earlier UT in maj
            // while the object holds the new time.
            if (Updated)
                UT = DateTime.Now;
            Direct.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                // A statement that changes no row is reported as a UEG_Exception with the NoInsert
                // code.
                if (SqlDataResult.SqlNbRowAltered == 0)
                    throw new UEG_Exception(RepGestionSQL.CodeErreurSQL.NoInsert);
            });
            Direct.Execute(SaveTraitment);
            // Records the job in the daemon's LocalReplicationMap under Priority and
            // OpIdUtils.NUR(Id), with OpIdUtils.ID(Id) as the value; jobs without an id are not
            // recorded.
            if (Id > 0)
                Environment.Daemon.LocalReplicationMap[Priority, OpIdUtils.NUR(Id)] = OpIdUtils.ID(Id);

            // Statistics are optional; each insert adds one to Nb, one to NbErr for an Erreur
            // flag, and InstructionSize to Size.
            if (StatsToUpdate != null)
            {
                StatsToUpdate.Nb++;
                if (F == OperationFlag.Erreur)
                    StatsToUpdate.NbErr++;
                StatsToUpdate.Size += InstructionSize;
            }

            return NPK;
        }

        /// <summary>
        /// Updates flag, version, maj and rs of the row whose op_id equals Id, and throws first if
        /// Id is 0. Instructions are cleared under the same flag, child and origin test as in
        /// _InsertBase; the JobType test is not applied here.
        /// </summary>
        internal void _UpdateBase(ProgressTraitment SaveTraitment, RepEnvironment Environment, IDbConnection SqlLink, OperationWay Origin, bool Updated)
        {
            if (Id == 0)
                throw new Exception(LoadPack.Translate("L'opération n'a pas un ID valide : impossible de la mettre à jour dans la base !"));

            StringBuilder Req = new StringBuilder();
            bool HaveInstructions = true;

            if (F == OperationFlag.None && !Environment.Daemon.HaveChild)
                if (Environment.Daemon.IsTLR || Origin == OperationWay.OuterFromParent)
                    HaveInstructions = false;

            // Réalisé pour les attentes terminée ainsi que pour les C.I que l'ont ne sauras appliquer sur le système.
            if (HaveInstructions)
                Req.AppendFormat("UPDATE operations SET flag = '{0}', version = '{1}', maj = '{2}', rs = '{3}'", Convert.ToUInt32(F), V, StringSQL.FormatSQLDateTime(UT), Convert.ToInt32(RS));
            else
                Req.AppendFormat("UPDATE operations SET instruction = '', opsize = 0, flag = '{0}', version = '{1}', maj = '{2}', rs = '{3}'", Convert.ToUInt32(F), V, StringSQL.FormatSQLDateTime(UT), Convert.ToInt32(RS));
            // F is tested as a bit field, so any flag that contains the Erreur bit writes
            // LastError. In every other case erreur is set to null, which clears the error text of
            // a job that is no longer in error.
            if (((int)F & (int)OperationFlag.Erreur) == (int)OperationFlag.Erreur &&
                LastError != null && LastError != "")
            {
                Req.Append(", erreur = '");
                Req.Append(StringSQL.AddSlash(LastError));
                Req.Append("'");
            }
            else
                Req.Append(", erreur = null");
            Req.AppendFormat(" WHERE op_id = {0}", Id);
            SQLDirectReader Direct;
            // With no connection given, the statement runs on the daemon's SqlPool.
            if (SqlLink == null)
                Direct = new SQLDirectReader(Environment.Daemon.SqlPool, "", new SQLQuery(0, TypeQuery.NonQuery, Req.ToString()));
            else
                Direct = new SQLDirectReader(SqlLink, "", new SQLQuery(0, TypeQuery.NonQuery, Req.ToString()));
            // Same order as in _InsertBase: the row gets the earlier UT, and the object then takes
            // the current time.
            if (Updated)
                UT = DateTime.Now;
            Direct.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                if (SqlDataResult.SqlNbRowAltered == 0)
                    throw new UEG_Exception(CodeErreurSQL.NoInsert);
            });
            Direct.Execute(SaveTraitment);
        }

        /// <summary>
        /// Reading Instructions parses the stored text if needed, so this can throw the
        /// deserialization error.
        /// </summary>
        public void ComputeSecurity()
        {
            RS = ComputeSecurity(this.Instructions);
        }

        /// <summary>
        /// Keeps the highest security level by comparing enum values, and stops scanning as soon as
        /// FerCrypte is reached. A null or empty collection gives NonCrypte.
        /// </summary>
        public static VNWCrypting ComputeSecurity(Instructions Instrs)
        {
            VNWCrypting Max = VNWCrypting.NonCrypte;
            if (Instrs != null)
            {
                foreach (Instruction ltho in Instrs)
                {
                    VNWCrypting Sec = ltho.GetSecurity();
                    if (Sec > Max)
                    {
                        Max = Sec;
                        if (Max == VNWCrypting.FerCrypte)
                            return Max;
                    }
                }
            }
            else
                return VNWCrypting.NonCrypte;
            return Max;
        }
    }
}
