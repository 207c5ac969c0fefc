using System;
using System.Linq;
using System.Windows.Forms;
using Clients;
using JaldaNex;
using ObnoTor;
using Plugins.Tests;
using Xunit;

namespace Clients.Tests
{
	/// <summary>
	/// 034 Clients in the client: the customer records (Clients|Fiche clients) behind the login,
	/// on rows the tests put in.
	/// </summary>
	public class FichesClientsTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PlugInfos));

		public FichesClientsTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'NORD', 1)");
			_P.Sql("INSERT INTO adresses (no_adresses, no_membre, adresse1, code_postal, ville) VALUES (10, 1, '3 rue haute', '59000', 'lille')");
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses) VALUES (1, 1, 10)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, chef, memo) VALUES (1, 1, 'DUPONT', 'jean', true, 'fidèle'), (2, 1, 'DUPONT', 'marie', false, '')");
		}

		public void Dispose()
		{
			_P.Dispose();
			_Geocodage.Dispose();
		}

		readonly Stubs.GeocodeServer _Geocodage = new Stubs.GeocodeServer();

		/// <summary>A card type (discount card) whose number the new customers' cards take (set after the login).</summary>
		void TypeCarte()
		{
			string Xml = new GestionBase.Carte.SerialiseurOption(new GestionBase.Carte.TRemise()).ToXml().Replace("'", "''");
			_P.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (5, 'remise', '" + Xml + "')");
		}

		/// <summary>
		/// The settings of new customers: card type 5 (ParamsCarteDefaut), handed to the plug-ins
		/// as the settings window does when they change (ApplyOptions).
		/// </summary>
		static void Parametres()
		{
			Parametre.CurrentUser.Params["ParamsCarteDefaut"] = "5";
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
		}

		/// <summary>The store of a new customer (the test's session token names none), read by its lookup.</summary>
		static void Magasin(ClientsModif C)
		{
			RenraLix.AvRecherche M = Poste.Champ<RenraLix.AvRecherche>(C, "avRechercheMagasin");
			M.Choix = "1";
			Assert.True(Poste.Attendre(() => M.Text != ""), "the store is not read " + Poste.Journal);
		}

		/// <summary>Clicks a button of a window and returns the record window it opens.</summary>
		static Form Fiche(Control Liste, string Bouton)
		{
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, Bouton).PerformClick();
			Form F = null;
			Assert.True(Poste.Attendre(() => (F = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "the record does not open " + Poste.Journal);
			return F;
		}

		/// <summary>Modifier on the customer listed: his record (ClientsModif).</summary>
		static Form Modifier(ListeClients L)
		{
			Browse.Browse B = Poste.Champ<Browse.Browse>(L, "browse1");
			Assert.True(Poste.Attendre(() => B.Items.Count == 1), "the customer is not listed " + Poste.Journal);
			B.Selected = 0;
			return Fiche(L, "vButtonModify");
		}

		/// <summary>OK on a record window; waits for it to close (written through the server).</summary>
		static void Valider(Form F)
		{
			Listes.IBrowseRecordFormTemplate Contenu = ((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			Poste.Champ<Button>(F, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => F.IsDisposed || !F.Visible), "the record does not close " + Poste.Journal);
			Assert.True(Contenu.GetIfRecordValidated(), "not validated " + Poste.Journal);
		}

		/// <summary>
		/// Clients|Fiche clients is hidden before the login and shown behind it with the right to
		/// read the customers; ListeClients lists the heads of family with their address.
		/// </summary>
		[Fact]
		public void LaListeDesClientsMontreLesChefsDeFamille()
		{
			MelnoBex.VBaseMenuItem Item = _P.Item(typeof(ListeClients));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
			Assert.True(Item.Visible);

			ListeClients F = _P.Ouvrir<ListeClients>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "the customer is not listed " + Poste.Journal);
			Assert.Equal("1", Convert.ToString(L.GetChampDeReference(0)));
		}

		/// <summary>
		/// A customer created from the list (Créer -> ClientsModif): a postcode and city written
		/// without a space are refused (check of the postcode/city field); "59100 roubaix" is
		/// accepted, the customer, his family, address and loyalty card are written, and the
		/// postcode/city, new to the base, is located by the geocoding service (076, stand-in
		/// stubs/GeocodeServer) to be added to code_postal. Before it is written, its vouchers, cards
		/// and internal cards tabs list nothing, with no error (it has no number yet).
		/// </summary>
		[Fact]
		public void UnClientCreeAjouteSonCodePostalGeolocalise()
		{
			TypeCarte();
			// The default country and price list of the settings (16384).
			_P.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (16384, 'france', 'fr-FR')");
			_P.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			_Geocodage.Ajouter("59100", "roubaix", 50.69m, 3.17m);
			norteRo.GeoLocalisation.GeoLocalisation.AdresseService = _Geocodage.Adresse;
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres, CSTRights.Client_ReadCarte, CSTRights.Bons_Read, CSTRights.Params_ReadCartePaie));
			Parametres();
			ListeClients L = _P.Ouvrir<ListeClients>();

			Form F = Fiche(L, "vButtonCreate");
			ClientsModif C = (ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			Assert.True(Poste.Attendre(() => Poste.Champ<RenraLix.AvRechFile>(C, "avRechFileCarte").Choix == "5"), "the new record is not prepared " + Poste.Journal);
			ObnoTor.FormFlottante.ConteneurTabForm Onglets = Poste.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(C, "vTabFormConteneur");
			foreach (Type T in new[] { typeof(ListeBons), typeof(ListeCartes), typeof(ListeCarteInterne) })
			{
				ObnoTor.FormFlottante.TabForm Tab = null;
				Assert.True(Poste.Attendre(() => (Tab = Onglets.TabForms.FirstOrDefault(t => t.GetType() == T)) != null && Tab.TabPageInsert != null), T.Name + " is not docked");
				Onglets.SelectedTab = Tab.TabPageInsert;
				Poste.Attendre(() => Poste.Journal.Length > 0, 2000);
				Assert.True(Poste.Journal.Length == 0 && Poste.Champ<Listes.BListView>(Tab, "browse").Items.Count == 0, T.Name + " " + Poste.Journal);
			}
			Poste.Champ<MelnoBex.VTextBox>(C, "vTextBoxNom").Text = "MARTIN";
			Poste.Champ<MelnoBex.VTextBox>(C, "vTextBoxPrenom").Text = "paul";
			Magasin(C);
			RenraLix.AvRechFile CpVille = Poste.Champ<RenraLix.AvRechFile>(C, "avRechFileCPVille");
			CpVille.Text = "59100roubaix";
			Poste.Champ<Button>(F, "vButtonOk").PerformClick();
			Assert.True(F.Visible, "a postcode/city without a space is accepted");

			CpVille.Text = "59100 roubaix";
			RenraLix.AvRecherche Pays = Poste.Champ<RenraLix.AvRecherche>(C, "avPays1");
			Assert.True(Poste.Attendre(() => Pays.Text != ""), "the country is not read " + Poste.Journal);
			Valider(F);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT count(*) FROM membre WHERE nom = 'martin'")) == "1"), "the customer is not written " + Poste.Journal);
			Assert.Equal("roubaix", Convert.ToString(_P.Sql("SELECT a.ville FROM membre AS m JOIN familleclient AS f ON (f.no_familleclient = m.no_familleclient) JOIN adresses AS a ON (a.no_adresses = f.no_adresses) WHERE m.nom = 'martin'")));
			Assert.Equal("5", Convert.ToString(_P.Sql("SELECT c.no_typecarte FROM carte AS c JOIN membre AS m ON (m.no_membre = c.no_membre) WHERE m.nom = 'martin'")));
			// The new postcode/city is located through the geocoding service (its row is then added to
			// code_postal by a task of the record window, which may be closed before it ends).
			Assert.True(Poste.Attendre(() => _Geocodage.Adresses.Contains("59100 ,roubaix France")), "the postcode/city is not located " + string.Join(";", _Geocodage.Adresses) + Poste.Journal);
		}

		/// <summary>
		/// The tabs 034 adds to the customer record (ClientsModif opened by Modifier from the
		/// list): each one, once selected, lists the customer's rows: the other members of his
		/// family, his account movements and purchases (read live through the server), his cards,
		/// internal cards, memo, addresses, vouchers and invoices. An internal card, vouchers and a
		/// member made from its tabs are written for him (the member not as head of the family) and
		/// listed there, the card with its barcode.
		/// </summary>
		[Fact]
		public void LesOngletsDeLaFicheClientListentSesLignes()
		{
			TypeCarte();
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOC')");
			_P.Sql("UPDATE magasin SET no_societe = 1");
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (70, '2999990000017', 0), (80, '2000000000080', 0)");
			_P.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte, n_point) VALUES (7, 1, 5, 12)");
			_P.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (70, 7)");
			GestionBase.ClassWrite.OptionCPXml Options = new GestionBase.ClassWrite.OptionCPXml();
			Options.OptionCP.ValeurMax = false;
			_P.Sql("INSERT INTO cp_param (no_cp_param, libelle, paramobject) VALUES (3, 'cadeau', '" + Options.ToXml().Replace("'", "''") + "')");
			_P.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			_P.Sql("UPDATE membre SET no_tarification = 16384");
			_P.Sql("INSERT INTO cp_carte (no_cp_carte, no_cp_param, code, valeur, no_membre) VALUES (9, 3, 'CP9', 50, 1)");
			_P.Sql("INSERT INTO bon (no_bon, no_code, no_membre, montant, libelle, date_emis) VALUES (8, 80, 1, 20, 'avoir', now())");
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, now())");
			_P.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, no_carte, n_debit, libelle) VALUES (11, 1, 7, 4, 'ticket 4')");
			_P.Sql("INSERT INTO compte (no_compte, no_membre, date_vte, rg, no_magasin, type_reg) VALUES (12, 1, now(), 30, 1, 1)");
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres, CSTRights.Client_ReadCompte, CSTRights.Client_ReadAchats,
				CSTRights.Client_ReadCarte, CSTRights.Client_WriteCarte, CSTRights.Params_ReadCartePaie, CSTRights.Params_WriteCartePaie, CSTRights.Client_ReadMemo,
				CSTRights.Bons_Read, CSTRights.Bons_Write, CSTRights.Client_Factures));
			Parametres();
			Form F = Modifier(_P.Ouvrir<ListeClients>());
			ClientsModif C = (ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			ObnoTor.FormFlottante.ConteneurTabForm Onglets = Poste.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(C, "vTabFormConteneur");
			Assert.True(Poste.Attendre(() => Onglets.TabForms.Count() == 8), "the tabs are not added " + Onglets.TabForms.Count());

			Func<Type, ObnoTor.FormFlottante.TabForm> Onglet = delegate (Type T)
			{
				ObnoTor.FormFlottante.TabForm Tab = Onglets.TabForms.Single(t => t.GetType() == T);
				Assert.True(Poste.Attendre(() => Tab.TabPageInsert != null), T.Name + " is not docked");
				Onglets.SelectedTab = Tab.TabPageInsert;
				return Tab;
			};
			Func<Type, string, int, bool> Liste = (T, Nom, N) => Poste.Attendre(() => Poste.Champ<Listes.BListView>(Onglet(T), Nom).Items.Count == N);
			Assert.True(Liste(typeof(ListeMembres), "browseMembres", 1), "members " + Poste.Journal);
			Assert.True(Liste(typeof(ListeCartes), "browse", 1), "cards " + Poste.Journal);
			Assert.True(Liste(typeof(ListeCarteInterne), "browse", 1), "internal cards " + Poste.Journal);
			Assert.True(Liste(typeof(ListeBons), "browse", 1), "vouchers " + Poste.Journal);
			Assert.True(Liste(typeof(ListeFactures), "browseFactures", 1), "invoices " + Poste.Journal);
			// (the invoice's register shows as its number)
			Browse.BrowseColumnHeader Caisse = Poste.Champ<Browse.BrowseColumnHeader>(Onglet(typeof(ListeFactures)), "bCaisse");
			Assert.Equal("1", Poste.Champ<Listes.BListView>(Onglet(typeof(ListeFactures)), "browseFactures").Items[0].data[Caisse.Index].formatText(Caisse));
			Listes.BListView Adresses = Poste.Champ<Listes.BListView>(Poste.Champ<TabForms.BrowseAdresses>(Onglet(typeof(ListeAdresses)), "browseAdresses1"), "browse1");
			Assert.True(Poste.Attendre(() => Adresses.Items.Count == 1), "addresses " + Poste.Journal);
			Assert.True(Liste(typeof(ListeComptesAchats), "browseComptes", 1), "accounts " + Poste.Journal);
			Assert.Equal("fidèle", Poste.Champ<MelnoBex.VTextBox>(Onglet(typeof(ListeMemo)), "vTextBox1").Text);

			Form Fenetre = Fiche(Onglet(typeof(ListeCarteInterne)), "vButtonCreer");
			Control Carte = (Control)((Listes.IBrowseRecordFormTemplateContainer)Fenetre).GetContain();
			RenraLix.AvRechFile Type = Poste.Champ<RenraLix.AvRechFile>(Carte, "avRechTypeCarte");
			Type.Choix = "3";
			Poste.Gestionnaire(Carte, "avRechTypeCarte_DataValidated", Type, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Poste.Champ<object>(Carte, "_CP_Param") != null), "card type " + Poste.Journal);
			Valider(Fenetre);
			Assert.True(Liste(typeof(ListeCarteInterne), "browse", 2), "new internal card " + Poste.Journal);
			string Code = Convert.ToString(_P.Sql("SELECT cd.code FROM cp_carte AS cp JOIN code AS cd ON (cd.no_code = cp.no_code) WHERE cp.no_membre = 1"));
			Listes.BListView Cartes = Poste.Champ<Listes.BListView>(Onglet(typeof(ListeCarteInterne)), "browse");
			Assert.Contains(Code, Enumerable.Range(0, 2).Select(i => Convert.ToString(Cartes.Items[i].data[0].Donnee)));

			Poste.Champ<Button>(Onglet(typeof(ListeBons)), "vButtonCreer").PerformClick();
			Form Bons = Poste.Fenetre<Form>(f => f.GetType().Name == "CreationBons");
			Poste.Champ<MelnoBex.VNumericUpDown>(Bons, "vMontant").Value = 15;
			Poste.Champ<MelnoBex.AvComboBoxEnum>(Bons, "vtypeBon").SelectedItem = RepCommon.TType_Bon.BonCadeaux;
			Poste.Champ<TextBox>(Bons, "vlibelle").Text = "cadeau";
			RenraLix.AvRechFile Client = Poste.Champ<RenraLix.AvRechFile>(Bons, "vClient");
			Assert.True(Poste.Attendre(() => Client.Text != ""), "the voucher's customer " + Client.Choix + Poste.Journal);
			Poste.Champ<Button>(Bons, "vOk").PerformClick();
			Assert.True(Liste(typeof(ListeBons), "browse", 2), "new voucher " + Poste.Journal);

			Fenetre = Fiche(Onglet(typeof(ListeMembres)), "vButtonCreateMembre");
			MembreModif M = (MembreModif)((Listes.IBrowseRecordFormTemplateContainer)Fenetre).GetContain();
			RenraLix.AvRecherche Tarif = Poste.Champ<RenraLix.AvRecherche>(M, "avRechercheTarification");
			RenraLix.AvRechFile CarteDefaut = Poste.Champ<RenraLix.AvRechFile>(M, "avRechFileCarte");
			Assert.True(Poste.Attendre(() => Tarif.Text != "" && CarteDefaut.Text != ""), "the new member is not prepared " + Poste.Journal);
			Poste.Champ<LienSGBDM.UIs.SchemaTextBox>(M, "vTextBoxNom").Text = "DUPONT";
			Poste.Champ<LienSGBDM.UIs.SchemaTextBox>(M, "vTextBoxPrenom").Text = "lucie";
			Valider(Fenetre);
			Assert.True(Liste(typeof(ListeMembres), "browseMembres", 2), "new member " + Poste.Journal);
			Assert.Equal("1 false", Convert.ToString(_P.Sql("SELECT no_familleclient || ' ' || chef FROM membre WHERE prenom = 'lucie'")));
		}

		/// <summary>
		/// A barcode added to the customer's card from his record (Cartes tab → Modifier → Créer a
		/// code in ModifCarte) stays linked to the card once the record, changed, is validated after
		/// it.
		/// </summary>
		[Fact]
		public void UnCodeAjouteALaCarteDepuisLaFicheResteLie()
		{
			TypeCarte();
			_P.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (16384, 'france', 'fr-FR')");
			_P.Sql("UPDATE adresses SET no_pays = 16384");
			_P.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			_P.Sql("UPDATE membre SET no_tarification = 16384");
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (70, '2900030000019', 17)");
			_P.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte) VALUES (7, 1, 5)");
			_P.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (70, 7)");
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres, CSTRights.Client_ReadCarte, CSTRights.Client_WriteCarte));
			Parametres();
			Form F = Modifier(_P.Ouvrir<ListeClients>());
			ClientsModif C = (ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			ObnoTor.FormFlottante.ConteneurTabForm Onglets = Poste.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(C, "vTabFormConteneur");
			ObnoTor.FormFlottante.TabForm Tab = null;
			Assert.True(Poste.Attendre(() => (Tab = Onglets.TabForms.FirstOrDefault(t => t is ListeCartes)) != null && Tab.TabPageInsert != null), "the cards tab is not docked");
			Onglets.SelectedTab = Tab.TabPageInsert;
			Browse.Browse Cartes = Poste.Champ<Browse.Browse>(Tab, "browse");
			Assert.True(Poste.Attendre(() => Cartes.Items.Count == 1), "cards " + Poste.Journal);
			Cartes.Selected = 0;

			Form Fenetre = Fiche(Tab, "vButtonModifier");
			Control Carte = (Control)((Listes.IBrowseRecordFormTemplateContainer)Fenetre).GetContain();
			Listes.BListView Codes = Poste.Champ<Listes.BListView>(Carte, "BTWCode");
			Assert.True(Poste.Attendre(() => Codes.Items.Count == 1), "the card's code " + Poste.Journal);
			Form Code = Fiche(Carte, "vBCreer");
			Poste.Champ<LienSGBDM.UIs.SchemaTextBox>((Control)((Listes.IBrowseRecordFormTemplateContainer)Code).GetContain(), "vTextBox1").Text = "2500000000010";
			Valider(Code);
			Assert.True(Poste.Attendre(() => Codes.Items.Count == 2), "the added code " + Poste.Journal);
			Valider(Fenetre);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT count(*) FROM codecarte WHERE no_carte = 7")) == "2"), "the code is not linked " + Poste.Journal);

			Poste.Champ<MelnoBex.VTextBox>(C, "vTextBoxPrenom").Text = "marc";
			Valider(F);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT prenom FROM membre WHERE no_membre = 1")) == "marc"), "the customer is not written " + Poste.Journal);
			Assert.Equal("2500000000010", Convert.ToString(_P.Sql("SELECT cd.code FROM codecarte AS cc JOIN code AS cd ON (cd.no_code = cc.no_code) WHERE cc.no_carte = 7 AND cd.no_code <> 70")));
		}

		/// <summary>
		/// The till hook PluginCodeClient: an EAN-13 loyalty card of the configured prefix (299999)
		/// that nothing in the base carries, scanned in the barcode box (067 ControlCode), opens a
		/// new customer record (ClientsModif) for that card; once it is validated the box gets the
		/// new customer, whose card carries the scanned code.
		/// </summary>
		[Fact]
		public void UneCarteInconnueScanneeCreeLeClient()
		{
			TypeCarte();
			_P.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (16384, 'france', 'fr-FR')");
			_P.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
			Parametres();
			string Corps = "29999900001";
			string Code = Corps + TemplateObjet.API.Ean13.CalCulKey(Corps);

			ObnoTor.VForm Caisse = new ObnoTor.VForm();
			LectureCodeBarres.ControlCode Boite = new LectureCodeBarres.ControlCode();
			System.Collections.Generic.List<LectureCodeBarres.QueVeuxTu.RetourRecherche> Choix = new System.Collections.Generic.List<LectureCodeBarres.QueVeuxTu.RetourRecherche>();
			Boite.EvRechercheTerminee += delegate (object sender, LectureCodeBarres.EventArgsSelect e) { Choix.Add(e.Parametre); };
			Caisse.Controls.Add(Boite);
			Caisse.Controls.Add(new MelnoBex.VTextBox { TabIndex = 1 });
			Caisse.Show();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Boite.Focus();
			Boite.Text = "0" + Code;
			// Tab after the scanned code starts the box's search (the scanner types it).
			Message m = Message.Create(Boite.Handle, 0x100, (IntPtr)(int)Keys.Tab, IntPtr.Zero);
			typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Boite, new object[] { m, Keys.Tab });

			Form F = null;
			Assert.True(Poste.Attendre(() => (F = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "no customer record " + Poste.Journal);
			ClientsModif C = (ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			Assert.True(Poste.Attendre(() => Poste.Champ<RenraLix.AvRechFile>(C, "avRechFileCarte").Choix == "5"), "the new record is not prepared " + Poste.Journal);
			Poste.Champ<MelnoBex.VTextBox>(C, "vTextBoxNom").Text = "LEROY";
			Magasin(C);
			Valider(F);
			Assert.True(Poste.Attendre(() => Choix.Count == 1), "the box gets no customer " + Poste.Journal);
			string Membre = ((LectureCodeBarres.QueVeuxTu.RetourClient)Choix[0]).No_Membre;
			Assert.Equal("leroy", Convert.ToString(_P.Sql("SELECT nom FROM membre WHERE no_membre = " + Membre)));
			Assert.Equal(Code, Convert.ToString(_P.Sql("SELECT cd.code FROM carte AS c JOIN codecarte AS cc ON (cc.no_carte = c.no_carte) JOIN code AS cd ON (cd.no_code = cc.no_code) WHERE c.no_membre = " + Membre)));
			Caisse.Kill();
		}

		/// <summary>
		/// A member of the family read into MembreModif (as the members tab's Modifier does),
		/// changed and written through the server.
		/// </summary>
		[Fact]
		public void UnMembreEstModifie()
		{
			TypeCarte();
			_P.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			_P.Sql("UPDATE membre SET no_tarification = 16384");
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
			Parametres();

			MembreModif M = new MembreModif();
			ObnoTor.VForm Fenetre = M.CreateRecordWindow(_P.Principale);
			Fenetre.Owner = _P.Principale;
			M.LoadData("2");
			LienSGBDM.UIs.SchemaTextBox Prenom = Poste.Champ<LienSGBDM.UIs.SchemaTextBox>(M, "vTextBoxPrenom");
			Assert.True(Poste.Attendre(() => Fenetre.Visible && Prenom.Text != ""), "the member is not read " + Poste.Journal);
			RenraLix.AvRecherche Tarif = Poste.Champ<RenraLix.AvRecherche>(M, "avRechercheTarification");
			Assert.True(Poste.Attendre(() => Tarif.Text != ""), "the price list is not read " + Poste.Journal);
			Prenom.Text = "sophie";
			Valider(Fenetre);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT prenom FROM membre WHERE no_membre = 2")) == "sophie"), "the member is not written " + Poste.Journal);
		}
	}
}
