/*
 * Contract for a query identified by a command string; validation yields the argument array that
 * execution takes.
 */
namespace NetworkLayer.Comm
{
    public interface IVNWQuery
    {
        string GetQueryCmd();
        VNWPacket ExecuteQuery(VNWSlot slot, VNWPacket ReceivedPacket, object[] args);
        VNWPacket ValidateQuery(VNWSlot slot, VNWPacket ReceivedPacket, out object[] args);


    }
}
