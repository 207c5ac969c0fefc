using System;
using System.Linq;
using System.Windows.Forms;
using ObnoTor.FormFlottante;
using Xunit;

namespace FicheStock.Tests
{
	/// <summary>
	/// The stock sheet (Analyses|Fiche Stock → FSMere) on the model of the test, and its tabs: each
	/// tab is shown as the user picks it, on the model picked in the sheet's list.
	/// </summary>
	[Collection("Fenetres")]
	public class FicheStockTests
	{
		/// <summary>Opens FSMere from its menu entry and picks the model M001 in its list.</summary>
		internal static FSMere OuvrirFiche(Session S)
		{
			FSMere Fiche = (FSMere)S.Ouvrir(typeof(FSMere));
			Browse.Browse Liste = Session.Champ<Browse.Browse>(Fiche, "browse1");
			Assert.True(Session.Attendre(() => Liste.Items.Count > 0), "la liste des modèles reste vide " + Session.Journal);
			Liste.Selected = 0;
			Assert.True(Session.Attendre(() => Fiche.InfoCurrentModele[(int)InfoModele.NoModele] == "M001"), "le modèle n'est pas choisi " + Session.Journal);
			return Fiche;
		}

		/// <summary>Shows the tab (FSMere's tabs are internal: named by their type) of the sheet as a click on its page does; returns it.</summary>
		internal static TabForm Onglet(FSMere Fiche, string Nom)
		{
			ConteneurTabForm Conteneur = Session.Champ<ConteneurTabForm>(Fiche, "conteneurTabForm1");
			TabForm Tab = Conteneur.TabForms.Cast<TabForm>().FirstOrDefault(t => t.GetType().Name == Nom);
			Assert.True(Tab != null, Nom + " n'est pas un onglet de la fiche");
			Conteneur.SelectedTab = (TabPage)Tab.Parent;
			return Tab;
		}

		/// <summary>Waits for the list of a tab to show rows and returns its texts, one line per row.</summary>
		static string[] Lignes(Listes.BListView Liste)
		{
			Assert.True(Session.Attendre(() => Liste.Items.Count > 0), Liste.Name + " reste vide " + Session.Journal);
			Session.Attendre(() => false, 300);
			// The texts as the list draws them: each column formats its value (BListViewModule.formatText).
			Listes.BColumnHeader[] Colonnes = Liste.Columns.Cast<Listes.BColumnHeader>().ToArray();
			return Liste.Items.Cast<Listes.BListViewItem>().Select(i => string.Join("|", Colonnes.Where(c => c.Index < i.data.Length).Select(c => i.data[c.Index].Text + " " + Texte(i.data[c.Index], c)))).ToArray();
		}

		static string Texte(Listes.BListViewModule Case, Listes.BColumnHeader Colonne)
		{
			// A column the tab hides (NonVisible) may hold what its format does not take.
			try { return Case.formatText(Colonne); }
			catch (Exception) { return ""; }
		}

		[Fact]
		public void LaFicheStockListeLeModeleEtPorteSesTreizeOnglets()
		{
			using (Session S = new Session())
			{
				FSMere Fiche = OuvrirFiche(S);
				ConteneurTabForm Conteneur = Session.Champ<ConteneurTabForm>(Fiche, "conteneurTabForm1");
				string[] Attendus = { "GeneralMagasin", "Magasin", "Detail", "Commande", "Reception", "CodeArticle", "Transfert", "Vente", "PrixSolde", "Critere", "Ecoulement", "Lots", "VisioCdesClient" };
				foreach (string T in Attendus)
					Assert.True(Conteneur.TabForms.Cast<object>().Any(t => t.GetType().Name == T), T + " manque " + Session.Journal);
				Assert.Equal("pull marin", Fiche.InfoCurrentModele[(int)InfoModele.ModelLib].ToLower());
				Assert.True(Session.Journal.Length == 0, Session.Journal.ToString());
			}
		}
		/// <summary>
		/// The store box of the sheet shows the store's name: its list draws the store as its
		/// Format names it, as a box holding the text "Paris" draws it (the box's DrawItem).
		/// </summary>
		[Fact]
		public void LaCaseDesMagasinsMontreLeNomDuMagasin()
		{
			using (Session S = new Session())
			{
				FSMere Fiche = OuvrirFiche(S);
				ComboBox Magasins = Session.Champ<ComboBox>(Session.Champ<RenraLix.AvMagasin>(Fiche, "avMagasin1"), "vComboBoxMagasins");
				MelnoBex.VComboBox Texte = new MelnoBex.VComboBox { Font = Magasins.Font };
				Texte.Items.Add("Paris");
				Assert.Equal(Dessin(Texte), Dessin(Magasins));
			}
		}

