using System.Net.Sockets;
using System.Threading;
using NetworkLayer.Stats;

namespace NetworkLayer.Comm
{
    /// <summary>
    /// Extrémité d'une liaison VNW : la socket, les capacités négociées du correspondant
    /// (compression, chiffrage, options de paquets), les statistiques et le flux d'envoi.
    /// Close libère la socket ; _Socket à null signifie liaison fermée.
    /// </summary>
    public abstract class VNWEndPoint
    {
        protected internal Socket _Socket;
        protected internal VNWCapabilities _EndPointCaps = new VNWCapabilities();
        protected internal VNWLinkDuplexStats _StatsCollector;
        protected VNWNetStream NetStream;

        /// <summary>
        /// Capacités du correspondant pour cette liaison (clé de chiffrage, seuil de compression...).
        /// </summary>
        public VNWCapabilities Capabilities { get { return _EndPointCaps; } }

        public virtual void Close()
        {
            Socket Socket = Interlocked.Exchange(ref _Socket, null);
            if (Socket == null)
                return;
            try
            {
                Socket.Shutdown(SocketShutdown.Both);
            }
            catch
            {
            }
            try
            {
                Socket.Close();
            }
            catch
            {
            }
        }
    }
}
