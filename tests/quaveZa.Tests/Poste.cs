using System;
using System.IO;
using LienSGBDM;
using NetworkLayer.Comm;
using Parametrage.Tests;
using PlugIns;
using RepClient;

namespace quaveZa.Tests
{
	/// <summary>
	/// The client behind the login (070 Parametrage.Tests' Session: the server of the test in this
	/// process on a database of its own, a licence signed in memory, the user's settings read from
	/// the database), with the plug-ins of quaveZa.dll and RepGestionBase.dll found as the client
	/// finds them, by the scan of its folder.
	/// </summary>
	public class Poste : IDisposable
	{
		static Poste()
		{
			string Dossier = Path.GetDirectoryName(typeof(PlugInfos).Assembly.Location);
			PluginManager.DefaultManager.LookForPlugins(Dossier, "quaveZa.dll", false, null, true);
			PluginManager.DefaultManager.LookForPlugins(Dossier, "RepGestionBase.dll", false, null, true);
		}

		public readonly Session Session;

		/// <param name="Droits">The profile's rights ('Y' at the number of each CSTRights held); every right by default.</param>
		public Poste(string Droits = null)
		{
			Session = new Session(true, Droits);
		}

		public void Dispose()
		{
			Session.Dispose();
		}

		public object Sql(string Query)
		{
			return Session.Serveur.Sql(Query);
		}

		/// <summary>A command of the logged-in client to its server.</summary>
		public RepMessage Envoyer(string Commande, string Donnees)
		{
			return SGBDM.Replicateur.Send(new TemplateObjet.ProgressTraitment(), VNWPacket.BuildQuery(Commande, Donnees));
		}

		/// <summary>Every right but the one given.</summary>
		public static string SaufLeDroit(JaldaNex.CSTRights Droit)
		{
			return new string('Y', (int)Droit) + "N" + new string('Y', 400);
		}
	}
}
