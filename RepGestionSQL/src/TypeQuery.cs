using System;

namespace RepGestionSQL
{
    /// <summary>
    /// Type de requette sql à executer
    /// </summary>
    public enum TypeQuery
    {
        /// <summary>
        /// Requette renvoyant des données organisée en lignes et en colonnes
        /// </summary>
        Query,
        /// <summary>
        /// Requette renvoyant un valeur organisée sous forme de scalaire
        /// </summary>
        Scalar,
        /// <summary>
        /// Requette ne renvoyant rien
        /// </summary>
        NonQuery
    }
}
