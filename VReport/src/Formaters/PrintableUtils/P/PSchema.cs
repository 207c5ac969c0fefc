/*
 * Lays out one printable page from a computed CSchema and renders data lines through it. The
 * constructor has the base compute its layout, then builds one PColumn per base column, left to
 * right. RenderDataLine adds vertical spacing by level, draws a fax separator or an alternate-row
 * background, and evaluates the level and detail style conditions. It then sizes the line either
 * from cached per-level maxima (Approx) or by rendering every column and keeping the tallest cell.
 * The height it returns stays in LastLineSize and sizes the next line's background.
 */
using System;
using PdfSharp.Drawing;
using VReport.Formaters.PrintableUtils.C;
using VReport.ReportDatas;
using VReport.Configuration;
using VReport.Constantes;
using LoadResources;
using DynamicCodes;
using VReport.Graphs.ObjectGraphique;
using System.Drawing;

namespace VReport.Formaters.PrintableUtils.P
{
	public class PSchema
	{
		public readonly PrintableFormaterStyles Styles;
		public XGraphics Renderer;

		public readonly XRect	PageBounds;
		/// <summary>
		/// Equals LevelsDesc.Count; a line whose Level equals it is handled as a last-level line.
		/// </summary>
		public readonly int IndexLastLevel;

		// Champs pour l'approximation
		public readonly double[] ApproxLevelsHeightsBaseLine;
		/// <summary>
		/// These caches hold, per level (slots 0 to _nbLevels) and per detail level, the largest
		/// base height and the largest added height that the columns report; 0 means not yet
		/// measured.
		/// </summary>
		public readonly double[] ApproxDetailsHeightsBaseLine;
		public readonly double[] ApproxLevelsHeightsAdd;
		public readonly double[] ApproxDetailsHeightsAdd;

		/// <summary>
		/// Total height of the last line, spacing included. RenderDataLine sizes the alternate
		/// background from this previous value before overwriting it.
		/// </summary>
		public double LastLineSize;
		public bool ContainsImages;
		/// <summary>
		/// When true, line heights come from the cached maxima instead of measuring every cell; the
		/// constructor clears it when the report asks for no approximation.
		/// </summary>
		public bool Approx = true;
		/// <summary>
		/// Scale applied to each renderer passed to UpdateRenderer whenever it differs from 1.
		/// </summary>
		public double GRatio = 1;
		public double MinLineHeightMult = 1;

		public readonly double NbCellsInLine;
		public readonly double Width;
		public readonly bool ContainMultiColumns;
		public readonly PColumn[] Columns;
		public bool FirstLastLevelLine;
		/// <summary>
		/// Left offset of the fax separator and the rounded background: HLLSpace, or 0 when the
		/// report hides its reference column.
		/// </summary>
		public double FirstColDecay;

		// Champs pour l'overriding
		public bool RenderCellOverriding;
		public bool AlternateLine = true;
		public class OverrideRenderCellEventArgs
		{
			internal OverrideRenderCellEventArgs(PCell Cell, double StartPosition, DataSetLine DataLine, bool Simulate, bool LCondition, bool DCondition, bool CCondition)
			{
				this.Cell = Cell;
				this.StartPosition = StartPosition;
				this.DataLine = DataLine;
				this.Simulate = Simulate;
				this.LCondition = LCondition;
				this.CCondition = CCondition;
				this.DCondition = DCondition;
			}

			public readonly PCell Cell;
			public readonly double StartPosition;
			public readonly DataSetLine DataLine;
			public readonly bool Simulate;
			public readonly bool LCondition, CCondition, DCondition;
			public double Size;
		}
		public delegate void OverrideRenderCellEventHandler(PSchema Schema, OverrideRenderCellEventArgs Args);
		public event OverrideRenderCellEventHandler OverrideRenderCell;
		/// <summary>
		/// Returns the Size a handler wrote into the args, or -1 when no handler is attached; Size
		/// stays 0 if the handler never sets it.
		/// </summary>
		internal double OnOverrideRenderCell(PCell Cell, double StartPosition, DataSetLine DataLine, bool Simulate, bool LCondition, bool DCondition, bool CCondition)
		{
			if (OverrideRenderCell != null) {
				OverrideRenderCellEventArgs Args = new OverrideRenderCellEventArgs(Cell, StartPosition, DataLine, Simulate, LCondition, DCondition, CCondition);
				OverrideRenderCell(this, Args);

				return Args.Size;
			}
			return -1;
		}

		/// <summary>
		/// Scales the new renderer by GRatio and turns off alternate-line backgrounds for every
		/// later RenderDataLine.
		/// </summary>
		public void UpdateRenderer(XGraphics x)
		{
			this.Renderer = x;
			if (GRatio != 1) {
				Renderer.ScaleTransform(GRatio);
			}
			AlternateLine = false;
		}

