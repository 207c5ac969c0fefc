namespace HttpServer
{
    public class HttpConfig
    {
        /// <summary>
        /// Adresse d'écoute du Serveur
        /// </summary>
        public string ListenAddr = "0.0.0.0";
        /// <summary>
        /// Port d'écoute du Serveur
        /// </summary>
        public int ListenPort = 8080;

        /// <summary>
        /// Upper bound in characters for the request line and for one header (with its continuation
        /// lines); beyond it the request is rejected with 400 or 414.
        /// </summary>
        public int MaxRequestLength = 1048576;
    }
}
