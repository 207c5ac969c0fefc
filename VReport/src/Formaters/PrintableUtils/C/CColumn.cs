/*
 * Builds the printable column tree for a report. CreateFromColumnParameter turns one column
 * setting into either a single column with one cell, or a multi-column group with an optional
 * total sub-column and one sub-column per detail key. AddOtherLine then stacks further settings
 * into such a group as extra rows. Subclasses report their size through Width, NbLines and
 * MinHeightMultiply, and take leftover width through SpreadFreeSpace.
 */
using System;

namespace VReport.Formaters.PrintableUtils.C
{
    public abstract class CColumn : IDisposable
    {
        public readonly CSchema Schema;
        /// <summary>
        /// Set to the setting's UID for a single column, or to the details element's UID for a
        /// group.
        /// </summary>
        public string DataUID;
        public readonly string MultiTitle = "";
        public Utilitaires.PrintableString Title = new Utilitaires.PrintableString("");
        public abstract double Width { get; }

        public abstract double NbLines { get; }
        public abstract double MinHeightMultiply { get; }
        public CColumn(CSchema Schema, Utilitaires.PrintableString Title, string MultiTitle)
        {
            this.Schema = Schema;
            this.Title = Title;
            this.MultiTitle = MultiTitle;
        }
        public CColumn(CSchema Schema, string Title, string MultiTitle)
        {
            this.Schema = Schema;
            this.Title = new Utilitaires.PrintableString (Title);
            this.MultiTitle = MultiTitle;
        }
        public void Dispose()
        {
        }

        public abstract void ComputeLayout(ReportDatas.DataSet Set);
        public abstract void SpreadFreeSpace(double FreeSpace);

        public static void AddOtherLine(CMultiColumns ColumnBase, PrintableConditionStyle Style, Configuration.ColumnParameter PColumn)
        {

            if (PColumn.DetailsElement == null)
                throw new ArgumentException(LoadResources.LoadPack.Translate("AddOtherLine ne prend pas en charge les colonnes simples !"), "PColumn");

            // Only the first added row finds Columns[0] with one cell. Afterwards the label column
            // holds two or more, so this runs once: it gives the group the details title and adds
            // a Donnée label column whose first cell names the original row.
            if (ColumnBase.Columns[0].Cells.Count < 2)
            {
                ColumnBase.Title = new Utilitaires.PrintableString (PColumn.DetailsElement.Title [ColumnBase.Schema.Set.RenderCulture]);
                CSingleColumn va = new CSingleColumn(ColumnBase.Schema, LoadResources.LoadPack.Translate(ColumnBase.Schema.Set.RenderCulture, "Donnée"), "");
                va.Cells.Add(new CCell(va, new PrintableConditionStyle(ColumnBase.Schema.Styles.InlineHeaders), ColumnBase.Columns[0].Cells[0].ReportColumn.CompleteLocalizedTitle,PColumn,null));
                ColumnBase.Columns.Insert(0, va);
            }
            ColumnBase.Columns[0].Cells.Add(new CCell(ColumnBase.Columns[0], new PrintableConditionStyle(ColumnBase.Schema.Styles.InlineHeaders), PColumn.CompleteLocalizedTitle, PColumn, null));
            int j = 1;
            // A total column is added here only when none exists yet, there are several keys and
            // totals are enabled. It copies the style and report column of each earlier label
            // cell, leaving out the one just added, and goes right after the label column.
            if (!ColumnBase.HaveTotalColumn && PColumn.ExDataInfosSortedKeys.Count > 1 && PColumn.ProvideTotal)
            {
                CSingleColumn c = new CSingleColumn(ColumnBase.Schema, LoadResources.LoadPack.Translate(ColumnBase.Schema.Set.RenderCulture, "Total"), "");
                for (int k = 0; k < ColumnBase.Columns[0].Cells.Count - 1; k++)
                {
                    CCell ce = ColumnBase.Columns[0].Cells[k];
                    c.Cells.Add(new CCell(c, ce.CellStyle, null, ce.ReportColumn, null));
                }
                ColumnBase.Columns.Insert(1, c);
                ColumnBase.HaveTotalColumn = true;
            }
            // When a total column sits at index 1, it takes the new row's total cell, so key
            // columns start at index 2 instead of 1.
            if (ColumnBase.HaveTotalColumn)
            {
                ColumnBase.Columns[j].Cells.Add(new CCell(ColumnBase.Columns[j], Style, null, PColumn, null));
                j++;
            }
            for (int i = j; i < ColumnBase.Columns.Count; i++)
            {
                CSingleColumn c = ColumnBase.Columns[i];
                // Each key column's previous cell supplies the merge key used to find this row's
                // matching extended info.
                c.Cells.Add(new CCell(c, Style, null, PColumn, PColumn.ExDataInfos[c.Cells[c.Cells.Count - 1].DetailInfo.MergeKey]));
            }
        }


        public static CColumn CreateFromColumnParameter(CSchema Schema, PrintableConditionStyle Style, Configuration.ColumnParameter PColumn)
        {
            if (PColumn.DetailsElement == null)
            {
                CSingleColumn c = new CSingleColumn(Schema, PColumn.CompleteLocalizedTitle, PColumn.Header[PColumn.RenderCulture]);
                CCell ce = new CCell(c, Style, null, PColumn, null);
                c.Cells.Add(ce);
                c.DataUID = PColumn.UID;
                return c;
            }
            else
            {
                CMultiColumns c = new CMultiColumns(Schema, LoadResources.LoadPack.StringLangFormat(PColumn.RenderCulture, "{0} par {1}", PColumn.CompleteLocalizedTitle, PColumn.DetailsElement.Title[Schema.Set.RenderCulture]), PColumn.Header[Schema.Set.RenderCulture]);
                c.DataUID = PColumn.DetailsElement.UID;
                // The total sub-column comes first when totals are enabled and the key count is
                // anything but 1, including 0.
                if (!c.HaveTotalColumn && PColumn.ExDataInfosSortedKeys.Count != 1 && PColumn.ProvideTotal)
                {
                    CSingleColumn va = new CSingleColumn(Schema, LoadResources.LoadPack.Translate(Schema.Set.RenderCulture, "Total"), "");
                    CCell ce = new CCell(va, Style, null, PColumn, null);
                    va.Cells.Add(ce);
                    c.Columns.Insert(0, va);
                    c.HaveTotalColumn = true;
                }
                // Key sub-columns follow ExDataInfosSortedKeys order, and each is titled by the
                // details element's formatting of its key.
                foreach (object key in PColumn.ExDataInfosSortedKeys)
                {
                    CSingleColumn va1 = new CSingleColumn(Schema, PColumn.DetailsElement.Format(key), "");
                    CCell ce = new CCell(va1, Style, null, PColumn, PColumn.ExDataInfos[key]);
                    va1.Cells.Add(ce);
                    c.Columns.Add(va1);
                }
                return c;
            }
        }
    }
}
