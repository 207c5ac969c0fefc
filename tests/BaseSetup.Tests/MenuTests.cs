using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PlugIns;
using Xunit;

namespace BaseSetup.Tests
{
	/// <summary>
	/// The "Work base" menu: every window entry that PlugInfos declares opens its window from the
	/// entry (PluginEntry.Launch, behind the login) and the window's list reads its rows.
	/// </summary>
	public class MenuTests : IDisposable
	{
		readonly Session _S = new Session();

		public void Dispose()
		{
			_S.Dispose();
		}

		[Fact]
		public void ChaqueEntreeDuMenuOuvreSaFenetre()
		{
			_S.Sql("INSERT INTO pays (no_pays, pays) VALUES (33, 'france')");
			_S.Sql("INSERT INTO saison (no_saison, libelle) VALUES (3, 'été')");
			PluginEntry[] Entrees = PluginManager.DefaultManager.GetAllEntries()
				.Where(e => e.ParentPlugin is PlugInfos && e is ObnoTor.PluginMenuEntry && e.CallEntry != null).ToArray();
			Assert.Equal(40, Entrees.Length);
			List<string> Erreurs = new List<string>();
			foreach (PluginEntry Entree in Entrees)
			{
				Session.Journal.Clear();
				Form Fenetre = _S.Ouvrir(Entree.CallEntry);
				Assert.StartsWith("&Base de travail|", Entree.Name);
				Session.Attendre(() => false, 300);
				if (Session.Journal.Length > 0)
					Erreurs.Add(Entree.CallEntry.Name + " : " + Session.Journal);
				((ObnoTor.VForm)Fenetre).Kill();
			}
			Assert.True(Erreurs.Count == 0, string.Join("\n", Erreurs));
		}

		/// <summary>
		/// Entités|Sociétés: the list of the window's tab page is on the screen with its rows (the
		/// page's window was made before its tab control's, when a tooltip was set on the list, and
		/// Mono left it out of the form: the list held its rows and its area stayed blank).
		/// </summary>
		[Fact]
		public void LaListeDeLOngletSAfficheAvecSesLignes()
		{
			_S.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'alpha'), (2, 'beta')");
			Form Fenetre = _S.Ouvrir(typeof(ParamSocietes));
			Browse.Browse Liste = Session.Champ<Browse.Browse>(Fenetre, "browse");
			Assert.True(Session.Attendre(() => Liste.Items.Count == 2), Session.Journal.ToString());
			Session.Attendre(() => false, 500);

			// The tab control's page area, read from the screen: the headers' and rows' text.
			int Texte = global::Tests.Ecran.PixelsSombres(Session.Champ<Control>(Fenetre, "vTabControl"));
			Assert.True(Texte > 100, "the list is not on the screen (" + Texte + " dark pixels)");
		}
	}
}
