using System;
using System.Collections.Generic;
using RepGestionBase.Replication.Utilities;

namespace RepGestionBase.Replication {
    /// <summary>
    /// Espace réservé à une opération
    /// </summary>
    public class EspaceOperation {
        #region Délégate inner() items
        /// <summary>
        /// Délégate pour appel arguments
        /// </summary>
        public class DelegateToCall {
            private Delegate Handler;
            private object[] Params;

            /// <summary>
            /// Constructeur
            /// </summary>
            public DelegateToCall(Delegate Handler, params object[] Args) {
                this.Handler = Handler;
                this.Params = Args;
            }

            /// <summary>
            /// Appel du délégate avec ses arguments
            /// </summary>
            public void Call() {
                // DynamicInvoke throws if the arguments do not match the delegate signature;
                // exceptions come back wrapped in TargetInvocationException.
                Handler.DynamicInvoke(this.Params);
            }
        }
        #endregion

        #region Variables internes

        /// <summary>
        /// Cache d'environneemnt
        /// </summary>
        internal Dictionary<uint, Instruction> _DicID;
        /// <summary>
        /// Cache d'IDs pour appel de AutoCalCul
        /// </summary>
        internal Dictionary<uint, AutoCalCul> _DicAutoID;
        /// <summary>
        /// Contrôle pour les plans d'achats
        /// </summary>
        internal bool _Plan;
        /// <summary>
        /// Informations prévisions de reapprovisionnement à imprimer
        /// </summary>
        internal List<InstPlantAchat._InfoPlan> _InfoPlans;
        /// <summary>
        /// Liste de collections de démarque
        /// </summary>
        internal List<string> _ListCollection;
        /// <summary>
        /// Contrôle sur les collections
        /// </summary>
        internal Dictionary<string, DateTime[]> _DicCollection;
        /// <summary>
        /// Type de données
        /// </summary>
        internal RepJob.OperationWay _OpWay;
        /// <summary>
        /// Gestion des instructions à retardées
        /// Eviter les conflits dans la table de retour numéro interne
        /// </summary>
        internal bool HaveOperationDelayed;
        /// <summary>
        /// Tous les déclencheurs de réplication actif
        /// </summary>
        internal ReplicationTriggers _RepTriggers;

        /// <summary>
        /// Lors d'une opération jobs avertit les jobs que l'on a commité pour exécution
        /// </summary>
        private List<RepJob> _JobAfterCommit;
        /// <summary>
        /// Lors d'une opération d'appels avertit les appels que l'on a commité pour exécution
        /// </summary>
        private List<DelegateToCall> _CallsAfterCommit;
        
        /// <summary>
        /// Commité ou libération par un des instructions sans commit
        /// </summary>
        internal bool _CommitDone;

        internal readonly RepEnvironment Environment;

        #endregion

        #region Operation calls/jobs after commit
        /// <summary>
        /// Contrôle si l'opération contient des instructions après un Write injecté dans le prochain espace réservé
        /// </summary>
        public bool HaveInstrsAfterCommit {
            // A list that was never created counts as empty, so reading this property never
            // allocates it.
            get {
                if (_JobAfterCommit == null || _JobAfterCommit.Count < 1)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// Contrôle si l'opération contient des Delegate après un Write injecté dans le prochain espace réservé
        /// </summary>
        public bool HaveCallsAfterCommit {
            get {
                if (_CallsAfterCommit == null || _CallsAfterCommit.Count < 1)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Collection de Jobs qui seront injectées dans une opération de Write suivante
        /// </summary>
        public List<RepJob> JobsAfterCommit {
            // Created on first access; callers add to the returned list directly.
            get {
                if (_JobAfterCommit == null)
                    _JobAfterCommit = new List<RepJob>();
                return _JobAfterCommit;
            }
        }
        /// <summary>
        /// Collectionn de Delegate à appeler qui seront injectées dans une opération de Write suivante
        /// </summary>
        public List<DelegateToCall> CallsAfterCommit {
            get {
                if (_CallsAfterCommit == null)
                    _CallsAfterCommit = new List<DelegateToCall>();
                return _CallsAfterCommit;
            }
        }
        #endregion

        #region Variables d'environnement à cacher
        internal Dictionary<string, Operation.InfoTableMax> _DicInfoTableMax = new Dictionary<string, Operation.InfoTableMax>();
        internal Dictionary<string, Operation.InfoTableMax> _DicInfoCodeMax = new Dictionary<string, Operation.InfoTableMax>();
        internal Dictionary<string, bool> _DicCountTaille = new Dictionary<string, bool>();
        internal Dictionary<string, bool> _DicCountTailleGencod = new Dictionary<string, bool>();
        internal Dictionary<string, bool> _DicCountTailleScriptGencod = new Dictionary<string, bool>();
        internal Dictionary<string, bool> _DicCountTailleScriptGencodTaille = new Dictionary<string, bool>();
        internal Dictionary<string, bool> _DicCritmod = new Dictionary<string, bool>();
        internal Dictionary<string, string> _DicExistArt = new Dictionary<string, string>();
        internal Dictionary<string, bool> _DicLectureArt = new Dictionary<string, bool>();
        internal Dictionary<uint, NoReturns.IDRetour> _DicMagic = new Dictionary<uint, NoReturns.IDRetour>();
        /// <summary>
        /// Eviter les appels réseaux à l'initialisation des codes maximums
        /// </summary>
        internal Dictionary<string, long> _MaxCode = new Dictionary<string, long>();

        /// <summary>
        /// Contrôle : spécial options statistiques appérition contrôle
        /// </summary>
        internal CacheOperationStats _Stats = new CacheOperationStats();

        /// <summary>
        /// Retour de l'écriture des instructions insert ou est à updater
        /// </summary>
        public readonly NoReturns Results = new NoReturns();
        #endregion

        #region Opérations Générés
        /// <summary>
        /// Opérations générées par l'option UpdateManager de l'operation lors de l'écriture
        /// </summary>
        internal List<GenedOps> GeneratedOps = new List<GenedOps>();
        #region Ctor
        internal EspaceOperation(RepEnvironment Environment) {
            this.Environment = Environment;
            // Each operation space gets its own trigger set from the daemon.
            this._RepTriggers = Environment.Daemon.CreateNewTriggersEnv();
        }
        #endregion

        #endregion
    }
}
