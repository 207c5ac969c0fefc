using System;
using System.Linq;
using System.Windows.Forms;
using CronDesigner;
using CronDesigner.Tests;
using Xunit;

namespace CleanBase.Tests
{
	/// <summary>
	/// The task "Travaux de fin de saison" of 028 scheduled in the task record: its options tab
	/// creates the panel 028 names ("CleanBase.CleanOptions, CleanBase") with the task's settings,
	/// and what is changed there is saved as the arguments the task runs with.
	/// </summary>
	public class CleanOptionsTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		[Fact]
		public void LePanneauEnregistreLesArgumentsDeLaTache()
		{
			CronTab.CreateNewCronTask(_Poste.Principale, PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName("CleanBase|solreVo.TacheTFS"), new solreVo.CronArgsTFS { TraitementBon = true, MoisBon = 12 }.ToXml());
			CronTabRecordContainer Fenetre = null;
			Assert.True(PosteDeTest.Attendre(() => (Fenetre = Application.OpenForms.OfType<CronTabRecordContainer>().FirstOrDefault(f => f.Visible)) != null), PosteDeTest.Journal.ToString());
			PosteDeTest.Trouver<TextBox>(Fenetre, "vTextBox1").Text = "Fin de saison";
			RenraLix.AvRechFile Service = PosteDeTest.Trouver<RenraLix.AvRechFile>(Fenetre, "avRechFile1");
			Assert.True(PosteDeTest.Attendre(() => Service.Text != ""));
			TabControl Onglets = PosteDeTest.Trouver<TabControl>(Fenetre, "vTabControl1");
			Button Ok = PosteDeTest.Trouver<Button>(Fenetre, "vButtonOk");

			Onglets.SelectedIndex = 1;
			CleanOptions Panneau = Assert.IsType<CleanOptions>(Assert.Single(Onglets.TabPages[1].Controls.Cast<Control>()));
			Assert.True(PosteDeTest.Trouver<CheckBox>(Panneau, "vBons").Checked);
			MelnoBex.VNumericUpDown Bons = PosteDeTest.Trouver<MelnoBex.VNumericUpDown>(Panneau, "vNumericBons");
			Assert.Equal(12, Bons.ValueInt);
			// Vouchers after two years, journals after six months.
			Bons.ValueInt = 24;
			PosteDeTest.Trouver<CheckBox>(Panneau, "vCheckJournaux").Checked = true;
			PosteDeTest.Trouver<MelnoBex.VNumericUpDown>(Panneau, "vNumericJ").ValueInt = 6;
			Onglets.SelectedIndex = 0;
			Ok.PerformClick();

			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + PosteDeTest.Journal);
			solreVo.CronArgsTFS Args = solreVo.CronArgsTFS.LoadFromXML(Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE options & 2 = 0")));
			Assert.True(Args.TraitementBon);
			Assert.Equal(24, Args.MoisBon);
			Assert.True(Args.Journaux);
			Assert.Equal(6, Args.MoisJournaux);
		}
	}
}
