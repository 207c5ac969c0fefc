using System;
using System.Data;
using logger;
using RepCommon;
using System.Threading;
using TemplateObjet;
using System.ComponentModel;

namespace RepGestionSQL
{
    /// <summary>
    /// Classe de locking pour l'accès aux informations des bases de données
    /// </summary>
    public class SqlAccessLockContext
    {
        public readonly SqlMaintenanceOperation LockReason = SqlMaintenanceOperation.Maintenance;
        public readonly string LockExplain = "";
        public int LockProgress = 0;
        public readonly Thread LockingThread;
        internal SqlAccessLockContext(SqlMaintenanceOperation LockReason, string LockExplain)
        {
            // A lock context always means access is blocked, so NonLocked is refused.
            if (LockReason == SqlMaintenanceOperation.NonLocked)
                throw new ArgumentException("LockReason");
            this.LockReason = LockReason;
            // With no explanation the Description attribute of the reason is used, for example
            // "Maintenance de la base de données".
            if (LockExplain == null || LockExplain == "")
                this.LockExplain = TemplateObjet.EnumDescription.ReturnDescription(LockReason);
            else
                this.LockExplain = LockExplain;
            // Records the thread that created the lock, so the code that owns it can tell that
            // thread from others.
            this.LockingThread = Thread.CurrentThread;
        }
    }
    /// <summary>
    /// Objets qui partagent des connections de type Sql. Collaboration avec le Gestionnaire de connection 
    /// <see cref="ISqlConnectionsPool"/>.</summary>
    public interface ISqlConnectionUser
    {
        /// <summary>
        /// Lets the pool see which connection a user holds at the moment; null when it holds none.
        /// </summary>
        IDbConnection SQLConnection { get; }
    }
    /// <summary>
    /// Fournit l'accès au connections du serveur sql.
    /// normalement le type de la connection sera : SQLConnector (SQL Network Interface library), SqlConnection (.NET Framework Data Provider for Microsoft Sql Server)
    /// </summary>
    public interface ISqlConnectionsPool
    {
        /// <summary>
        /// obtient les propriétés de la base, provenant du serveur de base de données
        /// </summary>
        InfoTables BaseSchema { get; }
        /// <summary>
        /// Obtient le type de base de données
        /// </summary>
        StringSQL.BaseType TypeBase { get;}
        /// <summary>
        /// Obtient une progression pour la libération des connexions
        /// </summary>
        int ExclusiveLockProgress { get; }
        /// <summary>
        /// Blocage exclusif sur les connexions
        /// </summary>
        SqlMaintenanceOperation ExclusiveLockReason { get; }
        /// <summary>
        /// Obtient une connexion libre pour le serveur SQL
        /// </summary>
        /// <param name="ConnectTraitment">permet de suivre la progression de la tentative de connection via la fênétre de progression (optionel)</param>
        /// <returns>La connexion. Pensez à la libérer avec Delock à la fin de son utilisation</returns>
        IDbConnection GetConnection(ProgressTraitment ConnectTraitment);
        /// <summary>
        /// Obtient une connexion libre pour le serveur SQL
        /// </summary>
        /// <param name="ConnectTraitment">permet de suivre la progression de la tentative de connection via la fênétre de progression (optionel)</param>
        /// <param name="Timeout">timout en millisecondes. inifinite = 0</param>
        /// <returns>La connexion. Pensez à la libérer avec Delock à la fin de son utilisation</returns>
        IDbConnection GetConnection(ProgressTraitment ConnectTraitment, int Timeout);
        /// <summary>
        /// Libère la connection obtenue par GetConnection
        /// </summary>
        /// <param name="Connection">La connexion précédement obtenue par GetConnection</param>
        void Delock(IDbConnection Connection);
        /// <summary>
        /// Ferme toutes les connections au serveur sql
        /// </summary>
        void CloseConnections();
        /// <summary>
        /// Ferme une connexion
        /// </summary>
        /// <param name="SqlConnection"></param>
        void Close(IDbConnection SqlConnection);
    }
    /// <summary>
    /// Raisons de bloquages d'accès aux base de donées
    /// </summary>
    public enum SqlMaintenanceOperation
    {
        /// <summary>
        /// Aucun blocage
        /// </summary>
        NonLocked,
        /// <summary>
        /// Restauration
        /// </summary>
        [Description("Restauration de la base de données")]
        RestoringBase,
        /// <summary>
        /// Maintenance
        /// </summary>
        [Description("Maintenance de la base de données")]
        Maintenance,
        /// <summary>
        /// Conversion
        /// </summary>
        [Description("Mise à jour du format de la base")]
        Conversion,
        /// <summary>
        /// Like the other locking reasons, the description is what is shown when no explanation is
        /// given.
        /// </summary>
        [Description("Téléchargement de la base")]
        DownloadingBase
    }
}
