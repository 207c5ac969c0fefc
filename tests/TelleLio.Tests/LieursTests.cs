using System;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using TelleLio.Lieur;
using Xunit;

namespace TelleLio.Tests
{
	/// <summary>A stock sheet as 009 FSMere registers itself with the linkers (IFormLier).</summary>
	class FicheOuverte : IFormLier
	{
		public string Modele;
		public bool Fermee;
		public void SelectModele(string No_CritMod) { Modele = No_CritMod; }
		public bool IsDisposed { get { return Fermee; } }
	}

	/// <summary>
	/// The linkers on lists of the program: LieurFiche's menu on a list of models, LieurMail on a
	/// column of e-mail addresses.
	/// </summary>
	public class LieursTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public void Dispose()
		{
			LieurFiche.FicheEncours.Clear();
			_Poste.Dispose();
		}

		Browse.Browse ListeDesModeles()
		{
			_Poste.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (10, 'M10', 'robe'), (20, 'M20', 'jupe')");
			_Poste.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (100, 10, 'rouge'), (200, 20, 'bleu')");
			Browse.Browse Liste = new Browse.Browse();
			Liste.Columns.AddRange(new BColumnHeader[] { PosteDeTest.Colonne("Modèle", "code_modele"), PosteDeTest.Colonne("Critère", "crit_libelle") });
			Liste.SqlAddTable = "_view_critere";
			Liste.SqlChampDeReference = "no_critmod";
			Liste.SqlAddOrder = "no_critmod";
			Liste.ActiveLecture = false;
			new GenericLieurFiche(Liste);
			PosteDeTest.Montrer(Liste);
			Liste.GeneListe();
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 2), "liste des modèles vide " + PosteDeTest.Journal);
			return Liste;
		}

		/// <summary>
		/// The menu of a model: with no stock sheet open (009 absent) "in the current stock sheet"
		/// is not offered; once a stock sheet is open it receives the chosen model's key.
		/// </summary>
		[Fact]
		public void LeModeleChoisiVaDansLaFicheStockEnCours()
		{
			Browse.Browse Liste = ListeDesModeles();
			Liste.Selected = 1;
			PosteDeTest.OuvrirMenu(Liste);
			MenuItem EnCours = PosteDeTest.Entree(Liste, "Voir le modèle dans la fiche stock en &cours");
			Assert.False(EnCours.Enabled);
			Assert.True(PosteDeTest.Entree(Liste, "Saisie des gencods du modèle").Enabled);

			FicheOuverte Fiche = new FicheOuverte();
			LieurFiche.FicheEncours.Add(Fiche);
			PosteDeTest.OuvrirMenu(Liste);
			Assert.True(EnCours.Enabled);
			EnCours.PerformClick();
			Assert.Equal("200", Fiche.Modele);

			// A stock sheet closed since is dropped: the entry is no longer offered.
			Fiche.Fermee = true;
			PosteDeTest.OuvrirMenu(Liste);
			Assert.False(EnCours.Enabled);
			Assert.Empty(LieurFiche.FicheEncours);
		}

		/// <summary>
		/// A list without a selected model offers none of the model's entries.
		/// </summary>
		[Fact]
		public void SansModeleChoisiRienNEstOffert()
		{
			Browse.Browse Liste = ListeDesModeles();
			LieurFiche.FicheEncours.Add(new FicheOuverte());
			Liste.Selected = -1;
			PosteDeTest.OuvrirMenu(Liste);
			foreach (string Texte in new[] { "Voir le modèle dans la fiche stock en &cours", "Voir le modèle dans une &nouvelle fiche stock",
				"Saisie des gencods du modèle", "Saisie des stocks d'alerte du modèle", "Transférer ce modèle" })
				Assert.False(PosteDeTest.Entree(Liste, Texte).Enabled, Texte);
		}

		/// <summary>
		/// LieurMail: the addresses of the column are shown as links, in bold under the pointer,
		/// and the column's tooltip says how to follow them.
		/// </summary>
		[Fact]
		public void LesAdressesSontMontreesCommeDesLiens()
		{
			_Poste.Sql("UPDATE profil SET email = 'caisse@magasin.test'");
			_Poste.Sql("INSERT INTO profil (no_profil, utilisateur, email) VALUES (2, 'gerant', 'gerant@magasin.test')");
			Browse.Browse Liste = new Browse.Browse();
			Liste.Columns.AddRange(new BColumnHeader[] { PosteDeTest.Colonne("Utilisateur", "utilisateur"), PosteDeTest.Colonne("Courriel", "email") });
			Liste.SqlAddTable = "profil";
			Liste.SqlChampDeReference = "no_profil";
			Liste.SqlAddOrder = "no_profil";
			Liste.ActiveLecture = false;
			new LieurMail(Liste, 1);
			Form Fenetre = PosteDeTest.Montrer(Liste);
			Liste.GeneListe();
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 2), "liste vide " + PosteDeTest.Journal);
			Assert.EndsWith(" CTRL + Clic pour suivre", Liste.Columns[1].InfoToolTip);
			Assert.Equal(ColumnCasing.Normal, Liste.Columns[1].FormatChamp);

			foreach (BListViewItem Ligne in Liste.Items)
			{
				BStyle Lien = Liste.StyleCase[Ligne.data[1].Apparence];
				Assert.Equal(Color.Blue, Lien.ForeColor);
				Assert.True(Lien.Font.Underline);
			}
			int StyleLien = Liste.Items[1].data[1].Apparence;

			// The pointer over the second address: that cell turns bold; away from the list, it
			// is a link again.
			Control Panneau = Liste.PanelPrincipal;
			PosteDeTest.Attendre(() => false, 300);
			Point Survol = Panneau.PointToScreen(new Point(Liste.Columns[0].Width + 20, Liste.TailleHeader + Liste.Items[0].Height + Liste.Items[1].Height / 2));
			// (the display is shared with the other test projects' windows, which may stand over the
			// list or move the pointer: at each try the pointer is put back and the panel's own
			// MouseMove raised, as X's motion event raises it)
			System.Reflection.MethodInfo Evenement = typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			Assert.True(PosteDeTest.Attendre(() =>
			{
				Cursor.Position = Survol;
				Evenement.Invoke(Panneau, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0) });
				return Liste.Items[1].data[1].Apparence != StyleLien;
			}, 5000), "pas de survol (ligne " + Liste.PreSelect + ", colonne " + Liste.PreColSelect + ")");
			Assert.True(Liste.StyleCase[Liste.Items[1].data[1].Apparence].Font.Bold);
			Assert.Equal(StyleLien, Liste.Items[0].data[1].Apparence);

			Cursor.Position = Fenetre.PointToScreen(new Point(-50, -50));
			typeof(Control).GetMethod("OnMouseLeave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Panneau, new object[] { EventArgs.Empty });
			Assert.True(PosteDeTest.Attendre(() => Liste.Items[1].data[1].Apparence == StyleLien, 5000));
		}
	}
}
