/*
 * Discovers peer services on the local network over UDP and answers their discovery queries. Start
 * binds one UDP socket per address family to the first free port in a fixed range and keeps a
 * receive loop running on each. AddService fills the per-family answer payloads that are sent in
 * reply. Call broadcasts an ASK query naming the service class to every port of the range; peers
 * reply with ANSWER datagrams carrying an XML Announce, and DataReceived turns those into
 * ServiceDiscovered events. BroadcastNow pushes the stored answers without being asked, and Stop
 * closes the sockets and ends the receive loops.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

using logger;

namespace RepClient
{
    public class NewAnnouncer
    {
        readonly VLogger Logs;
        /// <summary>
        /// Uses a fixed default service-class name, which is both the name this instance asks for
        /// in Call and the only name its ASK handling answers to.
        /// </summary>
        public NewAnnouncer(VLogger Logs)
            : this(Logs, "discover.rensaren.class.1")
        {
        }
        /// <summary>
        /// Service-class name compared against incoming ASK queries and sent in outgoing ones.
        /// </summary>
        readonly string _Announce = "";
        /// <summary>
        /// Sockets opened by Start; Stop replaces the array rather than modifying it, so Call and
        /// BroadcastNow iterate a snapshot held in a local.
        /// </summary>
        ClosableSocket[] _CurrentSockets = new ClosableSocket[0];
        /// <summary>
        /// Ready-to-send ANSWER datagrams, one per AddService call that found listen addresses of
        /// that family; replies to an asker use only the list of the asker's family.
        /// </summary>
        readonly List<byte[]> _IPv4Announces = new List<byte[]>();
        readonly List<byte[]> _IPv6Announces = new List<byte[]>();
        /// <summary>
        /// Discovery ports run from 1000 to 1099: Start binds within this range, and Call and
        /// BroadcastNow send to each of its 100 ports.
        /// </summary>
        private int _AnnouncePortBase = 1000;
        private int _AnnouncePortRange = 100;
        public NewAnnouncer(VLogger Logs, string LookForAnnounce)
        {
            this.Logs = Logs;
            _Announce = LookForAnnounce;
        }
        /// <summary>
        /// Closes any sockets still open when the object is collected.
        /// </summary>
        ~NewAnnouncer()
        {
            Stop();
        }
        /// <summary>
        /// ServiceIPs lists only the listen addresses of the requested family; null is returned
        /// when there are none, which makes AddService skip that family.
        /// </summary>
        public Announce GetAnnounceFor(JaldaNex.JaldaNex Licence, RepConfig Config, AddressFamily Family)
        {
            Utilitaires.RepRemoteConfig RemoteConfig = Config.RemoteConfiguration;
            Announce Ann = new Announce();
            Ann.Hostname = Config.HostName;
            Ann.Port = Config.ListenPort;
            if (RemoteConfig != null && RemoteConfig.RepAlias != "")
                Ann.Alias = RemoteConfig.RepAlias;
            if (Licence != null)
                Ann.LicenceName = Licence.Name;
            StringBuilder IPs = new StringBuilder();
            foreach (IPAddress IP in Config.GetListenAdresses())
                if (IP.AddressFamily == Family)
                {
                    IPs.Append(",");
                    IPs.Append(IP.ToString());
                }
            if (IPs.Length == 0)
                return null;
            IPs.Remove(0, 1);
            Ann.ServiceIPs = IPs.ToString();
            return Ann;
        }
        /// <summary>
        /// Stores the UTF-8 bytes of "ANSWER " plus the announce XML for each family; each call
        /// adds entries, so one instance can announce several services.
        /// </summary>
        public void AddService(JaldaNex.JaldaNex Licence, RepConfig Config)
        {
            {
                Announce Ann = GetAnnounceFor(Licence, Config, AddressFamily.InterNetwork);
                if (Ann != null)
                    _IPv4Announces.Add(Encoding.UTF8.GetBytes("ANSWER " + Ann.ToXml()));
            }
            {
                Announce Ann = GetAnnounceFor(Licence, Config, AddressFamily.InterNetworkV6);
                if (Ann != null)
                    _IPv6Announces.Add(Encoding.UTF8.GetBytes("ANSWER " + Ann.ToXml()));
            }
        }
        public void Start()
        {
            List<ClosableSocket> IPs = new List<ClosableSocket>();
            // For each family the inner loop stops at the first port that binds, so at most one
            // socket per family is opened; a failed bind moves on to the next port, and a family
            // that never binds is left out.
            foreach (AddressFamily Family in new AddressFamily[2] { AddressFamily.InterNetwork, AddressFamily.InterNetworkV6 })
                for (int i = _AnnouncePortBase; i < _AnnouncePortBase + _AnnouncePortRange; i++)
                {
                    try
                    {
                        Socket s = new Socket(Family, SocketType.Dgram, ProtocolType.Udp);
                        s.ExclusiveAddressUse = true; // Mono réutilise les adresses par défaut : un port déjà pris doit échouer
                        switch (Family)
                        {
                            case AddressFamily.InterNetwork:
                                s.Bind(new IPEndPoint(IPAddress.Any, i));
                                break;
                            case AddressFamily.InterNetworkV6:
                                s.Bind(new IPEndPoint(IPAddress.IPv6Any, i));

                        // IPv6 has no broadcast, so the socket joins the link-local all-nodes
                        // group ff02::1, the destination used for IPv6 sends.
                        s.SetSocketOption(SocketOptionLevel.IPv6,
                          SocketOptionName.AddMembership,
                          new IPv6MulticastOption(IPAddress.Parse("ff02::1")));

                                break;
                            default:
                                throw new NotSupportedException(LoadResources.LoadPack.Translate("Ne supporte que IPv4 et IPv6"));
                        }
                        IPs.Add(new ClosableSocket(s));
                    }
                    catch
                    {
                        continue;
                    }
                    break;
                }
            // Each socket gets its own ReceiveArgs, whose buffer and endpoint are reused by every
            // receive on that socket.
            foreach (ClosableSocket Sock in IPs)
            {
                ReceiveArgs Args = new ReceiveArgs(Sock);
                Logs.AddNotice(LoadResources.LoadPack.StringFormat("Démarrage d'annonciation sur {0}:{1}...", ((IPEndPoint)Sock.Sock.LocalEndPoint).Address.ToString(), ((IPEndPoint)Sock.Sock.LocalEndPoint).Port));
                Args.Sock.Sock.BeginReceiveFrom(Args.Buffer, 0, Args.Buffer.Length, SocketFlags.None, ref Args.RemoteEP, DataReceived, Args);
            }
            // Thrown only when neither family could bind any port of the range, so no receive loop
            // was started.
            if (IPs.Count == 0)
                throw new UEG_Exception(0, new object[] { LoadResources.LoadPack.StringFormat("Impossible de trouver un port de libre dans la plage {0}-{1} pour écouter les demandes d'annonces. Ce service ne se manifestera pas sur le réseau !", _AnnouncePortBase, _AnnouncePortBase + _AnnouncePortRange) });
            _CurrentSockets = IPs.ToArray();
        }
        /// <summary>
        /// Receive callback, run once per datagram. It answers an ASK for this service class or
        /// raises ServiceDiscovered for an ANSWER, and the finally block re-arms the next receive
        /// unless the socket is closed, which keeps the loop alive after errors.
        /// </summary>
        void DataReceived(IAsyncResult ar)
        {
            ReceiveArgs Args = (ReceiveArgs)ar.AsyncState;
            try
            {
                int EndRead;
                try
                {
                    // Stop sets Closed before closing the socket, so the callback that the close
                    // completes returns here instead of calling EndReceiveFrom on a closed socket.
                    if (Args.Sock.Closed)
                        return;

                    EndRead = Args.Sock.Sock.EndReceiveFrom(ar, ref Args.RemoteEP);
                    // A malformed payload, such as a non-numeric port or bad XML, ends in the
                    // empty catch below, so one bad datagram does not stop the loop.
                    try
                    {
                        string Str = Encoding.UTF8.GetString(Args.Buffer, 0, EndRead);

                        if (Str.StartsWith("ASK "))
                        {
                            IPEndPoint Destination = (IPEndPoint)Args.RemoteEP;
                            Logs.AddDebugMsg(LoadResources.LoadPack.StringFormat("Demande d'annonciation reçue de {0}:{1} !", Destination.Address.ToString(), Destination.Port));
                            // An ASK payload has the form built by Call: for "ASK
                            // discover.rensaren.class.1:1003", Decs holds the name and "1003", the
                            // port the asker listens on.
                            string[] Decs = Str.Substring(4).Split(':');
                            if (Decs.Length >= 2 && Decs[0] == _Announce)
                            {
                                int Port = Convert.ToInt32(Decs[1]);
                                bool Done = false;
                                // Replies carry only answers of the asker's own family, each from
                                // a fresh socket to the asker's address at the port it named, not
                                // to the datagram's source port, which belongs to the asker's
                                // throwaway sending socket.
                                List<byte[]> IPs = Destination.AddressFamily == AddressFamily.InterNetwork ? _IPv4Announces : _IPv6Announces;
                                foreach (byte[] Dt in IPs)
                                {
                                    Socket sock = new Socket(Destination.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                                    try
                                    {
                                        sock.SendTo(Dt, new IPEndPoint(Destination.Address, Port));
                                    }
                                    finally
                                    {
                                        sock.Close();
                                    }
                                    Done = true;
                                }
                                if (Done)
                                    Logs.AddDebugMsg(LoadResources.LoadPack.StringFormat("Annonciation envoyée à {0}:{1}", Destination.Address.ToString(), Destination.Port));
                            }
                        }
                        else if (Str.StartsWith("ANSWER "))
                        {
                            // The text after "ANSWER " is parsed as an Announce; _SenderIP starts
                            // as the announced host name and is replaced by the datagram's source
                            // address, so handlers get the address the reply came from.
                            Announce Ann = TemplateObjet.SerializableXml<Announce>.LoadFromXML(Str.Substring(7));
                            if (_ServiceDiscovered != null && Ann != null)
                            {
                                Ann._SenderIP = Ann.Hostname;
                                if (Args.RemoteEP is IPEndPoint)
                                    Ann._SenderIP = ((IPEndPoint)Args.RemoteEP).Address.ToString();
                                Logs.AddDebugMsg(string.Format("Service trouvé sur [{0}]:{1}", Ann._SenderIP, Ann.Port));
                                _ServiceDiscovered(this, Ann);
                            }
                        }
                    }
                    catch { }
                }
                catch (Exception Ex)
                {
                    // Builds a label for the local endpoint for the warning; if that fails, "?" is
                    // used and the original error is still logged.
                    string Who = "?";
                    try
                    {
                        IPEndPoint Tmp = (IPEndPoint)Args.Sock.Sock.LocalEndPoint;
                        Who = new NetworkLayer.Utilitaires.VNWURL() { Host = Tmp.Address.ToString(), Port = (ushort)Tmp.Port }.ToString(false);
                    }
                    catch { }
                    Logs.AddWarning(new Exception(LoadResources.LoadPack.StringFormat("Erreur sur l'annonceur {0}", Who), Ex));
                }
            }
            finally
            {
                try
                {
                    if (!Args.Sock.Closed)
                        Args.Sock.Sock.BeginReceiveFrom(Args.Buffer, 0, Args.Buffer.Length, SocketFlags.None, ref Args.RemoteEP, DataReceived, Args);
                }
                catch { }
            }
        }
        /// <summary>
        /// Marks each socket closed before closing it, so receive callbacks neither read nor
        /// re-arm, then empties the array; a second call finds the array empty and does nothing.
        /// </summary>
        public void Stop()
        {
            try
            {
                foreach (ClosableSocket Sck in _CurrentSockets)
                {
                    Sck.Closed = true;
                    try { Sck.Sock.Close(); }
                    catch { }
                }
                _CurrentSockets = new ClosableSocket[0];
            }
            catch { }
        }
        /// <summary>
        /// Sends one datagram from a throwaway socket, to the IPv4 limited broadcast address with
        /// the broadcast option set or to ff02::1 for IPv6; the socket is closed even if the send
        /// throws.
        /// </summary>
        void _Broadcast(AddressFamily Family, int Port, byte[] Msg)
        {
            Socket serverSocket = new Socket(Family, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                if (Family == AddressFamily.InterNetwork)
                {
                    serverSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    serverSocket.SendTo(Msg, new IPEndPoint(IPAddress.Broadcast, Port));
                }
                else if (Family == AddressFamily.InterNetworkV6)
                    serverSocket.SendTo(Msg, new IPEndPoint(IPAddress.Parse("ff02::1"), Port));
                else
                    throw new NotSupportedException(LoadResources.LoadPack.Translate("Ne supporte que les réseaux IPv4 et IPv6"));
            }
            finally
            {
                serverSocket.Close();
            }
        }
        /// <summary>
        /// Maps a family to the same destination addresses _Broadcast uses; any other family
        /// throws.
        /// </summary>
        IPAddress GetBroadcastAddr(AddressFamily Family)
        {
            switch (Family)
            {
                case AddressFamily.InterNetwork:
                    return IPAddress.Broadcast;
                case AddressFamily.InterNetworkV6:
                    return IPAddress.Parse("ff02::1");
                default:
                    throw new NotSupportedException(LoadResources.LoadPack.Translate("Ne supporte que les réseaux IPv4 et IPv6"));
            }
        }
        /// <summary>
        /// From each open socket it sends "ASK name:localport" to all 100 ports of the range, so
        /// the query reaches a peer whatever port it bound, and the answer comes back to this
        /// socket's receive loop. A ConnectionAborted socket error ends that socket's remaining
        /// sends quietly; other socket errors propagate.
        /// </summary>
        public void Call()
        {
            ClosableSocket[] IPs = _CurrentSockets;
            foreach (ClosableSocket Sck in IPs)
                if (!Sck.Closed)
                {
                    try
                    {
                        IPEndPoint LocalEndPoint = ((IPEndPoint)Sck.Sock.LocalEndPoint);
                        byte[] Bytes = Encoding.ASCII.GetBytes("ASK " + _Announce + ":" + LocalEndPoint.Port.ToString());
                        for (int i = _AnnouncePortBase; i < _AnnouncePortBase + _AnnouncePortRange; i++)
                            _Broadcast(LocalEndPoint.AddressFamily, i, Bytes);
                    }
                    catch (SocketException Ex)
                    {
                        if (Ex.SocketErrorCode != SocketError.ConnectionAborted)
                            throw;
                    }
                }
        }
        /// <summary>
        /// Every stored answer of a socket's family goes to each port of the range, so two IPv4
        /// answers make 200 datagrams for the IPv4 socket; receivers handle them like replies to a
        /// Call.
        /// </summary>
        public void BroadcastNow()
        {
            ClosableSocket[] IPs = _CurrentSockets;
            foreach (ClosableSocket Sckt in IPs)
                if (!Sckt.Closed)
                {
                    try
                    {
                        IPEndPoint LocalEndPoint = ((IPEndPoint)Sckt.Sock.LocalEndPoint);
                        List<byte[]> IPs2 = LocalEndPoint.AddressFamily == AddressFamily.InterNetwork ? _IPv4Announces : _IPv6Announces;
                        foreach (byte[] IP in IPs2)
                            for (int i = _AnnouncePortBase; i < _AnnouncePortBase + _AnnouncePortRange; i++)
                                _Broadcast(LocalEndPoint.AddressFamily, i, IP);
                    }
                    catch (SocketException Ex)
                    {
                        if (Ex.SocketErrorCode != SocketError.ConnectionAborted)
                            throw;
                    }
                }
        }
        /// <summary>
        /// Handlers run on the receive callback's thread, once per ANSWER datagram; the add and
        /// remove accessors are synchronized on the instance.
        /// </summary>
        private AnnouncerRepDiscoverEventHandler _ServiceDiscovered;
        public event AnnouncerRepDiscoverEventHandler ServiceDiscovered
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ServiceDiscovered += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ServiceDiscovered -= value; }
        }
        private class ReceiveArgs
        {
            /// <summary>
            /// One receive holds at most 4096 bytes, which bounds the size of an ASK or ANSWER
            /// datagram that is read.
            /// </summary>
            public byte[] Buffer = new byte[4096];
            public EndPoint RemoteEP;
            public ClosableSocket Sock;
            public ReceiveArgs(ClosableSocket sock)
            {
                Sock = sock;
                // Endpoint of the socket's family, needed as the ref argument of BeginReceiveFrom;
                // each receive overwrites it with the sender.
                RemoteEP = new IPEndPoint(((IPEndPoint)sock.Sock.LocalEndPoint).Address, 0);
            }
        }
        class ClosableSocket
        {
            /// <summary>
            /// Set by Stop; read by the receive callback and by Call and BroadcastNow to skip
            /// closed sockets.
            /// </summary>
            public bool Closed = false;
            public Socket Sock;
            public ClosableSocket(Socket Sock)
            {
                this.Sock = Sock;
            }
        }
    }
}
