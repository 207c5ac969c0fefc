/*
 * Runs a background thread that repeatedly polls a site with a signed "pop" request, imports the
 * SOAP requests carried in the reply, and then acknowledges them with a signed "confirm" request
 * that carries the tag from the reply. Start launches the loop. It runs until Stop sets _Ended or
 * a CancelException from the shared ProgressTraitment escapes. Each failure is logged and followed
 * by a cancelable wait: 60 s when the error text contains " IS CLOSED ", 30 s otherwise. _Listen
 * and Traitment share the web client, the request counter and the site's import key, which a "NEW
 * CHALLENGE" reply replaces.
 */
using System;
using System.Linq;
using System.Text;
using TemplateObjet;
using NetworkLayer.Utilitaires;
using NetworkLayer.Comm;
using System.Net;
using RepGestionBase;
using sydaZo.GestionCdes;
using System.IO;
using LoadResources;
using System.Runtime.CompilerServices;
using sydaZo.Importation.Requests;
using System.Data;
using InfosReaders;
using sydaZo.Importation;
using RepGestionSQL;
using RepGestionBase.Utilitaire.TacheCron;
using sydaZo.Parametrage;
using System.Web;
using System.Threading;

namespace sydaZo.IPSIO
{
    public class ipsPopFromServer
    {
        private ProgressTraitment _Traitment;
        private ReplicationDaemon _ParentDaemon;
        private ipsSite _Site;
        /// <summary>
        /// Incremented before each pop request and sent as rid, so successive polls carry 1, 2, 3…;
        /// it is never reset while this object lives.
        /// </summary>
        private int _RequestId;
        private Thread _Thread;

        public ipsPopFromServer(ReplicationDaemon ParentDaemon, ipsSite Site)
        {
            _ParentDaemon = ParentDaemon;
            _Site = Site;
        }

        /// <summary>
        /// Set by Stop and read by the loop, _Listen and Traitment; the thread resets it to false
        /// when it exits so a later Start can run again.
        /// </summary>
        private bool _Ended;
        /// <summary>
        /// Created lazily by _Listen and reused for both pop and confirm calls; Stop drops the
        /// reference so the next _Listen builds a new client.
        /// </summary>
        private CookieAwareWebClient _WebClient;

