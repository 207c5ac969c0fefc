/*
 * Lays out a report page as blocks: each level-1 data line becomes a block with a photo, a model
 * code and labelled fields, placed side by side in one, two or four columns, and each deeper line
 * adds a barcode cell in a grid under its block. BeginPage resets the layout state and derives
 * column width, spacing and photo size from the page width. RenderLine then routes each line by
 * its level, to RenderEncart1Front or RenderEncart4Front for blocks and to RenderCB for barcodes.
 * The fields carry the current column, row baseline, tallest block and barcode-grid cursor from
 * call to call, so barcode lines are placed under whichever block line came before them. The
 * drawing helpers take an Evaluate flag: when true they only measure and return heights, when
 * false they also draw.
 */
using LoadResources;
using System;
using PdfSharp.Charting;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp;
using VReport;
using VReport.Formaters;
using VReport.Formaters.PrintableUtils;
using VReport.Formaters.PrintableUtils.P;
using VReport.Formaters.PrintableUtils.C;
using VReport.ReportDatas;
using System.Drawing;
using TemplateObjet.API;

namespace EditionsSpec.EditionsPhotos
{
  /// <summary>
  /// Keeps per-page layout state in its fields, so one instance renders one report at a time and
  /// relies on BeginPage running before the lines of each page.
  /// </summary>
  class ReferencierCBFormater : PrintableFormater
  {
    #region Propriétés privées
    private EditionsPhotosColumnsDescriber _ColumnsDescriber;
    private EditionsPhotosPresentations _OptionPresentation;

    /// <summary>
    /// Column of the current block within its row, from 0 to _NbEncarts - 1; -1 means no block line
    /// has been seen yet on this page.
    /// </summary>
    private int _CurrentEncartIndex = -1;
    /// <summary>
    /// Cell index of the current barcode within its grid row under the block; reset to -1 by each
    /// block line so the first barcode lands in cell 0.
    /// </summary>
    private int _CurrentSousEncartIndex = -1;
    /// <summary>
    /// Side of the square photo in the one- and two-column layouts, as a fraction of page width;
    /// BeginPage turns it into _ComputedFront1PhotoPercentSize.
    /// </summary>
    private double _Front1PhotoPercentSize = 0.25;
    /// <summary>
    /// Spacing between blocks as a fraction of page width; for a 500-unit page BeginPage turns it
    /// into 12.5 units.
    /// </summary>
    private double _InterEncart = 0.025;
    /// <summary>
    /// Bottom of the last rendered block, where its barcode grid starts; only copied into
    /// _CurrentSousEncartLocalPosition.
    /// </summary>
    private double _CurrentSousEncartPosition;
    /// <summary>
    /// Top of the barcode grid row being filled; moves down by one cell height each time a row
    /// wraps.
    /// </summary>
    private double _CurrentSousEncartLocalPosition;
    private int _NbEncarts;
    /// <summary>
    /// Key of the last block line. The keys are compared as object references, so a new block is
    /// counted when the reference changes.
    /// </summary>
    private object _LastRef;
    private object _LastSousRef;
    private double _EncartWidth;
    /// <summary>
    /// Height of the tallest block rendered so far in the current row of blocks; lets RenderLine
    /// report only the growth of the row.
    /// </summary>
    private double _EncartMaxLineHeight = 0;
    /// <summary>
    /// Top Y of the current row of blocks; 0 means the row has no baseline yet and the next block
    /// line will take the current Position.
    /// </summary>
    private double _EncartBaseLine = 0;
    private double _ComputedInterEncart;
    private double _ComputedFront1PhotoPercentSize;
    #endregion
    #region Cstr et API

    public ReferencierCBFormater(EditionsPhotosColumnsDescriber ColumnsDescriber, EditionsPhotosPresentations Presentation)
    {
      _OptionPresentation = Presentation;
      _ColumnsDescriber = ColumnsDescriber;
    }

    #endregion
    #region Méthodes internes
    protected override bool ComputeColumnsSchema()
    {
      // The page schema is built over the whole data set and page bounds; the generic column
      // headers it would imply are never drawn (see RenderColumnsHeader).
      ColumnsSchema = new PSchema(
          ReportDataSet,
          new CSchema(
              Styles,
              Renderer,
              ReportDataSet),
          PageBounds);
      ColumnsSchema.GRatio = 1;
      return false; // drop last line of page; if page cross on next page, manage intereference with group header repeats... not simple !
    }

