namespace RepClient.Utilitaires.ExpSchema
{
    /// <summary>
    /// Séquence photo (table sequencephoto) dans l'export du schéma de réplication.
    /// </summary>
    public class ExpSchemaSequencePhoto
    {
        public string No_SequencePhoto = "";
        public string Nom = "";
    }
}
