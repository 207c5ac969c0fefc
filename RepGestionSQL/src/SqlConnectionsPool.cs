/*
 * Hands out open database connections for one configured URL and keeps per-database state for
 * them: a schema cache, server-version flags and a small key/value table. GetConnection enters
 * _PoolAccessSyncObj, respects any exclusive lock, and reuses or creates a connection through
 * _FindAvailableConnection. AssureConnectionIsOK then opens it; on the first successful
 * ("original") connection it also checks the server version, raises the events, and loads the NUR
 * and the schema. Callers give connections back with Delock, which requeues them and signals
 * _PoolChangedEvent so waiting callers retry. Changing DbURL or calling CloseConnections drops
 * every connection and resets that state, so the next connection is treated as original again.
 */
namespace RepGestionSQL
{
	using System;
	using System.Collections;
	using System.Text;
	using System.IO;
	using System.Data.Common;
	using System.Data;

	using RepCommon;
	using TemplateObjet;

	using System.Threading;

	using logger;
	using LoadResources;

	using NetworkLayer;
	using NetworkLayer.Utilitaires;
	using VNWURL = NetworkLayer.Utilitaires.VNWURL;
	using System.Collections.Generic;


	public class SqlConnectionsPool : ISqlConnectionsPool
	{
		/// <summary>
		/// Copied from the OriginalSqlConnection handler's SGBDM_Can_Be_Updated; CloseConnections
		/// resets it to false.
		/// </summary>
		private bool _SGBDM_Can_Be_updated = false;
		private Version _Version_Actuelle = null;
		private Version _Version_A_Avoir = null;
		/// <summary>
		/// True while the server version is judged current. A recommended PostgreSQL version newer
		/// than the server's clears it, and the OriginalSqlConnection handler may override it.
		/// CloseConnections and SignalNoSGBDMUpdateWanted set it back to true.
		/// </summary>
		private bool _SGBDM_Ideal_Update = true;

		public bool Is_SGBDM_Updatable 
		{
			get
			{
				return _SGBDM_Can_Be_updated;
			}
		}

		public bool Is_SGBDM_Updated 
		{
			get
			{
				return _SGBDM_Ideal_Update;
			}
		}

		public Version Version_Actuelle
		{
			get
			{
				return _Version_Actuelle;
			}
		}

		public Version Version_A_Avoir
		{
			get
			{
				return _Version_A_Avoir;
			}
		}

		/// <summary>
		/// Raised once the schema has loaded on an original connection. The handler writes back
		/// EmergencyDone, SGBDM_Can_Be_Updated, SGBDM_ConsideredUpdate and CancelConnection, and
		/// the pool then reads them.
		/// </summary>
		public event OriginalSqlConnectionEventHandler OriginalSqlConnection;
		/// <summary>
		/// Raised before the NUR and schema are loaded; setting CancelConnection here aborts the
		/// connection with a CancelException.
		/// </summary>
		public event OriginalSqlConnectionEventHandler PrepareOriginalSqlConnection;

		public class OriginalSqlConnectionEventArgs
		{
			public ProgressTraitment ConnectionTraitment;
			public IDbConnection SqlConnection;
			public bool CancelConnection;
			public bool SGBDM_Can_Be_Updated;
			public bool SGBDM_ConsideredUpdate = true;
			public bool EmergencyAccepted;
			public bool EmergencyDone;
		}

		public delegate void OriginalSqlConnectionEventHandler(SqlConnectionsPool SqlPool, OriginalSqlConnectionEventArgs Args);


		/// <summary>
		/// Raised every time a physical connection is (re)opened, after any original-connection
		/// processing.
		/// </summary>
		public event NewSqlConnectionEventHandler NewSqlConnection;
		public delegate void NewSqlConnectionEventHandler(SqlConnectionsPool SqlPool, IDbConnection NewConnection);

		/// <summary>
		/// A value of 0 means no limit, as _FindAvailableConnection reads it. Writes lock
		/// _ConnectionsAll, like every other change to the pool lists.
		/// </summary>
		public int MaxConcurrentConnect
		{
			get
			{
				return _MaxConcurrentConnect;
			}
			set
			{
				lock (_ConnectionsAll)
				{
					_MaxConcurrentConnect = value;
				}
			}
		}
		public int NbActiveConnections
		{
			get
			{
				int nb;
				lock (_ConnectionsAll)
				{
					nb = _ConnectionsAll.Count;
				}
				return nb;
			}
		}
		/// <summary>
		/// Counts connections that are not idle in the queue; for example, 3 pooled with 1 queued
		/// gives 2 in use.
		/// </summary>
		public int NbUsedConnections
		{
			get
			{
				int nb;
				lock (_ConnectionsAll)
				{
					nb = _ConnectionsAll.Count - _ConnectionsAvailable.Count;
				}
				return nb;
			}
		}

		/// <summary>
		/// The getter returns a clone, so a caller's edits never reach the pool.
		/// </summary>
		public VNWURL DbURL
		{
			get
			{
				lock (_PoolAccessSyncObj)
				{
					if (_dbUrl!=null)
						return _dbUrl.Clone();
					else
						return new VNWURL();
				}
			}
			set
			{
				lock (_PoolAccessSyncObj)
				{
					VNWURL OldUrl = _dbUrl;
					// Drops all connections and the schema whenever the old URL is missing or has
					// no host, the new one is null, or the text differs. This forces
					// original-connection processing against the new target.
					if (OldUrl==null || value==null || OldUrl.Host=="" || OldUrl.ToString()!=value.ToString())
					{
						CloseConnections();
						InvalidateSchema();
					}
					// A null URL is stored as an empty VNWURL; its empty Host then makes
					// GetConnection throw.
					if (value==null)
						_dbUrl = new VNWURL();
					else
						_dbUrl = value;
				}
			}
		}
		public bool IsBaseOkay
		{
		  get
		  {
		    return _BaseIntegrityCheck;
		  }
		}