        public void Start()
        {
            // Stopping first and joining keeps at most one listener thread per instance.
            if (_Thread != null) Stop();

            // The traitment is taken before the thread starts; its CancelCheck and CancelableSleep
            // are the points where cancellation ends the loop.
            _Traitment = _ParentDaemon.GetGeneralTraitment();

            _Ended = false;
            Thread th = new Thread(() =>
            {
                // This log scope is closed by the Exit in the outer finally, whatever way the loop
                // ends.
                _ParentDaemon.ALogs.Enter(true, "Gestion du site «{0}»", _Site.SiteName);
                try
                {
                    while (!_Ended)
                    {
                        _Traitment.CancelCheck();

                        try
                        {
                            // A null tag selects the pop branch; a confirm, if any, is issued from
                            // inside that call.
                            _Listen(null);
                        }
                        catch (ipsPushToServer.PushException ex)
                        {
                            // A server error containing " IS CLOSED " is treated as a temporary
                            // closure: it is logged as a warning rather than an error and retried
                            // after a longer wait.
                            if (ex.ErrStr.Contains(" IS CLOSED "))
                            {
                                _ParentDaemon.Logs.AddWarning(LoadPack.StringFormat("La réplication de {0} vers Rensaren est provisoirement fermée ! ({1})", _Site.SiteName, ex.ErrStr));
                                _ParentDaemon.ALogs.Enter(false, "Attente 60secs");
                                try
                                {
                                    // allow 1 minute for service recovery 
                                    _Traitment.CancelableSleep(60 * 1000);
                                }
                                finally
                                {
                                    _ParentDaemon.ALogs.Exit();
                                }
                            }
                            else
                            {
                                _ParentDaemon.AddLogError(ex);
                                _ParentDaemon.ALogs.Enter(false, "Attente 30secs");
                                try
                                {
                                    // allow 30 seconds retry time before throw up
                                    _Traitment.CancelableSleep(30 * 1000);
                                }
                                finally
                                {
                                    _ParentDaemon.ALogs.Exit();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _ParentDaemon.AddLogError(ex);
                            _ParentDaemon.ALogs.Enter(false, "Attente 30secs");
                            try
                            {
                                // allow 30 seconds retry time before throw up
                                _Traitment.CancelableSleep(30 * 1000);
                            }
                            finally
                            {
                                _ParentDaemon.ALogs.Exit();
                            }
                        }
                    }
                }
                catch (CancelException)
                {
                    _ParentDaemon.Information(LoadPack.Translate("Demande de fin de l'écoute IPS par un sous-système"));
                }
                finally
                {
                    _ParentDaemon.ALogs.Exit();
                }

                // Clearing _Thread here lets Start tell that no listener is running.
                _Ended = false;
                _Thread = null;
            });
            th.Name = "IPS S->P";
            _Thread = th;
            th.Start();
        }

        public void Stop()
        {
            // Raising the flag does not interrupt a download or wait in progress; the loop sees it
            // only at its next check.
            _Ended = true;

            if (_Thread == null) return;

            WebClient wc = _WebClient;
            if (wc != null)
            {
                _WebClient = null;
            }

            // Blocks until the thread finishes its current iteration and leaves the loop.
            _Thread.Join();
        }

        /// <summary>
        /// Called with no tag to pop and import, then once more with the returned tag to confirm;
        /// the confirm branch never recurses, so the depth is at most two.
        /// </summary>
        private void _Listen(string ConfirmTag)
        {
            if (_Ended) return;

            CookieAwareWebClient wc = _WebClient;
            if (wc == null)
                _WebClient = wc = new CookieAwareWebClient();

            if (ConfirmTag == null || ConfirmTag == "")
            {

                _ParentDaemon.ALogs.Enter(false, "Ecoute");
                try
                {
                    // The signature is computed from the current import key, so a key changed by
                    // "NEW CHALLENGE" applies from the next poll.
                    string sign = _Site.ComputeSignature(_Site.SignImportKey, "pop", "");
                    _RequestId++;
                    // The whole body is downloaded into memory and then read line by line by
                    // Traitment.
                    using (StreamReader response = new StreamReader(new MemoryStream(wc.DownloadData(new Uri(string.Format("{0}?action=pop&protocol=2&sdv={1}&token={2}&rid={3}", _Site.URL, LoadPack.ProductRelease, sign, _RequestId)))), false))
                    {
                        _ParentDaemon.ALogs.Replace(false, "Traitement des données importées");

                        string confirm = Traitment(response);

                        // The confirm runs nested inside the pop's log scope, and only when
                        // Traitment returned a non-empty tag.
                        if (confirm != "" && confirm != null)
                            _Listen(confirm); // confirm with signal
                    }
                }
                finally
                {
                    _ParentDaemon.ALogs.Exit();
                }
            }
            else
            {
                _ParentDaemon.ALogs.Enter(false, "Validation");
                try
                {
                    string sign = _Site.ComputeSignature(_Site.SignImportKey, "confirm", "");
                    // The confirm reply body is ignored; only an exception from the download
                    // signals failure.
                    wc.DownloadData(new Uri(string.Format("{0}?action=confirm&sdv={1}&tag={2}&token={3}", _Site.URL, LoadPack.ProductRelease, ConfirmTag, sign)));
                }
                finally
                {
                    _ParentDaemon.ALogs.Exit();
                }
            }
        }

        /// <summary>
        /// The first line (leading dots trimmed) selects the action, and the remaining lines are
        /// read according to that action; returns the tag to confirm, or null when nothing is to be
        /// confirmed.
        /// </summary>
        private string Traitment(StreamReader Data)
        {
            if (_Ended) return null;

            _ParentDaemon.ALogs.Replace(false, "Importation données");

            // An empty body makes ReadLine return null, so TrimStart throws; the loop logs that
            // and retries after 30 s.
            string action = Data.ReadLine().TrimStart('.');
            switch (action)
            {
                case "CONFIRMED":
                    break;
                case "OK":
                    {
                        // The second line "0" means nothing to import: no tag is read and null is
                        // returned.
                        string result = Data.ReadLine();
                        if (result == "0")
                            break;

                        // Third line is the confirm tag; everything after it is the SOAP XML
                        // message.
                        string confirmTag = Data.ReadLine();

                        SOAPMsg msg = SOAPMsg.LoadFromXML(Data);
                        if (msg == null)
                            throw new Exception(LoadPack.Translate("Le message PUSH du site n'a pas pu être décodé !"));

                        // One pooled connection serves every request in the message and is handed
                        // back by Delock in the finally.
                        IDbConnection cx = _ParentDaemon.SqlPool.GetConnection(_Traitment);
                        try
                        {
                            StringBuilder otherActions = new StringBuilder();
                            foreach (SOAPRequest Request in msg.Requests)
                            {
                                _ParentDaemon.ALogs.Enter(true, LoadPack.StringFormat("Importation de {0}", Request.HumanName().ToLower()));
                                try
                                {
                                    // Each request is flagged as pushed and bound to this site
                                    // before processing; otherActions is shared across all
                                    // requests of the message.
                                    Request.IsFromPush = true;
                                    Request.SetIdSite(_Site.NoSiSite);
                                    Request.Process(new ContexteReplicateur(_Traitment, _ParentDaemon.CreateEnvironment(), cx), otherActions);
                                }
                                finally
                                {
                                    _ParentDaemon.ALogs.Exit();
                                }
                            }

                            // The tag is returned only after every request succeeded; any
                            // exception skips the confirm.
                            return confirmTag;
                        }
                        catch (CancelException)
                        {
                        }
                        finally
                        {
                            _ParentDaemon.SqlPool.Delock(cx);
                        }
                        break;
                    }

                case "KO":
                    // A KO reply becomes a PushException built from the rest of the body and is
                    // handled by the loop's PushException branch.
                    throw new ipsPushToServer.PushException(action, Data.ReadToEnd());

                case "NEW CHALLENGE":
                    {
                        // The rest of the body becomes the new import key; no confirm follows.
                        _Site.ChangeImportKey(Data.ReadToEnd());
                        break;
                    }
                default:
                    // Any other action word is also raised as a PushException, so it is logged and
                    // retried like a KO.
                    throw new ipsPushToServer.PushException(action, Data.ReadToEnd());
            }

            return null;
        }
    }
}
