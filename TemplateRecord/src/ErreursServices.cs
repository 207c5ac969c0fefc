namespace TemplateRecord
{
    /// <summary>
    /// Numéros d'erreur (UEG_Exception) des fenêtres d'enregistrement. Ce sont les numéros que
    /// RecordTClassWrite donne en clair pour les mêmes cas : redéfinition obligatoire
    /// (0x100001B), TClassWrite non chargée (0x100001A), lancement impossible (0x100002D) ;
    /// donnée non trouvée est celui de la fiche client quand sa ligne manque (0x1000029).
    /// </summary>
    public static class ErreursServices
    {
        public const int ERREUR_REDEFINITION_OBLIGATOIRE = 0x100001B;
        public const int ERREUR_TCLASSWRITE_NON_CHARGE = 0x100001A;
        public const int ERREUR_WINDOWS_FORM_LANCEMENT_IMPOSSIBLE = 0x100002D;
        public const int ERREUR_WINDOWS_FORM_DONNEE_NETROUVE = 0x1000029;
    }
}
