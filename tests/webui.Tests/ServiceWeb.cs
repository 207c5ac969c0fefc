using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using HttpServer;
using LienSGBDM.Tests;
using PlugIns;
using RepGestionBase;
using TemplateObjet;
using Xunit;

namespace webui.Tests
{
	/// <summary>
	/// The web interface as the README starts it: an IWHttpServer whose context is that of the
	/// replication service (ServeurDeTest: the service in this process on a database of its own,
	/// a licence signed in memory, the profile "caisse"), on a free port of 127.0.0.1, with the
	/// plug-ins found by the scan of the test's folder (PluginWebDuTest).
	/// </summary>
	public class ServiceWeb : IDisposable
	{
		/// <summary>The README's example.</summary>
		class ServeurWeb : web_ui.IWHttpServer
		{
			public ServeurWeb(ContexteReplicateur Contexte, HttpConfig Config)
				: base(new logger.VLogger(), Config)
			{
				_Contexte = Contexte;
			}
		}

		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		readonly IDbConnection _Connexion;
		readonly ServeurWeb _Web;
		public readonly int Port;

		static readonly string _Dossier = Path.Combine(Path.GetTempPath(), "webui-tests-" + Guid.NewGuid().ToString("N"));

		static ServiceWeb()
		{
			ServicePointManager.DefaultConnectionLimit = 64;
			// The login loads the user's settings with ParamStock, which reads the machine's
			// settings first (./Local/local-params.xml, none here: the defaults).
			Directory.CreateDirectory(_Dossier);
			ParamStock.PathToLocalParams = Path.Combine(_Dossier, "local-params.xml");
			PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PluginWebDuTest).Assembly.Location), "webui.Tests.dll", false, null, true);
		}

		public ServiceWeb()
		{
			_Connexion = Serveur.Daemon.SqlPool.GetConnection(new ProgressTraitment());
			TcpListener Libre = new TcpListener(IPAddress.Loopback, 0);
			Libre.Start();
			Port = ((IPEndPoint)Libre.LocalEndpoint).Port;
			Libre.Stop();
			_Web = new ServeurWeb(new ContexteReplicateur(new ProgressTraitment(), Serveur.Daemon.CreateEnvironment(), _Connexion), new HttpConfig { ListenAddr = "127.0.0.1", ListenPort = Port });
			_Web.Start();
		}

		public void Dispose()
		{
			Assert.True(Task.Run(() => _Web.Stop()).Wait(10000), "Stop hangs");
			Serveur.Daemon.SqlPool.Delock(_Connexion);
			Serveur.Dispose();
		}

		public class Reponse
		{
			public HttpStatusCode Statut;
			public string TypeDeContenu;
			public string Cookie;
			public byte[] Octets;
			/// <summary>The text as a browser reads it (UTF-8, its byte order mark left out).</summary>
			public string Texte { get { return new StreamReader(new MemoryStream(Octets), Encoding.UTF8, true).ReadToEnd(); } }
		}

		/// <summary>A GET of the page, with the session's cookie if given (as a browser sends it).</summary>
		public Reponse Get(string Chemin, string Cookie = null)
		{
			HttpWebRequest Requete = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + Port + Chemin);
			Requete.Timeout = 20000;
			Requete.ReadWriteTimeout = 20000;
			Requete.KeepAlive = false;
			Requete.UserAgent = "navigateur";
			Requete.AutomaticDecompression = DecompressionMethods.GZip;
			if (Cookie != null)
				Requete.Headers.Add("Cookie", Cookie);
			HttpWebResponse R;
			try { R = (HttpWebResponse)Requete.GetResponse(); }
			catch (WebException e) when (e.Response != null) { R = (HttpWebResponse)e.Response; }
			using (R)
			using (MemoryStream M = new MemoryStream())
			{
				R.GetResponseStream().CopyTo(M);
				return new Reponse { Statut = R.StatusCode, TypeDeContenu = R.ContentType, Cookie = R.Headers["Set-Cookie"], Octets = M.ToArray() };
			}
		}

		/// <summary>
		/// What the login page's script sends as the password: the MD5 of the MD5 of the password
		/// followed by the address the server sees.
		/// </summary>
		public static string Empreinte(string MotDePasse, string Adresse = "127.0.0.1")
		{
			return Md5(Md5(MotDePasse) + Adresse);
		}

		static string Md5(string Texte)
		{
			using (MD5 H = MD5.Create())
				return BitConverter.ToString(H.ComputeHash(Encoding.UTF8.GetBytes(Texte))).Replace("-", "").ToLowerInvariant();
		}

		/// <summary>Logs "caisse" in and gives the session's cookie.</summary>
		public string Connexion()
		{
			Reponse R = Get("/login?username=caisse&password=" + Empreinte(ServeurDeTest.MotDePasse));
			Assert.Equal("1", R.Texte);
			Assert.NotNull(R.Cookie);
			return R.Cookie;
		}
	}
}
