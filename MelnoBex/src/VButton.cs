/*
 * Draws a WinForms push button entirely by itself and keeps its colours in step with the user's
 * theme. Mouse enter, leave, down and up handlers set two flags and invalidate. OnPaint turns
 * those flags, Enabled, IsDefault and Focused into one state code, paints a background for that
 * code according to FlatStyle and whether a visual style is active, then lays out an optional
 * image and the text. The image comes from the icon pack named by ImageFromIconPack, from
 * ImageList, or from Image, and its placement reserves margins that shrink the text rectangle.
 * Visual-style renderers are static, so every instance shares them once created, and UpdateIU, run
 * by the visibility handler when the button becomes visible, copies the current user's theme
 * colours into ForeColor and BackColor.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TemplateObjet;
using utilitaires;
using MelnoBex.Designers;
using LoadResources;
using Parametre;
using FlatStyle = System.Windows.Forms.FlatStyle;
using ContentAlignment = System.Drawing.ContentAlignment;

#endregion

namespace MelnoBex
{
    /// <summary>
    /// Button subclass whose OnPaint replaces the base drawing; IUpdateIU is satisfied by UpdateIU
    /// at the end of the class.
    /// </summary>
    public class VButton : Button, IUpdateIU
    {
        /// <summary>
        /// Shared by all instances and created lazily in OnPaint, only while
        /// ThemeRoutines.IsThemeActive() returns 1; each one draws one push-button state. Every
        /// path that uses them checks the same condition first, so with no active theme they stay
        /// null and are never touched.
        /// </summary>
        private static VisualStyleRenderer _RendererNormal;
        private static VisualStyleRenderer _RendererDisabled;
        private static VisualStyleRenderer _RendererDefault;
        private static VisualStyleRenderer _RendererHot;
        private static VisualStyleRenderer _RendererPressed;
        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave; OnPaint reads it as the hot state.
        /// </summary>
        protected bool BMouseEnter;
        /// <summary>
        /// Set on MouseDown and cleared on MouseUp; when OnPaint picks the state it outranks hover
        /// and focus, but not a disabled button.
        /// </summary>
        protected bool BMousePress;
        /// <summary>
        /// When false, OnPaint adds NoWrap so the text stays on one line and is cut with an
        /// ellipsis.
        /// </summary>
        protected bool bMultiLineLabel;
        /// <summary>
        /// Icon-pack image name, stored trimmed; null or empty means nothing is loaded from the
        /// pack.
        /// </summary>
        protected string _IconPackImg;
        /// <summary>
        /// Last Visible value seen by TagVisible; it starts false, so the first time the control is
        /// visible counts as a change.
        /// </summary>
        private bool _TagVisible;
        /// <summary>
        /// Size passed to LoadPack.Images along with the name; 32 unless IconSize changes it.
        /// </summary>
        protected int _IconSize = 32;

        #region Proprietes

        /// <summary>
        /// Hides the base FlatStyle from the designer with a read-only view of base.FlatStyle;
        /// OnPaint branches on it, and it can still be set through a Button reference.
        /// </summary>
        [Browsable(false)]
        public new FlatStyle FlatStyle
        {
            get { return base.FlatStyle; }
        }

        /// <summary>
        /// Label sur plusieur lignes
        /// </summary>
        [Category("Apparence"), Browsable(true), Description("Label sur plusieur lignes")]
        public bool MultiLineLabel
        {
            get { return bMultiLineLabel; }
            set
            {
                // The new wrapping mode takes effect on the next paint, which Invalidate requests.
                bMultiLineLabel = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Emplacement de l'icone logiciel/utilisateur
        /// </summary>
        [Browsable(true), Category("Apparence"),
         Editor(typeof (LoadPackImageDesigner), typeof (System.Drawing.Design.UITypeEditor)),
         Description("Image puisée dans l'IconPack"), DefaultValue("")]

        public string ImageFromIconPack
        {
            get { return _IconPackImg; }
            set
            {
                _IconPackImg = value;

                // Null is kept as is; any other name has surrounding spaces removed before OnPaint
                // passes it to LoadPack.Images.
                if (_IconPackImg != null)
                {
                    _IconPackImg = _IconPackImg.Trim();
                }

                // Clearing Image is what makes OnPaint load the new name: it only loads from the
                // pack while Image is null, and outside design mode it caches the result back into
                // Image.
                Image = null;
                Invalidate();
            }
        }

        /// <summary>
        /// Taille de retaillage de l'image puisée dans l'IconPack
        /// </summary>
        [Browsable(true), Category("Apparence"),Description("Taille de retaillage de l'image puisée dans l'IconPack")]
        public int IconSize
        {
            get { return _IconSize; }
            set
            {
                _IconSize = value;
                // Clearing Image forces OnPaint to load the icon-pack image again at the new size
                // instead of reusing the one cached in Image.
                Image = null;
                Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Wires the handlers, then switches painting over to OnPaint.
        /// </summary>
        public VButton()
        {
            InitializeComponent();
            
            // UserPaint hands all drawing to OnPaint; double buffering draws into an off-screen
            // buffer so the background, image and text appear together.
            SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // With ResizeRedraw off, a resize does not by itself invalidate the whole control.
            SetStyle(ControlStyles.ResizeRedraw, false);
        }

        /// <summary>
        /// Subscribes the control to its own events: a visibility change can re-apply the theme,
        /// and the four mouse handlers drive the hot and pressed flags that OnPaint reads.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            VisibleChanged += VButton_VisibleChanged;

            MouseLeave += VButton_MouseLeave;
            MouseDown += VButton_MouseDown;
            MouseUp += VButton_MouseUp;
            MouseEnter += VButton_MouseEnter;

            ResumeLayout(false);
        }

        /// <summary>
        /// Retourne le changement de visibilité du composant
        /// </summary>
        protected bool TagVisible
        {
            // Reading this property records the current Visible value. It returns true only when
            // Visible changed since the previous read and is now true; a change to hidden is
            // recorded but returns false, and a read with no change returns false. Example: hidden
            // then visible gives true, and reading again gives false.
            get
            {
                if (_TagVisible != Visible)
                {
                    _TagVisible = Visible;
                    return Visible;
                }

                return false;
            }
        }

        /// <summary>
        /// Relance le theme de l'interface au moment du VisibleChabged
        /// </summary>
        private void VButton_VisibleChanged(object sender, EventArgs e)
        {
            // Because TagVisible records each change, UpdateIU runs once each time the control
            // becomes visible and not when it is hidden.
            if (TagVisible)
            {
                UpdateIU();
            }
        }

        #region Evenement
        /// <summary>
        /// Procédure de dessin du contrôle
        /// </summary>       
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Renderers are built here, before any drawing, so the themed branches below find them
            // ready.
            if (ThemeRoutines.IsThemeActive() == 1)
            {
                //pour le théme "Clasique" on ne fait pas ce test
                if (_RendererNormal == null)
                {
                    _RendererNormal = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
                }

                if (_RendererDisabled == null)
                {
                    _RendererDisabled = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Disabled);
                }

                if (_RendererDefault == null)
                {
                    _RendererDefault = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Default);
                }

                if (_RendererHot == null)
                {
                    _RendererHot =
                        new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Hot);
                }

                if (_RendererPressed == null)
                {
                    _RendererPressed = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Pressed);
                }
            }

            //enregistrement de l'état du bouton
            int e = 1; //buttonstate normal;

            // The tests are ordered by priority and the first match wins: disabled beats the
            // mouse, pressed beats hover, and the default look shows only when the button is
            // neither hovered nor focused. Focus without hover also maps to hot, so code 2 covers
            // both cases and later branches check Focused to tell them apart.
            if (!Enabled)
                e = 4; //pushbuttonstate:disabled
            else if (BMousePress)
                e = 3; //pushbuttonstate:pressed
            else if (BMouseEnter)
                e = 2; //pushbuttonstate:hot
            else if (IsDefault && !Focused)
                e = 5; //pushbuttonstate:default
            else if (Focused)
                e = 2; //pushbuttonstate:hot

            // Flat style fills the rectangle with BackColor or a shade of it and draws its own
            // black border; visual styles are not used here.
            if (FlatStyle == FlatStyle.Flat)
            {
                switch (e)
                {
                    case 1: //normal
                        // Normal and disabled draw the same: BackColor fill with a 1 px border.
                        // The border rectangle is one pixel smaller because DrawRectangle covers
                        // Width + 1 by Height + 1 pixels.
                        pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
                        pe.Graphics.DrawRectangle(new Pen(Color.Black),
                                                  new Rectangle(DisplayRectangle.X, DisplayRectangle.Y,
                                                                DisplayRectangle.Width - 1,
                                                                DisplayRectangle.Height - 1));
                        break;
                    case 4: //disabled
                        pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
                        pe.Graphics.DrawRectangle(new Pen(Color.Black),
                                                  new Rectangle(DisplayRectangle.X, DisplayRectangle.Y,
                                                                DisplayRectangle.Width - 1,
                                                                DisplayRectangle.Height - 1));
                        break;
                    case 5: //default
                        // Default uses a 2 px pen on a rectangle inset by 1, giving a thicker
                        // frame than normal.
                        pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
                        pe.Graphics.DrawRectangle(new Pen(Color.Black, 2),
                                                  new Rectangle(DisplayRectangle.X + 1, DisplayRectangle.Y + 1,
                                                                DisplayRectangle.Width - 2, DisplayRectangle.Height - 2));
                        break;
                    case 3: //presed
                        // Pressed fills with BackColor passed through Drawsplus.HLS_Transform with
                        // 10, while hot below uses -10, so the two states get different shades.
                        pe.Graphics.FillRectangle(
                            new SolidBrush(Drawsplus.HLS_Transform(BackColor, 10, 0)), DisplayRectangle);
                        pe.Graphics.DrawRectangle(new Pen(Color.Black, 2),
                                                  new Rectangle(DisplayRectangle.X + 1, DisplayRectangle.Y + 1,
                                                                DisplayRectangle.Width - 2, DisplayRectangle.Height - 2));
                        break;
                    case 2: //hot
                        // Code 2 is reached either by hover or by focus; the focused form adds the
                        // thick frame and a dotted focus rectangle inset 4 px, while the
                        // hover-only form keeps the 1 px border.
                        if (Focused)
                        {
                            pe.Graphics.FillRectangle(
                            new SolidBrush(Drawsplus.HLS_Transform(BackColor, -10, 0)), DisplayRectangle);
                            pe.Graphics.DrawRectangle(new Pen(Color.Black, 2),
                                                   new Rectangle(DisplayRectangle.X + 1, DisplayRectangle.Y + 1,
                                                                 DisplayRectangle.Width - 2,
                                                                 DisplayRectangle.Height - 2));
                            ControlPaint.DrawFocusRectangle(pe.Graphics,
                                                        new Rectangle(DisplayRectangle.X + 4, DisplayRectangle.Y + 4,
                                                                   DisplayRectangle.Width - 8, DisplayRectangle.Height - 8),
                                                        ForeColor, BackColor);
                        }
                        else
                        {
                            pe.Graphics.FillRectangle(
                            new SolidBrush(Drawsplus.HLS_Transform(BackColor, -10, 0)), DisplayRectangle);
                            pe.Graphics.DrawRectangle(new Pen(Color.Black),
                                                   new Rectangle(DisplayRectangle.X, DisplayRectangle.Y,
                                                                 DisplayRectangle.Width - 1,
                                                                 DisplayRectangle.Height - 1));
                        }
                        break;
                }
            }
            else if (FlatStyle == FlatStyle.Popup)
            {
                // With an active theme, Popup paints only the parent's background for normal,
                // disabled and default, so the button looks transparent until hovered or pressed;
                // without a theme it falls back to a BackColor fill.
                switch (e)
                {
                    case 1: //normal
                        if (ThemeRoutines.IsThemeActive() == 1)
                        {
                            _RendererNormal.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                        }
                        else
                        {
                            pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
                        }
                        break;
                    case 4: //disabled
                        if (ThemeRoutines.IsThemeActive() == 1)
                        {
                            _RendererDisabled.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                        }
                        else
                        {
                            pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
                        }
                        break;
                    case 5: //default
                        if (ThemeRoutines.IsThemeActive() == 1)
                        {
                            _RendererDefault.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                        }
                        else
                        {
                            pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
                        }
                        break;
                    case 3: //presed
                        // Pressed ignores the theme and draws a flat pushed button with
                        // ControlPaint.
                        ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Flat | ButtonState.Pushed);
                        break;
                    case 2: //hot
                        if (ThemeRoutines.IsThemeActive() == 1)
                        {
                            _RendererHot.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                        }
                        else
                        {
                            pe.Graphics.FillRectangle(new SolidBrush(BackColor), DisplayRectangle);
                        }
                        // Hover adds a raised inner 3D border on top of the background; normal,
                        // disabled and default get no edge in Popup.
                        ControlPaint.DrawBorder3D(pe.Graphics, DisplayRectangle, Border3DStyle.RaisedInner);
                        break;
                }
            }
            else
            {
                // Standard and System styles: with a theme, the state's renderer first paints the
                // parent behind the button, so transparent parts of the themed shape show the
                // parent, then draws the themed button over it.
                if (ThemeRoutines.IsThemeActive() == 1)
                {
                    switch (e)
                    {
                        case 1: //normal
                            _RendererNormal.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                            _RendererNormal.DrawBackground(pe.Graphics, DisplayRectangle);
                            break;
                        case 4: //disabled
                            _RendererDisabled.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                            _RendererDisabled.DrawBackground(pe.Graphics, DisplayRectangle);
                            break;
                        case 5: //default
                            _RendererDefault.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                            _RendererDefault.DrawBackground(pe.Graphics, DisplayRectangle);
                            break;
                        case 3: //presed
                            _RendererPressed.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                            _RendererPressed.DrawBackground(pe.Graphics, DisplayRectangle);
                            break;
                        case 2: //hot
                            _RendererHot.DrawParentBackground(pe.Graphics, DisplayRectangle, this);
                            _RendererHot.DrawBackground(pe.Graphics, DisplayRectangle);
                            break;
                    }
                }
                else
                {
                    // Without a theme, classic ControlPaint buttons are drawn instead.
                    switch (e)
                    {
                        case 1: //normal
                            ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Normal);
                            break;
                        case 4: //disabled
                            ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Inactive);
                            break;
                        case 5: //default
                            // Default is a normal button inset 1 px inside a black 1 px frame.
                            ControlPaint.DrawButton(pe.Graphics, new Rectangle(DisplayRectangle.X + 1,
                                                                               DisplayRectangle.Y + 1,
                                                                               DisplayRectangle.Width - 2,
                                                                               DisplayRectangle.Height - 2),
                                                    ButtonState.Normal);
                            pe.Graphics.DrawRectangle(new Pen(Color.Black),
                                                      new Rectangle(DisplayRectangle.X, DisplayRectangle.Y,
                                                                    DisplayRectangle.Width - 1,
                                                                    DisplayRectangle.Height - 1));
                            break;
                        case 3: //presed
                            ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Pushed);
                            break;
                        case 2: //hot
                            if (Focused) // si le controle est visé par la souris et qu'il a le focus
                            {
                                ControlPaint.DrawButton(pe.Graphics, new Rectangle(DisplayRectangle.X + 1,
                                                                                  DisplayRectangle.Y + 1,
                                                                                  DisplayRectangle.Width - 2,
                                                                                  DisplayRectangle.Height - 2),
                                                       ButtonState.Normal);
                                pe.Graphics.DrawRectangle(new Pen(Color.Black),
                                                      new Rectangle(DisplayRectangle.X, DisplayRectangle.Y,
                                                                    DisplayRectangle.Width - 1,
                                                                    DisplayRectangle.Height - 1));
                            }
                            else
                            {
                                ControlPaint.DrawButton(pe.Graphics, DisplayRectangle, ButtonState.Normal);
                            }
                            // The focus rectangle is drawn for every hot state, including hover
                            // without focus.
                            ControlPaint.DrawFocusRectangle(pe.Graphics,
                                                            new Rectangle(DisplayRectangle.X + 4, DisplayRectangle.Y + 4,
                                                                          DisplayRectangle.Width - 8,
                                                                          DisplayRectangle.Height - 8),
                                                            ForeColor, BackColor);
                            break;
                    }
                }
            }

            // The text format is rebuilt on each paint from MultiLineLabel and TextAlign.
            StringFormat InfoStringAlignement = new StringFormat();

            InfoStringAlignement.Trimming = StringTrimming.EllipsisCharacter;
            // FitBlackBox lets glyphs overhang the layout rectangle instead of being clipped at
            // it; EllipsisCharacter trims text that does not fit.
            InfoStringAlignement.FormatFlags = StringFormatFlags.FitBlackBox;

            if (!bMultiLineLabel)
            {
                // Adds NoWrap to the flags already set, so single-line mode keeps FitBlackBox.
                InfoStringAlignement.FormatFlags = InfoStringAlignement.FormatFlags | StringFormatFlags.NoWrap;
            }

            // Show underlines the character after an ampersand in Text instead of printing the
            // ampersand.
            InfoStringAlignement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

            SolidBrush TextBrush = new SolidBrush(ForeColor);

            // Maps TextAlign onto the format: the vertical part goes to LineAlignment and the
            // horizontal part to Alignment, with Top and Left as Near and Bottom and Right as Far.
            // For example, BottomLeft gives LineAlignment Far and Alignment Near.
            switch (TextAlign)
            {
                case ContentAlignment.BottomCenter:
                    InfoStringAlignement.LineAlignment = StringAlignment.Far;
                    InfoStringAlignement.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    InfoStringAlignement.LineAlignment = StringAlignment.Far;
                    InfoStringAlignement.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomRight:
                    InfoStringAlignement.LineAlignment = StringAlignment.Far;
                    InfoStringAlignement.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    InfoStringAlignement.LineAlignment = StringAlignment.Center;
                    InfoStringAlignement.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    InfoStringAlignement.LineAlignment = StringAlignment.Center;
                    InfoStringAlignement.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleRight:
                    InfoStringAlignement.LineAlignment = StringAlignment.Center;
                    InfoStringAlignement.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.TopCenter:
                    InfoStringAlignement.LineAlignment = StringAlignment.Near;
                    InfoStringAlignement.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    InfoStringAlignement.LineAlignment = StringAlignment.Near;
                    InfoStringAlignement.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    InfoStringAlignement.LineAlignment = StringAlignment.Near;
                    InfoStringAlignement.Alignment = StringAlignment.Far;
                    break;
            }

            // Margins reserved for the image. They stay 0 when there is no image or when the
            // alignment places the image under the text, and they are taken off the text rectangle
            // at the end.
            int LeftMargin = 0;
            int RightMargin = 0;
            int TopMargin = 0;
            int BottomMargin = 0;
            Image BImage = null;

            // The icon pack is consulted only when a name is set and Image is empty, which is the
            // state after ImageFromIconPack or IconSize changes.
            if ((_IconPackImg != null) && (_IconPackImg != "") && Image == null)
            {
                //image demandée dans l'iconpack
                try
                {
                    BImage = LoadPack.Images(_IconPackImg, _IconSize);
                    // Outside design mode the loaded image is stored in Image, so later paints
                    // skip the pack; in design mode Image stays null and the pack is read again on
                    // every paint.
                    if (!Params.DesignMode)
                    {
                        Image = BImage;//affichage de l'image dans le bouton
                    }
                }
                catch
                {
                    // Any failure loads the pack's "Warning" image at the same size instead.
                    BImage = LoadResources.LoadPack.Images("Warning", _IconSize);
                    if (!Params.DesignMode)
                    {
                        Image = BImage; //affichage d'une image par défaut dans le bouton
                    }
                }
            }

            // Source priority: an ImageList with ImageIndex >= 0 replaces the pack image, but an
            // index past the end leaves BImage as it was; otherwise a set Image is used. Outside
            // design mode Image already holds the pack image, so both paths give the same picture.
            if (ImageList != null && ImageIndex >= 0)
            {
                if (ImageIndex < ImageList.Images.Count)
                {
                    BImage = ImageList.Images[ImageIndex];
                }
            }
            else if (Image != null)
            {
                BImage = Image;
            }

         
            // Gap of 3 px between the image and the edges; tab is that gap on both sides, so a
            // square image box is Height - 6 on a side.
            int MargeImageText = 3; //marge
            int tab = MargeImageText * 2; //2 fois marge

            // In most alignments the box is a square of side Height - 6, and the margin is the
            // smaller of that side and the image width. Example for MiddleLeft with
            // DisplayRectangle (0, 0, 100, 30) and a 32 px image: tab = 6, LeftMargin =
            // Math.Min(24, 32) = 24, and the box is (3, 3, 24, 24).
            if (BImage != null) // si le contrôle dispose d'une image
            {
                Rectangle BRectangle = new Rectangle();
                ImageAttributes BImageAttributes = new ImageAttributes();

                switch (ImageAlign)
                {
                    case ContentAlignment.BottomCenter:
                        // The top and bottom margins use Height - 3 rather than Height - 6. With
                        // Height 30 and a 32 px image the text loses 27 px of height. Here the
                        // image box is as tall as that margin and sits in it, above the bottom edge.
                        BottomMargin = Math.Min(DisplayRectangle.Height - MargeImageText, BImage.Width);
                        BRectangle = new Rectangle(DisplayRectangle.Left + (DisplayRectangle.Width - DisplayRectangle.Height)/2 + MargeImageText,
                                                   DisplayRectangle.Top + DisplayRectangle.Height - MargeImageText - BottomMargin, DisplayRectangle.Height - tab,
                                                   BottomMargin);
                        break;
                    case ContentAlignment.MiddleCenter:
                        // Centred horizontally: Left + 3 + (Width - Height) / 2 plus half the box
                        // side, (Height - 6) / 2, equals Width / 2. For 100 x 30, X = 3 + 35 = 38
                        // and the 24 px box is centred on 50. No margin is reserved, so the text
                        // is drawn over the image.
                        BRectangle = new Rectangle(DisplayRectangle.Left + 3 + (DisplayRectangle.Width - DisplayRectangle.Height) / 2,
                                                   DisplayRectangle.Top + MargeImageText, DisplayRectangle.Height - tab,
                                                   DisplayRectangle.Height - tab);
                        break;
                    case ContentAlignment.TopCenter:
                        // TopCenter reserves a top strip so the text starts below it, while the
                        // box keeps the MiddleCenter placement with its top edge at Top + 3.
                        TopMargin = Math.Min(DisplayRectangle.Height - MargeImageText, BImage.Width);
                        BRectangle = new Rectangle(DisplayRectangle.Left + 3 + (DisplayRectangle.Width - DisplayRectangle.Height) / 2,
                                                   DisplayRectangle.Top + MargeImageText, DisplayRectangle.Height - tab,
                                                   DisplayRectangle.Height - tab);
                        break;
                    case ContentAlignment.BottomLeft:
                        // BottomLeft reserves the same margin as MiddleLeft but places the box 4
                        // px from the top and left instead of 3.
                        LeftMargin = Math.Min(DisplayRectangle.Height - 3*2, BImage.Width);
                        BRectangle = new Rectangle(DisplayRectangle.Left + 4, DisplayRectangle.Top + 4, DisplayRectangle.Height - tab, DisplayRectangle.Height - tab);
                        break;
                    case ContentAlignment.MiddleLeft:
                        // MiddleLeft and TopLeft share one layout: a box that fills the height
                        // less the gaps, with the image centred in it.
                        LeftMargin = Math.Min(DisplayRectangle.Height - tab, BImage.Width);
                        BRectangle = new Rectangle(DisplayRectangle.Left + MargeImageText, DisplayRectangle.Top + MargeImageText,
                                                   DisplayRectangle.Height - tab, DisplayRectangle.Height - tab);
                        break;
                    case ContentAlignment.TopLeft:
                        LeftMargin = Math.Min(DisplayRectangle.Height - tab, BImage.Width);
                        BRectangle = new Rectangle(DisplayRectangle.Left + MargeImageText, DisplayRectangle.Top + MargeImageText,
                                                   DisplayRectangle.Height - tab, DisplayRectangle.Height - tab);
                        break;
                    case ContentAlignment.BottomRight:

                        RightMargin = Math.Min(DisplayRectangle.Height - 3*2, BImage.Width);
                        // Right alignments put the box's left edge RightMargin + 3 px in from the
                        // right edge. With 100 x 30 and a 32 px image, RightMargin = 24, so X =
                        // 100 - 3 - 24 = 73 and the box spans 73 to 97.
                        BRectangle = new Rectangle(DisplayRectangle.Left + DisplayRectangle.Width - MargeImageText - RightMargin,
                                                   DisplayRectangle.Top + MargeImageText, DisplayRectangle.Height - tab,
                                                   DisplayRectangle.Height - tab);
                        break;
                    case ContentAlignment.MiddleRight:

                        RightMargin = Math.Min(DisplayRectangle.Height - tab, BImage.Width);
                        BRectangle = new Rectangle(DisplayRectangle.Left + DisplayRectangle.Width - MargeImageText - RightMargin,
                                                   DisplayRectangle.Top + MargeImageText, DisplayRectangle.Height - tab,
                                                   DisplayRectangle.Height - tab);
                        break;
                    case ContentAlignment.TopRight:

                        RightMargin = Math.Min(DisplayRectangle.Height - tab, BImage.Width);
                        BRectangle = new Rectangle(DisplayRectangle.Left + DisplayRectangle.Width - MargeImageText - RightMargin,
                                                   DisplayRectangle.Top + MargeImageText, DisplayRectangle.Height - tab,
                                                   DisplayRectangle.Height - tab);
                        break;
                }

                // Source rectangle of the same size as the box, centred in the image, so the image
                // is drawn at 1:1 and cropped rather than scaled. A 32 x 32 image in a 24 x 24 box
                // gives (4, 4, 24, 24), its middle 24 px.
                Rectangle ImageRectangle = new Rectangle((BImage.Width - BRectangle.Width)/2,
                                                         (BImage.Height - BRectangle.Height)/2, BRectangle.Width,
                                                         BRectangle.Height);

                // For a disabled button Drawsplus.CalculDisable fills the attributes passed to
                // DrawImage, with GrayText as its colour argument; when enabled they are left
                // empty.
                if (!Enabled) // bouton desactivé
                {
                    Drawsplus.CalculDisable(ref BImageAttributes, SystemColors.GrayText);
                }

                pe.Graphics.DrawImage(BImage, BRectangle, ImageRectangle.X, ImageRectangle.Y, ImageRectangle.Width,
                                      ImageRectangle.Height, GraphicsUnit.Pixel, BImageAttributes);
            }

            // Text area: 2 px inset on each side, minus whatever margins the image layout
            // reserved. For MiddleLeft at (0, 0, 100, 30) with LeftMargin 24 it is (26, 2, 72,
            // 26).
            var ARectangle = new Rectangle(DisplayRectangle.Left + 2 + LeftMargin, DisplayRectangle.Top + 2 + TopMargin,
                                           DisplayRectangle.Width - 4 - LeftMargin - RightMargin,
                                           DisplayRectangle.Height - 4 - TopMargin - BottomMargin);
                //zone d'ecriture en fonction de l'alignement demandée

            if (Enabled)
            {
                // TextBrush uses ForeColor, which UpdateIU sets from the theme.
                pe.Graphics.DrawString(Text, Font, TextBrush, ARectangle, InfoStringAlignement);
            }
            else
            {
                // Disabled text is drawn in GrayText by ControlPaint.DrawStringDisabled, with the
                // same rectangle and format, rather than in ForeColor.
                ControlPaint.DrawStringDisabled(pe.Graphics, Text, Font, SystemColors.GrayText, ARectangle,
                                                InfoStringAlignement);
            }
        }

        #endregion

        #region MouseEvent

        /// <summary>
        /// Survol du composant
        /// </summary>
        private void VButton_MouseEnter(object sender, EventArgs e)
        {
            // Each mouse handler only flips its flag and invalidates; OnPaint recomputes the state
            // from the flags on the next paint.
            BMouseEnter = true;
            Invalidate();
        }

        /// <summary>
        /// Le composant n'est plus survolé
        /// </summary>
        private void VButton_MouseLeave(object sender, EventArgs e)
        {
            BMouseEnter = false;
            Invalidate();
        }

        /// <summary>
        /// bouton souris relaché
        /// </summary>
        private void VButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse clears the pressed look even after the pointer has left the
            // control; hover is tracked separately.
            BMousePress = false;
            Invalidate();
        }

        /// <summary>
        /// bouton de souris appuyé
        /// </summary>
        private void VButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed is set for any mouse button, not only the left one.
            BMousePress = true;
            Invalidate();
        }

        /// <summary>
        /// Déclenche l'evenement click du bouton
        /// </summary>
        public void PerformClick()
        {
            // Calls OnClick directly, so Click handlers run with no check of Enabled or
            // visibility. Having neither override nor new, it replaces Button.PerformClick only
            // for callers that hold a VButton reference.
            OnClick(EventArgs.Empty);
        }

        #endregion

        #region Mise a jour des couleurs du contrôle

        /// <summary>
        /// Implements IUpdateIU; the visibility handler also calls it each time the control becomes
        /// visible.
        /// </summary>
        public virtual void UpdateIU()
        {
            // In design mode the theme colours are not applied, so ForeColor and BackColor keep
            // their current values.
            if (Params.DesignMode)
            {
                return;
            }

            // Colours come from the current user's theme. Setting these Control properties makes
            // the button repaint with them.
            ForeColor = CurrentUser.Params.Theme.ParamsCouleurText; // couleur du texte
            BackColor = CurrentUser.Params.Theme.ParamsCouleurfond1; // couleur de fond
        }

        #endregion
    }
}
