// Stand-in for the parallel-port library OpenPort (xPort.IsPortAvailable), which no registry
// serves: only the member that 082 Port (SaisieParamLPT.ListePortLPT) calls. It probes no
// hardware: a port is present when a file or device of its name exists, that is the file that a
// TOptionLPT port of that name writes into (082 LPT). It is not the original library.
using System.IO;

namespace OpenPort
{
    public static class xPort
    {
        /// <summary>État d'un port parallèle.</summary>
        public enum PortStatus
        {
            /// <summary>Aucun port de ce nom.</summary>
            absent,
            /// <summary>Le port existe.</summary>
            present
        }

        /// <summary>
        /// present when a file or device named Port (e.g. "LPT1") exists in the current folder
        /// or at that path, absent otherwise.
        /// </summary>
        public static PortStatus IsPortAvailable(string Port)
        {
            return File.Exists(Port) ? PortStatus.present : PortStatus.absent;
        }
    }
}