		/// <summary>
		/// -2 means not loaded, or the load failed. -1 is the default written when the database has
		/// no NUR row.
		/// </summary>
		private int _BDD_NUR = -2;
		public System.DateTime LastBackup
		{
			get
			{
				return _BDD_LAST_BACKUP;
			}
		}

		public System.DateTime LastRestore
		{
			get
			{
				return _BDD_LAST_RESTORE;
			}
		}

		private InfoTables _BaseSchema;
		/// <summary>
		/// Loads the schema lazily, borrowing a connection with a 10 s timeout. The lock stays held
		/// during the load; ReloadSchema locks the same object again, which Monitor allows on the
		/// same thread.
		/// </summary>
		public InfoTables BaseSchema
		{
			get
			{
				lock (_BaseSchemaSyncObject)
				{
					if (_BaseSchema==null)
						ReloadSchema(10000);
					return _BaseSchema;
				}
			}
		}

		/// <summary>
		/// Worked out again from the current URL on every read.
		/// </summary>
		public StringSQL.BaseType TypeBase
		{
			get
			{
				return StringSQL.GetConnectionType(_dbUrl);
			}
		}
		/// <summary>
		/// Bit flags, so both states can be set at once; each Signal method sets or clears only its
		/// own bit.
		/// </summary>
		[Flags()]
		public enum PoolerState
		{
			NoState = 0x0,
			ConversionError = 0x01,
			UpdatingSGBDM = 2,
		}
		private PoolerState _State;
		public PoolerState State
		{
			get
			{
				return _State;
			}
		}

		public string BDD_UID
		{
			get
			{
				return _BDD_UID;
			}
		}
		public int BDD_NUR
		{
			get
			{
				return _BDD_NUR;
			}
		}
		/// <summary>
		/// True only when the UID equals the marker that SetReloadBaseTag writes.
		/// </summary>
		public bool NeedToDownloadFromParent
		{
			get
			{
				if (_BDD_UID=="need-download")
					return true;
				else
					return false;
			}
		}
		/// <summary>
		/// Reads the top of the exclusive-lock stack, or 0 when no lock is held.
		/// </summary>
		public int ExclusiveLockProgress
		{
			get
			{
				lock (_LOCKING_CONTEXTS)
				{
					if (_LOCKING_CONTEXT!=null)
						return _LOCKING_CONTEXT.LockProgress;
					return 0;
				}
			}
		}
		public SqlMaintenanceOperation ExclusiveLockReason
		{
			get
			{
				lock (_LOCKING_CONTEXTS)
				{
					if (_LOCKING_CONTEXT!=null)
						return _LOCKING_CONTEXT.LockReason;
					return SqlMaintenanceOperation.NonLocked;
				}
			}
		}

	    //Pour les optimisations de base
		private int _MaxConcurrentConnect = 1;
		/// <summary>
		/// Milliseconds. This is the longest single wait between retries, so cancellation and
		/// timeouts are checked at least this often.
		/// </summary>
		private int _SeekCancelTimeOut = 500;
		/// <summary>
		/// Seconds, counted from when the connection was opened. An idle connection older than this
		/// is closed instead of reused.
		/// </summary>
		public int ConnectionLifeTime = 300;

		private VNWURL _dbUrl = new VNWURL();
		/// <summary>
		/// Idle connections, a subset of _ConnectionsAll. The three collections are changed
		/// together under the lock on _ConnectionsAll; the dictionary maps the provider object a
		/// caller holds back to its wrapper.
		/// </summary>
		private Queue<SqlConnectionsPool.SqlConnection> _ConnectionsAvailable = new Queue<SqlConnection>();
		private List<SqlConnection> _ConnectionsAll = new List<SqlConnection>();
		private Dictionary<IDbConnection, SqlConnection> _DbConnection2SqlConnection = new Dictionary<IDbConnection,SqlConnection>();
		
		private readonly object _BaseSchemaSyncObject = new Object();
		/// <summary>
		/// Auto-reset and initially signalled. It is set whenever a connection is returned, a lock
		/// is released or an attempt fails, so one waiting thread re-checks early instead of
		/// sleeping its whole slice.
		/// </summary>
		private readonly AutoResetEvent _PoolChangedEvent = new AutoResetEvent(true);

		/// <summary>
		/// Serialises handing out connections, taking exclusive locks and changing the URL.
		/// </summary>
		private readonly object _PoolAccessSyncObj = new Object();
		
		//Class de connection SQL

		private class SqlConnection
		{
			public readonly int Id;
			public readonly IDbConnection DbConnection;
			public bool InUse;
			public bool Emergency;

			public DateTime ConnectionDate = new DateTime(2000, 1, 1);

			/// <summary>
			/// Fallback planner settings, used until SauveOptimisation reads the server's values
			/// after an open.
			/// </summary>
			private int geqo_threshold = 12;
			private int join_collapse_limit = 8;
			private int from_collapse_limit = 8;

			public SqlConnection(int Id, IDbConnection DbConnection)
			{
				this.Id = Id;
				this.DbConnection = DbConnection;
			}

			public override string ToString()
			{
				return String.Format("Connexion SQL : {0}, InUse = {1}", DbConnection.ConnectionString, InUse);
			}

			
			/// <summary>
			/// Reads the PostgreSQL planner settings with SHOW so that RestaureOptimisation can
			/// return to them after SetOptimisation changed the session. The connection must
			/// already be open.
			/// </summary>
			internal void SauveOptimisation()
			{
				IDbCommand cmd = DbConnection.CreateCommand();
				cmd.CommandText = "SHOW geqo_threshold;";
				geqo_threshold = Convert.ToInt32(cmd.ExecuteScalar());

				cmd = DbConnection.CreateCommand();
				cmd.CommandText = "SHOW join_collapse_limit;";
				join_collapse_limit = Convert.ToInt32(cmd.ExecuteScalar());

				cmd = DbConnection.CreateCommand();
				cmd.CommandText = "SHOW from_collapse_limit;";
				from_collapse_limit = Convert.ToInt32(cmd.ExecuteScalar());
			}

