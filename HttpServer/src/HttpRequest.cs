/*
 * Parses an HTTP request head that arrives in byte chunks from the client socket, one
 * ReadRequestFromBuffer call per received chunk. Bytes are split into CR LF terminated lines, and
 * each full line goes to _ProcessHttpRequestHeaderLine, which walks a small state machine: first
 * the request line, then header lines until a blank line. On the blank line the query string is
 * split into Args and ArrayArgs, the path is unescaped and URI is built, and parsing moves to
 * Finished. Malformed or oversized input raises HttpException with a status code, and only GET is
 * accepted.
 */
using System;
using System.Text.RegularExpressions;
using System.Net;
using HTTP = HttpServer.Constantes.HTTP;
using System.Collections.Generic;
using System.Text;

namespace HttpServer
{
	/// <summary>
	/// classe contenant les informations de la requête du client
	/// </summary>
    public class HttpRequest
    {
        #region Regexp
        private const string _Http_procotol_separators = "\\(\\)<>@,;:\\\\\"/\\[\\]\\?=\\{\\}\\ \t";
        /// <summary>
        /// A token is one or more characters that are none of the HTTP separators: parentheses,
        /// angle brackets, @, comma, semicolon, colon, backslash, quote, slash, square brackets,
        /// question mark, equals, braces, space or tab.
        /// </summary>
        private const string _Http_protocol_token = "[^\\(\\)<>@,;:\\\\\"/\\[\\]\\?=\\{\\}\\ \t]+";

        /// <summary>
        /// Captures the session id after SESSID= as a run of hex digits, in either case because of
        /// IgnoreCase.
        /// </summary>
        private const string _Http_cookie_sessid = @"SESSID=(?<sessid>[0-9a-f]+)";


        /// <summary>
        /// Matches "METHOD URI HTTP/major.minor", e.g. "GET /index.html?a=1 HTTP/1.1" gives method
        /// GET, uri /index.html?a=1, major 1 and minor 1; the uri group cannot contain spaces.
        /// </summary>
        private static Regex _RE_Request_line =
            new Regex(@"(?<method>" + _Http_protocol_token + @") (?<uri>[^ ]+) HTTP/(?<major_version>[0-9]+).(?<minor_version>[0-9]+)",
                                    RegexOptions.Compiled | RegexOptions.IgnoreCase);


        private static Regex _RE_Cookie_sessid = new Regex(_Http_cookie_sessid, RegexOptions.Compiled | RegexOptions.IgnoreCase);
        #endregion

        /// <summary>
        /// Value of the Host header; it stays empty when the request sends none, and a default is
        /// filled in when URI is built.
        /// </summary>
        private string _Host = "";

        /// <summary>
        /// Raw request target from the request line; it holds the query until decoding and is reset
        /// to empty once URI is built.
        /// </summary>
        private string _URI = "";

        /// <summary>
        /// Absolute URI built when the headers end; null until then.
        /// </summary>
        public Uri URI;

        public HTTP.ProtocolVersions Protocol = HTTP.ProtocolVersions.HTTP10;

        public HTTP.MessageTypes Method;

        internal string _UserAgent = "";

        /// <summary>
        /// Plain query arguments; null when the query has none.
        /// </summary>
        public Dictionary<string,string> Args;
        /// <summary>
        /// Query arguments whose name ends in [], grouped under the name without the brackets; null
        /// when there are none.
        /// </summary>
        public Dictionary<string, List<string>> ArrayArgs;

        internal bool _SupportOnFlyZipping = true;

        internal HttpClient _Client;

        internal HttpSession _Session;

        public string UserAgent
        {
            get { return _UserAgent; }
        }

        /// <summary>
        /// Reads the endpoint of the client's current socket, so it only works while the connection
        /// is still attached.
        /// </summary>
        public IPAddress RemoteAddr
        {
            get { return ((IPEndPoint)_Client._ClientSocket.RemoteEndPoint).Address; }
        }

        public int RemotePort
        {
            get { return ((IPEndPoint)_Client._ClientSocket.RemoteEndPoint).Port; }
        }

