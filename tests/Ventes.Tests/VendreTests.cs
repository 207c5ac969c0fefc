using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Ventes.Tests
{
	/// <summary>
	/// Ventes|Vendre behind the login (hA2's job): AutoVente resumes today's sale day of the post's
	/// store and till, OVentes drives the StandardVentes screen.
	/// </summary>
	public class VendreTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));
		readonly Stubs.TerminalConcert _Terminal = new Stubs.TerminalConcert();
		static readonly string Jour = DateTime.Today.ToString("yyyy-MM-dd");

		public VendreTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			// The store's number is not its code (the till reads it by number).
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (2, 1, 'NORD', 'lille', 1, 1)");
			// The payment modes are those db/schema.sql ships (codes ES, CH, CB, RE, FT...).
			// Two articles of one sub-family and their prices in the default pricing; their barcodes as
			// the program writes them: M5's typed in Fiche Stock (gencod), M6's own EAN-13 (InstArticle).
			_P.Sql("INSERT INTO rayon (no_rayon, code_rayon, libelle) VALUES (1, '1', 'textile')");
			_P.Sql("INSERT INTO famille (no_famille, no_rayon, code_famille, code_rf, libelle) VALUES (1, 1, '1', '11', 'hauts')");
			_P.Sql("INSERT INTO sous_famille (no_sous_famille, no_famille, code_rfs, libelle) VALUES (1, 1, '111', 'chemises')");
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, no_sous_famille) VALUES (5, 'M5', 'veste', 1), (6, 'M6', 'pull', 1)");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle) VALUES (7, 'M')");
			// Levels not given are a level of empty label, as 079's model import writes them.
			_P.Sql("INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, ''); INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, ''); INSERT INTO niveau3 (no_niveau3, libelle) VALUES (1, ''); INSERT INTO niveau4 (no_niveau4, libelle) VALUES (1, '')");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle, no_niveau1, no_niveau2, no_niveau3, no_niveau4) VALUES (5, 5, 'veste bleue', 1, 1, 1, 1), (6, 6, 'pull gris', 1, 1, 1, 1)");
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (50, '3000000000052', 1), (60, '3000000000069', 0)");
			_P.Sql("INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (50, 5, 7), (60, 6, 7)");
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std) VALUES (500, 5, 7, 2, 4), (600, 6, 7, 2, 4)");
			_P.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 16384, 500, 30), (2, 16384, 600, 12.5)");
			_P.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin, commissionne) VALUES (16384, 1, 'MARTIN', 'paul', 2, 'O')");
			// The profile's default cashier, as Système|Paramétrages saves it.
			_P.Sql("INSERT INTO params_profil (no_params_profil, no_profil, params_key, params_value) VALUES (1, '1', 'paramscassierprofil', 'True'), (2, '1', 'cassierdefautprofile', '16384')");
		}

		/// <summary>Texts of the message boxes the till showed (closed by _Boites).</summary>
		readonly System.Collections.Generic.List<string> _Messages = new System.Collections.Generic.List<string>();
		Timer _Boites;

		/// <summary>
		/// Message boxes are modal: a timer (its ticks run inside their loop) notes their text
		/// and closes them, as the cashier's Enter does.
		/// </summary>
		void FermerLesMessages()
		{
			_Boites = new Timer { Interval = 200 };
			_Boites.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
					{
						_Messages.Add(string.Join(" | ", f.Controls.Cast<Control>().Select(c => c.Text).Where(t => t != "").ToArray()) + " " + f.Text);
						f.Close();
					}
			};
			_Boites.Start();
		}

		/// <summary>A barcode typed in the search box and Tab (the scanner's suffix).</summary>
		static void Scanner(StandardVentes V, OVentes O, string Code)
		{
			V.ValeurRecherche = Code;
			Poste.Gestionnaire(O, "ControlRecherche_PressTabKey", Poste.Champ<MelnoBex.VTextBox>(V, "vRecherche"), new MelnoBex.VTextBox.EventArgTab());
		}

		readonly System.Collections.Generic.List<string> _Fichiers = new System.Collections.Generic.List<string>();

		/// <summary>A port file of the test (deleted at the end).</summary>
		string Fichier(string Nom)
		{
			string F = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "vendre-" + Nom + "-" + Guid.NewGuid().ToString("N"));
			_Fichiers.Add(F);
			return F;
		}

		/// <summary>
		/// What a port wrote, read by another process: the display keeps its port open while it
		/// runs, and Mono opens a write-only file without sharing.
		/// </summary>
		static string Lire(string Fichier)
		{
			if (!System.IO.File.Exists(Fichier))
				return "";
			System.Diagnostics.ProcessStartInfo Cat = new System.Diagnostics.ProcessStartInfo("cat", "\"" + Fichier + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
			using (System.Diagnostics.Process Lecture = System.Diagnostics.Process.Start(Cat))
			using (System.IO.MemoryStream Octets = new System.IO.MemoryStream())
			{
				Lecture.StandardOutput.BaseStream.CopyTo(Octets);
				Lecture.WaitForExit();
				return System.Text.Encoding.GetEncoding(28591).GetString(Octets.ToArray());
			}
		}

		public void Dispose()
		{
			ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.SystemCancel();
			foreach (string F in _Fichiers)
				try { System.IO.File.Delete(F); } catch (System.IO.IOException) { }
			if (_Boites != null) _Boites.Dispose();
			// The till first, so that its starter (AutoVente, its owner) then closes too.
			foreach (StandardVentes V in Application.OpenForms.OfType<StandardVentes>().ToArray())
				V.Kill();
			_P.Dispose();
			_Terminal.Dispose();
		}

		/// <summary>
		/// Ventes|Vendre from the menu behind the login: AutoVente resumes today's day of the post's
		/// store and till, OVentes starts the sale (InitNewDebit with the profile's default cashier), two
		/// barcodes are scanned through 067 QueVeuxTu (42.50) and shown on the customer display,
		/// an unknown barcode is warned about and adds nothing, a cheque left at zero keeps the sale
		/// short of its total so the end code is refused, a card pays 20.00 through the terminal
		/// (025, stubs/TerminalConcert), then cash pays the amount due, the
		/// end code writes the sale (two lines, 42.50 paid, 20.00 by card) through the server, the drawer opens
		/// and the ticket is printed (display, drawer, ticket: 082 LPT port files).
		/// </summary>
		[Fact]
		public void UneVenteEstSaisieEtPayee()
		{
			_P.Sql("UPDATE profil SET no_magasin = 2");
			// A cashier holding every right: no password is asked.
			_P.Connecter(Poste.Droits(Enum.GetValues(typeof(CSTRights)).Cast<CSTRights>().ToArray()));
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, " + LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin + ", " + LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse + ", '" + Jour + "')");
			// Ticket printer, drawer and customer display on 082's parallel port writing to files;
			// the display restarted on the main window as 050's MasterPlugin.ApplyParams does.
			string Ticket = Fichier("ticket"), Tiroir = Fichier("tiroir"), Afficheur = Fichier("afficheur");
			Parametre.CurrentUser.Params["ParamsITicket"] = new Port.SerialiseurOption(new Port.TOptionLPT { PortName = Ticket });
			Parametre.CurrentUser.Params["ParamsITiroir"] = new Port.SerialiseurOption(new Port.TOptionLPT { PortName = Tiroir });
			Parametre.CurrentUser.Params["ParamsIAfficheur"] = new Port.SerialiseurOption(new Port.TOptionLPT { PortName = Afficheur });
			// The card terminal (025) on the stand-in's serial line.
			Port.SerialiseurOption Tpe = Port.SerialiseurOption.DefaultTPE;
			((Port.TOptionRS232)Tpe.OptionPort).PortName = _Terminal.NomPort;
			Parametre.CurrentUser.Params["ParamsITPE"] = Tpe;
			Parametre.CurrentUser.Params["ParamsTPEActif"] = true;
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.SystemCancel();
			ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.EndExecute();
			ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.BeginExecute(ObnoTor.WindowsManager.Manager.MainWindow);
			FermerLesMessages();
			Assert.True(_P.Item(typeof(AutoVente)).Visible);
			_P.Ouvrir<AutoVente>();
			StandardVentes V = Poste.Fenetre<StandardVentes>();
			OVentes O = Poste.Champ<OVentes>(V, "_OVentes");
			Assert.True(Poste.Attendre(() => Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")) == "Vente"), "pas en vente: " + Poste.Champ<object>(O, "_PhaseDeVente") + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			// The till's store: the service's (none here), else the post's token's (the profile's).
			Assert.Equal("2", O.InfoVente.No_Magasin);
			// The cashier's commission status, read from the salesperson's row when the sale starts.
			Assert.Equal('O', O.InfoVente.Vendeur.Commissionne);
			Scanner(V, O, "3000000000052");
			GestionBase.ClassWrite.TLigVte Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours");
			Assert.True(Poste.Attendre(() => Debit.DetVtes.Count == 1), "article non ajouté, fenêtres " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Text).ToArray()) + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "3000000000069");
			Assert.True(Poste.Attendre(() => Debit.DetVtes.Count == 2), "second article non ajouté, messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Assert.Equal(42.5m, O.TotalDetVte);
			// The customer display shows the scanned article (its model code) and the total.
			Assert.True(Poste.Attendre(() => Lire(Afficheur).Contains("M6") && Lire(Afficheur).Contains(string.Format(LoadResources.LoadPack.CurrentCulture, "{0:f}", 42.5m))), "afficheur: " + Lire(Afficheur) + " journal " + Poste.Journal);
			// An unknown EAN-13 (its key right): 067 finds nothing, the till warns on the search box
			// and adds nothing.
			Scanner(V, O, "5901234123457");
			ObnoTor.VCtrlHotSpot Bulle = null;
			Assert.True(Poste.Attendre(() => (Bulle = Application.OpenForms.OfType<ObnoTor.VCtrlHotSpot>().FirstOrDefault(f => !f.IsDisposed)) != null), "pas d'avertissement, lignes " + Debit.DetVtes.Count + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Bulle.Close();
			Assert.Equal(2, Debit.DetVtes.Count);
			// A cheque whose amount is not typed leaves the sale short of its total: the end code
			// is refused (FinDeDebit, balance not zero) and nothing is written.
			Scanner(V, O, "CH");
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 1), "chèque non ajouté, fenêtres " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Text).ToArray()) + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "FT");
			Poste.Attendre(() => false, 2000);
			Assert.Equal(0L, Convert.ToInt64(_P.Sql("SELECT COUNT(*) FROM ligvte WHERE no_entvte = 1")));
			Assert.Equal("Vente", Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")));
			// A card: 20.00 typed on its line and validated by Tab, as the list's Tab key does with
			// the cell's edit box focused (no focus under Xvfb); the terminal is asked the amount in
			// cents, accepts, and the line is locked.
			Scanner(V, O, "CB");
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 2 && V.ListReglement.CaseEditActivate), "carte non ajoutée " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			V.ListReglement.ControlSaisies[V.Montant.TypeSaisie].Donnee = 20m;
			typeof(Listes.BListView).GetField("_TabPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(V.ListReglement, true);
			Poste.Gestionnaire(V.ListReglement, "ValidetedEdit", Listes.EventArgsEdit.SensValidation.Suivant);
			GestionBase.ClassWrite.TModReg Carte = (GestionBase.ClassWrite.TModReg)Debit.ModRegs[1];
			Assert.True(Poste.Attendre(() => Carte.VerrouTPE), "ligne non verrouillée, rg " + Carte.Rg + " demandes " + string.Join(",", _Terminal.Demandes) + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Assert.EndsWith("00002000100978          ", Assert.Single(_Terminal.Demandes));
			// Cash takes the amount due; the end code writes the sale through the server.
			Scanner(V, O, "ES");
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 3), "espèces non ajoutées " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "FT");
			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT COUNT(*) FROM detvte AS d JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) WHERE l.no_entvte = 1")) == 2), "vente non écrite, rg " + Debit.ModRegs.Cast<GestionBase.ClassWrite.TModReg>().Sum(m => m.Rg) + " phase " + Poste.Champ<object>(O, "_PhaseDeVente") + " fenêtres " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Text).ToArray()) + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Assert.Equal(42.5m, Convert.ToDecimal(_P.Sql("SELECT SUM(m.rg) FROM modreg AS m JOIN ligvte AS l ON (l.no_ligvte = m.no_ligvte) WHERE l.no_entvte = 1")));
			Assert.Equal(20m, Convert.ToDecimal(_P.Sql("SELECT m.rg FROM modreg AS m JOIN ligvte AS l ON (l.no_ligvte = m.no_ligvte) WHERE l.no_entvte = 1 AND m.no_reglement = 114688")));
			// Cash issues no voucher (bon): only a mode of the BonAchat type does.
			Assert.Equal(0L, Convert.ToInt64(_P.Sql("SELECT COUNT(*) FROM bon")));
			// What the sale leaves in the base: each article's sold quantity (the server's update of
			// the line), the day's revenue, no card counters (no card).
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT string_agg(qvt || '/' || stock, ' ' ORDER BY no_article) FROM article")) == "1/3 1/3"), "qvt " + Poste.Journal);
			Assert.Equal("42.50 0 0.00", Convert.ToString(_P.Sql("SELECT e.ca_reel || ' ' || l.n_article || ' ' || l.vente FROM entvte AS e JOIN ligvte AS l ON (l.no_entvte = e.no_entvte) WHERE e.no_entvte = 1")));
			// Paid in cash: the drawer is kicked and the ticket printed on their ports.
			Assert.True(Poste.Attendre(() => Lire(Tiroir).Length > 0), "tiroir non ouvert " + Poste.Journal);
			Assert.True(Poste.Attendre(() => Lire(Ticket).Contains("3000000000052 M5") && Lire(Ticket).Contains("3000000000069 M6") && Lire(Ticket).Contains("TOTAL        " + string.Format(LoadResources.LoadPack.CurrentCulture, "{0:f}", 42.5m)) && Lire(Ticket).Contains("Especes ")), "ticket: " + Lire(Ticket) + " journal " + Poste.Journal);
		}

		/// <summary>
		/// A prepaid card sold at the till: M5 is the card type's model (30.00), its details are
		/// asked (014 AddInfoCarte) with the buyer chosen, the line goes to 0 and the card's amount
		/// to a negative prepaid-card payment, cash pays it; the card is written sold, holding the
		/// amount paid and belonging to its buyer.
		/// </summary>
		[Fact]
		public void UneCartePrePayeeVendueALaCaisseGardeSonPrixEtSonAcheteur()
		{
			_P.Sql("INSERT INTO cp_param (no_cp_param, no_critmod, libelle, paramobject) VALUES (5, 5, 'Carte cadeau', '" + new GestionBase.ClassWrite.OptionCPXml().ToXml().Replace("'", "''") + "')");
			_P.Sql("INSERT INTO cp_magasin (no_cp_param, no_magasin) VALUES (5, 2)");
			_P.Sql("INSERT INTO membre (no_membre, nom, prenom) VALUES (3, 'LEGRAND', 'marc')");
			_P.Sql("UPDATE profil SET no_magasin = 2");
			_P.Connecter(Poste.Droits(Enum.GetValues(typeof(CSTRights)).Cast<CSTRights>().ToArray()));
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, " + LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin + ", " + LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse + ", '" + Jour + "')");
			// The card's ticket is not offered at the end of the sale (a question asked while the till waits).
			Parametre.CurrentUser.Params["ParamsEditeTicketCP_Carte"] = false;
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			FermerLesMessages();
			_P.Ouvrir<AutoVente>();
			StandardVentes V = Poste.Fenetre<StandardVentes>();
			OVentes O = Poste.Champ<OVentes>(V, "_OVentes");
			Assert.True(Poste.Attendre(() => Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")) == "Vente"), "pas en vente " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "3000000000052");
			GestionVteBis.Cartepaiement.AddInfoCarte Infos = null;
			Assert.True(Poste.Attendre(() => (Infos = Application.OpenForms.OfType<GestionVteBis.Cartepaiement.AddInfoCarte>().FirstOrDefault(f => f.Visible)) != null), "pas de complément d'informations " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Poste.Champ<RenraLix.AvRechFile>(Infos, "avRechClient").Choix = "3";
			Poste.Champ<Button>(Infos, "vOk").PerformClick();
			GestionBase.ClassWrite.TLigVte Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours");
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 1), "carte non ajoutée " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Assert.Equal(-30m, ((GestionBase.ClassWrite.TModReg)Debit.ModRegs[0]).Rg);
			Scanner(V, O, "ES");
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 2), "espèces non ajoutées " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "FT");
			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT COUNT(*) FROM cp_carte")) == 1), "carte non écrite " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Assert.Equal("30.00 3 true", Convert.ToString(_P.Sql("SELECT valeur || ' ' || COALESCE(no_membre::text, 'NULL') || ' ' || vendue FROM cp_carte")));
			// The card, read at the till by its code, pays the next sale (M6, 12.50) and is
			// charged with it.
			Assert.True(Poste.Attendre(() => Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")) == "Vente" && ((Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours")) == null || Debit.ModRegs.Count == 0)), "vente non terminée " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "3000000000069");
			Assert.True(Poste.Attendre(() => (Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours")) != null && Debit.DetVtes.Count == 1), "article non ajouté " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, Convert.ToString(_P.Sql("SELECT c.code FROM cp_carte AS cc JOIN code AS c ON (c.no_code = cc.no_code)")));
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 1), "carte non acceptée " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "FT");
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT valeur FROM cp_carte")) == "17.50"), "carte non débitée " + _P.Sql("SELECT valeur FROM cp_carte") + " " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
		}

		/// <summary>
		/// A set promotion of store 2 (019 Promo: 15 % on 3 pieces) takes its discount at
		/// the till on one automatic discount payment (RemiseAuto), recalculated in place as articles
		/// come; cash pays the rest, and the Z counts as cash only what was paid in cash, the
		/// discount among the till discounts.
		/// </summary>
		[Fact]
		public void LaRemiseDUnePromotionParEnsembleNEstPasDeLEspece()
		{
			_P.Sql("INSERT INTO lotplan (no_lotplan, libelle, maj) VALUES (4, 'lots', " + (int)RepCommon.OpMaj.Totale + "); INSERT INTO lotplanmagasin (no_lotplan, no_magasin) VALUES (4, 2)");
			_P.Sql("INSERT INTO promogroup (no_promogroup, no_lotplan, libelle, pourcentage) VALUES (1, 4, 'lot de 3 a 15', 0.15); INSERT INTO promounite (no_promounite, no_promogroup, qte, filtrexml) VALUES (1, 1, 3, '')");
			_P.Sql("UPDATE profil SET no_magasin = 2");
			_P.Connecter(Poste.Droits(Enum.GetValues(typeof(CSTRights)).Cast<CSTRights>().ToArray()));
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, " + LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin + ", " + LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse + ", '" + Jour + "')");
			string Ticket = Fichier("z");
			Parametre.CurrentUser.Params["ParamsITicket"] = new Port.SerialiseurOption(new Port.TOptionLPT { PortName = Ticket });
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			FermerLesMessages();
			_P.Ouvrir<AutoVente>();
			StandardVentes V = Poste.Fenetre<StandardVentes>();
			OVentes O = Poste.Champ<OVentes>(V, "_OVentes");
			Assert.True(Poste.Attendre(() => Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")) == "Vente"), "pas en vente " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			GestionBase.ClassWrite.TLigVte Debit = null;
			Func<decimal[]> Remises = () => Debit.ModRegs.Cast<GestionBase.ClassWrite.TModReg>().Where(m => (m.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.RemiseAuto).Select(m => m.Rg).ToArray();
			// Three M5 (30.00): 13.50 off; a fourth article (M6) leaves the same one discount.
			foreach (string Code in new[] { "3000000000052", "3000000000052", "3000000000052", "3000000000069" })
			{
				int n = Debit == null ? 1 : Debit.DetVtes.Count + 1;
				Scanner(V, O, Code);
				Assert.True(Poste.Attendre(() => (Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours")) != null && Debit.DetVtes.Count == n), "article non ajouté " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
				Assert.Equal(n < 3 ? new decimal[0] : new[] { 13.5m }, Remises());
			}
			Scanner(V, O, "ES");
			Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 2), "espèces non ajoutées " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			Scanner(V, O, "FT");
			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT COUNT(*) FROM ligvte WHERE no_entvte = 1")) == 1), "vente non écrite " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			// The Z's footer is the next ticket's header: the store of the till's service.
			LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin = "2";
			ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket.PrintZ(DateTime.Today, DateTime.Today, new System.Collections.Generic.List<string> { "2" }, true, 0, 0, false, false, new TemplateObjet.ProgressTraitment());
			string[] Z = null;
			Assert.True(Poste.Attendre(() => (Z = Lire(Ticket).Split('\n').Select(l => l.Trim('\r')).ToArray()).Any(l => l.StartsWith("Total remises caisses"))), "Z non sorti " + Lire(Ticket));
			Assert.Contains(Z, l => l.StartsWith("C.A. Especes") && l.EndsWith(string.Format("{0:f}", 89m)));
			Assert.Contains(Z, l => l.StartsWith("Total remises caisses") && l.EndsWith(string.Format("{0:f}", 13.5m)));
		}

		/// <summary>Ventes|Vendre opened on today's day: the till's engine, once it sells.</summary>
		OVentes EnVente(out StandardVentes V)
		{
			FermerLesMessages();
			_P.Ouvrir<AutoVente>();
			V = Poste.Fenetre<StandardVentes>();
			OVentes O = Poste.Champ<OVentes>(V, "_OVentes");
			Assert.True(Poste.Attendre(() => Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")) == "Vente"), "pas en vente " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			return O;
		}

		/// <summary>
		/// With the markdown limit on (30 %), a line total typed below it (10.00 for M5 at 30.00)
		/// is brought back to the largest markdown allowed: the line costs 21.00.
		/// </summary>
		[Fact]
		public void UnTotalDeLigneSaisiGardeLaRemiseMaximum()
		{
			_P.Sql("UPDATE profil SET no_magasin = 2");
			_P.Connecter(Poste.Droits(Enum.GetValues(typeof(CSTRights)).Cast<CSTRights>().ToArray()));
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, " + LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin + ", " + LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse + ", '" + Jour + "')");
			Parametre.CurrentUser.Params["iParamsP100Solde"] = true;
			Parametre.CurrentUser.Params["ParamsP100Solde"] = 30;
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			StandardVentes V;
			OVentes O = EnVente(out V);
			Scanner(V, O, "3000000000052");
			GestionBase.ClassWrite.TLigVte Debit = null;
			Assert.True(Poste.Attendre(() => (Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours")) != null && Debit.DetVtes.Count == 1), "article non ajouté " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
			V.ListDetvte.ControlSaisies[V.PVT.TypeSaisie].Donnee = 10m;
			Poste.Gestionnaire(O, "ListDetvte_ValideEdit", V.ListDetvte, new Listes.EventArgsEdit(Listes.EventArgsEdit.SensValidation.Suivant, V.ListDetvte.Columns.IndexOf(V.PVT), 0, null, V.PVT));
			Assert.Equal(21m, ((GestionBase.ClassWrite.TDetVte)Debit.DetVtes[0]).PVT);
		}

		/// <summary>
		/// Under a culture grouping with "." and marking decimals with ",", an amount typed with a
		/// "." keeps its decimals, in the payment's currency box as in the amount box, and the
		/// amount as shown ("1.234,50") still reads back.
		/// </summary>
		[Fact]
		public void UnMontantSaisiAvecUnPointGardeSesDecimales()
		{
			System.Globalization.CultureInfo Avant = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				EditBoxDonneeReg Devise = new EditBoxDonneeReg { Donnee = new object[] { 0m, RepCommon.ComportementReglement.Devise } };
				EditBoxReg Montant = new EditBoxReg();
				foreach (string Saisie in new[] { "12.50", "1.234,50" })
				{
					Poste.Champ<TextBox>(Devise, "_Edit").Text = Poste.Champ<TextBox>(Montant, "_Edit").Text = Saisie;
					Assert.True(Devise.OnValidating() && Montant.OnValidating());
					Assert.Equal(Saisie == "12.50" ? 12.5m : 1234.5m, ((object[])Devise.Donnee)[0]);
					Assert.Equal(Saisie == "12.50" ? 12.5m : 1234.5m, Montant.Donnee);
				}
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = Avant;
			}
		}

		/// <summary>
		/// With no default cashier in the settings (the default), the till asks for the cashier:
		/// the code typed in its box finds the seller (not a payment mode), the sale's total shows
		/// the currency of the day's store, and three sales follow in the one till window, each
		/// with its typed cashier, each written with its ticket.
		/// </summary>
		[Fact]
		public void LeCaissierSaisiVendDansLaMonnaieDuMagasin()
		{
			_P.Sql("DELETE FROM params_profil");
			_P.Sql("UPDATE profil SET no_magasin = 2");
			_P.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin, commissionne) VALUES (16385, 99, 'DURAND', 'luc', 2, 'N')");
			_P.Connecter(Poste.Droits(Enum.GetValues(typeof(CSTRights)).Cast<CSTRights>().ToArray()));
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, " + LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin + ", " + LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse + ", '" + Jour + "')");
			string Ticket = Fichier("ticket");
			Parametre.CurrentUser.Params["ParamsITicket"] = new Port.SerialiseurOption(new Port.TOptionLPT { PortName = Ticket });
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			FermerLesMessages();
			_P.Ouvrir<AutoVente>();
			StandardVentes V = Poste.Fenetre<StandardVentes>();
			OVentes O = Poste.Champ<OVentes>(V, "_OVentes");
			string[] Caissiers = { "1", "99", "1" };
			for (int i = 0; i < Caissiers.Length; i++)
			{
				Assert.True(Poste.Attendre(() => Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")) == "CodeCassier"), "pas de caissier demandé (vente " + (i + 1) + "): " + Poste.Champ<object>(O, "_PhaseDeVente") + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
				// The code typed in the box, then the box left: the search finds the seller.
				Poste.Champ<Control>(V.ControlCaissier, "vSaisieText").Text = Caissiers[i];
				Poste.Gestionnaire(V.ControlCaissier, "OnValidated", EventArgs.Empty);
				Assert.True(Poste.Attendre(() => Convert.ToString(Poste.Champ<object>(O, "_PhaseDeVente")) == "Vente"), "pas en vente: " + Poste.Champ<object>(O, "_PhaseDeVente") + " messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
				Assert.Equal(Caissiers[i], Convert.ToString(O.InfoVente.Vendeur.Code_Vendeur));
				Scanner(V, O, "3000000000052");
				Assert.True(Poste.Attendre(() => Poste.Champ<Control>(V, "vLMontant").Text.StartsWith(string.Format("{0:n2}", 30m))), "total: " + Poste.Champ<Control>(V, "vLMontant").Text + " journal " + Poste.Journal);
				Assert.EndsWith(" E", Poste.Champ<Control>(V, "vLMontant").Text);
				Scanner(V, O, "ES");
				GestionBase.ClassWrite.TLigVte Debit = Poste.Champ<GestionBase.ClassWrite.TLigVte>(O, "_DebitEncours");
				Assert.True(Poste.Attendre(() => Debit.ModRegs.Count == 1), "espèces non ajoutées " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
				Scanner(V, O, "FT");
				int n = i + 1;
				Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT COUNT(*) FROM ligvte AS l JOIN vendeur AS v ON (v.no_vendeur = l.no_vendeur) WHERE l.no_entvte = 1")) == n), "vente " + n + " non écrite, messages " + string.Join(" // ", _Messages) + " journal " + Poste.Journal);
				Assert.True(Poste.Attendre(() => Lire(Ticket).Split(new[] { "3000000000052 M5" }, StringSplitOptions.None).Length == n + 1), "ticket " + n + ": " + Lire(Ticket) + " journal " + Poste.Journal);
			}
			Assert.Equal(new[] { "1", "99", "1" }, Enumerable.Range(0, 3).Select(i => Convert.ToString(_P.Sql("SELECT v.code_vendeur FROM ligvte AS l JOIN vendeur AS v ON (v.no_vendeur = l.no_vendeur) WHERE l.no_entvte = 1 ORDER BY l.n_debit OFFSET " + i + " LIMIT 1"))).ToArray());
		}
	}
}
