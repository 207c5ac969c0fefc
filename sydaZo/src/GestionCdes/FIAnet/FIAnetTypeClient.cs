namespace sydaZo.GestionCdes.FIAnet
{
    /// <summary>
    /// Customer kind of a FIA-NET screening request (the type of its utilisateur block).
    /// </summary>
    public enum FIAnetTypeClient
    {
        Particulier = 1,
        Societe = 2
    }
}
