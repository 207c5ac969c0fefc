using System;
using NetworkLayer;
using NetworkLayer.Stats;
using NetworkLayer.Comm;
using LoadResources;
using logger;

using TemplateObjet;
using TemplateObjet.ParamsControl;

using VReport;

using RepClient;

using RepCommon;
using RepCommon.Constantes;
using RepCommon.Utilitaires;

using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Replication.Utilities;

using RepGestionSQL;

using System.Data;
using System.Collections.Generic;

using PdfSharp.Pdf;

using JaldaNex;

using System.Threading;

using ICSharpCode.SharpZipLib.Zip;

using System.Xml.Serialization;

using RepGestionBase.Utilitaire.IMessage;

namespace RepGestionBase
{
  /// <summary>
  /// Démon de réplication : caches des identifiants d'opérations et statistiques de la base
  /// </summary>
  public abstract class ReplicationDaemon : VNWDaemon
  {
    /// <summary>
    /// Comptage spécifique pour le bases de données
    /// </summary>
    private NWStats _NbOperationsSecond = new NWStats();


    /// <summary>
    /// Permet d'ouvrir les licences, et de récupérer les informations d'environnement
    /// </summary>
    protected JaldaNexKeeper _environment;
    /// <summary>
    /// Environnement de réplication
    /// </summary>
    public JaldaNexKeeper Environment { get { return _environment; } }


    /// <summary>
    /// Configuration client (sustitution des ServerConfiguration)
    /// </summary>
    protected RepConfig _config;
    /// <summary>
    /// Configuration client (sustitution des ServerConfiguration)
    /// </summary>
    public RepConfig Config { get { return _config; } }

    /// <summary>
    /// Envoi un message à des profils ou à des destinataires, avec pièces jointes
    /// </summary>
    /// <param name="SendTraitment"></param>
    /// <param name="RepEnv"></param>
    /// <param name="SqlConnection"></param>
    /// <param name="Expediteur"></param>
    /// <param name="NosProfilDestinataire"></param>
    /// <param name="Destinataires"></param>
    /// <param name="Subject"></param>
    /// <param name="MessageBody"></param>
    /// <param name="TargetDirectory">Répertoire de ciblage par défaut des PJ ("" pour aucun)</param>
    /// <param name="Attachements"></param>
    public abstract void SendIMessage(ProgressTraitment SendTraitment, RepEnvironment RepEnv, IDbConnection SqlConnection, String Expediteur, string[] NosProfilDestinataire, string Destinataires, string Subject, string MessageBody, string TargetDirectory, IEnumerable<MetierMsgAttachement> Attachements);

    /// <summary>
    /// Factorisation des messages vers un unique profil, sans pièce jointe
    /// </summary>
    /// <param name="SendTraitment"></param>
    /// <param name="RepEnv"></param>
    /// <param name="SqlConnection"></param>
    /// <param name="Expediteur"></param>
    /// <param name="NoProfilDestinataire"></param>
    /// <param name="Subject"></param>
    /// <param name="MessageBody"></param>
    public void SendIMessage(ProgressTraitment SendTraitment, RepEnvironment RepEnv, IDbConnection SqlConnection, String Expediteur, string NoProfilDestinataire, string Subject, string MessageBody)
    {
      // Wraps the single profile in an array, with no free-form recipients, no target directory
      // and no attachments.
      SendIMessage(SendTraitment, RepEnv, SqlConnection, Expediteur, new String[] { NoProfilDestinataire }, "", Subject, MessageBody, "", null);
    }


    /// <summary>
    /// Indique s'il s'agit d'un niveau central
    /// </summary>
    public abstract bool IsTLR { get; }

    /// <summary>
    /// Indique s'il existe une réplications inférieures
    /// </summary>
    public abstract bool HaveChild { get; }

    /// <summary>
    /// renvoi les paramètres de connexion
    /// </summary>
    public abstract ParamsSet ParamsSet { get; }

