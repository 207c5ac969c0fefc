namespace RepCommon
{
    /// <summary>
    /// Active/Désactive la quarantaine sur les résultats des recherches.
    /// </summary>
    public enum TypeQuarantaine
    {
        /// <summary>
        /// Disable is zero, so an unset value leaves quarantine off.
        /// </summary>
        Disable = 0,
        Enable = 1,
        /// <summary>
        /// Written by the delete builders of GestionBase.Delete on a row that is already in
        /// quarantine.
        /// </summary>
        RAF = 2
    }
}
