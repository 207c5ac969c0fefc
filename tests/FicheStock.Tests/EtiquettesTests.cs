using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FicheStock.Tests
{
	/// <summary>
	/// The labels of a size printed from the stock sheet's barcode tab (EditEtiquette) without the
	/// Eltron printer: the sheet preview (FenetresTests covers the Eltron branch).
	/// </summary>
	[Collection("Fenetres")]
	public class EtiquettesTests
	{
		/// <summary>
		/// "Etiquette" on a size of the barcode tab (CodeArticle) opens EditEtiquette on that
		/// article with its model's label template; "Edition" previews the label sheet (075
		/// PlancheEtiquettes) on the bricks of db/mr_element.sql: the label of the article, as many
		/// times as asked, with its model's code and its price with the store's currency symbol.
		/// </summary>
		[Fact]
		public void LesEtiquettesDUneTailleSontPrevisualisees()
		{
			using (Session S = new Session(Session.Modele + @"
INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 0);
INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1);"))
			{
				// The shipped bricks: the model (its code) and the price, with the symbol of the
				// store's currency that the sheet reads from its currency brick.
				S.Sql(System.IO.File.ReadAllText(System.IO.Path.Combine(LienSGBDM.Tests.ServeurDeTest.Racine, "db/mr_element.sql")));
				VReport.Etiquette.Etiquettes Modele = new VReport.Etiquette.Etiquettes();
				Modele.Normal.EtiquetteSize = new System.Drawing.SizeF(50, 30);
				VReport.Etiquette.EtiquetteField Champ = new VReport.Etiquette.EtiquetteField();
				Champ.Name = "Code";
				Champ.Bounds = new System.Drawing.RectangleF(2, 2, 40, 10);
				Champ.FieldUID = "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}";
				Modele.Normal.AddField(Champ);
				VReport.Etiquette.EtiquetteField Prix = new VReport.Etiquette.EtiquetteField();
				Prix.Name = "PV";
				Prix.Bounds = new System.Drawing.RectangleF(2, 14, 40, 10);
				Prix.FieldUID = "{9b4351b5-cd33-4393-8609-673e84c6427e}";
				Prix.Symbole = VReport.Etiquette.EtiquetteMoneyMode.Principal;
				Modele.Normal.AddField(Prix);
				S.Sql("INSERT INTO etiquette (no_etiquette, libelle, xml_def, typeetiquette) VALUES (1, 'prix', '" + Modele.ToXml().Replace("'", "''") + "', 0)");
				S.Sql("UPDATE modele SET no_etiquette = 1");

				FSMere Fiche = FicheStockTests.OuvrirFiche(S);
				ObnoTor.FormFlottante.TabForm Tab = FicheStockTests.Onglet(Fiche, "CodeArticle");
				Browse.Browse Tailles = Session.Champ<Browse.Browse>(Tab, "browse2");
				Assert.True(Session.Attendre(() => Tailles.Items.Count > 0), "pas de tailles " + Session.Journal);
				Tailles.Selected = 0;
				Button Etiquette = Session.Champ<Button>(Tab, "vButtonEtq");
				Assert.True(Session.Attendre(() => Etiquette.Enabled), "impression refusée " + Session.Journal);
				Etiquette.PerformClick();
				Form Edition = null;
				Assert.True(Session.Attendre(() => (Edition = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "EditEtiquette" && f.Visible)) != null), "EditEtiquette ne s'ouvre pas " + Session.Journal);
				Session.Champ<MelnoBex.VNumericUpDown>(Edition, "vNumericUpDown1").Value = 3;
				Button Editer = Session.Champ<Button>(Edition, "vEdition");
				Assert.True(Session.Attendre(() => Editer.Enabled), "le modèle d'étiquette n'est pas lu " + Session.Journal);
				Editer.PerformClick();

				Assert.True(Session.Attendre(() => ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Length == 1), "pas d'aperçu " + Session.Journal);
				LienSGBDM.Impressions.VPreviewWindow Apercu = (LienSGBDM.Impressions.VPreviewWindow)ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Single();
				VReport.Formaters.PrintableFormater Planche = null;
				Assert.True(Session.Attendre(() => (Planche = Session.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1").Formater) != null), "pas de planche " + Session.Journal);
				// The sheet is read from its first label: the preview's pages may have read it already.
				VReport.Etiquette.PlancheEtiquettesDataSet Feuille = (VReport.Etiquette.PlancheEtiquettesDataSet)Planche.BaseDataSet;
				Feuille.Rewind();
				VReport.Etiquette.PlancheEtiquettesDataSet.CoupleEtiquetteData Lue = Feuille.Read();
				Assert.Equal(3, Lue.Data.Qty);
				Assert.Equal("m001", Convert.ToString(Lue.Data.GetData(Lue.Etiquette.Fields[0].ID)).ToLower());
				Assert.Matches(@"^25[,.]00\s*E$", Convert.ToString(Lue.Data.GetData(Lue.Etiquette.Fields[1].ID)));
				Assert.True(Session.Journal.Length == 0, Session.Journal.ToString());
			}
		}
	}
}
