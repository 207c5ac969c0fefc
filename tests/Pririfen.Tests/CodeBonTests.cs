using System;
using DesignProgress;
using JaldaNex;
using LectureCodeBarres;
using Referencier.Tests;
using Xunit;

namespace Pririfen.Tests
{
	/// <summary>
	/// The till hook PluginCodeBon, registered by the plug-in Pririfen.PluginParametrage (found by
	/// the client's scan of its folder) through 067's hook PluginLectureCode: a voucher of the
	/// partner ("RB" + EAN-13, the amount in its digits) searched at the till (067 QueVeuxTu, as
	/// the till's search runs it) finds nothing while the licence lacks the specific "Pririfen";
	/// with it, the hook writes a store voucher through the server and hands its number back.
	/// </summary>
	public class CodeBonTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		[Fact]
		public void UnBonPririfenScanneEstCreeParLeServeur()
		{
			_Poste.Connecter(new Rights(true));
			string Corps = "200000001250";
			string Code = "RB" + Corps + TemplateObjet.API.Ean13.CalCulKey(Corps);
			ObnoTor.VForm Caisse = new ObnoTor.VForm();
			Caisse.Show();
			int Fins = 0;
			Exception Erreur = null;
			QueVeuxTu Recherche = new QueVeuxTu(Caisse, Caisse, delegate (Traitment Source, Exception Error, ref bool Handled) { Fins++; Erreur = Error; Handled = true; });
			Recherche.Rechercher(Code);
			Assert.True(Poste.Attendre(() => Fins == 1), "la recherche ne finit pas " + Poste.Journal);
			Assert.Empty(Recherche.Informations);
			Assert.Equal(0L, Convert.ToInt64(_Poste.Sql("SELECT count(*) FROM bon")));

			CodeClientTests.LicencePririfen();
			Recherche.Rechercher(Code);
			Assert.True(Poste.Attendre(() => Fins == 2), "le bon n'est pas rendu " + Poste.Journal);
			Assert.Null(Erreur);
			QueVeuxTu.RetourBon Bon = Assert.IsType<QueVeuxTu.RetourBon>(Assert.Single(Recherche.Informations));
			Assert.Equal("12.50|" + (int)RepCommon.TType_Bon.BonCadeaux + "|Pririfen|" + Code.Substring(2),
				Convert.ToString(_Poste.Sql("SELECT concat_ws('|', b.montant, b.type_bon, b.libelle, c.code) FROM bon AS b JOIN code AS c ON (c.no_code = b.no_code) WHERE b.no_bon = " + Bon.No_Bon)));
			Caisse.Kill();
		}
	}
}
