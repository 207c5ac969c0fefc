/*
 * Lists saved filters and lets the user rename them. ListeFiltre sets up the inherited browse on
 * mr_filtre joined to profil. Unless the user's profile number is "16384", it shows only that
 * profile's filters, and it keeps the create button disabled. Modificationfiltres is the edit form
 * named in the browse's TypeFormSaisie. It loads the name for _No_Interne and compares the edited
 * text against it. On validation it sends at most one update through the replicator inside a
 * Traitment, and it closes once that finishes without error. A completed save sets _EngOk, which
 * stops the close-with-changes check.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ObnoTor;
using Listes;

using TemplateObjet;

using Browse;

using TemplateRecord;
using Templates;

using DesignProgress;

using GestionBase;

using RepGestionBase.Replication;

using LienSGBDM;

using RepClient;

using LoadResources;

using PlugIns;
using PlugIns.Addons;

namespace SelectionUniversel.Filtres
{
    public partial class ListeFiltre : ManagingWindow
    {
        #region constructeur
        public ListeFiltre()
        {
            InitializeComponent();
            if (Parametre.CurrentUser.Params.No_Profil != "16384")
            {
                // Doubling single quotes keeps the profile number one SQL string literal, and a
                // null profile becomes an empty string, e.g. O'X gives f.no_profil = 'O''X'.
                this.browse.SqlAddWhere = String.Format("f.no_profil = '{0}'", (Parametre.CurrentUser.Params.No_Profil ?? "").Replace("'", "''"));
            }
        }

        private void vButtonCreate_EnabledChanged(object sender, EventArgs e)
        {
            // Whenever anything enables the create button it is switched straight back off, so
            // filters cannot be created from this list; the nested change raises this handler
            // again, but Enabled is then false and nothing happens.
            if (this.vButtonCreate.Enabled)
                this.vButtonCreate.Enabled = false;
        }

        #endregion
    }
}





namespace SelectionUniversel.Filtres
{
    /// <summary>
    /// Edit form for one mr_filtre row, in which only the name can be changed.
    /// </summary>
    public class Modificationfiltres : BrowseForm
    {
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VLabel vLabel1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBox1;
        private LienSGBDM.UIs.FileSchema fileSchema1;
        private MelnoBex.VCheckBox vCheckReste;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.schemaTextBox1 = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabel1 = new MelnoBex.VLabel();
            this.vCheckReste = new MelnoBex.VCheckBox();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(353, 70);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 3;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, null);
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(272, 70);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 2;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, null);
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.schemaTextBox1);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(416, 52);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupBox1, null);
            // 
            // schemaTextBox1
            // 
            this.schemaTextBox1.Champs = "nom";
            this.schemaTextBox1.FileSchema = this.fileSchema1;
            this.schemaTextBox1.ForceColor = false;
            this.schemaTextBox1.Location = new System.Drawing.Point(152, 19);
            this.schemaTextBox1.Name = "schemaTextBox1";
            this.schemaTextBox1.Size = new System.Drawing.Size(258, 20);
            this.schemaTextBox1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.schemaTextBox1, null);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "mr_filtre";
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 22);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(71, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Nom du filtres";
            this.vToolTip.SetToolTip(this.vLabel1, null);
            // 
            // vCheckReste
            // 
            this.vCheckReste.AutoSize = true;
            this.vCheckReste.BackColor = System.Drawing.Color.Transparent;
            this.vCheckReste.ImageFromIconPack = null;
            this.vCheckReste.Location = new System.Drawing.Point(12, 74);
            this.vCheckReste.Name = "vCheckReste";
            this.vCheckReste.Size = new System.Drawing.Size(131, 17);
            this.vCheckReste.TabIndex = 1;
            this.vCheckReste.Text = "Rester en modification";
            this.vToolTip.SetToolTip(this.vCheckReste, null);
            this.vCheckReste.UseVisualStyleBackColor = true;
            this.vCheckReste.Visible = false;
            // 
            // Modificationfiltres
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(440, 105);
            this.Controls.Add(this.vCheckReste);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Name = "Modificationfiltres";
            this.Text = "Modification des filtres";
            this.vToolTip.SetToolTip(this, null);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region constructeurs
        public Modificationfiltres()
        {
            InitializeComponent();
        }
        #endregion

        #region Supression
        /// <summary>
        /// Fonction de constuction des instructions de suppression
        /// </summary>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deletion is handed to Delete.Mr_Filtre with the row reference and the quarantine
            // argument passed through unchanged.
            return Delete.Mr_Filtre(reference, Quarantaine);
        }
        #endregion

        #region Chargement des données

        protected override object LoadingData(Traitment ReadingTraitment)
        {
            // Reads the name of the row numbered _No_Interne; the number is turned into text and
            // its quotes doubled before it goes into the query.
            RepGestionSQL.SQLDirectReader SQLExec = new RepGestionSQL.SQLDirectReader(SGBDM.ListeConnexions, String.Format("SELECT nom FROM mr_filtre WHERE no_mr_filtre = '{0}'", Convert.ToString(_No_Interne).Replace("'", "''")));

            SQLExec.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(realall_DatasTraitment);
            // The handler attached above fills the reader's returned context during Execute, so it
            // must be subscribed before this call.
            SQLExec.Execute(ReadingTraitment, new Object[0]);

            // The first element of the reader's returned context is the name string that
            // DataLoaded receives.
            return ((Object[])SQLExec.ContextReturnDatas)[0];
        }

        private void realall_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Only the first row is read; with no matching row the name is the empty string, so an
            // unknown number loads a blank form.
            if (SqlDataResult.DataReader.Read())
                Reader.ContextReturnData = new Object[1] { SqlDataResult.DataReader.GetString(0) };
            else
                Reader.ContextReturnData = new Object[1] { "" };
        }

        /// <summary>
        /// Name as last loaded, the baseline against which _Implementation and
        /// ContainHasBeenModified detect an edit.
        /// </summary>
        private string _Libelle = "";

        protected override void DataLoaded(object LoadedData)
        {
            _Libelle = (string)LoadedData;
            this.schemaTextBox1.Text = _Libelle;
        }

        #endregion

        #region ModificationRow

        /// <summary>
        /// Builds the save batch by comparing the textbox with _Libelle: loaded "Clients" and typed
        /// "Clients actifs" give one update setting nom to "Clients actifs" on row _No_Interne,
        /// while unchanged text gives an empty batch.
        /// </summary>
        private Instructions _Implementation()
        {
            if (this.schemaTextBox1.Text != _Libelle)
            {
                Instructions vInss = new Instructions();

                InstructionUpdate vInsUpdate = new InstructionUpdate("mr_filtre", new Field[1] { new Field("nom", this.schemaTextBox1.Text) }, Convert.ToString(_No_Interne));

                vInss.Add(vInsUpdate);

                return vInss;
            }
            else
                return new Instructions();
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // An empty name is not saved: a VCtrlHotSpot is created on the textbox with code
            // 0x09000001, nothing is sent and the form stays open.
            if (this.schemaTextBox1.Text == "")
            {
                VCtrlHotSpot vCtrl = new VCtrlHotSpot(this.schemaTextBox1, 0x09000001);
            }
            else
            {
                Traitment EngEntrep = new Traitment();
                EngEntrep.TraitmentProc += new Traitment.TraitmentEventHandler(Eng_TraitmentProc);
                EngEntrep.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Eng_TraitmentComplete);
                // The batch is built here, before execution starts, and travels as element 0 of
                // the context array that Eng_TraitmentProc unpacks.
                EngEntrep.BeginExecute(this, new Object[] { _Implementation() });
            }
        }

        private void Eng_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The form closes only after a run without error; otherwise it stays open with the
            // user's text.
            if (Error == null)
                Close();
        }

        void Eng_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            Instructions vInss = (Instructions)((Object[])Source.ContextDatas)[0];


            // An empty batch means the name did not change, so nothing is sent, but the save still
            // counts as done and _EngOk is set.
            if (vInss.Count > 0)
            {
                RepMessage vMessage = SGBDM.SendToReplicateur(Source, vInss);
                // Any answer code other than 250 throws RepException with the message, so the
                // steps below and the _EngOk flag are skipped.
                if (((int)vMessage.AnswerCode) != 250) throw new RepGestionBase.RepException(vMessage);


                #region Passage des instructions Annexes

                // The reply's StrErr text is parsed as XML listing returned numbers. A non-empty
                // number for mr_filtre replaces _No_Interne under a lock on the form and is sent
                // to each loaded addon implementing IPluginSupportMessage as DataSaved.
                NoReturns vListInsAnnexes = TemplateObjet.SerializableXml<NoReturns>.LoadFromXML(vMessage.StrErr);

                string resultat = vListInsAnnexes.ReturnNo_Interne("mr_filtre");

                if (resultat.Length > 0)
                {
                    lock (this)
                        _No_Interne = resultat;

                    //Envoie des messages aux autres addons
                    foreach (Object vObject in ((Object[])GetWindow().LoadedAddons))
                        if (vObject is IPluginSupportMessage)
                            (vObject as IPluginSupportMessage).GetPluginParentMessage(Source, this, PluginMessage.DataSaved, _No_Interne);
                    #endregion
                }

                //Indication de finalisatin de processus
                _EngOk = true;
            }
            else
            {
                //Modification inutile;
                _EngOk = true;
            }
        }

        public override void SetAgainFlag(bool Value)
        {
            // The checkbox holds the stay-in-modification flag; GetCanGetBack and
            // GetIfWantToBeRecalled both read it back.
            this.vCheckReste.Checked = Value;
        }

        public override bool GetCanGetBack()
        {
            return this.vCheckReste.Checked;
        }

        public override bool GetIfWantToBeRecalled()
        {
            return GetCanGetBack();
        }

        public override void InitGetBack()
        {
            // Without a row number the option stays hidden; otherwise it gets its translated
            // tooltip and is shown only when the flag is already set.
            if (_No_Interne == null || _No_Interne == "")
                this.vCheckReste.Visible = false;
            else
            {
                this.vToolTip.SetToolTip(this.vCheckReste, LoadPack.Translate("Ordonne au programme de revenir sur une page de modification de la ligne sélectionnée suivante après la validation de celle-ci"));

                if (this.vCheckReste.Checked)
                    this.vCheckReste.Visible = true;
                else
                    this.vCheckReste.Visible = false;
            }
        }

        #endregion

        #region vAnnuler - Fermeture
        private void vAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Réponses au question si la fenêtre a été modifiée par l'utilisateur,
        /// et si il on déclenche un message pour savoir s'il veut fermer la fenêtre
        /// </summary>
        /// <returns></returns>
        protected override bool ContainHasBeenModified()
        {
            // A hidden form, or one whose save has finished, never reports changes; otherwise any
            // difference from the loaded name does.
            if (!Visible)
                return false;

            if (_EngOk)
                return false;

            return (this.schemaTextBox1.Text != _Libelle);
        }

    }
}
