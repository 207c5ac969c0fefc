using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using InfosReaders;
using LienSGBDM;
using Listes;
using TemplateObjet;
using Xunit;

namespace RenraLix.Tests
{
	/// <summary>
	/// The lookups that search the database as the user types, and the pickers built on them, over
	/// the rows of BaseDeTest.
	/// </summary>
	public class RechercheTests : Fenetre, IClassFixture<BaseDeTest>
	{
		readonly BaseDeTest _Base;

		public RechercheTests(BaseDeTest Base)
		{
			_Base = Base;
		}

		/// <summary>
		/// Types the text in the box as the keyboard does (KeyUp arms the 400 ms timer) and waits
		/// for the search to fill the list.
		/// </summary>
		void Tape(AvRecherche Recherche, string Texte)
		{
			bool Fini = false;
			EventHandler Fin = (s, e) => Fini = true;
			Recherche.EvFinRecherche += Fin;
			Recherche.vSaisieText.Text = Texte;
			Recherche.vSaisieText.SelectionStart = Texte.Length;
			Recherche.vSaisieText.SelectionLength = 0;
			Appelle(Recherche, "vSaisieText_KeyUp", Recherche.vSaisieText, new KeyEventArgs(Keys.A));
			Pump(() => Fini);
			Recherche.EvFinRecherche -= Fin;
			Assert.True(Fini, "la recherche n'a pas fini");
		}

		static void Attend(AvRecherche Recherche)
		{
			Pump(() => !Recherche.Executing);
		}

