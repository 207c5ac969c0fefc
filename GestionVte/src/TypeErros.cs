namespace GestionVte
{
    /// <summary>
    /// Error numbers of this module's checks (the table of numbers is not in the tree): each
    /// reuses the number the other parts give the same case.
    /// </summary>
    internal static class TypeErros
    {
        /// <summary>Required field left empty (as 009 ParamModeleModif).</summary>
        public const int ChampVide = 150994945;
        /// <summary>No currency found for the voucher's store (plain error, logger.UEG_Exception.Erreurs).</summary>
        public const int GestionVteCreationBonMonnaie = logger.UEG_Exception.Erreurs.erreur;
        /// <summary>The server refused the vouchers (server's answer as argument, as 042 IEClient).</summary>
        public const int GestionVteCreationBonEnregistre = 16777327;
    }
}
