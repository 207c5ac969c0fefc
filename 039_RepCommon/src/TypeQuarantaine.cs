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
        Enable = 1
    }
}
