/*
 * Renders the shared statistic `_Stat` onto a GDI+ surface in one of two layouts. When
 * `_Camembert` is set, it draws a grid of circular wedge charts, one per visible series. Otherwise
 * it draws a bar-and-line chart grouped by legend entry, with one value column per scale. The bar
 * layout reads `_Legendes`, `_Echelle`, `_SerieEchelles` and the two share fields, so
 * `GenerationGraph` must run before `OnPaint` draws that layout. `OnPaint` hands each group to
 * `PaintSerieLegend`, which uses the rounded-shape helpers and shares their `_Degres` highlight
 * angle. Every drawn element registers its rectangle and text through `AddToolTip`, and the
 * finished list is published as `ListInfoToolTips` at the end of each paint.
 */
using System;
using System.Collections.Generic;
using TemplateObjet.ParamsControl;
using System.Drawing;
using VReport.Graphs.TypeDonnees;

namespace VReport.Graphs.ObjectGraphique
{
    /// <summary>
    /// Chart type drawn by the `AGraph` base. The constructor fills the palette, `GenerationGraph`
    /// prepares the scale data, and `OnPaint` draws with the `Graphics` it is given.
    /// </summary>
    public class HistoLigne : AGraph
    {

        /// <summary>
        /// Gap in pixels between bars, between groups and around text boxes.
        /// </summary>
        private int _Distance = 3;
        /// <summary>
        /// Outer margin in pixels kept inside the paint rectangle.
        /// </summary>
        private int _Bord = 1;
        /// <summary>
        /// Height in pixels of one text row. It also sizes the header band above the plot, the
        /// footer band below it and the side insets of each wedge cell.
        /// </summary>
        private int _Legende = 20;

        /// <summary>
        /// Lower bound for the computed bar width in `OnPaint`; `MinRegion` also uses it to size
        /// the control.
        /// </summary>
        private int _MinLargeurBar = 10;

        //Echelle
        private int _TailleEchelle = 60;
        /// <summary>
        /// Pixel spacing between horizontal grid lines. `_TailleEchelle` above is the width of each
        /// scale's value column drawn left of the bars.
        /// </summary>
        private int _BarEchelle = 50;

        //Bati lignes
        private int _EchellePoint = 4;
        /// <summary>
        /// Line-chart markers are sized as bar width divided by `_EchellePoint`, then clamped to
        /// these bounds. For example, a bar of 60 px gives 15, and a bar of 24 px gives 6, which is
        /// raised to 10.
        /// </summary>
        private int _MinPoint = 10;
        private int _MaxPoint = 20;

        /// <summary>
        /// Twelve-entry palette filled by `AffectColor`. Every lookup takes the index modulo the
        /// array length, so series colour numbers above 11 wrap around.
        /// </summary>
        private Color[] _Colors = new Color[12];
        /// <summary>
        /// Toggles the series key box drawn at the top right in bar mode.
        /// </summary>
        private bool _AfficheLegende = true;
        /// <summary>
        /// Toggles the gradient background painted behind each legend group in bar mode.
        /// </summary>
        private bool _FondSeparateur = true;

        /// <summary>
        /// When false, text is drawn with `NoWrap` so long labels are cut with an ellipsis instead
        /// of wrapping.
        /// </summary>
        private bool _RetourLigne = false;

        /// <summary>
        /// Legend groups along the horizontal axis, from `ReturneSeriesLegende`; each group holds
        /// one value per series.
        /// </summary>
        private List<SerieLegende> _Legendes;
        /// <summary>
        /// Value scales keyed by string; each gets its own label column and its own set of grid
        /// values.
        /// </summary>
        private Dictionary<string, SerieEchelle> _Echelle;
        /// <summary>
        /// Scale for each series, indexed by the series' position in `_Stat.Series` (hidden ones
        /// included). The entry is null for hidden series.
        /// </summary>
        private SerieEchelle[] _SerieEchelles;

        /// <summary>
        /// Set through `VisibleEchelle`. When true, scale columns are drawn and take width away
        /// from the bar area.
        /// </summary>
        private bool _AfficheEchelle = false;
        /// <summary>
        /// Largest positive share `P100Plus` over all scales; it sets the part of the plot height
        /// above the zero line.
        /// </summary>
        private decimal _P100MaxMax = 0;
        /// <summary>
        /// Largest negative share `1 - P100Plus` over scales with a nonzero `Min`; it sets the part
        /// of the plot height below the zero line.
        /// </summary>
        private decimal _P100MinMin = 0;

        /// <summary>
        /// List exposed to callers; it is replaced as a whole at the end of each paint.
        /// </summary>
        private List<InfoToolTip> _ListInfoToolTips = new List<InfoToolTip>();
        /// <summary>
        /// List being filled during the current paint, so callers never see a half-built list.
        /// </summary>
        private List<InfoToolTip> _InterneListToolTip = new List<InfoToolTip>();

        /// <summary>
        /// Angle in degrees, measured the same way as GDI+ arc angles, that places the light centre
        /// of each gradient fill. The default 270 puts it above the middle of the shape.
        /// </summary>
        private int _Degres = 270;
        /// <summary>
        /// Exposes the highlight angle used by every shape and wedge fill.
        /// </summary>
        public override int Degres
        {
            get { return _Degres; }
            set { _Degres = value; }
        }

        private bool _Poincon=true;
        /// <summary>
        /// When false, line series are drawn without round markers; their tooltips are still
        /// registered.
        /// </summary>
        public bool Epingle
        {
            get { return _Poincon; }
            set { _Poincon = value; }
        }

        private bool _Camembert = false;
        /// <summary>
        /// Selects the wedge-grid layout in `OnPaint` and `MinRegion`; it is also saved and
        /// restored through XML.
        /// </summary>
        public override bool Camembert
        {
            get { return _Camembert; }
            set { _Camembert = value; }
        }

        /// <summary>
        /// Exposes `_FondSeparateur`.
        /// </summary>
        public bool FondSeparateur
        {
            get { return _FondSeparateur; }
            set { _FondSeparateur = value; }
        }

        /// <summary>
        /// Tooltip rectangles and texts from the most recent `OnPaint`, in drawing order.
        /// </summary>
        public override List<InfoToolTip> ListInfoToolTips
        {
            get { return _ListInfoToolTips; }
        }


        /// <summary>
        /// The base stores `Stat` as `_Stat`. Colours are loaded at once so the palette is filled
        /// before any paint.
        /// </summary>
        public HistoLigne(ParamsValues UserParams, Stat Stat)
            : base(Stat)
        {
            AffectColor(UserParams);
        }

        /// <summary>
        /// Copies the twelve user colours into the palette in order. Calling it again replaces the
        /// palette for the next paint.
        /// </summary>
        public override void AffectColor(ParamsValues UserParams)
        {
            _Colors[0] = UserParams.Graphs.Colors0;
            _Colors[1] = UserParams.Graphs.Colors1;
            _Colors[2] = UserParams.Graphs.Colors2;
            _Colors[3] = UserParams.Graphs.Colors3;
            _Colors[4] = UserParams.Graphs.Colors4;
            _Colors[5] = UserParams.Graphs.Colors5;
            _Colors[6] = UserParams.Graphs.Colors6;
            _Colors[7] = UserParams.Graphs.Colors7;
            _Colors[8] = UserParams.Graphs.Colors8;
            _Colors[9] = UserParams.Graphs.Colors9;
            _Colors[10] = UserParams.Graphs.Colors10;
            _Colors[11] = UserParams.Graphs.Colors11;
        }

