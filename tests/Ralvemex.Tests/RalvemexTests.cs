using System;
using System.Linq;
using System.Windows.Forms;
using CronDesigner;
using CronDesigner.Tests;
using LanveTo;
using LienSGBDM;
using PlugIns;
using Xunit;

namespace Ralvemex.Tests
{
	/// <summary>
	/// The Ralvemex plug-ins in the client, behind the login (CronDesigner.Tests' PosteDeTest):
	/// the tasks of 040 with the panels of 061 in the task record (007), and 061's till hook.
	/// Both need the client specific "Ralvemex" in the licence.
	/// </summary>
	public class RalvemexTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>
		/// The licence of the login replaced by one carrying the specific "Ralvemex", handed to the
		/// plug-ins with the user's parameters, as after the client's login.
		/// </summary>
		static void LicenceRalvemex()
		{
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", "Ralvemex"));
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
		}

		string[] Offertes()
		{
			using (CronTabRecord Fiche = new CronTabRecord())
			{
				Categoriseur Liste = PosteDeTest.Trouver<Categoriseur>(Fiche, "bListTasks");
				return PluginManager.DefaultManager.CronTasks.Where(t => t.CallEntry.Assembly == typeof(evleNex.PlugInfos).Assembly && Liste.SelectedEntry(t.GetUniqueIdentifier())).Select(t => t.Name).OrderBy(n => n).ToArray();
			}
		}

		/// <summary>
		/// The six Ralvemex tasks stand in the list of a new task record only when the licence
		/// carries the specific "Ralvemex".
		/// </summary>
		[Fact]
		public void LesTachesSontOffertesAvecLeSpecifiqueRalvemex()
		{
			Assert.Empty(Offertes());

			LicenceRalvemex();

			Assert.Equal(new[] { "Ralvemex exportation des clients", "Ralvemex exportation des ventes", "Ralvemex exportation SED", "Ralvemex importation des clients", "Ralvemex importation des ventes", "Ralvemex mise à jour de transfert" }, Offertes());
		}

		/// <summary>
		/// The SED export scheduled in the task record: its options tab holds the panel the task
		/// names ("Ralvemex.ArgsRalvemex, Ralvemex") with the task's settings; what is set there
		/// (files to export, company code, days, store, delivery to a folder) is saved as the
		/// arguments the task runs with.
		/// </summary>
		[Fact]
		public void LePanneauEnregistreLesArgumentsDeLExportSED()
		{
			LicenceRalvemex();
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 12, 'Nord')");
			evleNex.CronArgsRalvemex Reglages = new evleNex.CronArgsRalvemex();
			CronTab.CreateNewCronTask(_Poste.Principale, PluginManager.DefaultManager.SearchCronTaskByEntryName("piu-Ralvemex|evleNex.TacheRalvemex"), Reglages.ToXml());
			CronTabRecordContainer Fenetre = null;
			Assert.True(PosteDeTest.Attendre(() => (Fenetre = Application.OpenForms.OfType<CronTabRecordContainer>().FirstOrDefault(f => f.Visible)) != null), PosteDeTest.Journal.ToString());
			PosteDeTest.Trouver<TextBox>(Fenetre, "vTextBox1").Text = "Export SED";
			RenraLix.AvRechFile Service = PosteDeTest.Trouver<RenraLix.AvRechFile>(Fenetre, "avRechFile1");
			Assert.True(PosteDeTest.Attendre(() => Service.Text != ""));
			TabControl Onglets = PosteDeTest.Trouver<TabControl>(Fenetre, "vTabControl1");

