/*
 * Lays out the daily sheet with PdfSharp drawing types: a first-page title with shop, date,
 * register and currency, a running header on later pages, then for each day a four-block summary
 * of statistics, payment modes, turnover and cash movements, then each ticket with its article
 * lines and payments. The rendering base class walks the dataset lines and calls back into this
 * formatter. BeginRender and ControlDataLine pick the current day from the report's extra day data
 * by the level-1 line key, and RenderLine picks the current ticket by the level-3 key; the
 * headers, blocks and ticket headings all read that shared state. The drawing methods take an
 * Evaluate flag: when it is set they only measure and return the height they would use, otherwise
 * they draw, and both paths advance Position by the same amounts so the measured height matches
 * what is printed.
 */
using System;
using System.Collections.Generic;
using VReport.Configuration;
using VReport.Formaters.PrintableUtils;
using VReport.ReportDatas;
using VReport.Formaters;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace EditionsSpec.FeuilleJournee
{
    /// <summary>
    /// Handles five line levels: 0 takes no space, 1 switches the day, 2 draws the summary blocks,
    /// 3 draws a ticket heading and 4 draws a coloured article line through the base class.
    /// </summary>
    class FeuilleJourneeFormater: PrintableFormater
    {
        /// <summary>
        /// Foreground for ordinary article lines, taken from the default style once Styles has been
        /// rebuilt.
        /// </summary>
        XBrush _ClrNormal;
        /// <summary>
        /// Per-kind brushes for free, returned, cancelled and defective article lines, and the
        /// brush for ticket payment lines; in black-and-white mode they all equal _ClrNormal.
        /// </summary>
        XBrush _ClrGratuit, _ClrRetour, _ClrAnnule, _ClrDefectueux, _ClrReglement;
        /// <summary>
        /// Right-aligned format, used for values, totals and payment lines that sit against the
        /// right edge of their rectangle.
        /// </summary>
        XStringFormat _FormatReglement;
        /// <summary>
        /// Left-aligned format for subtitles, block labels and the ticket heading texts.
        /// </summary>
        XStringFormat _FormatNormal;

        /// <summary>
        /// Day whose headers and summary blocks are drawn. It is null when the level-1 key has no
        /// extra data, which makes both headers take no height and skips the summary blocks.
        /// </summary>
        FeuilleJourneeJourneeData _CurrentJournee;
        /// <summary>
        /// Ticket of the current level-3 line, looked up in the current day's Debits; null makes
        /// RenderDebit draw nothing and return zero.
        /// </summary>
        FeuilleJourneeDebitData _CurrentDebit;

        public FeuilleJourneeFormater()
        {
        }

        public override string ToString()
        {
            // Display name of the formatter, translated through the resource pack.
            return LoadResources.LoadPack.Translate("Feuille de journée");
        }

        protected override void InitBrushesStylesAndColors()
        {
            base.InitBrushesStylesAndColors();
            // Styles are rebuilt with the value 10 before the brushes are chosen, because
            // _ClrNormal reads the foreground of the new default style.
            this.Styles = new PrintableFormaterStyles(this.Report, 10);

            // Colours are used unless the report options include the NoirAndBlanc flag; the
            // bitwise test isolates that one flag from any other options set.
            if ((this.Report.Options & VReport.Constantes.ReportOptions.NoirAndBlanc) == 0)
            {
                this._ClrNormal = this.Styles.DefaultStyle.BrushForeground;
                this._ClrGratuit = XBrushes.DarkGreen;
                this._ClrRetour = XBrushes.DarkOrange;
                this._ClrDefectueux = XBrushes.Crimson;
                this._ClrAnnule = XBrushes.DarkGray;
                this._ClrReglement = XBrushes.RoyalBlue;
            }
            else
            {
                // In black-and-white every line kind and every payment line uses the default
                // foreground, so kinds are told apart only by their NatureVente text.
                this._ClrNormal = this.Styles.DefaultStyle.BrushForeground;
                this._ClrGratuit = this._ClrNormal;
                this._ClrRetour = this._ClrNormal;
                this._ClrDefectueux = this._ClrNormal;
                this._ClrAnnule = this._ClrNormal;
                this._ClrReglement = this._ClrNormal;
            }

            // Far alignment pushes text to the right edge of its rectangle; Near, below, keeps it
            // at the left.
            this._FormatReglement = new XStringFormat();
            this._FormatReglement.Alignment = XStringAlignment.Far;

            this._FormatNormal = new XStringFormat();
            this._FormatNormal.Alignment = XStringAlignment.Near;
        }


        protected override ColumnParameter[] GetColumnsToCompose()
        {
            FeuilleJournee _report = ((FeuilleJournee)this.Report);
            // A sample ticket text is registered as the widest value of the Marque column, so that
            // column is sized for the ticket number RenderDebit draws in column 1, which is Marque
            // in the array below.
            _report._ColumnsDescriber.Marque.BiggestValue.Add(_report._ColumnsDescriber.Marque, LoadResources.LoadPack.StringLangFormat(this.RenderCulture, "Ticket {0}", "999-999999"));

            // The order matters because RenderDebit addresses columns by index: 0 (Vendeur) for
            // the time, 1 for the ticket, 2 and 3 for the customer, 3 through the second-to-last
            // (NatureVente) for payment labels, and the last (MontantReglement) for payment
            // amounts.
            return new ColumnParameter[] 
            {
                _report._ColumnsDescriber.Vendeur,
                _report._ColumnsDescriber.Marque,
                _report._ColumnsDescriber.RFS,
                _report._ColumnsDescriber.Critere,
                _report._ColumnsDescriber.Taille,
                _report._ColumnsDescriber.Qte,
                _report._ColumnsDescriber.PrixTheorique,
                _report._ColumnsDescriber.PrixVente,
                _report._ColumnsDescriber.Ecart,
                _report._ColumnsDescriber.NatureVente,
                _report._ColumnsDescriber.MontantReglement
            };
        }

        public override void BeginRender()
        {
            base.BeginRender();

            // Clears the day and ticket so nothing from a previous render is reused.
            this._CurrentJournee = null;
            this._CurrentDebit = null;

            FeuilleJournee _report = (FeuilleJournee)this.Report;
            // Picks the day of the first level-1 line ahead of time, so _CurrentJournee is set as
            // soon as rendering begins rather than only when ControlDataLine reaches that line.
            foreach (DataSetLine _line in this.ReportDataSet)
            {
                if (_line.Level == 1)
                {
                    // The scan stops at the first level-1 line either way; if its key has no extra
                    // data the day stays null and the first page gets no title block.
                    if (!_report._JourneeExtraDatas.ContainsKey(_line.Key))
                        break;

                    this._CurrentJournee = _report._JourneeExtraDatas[_line.Key];
                    break;
                }
            }
        }

        protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
        {
            // Without a current day the first-page header draws nothing and takes no height.
            if (this._CurrentJournee == null)
                return 0;

            double _StartY = Position;

            XFont _PageHeader = this.Styles.GetFont(this.Styles.Headers.FontModifier).Font;

            // Main Title
            PrintableFormaterStyle _Title = this.Styles.MainTitle;
            string _Text = this.ReportLocalizedName.Trim().ToUpper();
            XFont _Font = this.Styles.FontCollection.Get(_Title.FontModifier.GetPFont(this.Styles.TitleFont));
            // The title wraps to fit within _TitlePageRelativeMaxSize of the page width, then is
            // widened to at least _TitlePageRelativeMinSize of it, so short titles still get a box
            // of a fixed minimum width.
            XSize _Size = this.CorrectSizeWithMultilines(_Text, _Font, _Title.StringFormat, this.PageBounds.Width * this._TitlePageRelativeMaxSize, 10);

            double _MinTitleWidth = this.PageBounds.Width * this._TitlePageRelativeMinSize;
            if (_Size.Width < _MinTitleWidth)
                _Size.Width = _MinTitleWidth;

            float _Shadow = 1;
            // Padding above and below the text is 10% of its height, e.g. a 20-point text gets 2
            // points on each side and a 24-point box.
            double _Incr = _Size.Height * 0.1;
            // The box is placed against the right page edge, one shadow unit left and down. The
            // shadow is drawn there, then the box moves up and left by that unit, so the black
            // shadow shows at its lower right and the box top lands on Position.
            XRect _Rect = new XRect(this.PageBounds.Right - _Size.Width - _Shadow, Position + _Shadow, _Size.Width, _Size.Height + 2 * _Incr);
            // Draw title
            if (!Evaluate)
            {
                if (_Title.BrushBackground != null)
                {
                    // shadow
                    this.Renderer.DrawRoundedRectangle(XBrushes.Black, _Rect, this.Styles.BoundsForRectangle);
                    // background
                    _Rect.X -= _Shadow;
                    _Rect.Y -= _Shadow;
                    this.Renderer.DrawRoundedRectangle(_Title.BrushBackground, _Rect, this.Styles.BoundsForRectangle);
                }
                else
                {
                    // With no background there is no shadow, but the rectangle is shifted the same
                    // way so the outline and the text stay in the same place.
                    _Rect.X -= _Shadow;
                    _Rect.Y -= _Shadow;
                }

                // liner
                this.Renderer.DrawRoundedRectangle(this.Styles.PenLight, _Rect, this.Styles.BoundsForRectangle);

                // The text starts one padding step below the box top.
                _Rect.Y += _Incr;
                PrintableFormater.AdvancedMLDrawString(this.Styles, this.Renderer, _Text, _Font, _Title.BrushForeground, _Rect, _Title.StringFormat);
            }
            // The subtitles restart from the header top, left-aligned beside the right-aligned
            // title box; the returned height is the subtitle lines plus the gap under them.
            Position = _StartY;

            // Subtitles
            double _Effort = 1.00;
            // Each subtitle font is scaled from the title font: 0.8 for the shop line, 0.8 × 0.8 =
            // 0.64 for the date line and 0.64 × 0.9 = 0.576 for the last line. The first step
            // applies even without a shop, so the date line's size does not depend on one.
            _Effort *= 0.8;
            // The shop line is drawn, and takes height, only when the day has a shop.
            if (this._CurrentJournee.Magasin != null)
            {
                _Font = this.Styles.FontCollection.Get(_Title.FontModifier.MergeWith(new PFontModifier(_Effort, XFontStyle.Bold)).GetPFont(this.Styles.TitleFont));
                _Text = LoadResources.LoadPack.StringLangFormat(this.RenderCulture, "Magasin {0}",
                    this._CurrentJournee.Magasin.ToString(this.Report.UserParams));
                _Size = this.Renderer.MeasureString(_Text, _Font);

                if (!Evaluate)
                {
                    PrintableFormater.AdvancedDrawString(this.Styles, this.Renderer, _Text, _Font, _Title.BrushForeground, new XRect(this.PageBounds.Left, Position, this.PageBounds.Width, _Size.Height), this._FormatNormal);
                }
                Position += _Size.Height;
            }
            _Effort *= 0.8;
            _Font = this.Styles.FontCollection.Get(_Title.FontModifier.MergeWith(new PFontModifier(_Effort, XFontStyle.Bold)).GetPFont(this.Styles.TitleFont));
            // Long date pattern in the render culture, followed by the register number.
            _Text = LoadResources.LoadPack.StringLangFormat(this.RenderCulture, "{0}, caisse {1}",
                this._CurrentJournee.Date.ToString("D", this.RenderCulture),
                this._CurrentJournee.NoCaisse);
            _Size = this.Renderer.MeasureString(_Text, _Font);
            if (!Evaluate)
            {
                PrintableFormater.AdvancedDrawString(this.Styles, this.Renderer, _Text, _Font, _Title.BrushForeground, new XRect(this.PageBounds.Left, Position, this.PageBounds.Width, _Size.Height), this._FormatNormal);
            }
            Position += _Size.Height;

            _Effort *= 0.9;
            _Font = this.Styles.FontCollection.Get(_Title.FontModifier.MergeWith(new PFontModifier(_Effort, XFontStyle.Bold)).GetPFont(Styles.TitleFont));

            // With a shop, the last line names the shop's currency before the day label; without
            // one, only the label is shown.
            if (this._CurrentJournee.Magasin != null)
            {
                _Text = LoadResources.LoadPack.StringLangFormat(this.RenderCulture, "En {0}, {1}",
                    this._CurrentJournee.Magasin.Monnaie.Nom,
                    this._CurrentJournee.Libelle);
            }
            else
            {
                _Text = this._CurrentJournee.Libelle;
            }
            _Size = this.Renderer.MeasureString(_Text, _Font);
            if (!Evaluate)
            {
                PrintableFormater.AdvancedDrawString(this.Styles, this.Renderer, _Text, _Font, _Title.BrushForeground, new XRect(this.PageBounds.Left, Position, this.PageBounds.Width, _Size.Height), this._FormatNormal);
            }
            Position += _Size.Height;

            // Twelve vertical units separate the first-page header from the first data line.
            Position += this.Styles.VConvSpace * 12;

            return Position - _StartY;
        }

        /// <summary>
        /// Running header for later pages. Without a shop, as on the first page, it gives only the
        /// date and the register.
        /// </summary>
        protected override double BeginPageDrawHeader(bool Evaluate, double Position)
        {
            // Returns zero height when no day is current.
            if (this._CurrentJournee == null)
                return 0;

            string _Text;
            if (this._CurrentJournee.Magasin == null)
                _Text = LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "{0}, caisse {1}",
                    this._CurrentJournee.Date.ToString("D", this.RenderCulture), this._CurrentJournee.NoCaisse);
            else
                _Text = LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture,
                "Feuille de journée du {0} pour le magasin {1}, caisse {2}, en {3}", 
                    this._CurrentJournee.Date.ToString("D", this.RenderCulture),
                    this._CurrentJournee.Magasin.ToString(this.Report.UserParams),
                    this._CurrentJournee.NoCaisse,
                    this._CurrentJournee.Magasin.Monnaie.Nom);

            XFont _PageHeader = this.Styles.GetFont(this.Styles.Headers.FontModifier).Font;
            // The header may wrap over several lines within the page width; the measured size is
            // both the drawn rectangle and the returned height, in both modes.
            XSize _Size = this.CorrectSizeWithMultilines(_Text, _PageHeader, this.Styles.Headers.StringFormat, this.PageBounds.Width, this.Styles.HConvSpace * 2);

            if (!Evaluate)
            {
                double _X = this.PageBounds.X;
                XStringFormat _StringFormat = new XStringFormat();
                _StringFormat.LineAlignment = XLineAlignment.Center;
                _StringFormat.Alignment = XStringAlignment.Near;

                // An odd _NoPage puts the header at the right edge, right-aligned, and an even one
                // at the left. RenderLine resets _NoPage to 0 on each level-2 line, so the
                // alternation restarts there.
                if ((this._NoPage % 2) == 1)
                {
                    _X = this.PageBounds.Right - _Size.Width;
                    _StringFormat.Alignment = XStringAlignment.Far;
                }
                PrintableFormater.AdvancedMLDrawString(this.Styles, this.Renderer, _Text, _PageHeader, this.Styles.Headers.BrushForeground,
                    new XRect(_X, Position, _Size.Width, _Size.Height), _StringFormat);
            }

            return _Size.Height;
        }

        /// <summary>
        /// Overridden to draw nothing and reserve no height.
        /// </summary>
        protected override double LastRefMessage(double Position, bool Evaluate)
        {
            return 0;
        }

        protected override bool ControlDataLine(DataSetLine DataLine)
        {
            // The day changes at each level-1 line; a key without extra data clears it, so the
            // headers and blocks for that day are skipped.
            FeuilleJournee _report = (FeuilleJournee)this.BaseReport;
            if (DataLine.Level == 1)
            {
                if (_report._JourneeExtraDatas.ContainsKey(DataLine.Key))
                    this._CurrentJournee = _report._JourneeExtraDatas[DataLine.Key];
                else
                    this._CurrentJournee = null;
            }

            // The base result is returned unchanged; this override only keeps the current day in
            // step with the lines.
            return base.ControlDataLine(DataLine);
        }

        /// <summary>
        /// Overridden so nothing is drawn after the last line and no height is reserved for it.
        /// </summary>
        protected override double EndEditionRender(double Position, bool Evaluate)
        {
            return 0;
        }

        /// <summary>
        /// Each block restarts at _BlockY and _MaxHeight keeps the tallest, so the frames drawn at
        /// the end share one height. RenderLine calls this only while a day is current.
        /// </summary>
        private double DrawBlocks(double Position, bool Evaluate)
        {
            FeuilleJournee _Report = (FeuilleJournee)this.BaseReport;

            double _MaxHeight = 0;

            double _VMargin = this.Styles.VConvSpace * 4;
            double _HMargin = this.Styles.HConvSpace * 2;

            // Four vertical units of margin above the blocks, which are included in the returned
            // height.
            Position += _VMargin;
            double _StartY = Position;
            XFont _Font = this.Styles.GetFont(this.Styles.ColumnHeaders.FontModifier).Font;
            XSize _TXSize = Renderer.MeasureString("Yy", _Font);
            // Content starts below the header band: the band is the text height plus 4 vertical
            // units, which leaves a 2-unit gap under its bottom rule.
            Position += _TXSize.Height + 6 * Styles.VConvSpace;
            double _BlockY = Position;

            int _Bloc;
            XRect _Rect;

            // Logment
            _Bloc = 0;
            Position = _BlockY;
            _Rect = this.GetBlockPosition(_Bloc, _HMargin);
            // The averages divide in double, so a day with no ticket holding a purchase, or with
            // nothing sold, gives infinity or NaN, which DrawBlockLine prints as a zero, e.g. 0.00
            // with two decimals.
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Qté. moyenne"), null,
                System.Convert.ToDouble(((double)this._CurrentJournee.NbVendus) / ((double)this._CurrentJournee.DebitsAvecAchat.Count)));
            // Average basket is normal, promotion and sale turnover over the tickets with a
            // purchase; returns and defective items are left out, e.g. 300 over 4 tickets gives
            // 75.
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Panier moyen"), null,
                (double)(this._CurrentJournee.CA_Normal + this._CurrentJournee.CA_Promotion + this._CurrentJournee.CA_Solde)
                / this._CurrentJournee.DebitsAvecAchat.Count);
            // The same turnover divided by the number of items sold, e.g. 300 over 12 items gives
            // 25.
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Vente moyenne"), null,
                (double)(this._CurrentJournee.CA_Normal + this._CurrentJournee.CA_Promotion + this._CurrentJournee.CA_Solde)
                / this._CurrentJournee.NbVendus);

            if (!Evaluate)
            {
                // The separator is drawn one vertical unit above Position, inside the gap added
                // just after it.
                Renderer.DrawLine(Styles.PenSeparator, _Rect.Left, Position - Styles.VConvSpace, _Rect.Right, Position - Styles.VConvSpace);
            }
            Position += Styles.VConvSpace;

            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Qté. vendues"), null,
                this._CurrentJournee.NbVendus);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Qté. retours"), null,
                this._CurrentJournee.NbRetours);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Dont défectueux"), null,
                this._CurrentJournee.NbDefectueux);

            if (!Evaluate)
            {
                Renderer.DrawLine(Styles.PenSeparator, _Rect.Left, Position - Styles.VConvSpace, _Rect.Right, Position - Styles.VConvSpace);
            }
            Position += Styles.VConvSpace;

            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Nombre de clients différents"), null,
                this._CurrentJournee.ClientsAvecAchat.Count);

            // The first block's height is the starting value of _MaxHeight.
            _MaxHeight = Position - _StartY;

            // Colonne de droite
            _Bloc++;
            Position = _BlockY;
            _Rect = this.GetBlockPosition(_Bloc, _HMargin);

            decimal _RemiseEnBanqueEspece = 0;
            decimal _TotalReglements = 0;
            decimal _Frais = 0;
            decimal _Encaissements = 0;

            // This first pass only totals fees and cash, because the fee total must be known
            // before the listing pass adds it to one mode.
            foreach (KeyValuePair<object, FeuilleJourneeJourneeData.Reglement> _kp in this._CurrentJournee.Reglements)
            {
                RepCommon.ComportementReglement _Comportement = RepCommon.ComportementReglement.Normal;

                FeuilleJournee.ReglementDesc _Desc = _Report.GetReglementDesc(_kp.Key);
                if (_Desc != null)
                    _Comportement = _Desc.Comportement;

                // Only the payment type classifies the mode, so the masked value is compared
                // rather than the raw flags: fees, and cash taken (the Z's Espece). A key with no
                // description falls back to Normal, which matches neither branch.
                if ((_Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.FraisCaisse)
                {
                    _Frais += _kp.Value.Amount;
                }
                else if ((_Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Espece)
                {
                    _Encaissements += _kp.Value.Amount;
                }
            }

            
            // The second pass lists each mode and builds two totals: every listed amount, shown as
            // the payment total, and the cheque, cash and card amounts, shown as the amount
            // collected. E.g. cash 200, cheque 50, fees 10 and a Normal mode at 30 give 280 and
            // 250.
            foreach (KeyValuePair<object, FeuilleJourneeJourneeData.Reglement> _kp in this._CurrentJournee.Reglements)
            {
                FeuilleJournee.ReglementDesc _Desc = _Report.GetReglementDesc(_kp.Key);
                if (_Desc == null)
                    _Desc = new FeuilleJournee.ReglementDesc(System.Convert.ToString(_kp.Key), "", "", RepCommon.ComportementReglement.Normal);

                decimal _DispAmount = _kp.Value.Amount;
                int _DispQty = _kp.Value.Qty;

                // Every key must convert to a 64-bit integer here. The mode whose key equals this
                // fixed value also carries the fee total and loses one from its count, e.g. 40
                // over 3 with fees of 10 is shown as 50 (x2).
                if (System.Convert.ToInt64(_kp.Key) == 0x00018000)
                {
                    _DispAmount += _Frais;
                    _DispQty--;
                }

                // Modes whose behaviour masks to Frais are never listed here; their sum already
                // went into _Frais in the first pass. A key with no description is listed as a
                // Normal mode with an empty label, as in the first pass and the ticket's payments.
                if ((_Desc.Comportement & RepCommon.ComportementReglement.Type_Reglement) != RepCommon.ComportementReglement.FraisCaisse)
                {
                    // The count is passed as Value1, so the label is shown with (xN) after it.
                    Position += this.DrawBlockLine(Position, _Bloc, Evaluate, _Desc.Libelle, _DispQty, _DispAmount);
    
                    // This local totals every listed mode for the Total règlements line; the bank
                    // deposit in the last block comes from the day data instead.
                    _RemiseEnBanqueEspece += _DispAmount;

                    // Only the cheque, cash and card types count towards the amount collected.
                    if ((_Desc.Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Cheque
                        || (_Desc.Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Espece
                        || (_Desc.Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteCredit
                        || (_Desc.Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteCredit
                        || (_Desc.Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteCredit)
                    {
                        _TotalReglements += _DispAmount;
                    }
                }
            }

            Position += Styles.VConvSpace * 4;
            // Totals use the column-header font, with the label ending just left of the
            // right-aligned value.
            Position += this.DrawBlockTotalLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Total règlements : "), _RemiseEnBanqueEspece);
            
            if (!Evaluate)
            {
                Renderer.DrawLine(Styles.PenSeparator, _Rect.Left, Position - Styles.VConvSpace, _Rect.Right, Position - Styles.VConvSpace);
            }
            Position += this.DrawBlockTotalLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Total encaissé : "), _TotalReglements);
            Position += Styles.VConvSpace * 4;

            // Keeps the tallest block so far, measured from the top of the header band.
            if ((Position - _StartY) > _MaxHeight)
                _MaxHeight = (Position - _StartY);

            // Colonne de droite
            _Bloc++;
            Position = _BlockY;
            _Rect = this.GetBlockPosition(_Bloc, _HMargin);

            // Total turnover includes returns and defective items, unlike the averages in the
            // first block; the lines below break it down.
            Position += this.DrawBlockTotalLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Total CA : "),
                this._CurrentJournee.CA_Normal
                + this._CurrentJournee.CA_Promotion
                + this._CurrentJournee.CA_Solde
                + this._CurrentJournee.CA_Defectueux
                + this._CurrentJournee.CA_Retour);

            if (!Evaluate)
            {
                Renderer.DrawLine(Styles.PenSeparator, _Rect.Left, Position - Styles.VConvSpace, _Rect.Right, Position - Styles.VConvSpace);
            }
            Position += Styles.VConvSpace * 4;

            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "dont CA Normal"), null, 
                this._CurrentJournee.CA_Normal);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "dont CA Soldes"), null, 
                this._CurrentJournee.CA_Solde);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "dont CA Promotions"), null, 
                this._CurrentJournee.CA_Promotion);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "dont CA Retours"), null, 
                this._CurrentJournee.CA_Retour);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "dont CA Défectueux"), null, 
                this._CurrentJournee.CA_Defectueux);

            Position += Styles.VConvSpace * 4;
            if (!Evaluate)
            {
                Renderer.DrawLine(Styles.PenSeparator, _Rect.Left, Position - Styles.VConvSpace, _Rect.Right, Position - Styles.VConvSpace);
            }
            Position += Styles.VConvSpace * 4;
            // The amounts below come from the day data as they are, with no further arithmetic
            // here.
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Mtt. RFS"), null, 
                this._CurrentJournee.Amount_RFS);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Mtt. Gratuits"), null, 
                this._CurrentJournee.Amount_Gratuit);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Mtt. Soldes"), null, 
                this._CurrentJournee.Amount_Solde);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Mtt. Promotions"), null, 
                this._CurrentJournee.Amount_Promo);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Mtt. Remises"), null, 
                this._CurrentJournee.Amount_Remises);

            if ((Position - _StartY) > _MaxHeight)
                _MaxHeight = (Position - _StartY);

            // Colonne de droite
            _Bloc++;
            Position = _BlockY;
            _Rect = this.GetBlockPosition(_Bloc, _HMargin);

            // The cash-taken line includes fees, e.g. cash of 200 and fees of 10 show 210.
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Ancien fond de caisse"), null, 
                this._CurrentJournee.FondCaisseInitial);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Frais"), null, _Frais);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Encaissement espèces"), null, _Encaissements + _Frais);
            Position += this.DrawBlockLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Remise en banque"), null,
                this._CurrentJournee.RemiseEnBanqueEspece);
            Position += Styles.VConvSpace * 4;
            if (!Evaluate)
            {
                Renderer.DrawLine(Styles.PenSeparator, _Rect.Left, Position - Styles.VConvSpace, _Rect.Right, Position - Styles.VConvSpace);
            }
            Position += Styles.VConvSpace;
            // The new float adds cash but not fees: float 150, cash 200, fees 10 and a deposit of
            // 300 give 150 + 200 - 300 = 50.
            Position += this.DrawBlockTotalLine(Position, _Bloc, Evaluate, LoadResources.LoadPack.Translate(this.RenderCulture, "Nouveau fond de caisse"),
                this._CurrentJournee.FondCaisseInitial + _Encaissements - this._CurrentJournee.RemiseEnBanqueEspece);

            if ((Position - _StartY) > _MaxHeight)
                _MaxHeight = (Position - _StartY);

            // Dessins
            if (!Evaluate)
            {
                // Frames are drawn only after all four blocks are measured, so every frame spans
                // the tallest block's height from _StartY, header band included.
                for (_Bloc = 0; _Bloc < 4; _Bloc++)
                {
                    string _Header;
                    switch (_Bloc)
                    {
                        case 0: _Header = LoadResources.LoadPack.Translate(this.RenderCulture, "Statistiques"); break;
                        case 1: _Header = LoadResources.LoadPack.Translate(this.RenderCulture, "Modes de règlements"); break;
                        case 2: _Header = LoadResources.LoadPack.Translate(this.RenderCulture, "Chiffres d'affaires"); break;
                        case 3: _Header = LoadResources.LoadPack.Translate(this.RenderCulture, "Mouvements de caisse"); break;
                        default: _Header = "";break;
                    }

                    // A margin of 0 gives the full block width for the frame, while the content
                    // used the two-unit inner margin.
                    _Rect = GetBlockPosition(_Bloc, 0);
                    XRect _HeaderRect = new XRect(_Rect.Left, _StartY, _Rect.Width, _TXSize.Height + 4 * Styles.VConvSpace);

                    // Drawing header
                    if (Styles.ColumnHeaders.BrushBackground != null)
                    {
                        // The background is filled first so the frame, rule and title are drawn on
                        // top of it.
                        Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, _HeaderRect);
                    }

                    // Drawing rect
                    Renderer.DrawRectangle(Styles.PenFat, new XRect(_Rect.Left, _StartY, _Rect.Width, _MaxHeight));
                    Renderer.DrawLine(Styles.PenFat, _HeaderRect.Left, _HeaderRect.Bottom, _HeaderRect.Right, _HeaderRect.Bottom);

                    PrintableFormater.AdvancedDrawString(this.Styles, Renderer, _Header, _Font, Styles.ColumnHeaders.BrushForeground, _HeaderRect, Styles.ColumnHeaders.StringFormat);
                }
            }

            // Returns the top margin plus the tallest block including its header band; nothing is
            // drawn for the margin itself.
            return _VMargin + _MaxHeight;
        }

        /// <summary>
        /// Gives the horizontal slot of block hIndex (0 to 3): the page width minus three gaps of 3
        /// horizontal units is split into four equal widths, and Margin is taken off each side.
        /// E.g. width 500 and unit 2 give gaps of 6 and blocks of (500 - 18) / 4 = 120.5, so block
        /// 2 starts at Left + 241 + 12 + Margin. Y and Height are always 0, and callers supply the
        /// vertical position.
        /// </summary>
        private XRect GetBlockPosition(int hIndex, double Margin)
        {
            double _FManagerMargin = this.Styles.HConvSpace * 3;
            double _FBlockWidth = (this.PageBounds.Width - (_FManagerMargin * 3)) / 4;

            return new XRect(this.PageBounds.Left + hIndex * _FBlockWidth + hIndex * _FManagerMargin + Margin, 0, _FBlockWidth - 2* Margin, 0);
        }

        /// <summary>
        /// Draws a total row in block hIndex. The value is measured in both modes, and its height
        /// plus one vertical unit is returned.
        /// </summary>
        double DrawBlockTotalLine(double Position, int hIndex, bool Evaluate, string Header, object Value1)
        {
            double _Margin = this.Styles.HConvSpace * 2;

            XRect _Rect = this.GetBlockPosition(hIndex, _Margin);
            XFont _HeaderFont = this.Styles.GetFont(this.Styles.DefaultStyle.FontModifier).Font;
            XFont _DataFont = this.Styles.GetFont(this.Styles.ColumnHeaders.FontModifier).Font;

            string _DispValue;
            // Decimals and doubles use the user's number of decimals, e.g. with 2 the format is F2
            // and 280 prints as 280.00; any other value uses ToString.
            if (Value1 is decimal || Value1 is double)
            {
                _DispValue = String.Format("{0:F" + this.Report.UserParams.Comportement.TailleDecimal + "}", Value1);
            }
            else
            {
                _DispValue = Value1.ToString();
            }

            XSize _Value1Size = Renderer.MeasureString(_DispValue, _DataFont, this._FormatNormal);

            if (!Evaluate)
            {
                // The label rectangle is narrowed by the value width plus 4 horizontal units, so
                // the right-aligned label ends just before the value.
                PrintableFormater.AdvancedDrawString(this.Styles, Renderer, Header, _HeaderFont, Styles.DefaultStyle.BrushForeground,
                        new XRect(_Rect.X, Position, _Rect.Width - _Value1Size.Width - 4 * Styles.HConvSpace, _Value1Size.Height),
                        this._FormatReglement);
                PrintableFormater.AdvancedDrawString(this.Styles, Renderer, _DispValue, _DataFont, Styles.DefaultStyle.BrushForeground,
                        new XRect(_Rect.X, Position, _Rect.Width, _Value1Size.Height),
                        this._FormatReglement);
            }

            return _Value1Size.Height + Styles.VConvSpace;
        }

        /// <summary>
        /// Draws a row in block hIndex, with the label at the left and the value at the right of
        /// one rectangle, both in the default font. Only the bare label is measured, so its height
        /// plus one vertical unit is the row height in both modes.
        /// </summary>
        double DrawBlockLine(double Position, int hIndex, bool Evaluate, string Header, object Value1, object Value2)
        {
            double _Margin = this.Styles.HConvSpace * 2;

            XRect _Rect = this.GetBlockPosition(hIndex, _Margin);

            XFont _HeaderFont = this.Styles.GetFont(this.Styles.DefaultStyle.FontModifier).Font;

            XSize _HeaderSize = Renderer.MeasureString(Header, _HeaderFont, this._FormatNormal);

            if (!Evaluate)
            {
                string _HeaderText = Header;
                if (Value1 != null)
                {
                    // Value1 is a count appended to the label, e.g. a count of 3 adds (x3) after
                    // four spaces.
                    _HeaderText += "    (x" + Value1.ToString() + ")";
                }
                // Header
                PrintableFormater.AdvancedDrawString(this.Styles, Renderer, _HeaderText, _HeaderFont, Styles.DefaultStyle.BrushForeground,
                        new XRect(_Rect.X, Position, _Rect.Width, _HeaderSize.Height), 
                        this._FormatNormal);

                // Value
                string _DispValue;
                if (Value2 is double)
                {
                    double v = (double)Value2;
                    // IsInfinity already covers both signed infinities; any such result, or NaN,
                    // becomes a formatted zero.
                    if (double.IsInfinity(v) || double.IsNaN(v) || double.IsNegativeInfinity(v) || double.IsPositiveInfinity(v) )
                    {
                        _DispValue = String.Format("{0:F" + this.Report.UserParams.Comportement.TailleDecimal + "}", 0);
                    }
                    else
                    {
                        _DispValue = String.Format("{0:F" + this.Report.UserParams.Comportement.TailleDecimal + "}", Value2);
                    }
                }
                else if (Value2 is decimal)
                {
                    _DispValue = String.Format("{0:F" + this.Report.UserParams.Comportement.TailleDecimal + "}", Value2);
                }
                else
                {
                    // Counts and other non-decimal values are printed as they are, without
                    // decimals.
                    _DispValue = Value2.ToString();
                }
                PrintableFormater.AdvancedDrawString(this.Styles, Renderer, _DispValue, _HeaderFont, Styles.DefaultStyle.BrushForeground,
                        new XRect(_Rect.X, Position, _Rect.Width, _HeaderSize.Height), 
                        this._FormatReglement);
            }

            return _HeaderSize.Height + Styles.VConvSpace;
        }

        protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
        {
            _LastAlternateLine = true;
            double _OrigPos = Position;
            if (Data.Level == 0)
            {
                // Level-0 lines take no height.
                return 0;
            }
            else
            {
                // If a block was started (_StartBlockPosition is non-zero), levels 1 to 3 close it
                // with RenderHSep and reset both block positions before they draw anything of
                // their own.
                if (Data.Level < 4)
                {
                    if (this._StartBlockPosition != 0)
                    {
                        this.RenderHSep();
                        this._StartBlockPosition = 0;
                        this._LastBlockPosition = 0;
                    }
                }

                if (Data.Level == 2)
                {
                    // Summary blocks are drawn only for a day that has extra data.
                    if (this._CurrentJournee != null)
                        Position += this.DrawBlocks(Position, Evaluate);

                    // Page parity for the running header restarts from here.
                    this._NoPage = 0;
                }
                else if (Data.Level == 3)
                {
                    // A ticket key missing from the day's Debits, or no current day, leaves no
                    // ticket, and its heading takes no height.
                    if (this._CurrentJournee != null && this._CurrentJournee.Debits.ContainsKey(Data.Key))
                    {
                        this._CurrentDebit = this._CurrentJournee.Debits[Data.Key];
                    }
                    else
                    {
                        this._CurrentDebit = null;
                    }
                    
                    Position += this.RenderDebit(Position, Evaluate);
                }
                else if (Data.Level == 4)
                {
                    FeuilleJournee _Report = (FeuilleJournee)this.BaseReport;

                    // The NatureVente entry of the line's column data must unbox to
                    // FeuilleJourneeTypeLigne. Its kind sets the foreground of the last entry of
                    // Styles.Levels before the base class draws the line; the default case
                    // restores _ClrNormal, so a colour never carries over to the next line.
                    switch ((FeuilleJourneeTypeLigne)((List<object>)Data.ColumnsDatas)[_Report._ColumnsDescriber.NatureVente.DataStockIndex])
                    {
                        case FeuilleJourneeTypeLigne.Defectueux:
                            this.Styles.Levels[this.Styles.Levels.Length - 1].Normal.BrushForeground = this._ClrDefectueux;
                            break;
                        case FeuilleJourneeTypeLigne.Gratuit:
                            this.Styles.Levels[this.Styles.Levels.Length - 1].Normal.BrushForeground = this._ClrGratuit;
                            break;
                        case FeuilleJourneeTypeLigne.Retour:
                            this.Styles.Levels[this.Styles.Levels.Length - 1].Normal.BrushForeground = this._ClrRetour;
                            break;
                        case FeuilleJourneeTypeLigne.Annule:
                            this.Styles.Levels[this.Styles.Levels.Length - 1].Normal.BrushForeground = this._ClrAnnule;
                            break;
                        default:
                            this.Styles.Levels[this.Styles.Levels.Length - 1].Normal.BrushForeground = this._ClrNormal;
                            break;
                    }
                    Position += base.RenderLine(Position, Data, Evaluate);
                }
            }

            return Position - _OrigPos;
        }

        /// <summary>
        /// Draws a ticket heading: time, ticket number and an optional customer on one line, an
        /// optional label line, then one line per payment with its mode and amount, between a thin
        /// rule above and a fat rule below.
        /// </summary>
        double RenderDebit(double Position, bool Evaluate)
        {
            if (this._CurrentDebit == null)
                return 0;

            FeuilleJournee _Report = (FeuilleJournee)this.BaseReport;

            double _OrigPos = Position;
            Position += this.Styles.VConvSpace;
            XFont _Font = this.Styles.FontCollection.Get(this.Styles.BaseFont);
            XFont _ItalicFont = this.Styles.FontCollection.Get(this.Styles.BaseFont.AddStyle(XFontStyle.Italic));
            // One text line height, measured on Wy, sets every step of this heading.
            XSize _TXSize = Renderer.MeasureString("Wy", _Font, this.Styles.DefaultStyle.StringFormat);

            if (!Evaluate)
            {
                PrintableFormater.AdvancedDrawString(this.Styles, Renderer, _CurrentDebit.HeureDebit, _Font, Styles.DefaultStyle.BrushForeground,
                        new XRect(ColumnsSchema.Columns[0].PosX, Position, ColumnsSchema.Columns[0].Width, _TXSize.Height), _FormatNormal);
                PrintableFormater.AdvancedDrawString(this.Styles, Renderer, LoadResources.LoadPack.StringLangFormat(this.RenderCulture, "Ticket {0}", 
                            _CurrentDebit.NoDebit), _Font, Styles.DefaultStyle.BrushForeground,
                        new XRect(ColumnsSchema.Columns[1].PosX, Position, ColumnsSchema.Columns[1].Width, _TXSize.Height), _FormatNormal);
                // The customer is drawn in italics across columns 2 and 3; an empty name leaves
                // them blank.
                if (_CurrentDebit.ClientNomPrenom != "")
                {
                    PrintableFormater.AdvancedDrawString(this.Styles, Renderer, LoadResources.LoadPack.StringLangFormat(this.RenderCulture, "Client {0}", _CurrentDebit.ClientNomPrenom), _ItalicFont, Styles.DefaultStyle.BrushForeground,
                            new XRect(ColumnsSchema.Columns[2].PosX, Position, ColumnsSchema.Columns[2].Width + ColumnsSchema.Columns[3].Width, _TXSize.Height), _FormatNormal);
                }
                if (_CurrentDebit.Libelle != "")
                {
                    Position += _TXSize.Height;
                    // The label runs from column 3 to the right edge of the last column.
                    PrintableFormater.AdvancedDrawString(this.Styles, Renderer, _CurrentDebit.Libelle, _Font, Styles.DefaultStyle.BrushForeground,
                            new XRect(ColumnsSchema.Columns[3].PosX, Position, 
                                ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].PosX + ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].Width - ColumnsSchema.Columns[3].PosX, _TXSize.Height), 
                            _FormatNormal);
                }
            }
            else
            {
                // The measuring path still advances for the label line, so the measured height
                // matches the drawn one.
                if (_CurrentDebit.Libelle != "")
                {
                    Position += _TXSize.Height;
                }
            }

            // Reglements
            Position += _TXSize.Height;

            // Each payment takes one line in both modes; a mode with no description shows an empty
            // label next to its amount.
            foreach (KeyValuePair<object, FeuilleJourneeJourneeData.Reglement> _kp in this._CurrentDebit.Reglements)
            {
                if ( !Evaluate )
                {
                    string _RegMode = "";
                    FeuilleJournee.ReglementDesc _Desc = _Report.GetReglementDesc(_kp.Key);
                    if (_Desc != null)
                        _RegMode = _Desc.Libelle;
                    PrintableFormater.AdvancedDrawString(this.Styles, Renderer, _RegMode, _Font, this._ClrReglement,
                            new XRect(ColumnsSchema.Columns[3].PosX, Position, 
                                ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 2].PosX + ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 2].Width - ColumnsSchema.Columns[3].PosX, _TXSize.Height), 
                            this._FormatReglement);
                    PrintableFormater.AdvancedDrawString(this.Styles, Renderer, String.Format("{0:F" + this.Report.UserParams.Comportement.TailleDecimal + "}", _kp.Value.Amount), 
                            _Font, this._ClrReglement,
                            new XRect(ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].PosX, Position, ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].Width, _TXSize.Height), 
                            this._FormatReglement);
                }
                Position += _TXSize.Height;
            }
            Position += this.Styles.VConvSpace;


            if (!Evaluate)
            {
                // The thin rule marks the ticket top and the fat rule sits under the last payment,
                // both across the full page width.
                Renderer.DrawLine(Styles.PenSeparator, this.PageBounds.Left, _OrigPos, this.PageBounds.Right, _OrigPos);
                Renderer.DrawLine(Styles.PenFat, this.PageBounds.Left, Position, this.PageBounds.Right, Position);
            }
            // One extra vertical unit below the fat rule is included in the returned height.
            return Position - _OrigPos + this.Styles.VConvSpace;
        }
    }
}
