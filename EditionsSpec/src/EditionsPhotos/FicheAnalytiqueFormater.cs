/*
 * Lays out a photo report as panels side by side, one panel per distinct line key, with the number
 * of panels per row set by the presentation. RenderLine chooses the slot, keeps a row's panels on
 * one baseline and returns only the height each panel adds. RenderEncart1Front draws the photo,
 * the model text, optional fields, prices and a stock grid. Grids come from CreateSchemaColumn,
 * which relabels size columns and scales the grid, and are cached per slot until the size grid
 * changes. With Evaluate set, the methods only measure and return heights.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;
using TemplateObjet.API;
using VReport;
using VReport.Configuration;
using VReport.ReportDatas;
using VReport.Utilitaires;
using VReport.Formaters.PrintableUtils.C;
using VReport.Formaters.PrintableUtils.P;
using XSize = PdfSharp.Drawing.XSize;
using XImage = System.Drawing.Image;
using XRect = PdfSharp.Drawing.XRect;

namespace EditionsSpec.EditionsPhotos
{
    class FicheAnalytiqueFormater : VReport.Formaters.PrintableFormater
    {
        /// <summary>
        /// Keeps the column describer, whose columns supply every value drawn, and the presentation
        /// that decides how many panels fit in a row.
        /// </summary>
        public FicheAnalytiqueFormater(
            FicheAnalytiqueColumnsDescriber ColumnsDescriber,
            EditionsPhotosPresentations Presentation)
        {
            _OptionPresentation = Presentation;
            _ColumnsDescriber = ColumnsDescriber;
        }

        /// <summary>
        /// Builds a default schema from the Stocks, Commandes, Livraisons and Ventes columns at
        /// scale 1; the panels draw with schemas built by CreateSchemaColumn instead.
        /// </summary>
        protected override bool ComputeColumnsSchema()
        {
            ColumnParameter[] Columns = new ColumnParameter[4] 
            { 
                _ColumnsDescriber.Stocks, _ColumnsDescriber.Commandes, _ColumnsDescriber.Livraisons, _ColumnsDescriber.Ventes
            };

            CSchema PlatInitial = new CSchema(this.Styles, this.Renderer, this.ReportDataSet);
            this.ComposeColumnsSchema(PlatInitial, Columns);
            this.ColumnsSchema = new PSchema(this.ReportDataSet, PlatInitial, this.PageBounds);
            this.ColumnsSchema.GRatio = 1;
            return false;
        }

        /// <summary>
        /// Resets the per-page panel state, so the first line of a page starts a new row in slot 0
        /// at the current position.
        /// </summary>
        protected override double BeginPage(bool Evaluate, ref double Position)
        {
            _CurrentEncartIndex = -1;
            _EncartMaxLineHeight = 0;
            _EncartBaseLine = 0;
            _LastRef = null;

            switch (_OptionPresentation)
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

            // Sizes derive from page width: on an 800-wide page with two panels, each panel is 400
            // wide, the gap is 20 and the photo side is 200.
            _EncartWidth = this.PageBounds.Width / _NbEncarts;
            _ComputedInterEncart = _InterEncart * this.PageBounds.Width;
            _ComputedFront1PhotoPercentSize = _Front1PhotoPercentSize * this.PageBounds.Width;
            // Cached grids are dropped at each page start, so each page rebuilds them on first
            // use.
            _ColumnsSchema1 = null;
            _ColumnsSchema2 = null;

            return base.BeginPage(Evaluate, ref Position);
        }

        /// <summary>
        /// Returns no height because there is no page-level header; each panel draws its own grid
        /// header in RenderEncart1Front.
        /// </summary>
        protected override double RenderColumnsHeader(double Position, bool Evaluate)
        {
            return 0;
        }

        /// <summary>
        /// Starts at -1 so that the first key seen moves to slot 0.
        /// </summary>
        int _CurrentEncartIndex = -1;
        int _NbEncarts;
        double _EncartWidth;
        /// <summary>
        /// Compared with Data.Key by object reference; a change starts the next panel.
        /// </summary>
        object _LastRef = null;
        /// <summary>
        /// Height of the tallest panel drawn so far in the current row, measured from the baseline.
        /// </summary>
        double _EncartMaxLineHeight = 0;
        /// <summary>
        /// Top of the current row; 0 means not yet set, and the value is replaced by the next
        /// line's position.
        /// </summary>
        double _EncartBaseLine = 0;
        /// <summary>
        /// Size grid of the cached schemas; a different value clears the cache.
        /// </summary>
        string _OldNoGrTaille = "";
        FicheAnalytiqueColumnsDescriber _ColumnsDescriber;
        EditionsPhotosPresentations _OptionPresentation;

        /// <summary>
        /// These are fractions of page width, for the photo side and the gap between panels, and
        /// BeginPage turns them into lengths.
        /// </summary>
        double _Front1PhotoPercentSize = 0.25;
        double _InterEncart = 0.025;
        double _ComputedInterEncart;
        double _ComputedFront1PhotoPercentSize;

        /// <summary>
        /// Draws a bold label followed by " : " and a regular value on one row, each wrapped to
        /// half the given width, with the value starting right after the label's measured width.
        /// Returns the taller of the two heights so the caller can step down past wrapped text.
        /// </summary>
        private double RenderLabelledLigne(double PositionY, double PositionX, double Width, string Label, string Value, bool Evaluate)
        {
            Label += " : ";

            XFont Font = this.Styles.FontCollection.Get(this.Styles.BaseFont.Variant(FontStyle.Bold));
            XFont HFont = this.Styles.FontCollection.Get(this.Styles.BaseFont);

            XStringFormat XStringFormat = new XStringFormat();
            XStringFormat.Alignment = XStringAlignment.Near;
            XStringFormat.LineAlignment = XLineAlignment.Near;
            XSize LabelSize = this.CorrectSizeWithMultilines(Label, Font, XStringFormat, Width / 2, -1);
            XSize ValueSize = this.CorrectSizeWithMultilines(Value, HFont, XStringFormat, Width / 2, -1);

            if (!Evaluate)
            {
                XBrush FontBrush = Styles.DefaultStyle.BrushForeground;
                AdvancedMLDrawString(Styles, Renderer, Label, Font, FontBrush, new XRect(PositionX, PositionY, LabelSize.Width, LabelSize.Height), XStringFormat);
                AdvancedMLDrawString(Styles, Renderer, Value, HFont, FontBrush, new XRect(PositionX + LabelSize.Width, PositionY, ValueSize.Width, ValueSize.Height), XStringFormat);
            }
            if (ValueSize.Height > LabelSize.Height)
                return ValueSize.Height;
            else
                return LabelSize.Height;
        }

        /// <summary>
        /// Unlike RenderLabelledLigne, measures the text on a single line without wrapping and pads
        /// the label by HConvSpace. The total width comes back through Width so the caller can
        /// place the next pair on the same line, and the returned height is the label's only.
        /// </summary>
        private double RenderMultiLabelledLigne(double PositionY, double PositionX, out double Width, string Label, string Value, bool Evaluate)
        {
            Label += " : ";

            XFont Font = this.Styles.FontCollection.Get(this.Styles.BaseFont.Variant(FontStyle.Bold));
            XFont HFont = this.Styles.FontCollection.Get(this.Styles.BaseFont);

            XStringFormat XStringFormat = new XStringFormat();
            XStringFormat.Alignment = XStringAlignment.Near;
            XStringFormat.LineAlignment = XLineAlignment.Near;
            XSize LabelSize = this.Renderer.MeasureString(Label, Font);
            XSize ValueSize = this.Renderer.MeasureString(Value, HFont);

            LabelSize.Width += this.Styles.HConvSpace;

            if (!Evaluate)
            {
                XBrush FontBrush = Styles.DefaultStyle.BrushForeground;
                AdvancedDrawString(Styles, Renderer, Label, Font, FontBrush, new XRect(PositionX, PositionY, LabelSize.Width, LabelSize.Height), XStringFormat);
                AdvancedDrawString(Styles, Renderer, Value, HFont, FontBrush, new XRect(PositionX + LabelSize.Width, PositionY, ValueSize.Width, ValueSize.Height), XStringFormat);
            }
            Width = LabelSize.Width + ValueSize.Width;
            return LabelSize.Height;
        }

        PSchema _ColumnsSchema1 = null;
        PSchema _ColumnsSchema2 = null;
        /// <summary>
        /// Draws one panel from its top-left corner and returns its height including the trailing
        /// gap. With a 400-wide panel, a 200 photo side and a 20 gap, the text column starts 210
        /// right of the photo's left edge and is 190 wide.
        /// </summary>
        private double RenderEncart1Front(
            double PositionY,
            double PositionX,
            PSchema ColumnsSchemaUsed,
            DataSetLine Data,
            bool Evaluate)
        {
            // BLOC Image
            XRect PhotoBounds = new XRect(PositionX, PositionY, _ComputedFront1PhotoPercentSize, _ComputedFront1PhotoPercentSize);
            double TextureBasX = PhotoBounds.Left + PhotoBounds.Width + _ComputedInterEncart / 2;
            double ColumnTextWidth = _EncartWidth - PhotoBounds.Width - _ComputedInterEncart / 2;
            // Top of the panel, kept to compare the text height with the photo height and to
            // compute the returned depth.
            double ColumnsHeaderY = PositionY;

            if (!Evaluate)
            {
                // The photo is fetched only when drawing and is disposed once drawn; a missing
                // photo draws centred placeholder text instead.
                XImage image = _ColumnsDescriber.Photo.GetImageFromResultLine(Data);
                if (image != null)
                {
                    DrawImageWithRatio(image, PhotoBounds);
                    image.Dispose();
                }
                else
                {
                    XFont AFont = this.Styles.FontCollection.Get(this.Styles.BaseFont.Variant(FontStyle.Italic));
                    XStringFormat AXStringFormat = new XStringFormat();
                    AXStringFormat.Alignment = XStringAlignment.Center;
                    AXStringFormat.LineAlignment = XLineAlignment.Center;

                    AdvancedDrawString(Styles, Renderer, 
                        LoadResources.LoadPack.Translate("(Pas de photo.)"), AFont, Styles.DefaultStyle.BrushForeground, PhotoBounds, AXStringFormat);
                }
            }

            // BLOC Colonne1 : Code Modèle, Libellé
            XFont font = Styles.FontCollection.Get(Styles.BaseFont.Name, Styles.BaseFont.Size * 1.5, FontStyle.Bold);
            XStringFormat AXStringFormatC = new XStringFormat();
            AXStringFormatC.Alignment = XStringAlignment.Near;
            AXStringFormatC.LineAlignment = XLineAlignment.Near;

            // The model code is always drawn, bold and at 1.5 times the base size; the label that
            // follows is drawn only when non-empty.
            string value = _ColumnsDescriber.CodeModele.GetFormatedFromResultLine(Data).Text;
            XSize size = CorrectSizeWithMultilines(value, font, AXStringFormatC, ColumnTextWidth, -1);

            if (!Evaluate)
            {
                AdvancedMLDrawString(Styles, Renderer, value, font, Styles.DefaultStyle.BrushForeground, new XRect(TextureBasX, PositionY, size.Width, size.Height), AXStringFormatC);
            }
            PositionY += size.Height;

            value = _ColumnsDescriber.LibelleModele.GetFormatedFromResultLine(Data).Text;
            if (value != "")
            {
                font = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold | FontStyle.Italic));
                size = CorrectSizeWithMultilines(value, font, AXStringFormatC, ColumnTextWidth, -1);

                if (!Evaluate)
                {
                    AdvancedMLDrawString(Styles, Renderer, value, font, Styles.DefaultStyle.BrushForeground, new XRect(TextureBasX, PositionY, size.Width, size.Height), AXStringFormatC);
                }

                PositionY += size.Height;
            }

            // Each optional field below is drawn only when its column exists, is visible and gives
            // non-empty text for this line, so absent fields leave no blank row.
            PositionY += _ComputedInterEncart / 3;
            if (_ColumnsDescriber.Collection != null && _ColumnsDescriber.Collection.Visible &&
                _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text != "")
            {
                PositionY += 
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "Collection"), _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text, Evaluate);
            }

            if (_ColumnsDescriber.RFS != null && _ColumnsDescriber.RFS.Visible &&
                _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text != "")
            {
                PositionY +=
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "RFS"), _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text, Evaluate);
            }

            if (_ColumnsDescriber.Marque != null && _ColumnsDescriber.Marque.Visible &&
                _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text != "")
            {
                PositionY +=
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "Marque"), _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text, Evaluate);
            }

            if (_ColumnsDescriber.Criteres != null && _ColumnsDescriber.Criteres.Visible &&
                _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text != "")
            {
                PositionY +=
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "Déclinaison(s)"), _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text, Evaluate);
            }

            if (_ColumnsDescriber.Saison != null && _ColumnsDescriber.Saison.Visible &&
                _ColumnsDescriber.Saison.GetFormatedFromResultLine(Data).Text != "")
            {
                PositionY +=
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "Saison(s)"), _ColumnsDescriber.Saison.GetFormatedFromResultLine(Data).Text, Evaluate);
            }

            // Up to four visible category columns are collected in order and joined with ", ", and
            // the row is shown only when the joined text is non-empty.
            string[] ListCategories = new string[4];
            int NbCat = 0;
            if (_ColumnsDescriber.Categorie1 != null && _ColumnsDescriber.Categorie1.Visible)
                ListCategories[NbCat++] = _ColumnsDescriber.Categorie1.GetFormatedFromResultLine(Data).Text;
            if (_ColumnsDescriber.Categorie2 != null && _ColumnsDescriber.Categorie2.Visible)
                ListCategories[NbCat++] = _ColumnsDescriber.Categorie2.GetFormatedFromResultLine(Data).Text;
            if (_ColumnsDescriber.Categorie3 != null && _ColumnsDescriber.Categorie3.Visible)
                ListCategories[NbCat++] = _ColumnsDescriber.Categorie3.GetFormatedFromResultLine(Data).Text;
            if (_ColumnsDescriber.Categorie4 != null && _ColumnsDescriber.Categorie4.Visible)
                ListCategories[NbCat++] = _ColumnsDescriber.Categorie4.GetFormatedFromResultLine(Data).Text;
            string TextCat = FormatString.Liste(", ", ListCategories);
            if (TextCat != "")
            {
                PositionY +=
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "Catégorie(s)"), TextCat, Evaluate);
            }

            if (_ColumnsDescriber.Themes != null && _ColumnsDescriber.Themes.Visible &&
                _ColumnsDescriber.Themes.GetFormatedFromResultLine(Data).Text != "")
            {
                PositionY +=
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "Thème(s)"), _ColumnsDescriber.Themes.GetFormatedFromResultLine(Data).Text, Evaluate);
            }

            double maxy = 0;
            double tx = TextureBasX;
            double width = 0;

            // PA and PV share one row. tx moves right by each pair's width plus four HConvSpace,
            // and maxy keeps the height of the last pair drawn; it stays 0 when neither is shown,
            // so no row is added.
            PositionY += this.Styles.VConvSpace * 2;
            if (_ColumnsDescriber.PA != null && _ColumnsDescriber.PA.Visible &&
                _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text != "")
            {
                maxy = 
                    this.RenderMultiLabelledLigne(PositionY, tx, out width, LoadResources.LoadPack.Translate("PAMP"), _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text, Evaluate);

                tx += Styles.HConvSpace * 4 + width;
            }

            if (_ColumnsDescriber.PV != null && _ColumnsDescriber.PV.Visible &&
                _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text != "")
            {
                maxy = 
                    this.RenderMultiLabelledLigne(PositionY, tx, out width, LoadResources.LoadPack.Translate("PV"), _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text, Evaluate);

                tx += Styles.HConvSpace * 4 + width;
            }
            PositionY += maxy;

            if (_ColumnsDescriber.PVS != null && _ColumnsDescriber.PVS.Visible &&
                _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text != "")
            {
                PositionY += 
                    this.RenderLabelledLigne(PositionY, TextureBasX, ColumnTextWidth, LoadResources.LoadPack.Translate(this.RenderCulture, "PVS"), _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text, Evaluate);
            }

            // BLOC LigneStock
            if (_OptionPresentation == EditionsPhotosPresentations.UneDeFront)
            {
                // In the one-per-row layout the grid sits in the text column directly under the
                // text; the other layouts draw it after the block below.
                XGraphicsState State = null;
                if (ColumnsSchemaUsed.GRatio != 1)
                {
                    // When the grid is scaled, the renderer state is saved and scaled. Positions
                    // are divided by GRatio to enter the scaled space and returned heights are
                    // multiplied back: with GRatio 0.5, page position 300 becomes 600, and a
                    // 40-high header adds 20 to the page position.
                    State = this.Renderer.Save();
                    this.Renderer.ScaleTransform(ColumnsSchemaUsed.GRatio);
                }
                PositionY += _ComputedInterEncart / 3 / ColumnsSchemaUsed.GRatio;
                PositionY += DrawColumnsHeader(PositionY / ColumnsSchemaUsed.GRatio, ColumnsSchemaUsed, Evaluate) * ColumnsSchemaUsed.GRatio;
                PositionY += ColumnsSchemaUsed.RenderDataLine(PositionY / ColumnsSchemaUsed.GRatio, Data, Evaluate) * ColumnsSchemaUsed.GRatio;
                if (State != null)
                    Renderer.Restore(State);
            }

            double PositionMax;
            // The block's bottom is the lower of the text bottom and the photo bottom, so a short
            // text still clears the photo.
            if (PositionY > ColumnsHeaderY + PhotoBounds.Height)
                PositionMax = PositionY;
            else
                PositionMax = ColumnsHeaderY + PhotoBounds.Height;

            // In the multi-panel layouts the grid goes under that bottom, across the panel width
            // it was built for.
            if (_OptionPresentation != EditionsPhotosPresentations.UneDeFront)
            {
                XGraphicsState State = null;
                if (ColumnsSchemaUsed.GRatio != 1)
                {
                    State = this.Renderer.Save();
                    this.Renderer.ScaleTransform(ColumnsSchemaUsed.GRatio);
                }
                PositionMax += _ComputedInterEncart / 3 / ColumnsSchemaUsed.GRatio;
                PositionMax += DrawColumnsHeader(PositionMax / ColumnsSchemaUsed.GRatio, ColumnsSchemaUsed, Evaluate) * ColumnsSchemaUsed.GRatio;
                PositionMax += ColumnsSchemaUsed.RenderDataLine(PositionMax / ColumnsSchemaUsed.GRatio, Data, Evaluate) * ColumnsSchemaUsed.GRatio;
                if (State != null)
                    Renderer.Restore(State);
            }

            // Depth from the panel top to the end of its content, plus one gap before the next
            // row.
            return PositionMax - ColumnsHeaderY + _ComputedInterEncart;
        }

        /// <summary>
        /// Builds a fresh grid for one size grid, fitted to Bounds.
        /// </summary>
        private PSchema CreateSchemaColumn(string NoGrilleTaille, XRect Bounds)
        {
            CSchema PlatInitial2 = new CSchema(this.Styles, this.Renderer, this.ReportDataSet);
            this.ComposeColumnsSchema(PlatInitial2, new ColumnParameter[]
            { 
                _ColumnsDescriber.Stocks, _ColumnsDescriber.Commandes, _ColumnsDescriber.Livraisons, _ColumnsDescriber.Ventes
            });

            // When the report has labels for this size grid, numeric titles above 0 among the
            // first column's sub-columns are replaced. Title "3" with labels {3: "M"} becomes "M",
            // a number missing from the labels becomes empty, and non-numeric or non-positive
            // titles are kept.
            Dictionary<string, Dictionary<int, string>> GrTailles = ((FicheAnalytique)Report).GrTailles;
            if (GrTailles != null && GrTailles.ContainsKey(NoGrilleTaille))
            {
                Dictionary<int, string> Tailles = GrTailles[NoGrilleTaille];
                foreach (CSingleColumn Col in ((CMultiColumns)PlatInitial2.Columns[0]).Columns)
                {
                    if (FormatString.IsNumeric(Col.Title.Text))
                    {
                        int CurIndex = Convert.ToInt32(Col.Title.Text);
                        if (CurIndex > 0)
                        {
                            if (Tailles.ContainsKey(CurIndex))
                                Col.Title = new PrintableString(Tailles[CurIndex]);
                            else
                                Col.Title = new PrintableString("");
                        }
                    }
                }
            }

            // ExtendToPageBounds returns the scale that fits the grid to Bounds. The bounds are
            // enlarged by its inverse so layout happens in the scaled space: GRatio 0.8 turns a
            // 400 width into 500.
            double GRatio = this.ExtendToPageBounds(PlatInitial2, PlatInitial2.Columns[0], Bounds);
            Bounds.Scale(1 / GRatio, 1 / GRatio);

            return new PSchema(this.ReportDataSet, PlatInitial2, Bounds) { AlternateLine = false, GRatio = GRatio };
        }

        /// <summary>
        /// Places each data line in a panel slot and returns only the height the row grows by.
        /// </summary>
        protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
        {
            // Level 0 lines draw nothing and only add a gap.
            if (Data.Level == 0)
                return _ComputedInterEncart;

            // Lines with the same key stay in the same slot; a new key moves to the next slot.
            if (_LastRef != Data.Key)
            {
                _CurrentEncartIndex++;
                _LastRef = Data.Key;
            }

            // Past the last slot the row is full, so slot 0 restarts a new row, and its baseline
            // becomes the current position.
            if (_CurrentEncartIndex >= _NbEncarts)
            {
                _CurrentEncartIndex = 0;
                _EncartMaxLineHeight = 0;
                _EncartBaseLine = 0;
            }

            if (_EncartBaseLine == 0)
                _EncartBaseLine = Position;

            // On calcule la présentation nécessaire
            string NoGrTaille = _ColumnsDescriber.GrTaille.GetFormatedFromResultLine(Data).Text;
            // The cache is cleared, and the remembered size grid updated, only in drawing passes;
            // measuring passes reuse the cached schemas.
            if ((NoGrTaille != _OldNoGrTaille) && !Evaluate)
            {
                _ColumnsSchema1 = null;
                _ColumnsSchema2 = null;
                _OldNoGrTaille = NoGrTaille;
            }

            // Slots split the page width evenly: slot 1 of two on an 800-wide page starts 400
            // right of the left edge.
            double startX = this.PageBounds.Left + _EncartWidth * _CurrentEncartIndex;
            
            // On prend les columnsSchema adéquats
            PSchema CurColumnsSchema = null;
            
            // Slot 0 has its own schema because its area differs. One-per-row grids span only the
            // text column right of the photo, and two-per-row grids span the panel less one gap;
            // all other slots share a full-panel-width schema.
            if (_CurrentEncartIndex == 0)
            {
                if (_ColumnsSchema1 == null)
                {
                    XRect DesiredSize;
                    switch (_OptionPresentation)
                    {
                        case EditionsPhotosPresentations.UneDeFront:
                            DesiredSize = new XRect(startX + _ComputedFront1PhotoPercentSize + _ComputedInterEncart / 2,
                                this.PageBounds.Height, PageBounds.Width - startX - _ComputedFront1PhotoPercentSize - _ComputedInterEncart / 2, PageBounds.Height);
                            break;
                        case EditionsPhotosPresentations.DeuxDeFront:
                            DesiredSize = new XRect(startX,
                                this.PageBounds.Height, _EncartWidth - _ComputedInterEncart, PageBounds.Height);
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                    _ColumnsSchema1 = CreateSchemaColumn(NoGrTaille, DesiredSize);
                }
                CurColumnsSchema = _ColumnsSchema1;
            }
            else
            {
                if (_ColumnsSchema2 == null)
                    _ColumnsSchema2 = CreateSchemaColumn(NoGrTaille, new XRect(startX, this.PageBounds.Height, _EncartWidth, PageBounds.Height));
                CurColumnsSchema = _ColumnsSchema2;
            }

            double CurrentEncartDepth;
            // Only UneDeFront and DeuxDeFront are drawn; other presentations throw here or, for
            // slot 0, in the schema switch above.
            switch (_OptionPresentation)
            {
                case EditionsPhotosPresentations.UneDeFront:
                case EditionsPhotosPresentations.DeuxDeFront:
                    CurrentEncartDepth = RenderEncart1Front(_EncartBaseLine, startX, CurColumnsSchema, Data, Evaluate);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Each panel starts at the row baseline, so only the part taller than the row's
            // tallest panel so far is returned. Panels 300 and then 350 high return 300 and 50,
            // growing the row to 350.
            double AddedDepth = CurrentEncartDepth - _EncartMaxLineHeight;
            if (AddedDepth > 0)
                _EncartMaxLineHeight = CurrentEncartDepth; 
            else
                AddedDepth = 0;

            return AddedDepth;
        }

        /// <summary>
        /// Adds one gap after the last reference.
        /// </summary>
        protected override double LastRefMessage(double Position, bool Evaluate)
        {
            return _ComputedInterEncart;
        }
    }
}