        /// <summary>
        /// Draws the whole chart for one paint pass into `Rectangle` and rebuilds the tooltip list
        /// as it goes. With no visible series, neither branch draws anything and the tooltip list
        /// ends up empty.
        /// </summary>
        public override void OnPaint(ParamsValues UserParams, Rectangle Rectangle, Graphics Graphics)
        {
            // Starts a fresh list each paint so tooltips from earlier paints do not pile up.
            _InterneListToolTip = new List<InfoToolTip>();

            // Counts only visible series, which drives the grid size in wedge mode and the key box
            // height in bar mode.
            int nbser = _Stat.NbVisible;

            Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // One `StringFormat` is shared by all labels in this method, and its `Alignment` is
            // set again before each kind of label is drawn.
            StringFormat sfLeft = new StringFormat();
            sfLeft.Trimming = StringTrimming.EllipsisCharacter;
            sfLeft.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            sfLeft.LineAlignment = StringAlignment.Center;
            sfLeft.Alignment = StringAlignment.Far;
            if (!_RetourLigne)
                sfLeft.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
            else
                sfLeft.FormatFlags = StringFormatFlags.FitBlackBox;

            // Wedge layout: one cell per visible series, filled left to right and top to bottom.
            if (_Camembert && nbser != 0)
            {
                // Column count is the square root rounded up, with a minimum of 1. For example, 4
                // series give 2 columns and 5 series give 3.
                int nbcol = Convert.ToInt32(Math.Truncate(Math.Sqrt(nbser)) == Math.Sqrt(nbser) ? Math.Max(Math.Truncate(Math.Sqrt(nbser)), 1d) : Math.Truncate(Math.Sqrt(nbser)) + 1);
                if (nbser == 1)
                    nbcol = 1;
                // Row count is series divided by columns, rounded up. For example, 5 series over 3
                // columns give 2 rows.
                int nbligne = Convert.ToInt32(Math.Truncate(nbser / (double)nbcol) == nbser / (double)nbcol ? Math.Max(Math.Truncate(nbser / (double)nbcol), 1d) : Math.Truncate(nbser / (double)nbcol) + 1);

                // Cell size uses integer division, so any leftover pixels stay unused at the right
                // and bottom.
                Size serviedata = new Size(Rectangle.Width / nbcol, Rectangle.Height / nbligne);

                int x = Rectangle.X;
                int y = Rectangle.Y;
                
                // One-based index of the row being filled; it is compared with `nbligne` to detect
                // the last row.
                int itery = 1;

                // Holds the rectangle of the last label placed. A new label is only drawn when it
                // does not overlap that one.
                Rectangle drawntextcont = new Rectangle(0, 0, 0, 0);

                foreach (Serie serie in _Stat.Series)
                {
                    if (!serie.Visible)
                        continue;

                    // `o` and `p` keep the left and top of the current cell for the label and
                    // total text.
                    int o = x;
                    int p = y;

                    // Insets the wedge area by twice `_Legende` on each side and leaves one
                    // `_Legende` band at the bottom for the total line.
                    Rectangle Zrectangle = new Rectangle(x + _Legende * 2, y, serviedata.Width - _Legende * 4, serviedata.Height - _Legende);

                    // `x` is advanced before the check. If the cell just computed would start past
                    // the right edge, it is moved to the start of the next row and recomputed
                    // there. For example, with 3 columns the fourth series wraps.
                    x += serviedata.Width;
                    if (x > Rectangle.X + Rectangle.Width)
                    {
                        x = Rectangle.X;
                        y += serviedata.Height;
                        itery++;

                        // On entering the last row, a partial row is shifted right by half the
                        // width of the missing cells. For example, with 5 series in 3 columns the
                        // 2 leftover cells move by half a cell. When both `nbcol` and the
                        // remainder are even, the row stays left-aligned.
                        if (itery == nbligne)
                        {
                            int reste = nbser % nbcol;
                            if (reste != 0)
                            {
                                if ((nbcol & 1) != 0 || (reste & 1) != 0)//impair on centre
                                {
                                    x += ((nbcol - reste) * serviedata.Width / 2);
                                }
                            }
                        }

                        Zrectangle = new Rectangle(x + _Legende * 2, y, serviedata.Width - _Legende * 4, serviedata.Height - _Legende);

                        o = x;
                        p = y;
                        x += serviedata.Width;
                    }

                    // Only strictly positive values count toward the full circle; zero and
                    // negative values get no wedge and no label.
                    decimal totalVal = 0;
                    foreach (Donnee donnee in serie)
                    {
                        if (donnee.Valeur <= 0)
                            continue;
                        totalVal += donnee.Valeur;
                    }

                    float startangle = 0;
                    int i = 0;
                    // Called before the angles are laid out, so the wedge order follows the order
                    // the series holds afterwards.
                    serie.SortBigMini();
                    foreach (Donnee donnee in serie)
                    {
                        if (donnee.Valeur <= 0)
                            continue;
                        // Each wedge spans its share of 360 degrees. For example, values 30 and 10
                        // give wedges from 0 to 270 and from 270 to 360.
                        float endangle = startangle + Convert.ToSingle(360 * donnee.Valeur / totalVal);
                        // Colour follows the wedge's rank among positive values, not the series
                        // colour. `_Part` draws the wedge and returns the outer end of its leader
                        // line.
                        PointF Point = _Part(Graphics, _Colors[i % _Colors.Length], Zrectangle, startangle, endangle);

                        startangle = endangle;

                        i++;
                        string txt = string.Format("{0} : {1}", Stat.RetourneLegende(donnee.Legende), donnee.Valeur.ToString(serie.FormatText));
                        SizeF sizetext = Graphics.MeasureString(txt, UserParams.Theme.ParamsFontEntete);
                        Rectangle rectanglelegende;
                        // Labels for wedges on the right half are left-aligned from the leader end
                        // to the cell's right edge. Those on the left half are right-aligned
                        // between the cell's left edge and the leader end.
                        if (Point.X > (Zrectangle.X + Zrectangle.Width / 2))
                        {
                            sfLeft.Alignment = StringAlignment.Near;
                            rectanglelegende = new Rectangle((int)Point.X + 2, (int)(Point.Y - sizetext.Height / 2), (int)(o + serviedata.Width - Point.X - 2), (int)sizetext.Height);
                        }
                        else
                        {
                            sfLeft.Alignment = StringAlignment.Far;
                            rectanglelegende = new Rectangle(o, (int)(Point.Y - sizetext.Height / 2), (int)(Point.X - 2 - o), (int)sizetext.Height);
                        }

                        Rectangle Intersect = new Rectangle();

                        // `Rectangle.Intersect` returns `Rectangle.Empty` when there is no
                        // overlap. Only then is the label drawn, but its tooltip is added and it
                        // becomes the comparison rectangle in every case.
                        Intersect = Rectangle.Intersect(rectanglelegende, drawntextcont);

                        if (Intersect == Rectangle.Empty)
                            Graphics.DrawString(txt, UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectanglelegende, sfLeft);

                        drawntextcont = rectanglelegende;

                        AddToolTip(rectanglelegende, txt);
                    }

                    // Series whose total is zero or below get no total line.
                    decimal total = serie.Total();
                    if (total <= 0)
                        continue;
                    // Builds the tooltip from the series name split on line breaks, with the first
                    // line replaced by "legend : total" and the lines joined again. Only
                    // `texttotal` is drawn on the chart.
                    string texttotal = string.Format("{0} : {1}", Stat.RetourneLegende(serie.Name), total.ToString(serie.FormatText));
                    string[] nomserie;
                    nomserie = serie.Name.Split(new char[]{'\n'});
                    nomserie[0] = texttotal;
                    string ttnom = "";
                    foreach (string s in nomserie)
                        ttnom += s + '\n';
                    if (ttnom.Length > 0)
                        ttnom = ttnom.Substring(0, ttnom.Length - 1);

                    sfLeft.Alignment = StringAlignment.Center;
                    // The total line sits in the bottom `_Legende` band of the cell, inset by
                    // `_Legende` on each side.
                    Rectangle rtotal = new Rectangle(o + _Legende, p + serviedata.Height - _Legende, serviedata.Width - _Legende * 2, _Legende);
                    Graphics.DrawString(texttotal, UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rtotal, sfLeft);
                    AddToolTip(rtotal, ttnom);
                }
            }
            else
            {
                // Bar-and-line layout. It reads the state filled by `GenerationGraph`.
                if (nbser != 0)
                {
                    Pen pen = new Pen(Color.Black);
                    Pen pen2 = new Pen(Color.LightGray);
                    // The plot area sits below the border and a `_Legende` header band, and leaves
                    // a matching band at the bottom for group labels.
                    int PosY = Rectangle.Y + _Bord + _Legende;
                    int Height = Rectangle.Height - (_Bord * 2 + _Legende * 2);
                    int PosX = Rectangle.X + _Bord;
                    int Largueur = Rectangle.Width - _Bord * 2;

                    int posx = PosX;
                    // Each scale takes one `_TailleEchelle` column on the left. For example, two
                    // scales move the bars 120 px to the right.
                    if (_AfficheEchelle)
                    {
                        posx += _TailleEchelle * _Echelle.Count;
                        Largueur -= _TailleEchelle * _Echelle.Count;
                    }

                    // Number of bars placed side by side inside each legend group.
                    int CoteACote = _Stat.NbCoteACote;
                    // Y coordinate of the zero line. With no negative share it sits at the bottom,
                    // and with no positive share at the top. Otherwise the height is split in
                    // proportion: with `Height` 300 and shares 0.75 and 0.25, zero lies 225 px
                    // below `PosY`.
                    int restepositivo = 0;
                    if (_P100MaxMax == 0 && _P100MinMin == 0)
                        restepositivo = Height + PosY;
                    else if (_P100MaxMax == 0)
                        restepositivo = PosY;
                    else if (_P100MinMin == 0)
                        restepositivo = Height + PosY;
                    else
                        restepositivo = Convert.ToInt32(Height * _P100MaxMax / (_P100MaxMax + _P100MinMin)) + PosY;

                    int LargeurBar = 0;

                    // Width left after all gaps, split over groups and then over bars. For
                    // example, 600 px, 3 groups, 2 bars and a 3 px gap give (600 - 27) / 3 / 2 =
                    // 95. It is then raised to at least `_MinLargeurBar`.
                    if(_Legendes.Count != 0)
                        LargeurBar = (Largueur - _Distance * (CoteACote + 1) * _Legendes.Count) / _Legendes.Count / CoteACote;
                    if (LargeurBar < _MinLargeurBar)
                        LargeurBar = _MinLargeurBar;

                    // Full width of one group, bars plus gaps. With the example above it is (95 +
                    // 3) * 2 + 3 = 199.
                    int LargeurBarTotal = (LargeurBar + _Distance) * CoteACote + _Distance;
                    int PositionBarTotal = posx;


                    // The brush is built from the first group's rectangle and reused. Every group
                    // is the same width and starts a whole number of widths further along, so each
                    // one gets the same gradient. The fill reaches one `_Legende` above and below
                    // the plot.
                    if (_FondSeparateur)
                    {
                        PositionBarTotal = posx;
                        Brush Brush = null;
                        for (int j = 0; j < _Legendes.Count; j++)
                        {
                            Rectangle rectanglefond = new Rectangle(PositionBarTotal, PosY - _Legende, LargeurBarTotal, Height + _Legende * 2);
                            if (Brush == null)                                
                                Brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectanglefond,Color.White,Stat.HLS_Transform(Color.LightGray,70,-17),0,false);
                            Graphics.FillRectangle(Brush, rectanglefond);
                            PositionBarTotal += LargeurBarTotal;
                        }
                    }

                    int compteur = 0;
                    // For each scale, draws its name in the header band and a formatted zero at
                    // the zero line, both in that scale's column.
                    if (_AfficheEchelle)
                    {
                        foreach (SerieEchelle echelle in _Echelle.Values)
                        {
                            Rectangle rectEchelle = new Rectangle(PosX + compteur * _TailleEchelle, Rectangle.Y + _Bord, _TailleEchelle - _Distance, _Legende);
                            sfLeft.Alignment = StringAlignment.Near;
                            Graphics.DrawString(Stat.RetourneLegende(echelle.Name), UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectEchelle, sfLeft);
                            AddToolTip(rectEchelle, echelle.Name);

                            sfLeft.Alignment = StringAlignment.Far;
                            rectEchelle = new Rectangle(PosX + compteur * _TailleEchelle, restepositivo - _Legende / 2, _TailleEchelle - _Distance, _Legende);
                            Graphics.DrawString(((decimal)0).ToString(echelle.Format), UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectEchelle, sfLeft);
                            AddToolTip(rectEchelle, ((decimal)0).ToString(echelle.Format));

                            compteur++;
                        }
                    }

                    PositionBarTotal = posx;

                    if (_AfficheEchelle)
                        PositionBarTotal += _TailleEchelle;

                    // Grid lines and axes start at the left edge of the bar area.
                    PositionBarTotal = posx;
                    sfLeft.Alignment = StringAlignment.Far;

                    // Number of grid steps that fit between the zero line and the top. A line is
                    // skipped when it lies within three quarters of `_Legende` of the top, so its
                    // label does not run into the header.
                    int nbtaillepositive = (restepositivo - PosY) / _BarEchelle;
                    for (int i = 1; i <= nbtaillepositive; i++)
                    {
                        int posisep = restepositivo - _BarEchelle * i;
                        if (posisep < (PosY + _Legende * 3 / 4))
                            continue;
                        compteur = 0;
                        string toolTipLine = ""; 
                        foreach (SerieEchelle echelle in _Echelle.Values)
                        {
                            Rectangle rectEchelle = new Rectangle(PosX + compteur * _TailleEchelle, posisep - _Legende / 2, _TailleEchelle - _Distance, _Legende);
                            decimal hpositive = 0;
                            // The value at step `i` reduces to `topValue * (i * _BarEchelle) /
                            // (zero line - PosY)`, where `topValue` is the one drawn at the top
                            // below. For example, Max 1000, `P100Plus` 0.5 and `_P100MaxMax` 0.75
                            // give 1500 at the top; with a 225 px span, step 1 reads about 333. A
                            // scale without a positive maximum falls back to its `Min` over its
                            // negative share.
                            if (echelle.Max > 0 && echelle.P100Plus > 0)
                                hpositive = echelle.Max * i / nbtaillepositive / echelle.P100Plus * (decimal)_P100MaxMax * (_BarEchelle * nbtaillepositive) / (restepositivo - PosY);
                            else if ((1 - echelle.P100Plus) != 0)
                                hpositive = echelle.Min * i / nbtaillepositive / (1 - echelle.P100Plus) * (decimal)_P100MaxMax * (_BarEchelle * nbtaillepositive) / (restepositivo - PosY);
                            if (_AfficheEchelle)
                            {
                                Graphics.DrawString(hpositive.ToString(echelle.Format), UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectEchelle, sfLeft);
                                AddToolTip(rectEchelle,string.Format("{0} : {1}", Stat.RetourneLegende(echelle.Name), hpositive.ToString(echelle.Format)));
                            }
                            compteur++;
                            // The grid-line tooltip lists every scale's value even when the scale
                            // columns are hidden.
                            toolTipLine += string.Format("{0} : {1}   ", Stat.RetourneLegende(echelle.Name), hpositive.ToString(echelle.Format));
                        }
                        // Light grey line across the bar area, with a 4 px tall tooltip strip
                        // centred on it.
                        Graphics.DrawLine(pen2, PositionBarTotal, posisep, PositionBarTotal + Largueur, posisep);
                        AddToolTip(new Rectangle(PositionBarTotal, posisep - 2, PositionBarTotal + Largueur, 4), toolTipLine);
                    }

                    compteur = 0;
                    foreach (SerieEchelle echelle in _Echelle.Values)
                    {

                        // Value at the top of the plot: the scale's maximum divided by its
                        // positive share, times the largest positive share.
                        Rectangle rectEchelle = new Rectangle(PosX + compteur * _TailleEchelle, Rectangle.Y + _Bord + _Legende - _Legende / 3, _TailleEchelle - _Distance, _Legende);
                        decimal valeffechelle = 0;

                        if (echelle.Max > 0 && echelle.P100Plus > 0)
                            valeffechelle = (decimal)echelle.Max / echelle.P100Plus * _P100MaxMax;
                        else if ((1 - echelle.P100Plus) != 0)
                            valeffechelle = (decimal)echelle.Min / (1 - echelle.P100Plus) * _P100MaxMax;

                        if (_AfficheEchelle)
                        {
                            Graphics.DrawString(valeffechelle.ToString(echelle.Format), UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectEchelle, sfLeft);
                            AddToolTip(rectEchelle, string.Format("{0} : {1}", Stat.RetourneLegende(echelle.Name), valeffechelle.ToString(echelle.Format)));
                        }
                        compteur++;
                    }

                    // Same stepping below the zero line, using the negative shares. Lines within
                    // half a `_Legende` of the bottom are skipped.
                    int nbtaillenegative = ((PosY + Height) - restepositivo) / _BarEchelle;
                    for (int i = 1; i <= nbtaillenegative; i++)
                    {
                        int posisep = restepositivo + _BarEchelle * i;
                        if (posisep > (PosY + Height - _Legende / 2))
                            continue;
                        compteur = 0;
                        string toolTipLine = "";
                        foreach (SerieEchelle echelle in _Echelle.Values)
                        {
                            Rectangle rectEchelle = new Rectangle(PosX + compteur * _TailleEchelle, posisep - _Legende / 2, _TailleEchelle - _Distance, _Legende);
                            decimal hnegative = 0;
                            // A scale with a negative minimum uses `Min` over its negative share.
                            // Otherwise, if its positive share is nonzero, `Max` over that share
                            // is used; if neither holds, the label stays 0.
                            if (echelle.Min < 0 && (1 - echelle.P100Plus) > 0)
                                      hnegative = echelle.Min * i / nbtaillenegative / (1 - echelle.P100Plus) * _P100MinMin * (_BarEchelle * nbtaillenegative) / (PosY + Height - restepositivo);
                            else if (echelle.P100Plus != 0)
                                hnegative = echelle.Max * i / nbtaillenegative / echelle.P100Plus * _P100MinMin * (_BarEchelle * nbtaillenegative) / (PosY + Height - restepositivo);

                            if (_AfficheEchelle)
                            {
                                Graphics.DrawString(hnegative.ToString(echelle.Format), UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectEchelle, sfLeft);
                                AddToolTip(rectEchelle, string.Format("{0} : {1}", Stat.RetourneLegende(echelle.Name), hnegative.ToString(echelle.Format)));
                            }

                            compteur++;
                            toolTipLine += string.Format("{0} : {1}   ", Stat.RetourneLegende(echelle.Name), hnegative.ToString(echelle.Format));
                        }
                        Graphics.DrawLine(pen2, PositionBarTotal, posisep, PositionBarTotal + Largueur, posisep);
                        AddToolTip(new Rectangle(PositionBarTotal, posisep - 2, PositionBarTotal + Largueur, 4), toolTipLine);
                    }
                    compteur = 0;
                    foreach (SerieEchelle echelle in _Echelle.Values)
                    {

                        // Value at the bottom of the plot, derived like the top value but from the
                        // negative side.
                        Rectangle rectEchelle = new Rectangle(PosX + compteur * _TailleEchelle, PosY + Height - _Legende / 2, _TailleEchelle - _Distance, _Legende);
                        decimal valeffechelle = 0;
                        if (echelle.Min < 0 && (1 - echelle.P100Plus) > 0)
                            valeffechelle = (decimal)echelle.Min / (1 - echelle.P100Plus) * _P100MinMin;
                        else if (echelle.P100Plus != 0)
                            valeffechelle = echelle.Max / echelle.P100Plus * _P100MinMin;

                        if (_AfficheEchelle)
                        {
                            Graphics.DrawString(valeffechelle.ToString(echelle.Format), UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectEchelle, sfLeft);
                            AddToolTip(rectEchelle, string.Format("{0} : {1}", Stat.RetourneLegende(echelle.Name), valeffechelle.ToString(echelle.Format)));
                        }
                        compteur++;
                    }

                    // Black zero line over the full bar width, with a tooltip that reads zero on
                    // every scale.
                    Graphics.DrawLine(pen, PositionBarTotal, restepositivo, PositionBarTotal + Largueur - 1, restepositivo);
                    string toolTipZerolLine = "";
                    foreach (SerieEchelle echelle in _Echelle.Values)
                    {
                        toolTipZerolLine += string.Format("{0} : {1}   ", Stat.RetourneLegende(echelle.Name), ((decimal)0).ToString(echelle.Format));
                    }
     
                    AddToolTip(new Rectangle(PositionBarTotal, restepositivo - 2, PositionBarTotal + Largueur, 4),toolTipZerolLine);

                    // Vertical axis at the left of the bar area, spanning the header band, the
                    // plot and the footer band.
                    Graphics.DrawLine(pen, PositionBarTotal, PosY - _Legende, PositionBarTotal, PosY + Height + _Legende - 1);

                    PositionBarTotal = posx;
                    // Links each group to its neighbours before painting, because
                    // `PaintSerieLegend` draws a line from the previous group's point and draws
                    // the final markers on the last group. `PositionBarTotal` is passed by
                    // reference and moves right by one group width per call.
                    int numlegende = 0;
                    foreach (SerieLegende serielegende in _Legendes)
                    {
                        if (numlegende > 0)
                            serielegende.SeriePrecedante = _Legendes[numlegende - 1];
                        if (numlegende + 1 < _Legendes.Count)
                            serielegende.SerieSuivante = _Legendes[numlegende + 1];
                        PaintSerieLegend(UserParams, Graphics, serielegende, ref PositionBarTotal, PosY, restepositivo, Height, LargeurBarTotal, CoteACote);

                        numlegende++;
                    }

                    // Key box with one row per visible series, placed against the right end of the
                    // bar area. Its x is found by measuring the widest "legend : total" text
                    // first.
                    if (_AfficheLegende)
                    {
                        PositionBarTotal = posx;

                        int larguremax = 0;
                        foreach (Serie serie in _Stat.Series)
                        {
                            if (!serie.Visible)
                                continue;

                            string text = string.Format("{0} : {1}", Stat.RetourneLegende(serie.Name), serie.Total().ToString(serie.FormatText));
                            SizeF texttaille = Graphics.MeasureString(text, UserParams.Theme.ParamsFontEntete);

                            if (larguremax < texttaille.Width)
                                larguremax = (int)texttaille.Width;
                        }

                        // Right-aligns the box: bar area end minus the widest text, three gaps and
                        // one `_Legende` for the swatch.
                        PositionBarTotal = PositionBarTotal - larguremax + Largueur - _Distance * 3 - _Legende;

                        Rectangle Zrectangle = new Rectangle(PositionBarTotal, Rectangle.Y + _Bord, larguremax + _Distance * 2 + _Legende, _Legende * nbser + _Distance * 2); 

                        int allLargueur = Largueur - _Distance * 3 + _Legende;
                        int i = 0;
                        foreach (Serie serie in _Stat.Series)
                        {
                            if (!serie.Visible)
                                continue;
                            string text = string.Format("{0} : {1}", Stat.RetourneLegende(serie.Name), serie.Total().ToString(serie.FormatText));
                            string[] nomserie;

                            nomserie = serie.Name.Split(new char[] { '\n' });

                            nomserie[0] = text;

                            string ttnom = "";
                            foreach (string s in nomserie)
                                ttnom += s + "\n";
                            if (ttnom.Length > 0)
                                ttnom = ttnom.Substring(0, ttnom.Length - 1);

                            // Each row is one `_Legende` high. The swatch is a square `_Legende -
                            // 2 * _Distance` wide in the series colour, and the text starts one
                            // `_Legende` to the right.
                            Rectangle rBull = new Rectangle(PositionBarTotal + _Distance, Rectangle.Y + _Bord + _Distance * 2 + i * _Legende, _Legende - _Distance * 2, _Legende - _Distance * 2);
                            DrawBull(Graphics, _Colors[serie.Couleur % _Colors.Length], Stat.HLS_Transform(_Colors[serie.Couleur % _Colors.Length], 40, -17), Stat.HLS_Transform(_Colors[serie.Couleur % _Colors.Length], 90, -17), rBull);
                            AddToolTip(rBull, ttnom);

                            sfLeft.Alignment = StringAlignment.Near;
                            Rectangle rtext = new Rectangle(PositionBarTotal + _Legende, Rectangle.Y + _Bord + _Distance + i * _Legende, allLargueur - _Legende - _Distance, _Legende);

                            Graphics.DrawString(text, UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rtext, sfLeft);
                            AddToolTip(rtext, ttnom);

                            i++;
                        }
                    }
                }
            }
             
