namespace NetworkLayer.Comm
{
    public enum VNWTypePacket
    {
        Query, //0
        Notice, //1
        Response, //2

        /// <summary>
        /// Comment numbers give each member's integer value, which follows declaration order.
        /// </summary>
        Invalid, //3 - Used if TypeOfPacket == Response and Sequence Number is not found, ignored !
        ProtocolOptionsChanged
    }
}
