/*
 * An HTTP server for the web UI. It keeps sessions in a locked dictionary, serves images from a
 * folder and scripts and styles from embedded resources under /iw/. Requests without a session get
 * the login page, or a login check on /login. With a session, /iw/rsc, /iw/workspace, /iw/content,
 * /iw/close and /iw/submit are dispatched to the session's workspaces and elements, and any other
 * path renders the session's main page. A successful login builds the session's parameters, menu,
 * page and optional home workspace.
 */
using System;
using System.Runtime;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using System.Net.Sockets;
using logger;
using HttpServer;
using LoadResources;
using PlugIns;
using PlugIns.Addons;

using web_ui.Base;
using web_ui.Controls;
using web_ui.FormElements;
using web_ui.Containers;
using web_ui.Misc;

using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using Parametre;

namespace web_ui
{
    public class IWHttpServer : HttpServer.HttpServer
    {
        /// <summary>
        /// Keyed by session id. Every access in this class locks the dictionary itself.
        /// </summary>
        public Dictionary<string, HttpSession> _TrivialSessions = new Dictionary<string, HttpSession>();
        /// <summary>
        /// Passed to every HTMLRenderer, and supplies the connection pool, progress object and
        /// licence used at login.
        /// </summary>
        protected ContexteReplicateur _Contexte;

        public IWHttpServer(VLogger Logs, HttpConfig Config)
            : base(Logs, Config)
        {
            // Each name must exist as an embedded resource; otherwise AddResourceToCache throws
            // and construction fails.
            String[] defaultrsc = { "favicon.ico", "css/default.css", "css/jquery-ui-1.9m5.css", "css/ui.jqgrid.css" };
            foreach (String cachefilename in defaultrsc)
                AddResourceToCache(cachefilename);
        }

        public override HttpSession FindSession(string SessionId)
        {
            // An unknown id returns null instead of throwing.
            lock (_TrivialSessions)
                return _TrivialSessions.ContainsKey(SessionId) ? _TrivialSessions[SessionId] : null;
        }

        public override void CleanSession(HttpSession Session)
        {
            // Removing an id that is already gone does nothing.
            lock (_TrivialSessions)
                if (_TrivialSessions.ContainsKey(Session.Id))
                    _TrivialSessions.Remove(Session.Id);
        }

        public override HttpSession CreateNewSession(HttpRequest Request)
        {
            lock (_TrivialSessions)
            {
                WSession Session;
                // New sessions are created until one gets an id not already in the dictionary.
                // Generation and insertion happen under the same lock, so two requests can never
                // claim the same id.
                do
                    Session = new WSession(Request);
                while (_TrivialSessions.ContainsKey(Session.Id));

                _TrivialSessions.Add(Session.Id, Session);
                return Session;
            }
        }

        public void AddResourceToCache(string CacheFilename)
        {
            // "css/default.css" maps to resource "web_ui.Resources.css.default.css" and is cached
            // under "/iw/css/default.css".
            String resourcename = "web_ui.Resources." + CacheFilename.Replace('/', '.');
            // GetCallingAssembly is the assembly of the method that called this one. From the
            // constructor, that is this assembly.
            Stream resource = Assembly.GetCallingAssembly().GetManifestResourceStream(resourcename);
            if (resource == null)
                throw new UEG_Exception(33554499, resourcename);
            try
            {
                Cache.AddFromStream(resource, HttpResponse.ResourcesCreationDate, "/iw/" + CacheFilename, HttpResponse.GetContentTypeByExt(CacheFilename), true);
            }
            finally
            {
                // The stream is closed even if adding it to the cache throws.
                resource.Close();
            }
        }

