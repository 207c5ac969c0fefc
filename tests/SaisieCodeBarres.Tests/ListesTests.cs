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
			_Session.Sql("INSERT INTO invent (no_invent, libelle, date) VALUES (5, 'inventaire juin', '2026-06-01')");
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

		/// <summary>A count file of inventory 5 for store 1 (2 + 3 of the test's item), listed in its tab.</summary>
		Browse.Browse ComptageListe(out Form Liste)
		{
			_Session.Sql("INSERT INTO invent (no_invent, libelle, date) VALUES (5, 'inventaire juin', '2026-06-01')");
			_Session.Sql("INSERT INTO entinvbar (no_entinvbar, no_magasin, no_invent, libelle, date, maj) VALUES (21, 1, 5, 'comptage rayon', '2026-06-06', 0)");
			_Session.Sql("INSERT INTO invcode (no_invcode, no_entinvbar, code, qte_d, qte_m, maj) VALUES (31, 21, '4006381333931', 2, 0, 0), (32, 21, '4006381333931', 3, 0, 0)");
			Liste = _Session.Ouvrir(typeof(ListeSaisieAll));
			Assert.True(Lignes(Liste, "browseInv") == 1, "comptage non listé " + Session.Journal);
			return Session.Champ<Browse.Browse>(Liste, "browseInv");
		}

		/// <summary>
		/// "Mise à jour" of the inventory tab (MajBar MAJInventaire, never applied: forced) sends
		/// MAJINVBAR through the server: the counted quantity of the item's inventory line becomes
		/// the file's 5, and the list is read again.
		/// </summary>
		[Fact]
		public void LaMiseAJourDuComptageDepuisLaListeLApplique()
		{
			_Session.Sql("INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin, std) VALUES (60, 100, 11, 1, 4)");
			_Session.Sql("INSERT INTO invarticle (no_invarticle, no_invent, no_article, qsi) VALUES (61, 5, 60, 0)");
			Form Liste;
			ComptageListe(out Liste);
			Session.Champ<Button>(Liste, "vButtonMajInv").PerformClick();

			Assert.True(Session.Attendre(() => Convert.ToInt32(_Session.Sql("SELECT qsi FROM invarticle WHERE no_invarticle = 61")) == 5), "comptage non appliqué " + Session.Journal);
			Assert.Equal(5L, _Session.Sql("SELECT SUM(qte_m) FROM invcode"));
		}

		/// <summary>
		/// "Mise à jour" of the transfer tab on a ticked transfer whose flag is 4, while another
		/// transfer has the focus: the validation is asked for the ticked one.
		/// </summary>
		[Fact]
		public void LaMiseAJourDUnTransfertCocheDemandeSaValidation()
		{
			_Session.Sql("INSERT INTO enttrabar (no_enttrabar, no_collection, libelle, date, coef_pa, flag, maj) VALUES (25, 1, 'vers paris', '2026-06-06', 1, 0, 0), (26, 1, 'vers lyon', '2026-06-06', 1, 4, 0)");
			Form Liste = _Session.Ouvrir(typeof(ListeSaisieTrf));
			Browse.Browse Transferts = Session.Champ<Browse.Browse>(Liste, "browseTra");
			Assert.True(Session.Attendre(() => Transferts.Items.Count == 2), "transferts non listés " + Session.Journal);
			Transferts.Selected = Transferts.GetIndexForChampDeReference("25");
			Transferts.AddMultiCheck(Transferts.GetIndexForChampDeReference("26"));
			lock (Session.Questions) Session.Questions.Clear();
			Session.Champ<Button>(Liste, "vButtonMajTra").PerformClick();
			Assert.True(Session.Attendre(() => { lock (Session.Questions) return Session.Questions.Contains("Confirmation de transfert"); }), "validation non demandée " + Session.Journal);
		}

		/// <summary>
		/// "Impression" of the inventory tab, with a ticket printer set (082's parallel port on a
		/// file): the entry-sheet window (ParametrageEditionCodesBarres) prints the count file
		/// through 066 (EditSaisieBarre): its title, label and counted code land in the port's file.
		/// </summary>
		[Fact]
		public void LaFeuilleDeSaisieSImprimeSurLeTicket()
		{
			string Fichier = System.IO.Path.Combine(_Session.Dossier, "LPT1");
			Port.TOptionLPT Lpt = new Port.TOptionLPT();
			Lpt.PortName = Fichier;
			Parametre.CurrentUser.Params["ParamsITicket"] = new Port.SerialiseurOption(Lpt);
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			Form Liste;
			ComptageListe(out Liste);
			Form[] Avant = Session.Ouvertes();
			Session.Champ<Button>(Liste, "vButtonImpression").PerformClick();
			Form Feuille = Session.Ouverte(typeof(ParametrageEditionCodesBarres));
			Session.Champ<Button>(Feuille, "vButtonPrint").PerformClick();

			Assert.True(Session.Attendre(() => Feuille.IsDisposed || !Feuille.Visible), "feuille non imprimée " + Session.Journal);
			string Ticket = System.Text.Encoding.GetEncoding(28591).GetString(System.IO.File.ReadAllBytes(Fichier));
			Assert.Contains("Inventaire", Ticket);
			Assert.Contains("comptage rayon", Ticket.ToLower());
			Assert.Contains("4006381333931", Ticket);
		}
	}
}
