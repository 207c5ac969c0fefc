using System;
using System.IO;
using LienSGBDM;
using LienSGBDM.Tests;
using NetworkLayer.Comm;
using RepClient;

namespace norteRo.Tests
{
	/// <summary>
	/// The service of this machine with the plug-ins of its folder, as the farm prepares it
	/// (RepServicesFarm.Prepare: every *.dll, their parameters and filter categories), in this
	/// process (ServeurDeTest: a database of its own, a licence signed in memory); the client logged
	/// in through SGBDM.Replicateur as the profile "caisse", with the rights given. The geocoding
	/// service is the stand-in of stubs/GeocodeServer.
	/// </summary>
	public class ServiceStock : IDisposable
	{
		public readonly ServeurDeTest Serveur;
		public readonly Stubs.GeocodeServer Geocodage = new Stubs.GeocodeServer();
		static bool _PluginsCharges;

		public ServiceStock(bool TousLesDroits)
		{
			if (!_PluginsCharges)
			{
				PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PluginGestionStock).Assembly.Location), "*.dll", true, null, true);
				PlugIns.PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_PluginsCharges = true;
			}
			norteRo.GeoLocalisation.GeoLocalisation.AdresseService = Geocodage.Adresse;
			Serveur = new ServeurDeTest();
			if (TousLesDroits)
				Sql("UPDATE profil SET rights = '" + new string('Y', 1 + (int)JaldaNex.CSTRights.GeoLocalisation) + "'");
			Serveur.Connexion();
		}

		public void Dispose()
		{
			Serveur.Dispose();
			Geocodage.Dispose();
		}

		public object Sql(string Query)
		{
			return Serveur.Sql(Query);
		}

		/// <summary>
		/// The task of crontab row No, with its settings (XML) Args, launched from the client as
		/// the task lists do (007 CronTab: LAUNCHCRON no_crontab). Gives the task's message.
		/// </summary>
		public string Lancer(string No, string Operation, string Args)
		{
			Sql(string.Format("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES ({0}, '1', 'Test', '{1}', '{2}', 0)", No, Operation, Args.Replace("'", "''")));
			RepMessage Reponse = SGBDM.Replicateur.Send(new TemplateObjet.ProgressTraitment(), VNWPacket.BuildQuery("LAUNCHCRON", No));
			Xunit.Assert.Equal(RepClient.RepMessaging.RepProtocol.OK, Reponse.AnswerCode);
			return Reponse.StrErr;
		}
	}
}
