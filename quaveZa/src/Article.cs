/*
 * Builds one write instruction for an article row: an InstArticle insert when the row is new,
 * otherwise an update keyed by its internal number.
 */
using System;
using System.Collections.Generic;
using RepGestionBase.Replication;
using RepMetier;

namespace quaveZa
{
    class Article : TClassTable
    {
        public Article(TClassTable Parent, TRefTable RefTable): base(Parent, RefTable)
        {
        }

        protected override List<Instruction> ConstructionWrite(Fields Fields)
        {
            List<Instruction> Instructions = new List<Instruction>();

            // The chosen instruction is kept in _Instruction and also returned as the only item of
            // the list.
            if (this.IsNew(this._Comportement.NomNo_Interne))
                this._Instruction = new InstArticle(Fields);
            else
                this._Instruction = new InstructionUpdate(this._Comportement.Table, Fields, Convert.ToString(this[this._Comportement.NomNo_Interne]));

            Instructions.Add(this._Instruction);

            return Instructions;
        }
    }
}
