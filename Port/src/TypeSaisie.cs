namespace Port
{
    /// <summary>
    /// Type de la saisie par codes à barres dont OptionSaisieBarre demande l'édition : chacun a ses
    /// tables d'entête et de lignes (entinvbar, entrecbar, entmvtbar, enttrabar, entprixbar).
    /// </summary>
    public enum TypeSaisie
    {
        Inventaire,
        Reception,
        RetourFournisseur,
        Transfert,
        ChangementDePrix
    }
}
