using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using MelnoBex;
using RepGestionBase.Utilitaires;
using Xunit;

namespace LanveTo.Tests
{
	/// <summary>
	/// One line of the live stock list of the test: a store and its stock of a size.
	/// </summary>
	public class StockMagasin
	{
		public string Magasin = "";
		public string Taille = "";
		public int Stock;
	}

	/// <summary>
	/// A live list as the parts that use BrowseMemLiveQuery write one: the stock of a model in
	/// every store, computed by the central service (LIVEQUERY StockCdeCritMod).
	/// </summary>
	public class ListeStocks : BrowseMemLiveQuery<StockMagasin, string>
	{
		protected override void FormatQuery(LiveQuery Query, string Args)
		{
			Query.TypeRequete = LiveQuery.Queries.StockCdeCritMod;
			Query.Args = new[] { Args };
		}

		protected override void FillData(List<string[]> Results, ref StockMagasin[] DataRow)
		{
			for (int i = 0; i < Results.Count; i++)
				DataRow[i] = new StockMagasin { Magasin = Results[i][1], Taille = Results[i][7], Stock = Convert.ToInt32(Results[i][4]) };
		}
	}

	/// <summary>
	/// What the views read from the server: the replication network (services and their tokens)
	/// and the live queries.
	/// </summary>
	public class ServeurTests : Fenetre, IClassFixture<Serveur>
	{
		readonly string _Central;

		public ServeurTests(Serveur Serveur)
		{
			// The central is the server itself (the row it made at its start on this new base).
			_Central = Serveur.Base.Daemon.NoReplicateur;
			if (Convert.ToInt32(Serveur.Base.Sql("SELECT COUNT(*) FROM rep_replicateur")) == 1)
			{
				Serveur.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, no_replicateur_maitre, url, port) VALUES ('2', '" + _Central + "', 'boutique', 3001)");
				Serveur.Sql("INSERT INTO rep_token (no_rep_token, no_rep_replicateur, uid, type) VALUES " +
					"(1, " + _Central + ", 'a', " + (int)TokenKind.Gestion + "), (2, " + _Central + ", 'b', " + (int)TokenKind.Gestion + "), (3, 2, 'c', " + (int)TokenKind.Caisse + ")");
				Serveur.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville) VALUES (11, 1, 'lille', 'lille'), (12, 2, 'arras', 'arras')");
				Serveur.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (1, 'S', 1), (2, 'M', 2)");
				Serveur.Sql("INSERT INTO critmod (no_critmod) VALUES (500), (501)");
				Serveur.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, std, cde) VALUES (1, 500, 11, 1, 4, 0), (2, 500, 12, 2, 7, 0), (3, 501, 11, 1, 9, 0)");
			}
		}

		/// <summary>
		/// The network view reads the services (a shop under its central) and the tokens each
		/// holds; the context menu of the central offers its spare token to the shop.
		/// </summary>
		[Fact]
		public void LaVueDuReseauMontreLesServicesEtTransfereUnJeton()
		{
			AvRepView Vue = Montre(new AvRepView { Width = 400, Height = 300 });
			Vue.LoadRepInfos(new DesignProgress.Traitment());
			Pump();
			Dictionary<string, AvRepView.VisualReplicateur> Reps = Champ<Dictionary<string, AvRepView.VisualReplicateur>>(Vue, "_VReplicateurs");
			Assert.Equal(new[] { _Central, "2" }.OrderBy(k => k), Reps.Keys.OrderBy(k => k));
			Assert.Same(Reps[_Central], Reps["2"].Master);
			Assert.Equal(2, Reps[_Central].TokensInfos[TokenKind.Gestion].Available);
			Assert.Equal(1, Reps["2"].TokensInfos[TokenKind.Caisse].Available);

			List<string> Transferts = new List<string>();
			Vue.TokenTransfert += (Source, De, Vers, Nb, Type) => Transferts.Add(De + ">" + Vers + ":" + Nb + " " + Type);
			// The mouse over the central service, as painted, then the context menu.
			Vue.Refresh();
			RectangleF Central = Reps[_Central].VisualParams.RealBounds;
			Appelle(Vue, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, (int)(Central.X + Central.Width / 2), (int)(Central.Y + Central.Height / 2), 0));
			Appelle(Vue, "vContextMenu1_Popup", Vue, EventArgs.Empty);
			VMenuItem Jetons = Champ<VMenuItem>(Vue, "vMenuItem8");
			VMenuItem Transfert = (VMenuItem)Assert.Single(Jetons.MenuItems.Cast<MenuItem>());
			Transfert.PerformClick();
			Assert.Equal(new[] { _Central + ">2:1 Gestion" }, Transferts);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// A live list is filled from the rows the central service computes for it.
		/// </summary>
		[Fact]
		public void UneListeEnDirectSeRemplitDepuisLeCentral()
		{
			ListeStocks Liste = Montre(new ListeStocks { Width = 300, Height = 200 });
			Liste.Reload("500");
			Assert.True(Pump(() => Liste.Liste != null && Liste.Liste.Count == 2));
			Assert.Equal(new[] { "arras M 7", "lille S 4" }, Liste.Liste.Select(s => s.Magasin + " " + s.Taille + " " + s.Stock).OrderBy(s => s));
			Assert.Empty(Erreurs);
		}
	}
}
