/*
 * Builds XML records from local table rows for a remote site, with one pusher subclass per table.
 * RenumberRevision first gives rows whose ipsrev is 0 new revision numbers, in batches of LimitTip
 * rows, and keeps the table's highest number in internaldatas. NextRevisionsToIds then groups
 * changed ids by revision above a given one. CompletePushMessage runs the data query chosen by
 * GetDataQueryForIds and writes each row as an element whose children follow _Maps.
 * ComputeGetDataQuery assembles SQL texts of three shapes (by revision, by merge key, by primary
 * key). Their placeholders match the arguments those methods format in, and subclasses adjust them
 * through the join, where and delete-detector hooks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionBase;
using RepGestionSQL;
using NetworkLayer.Comm;
using TemplateObjet;
using System.Data;
using LoadResources;
using RepCommon;
using System.IO;
using RepGestionBase.Utilitaire;
using System.Web;
using System.Globalization;

namespace sydaZo.IPSIO.ipsPushers
{
    /// <summary>
    /// Base for table pushers. Each concrete subclass shown sets _Maps in its constructor, because
    /// the type 1 and 2 queries and CompletePushMessage iterate over it. A subclass may also
    /// override the query hooks, SQLPrimaryKey, IPSMergeKey or GetPKNb.
    /// </summary>
    abstract class ipsPusher
    {
        /// <summary>
        /// Maximum number of rows that one revision number is given per pass of RenumberRevision;
        /// the constructor's Limit argument replaces this initializer.
        /// </summary>
        public readonly int LimitTip = 50;
        public readonly string TableName = "";
        public readonly string ipsName = "";

        public readonly string HumanName;
        public readonly string TableAlias = "";

        /// <summary>
        /// Highest revision number handed out for TableName, mirrored in internaldatas under
        /// IPS_REVMAX_ plus the upper-cased table name; it advances only after a renumbering batch
        /// commits.
        /// </summary>
        private long _MaxRevisionNumber;
        /// <summary>
        /// Starts true; while it is set, RenumberRevision re-reads the stored maximum at the start
        /// of every pass.
        /// </summary>
        private bool _ReloadRevisionNumber = true;
        public long MaxRevisionNumber { get { return _MaxRevisionNumber; } } // Max local

        public bool PerformKeepOnly = true;
        /// <summary>
        /// Key column used by type 0 and type 2 queries; with TableName rayon it is no_rayon.
        /// </summary>
        public virtual string SQLPrimaryKey { get { return "no_" + TableName; } }
        private string _CacheIPSMergeKey = "";
        /// <summary>
        /// Column expression the site names records by, used in type 1 queries. Only the first map
        /// counts: its first SQL field if it has any, otherwise its alias plus name, so t.no_rayon
        /// for the rayon pusher. Without maps it falls back to the table key, qualified by
        /// TableAlias when that is set. A non-empty result is cached for the life of the instance
        /// and is not recomputed if _Maps changes later.
        /// </summary>
        public virtual string IPSMergeKey
        {
            get
            {
                if (_CacheIPSMergeKey == "")
                {
                    if (_Maps != null)
                    {
                        // The loop breaks on its first element in both branches, so an empty _Maps
                        // array leaves the cache empty and yields an empty key.
                        foreach (ipsPusherMap Map in _Maps)
                            if (Map.SqlFieldsName != null)
                            {
                                _CacheIPSMergeKey = Map.SqlFieldsName[0];
                                break;
                            }
                            else
                            {
                                _CacheIPSMergeKey = Map.Alias  + Map.IPSName;
                                break;
                            }
                    }
                    else if (TableAlias != "")
                        _CacheIPSMergeKey = TableAlias + ".no_" + TableName;
                    else
                        _CacheIPSMergeKey = "no_" + TableName;
                }
                return _CacheIPSMergeKey;
            }
        }

        public string ID { get { return ipsName; } }

        /// <summary>
        /// Raised while reading a revision-0 request when a row's delete detector says the record
        /// must not be on the site; Table and Ref only feed the message.
        /// </summary>
        public class MustNotPushException : Exception
        {
            public MustNotPushException(string Table, string Ref) : base(LoadPack.StringFormat("Le site réclame l'enregistrement {0}/{1}, mais celui-ci ne doit pas y être présent !", Table, Ref)) { }
        }
        
        /// <summary>
        /// One child element of a pushed record. IPSName is the element name. The value comes
        /// either from the single column Alias plus IPSName or from the SQL expressions in
        /// SqlFieldsName, which are read as consecutive columns.
        /// </summary>
        protected struct ipsPusherMap
        {
            public string Alias;
            public string IPSName;
            public string[] SqlFieldsName;
            
            /// <summary>
            /// Reachable only through Create. A null field list means the name is itself the
            /// column, so it is split at the first dot: t.no_rayon gives Alias t. and IPSName
            /// no_rayon, and a name without a dot keeps an empty alias.
            /// </summary>
            private ipsPusherMap(string ipsName, params string[] sqlField)
            {
                IPSName = ipsName;
                Alias = "";

                SqlFieldsName = sqlField;
                if(SqlFieldsName == null)
                {
                    int pos = ipsName.IndexOf('.');
                    if(pos >= 0)
                    {
                        Alias = ipsName.Substring(0, pos + 1);
                        IPSName = ipsName.Substring(pos + 1);
                    }
                }
            }

            /// <summary>
            /// Writes this map's part of the SELECT list. A multi-field map adds one column per
            /// expression, in order, which is why CompletePushMessage advances its column index per
            /// field. Example: libelle with si.libelle and t.libelle adds si.libelle, t.libelle.
            /// </summary>
            public void CompleteStringBuilder(StringBuilder SB)
            {
                if (SqlFieldsName == null)
                {
                    SB.Append(Alias);
                    SB.Append(IPSName);
                }
                else
                {
                    bool flag = true;
                    foreach(string s in SqlFieldsName)
                    {
                        if (flag)
                            flag = false;
                        else
                            SB.Append(", ");
                        SB.Append(s);
                    }
                }
            }

            /// <summary>
            /// A one-argument call binds here rather than to the params overload and passes a null
            /// array, so the constructor splits the name.
            /// </summary>
            public static ipsPusherMap Create(string ipsName)
            {
                return new ipsPusherMap(ipsName, null);
            }
            /// <summary>
            /// Each following argument becomes a separate selected expression; when there are
            /// several, CompletePushMessage emits the first non-empty value.
            /// </summary>
            public static ipsPusherMap Create(string ipsName, params string[] sqlFields)
            {
                return new ipsPusherMap(ipsName, sqlFields);
            }
        }

        /// <summary>
        /// Element layout in order; the first entry also drives IPSMergeKey and the id recorded in
        /// UpdatedIds.
        /// </summary>
        protected ipsPusherMap[] _Maps;

        public ipsPusher(string ipsName, string TableName, string Alias, int Limit, string HumanName)
        {
            LimitTip = Limit;
            this.ipsName = ipsName;
            this.TableName = TableName;
            TableAlias = Alias;
            this.HumanName = HumanName;
        }

        /// <summary>
        /// Only sets the flag; the read itself happens in the next RenumberRevision.
        /// </summary>
        public void ReloadMaxRevisionNumber()
        {
            _ReloadRevisionNumber = true;
        }

        /// <summary>
        /// Gives every row with ipsRev = 0 a new revision number, at most LimitTip rows per number,
        /// and loops until none are left. Example: with a stored maximum of 41, LimitTip 50 and 120
        /// unnumbered rows, 50 rows get revision 42, 50 get 43 and 20 get 44; a fourth probe finds
        /// none and the loop stops.
        /// </summary>
        public void RenumberRevision(
            ProgressTraitment SearchTraitment, // En background
            ReplicationDaemon ParentDaemon,
            IDbConnection SqlConnection)
        {
            ParentDaemon.ALogs.Enter(
                false, "Planification nouvelles révisions pour la table {0}", TableName);
            try
            {
                bool cont;
                do
                {
                    if (_ReloadRevisionNumber)
                    {
                        ParentDaemon.ALogs.Enter(
                            false, "Recherche du prochain n° de révision");
                        try
                        {
                            SQLDirectReader Reader = new SQLDirectReader(SqlConnection,
                                String.Format("SELECT data_value FROM internaldatas WHERE data_name = 'IPS_REVMAX_{0}'", TableName.ToUpper()));
                            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadScalarDataTraitment);
                            Reader.Execute(SearchTraitment);
                            // No counter row exists yet, so it is created from the table's current
                            // highest ipsrev (0 on an empty table) and read back; numbering then
                            // continues after the existing revisions.
                            if (Reader.ContextReturnData == null)
                            {
                                SQLDirectReader R;
                                R = new SQLDirectReader(SqlConnection,
                                    String.Format("INSERT INTO internaldatas (data_name, data_value) VALUES ('IPS_REVMAX_{0}', (SELECT COALESCE(MAX(ipsrev), 0) FROM {1}))", TableName.ToUpper(), TableName));
                                R.Execute(SearchTraitment);
                                Reader = new SQLDirectReader(SqlConnection,
                                    String.Format("SELECT data_value FROM internaldatas WHERE data_name = 'IPS_REVMAX_{0}'", TableName.ToUpper()));
                                Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadScalarDataTraitment);
                                Reader.Execute(SearchTraitment);
                                _MaxRevisionNumber = Convert.ToInt64((object)Reader.ContextReturnData);
                            }
                            else
                                _MaxRevisionNumber = Convert.ToInt64((object)Reader.ContextReturnData);
                        }
                        finally
                        {
                            ParentDaemon.ALogs.Exit();
                        }
                    }
                    cont = false;
                    // Existence probe only: the delegate sets cont if at least one unnumbered row
                    // comes back, which both triggers a batch and keeps the loop going. The
                    // TableAlias argument is not referenced by the format string.
                    SQLDirectReader PushTableReader = new SQLDirectReader(SqlConnection,
                        String.Format("SELECT {0} FROM {2} WHERE ipsRev = 0 LIMIT 1", SQLPrimaryKey, TableAlias, TableName));
                    PushTableReader.DatasTraitment +=
                        delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                                cont = true;
                        };
                    PushTableReader.Execute(SearchTraitment);
                    if (cont)
                    {
                        long IdToUpdate = _MaxRevisionNumber + 1;
                        ParentDaemon.ALogs.Enter(
                            false, "Renumérotation", TableName);
                        try
                        {
                            // BEGIN and COMMIT are sent as plain statements on the same
                            // connection, so the row update and the counter update succeed or fail
                            // together. On error, ROLLBACK runs and the exception propagates,
                            // which ends the loop.
                            new SQLDirectReader(SqlConnection, "BEGIN").Execute();
                            try
                            {
                                // Batch
                                SQLDirectReader Update = new SQLDirectReader(SqlConnection,
                                    new SQLQuery[] { new SQLQuery(1, String.Format("UPDATE {0} SET ipsrev = {1} WHERE {2} IN (SELECT {2} FROM {0} WHERE ipsRev = 0 LIMIT {3})", TableName, IdToUpdate, SQLPrimaryKey, LimitTip)),
                           new SQLQuery(2, String.Format("UPDATE internaldatas SET data_value = '{1}' WHERE data_name = 'IPS_REVMAX_{0}'", TableName.ToUpper(), IdToUpdate)) });
                                Update.Execute(SearchTraitment);
                                new SQLDirectReader(SqlConnection, "COMMIT").Execute();
                            }
                            catch
                            {
                                new SQLDirectReader(SqlConnection, "ROLLBACK").Execute();
                                throw;
                            }
                            // Set only after COMMIT, so a rolled-back batch leaves the in-memory
                            // maximum at its previous value.
                            _MaxRevisionNumber = IdToUpdate;
                        }
                        finally
                        {
                            ParentDaemon.ALogs.Exit();
                        }
                    }
                } while (cont);
            }
            finally
            {
                ParentDaemon.ALogs.Exit();
            }
        }

        /// <summary>
        /// Groups changed ids by revision for revisions above Revision. The query is formatted with
        /// Revision as {0}, the site number as {1} and the row limit as {2}. Column 0 must be the
        /// revision and column 1 the id as text, and the grouping relies on rows arriving sorted by
        /// revision, as the type 0 query orders them.
        /// </summary>
        public virtual ipsRevisionsToDo NextRevisionsToIds(
            ProgressTraitment ConvertTraitment, // En background
            IDbConnection SqlConnection,
            ipsSite Site,
            long Revision
            )
        {
            int limit = 1001;
            ipsRevisionsToDo res = new ipsRevisionsToDo();
            List<string> currentRevisionIds = new List<string>();
            long last_revision = 0;
            long current_revision = 0;
            SQLDirectReader PushDataReader = new SQLDirectReader(SqlConnection,
                String.Format(Site.GetPusherQuery(this, 0), Revision, Site.NoSiSite, limit));

            PushDataReader.DatasTraitment +=
                delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    int nb = 0;
                    // Pas de InnerTransaction, le proxy n'en fait pas, il garde son autonomie tant qu'on reste dans le meme daemon.
                    while (SqlDataResult.DataReader.Read())
                    {
                        current_revision = SqlDataResult.DataReader.GetInt64(0);
                        // A revision of 0 means no row has been read yet; renumbered revisions
                        // start at 1.
                        if (last_revision == 0)
                            last_revision = current_revision;
                        // When the revision changes, the ids collected so far are stored under the
                        // previous revision and the list is cleared for the new one.
                        if (last_revision != current_revision)
                        {
                            res.Add(last_revision, currentRevisionIds);
                            currentRevisionIds.Clear();
                            last_revision = current_revision;
                        }
                        currentRevisionIds.Add(SqlDataResult.DataReader.GetString(1));
                        nb++;
                    }
                    // The last group is stored only when fewer than limit rows came back. A fetch
                    // that hit the limit may have cut the final revision short, so that group is
                    // left out rather than returned partially. Example: 20 revisions of 50 rows
                    // give 1001 rows, ending one row into revision 21, and only the first 20 are
                    // stored. With no rows at all, revision 0 is stored with an empty list.
                    if (nb < limit)
                        res.Add(current_revision, currentRevisionIds);
                };
            PushDataReader.Execute(ConvertTraitment);
            return res;
        }

        /// <summary>
        /// Picks the query for a set of ids. Revision 0 means the site asked for records by merge
        /// key (type 1); any other revision looks them up by primary key (type 2). A merge key
        /// starting with a parenthesis is a composite expression, and its IN list is built with
        /// GenerationINCote instead of GenerationIN. {0} receives the list and {1} the site number.
        /// </summary>
        public string GetDataQueryForIds(
            ipsSite Site,
            long Revision,
            IEnumerable<string> Ids
            )
        {
            if (Revision == 0)
                if (IPSMergeKey.StartsWith("("))
                    return (String.Format(Site.GetPusherQuery(this, 1), StringSQL.GenerationINCote(Ids), Site.NoSiSite));
                else
                    return (String.Format(Site.GetPusherQuery(this, 1), StringSQL.GenerationIN(Ids), Site.NoSiSite));
            else
                if (IPSMergeKey.StartsWith("("))
                    return (String.Format(Site.GetPusherQuery(this, 2), StringSQL.GenerationINCote(Ids), Site.NoSiSite));
                else
                    return (String.Format(Site.GetPusherQuery(this, 2), StringSQL.GenerationIN(Ids), Site.NoSiSite));
        }

        /// <summary>
        /// Hook for extra FROM clauses; the text may use {1} for the site number, which is filled
        /// in when the query is formatted.
        /// </summary>
        protected virtual void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
        }
        /// <summary>
        /// Hook for an extra WHERE condition. Returning true makes ComputeGetDataQuery put AND
        /// before its own condition, so an override that appends text must return true.
        /// </summary>
        protected virtual bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            return false;
        }

        /// <summary>
        /// Produces the first SELECT column of type 1 and 2 queries: a boolean that is false for
        /// rows to send as deleted. The default true never marks a deletion.
        /// </summary>
        protected virtual void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("true"); // Défaut, some classes must override and use TypeQuery (ex : if (TypeQuery == 0))
        }

        /// <summary>
        /// Builds query text with placeholders left for String.Format: {0} is the revision or IN
        /// list, {1} the site number and {2} the row limit. Type 0 selects revision and key; types
        /// 1 and 2 select the delete detector and then every map, filtered by merge key or by
        /// primary key. Example, rayon type 1: SELECT true, t.no_rayon, t.code_rayon, si.libelle,
        /// t.libelle, ... FROM rayon AS t LEFT JOIN si_rayon AS si ON (...) WHERE t.no_rayon IN
        /// ({0}).
        /// </summary>
        public virtual string ComputeGetDataQuery(ipsSite Config, int TypeQuery)
        {
            StringBuilder SB = new StringBuilder();
            SB.Append("SELECT ");
            if(TypeQuery == 0)
            {
                // The table is always aliased t in FROM, so this column reference is fixed, while
                // the key column uses TableAlias.
                SB.Append("t.ipsrev, ");
                SB.Append(TableAlias);
                SB.Append(".");
                SB.Append(SQLPrimaryKey);
            }
            else
            {
                // Column 0 of every data row is the delete flag; CompletePushMessage reads the map
                // values from column 1 onward.
                DeleteDetector(SB, Config);
                foreach(ipsPusherMap Map in _Maps)
                {
                    SB.Append(", ");
                    Map.CompleteStringBuilder(SB);
                }
            }
            SB.Append(" FROM ");
            SB.Append(TableName);
            SB.Append(" AS t ");
            ComputeAdditionalGetDataQueryJoins(SB, Config);
            
            SB.Append(" WHERE ");
            if (ComputeAdditionalGetDataWhere(SB, Config))
                SB.Append(" AND ");

            switch(TypeQuery)
            {
                case 0: SB.Append(TableAlias); SB.Append(".ipsrev > {0} ORDER BY ipsrev ASC LIMIT {2}"); break;
                case 1: SB.Append(IPSMergeKey); SB.Append(" IN ("); // Dans certains cas (ex : niveau3), le merge key est en fait une collection d'attributs (Même principe pour niveau2)
                        SB.Append("{0}) ");
                        break;
                case 2: SB.Append(TableAlias); SB.Append("."); SB.Append(SQLPrimaryKey); SB.Append(" IN ({0}) "); break;
                default: throw new ArgumentException();
            }
            return SB.ToString();
        }

        /// <summary>
        /// Pushes the given ids at a revision: it stamps the message with Revision, builds the id
        /// query and appends one element per returned row. At revision 0 every requested id must
        /// come back.
        /// </summary>
        public virtual void CompletePushMessage(
            ProgressTraitment PushPreparationTraitment, // En background
            IDbConnection SqlConnection,
            PushMessage Message, // En background
            ipsSite Config,
            long Revision,
            params string[] SpecificIds
            )
        {
            Message.ChangeRevision(Revision);
            List<string> UpdatedIds;
            CompletePushMessage(
                PushPreparationTraitment,
                SqlConnection,
                Message,
                Config,
                GetDataQueryForIds(Config, Revision, SpecificIds),
                Revision,
                out UpdatedIds
                );
            if (Revision == 0 && SpecificIds.Length != UpdatedIds.Count) // Push mono busineess object, n°ext_t / idp_refext_t
            {
                // Reached only on a count mismatch; the ids missing from UpdatedIds are listed
                // once each in the thrown message.
                List<string> ErrorIds = new List<string>();
                foreach (string Id in SpecificIds)
                    if (!UpdatedIds.Contains(Id) && !ErrorIds.Contains(Id))
                        ErrorIds.Add(Id); // Sans doublons
                throw new Exception(LoadPack.StringFormat("Les éléments de {0} suivants ont été demandés par le site mais restent introuvables ou inéligibles à l'envoi : {1}", HumanName.ToLower(), StringSQL.GenerationIN(ErrorIds))); // Sinon le HumanName est affiché en Majuscules dans la BackLog, pas très User Friendly
            }
        }

        /// <summary>
        /// Number of leading map elements a deleted row still carries; with the default of 1, a
        /// trashed record holds only its first element.
        /// </summary>
        protected virtual int GetPKNb()
        {
            return 1; // Ne pas hésiter à override autant que nécessaire
        }

        /// <summary>
        /// Runs Query and appends one element per row to Message. Columns are read by position, so
        /// the query must give the delete flag first and then exactly the columns
        /// CompleteStringBuilder produces for _Maps, in map order. Example for rayon:
        /// &lt;rayon&gt;&lt;no_rayon&gt;12&lt;/no_rayon&gt;&lt;code_rayon&gt;A1&lt;/code_rayon&gt;...&lt;/rayon&gt;.
        /// UpdatedIds is assigned only when the query completes.
        /// </summary>
        public virtual void CompletePushMessage(
            ProgressTraitment PushPreparationTraitment, // En background
            IDbConnection SqlConnection,
            PushMessage Message, // En background
            ipsSite Config,
            string Query,
            long revision,
            out List<string> UpdatedIds
            )
        {
            List<string> updatedIds = new List<string>();
            try
            {
                SQLDirectReader PushDataReader = new SQLDirectReader(SqlConnection, Query);
                PushDataReader.DatasTraitment +=
                    delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        int NbPKNeeded = GetPKNb();
                        while (SqlDataResult.DataReader.Read())
                        {
                            int colpos = 0;
                            // A false delete flag sends the record with trash="1". At revision 0,
                            // a request for specific records, such a row aborts the whole push
                            // with MustNotPushException, naming the row's first map value.
                            bool doDelete = !SqlDataResult.DataReader.GetBoolean(colpos++);
                            if (revision == 0)
                                if (doDelete)
                                    throw new MustNotPushException(TableName, SqlDataResult.DataReader.GetString(colpos));

                            Message.Append("<");
                            Message.Append(ipsName);
                            if(doDelete)
                                Message.Append(" trash=\"1\"");
                            Message.Append(">");

                            bool fl = true;
                            int i = 0;
                            string idValue;
                            foreach (ipsPusherMap Map in _Maps)
                            {
                                i++;
                                Message.Append("<");
                                Message.Append(Map.IPSName);
                                Message.Append(">");

                                idValue = null;
                                // Single-column map: strings are trimmed, DateTime values are read
                                // back with GetString rather than converted, and other values use
                                // the invariant culture, so 3.5 never becomes 3,5. The text is
                                // HTML-encoded; a null or DBNull column is written as (DBNULL).
                                if (Map.SqlFieldsName == null)
                                {
                                    object retvalue = SqlDataResult.DataReader.GetValue(colpos);
                                    if (retvalue != null && !(retvalue is System.DBNull))
                                    {
                                        if (retvalue is string)
                                            idValue = ((string)retvalue).Trim();
                                        else if (retvalue is DateTime)
                                            idValue = SqlDataResult.DataReader.GetString(colpos);
                                        else
                                            idValue = Convert.ToString(retvalue, CultureInfo.InvariantCulture);
                                        Message.Append(HttpUtility.HtmlEncode(idValue));
                                    }
                                    else
                                        Message.Append("(DBNULL)");
                                    colpos++;
                                }
                                else // COALESCE...
                                {
                                    // Multi-field map: the first field with a non-empty value
                                    // wins, but every field's column is still stepped over so
                                    // later maps stay aligned. Example: with si.libelle empty and
                                    // t.libelle Shoes, libelle is Shoes. If all values are null,
                                    // (DBNULL) is written; if some were empty strings and none
                                    // non-empty, an empty element is written.
                                    bool n = true;
                                    foreach (string field in Map.SqlFieldsName)
                                    {
                                        if (n)
                                        {
                                            object retvalue = SqlDataResult.DataReader.GetValue(colpos);
                                            if (retvalue != null && !(retvalue is System.DBNull))
                                            {
                                                if (retvalue is string)
                                                    idValue = ((string)retvalue).Trim();
                                                else if (retvalue is DateTime)
                                                    idValue = SqlDataResult.DataReader.GetString(colpos);
                                                else
                                                    idValue = Convert.ToString(retvalue, CultureInfo.InvariantCulture);
                                                if (idValue != "")
                                                    n = false; // Pour le coalesce, l'objet est trouvé si la valeur n'est pas vide.
                                            }
                                        }
                                        colpos++;
                                    }
                                    if (idValue != null)
                                        Message.Append(HttpUtility.HtmlEncode(idValue));
                                    else
                                        Message.Append("(DBNULL)");
                                }
                                Message.Append("</");
                                Message.Append(Map.IPSName);
                                Message.Append(">");
                                // A deleted record stops after its first GetPKNb elements.
                                if (doDelete && i >= NbPKNeeded)
                                    break;

                                // Only the first map's value is recorded per row; with the default
                                // GetPKNb of 1, a deleted row breaks out before reaching this line
                                // and is not recorded.
                                if (fl) { updatedIds.Add(idValue); fl = false; }
                            }
                            Message.Append("</");
                            Message.Append(ipsName);
                            Message.Append(">");
                        }
                    };
                PushDataReader.Execute(PushPreparationTraitment);
            }
            catch (Exception ex)
            {
                // When a MustNotPushException arrives wrapped inside another exception, the inner
                // one is thrown so callers can catch it by type.
                if (ex.InnerException is MustNotPushException)
                    throw ex.InnerException;
                throw;
            }
            UpdatedIds = updatedIds;
        }
    }

    /// <summary>
    /// Pusher whose table has a per-site companion table, joined as si for the site in {1}, so maps
    /// can read site values such as si.libelle.
    /// </summary>
    abstract class ipsPusherSiTable : ipsPusher
    {
        protected string SiTableName; // Par defaut null == si_ + TableName. Se sert de TableName pour sa conception.

        public ipsPusherSiTable(string ipsName, string TableName, string Alias, int Limit, string HumanName)
            : base(ipsName, TableName, Alias, Limit, HumanName)
        {

        }

        /// <summary>
        /// Appends LEFT JOIN si_&lt;table&gt; AS si ON (si.no_&lt;table&gt; =
        /// &lt;alias&gt;.no_&lt;table&gt; AND si.no_si_site = {1}). Because it is a left join, rows
        /// with no site entry are still selected, with null si columns. Example for rayon: LEFT
        /// JOIN si_rayon AS si ON (si.no_rayon = t.no_rayon AND si.no_si_site = {1}).
        /// </summary>
        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("LEFT JOIN ");
            if (SiTableName != null)
                StringToComplete.Append(SiTableName);
            else
            {
                StringToComplete.Append("si_");
                StringToComplete.Append(TableName);
            }
            StringToComplete.Append(" AS si ON (si.");
            StringToComplete.Append("no_" + TableName);
            if (TableAlias != "")
                StringToComplete.Append(" = " + TableAlias + ".");
            StringToComplete.Append("no_" + TableName);
            StringToComplete.Append(" AND si.no_si_site = {1})");
        }
    }

    /// <summary>
    /// Pushes rayon rows with their site-specific values, up to 50 rows per revision, with merge
    /// key t.no_rayon. libelle prefers the site label and falls back to the base one, and smart_url
    /// is coalesced to an empty string so it is never written as (DBNULL).
    /// </summary>
    class ipsPusherRayon : ipsPusherSiTable
    {
        public ipsPusherRayon()
            : base("rayon", "rayon", "t", 50, LoadPack.PseudoTranslate("Rayons des produits", null))
        {
            _Maps = new ipsPusherMap[] {
                ipsPusherMap.Create("t.no_rayon"),
                ipsPusherMap.Create("t.code_rayon"),
                ipsPusherMap.Create("libelle", "si.libelle", "t.libelle"),
                ipsPusherMap.Create("si.no_sequencephoto"),
                ipsPusherMap.Create("si.ordre"),
                ipsPusherMap.Create("smart_url", "COALESCE(si.smart_url, '')"),
                ipsPusherMap.Create("si.summary"),
                ipsPusherMap.Create("si.description"),
            };
        }
    }

    /// <summary>
    /// Plain pusher with no site table, no extra joins or filters and the default delete detector,
    /// so its rows are never sent as deleted; up to 100 rows share a revision.
    /// </summary>
    class ipsPusherNiveau4 : ipsPusher
    {
        public ipsPusherNiveau4()
            : base("niveau4", "niveau4", "t", 100, LoadPack.PseudoTranslate("Niveaux 4 de déclinaison", null))
        {
            _Maps = new ipsPusherMap[] {
                ipsPusherMap.Create("t.no_niveau4"),
                ipsPusherMap.Create("t.libelle"),
            };
        }
    }

    /// <summary>
    /// Pushes si_detcdecli lines joined to their order head, member, article, size label and model,
    /// plus the site-specific critmod and modele rows for the site in {1}; up to 500 rows share a
    /// revision.
    /// </summary>
    class ipsPusherOrderDetail : ipsPusher
    {
        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);

            StringToComplete.Append(" LEFT JOIN si_ligcdecli AS l ON (l.no_si_ligcdecli = t.no_si_ligcdecli) ");
            StringToComplete.Append(" LEFT JOIN si_entcdecli AS c ON (c.no_si_entcdecli = l.no_si_entcdecli) ");
            StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = c.no_membre) ");
            StringToComplete.Append(" LEFT JOIN article AS a ON (a.no_article = t.no_article) ");
            StringToComplete.Append(" LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
            StringToComplete.Append(" LEFT JOIN critmod AS ac ON (ac.no_critmod = a.no_critmod) ");
            StringToComplete.Append(" LEFT JOIN modele AS am ON (am.no_modele = ac.no_modele) ");
            StringToComplete.Append(" LEFT JOIN si_critmod AS si_ac ON (si_ac.no_critmod = ac.no_critmod AND si_ac.no_si_site = {1}) ");
            StringToComplete.Append(" LEFT JOIN si_modele AS si_am ON (si_am.no_modele = am.no_modele AND si_am.no_si_site = {1}) ");
        }

        /// <summary>
        /// The base returns false, so nothing comes before the order filter written by
        /// ipsPusherOrder for aliases c and m. Returning true makes ComputeGetDataQuery add AND
        /// before its own condition.
        /// </summary>
        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
                StringToComplete.Append(" AND ");
            ipsPusherOrder.CompleteAdditionalGetDataWhereForOrder("c", "m", StringToComplete, Config);
            return true;
        }

        /// <summary>
        /// Lines whose order head has a nonzero quarantaine are sent as deleted.
        /// </summary>
        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("(c.quarantaine = 0)");
        }

        /// <summary>
        /// The first map is a composite text key built from order head, critmod and size. It
        /// becomes the merge key, and because it starts with a parenthesis, GetDataQueryForIds
        /// builds its IN list with GenerationINCote.
        /// </summary>
        public ipsPusherOrderDetail()
            : base("orderdetail", "si_detcdecli", "t", 500, LoadPack.PseudoTranslate("Détails des commandes clients", null))
        {
            _Maps = new ipsPusherMap[] {
                ipsPusherMap.Create("no_ext_orderdetail", "(c.no_si_entcdecli || '-' || a.no_critmod || '-' || a.no_libtaille)"),
                ipsPusherMap.Create("no_ext_orderhead", "c.no_si_entcdecli"),
                ipsPusherMap.Create("no_critmod", "a.no_critmod"),
                ipsPusherMap.Create("no_libtaille", "a.no_libtaille"),
                ipsPusherMap.Create("libelle", "UPPER(am.code_modele) || ' ' || UPPER(lt.libelle)"),
                ipsPusherMap.Create("pvuht", "SDIV(t.pvuttc, t.taxe1)"),
                ipsPusherMap.Create("t.pvuttc"),
                ipsPusherMap.Create("t.pvuttc_normal"),
                ipsPusherMap.Create("t.qte_cde"),
                ipsPusherMap.Create("t.qte_exp"),
                ipsPusherMap.Create("t.qte_annul"),
            };
        }
    }
}
