using System;
using System.Linq;
using System.Text;

using HttpServer.Constantes.HTTP;

using System.Net;
using System.Net.Sockets;

using System.IO;
using System.IO.Compression;

using System.Reflection;

using LoadResources;

namespace HttpServer
{
    /// <summary>
    /// Cette classe est une implémentation minimaliste d'une réponse HTTP
    /// vers un client. Les méthodes y sont appelées selon les états
    /// de fonctionnement client détaillés dans l'énumérateur ClientState.
    /// 
    /// L'API de l'objet, via la sous-classe ClientState n'est pas publique
    /// aussi est-il pas propice à l'utiliser directement, si nécessaire,
    /// seul l'objet HttpResponse est mis à jour via les méthodes Serve*
    /// qui sont les méthodes par défaut à utiliser pour défini la façon
    /// dont le contenu sera fourni au client.
    /// </summary>
    public class HttpResponse : Stream
    {
        private long _SentBytes = 0;
        private HttpResponseStream _NetworkStream;
        private Stream _OutputStream;
        private bool _ZipStreamOn = false; 
        public readonly HttpRequest Request;
        public HttpSession Session;
        private bool _OverrideCacheTransfertChunk = false;
        private bool _TransfertChunk;
        /// <summary>
        /// Accède ou défini si possible le support Zip pour la transmission réseau.
        /// 
        /// Selon l'état du défini à avant l'envoi de données vers le client, le 
        /// format gzip est utilisé pour la transmission réseau. Notez que cela ne 
        /// concerne que la méthode Write() si elle est utilisée.
        /// </summary>
        public bool Zip
        {
            // Compression is used only when both the response asks for it and the request allows
            // it. The want flag starts true, so gzip is on by default wherever the client supports
            // it.
            get { return _WantZipOnTheFly & Request._SupportOnFlyZipping; }
            set
            {
                // Once headers are sent or a gzip stream is already in place, switching
                // compression would corrupt the body, so the setter refuses.
                if (_NetworkStream._HttpHeadersSent || _ZipStreamOn)
                    throw new HttpHeadersAlreadySentException();

                _WantZipOnTheFly = value;
            }
        }
        /// <summary>
        /// Accède ou définit si le transfert est stream (plus lent, 
        /// mais moins gourmand en mémoire) ou non (plus rapide, mais plus gourmand
        /// en mémoire et un buffer sera utilisé).
        /// </summary>
        public bool TransfertChunk
        {
            get
            {
                // A cached item always has a known length, so a cache response always sends
                // Content-Length even when gzip is on.
                if (_OverrideCacheTransfertChunk)
                    return false;
                // An unknown length (-1, the default) or on-the-fly gzip forces chunked transfer,
                // because the final byte count cannot be known in advance. Only a known length
                // without gzip respects the caller's choice.
                if ((_ContentLength < 0) || ((_WantZipOnTheFly & Request._SupportOnFlyZipping)))
                    return true;
                return _TransfertChunk;
            }
            set
            {
                if (_NetworkStream._HttpHeadersSent)
                    throw new HttpHeadersAlreadySentException();
                _TransfertChunk = value;
            }
        }
        private ContentTypes _ContentType = ContentTypes.HTML;
        internal long _ContentLength = -1;
        /// <summary>
        /// Accède ou défini le ContentType de la requête HTTP. Cette valeur
        /// ne peut pas être modifiée après envoi des entêtes au client.
        /// </summary>
        public ContentTypes ContentType
        {
            get { return _ContentType; }
            set
            {
                if (_NetworkStream._HttpHeadersSent)
                    throw new HttpHeadersAlreadySentException();
                _ContentType = value;
            }
        }
        /// <summary>
        /// Accède ou défini si possible la longueur du contenu transmis
        /// au client. Cette valeur ne peut pas être modifiée après envoi
        /// des entêtes au client.
        /// </summary>
        public long ContentLength
        {
            get { return _ContentLength; }
            set
            {
                if (_NetworkStream._HttpHeadersSent)
                    throw new HttpHeadersAlreadySentException();
                _ContentLength = value;
            }
        }
        internal DateTime _ResponseStartDate = DateTime.Now;
        private bool _ZipOnFly = true;
        private bool _WantZipOnTheFly = true;
        internal HttpResponse(HttpRequest Request, Socket SendSocket)
        {
            this.Request = Request;
            this._NetworkStream = new HttpResponseStream(this, SendSocket);
            // Writes go through a buffer of 65535 bytes before the network stream, so small Write
            // calls are grouped into larger socket sends.
            this._OutputStream = new BufferedStream(this._NetworkStream, 65535);

            // The session is copied from the request, so PrepareHeaders emits Set-Cookie only when
            // a handler assigns a different session.
            Session = Request._Session;
        }
        #region static contructeur
        /// <summary>
        /// Cette propriété accède à la date de création des ressources
        /// liées à l'application (via les fichiers embarqués uniquement)
        /// accessibles à travers la méthode ServeFromResource().
        /// </summary>
        public static DateTime ResourcesCreationDate;
        /// <summary>
        /// Permet de récupérer la valeur ResourcesCreationDate.
        /// </summary>
        static HttpResponse()
        {
            // The date is the last write time, in UTC, of the assembly file holding this class,
            // and it is read once per process.
            ResourcesCreationDate = File.GetLastWriteTimeUtc(Assembly.GetExecutingAssembly().Location);
        }
        #endregion

