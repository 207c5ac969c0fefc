using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using LienSGBDM;
using Listes;
using Parametrage;
using Parametrage.Controls;
using Parametrage.Tests;
using PlugIns;
using Port;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using Xunit;

namespace ImpressionDirect.Tests
{
	/// <summary>
	/// The direct printing of the logged-in client (070 Parametrage.Tests' Session: the plug-ins'
	/// settings, the server of the test, the user's settings read from its database), with 066's
	/// settings plug-in registered as the client finds it in its folder. The devices are the
	/// parallel port of 082 (TOptionLPT): what is printed lands in the file the port setting names.
	/// </summary>
	public class ImpressionDirectTests : IDisposable
	{
		static ImpressionDirectTests()
		{
			// Before Session declares the plug-ins' settings (its static constructor). 068's plug-in
			// sizes the SQL pool (ParamsRepSQLLinks): a ticket reads the store while its sale's
			// reader holds a link.
			PluginManager.DefaultManager.AddPlugin(new PlugInfosUtils(), true);
			PluginManager.DefaultManager.AddPlugin(new ImpressionDirect.PluginParametrage(), true);
			// 075's plug-in declares the card printer switch that the client labels read.
			PluginManager.DefaultManager.AddPlugin(new EditionsSpec.Common.PlugInfos(), true);
		}

		readonly Session _Session = new Session(true);
		readonly string _Port;
		readonly string _Courant = Environment.CurrentDirectory;

		public ImpressionDirectTests()
		{
			_Port = Path.Combine(_Session.Dossier, "LPT1");
			// The ticket's header buffer ("Buffer Ticket.INT") is kept in the current folder.
			Environment.CurrentDirectory = _Session.Dossier;
			// The till's service is store 1's (RepRemoteConfig.NoMagasin of its configuration).
			SGBDM.Replicateur.CurrentService.NoMagasin = "1";
		}

		public void Dispose()
		{
			Afficheur.GestionAfficheur.AfficheurEnCours.SystemCancel();
			Afficheur.GestionAfficheur.AfficheurEnCours.EndExecute();
			Environment.CurrentDirectory = _Courant;
			_Session.Dispose();
		}

		/// <summary>
		/// The user's settings with the device ports given (SerialiseurOption of a TOptionLPT on
		/// the test's port file), applied as the client applies them after login
		/// (PluginManager.ApplyOptions: 066's ApplyParams fills ParamIDirect.OptionIDirect).
		/// </summary>
		void Appliquer(params string[] Ports)
		{
			foreach (string Nom in Ports)
			{
				TOptionLPT Lpt = new TOptionLPT();
				Lpt.PortName = _Port;
				Parametre.CurrentUser.Params[Nom] = new SerialiseurOption(Lpt);
			}
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
		}

		string Imprime()
		{
			if (!File.Exists(_Port))
				return "";
			// Read by another process: the display keeps its port open while it runs, and Mono
			// opens a write-only file without sharing.
			System.Diagnostics.ProcessStartInfo Cat = new System.Diagnostics.ProcessStartInfo("cat", "\"" + _Port + "\"");
			Cat.UseShellExecute = false;
			Cat.RedirectStandardOutput = true;
			using (System.Diagnostics.Process Lecture = System.Diagnostics.Process.Start(Cat))
			using (MemoryStream Octets = new MemoryStream())
			{
				Lecture.StandardOutput.BaseStream.CopyTo(Octets);
				Lecture.WaitForExit();
				return Encoding.GetEncoding(28591).GetString(Octets.ToArray());
			}
		}

