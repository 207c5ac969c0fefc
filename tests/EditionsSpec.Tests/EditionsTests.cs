using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon.Queries;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using VReport.Formaters;
using VReport.ReportDatas;
using Xunit;

namespace EditionsSpec.Tests
{
	/// <summary>
	/// The printed documents of the library, built as the client builds them (its user parameters,
	/// the connection pool) on the rows the tests put in, then written as PDF by VReport's PDF
	/// renderer, as the preview and the cron tasks write them.
	/// </summary>
	[Collection("serveur")]
	public class EditionsTests : IDisposable
	{
		readonly ServiceEditions _Service = new ServiceEditions();
		internal static readonly CultureInfo Fr = new CultureInfo("fr-FR");

		public EditionsTests()
		{
			Donnees.Magasin(_Service);
			Donnees.Modele(_Service);
		}

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// The parameters of the client's user, profile "1" (Parametre.CurrentUser.Params): the
		/// declared parameters, read for that profile, applied to the plug-ins.
		/// </summary>
		TemplateObjet.ParamsControl.ParamsValues Parametres
		{
			get
			{
				TemplateObjet.ParamsControl.ParamsValues Valeurs = TemplateObjet.ParamsControl.ParamsValues.CreateFromSet(Parametre.Params.Set, _Service.Daemon.Licence, "1");
				PlugIns.PluginManager.DefaultManager.ApplyOptions(Valeurs);
				return Valeurs;
			}
		}

		/// <summary>
		/// Builds the report on the service's pool and writes it as a PDF: its data set, after the
		/// number of pages has been checked; with Lire, the strings it drew are kept in _Textes.
		/// </summary>
		DataSet Construire(VReport.VReport Rapport, bool Lire = false)
		{
			PrintableFormater Format = (PrintableFormater)Rapport.Build(_Service.Daemon.SqlPool, new ProgressTraitment(), Fr);
			string Fichier = Path.GetTempFileName();
			try
			{
				new VReport.Renderer.PDF(Format).Render(new ProgressTraitment(), Fichier);
				Assert.True(ServiceEditions.PagesPdf(File.ReadAllBytes(Fichier)) >= 1);
				if (!Lire)
					return Format.BaseDataSet;
				// The pages draw glyph numbers; each font's ToUnicode map gives their characters.
				PdfSharp.Pdf.PdfDocument Pdf = PdfSharp.Pdf.IO.PdfReader.Open(Fichier, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
				System.Collections.Generic.Dictionary<char, char> Caracteres = new System.Collections.Generic.Dictionary<char, char>();
				foreach (PdfSharp.Pdf.PdfDictionary Police in Pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().SelectMany(P => P.Resources.Elements.GetDictionary("/Font").Elements.Values).Select(V => (PdfSharp.Pdf.PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)V).Value))
					foreach (System.Text.RegularExpressions.Match M in System.Text.RegularExpressions.Regex.Matches(System.Text.Encoding.ASCII.GetString(((PdfSharp.Pdf.PdfDictionary)Police.Elements.GetReference("/ToUnicode").Value).Stream.UnfilteredValue), "<([0-9A-F]{4})><\\1><([0-9A-F]{4})>"))
						Caracteres[(char)Convert.ToInt32(M.Groups[1].Value, 16)] = (char)Convert.ToInt32(M.Groups[2].Value, 16);
				_Textes = Pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().SelectMany(P => Chaines(PdfSharp.Pdf.Content.ContentReader.ReadContent(P)))
					.Select(T => new string(Enumerable.Range(0, T.Length / 2).Select(i => Caracteres[(char)(T[2 * i] << 8 | T[2 * i + 1])]).ToArray())).ToList();
			}
			finally
			{
				File.Delete(Fichier);
			}
			return Format.BaseDataSet;
		}

		/// <summary>
		/// The strings the last report built drew, in order (its PDF's text operators).
		/// </summary>
		System.Collections.Generic.List<string> _Textes;

