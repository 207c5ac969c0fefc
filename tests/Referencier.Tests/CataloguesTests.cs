using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JaldaNex;
using mellaNia.Common;
using Referencier.Importateur;
using Referencier.Parametrages;
using Xunit;

namespace Referencier.Tests
{
	/// <summary>
	/// The catalogue settings (ListeReferencier: the suppliers' import profiles, their XML export)
	/// and the catalogue import (InterfaceImportation) in the client, on catalogue 1 of supplier 1
	/// whose profile reads category 1 files (';'-separated: the supplier's code, the base's label).
	/// </summary>
	public class CataloguesTests : IDisposable
	{
		readonly Poste _Poste = new Poste();
		readonly string _Dossier = Path.Combine(Path.GetTempPath(), "referencier-tests-" + Guid.NewGuid().ToString("N"));

		public CataloguesTests()
		{
			Directory.CreateDirectory(_Dossier);
			OptionImp Options = new OptionImp();
			InfoImportation Info = Options[TImp.Cat1];
			Info[OptionImportion.Separateur].Donnee = TSeparateur.PointVirgule;
			Info[ChampDImportation.Code_Fournisseur].Colonne = 1;
			Info[ChampDImportation.Code_Rensaren].Colonne = 2;
			_Poste.Sql("UPDATE param_referencier SET donneexml = '" + Options.ToXml().Replace("'", "''") + "' WHERE no_param_referencier = 1");
		}

		public void Dispose()
		{
			_Poste.Dispose();
			try { Directory.Delete(_Dossier, true); } catch { }
		}

		/// <summary>
		/// Answers the message boxes (MessageBox.Show runs its own modal loop) with Reponse, from a
		/// timer of the UI thread (as tests/GestionVteBis.Tests does).
		/// </summary>
		static Timer Repondre(DialogResult Reponse)
		{
			Timer T = new Timer { Interval = 100 };
			T.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
						f.DialogResult = Reponse;
			};
			T.Start();
			return T;
		}

		/// <summary>
		/// "Paramétrage des référenciers" lists the profiles; "Exporter" writes the chosen
		/// profile's settings to the XML file chosen in its save dialog, which reads back as the
		/// same settings.
		/// </summary>
		[Fact]
		public void LeProfilChoisiEstExporteEnXml()
		{
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			_Poste.Item(typeof(ListeReferencier)).PerformClick();
			ListeReferencier Liste = Poste.Fenetre<ListeReferencier>();
			Browse.Browse Profils = Poste.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Poste.Attendre(() => Profils.Items.Count == 1), "la liste ne se remplit pas " + Poste.Journal);
			Assert.Contains("Catalogue Fourni", Poste.Textes(Profils, 0).Concat(Poste.Textes(Profils, 1)), StringComparer.OrdinalIgnoreCase);
			Profils.Selected = 0;
			Assert.True(Profils.SelectValide());

			// The save dialog's answer: the file chosen, then its FileOk (the dialog itself is modal).
			SaveFileDialog Dialogue = Poste.Champ<SaveFileDialog>(Liste, "saveFileDialog1");
			string Fichier = Path.Combine(_Dossier, "profil.xml");
			Dialogue.FileName = Fichier;
			typeof(ListeReferencier).GetMethod("saveFileDialog1_FileOk", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Liste, new object[] { Dialogue, new System.ComponentModel.CancelEventArgs() });

			Assert.True(Poste.Attendre(() => File.Exists(Fichier) && new FileInfo(Fichier).Length > 0), "pas d'export " + Poste.Journal);
			OptionImp Relu = OptionImp.LoadFromXML(File.ReadAllText(Fichier));
			Assert.Equal(2, Relu[TImp.Cat1][ChampDImportation.Code_Rensaren].Colonne);
			Assert.Equal(TSeparateur.PointVirgule, Relu[TImp.Cat1][OptionImportion.Separateur].Donnee);
		}

		/// <summary>
		/// "Importation de référenciers": with catalogue 1 chosen, a category 1 file imported
		/// through "Autres" creates the category missing in the base and maps the supplier's code
		/// to it (ref_categorie1 of catalogue 1); the import ends on its journal's prompt.
		/// </summary>
		[Fact]
		public void UnFichierDeCategoriesEstImporteEtMappe()
		{
			string Fichier = Path.Combine(_Dossier, "categories.txt");
			// The reader skips lines of 10 characters or less (LecteurNormal).
			File.WriteAllText(Fichier, "FOURN-0001;Pantalons\r\n");
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			_Poste.Item(typeof(InterfaceImportation)).PerformClick();
			InterfaceImportation Fenetre = Poste.Fenetre<InterfaceImportation>();
			RenraLix.AvRechFile Referencier = Poste.Champ<RenraLix.AvRechFile>(Fenetre, "avReferencier");
			Referencier.Choix = "1";
			Assert.True(Poste.Attendre(() => Referencier.Text != ""), "catalogue non lu " + Poste.Journal);
			typeof(InterfaceImportation).GetMethod("avReferencier_DataValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Fenetre, new object[] { Referencier, EventArgs.Empty });
			Assert.True(Poste.Attendre(() => Poste.Champ<OptionImp>(Fenetre, "_OptionImp") != null), "profil non lu " + Poste.Journal);
			Poste.Champ<RenraLix.AvFichier>(Fenetre, "avFichier1").Fichier = Fichier;
			Poste.Champ<RadioButton>(Fenetre, "vCheckCat1").Checked = true;
			using (Timer T = Repondre(DialogResult.No))
			{
				Poste.Cliquer(Poste.Champ<Control>(Fenetre, "vAutres"));
				Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT count(*) FROM ref_categorie1")) == "1"), "pas de mappage " + Poste.Journal);
			}
			Assert.Equal("pantalons", Convert.ToString(_Poste.Sql("SELECT lower(libelle) FROM categorie1 WHERE no_categorie1 NOT IN (1, 2)")));
			Assert.Equal(_Poste.Sql("SELECT no_categorie1 FROM categorie1 WHERE lower(libelle) = 'pantalons'"),
				_Poste.Sql("SELECT no_categorie1 FROM ref_categorie1 WHERE code_categorie1 = 'fourn-0001' AND no_param_referencier = 1"));
		}
	}
}
