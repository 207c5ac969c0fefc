using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using TemplateObjet;
using System.Xml.Serialization;
using System.Net.Sockets;
using NetworkLayer.Utilitaires;
using NetworkLayer.Comm;
using RepClient.Utilitaires;
using RepClient;
using LoadResources;

namespace RepClient
{
	/// <summary>
	/// Représente un répertoire de licenceur.
	/// </summary>
	[Serializable()]
	public class Announce : SerializableXml<Announce>
	{
		/// <summary>
		/// Valeur indiquant de rechercher les répartoire de localisateur.
		/// </summary>
		public const string class_research = "1";

		/// <summary>
		/// Nom de message pour découvrir les localisateurs
		/// </summary>
		public const string announce = "discover.rensaren.class.1";


		/// <summary>
		/// Port sur lequel écoute le localisateur
		/// </summary>
		public int Port;

		/// <summary>
		/// Falls back to Hostname when no packet address has been recorded.
		/// </summary>
		public string SenderIP
		{
			get
			{
				if (this._SenderIP != "")
					return this._SenderIP;
				else
					return this.Hostname;				
			}
		}

		public bool SentInIPv6
		{
			get
			{
				IPAddress tmp;
				// False when the sender is unknown or the text is not an address, such as a host
				// name.
				if (_SenderIP != "" && IPAddress.TryParse(_SenderIP, out tmp))
				{
					if (tmp.AddressFamily == AddressFamily.InterNetworkV6)
						return true;
				}
				return false;
			}
		}

		public bool IsLoopback
		{
			get
			{
				IPAddress tmp;
				return _SenderIP != "" && IPAddress.TryParse(this._SenderIP, out tmp) && IPAddress.IsLoopback(tmp);
			}
		}

		#region Gestion des multiples adresses du localisateur.
		/// <summary>
		/// Cleared whenever ServiceIPs is set; changing _SenderIP or Port does not clear it, so
		/// GetHostsList can return a stale list.
		/// </summary>
		private string _CacheHostsLists = null;

		/// <summary>
		/// Retourne la liste des adresse IPs (comme chaine ou hostname séparé par des virgules)
		/// du service.
		/// </summary>
		public string ServiceIPs
		{
			get
			{
				// Cas particulier, si la liste n'est pas définie, on retourne que l'adresse de l'annonce.
				if (_ServiceIPs == null || _ServiceIPs == "")
					return SenderIP;
				return _ServiceIPs;
			}
			set
			{
				this._ServiceIPs = value;
				this._CacheHostsLists = null; // "Flush" du cache éventuel.
			}
		}

		private string _ServiceIPs = ""; //Liste d'adresses IPs (comme chaine ou hostname) du service réparti par des virgules.
		#endregion

		/// <summary>
		/// Le nom de la licence
		/// </summary>
		public string LicenceName = "n/d";	// Valeur à ne pas supprimer car utilisé aujourd'hui encore pour détecter l'annonce d'un licenceur 2.7.

		/// <summary>
		/// Le nom ou l'adresse IP du répertoire.
		/// </summary>
		public string Hostname = "";

		/// <summary>
		/// Représente l'adresse IP de la machine émettrice du PAQUET UDP.
		/// Utilisé si...	
		///		a) l'annonce a ne contient pas l'adresse IP
		///	ou	b) l'annonce contient une multitude d'adresse, dont localhost
		/// </summary>
		internal string _SenderIP = "";

		/// <summary>
		/// Un alias pour décrire le license manager.
		/// </summary>
		public string Alias = "";


		public Announce() { }
		
		public Announce(string url, int port) {
			Hostname = url;
			Port = port;
		}

		/// <summary>
		/// Représente l'objet en chaine : ALIAS ou FQDN:PORT
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (Alias != "")
				return Alias;
			else
				return Hostname + ":" + Port.ToString();
		}

		/// <summary>
		/// Pour connexion sous forme FQDN:PORT
		/// </summary>
		/// <returns></returns>
		public string URLToString() { return Hostname + ":" + Port.ToString(); }