		static System.Collections.Generic.IEnumerable<string> Chaines(PdfSharp.Pdf.Content.Objects.CObject Objet)
		{
			if (Objet is PdfSharp.Pdf.Content.Objects.CString)
				return new[] { ((PdfSharp.Pdf.Content.Objects.CString)Objet).Value };
			if (Objet is PdfSharp.Pdf.Content.Objects.COperator)
				return ((PdfSharp.Pdf.Content.Objects.COperator)Objet).Operands.SelectMany(Chaines);
			if (Objet is PdfSharp.Pdf.Content.Objects.CSequence)
				return ((PdfSharp.Pdf.Content.Objects.CSequence)Objet).SelectMany(Chaines);
			return new string[0];
		}

		static object Valeur(DataSetLine Ligne, VReport.VReport Rapport, string Titre)
		{
			return Ligne.ColumnsDatas[Rapport.ColumnsDesc.First(C => C.Title[Fr] == Titre).DataStockIndex];
		}

		/// <summary>
		/// The customer's card, so the receipt of the till day is billed to customer 1 (whose family
		/// holds her address).
		/// </summary>
		void VenteAuClient()
		{
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("INSERT INTO adresses (no_adresses, no_membre, typeadresse, raisonsociale, adresse1, adresse2, adresse3, code_postal, ville, tel1, fax, no_pays) VALUES (1, 1, 0, '', '3 rue des Lilas', '', '', '69001', 'Lyon', '', '', 1)");
			_Service.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom) VALUES (1, 1, 'Dupont', 'marie')");
			_Service.Sql("INSERT INTO carte (no_carte, no_membre) VALUES (1, 1)");
			_Service.Sql("INSERT INTO code (no_code, code) VALUES (1, '2000000000011')");
			_Service.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (1, 1)");
			_Service.Sql("UPDATE ligvte SET no_carte = 1 WHERE no_ligvte = 1");
		}

		/// <summary>
		/// The invoice of a receipt (034 ListeFactures: new Factures(params, receipts)): one line per
		/// article sold, at its price and quantity, as a PDF.
		/// </summary>
		[Fact]
		public void LaFactureDUnTicketDonneSesLignesEnPdf()
		{
			VenteAuClient();
			Facture.Factures Factures = new Facture.Factures(Parametres, new[] { "1" });

			DataSet Set = Construire(Factures);

			Facture.Facture LaFacture = Assert.Single(Factures.ListeFactures);
			Assert.Equal("1", LaFacture.Client.No);
			DataSetLine Ligne = Assert.Single(Set, L => L.Level == Factures.LevelsDesc.Count);
			Assert.Equal(2m, Convert.ToDecimal(Valeur(Ligne, Factures, LoadResources.LoadPack.Translate("Qté."))));
		}

		/// <summary>
		/// The invoice of a receipt whose store's currency has no parity row for the sale's date:
		/// it prints the amounts the sale holds.
		/// </summary>
		[Fact]
		public void LaFactureDUnTicketSansPariteImprimeSesMontants()
		{
			VenteAuClient();
			Facture.Factures Factures = new Facture.Factures(Parametres, new[] { "1" });

			DataSetLine Ligne = Assert.Single(Construire(Factures), L => L.Level == Factures.LevelsDesc.Count);

			Assert.Equal(30m, Convert.ToDecimal(Valeur(Ligne, Factures, LoadResources.LoadPack.Translate("Montant TTC."))));
		}

		/// <summary>
		/// BillMaker turns sale lines into one invoice of their customer and store; the service
		/// writes it (WRITEBASE) and marks the lines as billed.
		/// </summary>
		[Fact]
		public void BillMakerFactureLesVentesDuClient()
		{
			VenteAuClient();
			Facture.BillMaker Bill = new Facture.BillMaker(new ProgressTraitment(), "1");
			Bill.AddDebit(new ProgressTraitment(), _Service.Session.SqlConnection, "1");

			RepJob Job = new RepJob(Bill.CreateBill());
			VNWPacket Answer = new WriteBaseQuery().ExecuteQuery(null, VNWPacket.BuildQuery("WRITEBASE", Job.ToXml()), new object[] { _Service.Session });

			Assert.True(Convert.ToInt32(Answer.Query) == (int)RepProtocol.OK, Answer.Data);
			Assert.Equal("1|1", Convert.ToString(_Service.Sql("SELECT no_membre || '|' || no_magasin FROM facture")));
			Assert.Equal(_Service.Sql("SELECT no_facture FROM facture"), _Service.Sql("SELECT no_facture FROM ligvte WHERE no_ligvte = 1"));
		}
	
