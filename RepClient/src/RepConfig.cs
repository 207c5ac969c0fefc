using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using TemplateObjet;
using System.Xml.Serialization;
using NetworkLayer.Utilitaires;
using System.IO;
using RepClient.Utilitaires;
using System.Data.SqlClient;
using LoadResources;
using System.Data;

namespace RepClient
{
	/// <summary>
	/// Délégué pour la propagation d'événement de changement de la configuration locale.
	/// </summary>
	/// <param name="NewConfig"></param>
	public delegate void RepConfigChangeEventHandler(RepConfig NewConfig);

	/// <summary>
	/// Configuration mixte Local (sauvegarde disque) et distante (sauvegarde BDD).
	/// Le membre RemoteConfiguration représente la partie distante stockée en BDD. Les autres membres
	/// sont la partie locale.
	/// Les changements sont propagés via ApplyLocalChanges et ApplyRemoteChanges.
	/// </summary>
	[Serializable]
	public sealed class RepConfig : SerializableXml<RepConfig>, SerializableXml<RepConfig>.IOperationAfterXmlLoad
	{
		public bool IsMasterRep;
		public bool Active = true;
		public bool MigrationIPv6 = false;
		public bool OpenRouterPortWithUPNP = false;
		public bool HandleSOAP = false;
		public bool DoReportReplicationConnectError = true;
		public VNWURL FallBackMasterRep = new VNWURL();
		public VNWURL LocalFallBackMasterRep;
		public string MasterAddresses = "";
		public string BddSaveUtilities = "." + Path.DirectorySeparatorChar;
		public string RRDTool = "." + Path.DirectorySeparatorChar;
		
		public string SOAPSuperAccessLogin;
		public string SOAPSuperAccessPassword;
		public string TmpPath = Path.DirectorySeparatorChar + "var" + Path.DirectorySeparatorChar + LoadPack.ProductName + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar;
		public string ZonePath = Path.DirectorySeparatorChar + "var" + Path.DirectorySeparatorChar + LoadPack.ProductName + Path.DirectorySeparatorChar;
		public string AutorityPEMFile = Path.DirectorySeparatorChar + "etc" + Path.DirectorySeparatorChar + LoadPack.ProductName + Path.DirectorySeparatorChar + "localhost.crt";
		public string P12Password = "";
		/// <summary>
		/// Stored in lower case and trimmed, matching what Sanitize does after loading.
		/// </summary>
		public string HostName = System.Net.Dns.GetHostName().Trim().ToLower();
		public string ListenAddress = "0.0.0.0";
		public string LicencePath = Path.DirectorySeparatorChar +"etc"+ Path.DirectorySeparatorChar + LoadPack.ProductName + Path.DirectorySeparatorChar;
		public string LogFile = "";
		public VNWURL Proxy;
		public short ListenPort = 3000;
		public VNWURL SQLServerURL = new VNWURL();
		public VNWURL SQLServerROURL = new VNWURL();
		public bool SkipMaxTablePreLoading;
		public string WebListenAddress = "0.0.0.0";
		public bool AllowRegressionsTests;
		public bool MigrationStats;
		public int WebPort;

		/// <summary>
		/// Never written to the local file; this part is loaded from the database instead.
		/// </summary>
		[NonSerialized]
		[XmlIgnore]
		public RepRemoteConfig RemoteConfiguration = new RepRemoteConfig();


		public override string ToString() {
			return ToString(':');
		}

		public string ToString(char SepChar) {
			return HostName + SepChar + System.Convert.ToString(ListenPort);
		}

		public event RepConfigChangeEventHandler LocalConfigChange;

		public event RepRemoteConfigChangeEventHandler RemoteConfigChange;

		/// <summary>
		/// Appel toutes les fonctions d'écoute des événements quand la configuration locale vient de changer.
		/// </summary>
		public void ApplyLocalChanges()
		{
			if (LocalConfigChange != null)
				LocalConfigChange(this);
		}

		/// <summary>
		/// Appel toutes les fonctions d'écoute des événements quand la configuration distante vient de changer.
		/// </summary>
		public void ApplyRemoteChanges(IDbConnection SqlConnection, RepRemoteConfig OldConf)
		{
			// Receivers get the previous remote config and the connection, so they can compare old
			// and new values.
			if (RemoteConfigChange != null)
				RemoteConfigChange(this, OldConf, SqlConnection);
		}

