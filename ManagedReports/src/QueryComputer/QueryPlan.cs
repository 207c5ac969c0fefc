/*
 * Builds the SQL SELECT statements for a managed report, then folds filter clauses into them. Work
 * runs first. For every computed column field, ComputeField tries several starting tables and asks
 * a QueriesJoin to reach every table that the report's levels, details and columns need. Each
 * unreachable piece counts as a penalty, and the best candidate is kept. Queries that share FROM,
 * relevance and GROUP BY are then merged slot by slot. ApplyFilters must come after Work, because
 * it returns at once while no query exists; it writes filter text and textual summaries onto those
 * same query objects. Join conditions produced during joining are relayed to JoinConditionEvent
 * subscribers, who may rewrite them.
 */
using System;
using System.Text;
using RepGestionSQL;
using RepCommon;
using System.Collections.Generic;
using ManagedReports.Params;
using VReport.Constantes;
using LoadResources;
using VReport;
using TemplateObjet;

namespace ManagedReports.QueryComputer
{
    /// <summary>
    /// Classe générant les requêtes SQL en fonction d'un rapport.
    /// </summary>
    public class QueryPlan
    {
        /// <summary>
        /// API de debuggage de la classe (faire des essais moins longs si une requête est trop longue).
        /// </summary>
        private readonly QueryPlanDebugger _Debugger;
        /// <summary>
        /// Evénement sur modification de la jointures par les filtres (pour d'autres requêtes comme le standard par exemple).
        /// </summary>
        public event AlterDalsavexJoinConditionEventHandler JoinConditionEvent;
        /// <summary>
        /// Flag indiquant s'il y a des quarentaines dans les filtres.
        /// </summary>
        private bool _HaveQuarantines;
        /// <summary>
        /// Filtres textuels décrivant les filtres SQL (avec éventuellement des compléments).
        /// </summary>
        public IEnumerable<FilterShowData> TextualFilters 
        {
            get
            {
                // Filters are keyed by category, so each category is shown at most once. When none
                // were gathered, a single "no filter" entry built in the report's render culture
                // is returned, so callers never get an empty sequence.
                if (_TextualFilters.Count > 0)
                    return _TextualFilters.Values;
                else
                    return new FilterShowData[] { FilterShowData.NoFilter(_Report.RenderCulture) };
            }
        }
        /// <summary>
        /// Accesseur à HaveQuarantines.
        /// </summary>
        public bool HaveQuarantines { get { return _HaveQuarantines; } }
        /// <summary>
        /// Filled only by ApplyFilters when PublishFilters is true. The first filter seen for a
        /// category wins, and later ones with the same category are dropped.
        /// </summary>
        private Dictionary<string, FilterShowData> _TextualFilters = new Dictionary<string, FilterShowData>();
        private ManagedReport _Report;
        /// <summary>
        /// GUID Survey Gr Taille décomposé.
        /// </summary>
        public const string SurveyGrTailleDecOn = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
        /// <summary>
        /// GUID Survey Gr Taille.
        /// </summary>
        public const string SurveyGrTaille = "{91ea9c59-b680-4d8d-8fa1-953ab63f7ee5}";
        /// <summary>
        /// Groups of field names used by AddToJoin's fallback. When a brick's field cannot be
        /// reached directly, the needed field and each candidate table are passed to
        /// ResolveCompatibility to look for an equivalent expression.
        /// </summary>
        private readonly CompatibilityGroups _FieldsCompatibility = new CompatibilityGroups(
            new string[][] { 
                new string[] {
                    "compterpassage.date",
                    "entvte.date_vte",
                    "detvte.date_vte",
                    "entcde.date_ent",
                    "entmvt.date_ent",
                    "enttra.date_ent",
                    "achats.date_vte",
                    "historique.date"
                },
                new string[] {
                    "compterpassage.heure",
                    "detvte.heure"
                },
                null
            });
        /// <summary>
        /// Null until Work runs; ApplyFilters uses that as its signal to do nothing.
        /// </summary>
        private SQLSelectQuery[] _Queries;
        /// <summary>
        /// Accesseur sur le tableau de requêtes générées.
        /// </summary>
        public SQLSelectQuery[] Queries { get { return _Queries; } }
        /// <summary>
        /// Index au niveau duquel commencer à mettre les données comparatives (ou -1 si aucune données comparatives).
        /// </summary>
        public int StartIndexForComparativeData = -1;
        /// <summary>
        /// Index au niveau duquel commencer les données colonnes (ou -1 s'il n'y en a pas).
        /// </summary>
        public int StartIndexColumns = -1;
        /// <summary>
        /// Work sets this to the same array as _Queries, so the query objects that ApplyFilters
        /// changes are the ones both properties return.
        /// </summary>
        private SQLSelectQuery[] _FilteredQueries;
        /// <summary>
        /// Retourne le tableau de requêtes filtrés
        /// </summary>
        public SQLSelectQuery[] FilteredQueries { get { return _FilteredQueries; } }
        /// <summary>
        /// Set by Work from the FROM clauses of Primary queries only; it stays empty before Work.
        /// </summary>
        private string _FilterQuery = "";
        /// <summary>
        /// Clause FROM permettant d'obtenir toutes les données constituant les filtres applicables.
        /// </summary>
        public string FilterQuery { get { return _FilterQuery; } }
        /// <summary>
        /// Gr taille globale du survey, si en fonction de celle-ci les résultats sont rangés.
        /// </summary>
        private EMEditionLevel _GrTailleSurvey = null;