		/// <summary>
		/// The bank deposit slip: deposit 1 of two cheques of the till day (30.00 and 45.50) on
		/// account 1 gives one block, its total the sum of the cheques.
		/// </summary>
		[Fact]
		public void LaRemiseEnBanqueTotaliseSesCheques()
		{
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg) VALUES (2, 1, 163840, 30), (3, 1, 163840, 45.5)");
			_Service.Sql("INSERT INTO banque (no_banque, nom, adresse1, adresse2, adresse3, code_postal, ville, no_pays) VALUES (1, 'Banque du Rhône', '1 quai Sud', '', '', '69002', 'Lyon', 1)");
			_Service.Sql("INSERT INTO comptebanque (no_comptebanque, no_banque, nom, domiciliation, codebanque, codeguichet, numerocompte, clerib) VALUES (1, 1, 'Compte courant', 'Lyon', '10000', '00001', '123', '45')");
			_Service.Sql("INSERT INTO entremisebanque (no_entremisebanque, no_comptebanque, libelle, date, code_remise) VALUES (1, 1, 'Remise du 5 mars', '2024-03-06', 'R1')");
			_Service.Sql("INSERT INTO remisebanque (no_remisebanque, no_entremisebanque, no_modreg, banque, nom, prenom, note, date_vte, montant) VALUES (1, 1, 2, 'CIC', 'Dupont', 'Marie', '', '2024-03-05', 30), (2, 1, 3, 'LCL', 'Moreau', 'Jean', '', '2024-03-05', 45.5)");
			RemisesBanque.RemiseEnBanque Remise = new RemisesBanque.RemiseEnBanque(Parametres, "", "", "1");

			DataSet Set = Construire(Remise);

