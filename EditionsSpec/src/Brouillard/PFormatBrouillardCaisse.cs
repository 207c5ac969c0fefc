/*
 * Renders a cash-register draft report by walking BDataSet.BrouillardLines itself, with
 * _IndexRender as the cursor shared by every manual override. ComputeColumnsSchema cuts the report
 * columns into one schema per group that starts at a "{REF." column, fits each group to the page,
 * and gives all of them the smallest ratio found, storing them in _MultiSchema by line type.
 * ManualMoveNextLine advances the cursor and flags a block change when the line type or the
 * date/store/register key changes; ManualRenderLine answers that flag with an oversized height
 * before drawing the line. BeginPageDrawFirstPageHeader, also used for every page header, picks
 * the schema for the current line's type and draws a titled box for the current key.
 */
using System;
using System.Collections.Generic;
using VReport.Formaters.PrintableUtils;
using VReport.ReportDatas;
using PdfSharp.Drawing;
using LoadResources;
using System.Drawing;
using VReport.Formaters.PrintableUtils.C;
using VReport.Formaters.PrintableUtils.P;

using FontStyle= PdfSharp.Drawing.XFontStyle;
using Color = System.Drawing.Color;
namespace EditionsSpec.Brouillard
{
    public class PFormatBrouillardCaisse : VReport.Formaters.PrintableFormater
    {
        /// <summary>
        /// Cast of the base data set; any data set that is not a BrouillardDataSet throws
        /// InvalidCastException on first access.
        /// </summary>
        private BrouillardDataSet BDataSet
        {
            get { return (BrouillardDataSet)ReportDataSet; }
        }

        #region Variables locales

        /// <summary>
        /// Key (date, no_magasin, no_caisse) of the line under the cursor; the page title is built
        /// from it and ManualMoveNextLine compares it with the previous key to detect a new block.
        /// </summary>
        private DateMagCaisseIndex _NextIndex = new DateMagCaisseIndex();
        /// <summary>
        /// Translated in the default culture when the formatter is built; case 2 treats a column-1
        /// text whose upper case starts with it as a total label.
        /// </summary>
        private string _TotalTag = LoadPack.Translate("Total").ToUpper();
        /// <summary>
        /// Filled in RenderCulture by ComputeColumnsSchema; a type-0 line whose column 1 equals it
        /// exactly gets a full-width rule drawn under it.
        /// </summary>
        private string _TOTALVendeurRef;
        /// <summary>
        /// One schema per "{REF." group, indexed by the line type held in ColumnsDatas[0], so a
        /// type-3 line is drawn with the fourth schema.
        /// </summary>
        private PSchema[] _MultiSchema;
        /// <summary>
        /// Type of the last line passed by the cursor; -1 until a line has been read.
        /// </summary>
        private int _oldType;
        /// <summary>
        /// Set when the cursor reaches the first line of a new block and cleared by the next
        /// ManualRenderLine call, so the forced break happens once per block.
        /// </summary>
        private bool _Changed;
        private int _IndexRender;

        #endregion
        #region Constructeur et mécanisme d'initialisation

        public PFormatBrouillardCaisse()
            : base()
        {
            _ManualMode = true;
        }

        /// <summary>
        /// Affichage par défaut
        /// </summary>
        /// <returns>Le nom du formater</returns>
        public override string ToString()
        {
            return LoadPack.Translate("Brouillard(s) de caisse");
        }

        /// <summary>
        /// Puts the cursor back on the first line and, when there is one, seeds the key and type
        /// from it so the first header shows its date, store and register. With no lines _oldType
        /// stays -1 and _NextIndex keeps its earlier value.
        /// </summary>
        public override void BeginRender()
        {
            base.BeginRender();
            _IndexRender = 0;
            _oldType = -1;
            _Changed = false;
            if (_IndexRender < BDataSet.BrouillardLines.Count)
            {
                _NextIndex = (DateMagCaisseIndex)BDataSet.BrouillardLines[_IndexRender].Key;
                _oldType = (int)BDataSet.BrouillardLines[_IndexRender].ColumnsDatas[0];
            }
        }


