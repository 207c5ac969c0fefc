/*
 * Lays out a contact sheet of product photos as a grid of cells, with one, two or four cells per
 * row depending on the chosen presentation. BeginPage resets the row state and derives the cell
 * width, the gap and the photo size from the page width. RenderLine moves to a new cell whenever
 * the line key changes, and wraps to a new row once the row is full. It then calls a
 * per-presentation cell renderer at the row's shared top edge. Each renderer draws, or when
 * Evaluate is true only measures, a photo and a column of labelled fields and returns the cell
 * height, which RenderLine turns into increments so a row consumes the height of its tallest cell.
 */
using System;
using System.Drawing;

namespace EditionsSpec.EditionsPhotos
{
	class PlancheContactFormater : VReport.Formaters.PrintableFormater
	{
		/// <summary>
		/// Supplies the per-column accessors (photo, model code, labels, prices, categories) that
		/// the cell renderers read from each data line; columns that are null or not Visible are
		/// skipped.
		/// </summary>
		private EditionsPhotosColumnsDescriber _ColumnsDescriber;
		/// <summary>
		/// Chooses the cell count per row in BeginPage and the cell renderer in RenderLine; any
		/// value other than the three handled ones throws NotSupportedException.
		/// </summary>
		private EditionsPhotosPresentations _OptionPresentation;

		/// <summary>
		/// Starts at -1 so the first key seen advances it to cell 0.
		/// </summary>
		private int _CurrentEncartIndex = -1;
		/// <summary>
		/// Cells per row (1, 2 or 4), set in BeginPage from the presentation.
		/// </summary>
		private int _NbEncarts;
		/// <summary>
		/// Key of the line last placed; a different key means the next cell starts.
		/// </summary>
		private object _LastRef;
		private double _EncartWidth;
		/// <summary>
		/// Tallest cell height reached so far in the current row; RenderLine returns only the part
		/// of a new cell's height above this value.
		/// </summary>
		private double _EncartMaxLineHeight;
		/// <summary>
		/// Top Y of the current row, shared by every cell in it; 0 means it is not set yet and
		/// takes the next incoming Position.
		/// </summary>
		private double _EncartBaseLine;
		private double _ComputedInterEncart;
		private double _ComputedFront1PhotoPercentSize;

		/// <summary>
		/// Photo pixel budget per drawing unit in the one- and two-per-row layouts; a value of 0 or
		/// less turns off downscaling and draws images as loaded.
		/// </summary>
		private int _NbPointsParPixel = 5;
		public int NbPointsParPixel
		{
			get{ return _NbPointsParPixel; }
			set{ _NbPointsParPixel = value; }
		}
		/// <summary>
		/// Fractions of the page width; BeginPage multiplies them into the _Computed fields, e.g. a
		/// width of 500 gives a 125 photo side and a 12.5 gap.
		/// </summary>
		private double _Front1PhotoPercentSize = 25.0 / 100.0;
		private double _InterEncart = 2.5 / 100.0;
		
		public PlancheContactFormater(EditionsPhotosColumnsDescriber ColumnsDescriber, EditionsPhotosPresentations Presentation)
		{
			_OptionPresentation = Presentation;
			_ColumnsDescriber = ColumnsDescriber;
		}
	
		/// <summary>
		/// Builds a column schema straight from the report data set with a ratio of 1, since the
		/// cells lay themselves out and the schema only has to exist; the false return is passed
		/// back to the base formatter unchanged.
		/// </summary>
		protected override bool ComputeColumnsSchema()
		{
			// On crée les infos à partir de la DataSet (logiquement il n'y a que les colonnes qui sont utiles pour le moment)
			ColumnsSchema = new VReport.Formaters.PrintableUtils.P.PSchema(ReportDataSet, new VReport.Formaters.PrintableUtils.C.CSchema(Styles, Renderer, ReportDataSet), PageBounds);
			ColumnsSchema.GRatio = 1;
			
			return false;
		}
		