    /// <summary>
    /// Ajoute un travail à la queue des travaux
    /// </summary>
    /// <param name="Traitment"></param>
    /// <param name="Work"></param>
    public abstract void EnqueueWork(ProgressTraitment Traitment, RepQueuedWork Work);

    /// <summary>
    /// Signale l'arrivée de nouvelles opérations
    /// </summary>
    /// <param name="Priority"></param>
    /// <param name="OpWay"></param>
    /// <param name="IdSlot"></param>
    public abstract void SignalNewOperations(RepPriorities Priority, RepGestionBase.Replication.RepJob.OperationWay OpWay, int IdSlot = -1);

    /// <summary>
    /// Réactualise les statistiques de la queue des opérations
    /// </summary>
    public abstract void RefreshQueueStats();

    /// <summary>
    /// Signale l'arrivée de nouvelles opérations différées
    /// </summary>
    public abstract void OnNewDelayedOperations();

    /// <summary>
    /// Diffuse une notification aux sessions
    /// </summary>
    public abstract void BroadCast(ProgressTraitment BroadcastTraitment, string NoticeMsg, string NoticeData, SessionType MaskSend, bool ReachDownside, bool ReachUpside, VNWSlot Exception);

    /// <summary>
    /// Diffuse une notification facultative aux sessions
    /// </summary>
    public abstract void OptionalBroadCast(ProgressTraitment BroadcastTraitment, string NoticeMsg, string NoticeData, SessionType MaskSend, bool ReachDownside, bool ReachUpside, VNWSlot Exception);

    /// <summary>
    /// Diffuse la progression d'un traitement
    /// </summary>
    public abstract void PushProgression(ProgressTraitment BroadcastTraitment, string InProgressTraitment, int Percent);

    /// <summary>
    /// Diffuse la progression d'un traitement pour un profil
    /// </summary>
    public abstract void PushProgression(ProgressTraitment BroadcastTraitment, string InProgressTraitment, string NoProfil, int Percent);

    /// <summary>
    /// Renvoi le traitement général
    /// </summary>
    public abstract ProgressTraitment GetGeneralTraitment();

    /// <summary>
    /// Crée un environnement de réplication
    /// </summary>
    public abstract RepEnvironment CreateEnvironment();

    /// <summary>
    /// Calcul le nombre de priorités d'opérations dans le système
    /// </summary>
    public readonly int NbPrioritiesHandled;

    /// <summary>
    /// Carte locale de réplication
    /// </summary>
    public RepMap LocalReplicationMap;

    /// <summary>
    /// Carte locale de réplication des opération anciennes
    /// </summary>
    public RepMap LocalOldOpsReplicationMap;

    /// <summary>
    /// Mutex pour la cache des IDs d'opérations
    /// </summary>
    private readonly Mutex _CacheOperationIDAccess = new Mutex();

    /// <summary>
    /// OAs d'opérations qui sont en cours de copie mais pas forcément prises en compte
    /// </summary>
    private List<ulong>[] _OAValidities;

    /// <summary>
    /// Dernier ID d'opération stocké en cache
    /// </summary>
    private ulong _CacheOPID = 0;



    /// <summary>
    /// Dernière clé primaire utilisée
    /// </summary>
    private ulong _CachePKID = 0;

    /// <summary>
    /// Liste des OAs en mémoire cache
    /// </summary>
    private RepOA _CachesOA;

    /// <summary>
    /// Taille de la base de données
    /// </summary>
    private ulong _CacheDbSize = 0;

    /// <summary>
    /// Taille de la queue des opérations, et nombre que l'env doit connaitre (en cache)
    /// </summary>
    private CacheOperationStats _CacheOp = null;

    /// <summary>
    /// Computation des statistiques en cache
    /// </summary>
    private CacheOperationStats _CacheComputingOp = new CacheOperationStats();

    /// <summary>
    /// Mutex pour l'ajout d'opération en base
    /// </summary>
    [Obsolete("Ne plus utiliser WriteOperationsMutex")]
    internal readonly Mutex _WriteOperationsMutex = new Mutex();

    /// <summary>
    /// Pool de connexions de bases de données
    /// </summary>
    public readonly SqlConnectionsPool SqlPool = new SqlConnectionsPool();

