/*
 * Runs an HTTP server on a loopback port chosen per test and checks its behaviour from the client
 * side, using HttpWebRequest for ordinary requests and raw TcpClient connections for malformed or
 * idle ones. TestServer keeps sessions in a locked dictionary. Its handler echoes the session
 * state, path and parsed arguments as the response body, so each test can compare one string.
 * Handled counts handler calls, which lets tests tell a cached or refused request from a handled
 * one. Dispose stops the server within a time limit, so a hang fails the test instead of blocking
 * the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using HttpServer;
using HttpServer.Constantes.HTTP;
using logger;
using Xunit;

namespace HttpServer.Tests
{
    /// <summary>
    /// Server as 036 IWHttpServer uses it: sessions kept by id, a new one created when the
    /// request carries none, the handler writes the page into the response.
    /// </summary>
    class TestServer : global::HttpServer.HttpServer
    {
        /// <summary>
        /// Keyed by session id and only touched under its own lock, since FindSession and
        /// CreateNewSession can be reached from several connections.
        /// </summary>
        public readonly Dictionary<string, HttpSession> Sessions = new Dictionary<string, HttpSession>();
        /// <summary>
        /// Incremented without a lock; tests read it only after their requests have completed.
        /// </summary>
        public int Handled;

        public TestServer(HttpConfig Config) : base(new VLogger(), Config) { }

        /// <summary>
        /// Returns null for an unknown id, which leaves Response.Session null for OnHTTPRequest.
        /// </summary>
        public override HttpSession FindSession(string SessionId)
        {
            lock (Sessions)
                return Sessions.ContainsKey(SessionId) ? Sessions[SessionId] : null;
        }

        public override HttpSession CreateNewSession(HttpRequest Request)
        {
            lock (Sessions)
            {
                HttpSession s = new HttpSession(Request);
                Sessions.Add(s.Id, s);
                return s;
            }
        }

        /// <summary>
        /// Builds the body as state|path|args|arrays; for example
        /// "/q?k=1&amp;k=2&amp;t[]=x&amp;s=%20z&amp;t[]=y&amp;p=a+b" yields "new|/q|k=2,p=a b,s=
        /// z|t=x+y". Args are sorted by key so the text does not depend on dictionary order.
        /// </summary>
        public override bool OnHTTPRequest(HttpRequest Request, HttpResponse Response)
        {
            Handled++;
            string text;
            if (Response.Session == null)
            {
                // Assigning the new session is what the first test sees as the Set-Cookie header;
                // a known session gets no header.
                Response.Session = CreateNewSession(Request);
                text = "new";
            }
            else
                text = "known:" + Response.Session.Id;
            text += "|" + Request.URI.AbsolutePath;
            if (Request.Args != null)
                text += "|" + string.Join(",", Request.Args.OrderBy(a => a.Key).Select(a => a.Key + "=" + a.Value));
            // Array values keep their order of arrival and are joined with '+'.
            if (Request.ArrayArgs != null)
                text += "|" + string.Join(",", Request.ArrayArgs.Select(a => a.Key + "=" + string.Join("+", a.Value)));
            byte[] b = Encoding.UTF8.GetBytes(text);
            Response.Write(b, 0, b.Length);
            return true;
        }
    }

    public class HttpServerTests : IDisposable
    {
        private readonly TestServer _Server;
        private readonly int _Port;

        public HttpServerTests()
        {
            // Responses of one test may still hold their connection: no wait for a free one.
            ServicePointManager.DefaultConnectionLimit = 64;
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // server can bind that port itself.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            _Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _Server = new TestServer(new HttpConfig { ListenAddr = "127.0.0.1", ListenPort = _Port });
            _Server.Start();
        }

        public void Dispose()
        {
            // Stop closes every slot while requests may still be finishing: bounded, a deadlock fails.
            Assert.True(Task.Run(() => _Server.Stop()).Wait(10000), "Stop hangs");
        }

        private HttpWebResponse Get(string PathAndQuery, string Cookie = null, string UserAgent = "ua1")
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + _Port + PathAndQuery);
            req.Timeout = 10000;
            req.ReadWriteTimeout = 10000;
            // Each request gets its own connection, so a finished test leaves no open connection
            // holding a server slot.
            req.KeepAlive = false;
            req.UserAgent = UserAgent;
            // Lets Body read plain text whether or not the server gzips the response.
            req.AutomaticDecompression = DecompressionMethods.GZip;
            if (Cookie != null)
                req.Headers.Add("Cookie", Cookie);
            return (HttpWebResponse)req.GetResponse();
        }

        private static string Body(HttpWebResponse Resp)
        {
            using (Resp)
            using (StreamReader r = new StreamReader(Resp.GetResponseStream(), Encoding.UTF8))
                return r.ReadToEnd();
        }

        [Fact]
        public void AnswersRequestAndKeepsSessionBySessidCookie()
        {
            HttpWebResponse first = Get("/page");
            Assert.Equal(HttpStatusCode.OK, first.StatusCode);
            string cookie = first.Headers["Set-Cookie"];
            // The whole header must be exactly SESSID= followed by 32 lowercase hex digits, with
            // no other attributes.
            Assert.Matches("^SESSID=[0-9a-f]{32}$", cookie);
            Assert.Equal("new|/page", Body(first));

            // The session cookie comes after another cookie, so the server must find SESSID among
            // several. Substring(7) drops "SESSID=" to leave the bare id.
            HttpWebResponse second = Get("/page", "other=1; " + cookie);
            Assert.Null(second.Headers["Set-Cookie"]);
            Assert.Equal("known:" + cookie.Substring(7) + "|/page", Body(second));
        }

        [Fact]
        public void SessionCookieFromAnotherUserAgentOpensNewSession()
        {
            string cookie = Get("/").Headers["Set-Cookie"];
            // The same cookie sent with a different user agent must not reuse the session; a new
            // cookie and "new|" are expected.
            HttpWebResponse other = Get("/", cookie, "ua2");
            Assert.NotEqual(cookie, other.Headers["Set-Cookie"]);
            Assert.StartsWith("new|", Body(other));
        }

        [Fact]
        public void QueryArgumentsAreDecodedAndArraysCollected()
        {
            // k=1 is overridden by k=2, '+' decodes to a space, %20 to a leading space, and both
            // t[] values are collected into one array.
            Assert.Equal("new|/q|k=2,p=a b,s= z|t=x+y",
                Body(Get("/q?k=1&k=2&t[]=x&s=%20z&t[]=y&p=a+b")));
        }

        [Fact]
        public void CachedEntryIsServedWithoutHandler()
        {
            byte[] data = Encoding.ASCII.GetBytes("body { color: red }");
            // Handled staying 0 shows the cached entry is answered before OnHTTPRequest is called.
            _Server.Cache.AddFromStream(new MemoryStream(data), DateTime.UtcNow, "/iw/x.css", ContentTypes.CSS, true);
            HttpWebResponse resp = Get("/iw/x.css");
            Assert.Equal("text/css", resp.ContentType);
            Assert.Equal("body { color: red }", Body(resp));
            Assert.Equal(0, _Server.Handled);
        }

        [Fact]
        public void MethodOtherThanGetClosesWithoutAnswer()
        {
            using (TcpClient c = new TcpClient())
            {
                c.ReceiveTimeout = 10000;
                IAsyncResult connect = c.BeginConnect(IPAddress.Loopback, _Port, null, null);
                Assert.True(connect.AsyncWaitHandle.WaitOne(10000));
                c.EndConnect(connect);
                byte[] req = Encoding.ASCII.GetBytes("POST / HTTP/1.1\r\nHost: x\r\n\r\n");
                c.GetStream().Write(req, 0, req.Length);
                // A read of 0 bytes means the server closed the connection without writing any
                // response.
                Assert.Equal(0, c.GetStream().Read(new byte[256], 0, 256));
            }
            Assert.Equal(0, _Server.Handled);
        }

        [Fact]
        public void BytesAfterHeadersInSameReadAreIgnored()
        {
            using (TcpClient c = new TcpClient())
            {
                c.ReceiveTimeout = 10000;
                IAsyncResult connect = c.BeginConnect(IPAddress.Loopback, _Port, null, null);
                Assert.True(connect.AsyncWaitHandle.WaitOne(10000));
                c.EndConnect(connect);
                // A second, incomplete request follows in the same write. Exactly one response and
                // Handled equal to 1 show the extra bytes are dropped.
                byte[] req = Encoding.ASCII.GetBytes("GET /p HTTP/1.1\r\nHost: x\r\n\r\nGET /p HTTP/1.1\r\n");
                c.GetStream().Write(req, 0, req.Length);
                string resp = new StreamReader(c.GetStream(), Encoding.ASCII).ReadToEnd();
                Assert.StartsWith("HTTP/1.1 200 OK", resp);
            }
            Assert.Equal(1, _Server.Handled);
        }

        [Fact]
        public void ConnectionAfterFullPoolReleasesSlotIsServed()
        {
            // Reads the server's private slot array by reflection; its length is the number of
            // connections it serves at once.
            HttpClient[] slots = (HttpClient[])typeof(global::HttpServer.HttpServer)
                .GetField("_HttpClients", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(_Server);
            List<TcpClient> idle = new List<TcpClient>();
            try
            {
                // Holds one idle connection per slot, then waits until every slot reports busy.
                for (int i = 0; i < slots.Length; i++)
                    idle.Add(new TcpClient("127.0.0.1", _Port));
                DateTime end = DateTime.Now.AddSeconds(10);
                while (slots.Any(s => !s.IsBusy) && DateTime.Now < end)
                    System.Threading.Thread.Sleep(20);
                Assert.All(slots, s => Assert.True(s.IsBusy));

                // Closing one idle client must free its slot, after which a new request is served
                // rather than refused.
                idle[0].Close();
                end = DateTime.Now.AddSeconds(10);
                while (slots.All(s => s.IsBusy) && DateTime.Now < end)
                    System.Threading.Thread.Sleep(20);
                Assert.Equal("new|/after", Body(Get("/after")));
            }
            finally
            {
                foreach (TcpClient c in idle)
                    c.Close();
            }
        }
    }
}
