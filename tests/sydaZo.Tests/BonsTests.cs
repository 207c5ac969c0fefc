using System;
using System.IO;
using sydaZo.Bons;
using sydaZo.GestionCdes;
using sydaZo.Importation.Requests;
using TemplateObjet;
using VReport.Formaters;
using Xunit;

namespace sydaZo.Tests
{
	/// <summary>
	/// The slips of a web order (order slip, delivery slip of a parcel, invoice-like document),
	/// built on the order the site sent and written as PDF as the client prints them.
	/// </summary>
	[Collection("serveur")]
	public class BonsTests : IDisposable
	{
		readonly ServeurSite _S = new ServeurSite();
		readonly ProgressTraitment _T = new ProgressTraitment();

		public BonsTests()
		{
			_S.Importe(new SOAPRequestCreateCde
			{
				IdSite = "1", IdClient = "100", IdAdresseLivraison = "200", IdAdresseFacturation = "200", IdTransporteur = "40",
				SQLDateTime = "2026-03-02 10:30:00",
				Details = new[] { new SOAPRequestCdeDetail { NoCritmod = "301", NoLibTaille = "302", Qty = 3, PVUTTCx100 = 4990, PVUTTCNormalx100 = 5990 } }
			});
		}

		public void Dispose()
		{
			_S.Dispose();
		}

		CommandeClient Cde()
		{
			return CommandeClient.CreateFromNoCdeClient(_T, _S.Daemon.SqlPool, _S.Session.Environment.UserParams, Convert.ToString(_S.Sql("SELECT no_si_entcdecli FROM si_entcdecli")));
		}

		/// <summary>Builds the report and writes it as PDF; gives the columns of its grand total.</summary>
		System.Collections.Generic.List<object> Pdf(VReport.VReport Bon)
		{
			PrintableFormater F = (PrintableFormater)Bon.Build(_S.Daemon.SqlPool, _T, LoadResources.LoadPack.CurrentCulture);
			string Fichier = Path.GetTempFileName();
			try
			{
				new VReport.Renderer.PDF(F).Render(_T, Fichier);
				byte[] Octets = File.ReadAllBytes(Fichier);
				Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(Octets, 0, 4));
			}
			finally { File.Delete(Fichier); }
			return F.BaseDataSet.MainTotalLevelLine.ColumnsDatas;
		}

		[Fact]
		public void LesBonsDeCommandeEtDeLivraisonSortentEnPdf()
		{
			CommandeClient C = Cde();
			// 3 ordered at 49.90.
			Assert.Contains(149.70m, Pdf(new BonsCommandeClient(_S.Session.Environment.UserParams, C)));

			// A parcel as the picker prepares it (064 PrepareColis): 2 of the 3, to the delivery
			// address, by the order's carrier.
			C.SetProfilDeTravail(InfosReaders.InfosProfil.CreateFromNo(_T, _S.Daemon.SqlPool, "7"));
			Colis Colis = new Colis(C);
			Colis.ChangeQty("301", "302", 2);
			Colis.Transporteur = C.Transporteur;
			Colis.AdresseExpedition = C.AdresseLivraison;
			Colis.ProfilExpediteur = C.CurrentProfil;
			// 2 delivered, 1 left.
			System.Collections.Generic.List<object> Totaux = Pdf(new BonsLivraisonClient(_S.Session.Environment.UserParams, C.SiteInternet.Magasin, Colis));
			Assert.Contains(2m, Totaux);
			Assert.Contains(1m, Totaux);
		}

		[Fact]
		public void LeDocumentFacturableDeLaCommandeSortEnPdf()
		{
			Assert.NotEmpty(Pdf(new SiFacturesLike(_S.Session.Environment.UserParams, Cde().NoCde)));
		}
	}
}
