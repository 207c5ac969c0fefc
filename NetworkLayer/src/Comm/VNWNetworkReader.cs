using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using LoadResources;
using NetworkLayer.Stats;

namespace NetworkLayer.Comm
{
    /// <summary>
    /// Lecture ligne à ligne (UTF-8, fin de ligne LF ou CR LF) depuis une socket. Les octets reçus
    /// au-delà d'une ligne restent en tampon pour la lecture suivante.
    /// </summary>
    public class VNWNetworkReader
    {
        private const int _BufferLen = 8192;

        private readonly Socket _Socket;
        private readonly VNWLinkStats _Stats;
        private readonly byte[] _Buffer = new byte[_BufferLen];
        private int _BufferPos;
        private int _BufferValidLen;
        private readonly MemoryStream _Line = new MemoryStream();
        private DateTime _StalledSince = DateTime.MinValue;

        /// <summary>
        /// Temps depuis lequel une ligne commencée attend sa fin (0 si aucune ligne n'est entamée).
        /// </summary>
        public TimeSpan StalledTime
        {
            get
            {
                DateTime Since = _StalledSince;
                if (Since == DateTime.MinValue)
                    return new TimeSpan(0L);
                return DateTime.Now - Since;
            }
        }

        public VNWNetworkReader(Socket Socket, VNWLinkStats Stats)
        {
            _Socket = Socket;
            _Stats = Stats;
        }

        /// <summary>
        /// Lecture bloquante de la ligne suivante, sans son terminateur. Une connexion fermée par le
        /// correspondant lève une IOException.
        /// </summary>
        public string ReadNetwork()
        {
            _Line.SetLength(0);
            while (true)
            {
                if (_BufferPos >= _BufferValidLen)
                {
                    int Received = _Socket.Receive(_Buffer, 0, _BufferLen, SocketFlags.None);
                    if (Received <= 0)
                        throw new IOException(LoadPack.Translate("La connexion a été fermée par le correspondant !"));
                    _Stats.Volume.Collect(Received);
                    _BufferPos = 0;
                    _BufferValidLen = Received;
                }

                int LineEnd = Array.IndexOf(_Buffer, (byte)10, _BufferPos, _BufferValidLen - _BufferPos);
                if (LineEnd < 0)
                {
                    _Line.Write(_Buffer, _BufferPos, _BufferValidLen - _BufferPos);
                    _BufferPos = _BufferValidLen;
                    if (_StalledSince == DateTime.MinValue)
                        _StalledSince = DateTime.Now;
                    continue;
                }

                _Line.Write(_Buffer, _BufferPos, LineEnd - _BufferPos);
                _BufferPos = LineEnd + 1;
                break;
            }
            _StalledSince = DateTime.MinValue;

            byte[] Data = _Line.GetBuffer();
            int Length = (int)_Line.Length;
            if (Length > 0 && Data[Length - 1] == 13)
                Length--;
            _Stats.Qty.Collect(1L);
            return Encoding.UTF8.GetString(Data, 0, Length);
        }
    }
}
