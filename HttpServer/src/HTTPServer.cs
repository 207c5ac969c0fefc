using System;
using System.Text;

using System.Net;
using System.Net.Sockets;

using LoadResources;
using HttpServer.Constantes.HTTP;

using logger;

namespace HttpServer
{
    /// <summary>
    /// Une classe pour gérer un serveur HTTP le plus simplement possible.
    /// La configuration des paramètres de connexion se fait via la
    /// classe <see cref="HttpConfig" /> donnée en paramètre au
    /// constructeur, ces paramètres pourront être modifié entre deux
    /// connexions. Le démarrage du serveur se et l'arrêt se faisant par
    /// <see cref="Start" /> et <see cref="Stop" />.
    /// 
    /// Il est possible d'utiliser un cache interne au serveur pour
    /// optimiser les ressources requises pour recycler les ressources
    /// souvent demandées via <see cref="HttpCache" />.
    /// 
    /// La méthode la plus importante a surchargé est bien évidemment
    /// <see cref="OnHTTPRequest" /> qui devra différencier les requêtes
    /// des clients. Un logger VLogger est fourni au constructeur.
    /// 
    /// 
    /// Afin de faciliter la création de serveur continu, une gestion
    /// de session a été crée, à savoir que via la classe <see cref="HttpSession" />
    /// il est possible de sauvegarder des informations entre deux requêtes.
    /// Cela s'effectue via un cookie appelé SESSID, le plus simple pour
    /// l'exploiter est de surcharger les méthodes <see cref="CreateNewSession" />
    /// <see cref="CleanSession" /> et d'appeler votre propre système depuis
    /// <see cref="OnHTTPRequest" /> pour analyser les requêtes.
    /// </summary>
    public abstract class HttpServer
    {
        private int _MaxSlots = 200; 
        internal HttpConfig _Config;

        private VLogger _Logs;
        private TcpListener _HttpServerListener;
        private System.Threading.Mutex _HttpServerMutex = new System.Threading.Mutex();

        private HttpClient[] _HttpClients = null;
        private int _NextFreeClientPIndex = -1;
        private HttpClient _NextFreeClient = null;

