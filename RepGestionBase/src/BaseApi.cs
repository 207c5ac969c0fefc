using System;

namespace RepGestionBase
{
    /// <summary>
    /// API principale de RepGestionBase
    /// </summary>
    public class BaseApi
    {
        /// <summary>
        /// Version de l'API RepGestionBase
        /// </summary>
        public static double Version()
        {
            // Fixed API version number, not read from the assembly.
            return 1.0;
        }
    }
}
