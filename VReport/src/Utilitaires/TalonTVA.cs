/*
 * Builds and prints a VAT summary table for each group of report lines. When the formatter starts
 * rendering, the handler finds the rate and base columns and the reset level by UID, then walks
 * the data set: each reset-level line opens or reuses a group, and each top-depth line that is not
 * a sub-detail adds its base under its rate. Render then looks up a group by key, computes the
 * height the table needs, and draws it unless Simulate is set. The UIDs must be set, through
 * Register or the UID constructors, before the formatter renders.
 */
using System;
using System.Collections.Generic;
using VReport.ReportDatas;
using VReport.Formaters;

using TemplateObjet.ParamsControl;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using VReport.Configuration;
using LoadResources;

namespace VReport.Utilitaires
{
	public class TalonTVA
	{
		/// <summary>
		/// Maps a rate key to the sum of the bases charged at that rate.
		/// </summary>
		public class TVA : Dictionary<decimal, decimal>
		{
		}

		/// <summary>
		/// When set, a group key is built from the whole parent chain instead of the line's own
		/// key.
		/// </summary>
		public bool GenerateUniqueUID = false;

		protected string _TauxUID;
		protected string _BaseUID;
		protected string _ResetUID;

		public readonly VReportFormater Formater;
		/// <summary>
		/// One TVA dictionary per group key, rebuilt at the start of each render.
		/// </summary>
		public readonly Dictionary<object, TVA> BasesTVA = new Dictionary<object, TVA>();

		public TalonTVA(VReportFormater formater)
		{
			this.Formater = formater;
			// Data is collected only when the formatter raises its begin-render event, not here.
			Formater.BeginRenderEvent += new VReportFormater.BeginRenderEventHandler(_Formater_BeginRenderEvent);
		}

		public TalonTVA(VReportFormater formater, LevelParameter ResetLevel, ColumnParameter Taux, ColumnParameter Base):this(formater, ResetLevel.UID, Taux.UID, Base.UID)
		{
		}

        /// <summary>
        /// The handler reads these UIDs at the next render, so calling Register again changes the
        /// columns and level it uses.
        /// </summary>
        public TalonTVA(VReportFormater formater, string ResetUID, string TauxUID, string BaseUID) : this(formater)
        {
			Register(ResetUID, TauxUID, BaseUID);
        }

        public void Register(string ResetUID, string TauxUID, string BaseUID)
        {
            _ResetUID = ResetUID;
            _TauxUID = TauxUID;
            _BaseUID = BaseUID;
        }

		public decimal GetTotalBaseTVA(object Key)
		{
			// An unknown key gives 0.
			if (BasesTVA.ContainsKey(Key))
			{
				decimal Total = new decimal(0);
				foreach (KeyValuePair<decimal, decimal> Chaine in BasesTVA[Key])
				{
					Total += Chaine.Value;
				}
				return Total;
			}
			return new decimal(0);
		}

		public decimal GetTotalTVA(object Key)
		{
			if (BasesTVA.ContainsKey(Key))
			{
				decimal Total = new decimal(0);
				foreach (KeyValuePair<decimal, decimal> Chaine in BasesTVA[Key])
				{
					// The tax for each rate is (Key - 1) × base, e.g. key 1.2 with base 100 gives
					// 20, and key 1.055 with base 200 gives 11.
					Total += (Chaine.Key - 1) * Chaine.Value;
				}
				return Total;
			}
			return new decimal(0);
		}

		public object GetKey(DataSetLine Line)
		{
			// Keys are joined from the root down to the line, so line "B" under parent "A" gives
			// "[A][B]", and equal keys under different parents stay apart.
			if (GenerateUniqueUID)
			{
				string sum = "";
				DataSetLine toSum = Line;
				while (toSum != null)
				{
					sum = "[" + toSum.Key + "]" + sum;
					toSum = toSum.Parent;
				}

				if (sum == null) return "";
				return sum;

			}
			else
			{
				// Lines without a key all share the "" entry.
				if (Line.Key == null) return "";
				return Line.Key;
			}
		}