    /// <summary>
    /// Licence du projet
    /// </summary>
    public readonly JaldaNex.JaldaNex Licence = new JaldaNex.JaldaNex();

    /// <summary>
    /// Constructeur de ReplicationDaemon
    /// Initialise les variables protected des classes filles,
    /// et le logger
    /// </summary>
    /// <param name="LogHandler">Le VLogger associé a notre application, par défaut celui contenu dans logger.GlobalVLogger</param>
    /// <param name="Queries"></param>
    public ReplicationDaemon(VLogger LogHandler, IVNWQuery[] Queries)
      : base(LogHandler, Queries)
    {
      // One slot per value of RepPriorities; this assumes the enum values are contiguous from 0,
      // since priorities are used directly as array indexes.
      NbPrioritiesHandled = Enum.GetValues(typeof(RepPriorities)).Length;

      LocalReplicationMap = new RepMap(this);

      _OAValidities = new List<ulong>[NbPrioritiesHandled];
      for (int i = 0; i < NbPrioritiesHandled; i++)
        _OAValidities[i] = new List<ulong>();
    }

    /// <summary>
    /// Ajoute des statistiques de la queue en cours de calcul
    /// </summary>
    /// <param name="StatsToAdd"></param>
    internal void _PublishStats(CacheOperationStats StatsToAdd)
    {
      CacheOperationStats computing = _CacheComputingOp;
      // The computing object can be swapped by RefreshDbStats, so a local copy is locked and
      // updated, keeping the addition on one consistent instance.
      if (computing != null)
      {
        lock (computing)
        {
          computing.Nb += StatsToAdd.Nb;
          computing.Size += StatsToAdd.Size;
          computing.NbErr += StatsToAdd.NbErr;
        }
      }
    }

    /// <summary>
    /// Renvoi les statistiques en cache de la base et de la queue des opérations
    /// </summary>
    /// <returns>null si les statistiques n'ont pas encore été calculées</returns>
    public RepDbStats PeekQueueStats()
    {
      RepDbStats stats = null;
      CacheOperationStats cache = _CacheOp;
      CacheOperationStats computing = _CacheComputingOp;

      if (cache != null)
      {
        stats = new RepDbStats();
        stats.DBSize = _CacheDbSize;
        stats.OpQueue.Nb = cache.Nb;
        stats.OpQueue.Size = cache.Size;
        stats.OpQueue.NbErr = cache.NbErr;

        // Operations published since the last full count are added on top of the cached totals.
        if (computing != null)
        {
          stats.OpQueue.Nb += computing.Nb;
          stats.OpQueue.Size += computing.Size;
          stats.OpQueue.NbErr += computing.NbErr;
        }
      }

      return stats;
    }

    /// <summary>
    /// Réactualise la taille de la base de données et les statistiques de la queue des opérations
    /// </summary>
    /// <param name="InterrogationTraitment"></param>
    /// <param name="SqlConnection"></param>
    public void RefreshDbStats(ProgressTraitment InterrogationTraitment, IDbConnection SqlConnection)
    {
      try
      {
        ALogs.Enter(true, "Calcul de la taille de la base...");
        try
        {
          try
          {
            String DbName = SqlPool.DbURL.Path ?? "";

            // The database name is embedded as a SQL literal, so single quotes are doubled to keep
            // the statement well formed.
            SQLDirectReader Reader = new SQLDirectReader(SqlConnection, String.Format("SELECT pg_database_size('{0}')", DbName.Replace("'", "''")));

            Reader.DatasTraitment += delegate(SQLDirectReader Source, SQLReaderResult SqlDataResult)
            {
              while (SqlDataResult.DataReader.Read())
                _CacheDbSize = Convert.ToUInt64(SqlDataResult.DataReader.GetValue(0));
            };

            Reader.Execute(InterrogationTraitment);
          }
          catch (Exception e)
          {
            throw ALogs.Encapsulate(e);
          }
        }
        finally
        {
          ALogs.Exit();
        }
      }
      catch (Exception err)
      {
        // A size query failure is only logged, so the queue statistics are still refreshed below;
        // the previous database size is kept.
        AddLogWarning(err);
      }

      // _CacheOp is cleared first so PeekQueueStats returns null while the counts are recomputed;
      // stats published through _PublishStats during and after the query land in the fresh
      // computing object and are added to the new totals.
      _CacheOp = null;
      _CacheComputingOp = new CacheOperationStats();
      _CacheOp = CacheOperationStats.RefreshQueueStats(this, InterrogationTraitment, SqlConnection);
    }

