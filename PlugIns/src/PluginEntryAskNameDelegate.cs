/*
 * Delegate through which an entry's title comes back as an out parameter.
 */
using System.Windows.Forms;
using System.Resources;

using JaldaNex;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using LoadResources;


namespace PlugIns
{
    public delegate void PluginEntryAskNameDelegate(PluginEntry Source, out string Title);
}
