/*
 * Connects a PrintableFormater to a System.Drawing print or preview job, so that the printing
 * framework drives page rendering. The constructor sets the document name, margins and orientation
 * from the report, then subscribes three handlers. BeginPrint picks the page window (_StartPage to
 * _EndPage) from preview state or the printer's PrintRange and starts rendering. Each PrintPage
 * call runs the formater past pages before the window, renders one page, and past the window runs
 * through the rest so printing stops. EndPrint ends rendering, and all three handlers return early
 * when the formater has no BaseDataSet.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using TemplateObjet;
using logger;
using LoadResources;
using VReport.Formaters;
using RepGestionSQL;

using PdfSharp;

namespace VReport.Renderer
{
	/// <summary>
	/// Explicit output for windows printDocument
	/// </summary>
    public class PrintDocument : IRenderer
    {
        /// <summary>
        /// BeginPrint overwrites both bounds in every case except a printer PrintRange of
        /// Selection, where the values set here are kept.
        /// </summary>
        public int InternalStartPage
        {
            get  { return _StartPage; }
            set  { _StartPage = value;  }
        }
        public int InternalEndPage
        {
            get { return _EndPage; }
            set { _EndPage = value; }
        }

        /// <summary>
        /// A value of -1 means no current page; in preview, a value of 0 or more makes the preview
        /// start here and span NbCurrentPages pages, e.g. 4 and 3 give pages 4 to 6.
        /// </summary>
        public int CurrentPage
        {
            get { return _CurrentPage; }
            set { _CurrentPage = value; }
        }
        public int NbCurrentPages
        {
            get { return _NbCurrentPages; }
            set { _NbCurrentPages = value; }
        }

        /// <returns>Le rapport à imprimer.</returns>
        public System.Drawing.Printing.PrintDocument WindowsDocument
		{
			get {	return _Document; }
        }

        public PrintableFormater Formater
        {
            get { return _Formater; }
        }

        private PrintableFormater _Formater;
        /// <summary>
        /// Defaults: end 32767, start 0, no current page (-1), one page for preview.
        /// </summary>
        protected int _EndPage = 32767, _StartPage, _CurrentPage = -1, _NbCurrentPages = 1;
		protected System.Drawing.Printing.PrintDocument _Document;
        protected PrintPageEventArgs _CurrentContext;

        public PrintDocument(PrintableFormater Formater)
		{
            _Formater = Formater;
			System.Drawing.Printing.PrintDocument Document = new System.Drawing.Printing.PrintDocument();
			Document.DocumentName = _Formater.BaseReport.GetName(LoadPack.CurrentCulture);
			// The formater's margins are converted to inch margins for the default page settings.
			Document.DefaultPageSettings.Margins = _Formater.PageMargins.GetInchMargins();
			Document.DefaultPageSettings.Landscape = ((_Formater.BaseReport.Options & global::VReport.Constantes.ReportOptions.Landscape) != 0);
            
            Document.OriginAtMargins = false;

            OnSetDefaultDocumentOptions(Document);

            // _Document must be assigned before binding, because the binding subscribes through
            // the field and not through its parameter.
            _Document = Document;
            OnBindingPrintDocument(Document);
        }

        protected void OnSetDefaultDocumentOptions(System.Drawing.Printing.PrintDocument Document)
        {
        }

        protected void OnBeginPage(PrintPageEventArgs e)
        {
        }
        protected void OnEndPage()
        {
        }

        protected void OnBindingPrintDocument(System.Drawing.Printing.PrintDocument document)
        {
            this._Document.BeginPrint += this.OnDocumentBeginPrint;
            _Document.EndPrint += this.OnDocumentEndPrint;
            _Document.PrintPage += this.OnDocumentPrintPage;
        }
        public void OnDocumentBeginPrint(object sender, PrintEventArgs e)
        {
            if (this._Document.PrintController.IsPreview)
            {
                if (_CurrentPage >= 0)
                {
                    _StartPage = _CurrentPage;
                    _EndPage = _CurrentPage + (_NbCurrentPages - 1);
                }
                else
                {
                    _StartPage = 0;
                    _EndPage = int.MaxValue;
                }
                // Preview draws on screen, so no printer hard margins apply.
                _Formater.HardMargins = Utilitaires.XMargins.Null;
            }
            else
            {
                // Selection leaves the bounds as they were; CurrentPage copies _CurrentPage, which
                // may still be -1.
                switch (_Document.PrinterSettings.PrintRange)
                {
                case System.Drawing.Printing.PrintRange.Selection:
                    break;
                case System.Drawing.Printing.PrintRange.AllPages:
                    _StartPage = 0;
                    _EndPage = int.MaxValue;
                    break;
                case System.Drawing.Printing.PrintRange.CurrentPage:
                    _StartPage = _CurrentPage;
                    _EndPage = _CurrentPage;
                    break;
                case System.Drawing.Printing.PrintRange.SomePages:
                    _StartPage = _Document.PrinterSettings.FromPage;
                    _EndPage = _Document.PrinterSettings.ToPage;
                    break;
                }
            }
            // Without data BeginRender is not called, matching the early returns in EndPrint and
            // PrintPage.
            if (_Formater.BaseDataSet == null)
                return;

            _Formater.BeginRender();
        }
        public void OnDocumentEndPrint(object sender, PrintEventArgs e)
        {
            if (_Formater.BaseDataSet == null)
                return;

            _Formater.EndRender();
        }
        public void OnDocumentPrintPage(object sender, PrintPageEventArgs e)
        {
            if (_Formater.BaseDataSet == null)
            {
                // With no data a single empty page is emitted and the job ends.
                e.HasMorePages = false;
                return ;
            }

            try
            {
                this._CurrentContext = e;

                e.Graphics.PageUnit = GraphicsUnit.Point;
                // PageBounds is in hundredths of an inch, so 850 wide gives 8.5 in, or 612 points.
                PdfSharp.Drawing.XSize Size = new PdfSharp.Drawing.XSize(PdfSharp.Drawing.XUnit.FromInch(e.PageBounds.Width/100.0d).Point, PdfSharp.Drawing.XUnit.FromInch(e.PageBounds.Height/100.0d).Point);
                // PDFsharp 6.2.4 (core) cannot draw on System.Drawing.Graphics (FromGraphics is in its GDI+ build only):
                // the page is laid out on a page of that size of a PDF that is not kept (a measure context throws on
                // XGraphics.Save), so pages are counted but nothing is drawn on the printer's page.
                PdfSharp.Pdf.PdfPage Feuille = new PdfSharp.Pdf.PdfDocument().AddPage();
                Feuille.Width = PdfSharp.Drawing.XUnit.FromPoint(Size.Width);
                Feuille.Height = PdfSharp.Drawing.XUnit.FromPoint(Size.Height);
                PdfSharp.Drawing.XGraphics Local = PdfSharp.Drawing.XGraphics.FromPdfPage(Feuille);
                try
                {
                    Local.PageOrigin = new PdfSharp.Drawing.XPoint(0.0d,0.0d);
                    Local.SmoothingMode = PdfSharp.Drawing.XSmoothingMode.HighQuality;
                    _CurrentContext.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                    _CurrentContext.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    _CurrentContext.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    // MarginBounds is also in hundredths of an inch, so each value times 72/100
                    // gives points; the right margin is page width minus margin width and left
                    // offset, e.g. 850 - (650 + 100) = 100, or 72 pt. The bottom margin is
                    // computed the same way.
                    _Formater.PageMargins = new Utilitaires.XMargins(PdfSharp.Drawing.XUnit.FromInch(e.MarginBounds.Location.X).Point/100.0d,
                        PdfSharp.Drawing.XUnit.FromInch(e.PageBounds.Width-(e.MarginBounds.Width + e.MarginBounds.Location.X)).Point/100.0d,
                        PdfSharp.Drawing.XUnit.FromInch(e.MarginBounds.Location.Y).Point/100.0d,
                        PdfSharp.Drawing.XUnit.FromInch(e.PageBounds.Height-(e.MarginBounds.Height + e.MarginBounds.Location.Y)).Point/100.0d);

                    // A printer that reports no printable area (Mono's printing reports none) has no
                    // hard margins: read as an area of nothing, they would take up the whole page.
                    if (!this._Document.PrintController.IsPreview && !_Document.PrinterSettings.DefaultPageSettings.PrintableArea.IsEmpty)
                    {
                        if (this._Document.DefaultPageSettings.Landscape)
                        {
                            // For a landscape page the printable area's Top/Left and Height/Width
                            // are swapped so it matches the rotated page before hard margins are
                            // derived.
                            RectangleF Intermediate = new RectangleF(_Document.PrinterSettings.DefaultPageSettings.PrintableArea.Top,
                                                                     _Document.PrinterSettings.DefaultPageSettings.PrintableArea.Left,
                                                                     _Document.PrinterSettings.DefaultPageSettings.PrintableArea.Height,
                                                                     _Document.PrinterSettings.DefaultPageSettings.PrintableArea.Width);
                            _Formater.HardMargins = Utilitaires.XMargins.CreateFromCInchMargin(Intermediate, e.PageBounds);
                        }
                        else
                        {
                            _Formater.HardMargins = Utilitaires.XMargins.CreateFromCInchMargin(_Document.PrinterSettings.DefaultPageSettings.PrintableArea, e.PageBounds);
                        }
                    }

                    OnBeginPage(e);

                    // Imprimer l'élément de la liste
                    e.HasMorePages = true;
                    // RenderNextPage returns true when no page follows, hence the negation; with
                    // _StartPage 3 this loop runs until NbPages reaches 2, while a start of 0 or 1
                    // skips nothing.
                    while (_Formater.NbPages < _StartPage - 1 && e.HasMorePages)
                        e.HasMorePages = !_Formater.RenderNextPage(Local, true);

                    // This is the page actually rendered for this PrintPage call; its result
                    // decides whether the framework calls again.
                    e.HasMorePages = !_Formater.RenderNextPage(Local, false);

                    OnEndPage();

                    // Once the end of the window is reached, the remaining pages are run through
                    // with true until the formater reports the end, so HasMorePages becomes false
                    // and no further page is requested.
                    if (_Formater.NbPages >= this._EndPage)
                    {
                        while (e.HasMorePages)
                            e.HasMorePages = !_Formater.RenderNextPage(Local, true);
                    }
                }
                finally
                {
                    // A new XGraphics is created for each page and disposed here even if rendering
                    // throws.
                    Local.Dispose();
                }
            }
            catch (System.Exception exc)
            {
                // Any error is logged and ends the job instead of propagating into the printing
                // framework.
                RensarenLogs.logs.AddEntry(LogType.Error, exc);
                e.HasMorePages = false;
            }
        }
    }

}
