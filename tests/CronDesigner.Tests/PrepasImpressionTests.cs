using System;
using System.IO;
using System.Text;
using CronDesigner.PreparationImpression;
using EditionsSpec.Etiquettes;
using EditionsSpec.TravailPrepare;
using PlugIns;
using Port;
using Xunit;

namespace CronDesigner.Tests
{
	/// <summary>
	/// The prepared-print queue (System|Préparations d'impression of 050) of the logged-in client,
	/// whose label jobs go to the Eltron label printer of the settings through 082's port (here
	/// the parallel port TOptionLPT, which writes to the file its setting names: the printer's
	/// stand-in) and 066's label job (EltronBon).
	/// </summary>
	public class PrepasImpressionTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();
		readonly string _Port = Path.Combine(Path.GetTempPath(), "prepas-" + Guid.NewGuid().ToString("N") + "-LPT1");

		public void Dispose()
		{
			_Poste.Dispose();
			File.Delete(_Port);
		}

		/// <summary>
		/// 007's job "PrepasImpression": a label job prepared for store 1 (two labels
		/// "type 6" of the model TS01) is chosen in the queue and printed: the label printer
		/// receives its EPL commands (label layout, price, barcode, two copies) and the job is
		/// marked printed.
		/// </summary>
		[Fact]
		public void LeTravailDEtiquettesSortSurLImprimanteEltron()
		{
			TravailImpressionPreparee Travail = new TravailImpressionPreparee();
			Travail.TypeBon = RepCommon.TypeBon.Article;
			InfoEtiquetteEltron Etiquette = new InfoEtiquetteEltron();
			Etiquette.etiquette = "type 6";
			Etiquette.Code_Modele = "TS01";
			Etiquette.LibelleModele = "T-shirt";
			Etiquette.LibelleCritere = "Blanc";
			Etiquette.Niveau2 = "Coton";
			Etiquette.Niveau3 = "Ete";
			Etiquette.Taille = "M";
			Etiquette.Pv = 15;
			Etiquette.Code_Barre = "3000000000017";
			Etiquette.Ligne_Info = "A1 Nordiq Ete  005    001";
			Etiquette.Qte = 2;
			Travail.EltronData.Add(Etiquette);
			_Poste.Sql("INSERT INTO prepaimpression (no_prepaimpression, no_magasin, statut, typeimpression, datepreparation, libelle, paramsxml, nbpages, nbetiquettes) VALUES (1, 1, 1, 0, '2024-03-05', 'Réassort TS01', '" + Travail.ToXml().Replace("'", "''") + "', 0, 2)");
			// The label printer of the settings (066: ParamsIEltronEtiqueBL, ParamsIEltron), applied
			// as the client applies the user's settings.
			TOptionLPT Lpt = new TOptionLPT();
			Lpt.PortName = _Port;
			Parametre.CurrentUser.Params["ParamsIEltronEtiqueBL"] = true;
			Parametre.CurrentUser.Params["ParamsIEltron"] = new SerialiseurOption(Lpt);
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);

			PrepasImpression Fenetre = new PrepasImpression();
			Fenetre.Owner = _Poste.Principale;
			Fenetre.Show();
			Browse.Browse Liste = PosteDeTest.Trouver<Browse.Browse>(Fenetre, "listeAvecBouton1");
			Assert.True(PosteDeTest.Attendre(() => Liste.Items.Count == 1), PosteDeTest.Journal.ToString());
			Liste.Selected = 0;
			PosteDeTest.Cliquer(PosteDeTest.Trouver<MelnoBex.VButton>(Fenetre, "vButtonImprimer"));

			Assert.True(PosteDeTest.Attendre(() => Imprime().EndsWith("P2\n")), "rien sur l'imprimante " + Imprime() + PosteDeTest.Journal);
			string Etiquettes = null;
			Assert.True(PosteDeTest.Attendre(() => (Etiquettes = Imprime()) != ""));
			Assert.StartsWith("N\nD15\noRE\n", Etiquettes);
			Assert.Contains("\"TS01\"\n", Etiquettes);
			Assert.Contains("B270,106,2,E30,2,1,80,B,\"3000000000017\"\n", Etiquettes);
			Assert.True(PosteDeTest.Attendre(() => Convert.ToInt32(_Poste.Sql("SELECT statut FROM prepaimpression WHERE no_prepaimpression = 1")) == 0), PosteDeTest.Journal.ToString());
		}

		string Imprime()
		{
			try
			{
				return File.Exists(_Port) ? Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(_Port)) : "";
			}
			catch (IOException)
			{
				// The job (a background task) still has the port open: Mono opens a write-only
				// file without sharing.
				return "";
			}
		}
	}
}
