using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Ventes.Tests
{
	/// <summary>
	/// 093's end of day, hourly revenue, sale detail and customer windows (hB2's jobs), on the rows
	/// of FenetresVentesTests (store 1, today's day of till 1 with debits 10 and 11: 20 and 25).
	/// </summary>
	public partial class FenetresVentesTests
	{
		/// <summary>Answers the message boxes (MessageBoxForm) as they come, from the message loop.</summary>
		static Timer Repondre(DialogResult Reponse)
		{
			Timer T = new Timer { Interval = 100 };
			T.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
						f.DialogResult = Reponse;
			};
			T.Start();
			return T;
		}

		static string Lire(string Fichier)
		{
			if (!System.IO.File.Exists(Fichier))
				return "";
			// Mono refuses to open the file while the port still writes it: read again later.
			try
			{
				using (System.IO.FileStream S = new System.IO.FileStream(Fichier, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				using (System.IO.StreamReader R = new System.IO.StreamReader(S, System.Text.Encoding.GetEncoding(28591)))
					return R.ReadToEnd();
			}
			catch (System.IO.IOException)
			{
				return "";
			}
		}

		/// <summary>
		/// The end of day (FinJournee, as the till runs it on its own window), confirmed: the blind
		/// deposit (RBAvengle) takes the cash counted, the day is closed through the server
		/// (findejournee), the Z ticket comes out on the ticket port (082 LPT file) and the cash
		/// daybook (075 BrouillardCaisse) is previewed; the till's window is closed.
		/// </summary>
		[Fact]
		public void LaFinDeJourneeRemetEnBanqueSortLeZEtLeBrouillard()
		{
			string Fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ventes-z-" + Guid.NewGuid().ToString("N"));
			// The cash mode db/schema.sql ships, counted in the blind deposit.
			_P.Sql("UPDATE reglement SET remiseaveugle = true WHERE no_reglement = 98304");
			_P.Sql("UPDATE modreg SET no_reglement = 98304");
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write, CSTRights.Modif_Fond_Caisse, CSTRights.Question_Fond_Caisse));
			Port.TOptionLPT Lpt = new Port.TOptionLPT();
			Lpt.PortName = Fichier;
			Parametre.CurrentUser.Params["ParamsITicket"] = new Port.SerialiseurOption(Lpt);
			Parametre.CurrentUser.Params["ParamsEnAveugle"] = true;
			Parametre.CurrentUser.Params["ParamsSortieFeuilleJournee"] = false;
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin = "1";
			LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin = "1";
			InfoVente Info = new InfoVente { No_EntVte = "1", No_Magasin = "1", No_Monnaies = "1", NomMonnaies = "euro", Caisse = 1, Code_Magasin = 1, Date_Vte = DateTime.Today };
			ObnoTor.VForm Caisse = new ObnoTor.VForm();
			Caisse.Show();
			Timer Ok = Repondre(DialogResult.OK);
			try
			{
				new GestionVente.FinJournee().Run(Caisse, Info);
				Form W = null;
				Assert.True(Poste.Attendre(() => (W = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f is Listes.IBrowseRecordFormTemplateContainer && ((Listes.IBrowseRecordFormTemplateContainer)f).GetContain() is GestionVente.RBAvengle)) != null), "remise aveugle non ouverte " + Poste.Journal);
				GestionVente.RBAvengle R = (GestionVente.RBAvengle)((Listes.IBrowseRecordFormTemplateContainer)W).GetContain();
				Browse.Browse L = Poste.Champ<Browse.Browse>(R, "browse1");
				Assert.True(Poste.Attendre(() => L.Items.Count == 1), "modes non listés " + Poste.Journal);
				L.Items[0].data[1].Donnee = new object[] { 45m, "E" };
				Poste.Champ<Button>(W, "vButtonOk").PerformClick();
				Assert.True(Poste.Attendre(() => Convert.ToBoolean(_P.Sql("SELECT findejournee FROM entvte WHERE no_entvte = 1"))), "journée non close " + Poste.Journal);
				Assert.Equal(45m, Convert.ToDecimal(_P.Sql("SELECT COALESCE(SUM(montant), 0) FROM remiseaveugle WHERE no_entvte = 1")));
				Assert.True(Poste.Attendre(() => Lire(Fichier).Contains(string.Format("Z du {0:d} au {0:d}", DateTime.Today))), "Z non sorti " + Lire(Fichier) + Poste.Journal);
				Form Apercu = Poste.Fenetre<LienSGBDM.Impressions.VPreviewWindow>();
				((ObnoTor.VForm)Apercu).Kill();
				Assert.True(Poste.Attendre(() => Caisse.IsDisposed || !Caisse.Visible), "caisse non fermée " + Poste.Journal);
			}
			finally
			{
				Ok.Stop();
				// The till's options are static: back to their defaults for the other tests.
				Parametre.CurrentUser.Params["ParamsEnAveugle"] = false;
				Parametre.CurrentUser.Params["ParamsSortieFeuilleJournee"] = true;
				PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
				try { System.IO.File.Delete(Fichier); } catch { }
			}
		}

		/// <summary>
		/// The revenue by hour (AnalyseCaTrancheHoraire, ListAction.CaTrancheHoraire) of the day:
		/// one bar per hour from the first sale's to the last's, the hours between at zero.
		/// </summary>
		[Fact]
		public void LeCAParTrancheHoraireRangeLesVentesParHeure()
		{
			_P.Sql("UPDATE detvte SET heure = '" + Jour + " 10:15' WHERE no_detvte = 100");
			_P.Sql("UPDATE detvte SET heure = '" + Jour + " 15:40' WHERE no_detvte = 101");
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.CaTrancheHoraire));
			using (Statistiques.AnalyseCaTrancheHoraire A = new Statistiques.AnalyseCaTrancheHoraire(Journee()))
			{
				A.Show();
				GraphStat.Statistique S = Poste.Champ<GraphStat.Statistique>(A, "statistique1");
				Assert.True(Poste.Attendre(() => S.Stat.Series.Count == 3 && S.Stat.Series[0].Count > 0), "C.A. non lu " + Poste.Journal);
				VReport.Graphs.TypeDonnees.Serie CA = S.Stat.Series[0];
				Assert.Equal(new[] { 10, 11, 12, 13, 14, 15 }.Select(h => LoadResources.LoadPack.StringFormat("{0} h", h)), CA.Select(d => d.Legende));
				Assert.Equal(new[] { 20m, 0m, 0m, 0m, 0m, 25m }, CA.Select(d => d.Valeur));
			}
		}
			/// <summary>
		/// The sale detail (ModificationVte, opened by OVentes from the sales list's "Détail du
		/// débit" on debit 10): "Impression Ticket" prints a duplicate of the ticket on the ticket
		/// port (082 LPT file).
		/// </summary>
		[Fact]
		public void LeDetailDuDebitReimprimeLeTicket()
		{
			string Fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ventes-ticket-" + Guid.NewGuid().ToString("N"));
			try
			{
				Caisse();
				Port.TOptionLPT Lpt = new Port.TOptionLPT();
				Lpt.PortName = Fichier;
				Parametre.CurrentUser.Params["ParamsITicket"] = new Port.SerialiseurOption(Lpt);
				PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
				ModificationVte D = Detail();
				Poste.Champ<Button>(D, "vImpression").PerformClick();
				Assert.True(Poste.Attendre(() => Lire(Fichier).Contains("NORD")), "ticket non imprimé " + Lire(Fichier) + Poste.Journal);
			}
			finally
			{
				try { System.IO.File.Delete(Fichier); } catch { }
			}
		}

		/// <summary>
		/// A debit whose gift article (its points on the line) comes on two lines opens in its
		/// detail, the article's gift counting the quantity of both lines.
		/// </summary>
		[Fact]
		public void UnCadeauSurDeuxLignesSOuvreDansLeDetail()
		{
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, no_sous_famille) VALUES (5, 'M5', 'veste', 1); INSERT INTO critmod (no_critmod, no_modele) VALUES (5, 5)");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle) VALUES (7, 'M'); INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std) VALUES (500, 5, 7, 1, 4)");
			_P.Sql("UPDATE detvte SET no_article = 500, no_critmod = 5, pointcadeaux = 10 WHERE no_detvte = 100");
			_P.Sql("INSERT INTO detvte (no_detvte, no_ligvte, qt_vte, pv, pvt, remise, no_sous_famille, no_vendeur, date_vte, no_article, no_critmod, pointcadeaux) VALUES (102, 10, 2, 20, 0, 0, 1, 1, '" + Jour + "', 500, 5, 10)");
			Caisse();
			OVentes O = Poste.Champ<OVentes>(Detail(), "_OVentes");
			GestionBase.ClassWrite.TLigVte Debit = null;
			Assert.True(Poste.Attendre(() => (Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours")) != null && Debit.ListCadeaux.ContainsKey("500")), "débit non ouvert " + Poste.Journal);
			Assert.Equal(3, Debit.ListCadeaux["500"].Qte);
		}

		/// <summary>
		/// The detail of debit 10 shows its line, not deleted, with the OK style (not the error one).
		/// </summary>
		[Fact]
		public void LaLigneDuDetailALeStyleValide()
		{
			Caisse();
			ModificationVte D = Detail();
			Assert.True(Poste.Attendre(() => D.ListDetvte.Items.Count == 1), "ligne non listée " + Poste.Journal);
			Assert.Equal(D.ListDetvte.StyleCase.IndexOf(Poste.Champ<Listes.BStyle>(Poste.Champ<OVentes>(D, "_OVentes"), "_bOk")), D.ListDetvte.Items[0].data[1].Apparence);
		}

		/// <summary>
		/// The station of till 1 of store 1 (the day's own: the detail opens without a question),
		/// logged in with the sales rights; then (Detail) the detail of debit 10 (ModificationVte,
		/// driven by OVentes) opened from Ventes|Liste des ventes by its "Détail du débit".
		/// </summary>
		void Caisse()
		{
			// The payment modes the till loads are those db/schema.sql ships; the debits paid in cash.
			_P.Sql("UPDATE modreg SET no_reglement = 98304");
			_P.Sql("UPDATE detvte SET heure = '" + Jour + " 10:15'");
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write, CSTRights.Read_CA_Vente, CSTRights.Modif_Ventes, CSTRights.Question_Ventes));
			LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin = "1";
			LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse = 1;
			LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin = "1";
		}

		ModificationVte Detail()
		{
			ListeVentes F = _P.Ouvrir<ListeVentes>();
			Browse.Browse Jours = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => Jours.Items.Count == 1), "journée non listée " + Poste.Journal);
			Jours.Selected = 0;
			Browse.Browse Debits = Poste.Champ<Browse.Browse>(F, "browse2");
			Assert.True(Poste.Attendre(() => Debits.Items.Count == 2), "débits non listés " + Poste.Journal);
			Debits.Selected = Enumerable.Range(0, 2).First(i => Convert.ToString(Debits.GetChampDeReference(i)) == "10");
			Poste.Champ<Button>(F, "vDetailDebit").PerformClick();
			return Poste.Fenetre<ModificationVte>();
		}

		/// <summary>"Modifier" of the detail (rights Modif_Ventes, Question_Ventes): the debit in correction; its warning closed.</summary>
		static OVentes Corriger(ModificationVte D)
		{
			Poste.Champ<Button>(D, "vBModifcation").PerformClick();
			Poste.Fenetre<ObnoTor.FormWarning>().Close();
			OVentes O = Poste.Champ<OVentes>(D, "_OVentes");
			Assert.True(O.Correction);
			return O;
		}

		/// <summary>
		/// Customer 1 with his card 7 (of card type 5, valid in store 1).
		/// </summary>
		void Client(GestionBase.Carte.TOptionCarte TypeCarte, int Points)
		{
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin) VALUES (1, 1)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, chef) VALUES (1, 1, 'DUPONT', 'jean', true)");
			_P.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (5, 'carte', '" + new GestionBase.Carte.SerialiseurOption(TypeCarte).ToXml().Replace("'", "''") + "')");
			_P.Sql("INSERT INTO cartemagasin (no_typecarte, no_magasin) VALUES (5, 1)");
			_P.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte, n_point) VALUES (7, 1, 5, " + Points + ")");
		}

		/// <summary>
		/// The detail in correction ("Modifier"); "Client" (F6) opens AideClient, customer 1 found
		/// by a word of his name typed in its box (its pre-search on re_client) and chosen is put
		/// on the debit with his card 7 (OVentes.ChangeClient).
		/// </summary>
		static OVentes ChoisirClient(ModificationVte D)
		{
			OVentes O = Corriger(D);
			Poste.Champ<ToolStripButton>(D, "tClient").PerformClick();
			GestionVente.AideClient A = Poste.Fenetre<GestionVente.AideClient>();
			RenraLix.AvRechFile Recherche = Poste.Champ<RenraLix.AvRechFile>(A, "avRechClient");
			Recherche.vSaisieText.Text = "Dupont";
			Assert.Equal("1", Recherche.Choix);
			Poste.Gestionnaire(A, "avRechClient_DataValidated", A, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => { if (!A.IsDisposed && A.Visible) Poste.Champ<Button>(A, "vSelect").PerformClick(); return A.IsDisposed || !A.Visible; }), "client non choisi " + Poste.Journal);
			Assert.True(Poste.Attendre(() => O.InfoVente.Carte != null && O.InfoVente.Carte.No_Interne == "7"), "client non mis sur le débit " + Poste.Journal);
			return O;
		}

		/// <summary>
		/// The customer help (AideClient, F6 of the till, here "Client" of the detail in correction):
		/// the customer found by his number and chosen is put on the debit with his card (OVentes
		/// ChangeClient); "OK" then asks the postcode (SaisieCodePostal, sales localisation on, the
		/// customer has no address), and the debit is saved with it through the server.
		/// </summary>
		[Fact]
		public void LAideClientMetLeClientEtLeCodePostalEstEnregistre()
		{
			Client(new GestionBase.Carte.TRemise(), 0);
			Caisse();
			Parametre.CurrentUser.Params["ParamActiveLocalisation"] = true;
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			ModificationVte D = Detail();
			OVentes O = ChoisirClient(D);
			Poste.Champ<Button>(D, "vOk").PerformClick();
			SaisieCodePostal C = Poste.Fenetre<SaisieCodePostal>();
			C.CP = "59000";
			Poste.Champ<Button>(C, "vButtonTemplateOK").PerformClick();
			bool Enregistre = Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT code_postal FROM ligvte WHERE no_ligvte = 10")) == "59000");
			// The till's options are static: back to their defaults for the other tests.
			Parametre.CurrentUser.Params["ParamActiveLocalisation"] = false;
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			Assert.True(Enregistre, "code postal non enregistré " + Poste.Journal);
		}

		/// <summary>
		/// The loyalty points (GestionPoint, F10 of the till, "Points" of the detail) of a points
		/// card (TPoint: 5 for 100 points) holding 150 points: one 5 taken is a gift discount
		/// line of 5 in the debit's payments.
		/// </summary>
		[Fact]
		public void LesPointsDeLaCarteDonnentUneRemise()
		{
			GestionBase.Carte.TPoint Points = new GestionBase.Carte.TPoint();
			Points.Montant = true;
			Points.ListMontant.Add(new System.Collections.Generic.List<decimal> { 5m, 100m });
			Client(Points, 150);
			Caisse();
			ModificationVte D = Detail();
			OVentes O = ChoisirClient(D);
			Poste.Champ<ToolStripButton>(D, "tPoint").PerformClick();
			GestionVente.GestionPoint G = Poste.Fenetre<GestionVente.GestionPoint>();
			Assert.Contains("150", Poste.Champ<Label>(G, "vLabel1").Text);
			Listes.BListView L = Poste.Champ<Listes.BListView>(G, "ListPointMontant");
			Assert.Equal(1, L.Items.Count);
			L.ControlSaisies[1].Donnee = 1;
			Poste.Gestionnaire(G, "ListPointMontant_ValideChampSaisie", L, new Listes.EventArgsEdit(Listes.EventArgsEdit.SensValidation.Aucun, 2, 0, L.ControlSaisies[1], L.Columns[2]));
			Poste.Champ<Button>(G, "vValiditer").PerformClick();
			GestionBase.ClassWrite.TLigVte Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours");
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Cast<GestionBase.ClassWrite.TModReg>().Any(m => m.Rg == 5m)), "remise non ajoutée " + Poste.Journal);
			Assert.Equal(1, Debit.ListCadeaux["5"].Qte);
		}

		/// <summary>
		/// The gifts (GestionCadeaux, F10 of the till with a fidelity card, "Points" of the detail):
		/// the card's fidelity points shown; gifts chosen instead of a discount and validated, the
		/// debit takes its gifts (Cadeaux) and no fidelity discount line.
		/// </summary>
		[Fact]
		public void LesCadeauxDeLaCarteFideliteSontChoisis()
		{
			GestionBase.Carte.TFidelite Fidelite = new GestionBase.Carte.TFidelite();
			Fidelite.Cadeau = true;
			Client(Fidelite, 0);
			Caisse();
			ModificationVte D = Detail();
			OVentes O = ChoisirClient(D);
			GestionBase.ClassWrite.TLigVte Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours");
			Poste.Champ<ToolStripButton>(D, "tPoint").PerformClick();
			GestionVente.GestionCadeaux G = Poste.Fenetre<GestionVente.GestionCadeaux>();
			Assert.Contains(Convert.ToString(Debit.FPoint), Poste.Champ<Label>(G, "vLabel1").Text);
			Poste.Champ<RadioButton>(G, "vRCadeaux").Checked = true;
			Poste.Champ<Button>(G, "vValiditer").PerformClick();
			Assert.True(Poste.Attendre(() => Debit.Cadeaux), "cadeaux non pris " + Poste.Journal);
			Assert.Null(Debit.ModRegs.RechercherRemise(RepCommon.ComportementReglement.Comp_Remise_fidelite));
		}
	}
}
