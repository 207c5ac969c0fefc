namespace RepMetier
{
    #region TypeInsWrite

    /// <summary>
    /// Type d'écriture de la table en système distribué sur les postes replication
    /// </summary>
    public enum TypeInsWrite
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// InsertToUpdate
        /// </summary>
        InsertToUpdate = 1,
        /// <summary>
        /// Lien à la table initiale
        /// </summary>
        Lien = 2
    }
    #endregion

}
