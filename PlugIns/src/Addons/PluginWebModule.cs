/*
 * Defines the plugin entry type that GetWebModules collects. It holds an icon name,
 * "printscreen16" by default; the second constructor chains to the first and then replaces it.
 */
using System;
using System.Drawing;


namespace PlugIns.Addons
{
    public class PluginWebModule : PluginEntry
    {
        public readonly string Icon = "printscreen16";

        public PluginWebModule(string EntryName, Type TypePlugin, params JaldaNex.CSTRights[] NeededRights)
            : base(EntryName, TypePlugin, NeededRights)
        {
        }

        public PluginWebModule(string Icon, string EntryName, Type TypePlugin, params JaldaNex.CSTRights[] NeededRights)
            : this(EntryName, TypePlugin, NeededRights)
        {
            this.Icon = Icon;
        }
    }
}
