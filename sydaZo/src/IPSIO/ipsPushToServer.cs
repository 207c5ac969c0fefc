/*
 * Keeps every configured shop site up to date with back-office table revisions, using one
 * background thread that callers wake by marking tables stale. Invalidate and its variants mark
 * per-site, per-pusher statuses stale or bump a configuration counter, then signal the thread.
 * _PushThread reloads the site list through _LoadConfig whenever that counter moved, then runs
 * _PushWork. For each site and each pusher, in list order, _PushWork fetches revisions newer than
 * the site's known revision, builds PushMessages and sends them through _Push. _Push also answers
 * "KOK" replies by sending the extra records the site asks for. ResetException abandons the round
 * when the configuration changes or the site's revisions must be reloaded, and SyncStep ranges
 * drive a full resynchronisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using System.Data;
using RepGestionBase;
using RepGestionSQL;
using RepGestionBase.Replication;
using RepCommon.Utilitaires;
using NetworkLayer.Comm;
using TemplateObjet;
using GestionBase;
using logger;
using sydaZo.IPSIO.ipsPushers;

namespace sydaZo.IPSIO
{
    /// <summary>
    /// Pushes back-office revisions to each configured shop site on one background thread, woken by
    /// Invalidate calls or by a 60 second timeout. The server starts one per service
    /// (084 RepDaemon.StartDemonsModules) and invalidates each table its operations write.
    /// </summary>
    public class ipsPushToServer
    {
        public static bool Active = false;

        /// <summary>
        /// Supplies the logger, the SQL connection pool, notice broadcasting and the replication
        /// environment used by every step below.
        /// </summary>
        public readonly ReplicationDaemon ParentDaemon;

        /// <summary>
        /// Set by Start and cleared by Stop. The push thread loops only while it is true, and Start
        /// returns early when it is already true, so repeated Start calls do not spawn a second
        /// thread.
        /// </summary>
        private bool _Started = false;

        /// <summary>
        /// Site list swapped as a whole by _LoadConfig; it is null until the first load, and every
        /// Invalidate variant skips per-site work while it is null.
        /// </summary>
        private ipsSite[] _Config = null;
        /// <summary>
        /// Configuration generation, bumped by InvalidateConfig and by Invalidate("si_site").
        /// Starting it at 1 against _ConfigFlushed at 0 makes the first loop pass load the
        /// configuration.
        /// </summary>
        private int _ConfigFlush = 1;
        /// <summary>
        /// Generation that the loaded _Config reflects. While it differs from _ConfigFlush,
        /// _PushThread reloads before pushing and _Push throws ResetException before every send.
        /// </summary>
        private int _ConfigFlushed = 0;

        /// <summary>
        /// Created signalled, so the first WaitOne returns at once. AutoReset means each wait
        /// consumes one signal, and several Set calls made during a round collapse into a single
        /// early wake-up.
        /// </summary>
        private EventWaitHandle _ThreadSignaling = new EventWaitHandle(true, EventResetMode.AutoReset);

        /// <summary>
        /// Progress and cancel context passed to every database call, site request and broadcast
        /// made by the push thread.
        /// </summary>
        private ProgressTraitment _PushTraitment;

        /// <summary>
        /// MinValue makes the first loop pass run the screening step straight away.
        /// </summary>
        private DateTime _NextScreening = DateTime.MinValue;

        /// <summary>
        /// Every site is pushed by walking this list in the order the constructor builds it.
        /// </summary>
        private List<ipsPusher> _Pushers = new List<ipsPusher>();
        /// <summary>
        /// Maps each pusher's ipsName to it, so table names found in a site's "KOK" reply can be
        /// resolved to the pusher that builds their records.
        /// </summary>
        private Dictionary<string, ipsPusher> _PushersByIPSName = new Dictionary<string, ipsPusher>();

        /// <summary>
        /// Builds the fixed pusher set once. Sites and their statuses are created later by
        /// _LoadConfig from this set.
        /// </summary>
        public ipsPushToServer(ReplicationDaemon ParentDaemon, ProgressTraitment PushTraitment)
        {
            this.ParentDaemon = ParentDaemon;
            this._PushTraitment = PushTraitment;

            // The order of this list is the order _PushWork visits pushers for every site. For
            // example, ipsPusherOrder is pushed before ipsPusherOrderDetail, and ipsPusherColis
            // before ipsPusherColisDetail.
            List<ipsPusher> depsInterPushers = new List<ipsPusher>();
            depsInterPushers.Add(new ipsPusherConfig());
            depsInterPushers.Add(new ipsPusherPays());
            depsInterPushers.Add(new ipsPusherPhoto());
            depsInterPushers.Add(new ipsPusherSequencePhoto());
            depsInterPushers.Add(new ipsPusherSiAliasRedirection());
            depsInterPushers.Add(new ipsPusherMagasin());
            depsInterPushers.Add(new ipsPusherCollection());
            depsInterPushers.Add(new ipsPusherCategorie1());
            depsInterPushers.Add(new ipsPusherCategorie2());
            depsInterPushers.Add(new ipsPusherCategorie3());
            depsInterPushers.Add(new ipsPusherCategorie4());
            depsInterPushers.Add(new ipsPusherRayon());
            depsInterPushers.Add(new ipsPusherFamille());
            depsInterPushers.Add(new ipsPusherRFS());
            depsInterPushers.Add(new ipsPusherMarque());
            depsInterPushers.Add(new ipsPusherGroupeTag());
            depsInterPushers.Add(new ipsPusherTag());
            depsInterPushers.Add(new ipsPusherModele());
            depsInterPushers.Add(new ipsPusherNiveau1());
            depsInterPushers.Add(new ipsPusherNiveau2());
            depsInterPushers.Add(new ipsPusherNiveau3());
            depsInterPushers.Add(new ipsPusherNiveau4());
            depsInterPushers.Add(new ipsPusherCritmod());
            depsInterPushers.Add(new ipsPusherGrTailles());
            depsInterPushers.Add(new ipsPusherTaille());
            depsInterPushers.Add(new ipsPusherArticle());
            depsInterPushers.Add(new ipsPusherArtMag());
            depsInterPushers.Add(new ipsPusherPromos());
            depsInterPushers.Add(new ipsPusherPrixSolde());
            depsInterPushers.Add(new ipsPusherClient());
            depsInterPushers.Add(new ipsPusherAdresse());
            depsInterPushers.Add(new ipsPusherBon());
            depsInterPushers.Add(new ipsPusherTransporteur());
            depsInterPushers.Add(new ipsPusherOrder());
            depsInterPushers.Add(new ipsPusherOrderDetail());
            depsInterPushers.Add(new ipsPusherReglement());
            depsInterPushers.Add(new ipsPusherColis());
            depsInterPushers.Add(new ipsPusherColisDetail());
            depsInterPushers.Add(new ipsPusherGrillePorts());
            depsInterPushers.Add(new ipsPusherDetailsGrillePorts());
            depsInterPushers.Add(new ipsPusherUserRating());

            this._Pushers.AddRange(depsInterPushers);

            foreach (ipsPusher Pusher in depsInterPushers)
            {
                // Dictionary.Add throws ArgumentException if two pushers share an ipsName, so such
                // a clash makes the constructor fail instead of shadowing a pusher.
                this._PushersByIPSName.Add(Pusher.ipsName, Pusher);
            }
        }

        /// <summary>
        /// Rebuilds the site array from the database, computes each site's store lists, then
        /// replaces _Config and restarts the per-site pollers. Cancel and push errors pass through
        /// unchanged; anything else is wrapped by the logger before being rethrown.
        /// </summary>
        private void _LoadConfig(ProgressTraitment LoadTraitment)
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            Logs.Enter(true, "Rechargement de la configuration des sites IPS");
            try
            {
                Int32 configFlush;

                Logs.ChangeStep("Attente base");
                // The connection is held for every query in this load and handed back by Delock in
                // the finally block, even when a query or a site check throws.
                IDbConnection conn = ParentDaemon.SqlPool.GetConnection(LoadTraitment);
                try
                {
                    Logs.ChangeStep("Chargement");
                    List<ipsSite> newSites = new List<ipsSite>();
                    // Only sites with a non-empty main domain and not in quarantine are loaded.
                    // The store columns come through a LEFT JOIN on the site's own store.
                    SQLDirectReader lecture = new SQLDirectReader(conn, "SELECT s.no_si_site, s.main_domain_name, s.auth_id, s.ips_sync, s.no_magasin, s.stock_method, s.stock_differe, m.no_monnaies, m.no_pays FROM si_site AS s LEFT JOIN magasin AS m ON (m.no_magasin = s.no_magasin) WHERE s.main_domain_name <> '' AND s.quarantaine = 0");
                    // The handler runs during Execute and turns each row into an ipsSite. Column
                    // indexes follow the SELECT order, 0 to 8.
                    lecture.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            ipsSite site = new ipsSite(ParentDaemon);
                            site.NoSiSite = SqlDataResult.DataReader.GetString(0);
                            site.SiteName = SqlDataResult.DataReader.GetString(1);
                            // The site endpoint is the main domain name with the fixed path
                            // /core/io/ over plain HTTP.
                            site.URL = "http://" + SqlDataResult.DataReader.GetString(1) + "/core/io/";
                            site.AuthID = SqlDataResult.DataReader.GetString(2);

                            // Each site gets its own Rijndael instance in CBC mode. An AuthID
                            // shorter than 16 characters throws before any key is set, which stops
                            // the whole load. Otherwise ExtractBytes derives a 16-byte key from
                            // AuthID.
                            site.AESProvider = Rijndael.Create();
                            site.AESProvider.Mode = CipherMode.CBC;
                            if (site.AuthID.Length < 16)
                                throw new Exception(LoadResources.LoadPack.Translate("Aucune clé d'identification valide n'a été fournie pour ce site !"));
                            site.AESProvider.Key = site.ExtractBytes(site.AuthID, 16);
                            // The poller is created here but started only after the new array
                            // replaces _Config.
                            site.POP = new ipsPopFromServer(ParentDaemon, site);
                            // ips_sync is loaded into SyncStep. _PushWork treats 10–19, 20–29 and
                            // 30–39 as the start, prepare and finish stages of a full
                            // synchronisation.
                            site.SyncStep = SqlDataResult.DataReader.GetInt32(3);
                            site.NoMagasin = SqlDataResult.DataReader.GetString(4);
                            site.StockMethod = (Parametrage.StockMethod)SqlDataResult.DataReader.GetInt32(5);
                            site.StockDiffere = SqlDataResult.DataReader.GetInt32(6);
                            site.NoMonnaie = SqlDataResult.DataReader.GetString(7);
                            site.NoPays = SqlDataResult.DataReader.GetString(8);

                            ipsSiteStatus status;
                            // Each pusher gets a fresh status, registered both under its ID and in
                            // a list under its table name. Several pushers can share one table
                            // name, so invalidating that table reaches all of their statuses. A
                            // duplicate pusher ID would make StatusByPusherId.Add throw.
                            foreach (ipsPusher Pusher in _Pushers)
                            {
                                status = new ipsSiteStatus();
                                site.StatusByPusherId.Add(Pusher.ID, status);

                                if (!site._StatusByTableName.ContainsKey(Pusher.TableName))
                                    site._StatusByTableName.Add(Pusher.TableName, new List<ipsSiteStatus>());
                                site._StatusByTableName[Pusher.TableName].Add(status);
                            }

                            newSites.Add(site);
                        }
                    };
                    // The generation is captured before the query runs. If InvalidateConfig fires
                    // during the load, _ConfigFlush moves past the captured value, _ConfigFlushed
                    // stays behind, and the next pass reloads again.
                    configFlush = this._ConfigFlush;
                    lecture.Execute(LoadTraitment);

                    SQLDirectReader.DataTraitmentEventHandler dataMags = null;
                    // Second phase: for every loaded site, build the comma-separated store lists
                    // used for published stores, immediate stock, deferred stock and prices.
                    foreach (ipsSite site in newSites)
                    {
                        StringBuilder no_mags = new StringBuilder();
                        // Collects the published, non-quarantined stores linked to this site as
                        // "A, B, C". Single quotes in NoSiSite are doubled so the value stays
                        // inside its SQL literal.
                        new SQLDirectReader(conn, String.Format("SELECT sim.no_magasin FROM si_magasin AS sim LEFT JOIN magasin AS m ON (m.no_magasin = sim.no_magasin) WHERE sim.no_magasin IS NOT NULL AND sim.published > 0 AND m.quarantaine = 0 AND sim.no_si_site = '{0}'", site.NoSiSite.Replace("'", "''"))).OnData(delegate (SQLDirectReader reader, SQLReaderResult result)
                            {
                                while (result.DataReader.Read())
                                {
                                    if (no_mags.Length > 0)
                                        no_mags.Append(", ");
                                    no_mags.Append(result.DataReader.GetString(0));
                                }
                            }).Execute(LoadTraitment);
                        site.NoMagasins = no_mags.ToString();
                        // A site with no published store gets the text "null" rather than an empty
                        // string.
                        if (site.NoMagasins == "")
                            site.NoMagasins = "null";

                        String data_mag = "";
                        // StockMethod picks which stores count for stock and prices.
                        // OnlyInternetMag uses just the site's own store, with nothing deferred,
                        // and leaves data_mag empty so no store query runs. The other listed
                        // methods each set a query that returns the store number and a currency
                        // comparison with the site's currency.
                        switch (site.StockMethod)
                        {
                            case Parametrage.StockMethod.DoNotHandle:
                            case Parametrage.StockMethod.All:
                                // DoNotHandle and All consider every store that is not in
                                // quarantine.
                                data_mag = String.Format("SELECT m.no_magasin, m.no_monnaies = {0} FROM magasin AS m WHERE m.quarantaine = 0", site.NoMonnaie);
                                break;
                            case Parametrage.StockMethod.OnlyInternetMag:
                                site.NoMagasinsStockImm = site.NoMagasin;
                                site.NoMagasinsStockDiff = "";
                                site.NoMagasinsPV = site.NoMagasin;
                                break;
                            case Parametrage.StockMethod.OnlyNotPublished:
                                // Stores with no si_magasin row for this site, or with published
                                // at 0.
                                data_mag = String.Format("SELECT m.no_magasin, m.no_monnaies = {0} FROM magasin AS m LEFT JOIN si_magasin AS si ON (si.no_magasin = m.no_magasin AND si.no_si_site = {1}) WHERE m.quarantaine = 0 AND (si.published = 0 OR si.published IS NULL)", site.NoMonnaie, site.NoSiSite);
                                break;
                            case Parametrage.StockMethod.OnlyPublished:
                                // Only stores published on this site, that is with published
                                // greater than 0.
                                data_mag = String.Format("SELECT m.no_magasin, m.no_monnaies = {0} FROM magasin AS m LEFT JOIN si_magasin AS si ON (si.no_magasin = m.no_magasin AND si.no_si_site = {1}) WHERE m.quarantaine = 0 AND si.published IS NOT NULL AND si.published > 0", site.NoMonnaie, site.NoSiSite);
                                break;
                        }

                        if (data_mag != "")
                        {
                            SQLDirectReader readMag = new SQLDirectReader(conn, data_mag);
                            // When StockDiffere is 0, every returned store counts as immediate
                            // stock. Otherwise only the site's own store does and the rest are
                            // deferred. Example, starting from empty lists: StockDiffere 1, own
                            // store A, rows A, B, C give immediate ", A" and deferred ", B, C";
                            // the leading ", " is stripped below.
                            dataMags = delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                            {
                                while (SqlDataResult.DataReader.Read())
                                {
                                    if (site.StockDiffere == 0)
                                        site.NoMagasinsStockImm = site.NoMagasinsStockImm + ", " + SqlDataResult.DataReader.GetString(0);
                                    else if (SqlDataResult.DataReader.GetString(0) == site.NoMagasin)
                                        site.NoMagasinsStockImm = site.NoMagasinsStockImm + ", " + SqlDataResult.DataReader.GetString(0);
                                    else
                                        site.NoMagasinsStockDiff = site.NoMagasinsStockDiff + ", " + SqlDataResult.DataReader.GetString(0);
                                    // The second column is a comparison of currencies, so a store
                                    // joins the price list when the database returns a positive
                                    // value for it.
                                    if (SqlDataResult.DataReader.GetInt64(1) > 0)
                                        site.NoMagasinsPV = site.NoMagasinsPV + ", " + SqlDataResult.DataReader.GetString(0);
                                }
                            };
                            readMag.DatasTraitment += dataMags;
                            readMag.Execute(LoadTraitment);
                        }
                        // An empty deferred or immediate list becomes "0", and an empty price list
                        // falls back to the site's own store. These checks run before the strip,
                        // so a list holding ", X" is not empty and keeps X.
                        if (site.NoMagasinsStockDiff == "")
                            site.NoMagasinsStockDiff = "0";
                        if (site.NoMagasinsStockImm == "")
                            site.NoMagasinsStockImm = "0";
                        if (site.NoMagasinsPV == "")
                            site.NoMagasinsPV = site.NoMagasin;
                        // Every append above adds ", " before the value, so each list starts with
                        // it. Dropping the first two characters turns ", A, B" into "A, B".
                        if (site.NoMagasinsPV.StartsWith(", "))
                            site.NoMagasinsPV = site.NoMagasinsPV.Substring(2);
                        if (site.NoMagasinsStockImm.StartsWith(", "))
                            site.NoMagasinsStockImm = site.NoMagasinsStockImm.Substring(2);
                        if (site.NoMagasinsStockDiff.StartsWith(", "))
                            site.NoMagasinsStockDiff = site.NoMagasinsStockDiff.Substring(2);
                    }

                    // The old pollers are stopped before the array is replaced and the new ones
                    // started, so this class never runs an old and a new poller for the same site
                    // at once.
                    if (_Config != null)
                        foreach (ipsSite site in _Config)
                            if (site.POP != null)
                                site.POP.Stop();

                    _Config = newSites.ToArray();
                    // Records the generation captured before the site query, not the current one.
                    _ConfigFlushed = configFlush;
                    
                    foreach (ipsSite site in _Config)
                        if (site.POP != null)
                            site.POP.Start();
                }
                finally
                {
                    ParentDaemon.SqlPool.Delock(conn);
                }
            }
            catch (CancelException)
            {
                // CancelException and PushException are rethrown unchanged so _PushThread can
                // still tell them apart from other failures.
                throw;
            }
            catch (PushException)
            {
                throw;
            }
            catch (Exception Exc)
            {
                // Any other failure, including the short AuthID check, is wrapped by the logger
                // before it leaves this method.
                throw Logs.Encapsulate(Exc);
            }
            finally
            {
                Logs.Exit();
            }
        }

        /// <summary>
        /// Marks the statuses of every site bound to Table as stale. With Loop true it first
        /// cascades to the dependent tables in the switch. A name with no registered pusher table
        /// that starts with "si_" is retried without that prefix.
        /// </summary>
        private void _Invalidate(String Table, Boolean Loop)
        {
            if (_Config != null)
                foreach (ipsSite site in _Config)
                {
                    if (Loop)
                    {
                        // Chained cases pass Loop on, so a change to modele marks critmod, and
                        // critmod in turn marks article. The photo group and the alias rule pass
                        // false, so their targets do not cascade further; critmod reached from a
                        // photo change does not mark article. All chains shown end on tables with
                        // no case of their own, so the recursion stops.
                        switch (Table)
                        {
                            case "photo":
                            case "sequencephoto":
                            case "listesequencephoto":
                                // Any one of the three photo tables marks all three plus critmod.
                                _Invalidate("photo", false);
                                _Invalidate("sequencephoto", false);
                                _Invalidate("listesequencephoto", false);
                                _Invalidate("critmod", false);
                                break;
                            case "entsol":
                                _Invalidate("prix_solde", Loop);
                                break;
                            case "si_transporteur":
                                _Invalidate("si_grille_fports", Loop);
                                break;
                            // Together with the si_transporteur case: si_transporteur marks
                            // si_grille_fports, which in turn marks si_det_fports.
                            case "si_grille_fports":
                                _Invalidate("si_det_fports", Loop);
                                break;
                            case "modele":
                                _Invalidate("critmod", Loop);
                                break;
                            case "ligvte":
                            case "critmod":
                                _Invalidate("article", Loop);
                                break;
                            case "marque":
                            case "categorie1":
                            case "categorie2":
                            case "categorie3":
                            case "categorie4":
                            case "rayon":
                            case "famille":
                            case "sous_famille":
                            case "theme":
                            case "si_marque":
                            case "si_categorie1":
                            case "si_categorie2":
                            case "si_categorie3":
                            case "si_categorie4":
                            case "si_rayon":
                            case "si_famille":
                            case "si_sous_famille":
                            case "si_theme":
                                // Every category-like table, and its si_ variant, only marks the
                                // alias redirections without cascading further.
                                _Invalidate("si_alias_redirection", false);
                                break;
                            // Order header and detail rows mark article without cascading.
                            case "si_detcdecli":
                            case "si_entcdecli":
                                _Invalidate("article", false);
                                break;
                        }
                    }

                    // The cascade above runs before the table's own statuses are marked. Example:
                    // "si_xyz" with no pusher table of that name becomes "xyz" with the same Loop
                    // flag. Each retry shortens the name, so the recursion ends.
                    if (site._StatusByTableName.ContainsKey(Table))
                        foreach (ipsSiteStatus status in site._StatusByTableName[Table])
                            status.Invalidate();
                    else if (Table.StartsWith("si_"))
                        _Invalidate(Table.Substring(3), Loop);
                }
        }

        /// <summary>
        /// "si_site" means the site list itself changed: the generation is bumped and every status
        /// of every loaded site is marked stale, so the next pass reloads and then pushes
        /// everything. Any other table cascades and then wakes the thread.
        /// </summary>
        public void Invalidate(String Table)
        {
            if (Table == "si_site")
            {
                _ConfigFlush++;
                this.Invalidate();
                return;
            }

            _Invalidate(Table, true);

            _ThreadSignaling.Set();
        }

        /// <summary>
        /// Marks every status of every loaded site stale and wakes the thread. Before the first
        /// configuration load only the wake-up has any effect.
        /// </summary>
        public void Invalidate()
        {
            if (_Config != null)
                foreach (ipsSite site in _Config)
                    foreach (ipsSiteStatus status in site.StatusByPusherId.Values)
                    {
                        status.Invalidate();
                    }

            _ThreadSignaling.Set();
        }

        /// <summary>
        /// The push thread reloads the sites on its next pass. A send already in progress throws
        /// ResetException before its next request because the generations differ.
        /// </summary>
        public void InvalidateConfig()
        {
            _ConfigFlush++;

            _ThreadSignaling.Set();
        }

        /// <summary>
        /// Marking everything stale and bumping the generation before the thread exists makes its
        /// first pass load the configuration and consider every pusher.
        /// </summary>
        public void Start()
        {
            if (_Started)
                return;
            _Started = true;

            this.Invalidate();
            this.InvalidateConfig();
            new Thread(_PushThread) { Name = "IPS P->S" }.Start();
        }

        /// <summary>
        /// Clearing the flag and signalling lets the thread leave its 60 s wait at once; it then
        /// exits when it next checks _Started at the top of its loop. The thread is not joined, so
        /// a round in progress can still finish.
        /// </summary>
        public void Stop()
        {
            _Started = false;
            _ThreadSignaling.Set();

            if (_Config != null)
                foreach (ipsSite site in _Config)
                {
                    if (site.POP != null)
                        site.POP.Stop();
                }
        }

        /// <summary>
        /// Each pusher first rereads its highest revision from the database, then every status is
        /// marked stale and the site list is reloaded, so the next pass compares sites against the
        /// refreshed maxima.
        /// </summary>
        public void InvalidateSqlBase()
        {
            foreach (ipsPusher Pusher in _Pushers)
            {
                Pusher.ReloadMaxRevisionNumber();
            }

            Invalidate();
            InvalidateConfig();
        }

        /// <summary>
        /// Abandons the current push round. _PushWork rethrows it past its per-site handlers, and
        /// _PushThread swallows it and goes straight back to the top of its loop with no wait.
        /// </summary>
        public class ResetException : Exception
        {
            public ResetException()
                : base(LoadResources.LoadPack.Translate("Réinitialisation demandée"))
            {

            }
        }

        /// <summary>
        /// Caught in _PushWork, which logs Reason and replays the same site from its beginning.
        /// </summary>
        public class RetryException : Exception
        {
            public readonly String Reason;
            public RetryException(String Reason)
            {
                this.Reason = Reason;
            }
        }

        /// <summary>
        /// Carries the reply code and text from a site that did not answer "OK". ErrStr containing
        /// " IS CLOSED " is downgraded to a warning both in _PushWork and in _PushThread.
        /// </summary>
        public class PushException : Exception
        {
            public readonly String ErrCode;
            public readonly String ErrStr;
            public PushException(String ErrCode, String ErrStr)
                : base(String.Format("Le serveur du site a répondu de manière inattendue : {0}/{1}", ErrCode, ErrStr))
            {
                this.ErrCode = ErrCode;
                this.ErrStr = ErrStr;
            }
            /// <summary>
            /// Action appears only in the message text; ErrCode and ErrStr are stored as in the
            /// other constructor.
            /// </summary>
            public PushException(String ErrCode, String ErrStr, String Action)
                : base(String.Format("Erreur pendant «{2}» : le serveur du site a répondu de manière inattendue : {0}/{1}", ErrCode, ErrStr, Action))
            {
                this.ErrCode = ErrCode;
                this.ErrStr = ErrStr;
            }
        }

        /// <summary>
        /// Sends the sync type as "method" with prepareFullPush. Any reply other than "OK" becomes
        /// a PushException carrying the reply text.
        /// </summary>
        private void PrepareSyncing(ProgressTraitment PrepareTraitment, ipsSite Site, Int32 TypeSync)
        {
            String message;
            NameValueCollection collection = new NameValueCollection();
            collection.Add("method", TypeSync.ToString());

            String res = Site.SendToSite(PrepareTraitment, "prepareFullPush", collection, out message);
            switch (res)
            {
                case "OK":
                    break;
                default:
                    throw new PushException(res, message);
            }
        }

        /// <summary>
        /// Sends finishFullPush with no parameters. Any reply other than "OK" throws a
        /// PushException.
        /// </summary>
        private void FinishSyncing(ProgressTraitment FinishTraitment, ipsSite Site)
        {
            String message;
            String res = Site.SendToSite(FinishTraitment, "finishFullPush", null, out message);
            switch (res)
            {
                case "OK":
                    break;
                default:
                    throw new PushException(res, message);
            }
        }

        /// <summary>
        /// Replaces this site's known revisions with the list the site reports. Every status is
        /// reset to 0 first, so a pusher missing from the reply starts again from revision 0.
        /// </summary>
        private void LoadRevisions(ProgressTraitment LoadTraitment, ipsSite Site)
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            Logs.Enter(false, "Chargement des révisions");
            try
            {
                String data;
                String res = Site.SendToSite(LoadTraitment, "revisionsList", null, out data);
                switch (res)
                {
                    case "OK":
                        try
                        {
                            // The flag is cleared before parsing, so a parse failure does not
                            // leave the site asking for another reload.
                            Site.ReloadRevisions = false;
                            foreach (ipsSiteStatus check in Site.StatusByPusherId.Values)
                                check.siteRevision = 0;

                            // Each reply line has the form "name:number", where name is matched
                            // against pusher IDs. Lines without a colon, or starting with one, are
                            // skipped, and unknown names are ignored. Convert.ToInt64 accepts
                            // surrounding whitespace such as a trailing carriage return; a
                            // non-numeric value throws and is wrapped by the logger.
                            foreach (String l in data.Split('\n'))
                            {
                                Int32 pos = l.IndexOf(':');
                                if (pos > 0)
                                {
                                    String table = l.Substring(0, pos);
                                    Int64 value = Convert.ToInt64(l.Substring(pos + 1));
                                    if (Site.StatusByPusherId.ContainsKey(table))
                                        Site.StatusByPusherId[table].siteRevision = value;
                                }
                            }
                        }
                        catch (Exception Exc)
                        {
                            throw Logs.Encapsulate(Exc);
                        }

                        break;

                    default:
                        throw new PushException(res, data);
                }
            }
            finally
            {
                Logs.Exit();
            }
        }

        /// <summary>
        /// Sends the references, one per line, under the pusher's ipsName with "check". The reply
        /// lines, trimmed and without blanks, are returned; _PushWork passes them to KeepOnlyIds.
        /// </summary>
        private String[] _Check(ProgressTraitment CheckTraitment, ipsSite Site, ipsPusher Pusher, IEnumerable<String> Keys)
        {
            NameValueCollection collection = new NameValueCollection();
            StringBuilder sb = new StringBuilder();
            foreach (String toSend in Keys)
                sb.AppendLine(toSend);
            collection.Add("name", Pusher.ipsName);
            collection.Add("data", sb.ToString());

            String message;
            String res = Site.SendToSite(CheckTraitment, "check", collection, out message);
            switch (res)
            {
                case "OK":
                    List<String> found = new List<string>();
                    foreach (String val in message.Split('\n'))
                    {
                        String res2 = val.Trim();
                        if (res2 != "")
                            found.Add(res2);
                    }
                    return found.ToArray();

                default:
                    throw new PushException(res, message);
            }
        }

        /// <summary>
        /// Sends one message and keeps re-sending it until the site answers "OK". Any other reply
        /// except "KOK" throws a PushException.
        /// </summary>
        private void _Push(ProgressTraitment PushTraitment, ipsSite Site, PushMessage Message)
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            while (true)
            {
                // Runs before every attempt, including each re-send after a "KOK" and each nested
                // send.
                PushTraitment.CancelCheck();
                // A configuration change since the load aborts the round, so no more data goes out
                // with site settings that may be stale.
                if (_Config == null || _ConfigFlush != _ConfigFlushed)
                    throw new ResetException();

                NameValueCollection collection = new NameValueCollection();
                // The opt parameter is added only when positive; 0 or less omits it.
                Int32 opt = Message.Opt;
                if (opt > 0)
                    collection.Add("opt", opt.ToString());
                collection.Add("data", Message.Encode());

                string message = "";
                String res = Site.SendToSite(PushTraitment, "push", collection, out message);
                switch (res)
                {
                    case "OK":
                        return;

                    // "KOK" means the site needs further records first. They are sent through
                    // nested _Push calls, then the loop re-sends the original message.
                    case "KOK":

                        // travail demandé
                        Logs.Enter(false, "Recherche données spécifiques");
                        try
                        {
                            Dictionary<String, Dictionary<String, Boolean>> toRead = new Dictionary<String, Dictionary<String, Boolean>>();
                            Dictionary<ipsPusher, List<String[]>> toReadPush = new Dictionary<ipsPusher, List<String[]>>();

                            // Requests look like "(table:1,2,3)" anywhere in the reply text. Table
                            // names are lower-cased, and an unknown one aborts with an exception.
                            // Example: "(article:12,15) (ARTICLE:15,20)" yields table "article"
                            // with the ids 12, 15 and 20, each once.
                            Regex reForValues = new Regex(@"\((?<tbl>[a-z0-9_]+):(?<id>[0-9,]+)\)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                            foreach (Match m in reForValues.Matches(message))
                            {
                                String Tbl = m.Groups["tbl"].Value.ToLower();
                                if (!toRead.ContainsKey(Tbl))
                                {
                                    if (!_PushersByIPSName.ContainsKey(Tbl))
                                        throw new Exception(LoadResources.LoadPack.StringFormat("Le site demande une donn\u00e9e de type inconnue ({0}) !", Tbl));
                                    toRead.Add(Tbl, new Dictionary<string, bool>());
                                    toReadPush.Add(_PushersByIPSName[Tbl], new List<string[]>());
                                }
                                // The dictionary acts as a set, so an id requested twice is sent
                                // once. Empty pieces, as between two adjacent commas, are skipped.
                                foreach (String Id in m.Groups["id"].Value.Split(new Char[] { ',', ' ' }))
                                {
                                	String Trim = Id.Trim();
                                	if (Trim != "") {
                                		Dictionary<String, Boolean> ids = toRead[Tbl];
                                		if (!ids.ContainsKey(Trim))
                                			ids.Add(Trim, true);
                                	}
                                }
                            }

                            // on prépare les listes des ids à demander au serveur
                            message = "";
                            // Splits each table's ids into batches of at most LimitTip ids.
                            // Example: LimitTip 2 and ids 12, 15, 20 give the batches [12, 15] and
                            // [20].
                            foreach (KeyValuePair<String, Dictionary<String, Boolean>> curr in toRead)
                            {
                                ipsPusher Pusher = _PushersByIPSName[curr.Key];
                                Int32 count = 0;
                                List<String> thoseOnes = new List<String>();
                                List<String[]> bigOnes = toReadPush[Pusher];
                                foreach (String val in curr.Value.Keys)
                                {
                                    thoseOnes.Add(val);
                                    count++;
                                    if (count >= Pusher.LimitTip)
                                    {
                                        bigOnes.Add(thoseOnes.ToArray());
                                        thoseOnes = new List<string>();
                                        count = 0;
                                    }
                                }
                                if (count > 0)
                                    bigOnes.Add(thoseOnes.ToArray());
                            }
                            toRead = null;

                            // on envoit les données demandées...
                            foreach (KeyValuePair<ipsPusher, List<String[]>> curr in toReadPush)
                            {
                                foreach (String[] values in curr.Value)
                                {
                                    ipsPusher Pusher = curr.Key;
                                    // One message per batch, built with revision 0 from the
                                    // requested ids. The connection is handed back before sending,
                                    // so no database connection is held during the network
                                    // exchange.
                                    PushMessage complMessage = PushMessage.AutoCreate(Site, Pusher.TableName);

                                    Logs.ChangeStep("Attente base");
                                    IDbConnection conn = ParentDaemon.SqlPool.GetConnection(PushTraitment);
                                    try
                                    {
                                        Logs.ChangeStep("Construction réponse (table {0})", Pusher.TableName);
                                        Pusher.CompletePushMessage(PushTraitment, conn, complMessage, Site, 0, values);
                                    }
                                    finally
                                    {
                                        ParentDaemon.SqlPool.Delock(conn);
                                    }
                                    Logs.ChangeStep("Envoi");
                                    // Builds a short id list for the log. Up to 21 ids are
                                    // written, then ", ..." when more remain; 30 ids show the
                                    // first 21 followed by "...".
                                    StringBuilder sb = new StringBuilder();
                                    Int32 count = 0;
                                    foreach (String val in values)
                                    {
                                        if (count > 0)
                                            sb.Append(", ");
                                        if (count > 20)
                                        {
                                            sb.Append("...");
                                            break;
                                        }
                                        sb.Append(val);
                                        count++;
                                    }
                                    // The lengths are read after Encode. Gain is the share saved
                                    // in transport. Example: content 10000 and transport 2500 give
                                    // 0.75, shown as 75 %. A zero content length leaves gain at 0
                                    // and avoids a division by zero.
                                    Double gain = 0.0;
                                    String encoded = complMessage.Encode();
                                    if (complMessage.ContentLength != 0)
                                        gain = 1.0 - (Double)complMessage.TransportLength / (Double)complMessage.ContentLength;
                                    Logs.Enter(true, "Envoi complémentaire de {0} {1} : [{2}] ({3}, {4:p0})", values.Length, Pusher.HumanName.ToLower(), sb, LoadResources.LoadPack.FormatSize(true, complMessage.TransportLength), gain);
                                    try
                                    {
                                        Site.InformTA(PushTraitment, Pusher, complMessage.TransportLength);
                                        // The nested call can itself receive "KOK" and nest
                                        // further, and each level rechecks cancellation and the
                                        // configuration before sending.
                                        this._Push(PushTraitment, Site, complMessage);
                                    }
                                    finally
                                    {
                                        Logs.Exit();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            Logs.Exit();
                        }

                        break;

                    default:
                        throw new PushException(res, message);
                }
            }
        }

        /// <summary>
        /// First stage of a full synchronisation, entered at SyncStep 10+n. It asks the site to
        /// prepare, then stores SyncStep 20+n both in memory and in si_site.ips_sync, and flags the
        /// site's revisions for reload. Because _PushWork checks the 20–29 range right after this
        /// call, _PrepareSync runs in the same pass.
        /// </summary>
        private void _StartSync(ipsSite Site, Int32 TypeSync)
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            Logs.Enter(true, "Démarrage de la synchronisation du site {0}", Site.SiteName);
            try
            {
                String nomSync = "Synchronisation totale";

                // Broadcasts a start notice with 0 in its trailing count.
                ParentDaemon.OptionalBroadCast(_PushTraitment, "IPSNOTICE", String.Format("({0}) START_PUSH {1} ({2})", Site.SiteName, nomSync, 0), SessionType.None, false, false, null);

                Logs.ChangeStep("Commande au site");
                // Runs before anything is marked, so a refusal from the site leaves SyncStep in
                // the 10–19 range and the step is retried on a later pass.
                PrepareSyncing(_PushTraitment, Site, TypeSync);
                Site.SyncStep = 20 + TypeSync;

                Logs.ChangeStep("Attente connexion");
                IDbConnection conn = ParentDaemon.SqlPool.GetConnection(_PushTraitment);
                try
                {
                    Logs.ChangeStep("Marquage");
                    // Goes through a replication Operation instead of a plain UPDATE, so the
                    // ips_sync change is applied as a replicated job.
                    Operation oper = new Operation(
                        new RepJob(
                            new InstructionUpdate(
                                "si_site",
                                new Field[] { new Field("ips_sync", (20 + TypeSync).ToString()) },
                                Site.NoSiSite
                                )
                            )
                        );
                    oper.TraitementOperation(_PushTraitment, ParentDaemon.CreateEnvironment(), conn);
                }
                finally
                {
                    ParentDaemon.SqlPool.Delock(conn);
                }

                // The next _ExitIfMustReload sees this flag, reloads the revisions the site now
                // reports, and restarts the round.
                Site.ReloadRevisions = true;
            }
            finally
            {
                Logs.Exit();
            }
        }

        /// <summary>
        /// Second stage, entered at SyncStep 20+n. It sets ipsrev to 0 in each pusher's table and
        /// stores SyncStep 30+n, so the next pass pushes everything and then runs the finishing
        /// stage. Example: SyncStep 21 gives TypeSync 1, which keeps photo and sequencephoto
        /// untouched and moves SyncStep to 31.
        /// </summary>
        private void _PrepareSync(ipsSite Site, Int32 TypeSync)
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            Logs.Enter(true, "Préparation de la synchronisation du site {0}", Site.SiteName);
            try
            {
                String nomSync;
                // Only the label shown in the notice depends on the type. Any type other than 0 or
                // 1 clears every table, like type 0.
                switch (TypeSync)
                {
                    case 0:
                        nomSync = LoadResources.LoadPack.Translate("Prépa sync. totale");
                        break;
                    case 1:
                        nomSync = LoadResources.LoadPack.Translate("Prépa sync. données");
                        break;
                    default:
                        nomSync = LoadResources.LoadPack.Translate("Synchronisation");
                        break;
                }
                ParentDaemon.OptionalBroadCast(_PushTraitment, "IPSNOTICE", String.Format("({0}) START_PUSH {1} ({2})", Site.SiteName, nomSync, 0), SessionType.None, false, false, null);
   
                Logs.ChangeStep("Attente connexion");
                IDbConnection conn = ParentDaemon.SqlPool.GetConnection(_PushTraitment);
                try
                {
                    foreach (ipsPusher Pusher in _Pushers)
                    {
                        Boolean depile = true;
                        switch (TypeSync)
                        {
                            case 0:
                                break;
                            case 1:
                                if (Pusher.TableName == "photo" || Pusher.TableName == "sequencephoto")
                                    depile = false;
                                break;
                        }
                        if (depile)
                        {
                            Logs.ChangeStep("Renumérotation", Pusher.HumanName);
                            // The WHERE clause touches only rows that are not already 0.
                            SQLDirectReader raz = new SQLDirectReader(conn, String.Format("UPDATE {0} SET ipsrev = 0 WHERE ipsrev <> 0", Pusher.TableName));
                            raz.Execute(this._PushTraitment);
                        }
                    }
                    // Memory is updated before the database mark. If the mark fails, this run
                    // continues at 30+n while a reload from the database still reads the older
                    // value.
                    Site.SyncStep = 30 + TypeSync;

                    Logs.ChangeStep("Marquage");
                    Operation oper = new Operation(
                        new RepJob(
                            new InstructionUpdate(
                                "si_site",
                                new Field[] { new Field("ips_sync", (30 + TypeSync).ToString()) },
                                Site.NoSiSite
                                )
                            )
                        );
                    oper.TraitementOperation(_PushTraitment, this.ParentDaemon.CreateEnvironment(), conn);
                }
                finally
                {
                    ParentDaemon.SqlPool.Delock(conn);
                }
            }
            finally
            {
                Logs.Exit();
            }
        }

        /// <summary>
        /// Called before each revision lookup and before each batch. When the site's revisions are
        /// flagged for reload, or this pusher's is negative, it fetches them again, marks
        /// everything stale, and aborts the round so it restarts from the first pusher.
        /// </summary>
        private void _ExitIfMustReload(ipsSite Site, ipsPusher Pusher)
        {
            if (Site.ReloadRevisions || Site.StatusByPusherId[Pusher.ID].siteRevision < 0)
            {
                LoadRevisions(_PushTraitment, Site);

                Invalidate();
                throw new ResetException();
            }
        }

        /// <summary>
        /// Renumbers the pusher's revisions, checks whether the site must be reloaded, then returns
        /// the revisions newer than the site's known one. The connection is handed back in the
        /// finally block even when ResetException is thrown.
        /// </summary>
        private ipsRevisionsToDo _TagAngGetNewRevisions(ipsSite Site, ipsPusher Pusher)
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            Logs.Enter(false, "Recherche révisions à envoyer ({0})", Pusher.ID);
            try
            {
                ipsSiteStatus Status = Site.StatusByPusherId[Pusher.ID];

                Logs.ChangeStep("Attente connexion");
                IDbConnection conn = ParentDaemon.SqlPool.GetConnection(_PushTraitment);
                try
                {
                    Logs.ChangeStep("");
                    Pusher.RenumberRevision(this._PushTraitment, this.ParentDaemon, conn);
                    this._ExitIfMustReload(Site, Pusher);
                    return Pusher.NextRevisionsToIds(_PushTraitment, conn, Site, Status.siteRevision);
                }
                finally
                {
                    ParentDaemon.SqlPool.Delock(conn);
                }
            }
            finally
            {
                Logs.Exit();
            }
        }

        /// <summary>
        /// Null means there was nothing to send and returns false. A message with zero content
        /// length is not transmitted, yet the site revision still advances to LastRevisionNb.
        /// </summary>
        private Boolean _SendMessage(ipsSite site, ipsPusher pusher, PushMessage message)
        {
            if (message != null)
            {
                ActiveInformationLogger Logs = ParentDaemon.ALogs;
                String encoded = message.Encode();
                Double gain = 0.0;
                if (message.ContentLength != 0)
                {
                    // Same gain formula as the complementary sends in _Push: 1 minus transport
                    // over content length.
                    gain = 1.0 - (Double)message.TransportLength / message.ContentLength;
                    Logs.Enter(true, "Envoi des {0} [{1} / {2}] ({3}, {4:p0})", pusher.HumanName.ToLower(), message.RevisionsList, pusher.MaxRevisionNumber, LoadResources.LoadPack.FormatSize(true, message.TransportLength), gain);
                    try
                    {
                        site.InformTA(_PushTraitment, pusher, message.TransportLength);
                        this._Push(_PushTraitment, site, message);
                    }
                    finally
                    {
                        Logs.Exit();
                        // A STOP_PUSH notice follows each send attempt, whether it succeeded or
                        // failed.
                        this.ParentDaemon.OptionalBroadCast(_PushTraitment, "IPSNOTICE", String.Format("({0}) STOP_PUSH", site.SiteName), SessionType.None, false, false, null);
                    }
                }
                // Later revision lookups start after this revision, which is what lets the inner
                // loop in _PushWork move forward.
                site.StatusByPusherId[pusher.ID].siteRevision = message.LastRevisionNb;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pushes each site in turn. A failure on one site is logged and the next site is tried.
        /// Only ResetException escapes, ending the whole round.
        /// </summary>
        private void _PushWork(ipsSite[] sites)
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            foreach (ipsSite site in sites)
            {
                try
                {
                    // A site that failed within the last 30 seconds is skipped for this pass.
                    if (DateTime.Now < site.DontSendBefore)
                        continue;
                    Boolean replay;
                    // Repeats the whole site only when a RetryException was caught.
                    do
                    {
                        replay = false;
                        Logs.Enter(false, "Rensaren -> {0}", site.SiteName);
                        try
                        {
                            // Both checks run in sequence, so a site at step 10+n passes through
                            // _StartSync and then _PrepareSync in the same pass.
                            if (site.SyncStep >= 10 && site.SyncStep < 20)
                                _StartSync(site, site.SyncStep - 10);

                            if (site.SyncStep >= 20 && site.SyncStep < 30)
                                _PrepareSync(site, site.SyncStep - 20);

                            foreach (ipsPusher Pusher in _Pushers)
                            {
                                ipsSiteStatus Status = site.StatusByPusherId[Pusher.ID];

                                // Repeats while the status asks for a scan or the site lags behind
                                // the pusher's highest revision. Each pass raises DoneCounter and
                                // brings siteRevision up to MaxRevisionNumber.
                                while (site.StatusByPusherId[Pusher.ID].Scan || Status.siteRevision != Pusher.MaxRevisionNumber)
                                {
                                    Logs.Enter(false, "Propagation des {0}", LoadResources.LoadPack.Translate(Pusher.HumanName).ToLower());
                                    try
                                    {
                                        ipsRevisionsToDo revs;
                                        do
                                        {
                                            // Keeps fetching revisions newer than siteRevision.
                                            // Each sent batch raises siteRevision through
                                            // _SendMessage, so the next fetch starts after it, and
                                            // the loop ends when a fetch returns nothing.
                                            revs = _TagAngGetNewRevisions(site, Pusher);
                                            if (revs.Count > 0)
                                            {
                                                // For pushers that ask for it, the candidates are
                                                // first checked with the site and narrowed to what
                                                // its reply names.
                                                if (Pusher.PerformKeepOnly)
                                                    revs.KeepOnlyIds(_Check(_PushTraitment, site, Pusher, revs.GetReferences()));

                                                // Revisions are sent in chunks of at most LimitTip,
                                                // one message per chunk, each message collecting the
                                                // references of all its revisions.
                                                foreach (List<Int64> currRevs in revs.SplitRevisions(Pusher.LimitTip))
                                                {
                                                    // Checked before every chunk, so a reload request
                                                    // arriving in the middle of a pusher stops further
                                                    // sends at once.
                                                    _ExitIfMustReload(site, Pusher);
                                                    PushMessage message = PushMessage.AutoCreate(site, Pusher.TableName);
                                                    Logs.ChangeStep("Attente base");
                                                    IDbConnection conn = ParentDaemon.SqlPool.GetConnection(_PushTraitment);
                                                    try
                                                    {
                                                        Logs.ChangeStep("");
                                                        foreach (Int64 currRev in currRevs)
                                                            Pusher.CompletePushMessage(this._PushTraitment, conn, message, site, currRev, revs.GetReferencesForRevision(currRev).ToArray());
                                                    }
                                                    finally
                                                    {
                                                        ParentDaemon.SqlPool.Delock(conn);
                                                    }
                                                    // The connection is handed back before the send, so
                                                    // the site exchange never holds a database
                                                    // connection.
                                                    _SendMessage(site, Pusher, message);
                                                }
                                            }
                                        }
                                        while (revs.Count > 0);

                                        site.StatusByPusherId[Pusher.ID].DoneCounter++;

                                        // on envoit une maj de la révision seulement si elle a changé
                                        if (Status.siteRevision != Pusher.MaxRevisionNumber)
                                        {
                                            Status.siteRevision = Pusher.MaxRevisionNumber;
                                            Logs.Enter(true, "Mise à jour de la révision du site pour l'élement {0}", Pusher.HumanName.ToLower());
                                            try
                                            {
                                                PushMessage message = PushMessage.AutoCreate(site, Pusher.TableName);
                                                message.ChangeRevision(Pusher.MaxRevisionNumber);
                                                message.Append(String.Format("<{0}></{0}>", Pusher.ipsName));
                                                this._Push(_PushTraitment, site, message);
                                            }
                                            finally
                                            {
                                                Logs.Exit();
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        Logs.Exit();
                                    }
                                }
                            }

                            // Runs only after every pusher is caught up in this pass: tells the
                            // site to finish, then resets SyncStep to 0 in memory and in
                            // si_site.ips_sync.
                            if (site.SyncStep >= 30 && site.SyncStep < 40)
                            {
                                Logs.Enter(true, "Fin de la synchronisation et nettoyage du site {0}", site.SiteName);
                                try
                                {
                                    Logs.ChangeStep("Nettoyage site");
                                    FinishSyncing(_PushTraitment, site);
                                    site.SyncStep = 0;

                                    Logs.ChangeStep("Attente connexion");
                                    IDbConnection conn = ParentDaemon.SqlPool.GetConnection(_PushTraitment);
                                    try
                                    {
                                        Logs.ChangeStep("Marquage");
                                        Operation oper = new Operation(
                                            new RepJob(
                                                new InstructionUpdate("si_site",
                                                    new Field[] { new Field("ips_sync", "0") },
                                                    site.NoSiSite
                                                    )
                                                )
                                            );
                                        oper.TraitementOperation(_PushTraitment, ParentDaemon.CreateEnvironment(), conn);
                                    }
                                    finally
                                    {
                                        ParentDaemon.SqlPool.Delock(conn);
                                    }
                                }
                                finally
                                {
                                    Logs.Exit();
                                }
                            }
                        }
                        catch (ResetException)
                        {
                            throw;
                        }
                        catch (RetryException RExc)
                        {
                            ParentDaemon.Information(RExc.Reason);
                            replay = true;
                        }
                        catch (PushException PExc)
                        {
                            // Starts the 30 s back-off before anything else, so the site is
                            // skipped on the next passes whatever happens below.
                            site.DontSendBefore = DateTime.Now.AddSeconds(30.0);
                            this.ParentDaemon.OptionalBroadCast(_PushTraitment, "IPSNOTICE", String.Format("({0}) ERROR: [POP] {1}", site.SiteName, PExc.ErrStr), SessionType.None, false, false, null);
                            // A site reporting " IS CLOSED " only produces a warning and the loop
                            // moves on. Any other push error is wrapped and rethrown to the outer
                            // handler, which logs it as an error.
                            if (PExc.ErrStr.Contains(" IS CLOSED "))
                                ParentDaemon.Logs.AddWarning(LoadResources.LoadPack.StringFormat("La réplication de Rensaren vers {0} est provisoirement fermée ! ({1})", site.SiteName, PExc.ErrStr));
                            else
                                throw Logs.Encapsulate(PExc);
                        }
                        catch (Exception Exc)
                        {
                            // Any other failure gets the same 30 s back-off and notice, then is
                            // logged by the outer handler.
                            site.DontSendBefore = DateTime.Now.AddSeconds(30.0);
                            this.ParentDaemon.OptionalBroadCast(_PushTraitment, "IPSNOTICE", String.Format("({0}) ERROR: [POP] {1}", site.SiteName, Exc.Message), SessionType.None, false, false, null);
                            throw Logs.Encapsulate(Exc);
                        }
                        finally
                        {
                            Logs.Exit();
                        }
                    }
                    while (replay);
                }
                catch (ResetException)
                {
                    throw;
                }
                catch (Exception Exc2)
                {
                    // Logging here instead of rethrowing lets the remaining sites still be pushed
                    // in this round.
                    this.ParentDaemon.AddLogError(Exc2);
                }
            }
        }

        /// <summary>
        /// Main loop: reloads config when it changed, pushes to every site, screens the paid orders
        /// (FIAnet_SAC, at most every 30 s), then waits up to 60 s for a signal. On failure it waits
        /// 30 s before trying again.
        /// </summary>
        private void _PushThread()
        {
            ActiveInformationLogger Logs = ParentDaemon.ALogs;
            Logs.Enter(true, "Démarrage de la propagation Service -> Site(s)");
            try
            {
                while (_Started)
                {
                    // Runs once per pass, before configuration loading and pushing.
                    _PushTraitment.CancelCheck();

                    // Set when a site reports it is closed, so the failure is logged as a warning
                    // instead of an error.
                    Boolean inDoubt = false;
                    try
                    {
                        try
                        {
                            Logs.Replace(false, "Propagation Service -> Site(s)");
                            // Also covers the first pass, when _Config is still null.
                            if (_Config == null || _ConfigFlush != _ConfigFlushed)
                                _LoadConfig(_PushTraitment);
                            _PushWork(_Config);
                            // At most every 30 s: the screening's own writes wake this thread.
                            if (DateTime.Now >= _NextScreening)
                            {
                                // The next time is set before Process runs, so a failing screening
                                // still waits 30 s before it is tried again.
                                _NextScreening = DateTime.Now.AddSeconds(30);
                                GestionCdes.FIAnet.FIAnet_SAC.Process(_PushTraitment, ParentDaemon.CreateEnvironment(), GestionCdes.ConfigSiteInternet.All(_PushTraitment, ParentDaemon.SqlPool));
                            }

                            Logs.Replace(false, "Attente");
                            // Returns early when any Invalidate, Stop or InvalidateConfig call has
                            // signalled. Signals sent during a round are still pending here, so
                            // another round starts at once.
                            _ThreadSignaling.WaitOne(60000, false);
                        }
                        catch (ResetException) { }
                        catch (CancelException) { }
                        catch (PushException Exc)
                        {
                            if (Exc.ErrStr.Contains(" IS CLOSED "))
                                inDoubt = true;
                            Logs.Replace(false, "{0}/{1} : Attente avant réessai", Exc.ErrCode, Exc.ErrStr);
                            ParentDaemon.OptionalBroadCast(_PushTraitment, "IPSNOTICE", "() ERROR: [POP] " + Exc.ErrStr, SessionType.None, false, false, null);
                            // Wrapped so the outer handler logs it and then pauses for 30 s.
                            throw new Exception(LoadResources.LoadPack.Translate("Erreur à la réception des données IPS"), Exc);
                        }
                        catch (Exception Exc2)
                        {
                            Logs.Replace(false, "Attente avant réessai");
                            ParentDaemon.OptionalBroadCast(_PushTraitment, "IPSNOTICE", "() ERROR: [POP] " + Exc2.Message, SessionType.None, false, false, null);
                            throw new Exception(LoadResources.LoadPack.Translate("Erreur à la réception des données IPS"), Exc2);
                        }
                    }
                    catch (Exception Exc3)
                    {
                        if (inDoubt)
                            ParentDaemon.AddLogWarning(Exc3);
                        else
                            ParentDaemon.AddLogError(Exc3);
                        // The pause can be cut short by cancellation; after it the loop tries a
                        // full pass again.
                        _PushTraitment.CancelableSleep(30000);
                    }
                }
            }
            finally
            {
                // Reached when Stop has cleared _Started and the loop has ended, or when an
                // exception escapes the loop.
                Logs.Exit();
            }
        }
    }
}
