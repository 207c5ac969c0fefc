/*
 * Kinds of network path a peer can be reached over, with French display descriptions.
 */
using System.ComponentModel;

namespace NetworkLayer.Comm
{
    public enum VNWTypeNetPath
    {
        [Description("Boucle locale")]
        LoopBack,
        [Description("Réseau local")]
        LAN,
        [Description("Réseaux distants")]
        WAN,
    }
}
