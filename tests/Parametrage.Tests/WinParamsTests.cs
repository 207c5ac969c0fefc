using System;
using System.Linq;
using System.Windows.Forms;
using Listes;
using MelnoBex;
using Parametrage.Controls;
using Xunit;

namespace Parametrage.Tests
{
	/// <summary>
	/// The settings window (System|Settings) of the logged-in client: WinParams loads the user's
	/// settings for this service and profile (ParamsUsers.Chargement), shows a category's page of
	/// setting controls (CParam), and "Valider" sends the changed setting to the server.
	/// </summary>
	public class WinParamsTests : IDisposable
	{
		readonly Session _Session = new Session(true);

		public void Dispose()
		{
			_Session.Dispose();
		}

		/// <summary>
		/// The window opens from its menu entry and saves a setting. The slideshow time
		/// (ParamsDiversSqlPhotoST, a setting of the whole base) is changed on its page and
		/// written to params_base by the server; the user's current settings take the new value.
		/// </summary>
		[Fact]
		public void LaFenetreDesParametresEnregistreUnParametre()
		{
			WinParams Fenetre;
			Control Indicateur = OuvrirLaPage(_Session, "paramsdiverssqlphotost", out Fenetre);
			VNumericUpDown Temps = Tous(Indicateur).OfType<VNumericUpDown>().Single();
			Assert.Equal(3, Temps.Value);
			Assert.True(Temps.Enabled);

			Temps.Value = 7;
			Assert.True(Session.Champ<Control>(Fenetre, "vButtonTemplateApply").Enabled);
			((Button)Fenetre.Controls.Find("vButtonTemplateOk", true)[0]).PerformClick();

			Assert.True(Session.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fenêtre ne se ferme pas " + Session.Journal);
			Assert.Equal("7", _Session.Serveur.Sql("SELECT params_value FROM params_base WHERE params_key = 'paramsdiverssqlphotost'"));
			Assert.Equal(7, Parametre.CurrentUser.Params["ParamsDiversSqlPhotoST"]);
		}

		/// <summary>
		/// Opens the window from its menu entry and the page "Options générales / Options de
		/// diaporama" (as the user clicks them); returns the panel of the setting Nom.
		/// </summary>
		internal static Control OuvrirLaPage(Session Session_, string Nom, out WinParams Fenetre)
		{
			Fenetre = Session_.Ouvrir<WinParams>();
			ParamsUsers Params = Session.Champ<ParamsUsers>(Fenetre, "ParamsUsers");
			ListView Categories = Session.Champ<ListView>(Params, "listViewMainCategory");
			Assert.True(Session.Attendre(() => Categories.Items.Count > 0), "aucune catégorie " + Session.Journal);

			Categories.Items.Cast<ListViewItem>().First(i => i.Text == "Options générales").Selected = true;
			ListeAvecBouton Groupes = Session.Champ<ListeAvecBouton>(Params, "listeGroupeParams");
			Assert.True(Session.Attendre(() => Groupes.Items.Count > 0), "aucun groupe " + Session.Journal);
			int Diaporama = Enumerable.Range(0, Groupes.Items.Count).First(i => Convert.ToString(Groupes.Items[i].data[0].Donnee) == "Options de diaporama");
			Groupes.Selected = Diaporama;
			VPanel Page = Session.Champ<VPanel>(Params, "vPanelMain");
			Control Indicateur = null;
			Assert.True(Session.Attendre(() => (Indicateur = Tous(Page).FirstOrDefault(c => c.Tag is CParam && ((CParam)c.Tag).Definition.Name == Nom)) != null), "le paramètre n'est pas sur la page " + Session.Journal);
			return Indicateur;
		}

		internal static System.Collections.Generic.IEnumerable<Control> Tous(Control Racine)
		{
			foreach (Control c in Racine.Controls)
			{
				yield return c;
				foreach (Control d in Tous(c))
					yield return d;
			}
		}
	}

	/// <summary>
	/// The rights the settings window rests on (ParamsUsers.HasRight): each setting's control is
	/// enabled only with the right of the level it is saved at.
	/// </summary>
	public class WinParamsDroitsTests : IDisposable
	{
		// Every right but Admin_ParamChange_Bdd ("changer les paramétrages systèmes globaux").
		readonly Session _Session = new Session(true, new string('Y', (int)JaldaNex.CSTRights.Admin_ParamChange_Bdd) + "N" + new string('Y', 400));

		public void Dispose()
		{
			_Session.Dispose();
		}

		/// <summary>
		/// Without the right on the base's settings, a setting of the whole base is shown but
		/// cannot be changed.
		/// </summary>
		[Fact]
		public void SansLeDroitUnParametreDeLaBaseNEstPasModifiable()
		{
			WinParams Fenetre;
			Control Indicateur = WinParamsTests.OuvrirLaPage(_Session, "paramsdiverssqlphotost", out Fenetre);
			Assert.False(Indicateur.Enabled);
			Assert.Equal(3, WinParamsTests.Tous(Indicateur).OfType<VNumericUpDown>().Single().Value);
		}
	}
}