		private void _Formater_BeginRenderEvent(VReportFormater Formater, VReportFormater.BeginRenderEventArgs Args)
		{
			// Emptying the groups here stops totals from building up across successive renders.
			BasesTVA.Clear();

			//On recherche le numéro de position de la colonne "Base"
			//Le numéro de position de la colonne "Taux"
			int BasePosition = -1;
			int TauxPosition = -1;
			int ResetDetailLevel = -1;

			// Finds the data index of the rate and base columns and stops once both are found. If
			// either UID matches nothing, no base is collected.
			foreach (ColumnParameter Column in Args.ReportDataSet.Report.ColumnsDesc)
			{
				if (Column.UID == _TauxUID)
					TauxPosition = Column.DataStockIndex;
				else if (Column.UID == _BaseUID)
					BasePosition = Column.DataStockIndex;

				if ((BasePosition >= 0) && (TauxPosition >= 0)) break;
			}

			//On recharche le niveau de detail du reset
			{
				// The reset level is its position in LevelsDesc plus one, so the first level
				// matches lines at Level 1. If no level matches it stays -1.
				int Decompteur = 0;
				foreach (LevelParameter Level in Args.ReportDataSet.Report.LevelsDesc)
				{
					if (Level.UID == _ResetUID)
					{
						ResetDetailLevel = Decompteur + 1;
						break;
					}
					Decompteur++;
				}
			}

			if ((BasePosition >= 0) && (TauxPosition >= 0))
			{
				TVA _TVA = new TVA();

				foreach (DataSetLine Line in Args.ReportDataSet.Datas)
				{
					// A reset-level line selects the group that later detail lines add into. A key
					// met again reuses its dictionary, so separate lines with equal keys merge.
					if (Line.Level == ResetDetailLevel)
					{
						object Key = GetKey(Line);
						if (BasesTVA.ContainsKey(Key))
						{
							_TVA = BasesTVA[Key];
						}
						else
						{
							_TVA = new TVA();
							BasesTVA.Add(Key, _TVA);
						}
					}

					//Si je suis sur une ligne de niveau de profondeur max
					if (Line.Level == Args.ReportDataSet._LevelsDef.Length)
					{
						//Si la ligne n'est pas une ligne de sous détail
						if (Line.DetailLevel == 0)
						{
							// Any exception while reading or converting the rate or base drops
							// only that line's amount.
							try
							{
								// Bases add up per distinct rate, e.g. two lines at 1.2 with bases
								// 100 and 50 give {1.2: 150}.
								decimal Taux = Convert.ToDecimal(Line.ColumnsDatas[TauxPosition]);
								if (_TVA.ContainsKey(Taux)) _TVA[Taux] += Convert.ToDecimal(Line.ColumnsDatas[BasePosition]);
								else _TVA.Add(Taux, Convert.ToDecimal(Line.ColumnsDatas[BasePosition]));
							}
							catch { }
						}
					}
				}
			}
		}

        /// <summary>
        /// Resolves the group key with the same GetKey rule used while collecting, then draws.
        /// </summary>
        public double Render(double hPosition, double vPosition, DataSetLine KeyLine, XGraphics Renderer, PrintableFormater Formater, bool Simulate, ParamsValues UserParams)
        {
			return Render(hPosition, vPosition, GetKey(KeyLine), Renderer, Formater, Simulate, UserParams);
        }

