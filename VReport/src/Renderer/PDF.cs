using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;

using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

using VReport.Formaters;
using VReport.ReportDatas;
using TemplateObjet;

namespace VReport.Renderer
{
  /// <summary>
	/// Cette classe est un IRenderer, qui écrit dans un fichier lors de la génération toutes les pages que lui fournit le Formater associé
	/// Le format PDF est généré ici grâce aux librairies de PDFSharp
	/// </summary>
  /// <seealso cref="VReport.Renderer.IRenderer"/>
  public class PDF : IRenderer
  {
    /// <summary>
    /// Le PrintableFormater utilisé par cet Objet
    /// </summary>
    private PrintableFormater _Formater;
    /// <summary>
    /// La page sur laquelle l'élément courant replace ses objets graphiques
    /// </summary>
    private PdfPage _CurrentRenderingPage;
    /// <summary>
    /// Le Type de PaperSize à utiliser pour NON PLACED PAGE
    /// </summary>
    public PageSize PageType = PageSize.A4;
    public XUnit PageHeight;
    public XUnit PageWidth;
    private PdfOutline[] _LastOutlinesByLevel;

    /// <summary>
    /// Crée un PDFRenderer à partir d'un PrintableFormater
    /// </summary>
    /// <param name="Formater">Le Formater, qui devra avoir prépraer une cache</param>
    public PDF(PrintableFormater Formater)
    {
      _Formater = Formater;
    }
    /// <summary>
    /// Génère le rapport dans un fichier
    /// </summary>
    /// <param name="Filename">Le nom du fichier de sauvegarde</param>
    public void Render(string Filename)
    {
      Render(null, Filename);
    }

    /// <summary>
    /// Rend le contenu du Formater associé
    /// </summary>
    /// <param name="WriteStream">Le stream dans lequel on doit écrire</param>
    public void Render(Stream WriteStream)
    {
      Render(null, WriteStream);
    }

    /// <summary>
    /// Génère le rapport dans un fichier
    /// </summary>
    /// <param name="SaveTraitment">Le traitement effectuant la sauvegarde apportant un contrôle annulation</param>
    /// <param name="Filename">Le nom du fichier de sauvegarde</param>
    public void Render(ProgressTraitment SaveTraitment, string Filename)
    {
      // File.Create overwrites any existing file, and the finally block closes the stream even
      // when rendering fails or is cancelled.
      Stream WriteStream = File.Create(Filename);
      try
      {
        Render(SaveTraitment, WriteStream);
      }
      finally
      {
        WriteStream.Close();
      }
    }

    /// <summary>
    /// Détermine le format de page à utiliser à partir des paramètres fournis
    /// </summary>
    /// <param name="Settings">Les PageSettings indiquant la size personnalisée</param>
    public void AutoDetectPageSize(PageSettings Settings)
    {
      Size av100size;
      // On a un format personnalisé, on essaye de déterminer le PageSize correspondant
      XUnit InchVerticalXUnit = XUnit.FromInch((double)Settings.PaperSize.Width / 100);
      av100size = new Size(
        (int)InchVerticalXUnit.Point,
        (int)XUnit.FromInch((double)Settings.PaperSize.Height / 100).Point);

      // Sauvegarde la page courante en Point d'impression
      PageWidth = XUnit.FromPoint(av100size.Width);
      // These dimensions are kept so that custom pages can still use them when no standard size
      // matches.
      PageHeight = XUnit.FromPoint(av100size.Height);

      // Si on trouve un format de page idéntique, on l'utilise
      int DeltaSum = 5;

      // The first enum value within ±5 points on both sides wins. Width is compared with width
      // only, so a landscape-entered paper size will not match its portrait standard.
      foreach (PageSize TestPageSize in Enum.GetValues(typeof(PageSize)))
      {
        // Sizes that PageSizeConverter cannot convert are skipped silently.
        try
        {
          if (TestPageSize != PageSize.Undefined)
          {
            XSize TestPageSize2;
            TestPageSize2 = PageSizeConverter.ToSize(TestPageSize);

            if (av100size.Width >= TestPageSize2.Width - DeltaSum &&
                av100size.Width <= TestPageSize2.Width + DeltaSum &&
                av100size.Height >= TestPageSize2.Height - DeltaSum &&
                av100size.Height <= TestPageSize2.Height + DeltaSum)
            {
              this.PageType = TestPageSize;
              return;
            }
          }
        }
        catch
        {
        }
      }
      // Undefined tells Render to use PageWidth and PageHeight instead of a named size.
      PageType = PageSize.Undefined;
    }

