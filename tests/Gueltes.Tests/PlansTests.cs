using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Xunit;

namespace Gueltes.Tests
{
	/// <summary>
	/// The commission plans in the client: the Sales menu's entry, the list of plans by dates, the
	/// plan's record, its renewal and its results, driven through the windows' own handlers.
	/// </summary>
	public class PlansTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>Logs in with the plans' right and opens the list from its menu item.</summary>
		ListePlansGueltes Ouvrir()
		{
			_Poste.Connecter(new Rights(CSTRights.Gueltes));
			_Poste.Item(typeof(ListePlansGueltes)).PerformClick();
			ListePlansGueltes Liste = Poste.Fenetre<ListePlansGueltes>();
			Assert.True(Poste.Attendre(() => Plans(Liste).Items.Count == 3), "la liste ne se remplit pas " + Poste.Journal);
			return Liste;
		}

		static Browse.Browse Plans(ListePlansGueltes Liste)
		{
			return Poste.Champ<Browse.Browse>(Liste, "listePlans");
		}

		static void Choisir(ListePlansGueltes Liste, string Libelle)
		{
			Browse.Browse Plans = ListePlansTests_Plans(Liste);
			Plans.Selected = Array.IndexOf(Poste.Textes(Plans, 0), Libelle);
			Assert.True(Poste.Attendre(() => Poste.Champ<Button>(Liste, "vButtonResultat").Enabled));
		}

		static Browse.Browse ListePlansTests_Plans(ListePlansGueltes Liste)
		{
			return Plans(Liste);
		}

		/// <summary>
		/// The entry "Ventes|Plans de Gueltes" is hidden before the login and shown behind it to a
		/// profile holding the right of the plans.
		/// </summary>
		[Fact]
		public void LEntreeDuMenuSuitLeDroitDesPlans()
		{
			Assert.False(_Poste.Item(typeof(ListePlansGueltes)).Visible);
			_Poste.Connecter(new Rights(CSTRights.Gueltes));
			Assert.True(_Poste.Item(typeof(ListePlansGueltes)).Visible);
		}

		/// <summary>
		/// The list shows every plan with its trigger in words; each tab moves the list and keeps
		/// the plans under way, in preparation or over.
		/// </summary>
		[Fact]
		public void LaListeRangeLesPlansParDates()
		{
			ListePlansGueltes Liste = Ouvrir();
			Browse.Browse Plans = Poste.Champ<Browse.Browse>(Liste, "listePlans");
			Assert.Equal(new[] { "A venir", "En cours", "Passe" }, Poste.Textes(Plans, 0).OrderBy(s => s).ToArray());
			Assert.Contains("C.A. dépassé sur la période de la guelte", Poste.Textes(Plans, 3));

			TabControl Onglets = Poste.Champ<TabControl>(Liste, "vTabControlPlansGueltes");
			foreach (var Onglet in new[] { new { No = 1, Plan = "En cours" }, new { No = 2, Plan = "A venir" }, new { No = 3, Plan = "Passe" } })
			{
				Onglets.SelectedIndex = Onglet.No;
				Assert.True(Poste.Attendre(() => Plans.Parent == Onglets.TabPages[Onglet.No] && Plans.Items.Count == 1 && Poste.Textes(Plans, 0)[0] == Onglet.Plan),
					Onglet.Plan + " : " + string.Join(", ", Poste.Textes(Plans, 0)) + Poste.Journal);
			}
		}

		/// <summary>
		/// "Reconduire" on an ended plan suggests today; the plan is copied up to the date chosen,
		/// named "(2)", with its tiers; the list shows it and the ended plan keeps its own tiers.
		/// </summary>
		[Fact]
		public void LaReconductionCopieLePlanEtSesPaliers()
		{
			ListePlansGueltes Liste = Ouvrir();
			Choisir(Liste, "Passe");
			Poste.Champ<Button>(Liste, "vButtonDuplicate").PerformClick();
			Duplicate Fenetre = Poste.Fenetre<Duplicate>();
			ObnoTor.AvDate Date = Poste.Champ<ObnoTor.AvDate>(Fenetre, "avDate1");
			Assert.True(Poste.Attendre(() => Date.Date.Date == DateTime.Today), Poste.Journal.ToString());
			Date.Date = DateTime.Today.AddDays(30);
			Poste.Cliquer(Poste.Champ<Control>(Fenetre, "vButtonTemplateOk"));

			Assert.True(Poste.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la reconduction échoue " + Poste.Journal);
			Assert.Equal(DateTime.Today.AddDays(30), Convert.ToDateTime(_Poste.Sql("SELECT datefin FROM planguelte WHERE libelle = 'passe (2)'")));
			Assert.Equal("200:2.00", Convert.ToString(_Poste.Sql("SELECT string_agg(pg.valeur || ':' || round(pg.gain, 2), ' ') FROM palierguelte pg JOIN planguelte p ON p.no_planguelte = pg.no_planguelte WHERE p.libelle = 'passe (2)'")));
			Assert.Equal(1L, _Poste.Sql("SELECT count(*) FROM palierguelte WHERE no_planguelte = 3"));
			Assert.True(Poste.Attendre(() => Plans(Liste).Items.Count == 4));
		}

		/// <summary>
		/// "Résultat" with the choices of ChoixResultat computes the plan under way through
		/// ManageGuelte and opens its report in the preview.
		/// </summary>
		[Fact]
		public void LeResultatDuPlanSOuvreEnApercu()
		{
			ListePlansGueltes Liste = Ouvrir();
			Choisir(Liste, "En cours");
			Poste.Champ<Button>(Liste, "vButtonResultat").PerformClick();
			ChoixResultat Choix = Poste.Fenetre<ChoixResultat>();
			Poste.Cliquer(Poste.Champ<Control>(Choix, "vButtonTemplateOK"));

			// The preview opens in a session of its own (WindowsManager.Open without parent).
			Assert.True(Poste.Attendre(() => ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Length == 1), "pas d'aperçu " + Poste.Journal);
			LienSGBDM.Impressions.VPreviewWindow Apercu = (LienSGBDM.Impressions.VPreviewWindow)ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Single();
			Assert.Contains("en cours", Apercu.Text);
			VReport.Formaters.PrintableFormater Rapport = Poste.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1").Formater;
			using (System.IO.MemoryStream Pdf = new System.IO.MemoryStream())
			{
				new VReport.Renderer.PDF(Rapport).Render(new TemplateObjet.ProgressTraitment(), Pdf);
				Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(Pdf.ToArray(), 0, 4));
			}
		}