		public double Render(double hPosition, double vPosition, object Key, XGraphics Renderer, PrintableFormater Formater, bool Simulate, ParamsValues UserParams)
		{
			//On passera une fois en mode simulation pour mesurer la hauteur nécessaire (une colonne génère autant de ligne que de taux de TVA différent)
			double TotalHeight = 0;

			// Any failure is rethrown with a translated message, keeping the original exception as
			// the inner one.
			try
            {
				// A null or unknown key draws nothing and returns 0.
				if (Key != null)
				{
					Formaters.PrintableUtils.PrintableFontStyle.FontData ColumnFont = Formater.Styles.GetFont(Formater.Styles.ColumnHeaders.FontModifier);
					Formaters.PrintableUtils.PrintableFontStyle.FontData LevelFont = Formater.Styles.GetFont(Formater.Styles.Levels[0].Normal.FontModifier);
					Formaters.PrintableUtils.PrintableFontStyle.FontData DetailFont = Formater.Styles.GetFont(Formater.Styles.Levels[Formater.Styles.Levels.Length - 1].Normal.FontModifier);
					Formaters.PrintableUtils.PrintableFontStyle.FontData TableFont = Formater.Styles.GetFont(new Formaters.PrintableUtils.PFontModifier(XFontStyle.Bold));

					TVA TalonActif = null;
					if (BasesTVA.ContainsKey(Key)) TalonActif = BasesTVA[Key];

					if (TalonActif != null)
					{
						// The height is three vertical gaps, plus two header bands at 1.4 line
						// heights, a total band at 1.2 and one detail line per rate. It is
						// computed the same way with or without Simulate, so a caller can measure
						// first and draw later.
						TotalHeight += Formater.Styles.VConvSpace * 3;
						TotalHeight += ColumnFont.BaseLineHeight(Renderer) * 1.4 * 2; //Présence des deux cadres d'entête
						TotalHeight += LevelFont.BaseLineHeight(Renderer) * 1.2; //Présence du cadre "Total Taxes"
						TotalHeight += DetailFont.BaseLineHeight(Renderer) * TalonActif.Count; //Une ligne par taux de TVA

						if (!Simulate)
						{
							//Ecart entre le dernier corps de taxe et le nouveau
							vPosition += Formater.Styles.VConvSpace;

							// The three cells are the rate, base and amount columns, each sized
							// from its widest formatted text.
							XRect[] Rects = new XRect[3];

							//Formats des textes des colonnes
							string TauxText = LoadPack.Translate(this.Formater.RenderCulture, "Taux à {0:p2}");
							// The user's decimal count sets the number format, e.g. TailleDecimal
							// 2 gives "{0:n2}".
							string BaseTauxText = "{0:n" + UserParams.Comportement.TailleDecimal + "}";
							string MontantTauxText = "{0:n" + UserParams.Comportement.TailleDecimal + "}";

							//Calcul de la largeur des cadres des taux
							int Rect = 0;
							double RealWith = 0;
							double SubRealWidth;
							foreach (KeyValuePair<decimal, decimal> Duo in TalonActif)
							{
								SubRealWidth = Renderer.MeasureString(string.Format(TauxText, Duo.Key), TableFont.Font).Width;
								if (SubRealWidth > RealWith) RealWith = SubRealWidth;
							}

							// The rate column is its widest text plus four gaps, and the base and
							// amount columns also add half their widest text.
							Rects[Rect] = new XRect(hPosition, vPosition, RealWith + 4 * Formater.Styles.HConvSpace, ColumnFont.BaseLineHeight(Renderer) * 1.4);
							hPosition += Rects[Rect].Width + Formater.Styles.HConvSpace;
							Rect++;

							RealWith = 0;
							foreach (KeyValuePair<decimal, decimal> Duo in TalonActif)
							{
								SubRealWidth = Renderer.MeasureString(string.Format(BaseTauxText, Duo.Value), TableFont.Font).Width;
								if (SubRealWidth > RealWith) RealWith = SubRealWidth;
							}

							Rects[Rect] = new XRect(hPosition, vPosition, RealWith + RealWith / 2 + 4 * Formater.Styles.HConvSpace, ColumnFont.BaseLineHeight(Renderer) * 1.4);
							hPosition += Rects[Rect].Width + Formater.Styles.HConvSpace;
							Rect++;

							RealWith = 0;
							foreach (KeyValuePair<decimal, decimal> Duo in TalonActif)
							{
								// Key × Value - Value is the same tax amount as (Key - 1) × Value
								// in GetTotalTVA.
								SubRealWidth = Renderer.MeasureString(string.Format(MontantTauxText, (Duo.Key * Duo.Value) - Duo.Value), TableFont.Font).Width;
								if (SubRealWidth > RealWith) RealWith = SubRealWidth;
							}

							Rects[Rect] = new XRect(hPosition, vPosition, RealWith + RealWith / 2 + 4 * Formater.Styles.HConvSpace, ColumnFont.BaseLineHeight(Renderer) * 1.4);
							hPosition += Rects[Rect].Width + Formater.Styles.HConvSpace;
							Rect++;

							//----

							//Dessin du cadre de fond
							XRect TalonZone = new XRect(Rects[0].Left, vPosition, Rects[Rects.Length - 1].Left + Rects[Rects.Length - 1].Width - Rects[0].Left, ColumnFont.BaseLineHeight(Renderer) * 1.4);
							// The title band runs from the rate column's left edge to the amount
							// column's right edge.
							if (Formater.Styles.ColumnHeaders.BrushBackground != null) Renderer.DrawRectangle(Formater.Styles.ColumnHeaders.BrushBackground, TalonZone);
							Renderer.DrawRectangle(Formater.Styles.PenFat, TalonZone);
							PrintableFormater.AdvancedDrawString(Formater.Styles, Renderer, LoadPack.Translate(this.Formater.RenderCulture, "Détails Taxes"), ColumnFont.Font, Formater.Styles.ColumnHeaders.BrushForeground, TalonZone, Formater.Styles.ColumnHeaders.StringFormat);

							vPosition += TalonZone.Height + Formater.Styles.HConvSpace;

							//Dessin des cadres des entêtes des colonnes
							for (int Position = 0; Position < Rects.Length; Position++)
							{
								// Moving the shared cells down to the header row leaves their X
								// and width unchanged for the data rows.
								Rects[Position].Y = vPosition;
								if (Formater.Styles.SubColumnHeaders.BrushBackground != null) Renderer.DrawRectangle(Formater.Styles.SubColumnHeaders.BrushBackground, Rects[Position]);
								Renderer.DrawRectangle(Formater.Styles.PenFat, Rects[Position]);

								string HeaderText = "-";
								switch (Position)
								{
									case 0: HeaderText = LoadPack.Translate(this.Formater.RenderCulture, "Taux");
										break;
									case 1: HeaderText = LoadPack.Translate(this.Formater.RenderCulture, "Base");
										break;
									case 2: HeaderText = LoadPack.Translate(this.Formater.RenderCulture, "Montant");
										break;
								}

								PrintableFormater.AdvancedDrawString(Formater.Styles, Renderer, HeaderText, ColumnFont.Font, Formater.Styles.SubColumnHeaders.BrushForeground, Rects[Position], Formater.Styles.SubColumnHeaders.StringFormat);
							}

							vPosition += Rects[0].Height + Formater.Styles.VConvSpace;

							XStringFormat AlignRowCell = new XStringFormat();
							AlignRowCell.Alignment = XStringAlignment.Center;
							AlignRowCell.LineAlignment = XLineAlignment.Near;

							//Position de départ des lignes de données
							double ValuePosition = vPosition;

							//Dessin des lignes de données
							decimal TotalTVA = new decimal(0);
							bool Alternating = false;
							// Row backgrounds alternate, and the first row is left unfilled.
							foreach (KeyValuePair<decimal, decimal> TVA in TalonActif)
							{
								if (Alternating && Formater.Styles.BrushAlternativeBackgroundColor != null)
								{
									Renderer.DrawRectangle(Formater.Styles.BrushAlternativeBackgroundColor, new XRect(TalonZone.X, vPosition, TalonZone.Width, DetailFont.BaseLineHeight(Renderer)));
								}

								Alternating = !Alternating;

								decimal LineTotalTVA = new decimal(0);
								for (int Collumn = 0; Collumn < Rects.Length; Collumn++)
								{
									//Dessin du texte dans la cellule
									string Text = "-";
									switch (Collumn)
									{
										// The rate is shown as Key - 1 in percent format, so a key
										// of 1.2 displays as 20.00 %.
										case 0: Text = string.Format(TauxText, TVA.Key - 1);
											// AlignRowCell is shared by all cells, so the
											// alignment is set again for each column.
											AlignRowCell.Alignment = XStringAlignment.Near;
											break;
										case 1: Text = string.Format(BaseTauxText, TVA.Value);
											AlignRowCell.Alignment = XStringAlignment.Far;
											break;
										// LineTotalTVA starts at zero for each rate, so it holds
										// one row's tax before being added to TotalTVA.
										case 2: LineTotalTVA += (TVA.Key * TVA.Value) - TVA.Value;
											Text = string.Format(MontantTauxText, LineTotalTVA);
											AlignRowCell.Alignment = XStringAlignment.Far;
                                            break;
									}

									//On la remet à sa "fausse" position
									Rects[Collumn].Y = vPosition;
									Rects[Collumn].Height = DetailFont.BaseLineHeight(Renderer);
									PrintableFormater.AdvancedDrawString(Formater.Styles, Renderer, Text, DetailFont.Font, Formater.Styles.DefaultStyle.BrushForeground, Rects[Collumn], AlignRowCell);
								}

								TotalTVA += LineTotalTVA;
								vPosition += DetailFont.BaseLineHeight(Renderer);
							}

							//Dessin des trait de séparation
							for (int Collumn = 1; Collumn < Rects.Length; Collumn++)
							{
								// Separators sit half a gap left of each column after the first,
								// and run from the first data row to the bottom of the last.
								double SeparatorPosition = Rects[Collumn].X - Formater.Styles.HConvSpace / 2.0;
								Renderer.DrawLine(Formater.Styles.PenSeparator, SeparatorPosition, ValuePosition, SeparatorPosition, vPosition);
							}

							vPosition += Formater.Styles.VConvSpace;

							// Index of the amount column, the last one.
							int BClot = Rects.Length - 1;

							TalonZone.Y = vPosition;
							TalonZone.Height = LevelFont.BaseLineHeight(Renderer) * 1.2;
							// Narrowing the title band by the amount column and its gap leaves the
							// grand total right under the amount column, e.g. 300 - (80 + 5) =
							// 215.
							TalonZone.Width = TalonZone.Width - (Rects[BClot].Width + Formater.Styles.HConvSpace);
							if (Formater.Styles.ColumnHeaders.BrushBackground != null) Renderer.DrawRectangle(Formater.Styles.ColumnHeaders.BrushBackground, TalonZone);
							Renderer.DrawRectangle(Formater.Styles.PenFat, TalonZone);
							PrintableFormater.AdvancedDrawString(Formater.Styles, Renderer, LoadPack.Translate(this.Formater.RenderCulture, "Total Taxes"), ColumnFont.Font, Formater.Styles.ColumnHeaders.BrushForeground, TalonZone, Formater.Styles.ColumnHeaders.StringFormat);

							Rects[BClot].Y = vPosition;
							Rects[BClot].Height = TalonZone.Height;
							Renderer.DrawRectangle(Formater.Styles.PenFat, Rects[BClot]);
							// The total keeps the Far alignment left by the last amount cell.
							PrintableFormater.AdvancedDrawString(Formater.Styles, Renderer, string.Format(MontantTauxText, TotalTVA), TableFont.Font, Formater.Styles.DefaultStyle.BrushForeground, Rects[BClot], AlignRowCell);
						}
					}
				}
            }
            catch (Exception e)
            {
                throw new Exception(LoadPack.Translate("Une erreur s'est produite lors du calcul du talon de TVA"), e);
            }

			// The computed height is returned whether or not the table was drawn.
			return TotalHeight;
		}

	}
}