		/// <summary>The pixels of the first row of the box as it draws it.</summary>
		static string Dessin(ComboBox Liste)
		{
			using (System.Drawing.Bitmap Image = new System.Drawing.Bitmap(200, 20))
			{
				using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Image))
					typeof(ComboBox).GetMethod("OnDrawItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Liste,
						new object[] { new DrawItemEventArgs(G, Liste.Font, new System.Drawing.Rectangle(0, 0, 200, 20), 0, DrawItemState.None) });
				using (System.IO.MemoryStream Octets = new System.IO.MemoryStream())
				{
					Image.Save(Octets, System.Drawing.Imaging.ImageFormat.Bmp);
					return Convert.ToBase64String(Octets.ToArray());
				}
			}
		}

			/// <summary>Opens the sheet on the model with the rows Donnees, shows the tab Nom and returns the rows of its list.</summary>
		static string[] LignesDeLOnglet(string Donnees, string Nom, string Liste = "browse2")
		{
			using (Session S = new Session(Session.Modele + Donnees))
			{
				FSMere Fiche = OuvrirFiche(S);
				TabForm Tab = Onglet(Fiche, Nom);
				string[] Rangs = Lignes(Session.Champ<Listes.BListView>(Tab, Liste));
				Assert.True(Session.Journal.Length == 0, Session.Journal.ToString());
				return Rangs;
			}
		}

		static void Contient(string[] Rangs, params string[] Textes)
		{
			foreach (string Texte in Textes)
				Assert.True(Rangs.Any(r => r.ToLower().Contains(Texte)), Texte + " absent de :\n" + string.Join("\n", Rangs));
		}

		/// <summary>
		/// "Codes articles" floated when the sheet closed, so it opens floating; docked back and
		/// shown, it keeps its list: choosing M002 lists M002's code, with no error.
		/// </summary>
		[Fact]
		public void UnOngletOuvertFlottantPuisRentreGardeSaListe()
		{
			using (Session S = new Session(Session.Modele + @"
INSERT INTO modele (no_modele, code_modele, libelle, no_grille_taille, flag) VALUES (2, 'M002', 'pull rayé', 1, 0);
INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (2, 2, 'rouge');
INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 1);
INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 2, 1);"))
			{
				FSMere Fiche = OuvrirFiche(S);
				Onglet(Fiche, "CodeArticle").Flottante();
				Fiche.Close();
				Fiche = OuvrirFiche(S);
				ConteneurTabForm Conteneur = Session.Champ<ConteneurTabForm>(Fiche, "conteneurTabForm1");
				TabForm Codes = Conteneur.TabForms.Cast<TabForm>().First(t => t.GetType().Name == "CodeArticle");
				Assert.True(Codes.ModeFenetre);
				Codes.CloseFlotante();
				Onglet(Fiche, "CodeArticle");
				Session.Champ<Browse.Browse>(Fiche, "browse1").Selected = 1;
				Assert.Contains("3000000000017", Lignes(Session.Champ<Listes.BListView>(Codes, "browse2"))[0]);
				Assert.True(Session.Journal.Length == 0, Session.Journal.ToString());
				// Closed docked, the sheet's next tests open the tab docked.
				Fiche.Close();
			}
		}

		/// <summary>
		/// "Général" floated and docked back by its own "Fermer" button, clicked, so the tab's active
		/// control: once its page is shown, its window sits in the page (its list drawn there) and
		/// its list is in place, not scrolled towards the hidden button.
		/// </summary>
		[Fact]
		public void LOngletGeneralRentreDansSaPage()
		{
			using (Session S = new Session())
			{
				FSMere Fiche = OuvrirFiche(S);
				TabForm General = Onglet(Fiche, "GeneralMagasin");
				General.Flottante();
				Button Fermer = Session.Champ<Button>(General, "vButton1");
				General.ActiveControl = Fermer;
				Fermer.PerformClick();
				Onglet(Fiche, "Detail");
				Onglet(Fiche, "GeneralMagasin");
				Session.Attendre(() => false, 300);
				Assert.Equal(General.Parent.PointToScreen(General.Location), General.PointToScreen(System.Drawing.Point.Empty));
				Assert.Equal(0, Session.Champ<Control>(General, "browse2").Top);
			}
		}

		[Fact]
		public void OngletMagasinsGeneralResumeLeStockDuModeleParMagasin()
		{
			// Store 1 holds 3 + 4 = 7 of the model, 2 sold.
			Contient(LignesDeLOnglet("", "GeneralMagasin"), "paris", "7");
		}

		[Fact]
		public void OngletMagasinListeLesTaillesDuMagasin()
		{
			Contient(LignesDeLOnglet("", "Magasin"), "paris");
		}

		[Fact]
		public void OngletDetailRepartitLesMouvementsParTaille()
		{
			string[] Rangs = LignesDeLOnglet("UPDATE critmod SET premiere_date_liv = '2026-01-05', derniere_date_liv = '2026-02-05';", "Detail");
			Contient(Rangs, "stock début", "ventes");
		}

		[Fact]
		public void OngletCommandesListeLesCommandesFournisseurDuModele()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO entcde (no_entcde, no_collection, no_magasin, code_ent, flag_type, date_ent) VALUES (1, 1, 1, 100, 1, '2026-01-02');
INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, code_ligne, date_liv) VALUES (1, 1, 1, 1, '2026-01-20');
INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa) VALUES (1, 1, 1, 6, 0, 0, 10);", "Commande"), "100", "6");
		}

		/// <summary>
		/// The réassort choice lists the orders of flag_type 256 (bit 256 set), as the grid
		/// counts them, and no longer the saison ones.
		/// </summary>
		[Fact]
		public void OngletCommandesReassortListeLesCommandesDeReassort()
		{
			using (Session S = new Session(Session.Modele + @"
INSERT INTO entcde (no_entcde, no_collection, no_magasin, code_ent, flag_type, date_ent) VALUES (1, 1, 1, 100, 1, '2026-01-02'), (2, 1, 1, 101, 256, '2026-01-03');
INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, code_ligne, date_liv) VALUES (1, 1, 1, 1, '2026-01-20'), (2, 2, 1, 1, '2026-01-20');
INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa) VALUES (1, 1, 1, 6, 0, 0, 10), (2, 2, 1, 3, 0, 0, 10);"))
			{
				TabForm Tab = Onglet(OuvrirFiche(S), "Commande");
				Listes.BListView Liste = Session.Champ<Listes.BListView>(Tab, "browse2");
				Contient(Lignes(Liste), "100", "101");
				Session.Champ<ComboBox>(Tab, "vComboBox1").SelectedIndex = 1;
				Assert.True(Session.Attendre(() => Liste.Items.Count < 2), Session.Journal.ToString());
				Contient(Lignes(Liste), "101");
			}
		}

		[Fact]
		public void OngletReceptionsListeLesReceptionsDuModele()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO entmvt (no_entmvt, no_collection, no_magasin, code_ent, flag_type, date_ent) VALUES (1, 1, 1, 200, 1, '2026-01-21');
