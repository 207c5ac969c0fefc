/*
 * Wraps one fixed connection as a connection pool while a second pool supplies the schema, lock
 * state, base type and closing. It also defines the query descriptor and the result wrapper used
 * around query execution. SQLQuery carries a query text with translated default titles, and
 * GetQueriesForWhere splits a long value list into several IN queries. SQLReaderResult stores the
 * outcome of a query in the field that matches the query's type.
 */
using System;
using System.Collections.Generic;
using TemplateObjet;
using logger;
using System.Data;
using RepCommon;
using System.Text;
using LoadResources;

namespace RepGestionSQL
{
  /// <summary>
  /// Gère des connexions SQL Proprietaires, comporte un seul pooler numéroté 0 pour le formattage des DateTime
  /// </summary>
  public class SqlDirectConnection : ISqlConnectionsPool
  {
    private ISqlConnectionsPool _BasePooler;
    private IDbConnection _SqlConnection;

    public InfoTables BaseSchema
    { get { return _BasePooler.BaseSchema; } }
    public int ExclusiveLockProgress
    { get { return _BasePooler.ExclusiveLockProgress; } }
    public SqlMaintenanceOperation ExclusiveLockReason
    { get { return _BasePooler.ExclusiveLockReason; } }
    public StringSQL.BaseType TypeBase
    { get { return _BasePooler.TypeBase; } }

    public SqlDirectConnection(ISqlConnectionsPool Pooler, IDbConnection SqlConnection)
    {
      _BasePooler = Pooler;
      _SqlConnection = SqlConnection;
    }

    public IDbConnection GetConnection(ProgressTraitment ConnectTraitment)
    {
      // Passes -1 as the timeout. The two-argument overload returns the stored connection, so this
      // throws only when the object was built with a null connection.
      IDbConnection RC = GetConnection(ConnectTraitment, -1);
      if (RC == null)
        throw new UEG_Exception(16777252);
      return RC;
    }
    public IDbConnection GetConnection(ProgressTraitment ConnectTraitment, int TimeOut)
    {
      // Ignores the treatment and the timeout. Every caller gets the same shared connection
      // object.
      return _SqlConnection;
    }

    /// <summary>
    /// Nothing is released here, because the connection is never handed out exclusively.
    /// </summary>
    public void Delock(IDbConnection Connection)
    { }

    public void CloseConnections()
    { _BasePooler.CloseConnections(); }
    public void Close(IDbConnection SqlConnection)
    { _BasePooler.Close(SqlConnection); }
  }
  public class TypeBaseNonSupporter : Exception
  {
    public TypeBaseNonSupporter() : base(LoadPack.Translate("Type de base de données non supporté")) { }
  }

  public class SQLReaderResult
  {
    public readonly SQLQuery Query;
    public readonly IDataReader DataReader;
    public readonly int SqlNbRowAltered;
    public readonly object ScalarResult;
    public Object TraitmentData;

    public SQLReaderResult(SQLQuery Query, object Obj)
    {
      this.Query = Query;
      switch (Query.Type)
      {
        case TypeQuery.Query:
          // DataReader stays null if Obj is not an IDataReader; handlers read it as text (TextDataReader).
          DataReader = Obj is IDataReader ? new TextDataReader((IDataReader)Obj) : null;
          break;
        case TypeQuery.NonQuery:
          // The cast throws if Obj is not a boxed int.
          this.SqlNbRowAltered = (int)Obj;
          break;
        case TypeQuery.Scalar:
          this.ScalarResult = Obj;
          break;
      }
    }
  }

  public class SQLQuery
  {
    public readonly int UID;
    public TypeQuery Type;

    private static string DefaultQueryTitle;
    private static string DefaultQueryExplain;

    public static void ReloadTitles()
    {
      DefaultQueryTitle = LoadPack.Translate("Collecte et traitement d'informations");
      DefaultQueryExplain = LoadPack.Translate("Le programme explore votre base de données afin de collecter toutes les informations nécessaires puis les mets en forme, veuillez patienter...");
    }

    /// <summary>
    /// The static constructor runs before any instance is created. The field initializers of Title
    /// and Explain therefore see the translated defaults. Calling ReloadTitles later only changes
    /// queries created after that call.
    /// </summary>
    static SQLQuery()
    { ReloadTitles(); }

    public virtual string Query
    {
      get { return _Query; }
    }

    private readonly string _Query = "";
    public readonly string Title = DefaultQueryTitle;
    public readonly string Explain = DefaultQueryExplain;
    /// <summary>
    /// Constructors without a Type argument leave Type at the enum's default value.
    /// </summary>
    public SQLQuery(int UID, string Query)
    {
      this.UID = UID;
      this._Query = Query;
    }

    public SQLQuery(int UID, TypeQuery Type, string Query)
    {
      this.UID = UID;
      this._Query = Query;
      this.Type = Type;
    }

    public SQLQuery(int UID, TypeQuery Type, string Query, string Title)
    {
      this.UID = UID;
      this._Query = Query;
      this.Type = Type;
      this.Title = Title;
    }

    public SQLQuery(int UID, TypeQuery Type, string Query, string Title, string Explain)
    {
      this.UID = UID;
      this._Query = Query;
      this.Type = Type;
      this.Title = Title;
      this.Explain = Explain;
    }

    public SQLQuery(int UID, string Query, string Title)
    {
      this.UID = UID;
      this._Query = Query;
      this.Title = Title;
    }

    public SQLQuery(int UID, string Query, string Title, string Explain)
    {
      this.UID = UID;
      this._Query = Query;
      this.Title = Title;
      this.Explain = Explain;
    }
    /// <summary>
    /// Query must contain a {0} placeholder, which receives the IN clause. Each value is converted
    /// to a string and quoted, with inner quotes doubled. For example, the values 1 and O'Hara give
    /// Field IN ('1','O''Hara'). Every returned query has UID 0.
    /// </summary>
    public static SQLQuery[] GetQueriesForWhere(string Query, string WhereField, IEnumerable<object> PossiblesValues)
    {
      List<SQLQuery> RC = new List<SQLQuery>();
      int IndexParam = Query.Length;
      StringBuilder OrAnd = new StringBuilder();
      foreach (object obj in PossiblesValues)
      {
        if (OrAnd.Length == 0)
        {
          OrAnd.Append(WhereField);
          OrAnd.Append(" IN (");
          OrAnd.Append("'");
          OrAnd.Append(Convert.ToString(obj).Replace("'", "''"));
          OrAnd.Append("'");
        }
        else
        {
          OrAnd.Append(",'");
          OrAnd.Append(Convert.ToString(obj).Replace("'", "''"));
          OrAnd.Append("'");
        }
        // Once a chunk passes 10000 characters, it is closed and becomes its own query. A chunk
        // can go past that limit by the length of its last value.
        if (OrAnd.Length > 10000)
        {
          OrAnd.Append(")");
          RC.Add(new SQLQuery(0, string.Format(Query, OrAnd.ToString())));
          OrAnd = new StringBuilder();
        }
      }
      OrAnd.Append(")");
      // A bare ")" means no values remain: either the input was empty, which gives an empty array,
      // or the last value was already flushed.
      if (OrAnd.ToString() != ")")
        RC.Add(new SQLQuery(0, string.Format(Query, OrAnd.ToString())));
      return RC.ToArray();
    }

  }

}
