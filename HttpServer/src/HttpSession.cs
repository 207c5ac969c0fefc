/*
 * Session tied to a client's IP address and user agent, with an id of 32 lowercase hex characters;
 * a session named in a request's cookie is accepted by Check only when both owner values match.
 */
using System.Text;

// Pour le MD5
using System.Security.Cryptography;

namespace HttpServer
{
    public class HttpSession
    {
        /// <summary>
        /// Id de la session
        /// </summary>
        public readonly string Id;
        /// <summary>
        /// Adresse du proprietaire
        /// </summary>
        public readonly string OwnerAddr;
        /// <summary>
        /// User agent du Proprietaire
        /// </summary>
        public readonly string UserAgent;

        public HttpSession(HttpRequest Request)
        {
            //generate session id
            RandomNumberGenerator _rng = RandomNumberGenerator.Create();
            //creates 256 byte array 
            byte[] _bytes = new byte[0x100];
            // 256 random bytes are hashed with MD5, whose 16-byte result is written as two hex
            // digits per byte, giving the id format that the SESSID cookie pattern accepts.
            _rng.GetBytes(_bytes);
            MD5 _mymd5 = new MD5CryptoServiceProvider();
            StringBuilder _stringBuilder = new StringBuilder();
            foreach (byte b in _mymd5.ComputeHash(_bytes))
            {
                _stringBuilder.AppendFormat("{0:x2}", b);
            }
            Id = _stringBuilder.ToString();
            UserAgent = Request._UserAgent;
            // The remote address is stored as text and compared as text in Check.
            OwnerAddr = ((System.Net.IPEndPoint)Request._Client._ClientSocket.RemoteEndPoint).Address.ToString();
        }

        public bool Check(HttpRequest Request)
        {
            // Both the address and the user agent must equal the stored ones, otherwise the
            // session is refused.
            if (((System.Net.IPEndPoint)Request._Client._ClientSocket.RemoteEndPoint).Address.ToString() != OwnerAddr)
                return false;
            if (Request._UserAgent != UserAgent)
                return false;
            return true;
        }
    }
}
