/*
 * Merges two collections into this one and writes it, emitting deletes for removed entries before
 * the writes of current ones.
 */
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TSelecteurChAutos : TClassWrites<TSelecteurChAuto>
    {
        /// <summary>
        /// Clears first, then appends both sources in order; an item of ClassWrites1 or
        /// ClassWrites2 that is not a TSelecteurChAuto throws InvalidCastException.
        /// </summary>
        public void Implementation(TClassWrites ClassWrites1, TClassWrites ClassWrites2)
        {
            Clear();

            foreach (TSelecteurChAuto cw in ClassWrites1)
                Add(cw);
            foreach (TClassWrite cw in ClassWrites2)
                Add((TSelecteurChAuto)cw);
        }

        public override Instructions InstructionWrite()
        {
            Instructions Instructions = new Instructions();

            InstructionDelete ID;

            // An initial entry whose No_Interne no longer resolves here becomes an
            // InstructionDelete on this table.
            if(_ListeNoInitial != null)
                foreach (TClassWrite cw in _ListeNoInitial)
                    if (RetClassWrite(cw.No_Interne) == null)
                    {
                        ID = new InstructionDelete(GetNameTable(), cw.No_Interne);
                        Instructions.Add(ID);
                    }
            foreach (TClassWrite cw in this)
                Instructions.Add(cw.InstructionWrite());

            return Instructions;
        }
    }
}
