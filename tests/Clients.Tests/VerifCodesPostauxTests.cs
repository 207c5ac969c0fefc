using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Clients.Tests
{
	/// <summary>
	/// 034 VerifCodesPostaux, the postcode/city check the till's F8 customer tab (093
	/// UtilitaireCaisse) opens, behind the login on rows of code_postal the test puts in.
	/// </summary>
	public class VerifCodesPostauxTests : System.IDisposable
	{
		readonly Poste _P = new Poste(typeof(PlugInfos));

		public VerifCodesPostauxTests()
		{
			_P.Sql("INSERT INTO code_postal (no_code_postal, code_poste, ville) VALUES (1, '59100', 'roubaix'), (2, '59000', 'lille'), (3, '59100', 'wattrelos'), (4, '59100', 'ancienne'), (5, '75001', 'paris')");
			_P.Sql("UPDATE code_postal SET quarantaine = 1 WHERE no_code_postal = 4");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>
		/// The typed postcode lists its known cities (not those in quarantine); the one chosen is
		/// sent back on OK, the typed values on closing without OK.
		/// </summary>
		[Fact]
		public void LeCodePostalSaisiProposeSesVillesConnues()
		{
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres));
			using (VerifCodesPostaux V = new VerifCodesPostaux("59100", "roubaix"))
			{
				V.Show();
				ListBox L = Poste.Champ<ListBox>(V, "listBoxVilles");
				Assert.Equal(new[] { "59100 Roubaix", "59100 Wattrelos" }, new[] { L.Items[0].ToString(), L.Items[1].ToString() });
				Assert.Equal(2, L.Items.Count);
				L.SelectedIndex = 1;
				Poste.Champ<Button>(V, "vButtonOk").PerformClick();
				Assert.Equal("59100", V.CPtoSend);
				Assert.Equal("Wattrelos", V.VilleToSend);
			}
			using (VerifCodesPostaux V = new VerifCodesPostaux("", "Lille"))
			{
				V.Show();
				ListBox L = Poste.Champ<ListBox>(V, "listBoxVilles");
				Assert.Equal("59000 Lille", L.Items[0].ToString());
				Poste.Champ<Button>(V, "vButtonAnnuler").PerformClick();
				Assert.Equal("", V.CPtoSend);
				Assert.Equal("Lille", V.VilleToSend);
			}
		}
	}
}
