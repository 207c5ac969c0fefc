/*
 * Registers the replication service for installation as a LocalSystem, automatically started
 * service, together with an event log installer. The static constructor builds the log name once,
 * and each instance constructor first builds the three installers with fixed defaults, then
 * replaces the log name, description, display name and service name with versions that include the
 * product name.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security;

namespace RensarenRepService
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        public static string LogName;

        #region Composants et Attractivité Composants
        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;
        private System.Diagnostics.EventLogInstaller eventLogInstaller;
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Runs once, before the first instance constructor, so LogName is already set when it is
        /// read below.
        /// </summary>
        static ProjectInstaller()
        {
            LogName = LoadResources.LoadPack.StringFormat("{0} (Réplication)",LoadResources.LoadPack.ProductName);
        }

        public ProjectInstaller()
        {
            // Must come first: it creates the installers that the next lines dereference, and its
            // defaults would otherwise overwrite the product-specific values.
            InitializeComponent();

            eventLogInstaller.Log = ProjectInstaller.LogName;
            this.serviceInstaller.Description = LoadResources.LoadPack.StringFormat("Ce service assure la transmission des données de l'application {0} à travers le réseau et assure ainsi la distribution des informations en temps données à chaud.", LoadResources.LoadPack.ProductName);
            this.serviceInstaller.DisplayName = LoadResources.LoadPack.StringFormat("Service de réplication {0}", LoadResources.LoadPack.ProductName);
            // The service name and the display name get the same formatted text.
            this.serviceInstaller.ServiceName = LoadResources.LoadPack.StringFormat("Service de réplication {0}", LoadResources.LoadPack.ProductName);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }


        #region Initialization
        /// <summary>
        /// Méthode générée par la wizard de VS.NET.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
            this.eventLogInstaller = new System.Diagnostics.EventLogInstaller();
            // 
            // serviceProcessInstaller
            // 
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            // 
            // serviceInstaller
            // 
            this.serviceInstaller.Description = "Ce service assure la transmission des données de l\'application à travers le rése" +
                "au et assure ainsi la distribution des informations en temps données à chaud.";
            this.serviceInstaller.DisplayName = "Service de réplication";
            this.serviceInstaller.ServiceName = "Service de réplication";
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // eventLogInstaller
            // 
            this.eventLogInstaller.CategoryCount = 0;
            this.eventLogInstaller.CategoryResourceFile = null;
            this.eventLogInstaller.Log = "Rensaren";
            this.eventLogInstaller.MessageResourceFile = null;
            this.eventLogInstaller.ParameterResourceFile = null;
            this.eventLogInstaller.Source = "Service";
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller,
            this.serviceInstaller,
            this.eventLogInstaller});

        }
        #endregion
    }
}
