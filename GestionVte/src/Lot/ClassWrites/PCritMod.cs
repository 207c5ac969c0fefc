/*
 * Builds the write instructions for a PCritMod row, which also exposes an article collection;
 * PCritMods is the typed collection of such rows. InstructionWrite inserts the row only when a
 * create instruction is called for and No_Interne is empty, and in that case it puts the level
 * instructions from PModele.SansLibelle ahead of the insert in the returned list. In every other
 * case it returns an empty list, which it still passes through the renderer hook and InsertList.
 */
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionBase.Replication;

namespace GestionVte.Lot.ClassWrites
{
    public class PCritMods : TClassWrites<PCritMod>
    {
        
    }
    public class PCritMod : ACritmod {
        /// <summary>
        /// Exposed read-only through Articles; the instructions built below do not include this
        /// collection.
        /// </summary>
        internal RArticles _Articles = new RArticles();

        public RArticles Articles
        {
            get { return _Articles; }
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions ShemaInstructions = new Instructions();
            if (IsCreateInstruction())
            {
                Fields Fcs = new Fields();
                AutoFields(Fcs);    
                Instruction Inst = null;
                if (No_Interne.Length == 0)
                {
                    Inst = new InstInsNotExist(GetNameTable(), Fcs, _AutoCalCul);
                    _Instruction = Inst;
                    // Un niveau vide est écrit comme la fiche modèle l'écrit : le niveau sans libellé.
                    ShemaInstructions.Add(PModele.SansLibelle(Inst, new string[] { No_Niveau1, No_Niveau2, No_Niveau3, No_Niveau4 }, new LNiveau1(), new LNiveau2(), new LNiveau3(), new LNiveau4()));
                    ShemaInstructions.Add(Inst);
                    OnInstructionsRenderer(Inst.Instructions);
                    InsertList(Inst.Instructions);
                }
                else
                {
                    OnInstructionsRenderer(ShemaInstructions);
                    InsertList(ShemaInstructions);
                }
            }
            else
            {
                OnInstructionsRenderer(ShemaInstructions);
                InsertList(ShemaInstructions);
            }
            return ShemaInstructions;
        }
    }
}
