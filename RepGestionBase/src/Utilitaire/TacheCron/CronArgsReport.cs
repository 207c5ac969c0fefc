/*
 * Describes how a scheduled report is output and delivered: FTP target, email fields, recipients,
 * filters, drawing flags, page size and export formats, all serialized to XML. Name is a template
 * whose date tokens are expanded by the two file name properties each time they are read.
 * AdvFormat sets up a PDF renderer's page, and ApplyOptions copies the drawing flags onto an
 * existing report.
 */
using System;
using System.Drawing;
using NetworkLayer.Utilitaires;
using PdfSharp;

namespace RepGestionBase.Utilitaire.TacheCron
{
    [Serializable]
    public  class CronArgsReport : TemplateObjet.SerializableXml<CronArgsReport>
    {
        public VNWURL     FTP_URL          = new VNWURL();
        public string     EmailAddress     = "";
        public string     EmailSubject     = "";
        public string     NoDestinataire   = "";
        public string     Destinataires    = "";
        public string     Name             = LoadResources.LoadPack.ProductName  + "-{y}-{m}-{d}-{h}-{i}";
        public bool       DrawOptionClearEmptyLines = true;
        public bool       DrawOptionLegends = true;
        public bool       DrawOptionFilters = true;
        public bool       DrawOptionFax = false;
        public bool       DontSendIfEmpty = true;
        public string     Filters            = "";
        public string     ComparativeFilters = "";
        public string     RenderCultureCode  = "";
        public PageSize   PageSize = PageSize.A4;
        /// <summary>
        /// Left at the enum's default value unless set; in AdvFormat, only iPhone changes how the
        /// page is set up.
        /// </summary>
        public ReportSpecialFormats SpecialFormat;
        public bool ExportPDF = true;
        public bool ExportCSV = false;

        /// <summary>
        /// Computed from Name on each read and not stored, hence excluded from XML. Tokens are
        /// replaced in this order: {y} is the four-digit year, {y2} its last two digits, {m} {d}
        /// {h} {i} {s} are zero-padded to two digits, {j} is the weekday's enum name, and {ja} is
        /// the day of year padded to three digits. For example, month 3 becomes "03" and day of
        /// year 45 becomes "045". DateTime.Now is read on each call, so the PDF and CSV names can
        /// differ if the clock moves between the two reads.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FileNamePDF
        {
            get
            {
                DateTime d = DateTime.Now;
                return Name.Replace("{y}", d.Year.ToString()).Replace("{y2}", d.Year.ToString().Substring(2)).Replace("{m}", string.Format("{0:00}", d.Month)).Replace("{d}", string.Format("{0:00}", d.Day)).Replace("{j}", string.Format("{0}", d.DayOfWeek.ToString())).Replace("{ja}", string.Format("{0:000}", d.DayOfYear)).Replace("{h}", string.Format("{0:00}", d.Hour)).Replace("{i}", string.Format("{0:00}", d.Minute)).Replace("{s}", string.Format("{0:00}", d.Second)) + ".pdf";
            }
        }
        /// <summary>
        /// Same expansion as FileNamePDF, but with a .csv extension.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FileNameCSV
        {
            get
            {
                DateTime d = DateTime.Now;
                return Name.Replace("{y}", d.Year.ToString()).Replace("{y2}", d.Year.ToString().Substring(2)).Replace("{m}", string.Format("{0:00}", d.Month)).Replace("{d}", string.Format("{0:00}", d.Day)).Replace("{j}", string.Format("{0}", d.DayOfWeek.ToString())).Replace("{ja}", string.Format("{0:000}", d.DayOfYear)).Replace("{h}", string.Format("{0:00}", d.Hour)).Replace("{i}", string.Format("{0:00}", d.Minute)).Replace("{s}", string.Format("{0:00}", d.Second)) + ".csv";
            }
        }

        public void AdvFormat(VReport.Renderer.PDF PdfRenderer, VReport.Formaters.PrintableFormater pf)
        {
            switch (SpecialFormat)
            {
                // Uses a fixed 105 x 148 mm page with 4 mm margins on every side, ignoring
                // PageSize.
                case ReportSpecialFormats.iPhone:
                    PdfRenderer.PageType = PageSize.Undefined;
                    PdfRenderer.PageWidth = PdfSharp.Drawing.XUnit.FromMillimeter(105);
                    PdfRenderer.PageHeight = PdfSharp.Drawing.XUnit.FromMillimeter(148);
                    pf.PageMargins = new VReport.Utilitaires.XMargins(
                        PdfSharp.Drawing.XUnit.FromMillimeter(4).Point,
                        PdfSharp.Drawing.XUnit.FromMillimeter(4).Point,
                        PdfSharp.Drawing.XUnit.FromMillimeter(4).Point,
                        PdfSharp.Drawing.XUnit.FromMillimeter(4).Point);
                    break;
                default:
                    PdfRenderer.PageType = this.PageSize;
                    break;
            }
        }
        /// <summary>
        /// Only adds flags with OR; a flag already set on the report stays set even when the
        /// matching option here is false.
        /// </summary>
        public void ApplyOptions(VReport.VReport report)
        {
            if (this.DrawOptionClearEmptyLines) report.Options |= VReport.Constantes.ReportOptions.ClearEmptyLines;
            if (this.DrawOptionFax) report.Options |= VReport.Constantes.ReportOptions.Fax;
            if (this.DrawOptionFilters) report.Options |= VReport.Constantes.ReportOptions.Filters;
            if (this.DrawOptionLegends) report.Options |= VReport.Constantes.ReportOptions.Legends;
        }
    }
}