    /// <summary>
    /// Effectue les modifications de fin de phase de reset
    /// </summary>
    public void ResetCacheOperations(ProgressTraitment Traitment)
    {
      // Taking the identifier mutex keeps a reset from interleaving with an identifier being
      // handed out.
      Traitment.CancelableWaitOne(_CacheOperationIDAccess);
      try
      {
        // Zero is the "not loaded" marker, so the next request for an OPID, PKID or OA rereads the
        // maxima from the database.
        _CacheOPID = 0;
        _CachePKID = 0;
        _CachesOA = null;
      }
      finally
      {
        _CacheOperationIDAccess.ReleaseMutex();
      }
    }

    /// <summary>
    /// Marque un OA comme en cours de copie. Comme il n'est pas encore visible dans la base,
    /// il faut venir prendre ce type de demande à chaque passe des sélections, pour éviter
    /// des pertes de lignes.
    /// </summary>
    /// <param name="Priority"></param>
    /// <param name="OA"></param>
    private void _InvalidateOA(RepPriorities Priority, ulong OA)
    {
      lock (_OAValidities)
        _OAValidities[(int)Priority].Add(OA);
    }

    /// <summary>
    /// Confirmation d'ajout d'un OA à la base pour retraandre l'invalidation
    /// </summary>
    /// <param name="Priority"></param>
    /// <param name="OA"></param>
    internal void ConfimOA(RepPriorities Priority, ulong OA)
    {
      lock (_OAValidities)
        _OAValidities[(int)Priority].Remove(OA);
    }

    /// <summary>
    /// Indique le nombre d'OAs locké après le select
    /// </summary>
    public int GetLockedOAs()
    {
      // Totals pending OAs across all priorities; these are OAs handed out but not yet confirmed.
      int nb = 0;
      lock (_OAValidities)
        foreach (List<ulong> l in _OAValidities)
          nb += l.Count;
      return nb;
    }

    /// <summary>
    /// Renvoi le max des OAs que l'on peut utiliser dans un select
    /// </summary>
    /// <param name="Priority"></param>
    public ulong GetMaxLOA(RepPriorities Priority)
    {
      RepOA CachesOA = _CachesOA;
      // Returns 0 until the OA cache has been loaded, so no OA can be selected before then.
      if (CachesOA == null)
        return 0;

      ulong ret = CachesOA[Priority];

      lock (_OAValidities)
        foreach (ulong l in _OAValidities[(int)Priority])
        {
          // Zero is skipped because subtracting one from an unsigned zero would wrap to the
          // largest value instead of lowering the limit.
          if (l == 0)
            continue;
          // An OA still being copied is not yet visible in the database, so selections are capped
          // just below it to avoid skipping its rows. For example, with a cached maximum of 10 and
          // OA 8 pending, the limit becomes 7.
          ulong lres = l - 1;
          if (lres < ret)
            ret = lres;
        }

      return ret;
    }

