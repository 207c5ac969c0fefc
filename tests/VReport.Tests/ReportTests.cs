/*
 * Holds a sales-by-store report fed from in-memory rows, plus the helpers the other test classes
 * share: the French culture, the user parameters, a three-row report and Build. Build hands a
 * progress object to the report before building it with no SQL pool and the given formaters. The
 * tests then check the summed totals, the PDF and CSV output, the synthetic graph, the row limit
 * across pages and the measuring of multi-line text.
 */
using System;
using System.Globalization;
using System.IO;
using PlugIns;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.ReportDatas;
using Xunit;

namespace VReport.Tests
{
    /// <summary>Sales by store: one level (store), two summed columns, data given as rows.</summary>
    class VentesParMagasin : global::VReport.VReport
    {
        /// <summary>
        /// Each row holds the store, then the revenue and the quantity in column order. It must be
        /// set before Build, since OnBuild reads it.
        /// </summary>
        public object[][] Rows;

        public VentesParMagasin(ParamsValues UserParams, CultureInfo Culture) : base(UserParams)
        {
            SetName(Culture, "Ventes par magasin");
            LevelsDesc.Add(new LevelParameter(Culture, 0, "MAG", "Magasin", "Magasin", "", ElementFieldType.Texte));
            ColumnsDesc.Add(new ColumnParameter(Culture, 0, "CA", "Chiffre d'affaires", "CA", "", ElementFieldType.Money, VReportAgregatMode.Sum));
            ColumnsDesc.Add(new ColumnParameter(Culture, 1, "QTE", "Quantité", "Qté", "", ElementFieldType.Quantity, VReportAgregatMode.Sum));
        }