		/// <summary>
		/// With a null Base only Approx is set; every readonly field, Columns included, keeps its
		/// default.
		/// </summary>
		public PSchema(DataSet Set, CSchema Base, XRect PageBounds)
		{
			if (Set.Report.DoNotApproximateLineSize) {
				Approx = false;
			}

			if (Base != null) {
				Base.ComputeLayout(Set);

				this.PageBounds = PageBounds;
				this.ContainMultiColumns = Base.ContainMultiColumns;
				this.Width = Base.Width;
				this.NbCellsInLine = Base.NbLines;
				this.Renderer = Base.Renderer;
				this.Styles = Base.Styles;
				this.IndexLastLevel = Set.Report.LevelsDesc.Count;
				this.MinLineHeightMult = Base.MinHeightMultiply;

				this.FirstColDecay = Styles.HLLSpace;
				if ((Set.Report.Options & ReportOptions.NoRefColumn) == ReportOptions.NoRefColumn)
					this.FirstColDecay = 0;

				// The level arrays get one slot more than _nbLevels so Data.Level from 0 to
				// _nbLevels can index them directly; the detail arrays are indexed by DetailLevel
				// - 1.
				ApproxLevelsHeightsAdd = new double[Set._nbLevels + 1];
				ApproxDetailsHeightsAdd = new double[Set._nbDetails];
				ApproxLevelsHeightsBaseLine = new double[Set._nbLevels + 1];
				ApproxDetailsHeightsBaseLine = new double[Set._nbDetails];
				for (int i = 0; i < ApproxLevelsHeightsAdd.Length; i++)
					ApproxLevelsHeightsAdd[i] = 0;
				for (int i = 0; i < ApproxDetailsHeightsAdd.Length; i++)
					ApproxDetailsHeightsAdd[i] = 0;
				for (int i = 0; i < ApproxLevelsHeightsBaseLine.Length; i++)
					ApproxLevelsHeightsBaseLine[i] = 0;
				for (int i = 0; i < ApproxDetailsHeightsBaseLine.Length; i++)
					ApproxDetailsHeightsBaseLine[i] = 0;

				Columns = new PColumn[Base.Columns.Count];
				int index = 0;
				// Columns are placed left to right. For example, X = 20, a first column 100 wide
				// and HConvSpace 5 start the second column at 125.
				double next_pos = PageBounds.X;
				PColumn created_column;
				foreach (CColumn ccolumn in Base.Columns) {
					if (ccolumn is CSingleColumn)
						created_column = new global::VReport.Formaters.PrintableUtils.P.PSingleColumn(this, (CSingleColumn)ccolumn, next_pos);
					else if (ccolumn is CMultiColumns)
						created_column = new global::VReport.Formaters.PrintableUtils.P.PMultiColumns(this, (CMultiColumns)ccolumn, next_pos);
					else
						throw new ArgumentException(LoadPack.Translate("Paramètre non pris en charge"), ccolumn.GetType().ToString());

					Columns[index++] = created_column;
					next_pos += created_column.Width + Styles.HConvSpace;
				}
			}
		}

		/// <summary>
		/// Asks each column in order to apply the change and returns the first one that reports
		/// owning DataUID, or null if none does.
		/// </summary>
		public PColumn SetVisibility(string DataUID, bool Visible)
		{
			PColumn found_column = null;
			foreach (PColumn column in Columns) {
				found_column = column.SetVisibility(DataUID, Visible);
				if (found_column != null)
					break;
			}
			return found_column;
		}

		/// <summary>
		/// Treats column 0 as the reference column, so Columns must not be empty.
		/// </summary>
		public PColumn SetRefVisibility(bool Visible)
		{
			Columns[0].SetVisibility(Columns[0].DataUID, Visible);
			return Columns[0];
		}

