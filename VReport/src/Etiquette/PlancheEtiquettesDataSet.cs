/*
 * Turns report result lines into data for a sheet of labels. NextResult walks Datas forward from
 * an index and skips group lines unless a separator label is active. For each detail line it
 * builds an EtiquetteData from the formatted column values and the field-to-column map from
 * ConstructMappage. ActiveEtiquetteIntercalaire must be called before BeginRender for the
 * separator label to be prepared with the main one. Rewind, Read and Next act as a cursor that
 * repeats each detail line as many times as its quantity.
 */
using System;
using System.Collections.Generic;
using RepGestionSQL;
using VReport.Constantes;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using System.Globalization;
using VReport.ReportDatas;
using TemplateObjet;
using VReport.Configuration;
using System.Drawing;

namespace VReport.Etiquette
{
	public class PlancheEtiquettesDataSet : DataSet
	{
		public readonly Etiquette Etiquette;

		/// <summary>
		/// Maps each label field ID to the DataStockIndex of its column. It stays null until
		/// ConstructMappage runs.
		/// </summary>
		Dictionary<int, int> _MappageID_NoColumn = null;

		/// <summary>
		/// Caches formatted images by their photo reference text, so a reference that repeats
		/// across lines is formatted only once for the life of this data set.
		/// </summary>
		Dictionary<string, System.Drawing.Image> _ImgBuffer = new Dictionary<string, System.Drawing.Image>();
		public bool ShowMarquee = false;

		public string PageBreakOn = "";

		/// <summary>
		/// These are the columns that give the primary and secondary currency symbols, found by
		/// fixed UID in the constructor. Each is null when the report has no matching column.
		/// </summary>
		ColumnParameter _SymbMonnaie1Column = null;
		ColumnParameter _SymbMonnaie2Column = null;

		public PlancheEtiquettesDataSet(ProgressTraitment Traitment, ISqlConnectionsPool Lieur, VReport ParentReport, Etiquette Etiquette, CultureInfo Culture)
			: base(Traitment, Lieur, ParentReport, Culture)
		{
			this.Etiquette = Etiquette;

			// Scans every column description; if a UID appears twice, the later column wins.
			for (int i = 0; i < ParentReport.ColumnsDesc.Count; i++)
			{
				if (ParentReport.ColumnsDesc[i].UID == "{5f546330-d907-4227-9ba5-1980110f9a88}")
				{
					_SymbMonnaie1Column = ParentReport.ColumnsDesc[i];
				}
				else if (ParentReport.ColumnsDesc[i].UID == "{15e2e0de-7562-40b4-a1c2-85ad5ead2109}")
				{
					_SymbMonnaie2Column = ParentReport.ColumnsDesc[i];
				}

			}

		}

		public void ConstructMappage()
		{
			_MappageID_NoColumn = new Dictionary<int, int>();

			foreach (ColumnParameter Col in Report.ColumnsDesc)
			{
				// Only columns tagged with an EtiquetteField are mapped, and every non-null Tag is
				// cast to one. For a repeated field ID the first column is kept, since Add would
				// throw on a duplicate key.
				if (Col.Tag != null && !_MappageID_NoColumn.ContainsKey(((EtiquetteField)Col.Tag).ID))
				{
					_MappageID_NoColumn.Add(((EtiquetteField)Col.Tag).ID, Col.DataStockIndex);
				}
			}
		}

		internal Etiquette _EtiquetteIntercalaire = null;
		Dictionary<int, int> _MappageIntercalaireID_NoColumn = null;

		public delegate void FormatEtiqIntercalaireEventHandler(PlancheEtiquettesDataSet DataSet, DataSetLine ResultLine, ref string Formatage);
		public event FormatEtiqIntercalaireEventHandler FormatEtiqIntercalaire;

		public void DeactiveEtiquetteIntercalaire()
		{
			_EtiquetteIntercalaire = null;
			_MappageIntercalaireID_NoColumn = null;
		}