		/// <summary>
		/// The hardware settings page (System|Settings, "Paramétrage du matériel",
		/// "Imprimante ticket") saves a printer model. Choosing the Epson TM-88 and "Appliquer"
		/// runs 066's AutoConfig, which fills the model's widths and capabilities on the page;
		/// "Valider" keeps them in the machine's settings and 066 applies them to its printing.
		/// </summary>
		[Fact]
		public void LaPageMaterielEnregistreLeModeleDImprimante()
		{
			WinParams Fenetre = _Session.Ouvrir<WinParams>();
			ParamsUsers Params = Session.Champ<ParamsUsers>(Fenetre, "ParamsUsers");
			ListView Categories = Session.Champ<ListView>(Params, "listViewMainCategory");
			Assert.True(Session.Attendre(() => Categories.Items.Count > 0), "aucune catégorie " + Session.Journal);
			Categories.Items.Cast<ListViewItem>().First(i => i.Text == "Paramétrage du matériel").Selected = true;
			ListeAvecBouton Groupes = Session.Champ<ListeAvecBouton>(Params, "listeGroupeParams");
			Assert.True(Session.Attendre(() => Groupes.Items.Count > 0), "aucun groupe " + Session.Journal);
			Groupes.Selected = Enumerable.Range(0, Groupes.Items.Count).First(i => Convert.ToString(Groupes.Items[i].data[0].Donnee) == "Imprimante ticket");
			Control Page = Session.Champ<Control>(Params, "vPanelMain");
			AutoConfigure Modele = null;
			Assert.True(Session.Attendre(() => (Modele = Tous(Page).OfType<AutoConfigure>().FirstOrDefault()) != null), "pas de type d'imprimante sur la page " + Session.Journal);

			// The page's groups start collapsed: the user opens the ticket port's group.
			for (Control c = Modele; c != null; c = c.Parent)
				if (c is MelnoBex.VRetractGroup2)
					((MelnoBex.VRetractGroup2)c).IsCollapsed = false;
			Modele.SelectedItem = TypeImprimantes.EpsonTM88;
			// The selector's "Appliquer" button.
			Tous(Modele).OfType<Button>().Single().PerformClick();
			Assert.Equal(42m, Tous(Page).OfType<MelnoBex.VNumericUpDown>().First(n => Cparam(n) == "paramslargeurticketa").Value);

			((Button)Fenetre.Controls.Find("vButtonTemplateOk", true)[0]).PerformClick();
			Assert.True(Session.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fenêtre ne se ferme pas " + Session.Journal);
			Assert.True(Session.Attendre(() => ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA == 42), "réglages non appliqués " + Session.Journal);
			Assert.Equal(TypeImprimantes.EpsonTM88, Parametre.CurrentUser.Params["ParamsTypedImprimante"]);
			Assert.Equal(56, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB);
			Assert.True(ParamIDirect.OptionIDirect.InformationEpson.SupportAccent);
			Assert.Contains("EpsonTM88", File.ReadAllText(RepGestionBase.ParamStock.PathToLocalParams));
		}

		/// <summary>
		/// Store 1 "Centre" (code 1, 12 rue des Lilas 69001 Lyon) in euros; seller 7; the 5 March
		/// 2024 at till 1: receipt 1001 of 2 T-shirts TS01 at 15.00 (VAT 20 %), paid 30.00 in cash.
		/// </summary>
		void Vente()
		{
			Sql("INSERT INTO pays (no_pays, pays, province) VALUES (1, 'France', '')");
			Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (1, 'Euro', '€', 'EUR')");
			Sql("INSERT INTO societe (no_societe, nom, no_pays, ville) VALUES (1, 'Société test', 1, 'Lyon')");
			Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, adresse1, code_postal, ville, no_pays) VALUES (1, 1, 1, 1, 'Centre', '12 rue des Lilas', '69001', 'Lyon', 1)");
			Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (1, 7, 'Martin', 'Paul', 1)");
			Sql("INSERT INTO fournisseur (no_fournisseur, nom, no_pays, ville) VALUES (1, 'Nord', 1, 'Lille')");
			Sql("INSERT INTO marque (no_marque, no_fournisseur, nom) VALUES (1, 1, 'Nordique')");
			Sql("INSERT INTO sous_famille (no_sous_famille, code_rfs, libelle) VALUES (1, 'A1', 'Hauts')");
			Sql("INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, 'Blanc')");
			Sql("INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'Coton')");
			Sql("INSERT INTO niveau3 (no_niveau3, libelle) VALUES (1, 'Été')");
			Sql("INSERT INTO niveau4 (no_niveau4, libelle) VALUES (1, 'Homme')");
			Sql("INSERT INTO modele (no_modele, no_sous_famille, no_marque, code_modele, libelle) VALUES (1, 1, 1, 'TS01', 'T-shirt')");
			Sql("INSERT INTO critmod (no_critmod, no_modele, no_niveau1, no_niveau2, no_niveau3, no_niveau4, libelle) VALUES (1, 1, 1, 1, 1, 1, 'Blanc')");
			Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (1, 'M', 2, 1)");
			Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pamp, std) VALUES (1, 1, 1, 1, 5, 5, 4)");
			Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, '2024-03-05')");
			Sql("INSERT INTO ligvte (no_ligvte, no_entvte, no_vendeur, n_debit, vente, flag, libelle) VALUES (1, 1, 1, 1001, 30, 0, '')");
			Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_vendeur, qt_vte, pv, pvt, remise, taxe1, taxe2, code, defectueux, no_article, no_critmod, heure) VALUES (1, 1, 1, 2, 15, 30, 0, 1.2, 1, '3000000000017', false, 1, 1, '2024-03-05 10:30:00')");
			Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, date_reg) VALUES (1, 1, 98304, 30, '2024-03-05')");
		}

		void Sql(string Requete)
		{
			_Session.Serveur.Sql(Requete);
		}

		/// <summary>
		/// The till prints receipt 1001 as 093 does (the sale read by TLigVte.CreateOnEntVte, the
		/// sale's options, PortTicket.PrintTicket): 082 hands the job to 066's TicketEpson, whose
		/// ESC/POS bytes land in the port's file. Gives the sale's options.
		/// </summary>
		Port.OptionVente ImprimeLeTicket()
		{
			Appliquer("ParamsITicket");
			Port.OptionVente Option = new Port.OptionVente();
			Option.Date_Vte = new DateTime(2024, 3, 5);
			Option.Caisse = 1;
			Option.Code_Magasin = 1;
			Option.No_Magasin = "1";
			Option.NomMagasin = "Centre";
			Option.VilleMagasin = "Lyon";
			Option.NomSociete = "Société test";
			Option.NomMonnaies = "Euro";
			Option.SymboleMonnaies = "€";
			Option.N_Debit = 1001;
			Option.Code_Vendeur = 7;

			SQLDirectReader Lecture = new SQLDirectReader(SGBDM.ListeConnexions);
			Lecture.RawTraitement += delegate (SQLDirectReader Reader)
			{
				TLigVte Ligne = TLigVte.CreateOnEntVte("1", 1001, "1", new TLigVte.TInfoEntete(Option.Date_Vte, "1", 1, 1, SGBDM.Replicateur.CurrentUser.No_Profil),
					new TLigVte.TOptionMaj(false, false, false, DateTime.Today, 2), Reader);
				ParamIDirect.OptionIDirect.PortTicket.PrintTicket(Ligne, Option, Reader);
			};
			Lecture.Execute(new ProgressTraitment());
			return Option;
		}

		/// <summary>
		/// A sale ticket goes to the port stand-in.
		/// </summary>
		[Fact]
		public void UnTicketDeVenteSortSurLePort()
		{
			Vente();
			Port.OptionVente Option = ImprimeLeTicket();

			string Ticket = Imprime();
			System.Globalization.NumberFormatInfo Euros = (System.Globalization.NumberFormatInfo)Option.Culture.NumberFormat.Clone();
			Euros.CurrencySymbol = "E";
			Euros.CurrencyGroupSeparator = "";
			// Reset, code page, ticket station; the store's header (economic mode: the part above
			// the cut first), the sale's line and the receipt; then the next header and the cut.
			Assert.StartsWith("\u001b@\u001bt\0\u001bc0\u0002", Ticket);
			Assert.Contains("CENTRE", Ticket);
			Assert.Contains("69001 Lyon", Ticket);
			Assert.Contains("V7M1C1D", Ticket);
			string[] Lignes = Ticket.Split('\n').Select(l => l.Trim('\r')).ToArray();
			Assert.Contains(Lignes, l => l.StartsWith("3000000000017 TS01") && l.EndsWith(string.Format(Euros, "{0:c}", 30m)));
			Assert.Contains(Lignes, l => l.Contains("TOTAL") && l.EndsWith(string.Format(Euros, "{0:c}", 30m)));
			Assert.Contains(Lignes, l => l.Contains("Esp") && l.EndsWith(string.Format(Euros, "{0:c}", 30m)));
			Assert.Contains("Nombre d'articles : 2", Ticket);
			Assert.Contains(Lignes, l => l.Contains("HT : " + string.Format(Euros, "{0:c}", 25m)));
			Assert.EndsWith("\u001bi", Ticket);
		}

		/// <summary>
		/// Receipt 1001 paid with a mode in dollars (33.00 $ for the 30.00) to hand back on 5 April:
		/// its line gives the date and the dollars.
		/// </summary>
		[Fact]
		public void UnReglementEnDeviseARemettreSortSurLeTicket()
		{
			Vente();
			Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (2, 'Dollar', '$', 'USD')");
			Sql("INSERT INTO reglement (no_reglement, no_monnaies, type_reg, libelle, libellecourt, flag) VALUES (327680, 2, 'us', 'Dollars', 'Dollars', 97)");
			Sql("UPDATE modreg SET no_reglement = 327680, valeurdevise = 33, date_dif = '2024-04-05' WHERE no_modreg = 1");
			ImprimeLeTicket();

			string[] Lignes = Imprime().Split('\n').Select(l => l.Trim('\r')).ToArray();
			Assert.Contains(Lignes, l => l.Contains(string.Format("{0:d}", new DateTime(2024, 4, 5))) && l.Contains("33"));
		}

		/// <summary>
		/// A Z report goes to the port stand-in. The end of day prints the Z of till 1 of
		/// store 1 for the 5 March (093 FinJournee: PortTicket.PrintZ), which 066's ZEpson reads
		/// through 075's ZCaisse and writes to the port. The change given counts in the cash.
		/// </summary>
		[Fact]
		public void UnZDeCaisseSortSurLePort()
		{
			Vente();
			Appliquer("ParamsITicket");
			DateTime Jour = new DateTime(2024, 3, 5);
			// Paid 50 in cash and given 20 back with the change mode (re).
			Sql("UPDATE modreg SET rg = 50 WHERE no_modreg = 1");
			Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, date_reg) VALUES (2, 1, 49152, -20, '2024-03-05')");
			ParamIDirect.OptionIDirect.PortTicket.PrintZ(Jour, Jour, new List<string> { "1" }, false, 1, 1, false, false, new ProgressTraitment());

			string Z = Imprime();
			Assert.StartsWith("\u001b@\u001bt\0\u001bc0\u0002", Z);
			string[] Lignes = Z.Split('\n').Select(l => l.Trim('\r')).ToArray();
			Assert.Contains(string.Format("Z du {0:d} au {0:d}", Jour), Z);
			Assert.Contains(Lignes, l => l.Trim() == "1 Centre");
			Assert.Contains(Lignes, l => l.StartsWith("VENTES Article/Acces") && l.EndsWith(string.Format("{0:f}", 30m)));
			// The change is cash given back: the drawer holds 30.
			Assert.Contains(Lignes, l => l.StartsWith("Total Especes") && l.EndsWith(string.Format("{0:f}", 30m)));
			Assert.Contains(Lignes, l => l.StartsWith("Nouveau Fonds") && l.EndsWith(string.Format("{0:f}", 30m)));
			Assert.Contains("Nombre de debit : 1", Z);
			Assert.Contains("Nombre de pieces vendues : 2", Z);
			// The footer: the next ticket's header (store 1, the till's service) before the cut.
			Assert.Contains("CENTRE", Z);
			Assert.EndsWith("\u001bi", Z);
		}

		/// <summary>
		/// The Z of a store whose second currency is the dollar, on receipt 1001 paid 30.00 by a
		/// card in dollars (33.00 $): its dollar section totals the dollars its lines show.
		/// </summary>
		[Fact]
		public void LeZTotaliseLaSecondeMonnaieEnDevise()
		{
			Vente();
			Appliquer("ParamsITicket");
			Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (2, 'Dollar', '$', 'USD')");
			Sql("UPDATE magasin SET no_double_monnaie = 2");
			Sql("INSERT INTO reglement (no_reglement, type_reg, libelle, libellecourt, flag) VALUES (327680, 'cbd', 'Carte dollars', 'Carte dollars', 3145985)");
			Sql("UPDATE modreg SET no_reglement = 327680, valeurdevise = 33 WHERE no_modreg = 1");
			DateTime Jour = new DateTime(2024, 3, 5);
			ParamIDirect.OptionIDirect.PortTicket.PrintZ(Jour, Jour, new List<string> { "1" }, false, 1, 1, false, false, new ProgressTraitment());

			string[] Lignes = Imprime().Split('\n').Select(l => l.Trim('\r')).ToArray();
			string[] Dollars = Lignes.SkipWhile(l => !l.StartsWith("Reglement en Dollar")).ToArray();
			Assert.Contains(Dollars, l => l.StartsWith("Carte dollars") && l.Contains(string.Format("{0:f}", 33m)));
			Assert.EndsWith(string.Format("{0:f}", 33m), Dollars.First(l => l.Contains("TOTAL Caisse")));
		}

		/// <summary>
		/// The customer display writes to the port stand-in. Its port comes from the
		/// settings (ParamsIAfficheur) and 050's MasterPlugin.ApplyParams restarts the display on
		/// the main window (SystemCancel, EndExecute, BeginExecute): the waiting message
		/// ("Test Afficheur", line 1) is shown, then, in sale mode, the line 093 queues for an
		/// article (label; quantity x price = total).
		/// </summary>
		[Fact]
		public void LAfficheurClientEcritSurLePort()
		{
			Appliquer("ParamsIAfficheur");
			Afficheur.GestionAfficheur.AfficheurEnCours.SystemCancel();
			Afficheur.GestionAfficheur.AfficheurEnCours.EndExecute();
			Afficheur.GestionAfficheur.AfficheurEnCours.BeginExecute(ObnoTor.WindowsManager.Manager.MainWindow);

			// Printer and display share the port (AvecPRN): ESC = 2 selects the display, US $ 1 1
			// its first line.
			Assert.True(Session.Attendre(() => Imprime().Contains("\u001b=\u0002\u001f$\u0001\u0001Test Afficheur      ")), "rien sur l'afficheur " + Session.Journal);
			Assert.StartsWith("\u001b=\u0002\u001b@\u001fC\0\u001b=\u0001", Imprime());

			Afficheur.DonneeVente Article = new Afficheur.DonneeVente();
			Article.Text = "T-shirt TS01";
			Article.Qte = 2;
			Article.Prix = 15;
			Article.PrixTotal = 30;
			Afficheur.GestionAfficheur.AfficheurEnCours.ModeVente = true;
			Afficheur.GestionAfficheur.AfficheurEnCours.QueueVente.Enqueue(Article);
			System.Globalization.NumberFormatInfo Euros = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
			Euros.CurrencySymbol = "E";
			Euros.CurrencyGroupSeparator = "";
			Assert.True(Session.Attendre(() => Imprime().Contains("\u001f$\u0001\u0002" + string.Format(Euros, "{0}x{1} = {2:c}", 2, 15, 30m).PadLeft(20))), "la vente n'est pas affichée " + Session.Journal);
			Assert.Contains("\u001f$\u0001\u0001T-shirt TS01        ", Imprime());
		}

		/// <summary>
		/// A deferred-cheque voucher printed without a sale (093 may pass none) gives its
		/// amount and cashing date; the footer takes the till's store.
		/// </summary>
		[Fact]
		public void UnBonDeChequeDiffereSansVenteSort()
		{
			Vente();
			Appliquer("ParamsITicket");
			TModReg Cheque = new TModReg();
			Cheque.Rg = 40;
			Cheque.Date_Dif = new DateTime(2024, 4, 5);
			ParamIDirect.OptionIDirect.PortTicket.PrintBonCD(Cheque, null, new ProgressTraitment());
			string Bon = Imprime();
			Assert.Contains(string.Format("{0:d}", Cheque.Date_Dif), Bon);
			Assert.EndsWith("\u001bi", Bon);
		}

		/// <summary>
		/// Client card labels sorted by postal code print. The Eltron's query groups by
		/// member, so the sort takes the member's family address postcode through MIN.
		/// </summary>
		[Fact]
		public void LesEtiquettesClientsTrieesParCodePostalSortent()
		{
			Sql("INSERT INTO membre (no_membre, ident, nom, prenom) VALUES (1, 'M.', 'Durand', 'Anne')");
			Sql("INSERT INTO carte (no_carte, no_membre) VALUES (1, 1)");
			Sql("INSERT INTO code (no_code, code, type) VALUES (1, '2000000000015', 1)");
			Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (1, 1)");
			Appliquer("ParamsIEltronCli");
			Port.OptionClients Option = new Port.OptionClients("1");
			Option.TrieCodePostal = true;
			ParamIDirect.OptionIDirect.PortEltronCli.PrintEtiquetteClient(Option, new ProgressTraitment());
			Assert.Contains("DURAND", Imprime());
		}

		static string Cparam(Control c)
		{
			for (; c != null; c = c.Parent)
				if (c.Tag is CParam)
					return ((CParam)c.Tag).Definition.Name;
			return null;
		}

		static IEnumerable<Control> Tous(Control Racine)
		{
			foreach (Control c in Racine.Controls)
			{
				yield return c;
				foreach (Control d in Tous(c))
					yield return d;
			}
		}
	}
}
