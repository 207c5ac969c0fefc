using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LienSGBDM;
using MelnoBex;
using ObnoTor;
using TemplateRecord;
using Xunit;

namespace CronDesigner.Tests
{
	/// <summary>
	/// The task lists and the task record, opened under Xvfb as the client's menus open them and
	/// driven through their own handlers; the server that stores and runs the tasks is the one of
	/// the test (crontab rows, WRITEBASE, LAUNCHCRON).
	/// </summary>
	public class CronTabTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		const string Purge = "RepDaemon|RepDaemon.TachesCron.PurgeTempFiles";

		public void Dispose()
		{
			_Poste.Dispose();
		}

		void Taches()
		{
			_Poste.Sql("INSERT INTO profil (no_profil, utilisateur) VALUES ('2', 'gerant')");
			// Options 2 is the system bit (CronTabOptions.SystemTask).
			_Poste.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, options, nextexecution, lastexecution, heures) VALUES " +
				"(7, '1', 'purge systeme', '" + Purge + "', 2, '2030-01-02 03:00:00', '2030-01-01 03:00:00', '3'), " +
				"(8, '1', 'purge du soir', '" + Purge + "', 0, '2030-01-02 20:00:00', '2030-01-01 20:00:00', '20'), " +
				"(9, '2', 'purge du gerant', '" + Purge + "', 0, '2030-01-02 21:00:00', '2030-01-01 21:00:00', '21')");
		}

		static Browse.Browse Liste(Form Fenetre)
		{
			return PosteDeTest.Trouver<Browse.Browse>(Fenetre, "browse");
		}

		/// <summary>
		/// The administrator's list (GeneralCronTab) shows every task but the system ones, which its
		/// check box adds; the user's list (UserCronTab) only those of the logged-in profile.
		/// </summary>
		[Fact]
		public void LesListesLisentLesTachesDeCrontab()
		{
			Taches();
			GeneralCronTab Generale = new GeneralCronTab();
			Generale.Owner = _Poste.Principale;
			Generale.Show();
			Browse.Browse Liste = CronTabTests.Liste(Generale);
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 2), PosteDeTest.Journal.ToString());
			Assert.Equal(new[] { "Purge du gerant", "Purge du soir" }, PosteDeTest.Textes(Liste, 3).OrderBy(s => s).ToArray());
			// The task column names the plug-in entry of the row.
			Assert.Equal("Purge du répertoire temporaire", PosteDeTest.Textes(Liste, 4)[0]);

			CheckBox Systeme = PosteDeTest.Trouver<CheckBox>(Generale, "vCheckBoxShowAll");
			Assert.True(Systeme.Visible);
			Systeme.Checked = true;
			// With the four that the server made with its own row.
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 7), PosteDeTest.Journal.ToString());

			UserCronTab Miennes = new UserCronTab();
			Miennes.Owner = _Poste.Principale;
			Miennes.Show();
			Browse.Browse MaListe = CronTabTests.Liste(Miennes);
			Assert.True(PosteDeTest.Attendre(() => MaListe.Items.Count == 1), PosteDeTest.Journal.ToString());
			Assert.Equal("Purge du soir", PosteDeTest.Textes(MaListe, 3)[0]);
		}

		/// <summary>
		/// An old file in the service's temporary folder, which the purge task removes.
		/// </summary>
		string VieuxFichier()
		{
			string Tmp = _Poste.Serveur.Daemon.Config.TmpPath;
			Directory.CreateDirectory(Tmp);
			string Vieux = Path.Combine(Tmp, "vieux.tmp");
			File.WriteAllText(Vieux, "");
			File.SetLastWriteTime(Vieux, DateTime.Now.AddDays(-2));
			return Vieux;
		}

		/// <summary>
		/// Opens the administrator's list and selects the task named Libelle, as the user does.
		/// </summary>
		GeneralCronTab Choisir(string Libelle)
		{
			GeneralCronTab Generale = new GeneralCronTab();
			Generale.Owner = _Poste.Principale;
			Generale.Show();
			Browse.Browse Liste = CronTabTests.Liste(Generale);
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 2), PosteDeTest.Journal.ToString());
			Liste.Selected = Array.IndexOf(PosteDeTest.Textes(Liste, 3), Libelle);
			Assert.True(PosteDeTest.Attendre(() => PosteDeTest.Trouver<Button>(Generale, "vButtonRun").Enabled));
			return Generale;
		}

		/// <summary>
		/// "Démarrer" in the list sends the chosen task to the server (LAUNCHCRON), which runs it
		/// at once.
		/// </summary>
		[Fact]
		public void DemarrerLanceLaTacheChoisieSurLeService()
		{
			Taches();
			string Vieux = VieuxFichier();
			GeneralCronTab Generale = Choisir("Purge du soir");
			PosteDeTest.Trouver<Button>(Generale, "vButtonRun").PerformClick();
			Assert.True(PosteDeTest.Attendre(() => !File.Exists(Vieux)), "la tâche n'a pas été lancée " + PosteDeTest.Journal);
			Assert.Equal(0, PosteDeTest.Journal.Length);
		}

		/// <summary>
		/// A task gone from the server since the list was read: the server's refusal
		/// (FileNotFound) ends the launch with an error, and nothing runs.
		/// </summary>
		[Fact]
		public void DemarrerUneTacheDisparueEchoue()
		{
			Taches();
			string Vieux = VieuxFichier();
			GeneralCronTab Generale = Choisir("Purge du soir");
			_Poste.Sql("DELETE FROM crontab WHERE no_crontab = 8");
			PosteDeTest.Trouver<Button>(Generale, "vButtonRun").PerformClick();
			Assert.True(PosteDeTest.Attendre(() => PosteDeTest.Journal.Length > 0));
			Assert.Contains("RepException", PosteDeTest.Journal.ToString());
			Assert.True(File.Exists(Vieux));
		}

		/// <summary>
		/// A new task written from its record window, then "Sauver et tester": the row is stored by
		/// the server's WRITEBASE, and LAUNCHCRON runs it at once (the purge empties the service's
		/// temporary folder of its old files).
		/// </summary>
		[Fact]
		public void UneTacheCreeeEstEnregistreePuisLanceeTouteDeSuite()
		{
			string Vieux = VieuxFichier();

			CronTabRecord Fiche = new CronTabRecord();
			VForm Fenetre = Fiche.CreateRecordWindow(_Poste.Principale);
			Fenetre.Owner = _Poste.Principale;
			Fiche.LoadData("");
			Assert.True(PosteDeTest.Attendre(() => Fenetre.Visible), PosteDeTest.Journal.ToString());
			Assert.Equal("Nouvelle tâche automatique", Fenetre.Text);

			LanveTo.Categoriseur Taches = PosteDeTest.Trouver<LanveTo.Categoriseur>(Fiche, "bListTasks");
			Assert.True(Taches.SelectedEntry(Purge));
			PosteDeTest.Cliquer(Taches.Controls.OfType<ListView>().Single());
			// Picking the task names the record after it, until the user types a name.
			TextBox Nom = PosteDeTest.Trouver<TextBox>(Fiche, "vTextBox1");
			Assert.Equal("Purge du répertoire temporaire", Nom.Text);
			Nom.Text = "Purge du soir";
			// The service that runs it is the one the client is logged in to (HELLO gives its
			// number), the owner the logged-in profile.
			RenraLix.AvRechFile Service = PosteDeTest.Trouver<RenraLix.AvRechFile>(Fiche, "avRechFile1");
			Assert.True(PosteDeTest.Attendre(() => Service.Text != ""));
			Assert.Equal("1", PosteDeTest.Trouver<RenraLix.AvRechFile>(Fiche, "avRechFile2").Choix);

			PosteDeTest.Trouver<Button>(Fenetre, "vButtonSaveAndTest").PerformClick();
			Assert.True(PosteDeTest.Attendre(() => !File.Exists(Vieux)), "la tâche n'a pas été lancée " + PosteDeTest.Journal);

			// Beside the system tasks that the server made with its own row.
			Assert.Equal("purge du soir", _Poste.Sql("SELECT libelle FROM crontab WHERE options & 2 = 0"));
			Assert.Equal(Convert.ToInt64(Fiche.GetActiveReference()), _Poste.Sql("SELECT no_crontab FROM crontab WHERE options & 2 = 0"));
			Assert.Equal("1", _Poste.Sql("SELECT no_profil FROM crontab WHERE options & 2 = 0"));
			Assert.Equal(_Poste.Serveur.Daemon.NoReplicateur, _Poste.Sql("SELECT no_rep_replicateur FROM crontab WHERE options & 2 = 0"));
		}

		/// <summary>
		/// A stored task opened in its record keeps its own name when its task is picked again in
		/// the list: the pick names only a record whose name was never set.
		/// </summary>
		[Fact]
		public void UneTacheOuverteGardeSonNom()
		{
			Taches();
			CronTabRecord Fiche = new CronTabRecord();
			VForm Fenetre = Fiche.CreateRecordWindow(_Poste.Principale);
			Fenetre.Owner = _Poste.Principale;
			Fiche.LoadData("8");
			Assert.True(PosteDeTest.Attendre(() => Fenetre.Visible), PosteDeTest.Journal.ToString());
			LanveTo.Categoriseur Liste = PosteDeTest.Trouver<LanveTo.Categoriseur>(Fiche, "bListTasks");
			Assert.True(Liste.SelectedEntry(Purge));
			PosteDeTest.Cliquer(Liste.Controls.OfType<ListView>().Single());
			Assert.Equal("purge du soir", PosteDeTest.Trouver<TextBox>(Fiche, "vTextBox1").Text.ToLower());
		}

		/// <summary>
		/// The tab of the profile record (added by 050 to BaseSetup.ParamProfilsModif): loading a
		/// profile lists that profile's tasks, but not its system ones.
		/// </summary>
		[Fact]
		public void LOngletDuProfilListeSesTaches()
		{
			Taches();
			_Poste.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, options, nextexecution, lastexecution) VALUES (10, '2', 'systeme du gerant', '" + Purge + "', 2, '2030-01-02 03:00:00', '2030-01-01 03:00:00')");
			CronTabUserList Onglet = new CronTabUserList();
			Form Hote = new Form();
			Hote.Controls.Add(Onglet);
			Hote.Show();

			// As RecordSQLObject.LoadingData calls its add-ons once the profile is read.
			Onglet.OnInstructionsDataLoading(null, new TemplateObjet.ProgressTraitment(), "2", null);
			Browse.Browse Liste = CronTabTests.Liste(Hote);
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 1), PosteDeTest.Journal.ToString());
			Assert.Equal("Purge du gerant", PosteDeTest.Textes(Liste, 2)[0]);
			Assert.Equal("Purge du répertoire temporaire", PosteDeTest.Textes(Liste, 3)[0]);
			Hote.Close();
		}
	}
}
