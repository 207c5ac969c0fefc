using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GraphStat;
using JaldaNex;
using Listes;
using MelnoBex;
using Objectif.Object;
using ObnoTor;
using Plugins.Tests;
using Xunit;

namespace Objectif.Tests
{
	/// <summary>
	/// 031 Objectif in the client: its menu entries (Ventes|Saisie des objectifs), and the shop and
	/// salesperson target windows opened from them behind the login, on rows the tests put in: the
	/// month's grid (target, actual, last year), its graph, a target typed and saved through the
	/// server.
	/// </summary>
	public class ObjectifsTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginInfos));
		/// <summary>The first day of this month, its same weekday last year, the next day.</summary>
		readonly DateTime J1, N1, J2;

		public ObjectifsTests()
		{
			J1 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			J2 = J1.AddDays(1);
			N1 = TemplateObjet.API.FormatDate.MemeJourAnn_1(J1);
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies, jourouverture) VALUES (1, 1, 'NORD', 1, 127)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		static string J(DateTime Date)
		{
			return Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>The amount of a money cell of the grid's row for Date; -1 while the row is not filled.</summary>
		static decimal Cellule(NewListeObjectif Liste, DateTime Date, BColumnHeader Colonne)
		{
			int Ligne = Enumerable.Range(0, Liste.Items.Count).Single(i => (DateTime)Liste.GetChampDeReference(i) == Date);
			object[] Valeur = (object[])Liste.Items[Ligne].data[Colonne.Index].Donnees;
			return Valeur == null ? -1 : Convert.ToDecimal(Valeur[0]);
		}

		/// <summary>The text the grid shows in the day cell of Date's row.</summary>
		static string Jour(NewListeObjectif Liste, DateTime Date, BColumnHeader Colonne)
		{
			int Ligne = Enumerable.Range(0, Liste.Items.Count).Single(i => (DateTime)Liste.GetChampDeReference(i) == Date);
			return Liste.Items[Ligne].data[Colonne.Index].formatText(Colonne);
		}

		/// <summary>The upper headers (column groups) the grid shows.</summary>
		static IEnumerable<System.Windows.Forms.Control> EnTetesSuperieurs(System.Windows.Forms.Control c)
		{
			foreach (System.Windows.Forms.Control k in c.Controls)
				foreach (System.Windows.Forms.Control h in new[] { k }.Where(x => x.GetType().Name == "SupColumnHeader").Concat(EnTetesSuperieurs(k)))
					yield return h;
		}

		/// <summary>Types a target in the grid's target cell of Date, as the cell's validation does.</summary>
		static void Saisir(SaisieObjectifs F, NewListeObjectif Liste, DateTime Date, decimal Objectif)
		{
			int Ligne = Enumerable.Range(0, Liste.Items.Count).Single(i => (DateTime)Liste.GetChampDeReference(i) == Date);
			BColumnHeader Colonne = Poste.Champ<BColumnHeader>(F, "bObjectif");
			Liste.ControlSaisies[1].Donnee = new object[] { Objectif, "€" };
			Poste.Gestionnaire(F, "listeObjectif1_ValideChampSaisie", Liste, new EventArgsEdit(EventArgsEdit.SensValidation.Aucun, Colonne.Index, Ligne, Liste.ControlSaisies[1], Colonne));
		}

		/// <summary>
		/// Ventes|Saisie des objectifs|Objectifs magasin is hidden before the login and shown behind
		/// it with the right Ventes_ReadObjectif. The window shows the first store's month: the
		/// target, the sales headers' revenue and last year's (same weekday) revenue of each day,
		/// and the month graph of them; a target typed on the next day and Valider send it to the
		/// server, which writes it in objectif.
		/// </summary>
		[Fact]
		public void LesObjectifsMagasinDuMoisSontAffichesEtEnregistres()
		{
			_P.Sql("INSERT INTO objectif (no_objectif, no_magasin, date_vte, ca_prev) VALUES (1, 1, '" + J(J1) + "', 500)");
			// The days' sales: the base keeps each day's revenue from its details (pvt - remise).
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, date_vte) VALUES (1, 1, '" + J(J1) + "'), (2, 1, '" + J(N1) + "')");
			_P.Sql("INSERT INTO ligvte (no_ligvte, no_entvte) VALUES (11, 1), (21, 2)");
			_P.Sql("INSERT INTO detvte (no_detvte, no_ligvte, pvt, remise) VALUES (101, 11, 420, 20), (201, 21, 300, 0)");
			VBaseMenuItem Item = _P.Item(typeof(SaisieObjectifsMagasin));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Ventes_ReadObjectif, CSTRights.Ventes_WriteObjectif));
			Assert.True(Item.Visible);

			SaisieObjectifsMagasin F = _P.Ouvrir<SaisieObjectifsMagasin>();
			NewListeObjectif L = Poste.Champ<NewListeObjectif>(F, "listeObjectif1");
			Assert.True(Poste.Attendre(() => L.Items.Count == DateTime.DaysInMonth(J1.Year, J1.Month)), "the month is not listed " + Poste.Journal);
			Assert.Equal(500m, Cellule(L, J1, Poste.Champ<BColumnHeader>(F, "bObjectif")));
			Assert.Equal(400m, Cellule(L, J1, Poste.Champ<BColumnHeader>(F, "bRealiser")));
			Assert.Equal(300m, Cellule(L, J1, Poste.Champ<BColumnHeader>(F, "bRaliserAnn_1")));
			Assert.Equal(RepCommon.ProcedureFormatage.PJourSemaine(Parametre.CurrentUser.Params, J1) + " 1", Jour(L, J1, Poste.Champ<BColumnHeader>(F, "bJour")));
			// The grid's tab page is on the screen (its window was made before its tab control's).
			Poste.Attendre(() => false, 300);
			Assert.True(global::Tests.Ecran.PixelsSombres(Poste.Champ<VTabControl>(F, "vTabControlObjectif")) > 100, "the grid is not on the screen");

			// A fast sort that splits the columns into more upper-header groups, then the first one
			// again: the headers the grid drops are disposed (Mono still painted them, with no
			// parent, and the client closed).
			AvComboBoxEnum Tri = Poste.Champ<AvComboBoxEnum>(F, "vTrie");
			Tri.SelectedItem = TrieRapide.OCOnCn;
			Poste.Gestionnaire(F, "vTrie_DataChanged", Tri, EventArgs.Empty);
			System.Windows.Forms.Control[] EnTetes = EnTetesSuperieurs(L).ToArray();
			Tri.SelectedItem = TrieRapide.OOnCCn;
			Poste.Gestionnaire(F, "vTrie_DataChanged", Tri, EventArgs.Empty);
			System.Windows.Forms.Control[] Restants = EnTetesSuperieurs(L).ToArray();
			Assert.True(EnTetes.Length > Restants.Length);
			Assert.All(EnTetes.Except(Restants), h => Assert.True(h.IsDisposed));

			VTabControl Onglets = Poste.Champ<VTabControl>(F, "vTabControlObjectif");
			Onglets.SelectedTab = Poste.Champ<VTabPage>(F, "vTabGrapheMois");
			Statistique Graphe = Poste.Champ<Statistique>(F, "statistiqueMois");
			Assert.Equal(500m, Graphe.Stat.Series.First(s => s.Name == "Objectif")[0].Valeur);

			Saisir(F, L, J2, 250m);
			Poste.Gestionnaire(F, "vOk_Click", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT ca_prev FROM objectif WHERE no_magasin = 1 AND date_vte = '" + J(J2) + "'")) == "250.00"), "the target is not saved " + Poste.Journal);
			// Closed once the saved month is read again, the window leaves no upper header behind.
			Assert.True(Poste.Attendre(() => !Poste.Champ<ManageObjectifs>(F, "_CurrentObjectifs").HasBeenModified));
			Poste.Gestionnaire(F, "vFermer_Click", null, EventArgs.Empty);
			Assert.All(Restants, h => Assert.True(h.IsDisposed));
		}

		/// <summary>
		/// Without Ventes_WriteObjectif the target column stays read-only, "Tous" ticked and
		/// unticked again.
		/// </summary>
		[Fact]
		public void SansLeDroitDEcritureLObjectifResteEnLecture()
		{
			_P.Connecter(Poste.Droits(CSTRights.Ventes_ReadObjectif));
			SaisieObjectifsMagasin F = _P.Ouvrir<SaisieObjectifsMagasin>();
			VCheckBox Tous = Poste.Champ<VCheckBox>(F, "vCheckTout");
			Tous.Checked = true;
			Tous.Checked = false;
			Assert.False(Poste.Champ<BColumnHeader>(F, "bObjectif").ColonneEdit);
		}

		/// <summary>
		/// Objectifs vendeur: the salesperson's month, his sales summed from the sale details
		/// (price less discount), his target typed and saved in objectifs_vendeur.
		/// </summary>
		[Fact]
		public void LesObjectifsVendeurSontAffichesEtEnregistres()
		{
			_P.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (7, 7, 'MARTIN', 'paul', 1)");
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, date_vte) VALUES (1, 1, '" + J(J1) + "')");
			_P.Sql("INSERT INTO ligvte (no_ligvte, no_entvte) VALUES (11, 1)");
			_P.Sql("INSERT INTO detvte (no_detvte, no_ligvte, pvt, remise, no_vendeur) VALUES (101, 11, 100, 10, 7), (102, 11, 50, 0, 7)");
			_P.Connecter(Poste.Droits(CSTRights.Ventes_ReadObjectif, CSTRights.Ventes_WriteObjectif));

			SaisieObjectifsVendeur F = _P.Ouvrir<SaisieObjectifsVendeur>();
			NewListeObjectif L = Poste.Champ<NewListeObjectif>(F, "listeObjectif1");
			Assert.True(Poste.Attendre(() => L.Items.Count > 0 && Cellule(L, J1, Poste.Champ<BColumnHeader>(F, "bRealiser")) == 140m), "the salesperson's sales are not listed " + Poste.Journal);

			Saisir(F, L, J1, 180m);
			// The next day's cumulative target now holds J1's 180 too, so its cumulative variation
			// is worked again, as J1's is.
			BColumnHeader VariationC = Poste.Champ<BColumnHeader>(F, "bVariationC");
			Func<DateTime, decimal> Cumul = d => L.Items[Enumerable.Range(0, L.Items.Count).Single(i => (DateTime)L.GetChampDeReference(i) == d)].data[VariationC.Index].Decimal;
			Assert.NotEqual(0m, Cumul(J1));
			Assert.Equal(Cumul(J1), Cumul(J2));
			Poste.Gestionnaire(F, "vOk_Click", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT ca_prev FROM objectifs_vendeur WHERE no_vendeur = 7 AND date_vte = '" + J(J1) + "'")) == "180.00"), "the target is not saved " + Poste.Journal);
		}
	}
}
