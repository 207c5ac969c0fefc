/*
 * Replaces a column's values with a running total, optionally turned into a fraction of a
 * reference total. OnDataSetCalculInit creates the running sum and asks for one pass, or for two
 * in relative mode. OnDataSetCalculPass adds to the sum and stores it in pass 1, then divides it
 * in pass 2. The two subclasses fix relative mode and choose between the top line and the parent
 * line as the reference.
 */
using System;
using VReport.Configuration;
using LoadResources;

namespace VReport.ReportDatas {
	/// <summary>
	/// <para>Classe de gestion du calcul cumulé (cumul progressif des valeurs d'une colonne)</para>
	/// </summary>
	public class DataSetCalculCumul : DataSetCalcul<DataSetCalculCumul.CalculsCumulArgs> {
		/// <summary>
		/// utilitaire pour les arguments de calcul cumulé
		/// </summary>
		public class CalculsCumulArgs {
			public decimal Cumul;
		}
		/// <summary>
		/// mode de calcul (% relatif ou pas)
		/// </summary>
		private bool _Perc;

		/// <summary>
		/// In relative mode, true divides by the top ancestor's value; false divides by the
		/// parent's value, or by the line's own value when it has no parent.
		/// </summary>
		private bool _FromMainTotal = true;


		public DataSetCalculCumul(DataSet set,ColumnParameter column) : base(set,column) {
		}
		public DataSetCalculCumul(DataSet set,ColumnParameter column,bool Relative,bool FromMainTotal) : base(set,column) {
			_Perc = Relative;
			_FromMainTotal = FromMainTotal;
		}

		#region Gestion automatique des passes
			  
		/// <summary>
		/// Returns the number of passes: 2 in relative mode, so pass 2 can divide the cumulated
		/// values, otherwise 1.
		/// </summary>
		protected override int OnDataSetCalculInit(out CalculsCumulArgs args) {
			args = new CalculsCumulArgs();
			if(_Perc) {
				return 2;
			}else{
				return 1;
			}
		}

		/// <summary>
		/// Example, pass 1 with values 10, null, 5: the lines become 10, 10 and 15, because a
		/// non-decimal value adds nothing but still receives the current sum.
		/// </summary>
		protected override void OnDataSetCalculPass(DataSetLine dataLine, int dataStockIndex, CalculsCumulArgs args,int noPass) {
			if (noPass == 1) {
				//On calcule le cumul de la valeur
				object valeur = dataLine.ColumnsDatas[dataStockIndex];
				if(valeur != null && valeur is decimal) {
					args.Cumul += (decimal)valeur;
				}
				dataLine.ColumnsDatas[dataStockIndex] = args.Cumul;
			} else {
				//calcul du % relatif (uniquement passe 2)
				if(_Perc) {
					// The reference is the value SafeGetOriginalData returns, read only when the
					// reference line's slot is not null.
					decimal cumulTotal = new decimal(0);
					if(dataLine != null) {
						if(_FromMainTotal){
							DataSetLine TopLine = dataLine;
							while(TopLine.Parent != null){
								TopLine = TopLine.Parent;
							}
							if(TopLine.ColumnsDatas[dataStockIndex] != null) {
								cumulTotal = Convert.ToDecimal(TopLine.SafeGetOriginalData(dataStockIndex));
							}
						}else if(dataLine.Parent == null) {
							if(dataLine.ColumnsDatas[dataStockIndex] != null) {
								cumulTotal = Convert.ToDecimal(dataLine.SafeGetOriginalData(dataStockIndex));
							}
						} else {
							if(dataLine.Parent.ColumnsDatas[dataStockIndex] != null) {
								cumulTotal = Convert.ToDecimal(dataLine.Parent.SafeGetOriginalData(dataStockIndex));
							}
						}

						// A zero or missing reference yields 0 instead of a division. Example: a
						// cumulated 15 against a reference of 60 becomes 0.25, a fraction rather
						// than a percentage.
						if(cumulTotal == new decimal(0)) {
							dataLine.ColumnsDatas[dataStockIndex] = new decimal(0);
						} else {
							if (dataLine.ColumnsDatas[dataStockIndex] != null) {
								dataLine.ColumnsDatas[dataStockIndex] =(decimal) dataLine.ColumnsDatas[dataStockIndex] / cumulTotal;
							} else {
								dataLine.ColumnsDatas[dataStockIndex] = new decimal(0);
							}
						}
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Relative cumulation measured against the top line's value.
	/// </summary>
	public class DataSetCalculCumulRelFromTotal : DataSetCalculCumul {
		public DataSetCalculCumulRelFromTotal(DataSet set, ColumnParameter column)
			: base(set, column,true,true) {
		}
	}
	/// <summary>
	/// Relative cumulation measured against the parent line's value, or the line's own value at the
	/// top.
	/// </summary>
	public class DataSetCalculCumulRelFromLevel : DataSetCalculCumul {
		public DataSetCalculCumulRelFromLevel(DataSet set, ColumnParameter column)
			: base(set, column,true,false) {
		}
	}
}
