namespace NetworkLayer.Comm
{
    public enum VNWZipping
    {
        Never,

        /// <summary>
        /// Auto starts uncompressed and switches to compression when sends take too long.
        /// </summary>
        Always,

        /// <summary>
        /// si les envoie de packets non compressée sont trop long alors on bascule en packets compressé
        /// </summary>
        Auto,//send compressed packet when needed
        None = Never
    }
}
