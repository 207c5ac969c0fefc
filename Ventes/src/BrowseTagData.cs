namespace Ventes
{
    /// <summary>
    /// Positions of the custom data of the sales days list (ListeVentes.browse1.SqlAddColSelect:
    /// n_detail, n_maj, date_vte, no_magasin, caisse, code_magasin, ...), read by ModifVente to
    /// open the chosen day.
    /// </summary>
    internal static class BrowseTagData
    {
        public const int DateVte = 2;
        public const int No_Magasin = 3;
        public const int Caisse = 4;
        public const int Magasin = 5;
    }
}
