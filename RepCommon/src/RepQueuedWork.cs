/*
 * Base for XML-serialisable queued jobs: subclasses supply a title and a Run body.
 */
using logger;
using TemplateObjet;

using NetworkLayer.Comm;

namespace RepCommon
{
    public abstract class RepQueuedWork : SerializableXml<RepQueuedWork>
    {
        public abstract string GetWorkTitle();
        public abstract void Run(ProgressTraitment WorkingTraitment, VNWDaemon ParentDaemon);
    }
}