        public override bool OnHTTPRequest(HttpRequest Request, HttpResponse Response)
        {
            String query = Request.URI.AbsolutePath;

            // Substring(4) strips "/iw/". Names that are not under imgs/, js/ or css/ fall through
            // to session handling.
            if (query.StartsWith("/iw/"))
            {
                String rscname = query.Substring(4);
                if (rscname.StartsWith("imgs/"))
                {
                    try
                    {
                        String imgbase = Path.GetFullPath("c:\\work\\rensaren\\trunk\\sources\\IconPack\\IconPack\\Resources\\");
                        // The name is resolved to a full path and must stay under the image
                        // folder, so a name whose .. segments lead outside it gets a 404.
                        String imgpath = Path.GetFullPath(Path.Combine(imgbase, rscname.Substring(5)));
                        if (!imgpath.StartsWith(imgbase, StringComparison.OrdinalIgnoreCase))
                            throw new HttpException(404);
                        Response.ServeFromFile(imgpath);
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including the 404 thrown just above, is rethrown as a 404
                        // that wraps the cause.
                        throw new HttpException(404, ex);
                    }
                    return true;
                }

                else if (rscname.StartsWith("js/") || rscname.StartsWith("css/"))
                {
                    Response.ServeFromResource("web_ui.Resources." + rscname.Replace('/', '.'));

                    return true;
                }
            }

            // On charge la session courante
            WSession Session = (WSession)Response.Session;

            // Without a session, every remaining path, /iw/workspace included, goes to the login
            // handling.
            if (Session == null)
            {
                // Si pas de session, on envoie une page login
                // Les actions sur cette page sont traitées dans la méthode LoginRequested
                LoginRequired(Request, Response);
                return true;
            }

            // On recupere le contenu interne seul, comme un formulaire
            if (Request.URI.AbsolutePath.StartsWith("/iw/rsc"))
            {
                // Pour chaque fois ou on fait un submit, on recupere l'element qui traite la demande.
                WElement SubmitableElement = Session.GetSubmitable(Request);
                // A missing submitable element is ignored here, whereas /iw/submit answers 404.
                if (SubmitableElement != null)
                    SubmitableElement.OnRessourceRequest(Request.Args, Response);
                // On declenche la requete
                return true;
            }
 
            // The writer is closed in finally. Closing a StreamWriter also closes the response
            // stream it wraps.
            StreamWriter Out = new StreamWriter(Response, Encoding.UTF8, 4096);

            try
            {
                if (Request.URI.AbsolutePath.StartsWith("/iw/workspace")) // Recuperation d'un workspace
                {
                    WWorkspace Workspace = Session.GetWorkspace(Request);
                    if (Workspace != null)
                        Workspace.ToHTML(new HTMLRenderer(Out, Session, Request, _Contexte));
                    else
                        throw new HttpException(404);

                    return true;
                }
                else if (Request.URI.AbsolutePath.StartsWith("/iw/content")) // Recuperation d'un objet
                {
                    WElement WElement = Session.GetElement(Request);
                    if (WElement != null)
                        WElement.ToHTML(new HTMLRenderer(Out, Session, Request, _Contexte));
                    else
                        throw new HttpException(404);

                    return true;
                }
                else if (Request.URI.AbsolutePath.StartsWith("/iw/close"))
                {
                    Session.Close(Request);

                    return true;
                }
                else if (Request.URI.AbsolutePath.StartsWith("/iw/submit"))
                {
                    WElement SubmitableElement = Session.GetSubmitable(Request);
                    if (SubmitableElement != null)
                        SubmitableElement.OnRequest(Request.Args, new HTMLRenderer(Out, Session, Request, _Contexte));
                    else
                        throw new HttpException(404);

                    return true;
                }
                else
                {
                    // Any other path, including the root, renders the session's main page.
                    Session.Page.Render(new HTMLRenderer(Out, Session, Request, _Contexte));

                    return true;
                }

            }
            catch (Exception e)
            {
                // Exceptions raised in the try, including the 404 HttpExceptions thrown above, are
                // caught here. The message and stack trace of each exception in the inner chain
                // are written as list items, and the method then returns false.
                Out.Write("<ul>");
                for (Exception e2 = e; e2 != null; e2 = e2.InnerException)
                {
                    Out.WriteLine("<li>");
                    Out.WriteLine(e2.Message + "<i> @ " + e2.StackTrace + "</i>");
                    Out.WriteLine("</li>");
                }
                Out.Write("</ul>");
            }

            finally
            {
                Out.Close();
            }
            return false;
        }

        private static string SqlQuote(string Value)
        {
            // Doubles single quotes so a value stays inside a SQL string literal ("l'ami" becomes
            // "l''ami"). Null becomes an empty string.
            return Value == null ? "" : Value.Replace("'", "''");
        }

