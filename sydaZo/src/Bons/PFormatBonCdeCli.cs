/*
 * Renders customer order slips as printable pages. Each order appears in the data as a level-1
 * total line followed by its detail lines. BeginRender picks the first total and order.
 * ControlDataLine switches the current order at each level-1 line and tracks which total line
 * belongs to the details just rendered. RenderLine turns each later level-1 line into the closing
 * totals block for the previous order, then forces a page break before the next detail. The
 * first-page header draws the title, the order info and the delivery and billing addresses of the
 * current order, and OnBeforeEndEdition lets the last order get its own totals block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VReport.Formaters;
using VReport.ReportDatas;
using System.Drawing;
using VReport.Formaters.PrintableUtils;
using VReport.Formaters.PrintableUtils.P;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using LoadResources;
using InfosReaders;
using TemplateObjet;

namespace sydaZo.Bons
{
    public class PFormatBonCdeCli:PrintableFormater
    {
        /// <summary>
        /// Order whose header is drawn; replaced by a lookup on the key of each level-1 line that
        /// ControlDataLine sees.
        /// </summary>
        protected GestionCdes.CommandeClient _CurrentCde = null;
        /// <summary>
        /// Order whose totals block EndEditionRender draws; it is the order before the current one,
        /// or the current one once the edition ends.
        /// </summary>
        protected GestionCdes.CommandeClient _LastCde = null;
        protected DataSetLine _LastTotal = null;
        /// <summary>
        /// Level-1 line most recently seen; copied into _LastTotal only when a detail line follows,
        /// so _LastTotal lags behind by one order.
        /// </summary>
        private DataSetLine _PreLastTotal = null;
        /// <summary>
        /// Level-1 line at index 1 of the data set, which ControlDataLine treats as already handled
        /// and does not render.
        /// </summary>
        private DataSetLine _FirstTotal = null;
        /// <summary>
        /// Set when a new order starts after the first; the next rendered detail line consumes it
        /// to force a new page.
        /// </summary>
        private bool _NeedJumpNextPage = false;
        protected BonsCommandeClient _bons = null;

        /// <summary>
        /// Columns shown for detail lines but hidden while the totals line is drawn in
        /// EndEditionRender.
        /// </summary>
        private List<PColumn> cToHide = new List<PColumn>();

        public PFormatBonCdeCli(BonsCommandeClient bons)
        {
            _bons = bons;
        }

        public override string ToString()
        {
            return LoadPack.Translate("Bon(s) de commande client");           
        }

        /// <summary>
        /// SetVisibility with true returns the column when the UID exists; a missing UID yields
        /// null and nothing is collected.
        /// </summary>
        protected void AddColumnToHideForTotal(string UID)
        {
            PColumn col = ColumnsSchema.SetVisibility(UID, true);
            if (col != null)
                cToHide.Add(col);
        }

        protected override void OnColumnsSchemaComputed()
        {
            base.OnColumnsSchemaComputed();
            AddColumnToHideForTotal("{TAILLE}");
            AddColumnToHideForTotal("{PHOTO}");
            AddColumnToHideForTotal("{CODE_MODELE}");
            AddColumnToHideForTotal("{DESC_MODELE}");
            AddColumnToHideForTotal("{PVUTTC}");
        }

        /// <summary>
        /// DataSetLines[1] is taken as the first order's total line. If the indexing or the lookup
        /// throws, the exception is swallowed, the fields keep their prior values, and base
        /// rendering still runs.
        /// </summary>
        public override void BeginRender()
        {
            try
            {
                // Adds the uppercase-titles option without clearing any other option bits.
                this.Report.Options |= VReport.Constantes.ReportOptions.TitlesInUppercase;
                _FirstTotal = this.DataSetLines[1];
                _LastTotal = this.DataSetLines[1];
                _CurrentCde =_bons.FindCde( _FirstTotal.Key);
            }
            catch
            {
                       
            }     
            base.BeginRender();
        }

        protected string GetAddrBlock(InfosAdresse Adresse)
        {
            // Optional lines are skipped only when exactly equal to "", while the postal code and
            // city, the uppercased country and province, and the phone line are always appended.
            StringBuilder Addr = new StringBuilder();
            if (Adresse.RaisonSociale!="")
                Addr.AppendLine(Adresse.RaisonSociale);
            if (Adresse.Adresse1!="")
                Addr.AppendLine(Adresse.Adresse1);
            if (Adresse.Adresse2 != "")
                Addr.AppendLine(Adresse.Adresse2);
            if (Adresse.Adresse3 != "")
                Addr.AppendLine(Adresse.Adresse3);
            Addr.AppendLine(Adresse.CodePostal+" "+Adresse.Ville);
            Addr.AppendLine((Adresse.Pays.Nom+" "+Adresse.Pays.Province).ToUpper());
            Addr.AppendLine(LoadPack.StringLangFormat(RenderCulture, "En cas de problème : {0}", Adresse.Telephone));
            return Addr.ToString();
        }

        /// <summary>
        /// With Evaluate true it only measures, which lets callers size or place a block before
        /// drawing it. RealWidthBlock returns the widest of the three parts, and the return value
        /// is the total height.
        /// </summary>
        protected double HeaderBlocPut(bool Evaluate, string Name, string Addr, string Tel, double XPos, double Position, double WidthBlock,out double RealWidthBlock)
        {
            double PosSup = 0;
            RealWidthBlock = 0;

            VReport.Formaters.PrintableUtils.PrintableFontStyle.FontData NormalFont = Styles.GetFont(new PFontModifier(1.3));
            VReport.Formaters.PrintableUtils.PrintableFontStyle.FontData BiggerFont = Styles.GetFont(new PFontModifier(1.3, PdfSharp.Drawing.XFontStyleEx.Bold));

            XStringFormat Alignment = new XStringFormat();
     
            Alignment.LineAlignment = XLineAlignment.Center;
            Alignment.Alignment = XStringAlignment.Near;
            XSize sz = this.Renderer.MeasureString(Name, BiggerFont.Font, Alignment);
            if (Evaluate == false)
                AdvancedDrawString(this.Styles, this.Renderer, Name, BiggerFont.Font, this.Styles.Headers.BrushForeground, new XRect(XPos, Position , WidthBlock, sz.Height), Alignment);
            if (sz.Width > RealWidthBlock)
                RealWidthBlock = sz.Width;
            PosSup += sz.Height;
            sz = CorrectSizeWithMultilines(Addr, NormalFont.Font, Alignment, WidthBlock, 0);
            if (sz.Width > RealWidthBlock)
                RealWidthBlock = sz.Width;
            if (Evaluate == false)
                AdvancedMLDrawString(this.Styles, this.Renderer, Addr, NormalFont.Font, this.Styles.Headers.BrushForeground, new XRect(XPos, Position + PosSup, WidthBlock, sz.Height), Alignment);
            // Adds a gap of one tenth of the address height; for example, an address 50 points
            // high puts the phone text 55 points below the name.
            PosSup += sz.Height+sz.Height/10f;
            sz = CorrectSizeWithMultilines(Tel, NormalFont.Font, Alignment, WidthBlock, 0);
            if (sz.Width > RealWidthBlock)
                RealWidthBlock = sz.Width;
            if (Evaluate == false)
                AdvancedMLDrawString(this.Styles, this.Renderer, Tel, NormalFont.Font, this.Styles.Headers.BrushForeground, new XRect(XPos, Position + PosSup, WidthBlock, sz.Height), Alignment);

            // The phone height is added last, so the result is name height plus 1.1 times the
            // address height plus the phone height.
            return PosSup+sz.Height;
        }

        /// <summary>
        /// Draws the delivery heading, then the delivery block on the left and the billing block
        /// aligned to the right edge, and returns the height used, taking the taller of the two
        /// blocks.
        /// </summary>
        protected virtual double MagasinsHook(bool Evaluate, double Position)
        {
            double ret = Position;

            // The profile user name, if present, serves as the delivery block's heading; otherwise
            // that heading is empty.
            string Username = "";
            if (_CurrentCde.CurrentProfil != null)
                Username = TemplateObjet.API.FormatString.StylePrenom(_CurrentCde.CurrentProfil.Username);

            string Tag = LoadPack.StringLangFormat(RenderCulture, "A livrer au :");
            XFont BoldF = Styles.GetFont(new PFontModifier(0.8, XFontStyle.Bold)).Font;

            // Convert.ToInt32 rounds to the nearest integer, so a page 595.3 points wide gives 298
            // for half of 297.65.
            double TheirWidth = System.Convert.ToInt32(this.PageBounds.Width/2);

            XSize WTest = Renderer.MeasureString("WWW", BoldF);
            // Leaves a margin the width of "WWW" in bold so the two address columns do not touch.
            double MaxBluWidth = TheirWidth-WTest.Width;

            XStringFormat BoldAlignment=new XStringFormat();
            BoldAlignment.Alignment = XStringAlignment.Near;
            BoldAlignment.LineAlignment = XLineAlignment.Center;

            XSize sz = this.Renderer.MeasureString(Tag, BoldF,BoldAlignment);
            if(Evaluate==false)
                AdvancedDrawString(this.Styles, this.Renderer, Tag, BoldF, this.Styles.Headers.BrushForeground, new XRect(this.PageBounds.Left, Position, MaxBluWidth, sz.Height), BoldAlignment);

            Position += sz.Height + Styles.VConvSpace * 4;

            double LivWidth;
            double deltaH1 = HeaderBlocPut(Evaluate, Username, 
                this.GetAddrBlock(this._CurrentCde.AdresseLivraison),"", this.PageBounds.Left, Position, MaxBluWidth, out LivWidth);

            double deltaH2;
            double MaxWidth = 0;
            string Addr = this._CurrentCde.Client.Titre.ToUpper() + " " + this._CurrentCde.Client.Nom.ToUpper() + " " + TemplateObjet.API.FormatString.StylePrenom( this._CurrentCde.Client.Prenom)
                        + "\n" + this.GetAddrBlock(this._CurrentCde.AdresseFacturation);

            //Calcul de MaxWidth
            deltaH2 = HeaderBlocPut(true, "", Addr, this._CurrentCde.Client.Email, this.PageBounds.Right - MaxBluWidth, Position, MaxBluWidth, out MaxWidth);

            //Puis génération
            if (Evaluate == false)
            {
                // Starts at Right minus the measured width so the block ends at the right margin.
                // XPos is evaluated before the out argument overwrites MaxWidth.
                HeaderBlocPut(Evaluate, "", Addr, this._CurrentCde.Client.Email, this.PageBounds.Right - MaxWidth, Position, MaxBluWidth, out MaxWidth);
            }            

            if (deltaH1 < deltaH2)
                Position += deltaH2;
            else
                Position += deltaH1;


            return Position - ret;
        }

        protected virtual string GetInfosTag()
        {
            return LoadPack.StringFormat("Commande passée sur le site {0}, le {1}", _CurrentCde.SiteInternet.Nom, _CurrentCde.DateCde.ToString("dd/MM/yyyy"));
        }

        /// <summary>
        /// Centres the order information text in a column 2/5 of the page wide; for a 500-point
        /// page that is 200 points, starting 150 points from the left edge.
        /// </summary>
        protected virtual double InfosHook(bool Evaluate, double Position)
        {
            double WidthGrid = this.PageBounds.Width / 2.5;
            string Tag = GetInfosTag();

            XStringFormat BoldAlignment = new XStringFormat();
            BoldAlignment.Alignment = XStringAlignment.Center;
            BoldAlignment.LineAlignment = XLineAlignment.Center;


            XFont font = this.Styles.GetFont(new PFontModifier(1.0)).Font;
            XSize sz = CorrectSizeWithMultilines(Tag, font, BoldAlignment, WidthGrid, this.Styles.HConvSpace * 2);

            if (Evaluate == false)
                AdvancedMLDrawString(this.Styles, this.Renderer, Tag, font, this.Styles.Headers.BrushForeground, new XRect(this.PageBounds.X + (this.PageBounds.Width - WidthGrid) / 2, Position, WidthGrid,sz.Height), BoldAlignment);
            
            return sz.Height;
        }

        /// <summary>
        /// Draws nothing when no order was found. Otherwise it stacks the base title, the order
        /// info and the address blocks, and returns their combined height.
        /// </summary>
        protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
        {
            if (_CurrentCde == null)
                return 0;

            double Ret = Position;
            _TitlePageRelativeMaxSize = _TitlePageRelativeMinSize = 0.45f;
            // Must come before the base call so the base header draws the title of the current
            // order.
            this.ReportLocalizedName = this.GetTitle();
         
            Position += base.BeginPageDrawFirstPageHeader(Evaluate, Position);

            Position += InfosHook(Evaluate, Position);

            Position += this.MagasinsHook(Evaluate, Position);
     
            return Position - Ret;
        }

        /// <summary>
        /// Draws a label box and an amount box, each 40 mm wide, against the right margin. The
        /// amount uses TailleDecimal decimals: with 2, the format "{0:F2}" shows 12.5 as "12.50".
        /// </summary>
        protected double SubLineTotal(double Position, bool Simulate,string Title,decimal Amount)
        {
            PrintableFontStyle.FontData fd = this.Styles.GetFont(this.Styles.Levels[0].Normal.FontModifier);
            double height = fd.BaseLineHeight(this.Renderer) + 2.0 * Styles.VConvSpace;
            if (Simulate == false)
            {
                double QtyWidth = XUnit.FromMillimeter(40).Point;
                double WidthText = XUnit.FromMillimeter(40).Point;

                XRect box;
                // When drawing, the boxes start one VConvSpace lower. Whether or not it draws, the
                // returned height is the same, so simulated and real layouts match.
                Position += Styles.VConvSpace;
                box = new XRect(this.PageBounds.Right - QtyWidth - WidthText - this.Styles.HConvSpace, Position, WidthText, height);
                this.Renderer.DrawRectangle(this.Styles.ColumnHeaders.BrushBackground, box);
                this.Renderer.DrawRectangle(this.Styles.PenFat, box);
                AdvancedDrawString(this.Styles, this.Renderer,LoadPack.Translate(this.ReportDataSet.RenderCulture, Title), fd.Font, this.Styles.ColumnHeaders.BrushForeground, box, this.Styles.ColumnHeaders.StringFormat);
                box = new XRect(this.PageBounds.Right - QtyWidth, Position, QtyWidth, height);             
                this.Renderer.DrawRectangle(this.Styles.PenFat, box);
                AdvancedDrawString(this.Styles, this.Renderer, LoadPack.Translate(this.ReportDataSet.RenderCulture, string.Format(this.ReportDataSet.RenderCulture,"{0:F"+Report.UserParams.Comportement.TailleDecimal+"}",Amount)), fd.Font, this.Styles.ColumnHeaders.BrushForeground, box, this.Styles.ColumnHeaders.StringFormat);
            }
            return height + 2.0 * Styles.VConvSpace;
        }

        /// <summary>
        /// Draws the totals block of _LastCde: a full-width header bar, the total line with
        /// detail-only columns hidden, then shipping, grand total and tax rows.
        /// </summary>
        protected override double EndEditionRender(double Position, bool Simulate)
        {
            double RetPosition = Position;
            if (_LastCde == null)
                return 0;
            PrintableFontStyle.FontData fd = this.Styles.GetFont(this.Styles.Levels[0].Normal.FontModifier);
            double height = fd.BaseLineHeight(this.Renderer) + 2.0 * Styles.VConvSpace;
            Position += Styles.VConvSpace;
            if (Simulate == false)
            {
                XRect box = new XRect(this.PageBounds.Left, Position,this.PageBounds.Width,height);
                this.Renderer.DrawRectangle(this.Styles.ColumnHeaders.BrushBackground, box);
                this.Renderer.DrawRectangle(this.Styles.PenFat, box);
                AdvancedDrawString(this.Styles, this.Renderer,LoadPack.Translate(this.ReportDataSet.RenderCulture,"TOTAUX DU BON"), fd.Font, this.Styles.ColumnHeaders.BrushForeground, box, this.Styles.ColumnHeaders.StringFormat);
            }
            Position += height;
            // Visibility is switched off only around the base RenderLine call and restored right
            // after, so later detail lines show every column again.
            this.ColumnsSchema.SetRefVisibility(false);
            foreach (PColumn col in this.cToHide)
                col.SetVisibility(col.DataUID, false);
            // _LastTotal is the level-1 line of the order whose details were rendered last, which
            // matches _LastCde.
            Position +=base.RenderLine(Position,_LastTotal,Simulate);
            this.ColumnsSchema.SetRefVisibility(true);
            foreach (PColumn col in this.cToHide)
                col.SetVisibility(col.DataUID, true);
            Position += SubLineTotal(Position, Simulate, LoadPack.Translate("Frais de port"), _LastCde.TotalFraisDePortTTC);
            Position += SubLineTotal(Position, Simulate, LoadPack.Translate("Total général TTC"), _LastCde.TotalGeneralTTC);
            Position += SubLineTotal(Position, Simulate, LoadPack.Translate("Dont taxes"), _LastCde.TotalTVA);
            return Position - RetPosition;
        }

        protected override void OnBeforeEndEdition()
        {
            base.OnBeforeEndEdition();
            // At the end of the edition no further level-1 line will shift the orders, so the
            // current order becomes the one whose totals are drawn.
            _LastCde = _CurrentCde;
        }

        /// <summary>
        /// Level-1 lines switch the current order. The first one returns false so it draws nothing,
        /// and each later one returns true so RenderLine draws the previous order's totals. Lines
        /// that are neither level 1 nor the deepest level are skipped.
        /// </summary>
        protected override bool ControlDataLine(DataSetLine DataLine)
        {
            if (DataLine.Level == 1)
            {
                this.SurveyReset();
                _PreLastTotal = DataLine;
                // Captured before the lookup so EndEditionRender still sees the order the
                // preceding details belong to.
                _LastCde = _CurrentCde;
                _CurrentCde = _bons.FindCde(DataLine.Key);
                if (DataLine == _FirstTotal)
                    return false;
                _NeedJumpNextPage = true;
                return true;
            }
            else if (DataLine.Level != this._nbLevels)
                return false;
            // Only detail lines advance _LastTotal, so it keeps pointing to the total of the order
            // currently being listed.
            _LastTotal = _PreLastTotal;

            return base.ControlDataLine(DataLine);
        }

        protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
        {
            if (Data.Level == 1)
            {
                return EndEditionRender(Position, Evaluate);
            }
            // Set by a new order's level-1 line. This draws nothing for the line, resets _NoPage
            // to 0 and returns one more than the page size, so the used height exceeds a whole
            // page.
            if (_NeedJumpNextPage == true)
            {
                _NeedJumpNextPage = false;
                _NoPage = 0;
                return GetPageSize() + 1;
            }

            return base.RenderLine(Position, Data, Evaluate);   
        }

        /// <summary>
        /// The title has two lines, a heading and the formatted order code, or is empty when there
        /// is no current order.
        /// </summary>
        protected virtual string GetTitle()
        {
            if (this._CurrentCde != null)
            {
                return LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Bon de commande client\nCde. n° {0}", _CurrentCde.CodeCdeFormated);
            }
            else
                return "";
        }
    }
}
