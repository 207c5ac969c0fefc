namespace NetworkLayer.Stats
{
    /// <summary>
    /// Statistiques d'un sens de transfert : volume en octets, nombre de paquets, dont cryptés,
    /// compressés et ordinaires. Chaque compteur alimente aussi celui du parent.
    /// </summary>
    public class VNWLinkStats
    {
        public readonly NWStats Volume = new NWStats();
        public readonly NWStats Qty = new NWStats();
        public readonly NWStats QtyCrypt = new NWStats();
        public readonly NWStats QtyZip = new NWStats();
        public readonly NWStats QtyRegular = new NWStats();

        public VNWLinkStats(VNWLinkStats Parent)
        {
            if (Parent != null)
            {
                Volume.Parent = Parent.Volume;
                Qty.Parent = Parent.Qty;
                QtyCrypt.Parent = Parent.QtyCrypt;
                QtyZip.Parent = Parent.QtyZip;
                QtyRegular.Parent = Parent.QtyRegular;
            }
        }
    }
}