INSERT INTO ligmvt (no_ligmvt, no_entmvt, no_critmod, code_ligne) VALUES (1, 1, 1, 1);
INSERT INTO detmvt (no_detmvt, no_ligmvt, no_article, qt_liv) VALUES (1, 1, 1, 4);", "Reception"), "200", "4");
		}

		[Fact]
		public void OngletCodesArticlesListeLesTaillesDuModele()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 0);
INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1);", "CodeArticle"), "3000000000017");
		}

		/// <summary>
		/// Code article: the purchase currency picked through its "?" (one pick raises the lookup's
		/// change twice) shows the sizes' prices in that currency, with no SQL error.
		/// </summary>
		[Fact]
		public void OngletCodesArticlesMontreLesPrixDeLaMonnaieDAchat()
		{
			using (Session S = new Session(Session.Modele + @"
INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 0);
INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1);
INSERT INTO pamonnaies (no_pamonnaies, no_article, no_monnaies, pa_hc, pa, pamp, premier_pa) VALUES (1, 1, 1, 12.34, 12.34, 12.34, 12.34);"))
			{
				TabForm Tab = Onglet(OuvrirFiche(S), "CodeArticle");
				Listes.BListView Liste = Session.Champ<Listes.BListView>(Tab, "browse2");
				Lignes(Liste);
				Control Monnaie = Session.Champ<Control>(Tab, "monnaiesAchat1");
				Session.Champ<CheckBox>(Monnaie, "vCheckMonnaie").Checked = true;
				Session.Champ<RenraLix.AvRechFile>(Monnaie, "avRechMonnaie").vBRecherche.PerformClick();
				Form Choix = null;
				Assert.True(Session.Attendre(() => (Choix = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "SelectForm")) != null), "pas de fenêtre de sélection " + Session.Journal);
				Browse.Browse Monnaies = Session.Champ<Browse.Browse>(Choix, "BSelect");
				Assert.True(Session.Attendre(() => Monnaies.Items.Count == 1), "monnaies " + Session.Journal);
				Monnaies.Selected = 0;
				Session.Champ<Button>(Choix, "vBok").PerformClick();
				Assert.True(Session.Attendre(() => Lignes(Liste).Any(r => r.Contains("12,34") || r.Contains("12.34")) || Session.Journal.Length > 0), string.Join("\n", Lignes(Liste)));
				Assert.True(Session.Journal.Length == 0, Session.Journal.ToString());
			}
		}

		[Fact]
		public void OngletTransfertsListeLesTransfertsDuModele()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO enttra (no_enttra, no_collection, code_ent, date_ent) VALUES (1, 1, 300, '2026-01-22');
INSERT INTO ligtra (no_ligtra, no_magasinc, no_magasind, no_enttra, no_critmod, code_ligne, date_tra) VALUES (1, 1, 1, 1, 1, 1, '2026-01-22');
INSERT INTO dettra (no_dettra, no_ligtra, no_articlec, no_articled, qt_t, qt_d, qt_a, pad, pac, pvd, pvc) VALUES (1, 1, 1, 1, 2, 2, 0, 10, 10, 25, 25);", "Transfert"), "300");
		}

		[Fact]
		public void OngletVentesListeLesVentesDuModele()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (1, 1, 'durand', 'paul', 1);
INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, '2026-01-25');
INSERT INTO ligvte (no_ligvte, no_entvte, n_debit, flag, no_vendeur) VALUES (1, 1, 7, 0, 1);
INSERT INTO detvte (no_detvte, no_ligvte, no_critmod, no_article, qt_vte, pvt, statutvte, defectueux, no_vendeur, maj) VALUES (1, 1, 1, 1, 2, 50, 1, false, 1, 0);", "Vente"), "durand");
		}

		[Fact]
		public void OngletPrixSoldesListeLesPrixDesPlansDeSoldes()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO entsol (no_entsol, libelle, date_debut, date_fin) VALUES (1, 'soldes hiver', '2026-01-07', '2026-02-10');
