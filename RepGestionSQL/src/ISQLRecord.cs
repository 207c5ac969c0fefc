namespace RepGestionSQL
{
    /// <summary>
    /// A row named by its table, key column and key value, read with SQLDirectReader.Read
    /// (added for 093 OVentes, whose TCriteres_Modes names a critmod row).
    /// </summary>
    public interface ISQLRecord
    {
        string Table { get; }
        string ChampCle { get; }
        object Cle { get; }
    }
}
