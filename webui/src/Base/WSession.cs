using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using HttpServer;
using HttpServer.Constantes;
using LoadResources;
using Parametre;
using web_ui.Containers;
using web_ui.Controls;
using web_ui;
using Listes;

namespace web_ui.Base
{
    public class CreateContentEventArgs
    {
        public string TypeName = "";

        public CreateContentEventArgs(string TypeName)
        {
            this.TypeName = TypeName;
        }
    }

    /// <summary>
    /// Déclaration de la structure de session de l'application
    /// </summary>
    public class WSession : HttpSession
    {
        public delegate object OnCreateContentHandler(object sender, CreateContentEventArgs e);

        /// <summary>
        /// Evenement appelé lors d'un appel particulier (non liée à un ID d'élément) afin de créer
        /// le conteneur principal d'une requete
        /// </summary>
        public event OnCreateContentHandler OnCreateContent;

        /// <summary>
        /// Code de profil de l'utilisateur connecté
        /// </summary>
        public string No_Profil = "";
        /// <summary>
        /// Username de l'utilisateur connecter
        /// </summary>
        public string Username = "";

        /// <summary>
        /// La page en cours de construction
        /// </summary>
        public WPage Page = null;
        /// <summary>
        /// Le menu en cours de construction
        /// </summary>
        public WMenu Menu = null;

        public WUserParams WUsersParams;

        public TemplateObjet.ParamsControl.ParamsValues UserParams;

        /// <summary>
        /// Nombre d'espaces de travail créés dans la session
        /// </summary>
        private int _WorkspacesCount;

        public int WorkspacesCount
        {
            get { return this._WorkspacesCount; }
        }
        
        /// <summary>
        /// Dernier objet généré en HTML
        /// </summary>
        private string _CurrentId = "";

        /// <summary>
        /// Liste des objets déjà attribués
        /// </summary>
        private Dictionary<string, WElement> _UsedIds = new Dictionary<string, WElement>();

        /// <summary>
        /// Liste des espaces de travail actifs
        /// </summary>
        private Dictionary<string, WWorkspace> _Workspaces = new Dictionary<string, WWorkspace>();

        /// <summary>
        /// Espace de travail actuellement actif
        /// </summary>
        public string CurrentWorkspace
        {
            get { return this._CurrentWorkspace; }
        }
        private string _CurrentWorkspace = "";

        /// <summary>
        /// Génération d'un nouvel id à attribuer à un obj
        /// </summary>
        /// <returns>Identifiant fraichement généré</returns>
        public string GetNextID()
        {
            // Ids count in 0-9 then a-z per character with carry, for example "9" gives "a", "z"
            // gives "00" and "az" gives "b0".
            this._CurrentId = IncrementString(this._CurrentId);
            return this._CurrentId;
        }

        /// <summary>
        /// Récupération de la liste des espaces de travail actifs
        /// </summary>
        public Dictionary<string, WWorkspace> GetCurrentWorkspaces()
        {
            // Returns a copy so callers can enumerate it while other requests change the session.
            return new Dictionary<string, WWorkspace>(_Workspaces);
        }

        /// <summary>
        /// Incrémente une chaine de caractère
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        static string IncrementString(string s)
        {
            // The first call on an empty counter returns "0".
            if (s == null || s.Length == 0)
                return "0";
            char T = s[s.Length - 1];
            string T2 = s.Substring(0, s.Length - 1);
            if (T < '9')
                return T2 + ((char)(T + 1));
            if (T < 'z')
            {
                // Any character between '9' and 'a' jumps straight to 'a'.
                if (T < 'a')
                    return T2 + 'a';
                return T2 + (char)(T + 1);
            }
            else
                return IncrementString(T2) + '0';
        }

        /// <summary>
        /// Enregistre un ID pour l'utiliser, demande la création d'une exception en cas 
        /// d'utilisation multiple d'un ID
        /// </summary>
        /// <param name="ID"></param>
        public void RegisterID(string ID, WElement Element)
        {
            // Duplicate ids throw, because later requests find elements by id in _UsedIds.
            if (!this._UsedIds.ContainsKey(ID))
            {
                this._UsedIds.Add(ID, Element);
            }
            else
                throw new OverflowException(LoadPack.Translate("Impossible de générer le document : un élément portant le même ID existe déjà !"));
        }

        /// <summary>
        /// Constructeur standard de session
        /// </summary>
        /// <param name="req"></param>
        public WSession(HttpRequest req) : base(req) 
        {
        }

        public void Close ( HttpRequest Request )
        {
            try 
            {
                // With form and ws, the workspace goes back to that form; an unknown workspace is
                // ignored silently, because the 404 is swallowed.
                if (Request.Args.ContainsKey("form") && Request.Args.ContainsKey("ws"))
                {
                    try
                    {
                        if ( this._Workspaces.ContainsKey ( Request.Args["ws"] ) )
                            lock ( this._Workspaces )
                                this._Workspaces[Request.Args["ws"]].BackTo(Request.Args["form"]);
                        else
                            throw new HttpException ( 404 );
                    }
                    catch 
                    {
                    }
                }
                else if (Request.Args.ContainsKey("workspace"))
                {
                    // Closing a workspace makes the first remaining one current, or none when the
                    // dictionary is empty.
                    if (this._Workspaces.ContainsKey(Request.Args["workspace"]))
                    {
                        lock (this._Workspaces)
                        {
                            this._Workspaces.Remove(Request.Args["workspace"]);
                            if (this._Workspaces.Count > 0)
                                this._CurrentWorkspace = this._Workspaces.First().Value.Name;
                            else
                                this._CurrentWorkspace = "";
                        }
                    }
                }

            }
            catch 
            {
            }
        }