			/// <summary>
			/// Changes these settings only for this session; each value is formatted into the SET
			/// statement as an integer.
			/// </summary>
			public void SetOptimisation(int geqo_threshold, int join_collapse_limit, int from_collapse_limit)
			{
				IDbCommand cmd = DbConnection.CreateCommand();
				cmd.CommandText = String.Format("SET geqo_threshold = {0}", geqo_threshold);
				cmd.ExecuteNonQuery();

				cmd = DbConnection.CreateCommand();
				cmd.CommandText = String.Format("SET join_collapse_limit = {0}", join_collapse_limit);
				cmd.ExecuteNonQuery();

				cmd = DbConnection.CreateCommand();
				cmd.CommandText = String.Format("SET from_collapse_limit = {0}", from_collapse_limit);
				cmd.ExecuteNonQuery();
			}

			public void RestaureOptimisation()
			{
				IDbCommand cmd = DbConnection.CreateCommand();
				cmd.CommandText = String.Format("SET geqo_threshold = {0}", geqo_threshold);
				cmd.ExecuteNonQuery();

				cmd = DbConnection.CreateCommand();
				cmd.CommandText = String.Format("SET join_collapse_limit = {0}", join_collapse_limit);
				cmd.ExecuteNonQuery();

				cmd = DbConnection.CreateCommand();
				cmd.CommandText = String.Format("SET from_collapse_limit = {0}", from_collapse_limit);
				cmd.ExecuteNonQuery();
			}
		}
		//FIN Class SqlConnection
		
				
		private string _BDD_UID = "";
		private System.DateTime _BDD_LAST_BACKUP = new DateTime(1999,1,1);
		private System.DateTime _BDD_LAST_RESTORE = new DateTime(1999,1,1);

		private bool _BaseIntegrityCheck = true;


		/// <summary>
		/// Waits with no timeout and without emergency tolerance.
		/// </summary>
		public IDbConnection GetConnection(ProgressTraitment ConnectTraitment)
		{
			IDbConnection DbConnection = GetConnection(ConnectTraitment, -1, false);
			if (DbConnection==null)
				throw new UEG_Exception(16777252);

			return DbConnection;
		}

		/// <summary>
		/// Lets a schema-load failure during original-connection processing pass, so the connection
		/// is still returned.
		/// </summary>
		public IDbConnection GetEmergencyConnection(ProgressTraitment ConnectTraitment)
		{
			IDbConnection DbConnection = GetConnection(ConnectTraitment, -1, true);
			if (DbConnection==null)
				throw new UEG_Exception(16777252);

			return DbConnection;
		}
		/// <summary>
		/// Dequeues idle connections in FIFO order, closing any that are too old or already closed,
		/// and returns the first usable one marked in use. If none is usable and the pool is below
		/// the limit, it creates a new unopened wrapper; AssureConnectionIsOK opens it later. It
		/// returns null at the limit; for example, with a maximum of 2 and 2 pooled connections
		/// both in use, the caller has to wait.
		/// </summary>
		private SqlConnection _FindAvailableConnection()
		{
			lock (_ConnectionsAll)
			{
				while (_ConnectionsAvailable.Count>0)
				{
					SqlConnection Connection = _ConnectionsAvailable.Dequeue();
					TimeSpan Duration = DateTime.Now - Connection.ConnectionDate;
					if (Duration.TotalSeconds>ConnectionLifeTime || Connection.DbConnection.State == ConnectionState.Closed)
					{
						Close(Connection);
					}
					else
					{
						Connection.InUse = true;
						return Connection;
					}
				}
				// Takes the _ConnectionsAll lock again through the property, which is allowed
				// because Monitor is reentrant.
				int NbExistingConnections = NbActiveConnections;
				if (_MaxConcurrentConnect==0 || NbExistingConnections<_MaxConcurrentConnect)
				{
					SqlConnection NewConnection = new SqlConnection(NbExistingConnections, StringSQL.CreateConnection(_dbUrl));
					NewConnection.InUse = true;
					_ConnectionsAll.Add(NewConnection);
					_DbConnection2SqlConnection.Add(NewConnection.DbConnection, NewConnection);
					return NewConnection;
				}
			}
			return null;
		}
		/// <summary>
		/// Connections that did not come from this pool, or were already removed, are ignored.
		/// </summary>
		public virtual void Close(IDbConnection SqlConnection)
		{
			lock (_ConnectionsAll)
			{
				if (_DbConnection2SqlConnection.ContainsKey(SqlConnection))
				{
					Close(_DbConnection2SqlConnection[SqlConnection]);
				}
			}
		}

