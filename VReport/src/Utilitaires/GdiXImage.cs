using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;

namespace VReport.Utilitaires
{
	/// <summary>
	/// Passe une image GDI+ (graphique, icône, photo) au rendu PDF : le PDFsharp servi par NuGet
	/// ne lit les images que depuis un fichier ou un flux, d'où l'image écrite en PNG dans un flux.
	/// </summary>
	public static class GdiXImage
	{
		public static XImage FromGdiPlusImage(Image Img)
		{
			MemoryStream Png = new MemoryStream();
			Img.Save(Png, ImageFormat.Png);
			Png.Position = 0;
			return XImage.FromStream(Png);
		}
	}
}
