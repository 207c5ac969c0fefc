/*
 * Fills a compose form, either blank or from an existing MetierMsg, and on Envoyer builds a new
 * MetierMsg from the fields and the attachment list, then sends it in a Traitment. The typed
 * recipient names are turned into profile numbers only inside that Traitment, by NosProfils, which
 * reads profil and listediffusion through _Lire on one pooled connection. The quote built by the
 * answering constructor waits in _Citation and is appended after the typed body at send time. The
 * window closes only when the Traitment ends without error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DesignProgress;
using LienSGBDM;
using LoadResources;
using MelnoBex;
using piuSysteme.IMail;
using RepGestionBase.Utilitaire.IMessage;
using TemplateObjet;

namespace IMailer
{
    /// <summary>
    /// Compose window of an internal message (written for the gap, from its callers: the mailbox
    /// opens it empty for a new message, or on a loaded message to answer it, answer all or forward
    /// it; ListePJ recognises it as its parent and then lets attachments be removed). The
    /// recipients are names of profiles or of distribution lists, separated by ";". Sending writes
    /// the message through MetierMsg.Send, from the logged-in user, and closes the window.
    /// </summary>
    public class IMailCompose : ObnoTor.VForm
    {
        private System.ComponentModel.IContainer components = null;
        private VLabel vLabelDestinataires;
        private VTextBox vTextBoxDestinataires;
        private VLabel vLabelSujet;
        private VTextBox vTextBoxSujet;
        private VLabel vLabelPriorite;
        private VComboBox vComboBoxPriorite;
        private VTextBox vTextBoxMessage;
        private ListePJ listPJ;
        private VButton vButtonJoindre;
        private VButton vButtonEnvoyer;
        private VButton vButtonAnnuler;

        /// <summary>The message answered or forwarded, quoted under the text (HTML).</summary>
        private string _Citation = "";

        public IMailCompose()
        {
            InitializeComponent();
            // The items are the enum values themselves, so SelectedItem can be cast straight back
            // to IMailPriorities when sending.
            foreach (IMailPriorities Priorite in new IMailPriorities[] { IMailPriorities.High, IMailPriorities.Medium, IMailPriorities.Low })
                vComboBoxPriorite.Items.Add(Priorite);
            vComboBoxPriorite.SelectedItem = IMailPriorities.Medium;
        }

        /// <summary>
        /// Answer (to the sender; AnswerAll: also to the other recipients) or forwarding
        /// (Reexpedition: no recipient, the attachments are kept) of Message.
        /// </summary>
        public IMailCompose(MetierMsg Message, bool AnswerAll, bool Reexpedition)
            : this()
        {
            if (Reexpedition)
            {
                // A forward keeps the subject behind a translated prefix and copies every
                // attachment of the original, leaving the recipient box empty.
                vTextBoxSujet.Text = LoadPack.Translate("TR :") + " " + Message.Subject;
                foreach (MetierMsgAttachement Piece in Message.Attachments)
                    listPJ.AddPieceJointe(Piece);
            }
            else
            {
                vTextBoxSujet.Text = LoadPack.Translate("RE :") + " " + Message.Subject;
                // The sender comes first. With AnswerAll, the other recipients follow in their
                // original order, without the current user and without exact duplicates.
                List<string> Destinataires = new List<string>();
                Destinataires.Add(Message.SenderName);
                if (AnswerAll)
                {
                    // With no logged-in user Moi is empty, so no named recipient is dropped by the
                    // case-insensitive test below.
                    string Moi = SGBDM.Replicateur.CurrentUser == null ? "" : SGBDM.Replicateur.CurrentUser.Name;
                    foreach (string Nom in Message.GetDestinataires())
                        if (!string.Equals(Nom, Moi, StringComparison.OrdinalIgnoreCase) && !Destinataires.Contains(Nom))
                            Destinataires.Add(Nom);
                }
                // The spaces after ";" do no harm because NosProfils trims each piece; sender A
                // with recipients B and C gives "A; B; C".
                vTextBoxDestinataires.Text = string.Join("; ", Destinataires.ToArray());
            }
            vComboBoxPriorite.SelectedItem = Message.Priority;
            // Only the header line is HTML-encoded; the original body is already HTML and goes
            // into the blockquote as is. The date is shown in local time with the short "g"
            // pattern.
            _Citation = "<hr/><p>" + WebUtility.HtmlEncode(LoadPack.StringFormat("Message de {0} du {1} :",
                Message.SenderName, Message.DateSent.ToLocalTime().ToString("g", LoadPack.CurrentCulture))) +
                "</p><blockquote>" + Message.HTMLMessageBody + "</blockquote>";
        }

        private void vButtonJoindre_Click(object sender, EventArgs e)
        {
            OpenFileDialog Choix = new OpenFileDialog();
            Choix.Title = LoadPack.Translate("Joindre un fichier...");
            Choix.RestoreDirectory = true;
            // CheckFileExists makes the dialog refuse a missing path. The attachment is named
            // after the file name alone, without its folder.
            Choix.CheckFileExists = true;
            if (Choix.ShowDialog(this) == DialogResult.OK)
                listPJ.AddPieceJointe(MetierMsgAttachement.CreateFromFile(Choix.FileName, Path.GetFileName(Choix.FileName), false));
        }

        private void vButtonAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vButtonEnvoyer_Click(object sender, EventArgs e)
        {
            // Split keeps empty pieces and spaces, so "A;;B " gives three pieces; NosProfils skips
            // the empty one and trims the others.
            string[] Noms = vTextBoxDestinataires.Text.Split(';');
            MetierMsg Message = new MetierMsg(SGBDM.Replicateur.CurrentUser.Name, vTextBoxSujet.Text.Trim());
            if (vComboBoxPriorite.SelectedItem != null)
                Message.Priority = (IMailPriorities)vComboBoxPriorite.SelectedItem;
            // Encoding comes before the line breaks become <br/>, so the tags survive. CRLF is
            // first reduced to LF so that "a\r\nb" gives "a<br/>b" with a single break.
            Message.Append(WebUtility.HtmlEncode(vTextBoxMessage.Text).Replace("\r\n", "\n").Replace("\n", "<br/>"));
            Message.Append(_Citation);
            foreach (MetierMsgAttachement Piece in listPJ.GetAttachments())
                Message.AddAttachment(Piece);

            Traitment Envoi = new Traitment(LoadPack.Translate("Envoi du message..."));
            Envoi.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                Message.AddDestinataireNos(NosProfils(Source, Noms));
                Message.Send(new ContexteFrontEnd(Source));
            };
            Envoi.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                // On any error the window stays open with its contents, so the user can correct
                // the recipients and send again.
                if (Error == null)
                    Close();
            };
            Envoi.BeginExecute(this);
        }

        /// <summary>
        /// Profile numbers of the recipients: each name is a profile (utilisateur) or a
        /// distribution list of the user or shared (listediffusion, whose destinataires are names of
        /// profiles separated by ";"). An unknown name stops the sending.
        /// </summary>
        static string[] NosProfils(ProgressTraitment Traitment, string[] Noms)
        {
            List<string> Nos = new List<string>();
            // The one connection serves every lookup and is handed back by Delock in the finally
            // block, even when an unknown name throws.
            IDbConnection Conn = SGBDM.ListeConnexions.GetConnection(Traitment);
            try
            {
                foreach (string Saisi in Noms)
                {
                    // Lowercasing matches the LOWER(...) comparisons in the queries.
                    string Nom = Saisi.Trim().ToLower();
                    if (Nom == "")
                        continue;
                    // A profile name wins over a distribution list with the same label; lists are
                    // searched only when no active profile matches.
                    List<string> Profils = _Lire(Conn, "SELECT no_profil FROM profil WHERE LOWER(utilisateur) = @nom AND quarantaine = 0", Nom);
                    if (Profils.Count == 0)
                        foreach (string Liste in _Lire(Conn, "SELECT destinataires FROM listediffusion WHERE LOWER(libelle) = @nom AND quarantaine = 0 AND (no_profil = @moi OR shared)", Nom))
                            foreach (string Membre in Liste.Split(';'))
                                if (Membre.Trim() != "")
                                    Profils.AddRange(_Lire(Conn, "SELECT no_profil FROM profil WHERE LOWER(utilisateur) = @nom AND quarantaine = 0", Membre.Trim().ToLower()));
                    if (Profils.Count == 0)
                        throw new logger.UEG_Exception(logger.UEG_Exception.Erreurs.erreur, LoadPack.StringFormat("Destinataire inconnu : {0}", Saisi.Trim()));
                    // Nos keeps first-appearance order and drops repeats, so a person named
                    // directly and through a list is addressed once.
                    foreach (string No in Profils)
                        if (!Nos.Contains(No))
                            Nos.Add(No);
                }
            }
            finally
            {
                SGBDM.ListeConnexions.Delock(Conn);
            }
            // This is reached when every piece was empty, as with a blank box or ";;".
            if (Nos.Count == 0)
                throw new logger.UEG_Exception(logger.UEG_Exception.Erreurs.erreur, LoadPack.Translate("Aucun destinataire !"));
            return Nos.ToArray();
        }

        static List<string> _Lire(IDbConnection Conn, string Query, string Nom)
        {
            List<string> Valeurs = new List<string>();
            IDbCommand Cmd = Conn.CreateCommand();
            Cmd.CommandText = Query;
            IDbDataParameter P = Cmd.CreateParameter();
            P.ParameterName = "nom";
            P.Value = Nom;
            Cmd.Parameters.Add(P);
            // @moi is bound only for queries that use it, here the list lookup, to the current
            // user's profile number.
            if (Query.Contains("@moi"))
            {
                P = Cmd.CreateParameter();
                P.ParameterName = "moi";
                P.Value = SGBDM.Replicateur.CurrentUser.No_Profil;
                Cmd.Parameters.Add(P);
            }
            using (IDataReader R = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                while (R.Read())
                    Valeurs.Add(R.GetString(0));
            return Valeurs;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vLabelDestinataires = new VLabel();
            this.vTextBoxDestinataires = new VTextBox();
            this.vLabelSujet = new VLabel();
            this.vTextBoxSujet = new VTextBox();
            this.vLabelPriorite = new VLabel();
            this.vComboBoxPriorite = new VComboBox();
            this.vTextBoxMessage = new VTextBox();
            this.listPJ = new ListePJ();
            this.vButtonJoindre = new VButton();
            this.vButtonEnvoyer = new VButton();
            this.vButtonAnnuler = new VButton();
            this.SuspendLayout();
            // 
            // vLabelDestinataires
            // 
            this.vLabelDestinataires.Location = new System.Drawing.Point(8, 11);
            this.vLabelDestinataires.Name = "vLabelDestinataires";
            this.vLabelDestinataires.Size = new System.Drawing.Size(72, 16);
            this.vLabelDestinataires.Text = "&À :";
            // 
            // vTextBoxDestinataires
            // 
            this.vTextBoxDestinataires.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBoxDestinataires.Location = new System.Drawing.Point(80, 8);
            this.vTextBoxDestinataires.Name = "vTextBoxDestinataires";
            this.vTextBoxDestinataires.Size = new System.Drawing.Size(448, 20);
            this.vTextBoxDestinataires.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTextBoxDestinataires, "Utilisateurs ou listes de diffusion, séparés par des points-virgules");
            // 
            // vLabelSujet
            // 
            this.vLabelSujet.Location = new System.Drawing.Point(8, 37);
            this.vLabelSujet.Name = "vLabelSujet";
            this.vLabelSujet.Size = new System.Drawing.Size(72, 16);
            this.vLabelSujet.Text = "&Sujet :";
            // 
            // vTextBoxSujet
            // 
            this.vTextBoxSujet.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBoxSujet.Location = new System.Drawing.Point(80, 34);
            this.vTextBoxSujet.Name = "vTextBoxSujet";
            this.vTextBoxSujet.Size = new System.Drawing.Size(448, 20);
            this.vTextBoxSujet.TabIndex = 1;
            // 
            // vLabelPriorite
            // 
            this.vLabelPriorite.Location = new System.Drawing.Point(8, 63);
            this.vLabelPriorite.Name = "vLabelPriorite";
            this.vLabelPriorite.Size = new System.Drawing.Size(72, 16);
            this.vLabelPriorite.Text = "&Priorité :";
            // 
            // vComboBoxPriorite
            // 
            this.vComboBoxPriorite.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vComboBoxPriorite.Location = new System.Drawing.Point(80, 60);
            this.vComboBoxPriorite.Name = "vComboBoxPriorite";
            this.vComboBoxPriorite.Size = new System.Drawing.Size(120, 21);
            this.vComboBoxPriorite.TabIndex = 2;
            // 
            // vTextBoxMessage
            // 
            this.vTextBoxMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBoxMessage.Location = new System.Drawing.Point(8, 88);
            this.vTextBoxMessage.Multiline = true;
            this.vTextBoxMessage.Name = "vTextBoxMessage";
            this.vTextBoxMessage.ScrollBars = ScrollBars.Vertical;
            this.vTextBoxMessage.Size = new System.Drawing.Size(520, 220);
            this.vTextBoxMessage.TabIndex = 3;
            // 
            // listPJ
            // 
            this.listPJ.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listPJ.Location = new System.Drawing.Point(8, 314);
            this.listPJ.Name = "listPJ";
            this.listPJ.Size = new System.Drawing.Size(520, 63);
            this.listPJ.TabIndex = 4;
            // 
            // vButtonJoindre
            // 
            this.vButtonJoindre.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vButtonJoindre.ImageFromIconPack = "Attachment16";
            this.vButtonJoindre.Location = new System.Drawing.Point(8, 384);
            this.vButtonJoindre.Name = "vButtonJoindre";
            this.vButtonJoindre.Size = new System.Drawing.Size(120, 24);
            this.vButtonJoindre.TabIndex = 5;
            this.vButtonJoindre.Text = "&Joindre un fichier...";
            this.vButtonJoindre.Click += new EventHandler(this.vButtonJoindre_Click);
            // 
            // vButtonEnvoyer
            // 
            this.vButtonEnvoyer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonEnvoyer.ImageFromIconPack = "sendto";
            this.vButtonEnvoyer.Location = new System.Drawing.Point(368, 384);
            this.vButtonEnvoyer.Name = "vButtonEnvoyer";
            this.vButtonEnvoyer.Size = new System.Drawing.Size(80, 24);
            this.vButtonEnvoyer.TabIndex = 6;
            this.vButtonEnvoyer.Text = "&Envoyer";
            this.vButtonEnvoyer.Click += new EventHandler(this.vButtonEnvoyer_Click);
            // 
            // vButtonAnnuler
            // 
            this.vButtonAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonAnnuler.ImageFromIconPack = "Annuler";
            this.vButtonAnnuler.Location = new System.Drawing.Point(448, 384);
            this.vButtonAnnuler.Name = "vButtonAnnuler";
            this.vButtonAnnuler.Size = new System.Drawing.Size(80, 24);
            this.vButtonAnnuler.TabIndex = 7;
            this.vButtonAnnuler.Text = "&Annuler";
            this.vButtonAnnuler.Click += new EventHandler(this.vButtonAnnuler_Click);
            // 
            // IMailCompose
            // 
            this.ClientSize = new System.Drawing.Size(536, 416);
            this.Controls.Add(this.vLabelDestinataires);
            this.Controls.Add(this.vTextBoxDestinataires);
            this.Controls.Add(this.vLabelSujet);
            this.Controls.Add(this.vTextBoxSujet);
            this.Controls.Add(this.vLabelPriorite);
            this.Controls.Add(this.vComboBoxPriorite);
            this.Controls.Add(this.vTextBoxMessage);
            this.Controls.Add(this.listPJ);
            this.Controls.Add(this.vButtonJoindre);
            this.Controls.Add(this.vButtonEnvoyer);
            this.Controls.Add(this.vButtonAnnuler);
            this.Name = "IMailCompose";
            this.Text = "Nouveau message";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
