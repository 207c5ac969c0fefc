using System;
using System.Collections.Generic;
using web_ui.Controls;
using web_ui.Misc;

namespace web_ui.Base
{
    /// <summary>
    /// Element that owns an ordered list of children; order of addition is rendering order.
    /// </summary>
    public abstract class WContainer : WElement
    {
        protected List<WElement> _Childs = new List<WElement>();

        protected WContainer()
        {
        }

        /// <summary>
        /// Ajout d'un élément au container
        /// </summary>
        /// <param name="Element">Object Web-UI à ajouter</param>
        public virtual void Add(WElement Element)
        {
            // The child is added to the list before SetParent runs, and SetParent removes it from
            // any old container.
            this._Childs.Add(Element);
            Element.SetParent(this);
        }

        /// <summary>
        /// Ajoute plusieurs éléments à calisser dans le container
        /// </summary>
        /// <param name="Elements">Tableau d'éléments</param>
        public virtual void Add(params WElement[] Elements)
        {
            foreach (WElement A in Elements)
                this.Add(A);
        }

        /// <summary>
        /// Une petite fonction pour ajouter un trait entre deux éléments
        /// </summary>
        public virtual void AddSpacer()
        {
            this.Add(new WSpacer());
        }

        /// <summary>
        /// Demande du container de renvoyer ses composants vers le document HTML
        /// </summary>
        /// <param name="HTMLDoc">Object de gestion de document HTML</param>
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            // Only assigns the container's own id; subclasses render the children themselves.
            base.ToHTML(HTMLDoc);
        }

        /// <summary>
        /// Suppresssion d'un élément
        /// </summary>
        /// <param name="Element">Object à supprimer</param>
        public virtual void Remove(WElement Element)
        {
            this._Childs.Remove(Element);
        }

        /// <summary>
        /// Supprime tous les éléments d'un container
        /// </summary>
        public virtual void RemoveAll()
        {
            this._Childs.Clear();
        }

        public bool Empty
        {
            get { return _Childs.Count == 0; }
        }

        /// <summary>
        /// Initialisation de l'élement après la reception d'une requete
        /// </summary>
        /// <param name="Args">Arguments de la requete HTTP</param>
        public override void Init(Dictionary<string,string> Args)
        {
            foreach (WElement A in this._Childs)
                A.Init(Args);
        }

        /// <summary>
        /// Affiche tous les enfants du container en HTML
        /// </summary>
        /// <param name="HTMLDoc">Le document en cours d'écriture</param>
        protected void RenderChilds(HTMLRenderer HTMLDoc)
        {
            // Any run of floating children is closed by a spacer, either before the next
            // non-floating child or after the last child, so later content does not wrap around
            // them.
            bool _Float = false;
            foreach (WElement A in this._Childs)
            {
                if (_Float)
                    if (!A.Float)
                        HTMLDoc.DoSpacer();
                A.ToHTML(HTMLDoc);
                _Float = A.Float;
            }
            if (_Float)
                HTMLDoc.DoSpacer();
        }
    }
}
