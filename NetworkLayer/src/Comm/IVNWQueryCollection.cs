using System;
using System.Collections.Generic;
using System.Threading;

namespace NetworkLayer.Comm
{
    /// <summary>
    /// Queries are keyed by their command, trimmed and lower-cased. Every change and every lookup
    /// is serialised by one Mutex.
    /// </summary>
    public class IVNWQueryCollection
    {
        /// <summary>
        /// Table de hashage contenant les requètes.
        /// </summary>
        private Dictionary<string, IVNWQuery> _iqueries = new Dictionary<string, IVNWQuery>();

        /// <summary>
        /// Nombre de requêtes dans la collection
        /// </summary>
        public int Count
        {
            get { return _iqueries.Count; }
        }

        /// <summary>
        /// Verrou pour les accés concurentiels.
        /// </summary>
        private Mutex _globalLock = new Mutex();

        public IVNWQuery this[string KeyQuery]
        {
            get
            {
                try
                {
                    _globalLock.WaitOne();
                    // The lookup key is trimmed and lower-cased, as in Add. A key that is not
                    // found returns null instead of throwing.
                    string Key = KeyQuery.Trim().ToLower();
                    if (_iqueries.ContainsKey(Key))
                    {
                        return _iqueries[Key];
                    }
                    return null;
                }
                finally
                {
                    _globalLock.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Retourne la chaine globale de la requête avec les paramètres obligatoires.
        /// </summary>
        /// <returns>Chaine de la requête.</returns>
        public override String ToString()
        {
            string result = "";
            // This reads without the lock. Keys are upper-cased and each one is followed by a
            // comma, for example "A,B,".
            foreach (KeyValuePair<string, IVNWQuery> q in _iqueries)
            {
                result = result + q.Key.ToString().ToUpper() + ",";
            }
            return result;
        }

        /// <summary>
        /// Efface toutes les commandes.
        /// </summary>
        public void Clear()
        {
            try
            {
                _globalLock.WaitOne();
                _iqueries.Clear();
            }
            finally
            {
                _globalLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Ajoute une commande.
        /// </summary>
        /// <param name="Query">Commande à ajouter.</param>
        public void Add(IVNWQuery Query)
        {
            try
            {
                _globalLock.WaitOne();
                // Two commands that differ only in case or surrounding spaces share a key, and
                // Dictionary.Add throws on the second one.
                _iqueries.Add(Query.GetQueryCmd().Trim().ToLower(), Query);
            }
            finally
            {
                _globalLock.ReleaseMutex();
            }
        }
        
        /// <summary>
        /// Ajoute un jeu de requêtes.
        /// </summary>
        /// <param name="Queries">jeu de requêtes.</param>
        /// <param name="bClearBefore">true si la collection actuelle est effacée avant insertion</param>
        public void Add(IVNWQuery[] Queries, bool bClearBefore)
        {
            if (Queries == null)
            {
                throw new ArgumentException();
            }
            try
            {
                // The Mutex is re-entrant for the thread that owns it, so the nested Clear and Add
                // calls can take it again. Each WaitOne is paired with its own ReleaseMutex.
                _globalLock.WaitOne();
                if (bClearBefore)
                {
                    this.Clear();
                }
                // If one Add throws, the queries added before it stay in the collection, and the
                // collection is not restored to its earlier state.
                foreach (IVNWQuery q in Queries)
                {
                    this.Add(q);
                }
            }
            finally
            {
                _globalLock.ReleaseMutex();
            }
        }
    }
}
