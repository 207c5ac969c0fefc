/*
 * Base for requests received over SOAP: a subclass implements Process, writing its reply into
 * ReturnMsg, and HumanName. Helpers validate numeric id parameters, hand replication instructions
 * to the context's replicator at low priority, and overwrite a field value throughout a tree of
 * instructions.
 */
using System;
using System.Text;
using LoadResources;
using RepGestionBase;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Replication;
using NetworkLayer.Comm;

namespace sydaZo.Importation.Requests
{
    public abstract class SOAPRequest
    {
        public abstract void Process(RepGestionBase.ContexteMetier Context, StringBuilder ReturnMsg);

        internal bool IsFromPush = false;
        public abstract string HumanName();

        /// <summary>
        /// Rejects, each with a SOAPException, null or empty text, text that does not convert to
        /// Int64, and values not above zero: 42 passes, while 0, -3 and abc fail.
        /// </summary>
        protected void _AssureIsANo(string ParamName, string No)
        {
            if (No == "" || No == null)
                throw new SOAPException(LoadPack.StringFormat("Le paramètre {0} n'a pas été renseigné ou la donnée qu'il désigne est introuvable !", ParamName));

            try
            {
                if (Convert.ToInt64(No) <= 0)
                    throw new SOAPException(LoadPack.StringFormat("Le numéro que vous avez fourni pour {0} n'est pas valide, vous avez spécifié : {1} !", ParamName, No));
            }
            catch
            {
                throw new SOAPException(LoadPack.StringFormat("{0} doit être un numéro, vous avez spécifié : {1} !", ParamName, No));
            }
        }

        public virtual void SetIdSite(string IdSite)
        {

        }

        protected SOAPRequest()
        {

        }

        /// <summary>
        /// Wraps one instruction in an Instructions list and sends it through the other overload.
        /// </summary>
        protected NoReturns TraitmentInstruction(RepGestionBase.ContexteMetier Context, Instruction Instruction)
        {
            Instructions Instrs = new Instructions(); // Patern Command
            Instrs.Add(Instruction);
            return TraitmentInstruction(Context, Instrs);
        }

        /// <summary>
        /// Queues the instructions on the context's replicator at low priority and returns what it
        /// gives back.
        /// </summary>
        protected NoReturns TraitmentInstruction(RepGestionBase.ContexteMetier Context, Instructions Instructions)
        {
            return Context.SendToReplicateur(Instructions, RepCommon.Constantes.RepPriorities.Low, null);
        }

        // ------------------------ SPECIAJ ---------------------------

        protected void ScanAndReplace(Instructions Instrs, string Table, string Field, string Value)
        {
            // Walks the instruction tree depth first; a null list ends a branch.
            if (Instrs == null)
                return;

            // Table is a comma-separated list, and wrapping it in commas makes matches exact: a,b
            // becomes ,a,b, which contains ,b, but not ,ab,. An asterisk matches every table.
            string AuthorizedTable = "," + Table + ",";
            foreach (Instruction i in Instrs)
            {
                if (Table == "*" || AuthorizedTable.Contains("," + i.Table + ","))
                {
                    // Only InstructionIU instances carry Fields here; every field whose Champ
                    // equals Field gets Value.
                    InstructionIU IU = i as InstructionIU;
                    if (IU != null)
                        foreach (RepGestionBase.Replication.Field ff in IU.Fields)
                            if (ff.Champ == Field)
                                ff.Value = Value;
                }
                // Children are scanned whether or not the parent's table matched.
                ScanAndReplace(i.Instructions, Table, Field, Value);
            }
        }
    }
}
