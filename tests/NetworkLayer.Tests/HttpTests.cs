/*
 * Checks that the daemon port also answers plain HTTP GET requests through TestDaemon's Http
 * handler, with a 404 when no handler is set. It also checks that ChunkedTransfertStreamEncoder
 * splits a body into chunks of a fixed size.
 */
using System;
using NetworkLayer.Comm;
using Xunit;

namespace NetworkLayer.Tests
{
    public class HttpTests
    {
        [Fact]
        public void GetOnTheDaemonPortIsServedAsHttp()
        {
            using (TestDaemon daemon = new TestDaemon())
            {
                daemon.Http = r =>
                {
                    r.ContentType = "text/plain";
                    r.Write("page " + r.Request["url"] + " name=" + r.Request.RequestArgs["name"] + " agent=" + r.Request["user-agent"]);
                };
                string answer;
                using (RawPeer peer = new RawPeer(daemon.Port))
                {
                    // The request args come out URL-decoded ("+" becomes a space and "%21" becomes
                    // "!"), so name reads "a b!", while r.Request["url"] keeps the raw path and
                    // query. The header sent as "User-Agent" is read back as "user-agent".
                    peer.Send("GET /stock?name=a+b%21 HTTP/1.1\r\nUser-Agent: test\r\n\r\n");
                    answer = peer.ReadToEnd();
                }
                string body = "page /stock?name=a+b%21 name=a b! agent=test";
                Assert.StartsWith("HTTP/1.1 200 OK", answer);
                // The body is ASCII, so its character count equals the Content-Length in bytes.
                Assert.Contains("Content-Length: " + body.Length, answer);
                Assert.Contains("Connection: close", answer);
                Assert.EndsWith("\n" + body, answer);

                // With no handler set, the daemon answers 404, and its status line says HTTP/1.1
                // even for an HTTP/1.0 request.
                daemon.Http = null;
                using (RawPeer peer = new RawPeer(daemon.Port))
                {
                    peer.Send("GET /nothing HTTP/1.0\r\n\r\n");
                    Assert.StartsWith("HTTP/1.1 404 NotFound", peer.ReadToEnd());
                }
            }
        }

        [Fact]
        public void ChunkedEncoderCutsTheBodyIntoSizedChunks()
        {
            System.IO.MemoryStream output = new System.IO.MemoryStream();
            // The second argument is the chunk size, 4 bytes here.
            NetworkLayer.Utilitaires.ChunkedTransfertStreamEncoder chunked = new NetworkLayer.Utilitaires.ChunkedTransfertStreamEncoder(output, 4);
            byte[] body = System.Text.Encoding.ASCII.GetBytes("abcdefghij");
            chunked.Write(body, 0, body.Length);
            chunked.Close();
            // The 10 bytes become chunks of 4, 4 and 2 bytes, each preceded by its hex size line
            // and followed by CRLF. Close then adds the zero-size chunk and the blank line that
            // end the body.
            Assert.Equal("4\r\nabcd\r\n4\r\nefgh\r\n2\r\nij\r\n0\r\n\r\n", System.Text.Encoding.ASCII.GetString(output.ToArray()));
        }
    }
}
