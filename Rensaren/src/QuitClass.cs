/*
 * Handles the quit command: closes the main window, then raises EvPlugIn so subscribers learn the
 * command has run.
 */
using System;
using ObnoTor;
using System.Windows.Forms;

namespace Rensaren
{
    public class QuitClass : PlugIns.IPluggable
    {
        public event System.EventHandler EvPlugIn;
        public void RunPlug(PlugIns.PluginEntry Options, object Param)
        {
            ObnoTor.WindowsManager.Manager.MainWindow.Close();
            if (this.EvPlugIn != null)
            {
                this.EvPlugIn(this, System.EventArgs.Empty);
            }
        }
    }
}
