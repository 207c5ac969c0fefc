/*
 * Exports a report data set as comma-separated text, one header row followed by one row per leaf
 * data line. Render opens the output when the formatter was given only a file name, then drives
 * the base page loop. That loop calls BeginPage, which writes the titles, and RenderLine for each
 * line, and both return 0.0 because text output has no vertical position. Each row repeats the
 * keys of every grouping level above the line, then the visible columns, each followed by one cell
 * per detail key. ToCSV formats every cell and places it before or after the row built so far.
 */
namespace VReport.Formaters
{
  using LoadResources;
  using System;
  using System.Globalization;
  using System.IO;
  using System.Text;
  using global::VReport.Configuration;
  using global::VReport.Constantes;
  using global::VReport.ReportDatas;
  using global::VReport.Utilitaires;

  public class CSVFormater : VReportFormater
  {
    private string _Filename = "";
    private string _Sep = ",";
    /// <summary>
    /// Either supplied by the caller through a stream constructor or created by Render from
    /// _Filename. _MustCloseStream records which case applies.
    /// </summary>
    private StreamWriter _FileStream;
    /// <summary>
    /// Set only when Render created the writer itself, so a caller's stream is flushed but never
    /// closed.
    /// </summary>
    private bool _MustCloseStream;

    public string Separator
    {
      get
      {
        return this._Sep;
      }
      set
      {
        this._Sep = value;
      }
    }

    public CSVFormater(string Filename)
    {
      this._Filename = Filename;
    }

    /// <summary>
    /// The writer wraps the caller's stream. Render later only flushes it, so closing the stream
    /// stays the caller's job.
    /// </summary>
    public CSVFormater(Stream Stream)
    {
      this._FileStream = new StreamWriter(Stream);
    }

    public CSVFormater(StreamWriter Stream)
    {
      this._FileStream = Stream;
    }

    public override string ToString()
    {
      // Only a formatter built from a file name has a name to show; stream-based formatters get
      // the generic label.
      if (this._Filename != "")
        return LoadPack.StringFormat("Exportation CSV vers le fichier '{0}'", Path.GetFileName(this._Filename));
      return LoadPack.Translate("Exportation CSV");
    }

    protected override double BeginPage(bool Evaluate, ref double Position)
    {
      // The header is written only on the real pass. An evaluation pass writes nothing and reports
      // a height of zero.
      if (!Evaluate)
      {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (LevelParameter levelParameter in ReportDataSet._LevelsDef)
        {
          stringBuilder.Append(this._Sep);
          stringBuilder.Append("\"");
          stringBuilder.Append(levelParameter.Title.ToString().Replace('\n', ' ').Replace('\r', ' '));
          stringBuilder.Append("\"");
        }
        foreach (DetailParameter detailParameter in ReportDataSet._DetailsDef)
        {
          stringBuilder.Append(this._Sep);
          stringBuilder.Append("\"");
          stringBuilder.Append(detailParameter.Title.ToString().Replace('\n', ' ').Replace('\r', ' '));
          stringBuilder.Append("\"");
        }
        // Hidden columns get no header cell, which matches RenderLine skipping them, so headers
        // and values stay aligned.
        foreach (ColumnParameter columnParameter in ReportDataSet._ColumnsDef)
        {
          if (columnParameter.Visible)
          {
            stringBuilder.Append(this._Sep);
            stringBuilder.Append("\"");
            stringBuilder.Append(columnParameter.Title.ToString().Replace('\n', ' ').Replace('\r', ' '));
            stringBuilder.Append("\"");
            // A column with detail elements gets one extra header per sorted key, in the same
            // order RenderLine uses for the values.
            if (columnParameter.DetailsElement != null)
            {
              foreach (object key in columnParameter.ExDataInfosSortedKeys)
              {
                stringBuilder.Append(this._Sep);
                stringBuilder.Append("\"");
                stringBuilder.Append(columnParameter.DetailsElement.Format(key).Text.Replace('\n', ' ').Replace('\r', ' ').Replace("\"", "\"\""));
                stringBuilder.Append("\"");
              }
            }
          }
        }
        // Every cell was written with a leading separator, so dropping the first character leaves
        // a row with separators only between cells.
        this._FileStream.WriteLine(stringBuilder.ToString().Substring(1));
      }
      return 0.0;
    }