		/// <summary>
		/// Builds the separator label: a clone of the main label whose fields are replaced by one
		/// centred, framed bold text field covering the whole label. Its map sends ID 0 to value
		/// slot 0, where NextResult puts the group text.
		/// </summary>
		public void ActiveEtiquetteIntercalaire()
		{
			_MappageIntercalaireID_NoColumn = new Dictionary<int, int>();

			_MappageIntercalaireID_NoColumn.Add(0, 0);

			_EtiquetteIntercalaire = (Etiquette)AutoObject.StaticClone(this.Etiquette);
			_EtiquetteIntercalaire._Fields.Clear();

			EtiquetteField Field = new EtiquetteField();
			Field.Bounds = new RectangleF(new PointF(0, 0), _EtiquetteIntercalaire.EtiquetteSize);
			Field.LineAlignment = XLineAlignment.Center;
			Field.Alignment = XStringAlignment.Center;
			Field.Font = new PdfSharp.Drawing.XFont("arial", 10, XFontStyle.Bold);
			Field.FrameWidth = 0.5f;
			Field.FieldUID = "{INFOS}";
			_EtiquetteIntercalaire._Fields.Add(Field);

		}

		internal void BeginRender()
		{
			this.Etiquette.BeginRender();

			if (_EtiquetteIntercalaire != null)
			{
				_EtiquetteIntercalaire.BeginRender();
			}
		}

		internal void EndRender()
		{
			this.Etiquette.EndRender();

			if (_EtiquetteIntercalaire != null)
			{
				_EtiquetteIntercalaire.EndRender();
			}
		}

		public class CoupleEtiquetteData
		{
			public Etiquette Etiquette;
			public EtiquetteData Data;
		}

		/// <summary>
		/// Moves NoLine to the next line and returns that line's label, or null once past the end
		/// of Datas. A line whose Level equals _LevelsDef.Length is a detail line; other lines are
		/// group headers, skipped unless a separator label is active. NoLine is left on the line
		/// that produced the result, so the caller can pass it back to go on.
		/// </summary>
		public CoupleEtiquetteData NextResult(ref int NoLine)
		{
			CoupleEtiquetteData Result = new CoupleEtiquetteData();


			DataSetLine DataLine = null;


			while (DataLine == null)
			{
				NoLine++;

				if (NoLine >= Datas.Count)
				{
					return null;
				}

				if (Datas[NoLine].Level == _LevelsDef.Length)
				{
					Result.Etiquette = this.Etiquette;
					DataLine = Datas[NoLine];
				}
				else
				{
					if (_EtiquetteIntercalaire != null)
					{
						Result.Etiquette = _EtiquetteIntercalaire;

						string Formatage = "";

						if (FormatEtiqIntercalaire != null)
						{
							FormatEtiqIntercalaire(this, Datas[NoLine], ref Formatage);
						}
						else
						{
							// With no handler, the group key is formatted with the level
							// definition at Level - 1; for example, a level-1 header uses
							// _LevelsDef[0].
							Formatage = _LevelsDef[Datas[NoLine].Level - 1].Format(Datas[NoLine].Key).Text;
						}
						
						// A separator label always has quantity 1.
						Result.Data = new EtiquetteData(this._MappageIntercalaireID_NoColumn, new object[] { Formatage }, 1);
						return Result;
					}
				}
			}

			// One slot per column plus one spare. nFld fills the slots in ColumnsDesc order, and
			// every branch below moves it forward exactly once per column.
			object[] Values = new object[1 + Report.ColumnsDesc.Count];

			// The first column holds the number of copies to print for this line.
			int Qty = Convert.ToInt32(DataLine.ColumnsDatas[0]);
			int nFld = 0;

			string SymbMonnaie1 = "";

			if (_SymbMonnaie1Column != null)
			{
				// The symbols are upper-cased once per line and then given to money columns below,
				// according to each field's Symbole setting.
				SymbMonnaie1 = _SymbMonnaie1Column.Format(DataLine.ColumnsDatas[_SymbMonnaie1Column.DataStockIndex]).Text.ToUpper();
			}

			string SymbMonnaie2 = "";
			if (_SymbMonnaie2Column != null)
			{
				SymbMonnaie2 = _SymbMonnaie2Column.Format(DataLine.ColumnsDatas[_SymbMonnaie2Column.DataStockIndex]).Text.ToUpper();
			}

			foreach (ColumnParameter Col in Report.ColumnsDesc)
			{
				if (Col.Type == ElementFieldType.RefPhoto)
				{
					object Value = DataLine.ColumnsDatas[Col.DataStockIndex];

					if (Value != null)
					{
						string Key = Value.ToString();

						if (!_ImgBuffer.ContainsKey(Key))
						{
							_ImgBuffer.Add(Key, Col.FormatImage(Key));
						}

						// A null photo reference still takes up a slot and leaves it null, so
						// later columns keep their positions.
						Values[nFld++] = _ImgBuffer[Key];
					}
					else
					{
						nFld++;
					}
				}
				else if ((Col.Type == ElementFieldType.Money || Col.Type == ElementFieldType.UnitPrice) && Col.TextTransformation != TextTransformations.EncodedPrice)
				{
					// Tag is cast to EtiquetteField here, so every money or unit-price column that
					// is not an encoded price needs one.
					switch (((EtiquetteField)Col.Tag).Symbole)
					{
						case EtiquetteMoneyMode.Principal:
							Col.SetMoneySymbole(SymbMonnaie1);
							break;
						case EtiquetteMoneyMode.Secondaire:
							Col.SetMoneySymbole(SymbMonnaie2);
							break;
					}

					// The Shortest format drops the decimals of whole amounts: 12.00 is formatted
					// with 0 currency digits, while 12.50 keeps the culture's own digit count. The
					// digit count is changed on the column's MoneyCulture and put back in finally.
					if (Col.LibFormat == ReportLibFormat.Shortest && Col.MoneyCulture != null)
					{
						// The slot is reserved before formatting, so a failure leaves it null
						// instead of shifting later values.
						int slot = nFld++;
						try
						{
							decimal val = Convert.ToDecimal(DataLine.ColumnsDatas[Col.DataStockIndex]);

							int ndiginit = Col.MoneyCulture.NumberFormat.CurrencyDecimalDigits;

							try
							{
								if (val == decimal.Truncate(val))
								{
									Col.MoneyCulture.NumberFormat.CurrencyDecimalDigits = 0;
								}
								Values[slot] = Col.Format(DataLine.ColumnsDatas[Col.DataStockIndex]);
							}
							finally
							{
								Col.MoneyCulture.NumberFormat.CurrencyDecimalDigits = ndiginit;
							}
						}
						catch
						{
							// If the value can't be converted to decimal, normal formatting is
							// tried instead; if that fails too, the slot stays null.
							try
							{
								Values[slot] = Col.Format(DataLine.ColumnsDatas[Col.DataStockIndex]);
							}
							catch
							{ }
						}
					}
					else
					{
						Values[nFld++] = Col.Format(DataLine.ColumnsDatas[Col.DataStockIndex]);
					}
				}
				else
				{
					Values[nFld++] = Col.Format(DataLine.ColumnsDatas[Col.DataStockIndex]);
				}
			}

			Result.Data = new EtiquetteData(_MappageID_NoColumn, Values, Qty);
			return Result;
		}

