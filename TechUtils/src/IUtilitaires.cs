using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using RepCommon;
using RepClient;
using TemplateObjet;
using JaldaNex;
using LoadResources;

namespace TechUtils
{
    /// <summary>
    /// Base des utilitaires listés par la fenêtre principale : chaque utilitaire est un traitement
    /// (annulable via CancelCheck), lancé avec la configuration du service (repdconf.xml) et
    /// travaillant sur sa base SQL.
    /// </summary>
    public abstract class IUtilitaires : ProgressTraitment
    {
        /// <summary>
        /// Catégories d'affichage du journal de la fenêtre principale.
        /// </summary>
        public enum LogType
        {
            /// <summary>Début ou fin d'un utilitaire</summary>
            Titre,
            /// <summary>Étape en cours</summary>
            Step,
            /// <summary>Détail ou erreur non bloquante</summary>
            Infos
        }

        private RepConfig _Configuration;
        private IDbConnection _SqlConnection;
        private InfoTables _Schema;

        /// <summary>Fenêtre qui affiche la progression et le journal</summary>
        public MainForm ParentForm;

        /// <summary>Licence du service, pour le NUR ; null quand elle n'est pas connue</summary>
        public JaldaNexKeeper LicenceEnvironment;

        /// <summary>Configuration du service (repdconf.xml)</summary>
        public RepConfig Configuration
        {
            get { return _Configuration; }
            set { _Configuration = value; }
        }

        /// <summary>Connexion ouverte par SqlConnexion, null sinon</summary>
        protected IDbConnection SqlConnection
        {
            get { return _SqlConnection; }
        }

        /// <summary>Schéma lu par SqlConnexion(true)</summary>
        protected InfoTables Schema
        {
            get { return _Schema; }
        }

        /// <summary>
        /// Traitement de l'utilitaire, exécuté hors du thread de la fenêtre.
        /// </summary>
        public abstract void Run(ProgressTraitment Traitment);

        /// <summary>
        /// Fenêtre de saisie des paramètres à montrer avant le lancement, null s'il n'y en a pas.
        /// Une exception empêche le lancement.
        /// </summary>
        public virtual Form OnUserInterfaceLaunch()
        {
            return null;
        }

        /// <summary>
        /// Appelé quand la saisie a été validée ; retourne le titre du lancement pour le journal.
        /// </summary>
        public virtual string OnUserInterfaceLaunched(Form InterfaceUtilisateur)
        {
            return ToString();
        }

        /// <summary>
        /// Refuse de continuer quand le service de réplication répond sur son port d'écoute : les
        /// utilitaires travaillent sur sa base et il ne doit pas y écrire en même temps.
        /// </summary>
        protected void AssureRepIsNotOnline(ProgressTraitment Traitment)
        {
            Traitment.CancelCheck();
            IPAddress Adresse = IPAddress.Loopback;
            foreach (IPAddress Ecoute in Configuration.GetListenAdresses())
                if (!Ecoute.Equals(IPAddress.Any) && !Ecoute.Equals(IPAddress.IPv6Any))
                {
                    Adresse = Ecoute;
                    break;
                }
            Boolean EnLigne = false;
            using (TcpClient Client = new TcpClient(Adresse.AddressFamily))
            {
                try
                {
                    IAsyncResult Connexion = Client.BeginConnect(Adresse, Configuration.ListenPort, null, null);
                    EnLigne = Connexion.AsyncWaitHandle.WaitOne(2000) && Client.Connected;
                }
                catch (SocketException) { }
            }
            if (EnLigne)
                throw new Exception(LoadPack.StringFormat("Le service de réplication {0} est en ligne : arrêtez-le avant de lancer cet utilitaire !", Configuration.ToString()));
        }

        /// <summary>
        /// Ouvre la connexion à la base du service (SQLServerURL) et, si demandé, en lit le schéma.
        /// </summary>
        protected void SqlConnexion(bool ChargerSchema)
        {
            _SqlConnection = StringSQL.CreateConnection(Configuration.SQLServerURL);
            _SqlConnection.Open();
            if (ChargerSchema)
                _Schema = InfoTables.GetShema(_SqlConnection);
        }

        protected void SqlDeconnexion()
        {
            if (_SqlConnection != null)
            {
                _SqlConnection.Close();
                _SqlConnection = null;
            }
        }

        protected IDbCommand CreateQuery(string Requete)
        {
            IDbCommand Cmd = _SqlConnection.CreateCommand();
            Cmd.CommandText = Requete;
            return Cmd;
        }

        protected void Log(string Message, LogType Type)
        {
            if (ParentForm != null)
                ParentForm.AddLog(Message, Type);
        }
    }
}
