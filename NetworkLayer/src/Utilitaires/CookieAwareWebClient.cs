/*
 * WebClient that shares one cookie container across all its requests and gives each request a
 * timeout, 65000 ms by default.
 */
using System;
using System.Net;

namespace NetworkLayer.Utilitaires
{
    public class CookieAwareWebClient : WebClient
    {
        private int _Timeout = 65000;
        private CookieContainer m_container = new CookieContainer();
        public int TimeOut { get { return _Timeout; } set { _Timeout = value; } }


        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            // Only HTTP requests get the cookies; every request gets the timeout.
            if (request is HttpWebRequest) (request as HttpWebRequest).CookieContainer = m_container;
            request.Timeout = this._Timeout;
            return request;
        }

    }
}
