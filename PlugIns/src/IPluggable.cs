/*
 * Plugin object contract: RunPlug receives the launching entry and a parameter.
 */
using System;
using JaldaNex;
using System.Windows.Forms;


namespace PlugIns
{
    public interface IPluggable
    {
        event EventHandler EvPlugIn;

        void RunPlug(PluginEntry Options, object Param);
    }
}