        /// <summary>
        /// Applique les filtres à la requête.
        /// </summary>
        /// <param name="Traitment">Traitement à associer à l'opération de filtrage qui est peut être lourde.</param>
        /// <param name="Filters">Filtres à appliquer.</param>
        /// <param name="Addon">Ajout des filtres aux requêtes déjà existantes ?</param>
        public void ApplyFilters(ProgressTraitment Traitment, Filters.FilterComponent Filters, bool Addon, bool PublishFilters)
        {
            // Without Work having run there is nothing to filter, so the textual filters and the
            // quarantine flag are also left untouched.
            if (_Queries == null) return; // Cas dégénéré pour le plan de requête de l'annuaire

            // Publishing rebuilds the textual summary from scratch; without it, summaries from an
            // earlier call stay as they are.
            if (PublishFilters)
                _TextualFilters.Clear();

            // Accumulated over all queries and stored once at the end, so the flag reflects this
            // call only, not earlier ones.
            bool haveQuarantines = false;
            QueryPlanDebugger dbg = null;
            if (this._Debugger != null)
                dbg = this._Debugger.AddInner(new QueryPlanDebugger(LoadPack.Translate("Requêtes générées avec filtres")));

            foreach (SQLSelectQuery Query in _Queries)
            {
                // FilterQuery is called with each query's text before SQLFilter and
                // IncludeQuarantineDatas are read for that query.
                Filters.FilterQuery(Query.Query);
                haveQuarantines |= Filters.IncludeQuarantineDatas != global::Filters.Extractor.Filters.QuarantineState.No;
                // With Addon false the clause is always replaced, even by an empty filter. With
                // Addon true, an empty filter leaves the clause alone and a first filter is stored
                // as is. A later filter is combined with the existing one: "a=1" and "b=2" give
                // "(a=1) AND (b=2)".
                if (Filters.SQLFilter != "" || Addon == false)
                {
                    if (Addon == false || Query.FiltersClause == "")
                        Query.FiltersClause = Filters.SQLFilter;
                    else
                        Query.FiltersClause = "(" + Query.FiltersClause + ") AND (" + Filters.SQLFilter + ")";
                }
                // Textual filters are requested once per query; entries whose category is already
                // present are ignored.
                if (PublishFilters)
                    foreach (FilterShowData fsd in Filters.GetTextualFilters(Traitment, _Report.RenderCulture))
                        if (!this._TextualFilters.ContainsKey(fsd.Category))
                            this._TextualFilters.Add(fsd.Category, fsd);
                if (dbg != null)
                    dbg.AddInner(new QueryPlanDebugger(Query.Query));
            }
            this._HaveQuarantines = haveQuarantines;
        }

        /// <summary>
        /// Constructeur de l'objet P
        /// </summary>
        /// <param name="Report">Rapport à importer.</param>
        /// <param name="DebugLog">Log de debuggage.</param>
        public QueryPlan(ManagedReport Report, QueryPlanDebugger DebugLog)
        {
            _Report = Report;
            // The debugger may be null. ApplyFilters then skips its logging, and Work logs into a
            // blank debugger instead.
            this._Debugger = DebugLog;
        }
        /// <summary>
        /// Constructeur de l'objet P
        /// </summary>
        /// <param name="Report">Rapport à importer.</param>
        public QueryPlan(ManagedReport Report)
            : this(Report, null)
        {
        }

        /// <summary>
        /// Weight of a table reachable from a base table; the class also serves as its own
        /// comparer, since CreateTablesList passes a blank instance to Sort. Lower sorts first, by
        /// these rules in order: fewer hops through nullable foreign keys, then tables already in
        /// the join, then fewer hops overall. The table name breaks any remaining tie, so the order
        /// is fully determined.
        /// </summary>
        private class TablesAvecPoids : IComparer<TablesAvecPoids>
        {
            public InfoTable Table;
            public bool IsInOriginalJoin;
            public int NbSautsWithNull;
            public int NbSauts;

