using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Listes;
using Xunit;

namespace LanveTo.Tests
{
	/// <summary>
	/// The store, seller, season and level pickers, filled from the rows the test puts in.
	/// </summary>
	public class SelecteursTests : Fenetre, IClassFixture<Serveur>
	{
		readonly Serveur _Serveur;

		public SelecteursTests(Serveur Serveur)
		{
			_Serveur = Serveur;
			if (Convert.ToInt32(Serveur.Base.Sql("SELECT COUNT(*) FROM magasin")) == 0)
			{
				Serveur.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'EUR'), (2, 'dollar', 'USD')");
				Serveur.Sql("INSERT INTO pays (no_pays, pays) VALUES (1, 'France')");
				Serveur.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'Nord'), (2, 'Sud')");
				Serveur.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays) VALUES " +
					"(11, 1, 1, 1, 'lille', 'lille', 1), (12, 2, 1, 1, 'arras', 'arras', 1), (13, 3, 2, 2, 'nice', 'nice', 1)");
				Serveur.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (21, 1, 'martin', 'paul', 11), (22, 2, 'durand', 'anne', NULL), (23, 3, 'petit', 'luc', 12)");
				Serveur.Sql("INSERT INTO saison (no_saison, libelle) VALUES (31, 'hiver 2024'), (32, 'ete 2024')");
				Serveur.Sql("INSERT INTO niveau1 (no_niveau1, libelle) VALUES (41, 'rouge'), (42, 'bleu'), (43, 'vert')");
				Serveur.Sql("INSERT INTO grilleniveau1 (no_grilleniveau1, libelle) VALUES (51, 'couleurs')");
				Serveur.Sql("INSERT INTO liengrilleniveau1 (no_liengrilleniveau1, no_grilleniveau1, no_niveau1, ordre) VALUES (61, 51, 43, 0), (62, 51, 41, 1)");
				Serveur.Sql("INSERT INTO rayon (no_rayon, code_rayon, libelle) VALUES (71, 'a', 'femme')");
				Serveur.Sql("INSERT INTO famille (no_famille, no_rayon, code_famille, code_rf, libelle) VALUES (72, 71, 'b', 'ab', 'robes')");
				Serveur.Sql("INSERT INTO sous_famille (no_sous_famille, no_famille, code_rfs, libelle) VALUES (73, 72, 'abc', 'longues'), (74, 72, 'abd', 'courtes')");
			}
		}

		/// <summary>
		/// Ticks a row as the list does (the cell's check, then the list's EvCheckBoxChange).
		/// </summary>
		static void Coche(Browse.Browse Liste, int Ligne, string Handler, object Controle)
		{
			Liste.Items[Ligne].data[0].Check = CheckState.Checked;
			Appelle(Controle, Handler, Liste, new EventArgsCheckBox(new List<BListViewItem> { Liste.Items[Ligne] }, Liste.Columns[0]));
		}

		/// <summary>
		/// The store picker lists the stores; the ticked ones come back as their keys and codes,
		/// and the header counts them.
		/// </summary>
		[Fact]
		public void LeSelecteurDeMagasinsRendLesMagasinsCoches()
		{
			AvMultiMag Mag = Montre(new AvMultiMag { Width = 400, Height = 150 });
			Browse.Browse Liste = Champ<Browse.Browse>(Mag, "browseMag");
			Assert.True(Pump(() => Champ<bool>(Mag, "_LecteurUneFois")));
			Assert.Equal(3, Liste.Items.Count);
			int Changements = 0;
			Mag.EvChangeSelection += (s, e) => Changements++;

			int Lille = Enumerable.Range(0, 3).First(i => Convert.ToString(Liste.GetChampDeReference(i)) == "11");
			int Nice = Enumerable.Range(0, 3).First(i => Convert.ToString(Liste.GetChampDeReference(i)) == "13");
			Coche(Liste, Lille, "browseMag_EvCheckBoxChange", Mag);
			Coche(Liste, Nice, "browseMag_EvCheckBoxChange", Mag);

			Assert.Equal(new[] { "11", "13" }, Mag.GetListMags().OrderBy(s => s));
			Assert.Equal(new[] { 1, 3 }, Mag.GetListCodeMags().OrderBy(s => s));
			Assert.Equal("Magasins (2)", Champ<Browse.BrowseColumnHeader>(Mag, "browseColumnHeader1").Text);
			Assert.Equal(2, Changements);
			// Two currencies among the ticked stores: the check of the wizard refuses them.
			Assert.True(Mag.MultiMonnaies);
			Assert.True(Mag.MultiSociete());
			// The company "Nord" ticked from the header's list ticks Arras too, as a tick in the
			// rows does: the picker's owner is told.
			AvTreeSelect Societes = Champ<AvTreeSelect>(Mag, "avTreeSelect1");
			Appelle(Societes, "AvTreeSelect_Click", Societes, EventArgs.Empty);
			ToolStripItem Nord = Champ<ContextMenuStrip>(Societes, "_Menu").Items.Cast<ToolStripItem>().First(i => i.Text == "Nord");
			Appelle(Societes, "Item_Click", Nord, EventArgs.Empty);
			Assert.Equal(new[] { "11", "12", "13" }, Mag.GetListMags().OrderBy(s => s));
			Assert.Equal(3, Changements);

			// Every store ticked as the picker opens, before its first read has ended (the markdown
			// plan's "all stores"): no second read puts back, as it ends, the stores ticked before
			// the list was read (none).
			AvMultiMag Tous = new AvMultiMag { Width = 400, Height = 150 };
			Form.Controls.Add(Tous);
			int Lectures = 0;
			Champ<Browse.Browse>(Tous, "browseMag").ApresConstructionListe += (s, e) => Lectures++;
			Tous.SelectTousMagasin();
			Pump(() => Lectures > 1, 3000);
			Assert.Equal(3, Tous.GetListMags().Count);
			Assert.Empty(Erreurs);
		}
	
		static int Ligne(Browse.Browse Liste, string Reference)
		{
			return Enumerable.Range(0, Liste.Items.Count).First(i => Convert.ToString(Liste.GetChampDeReference(i)) == Reference);
		}

		/// <summary>
		/// The ordered store picker puts the stores in the order it is given (unknown ones last,
		/// unticked); the swap button moves the selected store down, and the order read back
		/// follows the screen.
		/// </summary>
		[Fact]
		public void LOrdreDesMagasinsSuitLeBoutonDeDeplacement()
		{
			AvMagOrdre Ordre = Montre(new AvMagOrdre { Width = 600, Height = 120 });
			Browse.Browse Liste = Champ<Browse.Browse>(Ordre, "browseMag");
			Assert.True(Pump(() => Liste.Items.Count == 3));
			Ordre.ListeMagasin = new List<AvMagOrdre.DonneeMag> { new AvMagOrdre.DonneeMag(3, true), new AvMagOrdre.DonneeMag(1, false) };
			Assert.Equal(new[] { "3+", "1-", "2-" }, Ordre.ListeMagasin.Select(d => d.Code_Magasin + (d.Check ? "+" : "-")));

			Liste.Selected = 0;
			Listes.DragDroppers.BoutonSwap Bouton = Champ<Listes.DragDroppers.BoutonSwap>(Ordre, "boutonSwap1");
			Appelle(Bouton, "_Descendre_Click", Bouton, EventArgs.Empty);
			Assert.Equal(new[] { "1-", "3+", "2-" }, Ordre.ListeMagasin.Select(d => d.Code_Magasin + (d.Check ? "+" : "-")));
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The seller picker lists the sellers (only those of a store when asked); the ticked ones
		/// come back as their keys.
		/// </summary>
		[Fact]
		public void LeSelecteurDeVendeursRendLesVendeursCoches()
		{
			AvMultiVendeurs Vendeurs = Montre(new AvMultiVendeurs { Width = 300, Height = 150, OnlyWithMagasin = true });
			Browse.Browse Liste = Champ<Browse.Browse>(Vendeurs, "browseVd");
			Assert.True(Pump(() => Champ<bool>(Vendeurs, "_LecteurUneFois")));
			Assert.Equal(2, Liste.Items.Count);
			Coche(Liste, Ligne(Liste, "23"), "browseVd_EvCheckBoxChange", Vendeurs);
			Assert.Equal(new[] { "23" }, Vendeurs.GetListVendeurs());
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The season button shows the recent seasons in its popup; the one clicked becomes the
		/// control's season (key and label).
		/// </summary>
		[Fact]
		public void LaSaisonSeChoisitDansLesRecentes()
		{
			Parametre.CurrentUser.ConfortParams.SetParam("GrilleSaison", "ListRecante", new LanveTo.Saison.ListRecante { Liste = new List<string> { "ete 2024" } }.ToXml());
			LanveTo.Saison.AvSaison Saison = Montre(new LanveTo.Saison.AvSaison());
			int Changements = 0;
			Saison.EvChangement += (s, e) => Changements++;
			Appelle(Saison, "vButtonTree_Click", Saison, EventArgs.Empty);
			LanveTo.Saison.PopSaison Pop = null;
			Assert.True(Pump(() => (Pop = Application.OpenForms.OfType<LanveTo.Saison.PopSaison>().FirstOrDefault()) != null));
			BListView Choix = Champ<BListView>(Pop, "browseRechercheRapide1");
			Assert.True(Pump(() => Choix.Items.Count == 2));
			Assert.Equal(new[] { "ete 2024", "Sélectionner une autre saison" }, Choix.Items.Cast<BListViewItem>().Select(i => i.data[0].Text));

			Choix.Selected = 0;
			Appelle(Pop, "browseRechercheRapide1_Click", Choix, EventArgs.Empty);
			Assert.True(Pump(() => Changements == 1));
			Assert.Equal("32", Saison.GrilleSaison.No_Saison);
			Assert.Equal("ete 2024", Saison.GrilleSaison.Libelle);
			Assert.False(Pop.Visible);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The level-grid button shows the recent grids; the one clicked loads its levels in their
		/// order.
		/// </summary>
		[Fact]
		public void LaGrilleDeNiveauxChargeSesNiveauxDansLOrdre()
		{
			Parametre.CurrentUser.ConfortParams.SetParam("GrilleNiveau0", "ListRecante", new LanveTo.GrilleNiveau.ListRecante { Liste = new List<string> { "couleurs" } }.ToXml());
			LanveTo.GrilleNiveau.AvGrilleNiveau Grille = Montre(new LanveTo.GrilleNiveau.AvGrilleNiveau { Grille = LanveTo.GrilleNiveau.AvGrilleNiveau.TypeGrilleNiveau.Niveau1 });
			int Changements = 0;
			Grille.EvChangement += (s, e) => Changements++;
			Appelle(Grille, "vButtonTree_Click", Grille, EventArgs.Empty);
			LanveTo.GrilleNiveau.PopGrilleNiveau Pop = null;
			Assert.True(Pump(() => (Pop = Application.OpenForms.OfType<LanveTo.GrilleNiveau.PopGrilleNiveau>().FirstOrDefault()) != null));
			BListView Choix = Champ<BListView>(Pop, "browseRechercheRapide1");
			Assert.True(Pump(() => Choix.Items.Count == 2));

			Choix.Selected = 0;
			Appelle(Pop, "browseRechercheRapide1_Click", Choix, EventArgs.Empty);
			Assert.True(Pump(() => Changements == 1));
			Assert.Equal(new[] { "43 vert", "41 rouge" }, Grille.Liste.Select(n => n.No_Niveau + " " + n.Libelle));
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// The department/family/sub-family tree ticks the sub-families it is given (their keys) and
		/// gives back the ticked ones.
		/// </summary>
		[Fact]
		public void LArbreDesSousFamillesRendLesSousFamillesCochees()
		{
			AvRfsListe Rfs = Montre(new AvRfsListe { Width = 300, Height = 200 });
			Assert.True(Pump(() => Champ<bool>(Rfs, "_LecteurUneFois")));
			Rfs.SetListSousFamille(new List<string> { "74" });
			Assert.Equal(new[] { "74" }, Rfs.GetSousFamille());
			Assert.False(Rfs.ControlSaisie());
			Assert.Empty(Erreurs);
		}
	}
}
