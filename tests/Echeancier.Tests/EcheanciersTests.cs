using System;
using System.Linq;
using JaldaNex;
using Listes;
using MelnoBex;
using ObnoTor;
using Plugins.Tests;
using Xunit;

namespace Echeancier.Tests
{
	/// <summary>
	/// 045 Echeancier in the client: its menu entry Stock|Livraisons & Ajustements|Echéanciers
	/// fournisseur, the list of the supplier schedules with their instalments and the receipts they
	/// pay, and a schedule created from it, on rows the tests put in.
	/// </summary>
	public class EcheanciersTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginInfos));

		public EcheanciersTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOC')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 1, 1)");
			_P.Sql("INSERT INTO fournisseur (no_fournisseur, nom) VALUES (3, 'DUPONT')");
			_P.Sql("INSERT INTO regech (no_regech, libelle) VALUES (2, 'chèque')");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		static string[] Colonne(BListView Liste, int Colonne)
		{
			return Enumerable.Range(0, Liste.Items.Count).Select(i => Convert.ToString(Liste.Items[i].data[Colonne].donnee)).ToArray();
		}

		/// <summary>
		/// The entry is hidden before the login and shown behind it with the right Echeanciers; the
		/// list shows the schedule of the supplier, and picking it lists its instalments and the
		/// receipt it pays. Créer opens the schedule editor: the supplier and store chosen, the
		/// receipt picked in its selection window, payment in three times gives three instalments
		/// of a third; Valider sends the schedule, its instalments and the receipt's link to the
		/// server. (The list is opened once: one window of the client at a time.)
		/// </summary>
		[Fact]
		public void LaListeMontreLesEcheancesEtCreeUnEcheancier()
		{
			_P.Sql("INSERT INTO entech (no_entech, no_fournisseur, no_magasin, facture, date_facture, montant) VALUES (5, 3, 1, 'f-12', current_date, 300)");
			_P.Sql("INSERT INTO ligech (no_ligech, no_entech, no_regech, date_ech, somme) VALUES (51, 5, 2, current_date + 30, 100), (52, 5, 2, current_date + 60, 200)");
			_P.Sql("INSERT INTO entmvt (no_entmvt, no_magasin, no_fournisseur, code_ent, no_entech) VALUES (8, 1, 3, 88, 5)");
			_P.Sql("INSERT INTO entmvt (no_entmvt, no_magasin, no_fournisseur, code_ent, date_ent, flag_type, maj) VALUES (9, 1, 3, 99, current_date, " + (int)RepCommon.TypeMvt.BonReception + ", 2)");
			// The receipt's amount is its lines': 4 at 75.
			_P.Sql("INSERT INTO ligmvt (no_ligmvt, no_entmvt) VALUES (91, 9)");
			_P.Sql("INSERT INTO detmvt (no_detmvt, no_ligmvt, qt_liv, pa) VALUES (92, 91, 4, 75)");
			VBaseMenuItem Item = _P.Item(typeof(ListeEcheanciers));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Echeanciers));
			Assert.True(Item.Visible);

			ListeEcheanciers F = _P.Ouvrir<ListeEcheanciers>();
			Browse.Browse Liste = Poste.Champ<Browse.Browse>(F, "browseListe");
			Assert.True(Poste.Attendre(() => Liste.Items.Count == 1), "the schedule is not listed " + Poste.Journal);
			Liste.Selected = 0;
			Browse.Browse Echeances = Poste.Champ<Browse.Browse>(F, "browseEcheances");
			BListView Bons = Poste.Champ<BListView>(F, "browseBonsReception");
			Assert.True(Poste.Attendre(() => Echeances.Items.Count == 2 && Bons.Items.Count == 1), "the instalments are not listed " + Echeances.Items.Count + " " + Bons.Items.Count + Poste.Journal);
			Assert.Equal(new[] { "DUPONT", "f-12", "NORD", "300.00" }, new[] { 2, 3, 5, 11 }.Select(c => Convert.ToString(Liste.Items[0].data[c].donnee)).ToArray());
			Assert.Equal(new[] { "100.00", "200.00" }, Colonne(Echeances, 1));
			Assert.Equal(new[] { "88-000000" }, Colonne(Bons, 2));

			Poste.Champ<MelnoBex.Templates.VButtonTemplate>(F, "vButtonCreer").PerformClick();
			SaisieEcheancier S = null;
			Assert.True(Poste.Attendre(() => (S = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().SelectMany(f => Tous(f)).OfType<SaisieEcheancier>().FirstOrDefault()) != null), "the editor does not open " + Poste.Journal);

			RenraLix.AvRechFile Fournisseur = Poste.Champ<RenraLix.AvRechFile>(S, "avRechFileFournisseur");
			Fournisseur.FixeValeur("3", "DUPONT");
			Poste.Gestionnaire(S, "avRechFileFournisseur_DataValidated", Fournisseur, EventArgs.Empty);
			Poste.Champ<VRadioButton>(S, "vRadioButtonMagasin").Checked = true;
			RenraLix.AvRechFile Magasin = Poste.Champ<RenraLix.AvRechFile>(S, "avRechFileMagasin");
			Magasin.FixeValeur("1", "NORD");
			Poste.Gestionnaire(S, "avRechFileMagasin_DataValidated", Magasin, EventArgs.Empty);
			RenraLix.AvRechFile Reglement = Poste.Champ<RenraLix.AvRechFile>(S, "avRechFileTypeReglEcheancier");
			Reglement.FixeValeur("2", "chèque");
			Poste.Gestionnaire(S, "avRechFileTypeReglEcheancier_DataValidated", Reglement, EventArgs.Empty);

			Poste.Gestionnaire(S, "vButtonAjouterBon_Click", null, EventArgs.Empty);
			SelectBonReception Choix = Poste.Fenetre<SelectBonReception>();
			Browse.Browse Offerts = Poste.Champ<Browse.Browse>(Choix, "browseBons");
			Assert.True(Poste.Attendre(() => Offerts.Items.Count == 1), "the receipt is not offered " + Poste.Journal);
			Offerts.Selected = 0;
			Poste.Champ<MelnoBex.Templates.VButtonTemplate>(Choix, "vButtonSelect").PerformClick();
			BListView Lignes = Poste.Champ<BListView>(S, "listeEcheances");
			Poste.Champ<VRadioButton>(S, "vRadioButtonEnTroisFois").Checked = true;
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 3), "the instalments are not computed " + Lignes.Items.Count + Poste.Journal);

			((System.Windows.Forms.Button)S.FindForm().Controls.Find("vButtonOk", true)[0]).PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToInt64(_P.Sql("SELECT COUNT(*) FROM ligech WHERE no_entech <> 5")) == 3), "the schedule is not saved " + string.Join(",", System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Select(f => f.GetType().Name + ":" + f.Text)) + Poste.Journal);
			Assert.Equal("100.00,100.00,100.00", Convert.ToString(_P.Sql("SELECT string_agg(somme::text, ',') FROM ligech WHERE no_entech <> 5")));
			Assert.Equal(_P.Sql("SELECT no_entech FROM entech WHERE no_entech <> 5"), _P.Sql("SELECT no_entech FROM entmvt WHERE no_entmvt = 9"));
		}

		static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Tous(System.Windows.Forms.Control C)
		{
			foreach (System.Windows.Forms.Control E in C.Controls)
			{
				yield return E;
				foreach (System.Windows.Forms.Control F in Tous(E))
					yield return F;
			}
		}
	}
}
