using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExtractionWindow;
using LienSGBDM.Impressions;
using MelnoBex;
using MReportDesigner.UI.Manager;
using VReport.ReportDatas;
using Xunit;

namespace MReportDesigner.Tests
{
	/// <summary>
	/// Menu "Analyses|Analysis manager": the ReportBuilder window opened on a saved analysis loads
	/// it, computes it into its preview, recomputes it when a store is unticked in its filter
	/// button's menu, exports the preview to PDF and CSV, and shows the query plan (EXPLAIN).
	/// </summary>
	public class GestionnaireTests : IDisposable
	{
		readonly PosteAnalyses _Poste = new PosteAnalyses();
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "mreport-tests-" + Guid.NewGuid().ToString("N"));

		public GestionnaireTests()
		{
			Directory.CreateDirectory(_Dir);
		}

		public void Dispose()
		{
			_Poste.Dispose();
			try { Directory.Delete(_Dir, true); } catch { }
		}

		/// <summary>The sales by store the preview shows, store number → CA.</summary>
		static decimal[] Totaux(ReportBuilder Fenetre)
		{
			VPreviewControl Apercu = PosteAnalyses.Champ<VPreviewControl>(Fenetre, "printPreview");
			DataSet Set = Apercu.Formater.BaseDataSet;
			VReport.Configuration.ColumnParameter Col = Set.Report.ColumnsDesc[0];
			return Set.MainTotalLevelLine.Childs.Cast<DataSetLine>().OrderBy(L => Convert.ToInt64(L.Key)).Select(L => Convert.ToDecimal(L.ColumnsDatas[Col.DataStockIndex])).ToArray();
		}