    /// <summary>
    /// Réactualise la cache des OAs de manière sûre
    /// </summary>
    /// <param name="GetTraitment"></param>
    /// <param name="SqlConnection"></param>
    public void ReInitializeOACache(ProgressTraitment GetTraitment, IDbConnection SqlConnection)
    {
      ALogs.Enter(true, "Mise en cache des clés d'arrivée d'opérations...");
      try
      {
        ALogs.ChangeStep("Attente mutex");

        GetTraitment.CancelableWaitOne(_CacheOperationIDAccess);
        try
        {
          ALogs.ChangeStep("Calcul");

          int pLength = NbPrioritiesHandled;

          // The new cache is filled aside and only published once the read has completed.
          RepOA newCache = new RepOA(this);

          String InterrogationQuery = "SELECT priority, COALESCE(MAX(oa), 0) FROM operations GROUP BY priority";

          SQLDirectReader Reader;

          if (SqlConnection == null)
            Reader = new SQLDirectReader(SqlPool, InterrogationQuery);
          else
            Reader = new SQLDirectReader(SqlConnection, InterrogationQuery);

          Reader.DatasTraitment += delegate(SQLDirectReader Source, SQLReaderResult SqlDataResult)
          {
            while (SqlDataResult.DataReader.Read())
            {
              Source.CancelCheck();

              Int32 priority = SqlDataResult.DataReader.GetInt32(0);

              // Priorities outside the enum range are logged and ignored instead of indexing past
              // the per-priority arrays. A priority with no rows keeps its initial value in the
              // new RepOA.
              if (priority >= 0 && priority < pLength)
              {
                ulong OA = Convert.ToUInt64(SqlDataResult.DataReader.GetValue(1));
                newCache[(RepPriorities)priority] = OA;
              }
              else
              {
                AddLogWarning(LoadPack.StringFormat("Priorité d'opération «{0}» non supportée dans la base !", priority));
              }
            }
          };

          Reader.Execute(GetTraitment);

          _CachesOA = newCache;
        }
        finally
        {
          _CacheOperationIDAccess.ReleaseMutex();
        }
      }
      finally
      {
        ALogs.Exit();
      }
    }

    /// <summary>
    /// Demande d'un nouvel OA fiable
    /// </summary>
    /// <param name="Priority"></param>
    /// <returns></returns>
    internal ulong GetNewOA(ProgressTraitment GetTraitment, IDbConnection SqlConnection, RepPriorities Priority)
    {
      GetTraitment.CancelableWaitOne(_CacheOperationIDAccess);
      try
      {
        // Lazy load on first use or after a reset; the reload takes the same mutex, which the
        // owning thread may reacquire.
        if (_CachesOA == null)
          ReInitializeOACache(GetTraitment, SqlConnection);

        _CachesOA[Priority]++;

        // The new OA is recorded as pending before it is returned, so a concurrent selection
        // cannot pass it before the row is written; ConfimOA removes it once the row is stored.
        _InvalidateOA(Priority, _CachesOA[Priority]);

        return _CachesOA[Priority];

      }
      finally
      {
        _CacheOperationIDAccess.ReleaseMutex();
      }
    }