            public int Compare(TablesAvecPoids x, TablesAvecPoids y)
            {
                if (x.NbSautsWithNull < y.NbSautsWithNull)
                    return -1;
                if (x.NbSautsWithNull > y.NbSautsWithNull)
                    return 1;
                if (x.IsInOriginalJoin && !y.IsInOriginalJoin)
                    return -1;
                if (!x.IsInOriginalJoin && y.IsInOriginalJoin)
                    return 1;
                if (x.NbSauts < y.NbSauts)
                    return -1;
                if (x.NbSauts > y.NbSauts)
                    return 1;
                return x.Table.Table.CompareTo(y.Table.Table);
            }

            /// <summary>
            /// A negative or zero result means this entry is at least as good as Other;
            /// _CreateTablesList uses this to keep the better path.
            /// </summary>
            public int Compare(TablesAvecPoids Other)
            {
                return this.Compare(this, Other);
            }
        }

        /// <summary>
        /// Depth-first walk from BaseTable along every upward relation, recording for each
        /// reachable table the best weight seen so far.
        /// </summary>
        private void _CreateTablesList(QueriesJoin Join, string BaseTable, int NbSautWithNull, int NbSaut, Dictionary<string, TablesAvecPoids> TablesListToAppend)
        {
            InfoTable Base = this._Report.DbLinker.BaseSchema.ReturnObject(BaseTable);
            TablesAvecPoids Tmp = new TablesAvecPoids();
            Tmp.Table = Base;
            Tmp.IsInOriginalJoin = Join.HaveTable(Tmp.Table.Table);
            Tmp.NbSauts = NbSaut;
            Tmp.NbSautsWithNull = NbSautWithNull;
            TablesAvecPoids Tmp2;
            // A table already reached by an equal or better path stops the walk here. Going around
            // a cycle only adds hops and never removes nullable ones, so this check is also what
            // ends recursion on cyclic relations.
            if (TablesListToAppend.ContainsKey(BaseTable))
            {
                Tmp2 = TablesListToAppend[BaseTable];
                if (Tmp2.Compare(Tmp) <= 0) return;
            }
            // A worse entry is replaced, or a first one recorded, before exploring further, so
            // deeper calls already see this table's improved weight.
            if (TablesListToAppend.ContainsKey(BaseTable))
                TablesListToAppend[BaseTable] = Tmp;
            else
                TablesListToAppend.Add(BaseTable, Tmp);
            foreach (DescriptionRelation Relation in Base.RelationMontante)
            {
                int nbsantwnull = NbSautWithNull;
                // One nullable column in the relation's key is enough to count the hop as
                // nullable. Example: base to B over NOT NULL columns gives B (0 nullable, 1 hop),
                // then B to C over a nullable column gives C (1 nullable, 2 hops).
                foreach (int i in Relation.Index)
                    if (!Base.Champs[i].NotNull)
                    {
                        nbsantwnull++;
                        break;
                    }
                _CreateTablesList(Join, Relation.ForeignTable, nbsantwnull, NbSaut + 1, TablesListToAppend);
            }
        }
        /// <summary>
        /// Returns every table reachable from BaseTable, best first, for AddToJoin to try in that
        /// order when it looks for an equivalent field.
        /// </summary>
        private InfoTable[] CreateTablesList(QueriesJoin Join, string BaseTable)
        {
            Dictionary<string, TablesAvecPoids> Desc = new Dictionary<string, TablesAvecPoids>();
            _CreateTablesList(Join, BaseTable, 0, 0, Desc);
            List<TablesAvecPoids> Tmp = new List<TablesAvecPoids>();
            foreach (TablesAvecPoids T in Desc.Values) Tmp.Add(T);
            // The blank instance is used only as the comparer; Compare(x, y) never reads its own
            // fields.
            Tmp.Sort(new TablesAvecPoids());
            List<InfoTable> Table = new List<InfoTable>();
            // Repeats of the same InfoTable object are dropped, keeping the first and therefore
            // best-ranked occurrence.
            foreach (TablesAvecPoids T in Tmp)
                if (!Table.Contains(T.Table))
                    Table.Add(T.Table);
            return Table.ToArray();
        }

        /// <summary>
        /// Condition is passed by reference so a subscriber can rewrite the join condition built
        /// between the two aliased tables.
        /// </summary>
        public delegate void AlterDalsavexJoinConditionEventHandler(QueryPlan QueryPlanner, string Table1, string Table2, string Alias1, string Alias2, ref string Condition);

        private void RelayJoinCondition(QueriesJoin QueryJoiner, string Table1, string Table2, string Alias1, string Alias2, ref string Condition)
        {
            // The event is read into a local before the test so the call cannot hit null if the
            // last subscriber leaves in between. The sender is reported as this plan rather than
            // the QueriesJoin.
            AlterDalsavexJoinConditionEventHandler handler = JoinConditionEvent;
            if (handler != null)
                handler(this, Table1, Table2, Alias1, Alias2, ref Condition);
        }

