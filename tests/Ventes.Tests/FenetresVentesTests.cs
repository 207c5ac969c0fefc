using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Listes;
using MelnoBex;
using Plugins.Tests;
using Xunit;

namespace Ventes.Tests
{
	/// <summary>
	/// 093's windows behind the login (hB's jobs): the sales list and its detail, the revenue
	/// analyses of the till statistics, the bulk sale (VenteNegoce with SaisieMasseVente), on
	/// rows the tests put in (store 1, a day with two debits of two sub-families).
	/// </summary>
	public partial class FenetresVentesTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));
		static readonly string Jour = DateTime.Today.ToString("yyyy-MM-dd");

		public FenetresVentesTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'lille', 1, 1)");
			_P.Sql("INSERT INTO rayon (no_rayon, code_rayon, libelle) VALUES (1, '1', 'textile')");
			_P.Sql("INSERT INTO famille (no_famille, no_rayon, code_famille, code_rf, libelle) VALUES (1, 1, '1', '11', 'hauts')");
			_P.Sql("INSERT INTO sous_famille (no_sous_famille, no_famille, code_rfs, libelle) VALUES (1, 1, '111', 'chemises'), (2, 1, '112', 'pulls')");
			_P.Sql("INSERT INTO vendeur (no_vendeur, nom, prenom) VALUES (1, 'MARTIN', 'paul')");
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte, libelle) VALUES (1, 1, 1, '" + Jour + "', 'journee')");
			_P.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, n_debit, flag, no_vendeur) VALUES (10, 1, 16385, 0, 1), (11, 1, 32769, 0, 1)");
			_P.Sql("INSERT INTO detvte (no_detvte, no_ligvte, qt_vte, pv, pvt, remise, no_sous_famille, no_vendeur, date_vte) VALUES " +
				"(100, 10, 1, 20, 20, 0, 1, 1, '" + Jour + "'), (101, 11, 2, 15, 30, 5, 2, 1, '" + Jour + "')");
			_P.Sql("INSERT INTO modreg (no_modreg, no_ligvte, rg) VALUES (200, 10, 20), (201, 11, 25)");
		}

		public void Dispose()
		{
			// The till's options are static: back to their default for the other tests.
			quaveZa.ParamVente.OptionVente.ErreurAveugle = 3;
			_P.Dispose();
		}

		static RepCommon.ParameCaisse Journee()
		{
			return new RepCommon.ParameCaisse { DateDeb = DateTime.Today, DateFin = DateTime.Today, ListMagasin = new System.Collections.Generic.List<string> { "1" }, AllCaisse = true };
		}

		/// <summary>
		/// Ventes|Liste des ventes is hidden before the login and shown with the sales rights;
		/// ListeVentes lists the day, and the day chosen lists its two debits with their amount.
		/// </summary>
		[Fact]
		public void LaListeDesVentesMontreLaJourneeEtSesDebits()
		{
			VBaseMenuItem Item = _P.Item(typeof(ListeVentes));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write, CSTRights.Read_CA_Vente));
			Assert.True(Item.Visible);
			// NULLs that db/schema.sql allows: no realised amount, a store without currency (and the
			// day has no objective).
			_P.Sql("UPDATE entvte SET ca_reel = NULL");
			_P.Sql("UPDATE magasin SET no_monnaies = NULL");
			ListeVentes F = _P.Ouvrir<ListeVentes>();
			Browse.Browse Jours = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => Jours.Items.Count == 1), "journée non listée " + Poste.Journal);
			Jours.Selected = 0;
			Browse.Browse Debits = Poste.Champ<Browse.Browse>(F, "browse2");
			Assert.True(Poste.Attendre(() => Debits.Items.Count == 2), "débits non listés " + Poste.Journal);
			Assert.Equal(new[] { "10", "11" }, Enumerable.Range(0, 2).Select(i => Convert.ToString(Debits.GetChampDeReference(i))).OrderBy(n => n));
			// Three articles over two debits.
			MelnoBex.VLabel Articles = Poste.Champ<MelnoBex.VLabel>(F, "vLabelNbart");
			Assert.True(Poste.Attendre(() => Articles.Text != ""), "pas de nombre d'articles " + Poste.Journal);
			Assert.Equal(LoadResources.LoadPack.StringFormat("Nombre d'articles par débit : {0:n2}", 1.5), Articles.Text);
			// Every cell of both lists formatted as their drawing does (its error closed the client).
			foreach (Browse.Browse Liste in new[] { Jours, Debits })
				foreach (Listes.BColumnHeader Colonne in Liste.Columns)
					for (int i = 0; i < Liste.Items.Count; i++)
						Liste.Items[i].data[Colonne.Index].formatText(Colonne);
		}

		/// <summary>
		/// The till statistics by department/family/sub-family (AnalyseRFS, ListAction.CA) of the
		/// day: the department tab read at load, the sub-family tab when shown, one row per
		/// sub-family (a sub-family sale's own, an article's model's), the total row the day's.
		/// </summary>
		[Fact]
		public void LAnalyseParSousFamilleTotaliseLaJournee()
		{
			// Debit 11 sells an article, as the till writes it: its criterion, its model's sub-family.
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, no_sous_famille) VALUES (6, 'M6', 'pull', 2)");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele) VALUES (6, 6)");
			_P.Sql("UPDATE detvte SET no_sous_famille = NULL, no_critmod = 6 WHERE no_detvte = 101");
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.CaRFSV));
			using (Statistiques.AnalyseRFS A = new Statistiques.AnalyseRFS(Journee()))
			{
				A.Show();
				// The first tab (departments) is read at load: one department.
				Browse.Browse R = Poste.Champ<Browse.Browse>(A, "browseR");
				Assert.True(Poste.Attendre(() => R.Items.Count == 1), "rayons non listés " + Poste.Journal);
				// The sub-families' tab is read when shown.
				MelnoBex.VTabControl Onglets = Poste.Champ<MelnoBex.VTabControl>(A, "vTabControl1");
				Onglets.SelectedTab = Poste.Champ<TabPage>(A, "vSousfamille");
				Browse.Browse L = Poste.Champ<Browse.Browse>(A, "browseSF");
				Assert.True(Poste.Attendre(() => L.Items.Count == 2), "sous-familles non listées " + Poste.Journal);
				Assert.Equal(new[] { "1", "2" }, Enumerable.Range(0, 2).Select(i => Convert.ToString(L.GetChampDeReference(i))).OrderBy(n => n));
				// The total row: the day's revenue in the store's currency (20 + 25).
				Assert.Equal(new object[] { 45m, "E" }, (object[])L.donneeTotal.data[Poste.Champ<Listes.BColumnHeader>(A, "bHeaderSF2").Index].Donnee);
			}
		}

		/// <summary>
		/// Ventes|Analyse du C.A. (AnalyseCA, right Ventes_CA): the translucent window of the
		/// day's revenue of the station's store, refreshed by its timer when detvte changes.
		/// </summary>
		[Fact]
		public void LAnalyseDuCADuJourMontreLeCAduMagasin()
		{
			VBaseMenuItem Item = _P.Item(typeof(Statistiques.AnalyseCA));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_CA));
			Assert.True(Item.Visible);
			LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin = "1";
			Statistiques.AnalyseCA F = _P.Ouvrir<Statistiques.AnalyseCA>();
			Label CA = Poste.Champ<Label>(F, "vLabel2");
			Assert.True(Poste.Attendre(() => CA.Text.Replace(",", ".").Contains("45.00")), "C.A. non affiché " + CA.Text + " " + Poste.Journal);
			Assert.Contains("3", Poste.Champ<Label>(F, "vLabel3").Text);
			// A label lower than its text's line is drawn empty under Mono.
			Assert.True(CA.Height >= CA.PreferredHeight, "C.A. plus bas que son texte");
			F.Close();
		}

		/// <summary>
		/// C.A. général (ListAction.CAGeneral): the store's tickets, quantities and revenue, and
		/// the total row.
		/// </summary>
		[Fact]
		public void LeCAGeneralTotaliseLesMagasins()
		{
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.CaGeneral));
			using (Statistiques.AnalyseGeneral A = new Statistiques.AnalyseGeneral(Journee()))
			{
				ListView L = Poste.Champ<ListView>(A, "listCA");
				Assert.Equal(2, L.Items.Count);
				Assert.Equal("2", L.Items[0].SubItems[1].Text);
				Assert.Equal("45.00", L.Items[1].SubItems[3].Text.Replace(",", "."));
			}
		}

		/// <summary>
		/// Ventes|Liste des ventes, the day chosen, "Statistiques et utilitaires" with C.A. général
		/// validated: the closing check (OVentes.VerifieEtCloture) reads the open days as the till
		/// wrote them, then the analysis opens on the day's figures.
		/// </summary>
		[Fact]
		public void LesUtilitairesVerifientLesJourneesPuisOuvrentLeCAGeneral()
		{
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write, CSTRights.Read_CA_Vente, CSTRights.CaGeneral));
			ListeVentes F = _P.Ouvrir<ListeVentes>();
			Browse.Browse Jours = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => Jours.Items.Count == 1), "journée non listée " + Poste.Journal);
			Jours.Selected = 0;
			Poste.Champ<Button>(F, "vStat").PerformClick();
			Statistiques.Utilitaires U = Poste.Fenetre<Statistiques.Utilitaires>();
			Poste.Champ<RenraLix.AvListEnum>(U, "avAction").SelectedItem = Statistiques.ListAction.CAGeneral;
			Poste.Champ<Button>(U, "vOk").PerformClick();
			Statistiques.AnalyseGeneral A = Poste.Fenetre<Statistiques.AnalyseGeneral>();
			Assert.Equal("45.00", Poste.Champ<ListView>(A, "listCA").Items[1].SubItems[3].Text.Replace(",", "."));
		}

		/// <summary>
		/// The blind bank deposit of the end of day (RBAvengle, opened by FinJournee with the day
		/// and the login): the cashier's amount for cash, equal to the cash payments of the day,
		/// is written as the day's deposit (remiseaveugle) and its cash record (gestioncaisse); with
		/// no wrong try allowed (0), the right amount is taken too.
		/// </summary>
		[Theory]
		[InlineData(3)]
		[InlineData(0)]
		public void LaRemiseEnBanqueAveugleEcritLeMontantSaisi(int Essais)
		{
			// The cash mode db/schema.sql ships, counted in the blind deposit.
			_P.Sql("UPDATE reglement SET remiseaveugle = true WHERE no_reglement = 98304");
			_P.Sql("UPDATE modreg SET no_reglement = 98304");
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write));
			// The log of the deposit is filed under the session token's store (the test's names none).
			LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin = "1";
			quaveZa.ParamVente.OptionVente.ErreurAveugle = Essais;
			InfoVente Info = new InfoVente { No_EntVte = "1", No_Magasin = "1", No_Monnaies = "1", NomMonnaies = "euro", Caisse = 1, Code_Magasin = 1, Date_Vte = DateTime.Today };
			GestionVente.RBAvengle R = new GestionVente.RBAvengle();
			ObnoTor.VForm W = R.CreateRecordWindow(_P.Principale);
			R.SetBrowseContext(new object[] { Info, new RepGestionBase.Utilitaire.MessageLog.MsgLogin() });
			R.LoadData("1");
			Browse.Browse L = Poste.Champ<Browse.Browse>(R, "browse1");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "modes non listés " + Poste.Journal);
			L.Items[0].data[1].Donnee = new object[] { 45m, "E" };
			Poste.Champ<Button>(W, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToDecimal(_P.Sql("SELECT COALESCE(SUM(montant), 0) FROM remiseaveugle WHERE no_entvte = 1 AND no_reglement = 98304")) == 45m), "remise non écrite " + Poste.Journal);
			Assert.Equal(45m, Convert.ToDecimal(_P.Sql("SELECT remiseespece FROM gestioncaisse WHERE no_entvte = 1")));
		}

		/// <summary>
		/// The till tools (F8, UtilitaireCaisse) with the action "Tiroir-caisse": the cashier holding
		/// the drawer right (and its no-password right) opens the drawer, whose stand-in is 082's parallel port writing to a file
		/// (TOptionLPT): the drawer's kick lands in the file.
		/// </summary>
		[Fact]
		public void LesOutilsDeCaisseOuvrentLeTiroir()
		{
			string Fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ventes-tiroir-" + Guid.NewGuid().ToString("N"));
			try
			{
				_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write, CSTRights.Modif_Ouverture_Tiroir, CSTRights.Question_Ouverture_Tiroir));
				Port.TOptionLPT Lpt = new Port.TOptionLPT();
				Lpt.PortName = Fichier;
				Parametre.CurrentUser.Params["ParamsITiroir"] = new Port.SerialiseurOption(Lpt);
				PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
				// The opening is logged under the session's store (the test's token and service name none).
				LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin = "1";
				LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin = "1";
				InfoVente Info = new InfoVente { No_EntVte = "1", No_Magasin = "1", No_Monnaies = "1", NomMonnaies = "euro", Caisse = 1, Code_Magasin = 1, Date_Vte = DateTime.Today };
				// UtilitaireCaisse is internal to 093 (OVentes opens it on F8): made by its type name.
				ObnoTor.VForm F = (ObnoTor.VForm)Activator.CreateInstance(typeof(PluginParametrage).Assembly.GetType("Ventes.GestionVente.UtilitaireCaisse"));
				F.GetType().GetField("InfoVente").SetValue(F, Info);
				F.ShowOwned(_P.Principale);
				Poste.Champ<RenraLix.AvListEnum>(F, "avAction").SelectedItem = GestionVente.ActionF8.Tiroir;
				// The list announces the action chosen after its latency (timer1): the window shows it before "OK" (else the announcement lands on the closed window).
				Assert.True(Poste.Attendre(() => !Poste.Champ<Timer>(Poste.Champ<RenraLix.AvListEnum>(F, "avAction"), "timer1").Enabled));
				Poste.Champ<Button>(F, "vOk").PerformClick();
				Assert.True(Poste.Attendre(() => System.IO.File.Exists(Fichier) && new System.IO.FileInfo(Fichier).Length > 0), "tiroir non ouvert " + Poste.Journal);
			}
			finally
			{
				try { System.IO.File.Delete(Fichier); } catch { }
			}
		}

		/// <summary>
		/// Ventes|Rétrocession à un confrère: VenteNegoce's "Créer" opens SaisieMasseVente; a debit
		/// of one line (barcode, quantity, price) for store 1 is written through the server under
		/// a new day of till 0 (the article's qvt and the day's ca_reel counting it), and listed.
		/// </summary>
		[Fact]
		public void UneVenteMassiveEstSaisieEtListee()
		{
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, no_sous_famille) VALUES (5, 'M5', 'veste', 1)");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele) VALUES (5, 5)");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle) VALUES (7, 'M')");
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (50, '3000000000050', 1)");
			_P.Sql("INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (50, 5, 7)");
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std) VALUES (500, 5, 7, 1, 4)");
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write));
			VenteMassive.VenteNegoce F = _P.Ouvrir<VenteMassive.VenteNegoce>();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(F, "vButtonCreate").PerformClick();
			Form R = null;
			Assert.True(Poste.Attendre(() => (R = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is IBrowseRecordFormTemplateContainer && f.Visible)) != null), "fiche non ouverte " + Poste.Journal);
			VenteMassive.SaisieMasseVente S = (VenteMassive.SaisieMasseVente)((IBrowseRecordFormTemplateContainer)R).GetContain();
			Poste.Champ<RenraLix.AvRechFile>(S, "avMagasin").Choix = "1";
			Poste.Champ<VTextBox>(S, "vMotif").Text = "confrere";
			Poste.Champ<DataGridView>(S, "gridLignes").Rows.Add("3000000000050", 3, 12.5m);
			Poste.Champ<Button>(R, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT COUNT(*) FROM detvte AS d JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) JOIN entvte AS e ON (e.no_entvte = l.no_entvte) WHERE e.caisse = 0 AND d.no_article = 500 AND d.qt_vte = 3 AND l.libelle = 'confrere'")) == 1), "vente non écrite " + Poste.Journal);
			// The sold article's qvt, the day's revenue, the debit's card counters (no card: 0) and flag
			// (neither on hold nor cancelled).
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT qvt FROM article WHERE no_article = 500")) == "3"), "qvt " + Poste.Journal);
			Assert.Equal("37.50", Convert.ToString(_P.Sql("SELECT ca_reel FROM entvte WHERE caisse = 0")));
			Assert.Equal("0 0.00 0", Convert.ToString(_P.Sql("SELECT n_article || ' ' || vente || ' ' || flag FROM ligvte")));
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "vente non listée " + Poste.Journal);
		}
	}
}
