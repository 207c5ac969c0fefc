using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using melbeRia;
using Referencier.Tests;
using Xunit;

namespace Private.Tests
{
	/// <summary>
	/// The settings panels of 078's cron tasks of the "Private" build ("Private importation
	/// clients", "Private export clients"): each task names its panel by a type string of this
	/// assembly; the task's options tab shows it with the task's settings, and what is entered
	/// there is saved with the task. The licence carries the specific "Private".
	/// </summary>
	public class PanneauxTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>
		/// Schedules the task with its settings (CronTab.CreateNewCronTask as the task list does)
		/// and returns its options tab's panel of type T.
		/// </summary>
		T Panneau<T>(Type Tache, string Reglages, out CronDesigner.CronTabRecordContainer Fenetre) where T : Control
		{
			// 078's entries ask for the right Connected.
			_Poste.Connecter(new Rights(CSTRights.Connected));
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", "Private"));
			PlugIns.PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			CronDesigner.CronTab.CreateNewCronTask(_Poste.Principale, PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName("ralrifen-Private|" + Tache.FullName), Reglages);
			CronDesigner.CronTabRecordContainer F = Fenetre = Poste.Fenetre<CronDesigner.CronTabRecordContainer>();
			F.Controls.Find("vTextBox1", true)[0].Text = Tache.Name;
			RenraLix.AvRechFile Service = (RenraLix.AvRechFile)F.Controls.Find("avRechFile1", true)[0];
			Assert.True(Poste.Attendre(() => Service.Text != ""));
			TabControl Onglets = (TabControl)F.Controls.Find("vTabControl1", true)[0];
			Onglets.SelectedIndex = 1;
			return Assert.IsType<T>(Assert.Single(Onglets.TabPages[1].Controls.Cast<Control>()));
		}

		/// <summary>OK of the task's window; the settings saved with the task.</summary>
		string Enregistrer(CronDesigner.CronTabRecordContainer Fenetre)
		{
			((TabControl)Fenetre.Controls.Find("vTabControl1", true)[0]).SelectedIndex = 0;
			((Button)Fenetre.Controls.Find("vButtonOk", true)[0]).PerformClick();
			Assert.True(Poste.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + Poste.Journal);
			return Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE options & 2 = 0"));
		}

		/// <summary>"Private importation clients": the FTP server entered is saved.</summary>
		[Fact]
		public void LImportationEnregistreLeServeurFtp()
		{
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsImportClient Panneau = Panneau<ArgsImportClient>(typeof(TacheImportClient), new CronArgsImportClient().ToXml(), out Fenetre);
			CronDesigner.LocalControls.FTPConfigurator Ftp = Poste.Champ<CronDesigner.LocalControls.FTPConfigurator>(Panneau, "ftpConfigurator1");
			Poste.Champ<Control>(Ftp, "vTextBoxHost").Text = "127.0.0.1:2121";
			Poste.Champ<Control>(Ftp, "vTextBoxUser").Text = "private";

			CronArgsImportClient Reglages = CronArgsImportClient.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal("127.0.0.1", Reglages.URL.Host);
			Assert.Equal(2121, Reglages.URL.Port);
			Assert.Equal("private", Reglages.URL.User);
		}

		/// <summary>
		/// "Private export clients": the delivery folder chosen and the card codes to export typed
		/// are saved (trimmed).
		/// </summary>
		[Fact]
		public void LExportationEnregistreEnvoiEtCodes()
		{
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsExportClient Panneau = Panneau<ArgsExportClient>(typeof(TacheExportClient), new CronArgsExportClient().ToXml(), out Fenetre);
			Assert.Equal("9999", Poste.Champ<Control>(Panneau, "textBox1").Text);
			CronDesigner.LocalControls.SendWorkControl Envoi = Poste.Champ<CronDesigner.LocalControls.SendWorkControl>(Panneau, "sendWorkControl1");
			Envoi.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.File;
			Envoi.FilePath = "/tmp/export-private";
			Poste.Champ<Control>(Panneau, "textBox1").Text = " 9999;9998 ";

			CronArgsExportClient Reglages = CronArgsExportClient.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal("file", Reglages.URL.Protocol);
			Assert.Equal("/tmp/export-private", Reglages.URL.Path);
			Assert.Equal("9999;9998", Reglages.EncodageSupport);
		}
	}
}
