/*
 * Edits the delivery settings of a cron task's arguments. LoadFromString deserializes the XML into
 * the arguments object, or creates a default object when deserialization yields null, and maps its
 * URL protocol onto the send-work control's method and fields. SaveToString maps the control back
 * into that same object and returns it serialized. LoadFromString must run before SaveToString,
 * because SaveToString writes into the object that LoadFromString creates.
 */
using System;
using RepGestionBase.Utilitaire.TacheCron;

using VirtualForms = ObnoTor.VirtualForms;

namespace Ralvemex
{
    /// <summary>
    /// Description résumée de ArgsRalvemexClient
    /// </summary>
    public partial class ArgsRalvemexClient : MelnoBex.VUserControl, ICronConfControl
    {
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot1;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot2;
        private evleNex.CronArgsRalvemexClient _CronArgsRalvemexClient;

        public ArgsRalvemexClient()
        {
            //
            // requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            // Passes the flag combination of the three methods that the switches in LoadFromString
            // and SaveToString map. Other methods have no branch there.
            sendWorkControl1.ConsiderOnly(SendWorkMethods.Email | SendWorkMethods.File | SendWorkMethods.FTP);
        }
        public void LoadFromString(string XML)
        {
          _CronArgsRalvemexClient = TemplateObjet.SerializableXml<evleNex.CronArgsRalvemexClient>.LoadFromXML(XML);
          if (_CronArgsRalvemexClient == null)
            _CronArgsRalvemexClient = new evleNex.CronArgsRalvemexClient();
          // Both "pftp" and "ftp" select FTP. Any other protocol, such as "http", falls through to
          // Email, and so does "email" itself.
          switch (_CronArgsRalvemexClient.URL.Protocol)
          {
            case "pftp":
            case "ftp":
              sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
              break;
            case "file":
              sendWorkControl1.SelectedMethod = SendWorkMethods.File;
              sendWorkControl1.FilePath = _CronArgsRalvemexClient.URL.Path;
              break;
            case "email":
            default:
              sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
              sendWorkControl1.EMail = _CronArgsRalvemexClient.EmailAddress;
              sendWorkControl1.Subject = _CronArgsRalvemexClient.EmailSubject;
              break;
          }
          // The URL and the compression are copied whatever the method is, so the FTP fields hold
          // the stored URL even when file or email is selected.
          sendWorkControl1.URLAddress = _CronArgsRalvemexClient.URL;
          sendWorkControl1.Compression = _CronArgsRalvemexClient.Compression;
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

         // File and Email keep the existing URL object and change only its protocol, plus the path
         // for File. For example, a path of C:\out\x is stored as C:/out/x. FTP replaces the whole
         // URL with the control's URL. A method outside these three leaves the URL as loaded.
         switch (sendWorkControl1.SelectedMethod)
         {
           case SendWorkMethods.File:
             _CronArgsRalvemexClient.URL.Protocol = "file";
             _CronArgsRalvemexClient.URL.Path = sendWorkControl1.FilePath.Replace('\\','/');
             break;
          case SendWorkMethods.FTP:
             _CronArgsRalvemexClient.URL = sendWorkControl1.URLAddress;
             break;
           case SendWorkMethods.Email:
             _CronArgsRalvemexClient.URL.Protocol = "email";
             _CronArgsRalvemexClient.EmailAddress = sendWorkControl1.EMail;
             _CronArgsRalvemexClient.EmailSubject = sendWorkControl1.Subject;
             break;
         }

          _CronArgsRalvemexClient.Compression = sendWorkControl1.Compression;
          return _CronArgsRalvemexClient.ToXml();
        }
    }
}
