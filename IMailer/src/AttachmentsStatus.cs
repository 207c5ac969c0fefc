/*
 * Shows live attachment progress for the current user, with one AttachementStatusItem per
 * attachment number docked to the top of the panel. Init loads the attachment names for the user's
 * profile into a lookup. A one-second timer then reads the shared
 * MsgReceiptBox.AttachmentStatusPoller progression on each tick, updates existing items, creates
 * missing ones with a looked-up or fallback name, and removes items whose number no longer
 * appears. Polling starts on Clear or StartPolling and stops on StopPolling or disposal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MelnoBex;
using TemplateObjet;
using DesignProgress;
using LienSGBDM;
using LoadResources;
using LienSGBDM.UIs;
using RepGestionSQL;
using RepClient.RepMessaging;

namespace IMailer
{
    public class AttachmentsStatus : VPanel
    {
        /// <summary>
        /// Items currently shown, keyed by attachment number; timer_Tick and Clear keep this map in
        /// step with Controls.
        /// </summary>
        private Dictionary<string, AttachementStatusItem> _Attachments= new Dictionary<string, AttachementStatusItem>();
        /// <summary>
        /// Maps attachment number to name; filled by Init and read only when an item is first
        /// created.
        /// </summary>
        private Dictionary<string, string> _AttachmentsNames = new Dictionary<string, string>();
        private Timer _Timer;
        private IContainer components;

        public AttachmentsStatus()
        {
            InitializeComponent();

            // A Windows Forms timer, so ticks run on the UI thread and may change Controls
            // directly; it is not started here.
            _Timer = new Timer();
            _Timer.Interval = 1000;
            _Timer.Tick += new EventHandler(timer_Tick);
        }

        public void Clear()
        {
            this._Attachments.Clear();
            Controls.Clear();

            // Clearing restarts polling if it was stopped, so the next tick rebuilds items from
            // the current progression; the name lookup is kept.
            if (!_Timer.Enabled)
                _Timer.Start();
        }

        public void Init(Traitment Source)
        {
            this._AttachmentsNames.Clear();

            StringBuilder Query = new StringBuilder();
            Query.Append("SELECT DISTINCT(pjm.no_piece_jointe), MAX(pjm.nom) FROM piece_jointe_imessage AS pjm ");
            Query.Append("LEFT JOIN imessage AS m ON (pjm.no_imessage = m.no_imessage) ");
            Query.Append("LEFT JOIN imessageprofil AS mp ON (pjm.no_imessage = mp.no_imessage) ");
            // Grouping by attachment number with MAX(nom) yields one name per attachment even when
            // several messages of this profile carry it.
            Query.AppendFormat("WHERE mp.no_profil = {0} GROUP BY pjm.no_piece_jointe", SGBDM.Replicateur.CurrentUser.No_Profil);

            SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions,
                Query.ToString());

            Reader.DatasTraitment += delegate(SQLDirectReader DirectReader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        string NoPiece = SqlDataResult.DataReader.GetString(0);
                        // If a number comes back twice, the first name seen is kept.
                        if (!this._AttachmentsNames.ContainsKey(NoPiece))
                        {
                            this._AttachmentsNames.Add(NoPiece, SqlDataResult.DataReader.GetString(1));
                        }
                    }
                };

            Reader.Execute(Source);
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // While the poller has no progression yet, nothing is shown or removed.
            PJProgression Source = MsgReceiptBox.AttachmentStatusPoller.Progression;
            if (Source == null)
                return;

            Dictionary<string, bool> Found = new Dictionary<string, bool>();
            
            // loop pour mise à jour / création
            foreach (PJProfil PJP in Source.Progressions)
            {
                // Found records each number seen in this pass; Add throws if the same number
                // appears twice in one progression list.
                Found.Add(PJP.PieceJointe.No_PieceJointe, true);
                if (this._Attachments.ContainsKey(PJP.PieceJointe.No_PieceJointe))
                {
                    this._Attachments[PJP.PieceJointe.No_PieceJointe].SetProgression(PJP);
                }
                else
                {
                    AttachementStatusItem Pjsi = null;
                    // The name is resolved only at creation, so an item created before Init's
                    // results arrive keeps the fallback label.
                    if (this._AttachmentsNames.ContainsKey(PJP.PieceJointe.No_PieceJointe))
                    {
                        Pjsi = new AttachementStatusItem(PJP,this._AttachmentsNames[PJP.PieceJointe.No_PieceJointe]);
                    }
                    else
                    {
                        Pjsi = new AttachementStatusItem(PJP, LoadPack.Translate("Nom de pièce jointe inconnu."));
                    }
                        
                    this._Attachments.Add(PJP.PieceJointe.No_PieceJointe, Pjsi);
                    Controls.Add(Pjsi);
                    Pjsi.Dock = DockStyle.Top;
                }
            }

            // Loop pour récupérer ceux qui sont à enlever
            List<string> LesErreurs = new List<string>();
            // Removals are collected first, because removing from the dictionary while enumerating
            // its keys would throw.
            foreach (string Piece in this._Attachments.Keys)
            {
                if (!Found.ContainsKey(Piece))
                {
                    LesErreurs.Add(Piece);
                }
            }

            // Loop pour enlever
            foreach (string PieceEnAttente in LesErreurs)
            {
                Controls.Remove(this._Attachments[PieceEnAttente]);
                this._Attachments.Remove(PieceEnAttente);
            }
        }

        public bool PollingRunning
        {
            get
            {
                return this._Timer.Enabled;
            }
        }

        public void StopPolling()
        {
            this._Timer.Stop();
        }

        public void StartPolling()
        {
            this._Timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The timer is stopped and disposed with the panel so that it does not keep ticking
            // afterwards.
            if (disposing && _Timer != null)
            {
                _Timer.Stop();
                _Timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