		/// <summary>
		/// Resets the row state for each page so the first key starts again at cell 0 of a fresh
		/// row, then derives sizes from the page width. With a width of 500 and two per row, a cell
		/// is 250 wide, the gap is 12.5 and the photo side is 125.
		/// </summary>
		protected override double BeginPage(bool Evaluate, ref double Position)
		{
			_CurrentEncartIndex = -1;
			_EncartMaxLineHeight = 0;
			_EncartBaseLine = 0;
			_LastRef = null;

			// Nombre d'encarts
			switch(_OptionPresentation)
			{
				case EditionsPhotosPresentations.UneDeFront:
					_NbEncarts = 1;
					break;

				case EditionsPhotosPresentations.DeuxDeFront:
					_NbEncarts = 2;
					break;

				case EditionsPhotosPresentations.QuatreDeFront:
					_NbEncarts = 4;
					break;

				default:
					throw new NotSupportedException(LoadResources.LoadPack.StringFormat("Ce format d'édition ne gère pas la présentation «{0}» !", _OptionPresentation));
			}

			// Integer _NbEncarts is never 0 here, because the default case throws before this
			// division.
			_EncartWidth = PageBounds.Width / _NbEncarts;
			_ComputedInterEncart = _InterEncart * PageBounds.Width;
			_ComputedFront1PhotoPercentSize = _Front1PhotoPercentSize * PageBounds.Width;

			return base.BeginPage(Evaluate, ref Position);
		}

		/// <summary>
		/// Returning 0 height means the base formatter reserves no space for a header row.
		/// </summary>
		protected override double RenderColumnsHeader(double Position, bool Evaluate)
		{
			// Pas d'entêtes de colonnes
			return 0;
		}

		/// <summary>
		/// Draws a bold "Label : " followed by its value, each wrapped within half of Width. The
		/// value box starts right after the label's measured width and gets 10 units of slack.
		/// Nothing is drawn when Evaluate is true. The return is the taller of the two wrapped
		/// blocks, so callers advance PositionY by the same amount in both passes.
		/// </summary>
		private double RenderLabelledLigne(double PositionY, double PositionX, double Width, string Label, string Value, bool Evaluate)
		{
			Label += " : ";

			PdfSharp.Drawing.XFont LabelFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(System.Drawing.FontStyle.Bold));
			PdfSharp.Drawing.XFont ValueFont = Styles.FontCollection.Get(Styles.BaseFont);

			PdfSharp.Drawing.XStringFormat StandardFormat = new PdfSharp.Drawing.XStringFormat();
			StandardFormat.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
			StandardFormat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;

			PdfSharp.Drawing.XSize SizeLabel = CorrectSizeWithMultilines(Label, LabelFont, StandardFormat, Width * 0.5, -1);
			PdfSharp.Drawing.XSize SizeValue = CorrectSizeWithMultilines(Value, ValueFont, StandardFormat, Width * 0.5, -1);

			if(!Evaluate)
			{
				PdfSharp.Drawing.XBrush V_BrushForeground = Styles.DefaultStyle.BrushForeground;

				// Traçage ligne Label
				AdvancedMLDrawString(Styles, Renderer, Label, LabelFont, V_BrushForeground, new PdfSharp.Drawing.XRect(PositionX, PositionY, SizeLabel.Width, SizeLabel.Height), StandardFormat);

				// Traçage ligne Valeur 
				AdvancedMLDrawString(Styles, Renderer, Value, ValueFont, V_BrushForeground, new PdfSharp.Drawing.XRect(PositionX + SizeLabel.Width, PositionY, SizeValue.Width + 10, SizeValue.Height), StandardFormat);
			}

			// On prend la hauteur max 
			return Math.Max(SizeValue.Height, SizeLabel.Height);

		}
		
