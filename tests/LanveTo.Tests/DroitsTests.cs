using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Xunit;

namespace LanveTo.Tests
{
	/// <summary>
	/// The server with the profiles whose rights are edited; the logged-in user may hand on the
	/// rights it holds itself (Admin_ChangeOtherRigths).
	/// </summary>
	public class ServeurDroits : IDisposable
	{
		public readonly LienSGBDM.Tests.ServeurDeTest Base = new LienSGBDM.Tests.ServeurDeTest();

		public ServeurDroits()
		{
			Base.Sql("UPDATE profil SET rights = '" + new Rights(CSTRights.Admin_ChangeOtherRigths, CSTRights.Params_ReadMagasin, CSTRights.Params_ReadSaison).SaveToString() + "' WHERE no_profil = '1'");
			Base.Sql("INSERT INTO profil (no_profil, utilisateur, type_prog, rights) VALUES " +
				"('2', 'vendeur', " + (int)TokenKind.Gestion + ", '" + new Rights(CSTRights.Params_ReadSaison).SaveToString() + "'), " +
				"('3', 'gerant', " + (int)TokenKind.Gestion + ", '" + new Rights(CSTRights.Params_ReadMagasin, CSTRights.Params_ReadPays).SaveToString() + "')");
			Base.Connexion();
		}

		public void Dispose()
		{
			Base.Dispose();
		}
	}

	/// <summary>
	/// The rights editor of a profile, and "copy the rights of another profile".
	/// </summary>
	public class DroitsTests : Fenetre, IClassFixture<ServeurDroits>
	{
		public DroitsTests(ServeurDroits Serveur)
		{
		}

		/// <summary>
		/// The editor loads the rights of a profile; copying another profile's rights adds those the
		/// licence allows and the user holds itself, never those it lacks.
		/// </summary>
		[Fact]
		public void LesDroitsDUnProfilSeCopientDepuisUnAutre()
		{
			UserRightsControl Droits = Montre(new UserRightsControl { Width = 400, Height = 300 });
			Droits.LoadUserRights("2");
			Assert.True(Pump(() => Rights.FromString(Droits.UserRightsString, false)[CSTRights.Params_ReadSaison]));
			Assert.False(Rights.FromString(Droits.UserRightsString, false)[CSTRights.Params_ReadMagasin]);

			Appelle(Droits, "vButton1_Click", Droits, EventArgs.Empty);
			Form Copie = null;
			Assert.True(Pump(() => (Copie = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "CopyRights")) != null));
			Champ<RenraLix.AvRechFile>(Copie, "avRechFile1").FixeValeur("3", "gerant");
			Appelle(Copie, "vButtonTemplateOK_Click", Copie, EventArgs.Empty);
			Assert.True(Pump(() => Copie.IsDisposed || !Copie.Visible));
			Pump();

			Rights Apres = Rights.FromString(Droits.UserRightsString, false);
			Assert.True(Apres[CSTRights.Params_ReadSaison]);
			Assert.True(Apres[CSTRights.Params_ReadMagasin]);
			Assert.False(Apres[CSTRights.Params_ReadPays]);
			Assert.Empty(Erreurs);
		}
	}
}