		/// <summary>
		/// Retourne une liste d'adresse à partir d'un chaine d'adresse (un simple split...)
		/// </summary>
		/// <returns></returns>
		public List<VNWURL> GetMasterAddressesList()
		{
			List<VNWURL> Urls = new List<VNWURL>();
			// Entries must not contain spaces, since spaces split them; each gets the "null"
			// protocol.
			foreach (string ip in MasterAddresses.Split(new char[] { ',', ' ', ';'}))
			{
				if (ip != "")
					Urls.Add(VNWURL.FromString("null://" + ip));
			}

			// The fallbacks are added after the listed masters, global first and then local, so
			// they come last in the list.
			if (FallBackMasterRep != null && FallBackMasterRep.Host != "")
			{
				VNWURL dnsrepurl = FallBackMasterRep.Clone();
				dnsrepurl.Protocol = "null";
				Urls.Add(dnsrepurl);
			}

			if (LocalFallBackMasterRep != null && LocalFallBackMasterRep.Host != "")
			{
				VNWURL dnsrepurl = LocalFallBackMasterRep.Clone();
				dnsrepurl.Protocol = "null";
				Urls.Add(dnsrepurl);
			}

			return Urls;
		}

		/// <summary>
		/// Retourne la liste des adresses d'écoute à partir de la chaine ListenAddress
		/// </summary>
		/// <returns></returns>
		public IPAddress[] GetListenAdresses()
		{
			// Keyed by the address text, so an address repeated directly or by a resolved name
			// appears once; the output order follows the dictionary and is not guaranteed.
			Dictionary<string, IPAddress> tmplst = new Dictionary<string, IPAddress>();

			foreach (string addr in this.ListenAddress.Split(new char[] { ',', ' ', ';' }))
			{
				string addrtrim = addr.Trim();
				if (addrtrim != "")
				{
					IPAddress ip = null;
					// Attention dans le cas d'une ip IPv6, il faut IMPERATIVEMENT le traiter en premier. En effet,
					// la résolution d'une IP v6 limitée à 3 caractères (par exemple ::1) provoque une erreur
					// de DNS (Host introuvable)
					// De plus, comme l'on a pas besoin de résolution, on évite ainsi un ralentissement.
					if (IPAddress.TryParse(addrtrim, out ip))
					{
						if (!tmplst.ContainsKey(ip.ToString()))
							tmplst.Add(ip.ToString(), ip);
					}
					else
					{
						// Host names are resolved here, and a failed lookup throws to the caller.
						foreach (IPAddress tmpip in System.Net.Dns.GetHostAddresses(addrtrim))
						{
							if (!tmplst.ContainsKey(tmpip.ToString()))
								tmplst.Add(tmpip.ToString(), tmpip);
						}
					}
				}
			}

			IPAddress[] returnd = new IPAddress[tmplst.Count];
			tmplst.Values.CopyTo(returnd, 0);
			return returnd;
		}

		/// <summary>
		/// Génère la chaine de caractère des adresses des maîtres à partir de la liste d'URL
		/// </summary>
		/// <param name="urls"></param>
		/// <returns></returns>
		public static string IntoMasterAddressesString(IEnumerable<VNWURL> urls)
		{
			StringBuilder csv = new StringBuilder();
			foreach (VNWURL url in urls)
			{
				string ip = url.ToString(false).Trim();
				if (ip != "")
				{
					csv.Append(", ");
					csv.Append(ip);
				}
			}
			// Removes the leading ", "; for example A and B give "A, B".
			if (csv.Length > 1)
				csv.Remove(0, 2);

			return csv.ToString();
		}


		public void Sanitize()
		{
			HostName = HostName.Trim().ToLower();
		}
		
		/// <summary>
		/// Runs after XML loading so that a hand-edited HostName gets the same normalisation.
		/// </summary>
		public void OnXmlLoad()
		{
			Sanitize();
		}

		/// <summary>
		/// Added for SEARCHFORUPDATE and the SearchUpdate task (084 RepDaemon.Utilitaires.MisesAJour):
		/// where the updates are published, an URL (http://, file://) or a folder, holding updates.xml
		/// (RensarenUpdatesDescriptions) and one package Version.zip per update.
		/// </summary>
		public string UpdateURL = "";

	}
}
