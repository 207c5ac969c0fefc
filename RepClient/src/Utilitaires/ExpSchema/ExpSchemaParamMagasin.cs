namespace RepClient.Utilitaires.ExpSchema
{
    /// <summary>
    /// Paramètre d'un magasin (table params_magasin) dans l'export du schéma de réplication.
    /// </summary>
    public class ExpSchemaParamMagasin
    {
        public string No_params_magasin = "";
        public string No_magasin = "";
        public string Params_key = "";
        public string Params_value = "";
        public int Flag;
    }
}
