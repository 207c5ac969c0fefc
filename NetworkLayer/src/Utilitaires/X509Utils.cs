/*
 * IsZALVAREN checks an address against a host name's DNS records, cached for a day. The other
 * methods build a certificate from Base64 DER and pull the O= or CN= values out of subject and
 * issuer names.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using LoadResources;

namespace NetworkLayer.Utilitaires
{
	public static class X509Utils
	{
		private static object __ZalvarenResolveSync = new object();
		/// <summary>
		/// Starts in the past so the first call resolves at once.
		/// </summary>
		private static DateTime __ZalvarenResolveNextDate = new DateTime(2000,1,1);
		private static IPAddress[] __ZalvarenIPs = null;
		
		public static bool IsZALVAREN(EndPoint endPoint)
		{
			IPEndPoint ipE = (endPoint as IPEndPoint);
			
			if (ipE == null) return false;
			
			return IsZALVAREN(ipE.Address);
		}
		
		public static bool IsZALVAREN(IPAddress ip)
		{
			if (ip == null) return false;
			
			IPAddress[] vIps = null;
			
			lock(__ZalvarenResolveSync) {
				// A successful lookup is reused for 24 hours. A failed one keeps the previous list
				// and retries after 60 minutes. The array is copied to a local under the lock and
				// compared outside it.
				if (__ZalvarenResolveNextDate < DateTime.Now) {
					try {
						__ZalvarenIPs = Dns.GetHostAddresses("relay.example");
						__ZalvarenResolveNextDate = DateTime.Now.AddHours(24);
					} catch {
						__ZalvarenResolveNextDate = DateTime.Now.AddMinutes(60);
					}
				}
				
				vIps = __ZalvarenIPs;
			}
			
			if (vIps != null) {
				foreach(IPAddress adr in vIps) {
					if (ip.Equals(adr)) return true;
				}
			}
			
			return false;
		}
		
		public static X509Certificate2 LoadFromPEM(string PEMFormat)
		{
			// The argument must be bare base64 with no PEM BEGIN/END lines;
			// Convert.FromBase64String throws on those.
			// Built from the bytes: Mono refuses Import on an existing certificate.
			X509Certificate2 Cert = new X509Certificate2(Convert.FromBase64String(PEMFormat));
			
			return Cert;
		}
		
		public static string GetCertOwnerName(X509Certificate2 Cert)
		{
			// Takes the first O= value up to the next comma: "CN=host, O=Example Org, C=FR" gives
			// "Example Org". With no O= it returns the translated "n/a".
			Regex R = new Regex("O=(?<owner>[^,]+)");
			
			foreach(Match M in R.Matches(Cert.Subject)) {
				return M.Groups["owner"].Value;
			}
			
			return LoadPack.Translate("n/a");
		}
		
		public static string GetCertIssuerName(X509Certificate2 Cert)
		{
			Regex R = new Regex("O=(?<owner>[^,]+)");
			
			foreach(Match M in R.Matches(Cert.Issuer)) {
				return M.Groups["owner"].Value;
			}
			
			return LoadPack.Translate("n/a");
		}
		
		public static string GetCertOwnerHost(X509Certificate2 Cert)
		{
			// Same lookup on CN=, lower-cased, so "CN=Host01" gives "host01".
			Regex R = new Regex("CN=(?<owner>[^,]+)");
			
			foreach(Match M in R.Matches(Cert.Subject)) {
				return M.Groups["owner"].Value.ToLower();
			}
			
			return LoadPack.Translate("n/a");
		}
	}
}