    /// <summary>
    /// Réactualise la cache des IDs d'opérations de manière sure
    /// </summary>
    /// <param name="GetTraitment"></param>
    /// <param name="SqlConnection"></param>
    public void ReInitializeOPIDCache(ProgressTraitment GetTraitment, IDbConnection SqlConnection)
    {
      ALogs.Enter(true, "Mise en cache des clés d'opérations...");
      try
      {
        ALogs.ChangeStep("Attente mutex");

        GetTraitment.CancelableWaitOne(_CacheOperationIDAccess);
        try
        {
          ALogs.ChangeStep("Calcul");

          _CacheOPID = 0;

          // Récupération de la partie numérique de l'id
          {
            // Only identifiers whose low 14 bits equal this service's NUR are considered, so
            // identifiers generated by other services do not advance this counter.
            String InterrogationQuery =
              String.Format("SELECT COALESCE(MAX(op_id), 0) >> {0} FROM operations WHERE (op_id&{1}) = {2}", 14, 16383, _environment.NUR);

            SQLDirectReader Reader;

            if (SqlConnection == null)
              Reader = new SQLDirectReader(SqlPool, InterrogationQuery);
            else
              Reader = new SQLDirectReader(SqlConnection, InterrogationQuery);

            Reader.DatasTraitment += delegate(SQLDirectReader Source, SQLReaderResult SqlDataResult)
            {
              while (SqlDataResult.DataReader.Read())
              {
                Source.CancelCheck();
                _CacheOPID = Convert.ToUInt64(SqlDataResult.DataReader.GetValue(0));
              }
            };

            Reader.Execute(GetTraitment);
          }

          // Récupération du suffixe de l'id
          {
            String InterrogationQuery = "SELECT max_no_interne FROM maxtable WHERE nomtable = 'operations'";

            SQLDirectReader Reader;

            if (SqlConnection == null)
              Reader = new SQLDirectReader(SqlPool, InterrogationQuery);
            else
              Reader = new SQLDirectReader(SqlConnection, InterrogationQuery);

            Reader.DatasTraitment += delegate(SQLDirectReader Source, SQLReaderResult SqlDataResult)
            {
              while (SqlDataResult.DataReader.Read())
              {
                Source.CancelCheck();
                ulong nur = Convert.ToUInt64(SqlDataResult.DataReader.GetValue(0));

                // A non-zero stored value must carry this service's NUR in its low 14 bits;
                // otherwise the identifiers belong to another service and reusing the counter
                // could produce colliding op_ids, so the load fails instead.
                if ((long)(nur & 16383) != _environment.NUR && nur != 0)
                  throw new UEG_Exception(16777218, _environment.NUR, nur & 16383, nur);

                // nombre d'opérations = maxtable / NURs
                nur >>= 14;

                // s'il y a plus d'opérations dans la table que
                // l'actuel, on prend celui de la table
                if (_CacheOPID < nur)
                  _CacheOPID = nur;
              }
            };

            Reader.Execute(GetTraitment);
          }
          Information(LoadPack.StringFormat("Prochain ID d'opération pour ce service : {0}/{1}", _environment.NUR, _CacheOPID + 1));
        }
        finally
        {
          _CacheOperationIDAccess.ReleaseMutex();
        }
      }
      finally
      {
        ALogs.Exit();
      }
    }

    /// <summary>
    /// Soutiren un nouveau OPID
    /// </summary>
    /// <returns></returns>
    internal ulong GetNewOPID(ProgressTraitment GetTraitment, IDbConnection SqlConnection)
    {
      GetTraitment.CancelableWaitOne(_CacheOperationIDAccess);
      try
      {
        // Zero means "not loaded" (initial state or after ResetCacheOperations), so the cache is
        // reread from the database before incrementing. The mutex is already held here and is
        // taken again inside the reload, which a .NET Mutex allows for the owning thread.
        if (_CacheOPID <= 0)
          ReInitializeOPIDCache(GetTraitment, SqlConnection);
        _CacheOPID++;
        // The identifier packs the sequence into the high bits and the NUR into the low 14 bits:
        // with NUR 4 and sequence 6 the result is 6 * 16384 + 4 = 98308. The NUR must stay below
        // 16384 or it would bleed into the sequence bits.
        return (_CacheOPID << 14) + (ulong)_environment.NUR;
      }
      finally
      {
        _CacheOperationIDAccess.ReleaseMutex();
      }
    }

    /// <summary>
    /// Récupère l'id Max dans la base de donnee
    /// </summary>
    /// <param name="GetTraitment"></param>
    /// <param name="SqlConnection"></param>
    public void ReInitializePKIDCache(ProgressTraitment GetTraitment, IDbConnection SqlConnection)
    {
      ALogs.Enter(true, "Mise en cache des clés primaires d'opérations...");
      try
      {
        ALogs.ChangeStep("Attente mutex");

        GetTraitment.CancelableWaitOne(_CacheOperationIDAccess);
        try
        {
          ALogs.ChangeStep("Calcul");

          _CachePKID = 0;

          String InterrogationQuery = "SELECT COALESCE(MAX(pk_id), 0) FROM operations";

          SQLDirectReader Reader;

          if (SqlConnection == null)
            Reader = new SQLDirectReader(SqlPool, InterrogationQuery);
          else
            Reader = new SQLDirectReader(SqlConnection, InterrogationQuery);

          Reader.DatasTraitment += delegate(SQLDirectReader Source, SQLReaderResult SqlDataResult)
          {
            while (SqlDataResult.DataReader.Read())
            {
              Source.CancelCheck();
              _CachePKID = Convert.ToUInt64(SqlDataResult.DataReader.GetValue(0));
            }
          };

          Reader.Execute(GetTraitment);
        }
        finally
        {
          _CacheOperationIDAccess.ReleaseMutex();
        }
      }
      finally
      {
        ALogs.Exit();
      }
    }

