/*
 * Holds one node of a report's result tree. The root is the total line at Level 0. Childs holds
 * the groups of the next level, keyed by the level value. Details holds sub-lines within the same
 * level, keyed by the detail value. AddData routes each raw row down the tree, creating nodes as
 * needed, and MergeDatas folds the row into every node on its path. DataFinalize then divides
 * averages, evaluates formulas and snapshots original values. Relativize can turn values into
 * ratios, and Linearize flattens the tree into publishing order. Merging also changes shared state
 * on Set and on each ColumnParameter.ExDataInfos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VReport;
using VReport.Constantes;
using VReport.Configuration;

using DynamicCodes;
using TemplateObjet;

using LoadResources;
using logger;

namespace VReport.ReportDatas
{
	public class DataSetLine : System.ICloneable, System.IDisposable, System.IComparable, TemplateObjet.IAutoObject
	{
		/// <summary>
		/// Cap on distinct detail values that get their own storage slots per column; once reached,
		/// MergeDatas sends every new value to a single shared overflow slot.
		/// </summary>
		public const int NbDetailedColumnMax = 50;

		public readonly DataSet Set;
		/// <summary>
		/// Depth in the grouping tree; 0 is the total line, and Level n uses the level definition
		/// at index n - 1.
		/// </summary>
		public readonly int Level;
		/// <summary>
		/// 0 for level lines; each detail line is one deeper than the line that created it.
		/// </summary>
		public readonly int DetailLevel;
		public readonly object Key;
		/// <summary>
		/// One slot per data index; slots for detail values are appended past Set._nbDatas as
		/// MergeDatas meets new detail values.
		/// </summary>
		public readonly List<object> ColumnsDatas;
		/// <summary>
		/// Per-slot counts of merged values for Average mode, kept parallel to ColumnsDatas; set to
		/// null once FinalizeDataMerge has divided.
		/// </summary>
		public List<decimal> ColumnsDividers;
		/// <summary>
		/// Created on first write; slot positions come from Set's original-data index mapping, not
		/// from the data index itself.
		/// </summary>
		private List<object> _ColumnsOriginalDatas;
		public DataSetResults Childs;
		public DataSetResults Details;
		public DataSetLine Parent;

		public int NbLinesToDraw;

		#region Génération du dataset

		/// <summary>
		/// Keyed by each line's Key, so ContainsKey and the indexer find an existing group or
		/// detail by its value.
		/// </summary>
		public class DataSetResults : TemplateObjet.OrderedHashedList<DataSetLine>
		{
			protected override object GetKey(DataSetLine item)
			{
				return item.Key;
			}
		}

		/// <summary>
		/// Pre-fills DataSize null slots and zero dividers, so merging can write by index without
		/// growing the lists.
		/// </summary>
		public DataSetLine(DataSet Set, DataSetLine Parent, int Level, int DetailLevel, object Key, int DataSize)
		{
			this.Set = Set;
			this.Level = Level;
			this.Parent = Parent;
			this.DetailLevel = DetailLevel;
			NbLinesToDraw = 2;
			this.Key = Key;
			ColumnsDatas = new List<object>(DataSize);
			ColumnsDividers = new List<decimal>(DataSize);
			for (int i = 0; i < DataSize; i++)
			{
				ColumnsDatas.Add(null);
				ColumnsDividers.Add(0);
			}
		}
		/// <summary>
		/// Counts every descendant reached through Childs only, not Details; e.g. 2 children with 3
		/// children each gives 2 + 6 = 8.
		/// </summary>
		private int GetNbTotalChilds()
		{
			int i = 0;
			if (Childs != null)
			{
				i += Childs.Count;
				foreach (DataSetLine Line in Childs)
					i += Line.GetNbTotalChilds();
			}
			return i;
		}

		/// <summary>
		/// Processes details and children before this line, so a descendant divides by its parent's
		/// or the total's value before that reference line is itself replaced by a ratio.
		/// </summary>
		internal void Relativize()
		{
			Set._ComputeTraitment.CancelCheck();
			if (Details != null)
			{
				foreach (DataSetLine Line in Details)
					Line.Relativize();
			}
			if (Childs != null)
			{
				foreach (DataSetLine Line in Childs)
					Line.Relativize();
			}
			foreach (ColumnParameter Column in Set._ColumnsDef)
			{
				if (Column.Presentation == ReportRelativeOp.RelativeFromColumn
					|| Column.Presentation == ReportRelativeOp.RelativeFromLevel
					|| Column.Presentation == ReportRelativeOp.RelativeFromTotal)
				{
					// Reference line: the total by default, the parent for RelativeFromLevel (the
					// total when there is no parent), and this line itself for RelativeFromColumn.
					DataSetLine cRef = Set._TotalLevel;
					if (Column.Presentation == ReportRelativeOp.RelativeFromLevel)
					{
						cRef = Parent;
						if (cRef == null)
							cRef = Set._TotalLevel;
					}
					else if (Column.Presentation == ReportRelativeOp.RelativeFromColumn)
						cRef = this;
					int cIndex = Column.DataStockIndex;
					object RefValue = cRef.ColumnsDatas[cIndex];
					if (RefValue != null)
					{
						// A non-decimal reference switches the shared column to Normal
						// presentation, so later lines skip it.
						if (RefValue is decimal)
						{
							// For RelativeFromColumn the main value stays as is, and each detail
							// slot is divided by this line's main value; e.g. a main value of 200
							// and a detail slot of 50 give 0.25.
							if (Column.Presentation != ReportRelativeOp.RelativeFromColumn)
							{
								// A zero or missing reference yields 0 instead of dividing; e.g.
								// 30 under a parent total of 120 becomes 0.25.
								if ((decimal)RefValue != 0 && ColumnsDatas[cIndex] != null)
									ColumnsDatas[cIndex] = ((decimal)ColumnsDatas[cIndex]) / ((decimal)RefValue);
								else
									ColumnsDatas[cIndex] = (decimal)0;
							}
							if (Column.DetailsElement != null)
							{
								int cParam = ColumnsDatas.Count;
								foreach (ColumnParameter.ExtendedInfo MyInfo in Column.ExDataInfos)
								{
									cIndex = MyInfo.DataIndex;
									if (cIndex >= 0 && cIndex < cParam)
									{
										if (Column.Presentation != ReportRelativeOp.RelativeFromColumn)
											RefValue = cRef.ColumnsDatas[cIndex];
										if (RefValue != null && (decimal)RefValue != 0 && ColumnsDatas[cIndex] != null)
											ColumnsDatas[cIndex] = (decimal)ColumnsDatas[cIndex] / (decimal)RefValue;
										else
											ColumnsDatas[cIndex] = (decimal)0;
									}
								}
							}
						}
						else
							Column.Presentation = ReportRelativeOp.Normal;
					}
				}
			}
		}

		/// <summary>
		/// Gathers the distinct values of one column across this subtree; list values are flattened
		/// element by element, and the dictionary serves as a set.
		/// </summary>
		internal void GetDifferentValuesOnColumn(int DataStockIndex, Dictionary<object, bool>list)
		{
			object o = ColumnsDatas[DataStockIndex];
			if (o != null)
			{
				if (o is List<object>)
				{
					foreach (var Ox in (List<object>)o)
					{
						if (!list.ContainsKey(Ox))
							list.Add(Ox, true);
					}
				}
				else if (!list.ContainsKey(o))
					list.Add(o, true);
			}
			if (Details != null)
				foreach (DataSetLine Line in Details)
					Line.GetDifferentValuesOnColumn(DataStockIndex, list);
			if (Childs != null)
				foreach (DataSetLine Line in Childs)
					Line.GetDifferentValuesOnColumn(DataStockIndex, list);
		}
		
		
		/// <summary>
		/// Collects the distinct keys of lines at the given level and stops descending once that
		/// level is reached; only Childs are walked.
		/// </summary>
		internal void GetDifferentValuesOnLevel(int LevelIndex, Dictionary<object, bool>list)
		{
			if (this.Level == LevelIndex)
			{
				object o = Key;
				if (o != null && ! list.ContainsKey(o))
					list.Add(o, true);
			}
			else if (Childs != null)
				foreach (DataSetLine Line in Childs)
					Line.GetDifferentValuesOnLevel(LevelIndex, list);
		}
		
		
		/// <summary>
		/// Detail lines hang under every level node, so Childs are always walked even when this
		/// line matches, while Details are entered only when it does not.
		/// </summary>
		internal void GetDifferentValuesOnDetail(int DetailIndex, Dictionary<object, bool>list)
		{
			if (this.DetailLevel == DetailIndex)
			{
				object o = Key;
				if ( o != null && ! list.ContainsKey(o))
					list.Add(o, true);
			}
			else if (Details != null)
				foreach (DataSetLine Line in Details)
					Line.GetDifferentValuesOnDetail(DetailIndex, list);
			
			if (Childs != null)
				foreach (DataSetLine Line in Childs)
					Line.GetDifferentValuesOnDetail(DetailIndex, list);
		}

		/// <summary>
		/// Finalizes this line before its descendants; CancelCheck lets a cancelled computation
		/// stop between lines.
		/// </summary>
		internal void DataFinalize()
		{

			Set._ComputeTraitment.CancelCheck();
			FinalizeDataMerge();

			if (Details != null)
			{
				foreach (DataSetLine Line in Details)
					Line.DataFinalize();
			}
			if (Childs != null)
			{
				foreach (DataSetLine Line in Childs)
					Line.DataFinalize();
			}
		}
	

		/// <summary>
		/// Appends this subtree to PublishingList in display order, sorting Details and Childs in
		/// place first.
		/// </summary>
		internal void Linearize(List<DataSetLine> PublishingList)
		{
			Set._ComputeTraitment.CancelCheck();

			// The root has no level definition and uses Haut.
			global::VReport.Constantes.PositionTotal PositionTotal = PositionTotal.Haut;

			if (Level > 0)
			{
				PositionTotal = Set._LevelsDef[Level - 1].PositionTotal;
			}
			// The enum's zero value, LesDeux, or Bas on the deepest level put the line before its
			// details and children.
			if (PositionTotal == 0 || PositionTotal == PositionTotal.LesDeux
				|| (Level == Set._LevelsDef.Length && PositionTotal == PositionTotal.Bas))
				PublishingList.Add(this);

			if (Details != null)
			{
				// Detail lines are sorted by the sorter of their own detail level unless the
				// report has NoSort.
				if (DetailLevel < Set._DetailsDef.Length
					&& (Set._parentReport.Options & ReportOptions.NoSort) == 0)
					Details.Sort(Set._DetailsDef[DetailLevel].SortDescription.Sorter);
				foreach (DataSetLine Line in Details)
					Line.Linearize(PublishingList);
			}
			

			if (Childs != null)
			{
				// Children at Level + 1 use the definition at index Level, so this sorts them with
				// their own level's sorter.
				if ((Set._parentReport.Options & global::VReport.Constantes.ReportOptions.NoSort) == 0
					&& Level < Set._LevelsDef.Length)
					Childs.Sort(Set._LevelsDef[Level].SortDescription.Sorter);
				foreach (DataSetLine Line in Childs)
					Line.Linearize(PublishingList);
			}

			// Deepest level nodes are never appended after their children; with Bas they are added
			// before them.
			if (Level != Set._LevelsDef.Length
				&& ( PositionTotal == PositionTotal.Bas
				|| PositionTotal == PositionTotal.LesDeux))
				PublishingList.Add(this);
		}

		/// <summary>
		/// The root total line is always shown. A level whose active show condition evaluates false
		/// hides the line. With ClearEmptyLines, the line is shown only if a visible column or one
		/// of its detail slots holds a nonzero decimal, long or ulong, or a non-blank string; other
		/// types count as empty.
		/// </summary>
		public bool IsShown()
		{
			if (Level > 0 || DetailLevel > 0)
			{
				if (Level > 0)
				{
					LevelParameter MyLevel = Set._LevelsDef[Level - 1];
					if (MyLevel.ShowCondition.IsActive
						&& MyLevel.ShowCondition.Evaluate(this) == ElementCondition.ConditionResult.isFalse)
						return false;
				}
				if ((Set.Report.Options & global::VReport.Constantes.ReportOptions.ClearEmptyLines) > 0)
				{
					foreach (ColumnParameter ColumnDef in Set._ColumnsDef)
					{
						if (ColumnDef.Visible)
						{
							object Testing = ColumnsDatas[ColumnDef.DataStockIndex];
							if (Testing != null
									&& ((Testing is decimal && (decimal)Testing != 0)
										|| (Testing is long && (long)Testing != 0)
										|| (Testing is ulong && (ulong)Testing != 0)
										|| (Testing is string && ((string)Testing).Trim() != "")))
							{
								return true;
							}
							 
							if (ColumnDef.DetailsElement != null)
							{
								foreach (object objKey in ColumnDef.ExDataInfosSortedKeys)
								{
									int Index = ColumnDef.ExDataInfos[objKey].DataIndex;
									if ( Index >= 0 && Index < ColumnsDatas.Count)
										Testing = ColumnsDatas[Index];
									else
										Testing = null;
									
									if (Testing != null
											&& ((Testing is decimal && (decimal)Testing != 0)
												|| (Testing is long && (long)Testing != 0)
												|| (Testing is ulong && (ulong)Testing != 0)
												|| (Testing is string && ((string)Testing).Trim() != "")))
									{
										return true;
									}
								}
							}	
							
						}
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Starts at 1 and raises NbLinesToDraw to the largest count given by the level's
		/// BiggestValue and by each column's SearchBiggestValue. Level lines do this only when
		/// their level provides a total, and the root only without NoMainTotalLine.
		/// </summary>
		public void InitBiggestValue()
		{
			NbLinesToDraw = 1;
			bool FromLevel;
			if (Level > 0)
			{
				FromLevel = Set.Report.LevelsDesc[Level - 1].ProvideTotal;
				if (FromLevel)
				{
					int cLimit;
					LevelParameter cLevel = Set._LevelsDef[Level - 1];
					if (DetailLevel == 0)
						cLimit = cLevel.BiggestValue.Add(cLevel, Key);
					else
						cLimit = cLevel.BiggestValue.Add(Set._DetailsDef[DetailLevel - 1], Key);
					if ( cLimit > NbLinesToDraw)
						NbLinesToDraw = cLimit;
				}
			}
			else
				FromLevel = (Set.Report.Options & global::VReport.Constantes.ReportOptions.NoMainTotalLine) == 0;
			if (FromLevel)
			{
				int cLimit;
				foreach (ColumnParameter Column in Set._ColumnsDef)
				{
					cLimit = Column.SearchBiggestValue(ColumnsDatas, Column.DataStockIndex);
					if (cLimit > NbLinesToDraw)
						NbLinesToDraw = cLimit;
				}
			}
		}

		#endregion

		#region Donnees

		/// <summary>
		/// Substitute passed to formulas for null arguments: false for Bool, decimal 0 for the
		/// numeric types, and null for anything else.
		/// </summary>
		private object _GetTransformedNullObject(ElementFieldType Type)
		{
			switch (Type)
			{
				case ElementFieldType.Bool:
					return false;

				case ElementFieldType.Money:
				case ElementFieldType.UnitPrice:
				case ElementFieldType.Quantity:
				case ElementFieldType.Percentage:
				case ElementFieldType.Multiplic:
					return (decimal)0;

				default:
					return null;
			}
		}

		/// <summary>
		/// Pads the snapshot with nulls up to the mapped position; e.g. a count of 2 and a position
		/// of 4 add three nulls before the write.
		/// </summary>
		private void SafeSetOriginalData(int index, object value)
		{
			if (_ColumnsOriginalDatas == null)
				_ColumnsOriginalDatas = new List<object>();

			int i = Set.AssureExistsAndGetOriginalDataIndex(index);
			if (_ColumnsOriginalDatas.Count <= i)
			{
				for (int j = _ColumnsOriginalDatas.Count; j <= i; j++)
					_ColumnsOriginalDatas.Add(null);
			}
			_ColumnsOriginalDatas[i] = value;
		}

		/// <summary>
		/// Returns null when nothing was stored, the index has no mapping, or the snapshot is too
		/// short.
		/// </summary>
		public object SafeGetOriginalData(int index)
		{
			if (_ColumnsOriginalDatas == null)
				return null;

			if (!Set.OriginalDataIndexExists(index))
				return null;

			int i = Set.AssureExistsAndGetOriginalDataIndex(index);

			if (_ColumnsOriginalDatas.Count <= i)
				return null;

			return _ColumnsOriginalDatas[i];
		}

		/// <summary>
		/// Must run after all merging and only once per line, since it consumes and then discards
		/// ColumnsDividers.
		/// </summary>
		public void FinalizeDataMerge()
		{
			int i;
			if (ColumnsDividers != null)
			{
				// Turns Average sums into means; e.g. 10, 20 and 30 merged give 60 with a divider
				// of 3, so 20.
				for (i = 0; i < ColumnsDatas.Count; i++)
				{
					if (  ColumnsDividers[i] != 0
						&& ColumnsDatas[i] != null)
						ColumnsDatas[i] =((decimal)ColumnsDatas[i]) / ColumnsDividers[i];
				}
			}
			foreach (ColumnParameter MyColumn in Set._ColumnsDef)
			{
				try
				{
					int cIndex;
					if (MyColumn.DynFormula != null)
					{
						bool thereIsDatas = false , DataFoundInDetails = false;
						// Formula arguments are the NbDataUsed consecutive slots starting at the
						// column's stock index; the result replaces the first slot. If every
						// argument is null, the formula is skipped and the slot keeps null.
						object[] MyParms = new object[MyColumn.NbDataUsed];
						int DataIndex = MyColumn.DataStockIndex;
						for (int j = 0; j < MyColumn.NbDataUsed; j++)
						{
							MyParms[j] = ColumnsDatas[DataIndex + j];
							if (MyParms[j] != null)
								thereIsDatas = true;
							else if (! MyColumn.FormulaHandleNull)
								MyParms[j] = _GetTransformedNullObject(MyColumn.Type);
						}
						if (thereIsDatas)
							ColumnsDatas[DataIndex] = MyColumn.DynFormula.Evaluate(MyColumn, MyParms);
						// Each detail value's slot group gets the same formula, evaluated the same
						// way.
						if (MyColumn.DetailsElement != null)
						{
							int cLength = ColumnsDatas.Count;
							foreach (ColumnParameter.ExtendedInfo MyInfo in MyColumn.ExDataInfos)
							{
								cIndex = MyInfo.DataIndex;
								if ( cIndex >= 0 && cIndex < cLength)
								{
									DataFoundInDetails = false;
									for (int j = 0; j < MyColumn.NbDataUsed; j++)
									{
										MyParms[j] = ColumnsDatas[cIndex + j];
										if (MyParms[j] != null)
											DataFoundInDetails = true;
										else if (! MyColumn.FormulaHandleNull)
											MyParms[j] = _GetTransformedNullObject(MyColumn.Type);
									}
									if (DataFoundInDetails)
										ColumnsDatas[cIndex] = MyColumn.DynFormula.Evaluate(MyColumn, MyParms);
								}
							}
						}
					}
					// Snapshots the finalized main and detail values so that
					// RepopulateOriginalData can restore them later.
					if (MyColumn.resolvedNeedOriginalData)
					{
						cIndex = MyColumn.DataStockIndex;
						SafeSetOriginalData(cIndex, ColumnsDatas[cIndex]);
						if (MyColumn.DetailsElement != null)
						{
							int cLength = ColumnsDatas.Count;
							foreach (ColumnParameter.ExtendedInfo MyInfo in MyColumn.ExDataInfos)
							{
								cIndex = MyInfo.DataIndex;
								if ( cIndex >= 0 && cIndex < cLength)
									SafeSetOriginalData(cIndex, ColumnsDatas[cIndex]);
							}
						}
					}
				}
				catch (Exception e)
				{
					// Wraps any failure with the column's name, keeping the original exception as
					// the inner one.
					throw new Exception(LoadResources.LoadPack.StringFormat("Erreur à la finalisation de la colonne «{0}»", MyColumn.ToString()), e);
				}
			}
			// Dropping the dividers stops a second call from dividing the values again.
			ColumnsDividers = null;
		}

		/// <summary>
		/// Writes the snapshot back into ColumnsDatas for every column needing original data,
		/// across the whole subtree, overwriting whatever later passes stored there.
		/// </summary>
		public void RepopulateOriginalData()
		{
			Set._ComputeTraitment.CancelCheck();
			foreach (ColumnParameter MyColumn in Set._ColumnsDef)
			{
				try
				{
					int cIndex;
					if (MyColumn.resolvedNeedOriginalData)
					{
						cIndex = MyColumn.DataStockIndex;
						ColumnsDatas[cIndex] = SafeGetOriginalData(cIndex);
						if (MyColumn.DetailsElement != null)
						{
							int cLength = ColumnsDatas.Count;
							foreach (ColumnParameter.ExtendedInfo MyInfo in MyColumn.ExDataInfos)
							{
								cIndex = MyInfo.DataIndex;
								if (cIndex >= 0 && cIndex < cLength)
									ColumnsDatas[cIndex] = SafeGetOriginalData(cIndex);
							}
						}
					}
				}
				catch (Exception e)
				{
					throw new Exception(LoadResources.LoadPack.StringFormat("Erreur à la redistribution de la colonne «{0}»", MyColumn.ToString()), e);
				}
			}
			if (Details != null)
				foreach (DataSetLine Line in Details)
					Line.RepopulateOriginalData();
			if (Childs != null)
				foreach (DataSetLine Line in Childs)
					Line.RepopulateOriginalData();
		}

		/// <summary>
		/// Debug text of the line. When Format is set, it indents 6 spaces per level and 3 per
		/// detail level; e.g. Level 2 with DetailLevel 1 gives 15 spaces.
		/// </summary>
		public string ToString(bool Format)
		{
			System.Globalization.CultureInfo MyLang = LoadResources.LoadPack.CurrentCulture;
			string s = Key.ToString();
			// Detail keys may contain carriage returns, which are shown as slashes.
			if (DetailLevel != 0)
				s = s.Replace("\r", "/");
			
			string t = "";
			if (Format)
			{
				for(int i = Level * 6 + DetailLevel * 3; i > 0; i--)
					t += ' ';
			}
			string a = LoadResources.LoadPack.StringFormat("{3}( Niveau {0}, Sous-Niveau {1} ) Clé [{2}] : ", Level, DetailLevel, s, t);

			List<object> Datas = ColumnsDatas;
			int Current = 0;
			foreach (ColumnParameter column in Set._ColumnsDef)
			{
				// Values are read by position in column order, one slot per column.
				object data = Datas[Current++];
				a += column.Title.ToString();
				if (column.DetailsElement != null)
					a += " (Total";

				a += string.Format(" [{0}] : ", column.Format(data));
				if (column.DetailsElement != null)
				{
					int cIndex;
					foreach (object objKey in column.ExDataInfosSortedKeys)
					{
						cIndex = column.ExDataInfos[objKey].DataIndex;
						if (cIndex >= 0 && cIndex < Datas.Count)
							data = Datas[cIndex];
						else
							data = null;
						
						a += column.DetailsElement.Format(objKey)
						+ string.Format(" [{0}] : ", column.Format(data));
					}
					// Drops the trailing " : " separator from the last detail entry and closes the
					// Total group.
					a = a.Substring(0, a.Length-3)+ ") : ";
				}
			}

			return a.Substring(0, (a.Length - 3));
		}

		public override string ToString()
		{
			return ToString(false);
		}


		public object Clone()
		{
			return TemplateObjet.AutoObject.StaticClone(this);
		}

		/// <summary>
		/// Compares the other line's key text to this one's, so sorting with it orders keys in
		/// descending text order.
		/// </summary>
		public int CompareTo(object obj)
		{
			DataSetLine set = obj as DataSetLine;
			return set.Key.ToString().CompareTo(this.Key.ToString());
		}

		public object Clone(Hashtable Analyse)
		{
			return TemplateObjet.AutoObject.StaticClone(Analyse, this);
		}

		public int CompareTo(Hashtable Analyse, object obj)
		{
			return TemplateObjet.AutoObject.StaticCompareTo(Analyse, this, obj);
		}

		/// <summary>
		/// Survey values overwrite their slot whenever they are non-null. For each column, pass 0
		/// folds the row's values into the main slots. Pass 1 runs only for columns with a
		/// DetailsElement, and only if pass 0 found data. It folds the same raw values into the
		/// slots of the row's detail value. E.g. Sum rows (A, 5) and (B, 3) give a total of 8, A 5
		/// and B 3.
		/// </summary>
		private void MergeDatas(object[] Datas)
		{
			foreach (SurveyParameter Survey in Set._SurveysDef)
			{
				object datum = Datas[Survey.DataIndex];
				if (datum != null)
					ColumnsDatas[Survey.DataStockIndex] = datum;
			}
			int i_NbCol;
			bool DataFoundInDetails;

			foreach (ColumnParameter MyColumn in Set._ColumnsDef)
			{
				i_NbCol = 1;
				if (MyColumn.DetailsElement != null)
					i_NbCol++;
				DataFoundInDetails = false;
				for (int i_Col = 0; i_Col < i_NbCol; i_Col++)
				{
					int DataColIndex = MyColumn.DataStockIndex;
					if (i_Col == 1)
					{
						// The detail value sits in the raw row just before the column's first data
						// value.
						object detail = Datas[MyColumn.DataIndex - 1];
						if (detail != null && DataFoundInDetails == true)
						{
							if ( ! MyColumn.ExDataInfos.ContainsKey(detail))
							{
								if (MyColumn.ExDataInfos.Count < NbDetailedColumnMax)
								{
									// A new detail value gets slots after all base and already
									// allocated extended slots, and the shared counter grows by
									// the column's width.
									MyColumn.ExDataInfos.Add(new ColumnParameter.ExtendedInfo(Set._nbDatas + Set._nbExtendedDatas, detail));
									Set._nbExtendedDatas += MyColumn.NbDataUsed;
								}
								else
								{
									detail = "¤"; // char 164, marquant le débordement des détails
									if (   ! MyColumn.ExDataInfos.ContainsKey(detail))
									{
										MyColumn.ExDataInfos.Add(new ColumnParameter.ExtendedInfo(Set._nbDatas + Set._nbExtendedDatas, detail));
										Set._nbExtendedDatas += MyColumn.NbDataUsed;
									}
								}
							}
							DataColIndex = MyColumn.ExDataInfos[detail].DataIndex;
							if ( DataColIndex >= 0) 
							{
							int i_Target = DataColIndex + MyColumn.NbDataUsed;
								// Extends this line's lists so the new detail slots can be
								// indexed; dividers grow in step.
								while (ColumnsDatas.Count < i_Target)
								{
									ColumnsDatas.Add(null);
									ColumnsDividers.Add((decimal)0);
								}
							}
						}
						else
							i_NbCol--;
					}
					if (i_Col < i_NbCol)
					{
						for (int i_Data = 0; i_Data < MyColumn.NbDataUsed; i_Data++)
						{
							object datum = Datas[MyColumn.DataIndex + i_Data];
							int i_Target = DataColIndex + i_Data;
							if (datum == null) continue;
							
							DataFoundInDetails = true;
							
							VReportAgregatMode MyCalcMode = MyColumn.Composantes[i_Data].AgregatMode;
							// An occupied slot is combined according to the mode; an empty one
							// falls through to initialisation below.
							if (ColumnsDatas[i_Target] != null)
							{
								switch (MyCalcMode)
								{
									// Invariant keeps a value only while every row agrees; any
									// difference leaves "-".
									case VReportAgregatMode.Invariant:
										if (ColumnsDatas[i_Target].Equals(datum))
											continue;
										ColumnsDatas[i_Target] = "-";
										continue;
									
									case VReportAgregatMode.List:
										_MergeDataEnListe(datum, i_Target);
										continue;
										
									// Average keeps a running sum here, and ColumnsDividers counts
									// the values for FinalizeDataMerge.
									case VReportAgregatMode.Average:
										if (datum is decimal)
										{
											ColumnsDatas[i_Target] = ((decimal)ColumnsDatas[i_Target]) + ((decimal)datum);
											ColumnsDividers[i_Target]++;
											continue;
										}
										throw new logger.UEG_Exception(ExceptionType.DataMergeParametersInvalid,
										MergeDataIdentifier(datum), EnumDescription.ReturnDescription(MyCalcMode), MyColumn.Title.ToString());
									
									// Maximum and Minimum handle decimals, strings compared
									// ordinally by CompareTo, and DateTimes; other types throw.
									case VReportAgregatMode.Maximum:
										if (datum is decimal) {
											if ((decimal)datum > (decimal)ColumnsDatas[i_Target])
												ColumnsDatas[i_Target] = datum;
											continue;
										}
										else if (datum is string) {
											if (((string)ColumnsDatas[i_Target]).CompareTo((string)datum) < 0)
												ColumnsDatas[i_Target] = datum;
											continue;
										}
										else if (datum is DateTime) {
											DateTime D = (DateTime)ColumnsDatas[i_Target];
											if (D.CompareTo((DateTime)datum) < 0)
												ColumnsDatas[i_Target] = datum;
											continue;
										}
										throw new logger.UEG_Exception(ExceptionType.DataMergeParametersInvalid,
										MergeDataIdentifier(datum), EnumDescription.ReturnDescription(MyCalcMode), MyColumn.Title.ToString());

									case VReportAgregatMode.Minimum:
										if (datum is decimal)
										{
											if ((decimal)datum < (decimal)ColumnsDatas[i_Target])
												ColumnsDatas[i_Target] = datum;
											continue;
										}
										else if (datum is string)
										{
											if (((string)datum).CompareTo((string)ColumnsDatas[i_Target]) < 0)
												ColumnsDatas[i_Target] = datum;
											continue;
										}
										else if (datum is DateTime)
										{
											DateTime D = (DateTime)datum;
											if (D.CompareTo((DateTime)ColumnsDatas[i_Target]) < 0)
												ColumnsDatas[i_Target] = datum;
											continue;
										}
										throw new logger.UEG_Exception(ExceptionType.DataMergeParametersInvalid,
										MergeDataIdentifier(datum), EnumDescription.ReturnDescription(MyCalcMode), MyColumn.Title.ToString());

									case VReportAgregatMode.Sum:
										if (datum is decimal)
										{
											ColumnsDatas[i_Target] = ((decimal)ColumnsDatas[i_Target]) + ((decimal)datum);
											continue;
										}
										throw new logger.UEG_Exception(ExceptionType.DataMergeParametersInvalid,
										MergeDataIdentifier(datum), EnumDescription.ReturnDescription(MyCalcMode), MyColumn.Title.ToString());
								}
							}
							// Initialisation
							switch (MyCalcMode)
							{
								case VReportAgregatMode.Average:
									ColumnsDividers[i_Target] = (decimal)1;
									break;
							}
							//	Assignation et gestion des listes
							if (datum == null || ! (datum is Array))
								ColumnsDatas[i_Target] = datum;
							else
								_MergeDataEnListe(datum, i_Target);
						}
					}
				}
			}
		}

		/// <summary>
		/// Describes a datum for error messages as its type name followed by its value in brackets,
		/// or "null".
		/// </summary>
		private string MergeDataIdentifier(object Data)
		{
			if (Data != null)
				return Data.GetType().ToString() + "[" + Data.ToString() + "]";
			else
				return "null";
		}

		/// <summary>
		/// Arrays are flattened element by element, skipping nulls. Below the deepest level, a
		/// differing value turns the slot into "-". On the deepest level, distinct values are
		/// gathered into a List&lt;object&gt;; e.g. "x", "y", "x" gives {x, y}.
		/// </summary>
		private void _MergeDataEnListe(object DataToMerge, int lIndex)
		{
			if (! (DataToMerge is Array))
			{
				if (ColumnsDatas[lIndex] != null)
				{
					if (!ColumnsDatas[lIndex].Equals(DataToMerge))
					{
						if (Level != Set._nbLevels)
						{
							ColumnsDatas[lIndex] = "-";
							return;
						}
						if (! (ColumnsDatas[lIndex] is List<object>))
							ColumnsDatas[lIndex] = new List<object>(new object[]{ ColumnsDatas[lIndex] });
						if (!((List<object>)ColumnsDatas[lIndex]).Contains(DataToMerge))
							((List<object>)ColumnsDatas[lIndex]).Add(DataToMerge);
					}
				}
				else
					ColumnsDatas[lIndex] = DataToMerge;
			}
			else
				foreach (object obj in (Array)DataToMerge)
				{
					if (obj != null)
						_MergeDataEnListe(obj, lIndex);
				}
		}

		/// <summary>
		/// Reads this detail level's key from the row; a null key ends the chain. Finds or creates
		/// the sub-line, merges the row into it and recurses until detail depth _nbDetails is
		/// reached.
		/// </summary>
		private void AddDetails(object[] Datas)
		{
			object DetailKey = Datas[Set._indexDetails + DetailLevel];
			if ( DetailKey == null)
				return;
			
			DataSetLine Sub_Data;
			if (Details != null && Details.ContainsKey(DetailKey))
				Sub_Data = Details[DetailKey];
			else 
			{
				Sub_Data = new DataSetLine(Set, this, Level, DetailLevel + 1, DetailKey, Set._nbDatas);
				if (Details == null)
					Details = new DataSetResults();
				Details.Add(Sub_Data);
				Set._nbApproxRow++;
			}

			Sub_Data.MergeDatas(Datas);
			if (DetailLevel < Set._nbDetails - 1)
				Sub_Data.AddDetails(Datas);
		}

		/// <summary>
		/// The level key comes from the row at _indexLevels + Level. A null key sends the row to
		/// every existing child as Primary. An array key places it in each listed group. Only
		/// Primary creates missing groups; other modes just report them through the return value.
		/// The line then merges the row itself: always for Primary and PropertiesOnTotal, otherwise
		/// only when a missing group was reported in this subtree.
		/// </summary>
		internal bool AddData(object[] Datas, DataRelevance Mode)
		{
			bool NewNodeCreated = false;
			if (Set._nbLevels > Level)
			{
				object objData = Datas[Set._indexLevels + this.Level];
				
				if (objData == null)
				{
					if (Childs != null)
					{
						foreach (DataSetLine Line in Childs)
						{
							Line.AddData(Datas, DataRelevance.Primary);
						}
					}
				}
				else if (! (objData is Array))
				{
					object Key = objData;
					
					if (Childs != null && Childs.ContainsKey(Key))
						NewNodeCreated |= Childs[Key].AddData(Datas, Mode);
					else
					{
						NewNodeCreated = true;
						if (Mode == DataRelevance.Primary)
						{
							DataSetLine Sub_Data = new DataSetLine(Set, this, Level + 1, 0, Key, Set._nbDatas);
							if (Childs == null)
								Childs = new DataSetResults();
							Childs.Add(Sub_Data);
							Set._nbApproxRow++;
							Sub_Data.AddData(Datas, Mode);
						}
					}
				}
				else
				{
					foreach (object obj in (Array)objData)
					{
						if (Childs != null && Childs.ContainsKey(obj))
							NewNodeCreated |= Childs[obj].AddData(Datas, Mode);
						else
						{
							NewNodeCreated = true;
							if (Mode == DataRelevance.Primary)
							{
								DataSetLine Sub_Data = new DataSetLine(Set, this, Level + 1, 0, obj, Set._nbDatas);
								if (Childs == null)
									Childs = new DataSetResults();
								Childs.Add(Sub_Data);
								Set._nbApproxRow++;
								Sub_Data.AddData(Datas, Mode);
							}
						}
					}
				}
			}
			switch (Mode)
			{
				case DataRelevance.Primary:
				case DataRelevance.PropertiesOnTotal:
					MergeDatas(Datas);

					if (Set._nbDetails > 0)
						AddDetails(Datas);
					break;
				default:
					if (NewNodeCreated)
					{
						MergeDatas(Datas);

						if (Set._nbDetails > 0)
							AddDetails(Datas);
					}
					break;
			}
			return NewNodeCreated;
		}

		#endregion

		#region Dispose

		~DataSetLine()
		{
			this.Dispose();
		}
		#region IDisposable Membres

		public void Dispose()
		{
		}

		#endregion

		#endregion
	}
	
	
}
