using System;

using LoadResources;

namespace HttpServer
{
    /// <summary>
    /// Classe d'exception spécifique afin de permettre de pouvoir filter
    /// par catch le type d'exception retournée par le code R/W du serveur HTTP.
    /// </summary>
    public class HttpException : Exception
    {
        /// <summary>
        /// Constructeur d'exception simple sans message complémentaire.
        /// </summary>
        /// <param name="Code">Un code d'exception HTTP (403,404,...) </param>
        public HttpException(int Code)
            : base(LoadPack.StringFormat("Erreur HTTP {0}", Code))
        { }
        /// <summary>
        /// Construit une exception simple avec un message complémentaire.
        /// </summary>
        /// <param name="Code">Un code d'exception HTTP (403,404,...) </param>
        /// <param name="Message">Un message additionnel.</param>
        public HttpException(int Code, String Message)
            : base(LoadPack.StringFormat("Erreur HTTP {0} : {1}", Code, Message))
        { }
        /// <summary>
        /// Construit une exception simple avec une imbrication d'exception.
        /// </summary>
        /// <param name="Code">Un code d'exception HTTP (403,404,...) </param>
        /// <param name="InnerException">Une exception imbriquée.</param>
        public HttpException(int Code, Exception InnerException)
            : base(LoadPack.StringFormat("Erreur HTTP {0}", Code), InnerException)
        { }
        /// <summary>
        /// Construit une exception simple avec un message complémentaire et
        /// une imbrication d'exception.
        /// </summary>
        /// <param name="Code">Un code d'exception HTTP (403,404,...) </param>
        /// <param name="Message">Un message additionnel.</param>
        /// <param name="InnerException">Une exception imbriquée.</param>
        public HttpException(int Code, String Message, Exception InnerException)
            : base(LoadPack.StringFormat("Erreur HTTP {0} : {1}", Code, Message), InnerException)
        { }
    }
}