            // Publishes the tooltips gathered during this paint.
            _ListInfoToolTips = _InterneListToolTip;
        }

        /// <summary>
        /// Paints one legend group starting at `PosX`: bars for histogram series, line segments and
        /// markers for line series, then the group label in the band below the plot. Index `i` is
        /// used for `Valeurs`, `Series` and `_SerieEchelles` alike, so all three rely on the
        /// `_Stat.Series` order.
        /// </summary>
        private void PaintSerieLegend(ParamsValues UserParams, Graphics Graphics, SerieLegende SerieLegende, ref int PosX, int PosY, int PosZero, int HeauteurMax, int Largueur, int CoteACote)
        {
            // Recomputes the bar width from the group width. The example 199 gives (199 - 9) / 2 =
            // 95, matching `OnPaint`.
            int LargeurBar = Convert.ToInt32((Largueur - (CoteACote + 1) * _Distance) / CoteACote);
            int PosBase = PosX;
            int SerieNum = 0;
            //Les batons !!
            for (int i = 0; i < SerieLegende.Valeurs.Length; i++)
            {
                // Null, non-histogram and hidden series take no bar slot.
                if (SerieLegende.Series[i] == null || SerieLegende.Series[i].TypeGraph != TypeGraphSerie.Histogramme || !SerieLegende.Series[i].Visible)
                    continue;

                // A zero value still uses its slot, so the same series sits at the same offset in
                // every group.
                if (SerieLegende.Valeurs[i] == 0)
                {
                    SerieNum++;
                    continue;
                }

                int Heauteur = 0;
                // The bar height is the value as a fraction of the scale's `Delta`, scaled to the
                // plot height over the combined shares. For example, `Height` 300, value 50,
                // `Delta` 200 and shares summing to 1 give 75 px. A zero `Delta` leaves height 0.
                if(_SerieEchelles[i].Delta != 0)
                    Heauteur = Convert.ToInt32(HeauteurMax * (SerieLegende.Valeurs[i] / _SerieEchelles[i].Delta) / (_P100MaxMax + _P100MinMin));
                Rectangle rect;
                // Positive bars grow up from the zero line, and negative bars grow down from it
                // with the height made positive.
                if (Heauteur > 0)
                    rect = new Rectangle(PosX + _Distance + SerieNum * (LargeurBar + _Distance), PosZero - Heauteur, LargeurBar, Heauteur);
                else
                    rect = new Rectangle(PosX + _Distance + SerieNum * (LargeurBar + _Distance), PosZero, LargeurBar, -Heauteur);

                PaintBar(Graphics, rect, _Colors[SerieLegende.Series[i].Couleur % _Colors.Length], Heauteur > 0);
                AddToolTip(rect, string.Format("{0} : {1}", Stat.RetourneLegende(SerieLegende.Series[i].Name), SerieLegende.Valeurs[i].ToString(SerieLegende.Series[i].FormatText)));
                SerieNum++;
            }

            // Hands the caller the start of the next group.
            PosX = PosX + Largueur;

            // Line points sit at group centres. Each group draws the segment from the previous
            // group's centre to its own, then the marker of the previous point, so every marker is
            // drawn over both of its segments. The last group also draws its own marker.
            int PosBulle = PosBase;
            for (int i = 0; i < SerieLegende.Valeurs.Length; i++)
            {
                if (SerieLegende.Series[i] == null || SerieLegende.Series[i].TypeGraph != TypeGraphSerie.Ligne || !SerieLegende.Series[i].Visible)
                    continue;

                // For example, bar width 95 with `_EchellePoint` 4 gives 23, which is capped at
                // 20.
                int bullSize = LargeurBar / _EchellePoint;
                if (bullSize < (int)_MinPoint)
                    bullSize = (int)_MinPoint;
                if (bullSize > (int)_MaxPoint)
                    bullSize = (int)_MaxPoint;
                Color couleur = _Colors[SerieLegende.Series[i].Couleur % _Colors.Length];


                if (SerieLegende.SeriePrecedante != null)
                {
                    int Heauteur = 0;
                    if (_SerieEchelles[i].Delta != 0)
                        Heauteur = Convert.ToInt32(HeauteurMax * (SerieLegende.Valeurs[i] / _SerieEchelles[i].Delta) / (_P100MaxMax + _P100MinMin));
                    // `PointX` is this group's centre and `PointX2` the previous group's centre,
                    // one group width to the left.
                    int PointX = PosBulle + Largueur / 2;
                    int PointY = PosZero - Heauteur;
                    Heauteur = 0;
                    if (_SerieEchelles[i].Delta != 0)
                        Heauteur = Convert.ToInt32(HeauteurMax * (SerieLegende.SeriePrecedante.Valeurs[i] / _SerieEchelles[i].Delta) / (_P100MaxMax + _P100MinMin));
                    int PointX2 = PosBulle - Largueur / 2;
                    int PointY2 = PosZero - Heauteur;
                    Graphics.DrawLine(new Pen(couleur, 2), PointX, PointY, PointX2, PointY2);


                    Rectangle rectbullecouleur = new Rectangle(PointX2 - bullSize / 2, PointY2 - bullSize / 2, bullSize, bullSize);
                    // Zero values and a cleared `Epingle` suppress the marker, but the tooltip is
                    // still added.
                    if (SerieLegende.SeriePrecedante.Valeurs[i] != 0 && _Poincon)
                        DrawCercle(Graphics, couleur, Stat.HLS_Transform(couleur,40,-17), Stat.HLS_Transform(couleur,90,-17), rectbullecouleur);
                    AddToolTip(rectbullecouleur, string.Format("{0} : {1}", Stat.RetourneLegende(SerieLegende.Series[i].Name), SerieLegende.SeriePrecedante.Valeurs[i].ToString(SerieLegende.Series[i].FormatText)));

                    if (SerieLegende.SerieSuivante == null)
                    {
                        rectbullecouleur = new Rectangle(PointX - bullSize / 2, PointY - bullSize / 2, bullSize, bullSize);
                        if (SerieLegende.Valeurs[i] != 0 && _Poincon)
                            DrawCercle(Graphics, couleur, Stat.HLS_Transform(couleur, 40, -17), Stat.HLS_Transform(couleur, 90, -17), rectbullecouleur);
                        AddToolTip(rectbullecouleur, string.Format("{0} : {1}", Stat.RetourneLegende(SerieLegende.Series[i].Name), SerieLegende.Valeurs[i].ToString(SerieLegende.Series[i].FormatText)));

                    }
                }
                else if (SerieLegende.SerieSuivante == null)
                {
                    // A group with no neighbours on either side only shows its own marker, since
                    // there is no segment to draw.
                    int Heauteur = 0;
                    if (_SerieEchelles[i].Delta != 0)
                        Heauteur = Convert.ToInt32(HeauteurMax * (SerieLegende.Valeurs[i] / _SerieEchelles[i].Delta) / (_P100MaxMax + _P100MinMin));
                    int PointX = PosBulle + Largueur / 2;
                    int PointY = PosZero - Heauteur;

                    Rectangle rectbullecouleur = new Rectangle(PointX - bullSize / 2, PointY - bullSize / 2, bullSize, bullSize);
                    if (SerieLegende.Valeurs[i] != 0 && _Poincon)
                        DrawCercle(Graphics, couleur, Stat.HLS_Transform(couleur, 40, -17), Stat.HLS_Transform(couleur, 90, -17), rectbullecouleur);
                    AddToolTip(rectbullecouleur, string.Format("{0} : {1}", Stat.RetourneLegende(SerieLegende.Series[i].Name), SerieLegende.Valeurs[i].ToString(SerieLegende.Series[i].FormatText)));

                }

            }

            // This method's own format, centred for the group label.
            StringFormat sfLeft = new StringFormat();
            sfLeft.Trimming = StringTrimming.EllipsisCharacter;
            sfLeft.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            sfLeft.LineAlignment = StringAlignment.Center;
            sfLeft.Alignment = StringAlignment.Center;
            if (!_RetourLigne)
                sfLeft.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
            else
                sfLeft.FormatFlags = StringFormatFlags.FitBlackBox;
            // The label band starts at the bottom of the plot (`PosY + HeauteurMax`) and is inset
            // by one gap on each side.
            Rectangle rectangle = new Rectangle(PosBase + _Distance, PosY + HeauteurMax, Largueur - _Distance * 2, _Legende);
            Graphics.DrawString(Stat.RetourneLegende(SerieLegende.Legende), UserParams.Theme.ParamsFontEntete, new SolidBrush(UserParams.Theme.ParamsCouleurEcriture), rectangle,sfLeft);
            AddToolTip(rectangle, SerieLegende.Legende);
        }

