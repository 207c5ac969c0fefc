/*
 * Prints delivery notes, one per parcel, from a grouped dataset in which level-1 lines carry each
 * parcel's totals and lines at the deepest level are detail rows. BeginRender sets up the first
 * total and the current parcel. ControlDataLine then handles each level-1 line: it switches the
 * current parcel and, for every parcel after the first, sets a page jump that the next RenderLine
 * call turns into an oversized height. Rendering a level-1 line draws the previous note's totals
 * through EndEditionRender. The header and totals methods take an Evaluate or Simulate flag, so
 * the same code can measure heights without drawing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VReport.Formaters;
using VReport.Formaters.PrintableUtils;
using System.Drawing;
using VReport.ReportDatas;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace sydaZo.Bons
{
    public class PFormatBonLivCli : PrintableFormater
    {
        /// <summary>
        /// Parcel whose header, title and info text are drawn. ControlDataLine switches it on every
        /// level-1 line, and while it is null the header and totals return 0.
        /// </summary>
        protected GestionCdes.Colis _CurrentColis;
        /// <summary>
        /// Total line drawn by EndEditionRender. It only advances when a detail line passes
        /// ControlDataLine, so it can still point at the previous parcel after _CurrentColis has
        /// moved on.
        /// </summary>
        protected DataSetLine _LastTotal;
        /// <summary>
        /// Most recent level-1 line seen; it is copied into _LastTotal once a detail line under it
        /// is accepted.
        /// </summary>
        private DataSetLine _PreLastTotal;
        /// <summary>
        /// First level-1 line, recognised in ControlDataLine so that no page jump is set before the
        /// first note.
        /// </summary>
        private DataSetLine _FirstTotal;
        /// <summary>
        /// Set by each later level-1 line and consumed by the next RenderLine call.
        /// </summary>
        private bool _NeedJumpNextPage;
        protected BonsLivraisonClient _bons;
        /// <summary>
        /// Columns shown in detail rows but hidden while the total line is drawn.
        /// </summary>
        private List<VReport.Formaters.PrintableUtils.P.PColumn> cToHide = new List<VReport.Formaters.PrintableUtils.P.PColumn>();

        public PFormatBonLivCli(BonsLivraisonClient bons)
        {
            // The collection supplies the parcels looked up by key and the store printed as
            // sender.
            this._bons = bons;
        }

        public override string ToString()
        {
            return LoadResources.LoadPack.Translate("Bon(s) de livraison");
        }

        /// <summary>
        /// SetVisibility returns the column matching UID, or null when none matches. A found column
        /// is made visible here and recorded, so EndEditionRender can hide it for the total line
        /// and show it again afterwards.
        /// </summary>
        protected void AddColumnToHideForTotal(string UID)
        {
            var p = ColumnsSchema.SetVisibility(UID, true);
            if (p != null)
                cToHide.Add(p);
        }

        protected override void OnColumnsSchemaComputed()
        {
            base.OnColumnsSchemaComputed();
            // Runs after the base handler, so the lookups see the computed schema.
            AddColumnToHideForTotal("{TAILLE}");
            AddColumnToHideForTotal("{CODE_MODELE}");
            AddColumnToHideForTotal("{DESC_MODELE}"); 
        }

        public override void BeginRender()
        {
            try
            {
                // Index 1 is taken as the first total line. If anything in this block throws, the
                // exception is dropped and the remaining assignments are skipped; a null
                // _CurrentColis then makes the first-page header and EndEditionRender return 0.
                Report.Options |= VReport.Constantes.ReportOptions.ViewAlmostFooters;
                _FirstTotal = DataSetLines[1];
                _LastTotal = DataSetLines[1];
                _CurrentColis = _bons.FindColis(_FirstTotal.Key);
            }
            catch
            {
            }
            base.BeginRender();
        }

        protected string GetAddrBlock(InfosReaders.InfosAdresse Adresse)
        {
            StringBuilder ret = new StringBuilder();

            // Empty address lines are left out, but the postal code and town line and the
            // country line (as on the order form, PFormatBonCdeCli) are always written.
            if (Adresse.Adresse1 != "")
                ret.AppendLine(Adresse.Adresse1);
            if (Adresse.Adresse2 != "")
                ret.AppendLine(Adresse.Adresse2);
            if (Adresse.Adresse3 != "")
                ret.AppendLine(Adresse.Adresse3);
            ret.AppendLine(Adresse.CodePostal + " " + Adresse.Ville);
            ret.AppendLine((Adresse.Pays.Nom + " " + Adresse.Pays.Province).ToUpper());

            return ret.ToString();
        }

        /// <summary>
        /// Same layout as the address overload but with no country line; used for the store, whose
        /// address comes as separate strings.
        /// </summary>
        protected string GetAddrBlock(string Adr1, string Adr2, string Adr3, string CP, string Ville)
        {
            StringBuilder ret = new StringBuilder();

            if (Adr1 != "")
                ret.AppendLine(Adr1);
            if (Adr2 != "")
                ret.AppendLine(Adr2);
            if (Adr3 != "")
                ret.AppendLine(Adr3);
            ret.AppendLine(CP + " " + Ville);

            return ret.ToString();
        }

        /// <summary>
        /// Stacks name, address and phone in a column WidthBlock wide starting at Position, and
        /// returns the stack height; with Evaluate set it only measures. For a name 10 high, an
        /// address 40 high and a phone 10 high it returns 10 + 40 + 4 + 10 = 64, the 4 being a
        /// tenth of the address height left as a gap.
        /// </summary>
        protected double HeaderBlocPut(bool Evaluate, string Name, string Addr, string Tel,  double XPos, double Position, double WidthBlock)
        {
            double ret = 0;

            XFont ft = Styles.GetFont(new VReport.Formaters.PrintableUtils.PFontModifier(.8)).Font;
            XFont ftb = Styles.GetFont(new VReport.Formaters.PrintableUtils.PFontModifier(.8, XFontStyle.Bold)).Font;

            XStringFormat xsf = new XStringFormat();
            xsf.LineAlignment = XLineAlignment.Center;
            xsf.Alignment = XStringAlignment.Near;

            // The name is drawn as one line with its plain measured height; address and phone may
            // wrap, so they go through CorrectSizeWithMultilines at the block width.
            XSize dims = Renderer.MeasureString(Name, ftb, xsf);
            if (!Evaluate)
                AdvancedDrawString(Styles, Renderer, Name, ftb, Styles.Headers.BrushForeground,
                new XRect(XPos, Position, WidthBlock, dims.Height), xsf);
            ret += dims.Height;

            dims = CorrectSizeWithMultilines(Addr, ft, xsf, WidthBlock, 0);
            if (!Evaluate)
                AdvancedMLDrawString(Styles, Renderer, Addr, ft, Styles.Headers.BrushForeground,
                new XRect(XPos,
                    Position + ret,
                    WidthBlock,
                    dims.Height), xsf);
            ret += dims.Height + dims.Height / 10;

            dims = CorrectSizeWithMultilines(Tel, ft, xsf, WidthBlock, 0);
            if (!Evaluate)
                AdvancedMLDrawString(Styles, Renderer, Tel, ft, Styles.Headers.BrushForeground,
                new XRect(XPos,
                    Position + ret,
                    WidthBlock,
                    dims.Height), xsf);
            ret += dims.Height;

            return ret;
        }

        protected virtual double MagasinsHook(bool Evaluate, double Position)
        {
            double ret = 0;

            // Each block is a quarter of the page width, rounded to a whole number by
            // Convert.ToInt32: a 595.3-point page gives 148.825, so 149.
            double size = Convert.ToInt32(PageBounds.Width / 4);

            string B1 = LoadResources.LoadPack.Translate(RenderCulture, "Expéditeur :");

            XFont ft = Styles.GetFont(new VReport.Formaters.PrintableUtils.PFontModifier(.8, XFontStyle.Bold)).Font;

            XStringFormat xsf = new XStringFormat();
            xsf.Alignment = XStringAlignment.Near;
            xsf.LineAlignment = XLineAlignment.Center;

            XSize dims = Renderer.MeasureString(B1, ft, xsf);
            // Sender label at the left edge and recipient label flush with the right edge, both at
            // the page top.
            if (!Evaluate)
            {
                AdvancedDrawString(Styles, Renderer, B1, ft, Styles.Headers.BrushForeground,
                    new XRect(PageBounds.Left, PageBounds.Top, size, dims.Height),xsf);

                AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(@"Destinataire :"), ft, Styles.Headers.BrushForeground,
                    new XRect(PageBounds.Right-size, PageBounds.Top, size, dims.Height),xsf);
            }
            // Both address blocks start below the labels and are placed from PageBounds.Top, so
            // the Position argument does not shift them.
            ret += dims.Height + Styles.VConvSpace;

            // The store block shows the order's web site label in lower case, in parentheses,
            // above the store address.
            double mag
                = HeaderBlocPut(Evaluate, _bons.Magasin.Libelle,
                "("+_CurrentColis.Commande.SiteInternet.Libelle.ToLower()+")\r\n"+GetAddrBlock(_bons.Magasin.Adresse1, _bons.Magasin.Adresse2, _bons.Magasin.Adresse3, _bons.Magasin.CodePostal, _bons.Magasin.Ville),
                _bons.Magasin.Telephone, PageBounds.Left, PageBounds.Top + ret, size);
            // The customer block uses the upper-cased surname with the styled first name, the
            // parcel's shipping address, and the email in the slot HeaderBlocPut uses for a phone
            // number.
            double cli
                = HeaderBlocPut(Evaluate, _CurrentColis.Commande.Client.Nom.ToUpper() + " " + TemplateObjet.API.FormatString.StylePrenom(_CurrentColis.Commande.Client.Prenom),
                GetAddrBlock(_CurrentColis.AdresseExpedition), _CurrentColis.Commande.Client.Email,
                PageBounds.Right - size, PageBounds.Top + ret, size);

            // The taller block sets the height, so content below clears both blocks.
            if (mag < cli)
                mag = cli;

            ret += mag;

            return ret;
        }

        protected virtual string GetInfosTag()
        {
            string A = "";
            // The "prepared by" line is added only for a sender profile that is not a group
            // profile; the order text always follows it.
            if (!_CurrentColis.ProfilExpediteur.IsGroupProfil)
                A = LoadResources.LoadPack.StringLangFormat(RenderCulture ,"Votre colis a été préparé par : {0}",
                    TemplateObjet.API.FormatString.StylePrenom(_CurrentColis.ProfilExpediteur.Username)) + "\n";

            return A + _CurrentColis.Commande.Texte;
        }

        protected virtual double InfosHook(bool Evaluate, double Position)
        {
            // The info block is 40% of the page width and centred: on a 500-point page it is 200
            // wide and starts 150 points in from PageBounds.X.
            double WidthLimit = PageBounds.Width / 2.5;

            string infos = GetInfosTag();

            // Affichage des infos en "3 colonnes"
            XStringFormat xsf = new XStringFormat();
            xsf.Alignment = XStringAlignment.Center;
            xsf.LineAlignment = XLineAlignment.Center;

            XFont ft = Styles.GetFont(new VReport.Formaters.PrintableUtils.PFontModifier(1)).Font;
            // Measured at that width with two horizontal spacings of padding, so wrapped text
            // makes the block taller.
            XSize dims = CorrectSizeWithMultilines(infos, ft, xsf, WidthLimit, (Styles.HConvSpace * 2));
            if (!Evaluate)
            {
                AdvancedMLDrawString(Styles, Renderer, infos, ft,
                Styles.Headers.BrushForeground, new XRect(
                    PageBounds.X + (PageBounds.Width - WidthLimit) / 2,
                    Position, WidthLimit, dims.Height), xsf);
            }

            return dims.Height;
        }

        protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
        {
            if (_CurrentColis == null)
                return 0;
            double BasePosition = Position;

            // Setting both bounds to 0.45 pins the relative title size to a single value.
            _TitlePageRelativeMaxSize = _TitlePageRelativeMinSize = 0.45f;

            ReportLocalizedName = GetTitle();
            double initP = base.BeginPageDrawFirstPageHeader(Evaluate, Position);
            // The info text goes below the base header, while the sender and recipient blocks are
            // measured from the page top. The header's height is whichever stack ends lower, minus
            // the starting position.
            double AdrP = Position + initP + InfosHook(Evaluate, Position + initP);
            double Pos = PageBounds.Top + MagasinsHook(Evaluate, Position);

            if (Pos > AdrP)
                return Pos - BasePosition;
            return AdrP - BasePosition;
        }

        protected override double EndEditionRender(double Position, bool Simulate)
        {
            if (_CurrentColis == null)
                return 0;
            double BasePosition = Position;


            PrintableFontStyle.FontData ft =
                Styles.GetFont(Styles.Levels[0].Normal.FontModifier);

            double BlockHeight
                = ft.BaseLineHeight(Renderer)
                + 2 * Styles.VConvSpace;

            // One vertical spacing separates the totals from the last detail row.
            Position += Styles.VConvSpace;

            if (!Simulate)
            {
                XRect TotalTitle = new XRect(PageBounds.Left, Position, PageBounds.Width, BlockHeight);
                Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, TotalTitle);
                Renderer.DrawRectangle(Styles.PenFat, TotalTitle);
                AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "TOTAUX DU BON"), ft.Font, Styles.ColumnHeaders.BrushForeground, TotalTitle, Styles.ColumnHeaders.StringFormat);
            }
            Position += BlockHeight;

            // The reference columns and the recorded size and model columns are hidden only for
            // the total line and shown again right after, so the next note's detail rows keep
            // them.
            ColumnsSchema.SetRefVisibility(false);
            foreach (var p in cToHide)
                p.SetVisibility(p.DataUID, false);
            Position += base.RenderLine(Position, _LastTotal, Simulate); 
            ColumnsSchema.SetRefVisibility(true);
            foreach (var p in cToHide)
                p.SetVisibility(p.DataUID, true);

            // The shipping cost comes from the parcel behind _LastTotal rather than from
            // _CurrentColis, because ControlDataLine may already have switched _CurrentColis to
            // the next note.
            Position += SubLineTotal(Position, Simulate, LoadResources.LoadPack.Translate("Frais de port"), _bons.FindColis(_LastTotal.Key).Commande.TotalFraisDePortTTC);

            return Position - BasePosition;
        }

        protected override bool ControlDataLine(DataSetLine DataLine)
        {
            // Level-1 lines are parcel totals. Each one resets the survey state, becomes the
            // pending total and switches the current parcel, and all but the first set a page
            // jump.
            if (DataLine.Level == 1)
            {
                // apres avoir fini d'afficher le total
                // on reinit tout pour éviter que les sous total ne desorganise
                // l'ouvrage
                SurveyReset();
                _PreLastTotal = DataLine;
                _CurrentColis = _bons.FindColis(DataLine.Key);
                if (DataLine == _FirstTotal)
                    return false;
                _NeedJumpNextPage = true;
                return true;
            }
            // Lines at any level other than 1 and _nbLevels return false.
            if (DataLine.Level != _nbLevels)
                return false;

            // Accepting a detail row makes the latest level-1 line the total that EndEditionRender
            // will draw.
            _LastTotal = _PreLastTotal;

            return base.ControlDataLine(DataLine);
        }

        protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
        {
            // A level-1 line prints the totals block instead of a normal row.
            if (Data.Level == 1)
                return EndEditionRender(Position, Evaluate);
            // After a new parcel begins, the next row returns a height one unit beyond the page
            // size, so it cannot fit on the current page. _NoPage is zeroed and the flag cleared,
            // so this happens once per parcel.
            if (_NeedJumpNextPage)
            {
                _NeedJumpNextPage = false;
                _NoPage = 0;
                return GetPageSize() + 1;
            }
            return base.RenderLine(Position, Data, Evaluate);
        }

        /// <summary>
        /// Draws a title box and an amount box, each 40 mm wide, against the right edge with one
        /// horizontal spacing between them. It returns the block height plus two vertical spacings
        /// whether or not it drew.
        /// </summary>
        protected double SubLineTotal(double Position, bool Simulate, string Title, decimal Amount)
        {
            PrintableFontStyle.FontData ft =
                Styles.GetFont(Styles.Levels[0].Normal.FontModifier);

            double BlockHeight
                = ft.BaseLineHeight(Renderer)
                + 2 * Styles.VConvSpace;

            if (!Simulate)
            {
                XUnit TitleColWidth = XUnit.FromMillimeter(40);
                XUnit ResColWidth = XUnit.FromMillimeter(40);

                // Le titre
                Position += Styles.VConvSpace;
                XRect ColTitle = new XRect(
                    PageBounds.Right - TitleColWidth.Point - ResColWidth.Point - Styles.HConvSpace, Position,
                    ResColWidth.Point,
                    BlockHeight);
                Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, ColTitle);
                Renderer.DrawRectangle(Styles.PenFat, ColTitle);
                AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, Title), ft.Font,
                    Styles.ColumnHeaders.BrushForeground, ColTitle, Styles.ColumnHeaders.StringFormat);

                // Le résultat
                XRect Col = new XRect(PageBounds.Right - TitleColWidth.Point, Position,
                    TitleColWidth.Point,
                    BlockHeight);
                Renderer.DrawRectangle(Styles.PenFat, Col);
                // The amount is printed with TailleDecimal decimals in the render culture: with 2,
                // an amount of 12.5 uses "F2" and prints 12.50, with the culture's separator.
                AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, 
                    string.Format(ReportDataSet.RenderCulture, "{0:F" + Report.UserParams.Comportement.TailleDecimal + "}", Amount)), ft.Font,
                    Styles.ColumnHeaders.BrushForeground, Col, Styles.ColumnHeaders.StringFormat);
            }
            return BlockHeight + 2 * Styles.VConvSpace;
        }

        protected virtual string GetTitle()
        {
            // The note number sits on a second line under the title; with no parcel the title is
            // empty.
            if (_CurrentColis != null)
                return LoadResources.LoadPack.StringLangFormat(ReportDataSet.RenderCulture, "Bon de livraison\nN° {0}", _CurrentColis.CodeColisFormated);
            return "";
        }
    }
}