		/// <summary>
		/// Returns the height Data takes, including spacing above and below. With Simulate true
		/// nothing is drawn, so the call can serve to measure a line.
		/// </summary>
		public double RenderDataLine(double Position, DataSetLine Data, bool Simulate)
		{
			double PosVSpace = 0;
			double LastLineVSPSpace = 0;
			double LastLineSize = 0;

			// A non-detail line above the last level gets twice VConvSpace above and below. A
			// last-level non-detail line gets VConvSpace only when detail styles exist. Detail
			// lines get none.
			if (Data.Level != this.IndexLastLevel) { 
				if (Data.DetailLevel == 0) {
					PosVSpace = this.Styles.VConvSpace * 2;
					LastLineVSPSpace = this.Styles.VConvSpace * 2;
				}
			} else {
				if (Data.DetailLevel == 0 && this.Styles.Details.Length > 0) {
					PosVSpace = this.Styles.VConvSpace;
					LastLineVSPSpace = this.Styles.VConvSpace;
				}
			}

			Position += PosVSpace;

			XBrush temp;
			if (!Simulate) {
				// In fax mode a separator is drawn at the position before spacing, only for
				// last-level non-detail lines and only while FirstLastLevelLine is false.
				if ((Data.Set._parentReport.Options & ReportOptions.Fax) > 0) {
					if (!this.FirstLastLevelLine && Data.Level == IndexLastLevel && Data.DetailLevel == 0) {
						Renderer.DrawLine(this.Styles.PenSeparator, this.PageBounds.X + FirstColDecay, Position - PosVSpace, this.PageBounds.X + this.PageBounds.Width, Position - PosVSpace);
					}
				} else {
					// The background height is the previous line's LastLineSize, since the field
					// changes only at the end of this method.
					if (AlternateLine) {
						temp = this.Styles.BrushAlternativeBackgroundColor;
						if (temp != null) {
							if (Styles.RoundedAlternateLine)
								Renderer.DrawRoundedRectangle(temp, new XRect(PageBounds.X + FirstColDecay, Position, PageBounds.Width - FirstColDecay, this.LastLineSize), this.Styles.BoundsForRectangle);
							else
								Renderer.DrawRectangle(temp, new XRect(PageBounds.X + this.Styles.HLLSpace, Position, PageBounds.Width - this.Styles.HLLSpace, this.LastLineSize));
						}
					}
				}
			}

			bool cond;
			VisualElementParameter LParam;
			// Level 0 has no definition, so cond is false there; definitions are indexed by Level
			// - 1, and cond holds only when the condition is active and evaluates to isTrue.
			if (Data.Level > 0) {
				LParam = Data.Set._LevelsDef[Data.Level - 1];
				cond = (LParam.StyleCondition.IsActive && (LParam.StyleCondition.Evaluate(Data) == ElementCondition.ConditionResult.isTrue));
			} else
				cond = false;

			bool cond2;
			VisualElementParameter DParam;
			if (Data.DetailLevel > 0) {
				DParam = Data.Set._DetailsDef[Data.DetailLevel - 1];
				cond2 = (DParam.StyleCondition.IsActive && (DParam.StyleCondition.Evaluate(Data) == ElementCondition.ConditionResult.isTrue));
			} else
				cond2 = false;

			if (Approx) {
				double multipl = 1.0f;
				double base_cell_bound, add_cell_bound;
				if (Data.DetailLevel > 0) {
					base_cell_bound = ApproxDetailsHeightsBaseLine[Data.DetailLevel - 1];
					add_cell_bound = ApproxDetailsHeightsAdd[Data.DetailLevel - 1];

					// If every column reports 0, the cache stays 0 and the measurement repeats on
					// the next line of this level.
					if (base_cell_bound == 0) { // Juste pour eviter de refaire le calcul deux fois sur la meme ligne
						double tempbase, tempadd;
						foreach (PColumn column in Columns) {
							tempbase = tempadd = 0;
							column.GetMaxSize(Data, ref tempbase, ref tempadd);
							if (tempbase > base_cell_bound) base_cell_bound = tempbase;
							if (tempadd > add_cell_bound) add_cell_bound = tempadd;
						}
						ApproxDetailsHeightsBaseLine[Data.DetailLevel - 1] = base_cell_bound;
						ApproxDetailsHeightsAdd[Data.DetailLevel - 1] = add_cell_bound;
					}
				} else {
					base_cell_bound = ApproxLevelsHeightsBaseLine[Data.Level];
					add_cell_bound = ApproxLevelsHeightsAdd[Data.Level];
					if (base_cell_bound == 0) { // Juste pour eviter de refaire le calcul deux fois sur la meme ligne
						double tempbase, tempadd;
						foreach (PColumn column in Columns) {
							tempbase = tempadd = 0;
							column.GetMaxSize(Data, ref tempbase, ref tempadd);
							if (tempbase > base_cell_bound) base_cell_bound = tempbase;
							if (tempadd > add_cell_bound) add_cell_bound = tempadd;
						}
						ApproxLevelsHeightsBaseLine[Data.Level] = base_cell_bound;
						ApproxLevelsHeightsAdd[Data.Level] = add_cell_bound;
					}

					// Only the last slot (Level == _nbLevels) applies MinLineHeightMult.
					if (Data.Level == this.ApproxLevelsHeightsAdd.Length - 1)
						multipl = this.MinLineHeightMult;
				}

				// Example: base 12, NbLinesToDraw 2, add 4 gives 28. With multipl 1.5 and
				// NbCellsInLine 3, the floor is 12/3*1.5+4 = 10, so 28 is kept.
				if (multipl == 1)
					LastLineSize = base_cell_bound * Data.NbLinesToDraw + add_cell_bound;
				else {
					double calcby = base_cell_bound * Data.NbLinesToDraw + add_cell_bound;
					double calcby2 = (base_cell_bound / this.NbCellsInLine) * multipl + add_cell_bound;

					if (calcby > calcby2)
						LastLineSize = calcby;
					else
						LastLineSize = calcby2;
				}

				// In approximate mode the columns are drawn only for real output, and the sizes
				// they return are ignored.
				if (!Simulate)
					foreach (PColumn column in Columns)
						column.RenderDataLine(Position, Data, Simulate, cond, cond2);
			} else {
				double cell_size;
				foreach (PColumn column in Columns) {
					cell_size = column.RenderDataLine(Position, Data, Simulate, cond, cond2);
					if (cell_size > LastLineSize)
						LastLineSize = cell_size;
				}
			}
			// Spacing is counted on both sides. For example, a cell height of 20 with VConvSpace 3
			// on a non-detail upper level gives 20 + 6 + 6 = 32.
			this.LastLineSize = LastLineSize + LastLineVSPSpace + PosVSpace;

			return this.LastLineSize;
		}
	}
}
