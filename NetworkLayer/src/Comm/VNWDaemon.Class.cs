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
    /// Démon réseau VNW : écoute sur les adresses et le port que fournit l'évènement DaemonStart,
    /// accepte chaque connexion dans un VNWSlot (son propre thread) qui passe chaque requête reçue à
    /// Queries[Msg.Query]. Les réponses aux incidents (commande inconnue, mal formée...) sont
    /// choisies par l'évènement AskPacket ; sans abonné, rien n'est renvoyé.
    /// </summary>
    public class VNWDaemon
    {
        /// <summary>
        /// Journal du démon
        /// </summary>
        public readonly VLogger Logs;

        /// <summary>
        /// Journal des traitements en cours, thread par thread
        /// </summary>
        public readonly ActiveInformationLogger ALogs;

        /// <summary>
        /// Requêtes que sait traiter ce démon, indexées par leur commande
        /// </summary>
        public readonly IVNWQueryCollection Queries = new IVNWQueryCollection();

        /// <summary>
        /// Journalise (en debug) chaque ligne reçue
        /// </summary>
        public bool UltraDebugLog = false;

        /// <summary>
        /// Nombre de commandes inconnues ou mal formées d'affilée au-delà duquel un client est déconnecté
        /// </summary>
        public int MaxBadMessageNb = 10;

        /// <summary>
        /// Réseaux locaux de la machine, pour classer les clients (boucle locale, LAN, WAN)
        /// </summary>
        public VNWNetworks[] NetworkMasks = new VNWNetworks[0];

        /// <summary>
        /// Statistiques de tout le démon ; celles de chaque type de réseau s'y cumulent
        /// </summary>
        public readonly VNWDaemonStats MainStats = new VNWDaemonStats(null, "VNW");
        private readonly VNWDaemonStats _LoopBackStats;
        private readonly VNWDaemonStats _LANStats;
        private readonly VNWDaemonStats _WANStats;

        private DateTime _OnlineSince = DateTime.MinValue;
        /// <summary>
        /// Date de la mise en écoute
        /// </summary>
        public DateTime OnlineSince { get { return _OnlineSince; } }

        private readonly Dictionary<int, TcpListener> _Listeners = new Dictionary<int, TcpListener>();
        private int _LastListenerId;
        private readonly List<VNWSlot> _Slots = new List<VNWSlot>();

        /// <summary>
        /// Au démarrage : fournit les adresses et le port d'écoute, ou annule le démarrage
        /// </summary>
        public event DaemonStartEventHandler DaemonStart;
        /// <summary>
        /// A l'arrêt : peut annuler l'arrêt
        /// </summary>
        public event DaemonStopEventHandler DaemonStop;
        /// <summary>
        /// Une fois arrêté
        /// </summary>
        public event DaemonStdEventHandler DaemonStopped;
        /// <summary>
        /// Choix du paquet renvoyé pour une requête selon son issue (commande inconnue...)
        /// </summary>
        public event AskPacketEventHandler AskPacket;
        /// <summary>
        /// Nouveau client ; le gestionnaire peut le refuser en levant VNWServerFullException
        /// </summary>
        public event AttachmentSlotEventHandler SlotAttached;
        /// <summary>
        /// Client parti
        /// </summary>
        public event AttachmentSlotEventHandler SlotDetached;
        /// <summary>
        /// Création du contexte propre à chaque client (VNWSlot.ContextData)
        /// </summary>
        public event CreateContextEventHandler CreateContext;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="LogHandler">Journal du démon, logger.RensarenLogs.logs si null</param>
        /// <param name="Queries">Requêtes traitées</param>
        public VNWDaemon(VLogger LogHandler, IVNWQuery[] Queries)
        {
            Logs = LogHandler ?? RensarenLogs.logs;
            ALogs = new ActiveInformationLogger(Logs);
            if (Queries != null)
                this.Queries.Add(Queries, true);

            _LoopBackStats = new VNWDaemonStats(MainStats, EnumToName(VNWTypeNetPath.LoopBack));
            _LANStats = new VNWDaemonStats(MainStats, EnumToName(VNWTypeNetPath.LAN));
            _WANStats = new VNWDaemonStats(MainStats, EnumToName(VNWTypeNetPath.WAN));
        }

        private static string EnumToName(VNWTypeNetPath Path)
        {
            return Enum.GetName(typeof(VNWTypeNetPath), Path);
        }

        #region Démarrage / arrêt
        /// <summary>
        /// Met le démon en écoute sur chaque adresse fournie par DaemonStart.
        /// </summary>
        public void Start()
        {
            bool bCancel = false;
            IPAddress[] IpListen = null;
            short Port = 0;
            if (DaemonStart != null)
                DaemonStart(this, ref bCancel, out IpListen, out Port);
            if (bCancel)
                return;
            if (IpListen == null || IpListen.Length == 0)
                throw new ArgumentException(LoadPack.Translate("Aucune adresse d'écoute n'a été fournie au démarrage du service réseau !"));

            try
            {
                NetworkMasks = VNWNetworks.GetNetworks();
            }
            catch (Exception E)
            {
                AddLogWarning(E);
            }

            // Le port est lu non signé : un port au-delà de 32767 arrive négatif dans le short
            int ListenPort = unchecked((ushort)Port);
            lock (_Listeners)
            {
                foreach (IPAddress Ip in IpListen)
                {
                    TcpListener Listener = new TcpListener(Ip, ListenPort);
                    Listener.Start();
                    int ListenerId = ++_LastListenerId;
                    _Listeners.Add(ListenerId, Listener);

                    Thread AcceptThread = new Thread(delegate() { _AcceptThreadProc(ListenerId, Listener); });
                    AcceptThread.Name = "LST/" + VNWNetworks.FormatIP(Ip, ListenPort);
                    AcceptThread.IsBackground = true;
                    AcceptThread.Start();
                    Information(LoadPack.StringFormat("Service à l'écoute sur {0}", VNWNetworks.FullFormatIP(Ip, ListenPort)));
                }
            }
            _OnlineSince = DateTime.Now;
        }

        /// <summary>
        /// Arrête l'écoute et déconnecte tous les clients.
        /// </summary>
        public void Stop()
        {
            bool bCancel = false;
            if (DaemonStop != null)
                DaemonStop(this, ref bCancel);
            if (bCancel)
                return;

            List<TcpListener> Listeners;
            lock (_Listeners)
            {
                Listeners = new List<TcpListener>(_Listeners.Values);
                _Listeners.Clear();
            }
            foreach (TcpListener Listener in Listeners)
            {
                try
                {
                    Listener.Stop();
                }
                catch (Exception E)
                {
                    AddLogWarning(E);
                }
            }

            VNWSlot[] Slots;
            lock (_Slots)
            {
                Slots = _Slots.ToArray();
            }
            foreach (VNWSlot Slot in Slots)
                Slot.Close();
            foreach (VNWSlot Slot in Slots)
                Slot.WaitForTermination(5000);

            _OnlineSince = DateTime.MinValue;
            Information(LoadPack.Translate("Service réseau arrêté"));
            if (DaemonStopped != null)
                DaemonStopped(this);
        }

        private void _AcceptThreadProc(int ListenerId, TcpListener Listener)
        {
            while (GetListener(ListenerId) != null)
            {
                Socket ClientSocket;
                try
                {
                    ClientSocket = Listener.AcceptSocket();
                }
                catch (Exception E)
                {
                    if (GetListener(ListenerId) == null)
                        break;
                    AddLogError(E);
                    Thread.Sleep(100);
                    continue;
                }

                try
                {
                    VNWSlot Slot = new VNWSlot(this, ClientSocket);
                    Slot._ListenerId = ListenerId;
                    Slot.Start();
                }
                catch (Exception E)
                {
                    AddLogError(E);
                    try
                    {
                        ClientSocket.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Ecoute encore active sous cet identifiant, null une fois arrêtée.
        /// </summary>
        public TcpListener GetListener(int ListenerId)
        {
            lock (_Listeners)
            {
                TcpListener Listener;
                if (_Listeners.TryGetValue(ListenerId, out Listener))
                    return Listener;
                return null;
            }
        }
        #endregion

        #region Clients
        public void AttachSlot(VNWSlot Slot)
        {
            lock (_Slots)
            {
                _Slots.Add(Slot);
            }
            if (SlotAttached != null)
                SlotAttached(this, Slot);
        }

        public void DetachSlot(VNWSlot Slot)
        {
            bool WasAttached;
            lock (_Slots)
            {
                WasAttached = _Slots.Remove(Slot);
            }
            if (WasAttached && SlotDetached != null)
                SlotDetached(this, Slot);
        }

        public object CreateSlotContext()
        {
            object Context = null;
            if (CreateContext != null)
                CreateContext(this, out Context);
            return Context;
        }

        /// <summary>
        /// Paquet à renvoyer pour une requête selon son issue, null pour ne rien renvoyer.
        /// </summary>
        public VNWPacket AskActionMsg(VNWSlot Slot, VNWDaemonAction Action, VNWPacket SourcePacket)
        {
            VNWPacket PacketToReturn = null;
            if (AskPacket != null)
                AskPacket(this, Slot, SourcePacket, Action, out PacketToReturn);
            return PacketToReturn;
        }

        public VNWDaemonStats GetStatAppropriateCollector(VNWTypeNetPath TypeNetPath)
        {
            switch (TypeNetPath)
            {
                case VNWTypeNetPath.LoopBack:
                    return _LoopBackStats;
                case VNWTypeNetPath.LAN:
                    return _LANStats;
                default:
                    return _WANStats;
            }
        }

        /// <summary>
        /// Page servie à une requête HTTP GET reçue sur le port du démon ; par défaut 404.
        /// </summary>
        protected internal virtual void OnProcessHTMLRequest(VNWHTTPResponse Response)
        {
            Response.ResponseCode = HttpStatusCode.NotFound;
            Response.Write("<html><body>404 - " + LoadPack.Translate("Page introuvable") + "</body></html>");
        }

        public static string GetRemoteHostIP(Socket ClientSocket)
        {
            if (ClientSocket == null)
                return "";
            return ((IPEndPoint)ClientSocket.RemoteEndPoint).Address.ToString();
        }

        public static int GetRemoteHostPort(Socket ClientSocket)
        {
            if (ClientSocket == null)
                return 0;
            return ((IPEndPoint)ClientSocket.RemoteEndPoint).Port;
        }

        /// <summary>
        /// Nom DNS du client, son adresse IP si la résolution échoue.
        /// </summary>
        public string GetRemoteDNSName(Socket ClientSocket)
        {
            try
            {
                return Dns.GetHostEntry(((IPEndPoint)ClientSocket.RemoteEndPoint).Address).HostName;
            }
            catch
            {
                return GetRemoteHostIP(ClientSocket);
            }
        }
        #endregion

        /// <summary>
        /// Nouveau nom de fichier temporaire (fichier vide créé) pour les traitements du démon.
        /// </summary>
        public virtual string GetNewTmpFilename()
        {
            return Path.GetTempFileName();
        }

        #region Journal
        public void Information(string Msg)
        {
            Logs.AddNotice(Msg);
        }

        public void AddLogDebug(string Msg)
        {
            Logs.AddDebugMsg(Msg);
        }

        public void AddLogWarning(string Msg)
        {
            Logs.AddWarning(Msg);
        }

        public void AddLogWarning(Exception E)
        {
            Logs.AddWarning(E);
        }

        public void AddLogError(Exception E)
        {
            Logs.AddError(E);
        }
        #endregion
    }

    /// <summary>
    /// Levée pour refuser un client quand le service n'accepte plus de connexion.
    /// </summary>
    public class VNWServerFullException : Exception
    {
        public VNWServerFullException()
            : base(LoadPack.Translate("Le service est complet, connexion refusée !"))
        {
        }
    }
}
