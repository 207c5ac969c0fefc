/*
 * Builds a price-label report and checks that each item is printed as many times as its copy
 * count, with two labels to each PDF page. PlancheArticles lays out a label of two text fields and
 * links each one to a report column through that column's Tag. OnBuild feeds the label model to a
 * label-sheet dataset, adds one row per item, and only then builds the mapping. The test reads the
 * copies per item from the formater, then renders and counts the pages.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Etiquette;
using VReport.Formaters;
using VReport.ReportDatas;
using Xunit;

namespace VReport.Tests
{
    /// <summary>Price labels: one level (the item), column 0 the number of copies, then the fields.</summary>
    class PlancheArticles : global::VReport.VReport
    {
        /// <summary>
        /// The label layout. The constructor fills it with fields, and OnBuild passes it to the
        /// dataset.
        /// </summary>
        public readonly global::VReport.Etiquette.Etiquette Modele = new global::VReport.Etiquette.Etiquette();

        public PlancheArticles(ParamsValues UserParams, CultureInfo Culture) : base(UserParams)
        {
            // A 190 x 130 mm label: one per row and two rows on an A4 sheet.
            Modele.EtiquetteSize = new SizeF(190, 130);
            EtiquetteField Libelle = new EtiquetteField();
            // The field boxes fit inside the 190 x 130 label. This one spans x 5 to 185 and y 5 to
            // 65, and the price box below starts at y 70 and ends at 125, so the two never
            // overlap.
            Libelle.Bounds = new RectangleF(5, 5, 180, 60);
            // Same UID as the Libellé column declared below, which also carries this field as its
            // Tag.
            Libelle.FieldUID = "{LIB}";
            Libelle.Font = new PdfSharp.Drawing.XFont("arial", 28);
            Libelle.FrameWidth = 5;
            EtiquetteField Prix = new EtiquetteField();
            Prix.Bounds = new RectangleF(5, 70, 180, 55);
            Prix.FieldUID = "{PRIX}";
            Prix.Font = new PdfSharp.Drawing.XFont("arial", 40, PdfSharp.Drawing.XFontStyleEx.Bold);
            Modele.AddField(Libelle);
            Modele.AddField(Prix);
            // Called once, after both fields are added.
            Modele.ReIndex();

            LevelsDesc.Add(new LevelParameter(Culture, 0, "{REF}", "Référence", "Réf.", "", ElementFieldType.Texte));
            // Column 0 is the number of copies of the item, and its values are summed.
            ColumnsDesc.Add(new ColumnParameter(Culture, 0, "{QTE}", "Quantité", "Qté", "", ElementFieldType.Quantity, VReportAgregatMode.Sum));
            ColumnsDesc.Add(new ColumnParameter(Culture, 1, "{LIB}", "Libellé", "Libellé", "", ElementFieldType.Texte, VReportAgregatMode.Invariant) { Tag = Libelle });
            // Invariant columns carry the item's text and price rather than summing them.
            ColumnsDesc.Add(new ColumnParameter(Culture, 2, "{PRIX}", "Prix", "Prix", "", ElementFieldType.Money, VReportAgregatMode.Invariant) { Tag = Prix });
        }

        public override VReportFormater CreateDefaultFormater()
        {
            return new PlancheEtiquettesFormater();
        }

        protected override DataSet OnBuild(RepGestionSQL.ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            PlancheEtiquettesDataSet Set = new PlancheEtiquettesDataSet(BuildTraitment, SQLLink, this, Modele, RenderCulture);
            // Arguments follow the level, then the columns in index order: reference A1, 2 copies,
            // label text, price.
            Set.AddData("A1", 2, "Chemise lin", 49.9m);
            Set.AddData("B2", 1, "Pantalon toile", 79m);
            // Built after every row has been added.
            Set.ConstructMappage();
            return Set;
        }
    }

    public class EtiquetteTests
    {
        [Fact]
        public void PrintsEachLabelItsNumberOfCopiesOnSheets()
        {
            PlancheArticles R = new PlancheArticles(ReportTests.UserParams(), ReportTests.Fr);
            PlancheEtiquettesFormater F = (PlancheEtiquettesFormater)ReportTests.Build(R);

            // Copies per item, in the order the rows were added: A1 twice, B2 once.
            Assert.Equal(new int[] { 2, 1 }, F.CountListingPage().ToArray());

            string Pdf = Path.Combine(Path.GetTempPath(), "vreport-etiquettes.pdf");
            new global::VReport.Renderer.PDF(F).Render(Pdf);
            // Three labels, two to a sheet.
            Assert.Equal(2, PdfSharp.Pdf.IO.PdfReader.Open(Pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
        }
    }
}
