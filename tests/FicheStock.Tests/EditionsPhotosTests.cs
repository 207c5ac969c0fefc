using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FicheStock.Tests
{
	/// <summary>
	/// Analyses|Editions photos (EditionsPhotoMenu) behind the login: 075's photo reports built on
	/// the report bricks that ship in db/mr_element.sql.
	/// </summary>
	[Collection("Fenetres")]
	public class EditionsPhotosTests
	{
		/// <summary>
		/// The catalogue (the window's default choice, PlancheContact) of the model M001 that has a
		/// photo: "Edition" previews it through VReporter with the model's code and label read by the
		/// bricks' label queries, and its PDF export (with a printer) is a page holding the photo.
		/// </summary>
		[Fact]
		public void LeCatalogueDuModeleSortEnPdfAvecSaPhoto()
		{
			string Photo;
			using (System.Drawing.Bitmap Image = new System.Drawing.Bitmap(40, 40))
			{
				using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Image))
					G.Clear(System.Drawing.Color.Navy);
				Photo = RepCommon.StringSQL.ImgToSQL(Image, System.Drawing.Imaging.ImageFormat.Png);
			}
			LienSGBDM.Tests.ImprimanteDeTest.Demarrer();
			using (Session S = new Session(Session.Modele + @"
INSERT INTO sequencephoto (no_sequencephoto, nom) VALUES (1, 'face');
INSERT INTO photo (no_photo, data) VALUES (1, '" + Photo + @"');
INSERT INTO listesequencephoto (no_photo, no_sequencephoto, index) VALUES (1, 1, 0);
UPDATE critmod SET no_sequencephoto = 1;"))
			{
				S.Sql(File.ReadAllText(Path.Combine(LienSGBDM.Tests.ServeurDeTest.Racine, "db/mr_element.sql")));
				Form F = S.Ouvrir(typeof(FSMere).Assembly.GetType("FicheStock.FichesPhoto.EditionsPhotoMenu", true));
				Session.Champ<Button>(F, "vButtonTemplateEdit").PerformClick();

				Assert.True(Session.Attendre(() => ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Length == 1), "pas d'aperçu " + Session.Journal);
				LienSGBDM.Impressions.VPreviewWindow Apercu = (LienSGBDM.Impressions.VPreviewWindow)ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Single();
				LienSGBDM.Impressions.VPreviewControl Controle = Session.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1");
				VReport.Formaters.PrintableFormater Catalogue = null;
				Assert.True(Session.Attendre(() => (Catalogue = Controle.Formater) != null), "pas de catalogue " + Session.Journal);
				Assert.Equal("PlancheContactFormater", Catalogue.GetType().Name);
				string Lignes = Catalogue.BaseDataSet.RawDump(true).ToLower();
				Assert.Contains("m001", Lignes);
				Assert.Contains("pull marin", Lignes);

				// The preview's export, on the paper of the printer, once the preview shows its page.
				Assert.True(Session.Attendre(() => Controle.LengthPage == 1), "pas de page " + Session.Journal);
				string Fichier = Path.Combine(Path.GetTempPath(), "catalogue-" + Guid.NewGuid().ToString("N") + ".pdf");
				Controle.ExportToPDF(Fichier);
				PdfSharp.Pdf.PdfDocument Document = null;
				Assert.True(Session.Attendre(() => { try { Document = PdfSharp.Pdf.IO.PdfReader.Open(Fichier, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import); return true; } catch { return false; } }), "pas de PDF " + Session.Journal);
				Assert.Equal(1, Document.PageCount);
				PdfSharp.Pdf.PdfDictionary Objets = Document.Pages[0].Resources.Elements.GetDictionary("/XObject");
				Assert.True(Objets != null && Objets.Elements.Values.Any(o => ((PdfSharp.Pdf.PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)o).Value).Elements.GetName("/Subtype") == "/Image"), "pas de photo dans le PDF");
			}
		}
	}
}
