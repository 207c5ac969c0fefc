using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LienSGBDM;
using ManagedReports.Elements;
using MelnoBex;
using MReportDesigner.UI;
using ObnoTor;
using PlugIns;
using Xunit;

namespace MReportDesigner.Tests
{
	/// <summary>
	/// The plug-ins of the analyses and the windows of the report elements (menu "Work base|
	/// Analysis config|Report elements|Building blocks", "Export / Import elements").
	/// </summary>
	public class ElementsTests : IDisposable
	{
		readonly PosteAnalyses _Poste = new PosteAnalyses(false);
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "mreport-elements-" + Guid.NewGuid().ToString("N"));

		public ElementsTests()
		{
			Directory.CreateDirectory(_Dir);
		}

		public void Dispose()
		{
			_Poste.Dispose();
			try { Directory.Delete(_Dir, true); } catch { }
		}

		static T Fenetre<T>() where T : Form
		{
			T F = null;
			Assert.True(PosteAnalyses.Attendre(() => (F = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null), typeof(T).Name + " ne s'ouvre pas " + PosteAnalyses.Journal);
			return F;
		}

		static void Licence(bool Option)
		{
			// As the client when the rights change (formRensaren.ChangedRights).
			SGBDM.Replicateur.CurrentLicence = PosteAnalyses.Licence(Option);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
		}

		/// <summary>
		/// The menu entries of the analyses: the manager and the database query are there for the
		/// rights; the building blocks and the export need the report manager option of the
		/// licence (PluginInfosElement), the import does not (PluginPUInfosElement). With the
		/// option, "Briques élémentaires" opens the list of the SQL bricks of mr_element.
		/// </summary>
		[Fact]
		public void LesBriquesDemandentLOptionDeLaLicence()
		{
			PluginManager M = PluginManager.DefaultManager;
			// The parameter of the previews that the plug-in declares (068 VPreviewControl reads it).
			Assert.False((bool)Parametre.CurrentUser.Params["VReport_WheelToZoom"]);
			Assert.True(M.GetPluginEntry(typeof(MReportDesigner.UI.Manager.ReportBuilder)).Control(M.Licence, M.Rights));
			Assert.True(M.GetPluginEntry(typeof(ManagedReports.QueryLauncher)).Control(M.Licence, M.Rights));
			Assert.True(M.GetPluginEntry(typeof(ElementImportForm)).Control(M.Licence, M.Rights));
			PluginEntry Briques = M.GetPluginEntry(typeof(SQLElementsManager));
			Assert.False(Briques.Control(M.Licence, M.Rights));
			Assert.False(M.GetPluginEntry(typeof(ElementExportForm)).Control(M.Licence, M.Rights));
			int Avant = Application.OpenForms.OfType<SQLElementsManager>().Count();
			Assert.True(Avant == 0, string.Join(";", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Visible + ":" + f.IsDisposed + ":" + f.IsHandleCreated)));
			Briques.Launch();
			PosteAnalyses.Attendre(() => false, 300);
			Assert.Equal(Avant, Application.OpenForms.OfType<SQLElementsManager>().Count());

			Licence(true);
			Assert.True(M.GetPluginEntry(typeof(ElementExportForm)).Control(M.Licence, M.Rights));
			Briques.Launch();
			Assert.Equal(Avant + 1, Application.OpenForms.OfType<SQLElementsManager>().Count());
			SQLElementsManager Liste = Fenetre<SQLElementsManager>();
			Browse.Browse Lignes = PosteAnalyses.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(PosteAnalyses.Attendre(() => Lignes.Items.Count == 3), "liste " + Lignes.Items.Count + " " + PosteAnalyses.Journal);
		}
		/// <summary>
		/// A brick of the list opened with "Modifier" (SQLElementsModif) and changed is written
		/// back to mr_element through the server's WRITEBASE.
		/// </summary>
		[Fact]
		public void UneBriqueModifieeEstReecriteDansLaBase()
		{
			Licence(true);
			PluginManager.DefaultManager.GetPluginEntry(typeof(SQLElementsManager)).Launch();
			SQLElementsManager Liste = Fenetre<SQLElementsManager>();
			Browse.Browse Lignes = PosteAnalyses.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(PosteAnalyses.Attendre(() => Lignes.Items.Count == 3), "liste " + PosteAnalyses.Journal);
			Lignes.Selected = Enumerable.Range(0, Lignes.Items.Count).Single(i => Convert.ToString(Lignes.GetChampDeReference(i)) == "2");

			PosteAnalyses.Cliquer(PosteAnalyses.Champ<Control>(Liste, "vButtonModify"));
			SQLElementsModif Fiche = null;
			Assert.True(PosteAnalyses.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.Find("SQLElementsModif", true)).OfType<SQLElementsModif>().FirstOrDefault(c => c.Visible)) != null), "pas de fiche " + PosteAnalyses.Journal);
			VTextBox Champ = PosteAnalyses.Champ<VTextBox>(Fiche, "vTextBox1");
			Assert.True(PosteAnalyses.Attendre(() => Champ.Text == "SUM(ligvte.vente)"), "champ " + Champ.Text + PosteAnalyses.Journal);
			Champ.Text = "SUM(ligvte.vente * 2)";
			Form Conteneur = Fiche.FindForm();
			((Button)Conteneur.Controls.Find("vButtonOk", true)[0]).PerformClick();

			Assert.True(PosteAnalyses.Attendre(() => ((string)_Poste.Sql("SELECT xml_def FROM mr_element WHERE no_mr_element = 2")).Contains("SUM(ligvte.vente * 2)")), "pas écrite " + PosteAnalyses.Journal);
		}

		/// <summary>
		/// "Exporter des éléments" with every brick checked, the title and the folder given, then
		/// "Exporter".
		/// </summary>
		ElementExportForm Exporter(string Titre)
		{
			Licence(true);
			PluginManager.DefaultManager.GetPluginEntry(typeof(ElementExportForm)).Launch();
			ElementExportForm Export = Fenetre<ElementExportForm>();
			Listes.BListView Briques = PosteAnalyses.Champ<Listes.BListView>(Export, "browse3");
			Assert.True(PosteAnalyses.Attendre(() => Briques.Items.Count == 3), "briques " + PosteAnalyses.Journal);
			foreach (Listes.BListViewItem Ligne in Briques.Items)
				Ligne.data[0].Check = CheckState.Checked;
			PosteAnalyses.Appeler(Export, "browse3_EvCheckBoxChange", Briques, new Listes.EventArgsCheckBox(new System.Collections.Generic.List<Listes.BListViewItem>(), null));
			PosteAnalyses.Champ<RenraLix.RenraLixLangue>(Export, "renraLixLangue1").LangElement[PosteAnalyses.Fr] = Titre;
			PosteAnalyses.Champ<RenraLix.AvRepertoire>(Export, "avRepertoire1").Repertoire = _Dir;
			Button Bouton = PosteAnalyses.Champ<Button>(Export, "vButtonAccept");
			Assert.True(Bouton.Enabled);
			Bouton.PerformClick();
			return Export;
		}

		/// <summary>
		/// Bricks exported with "Exporter des éléments" go into a *.pereport.xml file signed with
		/// the key of the distributor; "Importer des éléments" reads that file back and writes the
		/// missing bricks into mr_element, marked original since the file is signed.
		/// </summary>
		[Fact]
		public void LesBriquesExporteesSeReimportent()
		{
			ElementExportForm Export = Exporter("ventes");
			string Fichier = Path.Combine(_Dir, "ventes.pereport.xml");
			Assert.True(PosteAnalyses.Attendre(() => Export.IsDisposed || !Export.Visible), "l'export ne se termine pas " + PosteAnalyses.Journal);
			Assert.True(File.Exists(Fichier), "pas de fichier " + PosteAnalyses.Journal);

			_Poste.Sql("DELETE FROM mr_element_right WHERE no_mr_element = 2");
			_Poste.Sql("DELETE FROM mr_element WHERE no_mr_element = 2");
			PluginManager.DefaultManager.GetPluginEntry(typeof(ElementImportForm)).Launch();
			ElementImportForm Import = Fenetre<ElementImportForm>();
			PosteAnalyses.Champ<RenraLix.AvFichier>(Import, "avFichier1").Fichier = Fichier;
			Assert.Equal("ventes", PosteAnalyses.Champ<VLabel>(Import, "vLabelTitle").Text);
			Button Importer = PosteAnalyses.Champ<Button>(Import, "vButtonOK");
			Assert.True(Importer.Enabled);
			Importer.PerformClick();

			Assert.True(PosteAnalyses.Attendre(() => Convert.ToInt32(_Poste.Sql("SELECT count(*) FROM mr_element WHERE uid = '" + PosteAnalyses.CA + "'")) == 1), "pas importée " + PosteAnalyses.Journal);
			Assert.Equal(1, Convert.ToInt32(_Poste.Sql("SELECT original FROM mr_element WHERE uid = '" + PosteAnalyses.CA + "'")));
			Assert.Equal(3, Convert.ToInt32(_Poste.Sql("SELECT count(*) FROM mr_element")));
		}
		/// <summary>
		/// An export whose title the file's name cannot hold (the "/" of a date names a folder that
		/// is not there) fails: no file, and the dialog stays open (it closed as if exported).
		/// </summary>
		[Fact]
		public void UnExportEnEchecLaisseLaFenetreOuverte()
		{
			ElementExportForm Export = Exporter("ventes 01/2025");
			Assert.True(PosteAnalyses.Attendre(() => PosteAnalyses.Journal.ToString().Contains("DirectoryNotFoundException")), "pas d'erreur " + PosteAnalyses.Journal);
			Assert.False(PosteAnalyses.Attendre(() => Export.IsDisposed || !Export.Visible, 1000), "la fenêtre se ferme");
			Assert.Empty(Directory.GetFileSystemEntries(_Dir));
		}
		/// <summary>
		/// "Calculs d'édition": a new calculation made with "Créer" (OperationElementsModif), its
		/// formula compiled while it is typed, is written to mr_element as an operation element
		/// (type 1) with the right of the profile.
		/// </summary>
		[Fact]
		public void UnNouveauCalculEstEcritDansLaBase()
		{
			Licence(true);
			PluginManager.DefaultManager.GetPluginEntry(typeof(OperationElementsManager)).Launch();
			OperationElementsManager Liste = Fenetre<OperationElementsManager>();
			PosteAnalyses.Cliquer(PosteAnalyses.Champ<Control>(Liste, "vButtonCreate"));
			OperationElementsModif Fiche = null;
			Assert.True(PosteAnalyses.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.Find("OperationElementsModif", true)).OfType<OperationElementsModif>().FirstOrDefault(c => c.Visible)) != null), "pas de fiche " + PosteAnalyses.Journal);

			PosteAnalyses.Champ<RenraLix.RenraLixLangue>(Fiche, "vTextBoxTitle").Text = "Double";
			PosteAnalyses.Champ<RenraLix.RenraLixLangue>(Fiche, "vTextBoxDesc").Text = "Deux fois un";
			PosteAnalyses.Champ<VTextBox>(Fiche, "vTextBoxFormula").Text = "2 * 1";
			VLabel Verdict = PosteAnalyses.Champ<VLabel>(Fiche, "vLabelFormulaErr");
			Assert.True(PosteAnalyses.Attendre(() => Verdict.Text == "Votre formule est validée!"), "formule : " + Verdict.Text);
			((Button)Fiche.FindForm().Controls.Find("vButtonOk", true)[0]).PerformClick();

			Assert.True(PosteAnalyses.Attendre(() => Convert.ToInt32(_Poste.Sql("SELECT count(*) FROM mr_element WHERE type_element = 1")) == 1), "pas écrit " + PosteAnalyses.Journal);
			EMOperationElement Calcul = EMOperationElement.FromXml((string)_Poste.Sql("SELECT xml_def FROM mr_element WHERE type_element = 1"));
			Assert.Equal("2 * 1", Calcul.Formula);
			Assert.Equal("Double", Calcul.Title.ToString());
			Assert.Equal(1, Convert.ToInt32(_Poste.Sql("SELECT count(*) FROM mr_element_right r JOIN mr_element e ON e.no_mr_element = r.no_mr_element WHERE e.type_element = 1 AND r.no_profil = '1' AND r.can = 1")));
		}
	}
}
