using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Ventes.Tests
{
	/// <summary>
	/// Ventes|Vendre behind the login (hA2's job): AutoVente resumes today's sale day of the post's
	/// store and till, OVentes drives the StandardVentes screen.
	/// </summary>
	public class VendreTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));
		static readonly string Jour = DateTime.Today.ToString("yyyy-MM-dd");

		public VendreTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'lille', 1, 1)");
			// Payment modes by their behaviour flag (039 ComportementReglement): cash Espece, card
			// CarteCredit, change RENDU_ESPECES, and the code that ends the sale (Commande field Fin).
			_P.Sql("INSERT INTO reglement (no_reglement, no_monnaies, type_reg, libelle, flag) VALUES (1, 1, 'ES', 'especes', 2097152), (2, 1, 'CB', 'carte bancaire', 3145728), (3, 1, 'RE', 'rendu', 73400320), (4, 1, 'FT', 'fin', 268435456)");
			_P.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (16384, 1, 'MARTIN', 'paul', 1)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		[Fact]
		public void UneVenteEstSaisieEtPayee()
		{
			_P.Sql("UPDATE profil SET no_magasin = 1");
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Ventes_Read, CSTRights.Ventes_Write));
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, " + LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin + ", " + LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse + ", '" + Jour + "')");
			AutoVente A = _P.Ouvrir<AutoVente>();
			StandardVentes V = Poste.Fenetre<StandardVentes>();
			Poste.Attendre(() => false, 5000);
			Assert.True(false, V.Visible + " token " + LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin + "/" + LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse + " phase " + Poste.Journal);
		}
	}
}