			DataSetLine Bloc = Assert.Single(Set, L => L.Level == 1);
			Assert.Equal(75.5m, Convert.ToDecimal(Valeur(Bloc, Remise, "Montant")));
		}
	
		/// <summary>
		/// The history by sub-family over the 12 months to March 2024: March's sales of 2024 (5)
		/// and of 2023 (2) give the quantity line and its change on the year before. By store,
		/// department, family and model, on the bricks of db/mr_element.sql, the reference is named.
		/// </summary>
		[Fact]
		public void LHistoriqueParSousFamilleDonneLesVentesDuMois()
		{
			Donnees.Briques(_Service);
			_Service.Sql("INSERT INTO rayon (no_rayon, code_rayon, libelle) VALUES (1, 'H', 'Homme')");
			_Service.Sql("INSERT INTO famille (no_famille, no_rayon, code_famille, libelle) VALUES (1, 1, 'A', 'Hauts et pulls')");
			_Service.Sql("UPDATE sous_famille SET no_famille = 1");
			_Service.Sql("INSERT INTO historique (no_historique, no_sous_famille, no_magasin, no_modele, date, qt_vte, v_pv_r, v_pa, qt_liv, qt_st) VALUES " +
				"(1, 1, 1, 1, '2024-03-10', 5, 150, 60, 10, 4), (2, 1, 1, 1, '2023-03-10', 2, 60, 24, 0, 0)");
			Historiques.HistoriquePar Histo = new Historiques.HistoriquePar(Parametres, new DateTime(2024, 3, 31), Historiques.HistoriqueParChoix.RFS, 12);

			DataSet Set = Construire(Histo);

			VReport.Configuration.ColumnParameter Mars = Histo.ColumnsDesc.First(C => C.UID == "{MONTH 0}");
			DataSetLine Ventes = Set.First(L => L.Level == 3 && Convert.ToInt32(L.Key) == (int)Historiques.HistoriquePar.HistoLignes.VentesQteTotale);
			Assert.Equal(5m, Convert.ToDecimal(Ventes.ColumnsDatas[Mars.DataStockIndex]));
			DataSetLine AnneePrecedente = Set.First(L => L.Level == 3 && Convert.ToInt32(L.Key) == (int)Historiques.HistoriquePar.HistoLignes.VentesQteTotaleA1);
			Assert.Equal(2m, Convert.ToDecimal(AnneePrecedente.ColumnsDatas[Mars.DataStockIndex]));
			foreach (var Par in new[] { Tuple.Create(Historiques.HistoriqueParChoix.Magasin, "Centre"), Tuple.Create(Historiques.HistoriqueParChoix.Rayon, "Homme"),
				Tuple.Create(Historiques.HistoriqueParChoix.Famille, "Hauts et pulls"), Tuple.Create(Historiques.HistoriqueParChoix.Modele, "TS01 T-shirt") })
			{
				Histo = new Historiques.HistoriquePar(Parametres, new DateTime(2024, 3, 31), Par.Item1, 12);
				DataSetLine Reference = Assert.Single(Construire(Histo), L => L.Level == 1);
				Assert.Equal(Par.Item2, Histo.LevelsDesc[0].SearchLibelle(Reference.Key).Libelle);
			}
		}
	
		/// <summary>
		/// The day sheet (093's Feuille de journée: new FeuilleJournee(params)) on the bricks of
		/// db/mr_element.sql: the line sold names its seller, its sub-family and its criterion.
		/// </summary>
		[Fact]
		public void LaFeuilleDeJourneeNommeLeVendeurLaSousFamilleEtLeCritere()
		{
			Donnees.Briques(_Service);
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("UPDATE detvte SET no_sous_famille = 1");
			// Paid 50 in cash and given 20 back with the change mode (re).
			_Service.Sql("UPDATE modreg SET rg = 50 WHERE no_modreg = 1");
			_Service.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, date_reg) VALUES (2, 1, 49152, -20, '2024-03-05')");
			FeuilleJournee.FeuilleJournee Feuille = new FeuilleJournee.FeuilleJournee(Parametres);

			DataSetLine Ligne = Assert.Single(Construire(Feuille, true), L => L.Level == Feuille.LevelsDesc.Count);

			Assert.Equal(new[] { "Martin", "Hauts", "Blanc" }, new[] { "{6fb488cf-8689-493e-9576-d1826e110612}", "{c89dca8f-b44e-46be-ac46-c83b59352965}", "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}" }
				.Select(Uid => Feuille.ColumnsDesc.First(C => C.UID == Uid)).Select(C => C.SearchLibelle(Ligne.ColumnsDatas[C.DataStockIndex]).Libelle));
			// The cash taken and the new float (no float before): the day's cash payments (Espece
			// modes, the change given included), as the Z counts them.
			Assert.True(Enumerable.SequenceEqual(new[] { "Encaissement espèces", "30.00", "Remise en banque", "0.00", "Nouveau fond de caisse", "30.00" }, _Textes.SkipWhile(T => T != "Encaissement espèces").Take(6)), string.Join("|", _Textes));
			Assert.True(Enumerable.SequenceEqual(new[] { "Total encaissé :", "30.00" }, _Textes.SkipWhile(T => T != "Total encaissé :").Take(2)), string.Join("|", _Textes));
		}

		/// <summary>
		/// The Z of 5 March 2024 (ZCaisse on its dates and store) with two tills open that day: the
		/// store's footfall of that day is counted once, and that of another day is left out.
		/// </summary>
		[Fact]
		public void LeZCompteLesPassagesDuJourUneFois()
		{
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (2, 1, 2, '2024-03-05'), (3, 1, 1, '2024-04-01')");
			_Service.Sql("INSERT INTO compterpassage (no_compterpassage, date, no_magasin, sens, passage) VALUES (1, '2024-03-05', 1, 0, 10), (2, '2024-04-01', 1, 0, 99)");
			Brouillard.ZCaisse Z = new Brouillard.ZCaisse(_Service.Daemon.SqlPool, Parametres, Fr, false, false, false, new DateTime(2024, 3, 5), new DateTime(2024, 3, 5), true, 0, 0, new[] { "1" });

			Z.Load(new ProgressTraitment(), _Service.Daemon.SqlPool);

			Assert.Equal(10m, Z.Totalisation.totalPassages);
		}

		/// <summary>
		/// The Z of 5 March 2024 on a receipt paid 50 in cash and given 20 back, whose change row
		/// the base returns before its cash row: one cash sale in the plus column of Espèces, and
		/// no count for Rendu.
		/// </summary>
		[Fact]
		public void LeZCompteUneVenteEspecesRenduAvantEspeces()
		{
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("UPDATE modreg SET rg = 50 WHERE no_modreg = 1");
			_Service.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, date_reg) VALUES (2, 1, 49152, -20, '2024-03-05')");
			Brouillard.ZCaisse Z = new Brouillard.ZCaisse(_Service.Daemon.SqlPool, Parametres, Fr, false, false, false, new DateTime(2024, 3, 5), new DateTime(2024, 3, 5), true, 0, 0, new[] { "1" });

			Z.Load(new ProgressTraitment(), _Service.Daemon.SqlPool);

			Assert.Equal("1 0 | 0 0", string.Join(" | ", new[] { "98304", "49152" }.Select(R => Z.Totalisation.Reglements[R].EnPlus + " " + Z.Totalisation.Reglements[R].EnMoins)));
		}

		/// <summary>
		/// The cash journal of a store whose second currency is the dollar, on the receipt paid
		/// 30.00 by a card in dollars (33.00 $): its dollar block totals the dollars its lines show.
		/// </summary>
		[Fact]
		public void LeBrouillardTotaliseLaSecondeMonnaieEnDevise()
		{
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (2, 'Dollar', '$', 'USD')");
			_Service.Sql("UPDATE magasin SET no_double_monnaie = 2");
			_Service.Sql("INSERT INTO reglement (no_reglement, type_reg, libelle, libellecourt, flag) VALUES (327680, 'cbd', 'Carte dollars', 'Carte dollars', 3145985)");
			_Service.Sql("UPDATE modreg SET no_reglement = 327680, valeurdevise = 33 WHERE no_modreg = 1");

			Brouillard.BrouillardCaisse Caisse = new Brouillard.BrouillardCaisse(Parametres);
			Caisse.Filters = new Filters.UserFilterComponent(_Service.Daemon.SqlPool, Caisse.UserParams, "");
			DataSet Set = Construire(Caisse);

			// The journal's lines are kept by its data set (BrouillardLines), not returned by Linearize.
			System.Collections.Generic.List<DataSetLine> Lignes = (System.Collections.Generic.List<DataSetLine>)Set.GetType().GetField("BrouillardLines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Set);
			DataSetLine Total = Lignes.SkipWhile(L => (string)L.ColumnsDatas[1] != "Règlement en Dollar").First(L => (string)L.ColumnsDatas[1] == "TOTAL Caisse");
			Assert.Equal(33m, Convert.ToDecimal(Total.ColumnsDatas[5]));
		}

		/// <summary>
		/// The day sheet with a second receipt that has no live detail line: the sheet still
		/// builds, and the average basket is that of the one receipt with a purchase.
		/// </summary>
		[Fact]
		public void LaFeuilleDeJourneeAccepteUnDebitSansDetail()
		{
			Donnees.Briques(_Service);
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, no_vendeur, n_debit, vente, flag, libelle) VALUES (2, 1, 1, 1002, 0, 0, '')");

			Construire(new FeuilleJournee.FeuilleJournee(Parametres), true);

			Assert.True(Enumerable.SequenceEqual(new[] { "Panier moyen", "30.00" }, _Textes.SkipWhile(T => T != "Panier moyen").Take(2)), string.Join("|", _Textes));
		}

		/// <summary>
		/// The day sheet with a payment of 5 in a mode no longer in the payment types: the sheet
		/// still builds, and that payment counts in the total of payments.
		/// </summary>
		[Fact]
		public void LaFeuilleDeJourneeAccepteUnModeDeReglementInconnu()
		{
			Donnees.Briques(_Service);
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, date_reg) VALUES (2, 1, 999, 5, '2024-03-05')");

			Construire(new FeuilleJournee.FeuilleJournee(Parametres), true);

			Assert.True(Enumerable.SequenceEqual(new[] { "Total règlements :", "35.00" }, _Textes.SkipWhile(T => T != "Total règlements :").Take(2)), string.Join("|", _Textes));
		}

		/// <summary>
		/// The photo catalogue (009 EditionsPhotoMenu: new PlancheContact(params, default tariff)):
		/// one block per model, priced in the tariff asked for.
		/// </summary>
		[Fact]
		public void LeCatalogueDonneLesModelesAuPrixDuTarif()
		{
			Donnees.Briques(_Service);
			_Service.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 1, 1, 19.9)");
			EditionsPhotos.PlancheContact Catalogue = new EditionsPhotos.PlancheContact(Parametres, "1");

			DataSet Set = Construire(Catalogue);

			DataSetLine Modele = Assert.Single(Set, L => L.Level == 1);
			Assert.Equal(19.9m, Convert.ToDecimal(Modele.ColumnsDatas[Catalogue.ColumnsDesc.First(C => C.UID == "{9b4351b5-cd33-4393-8609-673e84c6427e}").DataStockIndex]));
		}
	
		/// <summary>
		/// Whether some pixel of the card is dark.
		/// </summary>
		static bool Encre(System.Drawing.Bitmap Carte)
		{
			for (int y = 0; y < Carte.Height; y++)
				for (int x = 0; x < Carte.Width; x++)
					if (Carte.GetPixel(x, y).GetBrightness() < 0.5f)
						return true;
			return false;
		}

		/// <summary>
		/// Loyalty cards on the Peeble card printer (stand-in): one card per customer, laid out by
		/// the "Cartes PEEBLE" parameters the plug-in declares. (Mono's GDI+ draws no text in inch
		/// or millimetre page units, so the card's layout is not looked at here.)
		/// </summary>
		[Fact]
		public void LesCartesDeFideliteSortentSurLImprimantePeeble()
		{
			RawPrinting.CarteFidelite Cartes = new RawPrinting.CarteFidelite(Parametres);
			Cartes.SetData(
				new RawPrinting.CarteFidelite.Data("Mme", "Dupont", "marie", "2000000000011", new DateTime(2025, 12, 31)),
				new RawPrinting.CarteFidelite.Data("M.", "Moreau", "jean", "2000000000028"));
			Stubs.PeeblePrinter Imprimante = new Stubs.PeeblePrinter();

			Imprimante.Print(Cartes);

			Assert.Equal(2, Imprimante.Cartes.Count);
			Assert.True(Encre(Imprimante.Cartes[0]) && Encre(Imprimante.Cartes[1]));
		}
	
		/// <summary>
		/// A sheet of article labels (009 EditEtiquette: GetPlancheFromTypePlanche, type Article,
		/// the article chosen, a quantity of labels): that many labels of the article, each holding
		/// the fields of the label template.
		/// </summary>
		[Fact]
		public void LaPlancheDEtiquettesSortLesEtiquettesDemandees()
		{
			Donnees.Brique(_Service, 40, "{6d1f2a34-0c5e-4b7a-9f43-2b8e9a0d7c11}", "modele.code_modele", VReport.Constantes.ElementFieldType.Texte, null, null);
			VReport.Etiquette.Etiquette Modele = new VReport.Etiquette.Etiquette();
			Modele.PlanchePaperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169);
			Modele.AddField(new VReport.Etiquette.EtiquetteField() { FieldUID = "{6d1f2a34-0c5e-4b7a-9f43-2b8e9a0d7c11}", Bounds = new System.Drawing.RectangleF(2, 2, 40, 10) });
			Etiquettes.PlancheEtiquettes Planche = Etiquettes.PlancheEtiquettes.GetPlancheFromTypePlanche(Parametres, _Service.Daemon.SqlPool, Modele,
				Etiquettes.PlancheEtiquettes.TypePlanche.Article, null, "'3'", null, "1");

			VReport.Etiquette.PlancheEtiquettesDataSet Set = (VReport.Etiquette.PlancheEtiquettesDataSet)Construire(Planche);

			int Nombre = 0;
			Set.Rewind();
			do
				if (Set.Read() != null)
					Nombre++;
			while (Set.Next());
			Assert.Equal(3, Nombre);
		}

		/// <summary>
		/// The labels sorted by model, then size (the markdown plan's and the stock's "Tri des
		/// étiquettes": SortEtiquettesStock, joined along critmod's levels and article's size):
		/// model TS00 in M, then TS01 in S (order 1), then TS01 in M (order 2).
		/// </summary>
		[Fact]
		public void LesEtiquettesSortentTrieesParModeleEtTaille()
		{
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (2, 'S', 1, 1)");
			_Service.Sql("INSERT INTO modele (no_modele, no_sous_famille, no_marque, code_modele, libelle) VALUES (2, 1, 1, 'TS00', 'Débardeur')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, no_niveau1, libelle) VALUES (2, 2, 1, 'Blanc')");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pamp, std) VALUES (2, 1, 1, 2, 5, 5, 4), (3, 2, 1, 1, 5, 5, 4)");
			Donnees.Brique(_Service, 40, "{6d1f2a34-0c5e-4b7a-9f43-2b8e9a0d7c11}", "modele.code_modele", VReport.Constantes.ElementFieldType.Texte, null, null);
			VReport.Etiquette.Etiquette Modele = new VReport.Etiquette.Etiquette();
			Modele.AddField(new VReport.Etiquette.EtiquetteField() { FieldUID = "{6d1f2a34-0c5e-4b7a-9f43-2b8e9a0d7c11}", Bounds = new System.Drawing.RectangleF(2, 2, 40, 10) });
			Etiquettes.PlancheEtiquettes Planche = Etiquettes.PlancheEtiquettes.GetPlancheFromTypePlanche(Parametres, _Service.Daemon.SqlPool, Modele,
				Etiquettes.PlancheEtiquettes.TypePlanche.Article, null, "'1'", null, "1", "2", "3");
			Planche.ConfigurationTravail.SortingStock = new[] { Etiquettes.SortEtiquettesStock.Modele, Etiquettes.SortEtiquettesStock.Taille };

			DataSet Set = Construire(Planche);

			Assert.Equal(new[] { "3", "2", "1" }, Set.Datas.Where(L => L.Level == 1).Select(L => Convert.ToString(L.Key)));
		}

		/// <summary>
		/// The returned articles' labels (093 Utilitaires' "Etiquette retour": GetPlancheFromRetours,
		/// counted on the sale's details): an article returned at the till (quantity -1) gives one
		/// label.
		/// </summary>
		[Fact]
		public void LEtiquetteDUnArticleRenduSort()
		{
			Donnees.JourneeDeCaisse(_Service);
			_Service.Sql("UPDATE detvte SET qt_vte = -1, pvt = -15");
			Donnees.Brique(_Service, 40, "{6d1f2a34-0c5e-4b7a-9f43-2b8e9a0d7c11}", "modele.code_modele", VReport.Constantes.ElementFieldType.Texte, null, null);
			VReport.Etiquette.Etiquette Modele = new VReport.Etiquette.Etiquette();
			Modele.AddField(new VReport.Etiquette.EtiquetteField() { FieldUID = "{6d1f2a34-0c5e-4b7a-9f43-2b8e9a0d7c11}", Bounds = new System.Drawing.RectangleF(2, 2, 40, 10) });
			Etiquettes.PlancheEtiquettes Planche = Etiquettes.PlancheEtiquettes.GetPlancheFromRetours(Parametres, _Service.Daemon.SqlPool, Modele, null, null);

			VReport.Etiquette.PlancheEtiquettesDataSet Set = (VReport.Etiquette.PlancheEtiquettesDataSet)Construire(Planche);

			Set.Rewind();
			VReport.Etiquette.PlancheEtiquettesDataSet.CoupleEtiquetteData Etiquette = Set.Read();
			Assert.Equal(1, Etiquette.Data.Qty);
			Assert.Equal("TS01", Convert.ToString(Etiquette.Data.GetData(Etiquette.Etiquette.Fields[0].ID)), StringComparer.OrdinalIgnoreCase);
		}
	}
}