        internal HttpCache _Cache = new HttpCache();
        /// <summary>
        /// Accède au cache du serveur HTTP.
        /// </summary>
        public HttpCache Cache { get { return _Cache; } }
        /// <summary>
        /// Créé une nouvelle instance de serveur HTTP.
        /// </summary>
        /// <param name="Logger">Logger VLogger pour sauvegarder les connexions.</param>
        /// <param name="Configuration">Instance de configuration d'écoute.</param>
        public HttpServer(VLogger Logger, HttpConfig Configuration)
        {
            _Logs = Logger;
            _Config = Configuration;
        }
        /// <summary>
        /// Démarre le serveur HTTP avec la configuration d'écoute renseignée.
        /// </summary>
        public void Start()
        {
            _HttpServerMutex.WaitOne();
            try
            {
                // A running listener is stopped first, so calling Start twice rebinds with the
                // current configuration instead of leaving two listeners.
                if (_HttpServerListener != null)
                    Stop();

                // The slot pool is built only on the first start and reused by later starts. The
                // mutex is re-entered here, which works because a Mutex can be acquired again by
                // the thread that already owns it.
                InitClientsEnvironment();
                
                try
                {
                    // The address must be a literal IP because IPAddress.Parse is used, and a
                    // parse, port conversion or bind failure is rethrown wrapped in one
                    // configuration error with the cause as inner exception.
                    _HttpServerListener = new TcpListener(IPAddress.Parse(_Config.ListenAddr), Convert.ToInt32(_Config.ListenPort));
                    _HttpServerListener.Start();
                    // Only one accept is pending at a time; each completed accept starts the next
                    // one, so the pool is never handed more sockets than it has free slots.
                    _HttpServerListener.BeginAcceptSocket(OnNewConnection, _HttpServerListener);
                }
                catch (Exception ex)
                {
                    throw new Exception(
                        LoadPack.Translate("Décodage de la configuration d'écoute impossible !"), ex);
                }
            }
            finally
            {
                _HttpServerMutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Arrête le serveur HTTP. En cas d'erreur, celle-ci est masquée.
        /// </summary>
        public void Stop()
        {
            _HttpServerMutex.WaitOne();
            try
            {
                try
                {
                    // The field is cleared before the listener stops, so a pending accept callback
                    // that runs after this sees null and returns without calling EndAcceptSocket.
                    TcpListener tcpSocket = _HttpServerListener;
                    if (tcpSocket != null)
                    {
                        _HttpServerListener = null;
                        tcpSocket.Stop();

                        // Every slot is closed, busy or not, so open connections are cut when the
                        // server stops.
                        foreach (HttpClient httpClient in _HttpClients) 
                            httpClient.Close();
                    }
                }
                catch { }
            }
            finally
            {
                _HttpServerMutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Initialise l'environnement des structures et des threads 
        /// de gestion des clients.
        /// </summary>
        private void InitClientsEnvironment()
        {
            _HttpServerMutex.WaitOne();
            try
            {
                if (_HttpClients == null)
                {
                    _HttpClients = new HttpClient[_MaxSlots];

                    _NextFreeClientPIndex = 0;
                    _NextFreeClient = null;

                    for (int CPT = 0; CPT < _HttpClients.Length; CPT++)
                        _HttpClients[CPT] = new HttpClient(this);

                    // After the pool is built, this points the free-slot cursor at the first idle
                    // slot so the first accepted connection has somewhere to go.
                    MoveToFreeClient();
                }
            }
            finally
            {
                _HttpServerMutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Appellé lorsqu'un client gérant une connexion est de nouveau prêt
        /// après traitement. Utilisé en interne par l'environnement.
        /// </summary>
        /// <param name="Client"></param>
        internal void PushClientToFreeClients(HttpClient Client)
        {
            _HttpServerMutex.WaitOne();
            try
            {
                // A new accept is started only when the cursor holds no free slot. In that state
                // the accept chain has stopped, because OnNewConnection does not re-arm when the
                // pool is full, and this moves the cursor to the released slot and restarts it. If
                // the cursor is already set, an accept is still pending, and starting another
                // would give two.
                if (_NextFreeClient == null)
                {
                    MoveToFreeClient();
                    TcpListener tcpSocket = _HttpServerListener;
                    if (tcpSocket != null)
                        tcpSocket.BeginAcceptSocket(OnNewConnection, null);
                }
            }
            finally
            {
                _HttpServerMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Fonction devant retourner l'instance de Session suivant le SessionId
        /// donné en paramètre.
        /// </summary>
        /// <param name="SessionId">Le SessionId du cookie SESSID de l'instance 
        /// <see cref="HttpRequest" />.</param>
        /// <returns>Une instance de <see cref="HttpSession" /> sinon null.</returns>
        public virtual HttpSession FindSession(string SessionId)
        {
            return null;
        }
        /// <summary>
        /// Fonction utilisée en interne pour permettre la décorélation du stockage
        /// des sessions dans un environnement d'utilisation. Si cette méthode n'est
        /// pas surchargée, cela ne sert à rien.
        /// </summary>
        /// <param name="Session">Un objet HttpSession.</param>
        public virtual void CleanSession(HttpSession Session)
        { }
        /// <summary>
        /// Fonction permettant de créer une instance de HttpSession en surchargeant
        /// cette méthode d'un objet vous provenant. Si cette méthode n'est pas 
        /// surchargée, les Sessions ne seront pas utilisables.
        /// </summary>
        /// <returns>Un objet HttpSession utilisable ou null.</returns>
        public virtual HttpSession CreateNewSession(HttpRequest Request)
        {
            return null;
        }
        /// <summary>
        /// Déplace le pointeur du prochain client libre vers le prochain client
        /// libre.
        /// </summary>
        private void MoveToFreeClient()
        {
            // The fields are copied into locals and written back only at the end, so the field
            // holds either the old value or the final one and is never seen half advanced. This
            // method takes no lock itself.
            HttpClient[] HttpClients = _HttpClients;
            HttpClient NextFreeClient = _NextFreeClient;
            int NextFreeClientPIndex = _NextFreeClientPIndex;
            int CPT = 0;
            int HttpClientsLenght = HttpClients.Length;
            // The scan is circular and starts after the current index. It makes at most Length+1
            // steps, so with 200 slots all busy it stops after 201 checks and leaves the cursor
            // null.
            while (CPT <= HttpClientsLenght && (NextFreeClient == null || NextFreeClient.IsBusy))
            {
                CPT++;
                NextFreeClientPIndex++;
                // The negative check also covers the starting index of -1, so the first step lands
                // on slot 0.
                if (NextFreeClientPIndex < 0 || NextFreeClientPIndex >= HttpClientsLenght)
                    NextFreeClientPIndex = 0;
                NextFreeClient = HttpClients[NextFreeClientPIndex];
            }
            if (NextFreeClient != null && !NextFreeClient.IsBusy)
                _NextFreeClient = NextFreeClient;
            else
                _NextFreeClient = null;
            _NextFreeClientPIndex = NextFreeClientPIndex;
        }
        /// <summary>
        /// Fonction appelée en callback qui permet de récupérer le socket
        /// du client en attente de correspondance. Ici ce seul objet de cette
        /// classe est appellé. Chaque client contient son propre callback
        /// dans <see cref="HttpClient" />.
        /// </summary>
        /// <param name="ar">Le résultat asynchrone</param>
        private void OnNewConnection(IAsyncResult ar)
        {
            // Held like in PushClientToFreeClients, so Stop cannot close the listener between the
            // null check and EndAcceptSocket/BeginAcceptSocket.
            _HttpServerMutex.WaitOne();
            try
            {
                TcpListener tcpSocket = _HttpServerListener;
                if (tcpSocket != null)
                {
                    Socket acceptSocket = tcpSocket.EndAcceptSocket(ar);
                    if (acceptSocket != null)
                    {
                        HttpClient client = _NextFreeClient;
                        if (client != null)
                        {
                            client.Prepare(acceptSocket);
                            MoveToFreeClient();
                            // When no free slot remains, no new accept is posted.
                            // PushClientToFreeClients restarts accepting once a slot is released.
                            if (_NextFreeClient != null)
                                tcpSocket.BeginAcceptSocket(OnNewConnection, tcpSocket);
                        }
                        else
                            acceptSocket.Close();
                    }
                }
            }
            finally
            {
                _HttpServerMutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Page de status du serveur HTTP. Cette méthode prépare les
        /// entêtes HTTP de la page HTML de configuration. Elle génère
        /// aussi une table en ASCII Art de l'état de chaque slot client.
        /// </summary>
        /// <param name="Request">Un objet HttpRequest de la requête en cours.</param>
        /// <param name="Response">Un objet HttpResponse de la requête en cours.</param>
        private void _DoStatusPage(HttpRequest Request, HttpResponse Response)
        {
            System.IO.StreamWriter s = new System.IO.StreamWriter(Response, Encoding.UTF8, 4096);
            try
            {
                s.Write("<html><title>");
                s.Write("{0}'s status", _Config.ListenAddr);
                s.WriteLine("</title>");
                s.WriteLine("<body>");
                s.Write("<h1>{0}</h1>", WebUtility.HtmlEncode(Request.URI.ToString()));


                s.Write("<h2>Cache state</h2>");
                s.Write(String.Format("<p># objects : {0}</p>", _Cache.CacheNb));
                s.Write(String.Format("<p>Size: {0} bytes.</p>", _Cache.CacheSize));


                s.Write("<h2>Slots state</h2>");
                s.WriteLine("Legends:<ul>");
                s.WriteLine("<li><strong>-</strong> : free slot</li>");
                s.WriteLine("<li><strong>c</strong> : cleaning</li>");
                s.WriteLine("<li><strong>I</strong> : initialization</li>");
                s.WriteLine("<li><strong>R</strong> : reading or waiting socket</li>");
                s.WriteLine("<li><strong>F</strong> : fetching result</li>");
                s.WriteLine("<li><strong>W</strong> : writing to socket</li>");
                s.WriteLine("</ul>");

                int MaxBytesInLine = 0;
                string c;
                foreach (HttpClient client in _HttpClients)
                {
                    c = "";
                    // A state with no case here writes an empty string but still counts toward the
                    // line width.
                    switch (client._State)
                    {
                        case HttpClient.ClientState.Clean:
                            c = "-";
                            break;
                        case HttpClient.ClientState.Cleaning:
                            c = "c";
                            break;
                        case HttpClient.ClientState.Initing:
                            c = "I";
                            break;
                        case HttpClient.ClientState.Reading:
                            c = "R";
                            break;
                        case HttpClient.ClientState.Working:
                            c = "F";
                            break;
                        case HttpClient.ClientState.Writing:
                            c = "W";
                            break;
                    }
                    s.Write(c);

                    MaxBytesInLine++;

                    // A <br/> is written after every 81 characters, because the counter is reset
                    // only once it passes 80, so each line is at most 81 slots wide.
                    if (MaxBytesInLine > 80)
                    {
                        MaxBytesInLine = 0;
                        s.Write("<br/>");
                    }
                }
                s.Write("<br/>");

                s.WriteLine("</body></html>");
            }
            finally
            {
                s.Close();
            }
        }
        /// <summary>
        /// Fonction utilisée en interne pour appeller le systeme de dispatch.
        /// </summary>
        /// <param name="Request">Une instance de HttpRequest.</param>
        /// <param name="Response">Une instance de HttpResponse.</param>
        internal void _ExecuteHTTPRequest(HttpRequest Request, HttpResponse Response)
        {
            // The status page is matched only on the exact path with a trailing slash, and it is
            // checked before the cache and OnHTTPRequest, so neither can override it.
            if (Request.URI.AbsolutePath == "/status/")
            {
                _DoStatusPage(Request, Response);
                return;
            }
            // The cache is keyed on the absolute path. On a hit, OnHTTPRequest is never called for
            // that request.
            HttpCacheItem CachedItem = _Cache.GetEntry(Request.URI.AbsolutePath);
            if (CachedItem != null)
            {
                Response.ServeFromCache(CachedItem);
                return;
            }

            OnHTTPRequest(Request, Response);
        }
        /// <summary>
        /// Méthode test appelée dès qu'un client émet une requête complète (après
        /// le double CR/LF final). Cette méthode dans cette classe ne fait rien par
        /// défaut. Réécrivez cette méthode pour recevoir chacune des requêtes avec son
        /// instance de connexion associée.
        /// </summary>
        /// <param name="Request">La requête du client.</param>
        /// <param name="Response">La réponse vers le client.</param>
        public virtual bool OnHTTPRequest(HttpRequest Request, HttpResponse Response)
        {
            return false;
        }
    }
}
