/*
 * Write appends to an in-memory MemoryStream. Flush pushes its contents through the socket and
 * then empties it. Every read, seek, length and position member throws NotSupportedException.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using NetworkLayer.Stats;

namespace NetworkLayer.Comm
{
    /// <summary>
    /// Flux d'écriture vers une socket : les écritures sont mises en tampon et partent sur le réseau
    /// au Flush (ou dès que le tampon dépasse 64 Ko). Close ne fait que vider le tampon : les flux
    /// qui l'enveloppent (CryptoStream...) le ferment à chaque paquet, la socket reste à l'extrémité.
    /// </summary>
    public class VNWNetworkWriter : Stream
    {
        private const int _MaxPending = 65536;

        private readonly Socket _Socket;
        private readonly VNWLinkStats _Stats;
        private readonly MemoryStream _Pending = new MemoryStream();

        public VNWNetworkWriter(Socket Socket, VNWLinkStats Stats)
        {
            _Socket = Socket;
            _Stats = Stats;
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _Pending.Write(buffer, offset, count);
            // The threshold is checked after appending, so one large write goes out whole. For
            // example, 70 000 bytes written to an empty buffer are flushed as one 70 000-byte
            // batch, not split at 65 536.
            if (_Pending.Length >= _MaxPending)
                Flush();
        }

        public void Write(StringBuilder Text)
        {
            // GetBytes emits no byte-order mark, so only the text's own bytes are queued.
            byte[] Bytes = Encoding.UTF8.GetBytes(Text.ToString());
            Write(Bytes, 0, Bytes.Length);
        }

        public override void Flush()
        {
            int Length = (int)_Pending.Length;
            if (Length == 0)
                return;
            try
            {
                // GetBuffer hands back the backing array without copying it, and only its first
                // Length bytes are valid.
                byte[] Data = _Pending.GetBuffer();
                int Sent = 0;
                // Send may accept fewer bytes than requested, so the loop resumes at offset Sent
                // until every pending byte has been handed over.
                while (Sent < Length)
                    Sent += _Socket.Send(Data, Sent, Length - Sent, SocketFlags.None);
            }
            finally
            {
                // This runs even when Send throws, so bytes that failed to send are dropped and a
                // later Flush will not resend them.
                _Pending.SetLength(0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Stream.Close reaches this through Dispose(true), which is how wrapping streams
            // trigger the flush.
            if (disposing)
                Flush();
        }
    }
}
