using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using mellaNia.Common;
using mellaNia.TacheCron;
using NetworkLayer.Utilitaires;
using Referencier.Utilitaires;
using LienSGBDM;
using Xunit;

namespace Referencier.Tests
{
	/// <summary>
	/// The settings panels of 079's cron tasks ("Importations", "Exportation EDI", "Importation de
	/// photos", "Retaillage des photos"): each task names its panel by a type string of this
	/// assembly; the task's options tab shows it with the task's settings, and what is chosen
	/// there is saved with the task.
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
			// The tasks ask for the photo rights (079's entries).
			_Poste.Connecter(new Rights(CSTRights.Photo_Write));
			// 079's tasks stand in the task list with the licence's option PluginDataImport (its
			// plug-in's licence need): the client's licence carries it (as tests/CronDesigner.Tests).
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "PluginDataImport", "1"));
			PlugIns.PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			CronDesigner.CronTab.CreateNewCronTask(_Poste.Principale, PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName("ralrifen-Referencier|" + Tache.FullName), Reglages);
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

		/// <summary>
		/// "Importations": the panel lists the import types with their file masks and the
		/// supplier's catalogue; the types ticked and the files' mask entered are saved.
		/// </summary>
		[Fact]
		public void LesImportationsEnregistrentTypesEtFichiers()
		{
			// The catalogue's import settings, read by the panel when the catalogue is chosen.
			_Poste.Sql("UPDATE param_referencier SET donneexml = '" + new OptionImp().ToXml().Replace("'", "''") + "'");
			// The supplier's only brand, which the panel takes for the import.
			_Poste.Sql("INSERT INTO marque (no_marque, no_fournisseur, nom) VALUES (1, 1, 'Nordique')");
			_Poste.Sql("INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (1, 1)");
			CronArgsImportation Reglages = new CronArgsImportation();
			Reglages.URL = VNWURL.FromString("file:///tmp/imports");
			Reglages.No_Param_Referencier = "1";
			Reglages.TypeImportations = TImp.Cat1;
			Reglages.TypeFileImport.Add(new CronArgsImportation.ImportFile { TImp = TImp.Cat1, TypeFile = "cat*" });
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsImportations Panneau = Panneau<ArgsImportations>(typeof(TacheCronImportation), Reglages.ToXml(), out Fenetre);
			Assert.True(Poste.Attendre(() => Poste.Champ<OptionImp>(Panneau, "_OptionImp") != null), "catalogue non lu " + Poste.Journal);
			Poste.Champ<Control>(Panneau, "vNameFiles").Text = "*.csv";

			Reglages = CronArgsImportation.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal("*.csv", Reglages.NameFiles);
			Assert.Equal("1", Reglages.No_Param_Referencier);
			Assert.Equal("1", Reglages.No_Marque);
			Assert.Equal(TImp.Cat1, Reglages.TypeImportations);
			Assert.Equal("cat*", Reglages.TypeFileImport.Single(f => f.TImp == TImp.Cat1).TypeFile);
		}

		/// <summary>
		/// "Exportation EDI": the message kind, the sender and receiver identifications, the
		/// supplier and the delivery by mail entered in the panel are saved.
		/// </summary>
		[Fact]
		public void LExportationEdiEnregistreSesReglages()
		{
			CronArgsExportEDI Reglages = new CronArgsExportEDI();
			Reglages.URL = VNWURL.FromString("email://");
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsExportationEDI Panneau = Panneau<ArgsExportationEDI>(typeof(TacheCronExportEDI), Reglages.ToXml(), out Fenetre);
			Poste.Champ<MelnoBex.AvComboBoxEnum>(Panneau, "avComboBoxEnum1").SelectedItem = mellaNia.ExportationEDI.TypeExportEdit.Slsrpt;
			Poste.Champ<Control>(Panneau, "vEmetteur").Text = "3012345000010";
			Poste.Champ<Control>(Panneau, "vRecepteur").Text = "3098765000019";
			CronDesigner.LocalControls.SendWorkControl Envoi = Poste.Champ<CronDesigner.LocalControls.SendWorkControl>(Panneau, "sendWorkControl1");
			Envoi.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.Email;
			Envoi.EMail = "edi@fournisseur.test";
			RenraLix.AvRechFile Fournisseur = Poste.Champ<RenraLix.AvRechFile>(Panneau, "avFounisseur");
			Fournisseur.Choix = "1";
			Assert.True(Poste.Attendre(() => Fournisseur.Text != ""), "fournisseur non lu " + Poste.Journal);

			Reglages = CronArgsExportEDI.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal(mellaNia.ExportationEDI.TypeExportEdit.Slsrpt, Reglages.TypeExportEdit);
			Assert.Equal("3012345000010", Reglages.IdentificationDeLEmetteur);
			Assert.Equal("3098765000019", Reglages.IdentificationDuDestinataire);
			Assert.Equal("edi@fournisseur.test", Reglages.EmailAddress);
			Assert.Equal("1", Reglages.No_Fournisseur);
		}

		/// <summary>
		/// "Importation de photos": the files' mask, the photos' name form and the options entered
		/// are saved.
		/// </summary>
		[Fact]
		public void LImportationDePhotosEnregistreSesReglages()
		{
			CronArgsPhotoParDossier Reglages = new CronArgsPhotoParDossier();
			Reglages.URL = VNWURL.FromString("file:///tmp/photos");
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsPhotoParDossier Panneau = Panneau<ArgsPhotoParDossier>(typeof(TacheCronPhotoParDossier), Reglages.ToXml(), out Fenetre);
			Assert.Equal("<modele>-<niveau2>.jpg", Poste.Champ<Control>(Panneau, "vTextBox1").Text);
			Poste.Champ<Control>(Panneau, "vNameFiles").Text = "*.jpg";
			Poste.Champ<Control>(Panneau, "vTextBox1").Text = "<modele>.jpg";
			Poste.Champ<CheckBox>(Panneau, "vCheckSupp").Checked = true;

			Reglages = CronArgsPhotoParDossier.LoadFromXML(Enregistrer(Fenetre));
			Assert.Equal("*.jpg", Reglages.NameFiles);
			Assert.Equal("<modele>.jpg", Reglages.FormeNom);
			Assert.True(Reglages.DeleteServeur);
		}

		/// <summary>
		/// "Retaillage des photos": the photos to resize (models, customers) and the largest size
		/// entered are saved.
		/// </summary>
		[Fact]
		public void LeRetaillageDesPhotosEnregistreSesReglages()
		{
			CronDesigner.CronTabRecordContainer Fenetre;
			ArgsPhotoReTaille Panneau = Panneau<ArgsPhotoReTaille>(typeof(TacheCronPhotoReTaille), new CronArgsPhotoReTaille().ToXml(), out Fenetre);
			Poste.Champ<CheckBox>(Panneau, "vCheckModele").Checked = true;
			Poste.Champ<MelnoBex.VNumericUpDown>(Panneau, "vTaille").Value = 800;

			CronArgsPhotoReTaille Reglages = CronArgsPhotoReTaille.LoadFromXML(Enregistrer(Fenetre));
			Assert.True(Reglages.ReTailleModele);
			Assert.False(Reglages.ReTailleClient);
			Assert.Equal(800, Reglages.TailleMax);
		}
	}
}
