/*
 * Windows Forms control that shows a PrintDocument's pages as a scrollable, zoomable grid of
 * preview images. A paint with no page data starts a worker thread that prints the document
 * through MyPreviewPrintController, while OnPaint shows an animated loading image. When the thread
 * stores the pages or an exception, it invalidates, and the next paint lays out the grid with
 * ComputeLayout and draws it. Layout works in hundredths of an inch converted with the screen dpi,
 * and scrolling goes through Win32 scroll messages and calls. Document and InvalidatePreview drop
 * the pages and restart this cycle; layout properties only force a new layout.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.Drawing;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LoadResources;

namespace MelnoBex
{
    [DefaultProperty("Document")]
    public partial class PrintPreviewControlEx : Control
    {

        #region Private Fields
        /// <summary>
        /// Animated loading image; its frames are selected one at a time in _animTimer_Tick.
        /// </summary>
        private Image _loadingImg = LoadPack.Images("working");
        /// <summary>
        /// Ticks to wait before the loading animation moves; OnPaint draws it only once the count
        /// is passed, so at the 50 ms interval a preview done in about 350 ms never shows it.
        /// </summary>
        private const int _TimerLoopQuietCount = 7;
        /// <summary>
        /// Pixel steps used by AdjustScroll for line and page scroll requests.
        /// </summary>
        private const int SCROLL_LINE = 5;
        private const int SCROLL_PAGE = 100;
        private const int SB_HORZ = 0;
        private const int SB_VERT = 1;
        /// <summary>
        /// Window styles added in CreateParams so the window always has both scroll bars.
        /// </summary>
        private const int WS_HSCROLL = 0x00100000;
        private const int WS_VSCROLL = 0x00200000;
        private int _loadingImgFrame = 0;
        private int _loadingImgMaxFrame;
        private System.Windows.Forms.Timer _animTimer;
        /// <summary>
        /// Ticks since the current computation started; reset when OnPaint starts the worker
        /// thread.
        /// </summary>
        private int _animTimerLoop = 0;
        private bool _antiAlias = false;
        private bool _autoZoom;
        private EnumAutoZoomMode _autoZoomMode;
        private EventHandler _previewStarted;
        private PreviewFinishedEventHandler _previewFinished;
        private int _columns;
        private PrintDocument _document;
        /// <summary>
        /// Key of the StartPageChanged handlers in the Events list, created once in the static
        /// constructor.
        /// </summary>
        private static readonly object EVENT_STARTPAGECHANGED;
        /// <summary>
        /// Failure of the last preview computation, set on the worker thread and shown by OnPaint;
        /// InvalidatePreview clears it.
        /// </summary>
        private Exception _exceptionPrinting;
        /// <summary>
        /// Message to show instead of the preview; OnPaint checks it only when there is no page to
        /// draw, and before _exceptionPrinting.
        /// </summary>
        private Exception _customException;
        /// <summary>
        /// Size of one page image in hundredths of an inch after zoom; OnPaint and OnResize convert
        /// it to pixels.
        /// </summary>
        private Size _imageSize;
        /// <summary>
        /// Drawing offset of the last paint; OnResize compares against it to repaint only when the
        /// grid would move.
        /// </summary>
        private Point _lastOffset;
        private bool _layoutOk;
        /// <summary>
        /// Null until a computation ends with pages; an empty array means it ended with no page to
        /// show.
        /// </summary>
        private PreviewPageInfo[] _pageInfo;
        /// <summary>
        /// True while a worker thread is computing, so OnPaint starts no second one.
        /// </summary>
        private bool _pageInfoCalcPending;
        /// <summary>
        /// Scroll position in pixels, kept within 0 and the virtual size minus the control size by
        /// SetPositionNoInvalidate.
        /// </summary>
        private Point _position;
        private int _rows;
        /// <summary>
        /// Screen dpi for both axes; zero until CalculateDpi has run.
        /// </summary>
        private Point _screendpi;
        /// <summary>
        /// Requested first page; the StartPage getter clamps it against the page count.
        /// </summary>
        private int _startPage;
        /// <summary>
        /// Size of the whole page grid in pixels, which sets the scroll ranges.
        /// </summary>
        private Size _virtualSize;
        private double _zoom;
        private const int _border = 2;
        /// <summary>
        /// When true, pages get black outlines on a workspace-coloured background; otherwise the
        /// background is white.
        /// </summary>
        private bool _Border = true;
        /// <summary>
        /// Set by CancelPreview to stop a computation before Print starts; cleared when a new one
        /// is started.
        /// </summary>
        private bool _Cancel;
        private bool _Moving;
        /// <summary>
        /// Mouse point of the previous drag step; (0,0) is taken as no previous point.
        /// </summary>
        private Point _LastMousePosition = new Point();
        #endregion

        /// <summary>
        /// Delay is the time from the start of the worker computation to its end.
        /// </summary>
        public delegate void PreviewFinishedEventHandler(PrintPreviewControlEx Control, TimeSpan Delay);

        #region event
        /// <summary>
        /// Raised on the UI thread through BeginInvoke from the worker thread, before the document
        /// is printed, and only when a handler is attached at that moment.
        /// </summary>
        public event EventHandler PreviewStarted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _previewStarted = (EventHandler)Delegate.Combine(_previewStarted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _previewStarted = (EventHandler)Delegate.Remove(_previewStarted, value);
            }
        }

        /// <summary>
        /// déclenchée quand le rendu final est disponible
        /// </summary>
        public event PreviewFinishedEventHandler PreviewFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _previewFinished = (PreviewFinishedEventHandler)Delegate.Combine(_previewFinished, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _previewFinished = (PreviewFinishedEventHandler)Delegate.Remove(_previewFinished, value);
            }
        }
        /// <summary>
        /// Handlers are kept in the Events list and called asynchronously through BeginInvoke by
        /// OnStartPageChanged.
        /// </summary>
        public event EventHandler StartPageChanged
        {
            add
            {
                Events.AddHandler(EVENT_STARTPAGECHANGED, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_STARTPAGECHANGED, value);
            }
        }
        #endregion

        #region windows api
        /// <summary>
        /// Field order matches the Win32 RECT so it can be passed by reference to ScrollWindow.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(int left1, int top1, int right1, int bottom1)
            {
                left = left1;
                top = top1;
                right = right1;
                bottom = bottom1;
            }

            /// <summary>
            /// Builds a RECT from a position and a size
            /// </summary>
            public static RECT FromXYWH(int x, int y, int width, int height)
            {
                // For x 10, y 20, width 30, height 40 this gives right 40 and bottom 60.
                return new RECT(x, y, x + width, y + height);
            }
        }

        /// <summary>
        /// Shifts the pixels already on screen by the scroll amount, so only the uncovered strip
        /// needs repainting.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool ScrollWindow(HandleRef hWnd, int nXAmount, int nYAmount, ref RECT rectScrollRegion, ref RECT rectClip);

        [DllImport("gdi32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int GetDeviceCaps(HandleRef hDC, int nIndex);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SetScrollPos(HandleRef hWnd, int nBar, int nPos, bool bRedraw);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int SetScrollInfo(HandleRef hWnd, int fnBar, SCROLLINFO si, bool redraw);

        /// <summary>
        /// Declared as a class, so it is passed to SetScrollInfo as a pointer; cbSize must hold its
        /// marshalled size for the call to accept it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SCROLLINFO
        {
            public int cbSize;
            public int fMask;
            public int nMin;
            public int nMax;
            public int nPage;
            public int nPos;
            public int nTrackPos;

            // Some common constructors
            public SCROLLINFO()
            {
                cbSize = Marshal.SizeOf(typeof(SCROLLINFO));
            }

            public SCROLLINFO(int mask, int min, int max, int page, int pos)
            {
                cbSize = Marshal.SizeOf(typeof(SCROLLINFO));
                fMask = mask;
                nMin = min;
                nMax = max;
                nPage = page;
                nPos = pos;
            }
        }

        /// <summary>
        /// Low 16 bits of a message parameter; 0x00050004 gives 4.
        /// </summary>
        public static int LOWORD(int n)
        {
            return n & 0xffff;
        }

        /// <summary>
        /// High 16 bits of a message parameter; 0x00050004 gives 5.
        /// </summary>
        public static int HIWORD(int n)
        {
            return (n >> 16) & 0xffff;
        }
        #endregion
        #region private
        static PrintPreviewControlEx()
        {
            EVENT_STARTPAGECHANGED = new object();
        }
        public PrintPreviewControlEx()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker when the grid is
            // redrawn.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Number of time frames in the animated image; _animTimer_Tick wraps the frame index
            // back to zero at this count.
            _loadingImgMaxFrame = _loadingImg.GetFrameCount(FrameDimension.Time);//le nbre d'etape du gif

            _animTimer = new System.Windows.Forms.Timer();
            _animTimer.Tick += new EventHandler(_animTimer_Tick);
            _animTimer.Interval = 50;

            _virtualSize = new Size(1, 1);
            _position = new Point(0, 0);
            _startPage = 0;
            _rows = 1;
            _columns = 1;
            _autoZoom = true;
            _layoutOk = false;
            _imageSize = System.Drawing.Size.Empty;
            _screendpi = System.Drawing.Point.Empty;
            // Starting zoom, replaced by ComputeLayout while auto zoom is on.
            _zoom = 0.3;
            _pageInfoCalcPending = false;
            _exceptionPrinting = null;
          
            ResetBackColor();
            ResetForeColor();
            Size = new Size(100, 100);

            // No automatic repaint on resize: OnResize decides whether to repaint, and Opaque
            // skips erasing the background since OnPaint fills the whole client area.
            SetStyle(ControlStyles.ResizeRedraw, false);
            SetStyle(ControlStyles.Opaque, true);
        }

        /// <summary>
        /// Advances the loading animation; during the first ticks it only counts, then each tick
        /// shows the next frame and repaints.
        /// </summary>
        void _animTimer_Tick(object sender, EventArgs e)
        {
            _animTimerLoop++;
            if (_animTimerLoop < _TimerLoopQuietCount)
                return;
            // Post-increment shows the current frame and moves the index on for the next tick.
            _loadingImg.SelectActiveFrame(FrameDimension.Time, _loadingImgFrame++);
            if (_loadingImgFrame >= _loadingImgMaxFrame)
                _loadingImgFrame = 0;
            Invalidate();
        }

        /// <summary>
        /// Turns a scroll bar message into a new position in pixels, clamped to 0 and maxPos: line
        /// requests move 5, page requests 100, and thumb requests take the position from the
        /// message.
        /// </summary>
        private int AdjustScroll(Message m, int pos, int maxPos)
        {
            switch (LOWORD((int)m.WParam))
            {
                // Line up: from 3 the result is 0, from 20 it is 15.
                case 0:
                    if (pos <= SCROLL_LINE)
                        return 0;
                    pos -= SCROLL_LINE;
                    return pos;
                // Line down: with maxPos 500, from 497 the result is 500.
                case 1:
                    if (pos >= maxPos - SCROLL_LINE)
                        return maxPos;
                    pos += SCROLL_LINE;
                    return pos;
                // Page up: from 250 the result is 150.
                case 2:
                    if (pos <= SCROLL_PAGE)
                        return 0;
                    pos -= SCROLL_PAGE;
                    return pos;
                case 3:
                    if (pos >= maxPos - SCROLL_PAGE)
                        return maxPos;
                    pos += SCROLL_PAGE;
                    return pos;
                // Thumb position and thumb tracking both carry the thumb position in the high word
                // of WParam.
                case 4:
                case 5:
                    pos = HIWORD((int)m.WParam);
                    return pos;
                default:
                    return pos;
            }
        }
        #endregion
        #region public

        /// <summary>
        /// permet d'annuler un rendu encours
        /// </summary>
        public void CancelPreview()
        {
            _Cancel = true;
            if (_document != null)
            {
                PrintController pc = _document.PrintController;
                if (pc != null)
                    if (pc is MyPreviewPrintController)
                        (pc as MyPreviewPrintController).Cancel();
            }
        }

        /// <summary>
        /// calcul réel de la preview
        /// </summary>
        private void CalculatePageInfo()
        {
            // Runs on a worker thread started from OnPaint. The flag is raised by OnPaint before
            // the thread starts, and it is always lowered in the finally block.
            {
                _pageInfoCalcPending = true;
                try
                {
                    // Work happens only when no page data exists; otherwise the thread ends at
                    // once.
                    if (_pageInfo == null)
                    {
                        DateTime d = DateTime.Now;
                        try
                        {
                            if (_previewStarted != null)
                            {
                                // Events go through BeginInvoke because this code runs on the
                                // worker thread.
                                BeginInvoke(new ThreadStart(this.OnStartingPreview));
                            }
                            ComputePreview();
                        }
                        catch (Exception e)
                        {
                            // Cancellation arrives here as CancelException and is kept like any
                            // other error; _pageInfo stays null, so it is this field that keeps
                            // OnPaint from starting another thread.
                            _exceptionPrinting = e;
                        }
                        finally
                        {
                            if (_previewFinished != null)
                            {
                                // BeginInvoke needs a window handle, so the finished event is
                                // skipped when there is none.
                                if (this.IsHandleCreated)
                                {
                                    BeginInvoke(new PreviewFinishedEventHandler(OnFinishingPreview), new object[] { this, DateTime.Now - d });
                                }
                            }
                            // Lets OnPaint draw the pages or the error now that the computation is
                            // over.
                            Invalidate();
                        }
                    }
                }
                finally
                {
                    _pageInfoCalcPending = false;
                }
            }
        }

        private void OnStartingPreview()
        {
            if (_previewStarted != null)
            {
                _previewStarted(this, EventArgs.Empty);
            }
        }

        private void OnFinishingPreview(PrintPreviewControlEx Control, TimeSpan Delay)
        {
            if (_previewFinished != null)
            {
                _previewFinished(Control, Delay);
            }
        }

        /// <summary>
        /// calcule l'affichage des pages
        /// </summary>
        private void ComputeLayout()
        {
            // Sets the zoom (in auto zoom) and the virtual size from the page grid, then marks the
            // layout valid; OnPaint calls it only when pages exist.
            if (_pageInfo.Length == 0)
            {
                ClientSize = this.Size;
            }
            else
            {
                CalculateDpi();
                Size clientSize = new Size(PixelsToPhysical(new Point(ClientSize), _screendpi));
                // Every cell is sized from the start page's size.
                Size pageSize = _pageInfo[StartPage].PhysicalSize;
                double zoomWidth, zoomHeight;
                if (_autoZoom)
                {
                    // Each zoom is the room left for pages divided by the pages' total size: the
                    // vertical bar width is added back to the client width, and 2 units are taken
                    // per gap. With one column and row, a 600 x 560 client area, an 18-unit bar
                    // and an 850 x 1100 page, zoomWidth is 614/850 ≈ 0.72 and zoomHeight 556/1100
                    // ≈ 0.51, so FitAll keeps 0.51 and FitWidth 0.72.
                    zoomWidth = ((double)(clientSize.Width + PixelsToPhysical(SystemInformation.VerticalScrollBarWidth, _screendpi.X) - 2 * (_columns + 1))) / (_columns * pageSize.Width);
                    zoomHeight = (double)(clientSize.Height - 2 * (_rows + 1)) / (_rows * pageSize.Height);
                    switch (_autoZoomMode)
                    {
                        case EnumAutoZoomMode.FitAll:
                            _zoom = Math.Min(zoomWidth, zoomHeight);
                            break;
                        case EnumAutoZoomMode.FitWidth:
                            _zoom = zoomWidth;
                            break;
                        default:
                            // Any mode other than FitAll or FitWidth throws from inside OnPaint.
                            throw new NotImplementedException(LoadPack.Translate("Type de zoom inconnu !"));
                    }
                }
                // Width is rounded and height truncated toward zero.
                _imageSize = new Size((int)Math.Round(_zoom * pageSize.Width), (int)(_zoom * pageSize.Height));
                // Grid size in hundredths of an inch: page images plus a 2-unit gap before,
                // between and after them; two columns of 400 give 806.
                int width = _imageSize.Width * _columns + 2 * (_columns + 1);
                int height = _imageSize.Height * _rows + 2 * (_rows + 1);
                // The no-invalidate setter is used because this runs inside OnPaint.
                SetVirtualSizeNoInvalidate(new Size(PhysicalToPixels(new Point(width, height), _screendpi)));
            }
            _layoutOk = true;
        }

        private void CalculateDpi()
        {
            // A Graphics on this control gives the screen dpi; it is disposed at once.
            System.Drawing.Graphics g = this.CreateGraphics();
            // The horizontal and vertical screen dpi (gdi32's GetDeviceCaps LOGPIXELSX/Y, which Mono
            // lacks: its exception left the device context taken and closed the program). They
            // must be read before any conversion, because a zero dpi divides by zero in
            // PixelsToPhysical.
            _screendpi = new Point((int)g.DpiX, (int)g.DpiY);
            g.Dispose();
        }


        /// <summary>
        /// calcule le rendu de page(s)
        /// </summary>
        private void ComputePreview()
        {
            // Read before _pageInfo changes, because the StartPage getter clamps against the page
            // count.
            int oldStartPage = StartPage;
            if (_document == null)
            {
                // With no document the result is an empty page list, which OnPaint reports as no
                // page to show.
                _pageInfo = new PreviewPageInfo[0];
            }
            else
            {
                PrintController printController = _document.PrintController;
                // A new controller per run, so NoPage and its cancel flag start fresh.
                MyPreviewPrintController myPreviewPrintController = new MyPreviewPrintController();
                myPreviewPrintController.UseAntiAlias = this.UseAntiAlias;
                 // While this controller is installed, OnPaint reads its page count and
                 // CancelPreview can reach it through the document.
                 _document.PrintController = myPreviewPrintController;
                try
                {
                    if (_Cancel) throw new TemplateObjet.CancelException(false);
                    // Print runs synchronously on the worker thread and renders every page through
                    // the controller.
                    _document.Print();
                    _pageInfo = myPreviewPrintController.GetPreviewPageInfo();
                }
                finally
                {
                    // Restores the document's own controller even when Print throws.
                    _document.PrintController = printController;
                }
            }
            // A new page count can clamp StartPage: a start page of 5 with three pages in a 1 x 1
            // grid becomes 2, and handlers are told.
            if (oldStartPage != StartPage)
            {
                this.OnStartPageChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Forces ComputeLayout on the next paint without recomputing the pages.
        /// </summary>
        private void InvalidateLayout()
        {
            _layoutOk = false;
            Invalidate();
        }

        /// <summary>
        /// Drops the pages and any error so the next paint starts a new computation on the worker
        /// thread.
        /// </summary>
        public void InvalidatePreview()
        {
            _pageInfo = null;
            _Cancel = false;
            _exceptionPrinting = null;
            InvalidateLayout();
        }

        /// <summary>
        /// intercepte le paint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Brushes are cloned so disposing them in the finally block leaves the shared system
            // brushes untouched.
            Brush background;
            if (_Border)
                background = (Brush)SystemBrushes.AppWorkspace.Clone();
            else
                background = (Brush)Brushes.White.Clone();
            Brush pageBrush = (Brush)Brushes.White.Clone();
            try
            {
                if (_pageInfo != null && _pageInfo.Length != 0)
                {
                    // Pages are ready, so the loading animation stops.
                    _animTimer.Stop();
                    if (!_layoutOk)
                    {
                        ComputeLayout();
                    }
                    Point pageSize = PhysicalToPixels(new Point(_imageSize), _screendpi);
                    Point virtualSize = new Point(VirtualSize);
                    // A grid smaller than the control is centred: a control 500 wide with a grid
                    // 400 wide gives 50; larger grids start at 0 and move by the scroll position.
                    Point offset = new Point(Math.Max(0, (Size.Width - virtualSize.X) / 2), Math.Max(0, (Size.Height - virtualSize.Y) / 2));
                    offset.X -= Position.X;
                    offset.Y -= Position.Y;
                    _lastOffset = offset;
                    // The 2-unit gap of ComputeLayout in pixels: 2 * 96 / 100 = 1 at 96 dpi.
                    int gapX = PhysicalToPixels(2, _screendpi.X);
                    int gapY = PhysicalToPixels(2, _screendpi.Y);
                    Region clip = e.Graphics.Clip;
                    // Indexed by cell, page - StartPage; cells past the last page stay empty
                    // rectangles.
                    Rectangle[] pageRects = new Rectangle[_rows * _columns];
                    try
                    {
                        for (int i = 0; i < _rows; i++)
                        {
                            for (int j = 0; j < _columns; j++)
                            {
                                // Pages fill the grid by rows: with 2 columns and StartPage 4, row
                                // 1 column 0 shows page 6.
                                int page = StartPage + j + i * _columns;
                                if (page < _pageInfo.Length)
                                {
                                    int x = offset.X + gapX * (j + 1) + pageSize.X * j;
                                    int y = offset.Y + gapY * (i + 1) + pageSize.Y * i;
                                    pageRects[page - StartPage] = new Rectangle(x, y, pageSize.X, pageSize.Y);
                                    // Page areas are cut out of the clip so the background fill
                                    // below leaves them untouched.
                                    e.Graphics.ExcludeClip(pageRects[page - StartPage]);
                                }
                            }
                        }
                        e.Graphics.FillRectangle(background, ClientRectangle);
                    }
                    finally
                    {
                        // The clip is restored so the pages themselves can be drawn.
                        e.Graphics.Clip = clip;
                    }
                    for (int i = 0; i < pageRects.Length; i++)
                    {
                        // Same bound as the first loop, so empty cells are skipped.
                        if (i + StartPage < _pageInfo.Length)
                        {
                            Rectangle rc = pageRects[i];
                            //un rectangle sur chaque page, ensuite remplie la page en blanc
                            if (_Border)
                            {
                                e.Graphics.DrawRectangle(Pens.Black, rc);
                                // The fill and image go one pixel inside the outline.
                                rc.Inflate(-1, -1);
                            }
                            e.Graphics.FillRectangle(pageBrush, rc);
                            if (_pageInfo[i + StartPage].Image != null)
                            {
                                // The page image is scaled into the cell rectangle.
                                e.Graphics.DrawImage(_pageInfo[i + StartPage].Image, rc);
                            }
                            if (_Border)
                            {
                                // The inner outline is drawn over the image's edge.
                                e.Graphics.DrawRectangle(Pens.Black, rc);
                            }
                        }
                    }
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.White, ClientRectangle);
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    SolidBrush solidBrush = new SolidBrush(Color.Black);
                    try
                    {
                        // Computation is over, or a message is set: show a message instead of
                        // pages and start nothing.
                        if (_pageInfo != null || _exceptionPrinting != null || _customException != null)
                        {
                            _animTimer.Stop();

                            // A custom message wins over a printing error and over the empty-page
                            // text.
                            if (_customException != null)
                            {
                                e.Graphics.DrawString(_customException.Message, Font, solidBrush, ClientRectangle, stringFormat);
                                base.OnPaint(e);
                                return;
                            }

                            if ( _exceptionPrinting != null)
                            {
                                // Message, stack trace, then each inner exception's message
                                // separated by " : ".
                                string message = _exceptionPrinting.Message + "(" + _exceptionPrinting.StackTrace + ")";
                                for (Exception ie = _exceptionPrinting.InnerException; ie != null; ie = ie.InnerException)
                                    message += " : " + ie.Message;
                                e.Graphics.DrawString(LoadResources.LoadPack.Translate("Une erreur s'est produite !")+"\n"+message, Font, solidBrush, ClientRectangle, stringFormat);
                                base.OnPaint(e);
                                return;
                            }
                            //ICI pages vides
                            e.Graphics.DrawString(LoadResources.LoadPack.Translate("Aucune page à afficher"), Font, solidBrush, ClientRectangle, stringFormat);

                            base.OnPaint(e);
                            return;
                        }


                        // Still computing: the loading image and text appear only after the quiet
                        // period, from the eighth tick.
                        if (_animTimerLoop > _TimerLoopQuietCount)
                        {
                            string strLoad = LoadResources.LoadPack.Translate("Calcul du rendu en cours, veuillez patienter...");
                            if (_document != null)
                                if (_document.PrintController is MyPreviewPrintController)
                                {
                                    int no = (_document.PrintController as MyPreviewPrintController).NoPage;
                                    // The page in progress is shown only once past page 2.
                                    if (no > 2)
                                        strLoad += "\n" + LoadResources.LoadPack.StringFormat("(Génération de la page {0})", no);
                                }
                            SizeF mess = e.Graphics.MeasureString(strLoad, Font, ClientRectangle.Width, stringFormat);

                            // Height of the image, a 4-pixel gap and the text, centred as one
                            // block.
                            int h = (int)mess.Height + _loadingImg.Height + 4;

                            // The image is centred horizontally; the rectangle keeps the client
                            // width so the text below is centred across the whole control.
                            Rectangle rect = new Rectangle(ClientRectangle.X + (ClientRectangle.Width - _loadingImg.Width) / 2, ClientRectangle.Y + (ClientRectangle.Height - h) / 2, ClientRectangle.Width, (int)mess.Height);
                            e.Graphics.DrawImage(_loadingImg, rect.Location);
                            rect.X = ClientRectangle.X;

                            rect.Y += 4 + _loadingImg.Height;

                            e.Graphics.DrawString(strLoad, Font, solidBrush, rect, stringFormat);
                        }

                    }
                    finally
                    {
                        solidBrush.Dispose();
                        stringFormat.Dispose();
                    }
                    // Starts the computation on the first paint that needs one.
                    if (!_pageInfoCalcPending)
                    {
                        _Cancel = false;
                        // Raised before the thread starts, so a paint arriving before the thread
                        // runs cannot start a second one.
                        _pageInfoCalcPending = true;
                        _animTimerLoop = 0;
                        _animTimer.Start();
                        new Thread(new ThreadStart(this.CalculatePageInfo)).Start();
                    }
                }
            }
            finally
            {
                background.Dispose();
                pageBrush.Dispose();
            }
            base.OnPaint(e);
        }

        protected override void OnResize(System.EventArgs eventargs)
        {
            // In auto zoom any resize changes the zoom, so the layout is redone.
            if (_autoZoom)
            {
                InvalidateLayout();
            }
            else
            {
                // With a fixed zoom the grid keeps its size; this repeats the offset of OnPaint
                // and repaints only if the centring or position moved it.
                Point virtualSize = new Point(VirtualSize);
                Point pageSize = PhysicalToPixels(new Point(_imageSize), _screendpi);
                Point offset = new Point(Math.Max(0, (Size.Width - virtualSize.X) / 2), Math.Max(0, (Size.Height - virtualSize.Y) / 2));
                offset.X -= Position.X;
                offset.Y -= Position.Y;
                if (_lastOffset.X != offset.X || _lastOffset.Y != offset.Y)
                {
                    Invalidate();
                }
            }
            base.OnResize(eventargs);
        }

        protected virtual void OnStartPageChanged(EventArgs e)
        {
            EventHandler eventHandler = (EventHandler)this.Events[EVENT_STARTPAGECHANGED];
            if (eventHandler != null)
            {
                // Handlers run later on the UI thread, also when raised from the worker thread in
                // ComputePreview; BeginInvoke needs a window handle.
                BeginInvoke(new EventHandler(eventHandler), new object[] { this, e });
            }
        }

        private static System.Drawing.Point PhysicalToPixels(System.Drawing.Point physical, System.Drawing.Point dpi)
        {
            return new System.Drawing.Point(PhysicalToPixels(physical.X, dpi.X), PhysicalToPixels(physical.Y, dpi.Y));
        }

        private static System.Drawing.Size PhysicalToPixels(System.Drawing.Size physicalSize, System.Drawing.Point dpi)
        {
            return new Size(PhysicalToPixels(physicalSize.Width, dpi.X), PhysicalToPixels(physicalSize.Height, dpi.Y));
        }

        private static int PhysicalToPixels(int physicalSize, int dpi)
        {
            // Integer math truncates: 850 at 96 dpi gives 850 * 96 / 100 = 816 pixels.
            return physicalSize * dpi / 100;
        }

        private static System.Drawing.Point PixelsToPhysical(System.Drawing.Point pixels, System.Drawing.Point dpi)
        {
            return new System.Drawing.Point(PixelsToPhysical(pixels.X, dpi.X), PixelsToPhysical(pixels.Y, dpi.Y));
        }

        private static System.Drawing.Size PixelsToPhysical(System.Drawing.Size pixels, System.Drawing.Point dpi)
        {
            return new Size(PixelsToPhysical(pixels.Width, dpi.X), PixelsToPhysical(pixels.Height, dpi.Y));
        }

        private static int PixelsToPhysical(int pixels, int dpi)
        {
            // Decimal division then rounding: 816 pixels at 96 dpi give 850.
            return (int)Math.Round(pixels * 100 / (decimal)dpi);
        }

        /// <summary>
        /// Clamps the position to the scrollable range, shifts the painted content by the change
        /// and moves both scroll bars; with a virtual width 1000 and a width 400, a requested X of
        /// 700 becomes 600.
        /// </summary>
        private void SetPositionNoInvalidate(Point value)
        {
            Point position = _position;
            _position = value;
            _position.X = Math.Min(_position.X, _virtualSize.Width - Width);
            _position.Y = Math.Min(_position.Y, _virtualSize.Height - Height);
            if (_position.X < 0)
            {
                _position.X = 0;
            }
            if (_position.Y < 0)
            {
                _position.Y = 0;
            }
            Rectangle clientRectangle = ClientRectangle;
            RECT rect = RECT.FromXYWH(clientRectangle.X, clientRectangle.Y, clientRectangle.Width, clientRectangle.Height);
            // The shift is old minus new, so scrolling down moves the content up.
            ScrollWindow(new HandleRef(this, Handle), position.X - _position.X, position.Y - _position.Y, ref rect, ref rect);
            // Bar 0 is horizontal and bar 1 vertical, as SB_HORZ and SB_VERT.
            SetScrollPos(new HandleRef(this, Handle), 0, _position.X, true);
            SetScrollPos(new HandleRef(this, Handle), 1, _position.Y, true);
        }

        /// <summary>
        /// Stores the grid size, re-clamps the position to it, then sets both scroll bar ranges;
        /// the caller must invalidate if it wants a repaint.
        /// </summary>
        internal void SetVirtualSizeNoInvalidate(Size value)
        {
            _virtualSize = value;
            SetPositionNoInvalidate(_position);
            SCROLLINFO scrollinfo = new SCROLLINFO();
            // Mask 3 tells Win32 to use the range and page fields only, keeping the bar's
            // position.
            scrollinfo.fMask = 3;
            scrollinfo.nMin = 0;
            // When the grid is smaller than the control the range equals the page, so the bar has
            // nothing to scroll.
            scrollinfo.nMax = Math.Max(Height, _virtualSize.Height) - 1;
            scrollinfo.nPage = Height;
            SetScrollInfo(new HandleRef(this, Handle), SB_VERT, scrollinfo, true);
            scrollinfo.fMask = 3;
            scrollinfo.nMin = 0;
            scrollinfo.nMax = System.Math.Max(Width, _virtualSize.Width) - 1;
            scrollinfo.nPage = Width;
            SetScrollInfo(new HandleRef(this, Handle), SB_HORZ, scrollinfo, true);
        }

        private void WmKeyDown(ref Message msg)
        {
            // Key code combined with the current modifier keys, used by the switch below.
            Keys keyData = (Keys)(int)msg.WParam | ModifierKeys;
            // With Ctrl held, these key codes step the zoom by 0.1 or reset it to 1. Setting Zoom
            // turns auto zoom off; a step down to zero or below, where the setter throws, is skipped.
            if ((int)msg.WParam == 107 && System.Windows.Forms.Control.ModifierKeys == Keys.Control)
            {
                Zoom += 0.1f;
            }
            if ((int)msg.WParam == 109 && System.Windows.Forms.Control.ModifierKeys == Keys.Control)
            {
                if (Zoom - 0.1f > 0.0)
                    Zoom -= 0.1f;
            }

            if ((int)msg.WParam == 96 && System.Windows.Forms.Control.ModifierKeys == Keys.Control)
            {
                Zoom = 1;
            }

            switch (keyData & Keys.KeyCode)
            {
                default:
                    return;
                // Page Up and Page Down move StartPage by one; the getter clamps the result to the
                // page range.
                case Keys.Prior:
                    StartPage--;
                    return;
                case Keys.Next:
                    StartPage++;
                    return;
                case Keys.End:
                    if ((keyData & Keys.Modifiers) != Keys.Control)
                    {
                        return;
                    }
                    if (_pageInfo != null)
                    {
                        // Ctrl+End asks for the page count, which the getter clamps to the last
                        // full grid: with 10 pages in a 2 x 2 grid it returns 6.
                        StartPage = _pageInfo.Length;
                    }
                    return;
                case Keys.Home:
                    if ((keyData & Keys.Modifiers) != Keys.Control)
                    {
                        return;
                    }
                    StartPage = 0;
                    return;
            }
        }

        private void WmHScroll(ref Message m)
        {
            // A non-zero LParam means the message comes from a scroll bar control, not this
            // window's own bar, so default handling gets it.
            if (m.LParam != IntPtr.Zero)
            {
                base.WndProc(ref m);
            }
            else
            {
                Point position = _position;
                // Up to the grid width, or the control width when larger; the Position setter
                // clamps further.
                int maxPos = Math.Max(Width, _virtualSize.Width);
                position.X = AdjustScroll(m, _position.X, maxPos);
                Position = position;
            }
        }

        private void WmVScroll(ref Message m)
        {
            if (m.LParam != IntPtr.Zero)
            {
                base.WndProc(ref m);
            }
            else
            {
                Point position = _position;
                int maxPos = Math.Max(Height, _virtualSize.Height);
                position.Y = AdjustScroll(m, _position.Y, maxPos);
                Position = position;
            }
        }

        /// <summary>
        /// action flechee directionnelle du clavier
        /// </summary>
        /// <param name="delta"></param>
        public void Scroll(Point delta)
        {
            Point point = _position;
            int wide = Math.Max(Width, _virtualSize.Width);
            int high = Math.Max(Height, _virtualSize.Height);
            if (point.X + delta.X <= 0)
                point.X = 0;
            else if (point.X + delta.X >= wide)
                point.X = wide;
            else point.X += delta.X;

            if (point.Y + delta.Y <= 0)
                point.Y = 0;
            else if (point.Y + delta.Y >= high)
                point.Y = high;
            else point.Y += delta.Y;
            Position = point;
        }

        /// <summary>
        /// renvoi true si la preview est en bas de page
        /// </summary>
        /// <returns></returns>
        public bool IsAtBottom()
        {
            // True once the visible area reaches the grid's bottom edge; also true when the whole
            // grid fits.
            return ((_virtualSize.Height <= _position.Y + Height) ? true : false);
        }

        /// <summary>
        /// renvoi true si la preview est en haut de page
        /// </summary>
        /// <returns></returns>
        public bool IsAtTop()
        {
            return ((_position.Y == 0) ? true : false);
        }

        /// <summary>
        /// scroll la preview en bas
        /// </summary>
        public void ScrollAtBottom()
        {
            // Asks for the grid height; the Position setter clamps it to the last scrollable
            // position, and X goes back to 0.
            Position = new Point(0, _virtualSize.Height);
        }

        /// <summary>
        /// scroll la preview en haut
        /// </summary>
        public void ScrollAtTop()
        {
            Position = new Point(0, 0);
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected override void WndProc(ref Message m)
        {
            // Key down, horizontal scroll and vertical scroll messages are handled here without
            // reaching the base control.
            switch (m.Msg)
            {
                case 0x100:
                    WmKeyDown(ref m);
                    return;
                case 0x114:
                    WmHScroll(ref m);
                    return;
                case 0x115:
                    WmVScroll(ref m);
                    return;
            }
            base.WndProc(ref m);
        }
        #endregion
        #region public properties

        [DefaultValue(true)]
        public bool AutoZoom
        {
            get
            {
                return _autoZoom;
            }
            set
            {
                // Turning auto zoom on recomputes the zoom at the next layout.
                _autoZoom = value;
                InvalidateLayout();
            }
        }

        [DefaultValue(EnumAutoZoomMode.FitAll)]
        public EnumAutoZoomMode AutoZoomMode
        {
            get
            {
                return _autoZoomMode;
            }
            set
            {
                _autoZoomMode = value;
                InvalidateLayout();
            }
        }

        [DefaultValue(1)]
        public int Columns
        {
            get
            {
                return _columns;
            }
            set
            {
                // Takes effect at the next paint through ComputeLayout.
                _columns = value;
                InvalidateLayout();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Both scroll bars are always present; ComputeLayout adds the vertical bar width
                // back when fitting the width.
                createParams.Style |= WS_VSCROLL;
                createParams.Style |= WS_HSCROLL;
                return createParams;
            }
        }

        [DefaultValue((string)null)]
        public PrintDocument Document
        {
            get
            {
                return _document;
            }
            set
            {
                // A new document drops the current pages and errors and starts a new computation
                // at the next paint.
                _document = value;
                InvalidatePreview();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private Point Position
        {
            get
            {
                return _position;
            }
            set
            {
                // Clamps the value and scrolls the window at once, even without a repaint.
                SetPositionNoInvalidate(value);
            }
        }

        [DefaultValue(1)]
        public int Rows
        {
            get
            {
                return _rows;
            }
            set
            {
                _rows = value;
                InvalidateLayout();
            }
        }

        [DefaultValue(0)]
        public int StartPage
        {
            get
            {
                // Clamped so the last grid is full: 10 pages in a 2 x 2 grid allow at most 6, and
                // never less than 0.
                int startPage = _startPage;
                if (_pageInfo != null)
                {
                    startPage = Math.Min(startPage, _pageInfo.Length - _rows * _columns);
                }
                return Math.Max(startPage, 0);
            }
            set
            {
                // Compared with the raw requested value, not the clamped one returned by the
                // getter.
                if (value != _startPage)
                {
                    _startPage = value;
                    InvalidateLayout();
                    OnStartPageChanged(EventArgs.Empty);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        [DefaultValue(false)]
        public bool UseAntiAlias
        {
            get { return _antiAlias; }
            // Read only when ComputePreview creates its controller, so it applies to the next
            // computation.
            set { _antiAlias = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private Size VirtualSize
        {
            get
            {
                return _virtualSize;
            }
            set
            {
                // Unlike SetVirtualSizeNoInvalidate, the setter also repaints.
                SetVirtualSizeNoInvalidate(value);
                Invalidate();
            }
        }

        public double Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                // Zero or a negative value throws; any valid value turns auto zoom off.
                if (value <= 0.0)
                {
                    throw new ArgumentException("PrintPreviewControlZoomNegative");
                }
                else
                {
                    _autoZoom = false;
                    _zoom = value;
                    InvalidateLayout();
                }
            }
        }

        public bool Border
        {
            get
            {
                return _Border;
            }
            set
            {
                // Does not invalidate; it applies at the next paint.
                _Border = value;
            }
        }

        public Exception CustomException
        {
            get
            {
                return _customException;
            }
            set
            {
                // Does not invalidate; the message shows at the next paint with no page to draw.
                _customException = value;
            }
        }
        #endregion
        #region windows forms

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrintPreviewControl
            // 
            this.Cursor = Cursors.SizeAll;
            this.ResumeLayout(false);

        }
        #endregion
        #region fonctions Windows API
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press starts a drag; the press point is the reference for the first move.
            _Moving = true;
            _LastMousePosition = new Point(e.X, e.Y);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _Moving = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The content follows the mouse: moving it 10 pixels right gives delta X of -10, which
            // scrolls left.
            if (_Moving)
            {
                // A previous point of (0,0) is taken as none, so a drag begun at the top-left
                // pixel skips its first step.
                if (_LastMousePosition.X != 0 || _LastMousePosition.Y != 0)
                {
                    Point delta = new Point(_LastMousePosition.X - e.X, _LastMousePosition.Y - e.Y);
                    Scroll(delta);
                }
                _LastMousePosition = new Point(e.X, e.Y);
            }
            base.OnMouseMove(e);
        }

        #endregion
    }
}
