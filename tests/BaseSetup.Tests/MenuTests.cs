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
			Assert.Equal(39, Entrees.Length);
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
	}
}
