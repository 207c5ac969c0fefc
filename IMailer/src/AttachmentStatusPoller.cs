using System;
using System.Threading;
using LienSGBDM;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepGestionBase;
using TemplateObjet;

namespace IMailer
{
    /// <summary>
    /// Follows, for the logged-in profile, the attachments that the service is fetching (written
    /// for the gap; MsgReceiptBox keeps one, the lists of attachments read its Progression). It
    /// asks the service with CTRLCOPY, in the form ListePJ uses for "PJ COPY": "PJ STATUS
    /// no_profil" gives the PJProgression in XML, "PJ CLEAR no_profil" forgets the finished ones.
    /// TransfertDetected and NoMoreTransfertDetected are raised on the thread that called Start
    /// when transfers appear and when none remain.
    /// </summary>
    public class AttachmentStatusPoller
    {
        const int Periode = 5000;

        private System.Threading.Timer _Timer;
        private SynchronizationContext _Contexte;
        private bool _Transferts = false;

        /// <summary>The last progression read; null until the service gave one.</summary>
        public PJProgression Progression;

        public event EventHandler TransfertDetected;
        public event EventHandler NoMoreTransfertDetected;

        public void Start()
        {
            _Contexte = SynchronizationContext.Current;
            if (_Timer == null)
                _Timer = new System.Threading.Timer(delegate { Flush(); }, null, 0, Periode);
        }

        /// <summary>Stops asking the service.</summary>
        public void Clean()
        {
            if (_Timer != null)
                _Timer.Dispose();
            _Timer = null;
        }

        /// <summary>Reads the progression now.</summary>
        public void Flush()
        {
            RepMessage Reponse;
            try
            {
                Reponse = _Envoi(null, "STATUS");
            }
            catch (Exception)
            {
                return;
            }
            if (Reponse.AnswerCode != RepProtocol.OK)
                return;
            Progression = PJProgression.LoadFromXML(Reponse.StrErr);
            bool Transferts = Progression.Progressions != null && Progression.Progressions.Length > 0;
            if (Transferts != _Transferts)
            {
                _Transferts = Transferts;
                _Lever(Transferts ? TransfertDetected : NoMoreTransfertDetected);
            }
        }

        public void ClearCompletedAttachments(DesignProgress.Traitment Source)
        {
            RepMessage Reponse = _Envoi(Source, "CLEAR");
            if (Reponse.AnswerCode != RepProtocol.OK)
                throw new RepException(Reponse);
            Flush();
        }

        private RepMessage _Envoi(ProgressTraitment Traitment, string Commande)
        {
            RepConnectedUser Utilisateur = SGBDM.Replicateur.CurrentUser;
            if (Utilisateur == null)
                throw new InvalidOperationException();
            return SGBDM.Replicateur.Send(Traitment, VNWPacket.BuildQuery("CTRLCOPY", "PJ " + Commande + " " + Utilisateur.No_Profil));
        }

        private void _Lever(EventHandler Evenement)
        {
            if (Evenement == null)
                return;
            if (_Contexte != null)
                _Contexte.Post(delegate { Evenement(this, EventArgs.Empty); }, null);
            else
                Evenement(this, EventArgs.Empty);
        }
    }
}
