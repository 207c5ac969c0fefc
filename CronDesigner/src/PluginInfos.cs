/*
 * Registers the CronDesigner plugin with priority 98 and no entries.
 */
using PlugIns;

namespace CronDesigner
{
    public class PluginInfos : PlugIns.Plugin
    {
        protected override int GetPriority()
        {
            return 98;
        }
        protected override string GetName()
        {
            return "CronDesigner";
        }
        protected override PluginEntry[] GetEntries()
        {
            PluginEntry[] Entries = {
            };

            return Entries;
        }
    }
}