        /// <summary>
        /// Turns a template field into select text for this join by rewriting each needed "table."
        /// prefix to the join's alias; for example, entvte.date_vte with alias t2 becomes
        /// t2.date_vte.
        /// </summary>
        private string ResolveSqlField(Elements.EMSQLField Field, QueriesJoin Join)
        {
            string Ssql = Field.SQLField;
            // Remplacement direct
            foreach (string Table in Field.NeededTables) // Base de champs
                Ssql = Ssql.Replace(Table + ".", Join.GetAlias(Table) + ".");
            // When a subselect is defined, the rewritten field text is discarded. The subselect,
            // wrapped in parentheses and rewritten the same way, is returned instead.
            if (Field.SQLSubSelect != "")
            {
                Ssql = "(" + Field.SQLSubSelect + ")";
                foreach (string Table in Field.NeededTables) // Bases de tables
                    Ssql = Ssql.Replace(Table + ".", Join.GetAlias(Table) + ".");
            }
            return Ssql;
        }

        /// <summary>
        /// Adds the resolved field to the select list; the debug log is optional here, unlike in
        /// AddToJoin.
        /// </summary>
        private void AddSqlField(QueryPlanDebugger debugLog, Elements.EMSQLField Field, MRSQLSelectQuery Query, QueriesJoin Join)
        {
            string Ssql = ResolveSqlField(Field, Join);
            if (debugLog!=null)
            {
                if (Field.SQLSubSelect!="")
                    debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Information disponible par la sous-requête : {0}", Ssql)));
                else
                    debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Information disponible dans «{0}» !", Ssql)));
            }
            Query.AddSelectField(Ssql);
        }

        /// <summary>
        /// Appends one select slot per SQL field of the element's template. Returns how many slots
        /// could not be resolved; ComputeField uses that count as the query's penalty. debugLog
        /// must not be null here.
        /// </summary>
        private int AddToJoin(QueryPlanDebugger debugLog, EMEditionElement Element, MRSQLSelectQuery Query, QueriesJoin Join)
        {
            int Missed = 0;
            foreach (Elements.EMSQLField Field in Element.GetTemplateElement().SqlFields)
            {
                bool ok = true;
                debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("La brique nécessite les informations suivantes : {0}", Field.SQLField)));
                debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Tables à ajouter : {0}", StringSQL.GenerationIN(Field.NeededTables))));
                // The &= operator does not short-circuit, so every needed table is still offered
                // to the join after one of them fails.
                foreach (string Table in Field.NeededTables)
                    ok &= Join.SimpleAddStep(debugLog, Table);
                if (!ok)
                {
                    // In the fallback, the log is nested one level deeper. The finally blocks
                    // below step back out with Section, keeping the log nesting balanced whether
                    // or not a match is found.
                    debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Information non trouvée, recherche information équivalente...")));
                    try
                    {
                        CompatibilityGroups.ResolvedField[] Resolved = null;
                        bool HaveSomething = false;
                        string Ssql = "";
                        // On essaie la solution compatibilité
                        bool SchemaSearch = false;
                        // The join is widened before candidate tables are listed, so
                        // CreateTablesList ranks them against the enlarged join's tables through
                        // HaveTable.
                        Join.MaximizeTrip(null);
                        InfoTable[] Tables = CreateTablesList(Join, Join.BaseTable);
                        List<string> t = new List<string>();
                        foreach (InfoTable tt in Tables)
                            t.Add(tt.Table);
                        debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Tables jointurables pour cette requête (dans l'ordre préférentiel) : {0}", StringSQL.GenerationIN(t))));
                        debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Recherche dans la liste explicite...")));
                        try
                        {
                            // There are at most two passes over the ranked tables: first with
                            // SchemaSearch false, as the log's "explicit list", then once more
                            // with SchemaSearch true. The loop ends after the pass that finds a
                            // match, or after the second pass.
                            while (true)
                            {
                                foreach (InfoTable tt in Tables)
                                {
                                    Ssql = this._FieldsCompatibility.ResolveCompatibility(this._Report.DbLinker.BaseSchema, Field.SQLField, tt.Table, out HaveSomething, out Resolved, SchemaSearch);
                                    if (HaveSomething)
                                    {
                                        debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Information équivalente dans «{0}» !", Ssql)));
                                        // An equivalent counts only if its table can actually be
                                        // joined; otherwise the next candidate table is tried.
                                        if (Join.SimpleAddStep(debugLog, tt.Table))
                                        {
                                            // Any exception from the alias lookup is ignored, and
                                            // that prefix stays unchanged in the expression.
                                            foreach (string Table in Field.NeededTables)
                                                try
                                                {
                                                    Ssql = Ssql.Replace(Table + ".", Join.GetAlias(Table) + ".");
                                                }
                                                catch { };
                                            string Ssqlttt = Ssql.Replace(tt.Table + ".", Join.GetAlias(tt.Table) + ".");
                                            debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Information disponible dans «{0}» !", Ssqlttt)));
                                            // For a subselect, the original field text inside it
                                            // is replaced by the equivalent expression, and the
                                            // rest of the subselect is kept.
                                            if (Field.SQLSubSelect != "")
                                            {
                                                Ssqlttt = "(" + Field.SQLSubSelect.Replace(Field.SQLField, Ssqlttt) + ")";
                                                debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Translation en sous-requête : {0}", Ssqlttt)));
                                            }
                                            Query.AddSelectField(Ssqlttt);
                                            ok = true;
                                            // Stops at the first, best-ranked table that works.
                                            break;
                                        }
                                    }
                                }
                                if (SchemaSearch || ok)
                                    break;
                                debugLog = debugLog.Section.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Recherche avec le schéma de la base...")));
                                SchemaSearch = true;
                            }
                        }
                        finally
                        {
                            debugLog = debugLog.Section;
                        }
                    }
                    finally
                    {
                        debugLog = debugLog.Section;
                    }
                }
                else
                {
                    AddSqlField(debugLog, Field, Query, Join);
                }
                // An unresolved field still fills its slot with a constant literal, so every
                // candidate query keeps the same column positions. Each such slot adds one to the
                // penalty.
                if (!ok)
                {
                    debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Aucun moyen d'obtenir l'information avec cette requête !")));
                    const string nullStr = "'¤'";
                    Query.AddSelectField(nullStr);
                    Missed++;
                }
            }
            return Missed;
        }

