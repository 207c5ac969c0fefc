namespace Ventes
{
    /// <summary>
    /// A model's criterion (table critmod, key no_critmod) read by OVentes.AddCarteInterne
    /// through SQLDirectReader.Read.
    /// </summary>
    internal class TCriteres_Modes : RepGestionSQL.ISQLRecord
    {
        public long No_Critmod;

        public string Table { get { return "critmod"; } }
        public string ChampCle { get { return "no_critmod"; } }
        public object Cle { get { return No_Critmod; } }
    }

    /// <summary>A boolean column read as 1, 0 or NULL (SQLDirectReader.Read).</summary>
    internal enum Enum_Boolean_1NULL
    {
        _0 = 0,
        _1 = 1,
        NULL = 2
    }
}
