/*
 * Load runs _Charger, which fills the list box from the database and then calls _Afficher to sync
 * the editor with the selection. A selection change goes back through _Afficher, which also
 * decides what the user may edit. Save and delete hand a GestionBase instruction to _Ecrire, which
 * sends it in the background and reloads everything only when the server answers OK. An empty
 * selection means "new list", so Enregistrer adds rather than updates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DesignProgress;
using JaldaNex;
using LienSGBDM;
using LoadResources;
using MelnoBex;
using RepGestionBase.Replication;
using TemplateObjet;

namespace IMailer
{
    /// <summary>
    /// The user's distribution lists (written for the gap; the mailbox opens it from its
    /// "Listes de diffusion" button): the lists of the user and the shared ones, each a name and
    /// the profiles it reaches (names separated by ";", as the compose window reads them). New,
    /// changed and removed lists are written through the server with the instructions of 017
    /// (GestionBase Add/Update/Delete.ListeDiffusion); only the user's own lists can be changed,
    /// and sharing a list needs the right CreerListeDiffusionPublique.
    /// </summary>
    public class GestionListesDiffusion : ObnoTor.VForm
    {
        /// <summary>
        /// One row of listediffusion; ToString returns Libelle so the list box shows names.
        /// </summary>
        private class Liste
        {
            public string No;
            public string Libelle;
            public string Destinataires;
            public bool Partagee;
            /// <summary>
            /// Profile that owns the list, compared with the current user to decide whether it can
            /// be edited.
            /// </summary>
            public string NoProfil;
            public override string ToString() { return Libelle; }
        }

        private System.ComponentModel.IContainer components = null;
        private VListBox vListBoxListes;
        private VLabel vLabelLibelle;
        private VTextBox vTextBoxLibelle;
        private VLabel vLabelDestinataires;
        private VTextBox vTextBoxDestinataires;
        private VCheckBox vCheckBoxPartagee;
        private VButton vButtonNouvelle;
        private VButton vButtonEnregistrer;
        private VButton vButtonSupprimer;
        private VButton vButtonFermer;

        public GestionListesDiffusion()
        {
            InitializeComponent();
            Load += delegate(object sender, EventArgs e) { _Charger(); };
        }

        /// <summary>
        /// Null when nothing is selected, which the form treats as a list being created.
        /// </summary>
        private Liste _Selection { get { return vListBoxListes.SelectedItem as Liste; } }

        /// <summary>
        /// Reads the current user's lists plus every shared one outside quarantine, ordered by
        /// name. Clearing Items also drops the selection, so after a reload the editor is blank.
        /// </summary>
        private void _Charger()
        {
            vListBoxListes.Items.Clear();
            string Moi = SGBDM.Replicateur.CurrentUser.No_Profil;
            // The pooled connection is handed back with Delock in the finally block even when the
            // query throws.
            IDbConnection Conn = SGBDM.ListeConnexions.GetConnection(null);
            try
            {
                IDbCommand Cmd = Conn.CreateCommand();
                Cmd.CommandText = "SELECT no_listediffusion, libelle, destinataires, shared, no_profil FROM listediffusion WHERE quarantaine = 0 AND (no_profil = @moi OR shared) ORDER BY libelle";
                IDbDataParameter P = Cmd.CreateParameter();
                P.ParameterName = "moi";
                P.Value = Moi;
                Cmd.Parameters.Add(P);
                using (IDataReader R = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    while (R.Read())
                        vListBoxListes.Items.Add(new Liste { No = R.GetString(0), Libelle = R.GetString(1), Destinataires = R.GetString(2) ?? "", Partagee = R.GetBoolean(3), NoProfil = R.GetString(4) });
            }
            finally
            {
                SGBDM.ListeConnexions.Delock(Conn);
            }
            // No item is selected at this point, so this shows an empty editor in new-list mode.
            _Afficher();
        }

        private void _Afficher()
        {
            Liste L = _Selection;
            vTextBoxLibelle.Text = L == null ? "" : L.Libelle;
            vTextBoxDestinataires.Text = L == null ? "" : L.Destinataires;
            vCheckBoxPartagee.Checked = L != null && L.Partagee;
            // True for a new list or one the current user owns; a shared list of another profile
            // gets read-only fields, and its save and delete buttons are disabled.
            bool Modifiable = L == null || L.NoProfil == SGBDM.Replicateur.CurrentUser.No_Profil;
            vTextBoxLibelle.ReadOnly = vTextBoxDestinataires.ReadOnly = !Modifiable;
            vButtonEnregistrer.Enabled = Modifiable;
            vButtonSupprimer.Enabled = L != null && Modifiable;
            // Sharing needs both ownership and the right; null CurrentRights disables the box.
            vCheckBoxPartagee.Enabled = Modifiable && SGBDM.Replicateur.CurrentRights != null
                && SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.CreerListeDiffusionPublique);
        }

        /// <summary>Sends Ecriture through the server, then reads the lists again.</summary>
        private void _Ecrire(string Titre, Instruction Ecriture)
        {
            // The write runs as a Traitment started by BeginExecute, not on the form's own call
            // stack.
            Traitment Envoi = new Traitment(Titre);
            Envoi.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                RepClient.RepMessage Reponse = SGBDM.SendToReplicateur(Source, Ecriture);
                // Throwing makes the failure reach TraitmentComplete as Error, so the lists are
                // not reloaded.
                if (Reponse.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepGestionBase.RepException(Reponse);
            };
            Envoi.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                // Reloading only on success keeps the user's unsaved text in the editor after a
                // failed write.
                if (Error == null)
                    _Charger();
            };
            Envoi.BeginExecute(this);
        }

        private void vListBoxListes_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Afficher();
        }

        private void vButtonNouvelle_Click(object sender, EventArgs e)
        {
            // With no selection, the next Enregistrer creates a new list instead of updating one.
            vListBoxListes.ClearSelected();
            _Afficher();
            vTextBoxLibelle.Focus();
        }

        private void vButtonEnregistrer_Click(object sender, EventArgs e)
        {
            Liste L = _Selection;
            // A null selection means create; otherwise the selected list's No identifies the row
            // to update.
            if (L == null)
                _Ecrire(LoadPack.Translate("Création de la liste de diffusion"),
                    GestionBase.Add.ListeDiffusion(vTextBoxLibelle.Text.Trim(), vTextBoxDestinataires.Text.Trim(), vCheckBoxPartagee.Checked));
            else
                _Ecrire(LoadPack.Translate("Modification de la liste de diffusion"),
                    GestionBase.Update.ListeDiffusion(vTextBoxLibelle.Text.Trim(), vTextBoxDestinataires.Text.Trim(), vCheckBoxPartagee.Checked, L.No));
        }

        private void vButtonSupprimer_Click(object sender, EventArgs e)
        {
            Liste L = _Selection;
            // Nothing is sent when no list is selected.
            if (L != null)
                _Ecrire(LoadPack.Translate("Suppression de la liste de diffusion"), GestionBase.Delete.ListeDiffusion(L.No, "1"));
        }

        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit Dispose, then lets the base form
            // release its controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vListBoxListes = new VListBox();
            this.vLabelLibelle = new VLabel();
            this.vTextBoxLibelle = new VTextBox();
            this.vLabelDestinataires = new VLabel();
            this.vTextBoxDestinataires = new VTextBox();
            this.vCheckBoxPartagee = new VCheckBox();
            this.vButtonNouvelle = new VButton();
            this.vButtonEnregistrer = new VButton();
            this.vButtonSupprimer = new VButton();
            this.vButtonFermer = new VButton();
            this.SuspendLayout();
            // 
            // vListBoxListes
            // 
            this.vListBoxListes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.vListBoxListes.Location = new System.Drawing.Point(8, 8);
            this.vListBoxListes.Name = "vListBoxListes";
            this.vListBoxListes.Size = new System.Drawing.Size(160, 212);
            this.vListBoxListes.TabIndex = 0;
            this.vListBoxListes.SelectedIndexChanged += new EventHandler(this.vListBoxListes_SelectedIndexChanged);
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.Location = new System.Drawing.Point(176, 8);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(200, 16);
            this.vLabelLibelle.Text = "&Nom de la liste :";
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(176, 26);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(248, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            // 
            // vLabelDestinataires
            // 
            this.vLabelDestinataires.Location = new System.Drawing.Point(176, 54);
            this.vLabelDestinataires.Name = "vLabelDestinataires";
            this.vLabelDestinataires.Size = new System.Drawing.Size(248, 16);
            this.vLabelDestinataires.Text = "&Destinataires (séparés par des points-virgules) :";
            // 
            // vTextBoxDestinataires
            // 
            this.vTextBoxDestinataires.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBoxDestinataires.Location = new System.Drawing.Point(176, 72);
            this.vTextBoxDestinataires.Multiline = true;
            this.vTextBoxDestinataires.Name = "vTextBoxDestinataires";
            this.vTextBoxDestinataires.Size = new System.Drawing.Size(248, 120);
            this.vTextBoxDestinataires.TabIndex = 2;
            // 
            // vCheckBoxPartagee
            // 
            this.vCheckBoxPartagee.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vCheckBoxPartagee.Location = new System.Drawing.Point(176, 198);
            this.vCheckBoxPartagee.Name = "vCheckBoxPartagee";
            this.vCheckBoxPartagee.Size = new System.Drawing.Size(248, 20);
            this.vCheckBoxPartagee.TabIndex = 3;
            this.vCheckBoxPartagee.Text = "Liste &partagée avec tous les utilisateurs";
            // 
            // vButtonNouvelle
            // 
            this.vButtonNouvelle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vButtonNouvelle.Location = new System.Drawing.Point(8, 228);
            this.vButtonNouvelle.Name = "vButtonNouvelle";
            this.vButtonNouvelle.Size = new System.Drawing.Size(80, 24);
            this.vButtonNouvelle.TabIndex = 4;
            this.vButtonNouvelle.Text = "N&ouvelle";
            this.vButtonNouvelle.Click += new EventHandler(this.vButtonNouvelle_Click);
            // 
            // vButtonEnregistrer
            // 
            this.vButtonEnregistrer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonEnregistrer.Location = new System.Drawing.Point(176, 228);
            this.vButtonEnregistrer.Name = "vButtonEnregistrer";
            this.vButtonEnregistrer.Size = new System.Drawing.Size(80, 24);
            this.vButtonEnregistrer.TabIndex = 5;
            this.vButtonEnregistrer.Text = "&Enregistrer";
            this.vButtonEnregistrer.Click += new EventHandler(this.vButtonEnregistrer_Click);
            // 
            // vButtonSupprimer
            // 
            this.vButtonSupprimer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonSupprimer.Location = new System.Drawing.Point(260, 228);
            this.vButtonSupprimer.Name = "vButtonSupprimer";
            this.vButtonSupprimer.Size = new System.Drawing.Size(80, 24);
            this.vButtonSupprimer.TabIndex = 6;
            this.vButtonSupprimer.Text = "&Supprimer";
            this.vButtonSupprimer.Click += new EventHandler(this.vButtonSupprimer_Click);
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonFermer.Location = new System.Drawing.Point(344, 228);
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(80, 24);
            this.vButtonFermer.TabIndex = 7;
            this.vButtonFermer.Text = "&Fermer";
            this.vButtonFermer.Click += new EventHandler(this.vButtonFermer_Click);
            // 
            // GestionListesDiffusion
            // 
            this.ClientSize = new System.Drawing.Size(432, 260);
            this.Controls.Add(this.vListBoxListes);
            this.Controls.Add(this.vLabelLibelle);
            this.Controls.Add(this.vTextBoxLibelle);
            this.Controls.Add(this.vLabelDestinataires);
            this.Controls.Add(this.vTextBoxDestinataires);
            this.Controls.Add(this.vCheckBoxPartagee);
            this.Controls.Add(this.vButtonNouvelle);
            this.Controls.Add(this.vButtonEnregistrer);
            this.Controls.Add(this.vButtonSupprimer);
            this.Controls.Add(this.vButtonFermer);
            this.Name = "GestionListesDiffusion";
            this.Text = "Listes de diffusion";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