        /// <summary>
        /// Groups the tables needed by report elements into sets connected by left-join paths. The
        /// first table of each set is offered to ComputeField as a starting table for a join.
        /// </summary>
        private class BaseTableFinder
        {
            private List<MiniJoinFinder> _Finders = new List<MiniJoinFinder>();

            private class MiniJoinFinder
            {
                /// <summary>
                /// Names are lower-cased and trimmed; index 0 is the set's current base table.
                /// </summary>
                private List<string> _Tables = new List<string>();

                private bool _Add(InfoTables Schema, string Table)
                {
                    string Tab = Table.ToLower().Trim();
                    if (_Tables.Contains(Tab)) return true; // On l'a déjà mis dans le lot
                    // A table that the current base reaches is appended. Failing that, a table
                    // that reaches any member becomes the new base at index 0. Example: for set
                    // [detvte], if only entvte reaches detvte, adding entvte gives [entvte,
                    // detvte]. Otherwise false is returned.
                    if (_Tables.Count == 0 || Schema.GetShortestLeftJoins(_Tables[0], Tab) != "")
                    {
                        _Tables.Add(Tab);
                        return true;
                    }
                    else
                        foreach (string T in _Tables)
                            if (Schema.GetShortestLeftJoins(Tab, T) != "")
                            {
                                _Tables.Insert(0, Tab);
                                return true;
                            }
                    return false;
                }
                /// <summary>
                /// With MaximizeTrip, the tables of the maximized trip from Table are offered first
                /// and their results ignored. The return value tells only whether Table itself fit.
                /// </summary>
                public bool Add(InfoTables Schema, string Table, bool MaximizeTrip)
                {
                    if (MaximizeTrip)
                    {
                        foreach (string tab in QueriesJoin.GetMaximizedTrip(new string[] { Table }))
                            _Add(Schema, tab);
                    }
                    return _Add(Schema, Table);
                }
                public string GetBaseTable()
                {
                    if (_Tables.Count > 0)
                        return _Tables[0];
                    return null;
                }
            }

            /// <summary>
            /// Each needed table is offered to every existing set, not just the first one that
            /// accepts it, so a table may belong to several sets. A table that no set accepts
            /// starts a new set of its own.
            /// </summary>
            public void Add(InfoTables Schema, bool MaximizeTrip, Elements.EMSQLField Field)
            {
                if (Field != null)
                    foreach (string Table in Field.NeededTables)
                    {
                        bool found = false;
                        foreach (MiniJoinFinder M in this._Finders)
                        {
                            found |= M.Add(Schema, Table, MaximizeTrip);
                        }
                        if (!found)
                        {
                            MiniJoinFinder M = new MiniJoinFinder();
                            M.Add(Schema, Table, MaximizeTrip);
                            this._Finders.Add(M);
                        }
                    }
            }

            /// <summary>
            /// Elements not flagged Compute contribute no tables.
            /// </summary>
            public void Add(InfoTables Schema, bool MaximizeTrip, params EMEditionElement[] Elts)
            {
                foreach (EMEditionElement Elt in Elts)
                    if (Elt.Compute)
                        foreach (Elements.EMSQLField Field in Elt.GetTemplateElement().SqlFields)
                            Add(Schema, MaximizeTrip, Field);
            }

