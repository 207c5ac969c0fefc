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
	/// Ventes|Soldes behind the login: the markdown plans (ListeSolde), a plan's window
	/// (PlanSoldeBis) and the markdown labels (EtiquettesSolde). A plan of the winter sales on
	/// store 1.
	/// </summary>
	public class SoldesTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));

		public SoldesTests()
		{
			// The printer is there before a preview of this process reads the printers (Mono keeps those it
			// read first).
			LienSGBDM.Tests.ImprimanteDeTest.Demarrer();
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'lille', 1, 1), (2, 2, 'SUD', 'nice', 1, 1)");
			_P.Sql("INSERT INTO entsol (no_entsol, date_debut, date_fin, libelle, code, internet, magasin, promotion) VALUES (9, '2026-01-07', '2026-02-03', 'soldes d''hiver', 'SH26', false, true, false)");
			_P.Sql("INSERT INTO entsolmagasin (no_magasin, no_entsol) VALUES (1, 9)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>
		/// The entry is hidden before the login and shown with the markdown rights; ListeSolde
		/// lists the plan; "Modifier" opens PlanSoldeBis with the plan's label, dates, code and
		/// store; the labels' button (label right) opens EtiquettesSolde on the plan.
		/// </summary>
		[Fact]
		public void LaListeDesSoldesOuvreLePlanEtSesEtiquettes()
		{
			VBaseMenuItem Item = _P.Item(typeof(ListeSolde));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Solde_Read, CSTRights.Solde_Write, CSTRights.AllowEtiquette));
			Assert.True(Item.Visible);
			ListeSolde F = _P.Ouvrir<ListeSolde>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "plans non listés " + Poste.Journal);
			L.Selected = 0;

			Poste.Champ<Button>(F, "vButtonModify").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "PlanSoldeBis");
			TextBox Libelle = Poste.Champ<TextBox>(Plan, "schemaTextBox1");
			Assert.True(Poste.Attendre(() => Libelle.Text.ToLower() == "soldes d'hiver"), "plan non lu " + Poste.Journal + Libelle.Text);
			Assert.Equal(new DateTime(2026, 1, 7), Poste.Champ<ObnoTor.AvDate>(Plan, "avDateDeb").Date.Date);
			Assert.Equal("SH26", Poste.Champ<TextBox>(Plan, "schemaTextBoxCode").Text.ToUpper());
			Assert.Equal(new[] { "1" }, Poste.Champ<LanveTo.AvMultiMag>(Plan, "avMultiMag1").GetListMags().ToArray());
			((ObnoTor.VForm)Plan).Kill();

			Button Etiquettes = Poste.Champ<Button>(F, "vButtonEtq");
			Assert.True(Poste.Attendre(() => Etiquettes.Enabled), "étiquettes non permises " + Poste.Journal);
			Etiquettes.PerformClick();
			Poste.Fenetre<Form>(f => f.GetType().Name == "EtiquettesSolde");
		}

		/// <summary>
		/// "Créer" → PlanSoldeBis: the model's sizes list its price; "Solder la sélection" at 30 %
		/// saves the plan and each article's markdown price (20 gives 14) in prix_solde, which
		/// the list then shows with its currency.
		/// </summary>
		[Fact]
		public void SolderLaSelectionA30PourCent()
		{
			_P.Sql("INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (1, 'M')");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (1, 'M', 1, 1)");
			_P.Sql("INSERT INTO modele (no_modele, no_grille_taille, code_modele, libelle) VALUES (1, 1, 'TS01', 't-shirt')");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle, pm) VALUES (1, 1, 'blanc', false)");
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa) VALUES (1, 1, 1, 1, 5)");
			_P.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, " + Parametre.CurrentUser.Params.Comportement.TarificationDefaut + ", 1, 20)");
			_P.Item(typeof(ListeSolde));
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Solde_Read, CSTRights.Solde_Write));
			ListeSolde F = _P.Ouvrir<ListeSolde>();
			Poste.Champ<Button>(F, "vButtonCreate").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "PlanSoldeBis");
			Browse.Browse Saisie = Poste.Champ<Browse.Browse>(Plan, "browseSaisie");
			Listes.BColumnHeader Pv = Poste.Champ<Listes.BColumnHeader>(Plan, "bPv"), Solde = Poste.Champ<Listes.BColumnHeader>(Plan, "bpRemise");
			Poste.Champ<LanveTo.AvMultiMag>(Plan, "avMultiMag1").SelectTousMagasin();
			Assert.True(Poste.Attendre(() => Saisie.Items.Count == 1), "modèle non lu " + Poste.Journal);
			Assert.Contains("20", Saisie.Items[0].data[Pv.Index].formatText(Pv));

			Poste.Champ<TextBox>(Plan, "schemaTextBox1").Text = "soldes d'été";
			Poste.Gestionnaire(Plan, "vBSolde_Click", null, EventArgs.Empty);
			Form Auto = Poste.Fenetre<Form>(f => f.GetType().Name == "SelectAuto");
			Poste.Champ<VNumericUpDown>(Auto, "vP100").Value = 30;
			Poste.Champ<Button>(Auto, "vOK").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT pvs FROM prix_solde WHERE no_article = 1")) == "14.00"), "prix soldé non sauvé " + Poste.Journal);
			Assert.Equal("soldes d'été", Convert.ToString(_P.Sql("SELECT e.libelle FROM entsol e JOIN prix_solde p ON p.no_entsol = e.no_entsol")).ToLower());
			Assert.True(Poste.Attendre(() => Saisie.Items.Count == 1 && Saisie.Items[0].data[Solde.Index].formatText(Solde).Contains("14")), "prix soldé non montré " + Poste.Journal);
		}

		/// <summary>
		/// The markdown choice (SelectAuto) at 3 %, refused at the warning (No): the window stays
		/// open without an OK result, so closing it applies nothing.
		/// </summary>
		[Fact]
		public void UnPourcentageRefuseNeValidePasLeChoix()
		{
			Form Auto = (Form)Activator.CreateInstance(typeof(PluginParametrage).Assembly.GetType("GestionVte.Solde.SelectAuto"), true);
			Auto.Show();
			Poste.Champ<VNumericUpDown>(Auto, "vP100").Value = 3;
			System.Windows.Forms.Timer Non = new System.Windows.Forms.Timer { Interval = 100 };
			Non.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
						f.DialogResult = DialogResult.No;
			};
			Non.Start();
			try { Poste.Champ<Button>(Auto, "vOK").PerformClick(); }
			finally { Non.Stop(); }
			Assert.True(Auto.Visible);
			Assert.NotEqual(DialogResult.OK, Auto.DialogResult);
			Auto.Dispose();
		}
	}
}
