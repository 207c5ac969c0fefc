/*
 * Opens the base-setup lists through a Session and creates a record in each. Each test seeds
 * reference rows in SQL, opens a list by type, and creates a record through its create or modify
 * button. It fills the controls it finds by field name and validates. It then checks the saved row
 * in the database, the list's displayed columns, and a record window reopened on the saved key.
 * Lignes and Ligne wait for the list's row count before reading cells; Texte and Choix fill text
 * boxes and lookup fields. The last two tests drive the label designer, its preview and the PDF
 * rendering.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BaseSetup.AideSaisie;
using BaseSetup.Entitées.Geographie;
using Listes;
using Xunit;

namespace BaseSetup.Tests
{
	/// <summary>
	/// 004's windows (ParamMagasins, ParamGroupesMagasins, ParamVendeurs,
	/// ParamBanque, ParamMarques, ParamPays, GrilleNiveau2, ParamCompteBanqueModif): each
	/// list opens from its menu entry of PlugInfos, its create button opens its record window, the
	/// record is written through the server's WRITEBASE, then read back by the list itself and by
	/// the record window.
	/// </summary>
	public class FenetresManquantesTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets and disposes its own
		/// Session.
		/// </summary>
		readonly Session _S = new Session();

		public FenetresManquantesTests()
		{
			// Country 33 is the one most records point to through their avPays1 lookup; the lists
			// show it as "France".
			_S.Sql("INSERT INTO pays (no_pays, pays, province, codeiso) VALUES (33, 'france', '', 'FR')");
			_S.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int, flag) VALUES (1, 'euro', 'e', 'EUR', 1)");
			// Company 1 is linked to country 33. The store test picks currency 1 and company 1 and
			// sees them listed as "Euro" and "Mode sa".
			_S.Sql("INSERT INTO societe (no_societe, nom, no_pays) VALUES (1, 'mode sa', 33)");
		}

		public void Dispose()
		{
			_S.Dispose();
		}

		/// <summary>The lines of the list window (its browse), once it shows Nombre rows.</summary>
		static string[] Lignes(Form Liste, int Nombre, int Colonne)
		{
			Browse.Browse b = Session.Champ<Browse.Browse>(Liste, "browse");
			// The wait is for exactly Nombre rows. On a mismatch, the failure message shows the
			// count reached and the session journal. With Nombre 0 the method returns an empty
			// array.
			Assert.True(Session.Attendre(() => b.Items.Count == Nombre), Liste.Name + " : " + b.Items.Count + " lignes " + Session.Journal);
			// Each cell is formatted through its own column header and trimmed, so the text
			// compared is what the list shows.
			return Enumerable.Range(0, Nombre).Select(i => b.Items[i].data[Colonne].formatText((BColumnHeader)b.Columns[Colonne]).Trim()).ToArray();
		}

		/// <summary>The columns of the row of the list that shows Cle in its first column.</summary>
		static string[] Ligne(Form Liste, int Nombre, string Cle)
		{
			Browse.Browse b = Session.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Session.Attendre(() => b.Items.Count == Nombre), Liste.Name + " : " + b.Items.Count + " lignes " + Session.Journal);
			// Single throws if no row, or more than one row, shows Cle in the first column, so the
			// key must be unique in the list.
			BListViewItem Item = b.Items.Cast<BListViewItem>().Single(i => i.data[0].formatText((BColumnHeader)b.Columns[0]).Trim() == Cle);
			// All columns of that row are returned in column order; callers use Take to compare
			// only the leading ones.
			return Enumerable.Range(0, b.Columns.Count).Select(c => Item.data[c].formatText((BColumnHeader)b.Columns[c]).Trim()).ToArray();
		}

		static void Texte(object Fiche, string Champ, string Valeur)
		{
			Session.Champ<TextBox>(Fiche, Champ).Text = Valeur;
		}

		static void Choix(object Fiche, string Champ, string Valeur)
		{
			// The value is the key of the referenced row, as a string, handed to Session.Choisir
			// for the lookup control.
			Session.Choisir(Session.Champ<RenraLix.AvRechFile>(Fiche, Champ), Valeur);
		}

		[Fact]
		public void UnMagasinEstCreeEtRelu()
		{
			// The licence of the server allows one store: the list starts empty.
			Form Liste = _S.Ouvrir(typeof(ParamMagasins));
			// The column index does not matter here, since no row is read.
			Assert.Empty(Lignes(Liste, 0, 1));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			ParamMagasinsModif Magasin = (ParamMagasinsModif)Fiche.GetContain();
			// The next free code (the highest plus one) comes from the database.
			MelnoBex.VNumericUpDown Code = Session.Champ<MelnoBex.VNumericUpDown>(Magasin, "vNumericUpDownCodeMag");
			// With no store in the table, the highest code plus one gives 1. The wait covers the
			// code being filled in after the window opens.
			Assert.True(Session.Attendre(() => Code.ValueInt == 1), "code " + Code.ValueInt + " " + Session.Journal);
			Texte(Magasin, "vTextBoxEnseigne", "Boutique du Port");
			Texte(Magasin, "vTextBoxVille", "Brest");
			Choix(Magasin, "avPays1", "33");
			Choix(Magasin, "avRechercheMonnaie", "1");
			Choix(Magasin, "avRechercheSte", "1");
			Session.Valider(Fiche);

			// Text typed with capitals is saved in lower case ('boutique du port', 'brest'). The
			// query also checks the company and currency keys picked through the lookups.
			Assert.Equal("brest", _S.Sql("SELECT ville FROM magasin WHERE code_magasin = 1 AND nom = 'boutique du port' AND no_societe = 1 AND no_monnaies = 1"));
			// The list capitalises the first letter and resolves the lookups to names: country 33
			// becomes "France", currency 1 becomes "Euro", company 1 becomes "Mode sa".
			Assert.Equal(new[] { "1", "Boutique du port", "Brest", "France", "Euro", "Mode sa" }, Ligne(Liste, 1, "1"));
			string No = Convert.ToString(_S.Sql("SELECT no_magasin FROM magasin WHERE code_magasin = 1"));
			// The journal is cleared so that a failure in the reread shows only what was logged
			// while reopening the record.
			Session.Journal.Clear();
			ParamMagasinsModif Relu = _S.Relire<ParamMagasinsModif>(No);
			// The reopened window's text box shows the saved value. It is compared in lower case
			// because the display case is not what is checked.
			Assert.True(Session.Attendre(() => Session.Champ<TextBox>(Relu, "vTextBoxEnseigne").Text.ToLower() == "boutique du port"), Session.Champ<TextBox>(Relu, "vTextBoxEnseigne").Text + Session.Journal);
		}

		/// <summary>
		/// "Code dépôt" of a new store: its "?" lists the stores and the one picked is saved as the
		/// store's code_depot.
		/// </summary>
		[Fact]
		public void LeDepotDUnMagasinSeChoisitParSonBouton()
		{
			// Code 0, the depot: out of the licence's count of stores (one).
			_S.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_pays, no_monnaies, no_societe) VALUES (5, 0, 'entrepot', 33, 1, 1)");
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(_S.Ouvrir(typeof(ParamMagasins)));
			ParamMagasinsModif Magasin = (ParamMagasinsModif)Fiche.GetContain();
			Texte(Magasin, "vTextBoxEnseigne", "Boutique du Port");
			Choix(Magasin, "avPays1", "33");
			Choix(Magasin, "avRechercheMonnaie", "1");
			Choix(Magasin, "avRechercheSte", "1");
			// The depot box is ticked before the depot lookup's search button is used.
			Session.Champ<CheckBox>(Magasin, "vCheckBoxCodeDepot").Checked = true;
			RenraLix.AvRechFile Depot = Session.Champ<RenraLix.AvRechFile>(Magasin, "avSimpleMagCodeDepot");
			Depot.vBRecherche.PerformClick();
			Form Selection = null;
			// The selection window is found by its type name among the open forms.
			Assert.True(Session.Attendre(() => (Selection = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "SelectForm")) != null), "pas de fenêtre de sélection " + Session.Journal);
			Browse.Browse Magasins = Session.Champ<Browse.Browse>(Selection, "BSelect");
			// The only store offered is the seeded depot (no_magasin 5, code 0), since the new
			// store is not saved yet.
			Assert.True(Session.Attendre(() => Magasins.Items.Count == 1), "magasins " + Session.Journal);
			Magasins.Selected = 0;
			Session.Champ<Button>(Selection, "vBok").PerformClick();
			// The lookup's text is filled once the OK of the selection window has been handled.
			Assert.True(Session.Attendre(() => Depot.Text != ""), "le dépôt choisi n'est pas lu " + Session.Journal);
			Session.Valider(Fiche);
			// code_depot holds the picked store's key, 5, not its code_magasin, 0.
			Assert.Equal("5", Convert.ToString(_S.Sql("SELECT code_depot FROM magasin WHERE nom = 'boutique du port'")));
		}

		[Fact]
		public void UnGroupeDeMagasinsEstCreeEtRelu()
		{
			// There are two stores to choose from: key 5 "lille" (code 1) and key 6 "nice" (code
			// 2).
			_S.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_pays, no_monnaies, no_societe) VALUES (5, 1, 'lille', 33, 1, 1), (6, 2, 'nice', 33, 1, 1)");
			Form Liste = _S.Ouvrir(typeof(ParamGroupesMagasins));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			ParamGroupesMagasinsModif Groupe = (ParamGroupesMagasinsModif)Fiche.GetContain();
			Texte(Groupe, "schemaTextBoxLibelle", "Nord");
			// The user ticks the store "lille" in the list of stores.
			Browse.Browse Magasins = Session.Champ<Browse.Browse>(Session.Champ<LanveTo.AvMultiMag>(Groupe, "AvMultiMag"), "browseMag");
			Assert.True(Session.Attendre(() => Magasins.Items.Count == 2), "magasins " + Session.Journal);
			// The row to tick is found by its reference value "5" rather than by position, so the
			// order in which the browse lists the stores does not matter.
			Magasins.Items[Enumerable.Range(0, 2).Single(i => Convert.ToString(Magasins.GetChampDeReference(i)) == "5")].data[0].Check = CheckState.Checked;
			Session.Valider(Fiche);

			// The group's label is matched as typed, 'Nord'. The store, seller, bank and brand
			// saves above store their text in lower case.
			string No = Convert.ToString(_S.Sql("SELECT no_groupe_magasins FROM groupe_magasins WHERE libelle = 'Nord'"));
			Assert.NotEqual("", No);
			// Ticking one store gives one link row in magasin_groupe, holding store 5.
			Assert.Equal("5", Convert.ToString(_S.Sql("SELECT no_magasin FROM magasin_groupe WHERE no_groupe_magasins = " + No)));
			Assert.Equal(new[] { "Nord" }, Lignes(Liste, 1, 0));
			Session.Journal.Clear();
			ParamGroupesMagasinsModif Relu = _S.Relire<ParamGroupesMagasinsModif>(No);
			Assert.Equal("Nord", Session.Champ<TextBox>(Relu, "schemaTextBoxLibelle").Text);
			// The reopened window's store control gives back exactly the ticked store key.
			Assert.Equal(new[] { "5" }, Session.Champ<LanveTo.AvMultiMag>(Relu, "AvMultiMag").GetListMags().ToArray());
		}

		[Fact]
		public void UnVendeurEstCreeEtRelu()
		{
			// This seeded seller has code 7, so the next free code is 8.
			_S.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom) VALUES (1, 7, 'martin', 'paul')");
			Form Liste = _S.Ouvrir(typeof(ParamVendeurs));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			ParamVendeursModif Vendeur = (ParamVendeursModif)Fiche.GetContain();
			MelnoBex.VNumericUpDown Code = Session.Champ<MelnoBex.VNumericUpDown>(Vendeur, "vNumericUpDownCodeVendeur");
			// The highest code, 7, plus one gives 8.
			Assert.True(Session.Attendre(() => Code.ValueInt == 8), "code " + Code.ValueInt + " " + Session.Journal);
			Texte(Vendeur, "vTextBoxNom", "Durand");
			Texte(Vendeur, "vTextBoxPrenom", "Julie");
			Choix(Vendeur, "avPays1", "33");
			Session.Valider(Fiche);

			// The row is matched on code 8 and lower-cased names. It also checks the country
			// picked through the lookup.
			Assert.Equal("julie", _S.Sql("SELECT prenom FROM vendeur WHERE code_vendeur = 8 AND nom = 'durand' AND no_pays = 33"));
			// The list now has two rows, the seeded seller and the new one; the new row is found
			// by its code "8".
			Assert.Equal(new[] { "8", "Durand", "Julie" }, Ligne(Liste, 2, "8").Take(3).ToArray());
			string No = Convert.ToString(_S.Sql("SELECT no_vendeur FROM vendeur WHERE code_vendeur = 8"));
			Session.Journal.Clear();
			ParamVendeursModif Relu = _S.Relire<ParamVendeursModif>(No);
			Assert.True(Session.Attendre(() => Session.Champ<TextBox>(Relu, "vTextBoxNom").Text != ""), Session.Journal.ToString());
			Assert.Equal("durand", Session.Champ<TextBox>(Relu, "vTextBoxNom").Text);
			// The code is read back unchanged, not renumbered when the record is reopened.
			Assert.Equal(8, Session.Champ<MelnoBex.VNumericUpDown>(Relu, "vNumericUpDownCodeVendeur").ValueInt);
		}

		[Fact]
		public void UneBanqueEstCreeeEtRelue()
		{
			Form Liste = _S.Ouvrir(typeof(ParamBanque));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			ParamBanqueModif Banque = (ParamBanqueModif)Fiche.GetContain();
			Texte(Banque, "vTextBoxRaisonSociale", "Banque du Port");
			Texte(Banque, "vTextBoxVille", "Brest");
			Choix(Banque, "avPays1", "33");
			Session.Valider(Fiche);

			// The bank is the only row with country 33, and its name is saved in lower case.
			Assert.Equal("banque du port", _S.Sql("SELECT nom FROM banque WHERE no_pays = 33"));
			// The second column is empty because the test fills none of the fields behind it; the
			// last column resolves country 33 to "France".
			Assert.Equal(new[] { "Banque du port", "", "Brest", "France" }, Ligne(Liste, 1, "Banque du port"));
			Session.Journal.Clear();
			// The new bank is the only row in the table, so the key is read without a filter.
			ParamBanqueModif Relue = _S.Relire<ParamBanqueModif>(Convert.ToString(_S.Sql("SELECT no_banque FROM banque")));
			Assert.True(Session.Attendre(() => Session.Champ<TextBox>(Relue, "vTextBoxVille").Text != ""), Session.Journal.ToString());
			Assert.Equal("brest", Session.Champ<TextBox>(Relue, "vTextBoxVille").Text.ToLower());
		}

		[Fact]
		public void UnCompteBancaireEstCreeEtRelu()
		{
			// The account points to this bank, key 4, through the avBanque lookup.
			_S.Sql("INSERT INTO banque (no_banque, nom, no_pays) VALUES (4, 'banque du port', 33)");
			Form Liste = _S.Ouvrir(typeof(ParamCompteBanque));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			ParamCompteBanqueModif Compte = (ParamCompteBanqueModif)Fiche.GetContain();
			Texte(Compte, "vTextBoxNom", "Compte courant");
			Texte(Compte, "vTextBoxCodeGuichet", "00001");
			Texte(Compte, "vTextBoxNumeroCompte", "12345678901");
			Choix(Compte, "avBanque", "4");
			Session.Valider(Fiche);

			// The branch code and account number are kept as text, so the leading zeros of "00001"
			// survive.
			Assert.Equal("00001:12345678901", _S.Sql("SELECT codeguichet || ':' || numerocompte FROM comptebanque WHERE nom = 'compte courant' AND no_banque = 4"));
			// The list shows the bank's name, resolved from key 4, beside the account name.
			Assert.Equal(new[] { "Compte courant", "Banque du port" }, Ligne(Liste, 1, "Compte courant"));
			Session.Journal.Clear();
			ParamCompteBanqueModif Relu = _S.Relire<ParamCompteBanqueModif>(Convert.ToString(_S.Sql("SELECT no_comptebanque FROM comptebanque")));
			RenraLix.AvRechFile Banque = Session.Champ<RenraLix.AvRechFile>(Relu, "avBanque");
			// The lookup shows the bank's name only after it has loaded, so the test waits for
			// non-empty text first.
			Assert.True(Session.Attendre(() => Banque.Text != ""), Session.Journal.ToString());
			Assert.Equal("banque du port", Banque.Text.ToLower());
			Assert.Equal("12345678901", Session.Champ<TextBox>(Relu, "vTextBoxNumeroCompte").Text);
		}

		[Fact]
		public void UneMarqueEstCreeeEtRelue()
		{
			Form Liste = _S.Ouvrir(typeof(ParamMarques));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			ParamMarquesModif Marque = (ParamMarquesModif)Fiche.GetContain();
			Texte(Marque, "vTextMarque", "Voilerie");
			Texte(Marque, "vTextBoxVille", "Lorient");
			Choix(Marque, "avPays1", "33");
			// The association box is unticked before saving.
			Session.Champ<CheckBox>(Marque, "vCheckBoxAsso").Checked = false;
			Session.Valider(Fiche);

			Assert.Equal("lorient", _S.Sql("SELECT ville FROM marque WHERE nom = 'voilerie' AND no_pays = 33"));
			// Only the first three columns are compared; the second is empty because its field is
			// not filled.
			Assert.Equal(new[] { "Voilerie", "", "Lorient" }, Ligne(Liste, 1, "Voilerie").Take(3).ToArray());
			Session.Journal.Clear();
			ParamMarquesModif Relue = _S.Relire<ParamMarquesModif>(Convert.ToString(_S.Sql("SELECT no_marque FROM marque")));
			// The record is read back through the window's NomMarque property rather than through
			// a text box.
			Assert.True(Session.Attendre(() => Relue.NomMarque != ""), Session.Journal.ToString());
			Assert.Equal("voilerie", Relue.NomMarque.ToLower());
		}

		[Fact]
		public void UnPaysEstCreeEtRelu()
		{
			Form Liste = _S.Ouvrir(typeof(ParamPays));
			// Before the creation, the list holds only the country seeded by the constructor.
			Assert.Equal(new[] { "France" }, Lignes(Liste, 1, 0));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			ParamPaysModif Pays = (ParamPaysModif)Fiche.GetContain();
			Texte(Pays, "vTextPays", "Belgique");
			Texte(Pays, "vTextProvince", "Flandre");
			Session.Valider(Fiche);

			Assert.Equal("flandre", Convert.ToString(_S.Sql("SELECT province FROM pays WHERE pays = 'belgique'")).ToLower());
			Assert.Equal(new[] { "Belgique", "Flandre" }, Ligne(Liste, 2, "Belgique").Take(2).ToArray());
			Session.Journal.Clear();
			// The new country is the one whose key is not 33.
			ParamPaysModif Relu = _S.Relire<ParamPaysModif>(Convert.ToString(_S.Sql("SELECT no_pays FROM pays WHERE no_pays <> 33")));
			Assert.True(Session.Attendre(() => Session.Champ<TextBox>(Relu, "vTextPays").Text != ""), Session.Journal.ToString());
			Assert.Equal("belgique", Session.Champ<TextBox>(Relu, "vTextPays").Text.ToLower());
		}

		[Fact]
		public void UneGrilleDeNiveau2EstCreeeEtRelue()
		{
			// Two level-2 values are seeded: 21 "coton" and 22 "lin". Only 22 is added to the
			// grid.
			_S.Sql("INSERT INTO niveau2 (no_niveau2, libelle) VALUES (21, 'coton'), (22, 'lin')");
			Form Liste = _S.Ouvrir(typeof(GrilleNiveau2));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			SaisieGrilleNiveau Grille = (SaisieGrilleNiveau)Fiche.GetContain();
			// The list hands its level to the record window (BrowseContext).
			Assert.Equal(GrilleNiveau.TypeGrille.Niveau2, Grille.Grille);
			Texte(Grille, "schemaTextBox1", "Matieres");
			// The user picks "lin" and adds it with the + button.
			Choix(Grille, "avRechFile1", "22");
			Session.Champ<Button>(Grille, "vPlus").PerformClick();
			Session.Valider(Fiche);

			// The grid's label is saved in lower case, 'matieres'.
			string No = Convert.ToString(_S.Sql("SELECT no_grilleniveau2 FROM grilleniveau2 WHERE libelle = 'matieres'"));
			Assert.NotEqual("", No);
			// One link row ties the grid to level-2 value 22.
			Assert.Equal("22", Convert.ToString(_S.Sql("SELECT no_niveau2 FROM liengrilleniveau2 WHERE no_grilleniveau2 = " + No)));
			Assert.Equal(new[] { "Matieres" }, Lignes(Liste, 1, 0));
			SaisieGrilleNiveau Relue = new SaisieGrilleNiveau();
			// This record window is built by hand rather than with Relire. It is owned by the main
			// window, and its level is set before LoadData as the list sets it on creation.
			ObnoTor.VForm Fenetre = Relue.CreateRecordWindow(_S.Principale);
			Fenetre.Owner = _S.Principale;
			Relue.SetBrowseContext(GrilleNiveau.TypeGrille.Niveau2);
			Relue.LoadData(No);
			BListView Niveaux = Session.Champ<BListView>(Relue, "browseGrilleNiveau1");
			// The reopened grid lists the single linked value.
			Assert.True(Session.Attendre(() => Niveaux.Items.Count == 1), "niveaux " + Session.Journal);
			Assert.Equal("matieres", Session.Champ<TextBox>(Relue, "schemaTextBox1").Text.ToLower());
		}

		/// <summary>
		/// The label designer (EtiquetteDesigner) as the label template's record window opens it:
		/// the "Etiquettes" list (menu), Modifier on the template, its first label button; the
		/// designer shows the template's label, takes the highest model as its test article, and
		/// "Tester" previews a test sheet (VPreviewWindow), whose pages render to a PDF.
		/// </summary>
		[Fact]
		public void LeConcepteurOuvreUnModeleEtLePrevisualise()
		{
			// The test article is article 90: model 9 "polo rouge", criterion "rouge", size "m".
			_S.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (3, 'm', 1)");
			_S.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (9, 'p9', 'polo rouge')");
			_S.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (9, 9, 'rouge')");
			_S.Sql("INSERT INTO article (no_article, no_critmod, no_libtaille) VALUES (90, 9, 3)");
			// The report bricks that ship (db/mr_element.sql): the model's name that the label prints,
			// and the two currency symbols that an article sheet always reads (075 PlancheEtiquettes).
			_S.Sql(System.IO.File.ReadAllText(System.IO.Path.Combine(LienSGBDM.Tests.ServeurDeTest.Racine, "db/mr_element.sql")));
			VReport.Etiquette.Etiquettes Modele = new VReport.Etiquette.Etiquettes();
			// The label is 50 wide, which the designer later shows in vTailleW.
			Modele.Normal.EtiquetteSize = new System.Drawing.SizeF(50, 30);
			VReport.Etiquette.EtiquetteField Champ = new VReport.Etiquette.EtiquetteField();
			Champ.Name = "Promo";
			Champ.Bounds = new System.Drawing.RectangleF(2, 2, 40, 10);
			// These identifiers bind the field to the model-name brick loaded from mr_element.sql;
			// the preview checks "polo rouge" through this field.
			Champ.FieldUID = "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}";
			Champ.FieldUIDLibs = "{839b52a3-f601-4232-8675-25fe31f89590}";
			Modele.Normal.AddField(Champ);
			// Two templates are seeded. Row 1 "prix" has type 0 and the serialised model, with
			// quotes doubled for the SQL literal. Row 2 "tickets" has type 1 and an empty
			// definition.
			_S.Sql("INSERT INTO etiquette (no_etiquette, libelle, xml_def, typeetiquette) VALUES (1, 'prix', '" + Modele.ToXml().Replace("'", "''") + "', 0), (2, 'tickets', '', 1)");

			// The program shows its warnings too in windows when its settings ask it to.
			string Avertissements = "";
			// Warnings are collected from here until the handler is removed before the final
			// check.
			logger.LogMsgEventHandler Avertir = delegate (logger.LogEntry e) { Avertissements += e.ExMessage + "\n"; };
			logger.RensarenLogs.logs.NewLogWarning += Avertir;

			Form Liste = _S.Ouvrir(typeof(ParamEtiquettes));
			Browse.Browse b = Session.Champ<Browse.Browse>(Liste, "browse");
			// Both seeded templates must be listed before a row is selected.
			Assert.True(Session.Attendre(() => b.Items.Count == 2), "modèles " + Session.Journal);
			// A customer template's "Mailing" opens the designer on the mailing sheet, an article template's "Solde" on the markdown sheet.
			b.Selected = 1;
			IBrowseRecordFormTemplateContainer Client = _S.Creer(Liste, "vButtonModify");
			// The third label button of the type-1 template opens the designer on the Mailing
			// sheet.
			Session.Champ<Button>(Client.GetContain(), "buttonEtq3").PerformClick();
			Etiquettes.EtiquetteDesigner Concepteur = null;
			Assert.True(Session.Attendre(() => (Concepteur = Application.OpenForms.OfType<Etiquettes.EtiquetteDesigner>().FirstOrDefault(f => f.Visible && f.TypeEtiquette == EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche.Mailing)) != null), "Mailing " + Session.Journal);
			// The designer and its record window are closed before the first template is selected.
			Concepteur.Close();
			((Form)Client).Close();
			b.Selected = 0;
			// The Modify button is waited for again, because it is usable only once the new
			// selection is taken.
			Assert.True(Session.Attendre(() => Session.Champ<Button>(Liste, "vButtonModify").Enabled), "liste " + Session.Journal);
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste, "vButtonModify");
			ParamEtiquettesModif Etiquette = (ParamEtiquettesModif)Fiche.GetContain();
			Button Normal = Session.Champ<Button>(Etiquette, "buttonEtq1");
			Assert.True(Session.Attendre(() => Normal.Visible), "bouton " + Session.Journal);
			// The second label button opens the designer on the Solde sheet.
			Session.Champ<Button>(Etiquette, "buttonEtq2").PerformClick();
			Assert.True(Session.Attendre(() => (Concepteur = Application.OpenForms.OfType<Etiquettes.EtiquetteDesigner>().FirstOrDefault(f => f.Visible && f.TypeEtiquette == EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche.Solde)) != null), "Solde " + Session.Journal);
			// Closed once its test article is read and its example computed (a read that ends in a closed
			// window fails under Mono; the example's labels read as it closes are cancelled and logged).
			Etiquettes.EtiquetteDesigner Solde = Concepteur;
			Assert.True(Session.Attendre(() => Session.Champ<Button>(Solde, "vButton3").Enabled && Session.Champ<System.Collections.Generic.List<object>>(Solde, "_Traitements").Count == 0), "pas d'article soldé de test " + Session.Journal);
			Concepteur.Close();
			// The first label button opens the designer on the Article sheet, the one checked
			// below.
			Normal.PerformClick();

			Assert.True(Session.Attendre(() => (Concepteur = Application.OpenForms.OfType<Etiquettes.EtiquetteDesigner>().FirstOrDefault(f => f.Visible && f.TypeEtiquette == EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche.Article)) != null), "le concepteur ne s'ouvre pas " + Session.Journal);
			// The designer holds the template's single field, "Promo", and draws it as one object.
			Assert.Equal(new[] { "Promo" }, Concepteur.FormatEtiquette.Fields.Select(f => f.Name).ToArray());
			Assert.Equal("50", Session.Champ<TextBox>(Concepteur, "vTailleW").Text);
			DesignProgress.ObjectDesigner Dessin = Session.Champ<DesignProgress.ObjectDesigner>(Concepteur, "objectDesigner1");
			Assert.Single(Dessin.Objects);
			// The designer draws the label (its Rendering handler) on the canvas.
			string Erreur = "";
			// Exceptions raised while painting reach Application.ThreadException rather than the
			// test. They are collected during the synchronous Refresh, and the handler is removed
			// right after.
			System.Threading.ThreadExceptionEventHandler Gestionnaire = delegate (object o, System.Threading.ThreadExceptionEventArgs e) { Erreur += e.Exception.ToString(); };
			Application.ThreadException += Gestionnaire;
			Dessin.Refresh();
			Application.ThreadException -= Gestionnaire;
			Assert.True(Erreur == "", Erreur);

			// The test article is found (the highest model, its first size): "Tester" is enabled.
			Button Tester = Session.Champ<Button>(Concepteur, "vButton3");
			// Tester becomes enabled once the test article is found.
			Assert.True(Session.Attendre(() => Tester.Enabled), "pas d'article de test " + Session.Journal);
			Tester.PerformClick();
			// The preview opens in a session of its own (WindowsManager.Open without parent).
			Assert.True(Session.Attendre(() => ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Length == 1), "pas d'aperçu " + Session.Journal);
			LienSGBDM.Impressions.VPreviewWindow Apercu = (LienSGBDM.Impressions.VPreviewWindow)ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Single();
			// The preview is identified by its title as the test sheet.
			Assert.Equal("Planche d'étiquettes de test", Apercu.Text);
			VReport.Formaters.PrintableFormater Planche = Session.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1").Formater;
			// The sheet holds the label of the test article, 50 times (the quantity "Tester" asks).
			// The sheet is read from its first label: the preview's pages may have read it already.
			VReport.Etiquette.PlancheEtiquettesDataSet Feuille = (VReport.Etiquette.PlancheEtiquettesDataSet)Planche.BaseDataSet;
			Feuille.Rewind();
			VReport.Etiquette.PlancheEtiquettesDataSet.CoupleEtiquetteData Lue = Feuille.Read();
			// The first label carries the quantity of 50.
			Assert.Equal(50, Lue.Data.Qty);
			// The field bound to the model-name brick gives the test article's model, "polo
			// rouge".
			Assert.Contains("polo rouge", Convert.ToString(Lue.Data.GetData(Lue.Etiquette.Fields[0].ID)).ToLower());
			using (System.IO.MemoryStream Pdf = new System.IO.MemoryStream())
			{
				// The sheet renders to memory, and the output must start with "%PDF", the header
				// of every PDF file.
				new VReport.Renderer.PDF(Planche).Render(new TemplateObjet.ProgressTraitment(), Pdf);
				Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(Pdf.ToArray(), 0, 4));
			}
			Apercu.Close();

			// The field's "Libellé" list names the label queries of its brick; "Changer la donnée"
			// lists the bricks by name, with none of the sheet's own elements the example computed on;
			// a price chosen there may carry a currency symbol.
			Assert.True(Session.Attendre(() => !Session.Champ<VReport.Etiquette.EtiquetteData>(Concepteur, "_DatasMapping").IsNone), "pas d'exemple " + Session.Journal);
			// The second tab is selected and then the first field in its list, so that the field's
			// settings panel shows it.
			Session.Champ<TabControl>(Concepteur, "vTabControl1").SelectedIndex = 1;
			Session.Champ<BListView>(Concepteur, "listeAvecBouton1").Selected = 0;
			Etiquettes.FieldEtiquetteConfig Config = Session.Champ<Etiquettes.FieldEtiquetteConfig>(Concepteur, "fieldEtiquetteConfig1");
			// The Libellé list offers three choices: code, label, and both.
			Assert.Equal(new[] { "Code", "Libellé", "Code et libellé" }, Session.Champ<ComboBox>(Config, "vComboBoxLib").Items.Cast<object>().Select(o => o.ToString()).ToArray());
			Session.Champ<Button>(Config, "vButton1").PerformClick();
			MReportDesigner.UI.Manager.SelectElements Choix = null;
			Assert.True(Session.Attendre(() => (Choix = Application.OpenForms.OfType<MReportDesigner.UI.Manager.SelectElements>().FirstOrDefault()) != null), "pas de liste des éléments " + Session.Journal);
			ListBox Elements = Session.Champ<ListBox>(Choix, "vListBoxElements");
			string[] Briques = Elements.Items.Cast<object>().Select(o => o.ToString()).ToArray();
			// The element list names the bricks, including the currency brick, and none of its
			// names is empty.
			Assert.Contains("Monnaie", Briques);
			Assert.DoesNotContain(Briques, string.IsNullOrEmpty);
			Elements.SelectedIndex = Array.IndexOf(Briques, "PV");
			Session.Champ<Button>(Choix, "vButtonOK").PerformClick();
			Assert.Equal("PV", Concepteur.FormatEtiquette.Fields[0].Name);
			// Once the field is bound to the price, the currency-symbol combo is enabled.
			Assert.True(Session.Champ<Control>(Config, "avComboBoxEnumMoney").Enabled);
			logger.RensarenLogs.logs.NewLogWarning -= Avertir;
			// The whole scenario must leave no logged error and no warning.
			Assert.True(Session.Journal.Length == 0 && Avertissements == "", Session.Journal + Avertissements);
		}

		/// <summary>
		/// The label designer's example is the label of its test article (the highest model, M002),
		/// not that of another priced article: the sheet it reads its first line from keeps the
		/// test article alone, its price too.
		/// </summary>
		[Fact]
		public void LExempleDuConcepteurEstLArticleDeTest()
		{
			// Two models each have one article, priced 35 for "pull" (m001) and 59 for "gilet
			// torsade" (m002) in the same price list. This lets the test tell which article the
			// example used.
			_S.Sql(@"INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (3, 's', 1);
INSERT INTO modele (no_modele, code_modele, libelle) VALUES (1, 'm001', 'pull'), (2, 'm002', 'gilet torsade');
INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (1, 1, 'gris'), (2, 2, 'bleu');
INSERT INTO article (no_article, no_critmod, no_libtaille) VALUES (1, 1, 3), (2, 2, 3);
INSERT INTO tarification (no_tarification, libelle) VALUES (1, 'base');
INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 1, 1, 35), (2, 1, 2, 59);");
			_S.Sql(System.IO.File.ReadAllText(System.IO.Path.Combine(LienSGBDM.Tests.ServeurDeTest.Racine, "db/mr_element.sql")));
			// The model's name and its price (PV).
			VReport.Etiquette.Etiquettes Modele = new VReport.Etiquette.Etiquettes();
			Modele.Normal.AddField(new VReport.Etiquette.EtiquetteField() { FieldUID = "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", FieldUIDLibs = "{839b52a3-f601-4232-8675-25fe31f89590}", Bounds = new System.Drawing.RectangleF(2, 2, 40, 10) });
			Modele.Normal.AddField(new VReport.Etiquette.EtiquetteField() { FieldUID = "{9b4351b5-cd33-4393-8609-673e84c6427e}", Bounds = new System.Drawing.RectangleF(2, 14, 40, 10) });
			// This is the single template, so the list's Modify button acts on it.
			_S.Sql("INSERT INTO etiquette (no_etiquette, libelle, xml_def, typeetiquette) VALUES (1, 'prix', '" + Modele.ToXml().Replace("'", "''") + "', 0)");

			Form Liste = _S.Ouvrir(typeof(ParamEtiquettes));
			Assert.True(Session.Attendre(() => Session.Champ<Button>(Liste, "vButtonModify").Enabled), "liste " + Session.Journal);
			Button Normal = Session.Champ<Button>(_S.Creer(Liste, "vButtonModify").GetContain(), "buttonEtq1");
			Assert.True(Session.Attendre(() => Normal.Visible), "bouton " + Session.Journal);
			Normal.PerformClick();
			Etiquettes.EtiquetteDesigner Concepteur = null;
			Assert.True(Session.Attendre(() => (Concepteur = Application.OpenForms.OfType<Etiquettes.EtiquetteDesigner>().FirstOrDefault(f => f.Visible)) != null), "le concepteur ne s'ouvre pas " + Session.Journal);
			// The example is read only once it is computed and no read is pending, so it cannot
			// come from a half-finished load.
			Assert.True(Session.Attendre(() => !Session.Champ<VReport.Etiquette.EtiquetteData>(Concepteur, "_DatasMapping").IsNone && Session.Champ<System.Collections.Generic.List<object>>(Concepteur, "_Traitements").Count == 0), "pas d'exemple " + Session.Journal);
			VReport.Etiquette.EtiquetteData Exemple = Session.Champ<VReport.Etiquette.EtiquetteData>(Concepteur, "_DatasMapping");
			// Model 2, the highest, gives "gilet torsade", not model 1's "pull".
			Assert.Contains("gilet torsade", Convert.ToString(Exemple.GetData(Concepteur.FormatEtiquette.Fields[0].ID)).ToLower());
			// The price field gives 59, article 2's price, not article 1's 35.
			Assert.StartsWith("59", Convert.ToString(Exemple.GetData(Concepteur.FormatEtiquette.Fields[1].ID)));
		}
	}
}