		/// <summary>
		/// Vérifie si l'autre annonce désigne le même hôte et le même port.
		/// </summary>
		/// <param name="Other"></param>
		/// <returns></returns>
		public bool IsSameHost(Announce Other) {
			if (Other == null)
				return false;
			// Comparison ignores case and surrounding spaces; a null Hostname on either side
			// throws.
			if (Other.Hostname.Trim().ToLower() == Hostname.Trim().ToLower() && Other.Port == Port)
				return true;
			return false;
		}

		/// <summary>
		/// Mise à jour de l'objet Announce à partir d'un autre Announce ver des informations plus à jour.
		/// </summary>
		/// <param name="OtherAnnounce"></param>
		public void Update(Announce OtherAnnounce) {
			LicenceName = OtherAnnounce.LicenceName;
			Hostname = OtherAnnounce.Hostname;
			Alias = OtherAnnounce.Alias;
			Port = OtherAnnounce.Port;
			
			// On ne met à jour l'adresse IP de la licence que si elle est différente de 
			// celle du localhost, auquel cas le loopback prime sur la dernière sniff'
			// et si elle est différente d'IPv6
			if (!OtherAnnounce.SentInIPv6 && !this.IsLoopback)
			{
				this._SenderIP = OtherAnnounce._SenderIP;
				this.ServiceIPs = OtherAnnounce.ServiceIPs;
			}
		}

		/// <summary>
		/// Tri de priorité de deux URL vis IPv6, IPv4, LoopBack, IP normale.
		/// </summary>
		/// <returns></returns>
		private int MeilleureIP(VNWURL A, VNWURL B) {
			IPAddress[] Ips_A = ResoudreHote(A.Host);
			IPAddress[] Ips_B = ResoudreHote(B.Host);

			if (Ips_A.Length == 0 || Ips_B.Length == 0) {
				if (Ips_A.Length == 0 && Ips_B.Length == 0)
					return 0;
				if (Ips_A.Length == 0)
					return 1;
				return -1; // ici bien sûr (Addrs_B.Length == 0)
			}

			bool IPv6_A, IPv6_B;
			IPv6_A = IPv6_B = false;
			foreach (IPAddress Ip in Ips_A)
				IPv6_A |= Ip.AddressFamily == AddressFamily.InterNetworkV6;
			foreach (IPAddress Ip in Ips_B)
				IPv6_B |= Ip.AddressFamily == AddressFamily.InterNetworkV6;
			// An address whose host resolves to any IPv6 address is placed after an IPv4-only one.
			if (IPv6_A && !IPv6_B)
				return 1;
			if (IPv6_B && !IPv6_A)
				return -1;



			bool LoopBack_A, LoopBack_B;
			LoopBack_A = LoopBack_B = false;
			foreach (IPAddress Ip in Ips_A)
				LoopBack_A |= IPAddress.IsLoopback(Ip);
			foreach (IPAddress Ip in Ips_B)
				LoopBack_B |= IPAddress.IsLoopback(Ip);

			// Loopback comes first only once both have the same IPv6 state.
			if (LoopBack_A && !LoopBack_B)
				return -1;
			if (LoopBack_B && !LoopBack_A)
				return 1;



			bool IPv6LinkLocal_A, IPv6LinkLocal_B;
			IPv6LinkLocal_A = IPv6LinkLocal_B = false;
			foreach (IPAddress Ip in Ips_A)
				IPv6LinkLocal_A |= Ip.IsIPv6LinkLocal;
			foreach (IPAddress Ip in Ips_B)
				IPv6LinkLocal_B |= Ip.IsIPv6LinkLocal;
			if (IPv6LinkLocal_A && !IPv6LinkLocal_B)
				return -1;
			if (IPv6LinkLocal_B && !IPv6LinkLocal_A)
				return 1;

			return 0;
		}

