using System;
using System.Collections.Generic;
using HttpServer;
using LoadResources;

namespace web_ui.Base
{
    /// <summary>
    /// Root of every rendered object; it carries the parent link, the id used in HTML and
    /// JavaScript, margins, padding and tooltip.
    /// </summary>
    public abstract class WElement
    {
        /// <summary>
        /// Container parent de cet élément
        /// </summary>
        protected WElement _Parent = null;

        /// <summary>
        /// Forces an id to be assigned during rendering even when _NeedId() returns false.
        /// </summary>
        public bool NeedId = false;

        /// <summary>
        /// Instanciation faite et ID envoyé ?
        /// </summary>
        protected bool _Published = false;

        public object Tag = null;

        protected bool _Float = false;

        /// <summary>
        /// Si un id de l'élément doit être automatiquement généré...
        /// La propriété de nommage est donc inutilisée
        /// </summary>
        /// <returns></returns>
        public virtual bool _NeedId()
        {
            return false;
        }

        public int ChoosenWidth = 0;

        /// <summary>
        /// L'élément est-il flottant ou pas
        /// </summary>
        internal bool Float
        {
            get { return _Float; }
        }

        /// <summary>
        /// Récupération du container parent
        /// </summary>
        public WElement Parent
        {
            get { return _Parent; }
        }

        protected string _ID = "";

        /// <summary>
        /// Nom complet de l'objet (identifiant réel), pour le JavaScript
        /// </summary>
        public string Name
        {
            get { return this._ID; }
        }

        /// <summary>
        /// Marges générale 
        /// </summary>
        public WMargin Margin = new WMargin(0);
        /// <summary>
        /// Marges internes
        /// </summary>
        public WMargin Padding = new WMargin(0);

        /// <summary>
        /// Getion du tooltip
        /// </summary>
        public string ToolTip = "";

        /// <summary>
        /// Compteur global d'objets
        /// </summary>
        private static int _NextID = 1;

        /// <summary>
        /// Construction d'un élément vierge de parent, ID et label
        /// </summary>
        public WElement()
        {
        }

        /// <summary>
        /// Attribut pour le tooltip
        /// </summary>
        /// <returns></returns>
        protected string GetToolTipAttr()
        {
            // The title attribute is only useful with an id, because the jQuery tooltip call
            // selects the element by id.
            if (this.ToolTip != "" && _ID != "")
                return "title='" + this.ToolTip + "'";
            return "";
        }

        /// <summary>
        /// Ligne de code pour activer un tooltip
        /// </summary>
        /// <returns></returns>
        protected string GetToolTipJs()
        {
            if (this.ToolTip != "" && _ID != "")
                return "$('#" + this.Name + "').tooltip();";
            return "";
        }

        /// <summary>
        /// Rendu de l'élément vers le document HTML
        /// </summary>
        /// <param name="HTMLDoc">Objet de gestion du document le dossier des scripts</param>
        public virtual void ToHTML(HTMLRenderer HTMLDoc)
        {
            // With a session, ids come from the session counter and are registered there; without
            // one, a process-wide counter with an "s" prefix is used and nothing is registered.
            if (HTMLDoc.Session != null)
                AssureNewId(HTMLDoc.Session);
            else if (this._NeedId())
                _ID = "s" + (_NextID++).ToString();
        }

        /// <summary>
        /// Permet à l'élément de s'approprier un ID si nécessaire
        /// </summary>
        /// <param name="Session">Session en cours</param>
        public void AssureNewId(WSession Session)
        {
            // Only an empty _ID gets a generated "e" id; a preset _ID is registered as it stands,
            // so a duplicate raises in RegisterID.
            if (!_Published)
            {
                if (_ID == "") // Pas d'ID préempté...
                {
                    if (this._NeedId() || this.NeedId) // Et ça as besoin...
                    {
                        _ID = "e" + Session.GetNextID().ToString();
                        Session.RegisterID(_ID, this);
                    }
                }
                else
                    Session.RegisterID(_ID, this); // Je signale l'utilisation de mon ID
                _Published = true;
            }
        }

        /// <summary>
        /// Lié l'élément au container parent
        /// </summary>
        /// <param name="Parent">Parent de l'élément</param>
        public virtual void SetParent(WElement Parent)
        {
            // Detaches from the previous container first, so one element is never listed as a
            // child of two containers.
            if (this._Parent != null)
            {
                if (this._Parent is WContainer)
                    (this._Parent as WContainer).Remove(this);
            }
            this._Parent = Parent;
        }

        /// <summary>
        /// Récupération du container principal
        /// </summary>
        /// <returns>Une instance de WContainer</returns>
        public WElement FindPrimaryContainer(bool ExceptionOnNotFound)
        {
            // Walks up to the topmost ancestor; an element with no parent yields null rather than
            // itself.
            WElement A = this._Parent;
            if (A != null)
            {
                while (A._Parent != null)
                    A = A._Parent;
            }
            if (A == null)
            {
                if (ExceptionOnNotFound)
                    throw new InvalidOperationException(LoadPack.Translate("Le container racine est introuvable !"));
            }
            return A;
        }

        /// <summary>
        /// Récupération de l'attribut contenant l'ID de l'objet
        /// </summary>
        /// <returns></returns>
        protected string _GetIdString()
        {
            // Returns an empty string when there is no id, so callers can always concatenate the
            // result into the attributes.
            if (this._ID != "")
                return "id='" + _ID + "'";

            return "";
        }

        /// <summary>
        /// Evenement appelé lors d'une requete
        /// </summary>
        /// <param name="Args">Liste des arguments passés</param>
        public virtual void OnRequest(Dictionary<string, string> Args, HTMLRenderer HTMLDoc)
        {
        }

        /// <summary>
        /// Appelé lors d'une requete sur une ressource
        /// </summary>
        /// <param name="Args">arguments de la requete</param>
        /// <param name="Response">Réponse à renvoyer</param>
        public virtual void OnRessourceRequest(Dictionary<string, string> Args, HttpResponse Response)
        {
        }

        /// <summary>
        /// Initialisation de l'objet dans la chaine de la requete HTTP
        /// </summary>
        /// <param name="Args">Arguments de la requête HTTP</param>
        public virtual void Init(Dictionary<string, string> Args)
        {
        }
    }

    /// <summary>
    /// Classe de base des contrôles, des types de base comme des zone de saisie, combobox, et cetera
    /// </summary>
    public abstract class WControl : WElement
    {
        /// <summary>
        /// Label textuel du contrôle
        /// </summary>
        public string Label = "";

        public WControl()
        {
        }

        /// <summary>
        /// Création d'un WControl avec son label de titre
        /// </summary>
        /// <param name="Label">Label</param>
        public WControl(string Label)
        {
            this.Label = Label;
        }
    }

}
