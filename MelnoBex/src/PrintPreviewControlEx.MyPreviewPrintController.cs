/*
 * Preview print controller that counts the pages rendered so far in NoPage and can stop a running
 * print: once Cancel is called, the next page start throws CancelException out of the document's
 * Print call.
 */
using System.Drawing.Printing;
using System.Drawing;

namespace MelnoBex
{
    public partial class PrintPreviewControlEx
    {
        private class MyPreviewPrintController : PreviewPrintController
        {
            /// <summary>
            /// Raised by Cancel, which another thread may call while Print runs; OnStartPrint
            /// lowers it so each print starts uncancelled.
            /// </summary>
            bool _cancel = false;

            public int NoPage
            {
                get
                { return _NoPage; }
            }

            private int _NoPage = 0;
            public override void OnStartPrint(System.Drawing.Printing.PrintDocument document, System.Drawing.Printing.PrintEventArgs e)
            {
                _cancel = false;
                _NoPage = 0;
                base.OnStartPrint(document, e);
            }

            public override Graphics OnStartPage(System.Drawing.Printing.PrintDocument document, System.Drawing.Printing.PrintPageEventArgs e)
            {
                // The flag is checked only at each page start, so a cancel takes effect before the
                // next page is drawn, never in the middle of one.
                if (_cancel)
                {
                    e.Cancel = true;
                    throw new TemplateObjet.CancelException(false);
                }
                // Counted before the page is drawn, so NoPage is the number of the page in
                // progress.
                _NoPage++;
                return base.OnStartPage(document, e);
            }

            public void Cancel()
            {
                _cancel = true;
            }
        }
    }
}
