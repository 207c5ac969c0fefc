namespace RepGestionBase.Replication {
    /// <summary>
    /// Appel interface pour le mapping des nouveaux déclencheurs
    /// </summary>
    public interface IMasseMappableObject {
        /// <summary>
        /// Obtenir le numéro du champs
        /// </summary>
        /// <param name="Champ">Champs</param>
        string GetNo(string Champ);

        /// <summary>
        /// Changer le numéro d'un champ
        /// </summary>
        /// <param name="Champ">Nom du champs affecté</param>
        /// <param name="NewNo">Nouveau numéro pour le champs</param>
        void ChangeNo(string Champ, string NewNo);
    }
}