        /// <summary>
        /// Il s'agit d'adapter les colonnes à la page.
        /// Et de fixer la liste des schemas en fonction des types de lignes à afficher.
        /// </summary>
        /// <returns></returns>
        protected override bool ComputeColumnsSchema()
        {
            // Calcule le rapport le plus adapté.
            Styles.HLLSpace = 0.0;
            Styles.RoundedAlternateLine = false;
            // minratio starts at 1.0, so only a schema that has to shrink to fit (ratio below 1)
            // replaces it; savebounds keeps the bounds that go with the smallest ratio.
            double minratio = 1.0;
            XRect savebounds = PageBounds;
            _TOTALVendeurRef = LoadPack.Translate(RenderCulture, "Total").ToUpper();

            List<CSchema> schemas = new List<CSchema>();
            List<PSchema> mschemas = new List<PSchema>();
            // Takes the ratio of the last schema in the list, once a schema is complete.
            void CloseLastSchema()
            {
                // The column to resize is the first one whose UID starts with "{REDIM.", or the
                // first column of the schema when there is none.
                CColumn col = schemas[schemas.Count - 1].Columns[0];
                foreach (CSingleColumn c in schemas[schemas.Count - 1].Columns)
                {
                    if (c.Cells[0].ReportColumn.UID.StartsWith("{REDIM."))
                    {
                        col = c;
                        break;
                    }
                }
                // PageBounds is reset to the full page inside the margins before each measurement,
                // so one schema's RecomputePageBounds does not shrink the space given to the next.
                PageBounds = new XRect(Renderer.PageOrigin.X + _RealPageMargins.Left,
                    Renderer.PageOrigin.Y + _RealPageMargins.Top,
                    Renderer.PageSize.Width - _RealPageMargins.Width,
                    Renderer.PageSize.Height - _RealPageMargins.Height);
                double ratio = ExtendToPageBounds(schemas[schemas.Count - 1], col, PageBounds);
                RecomputePageBounds(ratio);
                // Keeps the tightest fit: with ratios 0.95 then 0.8, minratio ends at 0.8 with the
                // bounds computed for the second schema.
                if (ratio < minratio)
                {
                    minratio = ratio;
                    savebounds = PageBounds;
                }
            }
            // A "{REF." UID closes the schema being filled and opens a new one. The first column
            // description must start a group, since otherwise index is -1 and schemas[index]
            // throws.
            foreach (VReport.Configuration.ColumnParameter cp in Report.ColumnsDesc)
            {
                if (cp.UID.StartsWith("{REF."))
                {
                    if (schemas.Count - 1 >= 0)
                        CloseLastSchema();
                    schemas.Add(new CSchema(Styles, Renderer, ReportDataSet));
                }
                int index = schemas.Count - 1;
                PrintableConditionStyle style = Styles.GetStyleForColumn(cp);
                // The column with UID "{REF.2}" is right-aligned.
                if (cp.UID == "{REF.2}")
                {
                    style.Normal.StringFormat.Alignment = XStringAlignment.Far;
                }
                schemas[index].Columns.Add(new CSingleColumn(schemas[index], style, cp));
            }

            // The last schema is closed by no following "{REF." column, so its ratio is taken here.
            if (schemas.Count - 1 >= 0)
                CloseLastSchema();

            // Second pass: every schema is extended again from the tightest bounds and then given
            // the same GRatio, so all line types are drawn at one common scale.
            foreach (CSchema schema in schemas)
            {
                CColumn col = schema.Columns[0];
                foreach (CSingleColumn c in schema.Columns)
                {
                    if (c.Cells[0].ReportColumn.UID.StartsWith("{REDIM."))
                    {
                        col = c;
                        break;
                    }
                }
                PageBounds = savebounds;
                double ratio = ExtendToPageBounds(schema, col, PageBounds);
                RecomputePageBounds(ratio);
                mschemas.Add(new PSchema(ReportDataSet, schema, savebounds));
                mschemas[mschemas.Count - 1].GRatio = minratio;
            }

            PageBounds = savebounds;
            _MultiSchema = mschemas.ToArray();

            // The schema in force before the first page matches the current line; with no lines,
            // an empty schema carrying minratio is used instead.
            if (_IndexRender < BDataSet.BrouillardLines.Count)
            {
                _oldType = (int)BDataSet.BrouillardLines[_IndexRender].ColumnsDatas[_IndexRender];
                ColumnsSchema = _MultiSchema[_oldType];
            }
            else
            {
                ColumnsSchema = new PSchema(ReportDataSet, new CSchema(Styles, Renderer, ReportDataSet), PageBounds);
                ColumnsSchema.GRatio = minratio;
            }
            return false;
        }

