/*
 * Edits the FTP address of an import task's cron arguments. LoadFromString deserializes the XML,
 * falls back to a new default object when the result is null, and shows its URL in the FTP
 * configurator. SaveToString copies the configurator's URL back and returns the object serialized
 * as XML, so LoadFromString must run first.
 */
using RepGestionBase.Utilitaire.TacheCron;

using VirtualForms = ObnoTor.VirtualForms;

namespace Ralvemex
{
    /// <summary>
    /// Description résumée de ArgsRalvemexImport
    /// </summary>
    public partial class ArgsRalvemexImport : MelnoBex.VUserControl, ICronConfControl
    {
        private evleNex.CronArgsRalvemexImport _CronArgsRalvemexImport;

        public ArgsRalvemexImport()
        {
            //
            // requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }
        public void LoadFromString(string XML)
        {
          _CronArgsRalvemexImport = TemplateObjet.SerializableXml<evleNex.CronArgsRalvemexImport>.LoadFromXML(XML);
          if (_CronArgsRalvemexImport == null)
            _CronArgsRalvemexImport = new evleNex.CronArgsRalvemexImport();
          ftpConfigurator1.URL = _CronArgsRalvemexImport.URL;
        }

        public void PostData(string NoProfil)
        {
         
        }

        public string SaveToString()
        {
          if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
          _VCtrlHotSpot1 = null;
          if (_VCtrlHotSpot2 != null) _VCtrlHotSpot2.Close();
          _VCtrlHotSpot2 = null;
 
          // Only the URL comes from the form. Every other field of the loaded object is serialized
          // as it was loaded.
          _CronArgsRalvemexImport.URL = ftpConfigurator1.URL;
          
          return _CronArgsRalvemexImport.ToXml();
        }
    }
}