        public IPAddress LocalAddr
        {
            get { return ((IPEndPoint)_Client._ClientSocket.LocalEndPoint).Address; }
        }

        public int LocalPort
        {
            get { return ((IPEndPoint)_Client._ClientSocket.LocalEndPoint).Port; }
        }

        public HttpRequest(HttpClient Client)
            : base()
        {
            _Client = Client;
        }

        /// <summary>
        /// Holds the current header together with any continuation lines until the next header or
        /// the blank line shows it is complete.
        /// </summary>
        private StringBuilder _OptionsBuffer = new StringBuilder();

        /// <summary>
        /// Prépare les informations de la requête en fonction du premier chaine HTTP de connexion
        /// </summary>
        /// <param name="HeaderLine">Chaine à tester</param>
        private void _ProcessHttpRequestHeaderLine(ref string HeaderLine)
        {
            // _Step decides how the line is read: the first line is the request line, later ones
            // are headers.
            switch (_Step)
            {
                case HttpDecodeStep.ReadHttpMethod:
                    MatchCollection _MatchRL = _RE_Request_line.Matches(HeaderLine);
                    int _major, _minor;
                    // No request-line match gives 400 Bad Request.
                    if (_MatchRL.Count == 0)
                        throw new HttpException(400);

                    foreach (Match _match in _MatchRL)
                    {
                        // Any method other than GET gives 501 Not Implemented.
                        switch (_match.Groups["method"].Value.ToUpper())
                        {
                            case "GET":
                                Method = HTTP.MessageTypes.GET;
                                break;
                            default:
                                throw new HttpException(501);
                        }

                        _major = Convert.ToInt32(_match.Groups["major_version"].Value);
                        _minor = Convert.ToInt32(_match.Groups["minor_version"].Value);

                        // Major 0 maps to HTTP/0.9, exactly 1.0 to HTTP/1.0, and anything else,
                        // including 1.1 and 2.0, to HTTP/1.1.
                        if (_major < 1)
                        {
                            Protocol = HTTP.ProtocolVersions.HTTP09;
                        }
                        else if (_major == 1 && _minor == 0)
                        {
                            Protocol = HTTP.ProtocolVersions.HTTP10;
                        }
                        else
                        {
                            Protocol = HTTP.ProtocolVersions.HTTP11;
                        }
                        _URI = _match.Groups["uri"].Value;
                    }
                    _Step = HttpDecodeStep.ReadHttpOptions;
                    break;
                case HttpDecodeStep.ReadHttpOptions:
                    string _StrToProcess = null;
                    // A blank line ends the headers, so the last buffered header is taken for
                    // processing and the buffer is dropped.
                    if (HeaderLine == "")
                    {
                        _StrToProcess = _OptionsBuffer.ToString();
                        _OptionsBuffer = null;
                    }
                    else
                    {
                        // A line starting with a space or tab continues the previous header and is
                        // appended to it; any other line first releases the buffered header for
                        // processing and starts a new buffer, so each header is handled one line
                        // late, once it is known to be complete.
                        if ((HeaderLine[0] != ' ') && (HeaderLine[0] != '\t'))
                        {
                            _StrToProcess = _OptionsBuffer.ToString();
                            _OptionsBuffer = new StringBuilder();
                        }
                        _OptionsBuffer.Append(HeaderLine);
                        // A single header with its continuations longer than MaxRequestLength
                        // gives 400.
                        if (_OptionsBuffer.Length > _Client._HttpServer._Config.MaxRequestLength)
                            throw new HttpException(400);
                    }

                    if ((_StrToProcess != null) && (_StrToProcess != ""))
                    {
                        // Splits at the first colon only, so a value such as "localhost:8080"
                        // keeps its own colons; a line without a colon is ignored.
                        string[] _options = _StrToProcess.Split(new char[] { ':' },2);
                        if (_options.Length > 1)
                        {
                            string _Value = _options[1].Trim();
                            switch (_options[0].Trim().ToLower())
                            {
                                case "host":
                                    _Host = _Value;
                                    break;
                                case "user-agent":
                                    _UserAgent = _Value;
                                    break;
                                case "cookie":
                                    // Each SESSID found is looked up on the server; a known
                                    // session is attached only when Check accepts this request,
                                    // and a later match can replace an earlier one.
                                    MatchCollection _MatchCookie = _RE_Cookie_sessid.Matches(_Value);
                                    foreach (Match _match in _MatchCookie)
                                    {
                                        HttpSession _ses;
                                        _ses = _Client._HttpServer.FindSession(_match.Groups["sessid"].Value);
                                        if (_ses != null)
                                        {
                                            if (_ses.Check(this))
                                                _Session = _ses;
                                        }
                                    }
                                    break;
                                default:
                                    // Unknown headers are only logged.
                                    Console.WriteLine("Options non gérée: " + _StrToProcess);
                                    break;
                            }
                        }
                    }

                    // Fin des options
                    if (HeaderLine == "")
                    { // decode uri 
                        try
                        {
                            // Recupération des options passée dans l'URL...
                            int Pos = _URI.IndexOf('?');
                            // A query is split off only when '?' is past the first character; the
                            // substring keeps the leading '?', which the split turns into an empty
                            // first piece that has no '=' and is skipped.
                            if (Pos > 0)
                            {
                                string _Arg = _URI.Substring(Pos);
                                string[] _PArg = _Arg.Split(new char[] { '?','&' });

                                foreach (string _s in _PArg)
                                {
                                    // Pieces without '=' are ignored; '+' becomes a space before
                                    // percent-decoding, so "a+b=1%2C2" gives key "a b" and value
                                    // "1,2".
                                    int _Sep = _s.IndexOf('=');
                                    if (_Sep >= 0)
                                    {
                                        string _Key = Uri.UnescapeDataString(_s.Substring(0, _Sep).Replace('+', ' '));
                                        _Sep++;
                                        string _Val = Uri.UnescapeDataString(_s.Substring(_Sep, _s.Length - _Sep).Replace('+', ' '));
                                        // For "?b[]=2&b[]=3" the key becomes "b" and
                                        // ArrayArgs["b"] holds "2" then "3", in query order.
                                        if (_Key.EndsWith("[]"))
                                        {
                                            _Key = _Key.Substring(0, _Key.Length - 2);
                                            if (ArrayArgs == null)
                                                ArrayArgs = new Dictionary<string, List<string>>();
                                            if (!ArrayArgs.ContainsKey(_Key))
                                                ArrayArgs.Add(_Key,new List<string>());
                                            ArrayArgs[_Key].Add(_Val);
                                        }
                                        else
                                        {
                                            if (Args == null)
                                                Args = new Dictionary<string, string>();
                                            // A repeated plain key keeps its last value, e.g.
                                            // "?a=1&a=2" gives Args["a"] = "2".
                                            if (Args.ContainsKey(_Key))
                                                Args[_Key] = _Val;
                                            else
                                                Args.Add(_Key, _Val);
                                        }

                                    }
                                }
                                _URI = _URI.Substring(0, Pos);
                            }

                            // The path is unescaped only after the query is removed, so an encoded
                            // '?' or '&' in the path cannot split it.
                            _URI = Uri.UnescapeDataString(_URI);
                            if (_Host == "")
                                _Host = "localhost:" + _Client._HttpServer._Config.ListenPort.ToString();
                            // An absolute target sent as http or https is used as is; otherwise
                            // scheme, host and path are joined.
                            if ((_URI.StartsWith("http://")) || (_URI.StartsWith("https://")))
                                URI = new Uri(_URI);
                            else
                            {
                                StringBuilder _Make = new StringBuilder();
                                _Make.Append("http://");
                                _Make.Append(_Host);
                                _Make.Append(_URI);
                                URI = new Uri(_Make.ToString());

                            }
                        }
                        catch
                        {
                            // Any failure while decoding the query or building the Uri becomes
                            // 400.
                            throw new HttpException(400);
                        }

                        _URI = "";
                    }
                    break;
            }
        }

