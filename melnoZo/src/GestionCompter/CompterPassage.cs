/*
 * Turns a batch of DonneeCompter readings into compterpassage write instructions. Each reading in
 * ListNormal is copied into a TCompterPassage with quarantine disabled. The set is marked with
 * ForceNew, and its InstructionWrite result is returned for an Operation to run. Load does
 * nothing, so the batch is filled only through the inherited list.
 */
using RepGestionBase.Metier;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;
using RepCommon;
using RepGestionBase.Utilitaire;


namespace melnoZo.GestionCompter
{
    public class CompterPassage : TemplateMetierBasic<DonneeCompter>
    {
        public CompterPassage()
        {
        }
        public override Instructions InstructionWrite()
        {
            TCompterPassages Compter = new TCompterPassages();
            TCompterPassage Write;

            foreach (DonneeCompter Donnee in ListNormal)
            {
                Write = new TCompterPassage();
                Write.Date = Donnee.Date;
                Write.Heure = Donnee.Heure;
                Write.IdCapteur = Donnee.IdCapteur;
                Write.IdMachine = Donnee.IdMachine;
                Write.No_Magasin = Donnee.Mo_Magasin;
                Write.Passage = Donnee.Passage;
                Write.Quarantaine = TypeQuarantaine.Disable;
                Write.Sens = Donnee.Sens;

                Compter.Add(Write);
            }

            Compter.ForceNew();
            return Compter.InstructionWrite();
        }

        public override void Load(params object[] Param)
        {
        }
    }
}
