using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM.Impressions;
using MelnoBex;
using ObnoTor;
using PlugIns;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Configuration;
using VReport.Constantes;
using VReport.ReportDatas;
using Xunit;

namespace LienSGBDM.Tests
{
	/// <summary>Sales by store: one level, one summed column, rows given by the test.</summary>
	class VentesParMagasin : VReport.VReport
	{
		public VentesParMagasin(ParamsValues UserParams, CultureInfo Culture) : base(UserParams)
		{
			SetName(Culture, "Ventes par magasin");
			LevelsDesc.Add(new LevelParameter(Culture, 0, "MAG", "Magasin", "Magasin", "", ElementFieldType.Texte));
			ColumnsDesc.Add(new ColumnParameter(Culture, 0, "CA", "Chiffre d'affaires", "CA", "", ElementFieldType.Money, VReportAgregatMode.Sum));
		}

		protected override DataSet OnBuild(RepGestionSQL.ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
		{
			DataSet Set = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);
			Set.AddData(new object[] { "Lyon", 120.5m });
			Set.AddData(new object[] { "Paris", 100m });
			Set.AddData(new object[] { "Paris", 50.25m });
			return Set;
		}
	}

	/// <summary>
	/// Impressions: VReporter.BuildAndPreview builds a report on its worker and opens the preview
	/// window, whose buttons zoom and whose control exports the report to PDF and CSV.
	/// </summary>
	public class ApercuTests : IDisposable
	{
		static readonly CultureInfo Fr = new CultureInfo("fr-FR");
		readonly Form _Main = new Form();
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "liensgbdm-apercu-" + Guid.NewGuid().ToString("N"));

		public ApercuTests()
		{
			Thread.CurrentThread.CurrentCulture = Fr;
			Directory.CreateDirectory(_Dir);
			// The user's parameters as the client builds them from the plug-ins' lists; the preview
			// reads VReport_WheelToZoom (declared by 029's PluginInfos).
			ParamsSet Set = new ParamsSet();
			Set.AddParam(new Param("VReportDiv", "VReport_WheelToZoom", "", ParamType.Bool, false, ParamLocation.CurrentProfil, ""));
			Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Set, null, "1");
			_Main.Show();
			WindowsManager.Manager.SetMainWindow(_Main);
		}

		public void Dispose()
		{
			foreach (Form f in WindowsManager.Manager.ToArray())
				((VForm)f).Kill();
			_Main.Close();
			Attendre(() => false, 50);
			try { Directory.Delete(_Dir, true); } catch { }
		}

		/// <summary>Pumps the message loop until Fait is true or Ms have passed.</summary>
		static bool Attendre(Func<bool> Fait, int Ms)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Fait())
			{
				if (DateTime.Now > Fin)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		static ParamsValues Utilisateur()
		{
			ParamsSet Set = new ParamsSet();
			new VReport.ParametresPlugin().SetParamsList(Set);
			return ParamsValues.CreateFromSet(Set, null, "1");
		}

		static T Controle<T>(Control Parent, string Nom) where T : Control
		{
			return (T)Parent.Controls.Find(Nom, true).Single();
		}

		/// <summary>
		/// The report built on the worker opens in the preview window; its buttons zoom by 10 % and
		/// its control exports the report to CSV.
		/// </summary>
		[Fact]
		public void LApercuSOuvreZoomeEtExporteEnCSV()
		{
			VForm Appelant = new VForm();
			WindowsManager.Manager.Open(null, Appelant);
			VReporter.BuildAndPreview(Appelant, new VentesParMagasin(Utilisateur(), Fr), Fr);
			Assert.True(Attendre(() => WindowsManager.Manager.Search(typeof(VPreviewWindow)).Length == 1, 30000), "no preview window");
			VPreviewWindow Fenetre = (VPreviewWindow)WindowsManager.Manager.Search(typeof(VPreviewWindow)).Single();
			Assert.Equal("Ventes par magasin", Fenetre.Text);
			VPreviewControl Apercu = Controle<VPreviewControl>(Fenetre, "vPreviewControl1");
			Assert.NotNull(Apercu.Formater);

			// Each zoom button adds or takes 10 %.
			double Zoom = Apercu.Options.Zoom;
			Controle<VButton>(Fenetre, "vButtonIn").PerformClick();
			Assert.Equal(Zoom + 0.1, Apercu.Options.Zoom, 3);
			Assert.False(Apercu.Options.AutoZoom);
			Controle<VButton>(Fenetre, "vButtonOut").PerformClick();
			Controle<VButton>(Fenetre, "vButtonOut").PerformClick();
			Assert.Equal(Zoom - 0.1, Apercu.Options.Zoom, 3);

			string Csv = Path.Combine(_Dir, "ventes.csv");
			Apercu.ExportToCSV(Csv);
			Assert.True(Attendre(() => File.Exists(Csv) && new FileInfo(Csv).Length > 0, 30000), "no export");
			Attendre(() => false, 500);
			string Texte = File.ReadAllText(Csv);
			Assert.Contains("Paris", Texte);
			Assert.Contains("150", Texte);
		}

		/// <summary>
		/// With a printer (its stand-in), the preview lays the report out on the printer's paper
		/// and shows its page, and its control exports the report to PDF.
		/// </summary>
		[Fact]
		public void AvecUneImprimanteLApercuMontreSaPageEtExporteEnPDF()
		{
			System.Text.StringBuilder Erreurs = new System.Text.StringBuilder();
			logger.LogMsgEventHandler Noter = delegate (logger.LogEntry e) { lock (Erreurs) Erreurs.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogError += Noter;
			try
			{
				ImprimanteDeTest.Demarrer();
				VForm Appelant = new VForm();
				WindowsManager.Manager.Open(null, Appelant);
				VReporter.BuildAndPreview(Appelant, new VentesParMagasin(Utilisateur(), Fr), Fr);
				Assert.True(Attendre(() => WindowsManager.Manager.Search(typeof(VPreviewWindow)).Length == 1, 30000), "no preview window");
				VPreviewControl Apercu = Controle<VPreviewControl>(WindowsManager.Manager.Search(typeof(VPreviewWindow)).Single(), "vPreviewControl1");
				Assert.True(Attendre(() => Apercu.LengthPage == 1, 30000), "no page " + Erreurs);
				// The page is laid out on the screen (PrintPreviewControlEx.OnPaint).
				Attendre(() => false, 1000);

				string Pdf = Path.Combine(_Dir, "ventes.pdf");
				Apercu.ExportToPDF(Pdf);
				Assert.True(Attendre(() => File.Exists(Pdf) && new FileInfo(Pdf).Length > 0, 30000), "no PDF " + Erreurs);
				Attendre(() => false, 500);
				Assert.StartsWith("%PDF", File.ReadAllText(Pdf));
				Assert.Equal("", Erreurs.ToString());
			}
			finally
			{
				logger.RensarenLogs.logs.NewLogError -= Noter;
			}
		}
	}
}
