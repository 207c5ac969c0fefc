using System;
using System.IO;
using System.Text;
using logger;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using RepDaemon.Queries;
using RepGestionBase.Tests;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace EditionsSpec.Tests
{
	/// <summary>
	/// The replication service as the farm prepares it (every plug-in of its folder, their
	/// parameters and filter categories), in this process: a database of its own (BaseServeur), a licence signed in memory
	/// with the DataExport option, and a session logged in as profile "1" (all rights, its
	/// parameters), through
	/// which the tests send their commands. Mail goes to the SMTP stand-in (stubs/SmtpServer).
	/// </summary>
	public class ServiceEditions : IDisposable
	{
		public readonly BaseServeur Base = new BaseServeur();
		public readonly RepDaemon.RepDaemon Daemon;
		public readonly RepSession Session;
		public readonly Stubs.SmtpServer Smtp = new Stubs.SmtpServer();
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();
		static bool _PluginsCharges;

		public ServiceEditions() : this("PluginDataExport") { }

		public ServiceEditions(string OptionLicence)
		{
			// As RepServicesFarm.Prepare: the plug-ins of the service's folder, then their parameters.
			if (!_PluginsCharges)
			{
				PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(Common.PlugInfos).Assembly.Location), "*.dll", true, null, true);
				PlugIns.PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_PluginsCharges = true;
			}
			File.WriteAllText(Path.Combine(Base.Configs.RepServices[0].LicencePath, "licence.xml"),
				OptionLicence == null ? JaldaNex.Tests.TestKeys.Licence("T-1", 2) : JaldaNex.Tests.TestKeys.Licence("T-1", 2, OptionLicence, "1"));
			Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			Daemon = new RepDaemon.RepDaemon(Base.Configs.RepServices[0], Base.Configs, Base.ConfFile, RensarenLogs.logs);
			Daemon.Prepare();
			BaseServeur.ReglerService(Daemon, Service => { Service.SmtpHost = "127.0.0.1"; Service.SmtpPort = Smtp.Port; });
			// As the login builds the session (AnonymousQueries): the parameters of the user's profile
			// applied to the plug-ins; here a profile holding every right.
			TemplateObjet.ParamsControl.ParamsValues Parametres = new RepGestionBase.ParamStock(Daemon.ParamsSet) { UseLocal = false }.Load(new ProgressTraitment(), Daemon.Licence, Daemon.SqlPool, "", "1");
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametres);
			Session = new RepSession(Daemon);
			Session.Login("1", new RepGestionBase.RepEnvironment(Daemon, -1, Daemon.Licence.Replicateurs, "", new JaldaNex.Rights(true), Parametres), Daemon.SqlPool.GetConnection(new ProgressTraitment()));
		}

		public void Dispose()
		{
			Session.Close();
			Daemon.SqlPool.CloseConnections();
			Smtp.Dispose();
			_Keys.Dispose();
			Base.Dispose();
		}

		public object Sql(string Query)
		{
			return Base.Sql(Query);
		}

		/// <summary>
		/// "LAUNCHCRON new": the task the client describes (CronTacheLaunchArgs), run by the service
		/// at once. Gives the answer code and the task's message.
		/// </summary>
		public RepMessage LancerCron(Type Tache, string Plugin, string Configuration)
		{
			CronTacheLaunchArgs Args = new CronTacheLaunchArgs(Tache.Name, Plugin, Tache, 0, Configuration);
			VNWPacket Answer = new LaunchCronQuery().ExecuteQuery(null, VNWPacket.BuildQuery("LAUNCHCRON", "new " + Args.ToXml()), new object[] { Session });
			return new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
		}

		public static VNWURL Mail()
		{
			return VNWURL.FromString("email://robot@127.0.0.1");
		}

		/// <summary>
		/// The attachment named Nom (base64 part of a MIME message), decoded.
		/// </summary>
		public static byte[] PieceJointe(string Message, string Nom)
		{
			int Pos = Message.IndexOf("name=" + Nom, StringComparison.Ordinal);
			if (Pos < 0)
				Pos = Message.IndexOf("name=\"" + Nom + "\"", StringComparison.Ordinal);
			if (Pos < 0)
				return null;
			int Debut = Message.IndexOf("\r\n\r\n", Pos, StringComparison.Ordinal) + 4;
			int Fin = Message.IndexOf("\r\n--", Debut, StringComparison.Ordinal);
			return Convert.FromBase64String(Message.Substring(Debut, Fin - Debut).Replace("\r\n", ""));
		}

		/// <summary>
		/// The number of pages of a PDF, read back with PDFsharp (which refuses a damaged file).
		/// </summary>
		public static int PagesPdf(byte[] Pdf)
		{
			return PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(Pdf), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount;
		}
	}
}
