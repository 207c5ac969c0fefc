using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using Listes;
using TemplateObjet.Interfaces;
using Xunit;

namespace LanveTo.Tests
{
	/// <summary>
	/// An entry of the test's catalogue, as the parts that use the Categoriseur describe theirs.
	/// </summary>
	public class Entree : ICategorizableItem
	{
		public string Id { get; set; }
		public string Titre { get; set; }
		public string CategoryPath { get; set; }
		public bool IsEditable { get { return false; } }
		public string Image { get { return ""; } }
		public bool IsEnabled(Rights Rights) { return true; }
	}

	/// <summary>
	/// The small controls: the lock button, the document code box, the catalogue with its search
	/// box, the stars.
	/// </summary>
	public class ControlesTests : Fenetre, IClassFixture<Serveur>
	{
		public ControlesTests(Serveur Serveur)
		{
			if (Convert.ToInt32(Serveur.Base.Sql("SELECT COUNT(*) FROM profil WHERE no_profil = '9'")) == 0)
				Serveur.Sql("INSERT INTO profil (no_profil, utilisateur, password, rights) VALUES ('9', 'gerant', '" +
					Md5Hash.HexaHash(System.Text.Encoding.UTF8.GetBytes("chef")) + "', '" + new Rights(CSTRights.Modif_CorrectionVentes).SaveToString() + "')");
		}

