// Stand-in for the outside servers that 077 sydaZo talks to over HTTP(S), which cannot be had:
// - the exchange script of an e-shop web site ("http://<main_domain_name>/core/io/", read by
//   ipsPopFromServer, ipsPushToServer and ipsSite.SendToSite): action=pop gives the requests the
//   site holds for the shop (waiting a second for one, as the site's script holds the poll),
//   action=confirm acknowledges them, action=check wants every record it is offered, any other
//   action (push, revisionsList...) is taken; the records pushed are kept, decoded, in Recus;
// - FIA-NET's screening service (FIAnet_SAC): engine/stacking.cgi takes an order to screen,
//   get_validation.cgi gives its verdict (in progress until Evaluations has one).
// It listens on 127.0.0.1; the settings point at it: si_site.main_domain_name = "127.0.0.1:<Port>"
// and the site's FIAnet_URL = "http://127.0.0.1:<Port>".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace SiteInternetStub
{
	public sealed class ServeurSiteInternet : IDisposable
	{
		readonly HttpListener _Listener = new HttpListener();
		readonly Thread _Thread;

		public readonly int Port;
		/// <summary>Each request received: its path and query, then its form data if any.</summary>
		public readonly List<string> Requetes = new List<string>();
		/// <summary>The SOAP messages (SOAPMsg XML) the site holds for the shop, given by action=pop.</summary>
		public readonly Queue<string> APrendre = new Queue<string>();
		/// <summary>The orders sent to screening (the XML of controlcallback).</summary>
		public readonly List<string> Controles = new List<string>();
		/// <summary>Verdict (FIA-NET eval code: -1, 0, 100...) of each screened order reference.</summary>
		public readonly Dictionary<string, string> Evaluations = new Dictionary<string, string>();
		/// <summary>The XML of each push (&lt;revisions&gt;...), unzipped; "(chiffré)" for an encrypted one.</summary>
		public readonly List<string> Recus = new List<string>();

		public ServeurSiteInternet()
		{
			for (Port = 21000 + new Random().Next(9000); ; Port++)
			{
				try
				{
					_Listener.Prefixes.Clear();
					_Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
					_Listener.Start();
					break;
				}
				catch (HttpListenerException) { }
			}
			_Thread = new Thread(Servir) { IsBackground = true };
			_Thread.Start();
		}

		void Servir()
		{
			try
			{
				while (_Listener.IsListening)
				{
					HttpListenerContext Ctx = _Listener.GetContext();
					ThreadPool.QueueUserWorkItem(delegate { Traite(Ctx); });
				}
			}
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		void Traite(HttpListenerContext Ctx)
		{
			try
			{
				string Corps = new StreamReader(Ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
				string Reponse;
				lock (this)
				{
					Requetes.Add(Ctx.Request.Url.PathAndQuery + (Corps != "" ? "\n" + Corps : ""));
					Reponse = Repond(Ctx.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(Ctx.Request.Url.Query), HttpUtility.ParseQueryString(Corps));
				}
				byte[] Octets = Encoding.UTF8.GetBytes(Reponse);
				Ctx.Response.ContentType = "text/plain; charset=utf-8";
				Ctx.Response.ContentLength64 = Octets.Length;
				Ctx.Response.OutputStream.Write(Octets, 0, Octets.Length);
				Ctx.Response.Close();
			}
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		static string Decode(string Data, string Opt)
		{
			if (Opt == "2" || Opt == "3")
				return "(chiffré)";
			Stream Flux = new MemoryStream(Convert.FromBase64String(Data));
			if (Opt == "1")
				Flux = new GZipStream(Flux, CompressionMode.Decompress);
			return new StreamReader(Flux, Encoding.UTF8).ReadToEnd();
		}

		string Repond(string Chemin, System.Collections.Specialized.NameValueCollection Query, System.Collections.Specialized.NameValueCollection Form)
		{
			if (Chemin.EndsWith("/core/io/"))
			{
				switch (Query["action"] ?? Form["action"])
				{
					case "pop":
						if (APrendre.Count == 0)
							Monitor.Wait(this, 1000);
						if (APrendre.Count == 0)
							return "OK\n0\n";
						return "OK\n1\n" + Guid.NewGuid().ToString("N") + "\n" + APrendre.Dequeue();
					case "confirm":
						return "CONFIRMED\n";
					case "check":
						return "OK\n" + Form["data"];
					case "push":
						Recus.Add(Decode(Form["data"], Form["opt"]));
						return "OK\n";
					default:
						return "OK\n";
				}
			}
			if (Chemin.EndsWith("/stacking.cgi"))
			{
				Controles.Add(Query["controlcallback"]);
				return "<?xml version=\"1.0\" encoding=\"utf-8\"?><result version=\"1.0\" avancement=\"start\"/>";
			}
			if (Chemin.EndsWith("/get_validation.cgi"))
			{
				string Ref = Query["RefID"] ?? "";
				if (!Evaluations.ContainsKey(Ref) && Controles.Exists(c => c.Contains("<refid>" + Ref + "</refid>")))
					return "<?xml version=\"1.0\" encoding=\"utf-8\"?><result version=\"1.0\" retour=\"trouvee\" refid=\"" + Ref + "\"><transaction avancement=\"encours\"/></result>";
				if (!Evaluations.ContainsKey(Ref))
					return "<?xml version=\"1.0\" encoding=\"utf-8\"?><result version=\"1.0\" retour=\"absente\"/>";
				return "<?xml version=\"1.0\" encoding=\"utf-8\"?><result version=\"1.0\" retour=\"trouvee\" refid=\"" + Ref + "\">"
					+ "<transaction avancement=\"traitee\"><analyse><eval info=\"controle automatique\">" + Evaluations[Ref] + "</eval></analyse></transaction></result>";
			}
			return "KO\nunknown";
		}

		public void Dispose()
		{
			_Listener.Close();
		}
	}
}
