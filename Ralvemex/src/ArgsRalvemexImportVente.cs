/*
 * Edits an import-sales task's cron arguments: an FTP URL plus vendor and card-type codes chosen
 * through two lookup fields. LoadFromString deserializes the XML, or creates a default object when
 * the result is null, and fills the three editors. SaveToString validates both lookups, writes the
 * values back and serializes the object, so LoadFromString must run first.
 */
using RepGestionBase.Utilitaire.TacheCron;

using VirtualForms = ObnoTor.VirtualForms;

namespace Ralvemex
{
    /// <summary>
    /// Description résumée de ArgsRalvemexgéré en import vente
    /// </summary>
    public partial class ArgsRalvemexImportVente : MelnoBex.VUserControl, ICronConfControl
    {
        private evleNex.CronArgsRalvemexImportVente _CronArgsRalvemexImportVente;

        public ArgsRalvemexImportVente()
        {
            //
            // requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }
        public void LoadFromString(string XML)
        {
            _CronArgsRalvemexImportVente = TemplateObjet.SerializableXml<evleNex.CronArgsRalvemexImportVente>.LoadFromXML(XML);
            if (_CronArgsRalvemexImportVente == null)
                _CronArgsRalvemexImportVente = new evleNex.CronArgsRalvemexImportVente();
            ftpConfigurator1.URL = _CronArgsRalvemexImportVente.URL;
            avVendeur.Choix = _CronArgsRalvemexImportVente.No_Vendeur;
            avCarte.Choix = _CronArgsRalvemexImportVente.No_Type_Carte;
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

            // Both checks run even after the first one fails, so each lookup gets validated. On
            // any failure an empty string is returned and the arguments object is left unchanged.
            bool error = false;
            if (!avVendeur.CheckMustExist(true)) error = true;
            if (!avCarte.CheckMustExist(true)) error = true;
        
            if (error)
                return "";

            _CronArgsRalvemexImportVente.URL = ftpConfigurator1.URL;
            _CronArgsRalvemexImportVente.No_Vendeur = avVendeur.Choix;
            _CronArgsRalvemexImportVente.No_Type_Carte = avCarte.Choix;
          
            return _CronArgsRalvemexImportVente.ToXml();
        }
    }
}