        public WWorkspace GetWorkspace ( HttpRequest Request )
        {
            WWorkspace rWS = null;

            // With an id, the existing workspace is selected; otherwise a type creates a new WForm
            // in a new workspace through OnCreateContent.
            if (Request.Args.ContainsKey("id"))
            {
                try
                {
                    if (this._Workspaces.ContainsKey(Request.Args["id"]))
                    {
                        lock (this._Workspaces)
                        {
                            rWS = this._Workspaces[Request.Args["id"]];
                            this._CurrentWorkspace = rWS.Name;
                        }
                    }
                    else
                        throw new HttpException(404);
                }
                catch (Exception ex)
                {
                    throw new HttpException(404, LoadPack.Translate("Espace de travail introuvable !"), ex);
                }
            }
            else if ( Request.Args.ContainsKey("type" ) )
            {
                if (this.OnCreateContent != null)
                {
                    // The handler must return a WForm or null here; any other type fails on the
                    // cast.
                    WForm F = (WForm)this.OnCreateContent(this, new CreateContentEventArgs(Request.Args["type"]));
                    if (F != null)
                    {
                        F.Init(Request.Args);
                        rWS = new WWorkspace();
                        rWS.Add(F);
                        rWS.Title = F.Title;
                        this.AddWorkspace(rWS, Request);
                    }
                }
            }

            // Any path that yields no workspace ends in a 404.
            if (rWS == null)
                throw new HttpException(404, LoadPack.Translate("Espace de travail introuvable !"));

            return rWS;
        }

        /// <summary>
        /// Mémorise un nouvel espace de travail (appelé la première fois qu'un element est demandé en sousrequete
        /// alors qu'il n'est pas actif)
        /// </summary>
        /// <param name="Workspace">Espace de travail nouvellement créé</param>
        public void AddWorkspace(WWorkspace Workspace, HttpRequest Request)
        {
            // The id must exist before it becomes the dictionary key; a duplicate name makes Add
            // throw.
            Workspace.AssureNewId(this); // Permet de générer l'id du WorkSpace s'il ne l'as pas...
            Workspace.Init(Request.Args);
            // Counts every workspace ever added; closing one does not decrement it.
            this._WorkspacesCount += 1;
            lock (this._Workspaces)
            {
                this._Workspaces.Add(Workspace.Name, Workspace);
                this._CurrentWorkspace = Workspace.Name;
            }
        }

        /// <summary>
        /// Récupération d'un WElement uniquement
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public WElement GetElement ( HttpRequest Request )
        {
            if (!Request.Args.ContainsKey("type"))
                return null;

            string T = Request.Args["type"];

            WElement E = null;
            try
            {
                if (this.OnCreateContent != null)
                {
                    E = (WElement)this.OnCreateContent(this, new CreateContentEventArgs(T));
                    if (E != null)
                    {
                        E.Init(Request.Args);
                        // With ws, the new element replaces what was shown in that workspace; a
                        // missing key or a non-WForm is caught and yields null.
                        if (Request.Args.ContainsKey("ws"))
                        {
                            WWorkspace WS;
                            lock (this._Workspaces)
                            {
                                WS = this._Workspaces[Request.Args["ws"]];
                            }
                            WS.HideAll();
                            WS.Add((WForm)E);
                        }
                    }
                }
            }
            catch
            {
                E = null;
            }
            return E;
        }

        /// <summary>
        /// Récupère un formulaire pour séquençage d'un formulaire par un autre
        /// </summary>
        /// <param name="Request">Evenement HTTP</param>
        /// <returns>null ou un formulaire à utiliser</returns>
        public WElement GetSubmitable(HttpRequest Request)
        {
            // Finds any element registered by id, so that it can handle a submit or a resource
            // request.
            if (Request.Args != null && Request.Args.ContainsKey("id"))
            {
                if (this._UsedIds.ContainsKey(Request.Args["id"]))
                {
                    WElement F = null;
                    try
                    {
                        F = this._UsedIds[Request.Args["id"]];
                    }
                    catch { F = null; }
                    return F;
                }

            }
            return null;
        }

        /// <summary>
        /// Récupère une entrée enregistrée dans la DLL d'une autre application (IOL2, Admin...)
        /// Ni OnCreate, ni Menu.AddEntryByName ne permet de faire cela dans le serveur WebInterface.
        /// </summary>
        /// <param name="TypeName">Nom du type à récupérer</param>
        /// <returns></returns>
        public object GetPlugin(string TypeName)
        {
            web_ui.Misc.PluginWebMenuEntry E = web_ui.Misc.PluginWebMenuEntry.GetEntryByModuleName(TypeName);
            if (E == null)
                throw new HttpException(404);

            // Creates the plugin type through its parameterless constructor; an unknown module
            // name gives a 404.
            return Activator.CreateInstance(E.CallEntry);
        }
    }
}
