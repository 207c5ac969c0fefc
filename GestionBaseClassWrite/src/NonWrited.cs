using System;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Attribut utiliser pour faire une valeur non ecriture dans la base
    /// </summary>
    public class NonWrited : Attribute
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public NonWrited() { }
    }

    /// <summary>
    /// Attribut utiliser pour faire une valeur non lecture dans la base
    /// </summary>
    public class NonReaded : Attribute{ }
}
