/*
 * Defines the callbacks that a loaded addon implements to follow a record control through its
 * stages: insertion, the start of a new record, data loading, and the creation, update, deletion
 * and posting of its instructions.
 */
using RepGestionBase.Replication;
using TemplateObjet;
using DesignProgress;

namespace TemplateRecord
{
    public interface IRecordInstructionsPlugin
    {       
        void OnPluginInserted(object Source);
        void OnNewInitialized(object Source, object[] DataCreated);
        void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded);
        /// <summary>
        /// Instrs is the same Instructions object that PrepareSaving returns afterwards, so changes
        /// an addon makes to it go into the save.
        /// </summary>
        void OnInstructionsCreate(object Source, Instructions Instrs);
        void OnInstructionsUpdate(object Source, object Reference, Instructions Instrs);
        void OnInstructionsDelete(object Source, ProgressTraitment DeletingTraitment, object Reference, Instructions Instrs);
        void OnInstructionsPosted(object Source, ProgressTraitment PostingTraitment, object Reference, NoReturns No);
    }
}