			Onglets.SelectedIndex = 1;
			ArgsRalvemex Panneau = Assert.IsType<ArgsRalvemex>(Assert.Single(Onglets.TabPages[1].Controls.Cast<Control>()));
			PosteDeTest.Trouver<CheckBox>(Panneau, "vArticle").Checked = true;
			PosteDeTest.Trouver<CheckBox>(Panneau, "vTransfert").Checked = true;
			PosteDeTest.Trouver<TextBox>(Panneau, "vCodeSociete").Text = "RAL";
			PosteDeTest.Trouver<MelnoBex.VNumericUpDown>(Panneau, "vNjour").Value = 3;
			RenraLix.AvRechFile Magasin = PosteDeTest.Trouver<RenraLix.AvRechFile>(Panneau, "avMagasin");
			Magasin.Choix = "1";
			Assert.True(PosteDeTest.Attendre(() => Magasin.Text != ""));
			CronDesigner.LocalControls.SendWorkControl Envoi = PosteDeTest.Trouver<CronDesigner.LocalControls.SendWorkControl>(Panneau, "sendWorkControl1");
			Envoi.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.File;
			Envoi.FilePath = "/tmp/sed";
			Onglets.SelectedIndex = 0;
			PosteDeTest.Trouver<Button>(Fenetre, "vButtonOk").PerformClick();

			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + PosteDeTest.Journal);
			evleNex.CronArgsRalvemex Args = evleNex.CronArgsRalvemex.LoadFromXML(Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE options & 2 = 0")));
			Assert.True(Args.ExportArticle && Args.ExportTranfert && !Args.ExportCde && !Args.ExportCdeClient);
			Assert.Equal("RAL", Args.CodeSociete);
			Assert.Equal(3, Args.NJour);
			Assert.Equal("1", Args.No_Magasin);
			Assert.Equal("file", Args.URL.Protocol);
			Assert.Equal("/tmp/sed", Args.URL.Path);
		}

		/// <summary>
		/// The till hook PluginCodeClient: a Ralvemex card "99..." (12 digits with its check digit)
		/// that nothing in the base carries, scanned in the barcode box (067 ControlCode), is
		/// unknown while the licence lacks the specific; with it, the hook opens a new customer
		/// record (034 ClientsModif) for that card, of the card type set in "ralvemexcarte"; once
		/// validated the box gets the new customer, whose card carries the scanned code.
		/// </summary>
		[Fact]
		public void UneCarteRalvemexScanneeOuvreUnNouveauClient()
		{
			string Xml = new GestionBase.Carte.SerialiseurOption(new GestionBase.Carte.TRemise()).ToXml().Replace("'", "''");
			_Poste.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (16384, 'privilège', '" + Xml + "')");
			_Poste.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'NORD', 1)");
			_Poste.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (16384, 'france', 'fr-FR')");
			_Poste.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			string Corps = "99000000004";
			string Code = Corps + TemplateObjet.API.Ean13.CalCulKey(Corps);

			ObnoTor.VForm Caisse = new ObnoTor.VForm();
			LectureCodeBarres.ControlCode Boite = new LectureCodeBarres.ControlCode();
			System.Collections.Generic.List<LectureCodeBarres.QueVeuxTu.RetourRecherche> Choix = new System.Collections.Generic.List<LectureCodeBarres.QueVeuxTu.RetourRecherche>();
			Boite.EvRechercheTerminee += delegate (object sender, LectureCodeBarres.EventArgsSelect e) { Choix.Add(e.Parametre); };
			Caisse.Controls.Add(Boite);
			Caisse.Controls.Add(new MelnoBex.VTextBox { TabIndex = 1 });
			Caisse.Show();

			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Lire(Boite, Code);
			ObnoTor.VCtrlHotSpot Bulle = null;
			Assert.True(PosteDeTest.Attendre(() => (Bulle = Application.OpenForms.OfType<ObnoTor.VCtrlHotSpot>().FirstOrDefault(f => !f.IsDisposed)) != null), "no warning " + PosteDeTest.Journal);
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer);
			Bulle.Close();
			PosteDeTest.Attendre(() => Bulle.IsDisposed, 2000);

			LicenceRalvemex();
			Avant = Application.OpenForms.Cast<Form>().ToArray();
			Lire(Boite, Code);
			Form F = null;
			Assert.True(PosteDeTest.Attendre(() => (F = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "no customer record " + PosteDeTest.Journal);
			Clients.ClientsModif C = (Clients.ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			Assert.True(PosteDeTest.Attendre(() => PosteDeTest.Trouver<RenraLix.AvRechFile>(C, "avRechFileCarte").Choix == "16384"), "the new record is not prepared " + PosteDeTest.Journal);
			PosteDeTest.Trouver<MelnoBex.VTextBox>(C, "vTextBoxNom").Text = "LEROY";
			RenraLix.AvRecherche M = PosteDeTest.Trouver<RenraLix.AvRecherche>(C, "avRechercheMagasin");
			M.Choix = "1";
			Assert.True(PosteDeTest.Attendre(() => M.Text != ""), "the store is not read " + PosteDeTest.Journal);
			PosteDeTest.Trouver<Button>(F, "vButtonOk").PerformClick();

			Assert.True(PosteDeTest.Attendre(() => Choix.Count == 1), "the box gets no customer " + PosteDeTest.Journal);
			string Membre = ((LectureCodeBarres.QueVeuxTu.RetourClient)Choix[0]).No_Membre;
			Assert.Equal("leroy", Convert.ToString(_Poste.Sql("SELECT nom FROM membre WHERE no_membre = " + Membre)));
			Assert.Equal(Code + " 16384", Convert.ToString(_Poste.Sql("SELECT cd.code || ' ' || c.no_typecarte FROM carte AS c JOIN codecarte AS cc ON (cc.no_carte = c.no_carte) JOIN code AS cd ON (cd.no_code = cc.no_code) WHERE c.no_membre = " + Membre)));
			Caisse.Kill();
		}

		/// <summary>A code scanned in the box (the scanner types it), then Tab, which starts the box's search.</summary>
		static void Lire(LectureCodeBarres.ControlCode Boite, string Code)
		{
			Boite.Focus();
			Boite.Text = Code;
			Message m = Message.Create(Boite.Handle, 0x100, (IntPtr)(int)Keys.Tab, IntPtr.Zero);
			typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Boite, new object[] { m, Keys.Tab });
		}
	}
}