        protected override DataSet OnBuild(RepGestionSQL.ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            DataSet Set = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);
            foreach (object[] Row in Rows)
                Set.AddData((object[])Row.Clone());
            return Set;
        }
    }

    public class ReportTests
    {
        /// <summary>
        /// Used both to describe the columns and as the render culture.
        /// </summary>
        internal static readonly CultureInfo Fr = new CultureInfo("fr-FR");

        internal static ParamsValues UserParams()
        {
            ParamsSet Set = new ParamsSet();
            new global::VReport.ParametresPlugin().SetParamsList(Set);
            ParamsValues Values = ParamsValues.CreateFromSet(Set, null, "1");
            Values.Username = "jean dupont";
            return Values;
        }

        internal static VentesParMagasin Report()
        {
            VentesParMagasin R = new VentesParMagasin(UserParams(), Fr);
            // Paris appears twice, so its revenue sums to 100 + 50.25 = 150.25 and its quantity to
            // 2 + 1 = 3. The grand total is 120.5 + 150.25 = 270.75.
            R.Rows = new object[][] {
                new object[] { "Lyon", 120.5m, 3 },
                new object[] { "Paris", 100m, 2 },
                new object[] { "Paris", 50.25m, 1 },
            };
            return R;
        }

        internal static VReportFormater Build(global::VReport.VReport R, params VReportFormater[] Formaters)
        {
            ProgressTraitment T = new ProgressTraitment();
            // The report registers with the progress object before the same object is passed to
            // Build.
            R.OnCreateTraitment(T);
            // The SQL pool is null, which is enough here because these reports' OnBuild never
            // touches it.
            return R.Build(null, T, Fr, Formaters);
        }

        [Fact]
        public void BuildsReportFromDataAndWritesPdf()
        {
            PrintableFormater F = (PrintableFormater)Build(Report(), new PrintableFormater());

            // The grand total and the two stores, Paris summed from its two rows.
            Assert.Equal(3, F.BaseDataSet.Datas.Count);
            // Store lines hang under the grand-total line and are keyed by the level value.
            DataSetLine Paris = F.BaseDataSet.MainTotalLevelLine.Childs["Paris"];
            Assert.Equal(150.25m, Paris.ColumnsDatas[0]);
            Assert.Equal(3m, Paris.ColumnsDatas[1]);
            Assert.Equal(270.75m, F.BaseDataSet.MainTotalLevelLine.ColumnsDatas[0]);

            string Pdf = Path.Combine(Path.GetTempPath(), "vreport-ventes.pdf");
            new global::VReport.Renderer.PDF(F).Render(Pdf);
            byte[] Bytes = File.ReadAllBytes(Pdf);
            // Only the file's header is checked.
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(Bytes, 0, 4));
        }

        [Fact]
        public void ExportsDeepestLinesToCsv()
        {
            string Csv = Path.Combine(Path.GetTempPath(), "vreport-ventes.csv");
            // Even with the French culture, the numbers are written with a dot and the text is
            // quoted.
            Build(Report(), new CSVFormater(Csv));

            string[] Lines = File.ReadAllLines(Csv);
            // Only the store lines are exported (not the grand total), numbers with a dot.
            Assert.Equal(new string[] {
                "\"Magasin\",\"Chiffre d'affaires\",\"Quantité\"",
                "\"Lyon\",120.5,3",
                "\"Paris\",150.25,3" }, Lines);
        }

        [Fact]
        public void DrawsSyntheticGraphIntoPdf()
        {
            VentesParMagasin R = Report();
            // The option is set before Build, and the graph is made from the same options.
            R.Options |= ReportOptions.PrimaryHistogramme;
            PrintableFormater F = (PrintableFormater)Build(R, new PrintableFormater());

            // The two series match the two summed columns.
            Graphs.TypeDonnees.Stat Graph = F.BaseDataSet.MakeSyntheticGraph(null, R.Options);
            // One series per numeric column, one bar per store.
            Assert.Equal(2, Graph.NbSerie);

            string Pdf = Path.Combine(Path.GetTempPath(), "vreport-graph.pdf");
            new global::VReport.Renderer.PDF(F).Render(Pdf);
            PdfSharp.Pdf.PdfDocument Doc = PdfSharp.Pdf.IO.PdfReader.Open(Pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            // The graph is placed on the page as an image.
            Assert.Contains("/XObject", Doc.Pages[0].Resources.ToString());
        }

        /// <summary>
        /// Counts the store lines actually drawn. Level 1 excludes the grand total, and calls made
        /// with Evaluate true are not counted. The base drawing still runs and its position is
        /// returned unchanged.
        /// </summary>
        class CompteLignes : PrintableFormater
        {
            public int Lignes;
            protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
            {
                if (!Evaluate && Data.Level == 1) Lignes++;
                return base.RenderLine(Position, Data, Evaluate);
            }
        }

        [Fact]
        public void LimitedLevelShowsItsLimitAcrossPages()
        {
            // 150 stores, the first 120 shown: more than one page holds.
            VentesParMagasin R = Report();
            // 150 stores, M1000 to M1149, each with revenue 1 and quantity 1.
            R.Rows = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(1000, 150), i => new object[] { "M" + i, 1m, 1 }));
            // Only the first 120 stores are kept, and that limit must hold across the page breaks.
            R.LevelsDesc[0].LimitResults = 120;
            CompteLignes F = (CompteLignes)Build(R, new CompteLignes());
            // Rendering is what calls RenderLine, so the counter is read after it.
            new global::VReport.Renderer.PDF(F).Render(Path.Combine(Path.GetTempPath(), "vreport-limite.pdf"));
            Assert.Equal(120, F.Lignes);
        }

        /// <summary>A formater whose text boxes are measured on a PDF page.</summary>
        class BlocTexte : PrintableFormater
        {
            public PdfSharp.Drawing.XSize Mesurer(PdfSharp.Drawing.XGraphics G, string Texte)
            {
                // The page's graphics must be set as the renderer before the text is measured.
                Renderer = G;
                // Arial 10 in a box 500 wide.
                return CorrectSizeWithMultilines(Texte, new PdfSharp.Drawing.XFont("Arial", 10), new PdfSharp.Drawing.XStringFormat(), 500, 0);
            }
        }

        [Fact]
        public void MeasuresAnAddressBlockLineByLine()
        {
            // Registered before any XFont is created in this test.
            global::VReport.Utilitaires.MachineFontResolver.Register();
            PdfSharp.Drawing.XGraphics G = PdfSharp.Drawing.XGraphics.FromPdfPage(new PdfSharp.Pdf.PdfDocument().AddPage());
            BlocTexte F = new BlocTexte();
            // The box of an address (street, a blank line, postcode and city, country) holds its
            // four lines, as the slips and invoices draw it.
            double Ligne = F.Mesurer(G, "3 rue des Lilas").Height;
            // The blank line counts as a full line, so four lines are expected, compared to three
            // decimals.
            Assert.Equal(4 * Ligne, F.Mesurer(G, "3 rue des Lilas\n\n69001 LYON\nFRANCE").Height, 3);
        }
    }
}
