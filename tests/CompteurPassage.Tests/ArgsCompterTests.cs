using System;
using System.Linq;
using System.Windows.Forms;
using CronDesigner;
using CronDesigner.Tests;
using LienSGBDM;
using melnoZo;
using ObnoTor;
using Xunit;

namespace CompteurPassage.Tests
{
	/// <summary>
	/// The task "Compteurs de passages" of 073 (plug-in "pui-CompteurPassage", licence option
	/// OptionCompteursPassages) in the client's task record (007 CronTabRecord): its options tab
	/// creates the panel by the type name the task gives ("CompteurPassage.ArgsCompter,
	/// CompteurPassage"), the user sets the counter there, and the settings are saved with the task.
	/// </summary>
	public class ArgsCompterTests : IDisposable
	{
		const string Tache = "pui-CompteurPassage|melnoZo.TacheCompter";
		readonly PosteDeTest _Poste = new PosteDeTest();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>A new task record, opened as the task list's "create" does.</summary>
		CronTabRecord Nouvelle(out VForm Fenetre)
		{
			CronTabRecord Fiche = new CronTabRecord();
			Fenetre = Fiche.CreateRecordWindow(_Poste.Principale);
			Fenetre.Owner = _Poste.Principale;
			Fiche.LoadData("");
			VForm F = Fenetre;
			Assert.True(PosteDeTest.Attendre(() => F.Visible), PosteDeTest.Journal.ToString());
			return Fiche;
		}

		/// <summary>
		/// The user picks the task, sets the counter in its panel (model ICE V2, its sensor counting
		/// exits, the store, machine 4, the files' names and folder, archive and deletion) and
		/// saves: the task's settings hold what the panel shows.
		/// </summary>
		[Fact]
		public void LeCompteurSeRegleDansSonPanneauEtSEnregistre()
		{
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "OptionCompteursPassages", "1"));
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, '1', 'Centre')");
			VForm Fenetre;
			CronTabRecord Fiche = Nouvelle(out Fenetre);

			LanveTo.Categoriseur Taches = PosteDeTest.Trouver<LanveTo.Categoriseur>(Fiche, "bListTasks");
			Assert.True(Taches.SelectedEntry(Tache));
			PosteDeTest.Cliquer(Taches.Controls.OfType<ListView>().Single());
			Assert.Equal("Compteurs de passages", PosteDeTest.Trouver<TextBox>(Fiche, "vTextBox1").Text);
			RenraLix.AvRechFile Service = PosteDeTest.Trouver<RenraLix.AvRechFile>(Fiche, "avRechFile1");
			Assert.True(PosteDeTest.Attendre(() => Service.Text != ""));

			TabControl Onglets = PosteDeTest.Trouver<TabControl>(Fenetre, "vTabControl1");
			Onglets.SelectedIndex = 1;
			ArgsCompter Panneau = (ArgsCompter)Assert.Single(Onglets.TabPages[1].Controls.Cast<Control>());

			AvCompter Modele = PosteDeTest.Trouver<AvCompter>(Panneau, "avCompter1");
			Modele.SelectedXML = melnoZo.GestionCompter.TypeCompters.Compters.DicDonnee["ICE V2"];
			// The model has one sensor: one row, counting both ways until the user changes it.
			BrowseCapteur Capteurs = PosteDeTest.Trouver<BrowseCapteur>(Panneau, "browseCapteur1");
			Assert.Single(Capteurs.Items);
			Assert.Equal(new[] { "Entrées et sorties" }, PosteDeTest.Textes(Capteurs, 1));
			// The user clicks the cell: its editor (the list of directions) opens over it; he picks
			// exits and validates with Enter.
			Capteurs.Focus();
			Capteurs.EditCase(0, 1);
			Assert.True(PosteDeTest.Attendre(() => Capteurs.ControlSaisies.Visible), "no editor on the cell");
			((RenraLix.AvRControlComboBoxEnum)Capteurs.GetControlSaisie()).AvComboBox.SelectedItem = TSens.Sortie;
			Message Entree = new Message();
			Assert.True((bool)typeof(Listes.BListView).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Capteurs, new object[] { Entree, Keys.Enter }));

			RenraLix.AvRechFile Magasin = PosteDeTest.Trouver<RenraLix.AvRechFile>(Panneau, "avRechFile1");
			Magasin.Choix = "1";
			Assert.True(PosteDeTest.Attendre(() => Magasin.Text != ""), PosteDeTest.Journal.ToString());
			PosteDeTest.Trouver<MelnoBex.VNumericUpDown>(Panneau, "vNumericUpDown1").Value = 4;
			TextBox Fichiers = PosteDeTest.Trouver<TextBox>(Panneau, "vNameFiles");
			Assert.Equal("*.*", Fichiers.Text);
			Fichiers.Text = "*.txt;*.zip";
			PosteDeTest.Trouver<RenraLix.AvRepertoire>(Panneau, "vTextBoxPath").Repertoire = "/srv/compteurs";
			PosteDeTest.Trouver<CheckBox>(Panneau, "vArchive").Checked = true;
			PosteDeTest.Trouver<RenraLix.AvRepertoire>(Panneau, "avRepertoire1").Repertoire = "/srv/archives";
			PosteDeTest.Trouver<CheckBox>(Panneau, "vSupFile").Checked = true;
			Onglets.SelectedIndex = 0;

			PosteDeTest.Trouver<Button>(Fenetre, "vButtonOk").PerformClick();
			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + PosteDeTest.Journal);

			CronArgsCompter Args = CronArgsCompter.LoadFromXML(Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE operation = '" + Tache + "'")));
			OptionCompter O = Args.OptionCompter;
			Assert.Equal("ICE V2", O.Nom);
			Assert.Equal(1, O.NbCapteur);
			Assert.Equal(TSens.Sortie, Assert.Single(O.OptionsCapteurs).Sens);
			Assert.Equal("1", O.No_Magasin);
			Assert.Equal(4, O.IdMachine);
			Assert.Equal("*.txt;*.zip", O.NameFiles);
			Assert.Equal("", O.URL.Host);
			Assert.Equal("/srv/compteurs/", O.URL.Path);
			Assert.True(O.Archive);
			Assert.Equal("/srv/archives", O.CheminArchive);
			Assert.True(O.DeleteServeur);
		}

		/// <summary>
		/// Without the licence option the task is not offered in the task record.
		/// </summary>
		[Fact]
		public void SansLOptionDeLicenceLaTacheNEstPasProposee()
		{
			VForm Fenetre;
			CronTabRecord Fiche = Nouvelle(out Fenetre);

			LanveTo.Categoriseur Taches = PosteDeTest.Trouver<LanveTo.Categoriseur>(Fiche, "bListTasks");
			Assert.True(Taches.SelectedEntry("RepDaemon|RepDaemon.TachesCron.PurgeTempFiles"));
			Assert.False(Taches.SelectedEntry(Tache));
		}
	}
}