    /// <summary>
    /// Each cell starts with the separator. With first set, the cell is inserted at the front so
    /// that ancestor keys collected while walking up end up in outer-to-inner order.
    /// </summary>
    private void ToCSV(StringBuilder Builder, bool first, VisualElementParameter Parameter, string Formated, object Data)
    {
      if (Parameter == null)
        return;
      string field = this._Sep;
      switch (Parameter.Type)
      {
        // Picture types cannot be written as text, so they become an empty quoted cell and keep
        // the column count intact.
        case ElementFieldType.Image:
        case ElementFieldType.RefPhoto:
          field += "\"\"";
          break;
        // Numbers are written unquoted with the invariant culture, so 1234.5 appears as 1234.5
        // whatever the machine's locale. Missing numeric data is written as 0 rather than left
        // empty.
        case ElementFieldType.Money:
        case ElementFieldType.UnitPrice:
        case ElementFieldType.Quantity:
        case ElementFieldType.Percentage:
        case ElementFieldType.Multiplic:
          if (Data != null)
          {
            field += string.Format(CultureInfo.InvariantCulture, "{0}", Data).Replace('\n', ' ').Replace('\r', ' ');
            break;
          }
          field += "0";
          break;
        case ElementFieldType.Reference:
        case ElementFieldType.Date:
        case ElementFieldType.Bool:
        case ElementFieldType.Enum:
        case ElementFieldType.Semaine:
        case ElementFieldType.Quinzaine:
        case ElementFieldType.Mois:
        case ElementFieldType.Trimestre:
        case ElementFieldType.Heure:
        // Other types use the already formatted text. Embedded quotes are doubled and line breaks
        // become spaces so that a cell never breaks the row.
        default:
          field += "\"";
          field += Formated.Replace('\n', ' ').Replace('\r', ' ').Replace("\"", "\"\"");
          field += "\"";
          break;
      }
      if (first)
      {
        Builder.Insert(0, field);
      }
      else
      {
        Builder.Append(field);
      }
    }

    protected override double RenderLine(double Position, DataSetLine Datas, bool Evaluate)
    {
      // Only lines at the deepest level and deepest detail level are exported. Group and subtotal
      // lines produce no row.
      if (Datas.Level != this._nbLevels)
        return 0.0;
      if (Datas.DetailLevel != this._nbDetails)
        return 0.0;
      if (!Evaluate)
      {
        StringBuilder stringBuilder = new StringBuilder();
        // Walks up to, but not including, the level-0 root. For a line at level 2 with no detail
        // level, the level-2 key is inserted first, then the level-1 key is inserted before it,
        // giving level 1 then level 2.
        DataSetLine parent = Datas;
        while (parent != null && parent.Level != 0)
        {
          // A line with a detail level takes its key format from the detail definitions; otherwise
          // it takes it from the level definitions. Both index lists are 1-based, hence the -1.
          if (parent.DetailLevel > 0)
            this.ToCSV(stringBuilder, true, ReportDataSet._DetailsDef[parent.DetailLevel - 1], ReportDataSet._DetailsDef[parent.DetailLevel - 1].Format(parent.Key).Text, parent.Key);
          else
            this.ToCSV(stringBuilder, true, ReportDataSet._LevelsDef[parent.Level - 1], ReportDataSet._LevelsDef[parent.Level - 1].Format(parent.Key).Text, parent.Key);
          parent = parent.Parent;
        }
        foreach (ColumnParameter columnParameter in ReportDataSet._ColumnsDef)
        {
          if (columnParameter.Visible)
          {
            object data = Datas.ColumnsDatas[columnParameter.DataStockIndex];
            this.ToCSV(stringBuilder, false, columnParameter, columnParameter.Format(data).Text, data);
            if (columnParameter.DetailsElement != null)
            {
              foreach (object key in columnParameter.ExDataInfosSortedKeys)
              {
                int dataIndex = columnParameter.ExDataInfos[key].DataIndex;
                object detailData;
                // An index outside the line's data gives null, which ToCSV writes as 0 for numeric
                // types.
                if (dataIndex >= 0 && dataIndex < Datas.ColumnsDatas.Count)
                  detailData = Datas.ColumnsDatas[dataIndex];
                else
                  detailData = null;
                this.ToCSV(stringBuilder, false, columnParameter, columnParameter.DetailedFormat(detailData).Text, detailData);
              }
            }
          }
        }
        this._FileStream.WriteLine(stringBuilder.ToString().Substring(1));
      }
      return 0.0;
    }

    /// <summary>
    /// base.Render runs first, before any output is opened.
    /// </summary>
    public override void Render(DataSet DataSet)
    {
      base.Render(DataSet);
      try
      {
        if (this._FileStream == null)
        {
          this._MustCloseStream = true;
          this._FileStream = new StreamWriter(this._Filename);
        }
        this.BeginRender();
        try
        {
          // The empty loop body is intended: RenderPage does all the work and is called again
          // until it returns true.
          do
          {
          }
          while (!this.RenderPage(false));
        }
        finally
        {
          this.EndRender();
        }
      }
      finally
      {
        // Closes only a writer that Render created. A caller's writer is flushed so that its data
        // reaches the stream while the stream stays open.
        if (this._FileStream != null && this._MustCloseStream)
          this._FileStream.Close();
        else if (this._FileStream != null)
          this._FileStream.Flush();
      }
    }
  }
}