		#region DataReader
		/// <summary>
		/// _CurrentNoLine is the index of the last line consumed, and NextResult starts from the
		/// line after it. _CurrentQte counts the copies already counted for the current label.
		/// </summary>
		int _CurrentNoLine = 0;
		int _CurrentQte = 0;

		public void Rewind()
		{
			_CurrentNoLine = 0;
			_CurrentQte = 0;
		}

		/// <summary>
		/// Looks at the label after the cursor without moving it; NextIndex gets the index of the
		/// line that produced it.
		/// </summary>
		public CoupleEtiquetteData Read(out int NextIndex)
		{
			NextIndex = _CurrentNoLine;
			return NextResult(ref NextIndex);
		}

		public CoupleEtiquetteData Read()
		{
			int itm = _CurrentNoLine;
			return NextResult(ref itm);
		}

		public bool Next()
		{
			return Next(false);
		}

		/// <summary>
		/// Counts one copy of the current label. The cursor moves to that label's line once Qty
		/// copies are counted, or at once when ignoreQty is set. With Qty 3, the first two calls
		/// only raise _CurrentQte, and the third resets it and advances.
		/// </summary>
		public bool Next(bool ignoreQty)
		{
			int nextIndex;
			CoupleEtiquetteData data = this.Read(out nextIndex);

			if (data == null)
			{
				return false;
			}
			else
			{
				_CurrentQte++;
				if (_CurrentQte >= data.Data.Qty || ignoreQty)
				{
					_CurrentQte = 0;
					_CurrentNoLine = nextIndex;
				}

				// Returns false once the cursor sits on the last line of Datas, because no later
				// line is left to read.
				if (_CurrentNoLine + 1 >= Datas.Count)
				{
					return false;
				}
			}

			return true;
		}
		#endregion

	}
}
