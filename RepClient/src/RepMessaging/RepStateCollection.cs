/*
 * Holds the known RepState entries keyed by service ID and tracks one of them as the current
 * state. UpdateState merges a state into an existing entry or adds it, and makes it current while
 * the current ID has no host. The ListInfos array property carries the entries through XML
 * serialization in place of the dictionary, and lookups and updates lock the dictionary.
 */
using System;
using System.Collections.Generic;

namespace RepClient.RepMessaging
{
    [Serializable]
    public class RepStateCollection : TemplateObjet.SerializableXml<RepStateCollection>
    {
        [System.Xml.Serialization.XmlIgnore]
        RepState _CurrentStateCache = null;

        [System.Xml.Serialization.XmlIgnore]
        RepState.IDReplicateur _CurrentReplicateurID = new RepState.IDReplicateur();

        [System.Xml.Serialization.XmlIgnore]
        public RepState CurrentState
        {
            get
            {
                // The cache is filled only once the current ID is present; until then each read
                // looks again and returns null.
                if (_CurrentStateCache == null && _ListInfos.ContainsKey(_CurrentReplicateurID))
                    _CurrentStateCache = _ListInfos[_CurrentReplicateurID];
                return _CurrentStateCache;
            }
        }

        public RepState.IDReplicateur CurrentReplicateurID
        {
            get
            {
                return _CurrentReplicateurID;
            }
            set
            {
                _CurrentReplicateurID = value;
                // Clearing the cache makes the next CurrentState read fetch the entry for the new
                // ID.
                _CurrentStateCache = null;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private Dictionary<RepState.IDReplicateur, RepState> _ListInfos = new Dictionary<RepState.IDReplicateur, RepState>();

        public RepState[] ListInfos
        {
            get
            {
                lock (_ListInfos)
                {
                    // Returns a copy in dictionary order, so callers can enumerate it while
                    // updates go on.
                    RepState[] StatesClone = new RepState[_ListInfos.Count];
                    int i = 0;
                    foreach (RepState State in _ListInfos.Values)
                        StatesClone[i++] = State;
                    return StatesClone;
                }
            }
            set
            {
                lock (_ListInfos)
                {
                    _ListInfos.Clear();
                    // Replaces all entries; two states with the same ServiceID make Dictionary.Add
                    // throw.
                    foreach (RepState State in value)
                        _ListInfos.Add(State.ServiceID, State);
                }
            }
        }

        public RepState GetByServiceID(RepState.IDReplicateur ServiceID)
        {
            lock (_ListInfos)
            {
                if (_ListInfos.ContainsKey(ServiceID))
                    return _ListInfos[ServiceID];
                return null;
            }
        }

        public RepState GetByServiceNUR(int NUR)
        {
            lock (_ListInfos)
            {
                foreach (RepState rs in _ListInfos.Values)
                    if (rs.ServiceID.NUR == NUR)
                        return rs;
                return null;
            }
        }

        public void UpdateState(RepState State)
        {
            lock (_ListInfos)
            {
                // An existing entry is updated in place, so references to it stay valid; the
                // passed object itself is stored only for a new ID.
                if (_ListInfos.ContainsKey(State.ServiceID))
                    _ListInfos[State.ServiceID].Update(State);
                else
                    _ListInfos.Add(State.ServiceID, State);
                if (_CurrentReplicateurID.Host == "" || _CurrentReplicateurID.Host == null)
                    CurrentReplicateurID = State.ServiceID;
            }
        }

        public RepStateCollection()
        {
        }

        /// <summary>
        /// Returns the live value view rather than a copy, taken without the lock.
        /// </summary>
        public IEnumerable<RepState> GetList()
        {
            return _ListInfos.Values;
        }
    }
}