		/// <summary>
		/// Single-line variant used to place several label/value pairs side by side. Both parts are
		/// measured unwrapped and the label is padded by HConvSpace. Width returns the total span
		/// so the caller can shift X for the next pair, and the return is the label height only.
		/// </summary>
		private double RenderMultiLabelledLigne(double PositionY, double PositionX, out double Width, string Label, string Value, bool Evaluate)
		{
			Label += " : ";

			PdfSharp.Drawing.XFont LabelFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(System.Drawing.FontStyle.Bold));
			PdfSharp.Drawing.XFont ValueFont = Styles.FontCollection.Get(Styles.BaseFont);
			
			PdfSharp.Drawing.XStringFormat StandardFormat = new PdfSharp.Drawing.XStringFormat();
			StandardFormat.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
			StandardFormat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;
			
			PdfSharp.Drawing.XSize SizeLabel = Renderer.MeasureString(Label, LabelFont);
			PdfSharp.Drawing.XSize SizeValue = Renderer.MeasureString(Value, ValueFont);
			SizeLabel.Width += Styles.HConvSpace;

			if(!Evaluate)
			{
				PdfSharp.Drawing.XBrush V_BrushForeground = Styles.DefaultStyle.BrushForeground;

				// Traçage ligne Label
				AdvancedDrawString(Styles, Renderer, Label, LabelFont, V_BrushForeground, new PdfSharp.Drawing.XRect(PositionX, PositionY, SizeLabel.Width, SizeLabel.Height), StandardFormat);

				// Traçage ligne Valeur 
				AdvancedDrawString(Styles, Renderer, Value, ValueFont, V_BrushForeground, new PdfSharp.Drawing.XRect(PositionX + SizeLabel.Width, PositionY, SizeValue.Width, SizeValue.Height), StandardFormat);
			}

			Width = SizeLabel.Width + SizeValue.Width;

