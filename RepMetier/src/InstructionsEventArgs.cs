/*
 * Event data that pairs a BlockInstructions with a list of replication Instruction objects. Both
 * are set once in the constructor and held in readonly fields.
 */
using System;
using System.Collections.Generic;

namespace RepMetier
{
    public class InstructionsEventArgs : EventArgs
    {
        public readonly List<RepGestionBase.Replication.Instruction> Instructions;
        public readonly BlockInstructions BlockInstructions;

        public InstructionsEventArgs(BlockInstructions BlockInstructions, List<RepGestionBase.Replication.Instruction> Instructions)
        {
            this.Instructions = Instructions;
            this.BlockInstructions = BlockInstructions;
        }
    }
}
