/*
 * Outcome codes for handling a received packet, passed to AskPacketEventHandler.
 */
namespace NetworkLayer.Comm
{
    public enum VNWDaemonAction
    {
        NoError, //0

        UnknowedCmd, //1
        UnknowedErr, //2
        BadFormattedCmd, //3
        BadArgs, //4

        TooBadMsgNumber, //5
        PacketLoose
    }
}
