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
		}
	}
}
