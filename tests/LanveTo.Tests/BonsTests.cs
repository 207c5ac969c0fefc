using System;
using System.Linq;
using System.Windows.Forms;
using Listes;
using ObnoTor;
using Xunit;

namespace LanveTo.Tests
{
	/// <summary>
	/// The voucher range picker (AvBonsSelect) and its order and reception windows (ListeCDE,
	/// ListeREC), over the documents the test puts in.
	/// </summary>
	public class BonsTests : Fenetre, IClassFixture<Serveur>
	{
		// A document number holds its code above the low 14 bits and its site in them: site 3.
		const long Cde5 = (5L << 14) + 3, Cde9 = (9L << 14) + 3, Rec7 = (7L << 14) + 3;

		public BonsTests(Serveur Serveur)
		{
			if (Convert.ToInt32(Serveur.Base.Sql("SELECT COUNT(*) FROM entcde")) == 0)
			{
				Serveur.Sql("INSERT INTO collection (no_collection, libelle) VALUES (1, 'hiver'), (2, 'ete')");
				Serveur.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'EUR')");
				Serveur.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_monnaies, nom, ville) VALUES (11, 1, 1, 'lille', 'lille')");
				Serveur.Sql("INSERT INTO entcde (no_entcde, no_collection, no_magasin, code_ent, libelle, date_ent, flag_type, maj, qt_cde, pa, pv) VALUES " +
					"(101, 1, 11, " + Cde5 + ", 'robes', '2024-01-10', 0, 0, 10, 100, 250), (102, 1, 11, " + Cde9 + ", 'jupes', '2024-01-11', 0, 1, 4, 40, 90), (103, 2, 11, " + ((2L << 14) + 3) + ", 'autre', '2024-01-12', 0, 0, 1, 1, 2)");
				Serveur.Sql("INSERT INTO entmvt (no_entmvt, no_collection, no_magasin, no_entcde, code_ent, libelle, date_ent, flag_type, maj, qt_liv, pa, pv, frais) VALUES " +
					"(201, 1, 11, 101, " + Rec7 + ", 'livraison', '2024-02-01', 0, 2, 10, 120, 300, 5)");
			}
		}

		/// <summary>
		/// Opens the list window of a "?" button, waits for its rows, selects the one of Code and
		/// presses "Sélectionner" (the window closes and gives its code back to the picker).
		/// </summary>
		void Choisit(AvBonsSelect Bons, string Bouton, string Liste, long Code)
		{
			Appelle(Bons, Bouton, Bons, EventArgs.Empty);
			VForm Fenetre = null;
			Assert.True(Pump(() => (Fenetre = Application.OpenForms.OfType<VForm>().FirstOrDefault(f => f.GetType().Name.StartsWith("Liste") && f.Visible)) != null));
			Browse.Browse Docs = Champ<Browse.Browse>(Fenetre, Liste);
			Assert.True(Pump(() => Docs.Items.Count > 0));
			// Only the collection of the picker is listed.
			Assert.Equal(Liste == "browseRec" ? 1 : 2, Docs.Items.Count);
			Docs.Selected = Enumerable.Range(0, Docs.Items.Count).First(i => Convert.ToInt64(((object[])Docs.Items[i].data[2].donnee)[0]) == Code);
			Appelle(Fenetre, "vButtonTemplate1_Click", Fenetre, EventArgs.Empty);
			Assert.True(Pump(() => !Fenetre.Visible));
		}

		/// <summary>
		/// The start and the end of a range are picked in the order list: the range comes back as
		/// the two order numbers.
		/// </summary>
		[Fact]
		public void UnePlageDeCommandesSeChoisitDansLaListeDesCommandes()
		{
			AvBonsSelect Bons = Montre(new AvBonsSelect { TypeBon = RepCommon.TypeBon.Commande, NoCollection = "1" });
			Choisit(Bons, "vButton1_Click", "browseCde", Cde5);
			Choisit(Bons, "vButton2_Click", "browseCde", Cde9);
			AvBonsSelect.Plage Plage = Assert.Single(Bons.GetSelection());
			Assert.Equal(Cde5, Plage.Start);
			Assert.Equal(Cde9, Plage.End);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// A reception picked in the reception list starts the range; the end typed as "site-code"
		/// closes it.
		/// </summary>
		[Fact]
		public void UneReceptionSeChoisitDansLaListeDesReceptions()
		{
			AvBonsSelect Bons = Montre(new AvBonsSelect { TypeBon = RepCommon.TypeBon.Reception, NoCollection = "1" });
			Choisit(Bons, "vButton1_Click", "browseRec", Rec7);
			ControlCode Fin = Champ<ControlCode>(Bons, "controlCode2");
			Fin.Text = "3-000008";
			Assert.True(Fin.OnValidating());
			Appelle(Bons, "controlCode2_Validated", Fin, EventArgs.Empty);
			AvBonsSelect.Plage Plage = Assert.Single(Bons.GetSelection());
			Assert.Equal(Rec7, Plage.Start);
			Assert.Equal((8L << 14) + 3, Plage.End);
			Assert.Empty(Erreurs);
		}
	}
}
