namespace LienSGBDM
{
    /// <summary>
    /// Noms des tables et des champs de la base, pour le code qui compose son SQL à partir d'eux
    /// (004 BaseSetup : grilles de niveaux, groupes de magasins, clients, types de règlement).
    /// Chaque nom est celui de la table ou du champ de db/schema.sql.
    /// </summary>
    public static class SchemaDB
    {
        public static class TABLES
        {
            public const string grilleniveau1 = "grilleniveau1";
            public const string grilleniveau2 = "grilleniveau2";
            public const string grilleniveau3 = "grilleniveau3";
            public const string grilleniveau4 = "grilleniveau4";
            public const string groupe_magasins = "groupe_magasins";
            public const string membre = "membre";
        }

        public static class Champs
        {
            public const string libelle = "libelle";
            public const string no_grilleniveau1 = "no_grilleniveau1";
            public const string no_grilleniveau2 = "no_grilleniveau2";
            public const string no_grilleniveau3 = "no_grilleniveau3";
            public const string no_grilleniveau4 = "no_grilleniveau4";
            public const string no_membre = "no_membre";
        }
    }
}
