using System;
using System.Reflection;
using System.Windows.Forms;
using ObnoTor;
using Xunit;

namespace TelleLio.Tests
{
	/// <summary>
	/// The model entry grid (AvModele) in the window that hosts it, as 034's card-model windows
	/// do: the list of models, and under it the articles of the chosen model.
	/// </summary>
	public class AvModeleTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public AvModeleTests()
		{
			// Two models in store 1; the blue skirt (critmod 200) in sizes S and M, with the
			// barcode of its size S.
			_Poste.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_Poste.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'sarl')");
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom) VALUES (1, 1, 1, 1, 'lyon')");
			_Poste.Sql("INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (1, 'tailles')");
			_Poste.Sql("INSERT INTO libtaille (no_libtaille, no_grille_taille, libelle, ordre) VALUES (11, 1, 'S', 1), (12, 1, 'M', 2)");
			_Poste.Sql("INSERT INTO modele (no_modele, no_grille_taille, code_modele, libelle) VALUES (10, 1, 'M10', 'robe'), (20, 1, 'M20', 'jupe')");
			_Poste.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle, pm) VALUES (100, 10, 'rouge', false), (200, 20, 'bleu', false)");
			_Poste.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, std, qvt, qvs, cde) VALUES (2001, 200, 1, 11, 10, 3, 0, 0, 0), (2002, 200, 1, 12, 10, 1, 0, 0, 0)");
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (2000, '4006381333931', " + (int)RepCommon.TTypeDeCode.Gencod + ")");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (2000, 11, 200)");
		}

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>
		/// The barcode of a model scanned in the grid's barcode box: it is resolved to its model,
		/// which is chosen in the list, and the model's articles are listed for entry, by store.
		/// </summary>
		[Fact]
		public void UnModeleLuEstChoisi()
		{
			VForm Fenetre = new VForm();
			Fenetre.Size = new System.Drawing.Size(930, 600);
			AvModele Grille = new AvModele();
			Grille.PvRemise = "NULL";
			Grille.Dock = DockStyle.Fill;
			Fenetre.Controls.Add(Grille);
			Fenetre.Show();
			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsHandleCreated));

			Browse.Browse Modeles = PosteDeTest.Trouver<Browse.Browse>(Grille, "browseModele");
			Browse.Browse Saisie = PosteDeTest.Trouver<Browse.Browse>(Grille, "browseSaisie");
			Grille.GeneListeModele();
			Assert.True(PosteDeTest.Attendre(() => Modeles.Items.Count == 2), "models not listed " + PosteDeTest.Journal);

			LectureCodeBarres.ControlCode Code = PosteDeTest.Trouver<LectureCodeBarres.ControlCode>(Grille, "vCodeBarre");
			Code.Focus();
			Code.Text = "4006381333931";
			// Tab, as the keyboard (or the scanner's Enter turned into Tab) gives it to the box.
			Message Tab = Message.Create(Code.Handle, 0x100, (IntPtr)(int)Keys.Tab, IntPtr.Zero);
			typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Code, new object[] { Tab, Keys.Tab });

			Assert.True(PosteDeTest.Attendre(() => Modeles.Selected >= 0 && Convert.ToString(Modeles.ChampDeReference) == "200"), "the model is not chosen " + PosteDeTest.Journal);
			// Not entered by size (pm false): one line per store of the model's articles.
			Assert.True(PosteDeTest.Attendre(() => Saisie.Items.Count == 1), "the model's articles are not listed: " + Saisie.Items.Count + " " + PosteDeTest.Journal);
			Assert.Equal("1", Convert.ToString(Saisie.GetCustomData(0, 2)));
			Assert.True(PosteDeTest.Journal.Length == 0, PosteDeTest.Journal.ToString());
		}

		/// <summary>
		/// With saving on change, the default percentage changed before any model is chosen: the
		/// model chosen then has nothing to save, and its articles are listed for entry.
		/// </summary>
		[Fact]
		public void UnDefautChangeAvantLeModeleLaisseListerLeModele()
		{
			VForm Fenetre = new VForm();
			AvModele Grille = new AvModele();
			Grille.PvRemise = "NULL";
			Grille.Dock = DockStyle.Fill;
			Fenetre.Controls.Add(Grille);
			Fenetre.Show();
			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsHandleCreated));
			Browse.Browse Modeles = PosteDeTest.Trouver<Browse.Browse>(Grille, "browseModele");
			Browse.Browse Saisie = PosteDeTest.Trouver<Browse.Browse>(Grille, "browseSaisie");
			Grille.GeneListeModele();
			Assert.True(PosteDeTest.Attendre(() => Modeles.Items.Count == 2), "models not listed " + PosteDeTest.Journal);

			PosteDeTest.Trouver<CheckBox>(Grille, "vEng").Checked = true;
			PosteDeTest.Trouver<MelnoBex.VNumericUpDown>(Grille, "vDefaut").Value = 10;
			Modeles.Selected = Modeles.IndexReference("200");

			Assert.True(PosteDeTest.Attendre(() => Saisie.Items.Count == 1), "the model's articles are not listed " + PosteDeTest.Journal);
			Assert.False(Grille.Modif);
		}
	}
}
