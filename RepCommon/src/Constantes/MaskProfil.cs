namespace RepCommon.Constantes
{
    /// <summary>
    /// Bits of profil.flag. Written for 004 BaseSetup (ParamProfilsModif), which sets and reads
    /// the first bit: a profile that takes one licence per workstation, so that it may be used on
    /// several at once (a group profile: the server reads this bit as
    /// RepProfilAttribute.IsAGroup, 035 RepConnectedUser.GetAttributes).
    /// </summary>
    [System.Flags]
    public enum MaskProfil
    {
        UnLicenceByPost = 1
    }
}
