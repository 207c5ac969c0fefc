using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using NetworkLayer.Utilitaires;
using obraVel;
using Referencier.Tests;
using Xunit;

namespace Pririfen.Tests
{
	/// <summary>
	/// The settings panels of 016's cron tasks ("Pririfen exportation", "Pririfen importation
	/// client", "Importation Vente JL"): each task names its panel by a type string of this
	/// assembly; the task's options tab shows it with the task's settings, and what is entered
	/// there (the store → partner code map typed in its list, delivery, options) is saved with the
	/// task. The licence carries the specific "Pririfen"; store 1 "Lyon" is in the database.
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
			// The tasks ask for the right Specifique (016's entries, (CSTRights)252).
			_Poste.Connecter(new Rights(CSTRights.Specifique));
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", "Pririfen"));
			PlugIns.PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Lyon')");
			CronDesigner.CronTab.CreateNewCronTask(_Poste.Principale, PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName("piu-Pririfen|" + Tache.FullName), Reglages);
			CronDesigner.CronTabRecordContainer F = Fenetre = Poste.Fenetre<CronDesigner.CronTabRecordContainer>();
			F.Controls.Find("vTextBox1", true)[0].Text = Tache.Name;
			RenraLix.AvRechFile Service = (RenraLix.AvRechFile)F.Controls.Find("avRechFile1", true)[0];
			Assert.True(Poste.Attendre(() => Service.Text != ""));
			TabControl Onglets = (TabControl)F.Controls.Find("vTabControl1", true)[0];
			Onglets.SelectedIndex = 1;
			return Assert.IsType<T>(Assert.Single(Onglets.TabPages[1].Controls.Cast<Control>()));
		}

		/// <summary>
		/// The partner's code typed in the map list's cell of store 1, validated as Tab does
		/// (BListView.ValidetedEdit).
		/// </summary>
		static void Mapper(Control Panneau, string Code)
		{
			Browse.Browse Liste = Poste.Champ<Browse.Browse>(Panneau, "bMapp");
			Assert.True(Poste.Attendre(() => Liste.Items.Count == 1), "la liste des magasins reste vide " + Poste.Journal);
			Liste.EditCase(0, 1);
			Assert.True(Liste.CaseEditActivate, "la case du code partenaire ne s'ouvre pas");
			Liste.GetControlSaisie().Donnee = Code;
			typeof(Listes.BListView).GetMethod("ValidetedEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Liste, new object[] { Listes.EventArgsEdit.SensValidation.Suivant });
		}

		/// <summary>OK of the task's window; the settings saved with the task.</summary>
		string Enregistrer(CronDesigner.CronTabRecordContainer Fenetre)
		{
			((TabControl)Fenetre.Controls.Find("vTabControl1", true)[0]).SelectedIndex = 0;
			((Button)Fenetre.Controls.Find("vButtonOk", true)[0]).PerformClick();
			Assert.True(Poste.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la tâche n'est pas enregistrée " + Poste.Journal);
			return Convert.ToString(_Poste.Sql("SELECT args FROM crontab WHERE options & 2 = 0"));
		}

		/// <summary>
		/// "Pririfen exportation": the supplier, the exports ticked, the stores, the partner's code
		/// of store 1 typed in the list and the delivery by e-mail are saved.
		/// </summary>
		[Fact]
		public void LExportationEnregistreSesReglages()
		{
			CronArgsPririfen Reglages = new CronArgsPririfen();
			Reglages.No_Fournisseur = "1";
			Reglages.ExportVente = true;
			Reglages.ListeMagasin.Add("1");
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsPririfen Panneau = Panneau<ArgsPririfen>(typeof(TachePririfen), Reglages.ToXml(), out Fenetre);
			Mapper(Panneau, "00001");
			Poste.Champ<CheckBox>(Panneau, "vArticle").Checked = true;
			CronDesigner.LocalControls.SendWorkControl Envoi = Poste.Champ<CronDesigner.LocalControls.SendWorkControl>(Panneau, "sendWorkControl1");
			Envoi.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.Email;
			Envoi.EMail = "ventes@pririfen.test";

			Reglages = CronArgsPririfen.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal("1", Reglages.No_Fournisseur);
			Assert.True(Reglages.ExportArticle && Reglages.ExportVente && !Reglages.ExportMagasin);
			Assert.Equal(new[] { "1" }, Reglages.ListeMagasin.ToArray());
			Assert.Equal("1=00001", string.Join(",", Reglages.MappingMagasin.Select(m => m.No_Magasin + "=" + m.Mapping)));
			Assert.Equal("email", Reglages.URL.Protocol);
			Assert.Equal("ventes@pririfen.test", Reglages.EmailAddress);
		}

		/// <summary>
		/// "Pririfen importation client": the FTP server entered and the partner's code of store 1
		/// are saved.
		/// </summary>
		[Fact]
		public void LImportationClientEnregistreFtpEtMagasins()
		{
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsPririfenClient Panneau = Panneau<ArgsPririfenClient>(typeof(TachePririfenClient), new CronArgsPririfenClient().ToXml(), out Fenetre);
			Mapper(Panneau, "00001");
			CronDesigner.LocalControls.FTPConfigurator Ftp = Poste.Champ<CronDesigner.LocalControls.FTPConfigurator>(Panneau, "ftpConfigurator1");
			Poste.Champ<Control>(Ftp, "vTextBoxHost").Text = "127.0.0.1:2121";
			Poste.Champ<Control>(Ftp, "vTextBoxUser").Text = "pririfen";

			CronArgsPririfenClient Reglages = CronArgsPririfenClient.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal("127.0.0.1", Reglages.URL.Host);
			Assert.Equal(2121, Reglages.URL.Port);
			Assert.Equal("pririfen", Reglages.URL.User);
			Assert.Equal("1=00001", string.Join(",", Reglages.MappingMagasin.Select(m => m.No_Magasin + "=" + m.Mapping)));
		}

		/// <summary>
		/// "Importation Vente JL": the salesperson and sub-family of the imported lines, the options
		/// ticked, the archive folder and the partner's code of store 1 are saved.
		/// </summary>
		[Fact]
		public void LImportationDesVentesEnregistreSesReglages()
		{
			_Poste.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, no_magasin) VALUES (1, 7, 'martin', 1)");
			_Poste.Sql("INSERT INTO sous_famille (no_sous_famille, libelle, code_rfs) VALUES (1, 'divers', 'DIV')");
			CronArgsVte Reglages = new CronArgsVte();
			Reglages.No_Vendeur = "1";
			Reglages.No_Sous_Famille = "1";
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsVte Panneau = Panneau<ArgsVte>(typeof(TacheVte), Reglages.ToXml(), out Fenetre);
			Mapper(Panneau, "00001");
			Poste.Champ<CheckBox>(Panneau, "vModifVte").Checked = true;
			Poste.Champ<CheckBox>(Panneau, "vArchive").Checked = true;
			Poste.Champ<RenraLix.AvRepertoire>(Panneau, "avRepertoire1").Repertoire = "/tmp/archives-pririfen";

			Reglages = CronArgsVte.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal("1", Reglages.No_Vendeur);
			Assert.Equal("1", Reglages.No_Sous_Famille);
			Assert.True(Reglages.ModifVte && Reglages.Archive && !Reglages.SansModifStock);
			Assert.Equal("/tmp/archives-pririfen", Reglages.CheminArchive);
			Assert.Equal("1=00001", string.Join(",", Reglages.MappingMagasin.Select(m => m.No_Magasin + "=" + m.Mapping)));
		}
	}
}
