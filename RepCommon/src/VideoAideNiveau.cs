namespace RepCommon
{
    /// <summary>
    /// Liste des enregistrement concernant les niveaux de sensibilisation pour des vidéos d'aide
    /// </summary>
    public enum VideoAideNiveau
    {
        /// <summary>
        /// Débutant
        /// </summary>
        [System.ComponentModel.Description("Débutant")]
        Debutant = 0,
        /// <summary>
        /// Intermédiaire
        /// </summary>
        [System.ComponentModel.Description("Intermédiaire")]
        Intermediaire = 1,
        /// <summary>
        /// Expert
        /// </summary>
        [System.ComponentModel.Description("Expert")]
        Expert = 2
    }
}
