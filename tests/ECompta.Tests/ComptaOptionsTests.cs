/*
 * Schedules the accounting export task on a test workstation, edits it through the options panel
 * of the task record window, and checks the arguments saved in the crontab table once the window
 * is confirmed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CronDesigner;
using CronDesigner.Tests;
using NetworkLayer.Utilitaires;
using RepCommon;
using Xunit;

namespace ECompta.Tests
{
	/// <summary>
	/// The task "Exportation comptabilité" of 074 scheduled in the task record: its options tab
	/// creates the panel 074 names ("ECompta.ComptaOptions, ECompta") with the task's settings,
	/// and what is changed there is saved as the arguments the task runs with.
	/// </summary>
	public class ComptaOptionsTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		[Fact]
		public void LePanneauEnregistreLesArgumentsDeLExport()
		{
			// Store 1 must exist so that ListeMagasin can reference it.
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 12, 'Nord')");
			valsaNo.CronArgsCompta Reglages = new valsaNo.CronArgsCompta();
			Reglages.URL = VNWURL.FromString("file:///tmp/compta");
			Reglages.ListeMagasin.Add("1");
			Reglages.ListJournaux.Add(JournauxCompta.Frais);
			CronTab.CreateNewCronTask(_Poste.Principale, PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName("ECompta|valsaNo.TacheCompta"), Reglages.ToXml());
			CronTabRecordContainer Fenetre = null;
			Assert.True(PosteDeTest.Attendre(() => (Fenetre = Application.OpenForms.OfType<CronTabRecordContainer>().FirstOrDefault(f => f.Visible)) != null), PosteDeTest.Journal.ToString());
			PosteDeTest.Trouver<TextBox>(Fenetre, "vTextBox1").Text = "Export compta";
			RenraLix.AvRechFile Service = PosteDeTest.Trouver<RenraLix.AvRechFile>(Fenetre, "avRechFile1");
			// The service field fills in asynchronously; confirming before that point would be
			// premature.
			Assert.True(PosteDeTest.Attendre(() => Service.Text != ""));
			TabControl Onglets = PosteDeTest.Trouver<TabControl>(Fenetre, "vTabControl1");
			Button Ok = PosteDeTest.Trouver<Button>(Fenetre, "vButtonOk");

			// Selecting the second tab creates the options panel, which must be the only control
			// on that tab.
			Onglets.SelectedIndex = 1;
			ComptaOptions Panneau = Assert.IsType<ComptaOptions>(Assert.Single(Onglets.TabPages[1].Controls.Cast<Control>()));
			// The EBP format forces its date format; the file is written in UTF-8.
			PosteDeTest.Trouver<MelnoBex.AvComboBoxEnum>(Panneau, "avComboBoxEnum1").SelectedItem = valsaNo.FormatCompta.EBP;
			PosteDeTest.Trouver<CheckBox>(Panneau, "vUTF8").Checked = true;
			// A timed pump lets the panel react to the format change before the tab is left.
			PosteDeTest.Attendre(() => false, 500);
			Onglets.SelectedIndex = 0;
			Ok.PerformClick();

			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + PosteDeTest.Journal);
			// Reads back the arguments of the task row filtered on options and parses them with
			// the same XML format that Reglages.ToXml produced.
			valsaNo.CronArgsCompta Args = valsaNo.CronArgsCompta.LoadFromXML(Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE options & 2 = 0")));
			Assert.Equal(valsaNo.FormatCompta.EBP, Args.Format);
			// This date format was never set by the test; it comes from choosing EBP, while the
			// URL, store and journal list pass through unchanged.
			Assert.Equal("ddMMyyyy", Args.FormatDate);
			Assert.True(Args.UTF8);
			Assert.Equal("file", Args.URL.Protocol);
			Assert.Equal(new[] { "1" }, Args.ListeMagasin.ToArray());
			Assert.Equal(new[] { JournauxCompta.Frais }, Args.ListJournaux.ToArray());
		}
	}
}
