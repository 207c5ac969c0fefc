/*
 * Write-only stream that sends an HTTP response over the client socket: the first Write sends the
 * headers from HttpResponse.PrepareHeaders, and later writes send the body, framed as chunks when
 * the response asked for chunked transfer. Bytes go through a buffer sized to the socket's send
 * buffer and leave when it fills or when Close runs. Length and Position both report every byte
 * sent, headers and framing included.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace HttpServer
{
    /// <summary>
    /// fournit une stream prete a recevoir des requetes HTTP afin de les envoyer sur le reseau.
    /// </summary>
    internal class HttpResponseStream : Stream
    {
        /// <summary>
        /// Temps max d'attente pour chaque envoi de données sur le Socket
        /// </summary>
        private const int _SendTimeOutSecs = 30;
        /// <summary>
        /// Running count of every byte handed to the network stream.
        /// </summary>
        private long _SentBytes;

        /// <summary>
        /// Sent by Close only in chunked mode, just before the final terminator.
        /// </summary>
        private static byte[] _ChunkTermBytes = new byte[] { 0x30, 0x0D, 0x0A };
        private static byte[] _ResponseTermBytes = new byte[] { 0x0D, 0x0A };

        internal bool _HttpHeadersSent = false;

        private bool _ChunkedTransfert = false;
        private HttpResponse _HttpResponse;

        /// <summary>
        /// Socket de connexion au client
        /// </summary>
        private Stream _NetStream;

        /// <summary>
        /// Etat du flux de données avec le client
        /// </summary>
        private bool _Open = true;

        /// <summary>
        /// NoDelay turns off Nagle batching, and the NetworkStream does not own the socket, so
        /// closing this stream leaves the socket to its owner; the send timeout is 30 s, i.e. 30000
        /// ms.
        /// </summary>
        public HttpResponseStream(HttpResponse Parent, System.Net.Sockets.Socket clientSocket)
        {
            clientSocket.NoDelay = true;
            _NetStream = new BufferedStream(new NetworkStream(clientSocket, false), clientSocket.SendBufferSize);
            clientSocket.SendTimeout = _SendTimeOutSecs * 1000; // construit pour etre passe en msec...
            _HttpResponse = Parent;
        }

        public override void Close()
        {
            // Repeated Close calls do nothing after the first.
            if (!_Open)
                return;
            Flush();
            if (_ChunkedTransfert)
                SocketSend(_ChunkTermBytes, 0, -1);
            SocketSend(_ResponseTermBytes, 0, -1);
            _Open = false;
            // Closing the buffered stream writes out whatever is still buffered.
            _NetStream.Close();
        }

        private void SocketSend(byte[] buffer, int offset, int count)
        {
            // A negative count means the whole buffer.
            if (count < 0)
                count = buffer.Length;
            _NetStream.Write(buffer, offset, count);
            _SentBytes += count;
        }

        /// <summary>
        /// Does nothing, so data leaves the buffer only when it fills or on Close.
        /// </summary>
        public override void Flush()
        {

        }

        public override bool CanRead
        {
            get { return false; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override long Length
        {
            get { return _SentBytes; }
        }

        public override long Position
        {
            get { return _SentBytes; }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public void SendHttpHeaders()
        {
            if (_HttpHeadersSent)
                throw new Exception(LoadResources.LoadPack.Translate("Entêtes HTTP déjà envoyées !"));

            // The chunked choice is read once here and governs every later Write and Close.
            _ChunkedTransfert = _HttpResponse.TransfertChunk;
            SocketSend(_HttpResponse.PrepareHeaders(), 0, -1);
            _HttpHeadersSent = true;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!_HttpHeadersSent)
                SendHttpHeaders();

            if (_ChunkedTransfert)
            {
                // An empty write is skipped because a zero-length chunk would mark the end of the
                // body.
                if (count == 0)
                    return;
                // Each chunk is its size in hex, the data and a line terminator, e.g. 4096 bytes
                // are preceded by "1000\r\n".
                SocketSend(Encoding.ASCII.GetBytes(String.Format("{0:X}\r\n", count)), 0, -1);
                SocketSend(buffer, offset, count);
                SocketSend(_ResponseTermBytes, 0, -1);
            }
            else
            {

                SocketSend(buffer, offset, count);
            }
        }
    }
}