		/// <summary>
		/// Fermeture d'une connexion.
		/// </summary>
		private void Close(SqlConnection Connection)
		{
			// Delock first clears the in-use mark and wakes waiters. The wrapper is then removed
			// from the list and map and the provider connection closed. Errors are swallowed so
			// that failure paths calling this can carry on.
			lock (_ConnectionsAll)
			{
				try
				{
					Delock(Connection.DbConnection);

					_ConnectionsAll.Remove(Connection);
					_DbConnection2SqlConnection.Remove(Connection.DbConnection);
					Connection.InUse = false;
					
					Connection.DbConnection.Close();
				}
				catch {}
			}
		}
		/// <summary>
		/// Assurance qu'une connexion donnée est ouverte
		/// </summary>
		private void AssureConnectionIsOK(ProgressTraitment ConnectTraitment, SqlConnection Connection, bool EmergencyAccepted)
		{
			if (Connection.DbConnection.State == ConnectionState.Broken || Connection.DbConnection.State == ConnectionState.Closed)
			{
				RensarenLogs.logs.AddDebugMsg(LoadPack.StringFormat("Nouvelle connexion SQL sur «{0}»", _dbUrl.ToSecureString()));

				try
				{
					// Closing before reopening resets a Broken connection; errors are ignored
					// here.
					Connection.DbConnection.Close();
				}
				catch {}
				
				Connection.DbConnection.Open();

				Connection.SauveOptimisation();

				if (_DoOriginalConnection)
				{
					if (Connection.DbConnection is DbConnection)
					{
						Version BaseVersionOk = null;
						Version BaseVersionInBase = null;


						try
						{
							StringSQL.BaseType baseType = StringSQL.GetConnectionType(_dbUrl);

						  // Only PostgreSQL8 URLs get the version check. For other types both
						  // versions stay null and the up-to-date flag is left as it was.
						  if(baseType==StringSQL.BaseType.PostgreSQL8)
						  {
                BaseVersionOk = LoadPack.PostgreSQL_Conseillee;
                // Splits on space, dot, comma and semicolon and uses up to four parts; for
                // example, "8.1.4" gives Version(8,1,4). If a part that is used is not numeric,
                // Convert throws, a warning is logged and the server version stays null.
                string[] versions = ((DbConnection)Connection.DbConnection).ServerVersion.Split(new char[] {' ', '.', ',', ';'});
                if (versions.Length>3)
						      BaseVersionInBase = new Version(Convert.ToInt32(versions[0]), Convert.ToInt32(versions[1]), Convert.ToInt32(versions[2]), Convert.ToInt32(versions[3]));
						    else if (versions.Length>2)
						      BaseVersionInBase = new Version(Convert.ToInt32(versions[0]), Convert.ToInt32(versions[1]), Convert.ToInt32(versions[2]));
						    else if (versions.Length>1)
						      BaseVersionInBase = new Version(Convert.ToInt32(versions[0]), Convert.ToInt32(versions[1]));
						  }
						}
						catch (Exception e)
						{
							RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Impossible de rétribuer la version du serveur SQL !"), e));
						}

						// Can only clear the flag. For example, recommended 8.2 against server
						// 8.1.4: majors are equal and minor 2 > 1, so the flag becomes false.
						if (BaseVersionOk!=null && BaseVersionInBase!=null)
						{
							if (BaseVersionOk>BaseVersionInBase)
								_SGBDM_Ideal_Update = false;
						}
						// Stored even when null, so the properties show the result of the latest
						// original connection.
						_Version_Actuelle = BaseVersionInBase;
						_Version_A_Avoir  = BaseVersionOk;
					}
					else
					{
						// Connections that are not DbConnection have no readable server version
						// and are treated as up to date.
						_SGBDM_Ideal_Update = true;
					}

					OriginalSqlConnectionEventArgs Args = new OriginalSqlConnectionEventArgs();
					Args.ConnectionTraitment = ConnectTraitment;
					Args.SqlConnection = Connection.DbConnection;
					Args.SGBDM_ConsideredUpdate = _SGBDM_Ideal_Update;
					// Starts false; only the OriginalSqlConnection handler can set it.
					Args.SGBDM_Can_Be_Updated = false;
					Args.EmergencyAccepted = EmergencyAccepted;

					if (PrepareOriginalSqlConnection != null)
					{
						PrepareOriginalSqlConnection(this, Args);
					}

					if (Args.CancelConnection)
						throw new CancelException(true);

					// A successful original connection clears any conversion error signalled
					// before.
					_State &= ~PoolerState.ConversionError;
					
					RensarenLogs.logs.AddDebugMsg(LoadPack.Translate("Connexion SQL originale, chargement du schéma..."));

					try
					{
						// Reads BDDNUR, inserting "-1" if the row is missing. Any failure,
						// including a non-numeric value, leaves -2.
						_BDD_NUR = Convert.ToInt32(GetInternalDataValue(
							ConnectTraitment, Connection.DbConnection,
							InternalDataTypes.BddNUR, "-1"));
					}
					catch (Exception e)
					{
						_BDD_NUR = -2;
						RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Erreur au chargement du NUR de la base"), e));
					}


                    // ReloadSchema clears the cache before loading, so after a tolerated failure
                    // in emergency mode the schema stays null and is loaded lazily later.
                    try
                    {
                        ReloadSchema(Connection.DbConnection);
                    }
                    catch
                    {
                        if (!EmergencyAccepted)
                            throw;
                    }

					
					if (OriginalSqlConnection != null)
					{
						OriginalSqlConnection(this, Args);

						// An emergency connection is closed when given back, and it leaves
						// _DoOriginalConnection true, so the next open repeats these steps.
						Connection.Emergency = Args.EmergencyDone;

						_SGBDM_Can_Be_updated = Args.SGBDM_Can_Be_Updated;
						_SGBDM_Ideal_Update = Args.SGBDM_ConsideredUpdate;
						if (Args.CancelConnection)
							throw new CancelException(true);
					}
					if (!Connection.Emergency)
						_DoOriginalConnection = false;
				}

				if (this.NewSqlConnection != null)
				{
					NewSqlConnection(this, Connection.DbConnection);
				}

				// Set only after a successful open, so ConnectionLifeTime counts from the open and
				// not from the last use.
				Connection.ConnectionDate = System.DateTime.Now;
			}
		}


		/// <summary>
		/// True until a non-emergency original connection succeeds; CloseConnections sets it again.
		/// </summary>
		private bool _DoOriginalConnection = true;
		public IDbConnection GetConnection(ProgressTraitment ConnectTraitment, int TimeOut)
		{
			return GetConnection(ConnectTraitment, TimeOut, false);
		}

