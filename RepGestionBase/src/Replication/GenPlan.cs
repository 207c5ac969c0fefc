/*
 * Defers purchase-plan work instead of writing SQL. When written as a replicator instruction and
 * the user behaviour setting for real-time purchase plans is on, it queues an InstPlantAchat under
 * the PlanAchat tag of the operation. That queued instruction carries the same fields, size levels
 * and movement type. The instruction list for that tag is created on first use.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.ComponentModel.Design;

using RepCommon;
using RepGestionSQL;
using LoadResources;
using logger;
using Filters;

namespace RepGestionBase.Replication
{
    public partial class GenPlan : GenerationInst
    {
        public InstPlantAchat.TypeMouvement TMvt
        {
            get { return _TMvt; }
            set { _TMvt = value; }
        }
        /// <summary>
        /// Order movements (Cde) are the default when the parameterless constructor is used.
        /// </summary>
        private InstPlantAchat.TypeMouvement _TMvt = InstPlantAchat.TypeMouvement.Cde;

        public List<InstPlantAchat.NiveauTaille> NTailles
        {
            get { return _NTailles; }
        }

        private List<InstPlantAchat.NiveauTaille> _NTailles = new List<InstPlantAchat.NiveauTaille>();

        public GenPlan() : base() { }

        /// <summary>
        /// Both constructors name "critmod" as the table for the base instruction.
        /// </summary>
        public GenPlan(Field[] Field, List<InstPlantAchat.NiveauTaille> NTailles, InstPlantAchat.TypeMouvement TMvt): base("critmod", Field) 
        {
            _NTailles = NTailles;
            _TMvt = TMvt;
        }

        public GenPlan(Fields Fields, List<InstPlantAchat.NiveauTaille> NTailles, InstPlantAchat.TypeMouvement TMvt) : base("critmod", Fields) 
        {
            _NTailles = NTailles;
            _TMvt = TMvt;
        }

        protected internal override string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// If TypeInstruction is not yet Replicateur, nothing is queued. The last line switches it
        /// to Replicateur, so a later call does queue when the setting is on.
        /// </summary>
        protected internal override void _WriteSql(Operation Operation, double Version, Replication.NoReturns NoReturns)
        {
            if (TypeInstruction == TypeInstruction.Replicateur && Operation._Environment.UserParams.Comportement.PlanAchatTempReel)
            {
                if (!Operation._DicOperation.ContainsKey(TagOperation.PlanAchat)) Operation._DicOperation.Add(TagOperation.PlanAchat, new Instructions());
                Operation._DicOperation[TagOperation.PlanAchat].Add(new InstPlantAchat(this.Fields, _NTailles, _TMvt));
            }
            TypeInstruction = TypeInstruction.Replicateur;
        }
    }
}