        /// <summary>
        /// The report runs while the cursor is inside BrouillardLines; false ends it.
        /// </summary>
        protected override bool ManualMoveCurrentLine()
        {
            if (_IndexRender < BDataSet.BrouillardLines.Count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// After the increment, a new type or a key that compares unequal starts a block: _Changed
        /// is set and NoLineInLastBlock restarts at 0. For example, a type-0 line followed by a
        /// type-1 line of the same day sets _Changed.
        /// </summary>
        protected override void ManualMoveNextLine()
        {
            _IndexRender++;
            if (_IndexRender < BDataSet.BrouillardLines.Count)
            {
                DateMagCaisseIndex oldIndex = _NextIndex;
                _NextIndex = (DateMagCaisseIndex)BDataSet.BrouillardLines[_IndexRender].Key;
                int newtype = (int)BDataSet.BrouillardLines[_IndexRender].ColumnsDatas[0];
                if (_oldType != newtype ||
                    oldIndex.CompareTo(_NextIndex) != 0)
                {
                    _oldType = newtype;
                    _Changed = true;
                    NoLineInLastBlock = 0;
                }
                else
                {
                    _Changed = false;
                }
            }
        }

        /*
         * On ajoute 3 types de lignes correspondant à des rosulutats de la fonction "DocumentsComptables" de l'EditeurBrouillard :
         * 0 : Ligne de détail de paiement classique
         * 1 : Ligne de total pour une journée de caisse
         * 2 : Ligne se resultat de total. Le deuxième champ (champ 1) de la ligne contient le type de total :
         *     Le total peut être : #  -1, -2
         *     -1 : total de total
         *     -2 : l'en-tête de total
         *      # : le numéro de la Dernière caisse du total comptable
         * 3 : Ligne d'identification de documents comptables totalisés
         * 4 : Ligne de total pour un type de paiement
         * 5 : Ligne de total de règlements comptables
         * 6 : Ligne de détail de règlements comptables
         */
        protected override double ManualRenderLine(double Position, bool Simulate)
        {
            // The value returned is the height consumed, Position minus this start.
            double startpos = Position;
            DataSetLine Data = BDataSet.BrouillardLines[_IndexRender];

            // The first call after a block change draws nothing and returns twice the page height,
            // more than any page can hold; because the flag is cleared, the next call draws the
            // same line normally.
            if (_Changed)
            {
                _Changed = false;
                return GetPageSize() * 2;
            }

            switch ((int)Data.ColumnsDatas[0])
            {
                case 0:
                    if (!Simulate)
                    {
                        // Lines are counted in the block only when really drawn, not while being
                        // measured.
                        NoLineInLastBlock++;
                    }

                    Position += RenderLine(Position, Data, Simulate);
                    // The rule is drawn half a pen width above Position, so its thickness stays
                    // inside the line just rendered.
                    if (!Simulate && (string)Data.ColumnsDatas[1] == _TOTALVendeurRef)
                    {
                        PColumn col = ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1];
                        Renderer.DrawLine(Styles.PenLight,
                            PageBounds.X, Position - Styles.PenLight.Width/2,
                            PageBounds.X + PageBounds.Width, Position - Styles.PenLight.Width /2);

                    }
                    break;
                case 1:     // Total de journée
                    // A day total with a label counts as a block line and gets a rule from just
                    // left of the second column to the right edge of the last column.
                    if (!Simulate && (string)Data.ColumnsDatas[1] != "")
                    {
                        NoLineInLastBlock++;
                    }
                    Position += RenderLine(Position, Data, Simulate);
                    if (!Simulate)
                    {
                        if ((string)Data.ColumnsDatas[1] != "")
                        {
                            PColumn col = ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1];
                            Renderer.DrawLine(Styles.PenLight,
                                ColumnsSchema.Columns[1].PosX - Styles.HConvSpace / 2, Position - Styles.PenLight.Width,
                                col.PosX + col.Width, Position - Styles.PenLight.Width);
                        }
                        // C'est une ligne de Total de correction après une section des totaux caisses
                        else
                        {
                            // An unlabelled total is drawn dashed only when the line after it is
                            // also a type-1 line with a non-empty column 2; at the last line no
                            // rule is drawn.
                            bool dashline = false;
                            // cherche s'il y a une ligne ensuite
                            if (_IndexRender + 1 < BDataSet.BrouillardLines.Count)
                            {
                                DataSetLine nextdata = BDataSet.BrouillardLines[_IndexRender + 1];
                                dashline = (int)nextdata.ColumnsDatas[0] == 1 && (string)nextdata.ColumnsDatas[2] != "";
                            }
                            if (dashline)
                            {
                                PColumn col = ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1];
                                // A separate pen takes the dash style, so Styles.PenLight itself
                                // is not changed.
                                XPen pen = new XPen(Styles.PenLight.Color, Styles.PenLight.Width);
                                pen.DashStyle = XDashStyle.Dash;
                                Renderer.DrawLine(pen,
                                    ColumnsSchema.Columns[1].PosX - Styles.HConvSpace / 2, Position - pen.Width,
                                    col.PosX + col.Width, Position - pen.Width);
                            }
                        }
                    }
                    break;
                case 2:     // Soulignement des totaux : pas de levbel
                    double offlabel = Styles.VConvSpace;
                    // Column 1 must be a string here; a total label resets the block line count to
                    // 0, while any other text sets it to 1, including the "-" and "--" markers.
                    bool label = ((string)Data.ColumnsDatas[1]).ToUpper().StartsWith(_TotalTag);
                    if (label)
                    {
                        NoLineInLastBlock = 0;
                    }
                    else
                    {
                        NoLineInLastBlock = 1;
                    }

                    // The markers "-" (last column only) and "--" (first column to last) draw a
                    // rule in the middle of a VConvSpace-high gap instead of the line's cells. The
                    // gap is added even when measuring, so the measured and drawn heights match.
                    if ((string)Data.ColumnsDatas[1] == "-")
                    {
                        if (!Simulate)
                        {
                            Renderer.DrawLine(Styles.PenLight,
                            ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].PosX, Position + offlabel / 2,
                            ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].PosX + ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].Width, Position + offlabel / 2);

                        }
                        Position += offlabel;
                    }
                    else
                    {
                        if ((string)Data.ColumnsDatas[1] == "--")
                        {
                            if (!Simulate)
                            {
                                Renderer.DrawLine(Styles.PenLight,
                                ColumnsSchema.Columns[0].PosX, Position + offlabel / 2,
                                ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].PosX + ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].Width, Position + offlabel / 2);

                            }
                            Position += offlabel;
                            break;
                        }
                        else
                        {
                            Position += RenderLine(Position, Data, Simulate);
                        }
                    }
                    break;
                case 3:     // SEparation des documents comptables
                    if (!Simulate)
                    {
                        NoLineInLastBlock++;
                    }
                    // A string in column 1 is a total number passed to DrawDocComptableHeader; any
                    // other value is drawn as an ordinary line.
                    object colonne1 = Data.ColumnsDatas[1];
                    if (colonne1 is string)
                    {
                        Position += DrawDocComptableHeader(Simulate, Position, Data, colonne1.ToString());
                    }
                    else
                    {
                        Position += RenderLine(Position, Data, Simulate);
                    }
                    break;
                // Types 4 to 6 and any other value are drawn as plain lines with the current
                // schema.
                default:
                    Position += RenderLine(Position, Data, Simulate);
                    break;
            }
            return Position - startpos;
        }

        protected override double EndEditionRender(double Position, bool Simulate)
        {
            return 0.01;
        }


        /// <summary>
        /// Every page header goes through the first-page header, so each page gets its title and
        /// the schema for its first line.
        /// </summary>
        protected override double BeginPageDrawHeader(bool Evaluate, double Position)
        {
            return BeginPageDrawFirstPageHeader(Evaluate, Position);
        }

        /// <summary>
        /// When Evaluate is true nothing is drawn and only the height is returned. A NoTotal of
        /// "-1" titles the first column "Total des caisses", any other value except "-2" titles it
        /// with that register number, and a column header follows between two 2×VConvSpace gaps.
        /// The new title stays on the schema for later headers.
        /// </summary>
        protected double DrawDocComptableHeader(bool Evaluate, double Position, DataSetLine line, string NoTotal)
        {
            if (!Evaluate)
            {
                RenderHSep();
            }
            double posy;
            if (NoTotal != "-2")
            {
                posy = Position + (Styles.VConvSpace * 2);
                if (NoTotal == "-1")
                {
                    ColumnsSchema.Columns[0].Title = new VReport.Utilitaires.PrintableString(LoadPack.StringLangFormat(RenderCulture, "Total des caisses"));
                }
                else
                {
                    ColumnsSchema.Columns[0].Title = new VReport.Utilitaires.PrintableString(LoadPack.StringLangFormat(RenderCulture,"Caisse «{0}»",NoTotal));
                }
                if (!Evaluate)
                {
                    _StartBlockPosition = 0;
                    _LastBlockPosition = 0;
                }
                posy += RenderColumnsHeader(posy, Evaluate);
                posy += Styles.VConvSpace * 2;
                return posy - Position;
            }
            else
            {
                // For "-2" the line is drawn as a block between _StartBlockPosition and
                // _LastBlockPosition, framed by RenderHSep. The first cell is relabelled only
                // while the handler is attached, and the handler is removed right after this line
                // so later lines are unaffected.
                double blockposy = Position + (Styles.VConvSpace * 2);
                if (!Evaluate)
                {
                    _StartBlockPosition = blockposy;
                }
                ColumnsSchema.RenderCellOverriding = true;
                ColumnsSchema.OverrideRenderCell += ColumnsSchema_OverrideRenderCell;
                blockposy += RenderLine(blockposy, line, Evaluate);
                if (!Evaluate)
                {
                    _LastBlockPosition = blockposy;
                    RenderHSep();
                    _StartBlockPosition = 0;
                    _LastBlockPosition = 0;
                }
                ColumnsSchema.OverrideRenderCell -= ColumnsSchema_OverrideRenderCell;
                ColumnsSchema.RenderCellOverriding = false;
                blockposy += Styles.VConvSpace * 2;
                return blockposy - Position;
            }
        }

        /// <summary>
        /// Only the first column's text is replaced. Text is set back to null once the cell is
        /// drawn, so the label does not remain on the cell.
        /// </summary>
        private void ColumnsSchema_OverrideRenderCell(PSchema Schema, PSchema.OverrideRenderCellEventArgs Args)
        {
            if (Args.Cell.BaseColumn == ColumnsSchema.Columns[0])
            {
                Args.Cell.Text = LoadPack.Translate(RenderCulture, "Total des paiements");
            }
            Args.Cell.RenderNormal(Args.StartPosition, Args.DataLine, Args.Simulate, false, false);
            Args.Cell.Text = null;
        }

        /// <summary>
        /// For a type-3 line with the GroupCaisseOnComptable option, an accounting-document title
        /// is drawn without a column header; every other case gets the register-draft title
        /// followed by the column header. The box is two title baselines plus 4×VConvSpace high,
        /// and a non-empty day label adds one more baseline.
        /// </summary>
        protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
        {
            bool rendertitle = true;
            int type = 0;
            if (_IndexRender < BDataSet.BrouillardLines.Count)
            {
                type = (int) BDataSet.BrouillardLines[_IndexRender].ColumnsDatas[0];
                if (type == 3 && ((BrouillardCaisse)BaseReport).BrouillardOptions.HasFlag(RepGestionBase.Utilitaire.TacheCron.CronArgsBrouillard.BrouillardOptions.GroupCaisseOnComptable))
                {
                    rendertitle = false;
                }

                ColumnsSchema = _MultiSchema[type];
                // The stored schema is kept pointing at the renderer currently in use.
                if (ColumnsSchema.Renderer != Renderer)
                {
                    ColumnsSchema.Renderer = Renderer;
                }
            }
            if (rendertitle)
            {
                var style = Styles.GetFont(Styles.MainTitle.FontModifier);

                double hauteurTend = (style.BaseLineHeight(Renderer) * 2) + (Styles.VConvSpace * 4);
                string rendertitlestring = "Brouillard de caisse du {0}\nPour le magasin «{1}» - caisse {2}";
                string titre = LoadPack.StringLangFormat(RenderCulture, rendertitlestring.ToUpper(), _NextIndex.date.ToString("dddd") + " " + _NextIndex.date.ToShortDateString(),
                                                         BDataSet.GetRef(BDataSet.Magasins, _NextIndex.no_magasin), _NextIndex.no_caisse);
                if (BDataSet.LibelleJournees.ContainsKey(_NextIndex))
                {
                    string libjournee = BDataSet.LibelleJournees[_NextIndex];
                    if (libjournee != "")
                    {
                        titre += "\n(" + libjournee + ")";
                        hauteurTend += style.BaseLineHeight(Renderer);       // une ligne de plus dans le titre principal
                    }
                }

                XRect bounds = new XRect(PageBounds.X, PageBounds.Y, PageBounds.Width, hauteurTend);

                if (!Evaluate)
                {
                    if (Styles.MainTitle.BrushBackground != null)
                    {
                        Renderer.DrawRoundedRectangle(Styles.MainTitle.BrushBackground, bounds, Styles.BoundsForRectangle);
                    }
                    Renderer.DrawRoundedRectangle(Styles.PenFat, bounds, Styles.BoundsForRectangle);
                    AdvancedDrawString(Styles, Renderer, titre, style.Font, Styles.MainTitle.BrushForeground, bounds, Styles.MainTitle.StringFormat);
                }
                // Height is the title box, a 2×VConvSpace gap and the column header, which is
                // drawn one VConvSpace below the box.
                return bounds.Height + (Styles.VConvSpace * 2) + RenderColumnsHeader(PageBounds.Y + bounds.Height + Styles.VConvSpace, Evaluate);
            }
            else
            {
                var style = Styles.GetFont(Styles.MainTitle.FontModifier);

                double hauteurTend = (style.BaseLineHeight(Renderer) * 2) + (Styles.VConvSpace * 4);
                string rendertitlestring = "Document comptable au {0}\nPour le magasin «{1}»";
                string titre = LoadPack.StringLangFormat(RenderCulture, rendertitlestring.ToUpper(), _NextIndex.date.ToString("dddd") + " " + _NextIndex.date.ToShortDateString(), BDataSet.GetRef(BDataSet.Magasins, _NextIndex.no_magasin), _NextIndex.no_caisse);
                if (BDataSet.LibelleJournees.ContainsKey(_NextIndex))
                {
                    string libjournee = BDataSet.LibelleJournees[_NextIndex];
                    if (libjournee != "")
                    {
                        titre += "\n(" + libjournee + ")";
                        hauteurTend += style.BaseLineHeight(Renderer);       // une ligne de plus dans le titre principal
                    }
                }

                XRect bounds = new XRect(PageBounds.X, PageBounds.Y, PageBounds.Width, hauteurTend);

                if (!Evaluate)
                {
                    if (Styles.MainTitle.BrushBackground != null)
                    {
                        Renderer.DrawRoundedRectangle(Styles.MainTitle.BrushBackground, bounds, Styles.BoundsForRectangle);
                    }
                    Renderer.DrawRoundedRectangle(Styles.PenFat, bounds, Styles.BoundsForRectangle);
                    AdvancedDrawString(Styles, Renderer, titre, style.Font, Styles.MainTitle.BrushForeground, bounds, Styles.MainTitle.StringFormat);
                }
                return bounds.Height + (Styles.VConvSpace * 2);
            }
        }

        #endregion

        #region Fonctions virtuelles spécifiques

        #endregion
    }
}
