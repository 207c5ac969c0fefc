namespace logger
{
    /// <summary>
    /// Numéros d'erreurs de saisie nommés par 067 LectureCodeBarres (ControlCode). Les numéros sont
    /// ceux que le code emploie déjà pour le même cas (093 AideClient, 018 SaisieGencod).
    /// </summary>
    public enum UserErrorIdentifier
    {
        /// <summary>
        /// Aucun élément ne répond au code lu.
        /// </summary>
        CodebarreInexistant = 150994959,
        /// <summary>
        /// La clé de contrôle du code barres est fausse (argument : la clé attendue).
        /// </summary>
        ControlKeyCodeBarres = 150994960,
    }
}
