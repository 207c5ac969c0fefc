/*
 * Orders report data lines using an ordered list of sort descriptors. Each descriptor names a
 * column by UID or, with an empty UID, the line's own group key. PrepareSort must run first: it
 * stores the data set and resolves each descriptor's ColumnUID to a ColumnParameter, and Sorter
 * and the key comparison rely on both. Sorter tries the descriptors in turn and returns the first
 * non-zero result, so later descriptors only break ties. The list is excluded from XML and
 * round-trips through the SortInformation array instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using VReport.Constantes;
using VReport.ReportDatas;
using VReport.Utilitaires;
using LoadResources;

namespace VReport.Configuration {
	/// <summary>
	/// Class contenant une liste ordonnancée d'élément à trier
	/// </summary>
	[Serializable]
	public class DataSetSorter {
		/// <summary>
		/// Class descriptive d'une action de tri
		/// </summary>
		[Serializable]
		public class Descriptor {
			/// <summary>
			/// A UID-only call sorts ascending. Column stays null until PrepareSort matches
			/// ColumnUID against the data set's columns.
			/// </summary>
			public Descriptor(string UID,ReportSortOrder Order = ReportSortOrder.Ascending) {
				this.Order = Order;
				this.ColumnUID = UID;
			}

			/// <summary>
			/// Parameterless form for XmlSerializer. Order keeps its default enum value and
			/// ColumnUID stays empty, which makes Sorter compare line keys.
			/// </summary>
			public Descriptor() {
			}

			/// <summary>
			/// Ordre du tri
			/// </summary>
			public ReportSortOrder Order;

			/// <summary>
			/// Colonne sur lequel s'applique le tri
			/// </summary>
			internal ColumnParameter Column;

			/// <summary>
			/// UID de la colonne à trouver
			/// </summary>
			public string ColumnUID = "";
		}

		/// <summary>
		/// Set by PrepareSort. InternalSorterOnKey reads its level and detail definitions from
		/// here, so no key comparison can run before PrepareSort.
		/// </summary>
		[XmlIgnore()]
		private DataSet ParentReportDS;
		
		/// <summary>
		/// Serialized view of ToSort. Reading copies the list into a new array, and assigning
		/// replaces the whole list, so editing a returned array does not change the sort.
		/// </summary>
		public DataSetSorter.Descriptor[] SortInformation {
			get {
				return this.ToSort.ToArray();
			}
			set {
				this.ToSort.Clear();
				this.ToSort.AddRange(value);
			}
		}

		[XmlIgnore()]
		public readonly List<Descriptor> ToSort = new List<Descriptor>();
		
		/// <summary>
		/// Linear search by UID that returns the first match. When nothing matches, it returns a
		/// new descriptor carrying that UID. That descriptor is not added to ToSort, so changing it
		/// has no effect unless the caller adds it.
		/// </summary>
		public Descriptor FindDescriptor(string UID) {
			foreach (Descriptor descriptor in ToSort) {
				if (descriptor.ColumnUID == UID) {
					return descriptor;
				}
			}
			Descriptor descriptor2 = new Descriptor();
			descriptor2.ColumnUID = UID;
			return descriptor2;
		}

		public Descriptor FindDescriptor(ColumnParameter Column) {
			return FindDescriptor(Column.UID);
		}

		/// <summary>
		/// Each descriptor's Column is reset, then set to the first column definition with the same
		/// UID. An empty or unmatched UID leaves Column null: Sorter then sorts empty ones by key
		/// and passes over unmatched ones.
		/// </summary>
		public void PrepareSort(DataSet ReportDataSet) {
			this.ParentReportDS = ReportDataSet;
			foreach (Descriptor descriptor in this.ToSort) {
				descriptor.Column = null;
				if (descriptor.ColumnUID != "") {
					foreach (ColumnParameter param in this.ParentReportDS._ColumnsDef) {
						if (param.UID == descriptor.ColumnUID) {
							descriptor.Column = param;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public DataSetSorter() {
		}

		/// <summary>
		/// Descriptors are kept in the given order, which is their sort priority.
		/// </summary>
		public DataSetSorter(params Descriptor[] SortDescriptors) {
			this.ToSort.AddRange(SortDescriptors);
		}

		/// <summary>
		/// Fonction de tri ! travail sur un dataset pré-trié
		/// </summary>
		/// <param name="Line1">Ligne de reccord 1</param>
		/// <param name="Line2">Ligne de reccord 2</param>
		/// <returns>
		/// 				<list type="bullet">
		/// 					<item>Négatif si Line1 précède Line2</item>
		/// 					<item>0 si Line1 est égal à Line2</item>
		/// 					<item>Positif si Line1 succede à Line2</item>
		/// </list></returns>
		public int Sorter(DataSetLine Line1, DataSetLine Line2) {
			// Example: with [A ascending, B descending], lines equal on A are ordered by B
			// descending. A NotSorted descriptor, or one whose column was not resolved,
			// contributes 0 and is passed over.
			foreach (Descriptor sort_descriptor in ToSort) {
				if (sort_descriptor.Order != ReportSortOrder.NotSorted) {
					int cmp = 0;
					if (sort_descriptor.ColumnUID == "") {
						cmp = InternalSorterOnKey(sort_descriptor,Line1,Line2);
					} else if (sort_descriptor.Column != null) {
						cmp = InternalSorter(sort_descriptor,Line1,Line2);
					}
					if (cmp != 0) {
						return cmp;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Compares the lines' Key values using the definition of Line1's detail level when
		/// DetailLevel is above zero, otherwise its group level; Line2 is read with that same
		/// definition.
		/// </summary>
		internal int InternalSorterOnKey(Descriptor sort_descriptor,DataSetLine Line1,DataSetLine Line2) {
			int result = 0;
			if (Line1.DetailLevel > 0) {
				DetailParameter det = this.ParentReportDS._DetailsDef[Line1.DetailLevel - 1];
				if (sort_descriptor.Order != ReportSortOrder.NotSorted) {
					object val1;
					object val2;
					// Descending is done by swapping the operands, so the null rules below flip
					// too: null keys come first when ascending and last when descending.
					if (sort_descriptor.Order == ReportSortOrder.Ascending) {
						val1 = Line1.Key;
						val2 = Line2.Key;
					} else {
						val1 = Line2.Key;
						val2 = Line1.Key;
					}
					if (val1 == null || val1 is DBNull) {
						if (val2 == null || val2 is DBNull) {
							return 0;
						} else {
							return -1;
						}
					} else if (val2 == null || val2 is DBNull) {
						if (val1 == null || val1 is DBNull) {
							return 0;
						} else {
							return 1;
						}
					}
					// Text, CodeBon and Enum values are replaced by the definition's OrderKey
					// before comparing, so their order follows that key rather than the raw value.
					if (det.Type == ElementFieldType.Texte || det.Type == ElementFieldType.CodeBon || det.Type == ElementFieldType.Enum) {
						val1 = det.OrderKey(val1);
						val2 = det.OrderKey(val2);
					}
					// The cast needs a value implementing IComparable; built-in types throw when
					// compared with a value of another type.
					result = ((IComparable)val1).CompareTo(val2);
					if (result != 0) {
						return result;
					}
				}
			} else {
				LevelParameter lDef = this.ParentReportDS._LevelsDef[Line1.Level - 1];
				if (sort_descriptor.Order != ReportSortOrder.NotSorted) {
					object val1;
					object val2;
					if (sort_descriptor.Order == ReportSortOrder.Ascending) {
						val1= Line1.Key;
						val2 = Line2.Key;
					}
					else {
						val1 = Line2.Key;
						val2 = Line1.Key;
					}
					if (val1 == null || val1 is DBNull) {
						if (val2 == null || val2 is DBNull) {
							return 0;
						} else {
							return -1;
						}
					} else if (val2 == null || val2 is DBNull) {
						if (val1 == null || val1 is DBNull) {
							return 0;
						} else {
							return 1;
						}
					}
					if (lDef.Type == ElementFieldType.Texte || lDef.Type == ElementFieldType.CodeBon || lDef.Type == ElementFieldType.Enum) {
						val1 = lDef.OrderKey(val1);
						val2 = lDef.OrderKey(val2);
					}
					result = ((IComparable)val1).CompareTo((IComparable)val2);
					
					if (result != 0) {
						return result;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Same rules as the key comparison, but reads the resolved column's DataStockIndex slot in
		/// each line's ColumnsDatas and uses the column's own type and OrderKey.
		/// </summary>
		internal int InternalSorter(Descriptor sort_descriptor, DataSetLine Line1, DataSetLine Line2) {
			int result = 0;
			ColumnParameter col = sort_descriptor.Column;
			ReportSortOrder order = sort_descriptor.Order;
			if (order != ReportSortOrder.NotSorted) {
				object val1;
				object val2;
				
				if (order == ReportSortOrder.Ascending) {
					val1 = Line1.ColumnsDatas[col.DataStockIndex];
					val2 = Line2.ColumnsDatas[col.DataStockIndex];
				} else {
					val1 = Line2.ColumnsDatas[col.DataStockIndex];
					val2 = Line1.ColumnsDatas[col.DataStockIndex];
				}
				// Example, ascending: Line1 null and Line2 equal to 5 gives -1, so the null line
				// is placed first.
				if (val1 == null || val1 is DBNull) {
					if (val2 == null || val2 is DBNull) {
						return 0;
					} else {
						return -1;
					}
				} else if (val2 == null || val2 is DBNull) {
					if (val1 == null || val1 is DBNull) {
						return 0;
					} else {
						return 1;
					}
				}
				if (col.Type == ElementFieldType.Texte || col.Type == ElementFieldType.CodeBon || col.Type == ElementFieldType.Enum) {
					val1 = col.OrderKey(val1);
					val2 = col.OrderKey(val2);
				}
				result = ((IComparable)val1).CompareTo((IComparable)val2);
				if (result != 0) {
					return result;
				}
			}
			return 0;
		}
	}
}
