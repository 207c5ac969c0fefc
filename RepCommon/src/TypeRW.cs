using System;

namespace RepCommon
{
    /// <summary>
    /// Les types de droits sur les classes des rep et de template objet
    /// </summary>
    [Flags]
    public enum TypeRW
    {
        /// <summary>
        /// ReadWrite equals Read|Write; test a right with HasFlag or a bit mask.
        /// </summary>
        Ignore = 0,
        Read = 1,
        Write = 2,
        ReadWrite = 3,
    }
}
