using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using MelnoBex;
using Plugins.Tests;
using Xunit;

namespace GestionVte.Tests
{
	/// <summary>
	/// Ventes|Lots, ventes quantitatives et promotions behind the login: the lot plans
	/// (GestionLot) and a plan's window (SaisiePlanLot, with its promotions tab). A plan on
	/// store 1.
	/// </summary>
	public class LotsTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));

		public LotsTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'lille', 1, 1), (2, 2, 'SUD', 'nice', 1, 1)");
			_P.Sql("INSERT INTO lotplan (no_lotplan, libelle, datedebut, datefin, maj) VALUES (4, 'trois pour deux', '2026-03-01', '2026-03-31', " + (int)RepCommon.OpMaj.Totale + ")");
			_P.Sql("INSERT INTO lotplanmagasin (no_lotplan, no_magasin) VALUES (4, 1)");
			_P.Sql("INSERT INTO sous_famille (no_sous_famille, code_rfs, libelle) VALUES (1, 'TS', 'tee-shirts')");
			_P.Sql("INSERT INTO modele (no_modele, no_sous_famille, no_grille_taille, code_modele, libelle, flag) VALUES (1, 1, 1, 'TS01', 't-shirt', 0)");
			_P.Sql("INSERT INTO grille_taille (no_grille_taille, libelle) VALUES (1, 'M')");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle, pm) VALUES (1, 1, 'blanc', false)");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (1, 'M', 1, 1)");
			_P.Sql("INSERT INTO lot (no_lot, no_lotplan, no_critmod, qte) VALUES (1, 4, 1, 2)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>
		/// The entry is hidden before the login and shown with the lots' rights; GestionLot lists
		/// the plan; "Modifier" opens SaisiePlanLot on the plan: its label and store.
		/// </summary>
		[Fact]
		public void LaListeDesLotsOuvreLePlan()
		{
			Type T = typeof(PluginParametrage).Assembly.GetType("GestionVte.Lot.GestionLot");
			VBaseMenuItem Item = _P.Item(T);
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Lot_Read, CSTRights.Lot_Write));
			Assert.True(Item.Visible);
			Item.PerformClick();
			Form F = Poste.Fenetre<Form>(f => f.GetType() == T);
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "plans non listés " + Poste.Journal);
			L.Selected = 0;

			Poste.Champ<Button>(F, "vButtonModify").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "SaisiePlanLot");
			TextBox Libelle = Poste.Champ<TextBox>(Plan, "vLibelle");
			Assert.True(Poste.Attendre(() => Libelle.Text.ToLower() == "trois pour deux"), "plan non lu " + Poste.Journal + Libelle.Text);
			Assert.Equal(new[] { "1" }, Poste.Champ<LanveTo.AvMultiMag>(Plan, "avMultiMag1").GetListMags().ToArray());
			Browse.Browse Modeles = Poste.Champ<Browse.Browse>(Plan, "bModeleLot");
			Assert.True(Poste.Attendre(() => Modeles.Items.Count == 1), "modèles du plan non listés " + Poste.Journal);
		}

		/// <summary>
		/// A plan saved without dates is listed and drawn with empty date cells; "Créer" →
		/// SaisiePlanLot: a lot of 2 of the model shows each size's price for the lot (2 x 20).
		/// </summary>
		[Fact]
		public void UnPlanSansDatesEtLePrixDuLot()
		{
			_P.Sql("INSERT INTO lotplan (no_lotplan, libelle, maj) VALUES (5, 'sans dates', " + (int)RepCommon.OpMaj.Totale + ")");
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pamp, stock) VALUES (1, 1, 1, 1, 5, 5, 10)");
			_P.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, " + Parametre.CurrentUser.Params.Comportement.TarificationDefaut + ", 1, 20)");
			Type T = typeof(PluginParametrage).Assembly.GetType("GestionVte.Lot.GestionLot");
			VBaseMenuItem Item = _P.Item(T);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Lot_Read, CSTRights.Lot_Write));
			Item.PerformClick();
			Form F = Poste.Fenetre<Form>(f => f.GetType() == T);
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 2), "plans non listés " + Poste.Journal);
			Listes.BListViewItem SansDates = L.Items.Cast<Listes.BListViewItem>().Single(i => i.data[0].Text.ToLower() == "sans dates");
			Listes.BColumnHeader Debut = Poste.Champ<Listes.BColumnHeader>(F, "bDateDebut");
			Assert.Equal("", SansDates.data[Debut.Index].formatText(Debut));

			Poste.Champ<Button>(F, "vButtonCreate").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "SaisiePlanLot");
			Browse.Browse Modeles = Poste.Champ<Browse.Browse>(Poste.Champ<Control>(Plan, "avListeRecherCriteres1"), "vListeSelect");
			Assert.True(Poste.Attendre(() => Modeles.Items.Count == 1), "modèles non listés " + Poste.Journal);
			Poste.Champ<LanveTo.AvMultiMag>(Plan, "avMultiMag1").SelectTousMagasin();
			Poste.Champ<VNumericUpDown>(Plan, "vNumericQte").Value = 2;
			Poste.Gestionnaire(Plan, "avListeRecherCriteres1_EvNewSelectModele", null, EventArgs.Empty);
			Listes.BListView Saisie = Poste.Champ<Listes.BListView>(Plan, "vSaisieLotQuantite");
			Listes.BColumnHeader Pv = Poste.Champ<Listes.BColumnHeader>(Plan, "bPvQte");
			Assert.True(Poste.Attendre(() => Saisie.Items.Count == 1 && Saisie.Items[0].data[Pv.Index].formatText(Pv).Contains("40")), "prix du lot non montré " + Poste.Journal);
			((ObnoTor.VForm)Plan).Kill();
		}

		/// <summary>
		/// "Créer" → SaisiePlanLot's "Modèles par lots" tab: a lot of the model TS01 with its
		/// categories, levels and sub-family left empty is saved through the server (the base
		/// declares the model's and criterion's keys): its criterion takes the levels with no
		/// label, the model no sub-family.
		/// </summary>
		[Fact]
		public void UnModeleParLotsSansNiveauxEstSauve()
		{
			// TS01 as the stock record writes a model with a brand, a label, a tax, a collection and a season, and no category nor level: rows with no label.
			for (int i = 1; i <= 4; i++)
				_P.Sql(string.Format("INSERT INTO categorie{0} (no_categorie{0}, libelle) VALUES (7, ''); INSERT INTO niveau{0} (no_niveau{0}, libelle) VALUES (7, ''); UPDATE modele SET no_categorie{0} = 7; UPDATE critmod SET no_niveau{0} = 7", i));
			_P.Sql("INSERT INTO marque (no_marque, nom) VALUES (1, 'Nordique'); INSERT INTO collection (no_collection, libelle) VALUES (7, 'été'); INSERT INTO saison (no_saison, libelle) VALUES (7, 'été')");
			_P.Sql("INSERT INTO etiquette (no_etiquette, libelle) VALUES (1, 'standard'); INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (1, 'normal')");
			_P.Sql("UPDATE modele SET no_marque = 1, no_etiquette = 1, no_groupe_taxe = 1; UPDATE critmod SET no_collection = 7, no_saison = 7; UPDATE grille_taille SET no_groupe_taille = 1");
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pamp, stock) VALUES (1, 1, 1, 1, 5, 5, 10)");
			_P.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, " + Parametre.CurrentUser.Params.Comportement.TarificationDefaut + ", 1, 20)");
			Type T = typeof(PluginParametrage).Assembly.GetType("GestionVte.Lot.GestionLot");
			VBaseMenuItem Item = _P.Item(T);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Lot_Read, CSTRights.Lot_Write));
			// The sub-family set as optional, so that the plan's model may have none.
			Parametre.CurrentUser.Params.Comportement.USous_Famille = 0;
			Item.PerformClick();
			Form F = Poste.Fenetre<Form>(f => f.GetType() == T);
			Poste.Champ<Button>(F, "vButtonCreate").PerformClick();
			Form Plan = Poste.Fenetre<Form>(f => f.GetType().Name == "SaisiePlanLot");
			Poste.Champ<TextBox>(Plan, "vLibelle").Text = "lot d'été";
			Poste.Champ<LanveTo.AvMultiMag>(Plan, "avMultiMag1").SelectTousMagasin();
			Poste.Champ<TabControl>(Plan, "vTabSaisie").SelectedTab = Poste.Champ<TabPage>(Plan, "vTabModele");
			Poste.Champ<RenraLix.AvRecherche>(Plan, "avGrille").RechercheParRef("1");
			Poste.Gestionnaire(Plan, "_AddModeleLot", "1");
			Listes.BListView Saisie = Poste.Champ<Listes.BListView>(Plan, "vListeQuantiteLot");
			Assert.True(Poste.Attendre(() => Saisie.Items.Count == 1), "modèle du lot non ajouté " + Poste.Journal);
			Control Champs = Poste.Champ<Control>(Plan, "champModele1");
			foreach (string Vide in new[] { "avCat1", "avCat2", "avCat3", "avCat4", "avNiveau1", "avNiveau2", "avNiveau3", "avNiveau4", "avSousFamille" })
				Poste.Champ<RenraLix.AvRecherche>(Champs, Vide).ResetObject();
			Poste.Champ<Control>(Champs, "avModele").Text = "LOT1";
			// The lot's new price typed in its cell.
			Listes.BColumnHeader NewPv = Poste.Champ<Listes.BColumnHeader>(Plan, "bNewPv");
			Saisie.ControlSaisies[1].Donnee = new object[] { 15m, "E" };
			Poste.Gestionnaire(Saisie, "BrowseSaisieQte_ValideChampSaisie", Saisie, new Listes.EventArgsEdit(Listes.EventArgsEdit.SensValidation.Aucun, NewPv.Index, 0, Saisie.ControlSaisies[1], NewPv));
			Poste.Gestionnaire(Plan, "vOk_Click", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT count(*) FROM critmod c JOIN modele m ON (m.no_modele = c.no_modele) WHERE m.code_modele = 'lot1' AND m.no_sous_famille IS NULL AND m.no_categorie1 = 7 AND c.no_niveau1 = 7 AND c.no_niveau4 = 7")) == 1),
				"modèle du lot non sauvé " + Poste.Journal);
			((ObnoTor.VForm)Plan).Kill();
		}
	}
}
