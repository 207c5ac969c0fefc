using System.Data;

namespace RepCommon.SchemaHandler
{
    /// <summary>
    /// Permet l'externalisation des règles de construction du schéma de la base de données
    /// </summary>
    public interface ISchemaHandler
    {
        /// <summary>
        /// Récupère les infos de la base
        /// </summary>
        /// <param name="infoTables">Pour stocker les infos de la base</param>
        /// <param name="Connection">Connexion vers la base</param>
        /// <returns>Liste de noms de vues</returns>
        string[] ComputeSchema(ref InfoTables infoTables, IDbConnection Connection);
    }
}
