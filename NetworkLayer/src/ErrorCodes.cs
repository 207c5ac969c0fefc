namespace logger
{
    // Error numbers named by NetworkLayer. The message table of logger (UEG_Error) holds no texts,
    // only numbers; these are free numbers of the network range (0x20000xx).
    public static class TypeErreur
    {
        public const int NETWORK_PACKET_CRYPT = 0x2000044;
        public const int NETWORK_PACKET_ZIP = 0x2000045;
    }

    public static class ExceptionCodes
    {
        public const int GENERIC_OBJECT_NOT_FOUND = 0x2000055;
    }
}