            /// <summary>
            /// Several sets can share a base table; each base is returned once, in set-creation
            /// order.
            /// </summary>
            public string[] GetBasesTables()
            {
                List<string> Ret = new List<string>();
                foreach (MiniJoinFinder M in this._Finders)
                {
                    string Tab = M.GetBaseTable();
                    if (!Ret.Contains(Tab))
                        Ret.Add(Tab);
                }
                return Ret.ToArray();
            }
        }

        /// <summary>
        /// Builds candidate queries for a single field of Column, each starting from a different
        /// base table. Returns the one ranked first by RootMissSorter, or null when no candidate
        /// could select the field.
        /// </summary>
        private MRSQLSelectQuery ComputeField(QueryPlanDebugger debugLog, EMEditionColumn Column, Elements.EMSQLField Field)
        {
            MRSQLSelectQuery Ret;
            debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Calcul info à obtenir: {0}", Field.SQLField)));
            if (Field.SQLSubSelect!="")
                debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Sous-requête à passer: {0}", Field.SQLSubSelect)));
            try
            {
                int Index = 1;
                List<MRSQLSelectQuery> Queries = new List<MRSQLSelectQuery>();
                List<string> BasesTables = new List<string>();

                // For CA, Trafic and their cumulative forms, when the field needs tables, only the
                // field's own tables decide the starting points; levels and details play no part
                // in choosing them.
                if (Field.NeededTables.Length != 0 && 
                    ((Column.Agregate == VReportAgregatMode.CA) ||
                    (Column.Agregate == VReportAgregatMode.CumulativeCA) ||
                    (Column.Agregate == VReportAgregatMode.Trafic) ||
                    (Column.Agregate == VReportAgregatMode.CumulativeTrafic)))
                {
                    // Cas spécial, traitement à part : on trouve les tables de base
                    BaseTableFinder Finder = new BaseTableFinder();
                    Finder.Add(_Report.DbLinker.BaseSchema, false, Field);
                    BasesTables.AddRange(Finder.GetBasesTables());
                }
                else
                {
                    // On trouve les tables de bases, et on essaie en premier lieu sans optimisation de voyage
                    BaseTableFinder NoOptimalFinder, OptimalFinder;
                    NoOptimalFinder = new BaseTableFinder();
                    OptimalFinder = new BaseTableFinder();
                    NoOptimalFinder.Add(_Report.DbLinker.BaseSchema, true, _Report._Params.Levels.ToArray());
                    OptimalFinder.Add(_Report.DbLinker.BaseSchema, false, _Report._Params.Levels.ToArray());
                    NoOptimalFinder.Add(_Report.DbLinker.BaseSchema, true, _Report._Params.Details.ToArray());
                    OptimalFinder.Add(_Report.DbLinker.BaseSchema, false, _Report._Params.Details.ToArray());
                    if (_GrTailleSurvey!=null)
                    {
                        NoOptimalFinder.Add(_Report.DbLinker.BaseSchema, true, _GrTailleSurvey);
                        OptimalFinder.Add(_Report.DbLinker.BaseSchema, false, _GrTailleSurvey);
                    }
                    NoOptimalFinder.Add(_Report.DbLinker.BaseSchema, true, Field);
                    OptimalFinder.Add(_Report.DbLinker.BaseSchema, false, Field);
                    // On ajoute les deux à la liste (au cas où)
                    BasesTables.AddRange(NoOptimalFinder.GetBasesTables());
                    BasesTables.AddRange(OptimalFinder.GetBasesTables());
                }
                // Candidates are tried in order; a query with zero misses ends the search early.
                foreach (string Base in BasesTables)
                {
                    debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Tentative: {0}, table de départ: {1}", Index++, Base)));
                    try
                    {
                        MRSQLSelectQuery Query = new MRSQLSelectQuery();
                        // A fresh join per attempt keeps candidates independent, and its join
                        // conditions are forwarded to this plan's subscribers.
                        QueriesJoin Join = new QueriesJoin(_Report.DbLinker, debugLog, Base);
                        Join.JoinConditionEvent += this.RelayJoinCondition;
                        int Missed = 0;
                        // Levels, details, the survey size group and then the column slots are
                        // appended in this fixed order for every candidate of every field. All
                        // queries therefore share one select layout, which Work relies on when it
                        // merges them slot by slot.
                        foreach (EMEditionLevel Level in _Report._Params.Levels)
                            if (Level.Compute)
                            {
                                debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Ajout du niveau de totalisation «{0}»...", Level.ToString())));
                                debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("GUID Brique : {0}", Level.TemplateElement.UID)));
                                Missed += AddToJoin(debugLog, Level, Query, Join);
                                debugLog = debugLog.Section;
                            }
                        foreach (EMEditionDetail Detail in _Report._Params.Details)
                            if (Detail.Compute)
                            {
                                debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Ajout du niveau de détail «{0}»...", Detail.ToString())));
                                debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("GUID Brique : {0}", Detail.TemplateElement.UID)));
                                Missed += AddToJoin(debugLog, Detail, Query, Join);
                                debugLog = debugLog.Section;
                            }
                        if (_GrTailleSurvey != null)
                        {
                            debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Ajout de la rupture «{0}»...", _GrTailleSurvey.ToString())));
                            Missed += AddToJoin(debugLog, _GrTailleSurvey, Query, Join);
                            debugLog = debugLog.Section;
                        }
                        int ElementsFind = 0;
                        foreach (EMEditionColumn Col in _Report._Params.Columns)
                            if (Col.Compute)
                            {
                                // A computed column detail's slots come before the column's own
                                // slots, for every column, so the layout stays the same whichever
                                // column is being computed.
                                if (Col.ColumnsDetail != null && Col.ColumnsDetail.Compute)
                                {
                                    bool FoundColumn = false;
                                    // A column detail is joined only for the column being
                                    // computed. Other columns get "null" in each of its slots.
                                    if (Col == Column) // Validation en colonne
                                        foreach (Elements.EMSQLField SCol in Col.TemplateElement.SqlFields)
                                            if (SCol == Field)
                                                FoundColumn = true;
                                    if (FoundColumn)
                                    {
                                        debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Ajout du détail «{1}» de la colonne «{0}»...", Col.ToString(), Col.ColumnsDetail.ToString())));
                                        debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("GUID Brique : {0}", Col.ColumnsDetail.TemplateElement.UID)));
                                        Missed += AddToJoin(debugLog, Col.ColumnsDetail, Query, Join);
                                        debugLog = debugLog.Section;
                                    }
                                    else
                                        foreach (Elements.EMSQLField DCol in Col.ColumnsDetail.GetTemplateElement().SqlFields)
                                            Query.AddSelectField("null");
                                }
                                foreach (Elements.EMSQLField SColumn in Col.TemplateElement.SqlFields)
                                {
                                    // Only the field being computed is selected. If any of its
                                    // tables cannot be joined, the slot gets "null" and
                                    // ElementsFind stays zero, which discards this candidate
                                    // below.
                                    if (Col == Column && SColumn == Field)
                                    {
                                        bool CanBeAdded = true;
                                        foreach (string Table in SColumn.NeededTables)
                                            CanBeAdded &= Join.SimpleAddStep(debugLog, Table);
                                        if (CanBeAdded)
                                        {
                                            ElementsFind++;
                                            AddSqlField(debugLog, SColumn, Query, Join);
                                        }
                                        else
                                            Query.AddSelectField("null");
                                    }
                                    else
                                        Query.AddSelectField("null");
                                }
                            }
                        // Missed counts only level, detail, survey-group and column-detail slots
                        // that had no source; for example, two unresolved level fields give a
                        // penalty of 2.
                        if (ElementsFind > 0)
                        {
                            // Widening happens after all needed tables are in, just before the
                            // FROM text is read from the join.
                            Join.MaximizeTrip(debugLog);
                            Query.Miss = Missed;
                            Query.FromClause = Join.Query;
                            debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Requête proposée (pénalité : {1}) : {0}", Query.Query, Missed)));
                            Queries.Add(Query);
                            if (Missed == 0)
                            {
                                debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Requête parfaite!")));
                                break;
                            }
                        }
                        else
                            debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Requête non viable : aucune information apportée")));
                    }
                    finally
                    {
                        debugLog = debugLog.Section;
                    }
                }

                // RootMissSorter decides which candidate wins. Because the loop breaks on a
                // perfect query, such a query is always the last one added.
                Queries.Sort(new Comparison<MRSQLSelectQuery>(MRSQLSelectQuery.RootMissSorter));
                if (Queries.Count == 0)
                {
                    debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Aucune requête viable pour trouver l'information -> abandon !")));
                    Ret = null;
                }
                else
                {
                    debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Requête retenue : {0}", Queries[0].Query)));
                    Ret = Queries[0];
                }
            }
            finally
            {
                // Restores the log nesting opened for this field, including when an exception
                // leaves early.
                debugLog = debugLog.Section;
            }
            return Ret;
        }

        /// <summary>
        /// Produces one query per SQL field of the column. Fields with no viable query are skipped,
        /// so the result may be shorter than the field list, or empty. Each query carries the
        /// column's relevance, which Work uses for merging and sorting.
        /// </summary>
        private MRSQLSelectQuery[] ComputeColumn(QueryPlanDebugger debugLog, EMEditionColumn Column)
        {
            List<MRSQLSelectQuery> Queries = new List<MRSQLSelectQuery>();
            debugLog = debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Calcul requête(s) pour la donnée: {0}", Column.TemplateElement.Name)));
            debugLog.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("UUID: {0}", Column.UID_Element)));
            try
            {
                foreach (Elements.EMSQLField Field in Column.TemplateElement.SqlFields)
                {
                    MRSQLSelectQuery Query = ComputeField(debugLog, Column, Field);
                    if (Query != null)
                    {
                        Query.Relevance = Column.Relevance;
                        Queries.Add(Query);
                    }
                }
            }
            finally
            {
                debugLog = debugLog.Section;
            }
            return Queries.ToArray();
        }

        /// <summary>
        /// Génère les requêtes nécessaires au rapport.
        /// </summary>
        public void Work()
        {
            // The inner methods log without null checks, so a blank debugger is used when none was
            // given.
            QueryPlanDebugger Dbg = _Debugger;
            if (Dbg == null)
                Dbg = new QueryPlanDebugger("");
            // If any computed column has a computed detail whose template UID equals
            // SurveyGrTailleDecOn, a level is built from SurveyGrTaille and initialised from the
            // report's elements. It is built only while the field is null, so later calls to Work
            // reuse it, and ComputeField then joins it into every candidate.
            foreach (EMEditionColumn Col in _Report._Params.Columns)
                if (Col.Compute && Col.ColumnsDetail != null && Col.ColumnsDetail.Compute &&
                    Col.ColumnsDetail.TemplateElement.UID == QueryPlan.SurveyGrTailleDecOn && this._GrTailleSurvey==null)
                {
                    _GrTailleSurvey = new EMEditionLevel(QueryPlan.SurveyGrTaille);
                    _GrTailleSurvey.Initialize(_Report.ElementsCollection);
                    break;
                }
            List<MRSQLSelectQuery> Queries = new List<MRSQLSelectQuery>();

            Dbg = Dbg.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Génération des requêtes...")));
            try
            {
                foreach (EMEditionColumn Column in _Report._Params.Columns)
                    if (Column.Compute)
                        Queries.AddRange(ComputeColumn(Dbg, Column));

                // Queries with equal FROM, relevance and GROUP BY are folded into the first of
                // them. Its null slots take the other query's non-null values: [lvl, x, null] and
                // [lvl, null, y] give [lvl, x, y], and the other is removed. The while loop
                // re-reads Count because removals shrink the list.
                int idx = 0;
                while (idx < Queries.Count)
                {
                    MRSQLSelectQuery Query = Queries[idx++];
                    List<MRSQLSelectQuery> ToDel = new List<MRSQLSelectQuery>();
                    foreach (MRSQLSelectQuery Oth in Queries)
                        if (Oth != Query && Oth.FromClause == Query.FromClause && Oth.Relevance == Query.Relevance && Oth.GroupByClause == Query.GroupByClause)
                        {
                            string[] OthFields = Oth.GetSelectFieldsCopy();
                            string[] QueryFields = Query.GetSelectFieldsCopy();
                            for (int i = 0; i < OthFields.Length; i++)
                                if (QueryFields[i] == "null" && OthFields[i] != "null")
                                    Query.ReplaceSelectField(i, OthFields[i]);
                            ToDel.Add(Oth);
                        }
                    foreach (MRSQLSelectQuery ARemove in ToDel)
                        Queries.Remove(ARemove);
                }
                // PrimarySorter fixes the final order of the published queries.
                Queries.Sort(new Comparison<MRSQLSelectQuery>(MRSQLSelectQuery.PrimarySorter));
                this._Queries = Queries.ToArray();
                this._FilteredQueries = this._Queries; // Le cas de base
                Dictionary<string, bool> Dico = new Dictionary<string, bool>();
                StringBuilder SB = new StringBuilder();
                foreach (MRSQLSelectQuery Query in Queries)
                {
                    // One-letter tag shown in the debug log: P for primary, n for properties on
                    // level, t for properties on total, and - otherwise.
                    string Details = "(-)";
                    switch (Query.Relevance)
                    {
                        case DataRelevance.Primary:
                            Details = "(P)";
                            break;
                        case DataRelevance.PropertiesOnLevel:
                            Details = "(n)";
                            break;
                        case DataRelevance.PropertiesOnTotal:
                            Details = "(t)";
                            break;
                    }
                    Dbg.AddInner(new QueryPlanDebugger(LoadPack.StringFormat("Requête retenue {0}: {1}", Details, Query.Query)));
                    // Only Primary queries feed FilterQuery; each table from their FROM clauses is
                    // listed once, in first-seen order.
                    if (Query.Relevance == DataRelevance.Primary)
                    {
                        foreach (Filters.Extractor.TableFromQuery TFQ in Filters.FilterComponent.ExtractTablesFromQuery("FROM " + Query.FromClause))
                            if (!Dico.ContainsKey(TFQ.Table))
                            {
                                Dico.Add(TFQ.Table, true);
                                SB.Append(TFQ.Table + ", ");
                            }
                    }
                }
                this._FilterQuery = "FROM " + SB.ToString();
            }
            finally
            {
                Dbg = Dbg.Section;
            }
        }
    }
}
