/*
 * Opens a TCP link to a host, sends packets under a write mutex and runs one background thread per
 * link that reads lines, checks the optional packet counter and sorts packets by type. Responses
 * go to a queue that SendQuery waits on with Monitor. Notices go to handler chains keyed by name.
 * Option packets change how later lines are read. The read thread keeps running only while _Socket
 * still holds its own socket, so Connect and Close end it by replacing or clearing that field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoadResources;
using logger;
using NetworkLayer.Stats;

namespace NetworkLayer.Comm
{
    /// <summary>
    /// Côté client d'une liaison VNW, miroir de VNWSlot : un thread lit chaque ligne reçue ; les
    /// réponses attendent la requête qui les a demandées (SendQuery), les notices vont aux
    /// gestionnaires inscrits par InterceptNotice, un paquet d'options (&amp;NP) change les options
    /// de la liaison pour la suite.
    /// </summary>
    public class VNWClient : VNWEndPoint
    {
        private string _Host = "";
        private int _Port;
        private VNWNetworkReader _Reader;
        /// <summary>
        /// Expected value of the two-hex-digit counter on each received line while NP is on. It
        /// wraps from 0xff back to 0 and is reset by every Connect.
        /// </summary>
        private int _PacketsNoCtrlReceived;
        /// <summary>
        /// Filled by the read thread and drained by SendQuery. The queue is also the Monitor
        /// object, so enqueue, wait and pulse all lock it.
        /// </summary>
        private readonly Queue<VNWPacket> _Responses = new Queue<VNWPacket>();
        /// <summary>
        /// Serializes SendQuery so that each caller's clear, send and wait cannot be interleaved
        /// with another query.
        /// </summary>
        private readonly object _QuerySync = new object();
        /// <summary>
        /// One multicast delegate per trimmed, upper-cased notice name.
        /// </summary>
        private readonly Dictionary<string, NetworkNoticeHandler> _NoticeHandlers = new Dictionary<string, NetworkNoticeHandler>();

        /// <summary>
        /// Hôte du service connecté
        /// </summary>
        public string Host { get { return _Host; } }

        /// <summary>
        /// Port du service connecté
        /// </summary>
        public int Port { get { return _Port; } }

        public bool Online { get { return (this._Socket == null ? false : true); } }

        public VNWClient()
        {
            _StatsCollector = new VNWLinkDuplexStats(null, "Client");
        }

        /// <summary>
        /// Ouvre la liaison vers Host:Port, en TimeOut millisecondes au plus.
        /// </summary>
        public void Connect(string Host, int Port, int TimeOut)
        {
            // The old read thread stops once _Socket no longer holds its socket, at the latest
            // when the new socket is assigned below.
            Close();

            Socket NewSocket = null;
            Exception LastError = null;
            // Each resolved address is tried in turn. The first one that connects wins. A failed
            // attempt's socket is closed and its error is kept as the inner exception. An empty
            // address list leaves NewSocket null.
            foreach (IPAddress Address in Dns.GetHostAddresses(Host))
            {
                Socket Attempt = new Socket(Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    IAsyncResult Connecting = Attempt.BeginConnect(Address, Port, null, null);
                    // The wait applies to each address, so two addresses that both time out can
                    // take up to 2 × TimeOut.
                    if (!Connecting.AsyncWaitHandle.WaitOne(TimeOut))
                        throw new TimeoutException(LoadPack.StringFormat("Délai de connexion dépassé vers {0} !", VNWNetworks.FormatIP(Address, Port)));
                    Attempt.EndConnect(Connecting);
                    NewSocket = Attempt;
                    break;
                }
                catch (Exception E)
                {
                    Attempt.Close();
                    LastError = E;
                }
            }
            if (NewSocket == null)
                throw new IOException(LoadPack.StringFormat("Connexion impossible à {0}:{1} !", Host, Port), LastError);

            // Disables Nagle so that short lines are sent at once rather than batched.
            NewSocket.NoDelay = true;
            _Host = Host;
            _Port = Port;
            _PacketsNoCtrlReceived = 0;
            // A new link starts with no packet options. The peer turns them on later with a
            // ProtocolOptionsChanged packet handled by the read thread.
            _EndPointCaps.ProtocolFlags = VNWCapabilities.PacketOptions.None;
            _EndPointCaps.IsNetworkSure = true;
            lock (_Responses)
            {
                _Responses.Clear();
            }
            // SendPacket and the read loop treat _Socket as the current link, so it is set only
            // after the counter, options and queue are reset.
            _Socket = NewSocket;
            NetStream = new VNWNetStream(this);
            _Reader = new VNWNetworkReader(NewSocket, _StatsCollector.Receive);

            // The thread gets this socket and reader as arguments rather than reading the fields,
            // so it stays on its own link and can tell when _Socket has moved on.
            Thread ReadThread = new Thread(delegate() { _ReadThreadProc(NewSocket, _Reader); });
            ReadThread.Name = "CLT/" + VNWNetworks.FormatIP(NewSocket);
            ReadThread.IsBackground = true;
            ReadThread.Start();
        }

        /// <summary>
        /// Envoie un paquet ; une erreur d'écriture ferme la liaison.
        /// </summary>
        public void SendPacket(VNWPacket Packet)
        {
            // Read once so that the check, the write and the mutex release all use the same stream
            // object even if the field changes meanwhile.
            VNWNetStream Stream = NetStream;
            if (_Socket == null || Stream == null)
                throw new IOException(LoadPack.Translate("Communication réseau interrompue !"));

            // The mutex keeps packets from different threads from interleaving on the stream. The
            // finally releases it whether the write succeeds or fails.
            Stream.WriteSocketMutex.WaitOne();
            try
            {
                Packet.Export(Stream, _EndPointCaps);
                Stream.Flush();
            }
            catch (Exception E)
            {
                // A failed write closes the link before the error is rethrown wrapped in
                // UEG_Exception.
                Close();
                throw new UEG_Exception(E, 0x2000046);
            }
            finally
            {
                Stream.WriteSocketMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Envoie une requête et attend sa réponse TimeOut millisecondes au plus. Une seule requête
        /// est en cours à la fois sur la liaison.
        /// </summary>
        public VNWPacket SendQuery(VNWPacket Query, int TimeOut)
        {
            // Lock order is _QuerySync then _Responses. The read thread takes only _Responses, so
            // the two cannot deadlock.
            lock (_QuerySync)
            {
                lock (_Responses)
                {
                    // Réponses arrivées après l'abandon d'une requête précédente
                    _Responses.Clear();
                }
                SendPacket(Query);

                // The deadline is computed once, so an early wake-up only shortens the next wait.
                // For example, with TimeOut 5000 and a wake-up after 1200 ms with an empty queue,
                // the loop waits about 3800 ms more.
                DateTime Limit = DateTime.Now.AddMilliseconds(TimeOut);
                lock (_Responses)
                {
                    while (_Responses.Count == 0)
                    {
                        // Checked on every wake-up, so a pulse from Close ends the wait with this
                        // error once _Socket is null, instead of running to the deadline.
                        if (_Socket == null)
                            throw new IOException(LoadPack.Translate("Communication réseau interrompue !"));
                        int Remaining = (int)(Limit - DateTime.Now).TotalMilliseconds;
                        if (Remaining <= 0)
                            throw new TimeoutException(LoadPack.StringFormat("Pas de réponse du service à la requête {0} !", Query.Query));
                        // Wait releases _Responses while sleeping so the read thread can enqueue,
                        // and it reacquires the lock before the loop checks again.
                        Monitor.Wait(_Responses, Remaining);
                    }
                    // Only the first queued response is returned. Anything else left in the queue
                    // is discarded by the next SendQuery.
                    return _Responses.Dequeue();
                }
            }
        }

        /// <summary>
        /// Inscrit un gestionnaire des notices de ce nom (les noms sont comparés en majuscules).
        /// </summary>
        public void InterceptNotice(string Notice, NetworkNoticeHandler Handler)
        {
            // Because of Trim and ToUpper, " status" and "STATUS" share one chain. Combine with a
            // null Existing just yields Handler, and registering the same handler twice adds it
            // twice.
            string Key = Notice.Trim().ToUpper();
            lock (_NoticeHandlers)
            {
                NetworkNoticeHandler Existing;
                _NoticeHandlers.TryGetValue(Key, out Existing);
                _NoticeHandlers[Key] = (NetworkNoticeHandler)Delegate.Combine(Existing, Handler);
            }
        }

        public void StopInterceptNotice(string Notice, NetworkNoticeHandler Handler)
        {
            string Key = Notice.Trim().ToUpper();
            lock (_NoticeHandlers)
            {
                NetworkNoticeHandler Existing;
                if (!_NoticeHandlers.TryGetValue(Key, out Existing))
                    return;
                // Delegate.Remove takes out the last occurrence of Handler. When nothing is left
                // the key is dropped.
                Existing = (NetworkNoticeHandler)Delegate.Remove(Existing, Handler);
                if (Existing == null)
                    _NoticeHandlers.Remove(Key);
                else
                    _NoticeHandlers[Key] = Existing;
            }
        }

        /// <summary>
        /// Chaque gestionnaire est appelé à son tour, jusqu'à ce que l'un d'eux retourne true.
        /// </summary>
        private void _DispatchNotice(VNWPacket Notice)
        {
            NetworkNoticeHandler Handlers;
            lock (_NoticeHandlers)
            {
                // Notice.Query is used as received, without trim or upper-casing, so it matches
                // only a name already in that form. Handlers run outside the lock, so a handler
                // may register or remove handlers.
                _NoticeHandlers.TryGetValue(Notice.Query, out Handlers);
            }
            if (Handlers == null)
                return;
            // Calling each delegate separately lets a true return stop the chain, and an exception
            // from one handler is logged without skipping the rest.
            foreach (NetworkNoticeHandler Handler in Handlers.GetInvocationList())
            {
                try
                {
                    if (Handler(this, Notice.Query, Notice.Data))
                        break;
                }
                catch (Exception E)
                {
                    RensarenLogs.logs.AddError(E);
                }
            }
        }

        public override void Close()
        {
            base.Close();
            lock (_Responses)
            {
                // Wakes any SendQuery blocked on the queue so it sees the closed link at once.
                Monitor.PulseAll(_Responses);
            }
        }

        private void _ReadThreadProc(Socket LinkSocket, VNWNetworkReader Reader)
        {
            try
            {
                // Each pass blocks on one line. A reconnect or Close ends the loop once that read
                // returns or fails.
                while (_Socket == LinkSocket)
                {
                    string Line = Reader.ReadNetwork();

                    // Avec NP, chaque ligne commence par le compteur de paquets sur 2 chiffres hexa
                    if ((_EndPointCaps.ProtocolFlags & VNWCapabilities.PacketOptions.NP) == VNWCapabilities.PacketOptions.NP)
                    {
                        int CtrlReadNo;
                        try
                        {
                            // Example: the line "0AHELLO" passes when the counter is 10. The
                            // counter becomes 11 and "HELLO" is parsed. A mismatch means a lost or
                            // repeated line, and the thrown exception closes the link.
                            CtrlReadNo = int.Parse(Line.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        catch
                        {
                            throw new IOException(LoadPack.Translate("Le numéro de contrôle du paquet réseau n'a pas été renseigné correctement !"));
                        }
                        if (CtrlReadNo != _PacketsNoCtrlReceived)
                            throw new IOException(LoadPack.Translate("La liaison est instable : détection de perte de paquets, réinitialisation de la connexion !"));
                        _PacketsNoCtrlReceived++;
                        // After 255 the counter goes back to 0, to match a two-digit hex prefix.
                        if (_PacketsNoCtrlReceived > 0xff)
                            _PacketsNoCtrlReceived = 0;
                        Line = Line.Substring(2);
                    }

                    VNWPacket Packet = VNWPacket.BuildFromNetworkMsg(_EndPointCaps, Line);
                    // Lines that build no packet are skipped without ending the link.
                    if (Packet == null)
                        continue;
                    switch (Packet.Type)
                    {
                        case VNWTypePacket.Response:
                            lock (_Responses)
                            {
                                _Responses.Enqueue(Packet);
                                Monitor.PulseAll(_Responses);
                            }
                            break;
                        case VNWTypePacket.Notice:
                            _DispatchNotice(Packet);
                            break;
                        case VNWTypePacket.ProtocolOptionsChanged:
                            // Takes effect from the next line, including the NP counter check. A
                            // value that Enum.Parse rejects throws, which ends the thread and
                            // closes the link.
                            _EndPointCaps.ProtocolFlags = (VNWCapabilities.PacketOptions)
                                Enum.Parse(typeof(VNWCapabilities.PacketOptions), Packet.Data);
                            break;
                    }
                }
            }
            catch (Exception E)
            {
                // Une fermeture demandée localement n'est pas une erreur
                if (_Socket == LinkSocket)
                    RensarenLogs.logs.AddWarning(new UEG_Exception(E, 0x200004B));
            }
            finally
            {
                // Seule la liaison de ce thread est fermée, pas une liaison ouverte depuis
                if (_Socket == LinkSocket)
                    Close();
            }
        }
    }
}
