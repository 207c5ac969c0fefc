/*
 * Tree of query-plan debug messages, each flattened to a single line. AddInner attaches a child,
 * creating the list on first use and setting the child's Section back link. Linearize walks the
 * tree depth first and indents four spaces per level, and ToString joins the result line by line.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ManagedReports.QueryComputer
{
  public class QueryPlanDebugger
  {
    private QueryPlanDebugger _Section;
    public QueryPlanDebugger Section { get { return this._Section; } }

    public readonly string Msg;

    private List<QueryPlanDebugger> _InnerInfos;

    public bool HaveInners { get { return this._InnerInfos != null && this._InnerInfos.Count > 0; } }

    public QueryPlanDebugger[] InnerInfos
    {
      get
      {
        // The list is null until the first AddInner call, so check HaveInners before reading this.
        return this._InnerInfos.ToArray();
      }
    }

    #region Constructeurs
    public QueryPlanDebugger(string Msg)
    {
      this.Msg = StripNLandSpace(Msg);
    }

    public static string StripNLandSpace(string Msg)
    {
      string Return = Msg.Replace('\n', ' ').Replace('\r', ' ').Replace('\t', ' ');

      // Collapses runs of spaces until the text stops changing: "a\n\n  b" becomes "a b".
      for (string XLast = ""; Return != XLast; XLast = Return, Return = Return.Replace("  ", " ")) { }

      return Return;
    }

    public QueryPlanDebugger AddInner(QueryPlanDebugger Info)
    {
      if (this._InnerInfos == null)
        this._InnerInfos = new List<QueryPlanDebugger>();

      // Re-parents the child to this node and returns it, so calls can be chained to build nested
      // sections.
      Info._Section = this;

      this._InnerInfos.Add(Info);

      return Info;
    }

    public string[] Linearize()
    {
      List<string> Messages = new List<string>();

      QueryPlanDebugger._Linearize(0, this, Messages);

      return Messages.ToArray();
    }

    private static void _Linearize(int Level, QueryPlanDebugger Debugger, List<string> Messages)
    {
      // Total width is the message length plus 3 plus 4 per level. At level 2, "x" becomes eight
      // spaces followed by "-> x".
      Messages.Add(("-> "+Debugger.Msg).PadLeft(Debugger.Msg.Length + 3 + Level * 4,' '));
      
      if (Debugger._InnerInfos != null)
      {
        foreach (QueryPlanDebugger XDebugger in Debugger._InnerInfos)
          QueryPlanDebugger._Linearize(Level+1, XDebugger, Messages);
      }
    }
    #endregion

    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      foreach (string Line in this.Linearize())
      {
        Builder.AppendLine(Line);
      }

      return Builder.ToString();
    }
  }
}