		/// <summary>
		/// Retries until a connection is returned. Each pass checks for cancellation and enters the
		/// pool monitor (cancellable, timed, or blocking when TimeOut is -1). It then checks the
		/// host and the exclusive lock and tries to find and open a connection. If that fails, it
		/// leaves the monitor, signals, waits one slice and tries again. Errors inside the attempt
		/// are wrapped; cancellation before the attempt and the final timeout are thrown as they
		/// are.
		/// </summary>
		public IDbConnection GetConnection(ProgressTraitment ConnectTraitment, int TimeOut, bool EmergencyAccepted)
		{
			DateTime StartTraitment = DateTime.Now;

			while (true)
			{
				if (ConnectTraitment!=null)
					ConnectTraitment.CancelCheck();

				try
				{
					SqlConnection Connection = null;

					if (ConnectTraitment != null)
					{
						if (!ConnectTraitment.CancelableEnterMonitor(_PoolAccessSyncObj, TimeOut))
							throw new TimeoutException();
					}
					else
					{
						//Lock qui ne peut pas être annulé.
						if (TimeOut == -1)
							Monitor.Enter(_PoolAccessSyncObj);
						else
						{
							if (!Monitor.TryEnter(_PoolAccessSyncObj, TimeOut))
								throw new TimeoutException();
						}
					}

					try
					{
						if (_dbUrl.Host=="")
							throw new UEG_Exception(33554570);

						SqlAccessLockContext LockingContext;
						lock (_LOCKING_CONTEXTS)
						{
							LockingContext = _LOCKING_CONTEXT;
						}
						// Only the thread holding the exclusive lock, or any thread when there is
						// none, may take connections.
						if (LockingContext==null || LockingContext.LockingThread==Thread.CurrentThread)
						{
							Connection = _FindAvailableConnection();
							if (Connection != null)
							{
								try
								{
									AssureConnectionIsOK(ConnectTraitment, Connection, EmergencyAccepted);
								}
								catch
								{
									// Removing the wrapper that failed to open keeps it from
									// counting against MaxConcurrentConnect.
									Close(Connection);
									throw;
								}

								return Connection.DbConnection; // Sortie de boucle !!!
							}
						}
					}
					finally 
					{
                        //Fin de sortie obligatoire avant le Set() de PoolChangedEvent
                        Monitor.Exit(_PoolAccessSyncObj);
					}
                    // Reached only when no connection was handed out.
                    _PoolChangedEvent.Set();

				}
				catch (Exception e)
				{
					// Names the server in the wrapped error; for example, host "db" with port 5432
					// gives "db:5432", and port 0 gives just "db".
					string svr = _dbUrl.Host;
					if (_dbUrl.Port>0)
						svr = svr + ":" + _dbUrl.Port.ToString();
					throw new UEG_Exception(e, 16777251, svr);
				}
				
				//On attend le changement ou le délai
				int SeekWait = _SeekCancelTimeOut;
				if (TimeOut!=-1)
				{
					TimeSpan Duration = DateTime.Now-StartTraitment;
					SeekWait = TimeOut - (int)Duration.TotalMilliseconds;
					if (SeekWait<=0)
						throw new TimeoutException();
					if (SeekWait>_SeekCancelTimeOut)
						SeekWait = _SeekCancelTimeOut;
				}
				_PoolChangedEvent.WaitOne(SeekWait, false);
			}
		}

		//Gestion des verrous d'exclusivité de la base
		public SqlAccessLockContext ObtainExclusiveAccess(ProgressTraitment LockTraitment, IDbConnection SqlConnection, SqlMaintenanceOperation Reason, string Explain)
		{
			return ObtainExclusiveAccess(LockTraitment, SqlConnection, Reason, Explain, -1);
		}
		/// <summary>
		/// Pushes a new lock context and closes every other pooled connection, idle or in use,
		/// keeping only SqlConnection. The same thread may nest locks, and other threads retry
		/// until the stack is empty. Pass the returned context to ReleaseExclusiveAccess.
		/// </summary>
		public SqlAccessLockContext ObtainExclusiveAccess(ProgressTraitment LockTraitment, IDbConnection SqlConnection, SqlMaintenanceOperation Reason, string Explain, int TimeOut)
		{
			SqlAccessLockContext LockingContext = new SqlAccessLockContext(Reason, Explain);

			DateTime StartTraitment = DateTime.Now;

			while (true)
			{
				if (LockTraitment!=null)
				{
					if (!LockTraitment.CancelableEnterMonitor(_PoolAccessSyncObj, TimeOut))
						throw new TimeoutException();
				}
				else
				{
					//Lock qui ne peut pas être annulé.
					if (TimeOut == -1)
						Monitor.Enter(_PoolAccessSyncObj);
					else
					{
						if (!Monitor.TryEnter(_PoolAccessSyncObj, TimeOut))
							throw new TimeoutException();
					}
				}
				try
				{
					lock (_LOCKING_CONTEXTS)
					{
						if (_LOCKING_CONTEXT==null || _LOCKING_CONTEXT.LockingThread==Thread.CurrentThread)
						{
							_LOCKING_CONTEXTS.Push(LockingContext);
							_LOCKING_CONTEXT = LockingContext;

							// Iterates over a copy, because Close removes entries from
							// _ConnectionsAll and changing a list during foreach throws.
							foreach(SqlConnection Connection in _ConnectionsAll.ToArray())
							{
								if (Connection.DbConnection!=SqlConnection)
								{
									Close(Connection);
								}
							}
							
							return LockingContext; // Sortie de boucle !!!
						}
					}
				}
				finally 
				{
					Monitor.Exit(_PoolAccessSyncObj);
				}
				//On attend le changement ou le délai
				int SeekWait = _SeekCancelTimeOut;
				if (TimeOut!=-1)
				{
					TimeSpan Duration = DateTime.Now-StartTraitment;
					SeekWait = TimeOut - (int)Duration.TotalMilliseconds;
					if (SeekWait<=0)
						throw new TimeoutException();
					if (SeekWait>_SeekCancelTimeOut)
						SeekWait = _SeekCancelTimeOut;
				}
				_PoolChangedEvent.WaitOne(SeekWait, false);
			}
		}