    /// <summary>
    /// Rend le contenu du Formater associé
    /// </summary>
    /// <param name="SaveTraitment">Le traitement effectuant la sauvegarde apportant un contrôle annulation</param>
    /// <param name="WriteStream">Le stream dans lequel on doit écrire</param>
    public void Render(ProgressTraitment SaveTraitment, Stream WriteStream)
    {
      PdfDocument doc = new PdfDocument();

      VReport Report = _Formater.BaseReport;
      // Préparation du document
      doc.Info.Author = TemplateObjet.API.FormatString.StylePrenom(Report.UserParams.Username);
      doc.Info.CreationDate = DateTime.Now;
      doc.Info.Creator = LoadResources.LoadPack.ProductName + " " + LoadResources.LoadPack.ProductRelease;
      doc.Info.Title = Report.GetName(this._Formater.RenderCulture);
      doc.Info.Subject = _Formater.GetReportSubName();
      doc.Language = _Formater.RenderCulture.EnglishName;

      doc.Options.CompressContentStreams = true;

      // Index 0 holds the grand-total bookmark, and index n holds the last bookmark created at
      // group level n. This is why the array has one more slot than there are levels.
      _LastOutlinesByLevel = new PdfOutline[Report.LevelsDesc.Count + 1];
      try
      {
        // The handler is attached per call and detached in finally, so repeated renders do not add
        // duplicate bookmarks.
        _Formater.RenderNewTotalLine += new PrintableFormater.RenderNewTotalLineEventHandler(_Formater_RenderNewTotalLine);
        _Formater.BeginRender();
        bool Finished;
        do
        {
          // Cancellation is checked once before each page is added.
          if (SaveTraitment != null)
            SaveTraitment.CancelCheck();

          // The page must be current before RenderNextPage runs, because total-line events raised
          // during drawing attach their bookmarks to _CurrentRenderingPage.
          PdfPage CurrentPage = doc.AddPage();

          // Met l'objet courant devant la page
          _CurrentRenderingPage = CurrentPage;

          // Applique le format de page défini
          if (PageType == PageSize.Undefined)
          {
            CurrentPage.Width = PageWidth;
            CurrentPage.Height = PageHeight;
          }
          else
          {
            // Orientation is applied after the size so that landscape swaps the chosen dimensions.
            CurrentPage.Size = PageType;
          }

          // Verouille l'orientation à paysage
          if ((_Formater.BaseReport.Options & Constantes.ReportOptions.Landscape) > 0)
            CurrentPage.Orientation = PdfSharp.PageOrientation.Landscape;
          else
            CurrentPage.Orientation = PdfSharp.PageOrientation.Portrait;

          // Créé le Global Outline si il n'a pas été créé
          if (_LastOutlinesByLevel[0] == null)
          {
            // This bookmark is created only once, on the first page, and becomes the root for
            // level-1 groups.
            _LastOutlinesByLevel[0] = new PdfOutline(LoadResources.LoadPack.Translate("Total général"), CurrentPage);
            _LastOutlinesByLevel[0].Style = PdfOutlineStyle.Bold | PdfOutlineStyle.Italic;
            doc.Outlines.Add(_LastOutlinesByLevel[0]);
          }

          XGraphics Dc;
          Dc = XGraphics.FromPdfPage(CurrentPage, XGraphicsUnit.Point);
          // XGraphics is set to points, so formatter coordinates match the PDF page units.
          Dc.SmoothingMode = XSmoothingMode.HighQuality;

          // RenderNextPage returns true once the last page has been drawn, so a document always
          // has at least one page.
          Finished = _Formater.RenderNextPage(Dc);

          Dc.Dispose();
        } while (!Finished);
        _Formater.EndRender();

        doc.Save(WriteStream);
      }
      finally
      {
        _Formater.RenderNewTotalLine -= new PrintableFormater.RenderNewTotalLineEventHandler(_Formater_RenderNewTotalLine);
        doc = null;
        _CurrentRenderingPage = null;
      }
    }

    private void _Formater_RenderNewTotalLine(PrintableFormater Source, DataSetLine ResultLine)
    {
      // Only group levels 1 through _nbLevels get bookmarks. Level 0 and the level just below the
      // last group are ignored.
      if (ResultLine.Level > 0 && ResultLine.Level != ResultLine.Set._nbLevels + 1)
      {
        // _LevelsDef is zero-based while Level starts at 1.
        PdfOutline NewLine = new PdfOutline(ResultLine.Set._LevelsDef[ResultLine.Level - 1].Format(ResultLine.Key).Text, _CurrentRenderingPage);
        if (ResultLine.Level == 1)
          NewLine.Style = PdfOutlineStyle.Bold;

        // If there is no parent at the level above, the bookmark is dropped and is not recorded as
        // the latest one for its level.
        PdfOutline Parent = _LastOutlinesByLevel[ResultLine.Level - 1];
        if (Parent != null)
        {
          Parent.Outlines.Add(NewLine);
          _LastOutlinesByLevel[ResultLine.Level] = NewLine;
        }
      }
    }
  }
}
