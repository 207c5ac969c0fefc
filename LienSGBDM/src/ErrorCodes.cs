namespace LienSGBDM
{
    /// <summary>
    /// Error numbers raised by LienSGBDM (UEG_Exception IdErr). The table of numbers is not in the
    /// tree: the number is one that no other error uses.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// The pool or the schema could not be set up from the database URL handed back at login
        /// (SGBDM.Replicateur_LoadUserInfos).
        /// </summary>
        public const int LETPROX_70N = 0x02000046;
    }
}