        private void LoginRequired(HttpRequest Request, HttpResponse Response)
        {
            PluginManager PluginManager = PluginManager.DefaultManager;
            PluginWebApp PluginWebApp = PluginManager.GetWebApp();

            if (Request.URI.AbsolutePath.StartsWith("/login"))
            {
                // The first two argument values are taken as the user name and the hashed
                // password, in the dictionary's value order. Fewer than two values throws.
                string[] arguments = Request.Args.Values.ToArray();
                string username = arguments[0];
                string passwordHashed = arguments[1];

                // recherche pour savoir si le Profil existe
                string no_profil = "";
                // A profile matches when it is not quarantined and md5 of its stored password,
                // with leading underscores trimmed, followed by the client's remote address,
                // equals the hash that was sent.
                string SQL = string.Format("SELECT no_profil FROM profil " +
                                           "WHERE utilisateur = '{0}' " +
                                           "AND md5(ltrim(password, '_') || '{1}') = '{2}' " +
                                           "AND quarantaine = 0", 
                                           SqlQuote(username), SqlQuote(Convert.ToString(Request.RemoteAddr)), SqlQuote(passwordHashed));

                SQLDirectReader ProfilReader = new SQLDirectReader(_Contexte.Pool.GetConnection(_Contexte.ProgressTraitment), SQL);

                // Only the first row is read, so the first matching profile wins.
                ProfilReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    if (SqlDataResult.DataReader.Read())
                        no_profil = SqlDataResult.DataReader.GetString(0);
                };

                ProfilReader.Execute(_Contexte.ProgressTraitment);

                // If no profile is found in the database, the web app plugin is asked, and it
                // returns a profile number or an empty string.
                if (no_profil == "")
                    no_profil = PluginWebApp.LoginTry(username, passwordHashed, Request.RemoteAddr.ToString());


                if (no_profil != "")
                {
                    // The session is attached to the response before it is filled, so the cast
                    // below yields this new session.
                    Response.Session = this.CreateNewSession(Request);

                    TemplateObjet.ParamsControl.ParamsSet UserSets = Parametre.Params.Set.FiltreSet((TemplateObjet.ParamsControl.ParamLocation)(-1));
                    RepGestionBase.ParamStock Params = new ParamStock(UserSets);
                    WSession Session = (WSession)Response.Session;

                    Session.UserParams = Params.Load(_Contexte.ProgressTraitment, _Contexte.RepEnvironment.Daemon.Licence, _Contexte.Pool, "16384", no_profil);
                    // Content requested later by module name is resolved through the plugin menu
                    // entries.
                    Session.OnCreateContent += new WSession.OnCreateContentHandler(Content_OnCreateContent);
                    Session.WUsersParams = WUserParams.ForUser(_Contexte, no_profil);

                    Session.No_Profil = no_profil;
                    Session.Username = username;

                    // Creation du menu principal
                    WMenu Menu = new WMenu();
                    PluginWebMenuEntry.AlterMenuUI(PluginManager, Menu);
                    WPage MainPage = new WPage();
                    MainPage.Label = LoadPack.ProductName;
                    MainPage.TopOuter.Add(Menu);

                    // A home workspace is added only if the plugin declares a type for it.
                    if (PluginWebApp.HomeWorkspaceType != null)
                    {
                        WWorkspace Workspace = (WWorkspace)Activator.CreateInstance(PluginWebApp.HomeWorkspaceType);
                        Session.AddWorkspace(Workspace, Request);
                    }

                    Session.Page = MainPage;
                    Session.Menu = Menu;
                }

                StreamWriter Out = new StreamWriter(Response, Encoding.UTF8, 4096);
                try
                {
                    // The response body is "1" on success and "0" on failure.
                    if (no_profil != "")
                        Out.Write("1");
                    else
                        Out.Write("0");
                }
                finally
                {
                    Out.Close();
                }
            }
            else
            {
                WPage Page = (WPage)Activator.CreateInstance(PluginWebApp.LoginPageType);
                StreamWriter Out = new StreamWriter(Response, Encoding.UTF8, 4096);

                try
                {
                    Page.Render(new HTMLRenderer(Out, (WSession)Response.Session, Request, _Contexte));
                }
                finally
                {
                    Out.Close();
                }
            }
        }

        private object Content_OnCreateContent(object sender, CreateContentEventArgs e)
        {
            // An unknown module name answers 404. Otherwise a new instance of the entry's
            // CallEntry type becomes the content.
            PluginWebMenuEntry Entry = PluginWebMenuEntry.GetEntryByModuleName(e.TypeName);
            if (Entry == null)
                throw new HttpException(404);

            try
            {
                Entry = (PluginWebMenuEntry)Entry;
            }
            catch (Exception)
            {
                throw new HttpException(404);
            }

            return Activator.CreateInstance(Entry.CallEntry);
        }
    }
}