		/// <summary>
		/// The list's create button opens the plan's record (DefinePlan): a plan named, started
		/// today without an end date, with the tier the add button proposes, is saved with its
		/// tier and listed among the plans under way.
		/// </summary>
		[Fact]
		public void UnPlanSaisiEstEnregistreAvecSonPalier()
		{
			ListePlansGueltes Liste = Ouvrir();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche " + Poste.Journal);
			DefinePlan Plan = (DefinePlan)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<Control>(Plan, "vTextBoxGuelteName").Text = "Printemps";
			Poste.Champ<ObnoTor.AvDate>(Plan, "avDateDebut").Date = DateTime.Today;
			Poste.Champ<ObnoTor.AvDateNull>(Plan, "avDateFin").IsUsed = false;
			// The tiers' tab, then its add button.
			Poste.Champ<TabControl>(Plan, "vTabControlDefineGuelte").SelectedTab = Poste.Champ<TabPage>(Plan, "vTabPageGain");
			Poste.Champ<Button>(Plan, "vButtonAddPalier").PerformClick();
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Fiche.IsDisposed || !Fiche.Visible), "la fiche reste ouverte " + Poste.Journal);
			Assert.Equal("1", Convert.ToString(_Poste.Sql("SELECT string_agg(pg.valeur::text, ' ') FROM palierguelte pg JOIN planguelte p ON p.no_planguelte = pg.no_planguelte WHERE p.libelle = 'printemps' AND p.datefin IS NULL")));
			TabControl Onglets = Poste.Champ<TabControl>(Liste, "vTabControlPlansGueltes");
			Onglets.SelectedIndex = 1;
			Assert.True(Poste.Attendre(() => Poste.Textes(Plans(Liste), 0).Contains("Printemps")), string.Join(", ", Poste.Textes(Plans(Liste), 0)));
		}

		/// <summary>
		/// The task "Résultats des plans d'intéressements" scheduled with its settings: its options
		/// tab opens ArgsGueltesResultsConf (named by the task as a type string) with them; the
		/// store as beneficiary, one page each, chosen there, are saved with the task, the mail of
		/// the report kept.
		/// </summary>
		[Fact]
		public void LePanneauDeLaTacheEnregistreSesReglages()
		{
			_Poste.Connecter(new Rights(CSTRights.Gueltes));
			cyvaVia.CronArgsGueltes Reglages = new cyvaVia.CronArgsGueltes();
			Reglages.ReportOptions.FTP_URL.Protocol = "email";
			Reglages.ReportOptions.EmailAddress = "direction@magasin.test";
			CronDesigner.CronTab.CreateNewCronTask(_Poste.Principale, PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName("cyvaVia|cyvaVia.CronTaskGueltesResults"), Reglages.ToXml());
			CronDesigner.CronTabRecordContainer Fenetre = Poste.Fenetre<CronDesigner.CronTabRecordContainer>();
			Fenetre.Controls.Find("vTextBox1", true)[0].Text = "Gueltes du mois";
			RenraLix.AvRechFile Service = (RenraLix.AvRechFile)Fenetre.Controls.Find("avRechFile1", true)[0];
			Assert.True(Poste.Attendre(() => Service.Text != ""));

			TabControl Onglets = (TabControl)Fenetre.Controls.Find("vTabControl1", true)[0];
			Onglets.SelectedIndex = 1;
			ArgsGueltesResultsConf Panneau = Assert.IsType<ArgsGueltesResultsConf>(Assert.Single(Onglets.TabPages[1].Controls.Cast<Control>()));
			Poste.Champ<CheckBox>(Panneau, "vCheckBoxMag").Checked = true;
			Poste.Champ<CheckBox>(Panneau, "vCheckBoxSeparate").Checked = true;
			Onglets.SelectedIndex = 0;
			((Button)Fenetre.Controls.Find("vButtonOk", true)[0]).PerformClick();

			Assert.True(Poste.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + Poste.Journal);
			Reglages = cyvaVia.CronArgsGueltes.LoadFromXML(Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE options & 2 = 0")));
			Assert.Equal(cyvaVia.BeneficiaireGueltes.Magasin, Reglages.GueltesOptions.Beneficiaire);
			Assert.True(Reglages.GueltesOptions.UnePageParEntite);
			Assert.Equal("direction@magasin.test", Reglages.ReportOptions.EmailAddress);
		}
	}
}