		/// <summary>
		/// Typing the start of a label lists the matching rows; Tab takes the first one and the
		/// control gives its key.
		/// </summary>
		[Fact]
		public void LaRechercheTrouveLeTexteTapeEtRendSaClef()
		{
			AvRecherche Recherche = Montre(new AvRecherche { Table = "collection", Champ = "libelle", RefInterne = "no_collection", Width = 200 });
			int Valide = 0;
			Recherche.DataValidated += (s, e) => Valide++;
			Tape(Recherche, "print");
			Assert.Equal(new[] { "Printemps 2024" }, Recherche.vSaisieText.Items.Cast<string>());
			Assert.Equal("Printemps 2024", Recherche.Text);

			Touche(Recherche, Keys.Tab);
			Assert.Equal("2", Recherche.Choix);
			Assert.Equal(1, Valide);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// A list's lookup cell (the criteria list's collection) opened on a chosen row: a label
		/// typed over it and Tab before the search has run gives the typed label's key.
		/// </summary>
		[Fact]
		public void UnLibelleTapeSurLaCaseDonneSaClef()
		{
			AvRechFile Recherche = new AvRechFile { TableToUse = AvRechFile.table.Collection };
			AvRControlSaisie Case = Montre(new AvRControlSaisie(Recherche) { Width = 200, Visible = true });
			Case.Donnee = new object[] { "Hiver 2023", "1" };
			Recherche.vSaisieText.Text = "ete 2024";
			Recherche.vSaisieText.SelectionStart = 8;
			Appelle(Recherche, "vSaisieText_KeyUp", Recherche.vSaisieText, new KeyEventArgs(Keys.E));
			Touche(Recherche, Keys.Tab);
			Assert.Equal("3", Case.Choix);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// A typed word also matches the start of a later word of the label; labels that start
		/// with it come first.
		/// </summary>
		[Fact]
		public void LaRechercheTrouveAussiUnMotSuivant()
		{
			_Base.Sql("INSERT INTO collection (no_collection, libelle, date_debut) VALUES (4, '2024 capsule', '2024-09-01')");
			try
			{
				AvRecherche Recherche = Montre(new AvRecherche { Table = "collection", Champ = "libelle", RefInterne = "no_collection", Width = 200 });
				Tape(Recherche, "2024");
				Assert.Equal(new[] { "2024 capsule", "Ete 2024", "Printemps 2024" }, Recherche.vSaisieText.Items.Cast<string>());
			}
			finally
			{
				_Base.Sql("DELETE FROM collection WHERE no_collection = 4");
			}
		}

		/// <summary>
		/// The model lookup searches the model code and gives the key of the criterion line, shown
		/// with the model's label as the user's settings ask.
		/// </summary>
		[Fact]
		public void LeModeleSeChercheParSonCode()
		{
			AvCritmod Critmod = Montre(new AvCritmod { Width = 300 });
			Tape(Critmod, "rob");
			Assert.Single(Critmod.vSaisieText.Items);
			Assert.Equal(RepCommon.ProcedureFormatage.PModele(Parametre.CurrentUser.Params, "ROBE01", "Robe longue", "ete", "rouge", DBNull.Value, DBNull.Value, DBNull.Value), Critmod.Text);
			Touche(Critmod, Keys.Tab);
			Assert.Equal("10", Critmod.Choix);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The collection picker reads the collections by start date; next and previous go round
		/// them, and "all collections" stands for -1 until it is unticked.
		/// </summary>
		[Fact]
		public void LaCollectionSeChoisitParSuivantEtPrecedent()
		{
			AvCollection Collection = Montre(new AvCollection { HideCheckBox = false });
			Collection.RemplissageTCollNoThread(new DesignProgress.Traitment());
			Assert.True(Collection.TableauCollPret);

			Touche(Collection, Keys.PageUp);
			Assert.Equal("2", Collection.Choix);
			Attend(Collection.avRechFileColl);
			Assert.Equal("Printemps 2024", Collection.Libelle);
			Touche(Collection, Keys.PageDown);
			Touche(Collection, Keys.PageDown);
			Assert.Equal("3", Collection.Choix);
			Attend(Collection.avRechFileColl);
			Assert.Equal("Ete 2024", Collection.Libelle);

			Collection.Checked = true;
			Assert.Equal("-1", Collection.Choix);
			Collection.Checked = false;
			Assert.Equal("3", Collection.Choix);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The price-scheme picker: unticking "all" shows the first scheme, next and previous go
		/// round the schemes read from the base.
		/// </summary>
		[Fact]
		public void LaTarificationSeChoisitParmiCellesDeLaBase()
		{
			AvTarification Tarification = Montre(new AvTarification());
			AvRechFile Recherche = Champ<AvRechFile>(Tarification, "avRechFileTarification");
			Tarification.InitializeListTarifications(new List<InfosTarification>(InfosTarification.CreateFromNos(new ProgressTraitment(), SGBDM.ListeConnexions, "1", "2")));
			Assert.Equal("", Tarification.SelectedTarification.NoTarification);

			Tarification.Checked = false;
			Assert.Equal("Normal", Tarification.SelectedTarification.Libelle);
			Attend(Recherche);
			Assert.Equal("Normal", Tarification.Libelle);
			Tarification.OnSuivant();
			Assert.Equal("2", Tarification.SelectedTarification.NoTarification);
			Attend(Recherche);
			Assert.Equal("Soldes", Tarification.Libelle);
			Tarification.OnSuivant();
			Assert.Equal("1", Tarification.SelectedTarification.NoTarification);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The size-grid picker goes round the grids of one size group; a grid typed in the box is
		/// searched in that group only.
		/// </summary>
		[Fact]
		public void LaGrilleDeTaillesSeChoisitDansSonGroupe()
		{
			AvGT Grilles = Montre(new AvGT());
			AvRechFile Recherche = Champ<AvRechFile>(Grilles, "avRechFile1");
			int Changements = 0;
			Grilles.DataChanged += (s, e) => Changements++;
			Grilles.InitListeGT(new Dictionary<string, AvGT.TDonneeGT> { { "5", new AvGT.TDonneeGT("Tailles US") }, { "6", new AvGT.TDonneeGT("Tailles EU") } }, "1");
			Assert.Equal("5", Grilles.Choix);
			Assert.Equal("Tailles US", Recherche.Text);
			Touche(Grilles, Keys.PageUp);
			Assert.Equal("6", Grilles.Choix);
			Assert.Equal(2, Changements);

			Tape(Recherche, "tailles");
			Assert.Equal(new[] { "Tailles eu", "Tailles us" }, Recherche.vSaisieText.Items.Cast<string>());
			Tape(Recherche, "tailles u");
			Touche(Recherche, Keys.Tab);
			Assert.Equal("5", Grilles.Choix);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The salesperson picker loads the sellers in the background and shows the first one; next
		/// skips the sellers set inactive.
		/// </summary>
		[Fact]
		public void LeVendeurSuivantSauteLesInactifs()
		{
			AvVendeur Vendeur = new AvVendeur();
			Vendeur.HideCheckBox = true;
			int Changements = 0;
			Vendeur.DataChanged += (s, e) => Changements++;
			Montre(Vendeur);
			Pump(() => Vendeur.Choix != null);
			Assert.Equal("1", Vendeur.Choix);
			Assert.Equal(Vendeur.SelectedVendeur.ToString(Parametre.CurrentUser.Params), Vendeur.Libelle);

			Vendeur.SetActivity(new[] { "1", "3" });
			Touche(Vendeur, Keys.Prior);
			Assert.Equal("3", Vendeur.Choix);
			Touche(Vendeur, Keys.Prior);
			Assert.Equal("1", Vendeur.Choix);
			Assert.True(Changements >= 3);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The "?" button opens the selection window over the lookup's table; the row chosen there
		/// becomes the lookup's choice.
		/// </summary>
		[Fact]
		public void LaFenetreDeSelectionDonneLaLigneChoisie()
		{
			AvRechFile Recherche = Montre(new AvRechFile { TableToUse = AvRechFile.table.Collection, FormSize = new System.Drawing.Size(0, 0), Width = 200 });
			BrowseEventDataArgs Apres = null;
			Recherche.ApresSelectionParBouton += (s, e) => Apres = e;
			Recherche.vBRecherche.PerformClick();
			Pump();
			Form Fenetre = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "SelectForm");
			// FormSize (0, 0), as the windows' designers give it, keeps the window's own size.
			Assert.True(Fenetre.Height >= Fenetre.MinimumSize.Height, "fenêtre de " + Fenetre.Size);
			Browse.Browse Liste = Champ<Browse.Browse>(Fenetre, "BSelect");
			Pump(() => Liste.Items.Count == 3);
			Assert.Equal(3, Liste.Items.Count);

			int Ligne = Enumerable.Range(0, 3).Single(i => Liste.Items[i].data[0].Text == "Ete 2024");
			Liste.Selected = Ligne;
			Appelle(Fenetre, "vBok_Click", Fenetre, EventArgs.Empty);
			Pump();
			Assert.NotNull(Apres);
			Assert.Equal("3", Recherche.Choix);
			Attend(Recherche);
			Assert.Equal("Ete 2024", Recherche.Text);
			Assert.Empty(Erreurs);
		}
	}
}
