using System;
using System.Collections.Generic;

using System.Text;

using System.Security;

using System.Data.Common;
using System.Data;

using System.ComponentModel.Design;
using TemplateObjet;
using logger;

using System.Net.Sockets;
using System.Runtime.CompilerServices;


namespace RepGestionSQL
{
    /// <summary>
    /// Fournit plusieurs requettes sql pour assurer une lecture optimisée
    /// </summary>
    public class SQLDirectReader : ProgressTraitment, ISqlConnectionUser
    {
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private bool _TryToDoNotPreloadReader = false;
        public bool TryToDoNotPreloadReader { get { return _TryToDoNotPreloadReader; } set { _TryToDoNotPreloadReader = value; } }

        /// <summary>
        /// Obtient l'objet permettant d'utiliser des connection au serveur SQL libérant informant de l'utilisation des connexions au serveur
        /// </summary>
        private readonly ISqlConnectionsPool _Lieur;
        private readonly IDbConnection _DirectConnection;
        /// <summary>
        /// Connectioon Sql à utiliser pour le traitement en cours
        /// </summary>
        private IDbConnection _CurrentSqlConnection;
        /// <summary>
        /// Command Sql à utiliser pour le traitement en cours
        /// </summary>
        private IDbCommand _CancelableCurrentDbCommand;
        /// <summary>
        /// Les requettes à traiter
        /// </summary>
        private SQLQuery[] _Queries;
        /// <summary>
        /// This cast throws if ContextData holds anything other than an object array.
        /// </summary>
        public object[] ContextDatas { get{return (object[])this.ContextData;} }
        public object[] ContextReturnDatas { get { return (object[])this.ContextReturnData; } }
        public IDbConnection SQLConnection { get { return _CurrentSqlConnection; } }
        private string _Title="";
        private int _QueryTimeOut;
        public int QueryTimeOut
        {
            get
            {
                return _QueryTimeOut;
            }
            set
            {
                // Values above 1,200,000 become 0, which ADO.NET treats as no limit; the value is
                // passed to CommandTimeout in seconds.
                if (value > 1200000)
                    _QueryTimeOut = 0;
                else
                    _QueryTimeOut = value;
            }
        }
        #region Constructeurs

        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink)
        {
            _DirectConnection = SQLLink;
            this._Queries = new SQLQuery[] { };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink, string SqlQuery)
        {
            _DirectConnection = SQLLink;
            this._Queries = new SQLQuery[] { new SQLQuery(0, SqlQuery) };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink, TypeQuery QueryType, string SqlQuery)
        {
            _DirectConnection = SQLLink;
            this._Queries = new SQLQuery[] { new SQLQuery(0, QueryType, SqlQuery) };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink, string Title, string SqlQuery)
        {
            _DirectConnection = SQLLink;
            _Title = Title;
            this._Queries = new SQLQuery[] { new SQLQuery(0, SqlQuery) };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink, string Title, TypeQuery QueryType, string SqlQuery)
        {
            _DirectConnection = SQLLink;
            _Title = Title;
            this._Queries = new SQLQuery[] { new SQLQuery(0, QueryType, SqlQuery) };
        }
        /// <param name="Query">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink, string Title, SQLQuery Query)
        {
            _DirectConnection = SQLLink;
            _Title = Title;
            this._Queries = new SQLQuery[] { Query };
        }
        /// <param name="Queries">Requettes à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink, string Title, SQLQuery[] Queries)
        {
            _DirectConnection = SQLLink;
            _Title = Title;
            this._Queries = Queries;
        }
        /// <param name="Queries">Requettes à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(IDbConnection SQLLink, SQLQuery[] Queries)
        {
            _DirectConnection = SQLLink;
            this._Queries = Queries;
        }

        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink)
        {
            _Lieur = SQLLink;
            this._Queries = new SQLQuery[] { };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink, string SqlQuery)
        {
            _Lieur = SQLLink;
            this._Queries = new SQLQuery[] { new SQLQuery(0, SqlQuery) };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink, TypeQuery QueryType, string SqlQuery)
        {
            _Lieur = SQLLink;
            this._Queries = new SQLQuery[] { new SQLQuery(0, QueryType, SqlQuery) };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink, string Title, string SqlQuery)
        {
            _Lieur = SQLLink;
            _Title = Title;
            this._Queries = new SQLQuery[] { new SQLQuery(0, SqlQuery) };
        }
        /// <param name="SqlQuery">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink, string Title, TypeQuery QueryType, string SqlQuery)
        {
            _Lieur = SQLLink;
            _Title = Title;
            this._Queries = new SQLQuery[] { new SQLQuery(0, QueryType, SqlQuery) };
        }
        /// <param name="Query">Requette sql à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink, string Title, SQLQuery Query)
        {
            _Lieur = SQLLink;
            _Title = Title;
            this._Queries = new SQLQuery[] { Query };
        }
        /// <param name="Queries">Requettes à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink, string Title, SQLQuery[] Queries)
        {
            _Lieur = SQLLink;
            _Title = Title;
            this._Queries = Queries;
        }
        /// <param name="Queries">Requettes à executer</param>
        /// <param name="SQLLink">Connection et informations sur la connection à utiliser</param>
        public SQLDirectReader(ISqlConnectionsPool SQLLink, SQLQuery[] Queries)
        {
            _Lieur = SQLLink;
            this._Queries = Queries;
        }
        #endregion
        public class BeforeSQLExecuteEventArgs
        {
            public readonly SQLQuery Query;
            public bool CancelExecution = false;
            /// <summary>
            /// This default is replaced by the reader's QueryTimeOut before the event is raised, so
            /// handlers see the configured timeout.
            /// </summary>
            public int CommandTimeout = 10800;

            internal BeforeSQLExecuteEventArgs(SQLQuery query)
            {
                Query = query;
            }
        }
        public delegate void BeforeSQLExecuteEventHandler(SQLDirectReader Reader, BeforeSQLExecuteEventArgs Args);
        /// <summary>
        /// Evénement déclaché avant execution d'une requette sql
        /// </summary>
        public event BeforeSQLExecuteEventHandler BeforeSQLExecute;
        /// <param name="Reader">Le lecteur qui a déclanché l'événement</param>
        /// <param name="SqlDataResult">Donnée Sql</param>
        public delegate void DataReadyEventHandler(SQLDirectReader Reader, SQLReaderResult SqlDataResult);
        /// <param name="Reader">Le lecteur qui a déclanché l'événement</param>
        /// <param name="SqlDataResult">Donnée Sql</param>
        public delegate void DataTraitmentEventHandler(SQLDirectReader Reader, SQLReaderResult SqlDataResult);
        /// <param name="Reader">Le lecteur qui a déclanché l'événement</param>
        public delegate void RawTraitementEventHandler(SQLDirectReader Reader);
        /// <summary>
        /// Evénement appellé à chaque fois que des données sont présente pour le requettage sql, le lecteur est initialisé et prêt à l'emploi.
        /// </summary>
        public event DataTraitmentEventHandler DatasTraitment;
        /// <summary>
        /// Evénement appellé une fois que la liste des requettes sql est présentée au sql via ce lecteur.
        /// </summary>
        public event RawTraitementEventHandler RawTraitement;
        /// <summary>
        /// Ajoute un abonné à l'événement DataTramitment
        /// </summary>
        /// <param name="doEvent"></param>
        /// <returns></returns>
        public SQLDirectReader OnData(DataTraitmentEventHandler doEvent)
        {
            if (doEvent != null) DatasTraitment += doEvent;
            return this;
        }
        #region data traitment sample
        /// <summary>
        /// Braiter les données, met le nombre de lignes modifiées dans ContextReturnData
        /// </summary>
        /// <param name="Reader">Instance de lecteur sql</param>
        /// <param name="ReaderResult">Résultat de la lecture de la nouvelle requette</param>
        public static void ReadNbModifDataTraitment(SQLDirectReader Reader, SQLReaderResult ReaderResult)
        {
            // Filled only for NonQuery, where the row count is passed to the result.
            Reader.ContextReturnData = ReaderResult.SqlNbRowAltered;
        }
        /// <summary>
        /// Braiter les données, met la première colonne de la dernière ligne du retour dans ContextReturnData
        /// </summary>
        /// <param name="Reader">Instance de lecteur sql</param>
        /// <param name="ReaderResult">Résultat de la lecture de la nouvelle requette</param>
        public static void ReadScalarDataTraitment(SQLDirectReader Reader, SQLReaderResult ReaderResult)
        {
            // Overwritten on every row, so only the first column of the last row is kept; with no
            // rows ContextReturnData is unchanged.
            while (ReaderResult.DataReader.Read())
            {
                Reader.ContextReturnData = ReaderResult.DataReader.GetValue(0);
            }
        }
		/// <summary>
        /// Braiter les données, ajoute la première colonne de chaque ligne du retour à une liste de chaines
        /// </summary>
        /// <param name="Reader">Instance de lecteur sql</param>
        /// <param name="ReaderResult">Résultat de la lecture de la nouvelle requette</param>
        public static void ReadScalarListStringDataTraitment(SQLDirectReader Reader, SQLReaderResult ReaderResult)
        {
			// Appends to an existing list from the return data, or from the first context item, so
			// several queries can fill one list.
			List<string> l = Reader.ContextReturnData as List<string>;
			if (l == null && Reader.ContextDatas != null)
				l = Reader.ContextDatas[0] as List<string>;
			if(l == null)
			{
				l = new List<string>();
				Reader.ContextReturnData = l;
			}
            while (ReaderResult.DataReader.Read())
            {
				l.Add(ReaderResult.DataReader.GetString(0));
			}
        }
		public static void ReadNoListDataTraitment(SQLDirectReader Reader, SQLReaderResult ReaderResult)
        {
			List<string> l = new List<string>();
            while (ReaderResult.DataReader.Read())
            {
				l.Add(ReaderResult.DataReader.GetString(0));
			}
			Reader.ContextReturnData = l.ToArray();
        }
        #endregion
        #region "execute"
        private void TraitmentQuery(IDbConnection SqlConnection, SQLQuery Query, bool CutProgressWindow)
        {
            try
            {
                Stats.CurrentNbMade++;
                IDbCommand SQLDataCommand = SqlConnection.CreateCommand();
                // Stored so that OnCancel on another thread can cancel the command running now.
                _CancelableCurrentDbCommand = SQLDataCommand;
                this._CancelableCurrentDbCommand.CommandTimeout = _QueryTimeOut;
                if (this.BeforeSQLExecute != null)
                {
                    var args = new BeforeSQLExecuteEventArgs(Query);
                    args.CommandTimeout = _QueryTimeOut;
                    this.BeforeSQLExecute(this, args);
                    // A cancelled query returns before the command runs and before DatasTraitment,
                    // without an error.
                    if (args.CancelExecution)
                        return;
                    this._CancelableCurrentDbCommand.CommandTimeout = args.CommandTimeout;
                }
                _CancelableCurrentDbCommand.CommandText = Query.Query;

                SQLReaderResult ReaderResult;
                switch (Query.Type)
                {
                    case TypeQuery.Query:
                        ReaderResult = new SQLReaderResult(Query, _CancelableCurrentDbCommand.ExecuteReader());
                        break;
                    case TypeQuery.NonQuery:
                        ReaderResult = new SQLReaderResult(Query, _CancelableCurrentDbCommand.ExecuteNonQuery());
                        break;
                    case TypeQuery.Scalar:
                        ReaderResult = new SQLReaderResult(Query, _CancelableCurrentDbCommand.ExecuteScalar());
                        break;
                    default:
                        throw new ArgumentException();
                }
                try
                {
                    // Checked before and after the handler so a cancel during execution or
                    // handling stops the remaining queries.
                    CancelCheck();
                    Stats.CurrentNbMade++;
                    if (DatasTraitment != null)
                    {
                        DatasTraitment(this, ReaderResult);
                    }
                    Stats.CurrentNbMade++;
                    CancelCheck();
                }
                finally
                {
                    if (_CancelableCurrentDbCommand != null)
                        _CancelableCurrentDbCommand = null;
                    // The reader is closed even when the handler throws, so the connection can run
                    // the next query.
                    if (ReaderResult.DataReader != null)
                    {
                        ReaderResult.DataReader.Close();
                    }
                }
            }
            catch (CancelException ex)
            {
                // Cancellation is rethrown so it is not wrapped as a SQL error below.
                throw ex;
            }
            catch (Exception ex)
            {
                // A failure caused by a cancelled command comes out as a cancellation instead of a
                // SQL error.
                CancelCheck();//simplification sql cancel error
                DbException dbError = logger.UEG_Exception.ContainsDbError(ex);
                // Errors raised on purpose by the SQL code are swallowed, and the query counts as
                // finished with no result.
                if (dbError != null && RepCommon.StringSQL.GetSqlCommonError(dbError) == RepCommon.StringSQL.SqlCommonError.RaiseErrorOrWarning)
                {//erreur venant de sql
                    return;
                }
                //je veux pas remetre des erreurs imbouclable
                // je vérifie si je n'appelle pas une procédure qui lance une exception
                for (Exception pile = ex; pile != null; pile = pile.InnerException)
                    if (pile is UEG_Exception && ((UEG_Exception)pile).UError.IdErr >= 150994944)
                        throw;
                //pour la déconnexion brutal au serveur de base de données
                if (ex.InnerException != null && ex.InnerException is SocketException)
                {
                    throw new UEG_Exception(
                        new UEG_Exception(ex, 33554595),
                        16777231, Query.Query
                    );
                }
                throw new UEG_Exception(ex, 16777231, Query.Query);
            }
            CancelCheck();
        }
        protected override void OnCancel()
        {
            base.OnCancel();
            // Copied to a local because the running thread can set the field to null between the
            // test and the call.
            IDbCommand cmd = this._CancelableCurrentDbCommand;
            try
            {
                if (cmd != null)
                    cmd.Cancel();
            }
            catch { }
        }
        /// <summary>
        /// Execute les requettes attribuées au lecteur et lance l'événement <see cref="DatasTraitment"/> pour chacune
        /// </summary>
        /// <param name="Traitment">Modèle d'arrêts de traitement (optionel)</param>
        /// <param name="Donnees"></param>
        public override void Execute(TemplateObjet.ProgressTraitment Traitment, params object[] Donnees)
        {
            if (Donnees.Length > 0) { this.ContextData = Donnees; }
            if (Traitment != null)
                try
                {
                    Traitment.Register(this);
                    this.Execute();
                }
                finally
                {
                    // Unregistered in finally so a failed query does not leave the reader attached
                    // to the progress owner.
                    Traitment.Unregister(this);
                }
            else
            {
                this.Execute();
            }
        }
        /// <summary>
        /// Execute les requettes attribuées au lecteur et lance l'événement <see cref="DatasTraitment"/> pour chacune
        /// </summary>
        /// <param name="Donnees"></param>
        public override void Execute(params object[] Donnees)
        {
            // A call with no arguments keeps the ContextData set earlier.
            if (Donnees.Length > 0) { this.ContextData = Donnees; }
            IDbConnection sqlConnection = null;
            // A direct connection is used as given and never released; a pooled one is taken here
            // and must be returned with Delock.
            if (this._DirectConnection != null)
                sqlConnection = this._DirectConnection;
            else

                sqlConnection = _Lieur.GetConnection(this);
            try
            {
                // Published so CreateCommand and SQLConnection users can reach the open connection
                // while handlers run.
                _CurrentSqlConnection = sqlConnection;
                for (int i = 0; i < _Queries.Length; i++)
                {
                    Stats.ChangeToStep(Stats.CurrentStepIndex + 1, 3); //corrige bugg d'interface utilisateur
                    TraitmentQuery(sqlConnection, this._Queries[i], i == _Queries.Length-1);
                }
                if (RawTraitement != null) RawTraitement(this);
            }
            finally
            {
                // The rows of a last Read left unread are closed before the connection goes back.
                _FermeRecord();
                _CurrentSqlConnection = null;
                // Returned to the pool even when a query throws, or the pooled connection would
                // stay locked.
                if (this._DirectConnection == null)
                    _Lieur.Delock(sqlConnection);
            }
        }
        #endregion

        #region getting executed command

        public IDbCommand CreateCommand(string Query)
        {
            return this.CreateCommand(new SQLQuery(0, Query));
        }
        public IDbCommand CreateCommand(SQLQuery Query)
        {
            IDbConnection tmpCurrentSqlConnection = this._CurrentSqlConnection;
            // Only valid during Execute, for example from a handler, because the connection is
            // cleared when Execute ends.
            if (tmpCurrentSqlConnection == null)
                throw new Exception(LoadResources.LoadPack.Translate("La connexion SQL n'a pas été établie"));
            IDbCommand SQLDataCommand = tmpCurrentSqlConnection.CreateCommand();
            _CancelableCurrentDbCommand = SQLDataCommand;
            this._CancelableCurrentDbCommand.CommandTimeout = _QueryTimeOut;
            if (this.BeforeSQLExecute != null)
            {
                var args = new BeforeSQLExecuteEventArgs(Query);
                args.CommandTimeout = _QueryTimeOut;
                this.BeforeSQLExecute(this, args);
                // Returns null when a BeforeSQLExecute handler cancels; callers must check for it.
                if (args.CancelExecution)
                    return null;
                this._CancelableCurrentDbCommand.CommandTimeout = args.CommandTimeout;
            }
            _CancelableCurrentDbCommand.CommandText = Query.Query;
            return _CancelableCurrentDbCommand;
        }
        public void CloseCommand(IDbCommand Command)
        {
            // Only stops OnCancel from reaching the command; the command itself is not closed or
            // disposed.
            _CancelableCurrentDbCommand = null;
        }
        #endregion // getting executed command

        #region Lecture d'un enregistrement
        // Added for 093 OVentes.AddCarteInterne, which reads, from a RawTraitement handler,
        // one column of a row named by a record (Read), then the rows of that last read one by one
        // (ReadNext) until LastEOF.
        private IDbCommand _RecordCommand;
        private IDataReader _RecordRows;

        /// <summary>True once ReadNext found no more row of the last Read.</summary>
        public bool LastEOF { get; private set; }

        /// <summary>
        /// Column Champ of the record's row (SELECT * FROM its table WHERE its key = the key
        /// value, as a parameter), converted to T: an enum T takes NULL for no row or a NULL
        /// value, else its member named "_" + the value (true/false as 1/0), else its default.
        /// The rows of this query are kept for ReadNext.
        /// </summary>
        public T Read<T>(ISQLRecord Record, int Champ)
        {
            _FermeRecord();
            object Valeur = null;
            IDbCommand Cmd = CreateCommand(string.Format("SELECT * FROM {0} WHERE {1} = :cle", Record.Table, Record.ChampCle));
            try
            {
                IDbDataParameter P = Cmd.CreateParameter();
                P.ParameterName = "cle";
                P.Value = Record.Cle;
                Cmd.Parameters.Add(P);
                using (IDataReader Lu = Cmd.ExecuteReader())
                    if (Lu.Read() && Champ < Lu.FieldCount && !Lu.IsDBNull(Champ))
                        Valeur = Lu.GetValue(Champ);
            }
            finally { CloseCommand(Cmd); }
            _RecordCommand = CreateCommand(string.Format("SELECT * FROM {0} WHERE {1} = :cle", Record.Table, Record.ChampCle));
            IDbDataParameter P2 = _RecordCommand.CreateParameter();
            P2.ParameterName = "cle";
            P2.Value = Record.Cle;
            _RecordCommand.Parameters.Add(P2);
            _RecordRows = _RecordCommand.ExecuteReader();
            LastEOF = false;
            if (!typeof(T).IsEnum)
                return Valeur == null ? default(T) : (T)Convert.ChangeType(Valeur, typeof(T));
            string Nom = Valeur == null ? "NULL" : "_" + (Valeur is bool ? ((bool)Valeur ? "1" : "0") : Convert.ToString(Valeur, System.Globalization.CultureInfo.InvariantCulture));
            return Enum.IsDefined(typeof(T), Nom) ? (T)Enum.Parse(typeof(T), Nom) : default(T);
        }

        /// <summary>Next row of the last Read: true when there is one; at the end LastEOF is set.</summary>
        public bool ReadNext()
        {
            if (_RecordRows != null && _RecordRows.Read())
                return true;
            LastEOF = true;
            _FermeRecord();
            return false;
        }

        private void _FermeRecord()
        {
            if (_RecordRows != null)
            {
                _RecordRows.Dispose();
                _RecordRows = null;
            }
            if (_RecordCommand != null)
            {
                CloseCommand(_RecordCommand);
                _RecordCommand = null;
            }
        }
        #endregion
    }
}
