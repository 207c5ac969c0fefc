/*
 * Abstract base for one column's calculation over a data set: it keeps the set and column given at
 * construction, and subclasses implement the same-context and level-context passes over a
 * publishing list.
 */
using System.Collections.Generic;

using VReport.Configuration;
using TemplateObjet;

namespace VReport.ReportDatas
{
	public abstract class DataSetCalcul
	{
		protected readonly DataSet _Set;
		protected readonly ColumnParameter _Column;

		public DataSetCalcul(DataSet set, ColumnParameter column)
		{
			this._Set = set;
			this._Column = column;
		}

		public abstract void CalculOnSameContext(ProgressTraitment CalculTraitment, List<DataSetLine> publishingList);
		public abstract void CalculOnLevelContext(ProgressTraitment CalculTraitment, List<DataSetLine> publishingList);
	}
}
