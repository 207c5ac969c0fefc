/*
 * Adapts the untyped callbacks of IRecordInstructionsPlugin to typed overloads on a TabForm. Three
 * of the object-typed entries cast their source to RecordTClassWrite, and, where data arrives as
 * an array, its first element to TClassWrite. They then call a typed virtual that does nothing
 * unless overridden.
 */
using System.Windows.Forms;

using GestionBase.ClassWrite;

using TemplateObjet;
using ObnoTor;
using ObnoTor.FormFlottante;
using LoadResources;
using LienSGBDM;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase;
using Listes;

namespace TemplateRecord
{
    /// <summary>
    /// Classe permettant l'enregistrement du contenu d'un Tclasswrite via un TabForm et un plugin
    /// </summary>
    public class RecordTClassWriteTabFormPlugin : TabForm, IRecordInstructionsPlugin
    {
        public virtual void OnPluginInserted(object Source)
        {
            OnPluginInserted((RecordTClassWrite)Source);
        }
        /// <summary>
        /// DataCreated must hold a TClassWrite at index 0; an empty array throws
        /// IndexOutOfRangeException, and extra elements are ignored.
        /// </summary>
        public virtual void OnNewInitialized(object Source, object[] DataCreated)
        {
            OnNewInitialized((RecordTClassWrite)Source, (TClassWrite)DataCreated[0]);
        }
        public virtual void OnInstructionsDataLoading(object Source, TemplateObjet.ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
        {
            OnInstructionsDataLoading((RecordTClassWrite)Source, LoadingTraitment, (TClassWrite)DataLoaded[0]);
        }

        /// <summary>
        /// These four instruction callbacks have no typed counterpart and do nothing, so derived
        /// plugins override them directly.
        /// </summary>
        public virtual void OnInstructionsCreate(object Source, RepGestionBase.Replication.Instructions Instrs) { }
        public virtual void OnInstructionsUpdate(object Source, object Reference, RepGestionBase.Replication.Instructions Instrs) { }
        public virtual void OnInstructionsDelete(object Source, TemplateObjet.ProgressTraitment DeletingTraitment, object Reference, RepGestionBase.Replication.Instructions Instrs) { }
        public virtual void OnInstructionsPosted(object Source, TemplateObjet.ProgressTraitment PostingTraitment, object Reference, RepGestionBase.Replication.NoReturns No) { }

        public virtual void OnPluginInserted(RecordTClassWrite Source) { }
        public virtual void OnNewInitialized(RecordTClassWrite Source, TClassWrite Data) { }
        public virtual void OnInstructionsDataLoading(RecordTClassWrite Source, TemplateObjet.ProgressTraitment LoadingTraitment, TClassWrite Data) { }
    }
}