    protected override double BeginPage(bool Evaluate, ref double Position)
    {
      // Block counters and reference keys are reset so that each page starts its grid at column 0
      // with a fresh row baseline.
      _CurrentEncartIndex = -1; // à -1, car le gestionnaire vas ajouter 1 dès qu'il voit une nouvelle référence
      _CurrentSousEncartIndex = -1;
      _EncartMaxLineHeight = 0;
      _EncartBaseLine = 0;
      _LastRef = null;
      _LastSousRef = null;
      // The presentation option sets the column count; any other value throws, so only these three
      // layouts are supported.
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
          throw new NotSupportedException(LoadPack.StringFormat("Ce format d'édition ne gère pas la présentation «{0}» !", _OptionPresentation));
      }
      // Example: a 500-unit wide page with DeuxDeFront gives 250-unit columns, 12.5 units of
      // spacing and a 125-unit photo.
      _EncartWidth = PageBounds.Width / _NbEncarts;
      _ComputedInterEncart = _InterEncart * PageBounds.Width;
      _ComputedFront1PhotoPercentSize = _Front1PhotoPercentSize * PageBounds.Width;
      // The base call may move Position past the page header, so the barcode cursors are set from
      // its updated value, not from the value passed in.
      var result = base.BeginPage(Evaluate, ref Position);
      _CurrentSousEncartPosition = Position;
      _CurrentSousEncartLocalPosition = Position;
      return result;
    }

    protected override double RenderColumnsHeader(double Position, bool Evaluate)
    {
      return 0; // les EtiColumn sont remplacées par un rendu spécifique...
    }

