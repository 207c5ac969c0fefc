namespace RepClient.Utilitaires
{
    /// <summary>
    /// Paramètre de la base (table params_base) dans l'export du schéma de réplication.
    /// </summary>
    public class ExpSchemaParamBase
    {
        public string No_ParamsBase = "";
        public string Params_key = "";
        public string Params_value = "";
        public int Flag;
    }
}
