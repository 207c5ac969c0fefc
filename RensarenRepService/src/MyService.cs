using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

using logger;
using RepClients.Utilitaires;
using RepDaemon;
using NetworkLayer.Comm;
using LoadResources;


namespace RensarenRepService
{
    public class MyService : ServiceBase
    {
        public ServiceController serviceController;
        private Container components = null;
        #region principal
        private static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new MyService() };

            ServiceBase.Run(ServicesToRun);
        }
        #endregion

        #region Composants et attributs du service
        /// <summary>
        /// Trace permettant de retenir si le service doit continuer à se notifier ou non.
        /// </summary>
        private Boolean _KeepServiceResponding = true;
        /// <summary>
        /// Farm des services acceptant des connexions de type Rep.
        /// </summary>
        RepServicesFarm _ServicesFarm;
        /// <summary>
        /// Permet de savoir si le service est en train de s'arreter.
        /// </summary>
        volatile Boolean _CurrentlyStopping;
        #endregion

        #region Initialisations
        /// <summary>
        /// Fonction appellée par le constructeur qui construit les membres de l'objet.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // ServiceBase pour le service
            //
            this.serviceController = new System.ServiceProcess.ServiceController();
            // Mono's ServiceController (mono-service) cannot close its unset handle and throws.
            try { this.serviceController.ServiceName = "PolaREP"; } catch (NotImplementedException) { }

            this.CanShutdown = true;

            this.ServiceName = UpdateParams.SERVICE_NAME;              //Nom du service à demarrer
        }
        #endregion

        #region Contructeur et destructeur
        /// <summary>
        ///  constructeur du service
        /// </summary>
        public MyService()
        {
            InitializeComponent();
            this.ServiceName = UpdateParams.SERVICE_NAME;   
        }

        /// <summary>
        /// destructeur du service
        /// </summary>
        ~MyService()
        {
            
        }
        #endregion

        #region Sur libération
        /// <summary>
        /// Exécution du ménage à la libération du service.
        /// </summary>
        /// <param name="disposing">true si l'on veut libérer les ressources managées, false pour les ressources non managées.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Sur démarrage
        /// <summary>
        /// Qu'est-ce que l'on fait au démarrage ? 
        /// On démarre une série de processus (des RepService) qui s'occupent d'accepter les requêtes
        /// distantes et de leur répondre.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Asks the service control manager for 1000*300 = 300000 ms (5 minutes) more before
            // start-up times out.
            // Mono's ServiceBase (mono-service) has no service control manager to ask and throws.
            try { RequestAdditionalTime(1000*300); } catch (NotImplementedException) { }
            // A start after a stop prepares and runs the farm again.
            _CurrentlyStopping = false;

            RepDaemon.RepDaemon._ExecutingMethod = UpdateParams.ExecutingMethod.Service;
            string lPathName = RepDaemon.RepDaemon._ConfPath + "repdconf.xml";
            _ServicesFarm = new RepServicesFarm(lPathName, RensarenLogs.logs);

            if (_ServicesFarm != null)
            {
                // Start-up work runs on its own thread so OnStart returns to the service control
                // manager without waiting for the daemons to initialise.
                new Thread(new ThreadStart(delegate()
                {
                    RepDaemon.RepDaemon.InitRepDaemon();
                    
                    Thread.Sleep(3000);
                    if (_CurrentlyStopping)
                        return;
                    _ServicesFarm.Prepare();

                    // Handlers are attached after Prepare and before Run, so a daemon that stops
                    // once running is reported to this service.
                    foreach (RepDaemon.RepDaemon lRepDaemon in _ServicesFarm)
                        lRepDaemon.DaemonStopped += new DaemonStdEventHandler(daemon_DaemonStopped);

                    if (_CurrentlyStopping)
                        return;
                    _ServicesFarm.Run();
                })).Start();
            }
        }


        /// <summary>
        /// When any one daemon stops, the whole service stops. The flag ensures Stop is requested
        /// only once. Later notifications return early, including any raised while OnStop shuts the
        /// farm down.
        /// </summary>
        void daemon_DaemonStopped(VNWDaemon Daemon)
        {
            if (_CurrentlyStopping)
                return;
            _CurrentlyStopping = true;

            Stop();
        }
        #endregion

        #region Sur sortie normale et sur extrême urgence
        /// <summary>
        /// Arrêt du service et des démons de réplication associés.
        /// </summary>
        protected override void OnStop()
        {
            _CurrentlyStopping = true;
            if (_ServicesFarm != null)
            {
                // Reset to true before the thread starts, so the loop runs even if an earlier stop
                // left it false.
                _KeepServiceResponding = true; // predispose for the thread.
                // While the farm's Stop blocks, this thread keeps extending the stop deadline.
                // Clearing the flag afterwards ends it.
                Thread lThread = new Thread(new ThreadStart(KeepServiceResponding));
                lThread.Start();   

                // Each daemon is told about the system's stop request before the farm is stopped.
                foreach (RepDaemon.RepDaemon lRepDaemon in _ServicesFarm)
                    lRepDaemon.Information(LoadResources.LoadPack.Translate("Arrêt du service demandé par le système."));

                _ServicesFarm.Stop();
                _KeepServiceResponding = false;
            }
        }
        
        protected void KeepServiceResponding()
        {
           // Each pass asks for 5000 ms but sleeps only 1000 ms, so the deadline stays about 4
           // seconds ahead until the flag is cleared.
           while (_KeepServiceResponding)
           {
              try { RequestAdditionalTime(5000); } catch (NotImplementedException) { }
              Thread.Sleep(1000);
           }
        }
        #endregion
    }
}
