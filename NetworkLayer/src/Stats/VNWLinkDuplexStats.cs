/*
 * Statistics nodes form a tree: each VNWLinkDuplexStats holds a receive and a send counter, each
 * built on the matching counter of the parent node, or on none at the root.
 */
namespace NetworkLayer.Stats
{
    public class VNWLinkDuplexStats
    {
        public readonly string Name;
        public readonly VNWLinkDuplexStats ParentStats;
        public readonly VNWLinkStats Receive;
        public readonly VNWLinkStats Send;

        public VNWLinkDuplexStats(VNWLinkDuplexStats Parent, string Name)
        {
            this.Name = Name;
            this.ParentStats = Parent;

            if (ParentStats != null)
            {
                Receive = new VNWLinkStats(ParentStats.Receive);
                Send = new VNWLinkStats(ParentStats.Send);
            }
            else
            {
                Receive = new VNWLinkStats(null);
                Send = new VNWLinkStats(null);
            }
        }
    }

    /// <summary>
    /// Adds counters for connects, HTTP connects and login errors, created without any parent link.
    /// </summary>
    public class VNWDaemonStats : VNWLinkDuplexStats
    {
        public readonly NWStats Connects = new NWStats();
        public readonly NWStats HTTPConnects = new NWStats();
        public readonly NWStats LoginError = new NWStats();

        public VNWDaemonStats(VNWLinkDuplexStats Parent, string Name)
            : base(Parent, Name)
        {
        }
    }

}
