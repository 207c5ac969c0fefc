namespace RepClient.Utilitaires.ExpSchema
{
    /// <summary>
    /// Monnaie (table monnaies) dans l'export du schéma de réplication ; toutes les colonnes sont
    /// gardées en texte, le flag compris.
    /// </summary>
    public class ExpSchemaMonnaie
    {
        public string no_monnaie = "";
        public string nom = "";
        public string symbole = "";
        public string code_int = "";
        public string flag = "";
    }
}
