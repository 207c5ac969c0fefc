/*
 * Defines the data-operation message kinds and an interface method that takes one of them with a
 * progress object, a source and a context.
 */
using TemplateObjet;

namespace PlugIns.Addons
{
    public enum PluginMessage
    {
        DataCreate, DataSave, DataLoad, DataDelete, DataShow, DataSaved
    }
    public interface IPluginSupportMessage
    {
        object GetPluginParentMessage(ProgressTraitment Traitment, object Source, PluginMessage Message, object Context);
    }

    
}
