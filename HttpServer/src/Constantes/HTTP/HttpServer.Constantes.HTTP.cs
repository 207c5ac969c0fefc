namespace HttpServer.Constantes.HTTP
{
    /// <summary>
    /// Enumération des versions du protocole HTTP supportées par l'environnement.
    /// </summary>
    public enum ProtocolVersions
    {
        /// <summary>
        /// The numbers are the version digits without the dot, so HTTP 1.1 is 11. These values stay
        /// distinct so they can be compared as integers.
        /// </summary>
        HTTP09 = 9,
        HTTP10 = 10,
        HTTP11 = 11
    }
    /// <summary>
    /// Enumération des méthodes valides d'une requête HTTP envoyée par un client.
    /// </summary>
    public enum MessageTypes
    {
        GET, PUT, POST, OPTIONS, HEAD, DELETE, TRACE, CONNECT
    }
    /// <summary>
    /// Enumération des types de contenus valides d'une requête vers un client.
    /// </summary>
    public enum ContentTypes
    {
        /// <summary>
        /// Each name must have a matching case in GetContentTypeString. Otherwise building the
        /// headers throws NotSupportedException.
        /// </summary>
        Binary, /* application/octet-stream */
        Text, /* text/plain */
        HTML, /* text/html */
        PNG, /* image/png */
        JPEG, /* image/jpeg */
        CSS, /* text/css */
        JS, /* text/javascript */
        GZip, /* application/x-gzip */
        VideoMPEG, /* video/mpeg */
        XML
    }
}
