/*
 * A collection of TSelecteur items with helpers that split it by type into gift and article
 * copies, rebuild it from two other collections, and produce write instructions. InstructionWrite
 * first deletes rows whose original number is missing from the current items, then appends each
 * item's own instructions.
 */
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TSelecteurs : TClassWrites<TSelecteur>
    {
        public TSelecteurs CloneCadeaux()
        {
            var ListCadeau = new TSelecteurs();
            // Cadeaux items go into the copy via Clone(), and CloneArticle takes every other type,
            // so the two together cover each item exactly once.
            foreach (TSelecteur item in this)
            {
                if (item.Type == RepCommon.TypeSelecteur.Cadeaux)
                    ListCadeau.Add((TSelecteur)item.Clone());
            }
            return ListCadeau;
        }

        public TSelecteurs CloneArticle()
        {
            var ListPromo = new TSelecteurs();
            foreach (TSelecteur item in this)
            {
                if (item.Type != RepCommon.TypeSelecteur.Cadeaux)
                    ListPromo.Add((TSelecteur)item.Clone());
            }
            return ListPromo;
        }

        public void Implementation(TClassWrites ClassWrites1, TClassWrites ClassWrites2)
        {
            Clear();

            foreach (TSelecteur item in ClassWrites1)
            {
                // Items from both sources are added as the same references, not copies, and
                // duplicates are not filtered out.
                Add(item);
            }

            foreach (TSelecteur item in ClassWrites2)
            {
                Add(item);
            }
        }

        public override Instructions InstructionWrite()
        {
            Instructions result = new Instructions();

            if (_ListeNoInitial != null)
            {
                InstructionDelete instrD = null;

                foreach (TClassWrite item in _ListeNoInitial)
                {
                    // An original number with no matching current item is deleted, and all these
                    // deletes come before the per-item writes.
                    if (RetClassWrite(item.No_Interne) == null)
                    {
                        instrD = new InstructionDelete(GetNameTable(), item.No_Interne);
                        result.Add(instrD);
                    }
                }
            }

            foreach (TClassWrite item in this)
            {
                result.Add(item.InstructionWrite());
            }
            return result;
        }
    }
}