INSERT INTO prix_solde (no_prix_solde, no_entsol, no_tarification, no_article, pvs) VALUES (1, 1, 16384, 1, 15);", "PrixSolde"), "soldes hiver", "15");
		}

		[Fact]
		public void OngletCriteresDonneStocksEtVentesParCritere()
		{
			Contient(LignesDeLOnglet("", "Critere"), "stocks", "ventes");
		}

		[Fact]
		public void OngletEcoulementCalculeLEcoulementDesVentes()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, now());
INSERT INTO ligvte (no_ligvte, no_entvte, n_debit, flag) VALUES (1, 1, 7, 0);
INSERT INTO detvte (no_detvte, no_ligvte, no_critmod, no_article, qt_vte, pvt, statutvte, maj, date_vte) VALUES (1, 1, 1, 1, 2, 50, 0, 0, now());", "Ecoulement", "bListView1"), "2");
		}

		/// <summary>
		/// A sale on the first day of the oldest month of the two years counts in that month: the
		/// second Ventes row (the year before), first month column.
		/// </summary>
		[Fact]
		public void OngletEcoulementCompteLePremierJourDuMoisLePlusAncien()
		{
			using (Session S = new Session(Session.Modele + @"
INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, date_trunc('month', now()) - interval '23 months');
INSERT INTO ligvte (no_ligvte, no_entvte, n_debit, flag) VALUES (1, 1, 7, 0);
INSERT INTO detvte (no_detvte, no_ligvte, no_critmod, no_article, qt_vte, pvt, statutvte, maj, date_vte) VALUES (1, 1, 1, 1, 2, 50, 0, 0, date_trunc('month', now()) - interval '23 months');"))
			{
				Listes.BListView Liste = Session.Champ<Listes.BListView>(Onglet(OuvrirFiche(S), "Ecoulement"), "bListView1");
				Lignes(Liste);
				Assert.Equal(2, Convert.ToInt32(Liste.Items[3].data[1].donnee));
			}
		}

		[Fact]
		public void OngletLotsListeLesLotsDuModele()
		{
			// The lot M002 "duo" holds two of M001.
			Contient(LignesDeLOnglet(@"
INSERT INTO modele (no_modele, code_modele, libelle, no_grille_taille, flag) VALUES (2, 'M002', 'duo', 1, 1);
INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (2, 2, 'duo bleu');
INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, std, pa) VALUES (3, 2, 1, 1, 1, 18);
INSERT INTO lot (no_lot, no_critmod, qte) VALUES (1, 2, 1);
INSERT INTO lotprix (no_lotprix, no_lot, no_article, no_tarification, pv) VALUES (1, 1, 3, 16384, 40);
INSERT INTO lotcomposant (no_lotcomposant, no_lotprix, no_critmod, no_libtaille, qte) VALUES (1, 1, 1, 1, 2);", "Lots"), "m002");
		}

		[Fact]
		public void OngletCommandesClientListeLesCommandesEnCours()
		{
			Contient(LignesDeLOnglet(@"
INSERT INTO membre (no_membre, nom, prenom) VALUES (1, 'martin', 'anne');
INSERT INTO si_entcdecli (no_si_entcdecli, etat, no_magasin, no_membre, totalttc, remise_client, frais_de_port, typecommande, code_ent, date_cde) VALUES (1, 0, 1, 1, 50, 0, 0, 0, 400, '2026-01-26');
INSERT INTO si_ligcdecli (no_si_ligcdecli, no_si_entcdecli, no_critmod) VALUES (1, 1, 1);", "VisioCdesClient"), "martin");
		}
	}
}
