using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SaisieCodeBarres.Tests
{
	/// <summary>
	/// 056's lists of barcode entries, opened from the client's menus behind the login: Stock|
	/// Barcode entry (all kinds, one tab each), and the lists of one kind under Stock|Deliveries &
	/// Adjustments and Stock|Transfers.
	/// </summary>
	[Collection("Client")]
	public class ListesTests : IDisposable
	{
		readonly Session _Session = new Session();

		public void Dispose()
		{
			_Session.Dispose();
		}

		static int Lignes(Form Liste, string Browse)
		{
			Browse.Browse b = Session.Champ<Browse.Browse>(Liste, Browse);
			Session.Attendre(() => b.Items.Count > 0, 10000);
			return b.Items.Count;
		}

		/// <summary>
		/// Stock|Barcode entry (ListeSaisieAll) lists the entries of every kind the test puts in:
		/// an inventory count, a receipt, a supplier return, a price change and a transfer, each
		/// in its tab.
		/// </summary>
		[Fact]
		public void LaSaisieParCodesBarresListeToutesLesSaisies()
		{
			_Session.Sql("INSERT INTO invent (no_invent, libelle) VALUES (5, 'inventaire juin')");
			_Session.Sql("INSERT INTO entinvbar (no_entinvbar, no_magasin, no_invent, libelle, date, maj) VALUES (21, 1, 5, 'comptage rayon', '2026-06-06', 0)");
			_Session.Sql("INSERT INTO entrecbar (no_entrecbar, no_magasin, no_collection, libelle, date, coef_pa, flag, maj) VALUES (22, 1, 1, 'livraison', '2026-06-06', 1, 0, 0)");
			_Session.Sql("INSERT INTO entmvtbar (no_entmvtbar, no_magasin, no_collection, libelle, date, flag, maj) VALUES (23, 1, 1, 'retour', '2026-06-06', 0, 0)");
			_Session.Sql("INSERT INTO entprixbar (no_entprixbar, no_magasin, no_collection, libelle, date, flag, maj) VALUES (24, 1, 1, 'soldes', '2026-06-06', 0, 0)");
			_Session.Sql("INSERT INTO enttrabar (no_enttrabar, no_collection, libelle, date, coef_pa, flag, maj) VALUES (25, 1, 'vers paris', '2026-06-06', 1, 0, 0)");

			Form Liste = _Session.Ouvrir(typeof(ListeSaisieAll));
			foreach (string Browse in new[] { "browseInv", "browseRec", "browseRet", "browsePrix", "browseTra" })
				Assert.True(Lignes(Liste, Browse) == 1, Browse + " " + Session.Journal);
			Assert.Equal("", Session.Journal.ToString());
		}
	}
}
