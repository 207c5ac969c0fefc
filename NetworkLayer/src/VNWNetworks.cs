/*
 * Each instance is one local subnet, held as network bytes and a mask, and answers whether an
 * address lies in it without a gateway. GetNetworks builds the list from the interface API, or
 * from ifconfig output on Unix. Static helpers format addresses with ports and test addresses
 * against loopback, local interfaces and private ranges. CIDR blocks are compared through
 * BitArray, whose bit order needs the index arithmetic in TestIPBlock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using LoadResources;

using logger;
using static logger.RensarenLogs;

namespace NetworkLayer
{
	namespace Comm
	{	
		public class VNWNetworks
		{
			#region Static string/memory operations
            /// <summary>
            /// Format an IP or IPv6 to "IP:port" wrapping IPv6 in brackets
            /// </summary>
            /// <param name="IP">IP/IPv6</param>
            /// <param name="Port"></param>
            /// <returns></returns>
            public static string FormatIP(IPAddress IP,int Port)
            {
                if (Port == -1)
                    return IP.ToString();
                else if (IP.AddressFamily == AddressFamily.InterNetworkV6)
                    return string.Format("[{0}]:{1}", IP, Port);
                else
                    return string.Format("{0}:{1}", IP, Port);
            }

            /// <summary>
            /// Format an IP or IPv6
            /// </summary>
            /// <param name="IP">IP/IPv6</param>
            /// <returns></returns>
            public static string FormatIP(IPAddress IP)
            {
                return IP.ToString();
            }

            /// <summary>
            /// Format the remote endpoint of a socket to "IP:port"
            /// </summary>
            /// <param name="Sock">Socket</param>
            /// <returns></returns>
            public static string FormatIP(Socket Sock)
            {
                if (Sock == null) return "(null)";

                // RemoteEndPoint is cast to IPEndPoint, so this expects an IP socket.
                return FormatIP(((IPEndPoint)Sock.RemoteEndPoint).Address, ((IPEndPoint)Sock.RemoteEndPoint).Port);
            }

            /// <summary>
            /// Format an IP or IPv6 to "TYPE IP"
            /// </summary>
            /// <param name="IP"></param>
            /// <returns></returns>
            public static string FullFormatIP(IPAddress IP)
            {
                return FullFormatIP(IP, -1);
            }
            
			/// <summary>
            /// Format an IP or IPv6 with a redundant type marker wrapping IPv6 in brackets
            /// </summary>
            /// <param name="IP"></param>
            /// <param name="Port"></param>
            /// <returns></returns>
            public static string FullFormatIP(IPAddress IP, int Port)
            {
                string TypeMarker;
				
                switch (IP.AddressFamily)
                {
                    case AddressFamily.InterNetwork: TypeMarker = "{IPv4}"; break;
                    case AddressFamily.InterNetworkV6: TypeMarker = "{IPv6}"; break;
                    default: TypeMarker = "{" + IP.AddressFamily.ToString() + "}"; break;
                }

                if (Port == -1)
                    return TypeMarker + " " + IP.ToString();
                else if (IP.AddressFamily == AddressFamily.InterNetworkV6)
                    return string.Format("{0} [{1}]:{2}", TypeMarker, IP, Port);
                else
                    return string.Format("{0} {1}:{2}", TypeMarker, IP, Port);
            }
			#endregion
			
			
            public AddressFamily Family { get { return _Addr.AddressFamily; } }

	        /// <summary>
	        /// Address bytes ANDed with the mask, compared against in AccessibleWithoutGateway.
	        /// </summary>
	        private readonly byte[] _NetworkBytes;

	        private readonly byte[] _MaskBytes;

	        private readonly IPAddress _Addr;

	        private readonly IPAddress _Mask;

	        /// <summary>
	        /// Set for IPv4 only; stays null for IPv6.
	        /// </summary>
	        public readonly IPAddress Broadcast;

	        public override string ToString()
	        {
				// IPv6 networks are built with a null mask, so only the address is shown for them.
				if (_Addr.AddressFamily == AddressFamily.InterNetwork)
		            return FormatIP(_Addr) + "/" + FormatIP(_Mask);
		        else
					return FormatIP(_Addr);
	        }

            /// <summary>
            /// Network constructor (IPv6 networks use a /64 mask)
            /// </summary>
            /// <param name="addr">IP</param>
            /// <param name="mask">IP</param>
            private VNWNetworks(IPAddress addr,IPAddress mask)
	        {
		        _Addr = addr;
		        _Mask = mask;

                if (_Addr.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    _MaskBytes = new byte[16] { 255, 255, 255, 255, 255, 255, 255, 255, 0, 0, 0, 0, 0, 0, 0, 0 };
                }
                else
                {
                    _MaskBytes = _Mask.GetAddressBytes();
                }

		        byte[] AddrBytes = _Addr.GetAddressBytes();

		        _NetworkBytes = new byte[_MaskBytes.Length];
		        for (int i = 0; i < _NetworkBytes.Length; i++)
			        _NetworkBytes[i] = (byte)(AddrBytes[i] & _MaskBytes[i]);

		        if (_Addr.AddressFamily == AddressFamily.InterNetwork)
		        {
			        byte[] BradBytes = new byte[_MaskBytes.Length];
			        for (int i = 0; i < _NetworkBytes.Length; i++)
				        BradBytes[i] = (byte) (_NetworkBytes[i] | ~_MaskBytes[i]);
	
			        Broadcast = new IPAddress(BradBytes);
		        }
	        }
	
	        private static byte[] ConvertStringToBytes(string Str) {
		        string[] Parts = Str.Split('.');
		        byte[] Bytes = new byte[Parts.Length];
		        int i = 0;
		
		        foreach (string Part in Parts) {
			        Bytes[i++] = Convert.ToByte(Part);
		        }
		
		        return Bytes;
	        }

            /// <summary>
            /// IPv4 network constructor only
            /// </summary>
            /// <param name="adr">string</param>
            /// <param name="mask">string</param>
	        private VNWNetworks(string adr,string mask) :
		        this(IPAddress.Parse(adr),IPAddress.Parse(mask))
	        {
	        }
	
	        public bool AccessibleWithoutGateway(IPAddress adr)
	        {
				if (adr.AddressFamily != _Addr.AddressFamily) return false;
				
		        byte[] AddrBytes = adr.GetAddressBytes();
		        for (int i = 0; i < AddrBytes.Length; i++)
			        if ((byte)(AddrBytes[i] & _MaskBytes[i]) != _NetworkBytes[i]) return false;
		
		        return true;
	        }
			
			public static VNWNetworks[] GetNetworks()
			{
				try {
					List<VNWNetworks> Networks = new List<VNWNetworks>();
					
                    // On Unix the interface API does not provide IPv4 masks reliably, so ifconfig
                    // output is parsed instead. The pattern accepts either of the "adr:" or "addr:"
                    // labels and either of "Masque" or "Mask".
                    if (Environment.OSVersion.Platform != PlatformID.Unix) {
                        foreach (NetworkInterface Ifce in NetworkInterface.GetAllNetworkInterfaces()) {
                            foreach (UnicastIPAddressInformation Unit in Ifce.GetIPProperties().UnicastAddresses) {
                                if (Unit.Address.AddressFamily == AddressFamily.InterNetwork)
                                { // IPv4
                                    // IPv4 entries without a mask are skipped.
                                    if (Unit.IPv4Mask != null) {
                                        Networks.Add(new VNWNetworks(Unit.Address, Unit.IPv4Mask));
                                    }
                                }
                                else if (Unit.Address.AddressFamily == AddressFamily.InterNetworkV6)
                                { // IPv6
                                    Networks.Add(new VNWNetworks(Unit.Address, null));
                                }
                            }
                        }
                    } else {
                        Regex R = new Regex(@"inet(.*) (?:adr|addr):(?<ip>[0-9.]+)(.*) (Masque|Mask):(?<mask>[0-9.]+)",RegexOptions.IgnoreCase);
    
						ProcessStartInfo PS = new ProcessStartInfo("/sbin/ifconfig");
						
						PS.CreateNoWindow = true;
						PS.UseShellExecute = false;
						PS.RedirectStandardOutput = true;
						
						Process P = Process.Start(PS);
						
						// Output is read to the end before WaitForExit, so the process cannot
						// stall on a full output pipe.
						while(! P.StandardOutput.EndOfStream) {
							string Line = P.StandardOutput.ReadLine();
							
							foreach(Match M in R.Matches(Line)) {
								Networks.Add(new VNWNetworks(M.Groups["ip"].Value,M.Groups["mask"].Value));
							}
						}
						
						P.WaitForExit();    
                    }                    
					
					// An empty list is still returned, with a warning logged.
					if (Networks.Count == 0) {
						logs.AddWarning(new Exception(LoadPack.Translate("Aucun sous réseau local trouvé, toutes les communications seront chiffrées !")));
					}
						
                    return Networks.ToArray();
				} catch(Exception SubEx) {
					// Any failure, such as ifconfig not starting, is rethrown with the original as
					// inner exception.
					throw new Exception(LoadPack.Translate("Erreur à la découverte du réseau local !"),SubEx);
				}
			}
			
			public static bool IsLocalHost(string Host)
			{
                // Literal loopback names skip DNS. Otherwise any resolved loopback address counts,
                // and a failed lookup gives false.
                if (Host == "127.0.0.1" || Host.ToLower() == "localhost" || Host == "::1")
					return true;
				
                try
                {
                    foreach (IPAddress IP in Dns.GetHostAddresses(Host))
                    {
                        if (IPAddress.IsLoopback(IP)) return true;
                    }
                }
				catch {}
				
				return false;
			}

            public static bool IsLocalMachine(string Host)
            {
                if (Host == "127.0.0.1" || Host.ToLower() == "localhost" || Host == "::1")
                    return true;

                try
                {
                    //all interfaces
                    NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                    // Besides loopback, an address counts when it is assigned to any local
                    // interface. The interface list is read once before the loop.
                    foreach (IPAddress remoteIP in Dns.GetHostAddresses(Host))
                    {
                        if (IPAddress.IsLoopback(remoteIP))
                            return true;

                        foreach (NetworkInterface Ifce in allNetworkInterfaces)
                        {
                            foreach (UnicastIPAddressInformation Unit in Ifce.GetIPProperties().UnicastAddresses)
                            {
                                if (Unit.Address.Equals(remoteIP))
                                    return true;
                            }
                        }
                    }
                }
                catch { }

                return false;
            }

            public static bool TestIPBlock(IPAddress IP, string Class, int CIDR)
			{
				BitArray ips = new BitArray(IP.GetAddressBytes());

				BitArray mask = new BitArray(IPAddress.Parse(Class).GetAddressBytes());

                BitArray mask2 = new BitArray(ips.Length, false);

				for (int i = 0; i < CIDR; i++)
				{
					mask2.Set((i / 8) * 8 + 7 - (i % 8), true);
				}

				// And changes ips in place. An IPv6 address against an IPv4 Class gives 128
				// against 32 bits, which CompareBA rejects on length.
				if (CompareBA(ips.And(mask2), mask))
					return true;

				return false;
			}

            private static bool CompareBA(BitArray A1, BitArray A2)
            {
                if (A1.Length != A2.Length) return false;

                // Packs the bits back into bytes, rounding up, and compares byte by byte.
                int ByteWidth = Convert.ToInt32(Math.Ceiling(A1.Length / 8.0));

                byte[] BA1 = new byte[ByteWidth];
                byte[] BA2 = new byte[ByteWidth];

                A1.CopyTo(BA1, 0);
                A2.CopyTo(BA2, 0);

                for (int i=0;i<ByteWidth;i++)
                {
                    if (BA1[i]!=BA2[i])
                        return false;
                }

                return true;
            }

            public static string BitArrayToIpString(BitArray BitArray)
            {
                byte[] Bytes = new byte[BitArray.Length / 8];
                BitArray.CopyTo(Bytes, 0);

                StringBuilder SB = new StringBuilder();

                foreach (byte Val in Bytes)
                {
                    SB.Append(".");
                    SB.Append(Val);
                }

                if (SB.Length > 0)
                    SB.Remove(0, 1);

                return SB.ToString();
            }

			public static bool IsLocalNetwork(string Host)
			{
				if (Host=="127.0.0.1" || Host.ToLower()=="localhost" || Host=="::1") return true;
				
	            try
	            {
	                foreach (IPAddress IP in Dns.GetHostAddresses(Host))
	                {
                        if (IPAddress.IsLoopback(IP)) return true;

                        switch (IP.AddressFamily)
                        {
                            case AddressFamily.InterNetwork:
                                // IPv4 counts as local in the link-local 169.254/16 block or the
                                // private 192.168/16, 172.16/12 and 10/8 blocks.
                                if (TestIPBlock(IP, "169.254.0.0", 16) ||
                                    TestIPBlock(IP, "192.168.0.0", 16) ||
                                    TestIPBlock(IP, "172.16.0.0", 12) ||
                                    TestIPBlock(IP, "10.0.0.0", 8))
                                {
                                    return true;
                                }
                                break;
                            case AddressFamily.InterNetworkV6:
                                // IPv6 counts when link-local or site-local. A failed lookup gives
                                // false.
                                if (IP.IsIPv6LinkLocal || IP.IsIPv6SiteLocal) return true;
                                break;
                        }
	                }
	            } catch {}
	            
	            return false;
			}
		}
	}
}
