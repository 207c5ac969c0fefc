/*
 * Opens the PublishCritmod form when invoked with a ListCrit parameter, then raises EvPlugIn.
 */
using System;
using PlugIns;

namespace iCatalog
{
    class PublishCritmodDirect : IPluggable
    {
        #region IPluggable Members

        public event EventHandler EvPlugIn;

        public void RunPlug(PlugIns.PluginEntry Options, object Param)
        {
            // Param is expected as an object array holding the parameter type first and the form's
            // context second.
            object[] V = (object[])Param;
            if (((PlugIns.PluginSelectList.TypeParam)V[0]) != PluginSelectList.TypeParam.ListCrit)
                return;
            ManageWebsites.PublishCritmod Frm = new ManageWebsites.PublishCritmod();
            Frm.SetContext(V[1]);
            Frm.ShowOwned();
            if (EvPlugIn != null)
                EvPlugIn(this, EventArgs.Empty);
        }

        #endregion
    }
}
