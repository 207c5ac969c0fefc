/*
 * Paints one cell of the list onto the supplied Graphics, working through the layers in order:
 * background, text colour and alignment, tree connector lines and expand glyph, check box, style
 * image and border, then either the cell text or the inline editor placed over the cell. The
 * background colour is picked by a chain of assignments to the shared brush _Selb in which each
 * later rule overrides the earlier ones: row parity or cell style first, then selection, then
 * pre-selection, then the edit highlight. RectangleCase is narrowed in place as the tree indent
 * and the check box use up space, so later layers draw only in what is left. The caller's
 * StringFormat and the control's brushes, tooltip, editor controls and flags such as
 * _ForceLoadEdit and _ForceNondouble are changed as side effects, so they carry state from one
 * cell to the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VS = System.Windows.Forms.VisualStyles;
using utilitaires;
using TemplateObjet;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Listes
{
    public partial class BListView : System.Windows.Forms.Control, TemplateObjet.IUpdateIU
    {
        /// <summary>
        /// ligne is the row index. The value -3 takes its own colours (_ColorFondTotal,
        /// _ColorTotal), skips the tree and check box layers, and puts its tooltip on tPanel
        /// instead of bPanel. multiselect makes the row paint as selected even when it is not
        /// _Selected.
        /// </summary>
        internal void _PrintCase(Graphics interGraphics, 
            Rectangle RectangleCase,
            BListViewItem item, BColumnHeader column,
            StringFormat format, int ligne, bool multiselect)
        {
            ContentAlignment calign;
            // Every branch of the style test further down assigns this before the text is
            // measured, drawn or handed to the editor.
            Font mStyle;

            // The cell data is looked up by the column's Index, but column settings in _Columns
            // are looked up by PosIndex. The two numbering schemes are kept apart throughout the
            // method.
            int IndexColonne = column.Index;
            int IndexPosition = column.PosIndex;
            BListViewModule hec = item.data[IndexColonne];

            // A base background is chosen here. Later steps may replace it with the selection,
            // pre-selection or edit colour.
            if (ligne == -3)
                _Selb.Color = _ColorFondTotal;
            else
                if (_UneLigneSur_2)
                {

                    // A cell style applies only when Apparence falls inside _StyleCase. Otherwise
                    // the plain row colours are used.
                    if (_StyleCase.Count > 0 && hec.Apparence < _StyleCase.Count)
                    {
                        if (_StyleCase[hec.Apparence]._ColorStyleDefaut)
                        {
                            // Even rows take _BackColor_ligne1 and odd rows _BackColor_ligne2, so
                            // row 4 gets ligne1 and row 5 gets ligne2. A style flagged
                            // _ColorStyleDefaut keeps this alternation.
                            if ((ligne & 1) == 0)
                                _Selb.Color = _BackColor_ligne1;
                            else
                                _Selb.Color = _BackColor_ligne2;
                        }
                        else
                            _Selb.Color = _StyleCase[hec.Apparence]._BackColor;

                    }
                    else
                    {
                        if ((ligne & 1) == 0)
                            _Selb.Color = _BackColor_ligne1;
                        else
                            _Selb.Color = _BackColor_ligne2;
                    }
                }
                else
                {
                    // With alternation switched off, every row uses _BackColor_ligne2 unless a
                    // style supplies its own _BackColor.
                    if (_StyleCase.Count > 0 && hec.Apparence < _StyleCase.Count)
                    {
                        if (_StyleCase[hec.Apparence]._ColorStyleDefaut)
                            _Selb.Color = _BackColor_ligne2;
                        else _Selb.Color = _StyleCase[hec.Apparence]._BackColor;

                    }
                    else
                        _Selb.Color = _BackColor_ligne2;
                }

            // A selected or multi-selected row changes colour only while _ActiveSelection is on.
            // Without focus and without _HyperSelection it uses an HLS_Transform of
            // _ColorSelectFond. Otherwise it uses the style's _SelectBackColor or
            // _ColorSelectFond.
            if (ligne == _Selected || multiselect)
            {
                if (_ActiveSelection)
                {
                    if ((!ContainsFocus && !_HyperSelection))
                        _Selb.Color = Drawsplus.HLS_Transform(_ColorSelectFond, 0, -100);
                    else
                    {
                        if (_StyleCase.Count > 0 && hec.Apparence < _StyleCase.Count)
                        {
                            if (_StyleCase[hec.Apparence]._ColorStyleDefaut)
                                _Selb.Color = _ColorSelectFond;
                            else
                                _Selb.Color = _StyleCase[hec.Apparence]._SelectBackColor;

                        }
                        else
                            _Selb.Color = _ColorSelectFond;
                    }


                }
            }
            // The pre-select colour never covers an actively selected row. It needs both
            // _ActivePreSelection and an enabled header.
            if (ligne == _PreSelect && !((ligne == _Selected || multiselect) && _ActiveSelection))
                if (_ActivePreSelection && !_DesactiveHeader)
                    _Selb.Color = _ColorPreSelectFond;


            // The text brush is _ColorDisable when the control is disabled. Otherwise it is the
            // style's _ForeColor when the style has its own writing settings, else the column
            // colour, or _ColorTotal for row -3.
            if (Enabled)
            {
                if (_StyleCase.Count > 0 && hec.Apparence < _StyleCase.Count)
                {
                    if (_StyleCase[hec.Apparence]._EcritureStyleDefaut == false)
                        _Bush.Color = _StyleCase[hec.Apparence]._ForeColor;
                    else
                        if (ligne != -3)
                            _Bush.Color = _Columns[IndexPosition]._ColForeColor;
                        else
                            _Bush.Color = _ColorTotal;
                }
                else
                    if (ligne != -3)
                        _Bush.Color = _Columns[IndexPosition]._ColForeColor;
                    else
                        _Bush.Color = _ColorTotal;
            }
            else
                _Bush.Color = _ColorDisable;

            // Rectangle is a value type, so shifting the copy by bPanel._Decalageligne moves only
            // the filled background. RectangleCase is left unchanged for the layers that follow.
            if (_Selb != null)
            {
                Rectangle wrectangle = RectangleCase;
                wrectangle.X -= bPanel._Decalageligne;
                // The cell being edited gets an HLSSelect variant of its colour. That colour stays
                // in _Selb and is later given to the editor as its BackColor.
                if (_SaisieBox && ligne == _Selected && IndexPosition == _ColSelect && ContainsFocus && CaseEditActivate)
                {
                    _Selb.Color = Drawsplus.HLSSelect(_Selb.Color);
                }

                interGraphics.FillRectangle(_Selb, wrectangle);

            }
            // The column alignment is used unless the cell style turns _AlignCol off and supplies
            // its own _TextAlign.
            calign = column._ColAlign;
            if (_StyleCase.Count > 0 && hec.Apparence < _StyleCase.Count)
            {
                if (_StyleCase[hec.Apparence]._AlignCol == false)
                    calign = _StyleCase[hec.Apparence]._TextAlign;
                else
                    calign = column._ColAlign;
            }

            // These are the space an image reserves on the left, right, top and bottom. They stay
            // 0 unless an image is placed on that side, and they shrink the text rectangle and the
            // editor bounds.
            int ImageSizeG = 0, ImageSizeD = 0, ImageSizeH = 0, ImageSizeB=0;
            switch (calign)
            {
                // Each ContentAlignment is split in two: the vertical part goes to LineAlignment
                // and the horizontal part to Alignment. Near means left or top and Far means right
                // or bottom.
                case ContentAlignment.BottomCenter:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.TopCenter:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Far;
                    break;
            }

            // Only rows with a non-negative index get tree lines and check boxes.
            if (ligne >= 0)
            {
                // The indent is one cell height per level from NiveauAbs. With Height 20 and level
                // 3, decala is 60 and the glyph square rdes sits at X+40 with width 20, the last
                // square before the text.
                if (_TreeColumn != null && IndexPosition == _TreeColumn.PosIndex)
                {
                    int decala = RectangleCase.Height * item.NiveauAbs;
                    Rectangle rdes = new Rectangle(RectangleCase.X + decala - (RectangleCase.Height), RectangleCase.Y, RectangleCase.Height, RectangleCase.Height);
                    Pen mapen = new Pen(SystemColors.GrayText, 1);
                    mapen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    // A zero _Niveau draws neither connectors nor glyph, but the indent below is
                    // still applied. The sign of _Niveau chooses the open or closed glyph.
                    if (item._Niveau != 0)
                    {
                        // Short dotted stub from the centre of the glyph square to its right edge,
                        // linking the connector to the item.
                        interGraphics.DrawLine(mapen, rdes.X + rdes.Width / 2 + 1, rdes.Y + rdes.Height / 2 - 1, rdes.X + rdes.Width - 1, rdes.Y + rdes.Height / 2 - 1); //-

                        // Walks up the ancestor chain through _Node, moving the square one cell
                        // height left per step. Each ancestor that has a _NodeSuivant gets a
                        // full-height vertical line, so its line carries on past this row.
                        BListViewItem ancetre = item;
                        Rectangle ri = new Rectangle(rdes.Location, rdes.Size);
                        do
                        {
                            if (ancetre._Node != null)
                                if (ancetre._NodeSuivant != null)
                                    interGraphics.DrawLine(mapen, ri.X + ri.Width / 2 - 1, ri.Y, ri.X + ri.Width / 2 - 1, ri.Y + ri.Height - 1); //--
                                else
                                    if (ancetre == item)
                                        interGraphics.DrawLine(mapen, ri.X + ri.Width / 2 - 1, ri.Y, ri.X + ri.Width / 2 - 1, ri.Y + ri.Height / 2); //|--
                            ancetre = ancetre._Node;
                            ri.X -= ri.Height;
                        } while (ancetre != null);
                        // The expand glyph is drawn only for an item that has children and whose
                        // row lies inside _Items.
                        if (ligne < _Items.Count && item._NBChild > 0)
                        {
                            // Inside this block _Niveau is non-zero, so a positive value means
                            // open and shows "-", and a negative value means closed and shows "+".
                            int plusmoins = 0;
                            if (item._Niveau >= 0)
                                plusmoins = 2; // - :ouvert / +:ferme
                            else
                                plusmoins = 1;

                            // With visual styles active the themed tree glyph is drawn. Otherwise
                            // a "-" or "+" is written centred in the square with the control's
                            // font and fore colour.
                            if (ThemeRoutines.IsThemeActive() == 1)
                            {

                                VS.VisualStyleRenderer render = null;
                                if (item._Niveau >= 0)
                                    render = new VS.VisualStyleRenderer(VS.VisualStyleElement.TreeView.Glyph.Opened);
                                else
                                    render = new VS.VisualStyleRenderer(VS.VisualStyleElement.TreeView.Glyph.Closed);
                                render.DrawBackground(interGraphics, rdes);
                            }
                            else
                            {
                                StringFormat wstrformat = new StringFormat();
                                wstrformat.LineAlignment = StringAlignment.Center;
                                wstrformat.Alignment = StringAlignment.Center;
                                if (plusmoins == 2)
                                    interGraphics.DrawString("-", Font, new SolidBrush(ForeColor), rdes, wstrformat);
                                else interGraphics.DrawString("+", Font, new SolidBrush(ForeColor), rdes, wstrformat);
                            }
                        }
                    }
                    // Narrows the cell by the indent, so the check box, image and text all start
                    // after the tree area.
                    RectangleCase.X += decala;
                    RectangleCase.Width -= decala;
                }

                if (column._CheckBox)
                {
                    // valeur encodes the box state: 1, 5 or 9 for unchecked, checked or mixed.
                    // Disabled moves these to 4, 8 or 12, and hovering moves them to 2, 6 or 10.
                    // The two render switches below map these codes to drawing states.
                    int valeur = 0;
                    // The box side is the item height minus 4, so a 20-pixel row gets a 16-pixel
                    // box.
                    int valeurdim = item.Height - 4;
                    CheckState tbs = CheckState.Unchecked;
                    // A Tag that is not a CheckState is drawn as unchecked.
                    if (hec.Tag is CheckState)
                        tbs = (CheckState)hec.Tag;
                    switch (tbs)
                    {
                        case CheckState.Checked:
                            valeur = 5;
                            break;
                        case CheckState.Unchecked:
                            valeur = 1;
                            break;
                        case CheckState.Indeterminate:
                            valeur = 9;
                            break;
                    }
                    if (!Enabled)
                    {
                        switch (tbs)
                        {
                            case CheckState.Checked:
                                valeur = 8;
                                break;
                            case CheckState.Unchecked:
                                valeur = 4;
                                break;
                            case CheckState.Indeterminate:
                                valeur = 12;
                                break;
                        }
                    }
                    else
                        if (_BMouseEnter)
                        {
                            if (ligne == _PreSelect && IndexColonne == _PreColSelect)
                            {
                                switch (tbs)
                                {
                                    case CheckState.Checked:
                                        valeur = 6;
                                        break;

                                    case CheckState.Unchecked:
                                        valeur = 2;
                                        break;
                                    case CheckState.Indeterminate:
                                        valeur = 10;
                                        break;
                                }
                            }
                        }


                    // Starts from the cell inset by 2 pixels. The switch then cuts a
                    // valeurdim-sized strip along the aligned edges, so MiddleLeft keeps the full
                    // inset height but is only valeurdim wide. MiddleCenter keeps the whole inset
                    // rectangle.
                    utilitaires.RECT rectbox = new utilitaires.RECT(new Rectangle(RectangleCase.X + 2, RectangleCase.Y + 2, RectangleCase.Width - 4, RectangleCase.Height - 4));

                    switch (column._CheckAlign)
                    {
                        case ContentAlignment.BottomCenter:
                            rectbox.Top = rectbox.Bottom - valeurdim;
                            break;
                        case ContentAlignment.BottomLeft:
                            rectbox.Top = rectbox.Bottom - valeurdim;
                            rectbox.Right = rectbox.Left + valeurdim;
                            break;
                        case ContentAlignment.BottomRight:
                            rectbox.Top = rectbox.Bottom - valeurdim;
                            rectbox.Left = rectbox.Right - valeurdim;
                            break;
                        case ContentAlignment.MiddleLeft:
                            rectbox.Right = rectbox.Left + valeurdim;
                            break;
                        case ContentAlignment.MiddleRight:
                            rectbox.Left = rectbox.Right - valeurdim;
                            break;
                        case ContentAlignment.TopCenter:
                            rectbox.Bottom = rectbox.Top + valeurdim;
                            break;
                        case ContentAlignment.TopLeft:
                            rectbox.Bottom = rectbox.Top + valeurdim;
                            rectbox.Right = rectbox.Left + valeurdim;
                            break;
                        case ContentAlignment.TopRight:
                            rectbox.Bottom = rectbox.Top + valeurdim;
                            rectbox.Left = rectbox.Right - valeurdim;
                            break;
                    }

                    // Themed drawing uses the check box element that matches the state code.
                    if(ThemeRoutines.IsThemeActive()==1)
                    {
                        VS::VisualStyleRenderer render=null;
                        switch (valeur)
                        {
                            case 8:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.CheckedDisabled);
                                break;
                            case 5:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.CheckedNormal);
                                break;
                            case 6:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.CheckedHot);
                                break;
                            case 7:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.CheckedPressed);
                                break;
                            case 2:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.UncheckedHot);
                                break;
                            case 4:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.UncheckedDisabled);
                                break;
                            case 1:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.UncheckedNormal);
                                break;
                            case 3:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.UncheckedPressed);
                                break;
                            case 10:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.MixedHot);
                                break;
                            case 9:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.MixedNormal);
                                break;
                            case 11:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.MixedPressed);
                                break;
                            case 12:
                                render = new VS.VisualStyleRenderer(VS.VisualStyleElement.Button.CheckBox.MixedDisabled);
                                break;
                        }
                        render.DrawBackground(interGraphics, rectbox.ToRectangle());
                    }
                    else
                    {
                        // The classic drawing has no mixed state, so the mixed codes draw like
                        // unchecked boxes, only carrying their inactive or pushed flags. The box
                        // is drawn 1 pixel inside rectbox on each side.
                        ButtonState etat = ButtonState.Normal;

                        switch (valeur)
                        {
                            case 8:
                                etat = ButtonState.Checked | ButtonState.Inactive;
                                break;
                            case 5:
                                etat = ButtonState.Checked;
                                break;
                            case 6:
                                etat = ButtonState.Checked;
                                break;
                            case 7:
                                etat = ButtonState.Checked | ButtonState.Pushed;
                                break;
                            case 2:
                                etat = ButtonState.Normal;
                                break;
                            case 4:
                                etat = ButtonState.Inactive;
                                break;
                            case 1:
                                etat = ButtonState.Normal;
                                break;
                            case 3:
                                etat = ButtonState.Pushed;
                                break;
                            case 10:
                                etat = ButtonState.Normal;
                                break;
                            case 9:
                                etat = ButtonState.Normal;
                                break;
                            case 11:
                                etat = ButtonState.Pushed;
                                break;
                            case 12:
                                etat = ButtonState.Inactive;
                                break;
                        }

                        Rectangle temprect = rectbox.ToRectangle();
                        temprect.X += 1;
                        temprect.Y += 1; temprect.Width -= 2; temprect.Height -= 2;
                        ControlPaint.DrawCheckBox(interGraphics, temprect, etat);
                    }
                    // A left-aligned box pushes the text start right by its size, and a
                    // right-aligned box shortens the width. Centred alignments reserve nothing, so
                    // the text shares the box's area.
                    switch (column._CheckAlign)
                    {
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                            RectangleCase.X += valeurdim;
                            RectangleCase.Width -= valeurdim;
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            RectangleCase.Width -= valeurdim;
                            break;
                    }
                }
            }
            // Layers that depend on a cell style: the image, font and wrapping, and the border.
            if (_StyleCase.Count > 0 && hec.Apparence < _StyleCase.Count)
            {
                BStyle styleCase = _StyleCase[hec.Apparence];
                Bitmap wimage = null;
                // An icon-pack image is loaded only while no image is cached on the style. If the
                // load throws, the "Warning" image is loaded instead. Outside design mode the
                // result is cached in _Image, so later cells with the same style reuse it; in
                // design mode it is loaded on every paint.
                if (styleCase._IconPackImg != null && styleCase._IconPackImg != "" && styleCase._Image == null)
                {
                    try
                    {
                        wimage = (Bitmap)LoadResources.LoadPack.Images(styleCase._IconPackImg, styleCase._IconSize);
                        if (!Parametre.Params.DesignMode)
                            styleCase._Image = wimage;
                    }
                    catch
                    {

                        wimage = (Bitmap)LoadResources.LoadPack.Images("Warning", styleCase._IconSize);

                        if (!Parametre.Params.DesignMode)
                            styleCase._Image = wimage;

                    }
                }

                // The image list takes priority whenever _ImageIndex is non-negative. If the index
                // is out of range, wimage keeps only what this call loaded from the icon pack, and
                // the cached _Image is not consulted.
                if (_SmallImageList != null && styleCase._ImageIndex >= 0)
                {
                    if (styleCase._ImageIndex < _SmallImageList.Images.Count)
                        wimage = (Bitmap)_SmallImageList.Images[styleCase._ImageIndex];
                }
                else
                    if (styleCase._Image != null)
                        wimage = (Bitmap)styleCase._Image;

                if (wimage != null)
                {
                    Rectangle RectImageDest = new Rectangle();
                    Rectangle RectImageOrig = new Rectangle();
                    ImageAttributes imageAttributes = new ImageAttributes();

                    Point[] destPara = new Point[3];
                    // The target is a square of side Height-4, inset 2 pixels, placed left,
                    // centred or right. The source crop of the same size is taken from the image's
                    // top, middle or bottom. For a 16x16 image in a 20-pixel MiddleLeft cell,
                    // ImageSizeG = min(16,16) = 16, the target is (Left+2, Top+2, 16, 16) and the
                    // source is (0, 0, 16, 16).
                    switch (_StyleCase[hec.Apparence]._ImageAlign)
                    {

                        // Centred alignments reserve space only vertically: ImageSizeB for the
                        // bottom and ImageSizeH for the top. MiddleCenter reserves nothing, so the
                        // text is drawn over the image.
                        case ContentAlignment.BottomCenter:
                            ImageSizeB = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + 2 + ((RectangleCase.Width - RectangleCase.Height) / 2),
                            RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle((wimage.Width - (RectangleCase.Height - 4)) / 2,
                            wimage.Height - (RectangleCase.Height - 4), RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        case ContentAlignment.MiddleCenter:
                            RectImageDest = new Rectangle(RectangleCase.Left + 2 + ((RectangleCase.Width - RectangleCase.Height) / 2),
                               RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle((wimage.Width - (RectangleCase.Height - 4)) / 2,
                                (wimage.Height - (RectangleCase.Height - 4)) / 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        case ContentAlignment.TopCenter:
                            ImageSizeH = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + 2 + ((RectangleCase.Width - RectangleCase.Height) / 2), RectangleCase.Top + 2,
                                RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle((wimage.Width - (RectangleCase.Height - 4)) / 2, 0, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        case ContentAlignment.BottomLeft:
                            ImageSizeG = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + 2, RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle(0, wimage.Height - (RectangleCase.Height - 4), RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        case ContentAlignment.MiddleLeft:
                            ImageSizeG = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + 2, RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle(0, (wimage.Height - (RectangleCase.Height - 4)) / 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        case ContentAlignment.TopLeft:
                            ImageSizeG = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + 2, RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle(0, 0, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        // For right placements the target X is the right edge minus 2 minus
                        // ImageSizeD, so a narrow image is pushed up against the right margin.
                        case ContentAlignment.BottomRight:
                            ImageSizeD = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + RectangleCase.Width - 2 - ImageSizeD, RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle(0, wimage.Height - (RectangleCase.Height - 4), RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        case ContentAlignment.MiddleRight:
                            ImageSizeD = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + RectangleCase.Width - 2 - ImageSizeD, RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle(0, (wimage.Height - (RectangleCase.Height - 4)) / 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                        case ContentAlignment.TopRight:
                            ImageSizeD = Math.Min(RectangleCase.Height - 4, wimage.Width);
                            RectImageDest = new Rectangle(RectangleCase.Left + RectangleCase.Width - 2 - ImageSizeD, RectangleCase.Top + 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            RectImageOrig = new Rectangle(0, 0, RectangleCase.Height - 4, RectangleCase.Height - 4);
                            break;
                    }
                    // When the image is at least Height-2 wide, the crop is recentred on both axes
                    // and the crop chosen above is discarded. In a 20-pixel cell a 32-wide image
                    // gives X = (32-16)/2 = 8. A 16-wide image (16-18 < 0) keeps the earlier crop.
                    if (wimage.Width - (RectangleCase.Height - 2) >= 0)
                        RectImageOrig = new Rectangle((wimage.Width - (RectangleCase.Height - 4)) / 2, (wimage.Height - (RectangleCase.Height - 2)) / 2, RectangleCase.Height - 4, RectangleCase.Height - 4);
                    // Three points give the upper-left, upper-right and lower-left corners of the
                    // target. DrawImage maps the source crop onto that parallelogram, which here
                    // is the target square.
                    destPara[0].X = RectImageDest.X;
                    destPara[0].Y = RectImageDest.Y;
                    destPara[1].X = RectImageDest.X + RectImageDest.Width;
                    destPara[1].Y = RectImageDest.Y;
                    destPara[2].X = RectImageDest.X;
                    destPara[2].Y = RectImageDest.Y + RectImageDest.Height;
                    // A disabled control gets a greyed ImageAttributes from CalculDisable.
                    if (!Enabled)
                    {
                        Drawsplus.CalculDisable(ref imageAttributes, SystemColors.GrayText);
                    }
                    // The _MatrixItems colour matrix is applied only to the row equal to _Selected
                    // while selection is active. Multi-selected rows keep the normal image
                    // colours.
                    if (ligne == _Selected)
                        if (_ActiveSelection)
                        {
                            ColorMatrix mat = new ColorMatrix(_MatrixItems);
                            imageAttributes.SetColorMatrix(mat, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                            interGraphics.CompositingMode = CompositingMode.SourceOver;
                        }


                    interGraphics.DrawImage(wimage, destPara, RectImageOrig, GraphicsUnit.Pixel, imageAttributes);
                }
                // A style with its own writing settings supplies the font and decides wrapping.
                // Otherwise the column does. FitBlackBox is always set, and NoWrap is added unless
                // wrapping is enabled.
                if (_StyleCase[hec.Apparence]._EcritureStyleDefaut == false)
                {
                    if (_StyleCase[hec.Apparence]._ReturnLigne == false)
                        format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
                    else
                        format.FormatFlags = StringFormatFlags.FitBlackBox;
                    mStyle = _StyleCase[hec.Apparence]._Font;
                }
                else
                {
                    if (_Columns[IndexPosition]._ReturnLigneCol == false)
                        format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
                    else
                        format.FormatFlags = StringFormatFlags.FitBlackBox;
                    mStyle = column._ColFont;
                }


                // The border is drawn _DistanceDuCadre inside the cell, with 1 taken off the far
                // edges so they stay inside. With Dist 2 and a cell (0,0,100,20), RectK is
                // (2,2,95,15), so the right line is at 97 and the bottom line at 17.
                if (_StyleCase[hec.Apparence]._Bordure != AnchorStyles.None)
                {
                    int Dist = _StyleCase[hec.Apparence]._DistanceDuCadre;
                    Rectangle RectK = new Rectangle(RectangleCase.X + Dist, RectangleCase.Y + Dist, RectangleCase.Width - (Dist * 2) - 1, RectangleCase.Height - (Dist * 2) - 1);
                    // With vertical grid lines the box is narrowed by 2 for the column whose
                    // _Index is 0. Other columns are narrowed by 1 and shifted left by 1.
                    if (_GrillVertical)
                    {
                        if (_Columns[IndexPosition]._Index == 0)
                            RectK.Width -= 2;
                        else
                        {
                            RectK.Width--; RectK.X -= 1;
                        }
                    }
                    // Each AnchorStyles flag set in _Bordure draws one side with the style's _Pen,
                    // so any combination of the four sides can appear.
                    if ((_StyleCase[hec.Apparence]._Bordure & System.Windows.Forms.AnchorStyles.Top) != AnchorStyles.None)
                        interGraphics.DrawLine(_StyleCase[hec.Apparence]._Pen, RectK.Left, RectK.Top, RectK.Right, RectK.Top);
                    if ((_StyleCase[hec.Apparence]._Bordure & System.Windows.Forms.AnchorStyles.Bottom) != AnchorStyles.None)
                        interGraphics.DrawLine(_StyleCase[hec.Apparence]._Pen, RectK.Left, RectK.Bottom, RectK.Right, RectK.Bottom);
                    if ((_StyleCase[hec.Apparence]._Bordure & System.Windows.Forms.AnchorStyles.Left) != AnchorStyles.None)
                        interGraphics.DrawLine(_StyleCase[hec.Apparence]._Pen, RectK.Left, RectK.Top, RectK.Left, RectK.Bottom);
                    if ((_StyleCase[hec.Apparence]._Bordure & System.Windows.Forms.AnchorStyles.Right) != AnchorStyles.None)
                        interGraphics.DrawLine(_StyleCase[hec.Apparence]._Pen, RectK.Right, RectK.Top, RectK.Right, RectK.Bottom);

                }


            }
            else
            {
                // Without a style, the column alone gives the font and the wrapping.
                if (_Columns[IndexPosition]._ReturnLigneCol == false)
                    format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
                else
                    format.FormatFlags = StringFormatFlags.FitBlackBox;
                mStyle = column._ColFont;

            }

            // The text area is inset by _TailleEspace on every side, with 2 more on the left and 4
            // in total across, minus any image space. With width 100, height 20, _TailleEspace 1
            // and ImageSizeG 16, it starts at Left+19 and is 78 wide and 18 high.
            Rectangle rectTexte = new Rectangle(RectangleCase.Left + _TailleEspace + 2 + ImageSizeG, RectangleCase.Top + 
                _TailleEspace + ImageSizeH, RectangleCase.Width - (_TailleEspace * 2) - 4 - ImageSizeG - ImageSizeD, 
                RectangleCase.Height - (_TailleEspace * 2) - ImageSizeH - ImageSizeB);

            String stringtext = hec.formatText(_Columns[IndexPosition]);

            // Only the hovered cell (the pre-selected row or row -3, in the pre-selected data
            // column) updates the tooltip. Its target is tPanel for row -3 and bPanel otherwise.
            if (ligne == _PreSelect || ligne == -3)

                if (IndexColonne == _PreColSelect)
                    if (stringtext != null)
                    {
                        int premier, second;
                        // premier receives the number of characters that fit in the text area. If
                        // fewer than the whole string fit, the full text becomes the tooltip; if
                        // all of it fits, the empty string is set instead.
                        interGraphics.MeasureString(stringtext, mStyle, new SizeF(rectTexte.Width, rectTexte.Height), format, out premier, out second);
                        string toolString = "";
                        Control ctrlsup=null;
                        if (premier < stringtext.Length)
                        {
                            if (ligne == -3)
                            {
                                toolString = stringtext;
                                ctrlsup = tPanel;
                            }
                            else
                            {
                                toolString = stringtext;
                                ctrlsup = bPanel;

                            }
                        }
                        else
                        {
                            if (ligne == -3)
                                ctrlsup = tPanel;
                            else
                                ctrlsup = bPanel;
                        }
                        // The tooltip is written only when its text differs from what the panel
                        // already shows.
                        if (_BToolTip.GetToolTip(ctrlsup) != toolString)
                            _BToolTip.SetToolTip(ctrlsup, toolString);
                    }

            // For the focused, editable, selected cell, the editor is placed over the cell instead
            // of drawing the text. The editor is picked by the column's _TypeSaisie, and
            // SuspendLayout is paired with ResumeLayout in the finally block.
            if (_SaisieBox && ContainsFocus && !_DesactiveHeader && CaseEditActivate && ligne == _Selected && IndexPosition == _ColSelect)
            {
                _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].SuspendLayout();
                try
                {
                    // Both offsets are stored on the control. With ImageSizeG 16 and ImageSizeD 0,
                    // the editor starts 20 pixels in and is 24 pixels narrower than the cell. Its
                    // height leaves out the top and bottom image space.
                    _RelatifX = ImageSizeG + 4;
                    _RelatifW = -ImageSizeG - ImageSizeD - 8;
                    // The editor takes the cell's font and the final background colour, including
                    // the edit highlight. DefBounds receives the proposed rectangle, and its
                    // result becomes the editor's bounds.
                    _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Font = mStyle;
                    _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].BackColor = _Selb.Color;
                    _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Bounds = _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].DefBounds(
                        new Rectangle(RectangleCase.Left + _RelatifX, RectangleCase.Top + ImageSizeH, RectangleCase.Width + _RelatifW, RectangleCase.Height - ImageSizeH - ImageSizeB));
                    // Data is loaded into the editor only once for each request. The flag is
                    // cleared before SelectEdit and before the SelectEdit event is raised, so their handlers
                    // see it as already loaded.
                    if (_ForceLoadEdit)
                    {
                        // Loads the row and column position, then the cell's donnee read through
                        // the column's data Index, then selects all of the content before the flag
                        // is cleared.
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Ligne = _Selected;
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Colonne = _ColSelect;
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Donnee = _Items[_Selected].data[_Columns[_ColSelect].Index].donnee;
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].SelectAll();
                        _ForceLoadEdit = false;
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].SelectEdit(_Columns[_ColSelect], _Selected);
                        if (selectEdit != null)
                            selectEdit.Invoke(this, new EventArgsEdit(EventArgsEdit.SensValidation.Aucun,
                                    _ColSelect, _Selected, this._ControlSaisies[_Columns[_ColSelect]._TypeSaisie], _Columns[_ColSelect]));

                    }

                    // affiche l'editeur que si il n'est pas deja visible
                    if (!_ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Visible)
                    {
                        // Every editor is hidden first so that only this one is shown.
                        // _LectureSaisie runs before this editor becomes visible and takes the
                        // focus.
                        _ControlSaisies.SetVisibleFalse();
                        _LectureSaisie();
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Visible = true;
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Focus();
                    }
                    else if (!_ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Focused)
                        _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Focus();
                    // Update makes the editor repaint right away, within this paint pass.
                    _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Update();
                }
                finally
                {
                    _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].ResumeLayout();
                }
            }
            else
            {
                // Even when the editor is not being positioned, its background is kept in step
                // with the colour just painted for the selected cell.
                if (_SaisieBox && ligne == _Selected && IndexPosition == _ColSelect)
                    _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].BackColor = _Selb.Color;
                // Text in the column that comes first in ColonnesRecherche is drawn in bold.
                if (ColonnesRecherche.Count > 0)
                    if (ColonnesRecherche[0].ColonneRecherche == _Columns[IndexPosition])
                        mStyle = new Font(mStyle, mStyle.Style | FontStyle.Bold);

                // With _VideSiDouble, the text is left blank when it equals the previous row's
                // text in the same column. The first visible row is never blanked, because it has
                // nothing above it to compare with.
                if (_Columns[IndexPosition]._VideSiDouble)
                {
                    String tText = "";
                    if (ligne - 1 >= 0 && ligne > _PremierVisible)
                        tText = Items[ligne - 1].data[IndexColonne].formatText(_Columns[IndexPosition]);
                    // _ForceNondouble is a control-wide flag shared by every cell. While it is set
                    // nothing is blanked, and it becomes true at any cell that is not blanked.
                    if (!_ForceNondouble && tText == stringtext)
                        stringtext = "";
                    else _ForceNondouble = true;
                }




                // The text is drawn with the brush, font, alignment and wrapping chosen above,
                // inside the area left after the indent, check box, images and padding.
                interGraphics.DrawString(stringtext, mStyle, _Bush, rectTexte, format);
            }
        }
    }
}
