/*
 * Instruction type built from a table name and fields through the InstructionIU constructors. Both
 * _SqlQuery and _WriteSql throw an Exception on every call, so it produces no SQL itself.
 */
namespace RepGestionBase.Replication
{
    using RepCommon;
    using System;

    public class GenerationInst : InstructionIU
    {
        public GenerationInst()
        {
        }

        public GenerationInst(string Table, Field[] Field) : base(Table, Field)
        {
        }

        public GenerationInst(string Table, Fields Fields) : base(Table, Fields)
        {
        }

        protected internal override string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
