/*
 * Draws a group header that sits above a run of BColumnHeader columns in a BListView, and lets the
 * user resize or reorder that whole group. Painting goes through CalBuffPaint into an off-screen
 * bitmap: a themed or classic button background for the normal, hot or pressed state, then an
 * optional image, aligned text and a tooltip. The right-docked splitter resizes the group.
 * MouseDown records each child column's share of the total width, and each MouseMove spreads the
 * new group width over the visible children in those shares. Dragging the header body snapshots it
 * into _Mask and shares that bitmap with sibling headers, which draw it half-transparent under the
 * cursor inside DoDragDrop. A drop rewrites the dragged group's PosIndex values and the list
 * re-sorts its columns.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using utilitaires;
#endregion

namespace Listes
{
    /// <summary>
    /// Hosted in a BPanel whose own parent is the BListView; List, Index and the splitter handlers
    /// cast Parent and Parent.Parent directly, so the control must be placed before those members
    /// are used.
    /// </summary>
    [DesignTimeVisible(false)]
    internal class SupColumnHeader : Control
    {
        #region Champs

        /// <summary>
        /// Smallest width in pixels given to a child column during a splitter resize; each visible
        /// child also adds this amount to _MimalWidth.
        /// </summary>
        private const int MinTaille = 15;
        /// <summary>
        /// Last nonzero width, kept by SupColumnHeader_SizeChanged; a width of 0 is never recorded,
        /// so the value survives the control being collapsed.
        /// </summary>
        internal int _SauvWidth = 40;

        /// <summary>
        /// Offsets added to DisplayRectangle before the image and text are laid out; Width and
        /// Height are added too, so negative values shrink the drawing area.
        /// </summary>
        private Rectangle _MargeColumn = new Rectangle();
        /// <summary>
        /// Extra tooltip line appended after any truncated text; empty means nothing is added.
        /// </summary>
        private string _InfoToolTip = "";
        private string _IInfoToolTip = "";

        #endregion Champs

        #region Propriétés
        /// <summary>
        /// Receives the group's new width in Taille on every splitter resize step.
        /// </summary>
        internal BListView._SupEnteteInfo SupEnteteInfo;

        /// <summary>
        /// When true, the drag snapshot holds only this header; when false it also includes the
        /// child column headers drawn underneath it.
        /// </summary>
        public bool Unique
        {
            get
            {
                return _Unique;
            }
            set
            {
                _Unique = value;
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the grandparent is not a BListView.
        /// </summary>
        private BListView List
        {
            get
            {
                return (BListView)Parent.Parent;
            }
        }

        /// <summary>
        /// Clearing the shares makes the next splitter MouseDown find a count mismatch and
        /// recompute them for the new columns.
        /// </summary>
        public List<BColumnHeader> BColumnHeaders
        {
            get
            {
                return _BColumnHeaders;
            }
            set
            {
                _BColumnHeaders = value;
                _Taille_Relative.Clear();
            }
        }

        public Rectangle MargeColumn
        {
            get
            {
                return _MargeColumn;
            }
            set
            {
                _MargeColumn = value;
            }
        }

        /// <summary>
        /// Appended to the tooltip before IInfoToolTip, each on its own line.
        /// </summary>
        public string InfoToolTip
        {
            get
            {
                return _InfoToolTip;
            }
            set
            {
                _InfoToolTip = value;
            }
        }

        public string IInfoToolTip
        {
            get
            {
                return _IInfoToolTip;
            }
            set
            {
                _IInfoToolTip = value;
            }
        }

        #region Visuel
        /// <summary>
        /// When false the header shows no hot look on hover and SupColumnHeader_Click raises no
        /// HeaderClickColumn; the pressed look still appears.
        /// </summary>
        [Browsable(true), Category("Comportement"), Description("Retourne ou définit si le control est this._Cliquable"), DefaultValue(true)]
        public bool Cliquable
        {
            get
            {
                return _Cliquable;
            }
            set
            {
                _Cliquable = value;
            }
        }

        /// <summary>
        /// Chooses between NoWrap and LineLimit in the StringFormat built by CalBuffPaint.
        /// </summary>
        [Browsable(true), Category("Apparence"), Description("Retourne ou définit si le texte retourne à la ligne si la largeur est trop petite"), DefaultValue(false)]
        public bool ReturnLigne
        {
            get
            {
                return _ReturnLigne;
            }
            set
            {
                _ReturnLigne = value;
            }
        }

        /// <summary>
        /// The ImageList and ImageIndex pair takes priority over Image; if the list is set and the
        /// index is at least 0 but out of range, no image is drawn at all and there is no fallback
        /// to Image.
        /// </summary>
        [Browsable(true), Category("Apparence"), Description("Liste des images affiché par le control"), DefaultValue(null)]
        public ImageList ImageList
        {
            get
            {
                return _ImageList;
            }
            set
            {
                _ImageList = value;
            }
        }

        [Browsable(true), Category("Apparence"), Description("Retourne ou définit l'index de l'image affiché"), DefaultValue(-1)]
        public int ImageIndex
        {
            get
            {
                return _ImageIndex;
            }
            set
            {
                _ImageIndex = value;
            }
        }

        /// <summary>
        /// Used only when the ImageList/ImageIndex pair is not selected.
        /// </summary>
        [Browsable(true), Category("Apparence"), Description("Image en direct"), DefaultValue(null)]
        public Image Image
        {
            get
            {
                return _Image;
            }
            set
            {
                _Image = value;
            }
        }

        /// <summary>
        /// When true, painting keeps the normal state and skips image, text and tooltip, the body
        /// cannot start a drag and drops are ignored; the setter also hides the splitter so the
        /// group cannot be resized.
        /// </summary>
        [Browsable(true), Category("Apparence"), Description("Désactive toutes les gestions graphiques"), DefaultValue(false)]
        public bool BoisMort
        {
            get
            {
                return _BoisMort;
            }
            set
            {
                _BoisMort = value;
                if (_BoisMort)
                {
                    bSplitter1.Visible = false;
                    BringToFront();
                }
                else
                {
                    bSplitter1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Derived from this header's position in List._SupColumns, so it is -1 while the header is
        /// not in that list; assignments are discarded.
        /// </summary>
        [Browsable(true), Category("Comportement"), Description("Position de la colonne")]
        public int Index
        {
            get
            {
                return ((BListView)Parent.Parent)._SupColumns.IndexOf(this);
            }
            set
            {

            }
        }

        /// <summary>
        /// Mapped in CalBuffPaint to a StringFormat LineAlignment (vertical) and Alignment
        /// (horizontal).
        /// </summary>
        [Browsable(true), Category("Apparence"), Description("Retourne ou définit l'alignement du texte dans le contrôle"), DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlign
        {
            get
            {
                return _TextAlign;
            }
            set
            {
                _TextAlign = value;
            }
        }

        /// <summary>
        /// Picks both where the image is drawn and which side of the text rectangle is reserved for
        /// it.
        /// </summary>
        [Browsable(true), Category("Apparence"), Description("Retourne ou définit l'alignement de l'image"), DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment ImageAlign
        {
            get
            {
                return _ImageAlign;
            }
            set
            {
                _ImageAlign = value;
            }
        }

        /// <summary>
        /// A null or blank name leaves _Image untouched; in design mode the image is cleared and
        /// loaded later by CalBuffPaint, at run time it is loaded at once.
        /// </summary>
        [Browsable(true), Category("Apparence"), Description("Retourne ou définit le nom de l'image dans l'iconepack"), DefaultValue("")]
        public string IconPackImg
        {
            get
            {
                return _IconPackImg;
            }
            set
            {
                _IconPackImg = value;
                if (_IconPackImg != null && _IconPackImg.Trim() != "")
                {
                    if (Parametre.Params.DesignMode)
                    {
                        _Image = null;
                        Invalidate(ClientRectangle, true);
                    }
                    else
                    {
                        _Image = LoadResources.LoadPack.Images(_IconPackImg);
                    }
                }
            }
        }
        #endregion Visuel

        #endregion Propriétés

        #region Variables
        /// <summary>
        /// -1 means no image is taken from ImageList.
        /// </summary>
        private int _ImageIndex = -1;
        private ContentAlignment _TextAlign = ContentAlignment.MiddleLeft;
        private ContentAlignment _ImageAlign = ContentAlignment.MiddleLeft;
        private List<BColumnHeader> _BColumnHeaders = new List<BColumnHeader>();
        /// <summary>
        /// Each child column's fraction of the group's total width, index-aligned with
        /// _BColumnHeaders and filled on splitter MouseDown.
        /// </summary>
        private List<decimal> _Taille_Relative = new List<decimal>();
        /// <summary>
        /// Cursor x inside the dragged header at drag start; _RePaint subtracts it so the ghost
        /// keeps the same offset from the cursor.
        /// </summary>
        internal int _PostXPrimaire;
        /// <summary>
        /// Drag snapshot, non-null only while a drag is running; it turns on the overlay in
        /// _RePaint and the sibling refresh in GiveFeedback.
        /// </summary>
        internal Bitmap _Mask;

        private bool _Unique;
        private int _OldLeft;
        /// <summary>
        /// Previous body mouse x; 0 means no previous position, which blocks a drag on the first
        /// move.
        /// </summary>
        private int _OldX;
        /// <summary>
        /// True from splitter MouseDown until MouseUp or MouseLeave; only then do splitter moves
        /// resize.
        /// </summary>
        private bool _VSplitMove;
        private bool _BMouseEnter;
        private bool _BMousePress;
        //Visuel
        internal Bitmap _BufferControl;
        private ImageList _ImageList;
        private Image _Image;
        internal bool _BoisMort;
        private bool _ReturnLigne;
        private string _IconPackImg;
        private bool _Cliquable;
        /// <summary>
        /// Sum of MinTaille over visible child columns, computed on splitter MouseDown; with 3
        /// visible columns it is 45 and acts as the snap-to width when the group gets too narrow.
        /// </summary>
        private int _MimalWidth;

        /// <summary>
        /// 5-pixel grip docked to the right edge; its mouse handlers perform the resize.
        /// </summary>
        internal BSplitter bSplitter1;
        private BListView.PHeaderClickColumn _HeaderClickColumn;
        private BListView.PChangeColonneDePlace _ChangeColonneDePlace;
        #endregion Variables


        #region Constructeurs
        ///<summary>
        ///Initializes a new instance of the SupColumnHeader class.
        ///</summary>
        public SupColumnHeader()
        {
            // InitializeComponent creates the splitter but does not add it, so it is added to
            // Controls here.
            InitializeComponent();
            this.Controls.Add(bSplitter1);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // Resizing does not repaint automatically; the splitter move handler calls Invalidate
            // itself.
            this.SetStyle(ControlStyles.ResizeRedraw, false);
            // _BoisMort still holds its default false here, so this takes the visible-splitter
            // branch, matching the BoisMort setter.
            if (_BoisMort)
            {
                bSplitter1.Visible = false;
                this.BringToFront();
            }
            else
            {
                bSplitter1.Visible = true;
            }
        }
        #endregion Constructeurs

        #region InitializeComponent
        /// <summary>
        /// Creates the splitter and wires every mouse and drag handler; AllowDrop lets other
        /// headers be dropped onto this one.
        /// </summary>
        private void InitializeComponent()
        {
            this.bSplitter1 = new BSplitter();
            this.SuspendLayout();
            //
            // bSplitter1
            //
            this.bSplitter1.BackColor = Color.Transparent;
            this.bSplitter1.Dock = DockStyle.Right;
            this.bSplitter1.Location = new Point(17, 17);
            this.bSplitter1.Name = "bSplitter1";
            this.bSplitter1.Size = new Size(5, 10);
            this.bSplitter1.StatusBarHelp = "";
            this.bSplitter1.TabIndex = 0;
            this.bSplitter1.TabStop = false;
            this.bSplitter1.MouseLeave += new EventHandler(this.bSplitter1_MouseLeave);
            this.bSplitter1.MouseDown += new MouseEventHandler(this.bSplitter1_MouseDown);
            this.bSplitter1.MouseMove += new MouseEventHandler(this.bSplitter1_MouseMove);
            this.bSplitter1.MouseUp += new MouseEventHandler(this.bSplitter1_MouseUp);
            //
            // SupColumnHeader
            //
            this.AllowDrop = true;
            this.TabStop = false;
            this.MouseLeave += new EventHandler(this.SupColumnHeader_MouseLeave);
            this.DragOver += new DragEventHandler(this.SupColumnHeader_DragOver);
            this.Click += new EventHandler(this.SupColumnHeader_Click);
            this.MouseDown += new MouseEventHandler(this.SupColumnHeader_MouseDown);
            this.MouseMove += new MouseEventHandler(this.SupColumnHeader_MouseMove);
            this.DragDrop += new DragEventHandler(this.SupColumnHeader_DragDrop);
            this.MouseEnter += new EventHandler(this.SupColumnHeader_MouseEnter);
            this.MouseUp += new MouseEventHandler(this.SupColumnHeader_MouseUp);
            this.GiveFeedback += new GiveFeedbackEventHandler(this.SupColumnHeader_GiveFeedback);
            this.SizeChanged += new EventHandler(this.SupColumnHeader_SizeChanged);
            this.ResumeLayout(false);
        }
        #endregion InitializeComponent

        #region OnPaint
        /// <summary>
        /// Nothing is drawn while List._ImediateModification is false. SupColumnHeader_MouseMove
        /// also calls this with a bitmap's Graphics to take the drag snapshot, so that snapshot is
        /// blank in that state too.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!List._ImediateModification)
            {
                return;
            }
            CalBuffPaint();
            if (_BufferControl != null)
            {
                pe.Graphics.DrawImage(_BufferControl, 0, 0);
            }
        }
        #endregion

        #region CalBuffPaint
        /// <summary>
        /// Allocates a fresh bitmap on every call and leaves it in _BufferControl. A zero-width
        /// control returns early and keeps the previous buffer.
        /// </summary>
        internal void CalBuffPaint()
        {
            Rectangle _ClientRectangleT = DisplayRectangle;
            if (_ClientRectangleT.Width <= 0)
            {
                return;
            }
            _BufferControl = new Bitmap(DisplayRectangle.Width, DisplayRectangle.Height);
            Graphics g = Graphics.FromImage(_BufferControl);
            // 1 = normal, 2 = hot (hover on a clickable header), 3 = pressed; a BoisMort header
            // always stays at 1.
            Int32 State = 1;
            if (!_BoisMort)
            {
                if (_BMousePress)
                {
                    State = 3;
                }
                else if (_BMouseEnter && _Cliquable)
                {
                    State = 2;
                }
            }

            // Uses visual-style header parts when a theme is active, otherwise a classic button
            // drawn with ControlPaint.
            if (ThemeRoutines.IsThemeActive() == 1)
            {
                System.Windows.Forms.VisualStyles.VisualStyleRenderer r = null;
                switch (State)
                {
                    case 1:
                        r = new System.Windows.Forms.VisualStyles.VisualStyleRenderer
                              (System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Normal);
                        break;
                    case 3:
                        r = new System.Windows.Forms.VisualStyles.VisualStyleRenderer
                              (System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Pressed);
                        break;
                    case 2:
                        r = new System.Windows.Forms.VisualStyles.VisualStyleRenderer
                              (System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Hot);
                        break;
                }
                // r is never null here because State can only be 1, 2 or 3.
                r.DrawBackground(g, DisplayRectangle);
            }
            else
            {
                if (State == 3)
                {
                    System.Windows.Forms.ControlPaint.DrawButton(g, DisplayRectangle, ButtonState.Pushed);
                }
                else if (State == 2)
                {
                    System.Windows.Forms.ControlPaint.DrawButton(g, DisplayRectangle, ButtonState.Flat);
                }
                else
                {
                    System.Windows.Forms.ControlPaint.DrawButton(g, DisplayRectangle, ButtonState.Normal);
                }
            }
            if (!_BoisMort)
            {
                var Fmt = new StringFormat();
                Fmt.Trimming = StringTrimming.EllipsisCharacter;

                if (!_ReturnLigne)
                {
                    // Without wrapping, text that does not fit is cut with an ellipsis, and
                    // MeasureString below then reports fewer characters fitted.
                    Fmt.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
                }
                else
                {
                    Fmt.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
                }
                // An ampersand in Text underlines the next character instead of being shown.
                Fmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                var br = new SolidBrush(ForeColor);

                switch (_TextAlign)
                {
                    case ContentAlignment.BottomCenter:
                        Fmt.LineAlignment = StringAlignment.Far;
                        Fmt.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomLeft:
                        Fmt.LineAlignment = StringAlignment.Far;
                        Fmt.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomRight:
                        Fmt.LineAlignment = StringAlignment.Far;
                        Fmt.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleCenter:
                        Fmt.LineAlignment = StringAlignment.Center;
                        Fmt.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleLeft:
                        Fmt.LineAlignment = StringAlignment.Center;
                        Fmt.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleRight:
                        Fmt.LineAlignment = StringAlignment.Center;
                        Fmt.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.TopCenter:
                        Fmt.LineAlignment = StringAlignment.Near;
                        Fmt.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopLeft:
                        Fmt.LineAlignment = StringAlignment.Near;
                        Fmt.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        Fmt.LineAlignment = StringAlignment.Near;
                        Fmt.Alignment = StringAlignment.Far;
                        break;
                }

                int OffsetLeft = 0, OffsetRight = 0, OffsetTop = 0, OffsetBottom = 0;

                // Gestion de l'image seule
                Image im = null;
                // Image source order: ImageList entry, then Image, then, in design mode only, the
                // icon pack.
                if (_ImageList != null && _ImageIndex >= 0)
                {
                    if (_ImageIndex < _ImageList.Images.Count)
                    {
                        im = (Bitmap)_ImageList.Images[_ImageIndex];
                    }
                }
                else if (_Image != null)
                {
                    im = (Bitmap)_Image;
                }
                else if ((Parametre.Params.DesignMode) && (_IconPackImg != null && _IconPackImg.Trim() != ""))
                {
                    im = (Bitmap)LoadResources.LoadPack.Images(_IconPackImg);
                    // A name missing from the pack is cleared, so later paints do not look it up
                    // again.
                    if (im == null)
                    {
                        _IconPackImg = "";
                    }
                }
                Rectangle Brect = DisplayRectangle;
                Brect.X += _MargeColumn.X;
                Brect.Y += _MargeColumn.Y;
                Brect.Width += _MargeColumn.Width;
                Brect.Height += _MargeColumn.Height;
                // The destination is a square of side Brect.Height - 8 inset by 4 px, and the
                // source crop is a square of side Brect.Height - 4. With a height of 24 and a 16
                // px image aligned MiddleLeft, the image is drawn 16x16 at Left+4, and OffsetLeft
                // = min(16, 16) = 16 pushes the text 16 px right. MiddleCenter reserves no offset,
                // so the text is laid over the image.
                if (im != null)
                {
                    Rectangle RectSrc = new System.Drawing.Rectangle();
                    Rectangle RectDest = new System.Drawing.Rectangle();

                    var Iattr = new System.Drawing.Imaging.ImageAttributes();
                    Point[] PointSrc = new Point[3];

                    switch (_ImageAlign)
                    {
                        case ContentAlignment.BottomCenter:
                            OffsetBottom = Math.Min(Brect.Height - 4, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + 4 + ((Brect.Width - Brect.Height) / 2), Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle((im.Width - (Brect.Height - 4)) / 2, im.Height - (Brect.Height - 4), Brect.Height - 4, Brect.Height - 4);
                            break;
                        case ContentAlignment.MiddleCenter:
                            RectDest = new System.Drawing.Rectangle(Brect.Left + 4 + ((Brect.Width - Brect.Height) / 2), Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle((im.Width - (Brect.Height - 4)) / 2, (im.Height - (Brect.Height - 4)) / 2, Brect.Height - 4, Brect.Height - 4);
                            break;
                        case ContentAlignment.TopCenter:
                            OffsetTop = Math.Min(Brect.Height - 4, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + 4 + ((Brect.Width - Brect.Height) / 2), Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle((im.Width - (Brect.Height - 4)) / 2, 0, Brect.Height - 4, Brect.Height - 4);
                            break;
                        case ContentAlignment.BottomLeft:
                            OffsetLeft = Math.Min(Brect.Height - 8, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + 4, Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle(0, im.Height - (Brect.Height - 4), Brect.Height - 4, Brect.Height - 4);
                            break;
                        case ContentAlignment.MiddleLeft:
                            OffsetLeft = Math.Min(Brect.Height - 8, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + 4, Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle(0, (im.Height - (Brect.Height - 4)) / 2, Brect.Height - 4, Brect.Height - 4);
                            break;
                        case ContentAlignment.TopLeft:
                            OffsetLeft = Math.Min(Brect.Height - 8, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + 4, Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle(0, 0, Brect.Height - 4, Brect.Height - 4);
                            break;

                        case ContentAlignment.BottomRight:
                            OffsetRight = Math.Min(Brect.Height - 8, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + Brect.Width - 4 - OffsetRight, Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle(0, im.Height - (Brect.Height - 4), Brect.Height - 4, Brect.Height - 4);
                            break;
                        case ContentAlignment.MiddleRight:
                            OffsetRight = Math.Min(Brect.Height - 8, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + Brect.Width - 4 - OffsetRight, Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle(0, (im.Height - (Brect.Height - 4)) / 2, Brect.Height - 4, Brect.Height - 4);
                            break;
                        case ContentAlignment.TopRight:
                            OffsetRight = Math.Min(Brect.Height - 8, im.Width);
                            RectDest = new System.Drawing.Rectangle(Brect.Left + Brect.Width - 4 - OffsetRight, Brect.Top + 4, Brect.Height - 8, Brect.Height - 8);
                            RectSrc = new Rectangle(0, 0, Brect.Height - 4, Brect.Height - 4);
                            break;

                    }
                    // si l'image est plus grande en largeur, control la largeur
                    if (im.Width - (Brect.Height - 4) >= 0)
                    {
                        RectSrc = new Rectangle((im.Width - (Brect.Height - 4)) / 2, (im.Height - (Brect.Height - 4)) / 2, Brect.Height - 4, Brect.Height - 4);
                    }

                    // The three points are the upper-left, upper-right and lower-left corners of
                    // the destination, which DrawImage maps to an axis-aligned rectangle.
                    PointSrc[0].X = RectDest.X;
                    PointSrc[0].Y = RectDest.Y;
                    PointSrc[1].X = RectDest.X + RectDest.Width;
                    PointSrc[1].Y = RectDest.Y;
                    PointSrc[2].X = RectDest.X;
                    PointSrc[2].Y = RectDest.Y + RectDest.Height;

                    // A disabled header has its image drawn through attributes prepared by
                    // Drawsplus.CalculDisable with GrayText.
                    if (!Enabled)
                    {
                        Drawsplus.CalculDisable(ref Iattr, SystemColors.GrayText);
                    }
                    g.DrawImage(im, PointSrc, RectSrc, GraphicsUnit.Pixel, Iattr);
                }

                // Test du texte plus long décaler a droite de l'image
                Rectangle Lrect = new Rectangle(Brect.Left + 4 + OffsetLeft, Brect.Top + 2 + OffsetTop, Brect.Width - 8 - OffsetLeft - OffsetRight, Brect.Height - 4 - OffsetTop - OffsetBottom);

                // ChCar is the number of characters that fit in Lrect. Fewer than Text.Length
                // means the text was cut, so the full text goes into the tooltip.
                g.MeasureString(Text, Font, new SizeF(Lrect.Width, Lrect.Height), Fmt, out int ChCar, out int _ntz);
                string StrToolTip = "";
                if (ChCar < Text.Length)
                {
                    StrToolTip = Text;
                }

                if (_InfoToolTip.Length > 0)
                {
                    if (StrToolTip != "")
                    {
                        StrToolTip = StrToolTip + "\n";
                    }
                    StrToolTip = StrToolTip + _InfoToolTip;
                }
                if (_IInfoToolTip.Length > 0)
                {
                    if (StrToolTip != "")
                    {
                        StrToolTip = StrToolTip + "\n";
                    }
                    StrToolTip = StrToolTip + _IInfoToolTip;
                }

                // With nothing else to show, the tooltip falls back to Text itself.
                if (StrToolTip == "")
                {
                    StrToolTip = Text;
                }
                // CalBuffPaint runs on every paint, so the tooltip is reset only when its text has
                // changed.
                if (List._BToolTip.GetToolTip(this) != StrToolTip)
                {
                    List._BToolTip.SetToolTip(this, StrToolTip);
                }
                if (Enabled)
                {
                    g.DrawString(Text, Font, br, Lrect, Fmt);
                }
                else
                {
                    System.Windows.Forms.ControlPaint.DrawStringDisabled(g, Text, Font, SystemColors.GrayText, Lrect, Fmt);
                }
            }
            // Runs even for BoisMort headers, so the drag ghost is drawn over them as well.
            _RePaint(g);
            g.Dispose();
        }
        #endregion

        #region RedessinMouseEnter/Leave
        void SupColumnHeader_MouseEnter(Object sender, System.EventArgs e)
        {
            _BMouseEnter = true;
            Invalidate();
        }

        /// <summary>
        /// Refresh repaints at once so the hot look disappears without waiting for a queued paint.
        /// </summary>
        void SupColumnHeader_MouseLeave(Object sender, System.EventArgs e)
        {
            _BMouseEnter = false;
            Invalidate();
            Refresh();
        }

        void SupColumnHeader_MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _BMousePress = false;
            Invalidate();
        }

        void SupColumnHeader_MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button gives the pressed look; SupColumnHeader_MouseUp clears it for
            // any button.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                _BMousePress = true;
                Invalidate();
            }
        }
        #endregion

        #region Gestion MOVECOLUMN
        /// <summary>
        /// e.X is relative to the splitter. Values above 2 widen the group, 1 and 2 are a dead
        /// zone, and 0 or less narrow it. With Width 100 and e.X = -10, the test gives 100 - 8 = 92
        /// &gt; 15, so Width becomes 90. If the result would not exceed MinTaille, the width snaps
        /// to _MimalWidth.
        /// </summary>
        private void bSplitter1_MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_VSplitMove)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int MDeltaW = e.X;
                    if (MDeltaW > 2)
                    {
                        Width += MDeltaW;
                    }
                    else if (MDeltaW <= 0)
                    {
                        if (Width + (MDeltaW + 2) > MinTaille)
                        {
                            Width += MDeltaW;
                        }
                        else if (Width != _MimalWidth)
                        {
                            Width = _MimalWidth;
                        }
                    }
                    // Every visible column except the one at index _Taille_Relative.Count - 1 gets
                    // (int)(Maxwidth * share), raised to MinTaille. The last one takes the
                    // remainder. At Width 200 with shares 0.5, 0.3, 0.2 the columns get 100, 60
                    // and 40. At Width 40 they get 20, then 15 (12 raised, Maxwidth 37), then 5.
                    int Maxwidth = Width;
                    int newWidth = 0;
                    for (int i = 0; i < _BColumnHeaders.Count; i++)
                    {
                        if (!_BColumnHeaders[i].IsCacher())
                        {
                            if (i != _Taille_Relative.Count - 1)
                            {
                                decimal Mrelatif = _Taille_Relative[i];

                                int w = (int)((decimal)Maxwidth * Mrelatif);
                                // A share that truncates below MinTaille is raised to MinTaille,
                                // and Maxwidth is reduced by the shortfall for the columns
                                // that follow.
                                if (w < MinTaille)
                                {
                                    Maxwidth -= MinTaille - w;
                                    w = MinTaille;
                                }
                                newWidth += w;
                                _BColumnHeaders[i].Control.Width = w;
                            }
                            else
                            {
                                _BColumnHeaders[i].Control.Width = Width - newWidth;
                            }
                        }
                    }
                    // After the children are resized, the new width is stored, the list pages are
                    // refreshed and every child, this header and the list's fixed header controls
                    // are repainted.
                    SupEnteteInfo.Taille = Width;
                    List.RefreshPageList(false);
                    foreach (BColumnHeader c in _BColumnHeaders)
                    {
                        c.Control.Invalidate();
                    }
                    Invalidate();
                    List.benColumnHeader0.Refresh();
                    List.benColumnCheck0.Refresh();
                    Parent.Update();
                }
            }
            _OldLeft = Parent.Left;
        }

        /// <summary>
        /// Shares are recomputed only when their count differs from the column count, so they are
        /// captured once and reused by later drags until BColumnHeaders is reassigned. Widths 60
        /// and 40 give shares 0.6 and 0.4, and hidden columns still count in the total.
        /// </summary>
        private void bSplitter1_MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_Taille_Relative.Count != _BColumnHeaders.Count)
            {
                _Taille_Relative.Clear();
                int MwTotal = 0;
                _MimalWidth = 0;
                foreach (BColumnHeader c in _BColumnHeaders)
                {
                    MwTotal += c.Width;
                    if (!c.IsCacher())
                    {
                        _MimalWidth += MinTaille;
                    }
                }

                if (MwTotal > 0)
                {
                    foreach (BColumnHeader c in _BColumnHeaders)
                    {
                        _Taille_Relative.Add(((decimal)(c.Width) / (decimal)MwTotal));
                    }
                }
            }
            Visible = true;
            _VSplitMove = true;
        }

        /// <summary>
        /// Leaving the grip ends the resize even if the button is still held.
        /// </summary>
        private void bSplitter1_MouseLeave(Object sender, System.EventArgs e)
        {
            this._VSplitMove = false;
        }

        /// <summary>
        /// Ends the resize and recomputes header positions from the current horizontal scroll
        /// value, negated as an offset, then resets the panel's _PosMove to -1.
        /// </summary>
        private void bSplitter1_MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _VSplitMove = false;
            List._DesactiveHeader = false;
            List._CalculPosHeader(-List.bhScrollBar.Value);
            ((BPanel)Parent)._PosMove = -1;
        }
        #endregion Gestion MOVECOLUMN

        #region Déplacement des controles
        /// <summary>
        /// A drag starts only on a left-button move that differs from a nonzero previous x, on a
        /// non-BoisMort header, with List.ColumnMove set. After _OldX is reset to 0 the first move
        /// only records x.
        /// </summary>
        private void SupColumnHeader_MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && !_BoisMort && _OldX != e.X && _OldX != 0 && List.ColumnMove)
            {
                _Mask = null;
                _BMousePress = true;
                Bitmap bmMaster = null;
                // A unique header snapshots just its own height; otherwise the bitmap is
                // TailleSupHeader + TailleHeader tall so the child headers fit below.
                if (_Unique)
                {
                    Rectangle Rtmp1 = DisplayRectangle;
                    bmMaster = new Bitmap(Rtmp1.Width, DisplayRectangle.Height);
                }
                else
                {
                    Rectangle Rtmp = DisplayRectangle;
                    bmMaster = new Bitmap(Rtmp.Width, (List.TailleSupHeader + List.TailleHeader));
                }
                Graphics gfxBmp = Graphics.FromImage(bmMaster);
                gfxBmp.Clear(BackColor);
                this.OnPaint(new PaintEventArgs(gfxBmp, DisplayRectangle));
                // si je ne suis pas unique fusionner les entetes
                if (!_Unique)
                {
                    int Mlx = 0;
                    foreach (BColumnHeader c in _BColumnHeaders)
                    {
                        if (c.ControlHeader.Width != 0 && c.ControlHeader.Height != 0)
                        {
                            var MBmp = new Bitmap(c.ControlHeader.Width, c.ControlHeader.Height);
                            Graphics MGfxBmp = Graphics.FromImage(MBmp);
                            // force l'affichage en onglet
                            c.ControlHeader._BMouseEnter = true;
                            c.ControlHeader.ForceOnPaint(new PaintEventArgs(MGfxBmp, c.ControlHeader.DisplayRectangle));
                            c.ControlHeader._BMouseEnter = false;
                            MGfxBmp.Dispose();
                            gfxBmp.DrawImage(MBmp, new System.Drawing.Rectangle(Mlx, List.TailleSupHeader, c.ControlHeader.Width, c.ControlHeader.Height), 0, 0, c.ControlHeader.Width, c.ControlHeader.Height, GraphicsUnit.Pixel);
                        }
                        Mlx += c.ControlHeader.Width;
                    }
                }
                gfxBmp.Dispose();
                // creer le masque pour corriger les boord bordure droite
                Bitmap bmHeader = null;
                {

                    // bmHeader keeps only the bottom TailleHeader rows of the snapshot, for
                    // sibling column headers that are not BoisMort.
                    Rectangle Rtmp = DisplayRectangle;
                    bmHeader = new Bitmap(Rtmp.Width, List.TailleHeader);
                    Graphics bfxBmp = Graphics.FromImage(bmHeader);
                    bfxBmp.DrawImage(bmMaster, new System.Drawing.Rectangle(0, 0, DisplayRectangle.Width, List.TailleHeader), 0, bmMaster.Height - List.TailleHeader, bmMaster.Width, List.TailleHeader, GraphicsUnit.Pixel);
                    bfxBmp.Dispose();
                    // The same cursor x is given to every sibling so all of them draw the ghost at
                    // one position.
                    Point m = PointToClient(Control.MousePosition);
                    foreach (Control c in Parent.Controls)
                    {
                        if (c is SupColumnHeader)
                        {
                            SupColumnHeader d = c as SupColumnHeader;
                            if (d != null)
                            {
                                {
                                    d._PostXPrimaire = m.X;
                                    d.bSplitter1.Visible = false;
                                    d._Mask = bmMaster;
                                    // In each sibling group only the last column's ControlHeader
                                    // gets _Trait and a back reference to the group; the others
                                    // are cleared, so every group needs at least one column here.
                                    for (int i = 0; i < d.BColumnHeaders.Count - 1; i++)
                                    {
                                        d.BColumnHeaders[i].ControlHeader._Trait = false;
                                        d.BColumnHeaders[i].ControlHeader._RefSubTitre = null;
                                    }
                                    d.BColumnHeaders[d.BColumnHeaders.Count - 1].ControlHeader._Trait = true;
                                    d.BColumnHeaders[d.BColumnHeaders.Count - 1].ControlHeader._RefSubTitre = d;
                                }
                            }
                        }
                        else if (c is BenColumnHeader)
                        {
                            ((BenColumnHeader)c)._PostXPrimaire = m.X;
                            ((BenColumnHeader)c).bSplitter1.Visible = false;
                            if (((BenColumnHeader)c)._BoisMort)
                            {
                                ((BenColumnHeader)c)._Mask = bmMaster;
                            }
                            else
                            {
                                ((BenColumnHeader)c)._Mask = bmHeader;
                            }
                        }
                    }
                    // DoDragDrop does not return until the drop or cancel, carrying this header
                    // and its Index to SupColumnHeader_DragDrop.
                    DragDropEffects MdragResult = DoDragDrop(new DataDragDrop(this, Index), DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
                    // Once the drag is over, splitters are shown again except on BoisMort headers,
                    // and every mask is cleared so the overlay stops.
                    _BMousePress = false;
                    foreach (Control c in Parent.Controls)
                    {

                        if (c is SupColumnHeader)
                        {
                            if (!((SupColumnHeader)c)._BoisMort)
                            {
                                ((SupColumnHeader)c).bSplitter1.Visible = true;
                            }
                            ((SupColumnHeader)c)._Mask = null;
                        }
                        else if (c is BenColumnHeader)
                        {
                            if (!((BenColumnHeader)c)._BoisMort)
                            {
                                ((BenColumnHeader)c).bSplitter1.Visible = true;
                            }
                            ((BenColumnHeader)c)._Mask = null;
                        }
                    }
                    // After a drag the columns are sorted into display order, the header is
                    // resized, ChangeColonneDePlace fires once per child column with that column's
                    // Index, and the list is redrawn.
                    var MCoordPos = new ListColumnHeader.TrieDansLOdreDAffichage();
                    List._Columns.Sort(MCoordPos);
                    List._SizeHeader(0);
                    if (_ChangeColonneDePlace != null)
                    {
                        foreach (BColumnHeader BtmpCol in BColumnHeaders)
                        {
                            _ChangeColonneDePlace.Invoke(this.Parent.Parent, new EventArgsColonneChange(BtmpCol.Index));
                        }
                    }
                    ((BListView)Parent.Parent).Refresh();
                    _OldX = 0;

                }
            }
            // Records x for the next move's comparison; this also overwrites the 0 set just above
            // after a drag.
            _OldX = e.X;
        }


        /// <summary>
        /// Raised on the drag source; while a snapshot exists every sibling is refreshed so the
        /// ghost follows the cursor.
        /// </summary>
        private void SupColumnHeader_GiveFeedback(Object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            if (_Mask != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    c.Refresh();
                }
            }
        }

        /// <summary>
        /// Mold is the dragged group, Mpost this one. A move is accepted for the right half of a
        /// group to the right, the left half of a group to the left, or any group two or more away.
        /// Moving right by two or more onto a left half targets the previous group instead.
        /// </summary>
        internal void SupColumnHeader_DragDrop(Object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataDragDrop)))
            {
                DataDragDrop d = (DataDragDrop)(e.Data.GetData(typeof(DataDragDrop)));
                int Mold = d.Index;
                if (!_BoisMort)
                {
                    int Mpost = Index;
                    SupColumnHeader m = null;
                    m = List._SupColumns[Mpost];
                    if (m != null)
                    {
                        Point pClient = this.PointToClient(Control.MousePosition);
                        if ((pClient.X >= this.Width / 2 && Mpost > Mold) || (pClient.X < this.Width / 2 && Mpost < Mold) || (Math.Abs(Mpost - Mold) >= 2))
                        {
                            if (Mold - Mpost <= -2 && Mpost > 0 && pClient.X < this.Width / 2)
                            {
                                m = List._SupColumns[Mpost - 1];
                            }

                            // Only the dragged group's columns are renumbered. x starts at the
                            // target's first PosIndex, or its last one when the dragged group lies
                            // before the target. Columns not above x get x; higher ones get x, and
                            // x then goes up by one. Dragged 4 and 5 onto a target starting at 0
                            // become 0 and 1.
                            int i = 0;
                            int pg = m.Index;
                            foreach (SupColumnHeader c in List._SupColumns)
                            {
                                if (i == Mold)
                                {
                                    int x;
                                    x = m.BColumnHeaders[0].PosIndex;
                                    if (c.BColumnHeaders[0].PosIndex < x)
                                    {
                                        x = m.BColumnHeaders[m.BColumnHeaders.Count - 1].PosIndex;

                                    }
                                    foreach (BColumnHeader z in c.BColumnHeaders)
                                    {
                                        if (z.PosIndex <= x)
                                        {
                                            z.PosIndex = x;
                                        }
                                        else
                                        {
                                            z.PosIndex = x;
                                            x++;
                                        }

                                        if (List.ColSelect == i)
                                        {
                                            List.ColSelect = z.PosIndex;
                                        }
                                    }
                                    // Selection ends on the dragged group's first column, whatever
                                    // the loop set.
                                    List.ColSelect = c.BColumnHeaders[0].PosIndex;
                                }
                                i++;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only DataDragDrop payloads are accepted, and only as a move.
        /// </summary>
        private void SupColumnHeader_DragOver(Object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataDragDrop)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The matrix halves alpha so the ghost is half transparent. A 2 px navy line marks the
        /// drop point: at the right edge when the cursor is in this group's right half or the next
        /// group's left half, and at the left edge of the first group for its left half. Grabbed at
        /// x = 30 with the cursor now at 100, the ghost's left edge is at 70.
        /// </summary>
        private void _RePaint(Graphics gcontrol)
        {
            if (_Mask != null) // si il y a un glisser le pont de
            {
                float[][] ptsray = { new float[] {1, 0, 0, 0, 0}, new float[] {0, 1, 0, 0, 0}, new float[] {0, 0, 1, 0, 0}, new float[] {0, 0, 0, 0.5F, 0}, new float[] {0, 0, 0, 0, 1} };
                System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsray);
                var imgAttributes = new System.Drawing.Imaging.ImageAttributes();
                imgAttributes.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                gcontrol.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                Point mPC = this.PointToClient(Control.MousePosition);
                var Mpen = new Pen(Color.Navy, 2);
                if (!_BoisMort)
                {
                    int I = List._SupColumns.IndexOf(this);
                    SupColumnHeader VCol = null;
                    if (I + 1 < List._SupColumns.Count)
                    {
                        VCol = List._SupColumns[I + 1];
                    }
                    if (VCol != null)
                    {
                        if (mPC.X >= Width / 2 && mPC.X < Width + VCol.Width / 2)
                        {
                            gcontrol.DrawLine(Mpen, Width - 1, 0, Width - 1, Height);
                        }
                    }
                    else if (mPC.X >= Width / 2)
                    {
                        gcontrol.DrawLine(Mpen, Width - 1, 0, Width - 1, Height);
                    }
                    if (I == 0 && mPC.X < Width / 2)
                    {
                        gcontrol.DrawLine(Mpen, 1, 0, 1, Height);
                    }
                }
                Rectangle r = new Rectangle(mPC.X - _PostXPrimaire, 0, _Mask.Width, _Mask.Height);

                gcontrol.DrawImage(_Mask, r, 0, 0, _Mask.Width, _Mask.Height, GraphicsUnit.Pixel, imgAttributes);
            }
        }

        #endregion Déplacement des controles

        #region Event
        /// <summary>
        /// sender and Index are passed to HeaderClickColumn only when the header is clickable and a
        /// handler is attached.
        /// </summary>
        private void SupColumnHeader_Click(Object sender, EventArgs e)
        {
            if (_Cliquable && _HeaderClickColumn != null)
            {
                _HeaderClickColumn(sender, Index);
            }
        }
        #region HeaderClickColumn
        public event BListView.PHeaderClickColumn HeaderClickColumn
        {
            add
            {
                _HeaderClickColumn += value;
            }
            remove
            {
                _HeaderClickColumn -= value;
            }
        }
        #endregion

        #region ChangeColonneDePlace

        public event BListView.PChangeColonneDePlace ChangeColonneDePlace
        {
            add
            {
                _ChangeColonneDePlace += value;
            }
            remove
            {
                _ChangeColonneDePlace -= value;
            }
        }
        #endregion
        #endregion Event

        /// <summary>
        /// A width of 0 is skipped so _SauvWidth keeps the last visible width.
        /// </summary>
        void SupColumnHeader_SizeChanged(object sender, EventArgs e)
        {
            if (Width != 0)
            {
                _SauvWidth = Width;
            }
        }

        /// <summary>
        /// Goes through the Click handler, so the Cliquable check still applies.
        /// </summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }
    }
}
