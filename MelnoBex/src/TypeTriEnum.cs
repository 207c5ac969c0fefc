namespace MelnoBex
{
    /// <summary>
    /// Ordre de tri des éléments affichés
    /// </summary>
    public enum TypeTriEnum
    {
        /// <summary>
        /// Aucun keeps declaration order; any value added here needs a case in _ConstructEnum,
        /// which throws otherwise.
        /// </summary>
        Aucun = 0,
        ValeurAsc = 1,
        ValeurDesc = 2,
        LibelleAsc = 3,
        LibelleDesc = 4
    }
}
