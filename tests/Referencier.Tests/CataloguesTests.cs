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
		/// "Créer" in "Paramétrage des référenciers" opens the profile form ParamReferencier: the
		/// label, the supplier and the columns given to the fields of a category 1 import are
		/// written to param_referencier through the server (the settings as OptionImp XML), listed,
		/// and read back by "Modifier".
		/// </summary>
		[Fact]
		public void UnProfilCreeEstEnregistreEtRelu()
		{
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1, CSTRights.ParamReferencier));
			_Poste.Item(typeof(ListeReferencier)).PerformClick();
			ListeReferencier Liste = Poste.Fenetre<ListeReferencier>();
			Browse.Browse Profils = Poste.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Poste.Attendre(() => Profils.Items.Count == 1), "la liste ne se remplit pas " + Poste.Journal);

			ParamReferencier Fiche = Ouvrir(Liste, "vButtonCreate");
			Poste.Champ<Control>(Fiche, "vLibelle").Text = "Catalogue Deux";
			Poste.Champ<RenraLix.AvRechFile>(Fiche, "avFournisseur").Choix = "1";
			Poste.Champ<MelnoBex.AvComboBoxEnum>(Fiche, "avTypeImp").SelectedItem = TImp.Cat1;
			// What the fields grid's editor writes (BInfoChamp.ValideEdit): the column of each field.
			Referencier.Objects.BInfoChamp Champs = Poste.Champ<Referencier.Objects.BInfoChamp>(Fiche, "bChamps");
			Champs.Liste.First(c => c.TypeChamp == ChampDImportation.Code_Fournisseur).Colonne = 1;
			Champs.Liste.First(c => c.TypeChamp == ChampDImportation.Code_Rensaren).Colonne = 2;
			// The options grid edits each value with the editor of its type (BInfoParam.ReturnSaisisseur):
			// the file separator with the list of separators; the choice is kept when the grid
			// validates the cell (it reads the editor's Donnee back into the row).
			Referencier.Objects.BInfoParam Options = Poste.Champ<Referencier.Objects.BInfoParam>(Fiche, "bParams");
			int Separateur = Options.Liste.FindIndex(p => p.OptionImportion == OptionImportion.Separateur);
			Options.EditCase(Separateur, 1);
			Assert.IsType<Referencier.Objects.SEnum>(Options.GetControlSaisie());
			Poste.Champ<MelnoBex.AvComboBoxEnum>(Options.GetControlSaisie(), "_AvComboBox").SelectedItem = TSeparateur.PointVirgule;
			Options.Items[Separateur].data[1].donnee = Options.GetControlSaisie().Donnee;
			// The value column shows the option's value (the editor's array), an enumerated one by its description.
			Listes.BColumnHeader Valeur = Poste.Champ<Listes.BColumnHeader>(Fiche, "bValeur");
			Assert.Equal("Point virgule", Options.Items[Separateur].data[1].formatText(Valeur));
			Assert.True(Poste.Attendre(() => Poste.Champ<RenraLix.AvRechFile>(Fiche, "avFournisseur").Text != ""), "fournisseur non lu " + Poste.Journal);
			Form Fenetre = Fiche.FindForm();
			Poste.Champ<Button>(Fenetre, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fiche reste ouverte " + Poste.Journal);

			Assert.Equal("catalogue deux 1", Convert.ToString(_Poste.Sql("SELECT lower(libelle) || ' ' || no_fournisseur FROM param_referencier WHERE no_param_referencier <> 1")));
			OptionImp Ecrit = OptionImp.LoadFromXML(Convert.ToString(_Poste.Sql("SELECT donneexml FROM param_referencier WHERE no_param_referencier <> 1")));
			Assert.Equal(2, Ecrit[TImp.Cat1][ChampDImportation.Code_Rensaren].Colonne);
			Assert.Equal(TSeparateur.PointVirgule, Ecrit[TImp.Cat1][OptionImportion.Separateur].Donnee);
			Assert.True(Poste.Attendre(() => Profils.Items.Count == 2), "profil non listé " + Poste.Journal);

			// Read back by "Modifier" on the new row.
			Profils.Selected = Poste.Textes(Profils, 0).ToList().FindIndex(t => t.Equals("Catalogue Deux", StringComparison.OrdinalIgnoreCase));
			Fiche = Ouvrir(Liste, "vButtonModify");
			Assert.True(Poste.Attendre(() => Poste.Champ<Control>(Fiche, "vLibelle").Text.Equals("Catalogue Deux", StringComparison.OrdinalIgnoreCase)), "profil non relu " + Poste.Journal);
			Poste.Champ<MelnoBex.AvComboBoxEnum>(Fiche, "avTypeImp").SelectedItem = TImp.Cat1;
			Assert.Equal(1, Poste.Champ<Referencier.Objects.BInfoChamp>(Fiche, "bChamps").Liste.First(c => c.TypeChamp == ChampDImportation.Code_Fournisseur).Colonne);
			Options = Poste.Champ<Referencier.Objects.BInfoParam>(Fiche, "bParams");
			Assert.Equal("Point virgule", Options.Items[Separateur].data[1].formatText(Poste.Champ<Listes.BColumnHeader>(Fiche, "bValeur")));
			((ObnoTor.VForm)Fiche.FindForm()).Kill();
			Liste.Kill();
			Assert.True(Poste.Attendre(() => Liste.IsDisposed || !Liste.Visible), "la liste reste ouverte " + Poste.Journal);
		}

		/// <summary>The record form the list's button Bouton opens.</summary>
		static ParamReferencier Ouvrir(ListeReferencier Liste, string Bouton)
		{
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, Bouton).PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche " + Poste.Journal);
			return (ParamReferencier)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
		}

		/// <summary>
		/// "Importation manuelle" (ImportManuel, opened by a models import that leaves models to
		/// resolve): the reference row, selected on opening, holds the three colours of model AB1
		/// and shows only what they share; showing it changes none of the models (the first keeps
		/// its category, label and price, the second its price of size L).
		/// </summary>
		[Fact]
		public void LaSelectionDeVariantesLaisseLeursDonnees()
		{
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			OptionImp Options = new OptionImp();
			mellaNia.Importateur.IModele Modeles = new mellaNia.Importateur.IModele(null, null, Options, "1", "", "", "", null, false, "");
			string[] Couleurs = { "rouge", "bleu", "vert" };
			string[][] Tailles = { new[] { "m" }, new[] { "m", "l" }, new[] { "l" } };
			decimal[] Prix = { 10, 12, 14 };
			for (int i = 0; i < 3; i++)
			{
				mellaNia.Importateur.IModele.StuctureModele Modele = new mellaNia.Importateur.IModele.StuctureModele { Code_Modele = "ab1", LibelleModele = "robe " + Couleurs[i], No_Categorie1 = Convert.ToString(i + 1), N1 = Couleurs[i] };
				foreach (string Taille in Tailles[i])
					Modele.Tailles.Add(Couleurs[i] + Taille, new mellaNia.Importateur.IModele.structureTaille { Taille = Taille, PCF = Prix[i], PA_Reel = Prix[i], Pv = 2 * Prix[i] });
				Modeles.DicListeModele.Add("ab1-" + i, Modele);
			}
			ImportManuel Fenetre = new ImportManuel(Modeles, Options);
			Fenetre.Show();
			Assert.True(Poste.Attendre(() => Poste.Champ<System.Collections.Generic.List<mellaNia.Importateur.IModele.StuctureModele>>(Fenetre, "_ListeModele").Count == 3), "ligne non montrée " + Poste.Journal);
			mellaNia.Importateur.IModele.StuctureModele Rouge = Modeles.DicListeModele["ab1-0"];
			Assert.Equal("1 robe rouge 10 20", string.Join(" ", Rouge.No_Categorie1, Rouge.LibelleModele, Rouge.Tailles["rougem"].PCF, Rouge.Tailles["rougem"].Pv));
			Assert.Equal(12m, Modeles.DicListeModele["ab1-1"].Tailles["bleul"].PCF);
			Fenetre.Kill();
		}

		/// <summary>
		/// "Importer" in "Importation manuelle" on the three colours of model AB1, whose categories
		/// and labels differ and so show blank: each colour keeps its own category and label.
		/// </summary>
		[Fact]
		public void LImportDeVariantesGardeLeursValeursDifferentes()
		{
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			OptionImp Options = new OptionImp();
			mellaNia.Importateur.IModele Modeles = new mellaNia.Importateur.IModele(null, null, Options, "1", "", "", "", null, false, "");
			for (int i = 0; i < 3; i++)
				Modeles.DicListeModele.Add("ab1-" + i, new mellaNia.Importateur.IModele.StuctureModele { Code_Modele = "ab1", LibelleModele = "robe " + i, No_Categorie1 = Convert.ToString(i + 1) });
			ImportManuel Fenetre = new ImportManuel(Modeles, Options);
			Fenetre.Show();
			Assert.True(Poste.Attendre(() => Poste.Champ<System.Collections.Generic.List<mellaNia.Importateur.IModele.StuctureModele>>(Fenetre, "_ListeModele").Count == 3), "ligne non montrée " + Poste.Journal);
			Assert.True(Poste.Champ<Control>(Fenetre, "vPanelCat1").Visible && Poste.Champ<Control>(Fenetre, "vPanelLibMod").Visible);
			using (Timer T = Repondre(DialogResult.OK))
			{
				Poste.Cliquer(Poste.Champ<Control>(Fenetre, "vImportation"));
				Assert.Equal("2 robe 1", Modeles.DicListeModele["ab1-1"].No_Categorie1 + " " + Modeles.DicListeModele["ab1-1"].LibelleModele);
				Fenetre.Kill();
			}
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
			// Every import asks a collection and a brand (_Verification): the window shows the
			// user's default collection (16384) and the supplier's only brand.
			_Poste.Sql("INSERT INTO collection (no_collection, libelle) VALUES (16384, 'Ete'); INSERT INTO marque (no_marque, no_fournisseur, nom) VALUES (1, 1, 'Fourni'); INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (1, 1)");
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			_Poste.Item(typeof(InterfaceImportation)).PerformClick();
			InterfaceImportation Fenetre = Poste.Fenetre<InterfaceImportation>();
			RenraLix.AvRechFile Referencier = Poste.Champ<RenraLix.AvRechFile>(Fenetre, "avReferencier");
			Referencier.Choix = "1";
			Assert.True(Poste.Attendre(() => Referencier.Text != ""), "catalogue non lu " + Poste.Journal);
			typeof(InterfaceImportation).GetMethod("avReferencier_DataValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Fenetre, new object[] { Referencier, EventArgs.Empty });
			Assert.True(Poste.Attendre(() => Poste.Champ<OptionImp>(Fenetre, "_OptionImp") != null), "profil non lu " + Poste.Journal);
			Assert.True(Poste.Attendre(() => Poste.Champ<RenraLix.AvRecherche>(Fenetre, "avCollection").Text != "" && Poste.Champ<RenraLix.AvRecherche>(Fenetre, "avMarque").Text != ""), "collection ou marque non lue " + Poste.Journal);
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