		/// <summary>
		/// Résout un hôte ; un nom introuvable donne une liste vide.
		/// </summary>
		private static IPAddress[] ResoudreHote(string host)
		{
			try
			{
				return System.Net.Dns.GetHostAddresses(host);
			}
			catch (SocketException)
			{
				return new IPAddress[0];
			}
		}

		/// <summary>
		/// Retourne la liste des adresse disponible pour un service comme ce localisateur (hôte:port séparés par des virgules)
		/// </summary>
		/// <returns></returns>
		public string GetHostsList() {
			// Built once and cached; later calls skip DNS until ServiceIPs is set again.
			string rs = this._CacheHostsLists;
			if (rs == null)
			{
				List<VNWURL> Urls = new List<VNWURL>();
				// Commas, semicolons and spaces all separate entries; empty pieces are skipped.
				foreach (string RawIp in ServiceIPs.Split(new char[] { ',', ';', ' ' }))
				{
					string ip = RawIp;
					string iptrim = ip.Trim();
					if (iptrim != "")
					{
						try
						{
							List<IPAddress> lstIps = new List<IPAddress>();

							IPAddress ipAddress = null;
							// Attention dans le cas d'une ip IPv6, il faut IMPERATIVEMENT 
							//le traiter en premier. En effet, la résolution d'une IP v6 
							//limitée à 3 caractères (par exemple "::1") provoque une erreur
							//de DNS (Host introuvable)
							// De plus, comme l'on a pas besoin de résolution, on évite ainsi 
							//un ralentissement.
							if (IPAddress.TryParse(ip, out ipAddress))
							{
								lstIps.Add(ipAddress);
							}
							else
							{
								lstIps.AddRange(System.Net.Dns.GetHostAddresses(ip));
							}

							foreach (IPAddress iplst in lstIps)
							{
								VNWURL curl = new VNWURL();
								curl.Protocol = "null";
								curl.Port = (ushort)this.Port;

								// Loopback entries are kept only when no packet has been seen yet,
								// or when the sender is this machine; otherwise they are dropped.
								if (IPAddress.IsLoopback(iplst))
								{
									// Si l'IP reçu (senderIP) est vide, c'est que nous n'avions pas encore vu de paquet
									// Bien entendu . On l'utilise telle quelle.
									if (this._SenderIP == "")
										curl.Host = iplst.ToString();
									// Si nous avons un SenderIP en mémoire. Il est totalement inutile de garder un 
									// RepAdress avec loopback s'il possède une entrée dans la liste. On recrée donc un
									// URL avec le senderIP (ou pas) suivant ce dernier.
									else
									{
										// le SenderIP est la machine locale ?
										if (VNWNetworks.IsLocalMachine(this._SenderIP))
											curl.Host = iplst.ToString();
										else
											continue;  // On zap sans ajouter l'IP.
									}
								}
								else if (iplst.Equals(IPAddress.Any))
								{
									curl.Host = this.SenderIP;
								}
								else if (iplst.Equals(IPAddress.IPv6Any))
								{
									curl.Host = this.SenderIP;
								}
								else
								{
									curl.Host = iplst.ToString();
								}

								Urls.Add(curl);
							}
						}
						catch { }
					}
				}

				StringBuilder result = new StringBuilder();
				// Ordonne sur les meilleurs adresses..
				Urls.Sort(MeilleureIP);

				// Retire d'éventuels doublons.
				Dictionary<string, bool> NoDoublon = new Dictionary<string, bool>();

				// Duplicates are removed after sorting, so the best-ranked copy of each entry is
				// kept.
				foreach (VNWURL url in Urls) {
					string txturl = url.ToString(false);
					if (!NoDoublon.ContainsKey(txturl)) {
						result.Append(",");
						result.Append(url.ToString(false));
						NoDoublon.Add(txturl, true);
					}
				}

				// Removes the leading comma; an empty list stays as an empty string.
				if (result.Length > 0)
					result.Remove(0, 1);

				rs = result.ToString();
				this._CacheHostsLists = rs;
			}
			
			return rs;
		}

	} //class Announce


}
