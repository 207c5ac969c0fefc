using System;
using System.Linq;
using System.Windows.Forms;
using EditionsSpec.BalanceClients;
using EditionsSpec.Cron;
using EditionsSpec.FactureTraCumulee;
using LienSGBDM;
using NetworkLayer.Utilitaires;
using ObnoTor;
using RepGestionBase.Utilitaire.TacheCron;
using Xunit;

namespace CronDesigner.Tests
{
	/// <summary>
	/// The settings panels of the tasks that 075 EditionsSpec registers, each opened in the task
	/// record as the windows that schedule a report do (CronTab.CreateNewCronTask with the settings
	/// they prepared): the options tab creates the panel named by the task, loads the settings,
	/// and what the panel gives back is saved with the task.
	/// </summary>
	public class PanneauxTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public PanneauxTests()
		{
			// A licence with the data export option (the two export tasks need it), signed as the
			// server's is.
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "PluginDataExport", "1"));
		}

		public void Dispose()
		{
			_Poste.Dispose();
		}

		static CronArgsReport Rapport()
		{
			CronArgsReport R = new CronArgsReport();
			R.FTP_URL.Protocol = "email";
			R.EmailAddress = "compta@exemple.test";
			R.EmailSubject = "Rapport du jour";
			return R;
		}

		static VNWURL Ftp()
		{
			return VNWURL.FromString("ftp://depot:pw@127.0.0.1:2121/photos/");
		}

		/// <summary>
		/// Schedules the task with its settings, goes through its options tab and saves: gives the
		/// settings stored with the task.
		/// </summary>
		string Programmer(string Tache, string Panneau, string Reglages)
		{
			CronTab.CreateNewCronTask(_Poste.Principale, PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName(Tache), Reglages);
			CronTabRecordContainer Fenetre = null;
			Assert.True(PosteDeTest.Attendre(() => (Fenetre = Application.OpenForms.OfType<CronTabRecordContainer>().FirstOrDefault(f => f.Visible)) != null), PosteDeTest.Journal.ToString());
			// The user names the task; the service that runs it is the one of the login.
			PosteDeTest.Trouver<TextBox>(Fenetre, "vTextBox1").Text = "Rapport programmé";
			RenraLix.AvRechFile Service = PosteDeTest.Trouver<RenraLix.AvRechFile>(Fenetre, "avRechFile1");
			Assert.True(PosteDeTest.Attendre(() => Service.Text != ""));

			TabControl Onglets = PosteDeTest.Trouver<TabControl>(Fenetre, "vTabControl1");
			Assert.Equal(2, Onglets.TabPages.Count);
			Onglets.SelectedIndex = 1;
			Control Page = Onglets.TabPages[1];
			Assert.Equal(Panneau, Assert.Single(Page.Controls.Cast<Control>()).GetType().FullName);
			Onglets.SelectedIndex = 0;

			PosteDeTest.Trouver<Button>(Fenetre, "vButtonOk").PerformClick();
			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + PosteDeTest.Journal);
			string Args = Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE operation = '" + Tache + "'"));
			_Poste.Sql("DELETE FROM crontab");
			return Args;
		}

		[Fact]
		public void ChaqueTacheDesEditionsSeRegleDansSonPanneau()
		{
			CronArgsBrouillard Brouillard = new CronArgsBrouillard();
			Brouillard.Options = CronArgsBrouillard.BrouillardOptions.Client | CronArgsBrouillard.BrouillardOptions.Vendeurs;
			Brouillard.ReportOptions = Rapport();
			Brouillard = CronArgsBrouillard.LoadFromXML(Programmer("EditionsSpec|EditionsSpec.Cron.EditBrouillard", "CronDesigner.CronTabConfControls.ArgsBrouillardConf", Brouillard.ToXml()));
			Assert.Equal(CronArgsBrouillard.BrouillardOptions.Client | CronArgsBrouillard.BrouillardOptions.Vendeurs, Brouillard.Options);
			Assert.Equal("compta@exemple.test", Brouillard.ReportOptions.EmailAddress);

			CronArgsBon Bons = new CronArgsBon();
			Bons.TBon = RepCommon.TypeBon.Transfert;
			Bons.TraPrixHT = true;
			Bons.ReportOptions = Rapport();
			Bons = CronArgsBon.LoadFromXML(Programmer("EditionsSpec|EditionsSpec.Cron.EditBon", "CronDesigner.CronTabConfControls.ArgsBonsConf", Bons.ToXml()));
			Assert.Equal(RepCommon.TypeBon.Transfert, Bons.TBon);
			Assert.True(Bons.TraPrixHT);
			Assert.Equal("Rapport du jour", Bons.ReportOptions.EmailSubject);

			CronFactureTraArgs Factures = new CronFactureTraArgs();
			Factures.FacturesOptions.PasDeTVA = true;
			Factures.FacturesOptions.Tri = FactureTraCumuleeTris.Marque_Modele;
			Factures.ReportOptions = Rapport();
			Factures = CronFactureTraArgs.LoadFromXML(Programmer("EditionsSpec|EditionsSpec.Cron.EditFactureTraCumulee", "CronDesigner.CronTabConfControls.ArgsFactureTraConf", Factures.ToXml()));
			Assert.True(Factures.FacturesOptions.PasDeTVA);
			Assert.Equal(FactureTraCumuleeTris.Marque_Modele, Factures.FacturesOptions.Tri);

			BalanceClientsCronArgs Balance = new BalanceClientsCronArgs();
			Balance.BalanceOptions.Sort = BalanceClientsSorts.ParSoldeDebiteur;
			Balance.BalanceOptions.Options = BalanceClientsOptions.ExclureSoldeCrediteur;
			Balance.ReportOptions = Rapport();
			Balance = TemplateObjet.SerializableXml<BalanceClientsCronArgs>.LoadFromXML(Programmer("EditionsSpec|EditionsSpec.Cron.EditBalanceClients", "CronDesigner.CronTabConfControls.ArgsBalanceClientsConf", Balance.ToXml()));
			Assert.Equal(BalanceClientsSorts.ParSoldeDebiteur, Balance.BalanceOptions.Sort);
			Assert.Equal(BalanceClientsOptions.ExclureSoldeCrediteur, Balance.BalanceOptions.Options);

			ExportPhotosModeleCronArgs PhotosModele = new ExportPhotosModeleCronArgs();
			PhotosModele.Height = 120;
			PhotosModele.Width = 80;
			PhotosModele.Filename = "<Modele>-<Ordre>.jpg";
			PhotosModele.URL = Ftp();
			PhotosModele = ExportPhotosModeleCronArgs.LoadFromXML(Programmer("EditionsSpec|EditionsSpec.Cron.ExportPhotosModele", "CronDesigner.CronTabConfControls.ArgsExportPhotosModeleConf", PhotosModele.ToXml()));
			Assert.Equal(120, PhotosModele.Height);
			Assert.Equal("<Modele>-<Ordre>.jpg", PhotosModele.Filename);
			Assert.Equal("127.0.0.1", PhotosModele.URL.Host);
			Assert.Equal(2121, PhotosModele.URL.Port);

			ExportCronArgs Export = new ExportCronArgs();
			Export.Separateur = "|";
			Export.FTP_URL.Protocol = "email";
			Export.EmailAddress = "compta@exemple.test";
			Export.Name = "ventes.csv";
			Export = ExportCronArgs.LoadFromXML(Programmer("DataExport|EditionsSpec.Cron.Export", "CronDesigner.CronTabConfControls.ArgsExportConf", Export.ToXml()));
			Assert.Equal("|", Export.Separateur);
			Assert.Equal("email", Export.FTP_URL.Protocol);
			Assert.Equal("compta@exemple.test", Export.EmailAddress);
			Assert.Equal("ventes.csv", Export.Name);

			ExportPhotosCronArgs Photos = new ExportPhotosCronArgs();
			Photos.Width = 640;
			Photos.Filename = "photo.jpg";
			Photos.FTP_URL = Ftp();
			Photos = ExportPhotosCronArgs.LoadFromXML(Programmer("DataExport|EditionsSpec.Cron.ExportPhotos", "CronDesigner.CronTabConfControls.ArgsExportPhotosConf", Photos.ToXml()));
			Assert.Equal(640, Photos.Width);
			Assert.Equal("depot", Photos.FTP_URL.User);
			Assert.Equal(Ftp().Path, Photos.FTP_URL.Path);
		}
	}
}
