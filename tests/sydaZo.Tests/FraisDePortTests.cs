using System;
using sydaZo.GestionFP;
using TemplateObjet;
using Xunit;

namespace sydaZo.Tests
{
	/// <summary>
	/// The shipping-cost grid of a carrier for a country, read from the base as the carrier's
	/// window edits it.
	/// </summary>
	[Collection("serveur")]
	public class FraisDePortTests : IDisposable
	{
		readonly ServeurSite _S = new ServeurSite();

		public void Dispose()
		{
			_S.Dispose();
		}

		/// <summary>
		/// Carrier 40 in France: 5.00 from 10, 8.00 from 20. The tier at 20 is deleted, then the
		/// tier at 10 moved to 20: a basket of 25 costs its 5.00.
		/// </summary>
		[Fact]
		public void UnPalierDeplaceSurLeSeuilDUnPalierSupprimeEstGarde()
		{
			_S.Sql("INSERT INTO si_grille_fports (no_si_grille_fports, no_si_transporteur, no_pays, typepalier) VALUES (1, 40, 1, 0)");
			_S.Sql("INSERT INTO si_det_fports (no_si_det_fports, no_si_grille_fports, valeurpalier, montantfrais) VALUES (1, 1, 10, 5), (2, 1, 20, 8)");
			FraisDePort Grille = FraisDePort.LoadFromBase(new ProgressTraitment(), _S.Daemon.SqlPool, "40", "1");

			Grille.DropPalier(20);
			Grille.ChangePalier(10, 20);

			Assert.Equal(5m, Grille.GetPalier(25));
		}

		/// <summary>
		/// The same grid with its tier at 20 deleted, copied onto the grid of another country
		/// (Copy button): the copy has no tier at 20, so a basket of 25 costs 5.00.
		/// </summary>
		[Fact]
		public void UnPalierSupprimeNEstPasCopie()
		{
			_S.Sql("INSERT INTO si_grille_fports (no_si_grille_fports, no_si_transporteur, no_pays, typepalier) VALUES (1, 40, 1, 0)");
			_S.Sql("INSERT INTO si_det_fports (no_si_det_fports, no_si_grille_fports, valeurpalier, montantfrais) VALUES (1, 1, 10, 5), (2, 1, 20, 8)");
			FraisDePort Source = FraisDePort.LoadFromBase(new ProgressTraitment(), _S.Daemon.SqlPool, "40", "1");
			Source.DropPalier(20);
			FraisDePort Copie = FraisDePort.CreateNew("40", "2");

			Copie.ReplaceWithGrid(Source);

			Assert.False(Copie.IsPalierExists(20));
			Assert.Equal(5m, Copie.GetPalier(25));
		}
	}
}