    /// <summary>
    /// Récupère le clé primaire suivant
    /// </summary>
    /// <returns></returns>
    internal ulong GetNewPKID(ProgressTraitment GetTraitment, IDbConnection SqlConnection)
    {
      GetTraitment.CancelableWaitOne(_CacheOperationIDAccess);
      try
      {
        // Zero also results when the operations table is empty, so an empty table triggers a
        // reread on each call until the first key is issued; the first key is then 1.
        if (_CachePKID <= 0)
          ReInitializePKIDCache(GetTraitment, SqlConnection);
        _CachePKID++;
        return _CachePKID;
      }
      finally
      {
        _CacheOperationIDAccess.ReleaseMutex();
      }
    }

    /// <summary>
    /// Récupère le débit de la base de données
    /// </summary>
    public double NbOperationsSecond { get { return _NbOperationsSecond.ValuePerSecond; } }

    /// <summary>
    /// Comptabilise une opération dans le débit
    /// </summary>
    /// <param name="Op"></param>
    internal void _StatsOperations(RepGestionBase.Replication.Operation Op)
    {
      _NbOperationsSecond.Collect(1);
    }

    /// <summary>
    /// Crée un nouvel environnement de triggers
    /// </summary>
    /// <returns></returns>
    public abstract ReplicationTriggers CreateNewTriggersEnv();
  }

  /// <summary>
  /// Statistiques
  /// </summary>
  public class CacheOperationStats
  {
    public double Size;
    public int Nb;
    public int NbErr;

    /// <summary>
    /// Renvoi les stats de la queue des opérations
    /// </summary>
    /// <param name="ParentDaemon"></param>
    /// <param name="InterrogationTraitment"></param>
    /// <param name="SqlConnection"></param>
    /// <returns></returns>
    public static CacheOperationStats RefreshQueueStats(ReplicationDaemon ParentDaemon, ProgressTraitment InterrogationTraitment, IDbConnection SqlConnection)
    {
      var newCache = new CacheOperationStats();

      ParentDaemon.ALogs.Enter(true, "Collection statistiques sur la queue des travaux...");
      try
      {
        try
        {
          SQLDirectReader Reader;

          // Counts every queued operation and, separately, those whose flag has the CopyFailed bit
          // set; COALESCE yields 0 instead of NULL on an empty table.
          Reader = new SQLDirectReader(SqlConnection, "SELECT COUNT(*), COALESCE(SUM(CASE WHEN (flag&" + Convert.ToInt32(OperationFlag.Erreur).ToString() + ") <> 0 THEN 1 ELSE 0 END), 0) FROM operations");

          Reader.DatasTraitment += delegate(SQLDirectReader Source, SQLReaderResult SqlDataResult)
          {
            while (SqlDataResult.DataReader.Read())
            {
              newCache.Nb = SqlDataResult.DataReader.GetInt32(0);
              newCache.NbErr = SqlDataResult.DataReader.GetInt32(1);
            }
          };

          Reader.ContextReturnData = null;

          Reader.Execute(InterrogationTraitment);

          Reader = new SQLDirectReader(SqlConnection, "SELECT pg_total_relation_size('operations')");

          Reader.DatasTraitment += delegate(SQLDirectReader Source, SQLReaderResult SqlDataResult)
          {
            while (SqlDataResult.DataReader.Read())
            {
              newCache.Size = SqlDataResult.DataReader.GetInt64(0);
            }
          };

          Reader.Execute(InterrogationTraitment);
        }
        catch { }
      }
      finally
      {
        ParentDaemon.ALogs.Exit();
      }

      return newCache;
    }
  }
}