		private readonly Stack<SqlAccessLockContext> _LOCKING_CONTEXTS = new Stack<SqlAccessLockContext>();
		private SqlAccessLockContext _LOCKING_CONTEXT;
		/// <summary>
		/// Pops the top context, whichever one was passed in, and makes the next one current.
		/// Calling it with no lock held throws. The signal lets a blocked thread retry.
		/// </summary>
		public void ReleaseExclusiveAccess(SqlAccessLockContext Context)
		{
			lock (_LOCKING_CONTEXTS)
			{
				if (_LOCKING_CONTEXTS.Count<1)
					throw new Exception(LoadPack.Translate("Aucun de verrouillage en cours !"));
				_LOCKING_CONTEXTS.Pop();
				if (_LOCKING_CONTEXTS.Count>0)
					_LOCKING_CONTEXT = _LOCKING_CONTEXTS.Peek();
				else
					_LOCKING_CONTEXT = null;
			}
			_PoolChangedEvent.Set();
		}

		public void InvalidateSchema()
		{
			lock (_BaseSchemaSyncObject)
			{
				_BaseSchema = null;
			}
		}

		/// <summary>
		/// On failure, marks the base as not intact only when GetBaseIntegrity blames the base
		/// itself, then rethrows.
		/// </summary>
		public void ReloadSchema(IDbConnection SqlConnection)
		{
			try
			{
				lock (_BaseSchemaSyncObject)
				{
					InvalidateSchema();
					_BaseSchema = InfoTables.GetShema(SqlConnection);
				}

			}
			catch (Exception e)
			{
				if (GetBaseIntegrity(e, SqlConnection))
					SetBaseIntegrity(false);
				throw;
			}
		}

		//La base peut ne pas être exigente pour certains cas.
		//Par exemple : les connexions réseau...
		public bool GetBaseIntegrity(Exception ex, IDbConnection SqlConnection)
		{
			Exception e = ex;
			bool BaseIntegrityCheck = (SqlConnection.State & ConnectionState.Broken) != ConnectionState.Broken
				&& SqlConnection.State != ConnectionState.Closed;

			while (e!=null)
			{
				//Il faut pas vérifier l'intégrité de la base quand 
				//Un commande CANCEL (user appuis sur escape)
				//Quand quelque chose empeche la connexion !
				if (e is UEG_Exception && ((UEG_Exception)e).UError.IdErr == 16777251)
				{
					BaseIntegrityCheck = false;
					break;
				}
				if (e is CancelException)
				{
					BaseIntegrityCheck = false;
					break;
				}
				e = e.InnerException;
			}

			return BaseIntegrityCheck;
		}
		public void ReloadSchema(int Timeout)
		{
			ReloadSchema(new ProgressTraitment(), Timeout);
		}

		/// <summary>
		/// Borrows a connection for the load and always gives it back through Delock, even when the
		/// load throws.
		/// </summary>
		public void ReloadSchema(ProgressTraitment LoadTraitment, int Timeout)
		{
			IDbConnection SqlConnection = GetConnection(LoadTraitment, Timeout);
			try
			{
				ReloadSchema(SqlConnection);
			}
			finally
			{
				Delock(SqlConnection);
			}
		}

		/// <summary>
		/// Gives a connection back. Unknown, null or not-in-use connections are ignored, so a
		/// second Delock does nothing. Emergency connections are closed instead of queued. The
		/// event is signalled in every case.
		/// </summary>
		public void Delock(IDbConnection Connection)
		{
			if (Connection==null)
				return;

			lock (_ConnectionsAll)
			{
				if (_DbConnection2SqlConnection.ContainsKey(Connection))
				{
					SqlConnection SqlConnection = _DbConnection2SqlConnection[Connection];
					if (SqlConnection!=null && SqlConnection.InUse)
					{
						SqlConnection.InUse = false;
						if (SqlConnection.Emergency)
						{
							Close(SqlConnection);
						}
						else
						{
							_ConnectionsAvailable.Enqueue(SqlConnection);
						}
					}
				}
			}
			_PoolChangedEvent.Set();
		}

		/// <summary>
		/// Under the pool monitor, so nothing is handed out meanwhile, it closes every provider
		/// connection, clears all three collections and resets the per-database state. Connections
		/// still held by callers are no longer known, so later Delock or Close calls on them are
		/// ignored. Errors are swallowed.
		/// </summary>
		public void CloseConnections()
		{
			lock (_PoolAccessSyncObj)
			{
				try
				{
					lock (_ConnectionsAll)
					{
						if (_ConnectionsAll.Count > 0)
						{
							RensarenLogs.logs.AddDebugMsg(LoadPack.Translate("Fermeture des liens SQL !"));
							foreach (SqlConnection Connection in _ConnectionsAll)
							{
								try
								{
									Connection.DbConnection.Close();
								}
								catch {}
							}
							_ConnectionsAvailable.Clear();
							_DbConnection2SqlConnection.Clear();
							_ConnectionsAll.Clear();
						}
					}
					InvalidateSchema();
					_SetBaseUID("");
					SetBaseIntegrity(true);
					_SGBDM_Can_Be_updated = false;
					_SGBDM_Ideal_Update = true;
					_DoOriginalConnection = true;
				}
				catch {}
			}
		}

		/// <summary>
		/// Sends 8 random bytes as Base64 (12 characters, with no quote) in a SELECT and returns
		/// true only when the same text comes back. Any error gives false.
		/// </summary>
		public bool TestConnector(ProgressTraitment Traitment, IDbConnection Connection)
		{
			bool isOk = false;
			System.Security.Cryptography.RandomNumberGenerator rr;
			rr = System.Security.Cryptography.RandomNumberGenerator.Create();

			byte[] rrbyte = new byte[8];
			rr.GetBytes(rrbyte);
			string challenge = Convert.ToBase64String(rrbyte);

			try
			{
				SQLDirectReader SqlReader = new SQLDirectReader(Connection, String.Format("SELECT '{0}'", challenge));
				SqlReader.DatasTraitment +=delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						if (SqlDataResult.DataReader.GetString(0) == challenge)
							isOk = true;
					}
				};
				SqlReader.Execute(Traitment);
			}
			catch { }

