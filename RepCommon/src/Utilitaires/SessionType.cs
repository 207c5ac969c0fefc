using System;

namespace RepCommon.Utilitaires
{
    /// <summary>
    ///  Désigne le type de la session active
    /// </summary>
    [Flags]
    public enum SessionType
    {
        /// <summary>
        /// Aucune session démarée
        /// </summary>
        NoSessionYet = 0x1,
        /// <summary>
        /// C'est une instance de RepService
        /// </summary>
        RepService = 0x2,
        /// <summary>
        /// C'est une instance du FrontEnd
        /// </summary>
        FrontEnd = 0x4,
        /// <summary>
        /// Un appel de service SOAP
        /// </summary>
        SOAP = 0x8,
        /// <summary>
        /// All = 0x1|0x2|0x4|0x8 = 0xF. NoSessionYet is a bit, not zero, so a zero value matches no
        /// member.
        /// </summary>
        All= NoSessionYet|RepService|FrontEnd|SOAP,
        /// <summary>
        /// No mask (named by 077 sydaZo ipsPushToServer; the server broadcasts with (SessionType)0).
        /// </summary>
        None = 0
    }
}