		ReportBuilder Ouvrir()
		{
			ReportBuilder Fenetre = new ReportBuilder(PosteAnalyses.Analyse, "");
			Fenetre.Owner = _Poste.Principale;
			Fenetre.Show();
			VPreviewControl Apercu = PosteAnalyses.Champ<VPreviewControl>(Fenetre, "printPreview");
			Assert.True(PosteAnalyses.Attendre(() => Apercu.Formater != null && Apercu.Formater.BaseDataSet != null), "l'analyse n'est pas calculée " + PosteAnalyses.Journal + " forms=" + string.Join(";", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Text + ":" + f.Visible)) + " rep=" + PosteAnalyses.Champ<object>(Fenetre, "_CurrentReport") + " fmt=" + Apercu.Formater);
			return Fenetre;
		}

		/// <summary>
		/// The menu opens the manager with its choice of analyses (ReportConfig); the analysis
		/// chosen there is computed, and unticking the store SUD in the menu of the filter button
		/// computes it again without that store.
		/// </summary>
		[Fact]
		public void LAnalyseSeCalculeEtSeRecalculeSurLeFiltre()
		{
			PlugIns.PluginManager.DefaultManager.GetPluginEntry(typeof(ReportBuilder)).Launch();
			ReportConfig Choix = null;
			Assert.True(PosteAnalyses.Attendre(() => (Choix = Application.OpenForms.OfType<ReportConfig>().FirstOrDefault(f => f.Visible)) != null), "pas de choix " + PosteAnalyses.Journal);
			MReportDesigner.Manager.CategoriseurAnalyses Analyses = PosteAnalyses.Champ<MReportDesigner.Manager.CategoriseurAnalyses>(Choix, "bListViewEdt");
			// The user clicks the analysis in the list of the choice.
			Assert.True(PosteAnalyses.Attendre(() => Analyses.SelectedEntry("1")), "l'analyse n'est pas proposée " + PosteAnalyses.Journal);
			PosteAnalyses.Cliquer(PosteAnalyses.Champ<Control>(Analyses, "vListViewIcones1"));
			Button Ok = PosteAnalyses.Champ<Button>(Choix, "vButtonTemplateOK");
			Assert.True(PosteAnalyses.Attendre(() => Ok.Enabled), "pas de filtres " + PosteAnalyses.Journal);
			Ok.PerformClick();
			ReportBuilder Fenetre = Application.OpenForms.OfType<ReportBuilder>().Single();
			VPreviewControl Apercu0 = PosteAnalyses.Champ<VPreviewControl>(Fenetre, "printPreview");
			Assert.True(PosteAnalyses.Attendre(() => Apercu0.Formater != null && Apercu0.Formater.BaseDataSet != null), "l'analyse n'est pas calculée " + PosteAnalyses.Journal);
			Assert.Equal(new[] { 180.5m, 200m }, Totaux(Fenetre));
			VPreviewControl Apercu = PosteAnalyses.Champ<VPreviewControl>(Fenetre, "printPreview");
			DataSet Avant = Apercu.Formater.BaseDataSet;

			// The user opens the filter button's menu and unticks the store SUD.
			FiltreBouton Bouton = PosteAnalyses.Champ<FiltreBouton>(Fenetre, "vBFiltres");
			FilterContextMenu Menu = PosteAnalyses.Champ<FilterContextMenu>(Bouton, "_Menu");
			PosteAnalyses.Appeler(Menu, "Construit");
			MenuItem Magasins = Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Magasins");
			Magasins.MenuItems.Cast<MenuItem>().Single(m => m.Text == "SUD").PerformClick();

			Assert.True(PosteAnalyses.Attendre(() => Apercu.Formater.BaseDataSet != Avant), "l'analyse n'est pas recalculée " + PosteAnalyses.Journal);
			Assert.Equal(new[] { 180.5m }, Totaux(Fenetre));
		}

		/// <summary>
		/// The export menu's entries: the CSV file holds the stores of the preview; the PDF file
		/// is written with the paper of the installed printer (VPreviewControl.ExportToPDF reads
		/// it), and without any printer the export reports that error (README).
		/// </summary>
		[Fact]
		public void LApercuSExporteEnPDFEtEnCSV()
		{
			ReportBuilder Fenetre = Ouvrir();
			string Pdf = Path.Combine(_Dir, "ventes.pdf");
			string Csv = Path.Combine(_Dir, "ventes.csv");

			PosteAnalyses.AvecDialogue(Csv, () => PosteAnalyses.Appeler(Fenetre, "menu_item_CSV_Click", null, EventArgs.Empty));
			string Texte = "";
			// The export runs on a worker: the file stands before its rows are written, and is
			// read sharing its writing, so that a read does not refuse the worker its file.
			Assert.True(PosteAnalyses.Attendre(() => { try { using (StreamReader Lecteur = new StreamReader(new FileStream(Csv, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return (Texte = Lecteur.ReadToEnd()).Contains("SUD"); } catch (IOException) { return false; } }), "pas d'export CSV " + Texte + PosteAnalyses.Journal);
			Assert.Contains("NORD", Texte);
			Assert.Contains("SUD", Texte);

			PosteAnalyses.AvecDialogue(Pdf, () => PosteAnalyses.Appeler(Fenetre, "menu_item_PDF_Click", null, EventArgs.Empty));
			if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
			{
				Assert.True(PosteAnalyses.Attendre(() => File.Exists(Pdf) && new FileInfo(Pdf).Length > 0), "pas d'export PDF " + PosteAnalyses.Journal);
				Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Pdf), 0, 4));
			}
			else
				Assert.True(PosteAnalyses.Attendre(() => PosteAnalyses.Journal.ToString().Contains("Erreur à l'exportation PDF")), "ni PDF ni erreur " + PosteAnalyses.Journal);
		}

		[Fact]
		public void LeTouchePlanMontreLExplainDeLAnalyse()
		{
			ReportBuilder Fenetre = Ouvrir();
			Message Msg = new Message();
			// The "*" key of the window (ProcessCmdKey) runs the EXPLAIN of the analysis.
			object[] Args = { Msg, Keys.Multiply };
			Assert.True((bool)typeof(ReportBuilder).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Fenetre, Args));

			ExplainWindow Plan = null;
			Assert.True(PosteAnalyses.Attendre(() => (Plan = Application.OpenForms.OfType<ExplainWindow>().FirstOrDefault(f => f.Visible)) != null), "pas de plan " + PosteAnalyses.Journal);
			TreeView Arbre = PosteAnalyses.Champ<TreeView>(Plan, "treeView1");
			string Tout = string.Join("\n", Noeuds(Arbre.Nodes));
			Assert.Contains("SELECT", Tout);
			Assert.Contains("ligvte", Tout);
		}

		static System.Collections.Generic.IEnumerable<string> Noeuds(TreeNodeCollection Noeuds)
		{
			foreach (TreeNode N in Noeuds)
			{
				yield return N.Text;
				foreach (string S in PlanNoeuds(N.Nodes))
					yield return S;
			}
		}

		static System.Collections.Generic.IEnumerable<string> PlanNoeuds(TreeNodeCollection N) { return Noeuds(N); }
	}
}
