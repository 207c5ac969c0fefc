/*
 * Two choice lists for photo editions: how photos are grouped (Auto, Critere, Modele) and how many
 * appear side by side (one, two or four). Both use implicit values starting at 0.
 */
using VReport.Constantes;
using VReport.Configuration;
using TemplateObjet.ParamsControl;
using System.Xml.Serialization;
using VReport.Formaters.PrintableUtils.P;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using VReport.Formaters.PrintableUtils;
using VReport;
using VReport.Formaters;
using LoadResources;

namespace EditionsSpec.EditionsPhotos
{
    public enum EditionsPhotosRegroupement
    {
        Auto,
        Critere,
        Modele
    }

    public enum EditionsPhotosPresentations { UneDeFront, DeuxDeFront, QuatreDeFront }
}
