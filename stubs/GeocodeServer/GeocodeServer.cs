// Stand-in for the maps geocoding web service (geocode XML) that 076 norteRo's GeoLocalisation
// asks for the coordinates of a postal code and city (setting GeoLocalisation.AdresseService).
// It listens on 127.0.0.1 and answers GET <path>?address=...&region=... with the service's XML
// (GeocodeResponse: status, then result/geometry/location/lat and lng) from its own table of
// places: a place is found when the address names both its postal code and its city; otherwise
// the status is ZERO_RESULTS. Every address asked is kept, so a test can read what was asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
	public class GeocodeServer : IDisposable
	{
		readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 0);
		readonly List<string[]> _Lieux = new List<string[]>();
		/// <summary>The addresses asked (the address parameter, decoded), in order.</summary>
		public readonly List<string> Adresses = new List<string>();

		public int Port { get { return ((IPEndPoint)_Listener.LocalEndpoint).Port; } }

		/// <summary>The address to give GeoLocalisation.AdresseService.</summary>
		public string Adresse { get { return "http://127.0.0.1:" + Port + "/maps/api/geocode/xml"; } }

		public GeocodeServer()
		{
			Ajouter("75001", "Paris", 48.8640493m, 2.3310526m);
			Ajouter("69001", "Lyon", 45.7675216m, 4.8341577m);
			Ajouter("13001", "Marseille", 43.2999009m, 5.3841910m);
			Ajouter("33000", "Bordeaux", 44.8412250m, -0.5800364m);
			Ajouter("59000", "Lille", 50.6310622m, 3.0471410m);
			_Listener.Start();
			Thread t = new Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient c = _Listener.AcceptTcpClient();
						Thread s = new Thread(() => Reponse(c));
						s.IsBackground = true;
						s.Start();
					}
				}
				catch { }
			});
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>Adds a place to the table.</summary>
		public void Ajouter(string CodePostal, string Ville, decimal Lat, decimal Lng)
		{
			lock (_Lieux)
				_Lieux.Add(new string[] { CodePostal, Ville, Lat.ToString(CultureInfo.InvariantCulture), Lng.ToString(CultureInfo.InvariantCulture) });
		}

		void Reponse(TcpClient Client)
		{
			using (Client)
			using (NetworkStream Flux = Client.GetStream())
			{
				StreamReader Lecteur = new StreamReader(Flux, Encoding.ASCII);
				string Requete = Lecteur.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(Lecteur.ReadLine())) { }

				string[] Mots = Requete.Split(' ');
				string Cible = Mots.Length > 1 ? Mots[1] : "";
				string Adresse = "";
				int Q = Cible.IndexOf('?');
				if (Q >= 0)
					foreach (string Param in Cible.Substring(Q + 1).Split('&'))
						if (Param.StartsWith("address="))
							Adresse = Uri.UnescapeDataString(Param.Substring("address=".Length).Replace('+', ' '));
				lock (Adresses)
					Adresses.Add(Adresse);

				string[] Trouve = null;
				lock (_Lieux)
					foreach (string[] Lieu in _Lieux)
						if (Adresse.IndexOf(Lieu[0], StringComparison.OrdinalIgnoreCase) >= 0 && Adresse.IndexOf(Lieu[1], StringComparison.OrdinalIgnoreCase) >= 0)
						{
							Trouve = Lieu;
							break;
						}

				StringBuilder Xml = new StringBuilder();
				Xml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<GeocodeResponse>\n");
				if (Trouve == null)
					Xml.Append(" <status>ZERO_RESULTS</status>\n");
				else
				{
					Xml.Append(" <status>OK</status>\n <result>\n  <type>postal_code</type>\n");
					Xml.AppendFormat("  <formatted_address>{0} {1}</formatted_address>\n", SecurityElementEscape(Trouve[0]), SecurityElementEscape(Trouve[1]));
					Xml.AppendFormat("  <geometry>\n   <location>\n    <lat>{0}</lat>\n    <lng>{1}</lng>\n   </location>\n  </geometry>\n", Trouve[2], Trouve[3]);
					Xml.Append(" </result>\n");
				}
				Xml.Append("</GeocodeResponse>\n");

				byte[] Corps = Encoding.UTF8.GetBytes(Xml.ToString());
				byte[] Entete = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/xml; charset=UTF-8\r\nContent-Length: " + Corps.Length + "\r\nConnection: close\r\n\r\n");
				Flux.Write(Entete, 0, Entete.Length);
				Flux.Write(Corps, 0, Corps.Length);
			}
		}

		static string SecurityElementEscape(string Texte)
		{
			return System.Security.SecurityElement.Escape(Texte);
		}

		public void Dispose()
		{
			_Listener.Stop();
		}
	}
}
