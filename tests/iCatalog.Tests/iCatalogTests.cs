using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using PlugIns;
using StockIdeal.Tests;
using Xunit;
using iCatalog.ManageWebsites;
using iCatalog.UserInterface;
using iCatalog.WindowsAdded;

namespace iCatalog.Tests
{
	/// <summary>
	/// The online shop in the client (the fixture of StockIdeal's tests: stores 1 Centre and
	/// 2 Nord, model M1 with its criterion 1 and size U), behind the login with a licence carrying
	/// the web-site option; driven through the windows' own handlers.
	/// </summary>
	public class iCatalogTests : IDisposable
	{
		readonly Poste _Poste = new Poste();
		readonly Stubs.SmtpServer _Smtp = new Stubs.SmtpServer();

		public void Dispose()
		{
			_Poste.Dispose();
			_Smtp.Dispose();
		}

		static readonly CSTRights[] Droits = {
			CSTRights.SITemplate_read, CSTRights.SITemplate_write, CSTRights.SICatalogue_read, CSTRights.SICatalogue_write,
			CSTRights.SIListeCommandesClient, CSTRights.SIListeColisClient, CSTRights.SIPrepareCommandesClient,
			CSTRights.SIChangeCdeOwner, CSTRights.SIPreparationColis };

		/// <summary>The service's licence with the web-site option (or without), read again by the service.</summary>
		void Licence(bool OptionSite)
		{
			File.WriteAllText(Path.Combine(_Poste.Serveur.Daemon.Config.LicencePath, "licence.xml"),
				OptionSite ? JaldaNex.Tests.TestKeys.Licence("T-1", 2, "OptionSiteInternet", "1") : JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			_Poste.Serveur.Daemon.Prepare();
			// The service serves store 1 (its configuration's store, which the client reads at
			// the login as CurrentService.NoMagasin).
			RepGestionBase.Tests.BaseServeur.ReglerService(_Poste.Serveur.Daemon, Service => Service.NoMagasin = "1");
		}

		void Connecter()
		{
			Licence(true);
			_Poste.Connecter(new Rights(Droits));
		}

		/// <summary>What a site names: its template, its card type and its seller.</summary>
		void Referentiel()
		{
			_Poste.Sql("INSERT INTO si_template (no_si_template, libelle, domain_name, path) VALUES (1, 'classique', 'modeles.test', 'classique/')");
			_Poste.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (3, 'Fidélité web', '')");
			_Poste.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (5, 1, 'web', 'site', 1)");
		}

		/// <summary>The user leaves a field (its Validated handlers).</summary>
		static void Quitter(Control Champ)
		{
			typeof(Control).GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Champ, new object[] { EventArgs.Empty });
		}

		/// <summary>A web site on store 1 with its carrier.</summary>
		void Site()
		{
			Referentiel();
			_Poste.Sql("INSERT INTO si_site (no_si_site, libelle, title, flags, caisse, no_magasin, no_vendeur, no_typecarte, no_si_template) VALUES (1, 'boutique', 'La boutique', 0, 1, 1, 5, 3, 1)");
			_Poste.Sql("INSERT INTO sous_famille (no_sous_famille, libelle, code_rfs) VALUES (5, 'Port', 'P1')");
			_Poste.Sql("INSERT INTO si_transporteur (no_si_transporteur, nom, no_si_site, no_sous_famille, type_transporteur) VALUES (40, 'Colis', 1, 5, 0)");
		}

		/// <summary>The record form a list's button opened (its container is the new window).</summary>
		static T Fiche<T>(Form[] Avant, out Form Conteneur) where T : Control
		{
			Form f = null;
			Assert.True(Poste.Attendre(() => (f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !Avant.Contains(x) && x is Listes.IBrowseRecordFormTemplateContainer && x.Visible)) != null), "pas de fiche " + Poste.Journal);
			Conteneur = f;
			return (T)((Listes.IBrowseRecordFormTemplateContainer)f).GetContain();
		}

		/// <summary>A choice typed in a lookup, once its text is read back (CheckMustExist wants both).</summary>
		static void Choisir(RenraLix.AvRechFile Recherche, string No)
		{
			Recherche.Choix = No;
			Assert.True(Poste.Attendre(() => Recherche.Text != ""), Recherche.Name + " ne trouve pas " + No + Poste.Journal);
		}

		/// <summary>
		/// The plug-in's entries (orders, reviews, parcels, templates, sites, carriers, bulk
		/// publication) are hidden before the login, still hidden behind a login whose licence
		/// lacks the web-site option, and shown with it.
		/// </summary>
		[Fact]
		public void LesEntreesSuiventLOptionSiteInternetDeLaLicence()
		{
			Type[] Fenetres = { typeof(ListeCdeInternet), typeof(ListeUserRating), typeof(SendColis), typeof(TemplatesList), typeof(WebsitesList), typeof(TransporteursList), typeof(PublishCritmod) };
			foreach (Type T in Fenetres)
				Assert.False(_Poste.Item(T).Visible, T.Name);
			Licence(false);
			_Poste.Connecter(new Rights(Droits));
			foreach (Type T in Fenetres)
				Assert.False(_Poste.Item(T).Visible, T.Name + " sans l'option");
			SGBDM.Replicateur.Close();
			Connecter();
			foreach (Type T in Fenetres)
				Assert.True(_Poste.Item(T).Visible, T.Name);
		}

