using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using LienSGBDM.Tests;
using Listes;
using PlugIns;
using Xunit;

namespace BaseSetup.Tests
{
	/// <summary>
	/// The users (ParamProfils, its record window ParamProfilsModif) and the change of one's
	/// password (ChangePassword), opened from their entries of 050's MasterPlugin ("System" menu).
	/// </summary>
	public class ProfilsTests : IDisposable
	{
		readonly Session _S = new Session();
		static bool _Enregistre;

		public ProfilsTests()
		{
			if (!_Enregistre)
			{
				PluginManager.DefaultManager.AddPlugin(new Rensaren.MasterPlugin(), false);
				_Enregistre = true;
			}
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
		}

		public void Dispose()
		{
			_S.Dispose();
		}

		/// <summary>
		/// A profile created with a store, a program type, a password and one right: the row holds
		/// the right, the password as the server compares it, and the right is read back into the
		/// rights control.
		/// </summary>
		[Fact]
		public void UnProfilEstCreeAvecSesDroits()
		{
			_S.Sql("INSERT INTO societe (no_societe, nom) VALUES (7, 'textiles du nord')");
			_S.Sql("INSERT INTO magasin (no_magasin, nom, code_magasin, no_societe) VALUES (3, 'lille', 3, 7)");
			IBrowseRecordFormTemplateContainer Fenetre = _S.Creer(_S.Ouvrir(typeof(ParamProfils)));
			ParamProfilsModif Profil = (ParamProfilsModif)Fenetre.GetContain();
			Session.Champ<TextBox>(Profil, "vTextBoxName").Text = "Vendeuse";
			Session.Choisir(Session.Champ<RenraLix.AvRechFile>(Profil, "avRechFile1"), "3");
			Session.Champ<MelnoBex.AvComboBoxEnum>(Profil, "vComboBoxTProg").SelectedItem = TokenKind.Gestion;
			Session.Champ<TextBox>(Profil, "vTextBox1").Text = "motdepasse";
			Session.Champ<LanveTo.UserRightsControl>(Profil, "userRightsControl1").UserRights = new Rights(CSTRights.Params_ReadSociete);
			Session.Valider(Fenetre);

			string No = Convert.ToString(_S.Sql("SELECT no_profil FROM profil WHERE utilisateur = 'vendeuse' AND no_magasin = 3"));
			Assert.True(Rights.FromString(Convert.ToString(_S.Sql("SELECT rights FROM profil WHERE no_profil = " + No)), false)[CSTRights.Params_ReadSociete]);
			Assert.False(Rights.FromString(Convert.ToString(_S.Sql("SELECT rights FROM profil WHERE no_profil = " + No)), false)[CSTRights.Params_WriteSociete]);
			ParamProfilsModif Relu = _S.Relire<ParamProfilsModif>(No);
			Assert.True(Session.Champ<LanveTo.UserRightsControl>(Relu, "userRightsControl1").UserRights[CSTRights.Params_ReadSociete]);
		}

		/// <summary>
		/// A profile put in by SQL as the README says (number, name, password: the session's own)
		/// opens in the record window with the working hours a new profile is given.
		/// </summary>
		[Fact]
		public void UnProfilFaitParSqlSeModifie()
		{
			ParamProfilsModif Relu = _S.Relire<ParamProfilsModif>("1");
			Assert.Equal(new TimeSpan(8, 0, 0), Session.Champ<DateTimePicker>(Relu, "vDateTimePickerS").Value.TimeOfDay);
			Assert.Equal(new TimeSpan(21, 59, 59), Session.Champ<DateTimePicker>(Relu, "vDateTimePickerE").Value.TimeOfDay);
		}

		/// <summary>
		/// The password changed in ChangePassword (current one checked by the server, new one typed
		/// twice) is the one the next login takes; the former one is refused.
		/// </summary>
		[Fact]
		public void LeNouveauMotDePasseOuvreLaSession()
		{
			Form Fenetre = _S.Ouvrir(typeof(Profils.ChangePassword));
			Session.Champ<TextBox>(Fenetre, "vTextBox1").Text = ServeurDeTest.MotDePasse;
			Session.Champ<TextBox>(Fenetre, "vTextBox2").Text = "nouveau";
			Session.Champ<TextBox>(Fenetre, "vTextBox3").Text = "nouveau";
			Session.Champ<Button>(Fenetre, "vButtonTemplate1").PerformClick();
			Assert.True(Session.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fenêtre ne se ferme pas " + Session.Journal);

			SGBDM.Replicateur.Close();
			Assert.ThrowsAny<Exception>(() => SGBDM.Replicateur.OpenMultiHosts(new TemplateObjet.ProgressTraitment(), "127.0.0.1:" + _S.Serveur.Port, "caisse", ServeurDeTest.MotDePasse, new RepClient.OpenConfig()));
			SGBDM.Replicateur.Close();
			SGBDM.Replicateur.OpenMultiHosts(new TemplateObjet.ProgressTraitment(), "127.0.0.1:" + _S.Serveur.Port, "caisse", "nouveau", new RepClient.OpenConfig());
			Assert.Equal("caisse", SGBDM.Replicateur.CurrentUser.Name);
		}
	}
}
