using System;
using System.Windows.Forms;
using Listes;
using MelnoBex;
using ObnoTor;
using TelleLio.Gencod;
using TelleLio.Lieur;
using Xunit;

namespace TelleLio.Tests
{
	/// <summary>
	/// The barcode window (Gencods around AvGencods and its list) as the program opens it: from a
	/// list of models through the linker's menu "Saisie des gencods du modèle".
	/// </summary>
	public class GencodsTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public GencodsTests()
		{
			// One model in red, its size grid S, M, L, and the barcode of its size S.
			_Poste.Sql("INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (1, 'tailles')");
			_Poste.Sql("INSERT INTO libtaille (no_libtaille, no_grille_taille, libelle, ordre) VALUES (11, 1, 'S', 1), (12, 1, 'M', 2), (13, 1, 'L', 3)");
			_Poste.Sql("INSERT INTO modele (no_modele, no_grille_taille, code_modele, libelle) VALUES (10, 1, 'M10', 'robe')");
			_Poste.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (100, 10, 'rouge')");
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '4006381333931', 1)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 11, 100)");
		}

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>The models of the view, with the linker's menu on them.</summary>
		Browse.Browse ListeDesModeles()
		{
			Browse.Browse Liste = new Browse.Browse();
			Liste.Columns.AddRange(new BColumnHeader[] { PosteDeTest.Colonne("Modèle", "code_modele"), PosteDeTest.Colonne("Critère", "crit_libelle") });
			Liste.SqlAddTable = "_view_critere";
			Liste.SqlChampDeReference = "no_critmod";
			Liste.ActiveLecture = false;
			new GenericLieurFiche(Liste);
			PosteDeTest.Montrer(Liste);
			Liste.GeneListe();
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 1), "liste des modèles vide " + PosteDeTest.Journal);
			Liste.Selected = 0;
			return Liste;
		}

		Form OuvrirGencods(out ListeGencods Liste)
		{
			Browse.Browse Modeles = ListeDesModeles();
			PosteDeTest.OuvrirMenu(Modeles);
			MenuItem Entree = PosteDeTest.Entree(Modeles, "Saisie des gencods du modèle");
			Assert.True(Entree.Enabled);
			Entree.PerformClick();
			Form Fenetre = null;
			Assert.True(PosteDeTest.Attendre(() => (Fenetre = PosteDeTest.Fenetre("Gencods")) != null), "pas de fenêtre Gencods");
			ListeGencods L = PosteDeTest.Trouver<ListeGencods>(Fenetre, "listeGencods1");
			Assert.True(PosteDeTest.Attendre(() => L.Items.Count == 3), "tailles non lues " + PosteDeTest.Journal);
			Liste = L;
			return Fenetre;
		}

		static void Saisir(ListeGencods Liste, int Ligne, string Gencod)
		{
			Liste.Selected = Ligne;
			Liste.Focus();
			PosteDeTest.Touche(Liste, Keys.Insert);
			Assert.True(PosteDeTest.Attendre(() => Liste.SaisieGencod.Visible), "pas d'éditeur");
			Liste.SaisieGencod.Edit.Text = Gencod;
			PosteDeTest.Touche(Liste, Keys.Enter);
		}

		/// <summary>
		/// The model's sizes and barcodes are read into the window; a barcode typed for size M is
		/// written by the server (WRITEBASE) as a code of the model's size M.
		/// </summary>
		[Fact]
		public void UnGencodSaisiPourUneTailleEstEcritParLeServeur()
		{
			ListeGencods Liste;
			Form Fenetre = OuvrirGencods(out Liste);
			Assert.Equal("Modele : M10 Robe Rouge", Fenetre.Controls.Find("vLabel1", false)[0].Text.Trim());
			string Lignes = "";
			foreach (BListViewItem i in Liste.Items) Lignes += ((TypeGencod)i.data[Liste.Columns.Count].donnee).LibTaille + "=" + i.data[1].donnee + ";";
			Assert.Equal("S=4006381333931;M=;L=;", Lignes);
			Assert.Equal("4006381333931", Liste.Items[0].data[1].donnee);
			Assert.Equal("", Liste.Items[1].data[1].donnee);

			Saisir(Liste, 1, "5901234123457");
			Assert.Equal("5901234123457", ((TypeGencod)Liste.Items[1].data[Liste.Columns.Count].donnee).Gencod);
			PosteDeTest.Trouver<Button>(Fenetre, "vOk").PerformClick();

			Assert.True(PosteDeTest.Attendre(() => Fenetre.IsDisposed), "la fenêtre reste ouverte " + PosteDeTest.Journal);
			Assert.Equal("5901234123457", _Poste.Sql("SELECT c.code FROM code AS c JOIN critcode AS cc ON (cc.no_code = c.no_code) WHERE cc.no_critmod = 100 AND cc.no_libtaille = 12 AND c.type = 1"));
			Assert.Equal("4006381333931", _Poste.Sql("SELECT c.code FROM code AS c JOIN critcode AS cc ON (cc.no_code = c.no_code) WHERE cc.no_critmod = 100 AND cc.no_libtaille = 11"));
		}

		/// <summary>
		/// The barcode box's rules: a wrong check digit is refused with a warning on the box;
		/// leading zeros are dropped; letters empty the box.
		/// </summary>
		[Fact]
		public void UnGencodMalFormeEstRefuse()
		{
			ListeGencods Liste;
			Form Fenetre = OuvrirGencods(out Liste);
			TypeGencod M = (TypeGencod)Liste.Items[1].data[Liste.Columns.Count].donnee;

			Saisir(Liste, 1, "5901234123450");
			Assert.Equal("", M.Gencod);
			Assert.True(PosteDeTest.Attendre(() => PosteDeTest.Fenetre("VCtrlHotSpot") != null), "pas d'avertissement");

			Liste.SaisieGencod.Edit.Text = "12A";
			Assert.False(Liste.SaisieGencod.OnValidating());
			Assert.Equal("", Liste.SaisieGencod.Edit.Text);

			Liste.SaisieGencod.Edit.Text = "0005901234123457";
			PosteDeTest.Touche(Liste, Keys.Enter);
			Assert.Equal("5901234123457", M.Gencod);
		}

		/// <summary>
		/// The same barcode on two sizes: Valider is refused with a warning on the list, the
		/// window stays open and nothing is sent.
		/// </summary>
		[Fact]
		public void UnGencodEnDoubleEmpecheLEnregistrement()
		{
			ListeGencods Liste;
			Form Fenetre = OuvrirGencods(out Liste);
			Saisir(Liste, 2, "4006381333931");
			PosteDeTest.Trouver<Button>(Fenetre, "vOk").PerformClick();

			Assert.True(PosteDeTest.Attendre(() => PosteDeTest.Fenetre("VCtrlHotSpot") != null), "pas d'avertissement");
			PosteDeTest.Attendre(() => false, 500);
			Assert.False(Fenetre.IsDisposed);
			Assert.Equal(1L, _Poste.Sql("SELECT COUNT(*) FROM code"));
			Assert.Equal(0L, _Poste.Sql("SELECT COUNT(*) FROM operations WHERE pk_id > 1")); // the first is the server's own row
		}

		/// <summary>
		/// Two barcodes of size S give two pages (the second one holding only the second S code)
		/// and a blank page to add more; "next" walks through them.
		/// </summary>
		[Fact]
		public void LesGencodsDUneTailleSontRangesParPages()
		{
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1001, '5901234123457', 1)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1001, 11, 100)");
			ListeGencods Liste;
			Form Fenetre = OuvrirGencods(out Liste);
			AvGencods Saisie = PosteDeTest.Trouver<AvGencods>(Fenetre, "avGencods1");
			Assert.Equal(3, Saisie.PageGencod.Count);
			Assert.Equal("4006381333931", Liste.Items[0].data[1].donnee);

			Button Suivant = (Button)Saisie.Controls.Find("vSuivant", false)[0];
			Assert.True(Suivant.Enabled);
			Suivant.PerformClick();
			Assert.Equal("Pages de gencods : 2", Saisie.Controls.Find("vLabel1", false)[0].Text);
			Assert.Equal("5901234123457", Liste.Items[0].data[1].donnee);
			Assert.Equal("", Liste.Items[1].data[1].donnee);

			// The last page is blank: "next" stays off until a barcode is typed on it.
			Suivant.PerformClick();
			Assert.Equal("Pages de gencods : 3", Saisie.Controls.Find("vLabel1", false)[0].Text);
			Assert.False(Suivant.Enabled);
		}
	}
}