        enum HttpDecodeStep
        {
            ReadHttpMethod,
            ReadHttpOptions,
            ReadHttpBody,
            Finished
        }

        /// <summary>
        /// Parse position carried between calls, since one request may arrive over several socket
        /// reads.
        /// </summary>
        private HttpDecodeStep _Step = HttpDecodeStep.ReadHttpMethod;

        /// <summary>
        /// Text of the line being assembled; it keeps a partial line between calls and is set to
        /// null once the head is finished.
        /// </summary>
        private StringBuilder _Buffer = new StringBuilder();

        /// <summary>
        /// Last byte seen, kept across calls so a CR at the end of one chunk and an LF at the start
        /// of the next still end a line.
        /// </summary>
        private byte _LastChar = 0;

        /// <summary>
        /// Lit les requete client à partir du buffer
        /// </summary>
        /// <param name="buffer">Buffer d'entrée (de octets)</param>
        /// <param name="count">Quantité de données lues du buffer</param>
        /// <returns>
        /// retourne true si on doit continuer la lecture de la requete
        /// retourne false si la requete est terminée.
        /// </returns>
        public Boolean ReadRequestFromBuffer(byte[] buffer,int count)
        {
            int StartIndex = 0;
            // In any step other than the request line or headers no bytes are parsed and only the
            // return value reflects the step.
            switch (_Step)
            {
                case HttpDecodeStep.ReadHttpMethod:
                case HttpDecodeStep.ReadHttpOptions:
                    // The loop stops right after the blank line, so bytes that follow it in the
                    // same chunk are not consumed.
                    for (int i = 0; (i < count) && (_Step != HttpDecodeStep.Finished); i++)
                    {
                        byte _c = buffer[i];
                        string _HeaderLine;
                        switch (_c)
                        {
                            // An LF ends a line only after a CR; a bare LF is not a terminator and
                            // stays among the pending bytes.
                            case 10:
                                if (_LastChar == 13)
                                {
                                    // The bytes since the last CR or LF are appended to the line
                                    // before it is processed.
                                    if ((i - StartIndex) > 0)
                                        _Buffer.Append(Encoding.ASCII.GetString(buffer, StartIndex, i - StartIndex));
                                    StartIndex = i + 1;
                                    _HeaderLine = _Buffer.ToString();
                                    _ProcessHttpRequestHeaderLine(ref _HeaderLine);
                                    // The blank line that ends the head moves the step to
                                    // Finished, which the return value reports as false.
                                    if (_HeaderLine == "")
                                    {
                                        _Step = HttpDecodeStep.Finished;
                                        _Buffer = null;
                                    }
                                    else
                                        _Buffer = new StringBuilder();
                                }                           
                                break;
                            // A CR flushes the pending bytes into the line and is itself left out,
                            // so lines never contain it.
                            case 13:
                                if ((i - StartIndex) > 0)
                                    _Buffer.Append(Encoding.ASCII.GetString(buffer, StartIndex, i - StartIndex));
                                StartIndex = i + 1;
                                break;
                            
                        }
                        _LastChar = _c;
                    }

                    // Bytes after the last terminator are kept, so a line split across two reads
                    // is joined on the next call.
                    if ((_Step != HttpDecodeStep.Finished) && (StartIndex != count))
                    {
                        if (count - StartIndex > 0)
                            _Buffer.Append(Encoding.ASCII.GetString(buffer, StartIndex, count - StartIndex));
                    }

                    // An over-long line on the request line gives 414 URI Too Long and on the
                    // headers gives 400; with the default limit of 1048576 characters, a line one
                    // character longer fails.
                    if ((_Step == HttpDecodeStep.ReadHttpMethod) && (_Buffer.Length > _Client._HttpServer._Config.MaxRequestLength))
                        throw new HttpException(414);
                    if ((_Step == HttpDecodeStep.ReadHttpOptions) && (_Buffer.Length > _Client._HttpServer._Config.MaxRequestLength))
                        throw new HttpException(400);
                    break;
            }
            return _Step != HttpDecodeStep.Finished;
        }

    }
}
