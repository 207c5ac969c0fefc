/*
 * Holds one replicator's state as an XML-serializable record, keyed by ServiceID. Two IDs with the
 * same NUR compare equal and hash alike even when Host or Port differ, so any lookup by ID matches
 * on NUR alone. The two flag enums combine bitwise, and Update copies a source state onto an
 * existing entry without touching its key.
 */
using System;
using TemplateObjet;

namespace RepClient.RepMessaging
{
    [Serializable]
    public class RepState : TemplateObjet.SerializableXml<RepState>
    {
        #region struct IDReplicateur
        public struct IDReplicateur
        {
            public IDReplicateur(string Host, int Port, int NUR)
            {
                // A null host is stored as an empty string, so Host is never null after this
                // constructor.
                if (Host == null)
                    Host = "";
                this.Host = Host;
                this.Port = Port;
                this.NUR = NUR;
            }

            public string Host;
            public int Port;
            public int NUR;

            public override string ToString()
            {
                return Host + ":" + Port.ToString();
            }

            /// <summary>
            /// Identity is NUR alone. Host and Port take no part in equality.
            /// </summary>
            public static bool operator ==(IDReplicateur a, IDReplicateur b)
            {
                if (a.NUR == b.NUR)
                    return true;
                return false;
            }
            public static bool operator !=(IDReplicateur a, IDReplicateur b)
            {
                if (a.NUR == b.NUR)
                    return false;
                return true;
            }
            public override bool Equals(object obj)
            {
                if (obj is IDReplicateur)
                    return (IDReplicateur)obj == this;
                // Any other object goes to the value-type comparison, which gives false for null
                // or for a different type.
                return base.Equals(obj);
            }
            public override int GetHashCode()
            {
                // Defined by NUR alone, matching equality.
                return NUR.GetHashCode();
            }
        }
        #endregion

        public IDReplicateur ServiceID;

        [Flags]
        public enum PropagateWay
        {
            /// <summary>
            /// Send | Receive, value 3, marks both directions at once.
            /// </summary>
            None = 0,
            Send = 1,
            Receive = 2,
        }

        [Flags]
        public enum SpecialAction
        {
            /// <summary>
            /// No member is 0, so the default ActionInProgress of 0 matches neither flag.
            /// </summary>
            UpdatingBaseFromParent = 1,
            UpdatingSoftFromParent = 2
        }

        /// <summary>
        /// A value of -1 means no error count has been recorded yet.
        /// </summary>
        public int RepErrCount = -1;
        public PropagateWay IsPropagating = PropagateWay.None;
        public PropagateWay OptionPropagate = PropagateWay.None;
        /// <summary>
        /// Set in UTC at construction time.
        /// </summary>
        public DateTime NextTryConnectDate = DateTime.Now.ToUniversalTime();
        public SpecialAction ActionInProgress;

        /// <summary>
        /// Copies every field except ServiceID, so the entry keeps its key.
        /// </summary>
        public void Update(RepState Source)
        {
            IsPropagating = Source.IsPropagating;
            OptionPropagate = Source.OptionPropagate;
            NextTryConnectDate = Source.NextTryConnectDate;
            ActionInProgress = Source.ActionInProgress;

            RepErrCount = Source.RepErrCount;
        }

        public RepState()
        {
        }
    }
}
