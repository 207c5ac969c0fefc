/*
 * Drives the plugin's lot and markdown windows end to end through a Poste fixture, then checks the
 * database rows they write. The constructor seeds the shared rows: one currency, one company, two
 * stores, lot plan 4 on store 1 and markdown plan 9 on store 1. Each test registers the menu entry
 * with Item, connects with only the rights it needs, opens the list and selects its single row. It
 * then edits a field in the record window, invokes that window's save handler by name, and polls
 * SQL until the new value shows. Dispose releases the fixture after each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GestionVte.Solde;
using JaldaNex;
using MelnoBex;
using Plugins.Tests;
using Xunit;

namespace GestionVte.Tests
{
	/// <summary>
	/// Plans saved through the server: a lot plan from SaisiePlanLot (Ventes|Lots), a
	/// markdown plan from PlanSoldeBis (Ventes|Soldes).
	/// </summary>
	public class PlansTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own instance, so every test starts from the constructor's seed.
		/// </summary>
		readonly Poste _P = new Poste(typeof(PluginParametrage));

		public PlansTests()
		{
			// The printer is there before a preview of this process reads the printers (Mono keeps those it
			// read first).
			LienSGBDM.Tests.ImprimanteDeTest.Demarrer();
			// The monnaies, societe and magasin rows are the chain that the store rows' foreign
			// keys point to.
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'lille', 1, 1), (2, 2, 'SUD', 'nice', 1, 1)");
			// The maj column takes the enum's integer value, so the enum is cast before it is
			// concatenated into the SQL.
			_P.Sql("INSERT INTO lotplan (no_lotplan, libelle, datedebut, datefin, maj) VALUES (4, 'trois pour deux', '2026-03-01', '2026-03-31', " + (int)RepCommon.OpMaj.Totale + ")");
			// Only store 1 is linked to plan 4, so the lot list holds exactly one row and the
			// tests select index 0.
			_P.Sql("INSERT INTO lotplanmagasin (no_lotplan, no_magasin) VALUES (4, 1)");
			// The doubled quote escapes the apostrophe inside the SQL literal, and the label is
			// read back as "soldes d'hiver".
			_P.Sql("INSERT INTO entsol (no_entsol, date_debut, date_fin, libelle, code, internet, magasin, promotion) VALUES (9, '2026-01-07', '2026-02-03', 'soldes d''hiver', 'SH26', false, true, false)");
			_P.Sql("INSERT INTO entsolmagasin (no_magasin, no_entsol) VALUES (1, 9)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>
		/// GestionLot → "Modifier" → SaisiePlanLot: a new label saved with the header's
		/// "Sauvegarde" goes through the server into lotplan.
		/// </summary>
		[Fact]
		public void LePlanDeLotEstSauve()
		{
			// GestionLot is looked up by its full name in the plugin's assembly; a wrong name
			// gives null here.
			Type T = typeof(PluginParametrage).Assembly.GetType("GestionVte.Lot.GestionLot");
			VBaseMenuItem Item = _P.Item(T);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Lot_Read, CSTRights.Lot_Write));
			Item.PerformClick();
			Form F = Poste.Fenetre<Form>(f => f.GetType() == T);
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			// The assertion fails with the fixture's journal appended if the list never reaches
			// one row.
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "plans non listés " + Poste.Journal);
			L.Selected = 0;
			Poste.Champ<Button>(F, "vButtonModify").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "SaisiePlanLot");
			TextBox Libelle = Poste.Champ<TextBox>(Plan, "vLibelle");
			Assert.True(Poste.Attendre(() => Libelle.Text.ToLower() == "trois pour deux"), "plan non lu " + Poste.Journal);

			Libelle.Text = "quatre pour trois";
			// The handler is called directly with a null sender rather than through a click on its
			// control.
			Poste.Gestionnaire(Plan, "vSauveEntete_Click", null, EventArgs.Empty);
			// Both sides are lowercased, so the check holds whatever letter case the save stores.
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT libelle FROM lotplan WHERE no_lotplan = 4")).ToLower() == "quatre pour trois"),
				"plan non sauvé " + Poste.Journal + _P.Sql("SELECT libelle FROM lotplan WHERE no_lotplan = 4"));
		}

		/// <summary>
		/// ListeSolde → "Modifier" → PlanSoldeBis: a new label saved with "Enregistrement" goes
		/// through the server into entsol.
		/// </summary>
		[Fact]
		public void LePlanDeSoldeEstSauve()
		{
			// The return value is discarded here; the window is opened through Ouvrir after the
			// login.
			_P.Item(typeof(ListeSolde));
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Solde_Read, CSTRights.Solde_Write));
			ListeSolde F = _P.Ouvrir<ListeSolde>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "plans non listés " + Poste.Journal);
			L.Selected = 0;
			Poste.Champ<Button>(F, "vButtonModify").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "PlanSoldeBis");
			TextBox Libelle = Poste.Champ<TextBox>(Plan, "schemaTextBox1");
			Assert.True(Poste.Attendre(() => Libelle.Text.ToLower() == "soldes d'hiver"), "plan non lu " + Poste.Journal);

			Libelle.Text = "soldes de janvier";
			Poste.Gestionnaire(Plan, "vButton1_Click", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT libelle FROM entsol WHERE no_entsol = 9")).ToLower() == "soldes de janvier"),
				"plan non sauvé " + Poste.Journal + _P.Sql("SELECT libelle FROM entsol WHERE no_entsol = 9"));
		}

		/// <summary>
		/// SaisiePlanLot's promotions tab (SaisiePormo): a group of 15% on 3 pieces saved with
		/// "OK" goes through the server into promogroup and promounite under plan 4.
		/// </summary>
		[Fact]
		public void LaPromotionEstSauvee()
		{
			Type T = typeof(PluginParametrage).Assembly.GetType("GestionVte.Lot.GestionLot");
			VBaseMenuItem Item = _P.Item(T);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Lot_Read, CSTRights.Lot_Write));
			Item.PerformClick();
			Form F = Poste.Fenetre<Form>(f => f.GetType() == T);
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "plans non listés " + Poste.Journal);
			L.Selected = 0;
			Poste.Champ<Button>(F, "vButtonModify").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "SaisiePlanLot");
			Assert.True(Poste.Attendre(() => Poste.Champ<TextBox>(Plan, "vLibelle").Text.ToLower() == "trois pour deux"), "plan non lu " + Poste.Journal);

			TabControl Onglets = Poste.Champ<TabControl>(Plan, "vTabSaisie");
			// The promotions tab is selected before its fields are filled.
			Onglets.SelectedTab = Poste.Champ<TabPage>(Plan, "vTabEnsemble");
			Control Promo = Poste.Champ<Control>(Plan, "saisiePormo1");
			Poste.Champ<TextBox>(Promo, "vNom").Text = "promo printemps";
			Poste.Champ<VNumericUpDown>(Promo, "vPourcentage").Value = 15;
			Listes.ListeAvecBouton Unites = Poste.Champ<Listes.ListeAvecBouton>(Promo, "browsePromoUnite1");
			// The first unit row is selected, so the quantity of 3 entered next belongs to it.
			Unites.Selected = 0;
			Poste.Champ<VNumericUpDown>(Promo, "vQte").Value = 3;
			Poste.Gestionnaire(Plan, "vOk_Click", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT libelle FROM promogroup WHERE no_lotplan = 4")).ToLower() == "promo printemps"),
				"promotion non sauvée " + Poste.Journal);
			Assert.Equal(0.15m, Convert.ToDecimal(_P.Sql("SELECT pourcentage FROM promogroup WHERE no_lotplan = 4")));
			// The quantity is compared as the string "3", which Convert.ToString gives for the
			// stored whole number.
			Assert.Equal("3", Convert.ToString(_P.Sql("SELECT u.qte FROM promounite u JOIN promogroup g ON g.no_promogroup = u.no_promogroup WHERE g.no_lotplan = 4")));
		}

		/// <summary>
		/// ListeSolde's labels button → EtiquettesSolde: "OK" reads the label format of the
		/// plan's articles and shows the markdown label sheet in the preview: the template's Solde
		/// layout, one label per article with its model and its markdown price.
		/// </summary>
		[Fact]
		public void LesEtiquettesDeSoldeSontPrevisualisees()
		{
			// The template's Solde layout: the model's code and the markdown price ("Modèle", "PV soldé" of db/mr_element.sql).
			_P.Sql(System.IO.File.ReadAllText(System.IO.Path.Combine(LienSGBDM.Tests.ServeurDeTest.Racine, "db/mr_element.sql")));
			// A label layout is built in memory, and its XML becomes the etiquette row used by the
			// model below.
			VReport.Etiquette.Etiquettes Modele = new VReport.Etiquette.Etiquettes();
			// Each pair gives a field's UID and the UID of its caption; the second field has an
			// empty caption.
			foreach (string[] C in new[] { new[] { "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", "{709f9489-2387-488f-a89c-db3968fb867b}" }, new[] { "{10ad265d-db62-4938-b0b3-607010c43b9c}", "" } })
				Modele.Solde.AddField(new VReport.Etiquette.EtiquetteField() { FieldUID = C[0], FieldUIDLibs = C[1], Bounds = new System.Drawing.RectangleF(2, 2, 40, 10) });
			// Quotes in the XML are doubled so that it fits inside the SQL literal.
			_P.Sql("INSERT INTO etiquette (no_etiquette, libelle, xml_def) VALUES (1, 'standard', '" + Modele.ToXml().Replace("'", "''") + "')");
			// modele, critmod and article chain model M001 down to one article in store 1;
			// prix_solde gives that article a markdown price of 20 in plan 9.
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, no_etiquette) VALUES (1, 'M001', 'pull', 1)");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele) VALUES (1, 1)");
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_magasin) VALUES (1, 1, 1)");
			_P.Sql("INSERT INTO prix_solde (no_prix_solde, no_entsol, no_article, pvs) VALUES (1, 9, 1, 20)");
			_P.Item(typeof(ListeSolde));
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Solde_Read, CSTRights.Solde_Write, CSTRights.AllowEtiquette));
			ListeSolde F = _P.Ouvrir<ListeSolde>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "plans non listés " + Poste.Journal);
			L.Selected = 0;
			Button Etiquettes = Poste.Champ<Button>(F, "vButtonEtq");
			// The labels button is only waited on, because its enabled state follows the selection
			// and the AllowEtiquette right granted above.
			Assert.True(Poste.Attendre(() => Etiquettes.Enabled), "étiquettes non permises " + Poste.Journal);
			Etiquettes.PerformClick();
			Form E = Poste.Fenetre<Form>(f => f.GetType().Name == "EtiquettesSolde");
			Button Ok = Poste.Champ<Button>(E, "vButtonTemplateOK");
			Assert.True(Poste.Attendre(() => Ok.Enabled), "plan non lu " + Poste.Journal);
			// Quantity mode with 1 asks for one label per article, so the sheet holds one line for
			// the single article.
			Poste.Champ<RadioButton>(E, "vRadioButtonQty").Checked = true;
			Poste.Champ<VNumericUpDown>(E, "vNumericUpDownQty").Value = 1;
			// The forms open before OK are captured, so the preview is found as the form that was
			// not among them.
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Gestionnaire(E, "vButtonTemplateOK_Click", null, EventArgs.Empty);
			Form Apercu = Poste.Fenetre<Form>(f => !Avant.Contains(f));
			Assert.Contains("soldes d'hiver", Apercu.Text.ToLower());
			VReport.Formaters.PrintableFormater Planche = null;
			// The preview's formatter appears only later; the lambda assigns Planche on each poll
			// until it is non-null.
			Assert.True(Poste.Attendre(() => (Planche = Poste.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1").Formater) != null), "pas de planche " + Poste.Journal);
			string Feuille = Planche.BaseDataSet.RawDump(true);
			// The dumped sheet shows the price 20 with a comma and two decimals, so 20 reads
			// "20,00".
			Assert.Contains("Modèle [M001] : PV soldé [20,00]", Feuille);
		}
	}
}
