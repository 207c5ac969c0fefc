namespace BaseSetup
{
    /// <summary>
    /// Position of the fields of a size cell of a grid list (Browse GT columns, whose data are the
    /// fields of SqlChampDonneeGT "lt.libelle, lt.no_libtaille"), for ParamGTModif.
    /// </summary>
    internal enum GTAccess
    {
        defTaille = 0,
        descriptiveTaille = 1
    }
}
