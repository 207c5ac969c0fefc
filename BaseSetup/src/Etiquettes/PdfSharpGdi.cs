using System.Drawing;
using PdfSharp.Drawing;

namespace BaseSetup.Etiquettes
{
    /// <summary>
    /// Stands in for XColor.ToGdiColor of PDFsharp's GDI+ build, which the label field editor
    /// (FieldEtiquetteConfig) calls: PDFsharp 6.2.4 from NuGet is the core build, without it.
    /// </summary>
    internal static class PdfSharpGdi
    {
        public static Color ToGdiColor(this XColor Couleur)
        {
            return Color.FromArgb((int)(Couleur.A * 255), Couleur.R, Couleur.G, Couleur.B);
        }
    }
}