		/// <summary>
		/// Unlocking asks for the password of a user who holds the right; a wrong password keeps
		/// it locked, the right one unlocks the linked control and names that user.
		/// </summary>
		[Fact]
		public void LeVerrouDemandeLeMotDePasseDUnUtilisateurQuiALeDroit()
		{
			TextBox Champ = new TextBox();
			Form.Controls.Add(Champ);
			VBVerrou Verrou = Montre(new VBVerrou { Droit = CSTRights.Modif_CorrectionVentes, ControlVerrouille = Champ });
			int Deverrouillages = 0;
			Verrou.EvApresDeverrouillage += (s, e) => Deverrouillages++;
			Assert.False(Champ.Enabled);

			Verrou.Checked = true;
			FormPW Mdp = null;
			Assert.True(Pump(() => (Mdp = Application.OpenForms.OfType<FormPW>().FirstOrDefault()) != null));
			Champ<TextBox>(Mdp, "vTextBoxUtilisateur").Text = "gerant";
			Champ<TextBox>(Mdp, "vTextBoxMdp").Text = "faux";
			Appelle(Mdp, "vButtonTemplateOK_Click", Mdp, EventArgs.Empty);
			Assert.True(Mdp.Visible);
			Champ<TextBox>(Mdp, "vTextBoxMdp").Text = "chef";
			Appelle(Mdp, "vButtonTemplateOK_Click", Mdp, EventArgs.Empty);
			Assert.True(Pump(() => Deverrouillages == 1));

			Assert.True(Champ.Enabled);
			Assert.Equal("gerant", Verrou.MsgLogin.Nom);
			Assert.Equal("9", Verrou.MsgLogin.No_Profil);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// A document code is typed "site-code", or only its code on the site of the service;
		/// the value packs both.
		/// </summary>
		[Fact]
		public void LeCodeDUnDocumentSeLitAvecOuSansSonSite()
		{
			ControlCode Code = Montre(new ControlCode());
			Code.Text = "12.345";
			Assert.True(Code.OnValidating());
			Assert.Equal((345L << 14) + 12, Code.Value);
			Assert.Equal(12, Code.Replicateur);

			Code.Text = "42";
			Assert.True(Code.OnValidating());
			Assert.Equal(SGBDM.Replicateur.CurrentService.NUR, Code.Replicateur);
			Assert.Equal(42, Code.Code);
			Assert.Equal(RepCommon.ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Code.Value), Code.Text);

			Code.Text = "1234567";
			Assert.False(Code.OnValidating());
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The catalogue shows its folders; opening one lists its entries; the search box finds an
		/// entry of any folder and selects it.
		/// </summary>
		[Fact]
		public void LeCatalogueSeParcourtEtSeCherche()
		{
			Categoriseur Catalogue = Montre(new Categoriseur { Width = 400, Height = 300 });
			Entree Etat = new Entree { Id = "2", Titre = "État des stocks", CategoryPath = "Stocks" };
			Catalogue.AddItems(new Rights(true), new List<ICategorizableItem> {
				new Entree { Id = "1", Titre = "Chiffre d'affaires", CategoryPath = "Ventes" }, Etat });
			Catalogue.GenListe();
			ListView Liste = Champ<ListView>(Catalogue, "vListViewIcones1");
			Assert.Equal(new[] { "Stocks", "Ventes" }, Liste.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

			Liste.Items.Cast<ListViewItem>().First(i => i.Text == "Ventes").Selected = true;
			Appelle(Liste, "VListViewIcones_DoubleClick", Liste, EventArgs.Empty);
			Assert.Contains("Chiffre d'affaires", Liste.Items.Cast<ListViewItem>().Select(i => i.Text));

			int Selections = 0;
			Catalogue.SelectedChange += (s, e) => Selections++;
			VAutoCompleteSearch Recherche = Champ<VAutoCompleteSearch>(Catalogue, "vAutoCompleteSearch1");
			Champ<MelnoBex.VTextBox>(Recherche, "searchTB").Text = "etat";
			Recherche.BeginSearch();
			VAutoCompleteSearchWindow Resultats = null;
			Assert.True(Pump(() => (Resultats = Application.OpenForms.OfType<VAutoCompleteSearchWindow>().FirstOrDefault()) != null && Resultats.bListView.Items.Count > 0));
			Assert.Equal(new[] { "État des stocks" }, Resultats.bListView.Items.Cast<BListViewItem>().Select(i => i.data[0].Text));
			Resultats.bListView.Selected = 0;
			Appelle(Recherche, "bListView_Click", Resultats.bListView, EventArgs.Empty);

			Assert.Equal(1, Selections);
			Assert.Same(Etat, Catalogue.SelectedItem);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The advanced button widens the window by DeltaWidth; back in normal mode the window has
		/// its width again and still no height limit.
		/// </summary>
		[Fact]
		public void LeBoutonAvanceRendLaLargeurSansBornerLaFenetre()
		{
			Form Fiche = new Form { Width = 500, Height = 400 };
			Panel Normal = new Panel { Height = 50 }, Avance = new Panel { Height = 100 };
			Fiche.Controls.Add(Normal);
			Fiche.Controls.Add(Avance);
			VBAvancer Bouton = new VBAvancer { Normal = Normal, Avance = Avance, DeltaWidth = 100 };
			Fiche.Controls.Add(Bouton);
			Bouton.Checked = true;
			Assert.Equal(600, Fiche.Width);
			Bouton.Checked = false;
			Assert.Equal(500, Fiche.Width);
			Assert.Equal(0, Fiche.MaximumSize.Height);
			Fiche.Dispose();
		}

		/// <summary>
		/// A click on a star gives the note (20 a star); a second click on it clears it.
		/// </summary>
		[Fact]
		public void LesEtoilesDonnentLaNote()
		{
			AvNotation Note = Montre(new AvNotation());
			int Changements = 0;
			Note.NoteHasChanged += (s, e) => Changements++;
			MelnoBex.VPictureBox Trois = Champ<MelnoBex.VPictureBox>(Note, "vStar3");
			Appelle(Note, "vStar_Click", Trois, EventArgs.Empty);
			Assert.Equal(60, Note.NoteSelected);
			Appelle(Note, "vStar_Click", Trois, EventArgs.Empty);
			Assert.Equal(0, Note.NoteSelected);
			Assert.Equal(2, Changements);

			Note.ReadOnly = true;
			Appelle(Note, "vStar_Click", Trois, EventArgs.Empty);
			Assert.Equal(0, Note.NoteSelected);
			Assert.Empty(Erreurs);
		}
	}
}
