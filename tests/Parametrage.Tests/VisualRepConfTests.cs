using System;
using System.Linq;
using Browse;
using Xunit;

namespace Parametrage.Tests
{
	/// <summary>
	/// The replication schema window (System|Replication schema) of the logged-in client.
	/// </summary>
	public class VisualRepConfTests : IDisposable
	{
		readonly Session _Session = new Session(true);

		public void Dispose()
		{
			_Session.Dispose();
		}

		/// <summary>
		/// Issue 14: the window opens from its menu entry and lists the replication services of
		/// the base (rep_replicateur) with their address, port and token count.
		/// </summary>
		[Fact]
		public void LeSchemaListeLesServicesDeReplication()
		{
			_Session.Serveur.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, url, port) VALUES ('1', 'central.local', 3000)");
			_Session.Serveur.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, no_replicateur_maitre, url, port) VALUES ('2', '1', 'boutique.local', 3001)");
			_Session.Serveur.Sql("INSERT INTO rep_token (no_rep_token, no_rep_replicateur, uid, type, xml_def) VALUES ('1', '2', 'u1', 0, ''), ('2', '2', 'u2', 0, '')");

			Rensaren.Configuration.VisualRepConf Fenetre = _Session.Ouvrir<Rensaren.Configuration.VisualRepConf>();
			Browse.Browse Services = Session.Champ<Browse.Browse>(Fenetre, "browse1");
			Assert.True(Session.Attendre(() => Services.Items.Count == 2), "services : " + Services.Items.Count + " " + Session.Journal);

			string[] Urls = Enumerable.Range(0, 2).Select(i => Convert.ToString(Services.Items[i].data[0].Donnee)).OrderBy(u => u).ToArray();
			Assert.Equal(new[] { "boutique.local", "central.local" }, Urls);
			Listes.BListViewItem Boutique = Enumerable.Range(0, 2).Select(i => Services.Items[i]).Single(i => Convert.ToString(i.data[0].Donnee) == "boutique.local");
			Assert.Equal("3001", Convert.ToString(Boutique.data[1].Donnee));
			Assert.Equal("", Session.Journal.ToString());
		}
	}
}
