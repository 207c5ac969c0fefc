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
		/// PlancheEtiquettes): the label of the article, as many times as asked, with its model's code.
		/// </summary>
		[Fact]
		public void LesEtiquettesDUneTailleSontPrevisualisees()
		{
			using (Session S = new Session(Session.Modele + @"
INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 0);
INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1);"))
			{
				// The report bricks of the sheet (mr_element, as 029 writes them): the model's code the
				// label prints and the two currency symbols an article sheet reads.
				ManagedReports.Elements.EMSQLElement Code = Brique(S, 1, "{e7170009-0000-4000-8000-000000000001}", "modele.code_modele", VReport.Constantes.ElementFieldType.Texte, null, null);
				Brique(S, 2, "{5f546330-d907-4227-9ba5-1980110f9a88}", "'1'", VReport.Constantes.ElementFieldType.Reference, "{22126d71-45fd-4a7b-a175-e45c15d9afc4}", "SELECT no_monnaies, '', symbole FROM monnaies");
				Brique(S, 3, "{15e2e0de-7562-40b4-a1c2-85ad5ead2109}", "'1'", VReport.Constantes.ElementFieldType.Reference, "{97a8d72b-979b-4cc0-9110-2aa6dafe3b2c}", "SELECT no_monnaies, '', symbole FROM monnaies");
				VReport.Etiquette.Etiquettes Modele = new VReport.Etiquette.Etiquettes();
				Modele.Normal.EtiquetteSize = new System.Drawing.SizeF(50, 30);
				VReport.Etiquette.EtiquetteField Champ = new VReport.Etiquette.EtiquetteField();
				Champ.Name = "Code";
				Champ.Bounds = new System.Drawing.RectangleF(2, 2, 40, 10);
				Champ.FieldUID = Code.UID;
				Modele.Normal.AddField(Champ);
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
			}
		}

		/// <summary>A report brick (mr_element, as 029 writes it) with its label query, that profile 1 may use.</summary>
		static ManagedReports.Elements.EMSQLElement Brique(Session S, int No, string Uid, string Champ, VReport.Constantes.ElementFieldType Type, string UidLibelles, string Libelles)
		{
			ManagedReports.Elements.EMSQLElement E = new ManagedReports.Elements.EMSQLElement();
			E.UID = Uid;
			E.Name[LoadResources.LoadPack.CurrentCulture] = E.Title[LoadResources.LoadPack.CurrentCulture] = Uid;
			E.SQLField.SQLField = Champ;
			E.Type = Type;
			if (Libelles != null)
				E.AddLibQuery(new ManagedReports.Elements.EMSQLQuery() { UID = UidLibelles, SQLQuery = Libelles });
			S.Sql(string.Format("INSERT INTO mr_element (no_mr_element, uid, type_element, xml_def) VALUES ({0}, '{1}', 0, '{2}')", No, Uid, E.ExportToXml().Replace("'", "''")));
			S.Sql(string.Format("INSERT INTO mr_element_right (no_mr_element_right, no_mr_element, no_profil, can) VALUES ({0}, {0}, 1, 1)", No));
			return E;
		}
	}
}