			return isOk;
		}

		/// <summary>
		/// Matches substrings case-insensitively; for example, "canceling statement due to
		/// statement timeout" contains "timeout" and returns true.
		/// </summary>
		public bool IsSGBDMOverloaded(DbException e)
		{
			String msg = e.Message.ToLower();
			if (msg.Contains("timeout") || //timeout général
				msg.Contains("deadlock") || //timeout spécial postgreSQL
				msg.Contains("could not read block") || //Une tâche est trop lourde...
				msg.Contains("canceling statement due") || //On a atteint le time out des accès à la base. (set statement_timeout)
				msg.Contains("permission denied") || //MSSQLSERVER n'a pas le droit de lire le ficher
				msg.Contains("invalid block")) //MSSQLSERVER n'a pas le ficher voulu
				return true;

			return false;
		}
		/// <summary>
		/// Looks for a DbException inside the exception through UEG_Exception.ContainsDbError; if
		/// there is none, the answer is false.
		/// </summary>
		public bool IsSGBDMOverloaded(Exception e)
		{
			DbException SqlErr = UEG_Exception.ContainsDbError(e);
			if (SqlErr != null)
			{
				return IsSGBDMOverloaded(SqlErr);
			}

			return false;
		}

		/// <summary>
		/// Stores "recommended version/product release" under SGBDM_NO_UPDATE and treats the server
		/// as up to date for this session.
		/// </summary>
		public void SignalNoSGBDMUpdateWanted(ProgressTraitment SignalTraitment, IDbConnection SqlConnection)
		{
			SetInternalDataValue(SignalTraitment, SqlConnection, InternalDataTypes.StopAskSGBDMUpdateAsk, _Version_A_Avoir.ToString() + "/" + LoadPack.ProductRelease);
			_SGBDM_Ideal_Update = true;
		}

		//Ces méthodes ne sont utilisées que pour gerer l'upgrade en deux temps de la base de donnée
		//pour le passage de postgreSQL7 à postgreSQL8. bof...
		public void SignalSGBDMLockForUpdate(bool Block)
		{
			if (Block)
				_State |= PoolerState.UpdatingSGBDM;
			else
				_State &= ~PoolerState.UpdatingSGBDM;
		}

		/// <summary>
		/// Cette méthode est utilisé par l'objet DataLoader pour indiquer que la dernière synchro
		/// c'est mal passée par rapport aux datas eg : Opération virtuel non croisée...
		/// </summary>
		public void SignalConversionError()
		{
			_State |= PoolerState.ConversionError;
		}

		public void _SetBaseUID(string BaseUID)
		{
			_BDD_UID = BaseUID;
		}

		/// <summary>
		/// Returns false only when the inner exception is a DbException classified as
		/// UndefinedTable. Other inner DbExceptions are rethrown without the wrapper. Errors with
		/// no inner exception, or a non-database one, still give true.
		/// </summary>
		public bool TestTable(ProgressTraitment TestTraitment, IDbConnection SqlConnection, string TableName)
		{
			try
			{
				SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection, "SELECT * FROM " + TableName + " LIMIT 1");
				SqlReader.Execute(TestTraitment);
			}
			catch (Exception erreur)
			{
				if (erreur.InnerException!=null)
				{
					erreur = erreur.InnerException;
					if (erreur is DbException)
					{
						if (StringSQL.GetSqlCommonError((DbException)erreur)==StringSQL.SqlCommonError.UndefinedTable)
						{
							return false;
						}
						else
						{
							throw erreur;
						}
					}
				}
			}
			return true;
		}

		private object _InternalValueSyncObj = new object();
		/// <summary>
		/// Creates the key/value table if TestTable cannot find it; PostgreSQL folds the unquoted
		/// name to lower case, which matches the name tested. The two reads then insert the default
		/// backup and restore values if missing and load the cached dates.
		/// </summary>
		public void AssureInternalConfigTableExists(ProgressTraitment CheckTraitment, IDbConnection SqlConnection)
		{
			lock (_InternalValueSyncObj)
			{
				if (TestTable(CheckTraitment, SqlConnection, "internaldatas") == false)
				{
					IDbCommand SqlCmd = SqlConnection.CreateCommand();
					SqlCmd.CommandText = "CREATE TABLE InternalDatas (data_name VARCHAR(255) NOT NULL, data_value VARCHAR(255) NOT NULL, PRIMARY KEY(data_name))";
					SqlCmd.ExecuteNonQuery();
				}
				GetInternalDataValue(CheckTraitment, SqlConnection, InternalDataTypes.LastBackup, "2000-01-01 00:00:00");
				GetInternalDataValue(CheckTraitment, SqlConnection, InternalDataTypes.LastRestore, StringSQL.FormatSQLDateTime(DateTime.Now));
			}
		}

		public enum InternalDataTypes
		{
			TagBase,
			StopAskSGBDMUpdateAsk,
			BddNUR,
			LastBackup,
			LastRestore,
			LastSyncBDD,
			LastSyncRepMap,
			CleanRepMap,
			UpgradeDb,
		}

		/// <summary>
		/// These strings are the stored data_name keys. Changing one would hide existing rows and
		/// make the next read insert the default.
		/// </summary>
		private string GetKeyFromInternalDataTypes(InternalDataTypes Type)
		{
			switch (Type)
			{
				case InternalDataTypes.TagBase:
					return "BDDTAG";
				case InternalDataTypes.StopAskSGBDMUpdateAsk:
					return "SGBDM_NO_UPDATE";
				case InternalDataTypes.BddNUR:
					return "BDDNUR";
				case InternalDataTypes.LastBackup:
					return "LAST_BACKUP";
				case InternalDataTypes.LastRestore:
					return "LAST_RESTORE";
				case InternalDataTypes.LastSyncBDD:
					return "LAST_SYNC";
				case InternalDataTypes.LastSyncRepMap:
					return "LAST_SYNC_REPMAP";
				case InternalDataTypes.CleanRepMap:
					return "CLEANED_REPMAP";
				case InternalDataTypes.UpgradeDb:
				  return "UPGRADEDB";
				default:
					// Any enum value without a key is rejected.
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Only the backup and restore dates are cached; other types are ignored.
		/// </summary>
		private void _AffectCacheValues(InternalDataTypes Type, string Value)
		{
			switch (Type)
			{
				case InternalDataTypes.LastBackup:
					_BDD_LAST_BACKUP = StringSQL.FromSQLDateTime(Value);
					break;
				case InternalDataTypes.LastRestore:
					_BDD_LAST_RESTORE = StringSQL.FromSQLDateTime(Value);
					break;
			}
		}
		/// <summary>
		/// Get-or-create: returns the stored value if a row exists, otherwise inserts DefaultValue
		/// and returns it, caching either result. The lock stops two threads from both inserting
		/// the same missing key.
		/// </summary>
		public string GetInternalDataValue(ProgressTraitment GetTraitment, IDbConnection SqlConnection, InternalDataTypes Type, string DefaultValue)
		{
			lock (_InternalValueSyncObj)
			{
				string Key = GetKeyFromInternalDataTypes(Type);

				string Requete = String.Format("SELECT data_value FROM InternalDatas WHERE data_name = '{0}'", Key);

				SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection, Requete);
				// Cleared before Execute, so a value present afterwards is taken as the stored
				// value.
				SqlReader.ContextReturnData = null;
				SqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadScalarDataTraitment);
				SqlReader.Execute(GetTraitment);
				if (SqlReader.ContextReturnData != null)
				{
					string Valeur = Convert.ToString(SqlReader.ContextReturnData);
					_AffectCacheValues(Type, Valeur);
					return Valeur;
				}

				SQLDirectReader SqlReaderInsert = new SQLDirectReader(SqlConnection, new SQLQuery[] 
				{
					new SQLQuery(0, TypeQuery.NonQuery, String.Format("INSERT INTO InternalDatas (data_name, data_value) VALUES ('{0}', '{1}')", Key, StringSQL.AddSlash(DefaultValue))) 
				});
				SqlReaderInsert.Execute(GetTraitment);
				_AffectCacheValues(Type, DefaultValue);
				return DefaultValue;
			}
		}

		/// <summary>
		/// Reads first with Value as the default. If the row was missing, that read already inserts
		/// Value and the method returns. For example, a key holding "A" set to "B" reads "A", then
		/// updates the row to "B" and caches "B".
		/// </summary>
		public void SetInternalDataValue(ProgressTraitment SetTraitment, IDbConnection SqlConnection, InternalDataTypes Type, string Value)
		{
			lock (_InternalValueSyncObj)
			{
				if (GetInternalDataValue(SetTraitment, SqlConnection, Type, Value) == Value)
					return;

				string Key = GetKeyFromInternalDataTypes(Type);

				IDbCommand SqlCmd = SqlConnection.CreateCommand();
				SqlCmd.CommandText = String.Format("UPDATE InternalDatas SET data_value = '{1}' WHERE data_name = '{0}'", Key, StringSQL.AddSlash(Value));
				SqlCmd.ExecuteNonQuery();

				SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection, new SQLQuery[] 
				{
					new SQLQuery(0, TypeQuery.NonQuery, String.Format("UPDATE InternalDatas SET data_value = '{1}' WHERE data_name = '{0}'", Key, StringSQL.AddSlash(Value))) 
				});
				SqlReader.Execute(SetTraitment);
				_AffectCacheValues(Type, Value);
			}
		}

		/// <summary>
		/// Persists the tag and mirrors it into the in-memory UID that BDD_UID returns.
		/// </summary>
		public void ChangeBDDTag(ProgressTraitment ChangeTraitment, IDbConnection SqlConnection, string NewTag)
		{
			SetInternalDataValue(ChangeTraitment, SqlConnection, InternalDataTypes.TagBase, NewTag);
			_SetBaseUID(NewTag);
		}

		/// <summary>
		/// Writes the marker that makes NeedToDownloadFromParent true and marks the base as not
		/// intact.
		/// </summary>
		public void SetReloadBaseTag(ProgressTraitment ChangeTraitment, IDbConnection SqlConnection)
		{
			ChangeBDDTag(ChangeTraitment, SqlConnection, "need-download");
			_BaseIntegrityCheck = false;
		}

		public void SetBaseIntegrity(bool baseIntegrity)
		{
			_BaseIntegrityCheck = baseIntegrity;
		}

		/// <summary>
		/// Looks up the wrapper under the lock but runs the SET statements outside it. Connections
		/// not in the pool are ignored. Pair with RestaureOptimisation.
		/// </summary>
		public void SetOptimisation(IDbConnection SqlConnection, int geqo_threshold, int join_collapse_limit, int from_collapse_limit)
		{
			SqlConnection Connection = null;

			lock (_ConnectionsAll)
			{
				if (_DbConnection2SqlConnection.ContainsKey(SqlConnection))
				{
					Connection = _DbConnection2SqlConnection[SqlConnection];
				}
			}

			if(Connection!=null)
			{
				Connection.SetOptimisation(geqo_threshold, join_collapse_limit, from_collapse_limit);
			}
		}

		/// <summary>
		/// Sets back the values SauveOptimisation read when this connection was opened; connections
		/// not in the pool are ignored.
		/// </summary>
		public void RestaureOptimisation(IDbConnection SqlConnection)
		{
			SqlConnection Connection = null;

			lock (_ConnectionsAll)
			{
				if (_DbConnection2SqlConnection.ContainsKey(SqlConnection))
				{
					Connection = _DbConnection2SqlConnection[SqlConnection];
				}
			}

			if(Connection!=null)
			{
				Connection.RestaureOptimisation();
			}
		}
	}

}
