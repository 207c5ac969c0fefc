using System;
using System.IO;
using LienSGBDM;
using LienSGBDM.Tests;
using NetworkLayer.Comm;
using RepClient;

namespace melnoZo.Tests
{
	/// <summary>
	/// The service of this machine with the plug-ins of its folder, as the farm prepares it
	/// (RepServicesFarm.Prepare: every *.dll, their parameters and filter categories), in this
	/// process (ServeurDeTest: a database of its own, a licence signed in memory, here with the
	/// people-counter option unless told otherwise); the client logged in through
	/// SGBDM.Replicateur as the profile "caisse", which holds every right.
	/// </summary>
	public class ServiceCompteurs : IDisposable
	{
		public const string Tache = "pui-CompteurPassage|melnoZo.TacheCompter";
		public readonly ServeurDeTest Serveur;
		static bool _PluginsCharges;

		public ServiceCompteurs(bool OptionCompteurs = true)
		{
			if (!_PluginsCharges)
			{
				PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PlugInfos).Assembly.Location), "*.dll", true, null, true);
				PlugIns.PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_PluginsCharges = true;
			}
			Serveur = new ServeurDeTest();
			if (OptionCompteurs)
			{
				// The licence of the service carries the option; the service reads it again.
				File.WriteAllText(Path.Combine(Serveur.Daemon.Config.LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2, "OptionCompteursPassages", "1"));
				Serveur.Daemon.Prepare();
			}
			Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(true).ToString() + "'");
			Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, '1', 'Centre')");
			Serveur.Connexion();
		}

		public void Dispose()
		{
			Serveur.Dispose();
		}

		public object Sql(string Query)
		{
			return Serveur.Sql(Query);
		}

		/// <summary>
		/// The task with its settings (XML), stored in crontab and launched from the client as the
		/// task lists do (007 CronTab: LAUNCHCRON no_crontab). Gives the task's message.
		/// </summary>
		public string Lancer(string Args)
		{
			Sql("DELETE FROM crontab");
			Sql(string.Format("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES (5, '1', 'Compteurs', '{0}', '{1}', 0)", Tache, Args.Replace("'", "''")));
			RepMessage Reponse = SGBDM.Replicateur.Send(new TemplateObjet.ProgressTraitment(), VNWPacket.BuildQuery("LAUNCHCRON", "5"));
			Xunit.Assert.Equal(RepClient.RepMessaging.RepProtocol.OK, Reponse.AnswerCode);
			return Reponse.StrErr;
		}

		/// <summary>
		/// The counts written, in order of hour, machine and sensor: "yyyy-MM-dd HH:mm machine
		/// sensor direction count" each.
		/// </summary>
		public string Passages()
		{
			return Convert.ToString(Sql("SELECT string_agg(to_char(heure, 'YYYY-MM-DD HH24:MI') || ' ' || idmachine || ' ' || idcapteur || ' ' || sens || ' ' || passage, '|' ORDER BY heure, idmachine, idcapteur) FROM compterpassage WHERE no_magasin = 1"));
		}
	}
}
