namespace RepClient.Utilitaires.ExpSchema
{
    /// <summary>
    /// Paramètre d'un profil dans un magasin (table params_magasin_profil) dans l'export du
    /// schéma de réplication.
    /// </summary>
    public class ExpSchemaParamMagasinProfil
    {
        public string No_params_magasin_profil = "";
        public string No_magasin = "";
        public string No_profil = "";
        public string Params_key = "";
        public string Params_value = "";
        public int Flag;
    }
}
