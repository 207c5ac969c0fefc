using System;
using System.Linq;
using System.Windows.Forms;
using LienSGBDM.Impressions;
using ManagedReports.Params;
using MReportDesigner.Manager;
using ObnoTor;
using VReport.ReportDatas;
using Xunit;

namespace MReportDesigner.Tests
{
	/// <summary>
	/// The quick-analysis tab (MiniReporterTab, as 009's customer and model windows hold it): it
	/// lists the default analyses of its type, and the one chosen is computed for the items the
	/// window gives (here a customer: the sales of member 50, made with his card 501).
	/// </summary>
	public class MiniReporterTests : IDisposable
	{
		const string AnalyseClient = "{460a9993-ad74-48bc-8d69-c023d9ea3e96}";
		readonly PosteAnalyses _Poste = new PosteAnalyses();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		[Fact]
		public void LAnalyseRapideSeCalculePourLeClient()
		{
			EMEdition Edition = new EMEdition();
			Edition.EditionUID = AnalyseClient;
			Edition.Title[PosteAnalyses.Fr] = "CA du client";
			Edition.Levels.Add(new EMEditionLevel(PosteAnalyses.Magasin));
			Edition.Columns.Add(new EMEditionColumn(PosteAnalyses.CA));
			_Poste.Rapport(2, Edition);

			// A window of the client with a tab container, as the customer record holds the tab.
			VForm Hote = new VForm();
			Hote.Name = "FicheClient";
			ObnoTor.FormFlottante.ConteneurTabForm Onglets = new ObnoTor.FormFlottante.ConteneurTabForm();
			Onglets.Dock = DockStyle.Fill;
			Hote.Controls.Add(Onglets);
			MiniReporterTab Onglet = new MiniReporterTab();
			Onglets.TabForms.Add(Onglet);
			Hote.Owner = _Poste.Principale;
			Hote.Show();
			Assert.True(PosteAnalyses.Attendre(() => Hote.Visible));

			// As 009 Analyses_Load: the type, then the record's number, before the list is loaded; the
			// list's first analysis, selected as the list is built, is computed for that number.
			Onglet.TypeRapport(TypeMiniReport.Client);
			Onglet.SetNoElem("50");
			MiniReporter Rapporteur = PosteAnalyses.Champ<MiniReporter>(Onglet, "miniReporter1");
			BrowseMemMiniReports Liste = PosteAnalyses.Champ<BrowseMemMiniReports>(Rapporteur, "bListViewChoixAnalyse");
			Assert.True(PosteAnalyses.Attendre(() => Liste.Items.Count == 1), "pas d'analyse " + PosteAnalyses.Journal);
			Assert.Equal("CA du client", Convert.ToString(Liste.Items[0].data[0].donnee));
			VPreviewControl Apercu = PosteAnalyses.Champ<VPreviewControl>(Rapporteur, "vPreviewControl1");
			Assert.True(PosteAnalyses.Attendre(() => Apercu.Formater != null && Apercu.Formater.BaseDataSet != null), "pas d'aperçu " + PosteAnalyses.Journal);
			DataSet Set = Apercu.Formater.BaseDataSet;
			VReport.Configuration.ColumnParameter Col = Set.Report.ColumnsDesc[0];
			DataSetLine Nord = Set.MainTotalLevelLine.Childs.Cast<DataSetLine>().Single();
			Assert.Equal(1L, Convert.ToInt64(Nord.Key));
			Assert.Equal(130m, Convert.ToDecimal(Nord.ColumnsDatas[Col.DataStockIndex]));
		}
	}
}
