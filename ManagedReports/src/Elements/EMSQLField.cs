/*
 * Holds an SQL expression, an optional comma-separated list of forced tables and a sub-select, and
 * works out which tables the expression needs. Each setter clears the table cache, so NeededTables
 * recomputes lazily on its next read. ContainsAgreggat reports whether an aggregate function
 * appears before the first sub-select.
 */
using System;
using RepCommon;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ManagedReports.Elements
{
  [Serializable]
  public class EMSQLField : ICloneable
  {
    #region Proprietés

    public string SQLField
    {
      get
      {
        return this._SQLField;
      }
      set
      {
        this._SQLField = value;
        // Setting the cache to null makes the next NeededTables read parse the new text again.
        this.CacheSQLTables = null;
      }
    }

    public string SQLForceTable
    {
      get
      {
        return this._SQLForceTable;
      }
      set
      {
        this._SQLForceTable = value;
        this.CacheSQLTables = null;
      }
    }

    public string SQLSubSelect
    {
      get
      {
        return this._SQLSubSelect;
      }
      set
      {
        this._SQLSubSelect = value;
        this.CacheSQLTables = null;
      }
    }

    public bool ContainsAgreggat
    {
      get
      {
        // Only aggregate calls that come before the first "(SELECT" count, and matching ignores
        // case. For example, "SUM(x)+(SELECT ...)" gives true, while "(SELECT SUM(y) ...)" gives
        // false because SUM lies past the sub-select.
        int FirstOpPos = _SQLField.IndexOf("(SELECT", StringComparison.CurrentCultureIgnoreCase);

        if (FirstOpPos < 0)//Pas d'opération
          FirstOpPos = int.MaxValue;

        foreach (string OpAgregat in StringSQL.SQLAggregatFunc)
        {
          int OpPos = _SQLField.IndexOf(OpAgregat + "(", StringComparison.CurrentCultureIgnoreCase);

          if (OpPos >= 0 && OpPos < FirstOpPos)
            return true;
        }

        return false;
      }
    }

    private string _SQLForceTable = "";
    private string _SQLField = "";
    private string _SQLSubSelect = "";

    [NonSerialized]
    private string[] CacheSQLTables = new string[0];

    public string[] NeededTables
    {
      get
      {
        if (CacheSQLTables == null)
        {
          List<string> Tables = new List<string>();
          // Forced tables come first in the result. They are lowercased, split on commas and
          // trimmed, and blanks and duplicates are dropped: "Data, data ,x" gives data and x.
          if (this._SQLForceTable != "")
          {
            foreach (string ForcedTables in this._SQLForceTable.ToLower().Split(','))
            {
              string t = ForcedTables.Trim();
              if (t != "" && !Tables.Contains(t))
                Tables.Add(t);
            }
          }

          //Ajoute les tables définient dans les champs

          StringBuilder ClearedSQL = new StringBuilder();

          bool IsInsideQuotes = false;

          // Drops quoted literals and the quote characters themselves, so text such as 'a.b' is
          // not taken for a table reference.
          foreach (char c in this._SQLField.ToLower().Trim())
          {
            if (c == '\'')
              IsInsideQuotes = !IsInsideQuotes;
            else if (!IsInsideQuotes)
              ClearedSQL.Append(c);
          }

          //On extraits les champs de la requete (ex : t.testcible)
          MatchCollection mc = new Regex(@"([a-z_0-9]+\.\w*)", RegexOptions.Compiled).Matches(ClearedSQL.ToString());

          // Each lowercase word followed by a dot yields the text before that first dot as a table
          // name, added in order of appearance with duplicates skipped.
          foreach (Match m in mc)
          {
            string SQLFiel = m.Value;
            string TableName = SQLFiel.Substring(0, SQLFiel.IndexOf('.')).ToLower();

            int intTest = 0;
            if (TableName.Length > 0)
            {
              // Names starting with a digit (numbers like 12.45) or with "___" (virtual formulas)
              // are skipped.
              if (!int.TryParse(TableName[0].ToString(), out intTest) && !TableName.StartsWith("___"))//Première lettre numérique => c'est quelque chose du genre 12,45
              {//sinon on prends les premières entrées de la requete, on se contentes de les mettres toutes
                //car meme dans une sous requete elles devront etre là.

                //si la table contient des champs du genre ___nom_operation il sagit d'une formule virtuelle
                //elle sera traitée ensuite

                if (!Tables.Contains(TableName))
                  Tables.Add(TableName);
              }
            }
          }

          this.CacheSQLTables = Tables.ToArray();
        }

        return this.CacheSQLTables;
      }
    }

    #endregion

    #region Constructeurs

    public EMSQLField()
      : base()
    {
    }

    #endregion

    #region Méthodes

    public object Clone()
    {
      // Assigns through the setters, so the clone's cache is null and gets recomputed on first
      // use.
      return new EMSQLField() { SQLField = this._SQLField, SQLForceTable = this._SQLForceTable, SQLSubSelect = this._SQLSubSelect };
    }

    /// <summary>
    /// Compares the expression and the sub-select only; SQLForceTable is not taken into account.
    /// </summary>
    public bool IsSame(EMSQLField OtherObj)
    {
      if (this._SQLField != OtherObj._SQLField)
        return false;
      if (this._SQLSubSelect != OtherObj._SQLSubSelect)
        return false;

      return true;
    }

    public override string ToString()
    {
      return this.SQLField;
    }

    #endregion
  }
}