    /// <summary>
    /// Renders "Label : Value" with the label in bold and the value in the base font, each wrapped
    /// to half of Width. The value starts right after the label's measured width, not at the half.
    /// Returns the taller of the two wrapped heights, so the caller can stack lines. With Evaluate
    /// true it only measures.
    /// </summary>
    private double RenderLabelledLigne(double PositionY, double PositionX, double Width, string Label, string Value, bool Evaluate)
    {
      // The separator is appended before measuring so its width counts in the label size.
      Label += " : ";
      var bold = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold));
      var normal = Styles.FontCollection.Get(Styles.BaseFont);
      var stringFormat = new XStringFormat();
      stringFormat.Alignment = XStringAlignment.Near;
      stringFormat.LineAlignment = XLineAlignment.Near;
      var labelSize = CorrectSizeWithMultilines(Label, bold, stringFormat, Width / 2, -1);
      var valueSize = CorrectSizeWithMultilines(Value, normal, stringFormat, Width / 2, -1);
      if (!Evaluate)
      {
        var brush = Styles.DefaultStyle.BrushForeground;
        AdvancedMLDrawString(Styles, Renderer, Label, bold, brush, new XRect(PositionX, PositionY, labelSize.Width, labelSize.Height), stringFormat);
        AdvancedMLDrawString(Styles, Renderer, Value, normal, brush, new XRect(PositionX + labelSize.Width, PositionY, valueSize.Width, valueSize.Height), stringFormat);
      }
      return valueSize.Height > labelSize.Height ? valueSize.Height : labelSize.Height;
    }

    /// <summary>
    /// Single-line variant used to chain several label/value pairs on one row: nothing wraps, the
    /// total width is handed back through Width so the caller can place the next pair, and only the
    /// label's height is returned.
    /// </summary>
    private double RenderMultiLabelledLigne(double PositionY, double PositionX, out double Width, string Label, string Value, bool Evaluate)
    {
      Label += " : ";
      var bold = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold));
      var normal = Styles.FontCollection.Get(Styles.BaseFont);
      var stringFormat = new XStringFormat();
      stringFormat.Alignment = XStringAlignment.Near;
      stringFormat.LineAlignment = XLineAlignment.Near;
      var labelSize = Renderer.MeasureString(Label, bold);
      var valueSize = Renderer.MeasureString(Value, normal);
      // un peu d'espace entre le label et la value qui suit !
      labelSize.Width += Styles.HConvSpace;
      if (!Evaluate)
      {
        var brush = Styles.DefaultStyle.BrushForeground;
        AdvancedDrawString(Styles, Renderer, Label, bold, brush, new XRect(PositionX, PositionY, labelSize.Width, labelSize.Height), stringFormat);
        AdvancedDrawString(Styles, Renderer, Value, normal, brush, new XRect(PositionX + labelSize.Width, PositionY, valueSize.Width, valueSize.Height), stringFormat);
      }
      Width = labelSize.Width + valueSize.Width;
      return labelSize.Height;
    }

    /// <summary>
    /// Builds a block with a square photo on the left and a text column on its right, for the one-
    /// and two-column layouts. Text lines are stacked by adding each returned height to PositionY.
    /// The block height is the taller of the text stack and the photo, plus one spacing. Photo,
    /// CodeModele and LibelleModele are used without a null check, so the describer must supply
    /// them.
    /// </summary>
    private double RenderEncart1Front(double PositionY, double PositionX, DataSetLine Data, bool Evaluate)
    {
      var firstYPosition = PositionY;
      // The leading spacing separates this block from whatever lies above its row.
      PositionY += _ComputedInterEncart;
      var imgRect = new XRect(PositionX, PositionY, _ComputedFront1PhotoPercentSize, _ComputedFront1PhotoPercentSize);
      // les champs de texte ne font pas toute la hauteur de la photo...
      var XTextPosition = imgRect.Left + imgRect.Width + _ComputedInterEncart / 2;
      // Example: with a 250-unit column, a 125-unit photo and 12.5 units of spacing, the text
      // column is 250 - 125 - 6.25 = 118.75 units wide.
      var ColWidth = _EncartWidth - imgRect.Width - _ComputedInterEncart / 2;
      if (!Evaluate)
      {
        // rendu de la photo
        var img = _ColumnsDescriber.Photo.GetImageFromResultLine(Data);
        // A missing photo is replaced by a centred italic placeholder so the photo area is never
        // blank.
        if (img != null)
        {
          DrawImageWithRatio(img, imgRect);
          // The image is released once drawn, since a fresh one is fetched for every block.
          img.Dispose();
        }
        else
        {
          var stringFormat = new XStringFormat();
          stringFormat.Alignment = XStringAlignment.Center;
          stringFormat.LineAlignment = XLineAlignment.Center;
          var sFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Italic));
          AdvancedDrawString(Styles, Renderer, "(Pas de photo.)".Translate(), sFont, Styles.DefaultStyle.BrushForeground, imgRect, stringFormat);
        }
      }
      // code modèle
      var ttFont = Styles.FontCollection.Get(Styles.BaseFont.Name, Styles.BaseFont.Size * 1.5, FontStyle.Bold);
      var xRightFormat = new XStringFormat();
      xRightFormat.Alignment = XStringAlignment.Near;
      xRightFormat.LineAlignment = XLineAlignment.Near;
      // The model code is always measured, even when Evaluate is true, because its wrapped height
      // moves every later line down.
      var s = _ColumnsDescriber.CodeModele.GetFormatedFromResultLine(Data).Text;
      var cSize = CorrectSizeWithMultilines(s, ttFont, xRightFormat, ColWidth, -1);
      if (!Evaluate)
      {
        AdvancedMLDrawString(Styles, Renderer, s, ttFont, Styles.DefaultStyle.BrushForeground, new XRect(XTextPosition, PositionY, cSize.Width, cSize.Height), xRightFormat);
      }
      PositionY += cSize.Height;
      // libéllé modèle
      s = _ColumnsDescriber.LibelleModele.GetFormatedFromResultLine(Data).Text;
      // An empty label skips both its drawing and its height, so the next field moves up.
      if (s != "")
      {
        ttFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold | FontStyle.Italic));
        cSize = CorrectSizeWithMultilines(s, ttFont, xRightFormat, ColWidth, -1);
        if (!Evaluate)
        {
          AdvancedMLDrawString(Styles, Renderer, s, ttFont, Styles.DefaultStyle.BrushForeground, new XRect(XTextPosition, PositionY, cSize.Width, cSize.Height), xRightFormat);
        }
        PositionY += cSize.Height;
      }
      PositionY += _ComputedInterEncart / 3;
      // collection, RFS, marque...
      if (_ColumnsDescriber.Collection != null && _ColumnsDescriber.Collection.Visible && _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Collection"), _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      if (_ColumnsDescriber.RFS != null && _ColumnsDescriber.RFS.Visible && _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "RFS"), _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      if (_ColumnsDescriber.Marque != null && _ColumnsDescriber.Marque.Visible && _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Marque"), _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      if (_ColumnsDescriber.Criteres != null && _ColumnsDescriber.Criteres.Visible && _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Déclinaison(s)"), _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      if (_ColumnsDescriber.Saison != null && _ColumnsDescriber.Saison.Visible && _ColumnsDescriber.Saison.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Saison(s)"), _ColumnsDescriber.Saison.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      // cat / themes
      var cats = new string[4];
      var catCount = 0;
      if (_ColumnsDescriber.Categorie1 != null && _ColumnsDescriber.Categorie1.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie1.GetFormatedFromResultLine(Data).Text;
      }
      if (_ColumnsDescriber.Categorie2 != null && _ColumnsDescriber.Categorie2.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie2.GetFormatedFromResultLine(Data).Text;
      }
      if (_ColumnsDescriber.Categorie3 != null && _ColumnsDescriber.Categorie3.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie3.GetFormatedFromResultLine(Data).Text;
      }
      if (_ColumnsDescriber.Categorie4 != null && _ColumnsDescriber.Categorie4.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie4.GetFormatedFromResultLine(Data).Text;
      }
      var catsTxt = FormatString.Liste(", ", cats);
      // The category line is drawn only when the joined text is not empty.
      if (catsTxt != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Catégorie(s)"), catsTxt, Evaluate);
      }
      if (_ColumnsDescriber.Themes != null && _ColumnsDescriber.Themes.Visible && _ColumnsDescriber.Themes.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Thème(s)"), _ColumnsDescriber.Themes.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      // nextLine keeps the height of the last price pair drawn and nextX moves right after each
      // pair, so PAMP and PV share one row.
      var nextLine = 0d;
      var nextX = XTextPosition;
      var labelWidth = 0d;
      PositionY += Styles.VConvSpace * 2;
      // PAMP, PV, PVS sur la même ligne (non, ça tiens pas en largeur, et là photo fait 25%...
      if (_ColumnsDescriber.PA != null && _ColumnsDescriber.PA.Visible && _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text != "")
      {
        nextLine = RenderMultiLabelledLigne(PositionY, nextX, out labelWidth, "PAMP".Translate(), _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text, Evaluate);
        nextX += Styles.HConvSpace * 4 + labelWidth;
      }
      if (_ColumnsDescriber.PV != null && _ColumnsDescriber.PV.Visible && _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text != "")
      {
        nextLine = RenderMultiLabelledLigne(PositionY, nextX, out labelWidth, "PV".Translate(), _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text, Evaluate);
        nextX += Styles.HConvSpace * 4 + labelWidth;
      }
      // The price row advances PositionY once, and not at all when neither PA nor PV is shown.
      PositionY += nextLine;
      // PVS goes on its own wrapped line below the PAMP/PV row.
      if (_ColumnsDescriber.PVS != null && _ColumnsDescriber.PVS.Visible && _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "PVS"), _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      // Example: a text stack reaching 160 units below the block top against a 125-unit photo
      // returns 160 + 12.5 = 172.5; a 90-unit stack returns 125 + 12.5 = 137.5.
      if (PositionY - firstYPosition > imgRect.Height)
      {
        return PositionY - firstYPosition + _ComputedInterEncart;
      }
      return imgRect.Height + _ComputedInterEncart;
    }

    /// <summary>
    /// Builds a block for the four-column layout: the photo spans the full column width at one
    /// eighth of the page height, and the text is stacked below it over the full column width. It
    /// shows fewer fields than RenderEncart1Front (no season or theme line, singular
    /// "Déclinaison"). The height returned always covers photo, text and one trailing spacing.
    /// </summary>
    private double RenderEncart4Front(double PositionY, double PositionX, DataSetLine Data, bool Evaluate)
    {
      var firstYPosition = PositionY;
      PositionY += _ComputedInterEncart;
      var imgRect = new XRect(PositionX, PositionY, _EncartWidth, PageBounds.Height / 8);
      var XTextPosition = PositionX;
      var ColWidth = _EncartWidth;
      if (!Evaluate)
      {
        // rendu de la photo
        var img = _ColumnsDescriber.Photo.GetImageFromResultLine(Data);
        if (img != null)
        {
          DrawImageWithRatio(img, imgRect);
          img.Dispose();
        }
        else
        {
          var stringFormat = new XStringFormat();
          stringFormat.Alignment = XStringAlignment.Center;
          stringFormat.LineAlignment = XLineAlignment.Center;
          var sFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Italic));
          AdvancedDrawString(Styles, Renderer, "(Pas de photo.)".Translate(), sFont, Styles.DefaultStyle.BrushForeground, imgRect, stringFormat);
        }
      }
      // Text starts under the photo plus half a spacing, whether or not the photo was drawn, so
      // measuring and drawing give the same height.
      PositionY += imgRect.Height + _ComputedInterEncart / 2;
      // code modèle
      var ttFont = Styles.FontCollection.Get(Styles.BaseFont.Name, Styles.BaseFont.Size * 1.5, FontStyle.Bold);
      var xRightFormat = new XStringFormat();
      xRightFormat.Alignment = XStringAlignment.Near;
      xRightFormat.LineAlignment = XLineAlignment.Near;
      var s = _ColumnsDescriber.CodeModele.GetFormatedFromResultLine(Data).Text;
      var cSize = CorrectSizeWithMultilines(s, ttFont, xRightFormat, ColWidth, -1);
      if (!Evaluate)
      {
        AdvancedMLDrawString(Styles, Renderer, s, ttFont, Styles.DefaultStyle.BrushForeground, new XRect(XTextPosition, PositionY, cSize.Width, cSize.Height), xRightFormat);
      }
      PositionY += cSize.Height;
      // libéllé modèle
      s = _ColumnsDescriber.LibelleModele.GetFormatedFromResultLine(Data).Text;
      if (s != "")
      {
        ttFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold | FontStyle.Italic));
        cSize = CorrectSizeWithMultilines(s, ttFont, xRightFormat, ColWidth, -1);
        if (!Evaluate)
        {
          AdvancedMLDrawString(Styles, Renderer, s, ttFont, Styles.DefaultStyle.BrushForeground, new XRect(XTextPosition, PositionY, cSize.Width, cSize.Height), xRightFormat);
        }
        PositionY += cSize.Height;
      }
      PositionY += _ComputedInterEncart / 3;
      // collection, RFS, marque...
      if (_ColumnsDescriber.Collection != null && _ColumnsDescriber.Collection.Visible && _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Collection"), _ColumnsDescriber.Collection.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      if (_ColumnsDescriber.RFS != null && _ColumnsDescriber.RFS.Visible && _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "RFS"), _ColumnsDescriber.RFS.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      if (_ColumnsDescriber.Marque != null && _ColumnsDescriber.Marque.Visible && _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Marque"), _ColumnsDescriber.Marque.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      if (_ColumnsDescriber.Criteres != null && _ColumnsDescriber.Criteres.Visible && _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Déclinaison"), _ColumnsDescriber.Criteres.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      // cat
      var cats = new string[4];
      var catCount = 0;
      if (_ColumnsDescriber.Categorie1 != null && _ColumnsDescriber.Categorie1.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie1.GetFormatedFromResultLine(Data).Text;
      }
      if (_ColumnsDescriber.Categorie2 != null && _ColumnsDescriber.Categorie2.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie2.GetFormatedFromResultLine(Data).Text;
      }
      if (_ColumnsDescriber.Categorie3 != null && _ColumnsDescriber.Categorie3.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie3.GetFormatedFromResultLine(Data).Text;
      }
      if (_ColumnsDescriber.Categorie4 != null && _ColumnsDescriber.Categorie4.Visible)
      {
        cats[catCount++] = _ColumnsDescriber.Categorie4.GetFormatedFromResultLine(Data).Text;
      }
      var catsTxt = FormatString.Liste(", ", cats);
      if (catsTxt != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "Catégorie(s)"), catsTxt, Evaluate);
      }
      var nextLine = 0d;
      var nextX = XTextPosition;
      var labelWidth = 0d;
      PositionY += Styles.VConvSpace * 2;
      if (_ColumnsDescriber.PA != null && _ColumnsDescriber.PA.Visible && _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text != "")
      {
        nextLine = RenderMultiLabelledLigne(PositionY, nextX, out labelWidth, "PAMP".Translate(), _ColumnsDescriber.PA.GetFormatedFromResultLine(Data).Text, Evaluate);
        nextX += Styles.HConvSpace * 4 + labelWidth;
      }
      if (_ColumnsDescriber.PV != null && _ColumnsDescriber.PV.Visible && _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text != "")
      {
        nextLine = RenderMultiLabelledLigne(PositionY, nextX, out labelWidth, "PV".Translate(), _ColumnsDescriber.PV.GetFormatedFromResultLine(Data).Text, Evaluate);
        nextX += Styles.HConvSpace * 4 + labelWidth;
      }
      PositionY += nextLine;
      if (_ColumnsDescriber.PVS != null && _ColumnsDescriber.PVS.Visible && _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text != "")
      {
        PositionY += RenderLabelledLigne(PositionY, XTextPosition, ColWidth, LoadPack.Translate(RenderCulture, "PVS"), _ColumnsDescriber.PVS.GetFormatedFromResultLine(Data).Text, Evaluate);
      }
      // Returns the whole height from the block top, since here the text always sits below the
      // photo.
      return PositionY - firstYPosition + _ComputedInterEncart;
    }

    /// <summary>
    /// Places one barcode cell (size label above the EAN13 text drawn in a barcode font) in a grid
    /// that fills the column from left to right under the current block. It returns how far the
    /// bottom of the grid now reaches below Position, or 0 if it does not reach past it.
    /// </summary>
    private double RenderCB(double Position, double basePosX, double Width, DataSetLine Data, bool Evaluate)
    {
      // A new key takes the next cell; a repeated key reuses the current cell index.
      if (_LastSousRef != Data.Key)
      {
        _CurrentSousEncartIndex++;
        _LastSousRef = Data.Key;
      }
      var barCodeFont = Styles.FontCollection.Get("EanBwrP36Tt", 24, FontStyle.Regular);
      var barCodeStringFormat = new XStringFormat();
      barCodeStringFormat.Alignment = XStringAlignment.Center;
      barCodeStringFormat.LineAlignment = XLineAlignment.Near;
      var barCodes = _ColumnsDescriber.EAN13.GetFormatedFromResultLine(Data).Text;
      var barCodesSize = Renderer.MeasureString(barCodes, barCodeFont, barCodeStringFormat);
      var labelFont = Styles.FontCollection.Get(Styles.BaseFont.Variant(FontStyle.Bold));
      var labelStringFormat = new XStringFormat();
      labelStringFormat.Alignment = XStringAlignment.Center;
      labelStringFormat.LineAlignment = XLineAlignment.Near;
      var labels = _ColumnsDescriber.Taille.GetFormatedFromResultLine(Data).Text;
      var labelsSize = Renderer.MeasureString(labels, labelFont, labelStringFormat);
      // Cell size is the wider barcode text plus 5 horizontal gaps, and the barcode height plus
      // label height plus 6 vertical gaps.
      var cbRect = new XRect(basePosX, _CurrentSousEncartLocalPosition, barCodesSize.Width + Styles.HConvSpace * 5, barCodesSize.Height + labelsSize.Height + Styles.VConvSpace * 6);
      // Wrap test: with a 200-unit column, 5 units of spacing and 50-unit cells, cells 0 to 2 fit
      // (3 × 50 = 150 ≤ 195) but index 3 needs 200 > 195, so it starts a new row in cell 0 one
      // cell height lower.
      if ((_CurrentSousEncartIndex + 1) * cbRect.Width > Width - _ComputedInterEncart)
      {
        cbRect.Y += cbRect.Height;
        _CurrentSousEncartIndex = 0;
        // The grid cursor moves down with the wrap so later cells of this block stay on the new
        // row.
        _CurrentSousEncartLocalPosition += cbRect.Height;
      }
      cbRect.X += _CurrentSousEncartIndex * cbRect.Width;
      if (!Evaluate)
      {
        Renderer.DrawString(labels, labelFont, Styles.DefaultStyle.BrushForeground, new XRect(cbRect.Left, cbRect.Top + Styles.VConvSpace * 2, cbRect.Width, labelsSize.Height + Styles.VConvSpace), labelStringFormat);
        Renderer.DrawString(barCodes, barCodeFont, Styles.DefaultStyle.BrushForeground, new XRect(cbRect.Left, cbRect.Top + labelsSize.Height + Styles.VConvSpace * 3, cbRect.Width, barCodesSize.Height + Styles.VConvSpace), barCodeStringFormat);
      }
      // Only the first cell of a row adds its height, since the later cells share that row and its
      // height is already counted.
      var foo = 0d;
      if (_CurrentSousEncartIndex == 0)
      {
        foo = cbRect.Height;
      }
      // Because cells of a row after the first add nothing, a wide row reports its height once,
      // and a grid that ends above Position reports 0.
      if (_CurrentSousEncartLocalPosition + foo > Position)
      {
        return _CurrentSousEncartLocalPosition + foo - Position;
      }
      else return 0;
    }

    /// <summary>
    /// Dispatches each data line by level: level 0 only gives spacing, level 1 opens a block in the
    /// next column, and any other level adds a barcode to the current block. For block lines it
    /// returns only the amount by which this block exceeds the tallest block already in its row. So
    /// the values returned for one row of blocks add up to the height of its tallest block.
    /// </summary>
    protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
    {
      // on ignore le niveau 0
      if (Data.Level == 0)
      {
        return _ComputedInterEncart;
      }
      else if (Data.Level == 1)
      {
        // A new block line always restarts the barcode grid, whether or not its key is new.
        _CurrentSousEncartIndex = -1;
        _LastSousRef = null;
        if (_LastRef != Data.Key)
        {
          _CurrentEncartIndex++;
          _LastRef = Data.Key;
        }
        // Past the last column, the row wraps back to column 0 and its baseline and tallest height
        // are cleared, so the next test takes the current Position as the new row top.
        if (_CurrentEncartIndex >= _NbEncarts)
        {
          _CurrentEncartIndex = 0;
          _EncartMaxLineHeight = 0;
          _EncartBaseLine = 0;
        }
        if (_EncartBaseLine == 0)
        {
          _EncartBaseLine = Position;
        }
      }
      double left;
      // A barcode line seen before any block line on the page has no column yet and is put at the
      // page's left edge.
      if (_CurrentEncartIndex < 0)
      {
        left = PageBounds.Left;
      }
      else
      {
        left = PageBounds.Left + _EncartWidth * _CurrentEncartIndex;
      }
      if (Data.Level == 1)
      {
        double size;
        switch (_OptionPresentation)
        {
          case EditionsPhotosPresentations.UneDeFront:
          case EditionsPhotosPresentations.DeuxDeFront:
            // The two-column layout reuses the one-column block, which fits because column width
            // comes from _NbEncarts.
            size = RenderEncart1Front(_EncartBaseLine, left, Data, Evaluate);
            break;
          case EditionsPhotosPresentations.QuatreDeFront:
            size = RenderEncart4Front(_EncartBaseLine, left, Data, Evaluate);
            break;
          default:
            throw new NotSupportedException();
        }
        // The barcode grid for this block starts right under the block, measured from the row
        // baseline, not from Position.
        _CurrentSousEncartPosition = _EncartBaseLine + size;
        _CurrentSousEncartLocalPosition = _CurrentSousEncartPosition;
        // Example: blocks of 100, 80 and 120 units in one row return 100, 0 and 20, leaving
        // _EncartMaxLineHeight at 120.
        var res = size - _EncartMaxLineHeight;
        if (res > 0)
        {
          _EncartMaxLineHeight = size;
        }
        else
        {
          res = 0;
        }
        return res;
      }
      else
      {
        // Barcodes use the column of the last block line, so they are placed under that block.
        return RenderCB(Position, left, _EncartWidth, Data, Evaluate);
      }
    }

    /// <summary>
    /// Each change of reference adds one block spacing, whatever the Evaluate flag.
    /// </summary>
    protected override double LastRefMessage(double Position, bool Evaluate)
    {
      return _ComputedInterEncart;
    }

    #endregion
  }
}