		/// <summary>
		/// "Gestion des sites Internet" lists the sites; its create button opens WebsiteModif, whose
		/// site named, on store 1, with the order mail's subject and text typed in its mail
		/// templates and its SIPS kit picked, is saved (si_site with its mails_template XML) and
		/// listed; opened again by Modifier, it shows the kit it was saved with.
		/// </summary>
		[Fact]
		public void UnSiteCreeAvecSesModelesDeMailEstEnregistre()
		{
			Referentiel();
			Connecter();
			_Poste.Item(typeof(WebsitesList)).PerformClick();
			WebsitesList Liste = Poste.Fenetre<WebsitesList>();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Conteneur;
			WebsiteModif Site = Fiche<WebsiteModif>(Avant, out Conteneur);
			Poste.Champ<Control>(Site, "vTextBoxNomSite").Text = "Boutique";
			Poste.Champ<Control>(Site, "vTextBoxDomainName").Text = "boutique.test";
			Poste.Champ<Control>(Site, "schemaTextBoxTitreSite").Text = "La boutique";
			Poste.Champ<Control>(Site, "schemaTextBoxContactEmail").Text = "contact@boutique.test";
			Poste.Champ<Control>(Site, "vTextBoxKeywords").Text = "mode";
			Poste.Champ<Control>(Site, "vTextBoxDesc").Text = "Vêtements";
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Site, "avRechFileTemplate"), "1");
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Site, "avRechFileMagRef"), "1");
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Site, "avRechFileTCarte"), "3");
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Site, "avRechFileVendeur"), "5");
			Poste.Champ<Control>(Site, "vTextBoxSujet").Text = "Votre commande";
			Quitter(Poste.Champ<Control>(Site, "vTextBoxSujet"));
			Poste.Champ<Control>(Site, "vTextBoxCorps").Text = "Merci de votre commande.";
			Quitter(Poste.Champ<Control>(Site, "vTextBoxCorps"));
			Poste.Champ<ComboBox>(Site, "avComboBoxEnumSIPSKit").SelectedIndex = 1;
			Assert.Equal("Sherlocks", Convert.ToString(Poste.Champ<ComboBox>(Site, "avComboBoxEnumSIPSKit").SelectedItem));
			Poste.Champ<Button>(Conteneur, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Conteneur.IsDisposed || !Conteneur.Visible), "la fiche reste ouverte " + Poste.Journal);
			Assert.Equal("boutique.test", Convert.ToString(_Poste.Sql("SELECT main_domain_name FROM si_site WHERE libelle = 'boutique'")));
			Assert.Contains("Merci de votre commande.", Convert.ToString(_Poste.Sql("SELECT mails_template FROM si_site WHERE libelle = 'boutique'")));
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Poste.Attendre(() => Poste.Textes(Lignes, 0).Contains("Boutique")), string.Join(", ", Poste.Textes(Lignes, 0)));
			Lignes.Selected = 0;
			Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonModify").PerformClick();
			ComboBox Kit = Poste.Champ<ComboBox>(Fiche<WebsiteModif>(Avant, out Conteneur), "avComboBoxEnumSIPSKit");
			Assert.True(Poste.Attendre(() => Convert.ToString(Kit.SelectedItem) == "Sherlocks"), "le site rouvert montre le kit " + Kit.SelectedItem);
		}

		/// <summary>
		/// "Gestion des canevas": its create button opens TemplateModif, whose template is saved
		/// (si_template) and listed.
		/// </summary>
		[Fact]
		public void UnCanevasCreeEstEnregistreEtListe()
		{
			Connecter();
			_Poste.Item(typeof(TemplatesList)).PerformClick();
			TemplatesList Liste = Poste.Fenetre<TemplatesList>();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Conteneur;
			TemplateModif Canevas = Fiche<TemplateModif>(Avant, out Conteneur);
			Poste.Champ<Control>(Canevas, "schemaTextBoxLibelle").Text = "Classique";
			Poste.Champ<Control>(Canevas, "schemaTextBoxDomaine").Text = "Modeles.test";
			Poste.Champ<Control>(Canevas, "schemaTextBoxChemin").Text = "classique/";
			Poste.Champ<Button>(Conteneur, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Conteneur.IsDisposed || !Conteneur.Visible), "la fiche reste ouverte " + Poste.Journal);
			Assert.Equal("modeles.test:classique/", Convert.ToString(_Poste.Sql("SELECT domain_name || ':' || path FROM si_template WHERE libelle = 'Classique'")));
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la liste reste vide " + Poste.Journal);
			Assert.Equal("modeles.test", Poste.Textes(Lignes, 1)[0], StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// A paid web order (state PaiementComplet) of customer Durand on site 1: one line of
		/// model M1, size U (article 11 of store 1), 2 ordered at 30.
		/// </summary>
		void Commande()
		{
			Site();
			_Poste.Sql("INSERT INTO adresses (no_adresses, no_membre, libelle, adresse1, adresse2, adresse3, code_postal, ville, no_pays, tel1, fax, typeadresse, flag) VALUES (200, 100, 'maison', '3 rue des Lilas', '', '', '69001', 'lyon', 1, '', '', 0, 0)");
			_Poste.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses) VALUES (100, 1, 200)");
			_Poste.Sql("INSERT INTO membre (no_membre, no_familleclient, ident, nom, prenom, chef, mail) VALUES (100, 100, 'mme', 'durand', 'marie', true, 'marie@exemple.fr')");
			_Poste.Sql("INSERT INTO si_entcde_adr_liv (no_si_entcde_adr_liv, no_adresses) VALUES (210, 200)");
			_Poste.Sql("INSERT INTO si_entcdecli (no_si_entcdecli, date_cde, etat, no_si_site, no_magasin, no_adresses, no_membre, no_si_entcde_adr_liv, totalttc, typecommande, code_ent, date_cde_year, no_si_transporteur) VALUES (500, now(), 3, 1, 1, 200, 100, 210, 60, 0, 1, 2026, 40)");
			_Poste.Sql("INSERT INTO si_ligcdecli (no_si_ligcdecli, no_si_entcdecli, no_critmod, codeligne) VALUES (501, 500, 1, 1)");
			_Poste.Sql("INSERT INTO si_detcdecli (no_si_detcdecli, no_si_ligcdecli, no_article, pvuttc, pvuttc_normal, qte_cde) VALUES (502, 501, 11, 30, 30, 2)");
		}

		/// <summary>The report the preview shows, rendered as PDF (as tests/Clients.Tests EditionsTests).</summary>
		static void Pdf()
		{
			Assert.True(Poste.Attendre(() => ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Length == 1), "pas d'aperçu " + Poste.Journal);
			LienSGBDM.Impressions.VPreviewWindow Apercu = (LienSGBDM.Impressions.VPreviewWindow)ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Single();
			VReport.Formaters.PrintableFormater Rapport = null;
			Assert.True(Poste.Attendre(() => (Rapport = Poste.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1").Formater) != null), "pas de rapport " + Poste.Journal);
			using (MemoryStream Pdf = new MemoryStream())
			{
				new VReport.Renderer.PDF(Rapport).Render(new TemplateObjet.ProgressTraitment(), Pdf);
				Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(Pdf.ToArray(), 0, 4));
			}
			Apercu.Close();
		}

		/// <summary>
		/// "Gestion des commandes internet" lists the paid order in its tab "A traiter"; "Gérer"
		/// opens PrepareCde on it, which loads its line, and its picking slip is previewed and
		/// rendered as PDF.
		/// </summary>
		[Fact]
		public void LaCommandePayeeEstPrepareeEtSonBonImprime()
		{
			Commande();
			Connecter();
			_Poste.Item(typeof(ListeCdeInternet)).PerformClick();
			ListeCdeInternet Liste = Poste.Fenetre<ListeCdeInternet>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Liste, "browseCdes");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la commande n'est pas listée " + Poste.Journal);
			Assert.Equal("Durand", Poste.Textes(Lignes, 3)[0], StringComparer.OrdinalIgnoreCase);
			Lignes.Selected = 0;
			Form[] Ouvertes = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Cliquer(Poste.Champ<Control>(Liste, "vButtonGerer"));

			PrepareCde Prepa = Poste.Fenetre<PrepareCde>(f => !Ouvertes.Contains(f));
			Listes.BListView Details = Poste.Champ<Listes.BListView>(Prepa, "browseCde");
			Assert.True(Poste.Attendre(() => Prepa.CurrentCde != null && Prepa.CurrentCde.NoCde == "500" && Details.Items.Count == 1), "la commande ne se charge pas " + Poste.Journal);
			Poste.Champ<MenuItem>(Prepa, "vMenuItemEditionBonPrepa").PerformClick();
			Pdf();
		}

		/// <summary>
		/// An order made by hand: "Créer" asks the site and the customer (ChoixSiteInternet); the new
		/// order is delivered at his address and, with an article, saved for him (as ModifCde's
		/// Valider records it).
		/// </summary>
		[Fact]
		public void LaCommandeCreeeALaMainEstEnregistreePourSonClient()
		{
			Commande();
			Connecter();
			_Poste.Item(typeof(ListeCdeInternet)).PerformClick();
			ListeCdeInternet Liste = Poste.Fenetre<ListeCdeInternet>();
			Poste.Cliquer(Poste.Champ<Control>(Liste, "vButtonTemplateCreer"));
			ChoixSiteInternet Choix = Poste.Fenetre<ChoixSiteInternet>();
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Choix, "avRechFileSite"), "1");
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Choix, "avRechFileClient"), "100");
			Form[] Ouvertes = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Cliquer(Poste.Champ<Control>(Choix, "vButtonTemplateOK"));
			PrepareCde Prepa = Poste.Fenetre<PrepareCde>(f => !Ouvertes.Contains(f));
			Assert.Equal("200", Prepa.CurrentCde.AdresseLivraison.NoAdresse);
			// An article added (as ModifCde adds it), then the order recorded.
			TemplateObjet.ProgressTraitment T = new TemplateObjet.ProgressTraitment();
			Prepa.CurrentCde.AddQte(InfosReaders.InfosProduit.CreateFromNo(T, SGBDM.ListeConnexions, "1", "1"), InfosReaders.InfosTaille.CreateFromNo(T, SGBDM.ListeConnexions, "1"), 1,
				new sydaZo.GestionCdes.DetailLigneCommandeClient.DetailCommandeClientArgs(30, 30, 1, 1, DateTime.MinValue));
			Prepa.RecordCommande(T);

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT count(*) FROM si_entcdecli WHERE no_si_entcdecli <> 500 AND no_membre = 100 AND no_adresses = 200")) == "1"),
				"la commande n'est pas enregistrée " + Poste.Journal);
		}

		/// <summary>
		/// The order's payment ("Nouveau" règlement, by card) is recorded with its sale, the
		/// deposit it makes in the payment mode that ships with the base (reglement 376832).
		/// </summary>
		[Fact]
		public void LeReglementDeLaCommandeEstEnregistreAvecSaVente()
		{
			Commande();
			Connecter();
			_Poste.Item(typeof(ListeCdeInternet)).PerformClick();
			ListeCdeInternet Liste = Poste.Fenetre<ListeCdeInternet>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Liste, "browseCdes");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la commande n'est pas listée " + Poste.Journal);
			Lignes.Selected = 0;
			Form[] Ouvertes = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Cliquer(Poste.Champ<Control>(Liste, "vButtonGerer"));
			PrepareCde Prepa = Poste.Fenetre<PrepareCde>(f => !Ouvertes.Contains(f));
			Assert.True(Poste.Attendre(() => Prepa.CurrentCde != null && Prepa.CurrentCde.NoCde == "500"), "la commande ne se charge pas " + Poste.Journal);
			Poste.Cliquer(Poste.Champ<Control>(Prepa, "vButtonNewRegl"));
			AddReglement Regl = Poste.Fenetre<AddReglement>();
			Control Valider = Poste.Champ<Control>(Regl, "vButtonValider");
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Regl, "avRechFileRegl"), "114688");
			Assert.True(Poste.Attendre(() => Valider.Enabled), "le règlement ne se charge pas " + Poste.Journal);
			Poste.Champ<MelnoBex.VNumericUpDown>(Regl, "vNumericUpDownMontant").Value = 60;
			Poste.Cliquer(Valider);

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT count(*) FROM modreg WHERE no_reglement = 376832 AND rg = -60")) == "1"),
				"l'acompte n'est pas enregistré " + Poste.Journal);
			Assert.Equal("1", Convert.ToString(_Poste.Sql("SELECT count(*) FROM si_modreg WHERE no_si_entcdecli = 500 AND no_reglement = 114688 AND rg = 60")));
		}

		/// <summary>
		/// "Gestion des transporteurs": a carrier created on site 1 with its billing sub-family and a
		/// fee grid of two steps for France is saved (si_transporteur, si_grille_fports,
		/// si_det_fports) and listed; reopened, it shows its steps, and a step's fee changed is saved.
		/// </summary>
		[Fact]
		public void UnTransporteurCreeEstEnregistre()
		{
			Site();
			Connecter();
			_Poste.Item(typeof(TransporteursList)).PerformClick();
			TransporteursList Liste = Poste.Fenetre<TransporteursList>();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Conteneur;
			TransporteurModif Fiche = Fiche<TransporteurModif>(Avant, out Conteneur);
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Fiche, "avRechFileSite"), "1");
			Poste.Champ<Control>(Fiche, "schemaTextBoxNom").Text = "Express";
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Fiche, "avRechFileRFS"), "5");
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Fiche, "avRechFilePays"), "1");
			Poste.Champ<Button>(Fiche, "vButtonNewPalier").PerformClick();
			Poste.Champ<Button>(Fiche, "vButtonNewPalier").PerformClick();
			Frais(Fiche, 1, 3);
			Poste.Champ<Button>(Conteneur, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Conteneur.IsDisposed || !Conteneur.Visible), "la fiche reste ouverte " + Poste.Journal);
			Assert.Equal("1:5", Convert.ToString(_Poste.Sql("SELECT no_si_site || ':' || no_sous_famille FROM si_transporteur WHERE nom = 'express'")));
			const string Paliers = "SELECT string_agg(d.valeurpalier || '=' || d.montantfrais, ' ' ORDER BY d.valeurpalier) FROM si_det_fports AS d JOIN si_grille_fports AS g ON (g.no_si_grille_fports = d.no_si_grille_fports) JOIN si_transporteur AS t ON (t.no_si_transporteur = g.no_si_transporteur) WHERE t.nom = 'express' AND g.no_pays = 1";
			Assert.Equal("1=0.00 2=3.00", Convert.ToString(_Poste.Sql(Paliers)));
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Poste.Attendre(() => Poste.Textes(Lignes, 1).Contains("Express")), string.Join(", ", Poste.Textes(Lignes, 1)));

			Lignes.Selected = Array.IndexOf(Poste.Textes(Lignes, 1), "Express");
			Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonModify").PerformClick();
			Fiche = Fiche<TransporteurModif>(Avant, out Conteneur);
			Listes.BListView Grille = Poste.Champ<Listes.BListView>(Fiche, "listeGrille");
			Assert.True(Poste.Attendre(() => Poste.Champ<Control>(Fiche, "schemaTextBoxNom").Text != ""), "la fiche ne se charge pas " + Poste.Journal);
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Fiche, "avRechFilePays"), "1");
			Assert.True(Poste.Attendre(() => Grille.Items.Count == 2), "les paliers ne sont pas relus " + Poste.Journal);
			Frais(Fiche, 0, 5);
			Poste.Champ<Button>(Conteneur, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql(Paliers)) == "1=5.00 2=3.00"), Convert.ToString(_Poste.Sql(Paliers)) + Poste.Journal);
		}

		/// <summary>
		/// The grid copy's window (CopyFPGridFrom) validated with no country stays open and is not
		/// left as accepted: closed then, its carrier sees no country to copy from.
		/// </summary>
		[Fact]
		public void LaCopieDeGrilleSansPaysNEstPasValidee()
		{
			Connecter();
			CopyFPGridFrom Copie = new CopyFPGridFrom();
			Copie.Show();
			Poste.Cliquer(Poste.Champ<Control>(Copie, "vButtonTemplateOK"));
			Assert.False(Copie.IsDisposed);
			Copie.Close();
			Assert.NotEqual(DialogResult.OK, Copie.DialogResult);
		}

		/// <summary>The fee typed in a step's cell of the carrier's grid, validated as Enter does.</summary>
		static void Frais(TransporteurModif Fiche, int Ligne, double Montant)
		{
			Listes.BListView Grille = Poste.Champ<Listes.BListView>(Fiche, "listeGrille");
			Assert.True(Poste.Attendre(() => Grille.Items.Count > Ligne), "pas de palier " + Ligne);
			Grille.EditCase(Ligne, 1);
			Grille.GetControlSaisie().Donnee = Montant;
			typeof(Listes.BListView).GetMethod("ValidetedEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Grille, new object[] { Listes.EventArgsEdit.SensValidation.Suivant });
		}

		/// <summary>
		/// "Gestion des colis internet" lists the order's sent parcel under "Tous"; "Colis reçu"
		/// records its receipt date.
		/// </summary>
		[Fact]
		public void LeColisEnvoyeEstConfirmeRecu()
		{
			Commande();
			_Poste.Sql("INSERT INTO si_colis (no_si_colis, no_si_entcdecli, no_adresses, id_colis, no_si_transporteur, date_envoi) VALUES (600, 500, 200, 'COLIS-1', 40, now())");
			Connecter();
			_Poste.Item(typeof(SendColis)).PerformClick();
			SendColis Fenetre = Poste.Fenetre<SendColis>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Fenetre, "browseColis");
			// The first tab's load done, the tab "Tous" reloads the list: the row is selected once
			// that load is done (a selection made during it is lost with the old rows).
			Poste.Attendre(() => false, 1000);
			Poste.Champ<TabControl>(Fenetre, "vTabControl1").SelectedIndex = 1;
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "le colis n'est pas listé " + Poste.Journal);
			Poste.Attendre(() => false, 1000);
			Assert.Equal("COLIS-1", Poste.Textes(Lignes, 1)[0], StringComparer.OrdinalIgnoreCase);
			Lignes.Selected = 0;
			Poste.Champ<MenuItem>(Fenetre, "vMenuItemColisRecu").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT date_recu IS NOT NULL FROM si_colis WHERE no_si_colis = 600")) == "True"),
				"la réception n'est pas notée " + Poste.Journal);
			// No row left selected when the window goes (its list's selection handler reads the
			// selected row's data).
			Lignes.Selected = -1;
			Poste.Attendre(() => false, 500);
		}

		/// <summary>The user's default web site (option ParamsWebsiteDefaut), applied to the plug-ins as after the login.</summary>
		static void SiteParDefaut(string No)
		{
			Parametre.CurrentUser.Params["ParamsWebsiteDefaut"] = No;
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
		}

		/// <summary>
		/// The brand record (004 ParamMarquesModif, from Base de travail|Classifications|Marques)
		/// carries the web-extension tab Marque; on the user's default site, the web label typed in
		/// it is saved with the brand (si_marque of brand 3 on site 1).
		/// </summary>
		[Fact]
		public void LOngletInternetDeLaMarqueEstEnregistreAvecElle()
		{
			Site();
			_Poste.Sql("UPDATE marque SET no_pays = 1");
			Licence(true);
			_Poste.Connecter(new Rights(Droits.Concat(new[] { CSTRights.Params_ReadMarque, CSTRights.Params_WriteMarque }).ToArray()));
			SiteParDefaut("1");
			_Poste.Item(typeof(BaseSetup.ParamMarques)).PerformClick();
			BaseSetup.ParamMarques Liste = Poste.Fenetre<BaseSetup.ParamMarques>();
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la marque n'est pas listée " + Poste.Journal);
			Lignes.Selected = 0;
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonModify").PerformClick();
			Form Conteneur;
			BaseSetup.ParamMarquesModif Fiche = Fiche<BaseSetup.ParamMarquesModif>(Avant, out Conteneur);
			ObnoTor.FormFlottante.ConteneurTabForm Onglets = Poste.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(Fiche, "vContainer");
			iCatalog.PluginsBaseSetup.Marque Onglet = null;
			Assert.True(Poste.Attendre(() => (Onglet = Onglets.TabForms.OfType<iCatalog.PluginsBaseSetup.Marque>().FirstOrDefault()) != null), "pas d'onglet internet " + Poste.Journal);
			Control Groupe = Poste.Champ<Control>(Onglet, "vGroupBoxSI");
			Assert.True(Poste.Attendre(() => Groupe.Enabled), "le site par défaut n'est pas choisi " + Poste.Journal);
			Poste.Champ<Control>(Onglet, "schemaTextBoxLibelle").Text = "Marque du site";
			Poste.Champ<Button>(Conteneur, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT no_marque || ':' || no_si_site || ':' || libelle FROM si_marque")) != ""), "rien dans si_marque " + Poste.Journal);
			Assert.Equal("3:1:marque du site", Convert.ToString(_Poste.Sql("SELECT no_marque || ':' || no_si_site || ':' || libelle FROM si_marque")), StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The model selection's action "Publication en masse des produits" (PublishCritmodDirect)
		/// opens PublishCritmod on the user's default site, listing criterion 1 of model M1
		/// unpublished; ticked and validated, it is published on the site (si_critmod, through the
		/// server's InstPublishCritmod).
		/// </summary>
		[Fact]
		public void LaPublicationEnMasseDepuisLaSelectionPublieLeProduit()
		{
			Site();
			Connecter();
			SiteParDefaut("1");
			PluginEntry Action = PluginManager.DefaultManager.GetAllEntries().Single(e => e is PluginSelectModele && e.CallEntry.Name == "PublishCritmodDirect");
			Assert.True(Action.Control(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights));
			Action.Launch(new object[] { PluginSelectList.TypeParam.ListCrit, new ExtractionWindow.FrontEndFilterComponent() });

			PublishCritmod Publication = Poste.Fenetre<PublishCritmod>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Publication, "browse1");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "le produit n'est pas listé " + Poste.Journal);
			Assert.Equal(CheckState.Unchecked, Lignes.Items[0].data[0].Check);
			Lignes.Items[0].data[0].Check = CheckState.Checked;
			Poste.Cliquer(Poste.Champ<Control>(Publication, "vButtonTemplateOk"));

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT published FROM si_critmod WHERE no_critmod = 1 AND no_si_site = 1")) == "1"),
				"le produit n'est pas publié " + Convert.ToString(_Poste.Sql("SELECT count(*) FROM si_critmod")) + Poste.Journal);
		}

		/// <summary>
		/// "Gestion des commentaires internet" lists the unpublished review under "A traiter";
		/// "Modifier" opens its record (UserComment), where it is published: saved (published 1)
		/// and gone from the reviews to handle.
		/// </summary>
		[Fact]
		public void LAvisModereEstPublie()
		{
			Commande();
			_Poste.Sql("INSERT INTO si_userrating (no_si_userrating, no_si_site, no_modele, no_membre, date_rating, rate, libelle, avis, published) VALUES (700, 1, 1, 100, now(), 4, 'Très bien', 'Taille bien', 0)");
			Connecter();
			_Poste.Item(typeof(ListeUserRating)).PerformClick();
			ListeUserRating Liste = Poste.Fenetre<ListeUserRating>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Liste, "browseAvis");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "l'avis n'est pas listé " + Poste.Journal);
			Assert.Equal("Durand", Poste.Textes(Lignes, 2)[0], StringComparer.OrdinalIgnoreCase);
			// The rating as the site gave it (4 out of 5).
			Assert.StartsWith("4", Poste.Textes(Lignes, 6)[0]);
			Lignes.Selected = 0;
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Cliquer(Poste.Champ<Control>(Liste, "vButtonTemplateModify"));
			Form Conteneur;
			UserComment Avis = Fiche<UserComment>(Avant, out Conteneur);
			CheckBox Publie = Poste.Champ<CheckBox>(Avis, "vCheckBoxPublie");
			Assert.True(Poste.Attendre(() => Poste.Champ<Control>(Avis, "vTextBoxLibelle").Text == "Très bien"), "l'avis ne se charge pas " + Poste.Journal);
			Assert.False(Publie.Checked);
			Assert.EndsWith(": 4", Poste.Champ<Control>(Avis, "vLabelClient").Text);
			Publie.Checked = true;
			Poste.Champ<Button>(Conteneur, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT published FROM si_userrating WHERE no_si_userrating = 700")) == "1"), "l'avis n'est pas publié " + Poste.Journal);
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 0), "l'avis publié reste à traiter");
		}

		/// <summary>
		/// The paid order (paid by card, si_modreg) is packed: PrepareCde's "Créer un colis" opens
		/// PrepareColis; the article's barcode scanned twice (ended once with Return, as a scanner
		/// sends it, once with Tab) puts both ordered units in the parcel (an unknown code then is
		/// refused and kept in the field); "Valider" records the parcel with its number and
		/// carrier, not sent yet.
		/// </summary>
		[Fact]
		public void LeColisEstPrepareParLectureDesCodesBarres()
		{
			Commande();
			_Poste.Sql("INSERT INTO si_modreg (no_si_modreg, no_si_entcdecli, no_reglement, rg, date_reg, prisencompte) VALUES (510, 500, 114688, 60, now(), 1)");
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (800, '3000000000017', 1)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (800, 1, 1)");
			Connecter();
			_Poste.Item(typeof(ListeCdeInternet)).PerformClick();
			ListeCdeInternet Liste = Poste.Fenetre<ListeCdeInternet>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Liste, "browseCdes");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la commande n'est pas listée " + Poste.Journal);
			Lignes.Selected = 0;
			Form[] Ouvertes = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Cliquer(Poste.Champ<Control>(Liste, "vButtonGerer"));
			PrepareCde Prepa = Poste.Fenetre<PrepareCde>(f => !Ouvertes.Contains(f));
			Control Creer = Poste.Champ<Control>(Prepa, "vButtonCreerColis");
			Assert.True(Poste.Attendre(() => Prepa.CurrentCde != null && Prepa.CurrentCde.NoCde == "500" && Creer.Enabled), "la commande payée ne permet pas de colis " + Poste.Journal);
			Poste.Cliquer(Creer);

			PrepareColis Colis = Poste.Fenetre<PrepareColis>(f => !Ouvertes.Contains(f));
			Control Code = Poste.Champ<Control>(Colis, "vTextBoxCB");
			Code.Text = "3000000000017";
			Message Entree = Message.Create(Code.Handle, 0x100, (IntPtr)Keys.Return, IntPtr.Zero);
			Code.PreProcessMessage(ref Entree);
			Assert.NotEqual(DialogResult.OK, Colis.DialogResult);
			Assert.Equal("", Code.Text);
			Poste.Attendre(() => false, 300);
			Code.Text = "3000000000017";
			Quitter(Code);
			Assert.Equal("", Code.Text);
			Code.Text = "9999999999999";
			Quitter(Code);
			Assert.Equal("9999999999999", Code.Text);
			Code.Text = "";
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Colis, "avRechFileTransporteur"), "40");
			Poste.Champ<Control>(Colis, "vTextBoxIDColis").Text = "COLIS-9";
			Poste.Cliquer(Poste.Champ<Control>(Colis, "vButtonValider"));

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT count(*) FROM si_colis WHERE id_colis = 'COLIS-9' AND no_si_transporteur = 40 AND date_envoi IS NULL")) == "1"),
				"le colis n'est pas enregistré " + Poste.Journal);
			Assert.Equal("2", Convert.ToString(_Poste.Sql("SELECT sum(d.qte_liv) FROM si_colisdet AS d JOIN si_colis AS c USING (no_si_colis) WHERE c.id_colis = 'COLIS-9'")));
		}

		/// <summary>
		/// The stock sheet (FSMere) carries the tab VisioSiteInternetCritere; on the user's default
		/// site it shows its browser on the product page of the model's criterion selected in the
		/// sheet (the site's domain and the criterion: http://domain/product-info,id-1).
		/// </summary>
		[Fact]
		public void LOngletDeLaFicheStockMontreLaPageDuProduit()
		{
			Site();
			_Poste.Sql("UPDATE si_site SET main_domain_name = 'boutique.test'");
			_Poste.Sql("UPDATE modele SET libelle = 'pull', flag = 0; UPDATE critmod SET libelle = 'bleu', no_collection = 1");
			Licence(true);
			_Poste.Connecter(new Rights(Droits.Concat(new[] { CSTRights.Connected, CSTRights.Params_ReadFicheStock, CSTRights.Params_WriteFicheStock }).ToArray()));
			SiteParDefaut("1");
			_Poste.Item(typeof(FicheStock.FSMere)).PerformClick();
			FicheStock.FSMere Fiche = Poste.Fenetre<FicheStock.FSMere>();
			Browse.Browse Modeles = Poste.Champ<Browse.Browse>(Fiche, "browse1");
			Assert.True(Poste.Attendre(() => Modeles.Items.Count > 0), "la liste des modèles reste vide " + Poste.Journal);
			Modeles.Selected = 0;
			ObnoTor.FormFlottante.ConteneurTabForm Conteneur = Poste.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(Fiche, "conteneurTabForm1");
			VisioSiteInternetCritere Onglet = Conteneur.TabForms.OfType<VisioSiteInternetCritere>().Single();
			Conteneur.SelectedTab = (TabPage)Onglet.Parent;
			WebBrowser Navigateur = Poste.Champ<WebBrowser>(Onglet, "vWebBrowser");
			Assert.True(Poste.Attendre(() => Navigateur.Visible), "le navigateur reste caché " + Poste.Champ<string>(Onglet, "_SiteURL") + "|" + Poste.Champ<string>(Onglet, "_noCritmod") + Poste.Journal);
			// Mono's WebBrowser has no engine: the address given is not read back from it, so the
			// page's parts are read where the tab keeps them.
			Assert.Equal("http://boutique.test", Poste.Champ<string>(Onglet, "_SiteURL"));
			Assert.Equal("1", Poste.Champ<string>(Onglet, "_noCritmod"));
		}

		/// <summary>
		/// The parcel sent from PrepareColis ("Envoyer", after the scan): recorded sent with its
		/// sale on the server (the web sale of the parcel, ligvte), and the order finished; the
		/// shipping notice of the site (mails on) is handed to the server (QUEUEWORK), which mails
		/// it to the customer through the SMTP stand-in.
		/// </summary>
		[Fact]
		public void LeColisEnvoyeTermineLaCommande()
		{
			Commande();
			_Poste.Sql("UPDATE article SET std = 5 WHERE no_article = 11");
			_Poste.Sql("INSERT INTO si_modreg (no_si_modreg, no_si_entcdecli, no_reglement, rg, date_reg, prisencompte) VALUES (510, 500, 114688, 60, now(), 1)");
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (800, '3000000000017', 1)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (800, 1, 1)");
			_Poste.Sql("UPDATE si_site SET flags = " + (int)sydaZo.GestionCdes.Enums.FlagsConfigSite.MailEnabled + " WHERE no_si_site = 1");
			Connecter();
			RepGestionBase.Tests.BaseServeur.ReglerService(_Poste.Serveur.Daemon, Service => { Service.SmtpHost = "127.0.0.1"; Service.SmtpPort = _Smtp.Port; });
			_Poste.Item(typeof(ListeCdeInternet)).PerformClick();
			ListeCdeInternet Liste = Poste.Fenetre<ListeCdeInternet>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Liste, "browseCdes");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la commande n'est pas listée " + Poste.Journal);
			Lignes.Selected = 0;
			Form[] Ouvertes = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Cliquer(Poste.Champ<Control>(Liste, "vButtonGerer"));
			PrepareCde Prepa = Poste.Fenetre<PrepareCde>(f => !Ouvertes.Contains(f));
			Control Creer = Poste.Champ<Control>(Prepa, "vButtonCreerColis");
			Assert.True(Poste.Attendre(() => Prepa.CurrentCde != null && Prepa.CurrentCde.NoCde == "500" && Creer.Enabled), "la commande payée ne permet pas de colis " + Poste.Journal);
			Poste.Cliquer(Creer);
			PrepareColis Colis = Poste.Fenetre<PrepareColis>(f => !Ouvertes.Contains(f));
			Control Code = Poste.Champ<Control>(Colis, "vTextBoxCB");
			for (int i = 0; i < 2; i++)
			{
				Code.Text = "3000000000017";
				Quitter(Code);
			}
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Colis, "avRechFileTransporteur"), "40");
			Poste.Champ<Control>(Colis, "vTextBoxIDColis").Text = "COLIS-9";
			Poste.Cliquer(Poste.Champ<Control>(Colis, "vButtonEnvoiColis"));

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT count(*) FROM si_colis WHERE id_colis = 'COLIS-9' AND date_envoi IS NOT NULL AND no_ligvte IS NOT NULL")) == "1"),
				"le colis n'est pas envoyé " + Poste.Journal);
			Assert.Equal(((int)RepCommon.CdeClientState.Finie).ToString(), Convert.ToString(_Poste.Sql("SELECT etat FROM si_entcdecli WHERE no_si_entcdecli = 500")));
			// The client's wait pumps its messages (the sale's windows), the service mails meanwhile.
			Assert.True(Poste.Attendre(() => _Smtp.Messages.Count > 0), "pas de mail " + Poste.Journal);
			Assert.Contains("marie@exemple.fr", _Smtp.Recipients[0][0]);
			// "Avertissement d'expédition" (the site's default subject), with the slips as PDF.
			Assert.Contains("Avertissement=20d'exp=C3=A9dition", _Smtp.Messages[0]);
			Assert.Contains("application/pdf", _Smtp.Messages[0]);
			Colis.Close();
		}

		/// <summary>
		/// A parcel already recorded (empty, not sent) edited by PrepareCde's "Modifier": one scan
		/// and "Envoyer" record one unit in one row, and the parcel's sale sells that one unit.
		/// </summary>
		[Fact]
		public void LeColisModifieEnvoyeCompteUneFoisLaLecture()
		{
			Commande();
			_Poste.Sql("UPDATE article SET std = 5 WHERE no_article = 11");
			_Poste.Sql("INSERT INTO si_modreg (no_si_modreg, no_si_entcdecli, no_reglement, rg, date_reg, prisencompte) VALUES (510, 500, 114688, 60, now(), 1)");
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (800, '3000000000017', 1)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (800, 1, 1)");
			_Poste.Sql("INSERT INTO si_colis (no_si_colis, no_si_entcdecli, no_profil, no_adresses, id_colis, no_si_transporteur) VALUES (600, 500, '1', 200, 'COLIS-1', 40)");
			Connecter();
			_Poste.Item(typeof(ListeCdeInternet)).PerformClick();
			ListeCdeInternet Liste = Poste.Fenetre<ListeCdeInternet>();
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Liste, "browseCdes");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "la commande n'est pas listée " + Poste.Journal);
			Lignes.Selected = 0;
			Form[] Ouvertes = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Cliquer(Poste.Champ<Control>(Liste, "vButtonGerer"));
			PrepareCde Prepa = Poste.Fenetre<PrepareCde>(f => !Ouvertes.Contains(f));
			Listes.BListView Colis = Poste.Champ<Listes.BListView>(Prepa, "browseColis");
			Assert.True(Poste.Attendre(() => Prepa.CurrentCde != null && Prepa.CurrentCde.NoCde == "500" && Colis.Items.Count == 1), "le colis n'est pas listé " + Poste.Journal);
			Colis.Selected = 0;
			Poste.Cliquer(Poste.Champ<Control>(Prepa, "vButtonModifierColis"));
			PrepareColis Modif = Poste.Fenetre<PrepareColis>(f => !Ouvertes.Contains(f));
			Control Code = Poste.Champ<Control>(Modif, "vTextBoxCB");
			Code.Text = "3000000000017";
			Quitter(Code);
			Choisir(Poste.Champ<RenraLix.AvRechFile>(Modif, "avRechFileTransporteur"), "40");
			Poste.Cliquer(Poste.Champ<Control>(Modif, "vButtonEnvoiColis"));

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT count(*) FROM si_colis WHERE no_si_colis = 600 AND date_envoi IS NOT NULL AND no_ligvte IS NOT NULL")) == "1"),
				"le colis n'est pas envoyé " + Poste.Journal);
			Assert.Equal("1|1", Convert.ToString(_Poste.Sql("SELECT count(*) || '|' || sum(qte_liv) FROM si_colisdet WHERE no_si_colis = 600")));
			Assert.Equal("1", Convert.ToString(_Poste.Sql("SELECT sum(qt_vte) FROM detvte WHERE no_critmod = 1")));
			Modif.Close();
		}
	}
}