        /// <summary>
        /// Positive bars get rounded top corners and negative bars rounded bottom corners. Negative
        /// bars move down 1 px so they do not cover the zero line. Any exception from drawing is
        /// discarded and that bar is skipped.
        /// </summary>
        private void PaintBar(Graphics Graphics, Rectangle Rectangle, Color Color,bool Plus)
        {
            try
            {
                if (Plus)
                    DrawBullP(Graphics, Color, Stat.HLS_Transform(Color, 40, -17), Stat.HLS_Transform(Color, 90, -17), Rectangle);
                else
                    DrawBullM(Graphics, Color, Stat.HLS_Transform(Color, 40, -17), Stat.HLS_Transform(Color, 90, -17), new Rectangle(Rectangle.X, Rectangle.Y+1, Rectangle.Width, Rectangle.Height));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills and outlines a rectangle with four rounded corners. An optional second rectangle
        /// becomes the clip while drawing, and the previous clip is put back at the end.
        /// </summary>
        private void DrawBull(Graphics g, Color Contour, Color fond1, Color fond2, params Rectangle[] limite )
        {
            Pen pen = new Pen(Contour);

            // Saved so any clip set below can be restored.
            Region reg = g.Clip;

            if (limite.Length > 1)
                g.Clip = new Region(limite[1]);

            Rectangle rectangle = limite[0];

            //Rayon coins
            int my = rectangle.Width / 5;
            // Corner radius is a fifth of the width, at least 2 and at most the absolute height.
            // For example, a width of 14 gives 2 and a width of 95 gives 19.
            if (my < 2)
                my = 2;
            if (my > Math.Abs(rectangle.Height))
                my = Math.Abs(rectangle.Height);

            // The outline runs down the left side, round the bottom corners, up the right side and
            // round the top corners. The `- 1` offsets keep it within the rectangle's last pixel
            // row and column.
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

            gp.AddLine(rectangle.X, rectangle.Y + my, rectangle.X, rectangle.Y + rectangle.Height - my - 1);
            gp.AddArc(rectangle.X, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, 180, -90);

            gp.AddLine(rectangle.X + my, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - my - 1, rectangle.Y + rectangle.Height - 1);
            gp.AddArc(rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, -270, -90);

            gp.AddLine(rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - my - 1, rectangle.X + rectangle.Width - 1, rectangle.Y + my);
            gp.AddArc(rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y, my * 2, my * 2, 0, -90);

            gp.AddLine(rectangle.X + rectangle.Width - my - 1, rectangle.Y, rectangle.X + my, rectangle.Y);
            gp.AddArc(rectangle.X, rectangle.Y, my * 2, my * 2, -90, -90);

            //Fond
            System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
            // Light colour at the centre point, shading to `fond2` at the outline.
            pgb.CenterColor = fond1;

            //Angle fond ( reflet à considerer comme nord )
            float DemieLargeur = rectangle.Width / 2 + 1;
            // Half sizes use integer division before the +1. The centre point sits at three
            // quarters of the half size from the middle, in the `_Degres` direction.
            float DemieHauteur = rectangle.Height / 2 + 1;
            pgb.CenterPoint = _PosPoint(_CalculPoint(_Degres, DemieLargeur * 3 / 4, DemieHauteur * 3 / 4), rectangle);

            Color[] colors = { fond2 };
            pgb.SurroundColors = colors;
            g.FillPath(pgb, gp);

            //Contour
            g.DrawLine(pen, rectangle.X, rectangle.Y + my, rectangle.X, rectangle.Y + rectangle.Height - my - 1);
            // The outline is drawn with the same segments as the path, over the fill.
            g.DrawArc(pen, rectangle.X, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, 180, -90);
            g.DrawLine(pen, rectangle.X + my, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - my - 1, rectangle.Y + rectangle.Height - 1);
            g.DrawArc(pen, rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, -270, -90);
            g.DrawLine(pen, rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - my - 1, rectangle.X + rectangle.Width - 1, rectangle.Y + my);
            g.DrawArc(pen, rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y, my * 2, my * 2, 0, -90);
            g.DrawLine(pen, rectangle.X + rectangle.Width - my - 1, rectangle.Y, rectangle.X + my, rectangle.Y);
            g.DrawArc(pen, rectangle.X, rectangle.Y, my * 2, my * 2, -90, -90);


            // Restores the clip saved on entry.
            g.Clip = reg;
        }

        /// <summary>
        /// Shape for positive bars: square bottom corners and rounded top corners, otherwise the
        /// same fill, outline and clip handling as `DrawBull`.
        /// </summary>
        private void DrawBullP(Graphics g, Color Contour, Color fond1, Color fond2, params Rectangle[] limite)
        {
            Pen pen = new Pen(Contour);

            Region reg = g.Clip;

            if (limite.Length > 1)
                g.Clip = new Region(limite[1]);

            Rectangle rectangle = limite[0];

            //Rayon coins
            int my = rectangle.Width / 5;
            // Same radius rule as `DrawBull`.
            if (my < 2)
                my = 2;
            if (my > Math.Abs(rectangle.Height))
                my = Math.Abs(rectangle.Height);

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

            // Left side, flat bottom, right side, then the two top arcs.
            gp.AddLine(rectangle.X, rectangle.Y + my, rectangle.X, rectangle.Y + rectangle.Height - my - 1);

            gp.AddLine(rectangle.X, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1);

            gp.AddLine(rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - 1, rectangle.Y + my);
            gp.AddArc(rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y, my * 2, my * 2, 0, -90);

            gp.AddLine(rectangle.X + rectangle.Width - my - 1, rectangle.Y, rectangle.X + my, rectangle.Y);
            gp.AddArc(rectangle.X, rectangle.Y, my * 2, my * 2, -90, -90);

            //Fond
            System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
            // Same gradient set-up as `DrawBull`.
            pgb.CenterColor = fond1;

            //Angle fond ( reflet à considerer comme nord )
            float DemieLargeur = rectangle.Width / 2 + 1;
            float DemieHauteur = rectangle.Height / 2 + 1;
            pgb.CenterPoint = _PosPoint(_CalculPoint(_Degres, DemieLargeur * 3 / 4, DemieHauteur * 3 / 4), rectangle);

            Color[] colors = { fond2 };
            pgb.SurroundColors = colors;
            g.FillPath(pgb, gp);

            //Contour

            g.DrawLine(pen, rectangle.X, rectangle.Y + my, rectangle.X, rectangle.Y + rectangle.Height - 1);
            // Outline of the flat bottom and the right side; the top arcs follow.
            g.DrawLine(pen, rectangle.X, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1);
            g.DrawLine(pen, rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - 1, rectangle.Y + my);
            g.DrawArc(pen, rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y, my * 2, my * 2, 0, -90);
            g.DrawLine(pen, rectangle.X + rectangle.Width - my - 1, rectangle.Y, rectangle.X + my, rectangle.Y);
            g.DrawArc(pen, rectangle.X, rectangle.Y, my * 2, my * 2, -90, -90);


            // Restores the clip saved on entry.
            g.Clip = reg;
        }


        /// <summary>
        /// Shape for negative bars: flat top against the zero line and rounded bottom corners.
        /// </summary>
        private void DrawBullM(Graphics g, Color Contour, Color fond1, Color fond2, params Rectangle[] limite)
        {
            Pen pen = new Pen(Contour);

            Region reg = g.Clip;

            if (limite.Length > 1)
                g.Clip = new Region(limite[1]);

            Rectangle rectangle = limite[0];

            //Rayon coins
            int my = rectangle.Width / 5;
            // Same radius rule as `DrawBull`.
            if (my < 2)
                my = 2;
            if (my > Math.Abs(rectangle.Height))
                my = Math.Abs(rectangle.Height);

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

            // Left side from the very top, the bottom arcs and edge, up the right side, and a flat
            // top back to the start.
            gp.AddLine(rectangle.X, rectangle.Y , rectangle.X, rectangle.Y + rectangle.Height - my - 1);
            gp.AddArc(rectangle.X, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, 180, -90);

            gp.AddLine(rectangle.X + my, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - my - 1, rectangle.Y + rectangle.Height - 1);
            gp.AddArc(rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, -270, -90);

            gp.AddLine(rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - my - 1, rectangle.X + rectangle.Width - 1, rectangle.Y);

            gp.AddLine(rectangle.X + rectangle.Width - 1, rectangle.Y, rectangle.X , rectangle.Y );

            //Fond
            System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
            // Same gradient set-up as `DrawBull`.
            pgb.CenterColor = fond1;

            //Angle fond ( reflet à considerer comme nord )
            float DemieLargeur = rectangle.Width / 2 + 1;
            float DemieHauteur = rectangle.Height / 2 + 1;
            pgb.CenterPoint = _PosPoint(_CalculPoint(_Degres, DemieLargeur * 3 / 4, DemieHauteur * 3 / 4), rectangle);

            Color[] colors = { fond2 };
            pgb.SurroundColors = colors;
            g.FillPath(pgb, gp);

            //Contour
            g.DrawLine(pen, rectangle.X, rectangle.Y, rectangle.X, rectangle.Y + rectangle.Height - my - 1);
            // Outline follows the path segments in the same order.
            g.DrawArc(pen, rectangle.X, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, 180, -90);
            g.DrawLine(pen, rectangle.X + my, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - my - 1, rectangle.Y + rectangle.Height - 1);
            g.DrawArc(pen, rectangle.X + rectangle.Width - my * 2 - 1, rectangle.Y + rectangle.Height - my * 2 - 1, my * 2, my * 2, -270, -90);
            g.DrawLine(pen, rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - my - 1, rectangle.X + rectangle.Width - 1, rectangle.Y);
            g.DrawLine(pen, rectangle.X + rectangle.Width - 1, rectangle.Y, rectangle.X, rectangle.Y);

            // Restores the clip saved on entry.
            g.Clip = reg;
        }

        /// <summary>
        /// Fills an ellipse with the shared highlight gradient and outlines it; used for line-chart
        /// markers.
        /// </summary>
        private void DrawCercle(Graphics g, Color Contour, Color fond1, Color fond2, params Rectangle[] limite)
        {
            Pen pen = new Pen(Contour);

            Region reg = g.Clip;

            if (limite.Length > 1)
                g.Clip = new Region(limite[1]);

            Rectangle rectangle = limite[0];

            //Fond
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

            // The ellipse fills the whole rectangle, so a square rectangle gives a circle.
            gp.AddEllipse(rectangle);

            //Fond
            System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gp);
            pgb.CenterColor = fond1;

            //Angle fond ( reflet à considerer comme nord )
            float DemieLargeur = rectangle.Width / 2 + 1;
            float DemieHauteur = rectangle.Height / 2 + 1;
            // Same highlight placement as the rounded shapes.
            pgb.CenterPoint = _PosPoint(_CalculPoint(_Degres, DemieLargeur * 3 / 4, DemieHauteur * 3 / 4), rectangle);

            Color[] colors = { fond2 };
            pgb.SurroundColors = colors;
            g.FillPath(pgb, gp);

            //Contour
            g.DrawEllipse(pen, rectangle);
            
            // Restores the clip saved on entry.
            g.Clip = reg;
        }

        /// <summary>
        /// Records one hover area with its text in the list for the current paint.
        /// </summary>
        private void AddToolTip(Rectangle Rectangle, string InfoToolTip)
        {
            InfoToolTip InfoToolTip2 = new InfoToolTip(Rectangle, InfoToolTip);
            _InterneListToolTip.Add(InfoToolTip2);
        }

        /// <summary>
        /// Prepares the bar-layout state from `_Stat`. It must run before a bar-mode `OnPaint`, and
        /// again whenever the series or scales change.
        /// </summary>
        public override void GenerationGraph()
        {
            _Legendes = _Stat.ReturneSeriesLegende();
            _Echelle = _Stat.ReturnSeriesEchelle();
            _P100MaxMax = 0;
            _P100MinMin = 0;

            // Takes the largest positive and negative shares over all scales. For example, one
            // scale with share 1 and `Min` 0 and another with share 0.6 and `Min` -40 give 1 and
            // 0.4. The zero line then lies at 1/1.4 of the height.
            foreach (SerieEchelle serieEchelle in _Echelle.Values)
            {
                decimal p100 = serieEchelle.P100Plus;

                if (_P100MaxMax < p100)
                    _P100MaxMax = p100;

                // A scale with `Min` 0 adds no negative share even when its `P100Plus` is below 1.
                if (_P100MinMin < (1 - p100) && serieEchelle.Min != 0)
                    _P100MinMin = 1 - p100;
                
            }

            int i = 0;
            // Sized by the total series count and indexed by position in `_Stat.Series`, so hidden
            // series keep their index with a null entry.
            _SerieEchelles = new SerieEchelle[_Stat.NbSerie];
            foreach (Serie serie in _Stat.Series)
            {
                // Finds the series' scale through the key stored in `SeriesEchelles`.
                if (serie.Visible)
                    _SerieEchelles[i] = _Echelle[_Stat.SeriesEchelles[serie]];
                i++;
            }
        
        }

        /// <summary>
        /// Smallest size the chart asks for. It returns 10x10 when there is no statistic.
        /// </summary>
        public override Size MinRegion()
        {
            Size retour = new Size(10, 10);
            if (_Stat == null)
                return retour;
            // Any exception keeps whatever was set so far. For example, `_Echelle` still null
            // before `GenerationGraph` leaves the width at 10.
            try
            {
                if (_Camembert)
                {
                    int nbser = _Stat.NbVisible;

                    // Same grid rule as `OnPaint`. With no visible series both counts come out as
                    // 1, so the result is 120x120.
                    int nbcol = Convert.ToInt32(Math.Truncate(Math.Sqrt(nbser)) == Math.Sqrt(nbser) ? Math.Max(Math.Truncate(Math.Sqrt(nbser)), 1d) : Math.Truncate(Math.Sqrt(nbser)) + 1);
                    if (nbser == 1)
                        nbcol = 1;
                    int nbligne = Convert.ToInt32(Math.Truncate(nbser / (double)nbcol) == nbser / (double)nbcol ? Math.Max(Math.Truncate(nbser / (double)nbcol), 1d) : Math.Truncate(nbser / (double)nbcol) + 1);

                    // Each wedge cell needs 120 px in each direction.
                    retour.Height = nbligne * (120);
                    retour.Width = nbcol * (120);
                }
                else
                {
                    // Eight text rows high. The width covers the scale columns plus, per group,
                    // each bar at minimum width and one border. For example, 2 scales, 2 bars and
                    // 4 groups give 120 + 23 * 4 = 212.
                    retour.Height = _Legende * 8;
                    retour.Width = _TailleEchelle * _Echelle.Count + ((_MinLargeurBar + _Bord) * _Stat.NbCoteACote + _Bord) * _Legendes.Count;
                }
            }
            catch { }
                     
            return retour;
        }

        /// <summary>
        /// Shows or hides the scale columns in bar mode.
        /// </summary>
        public override bool VisibleEchelle
        {
            get
            {
                return _AfficheEchelle;
            }
            set
            {
                _AfficheEchelle = value;
            }
        }
        /// <summary>
        /// Shows or hides the series key box in bar mode.
        /// </summary>
        public override bool VisibleLegende
        {
            get
            {
                return _AfficheLegende;
            }
            set
            {
                _AfficheLegende = value;
            }
        }

        #region XML

        /// <summary>
        /// XML payload holding the statistic's representation list and the layout flag.
        /// </summary>
        public class SXml : TemplateObjet.SerializableXml<SXml>
        {
            public List<Representation> List = new List<Representation>();
            public bool Camembert = false;
        }

        /// <summary>
        /// Serialises the representation list and the layout flag. `SyncroBufferDeForme` is called
        /// before the list is read.
        /// </summary>
        public override string SaveXML()
        {
            _Stat.SyncroBufferDeForme();
            SXml Save = new SXml();
            Save.List = _Stat._Representations;
            Save.Camembert = _Camembert;
            return Save.ToXml();
        }

        /// <summary>
        /// Restores the list and the flag from XML. An empty string does nothing, and any exception
        /// leaves the layout flag as it was.
        /// </summary>
        public override void LoadXML(string XML)
        {
            if (XML == "")
                return;
            try
            {
                SXml Extend = SXml.LoadFromXML(XML);
                _Stat._Representations = Extend.List;
                _Camembert = Extend.Camembert;
            }
            catch { }
           
        }

        #endregion

        #region Dessin camembert

        /// <summary>
        /// Draws one wedge between two angles, using GDI+ arc angles, and returns where its label
        /// should start. The wedge sits in a square centred in `PRectangle`, inset by a tenth of
        /// the original height.
        /// </summary>
        public PointF _Part(Graphics Graphics, Color Color,Rectangle PRectangle, float AngleStart, float AngleEnd)
        {
            // The inset is taken from the height before squaring. For example, 200x120 gives 12, a
            // 120 square shifted 40 px right, and a 96x96 circle.
            int bordure = PRectangle.Height / 10;
            if (PRectangle.Width > PRectangle.Height)
            {
                PRectangle.X = PRectangle.X + (PRectangle.Width - PRectangle.Height) / 2;
                PRectangle.Width = PRectangle.Height;
            }
            else
            {
                PRectangle.Y = PRectangle.Y + (PRectangle.Height - PRectangle.Width) / 2;
                PRectangle.Height = PRectangle.Width;
            }


            // Width and height are kept at least 1 so a tiny cell still yields a valid arc.
            RectangleF Rectangle = new RectangleF(PRectangle.X + bordure, PRectangle.Y + bordure, PRectangle.Width - bordure * 2, PRectangle.Height - bordure * 2);

            if (Rectangle.Width <= 0)
                Rectangle.Width = 1;
            if (Rectangle.Height <= 0)
                Rectangle.Height = 1;

            Color ColorSurround = Stat.HLS_Transform(Color, 40, -17);
            Color ColorCenter = Stat.HLS_Transform(Color, 90, -17);

            // Half sizes plus one put the radial end points on or just beyond the arc.
            float DemieLargeur = Rectangle.Width / 2 + 1;
            float DemieHauteur = Rectangle.Height / 2 + 1;

            PointF Central = new PointF(Rectangle.X + Rectangle.Width / 2, Rectangle.Y + Rectangle.Height / 2);
            PointF PointStart = _PosPoint(_CalculPoint(AngleStart, DemieLargeur , DemieHauteur), Rectangle);
            PointF PointEnd = _PosPoint(_CalculPoint(AngleEnd, DemieLargeur , DemieHauteur ), Rectangle);
            //Angle fond ( reflet à considerer comme nord )
            PointF CenterColor = _PosPoint(_CalculPoint(_Degres, DemieLargeur * 3 / 4, DemieHauteur * 3 / 4), Rectangle);

            // `PointText` lies on the wedge's middle angle at three quarters of the radius, and
            // `PointText2` lies 10 px outside the circle on that angle.
            PointF PointText = _PosPoint(_CalculPoint(AngleStart + (AngleEnd - AngleStart) / 2, DemieLargeur * 3 / 4, DemieHauteur * 3 / 4), Rectangle);

            PointF PointText2 = _PosPoint(_CalculPoint(AngleStart + (AngleEnd - AngleStart) / 2, DemieLargeur + 10, DemieHauteur + 10), Rectangle);

            PointF RetourPos;
            // The leader ends at least at the square's inner edge on the wedge's side, so labels
            // start outside the circle.
            if (PointText2.X > PRectangle.X + PRectangle.Width / 2)
                RetourPos = new PointF(Math.Max(PRectangle.X + PRectangle.Width - bordure, PointText2.X), PointText2.Y);
            else
                RetourPos = new PointF(Math.Min(PRectangle.X + bordure, PointText2.X), PointText2.Y);


            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            // `&&` binds before `||`. The radial edges are skipped only when both angles are 0 or
            // 360, as for a single wedge covering the whole circle.
            if (AngleStart != 0 && AngleStart != 360 || AngleEnd != 0 && AngleEnd != 360)
                gp.AddLine(Central, PointStart);

            gp.AddArc(Rectangle, (float)AngleStart, (float)AngleEnd - (float)AngleStart);

            if (AngleStart != 0 && AngleStart != 360 || AngleEnd != 0 && AngleEnd != 360)
                gp.AddLine(PointEnd, Central);

            // The gradient is built on the whole circle, so all wedges of one chart share one
            // continuous highlight.
            System.Drawing.Drawing2D.GraphicsPath gpfond = new System.Drawing.Drawing2D.GraphicsPath();
            gpfond.AddArc(Rectangle, 0, 360);

            System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(gpfond);
            pgb.CenterColor = ColorCenter;
            pgb.CenterPoint = new PointF(CenterColor.X, CenterColor.Y);
            Color[] colors = { ColorSurround };
            pgb.SurroundColors = colors;

            Graphics.FillPath(pgb, gp);

            // This pen is created but nothing is drawn with it.
            Pen Cont = new Pen(Color);

            Cont.Width = 2;

            // White radial edges separate neighbouring wedges.
            Pen IntLumiere = new Pen(Color.White);
            IntLumiere.Width = 2;
            Pen ExtLumiere = new Pen(Color.Gray);
            ExtLumiere.Width = 1;
            if (AngleStart != 0 && AngleStart != 360 || AngleEnd != 0 && AngleEnd != 360)
            {
                Graphics.DrawLine(IntLumiere, Central, PointStart);
                Graphics.DrawLine(IntLumiere, PointEnd, Central);
            }

            // Grey leader from inside the wedge to just outside, then across to the label anchor.
            Graphics.DrawLine(ExtLumiere, PointText, PointText2);
            Graphics.DrawLine(ExtLumiere, PointText2, RetourPos);

            return RetourPos;
        }



        /// <summary>
        /// Distance along x from the centre to the ellipse with semi-axes `a` and `b` at `Angle`:
        /// `ab / sqrt((a·tan)² + b²)`. The result is never negative; `_CalculPoint` sets the sign.
        /// </summary>
        private float _CalculX(float Angle, float a, float b)
        {
            double AngleRadian = Angle * Math.PI / 180;
            return Convert.ToSingle(a * b / (Math.Sqrt(Math.Pow(a * Math.Tan(AngleRadian), 2) + Math.Pow(b, 2))));
        }

        /// <summary>
        /// y offset on the same ray: x times the tangent of the angle.
        /// </summary>
        private float _CalculY(float Angle, float X)
        {
            double AngleRadian = Angle * Math.PI / 180;
            return Convert.ToSingle(X * Math.Tan(AngleRadian));
        }

        /// <summary>
        /// Point on an ellipse centred at the origin at `Angle`, with y pointing down to match GDI+
        /// arc angles. For example, 45 degrees with a = b = 10 gives (7.07, 7.07), to the right of
        /// and below the centre.
        /// </summary>
        private PointF _CalculPoint(float Angle, float a, float b)
        {
            // Brings any angle into 0 to 360, so 360 becomes 0 and -90 becomes 270.
            Angle = Angle % 360;

            if (Angle < 0)
                Angle += 360;

            float X = _CalculX(Angle, a, b);
            float Y = _CalculY(Angle, X);

            // The tangent loses the quadrant, so signs are set by angle: x is negative between 90
            // and 270, and y is negative from 180 to 360.
            if (Angle > 90 && Angle < 270)
                X = -Math.Abs(X);
            else
                X = Math.Abs(X);

            if (Angle >= 180 && Angle <= 360)
                Y = -Math.Abs(Y);
            else
                Y = Math.Abs(Y);

            return new PointF(X, Y);
        }

        /// <summary>
        /// Moves an offset measured from the centre of `Rectangle` into absolute drawing
        /// coordinates; `Rectangle` values convert to `RectangleF` implicitly.
        /// </summary>
        private PointF _PosPoint(PointF Point, RectangleF Rectangle)
        {
            Point.X = Point.X + Rectangle.X + Rectangle.Width / 2;
            Point.Y = Point.Y + Rectangle.Y + Rectangle.Height / 2;
            return Point;
        }

        #endregion

    }
}
