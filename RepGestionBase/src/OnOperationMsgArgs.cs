/*
 * Event-argument types that hand handlers a database connection, a progress object and a
 * dictionary of named contexts. Two subclasses add either one NoReturn result or a NoReturns
 * collection. Contexts are added by name through CreateContext and read back by name through
 * GetContext.
 */
using System.Collections.Generic;

using System.Data;

using RepGestionBase.Replication;

using TemplateObjet;

namespace RepGestionBase
{
    public class OnHandlerMsgArgs
    {
        readonly public IDbConnection SqlConnection;
        readonly public ProgressTraitment OperationTraitment;

        private readonly Dictionary<string, object> Context;

        /// <summary>
        /// Returns the object it was given so a caller can store and use it in one expression.
        /// Dictionary.Add throws if the name is already present.
        /// </summary>
        public object CreateContext(string ContextName, object Context)
        {
            this.Context.Add(ContextName, Context);
            return Context;
        }
        /// <summary>
        /// Gives null both when no dictionary was supplied and when the name is absent, so a
        /// missing entry can't be told from a stored null.
        /// </summary>
        public object GetContext(string ContextName)
        {
            if (Context != null && Context.ContainsKey(ContextName))
            {
                return Context[ContextName];
            }
            else
            {
                return null;
            }
        }

        public OnHandlerMsgArgs(IDbConnection SqlConnection, ProgressTraitment OperationTraitment, Dictionary<string, object> Context )
        {
            this.SqlConnection = SqlConnection;
            this.OperationTraitment = OperationTraitment;
            // The dictionary is kept by reference, so contexts created through one args object are
            // seen by every args object built on the same dictionary.
            this.Context = Context;
        }
    }

    public class OnInstructionDoneMsgArgs : OnHandlerMsgArgs
    {
        readonly public NoReturn No;

        public OnInstructionDoneMsgArgs(NoReturn No, IDbConnection SqlConnection, ProgressTraitment OperationTraitment, Dictionary<string, object> Context)
            : base(SqlConnection, OperationTraitment, Context)
        {
            this.No = No;
        }
    }

    public class OnOperationDoneMsgArgs : OnHandlerMsgArgs
    {
        readonly public NoReturns Nos;

        public OnOperationDoneMsgArgs(NoReturns Nos, IDbConnection SqlConnection, ProgressTraitment OperationTraitment, Dictionary<string, object> Context)
            : base(SqlConnection, OperationTraitment, Context)
        {
            this.Nos = Nos;
        }
    }
}
