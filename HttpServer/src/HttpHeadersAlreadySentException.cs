/*
 * Exception for changing a response header after it was sent, with a message from
 * LoadPack.Translate.
 */
using System;
using LoadResources;

namespace HttpServer
{
    public class HttpHeadersAlreadySentException : Exception
    {
        public HttpHeadersAlreadySentException()
            : base(LoadResources.LoadPack.Translate("Impossible de modifier l'entête de réponse, celle-ci a déjà été envoyée !"))
        {

        }
    }
}
