using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace RepGestionSQL
{
    /// <summary>
    /// Gère la génération d'une requette de sélection sql
    /// </summary>
    public class SQLSelectQuery : SQLQuery
    {
        /// <summary>
        /// Parsed once per added field: the aggregate and constant flags are computed in the
        /// constructor so the GROUP BY builder only reads them.
        /// </summary>
        private struct field
        {   // on calcul une seule fois
            public string FieldName;
            //
            public readonly bool IsAggregate;
            public readonly bool IsConstant; // idem
            //
            public field(string FieldName)
            {
                this.FieldName = FieldName;
                IsAggregate = false;
                IsConstant = false;
                // Lower-casing and joining "sum (" into "sum(" lets the function-name regex match
                // regardless of case or a space before the parenthesis.
                string DefName = FieldName.ToLower().Replace(" (", "(");
                // Leading parentheses are dropped so a wrapped expression such as "((x.a))" is
                // tested as "x.a) )" and a wrapped sub-select still starts with "select ".
                while (DefName.StartsWith("("))
                {
                    DefName = DefName.Substring(1);
                }
                //
                Regex strdef = new Regex(@"'([^']*)'", RegexOptions.Compiled);
                // Escaped quotes are removed first, then every quoted literal, so text like 'sum('
                // inside a string is never taken for a function call.
                DefName = strdef.Replace(DefName.Replace(@"\'", ""), "");
                // A sub-select is neither aggregate nor constant, so it falls through to the dot
                // test below.
                if (!DefName.StartsWith("select ") && DefName.Contains("("))
                {
                    bool bDoFunc = false;
                    Regex reg = new Regex(@"(?<funcname>[a-z0-9]+)\(", RegexOptions.Compiled);
                    foreach (Match m in reg.Matches(DefName))
                    {
                        bDoFunc = true;
                        string name = m.Groups["funcname"].Value;
                        // The cache is shared by all instances and is locked on each lookup, the
                        // same lock the static constructor takes.
                        lock (_CacheAggregates)
                            if (_CacheAggregates.ContainsKey(name))
                            {
                                // The first known aggregate name wins; the constant flag stays
                                // false.
                                IsAggregate = true;
                                return;
                            }
                    }
                    // A function call that is not an aggregate counts as a plain expression and
                    // must go into GROUP BY, so the dot test is skipped.
                    if (bDoFunc)
                        return;
                }
                // Without a qualifying dot the field is treated as a constant and left out of
                // GROUP BY, unless it is a bare column name such as "name".
                if (!DefName.Contains(".") && !Regex.IsMatch(DefName.Trim(), @"^(?!(null|true|false)$)[a-z_][a-z0-9_]*$"))
                {
                    IsConstant = true;
                }
            }
        }
        /// <summary>
        /// Liste des champs supposé aggrégats
        /// </summary>
        public static string[] Aggregates =
        { "avg",
        "min",
        "max",
        "count",
        "array_accum",
        "bit_and",
        "bit_or" ,
        "bool_and"   ,
        "bool_or"   ,
        "every" ,
        "stddev",
        "sum"   ,
        "variance"};
        /// <summary>
        /// Cache des noms d'agrégats
        /// </summary>
        private static Dictionary<string, bool> _CacheAggregates = new Dictionary<string, bool>();

        /// <summary>
        /// Filled once per process; a duplicate name in Aggregates would make Add throw and fail
        /// the type initializer.
        /// </summary>
        static SQLSelectQuery()
        {
            lock(_CacheAggregates)
            foreach (string str in Aggregates)
            {
                _CacheAggregates.Add(str, true);
            }
        }

        private readonly List<field> _SelectFields = new List<field>();
        private readonly List<field> _OrderFields = new List<field>();
        /// <summary>
        /// La clause select
        /// </summary>
        private string _SelectClause = null;
        /// <summary>
        /// Obtient la partie select du code Sql
        /// </summary>
        public string SelectClause
        {
            get
            {
                // Cached until Invalidate; every method that changes the field lists calls
                // Invalidate so the cache cannot go stale.
                if(_SelectClause == null){
                    StringBuilder Fields = new StringBuilder();

                    foreach (field Str in _SelectFields)
                    {
                        Fields.Append(", ");
                        Fields.Append(Str.FieldName);
                    }

                    // Removes the leading ", " added before the first field; an empty list gives
                    // "" and a query of "SELECT  FROM ...".
                    if (Fields.Length > 0)
                        Fields.Remove(0, 2);

                    _SelectClause = Fields.ToString();
                }
                return (_SelectClause).ToString();
            }
        }
        /// <summary>
        /// Obtient la requette sql complète, incluant tout les filtres et parties de clause
        /// </summary>
        public override string Query
        {
            get
            {
                StringBuilder str = new StringBuilder();
                str.Append("SELECT ");

                str.Append(SelectClause);

                str.Append(" FROM ");
                str.Append(FromClause);

                // The clauses are compared with "" and not null, so assigning null to one of them
                // still counts as present and appends an empty clause.
                if (WhereClause != "" || FiltersClause != "")
                {
                    str.Append(" WHERE ");

                    if (WhereClause != "")
                    {
                        // The WHERE text is bracketed so an OR inside it cannot bind with the
                        // added filters; for example "a=1 OR b=2" becomes "(a=1 OR b=2) AND (f)".
                        str.Append("(");
                        str.Append(WhereClause);
                        str.Append(")");

                        if (FiltersClause != "")
                        {
                            str.Append(" AND (");
                            str.Append(FiltersClause);
                            str.Append(")");
                        }
                    }
                    else if (FiltersClause != "")
                        str.Append(FiltersClause);
                    // The line break is only written after a WHERE; the following clauses start
                    // with a space, so the text stays valid either way.
                    str.AppendLine();
                }

                if (GroupByClause != "")
                {
                    str.Append(" GROUP BY ");
                    str.Append(GroupByClause);
                }

                if (HavingClause != "")
                {
                    str.Append(" HAVING ");
                    str.Append(HavingClause);
                }

                if (OrderByClause != "")
                {
                    str.Append(" ORDER BY ");
                    str.Append(OrderByClause);
                }

                return str.ToString();
            }
        }
        /// <summary>
        /// La clause from sous forme de chaine, sans le FROM
        /// </summary>
        public string FromClause = "";
        /// <summary>
        /// La clause having sous forme de chaine, sans le HAVING
        /// </summary>
        public string HavingClause = "";
        /// <summary>
        /// La clause where sous forme de chaine, sans le WHERE
        /// </summary>
        public string WhereClause = "";
        /// <summary>
        /// Les filtres ajoutés à la clause where, sans le WHERE
        /// </summary>
        public string FiltersClause = "";
        // les membres suivants sont générés automatiquement
        /// <summary>
        /// La clause OrderBy
        /// </summary>
        public string _OrderByClause = null;
        /// <summary>
        /// Obtient la partie "Order By" de la reauette sql généré
        /// </summary>
        public string OrderByClause
        {
            get
            {
                // Public field: code that writes _OrderByClause directly replaces the generated
                // list until the next Invalidate.
                if (_OrderByClause == null)
                {
                    StringBuilder Fields = new StringBuilder();

                    foreach (field Str in _OrderFields)
                    {
                        Fields.Append(", ");
                        Fields.Append(Str.FieldName);
                    }

                    if (Fields.Length > 0)
                        Fields.Remove(0, 2);

                    _OrderByClause = Fields.ToString();
                }
                return (_OrderByClause).ToString();
            }
        }
        private string _GroupByClause = null;
        /// <summary>
        /// Obtient la clause group by, générée lorsque des agrégats sont sélectionnés
        /// </summary>
        public string GroupByClause
        {
            get
            {
                if (_GroupByClause == null)
                {
                    // Set to "" before building so that, with no aggregate or no groupable field,
                    // the empty result is cached instead of rebuilt on every read.
                    _GroupByClause = "";
                    bool bHaveAggregates = false;
                    foreach (field f in this._SelectFields)
                    {
                        if (f.IsAggregate)
                        {
                            bHaveAggregates = true;
                            break;
                        }
                    }
                    if (bHaveAggregates)
                    {
                        StringBuilder Fields = new StringBuilder();
                        // Keys are trimmed and lower-cased so a field listed twice, or repeated in
                        // ORDER BY, is grouped only once.
                        Dictionary<string, field> invAliases = new Dictionary<string, field>();
                        foreach (field Str in _SelectFields)
                        {
                            string sFieldNameLower = Str.FieldName.Trim().ToLower();
                            if(!invAliases.ContainsKey(sFieldNameLower))
                                invAliases.Add(sFieldNameLower, Str);
                            // The name is recorded before this skip, so an ORDER BY entry equal to
                            // a skipped aggregate or constant is not added later.
                            if (Str.IsAggregate || Str.IsConstant)
                                continue;

                            Fields.Append(", ");
                            Fields.Append(Str.FieldName);
                        }

                        // ORDER BY columns must also be grouped when aggregates exist; for example
                        // SELECT x.a, count(*) ORDER BY x.b gives GROUP BY x.a, x.b.
                        foreach (field Str in _OrderFields)
                        {
                            string sFieldNameLower = Str.FieldName.Trim().ToLower();
                            if (!invAliases.ContainsKey(sFieldNameLower))
                            {
                                invAliases.Add(sFieldNameLower, Str);
                                if (Str.IsAggregate || Str.IsConstant)
                                    continue;
                                Fields.Append(", ");
                                Fields.Append(Str.FieldName);
                            }
                        }
                        if (bHaveAggregates && Fields.Length > 0)
                        {
                            _GroupByClause = Fields.Remove(0, 2).ToString();
                        }
                    }
                }
                return _GroupByClause;
            }
        }
        /// <summary>
        /// Ajoute un champs à la requette sous forme de chaine
        /// </summary>
        /// <param name="Fields">Les champs à ajouter</param>
        public void AddSelectField(params string[] Fields)
        {
            foreach (string field in Fields)
                _SelectFields.Add(new field(field));
            // Clears every cached clause, because a new field can change SELECT, ORDER BY and
            // GROUP BY at once.
            this.Invalidate();
        }
        /// <summary>
        /// Ajoute des champs pour trier
        /// </summary>
        /// <param name="Fields">Les champs à ajouter</param>
        public void AddOrderByField(params string[] Fields)
        {
            foreach (string field in Fields)
                _OrderFields.Add(new field(field));
            this.Invalidate();
        }
        /// <summary>
        /// Obtient le nombre de champs de sélection
        /// </summary>
        public int FieldCounts { get { return _SelectFields.Count; } }
        /// <summary>
        /// Remplace un champs de sélection
        /// </summary>
        /// <param name="index">index sur lequel on remplace le champs</param>
        /// <param name="ReplaceWith">Remplacer par</param>
        public void ReplaceSelectField(int index, string ReplaceWith)
        {
            // An index out of range is ignored without error, but the caches are still cleared.
            if(index < this._SelectFields.Count && index >= 0)
                this._SelectFields[index] = new field(ReplaceWith);
            this.Invalidate();
        }
        /// <summary>
        /// Obtient une copie des champs de sélection
        /// </summary>
        /// <returns></returns>
        public string[] GetSelectFieldsCopy()
        {
            string[] ret = new string[_SelectFields.Count];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = this._SelectFields[i].FieldName;
            }
            return ret;
        }
        /// <summary>
        /// Invalide la requette actuelle (ex: forcer l'actualisation des membre qui s'auto-génerent <see cref="SelectClause"/> )
        /// </summary>
        public void Invalidate()
        {
            _SelectClause = null;
            _OrderByClause = null;
            _GroupByClause = null;
        }
        /// <param name="UID">UID à assigner à la requette. Doit être unique et dans la plage allouée à l'objet utilisant la requette</param>
        public SQLSelectQuery(int UID)
            : base(UID, TypeQuery.Query, "")
        { }
        public object Tag;
    }
}