			return SizeLabel.Height;

		}

		/// <summary>
		/// Cell layout for one or two per row: a square photo at the cell's left, with text in the
		/// remaining width to its right after half a gap. With a 250 cell, a 125 photo and a 12.5
		/// gap, text starts 131.25 to the right and is 118.75 wide. Each optional field adds its
		/// wrapped height to PositionY. The cell height is the larger of the text and photo
		/// heights, plus one gap.
		/// </summary>
		private double RenderEncart1Front(double PositionY, double PositionX, VReport.ReportDatas.DataSetLine Data, bool Evaluate)
		{
			// Généré si besoin
			PdfSharp.Drawing.XRect PhotoBounds = new PdfSharp.Drawing.XRect(PositionX, PositionY, _ComputedFront1PhotoPercentSize, _ComputedFront1PhotoPercentSize);
			
			double X_Pos2 = PhotoBounds.Left + PhotoBounds.Width + _ComputedInterEncart / 2;
			double X_Width2 = _EncartWidth - PhotoBounds.Width - _ComputedInterEncart / 2;
			double RenderStartY = PositionY;

			// Tracé de la photo si évaluation
			if(!Evaluate)
			{
				// The using block disposes the loaded image once it has been drawn or replaced.
				using(System.Drawing.Image I = _ColumnsDescriber.Photo.GetImageFromResultLine(Data))
				{
					if(I != null)
					{
						if(NbPointsParPixel > 0)
						{
							// Pixel caps follow the photo box: a 125 side at 5 points per pixel
							// allows at most 625 by 625 pixels, and only larger images are
							// resized.
							int MaxWidth = (int)Math.Floor(PhotoBounds.Width * NbPointsParPixel);
							int MaxHeight = (int)Math.Floor(PhotoBounds.Height * NbPointsParPixel);

							if(I.Width > MaxWidth || I.Height > MaxHeight)
							{
								System.Drawing.Image NewImage = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(I, MaxWidth, MaxHeight, true, Color.White);

								DrawImageWithRatio(NewImage, PhotoBounds);
								NewImage.Dispose();
							}
							else DrawImageWithRatio(I, PhotoBounds);							
						}
						else DrawImageWithRatio(I, PhotoBounds);
					}
					else
					{
						// With no image, a centred italic placeholder fills the photo box so the
						// cell keeps its size.
						PdfSharp.Drawing.XFont DefaultFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Italic));
						PdfSharp.Drawing.XStringFormat DefaultFormat = new PdfSharp.Drawing.XStringFormat();
						DefaultFormat.Alignment = PdfSharp.Drawing.XStringAlignment.Center;
						DefaultFormat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;
						
						AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate("(Pas de photo.)"), DefaultFont, Styles.DefaultStyle.BrushForeground, PhotoBounds, DefaultFormat);
					}
				}
			}

			// Tracé de la colonne description 
			PdfSharp.Drawing.XFont Font = Styles.FontCollection.Get(Styles.BaseFont.Name, Styles.BaseFont.Size * 1.5, FontStyle.Bold);
			PdfSharp.Drawing.XStringFormat StandardFormat = new PdfSharp.Drawing.XStringFormat();
			StandardFormat.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
			StandardFormat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;
			
			string Value = _ColumnsDescriber.CodeModele.GetFormatedFromResultLine(Data).Text;
			
			// The model code is measured in both passes so PositionY advances the same way whether
			// drawing or evaluating.
			PdfSharp.Drawing.XSize TmpSize = CorrectSizeWithMultilines(Value, Font, StandardFormat, X_Width2, -1);
			if(!Evaluate)
			{
				// Code Modèle
				AdvancedMLDrawString(Styles, Renderer, Value, Font, Styles.DefaultStyle.BrushForeground, new PdfSharp.Drawing.XRect(X_Pos2, PositionY, TmpSize.Width, TmpSize.Height), StandardFormat);
			}

			// Positionement ligne suivante
			PositionY += TmpSize.Height;

			// The label line is skipped entirely when empty, adding no height.
			Value = _ColumnsDescriber.LibelleModele.GetFormatedFromResultLine(Data).Text;
			
			// Libellé Modèle
			if(Value != "")
			{
				Font = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold | FontStyle.Italic));
				TmpSize = CorrectSizeWithMultilines(Value, Font, StandardFormat, X_Width2, -1);
			
				if(!Evaluate)
				{
					AdvancedMLDrawString(Styles, Renderer, Value, Font, Styles.DefaultStyle.BrushForeground, new PdfSharp.Drawing.XRect(X_Pos2, PositionY, TmpSize.Width, TmpSize.Height), StandardFormat);
				}

				// Positionement ligne suivante
				PositionY += TmpSize.Height;
			}

			// On passe un interligne 
			PositionY += _ComputedInterEncart / 3;

			// Colonnes description
			if(_ColumnsDescriber.Collection != null && _ColumnsDescriber.Collection.Visible && _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Collection"), _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text, Evaluate);
			
			if(_ColumnsDescriber.RFS != null && _ColumnsDescriber.RFS.Visible && _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "RFS"), _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text, Evaluate);

			if(_ColumnsDescriber.Marque != null && _ColumnsDescriber.Marque.Visible && _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Marque"), _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text, Evaluate);

			if(_ColumnsDescriber.Criteres != null && _ColumnsDescriber.Criteres.Visible && _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Déclinaison(s)"), _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text, Evaluate);

			if(_ColumnsDescriber.Saison != null && _ColumnsDescriber.Saison.Visible && _ColumnsDescriber.Saison.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Saison(s)"), _ColumnsDescriber.Saison.GetFormatedFromResultLine(Data).Text, Evaluate);

			{
				// Visible category columns fill the slots in order from index 0, so with only
				// Categorie2 and Categorie4 visible they land in slots 0 and 1 and the others stay
				// null; the joined text is drawn only when non-empty.
				string[] CategoriesString = new string[4];

				int CurIndex = 0;
				if(_ColumnsDescriber.Categorie1 != null && _ColumnsDescriber.Categorie1.Visible)
					CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie1.GetFormatedFromResultLine(Data).Text;

				if(_ColumnsDescriber.Categorie2 != null && _ColumnsDescriber.Categorie2.Visible)
					CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie2.GetFormatedFromResultLine(Data).Text;

				if(_ColumnsDescriber.Categorie3 != null && _ColumnsDescriber.Categorie3.Visible)
					CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie3.GetFormatedFromResultLine(Data).Text;

				if(_ColumnsDescriber.Categorie4 != null && _ColumnsDescriber.Categorie4.Visible)
					CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie4.GetFormatedFromResultLine(Data).Text;

				string Cats = TemplateObjet.API.FormatString.Liste(", ", CategoriesString);
				if(Cats != "")
					PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Catégorie(s)"), Cats, Evaluate);
			}
			
			if(_ColumnsDescriber.Themes != null && _ColumnsDescriber.Themes.Visible && _ColumnsDescriber.Themes.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Thème(s)"), _ColumnsDescriber.Themes.GetFormatedFromResultLine(Data).Text, Evaluate);

			// PA and PV share one row: X moves right by each drawn pair's width plus four
			// HConvSpace, and H keeps the height of the last pair drawn, staying 0 if neither is.
			double H=0, X=X_Pos2, W=0; 

			// On augmente le PositionY légèrement
			PositionY += Styles.VConvSpace * 2;

			if(_ColumnsDescriber.PA != null && _ColumnsDescriber.PA.Visible && _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text != "")
			{
				H = RenderMultiLabelledLigne(PositionY, X, out W, LoadResources.LoadPack.Translate("PAMP"), _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text, Evaluate);
				X += Styles.HConvSpace * 4 + W;
			}

			if(_ColumnsDescriber.PV != null && _ColumnsDescriber.PV.Visible && _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text != "")
			{
				H = RenderMultiLabelledLigne(PositionY, X, out W, LoadResources.LoadPack.Translate("PV"), _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text, Evaluate);
				X += Styles.HConvSpace * 4 + W;
			}

			PositionY += H;

			if(_ColumnsDescriber.PVS != null && _ColumnsDescriber.PVS.Visible && _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "PVS"), _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text, Evaluate);

			// On prend la deuxième colonne lorsque la hauteur des descriptions est supérieure à la hauteur de la photo
			if(PositionY - RenderStartY > PhotoBounds.Height)
				return PositionY - RenderStartY + _ComputedInterEncart;
			else
				return PhotoBounds.Height + _ComputedInterEncart;
		}

		/// <summary>
		/// Cell layout for four per row: the photo spans the full cell width at one eighth of the
		/// page height, and the text stacks below it at the same width. Unlike the other layout,
		/// this one has no Saison or Themes lines and does not downscale the image before drawing.
		/// The returned height covers photo, text and one gap.
		/// </summary>
		private double RenderEncart4Front(double PositionY, double PositionX, VReport.ReportDatas.DataSetLine Data, bool Evaluate)
		{
			// Généré si besoin
			PdfSharp.Drawing.XRect PhotoBounds = new PdfSharp.Drawing.XRect(PositionX, PositionY, _EncartWidth, PageBounds.Height / 8);
			
			double X_Pos2 = PositionX;
			double X_Width2 = _EncartWidth;
			double RenderStartY = PositionY;

			// Tracé de la photo si évaluation
			if(!Evaluate)
			{
				// The image is disposed only after a successful draw; a null result falls through
				// to the placeholder.
				System.Drawing.Image I = _ColumnsDescriber.Photo.GetImageFromResultLine(Data);
				if(I != null)
				{
					DrawImageWithRatio(I, PhotoBounds);
					I.Dispose();
				}
				else
				{
					PdfSharp.Drawing.XFont DefaultFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Italic));
					PdfSharp.Drawing.XStringFormat DefaultFormat = new PdfSharp.Drawing.XStringFormat();
					DefaultFormat.Alignment = PdfSharp.Drawing.XStringAlignment.Center;
					DefaultFormat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;
						
					AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate("(Pas de photo.)"), DefaultFont, Styles.DefaultStyle.BrushForeground, PhotoBounds, DefaultFormat);
				}
			}

			// Half a gap separates the photo from the text stacked below it.
			PositionY += PhotoBounds.Height + _ComputedInterEncart / 2;

			// Tracé de la colonne description 
			PdfSharp.Drawing.XFont Font = Styles.FontCollection.Get(Styles.BaseFont.Name, Styles.BaseFont.Size * 1.5, FontStyle.Bold);
			PdfSharp.Drawing.XStringFormat StandardFormat = new PdfSharp.Drawing.XStringFormat();
			StandardFormat.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
			StandardFormat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;
			
			string Value = _ColumnsDescriber.CodeModele.GetFormatedFromResultLine(Data).Text;
			
			PdfSharp.Drawing.XSize TmpSize = CorrectSizeWithMultilines(Value, Font, StandardFormat, X_Width2, -1);
			if(!Evaluate)
			{
				// Code Modèle
				AdvancedMLDrawString(Styles, Renderer, Value, Font, Styles.DefaultStyle.BrushForeground, new PdfSharp.Drawing.XRect(X_Pos2, PositionY, TmpSize.Width, TmpSize.Height), StandardFormat);
			}

			// Positionement ligne suivante
			PositionY += TmpSize.Height;

			Value = _ColumnsDescriber.LibelleModele.GetFormatedFromResultLine(Data).Text;
			
			// Libellé Modèle
			if(Value != "")
			{
				Font = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold | FontStyle.Italic));
				TmpSize = CorrectSizeWithMultilines(Value, Font, StandardFormat, X_Width2, -1);
			
				if(!Evaluate)
				{
					AdvancedMLDrawString(Styles, Renderer, Value, Font, Styles.DefaultStyle.BrushForeground, new PdfSharp.Drawing.XRect(X_Pos2, PositionY, TmpSize.Width, TmpSize.Height), StandardFormat);
				}

				// Positionement ligne suivante
				PositionY += TmpSize.Height;
			}

			// On passe un interligne 
			PositionY += _ComputedInterEncart / 3;

			// Colonnes description
			if(_ColumnsDescriber.Collection != null && _ColumnsDescriber.Collection.Visible && _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Collection"), _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text, Evaluate);
			
			if(_ColumnsDescriber.RFS != null && _ColumnsDescriber.RFS.Visible && _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "RFS"), _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text, Evaluate);

			if(_ColumnsDescriber.Marque != null && _ColumnsDescriber.Marque.Visible && _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Marque"), _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text, Evaluate);

			if(_ColumnsDescriber.Criteres != null && _ColumnsDescriber.Criteres.Visible && _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Déclinaison(s)"), _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text, Evaluate);

			string[] CategoriesString = new string[4];

			int CurIndex = 0;
			if(_ColumnsDescriber.Categorie1 != null && _ColumnsDescriber.Categorie1.Visible)
				CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie1.GetFormatedFromResultLine(Data).Text;

			if(_ColumnsDescriber.Categorie2 != null && _ColumnsDescriber.Categorie2.Visible)
				CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie2.GetFormatedFromResultLine(Data).Text;

			if(_ColumnsDescriber.Categorie3 != null && _ColumnsDescriber.Categorie3.Visible)
				CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie3.GetFormatedFromResultLine(Data).Text;

			if(_ColumnsDescriber.Categorie4 != null && _ColumnsDescriber.Categorie4.Visible)
				CategoriesString[CurIndex++] = _ColumnsDescriber.Categorie4.GetFormatedFromResultLine(Data).Text;

			string Cats = TemplateObjet.API.FormatString.Liste(", ", CategoriesString);
			if(Cats != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "Catégorie(s)"), Cats, Evaluate);

			double H=0, X=X_Pos2, W=0; 

			// On augmente le PositionY légèrement
			PositionY += Styles.VConvSpace * 2;

			if(_ColumnsDescriber.PA != null && _ColumnsDescriber.PA.Visible && _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text != "")
			{
				H = RenderMultiLabelledLigne(PositionY, X, out W, LoadResources.LoadPack.Translate("PAMP"), _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text, Evaluate);
				X += Styles.HConvSpace * 4 + W;
			}

			if(_ColumnsDescriber.PV != null && _ColumnsDescriber.PV.Visible && _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text != "")
			{
				H = RenderMultiLabelledLigne(PositionY, X, out W, LoadResources.LoadPack.Translate("PV"), _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text, Evaluate);
				X += Styles.HConvSpace * 4 + W;
			}

			PositionY += H;

			if(_ColumnsDescriber.PVS != null && _ColumnsDescriber.PVS.Visible && _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text != "")
				PositionY += RenderLabelledLigne(PositionY, X_Pos2, X_Width2, LoadResources.LoadPack.Translate(RenderCulture, "PVS"), _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text, Evaluate);

			// The height runs from the cell top, through the photo and every text line, plus one
			// gap.
			return PositionY - RenderStartY + _ComputedInterEncart;
		}

		/// <summary>
		/// Level 0 lines only reserve one gap. Other lines are placed in cells across the row, all
		/// at _EncartBaseLine. The return is how far this cell extends past the tallest earlier
		/// cell in the row, or 0, so a row's returns add up to its tallest cell. For cell heights
		/// 100, 140 and 120, the calls return 100, 40 and 0, for 140 in total.
		/// </summary>
		protected override double RenderLine(double Position, VReport.ReportDatas.DataSetLine Data, bool Evaluate)
		{
			if(Data.Level == 0)
			{
				return _ComputedInterEncart;
			}

			// Several lines with the same key render into the same cell, each drawn from the row
			// top again.
			if(_LastRef != Data.Key)
			{
				_CurrentEncartIndex++;
				_LastRef = Data.Key;
			}

			// A full row wraps: index, tallest height and top edge reset, so the next row's top is
			// taken from the incoming Position.
			if(_CurrentEncartIndex >= _NbEncarts)
			{
				_CurrentEncartIndex = 0;
				_EncartMaxLineHeight = 0;
				_EncartBaseLine = 0;
			}

			if(_EncartBaseLine == 0) _EncartBaseLine = Position;

			// Cells sit side by side at whole cell widths from the page's left edge; with 250-wide
			// cells, cell 1 starts at Left + 250.
			double X_Pos = PageBounds.Left + _EncartWidth * _CurrentEncartIndex;
			double Y_NextLine;

			switch(_OptionPresentation)
			{
				case EditionsPhotosPresentations.UneDeFront:
				case EditionsPhotosPresentations.DeuxDeFront:
					Y_NextLine = RenderEncart1Front(_EncartBaseLine, X_Pos, Data, Evaluate);
					break;

				case EditionsPhotosPresentations.QuatreDeFront:
					Y_NextLine = RenderEncart4Front(_EncartBaseLine, X_Pos, Data, Evaluate);
					break;

				default:
					throw new NotSupportedException();
			}

			// Y_NextLine holds a cell height from the renderers rather than an absolute position,
			// so comparing it with _EncartMaxLineHeight works from the same row top.
			double Result = Y_NextLine - _EncartMaxLineHeight;

			if(Result > 0)
			{
				_EncartMaxLineHeight = Y_NextLine;
			}
			else Result = 0;
			
			return Result;
		}

		/// <summary>
		/// Reserves one gap after the last reference.
		/// </summary>
		protected override double LastRefMessage(double Position, bool Evaluate)
		{
			return _ComputedInterEncart;
		}
	}
}
