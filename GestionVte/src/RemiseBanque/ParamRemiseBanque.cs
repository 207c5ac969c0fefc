/*
 * Shows bank deposit headers in a browse, each joined to the name of its bank account, and adds
 * cancel and print actions to the standard managing buttons. Creating a deposit opens a separate
 * entry window instead of the browse's own form. Cancelling runs as a progress treatment that
 * reads the deposit's detail line numbers and then sends one batch to the replicator. The list is
 * rebuilt when the entry window hands back control, or when a cancel completes without error.
 * Printing builds one report from the selected deposits and previews it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using MelnoBex;
using Browse;
using Listes;
using ObnoTor;
using Templates;
using JaldaNex;
using LienSGBDM;
using RepGestionSQL; 
using RepGestionBase;
using System.Data.SqlClient;
using LoadResources;
using System.Windows.Forms;
using RepGestionBase.Replication;
using RepClient;
using GestionBase;
using System.ComponentModel;
using ParamXml;
using EditionsSpec.RemisesBanque;
using VReport;

namespace GestionVte.RemiseBanque
{
    /// <summary>
    /// Window listing bank deposits (entremisebanque joined to its bank account), with cancel and
    /// print actions added to the standard managing buttons.
    /// </summary>
    public class ParamRemiseBanque : ManagingWindow
    {
        #region Composite vision
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        public ParamRemiseBanque()
        {
            InitializeComponent();
        }

        #region Composite vision traduction

        /// <summary>
        /// Because the browse query uses a LEFT JOIN, deposits with no matching bank account still
        /// appear, with an empty account column. The columns are added to the browse in the order
        /// label, date, code, account, not in their declaration order. The four browse events are
        /// wired here, so the handlers below take effect only after this method has run.
        /// </summary>
        private void InitializeComponent()
        {
            bLibelle = new BrowseColumnHeader();
            bCodeRemise = new BrowseColumnHeader();
            bDate = new BrowseColumnHeader();
            bCompte = new BrowseColumnHeader();
            vButton1 = new VButton();
            vButtonTemplateEdition = new MelnoBex.Templates.VButtonTemplate();
            ((System.ComponentModel.ISupportInitialize)(vPictureBox)).BeginInit();
            vTabControl.SuspendLayout();
            vTabPageMain.SuspendLayout();
            SuspendLayout();
            // 
            // vSeparator1
            // 
            vSeparator1.Size = new System.Drawing.Size(596, 16);
            vToolTip.SetToolTip(vSeparator1, "");
            // 
            // vSeparator2
            // 
            vSeparator2.Size = new System.Drawing.Size(652, 16);
            vToolTip.SetToolTip(vSeparator2, "");
            // 
            // vLabelTxt
            // 
            vLabelTxt.Size = new System.Drawing.Size(588, 40);
            vLabelTxt.Text = "Gérez ici la liste de vos remises en banques.";
            vToolTip.SetToolTip(vLabelTxt, "");
            // 
            // vButtonClose
            // 
            vButtonClose.Location = new System.Drawing.Point(580, 256);
            vToolTip.SetToolTip(vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            vButtonSelect.Location = new System.Drawing.Point(483, 256);
            vToolTip.SetToolTip(vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            vToolTip.SetToolTip(vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            vToolTip.SetToolTip(vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            vToolTip.SetToolTip(vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            vPictureBox.ImageFromIconPack = "paramSociete";
            vToolTip.SetToolTip(vPictureBox, "");
            // 
            // vTabControl
            // 
            vTabControl.Size = new System.Drawing.Size(652, 184);
            vToolTip.SetToolTip(vTabControl, "");
            // 
            // vTabPageMain
            // 
            vTabPageMain.Size = new System.Drawing.Size(644, 158);
            vToolTip.SetToolTip(vTabPageMain, "");
            // 
            // browse
            // 
            browse.Columns.AddRange(new BColumnHeader[] {
            bLibelle,
            bDate,
            bCodeRemise,
            bCompte});
            browse.SauveIcone = true;
            browse.Size = new System.Drawing.Size(644, 158);
            browse.SqlAddTable = "entremisebanque AS e LEFT JOIN comptebanque AS c ON (c.no_comptebanque = e.no_com" +
                "ptebanque)";
            browse.SqlChampDeReference = "e.no_entremisebanque";
            browse.TailleHeader = 20;
            browse.Tailleligne = 18;
            browse.TailleSupHeader = 20;
            vToolTip.SetToolTip(browse, "");
            browse.TypeFormSaisie = "GestionVte.RemiseBanque.ParamRemiseBanqueModif, GestionVte";
            browse.EvGestionBouton += new EventHandler(browse_EvGestionBouton);
            browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(browse_SelectedIndexChanged);
            browse.EventCreation += new EventData(browse_EventCreation);
            browse.ApresConstructionListe += new EventBrowse(browse_ApresConstructionListe);
            // 
            // bLibelle
            // 
            bLibelle.ChampSQL = "e.libelle";
            bLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            bLibelle.ColForeColor = System.Drawing.Color.Black;
            bLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            bLibelle.IconPackImg = null;
            bLibelle.ImageIndex = 0;
            bLibelle.ListView = browse;
            bLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bLibelle.Text = "Libellés";
            bLibelle.Width = 180;
            // 
            // bCodeRemise
            // 
            bCodeRemise.ChampSQL = "e.code_remise";
            bCodeRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            bCodeRemise.ColForeColor = System.Drawing.Color.Black;
            bCodeRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bCodeRemise.ForeColor = System.Drawing.SystemColors.ControlText;
            bCodeRemise.IconPackImg = null;
            bCodeRemise.ListView = browse;
            bCodeRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bCodeRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bCodeRemise.Text = "Codes remises";
            bCodeRemise.Width = 120;
            // 
            // bDate
            // 
            bDate.AutoTotal = true;
            bDate.ChampSQL = "e.date";
            bDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            bDate.ColForeColor = System.Drawing.Color.Black;
            bDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bDate.ForeColor = System.Drawing.SystemColors.ControlText;
            bDate.FormatChamp = ColumnCasing.Date;
            bDate.IconPackImg = null;
            bDate.ListView = browse;
            bDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bDate.Text = "Dates";
            bDate.Width = 100;
            // 
            // bCompte
            // 
            bCompte.ChampSQL = "c.nom";
            bCompte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            bCompte.ColForeColor = System.Drawing.Color.Black;
            bCompte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bCompte.ForeColor = System.Drawing.SystemColors.ControlText;
            bCompte.IconPackImg = null;
            bCompte.ListView = browse;
            bCompte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bCompte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bCompte.Text = "Comptes";
            bCompte.Width = 90;
            // 
            // vButton1
            // 
            vButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            vButton1.IconSize = 32;
            vButton1.ImageAlign = ContentAlignment.MiddleLeft;
            vButton1.ImageFromIconPack = "Annuler";
            vButton1.Location = new Point(257, 249);
            vButton1.MultiLineLabel = true;
            vButton1.Name = "vButton1";
            vButton1.Size = new Size(75, 23);
            vButton1.TabIndex = 6010;
            vButton1.Text = "&Annuler";
            vToolTip.SetToolTip(vButton1, "Annuler la remise en banque");
            vButton1.UseVisualStyleBackColor = true;
            vButton1.Click += new EventHandler(vButton1_Click);
            // 
            // vButtonTemplateEdition
            // 
            vButtonTemplateEdition.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            vButtonTemplateEdition.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Edition;
            vButtonTemplateEdition.DialogResult = DialogResult.OK;
            vButtonTemplateEdition.Enabled = false;
            vButtonTemplateEdition.IconSize = 32;
            vButtonTemplateEdition.Image = null;
            vButtonTemplateEdition.ImageAlign = ContentAlignment.MiddleLeft;
            vButtonTemplateEdition.ImageFromIconPack = "imprimer";
            vButtonTemplateEdition.Location = new Point(338, 249);
            vButtonTemplateEdition.MultiLineLabel = true;
            vButtonTemplateEdition.Name = "vButtonTemplateEdition";
            vButtonTemplateEdition.Size = new Size(75, 23);
            vButtonTemplateEdition.TabIndex = 6011;
            vButtonTemplateEdition.Text = "&Editer";
            vToolTip.SetToolTip(vButtonTemplateEdition, "Valide les modifications et prépare l\'impression des informations");
            vButtonTemplateEdition.UseVisualStyleBackColor = true;
            vButtonTemplateEdition.Click += new EventHandler(vButtonTemplateEdition_Click);
            // 
            // ParamRemiseBanque
            // 
            ClientSize = new System.Drawing.Size(668, 291);
            Controls.Add(vButton1);
            Controls.Add(vButtonTemplateEdition);
            Intro = "Gérez ici la liste de vos remises en banques.";
            MinimumSize = new System.Drawing.Size(676, 325);
            Name = "ParamRemiseBanque";
            Picture = "paramSociete";
            Rights = ((JaldaNex.CSTRights)(((JaldaNex.CSTRights.Params_WriteListRemiseBanque)) 
            ));
            Text = "Fenêtre des remises en banques";
            vToolTip.SetToolTip(this, "");
            Controls.SetChildIndex(vButtonTemplateEdition, 0);
            Controls.SetChildIndex(vButtonSelect, 0);
            Controls.SetChildIndex(vButton1, 0);
            Controls.SetChildIndex(vSeparator2, 0);
            Controls.SetChildIndex(vButtonClose, 0);
            Controls.SetChildIndex(vButtonCreate, 0);
            Controls.SetChildIndex(vButtonModify, 0);
            Controls.SetChildIndex(vButtonDelete, 0);
            Controls.SetChildIndex(vLabelTxt, 0);
            Controls.SetChildIndex(vPictureBox, 0);
            Controls.SetChildIndex(vSeparator1, 0);
            Controls.SetChildIndex(vTabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(vPictureBox)).EndInit();
            vTabControl.ResumeLayout(false);
            vTabPageMain.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion


        private BrowseColumnHeader bLibelle;
        private BrowseColumnHeader bCodeRemise;
        private BrowseColumnHeader bDate;
        private BrowseColumnHeader bCompte;
        /// <summary>
        /// Cancel button. Its Enabled state is written by two handlers: after each list build, and
        /// by the browse's button-management event.
        /// </summary>
        private VButton vButton1;

        private void browse_EventCreation(object sender, BrowseEventDataArgs e)
        {
            // Cancels the browse's built-in creation form; deposits are entered through
            // SaisieRemiseBanque instead.
            e.Cancel = true;
            SaisieRemiseBanque srb = new SaisieRemiseBanque();
            // Rebuilds the list once the entry window hands control back, so a newly saved deposit
            // shows up.
            srb.ApresParentReactive += new EventHandler(srb_ApresParentReactive);
            srb.ShowOwned(this);
        }

        private void srb_ApresParentReactive(object sender, EventArgs e)
        {
            browse.GeneListe();
        }

        #region remise de fond de caisse
        /// <summary>
        /// The list is reloaded only when the cancellation finished without error; on failure it
        /// stays as it was.
        /// </summary>
        private void traitement_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                browse.GeneListe();
            }
        }

        /// <summary>
        /// Runs inside the progress treatment; ContextDatas holds the reference of the deposit
        /// being cancelled, passed in by BeginExecute.
        /// </summary>
        private void traitement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {


            // Single quotes are doubled so the reference cannot break out of the SQL literal; a
            // null reference becomes an empty string.
            SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, String.Format("SELECT no_remisebanque FROM remisebanque WHERE no_entremisebanque = '{0}'", ((string)((object[])Source.ContextDatas)[0] ?? "").Replace("'", "''")));
            // The handler must be attached before Execute. Otherwise ContextReturnData stays
            // unset, the cast below gives null, and Lstr.Count throws inside the treatment.
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.Execute(Source);
            // Filled by reader_DatasTraitment, which runs during Execute and so must have finished
            // before this line.
            List<string> Lstr = (List<string>)reader.ContextReturnData;

            //Suppressions sur nos bases
            Instructions ins = new Instructions();
            // The deposit header removal and the detail update are sent together in one
            // instruction batch.
            ins.Add(GestionBase.Delete.EntRemiseBanque((string)((object[])Source.ContextDatas)[0], "0"));
            // Detail lines are kept but detached from the deposit and flagged with notedit; the
            // mass update is skipped when the deposit has no lines.
            if (Lstr.Count > 0)
                ins.Add(new InstructionUpdateMasse("remisebanque", new Field[] { new Field("no_entremisebanque", "%nil%"), new Field("notedit", true) }, Lstr));
            //envoi des instructions au réplicateur
            RepMessage res = SGBDM.SendToReplicateur(Source, ins);
            // Any answer other than Code250 is raised as an exception, so TraitmentComplete gets
            // an error and skips the reload.
            if (res.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                throw new RepGestionBase.RepException(res);

        }

        /// <summary>
        /// Collects every no_remisebanque of the deposit as strings; CancelCheck lets the user stop
        /// the read between rows.
        /// </summary>
        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // A new list is created on every call, so repeated reads do not add to an earlier
            // result.
            List<string> LstrRes = new List<string>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // GetString(0) requires no_remisebanque to be a non-null character column; a NULL
                // or a numeric value would throw, and the treatment would end in error.
                LstrRes.Add(SqlDataResult.DataReader.GetString(0));
            }
            // Always set, even to an empty list, so the caller can read Count.
            Reader.ContextReturnData = LstrRes;
        }
        #endregion


        private void browse_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Cancelling needs at least one listed deposit.
            vButton1.Enabled = !(browse.Items.Count == 0);
        }

        /// <summary>
        /// SelectValide is checked first and &amp;&amp; short-circuits, so the confirmation box
        /// appears only when a row is selected.
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            // No is the default button, so pressing Enter does not cancel a deposit.
            if (browse.SelectValide() && MessageBox.Show(this, LoadPack.Translate("Voulez-vous réellement annuler cette remise en banque"), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // A fresh treatment is built on each click, so its handlers are attached once and
                // are not stacked by earlier cancels.
                DesignProgress.Traitment s = new DesignProgress.Traitment();
                s.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(traitement_TraitmentProc);
                s.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(traitement_TraitmentComplete);
                // The selected row's reference becomes the treatment's ContextDatas.
                s.BeginExecute(this, browse.ChampDeReference);
            }
        }

        void browse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Printing is offered only while a row is selected.
            if (browse.SelectValide())
            {
                vButtonTemplateEdition.Enabled = true;
            }
            else
            {
                vButtonTemplateEdition.Enabled = false;
            }
        }

        /// <summary>
        /// Print button. It starts disabled and is switched on and off by the selection handler
        /// above.
        /// </summary>
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateEdition;



        private void vButtonTemplateEdition_Click(object sender, EventArgs e)
        {
            // Every selected deposit goes into the same slip report; nothing is printed when the
            // selection is empty or null.
            string[] lst = browse.GetSelectedNoInterne();
            if (lst != null && lst.Length > 0)
            {
                // The report receives the current user's parameters, the front-end session filter
                // serialized to XML, and the array of selected references; for example, three
                // selected rows give three references in one report.
                RemiseEnBanque remiseenbq = new RemiseEnBanque(Parametre.CurrentUser.Params, "", ExtractionWindow.FrontEndFilterComponent.CurrentSessionFF.ToXML(), lst);
                // The preview uses the culture currently loaded in the resource pack.
                LienSGBDM.Impressions.VReporter.BuildAndPreview(this, remiseenbq, LoadResources.LoadPack.CurrentCulture);
            }
        }

        private void browse_EvGestionBouton(object sender, EventArgs e)
        {
            // Follows the modify right, so users who can only read cannot cancel.
            vButton1.Enabled = browse.AutorisationDeModification;
        }
    }
}
