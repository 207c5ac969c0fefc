/*
 * Checks the dataset's rules on the same sales report, mostly through its CSV output. A row of the
 * wrong width and a text value in a summed column are both rejected. Text written to a stream has
 * its quotes doubled. A level sorted on a column can have its all-zero lines dropped, a cumulative
 * column runs over the detail key, and black-and-white styles draw black with no background.
 */
using System;
using System.IO;
using PdfSharp.Drawing;
using TemplateObjet;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.Formaters.PrintableUtils;
using VReport.ReportDatas;
using Xunit;

namespace VReport.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Writes the report to a new temporary file and returns its lines, header first.
        /// </summary>
        static string[] Csv(global::VReport.VReport R)
        {
            string File = Path.GetTempFileName();
            ReportTests.Build(R, new CSVFormater(File));
            return System.IO.File.ReadAllLines(File);
        }

        [Fact]
        public void RowOfWrongWidthIsRejected()
        {
            VentesParMagasin R = ReportTests.Report();
            // Two values where the level and two columns need three.
            R.Rows = new object[][] { new object[] { "Lyon", 120.5m } };
            Assert.Throws<ArgumentException>(() => ReportTests.Build(R, new CSVFormater(Path.GetTempFileName())));
        }

        [Fact]
        public void CsvToAStreamDoublesQuotesInText()
        {
            VentesParMagasin R = ReportTests.Report();
            R.Rows = new object[][] { new object[] { "Lyon \"Part-Dieu\"", 120.5m, 3 } };
            MemoryStream Stream = new MemoryStream();
            ReportTests.Build(R, new CSVFormater(Stream));
            // The header line comes first, so the data line follows a newline. Inner quotes are
            // doubled and the whole text is quoted.
            Assert.Contains("\n\"Lyon \"\"Part-Dieu\"\"\",120.5,3", System.Text.Encoding.UTF8.GetString(Stream.ToArray()));
        }

        [Fact]
        public void SummingTextRaisesMergeError()
        {
            VentesParMagasin R = ReportTests.Report();
            // Merging the two Lyon rows would sum 1m with a text, which fails with a merge error.
            R.Rows = new object[][] { new object[] { "Lyon", 1m, 1 }, new object[] { "Lyon", "beaucoup", 1 } };
            logger.UEG_Exception E = Assert.Throws<logger.UEG_Exception>(() => ReportTests.Build(R, new CSVFormater(Path.GetTempFileName())));
            Assert.Equal(ExceptionType.DataMergeParametersInvalid, E.UError.IdErr);
        }

        [Fact]
        public void LevelsSortOnColumnAndEmptyLinesAreDropped()
        {
            VentesParMagasin R = ReportTests.Report();
            R.Rows = new object[][] { new object[] { "Brest", 0m, 0 }, new object[] { "Lyon", 120.5m, 3 }, new object[] { "Paris", 150.25m, 3 } };
            // Descending on revenue gives 150.25, 120.5, then 0. The header is skipped before
            // comparing.
            R.LevelsDesc[0].SortDescription = new DataSetSorter(new DataSetSorter.Descriptor[] { new DataSetSorter.Descriptor("CA", ReportSortOrder.Descending) });
            Assert.Equal(new string[] { "\"Paris\",150.25,3", "\"Lyon\",120.5,3", "\"Brest\",0,0" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(Csv(R), 1)));

            // Brest's line is all zeros and is dropped, which leaves the header plus Lyon and
            // Paris.
            R.Options |= ReportOptions.ClearEmptyLines;
            Assert.Equal(3, Csv(R).Length);
        }

        [Fact]
        public void CumulOfDetailLinesRunsOverTheSameDetailKey()
        {
            VentesParMagasin R = ReportTests.Report();
            // The detail value sits in each row between the store and the columns, and it is
            // exported as well.
            R.DetailsDesc.Add(new DetailParameter { UID = "VEN", Type = ElementFieldType.Quantity });
            R.ColumnsDesc[0].Presentation = ReportRelativeOp.Cumul;
            // Seller 1 sells in Lyon, then in Paris: his Paris line carries his running total.
            R.Rows = new object[][] { new object[] { "Lyon", 1, 10m, 1 }, new object[] { "Paris", 1, 20m, 1 }, new object[] { "Paris", 2, 5m, 1 } };
            // Seller 1's running revenue is 10 in Lyon, then 10 + 20 = 30 in Paris. Seller 2
            // starts again at 5.
            Assert.Equal(new string[] { "\"Lyon\",1,10,1", "\"Paris\",1,30,1", "\"Paris\",2,5,1" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(Csv(R), 1)));
        }

        [Fact]
        public void BlackAndWhiteDrawsBlackOnNoBackground()
        {
            VentesParMagasin R = ReportTests.Report();
            R.Options |= ReportOptions.NoirAndBlanc;
            // The styles read the report's options, so the black-and-white option must be set
            // first.
            PrintableFormaterStyles Styles = new PrintableFormaterStyles(R);
            Assert.Equal(XColors.Black, ((XSolidBrush)Styles.GetPreferedForeground("VReport_TextColorHeader")).Color);
            Assert.Null(Styles.GetPreferedBackground("VReport_BackColorTitle"));
        }
    }
}