        internal Stream _ASyncSendStream = null;

        #region Override Stream Base
        /// <summary>
        /// Cette propriété accède le support de lecture de cette instance.
        /// </summary>
        public override bool CanRead { get { return false; } }
        /// <summary>
        /// Cette propriété accède le support de déplacement de cette instance.
        /// </summary>
        public override bool CanSeek { get { return false; } }
        /// <summary>
        /// Cette propriété accède le support d'écriture de cette instance.
        /// </summary>
        public override bool CanWrite { get { return true; } }
        /// <summary>
        /// Cette propriété accède la longueur du flux.
        /// </summary>
        public override long Length
        {
            get { return _NetworkStream.Length; }
        }
        /// <summary>
        /// Cette propriété accède à la position du flux, soit le
        /// nombre d'octets écrits. Elle n'est pas modifiable.
        /// </summary>
        public override long Position
        {
            get { return this._SentBytes; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Accès au support de lecture hors service.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Accès au support de déplacement hors service.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Accès au support de défini la longueur hors service.
        /// </summary>
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Cette méthode appelle la fermeture de votre objet.
        /// </summary>
        public override void Close()
        {
            this._OutputStream.Close();
        }
        /// <summary>
        /// Cette méthode envoi les buffers du flux vers le client.
        /// </summary>
        public override void Flush()
        {
            this._OutputStream.Flush();
        }
        #endregion

        /// <summary>
        /// Cette méthode retourn le ContentTypes de la requête 
        /// en fonction de l'extension du fichier donnée.
        /// </summary>
        /// <param name="Filename">Le nom de fichier.</param>
        /// <returns>Le type de contenu associé à l'extension</returns>
        public static ContentTypes GetContentTypeByExt(String Filename)
        {
            // Matching is on the lowercased extension, so ".PNG" gives PNG. Any unlisted
            // extension, or a name with none, falls back to Binary.
            switch (Path.GetExtension(Filename).ToLower())
            {
                case ".css": return ContentTypes.CSS;
                case ".js": return ContentTypes.JS;
                case ".html":
                case ".htm": return ContentTypes.HTML;
                case ".gz":
                case ".gzip":
                case ".zip": return ContentTypes.GZip;
                case ".png": return ContentTypes.PNG;
                case ".jpg":
                case ".jpeg": return ContentTypes.JPEG;
                case ".txt":
                case ".sql": return ContentTypes.Text;
                case ".xml": return ContentTypes.XML;
                case ".mpeg":
                case ".mp4":
                case ".mpg": return ContentTypes.VideoMPEG;
                default: return ContentTypes.Binary;
            }
        }
        /// <summary>
        /// Méthode simple retournant la valeur du ContentTypes demandé dans le type MIME.
        /// </summary>
        /// <param name="Type">Un type de contenu ContentTypes</param>
        /// <returns>Le type MIME de la requête.</returns>
        private static String GetContentTypeString(ContentTypes Type)
        {
            switch (Type)
            {
                case ContentTypes.Binary:
                    return "application/octet-stream";
                case ContentTypes.CSS:
                    return "text/css";
                case ContentTypes.HTML:
                    return "text/html";
                case ContentTypes.JPEG:
                    return "image/jpeg";
                case ContentTypes.PNG:
                    return "image/png";
                case ContentTypes.JS:
                    return "text/javascript";
                case ContentTypes.XML:
                    return "text/xml";
                case ContentTypes.Text:
                    return "text/plain";
                case ContentTypes.GZip:
                    return "application/x-gzip";
                case ContentTypes.VideoMPEG:
                    return "video/mpeg";
                default:
                    // A ContentTypes value with no case here, currently XML... is mapped above, so
                    // only values added later reach this throw, and it fails header generation.
                    throw new NotSupportedException(LoadPack.StringFormat("Format {0} non supporté !", Type));
            }
        }
        /// <summary>
        /// Prépare la réponse HTTP en fonction des options fournies.
        /// </summary>
        /// <returns>Un tableau de byte à envoyer vers le client pour les entêtes HTTP
        /// de la réponse. Le tableau est complet.</returns>
        internal byte[] PrepareHeaders()
        {
            StringBuilder sb = new StringBuilder();
            
            sb.AppendLine("HTTP/1.1 200 OK");

            sb.Append("Content-Type: ");
            sb.AppendLine(GetContentTypeString(this.ContentType));

            if (this.Zip)
                sb.AppendLine("Content-Encoding: gzip");

            if (TransfertChunk)
                sb.AppendLine("Transfer-Encoding: chunked");
            else
                sb.AppendLine(String.Format("Content-Length: {0}", _ContentLength));

            // Set-Cookie is sent only when the session changed during the request. Setting the
            // session to null sends SESSID=0 rather than removing the cookie.
            if (Request._Session != Session)
            {
                sb.Append("Set-Cookie: SESSID=");
                if (Session == null)
                    sb.AppendLine("0");
                else
                    sb.AppendLine(Session.Id);
            }

            // Every response closes the connection, so only one request is served per socket.
            sb.AppendLine("Connection: close");
            sb.AppendLine();
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
        /// <summary>
        /// Cette méthode sert à avoir un source de type Stream asynchrone.
        /// L'envoi de donnée en asynchrone sera systématiquement utilisé.
        /// </summary>
        /// <param name="Source">Le stream source.</param>
        /// <param name="ContentType">Le type de contenu à associer.</param>
        /// <param name="LastModifiedDT">La date du dernier changement.</param>
        public void ServeFromStream(Stream Source, ContentTypes ContentType, DateTime LastModifiedDT)
        {
            this.ContentType = ContentType;
            this._ASyncSendStream = Source;
        }
        /// <summary>
        /// Cette méthode sert à servir un item du cache depuis Request.Cache
        /// </summary>
        /// <param name="ItemToServe">Une instance de CacheItem.</param>
        public void ServeFromCache(HttpCacheItem ItemToServe)
        {
            Console.WriteLine("Servi depuis le cache !");
            this.ContentType = ItemToServe.ContentType;
            // Cached items are sent with Content-Length, never chunked, and marking the gzip
            // stream as already on stops Write from wrapping the output again.
            this._OverrideCacheTransfertChunk = true;
            this._WantZipOnTheFly = true;
            this._ZipStreamOn = true;

            // Cached data is stored gzip-compressed. A client without gzip support gets it
            // decompressed, sized by the uncompressed length. Other clients get the stored bytes
            // as they are, sized by the compressed length.
            if (!Request._SupportOnFlyZipping)
            {
                _ContentLength = ItemToServe.UncompressedSize;
                _ASyncSendStream = new GZipStream(ItemToServe.CreateStream(), CompressionMode.Decompress, false);
            }
            else
            {
                _ContentLength = ItemToServe.Size;
                _ASyncSendStream = ItemToServe.CreateStream();
            }
        }
        /// <summary>
        /// Cette méthode sert à servir la ressource données et embarquée dans le binaire final.
        /// </summary>
        /// <param name="ResourceName">Le nom de la ressource à servir.</param>
        public void ServeFromResource(String ResourceName)
        {
            ContentType = GetContentTypeByExt(ResourceName);

            // GetCallingAssembly resolves to the assembly that called this method, so resources
            // are looked up there and not in this library. Calling it through another wrapper
            // changes which assembly is searched.
            Stream resourceStream = Assembly.GetCallingAssembly().GetManifestResourceStream(ResourceName);
            if (resourceStream == null)
                throw new HttpException(404,LoadPack.StringFormat("Impossible de trouver la ressource «{0}» !", ResourceName));
            try
            {
                ContentLength = resourceStream.Length;
                this._ASyncSendStream = resourceStream;
            }
            catch
            {
                resourceStream.Close();
                throw;
            }
        }
        /// <summary>
        /// Cette méthode sert à servir le fichier binaire donné en paramètre
        /// avec le type de contenu donné.
        /// </summary>
        /// <param name="Filename">Le nom de fichier.</param>
        /// <param name="ContentType">Le typage du contenu.</param>
        public void ServeFromFile(String Filename, ContentTypes ContentType)
        {
            // The cache is checked by the file name as given, so a cached entry takes priority
            // over the file on disk.
            HttpCacheItem ItemToServe = Request._Client._HttpServer._Cache.GetEntry(Filename);
            if (ItemToServe != null)
            {
                Console.WriteLine("Servi depuis le cache VIA ServeFromFile !");
                ServeFromCache(ItemToServe);
                return;
            }

            this.ContentType = ContentType;

            FileStream fr = File.OpenRead(Filename);
            try
            {
                // The length is found by seeking to the end and back, so the stream is positioned
                // at 0 again before it is handed off for sending.
                fr.Seek(0, SeekOrigin.End);
                ContentLength = fr.Position;
                fr.Seek(0, SeekOrigin.Begin);

                this._ASyncSendStream = fr;
            }
            catch
            {
                fr.Close();
                throw;
            }
        }
        /// <summary>
        /// Cette méthode sert à servir le fichier binaire donné en paramètre.
        /// Le type du contenu est déduit de l'extension du fichier.
        /// </summary>
        /// <param name="Filename">Le nom de fichier.</param>
        public void ServeFromFile(String Filename)
        {
            ServeFromFile(Filename, GetContentTypeByExt(Filename));
        }
        /// <summary>
        /// Cette méthode écrit sur le réseau les buffers du flux.
        /// </summary>
        /// <param name="buffer">Le tableau des données à écrire.</param>
        /// <param name="offset">L'offset dans le tableau.</param>
        /// <param name="count">Le nombre de caractère à traîté.</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // The slot shows as Writing on the status page only while the write runs, and the
            // previous state is restored even if the write throws.
            HttpClient.ClientState OldState = Request._Client._State;
            Request._Client._State = HttpClient.ClientState.Writing;
            try
            {
                // The gzip wrapper is installed on the first Write, even one with count 0. Direct
                // writes are compressed only when Zip is on, matching the Content-Encoding header.
                if (_ZipOnFly && this.Zip && !_ZipStreamOn)
                {
                    Stream GZipStream = new GZipStream(this._OutputStream, CompressionMode.Compress, false);
                    _OutputStream = GZipStream;
                    _ZipStreamOn = true;
                }

                if (count > 0)
                {
                    this._OutputStream.Write(buffer, offset, count);
                    this._SentBytes += count;
                }
            }
            finally
            {
                Request._Client._State = OldState;
            }
        }
    }
}
