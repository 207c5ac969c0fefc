/*
 * Creates a batch of identical vouchers in one run. Each voucher gets the same amount, type and
 * label, an optional validity date, and either a chosen currency or a client whose shop currency
 * is used. vOk_Click validates the controls, copies their values into a background Traitment and
 * starts it. traitment_TraitmentProc builds one write instruction per voucher and hands them to
 * _Post in packets. _Post sends each packet to the replicator, advances progress and keeps the
 * first returned internal number. The form also serves the browse-record host: it reports success
 * through _EngOk and returns _No_Bon as the active reference.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Listes;
using LienSGBDM;
using TemplateObjet;
using RepGestionBase;
using Replication = RepGestionBase.Replication;
using LienSGBDM.UIs;
using GestionBase;
using ClassWrite = GestionBase.ClassWrite;
using logger;
using RepClient;
using RepGestionSQL;
using RenraLix;
using ObnoTor;
using LoadResources;
using DesignProgress;
using RepCommon;
using Parametre;
using MelnoBex;
using MelnoBex.Templates;

namespace GestionVte.Bons
{
    /// <summary>
    /// Plays both the container and the template role. GetContain, GetWindow and CreateRecordWindow
    /// return this same instance.
    /// </summary>
    internal sealed class CreationBons : VForm, IBrowseRecordFormTemplateContainer, IBrowseRecordFormTemplate
    {
        /// <summary>
        /// This is the number of voucher instructions sent to the server per request.
        /// </summary>
        const int _Paquet = 10;

        /// <summary>
        /// An empty value means no client is preset, so the user picks between client and currency.
        /// </summary>
        string _No_Membre = "";

        /// <summary>
        /// SetBrowseContext fills this. A non-empty member forces client mode and fixes the client
        /// for every voucher in the run.
        /// </summary>
        public string No_Membre
        {
            get { return _No_Membre; }
            set
            {
                _No_Membre = value;
                // Clearing the member gives the choice back to the user. _Check re-syncs which
                // lookup is enabled with the checkbox.
                if (value == null || value == "")
                {
                    vCheckClient.Enabled = true;
                    _Check();
                    vClient.Choix = "";
                }
                else
                {
                    // Setting Checked raises CheckedChanged, which enables vClient. The lines
                    // after it then lock both lookups, so this order matters.
                    vCheckClient.Checked = true;
                    vCheckClient.Enabled = false;
                    vMonnaies.Enabled = false;
                    vClient.Enabled = false;
                    vClient.Choix = value;
                }
            }
        }
        /// <summary>
        /// Empty until the first packet is accepted. GetActiveReference hands it to the browse host
        /// afterwards.
        /// </summary>
        string _No_Bon = "";

        public string[] No_Magasins
        {
            get
            {
                return null;
            }
        }

        public CreationBons()
        {
            InitializeComponent();
            // The currency starts at the user's default. It is ignored when a client is chosen.
            vMonnaies.Choix = Parametre.CurrentUser.Params.Comportement.MonnaieDefaut;
        }

        /// <summary>
        /// This also fires when the No_Membre setter changes Checked in code, not only on a user
        /// click.
        /// </summary>
        private void vCheckClient_CheckedChanged(object sender, EventArgs e)
        {
            _Check();
        }

        /// <summary>
        /// Keeps exactly one lookup enabled: the client lookup when checked, the currency lookup
        /// otherwise.
        /// </summary>
        void _Check()
        {
            if (vCheckClient.Checked)
            {
                vClient.Enabled = true;
                vMonnaies.Enabled = false;
            }
            else
            {
                vClient.Enabled = false;
                vMonnaies.Enabled = true;
            }
        }

        #region IBrowseRecordFormTemplateContainer Membres

        /// <summary>
        /// Returns false. InitGetBack and SetCanGetBack below have empty bodies.
        /// </summary>
        public bool GetCanGetBack()
        {
            return false;
        }

        public IBrowseRecordFormTemplate GetContain()
        {
            return this;
        }

        public void InitGetBack()
        {}

        public void SetCanGetBack(bool Value)
        { }

        public void SetTitle(string Title)
        {
            this.Text = Title;
        }

        #endregion

        #region IBrowseRecordFormTemplate Membres

        /// <summary>
        /// No new window is created. This form is reused with Parent as owner, and LoadData later
        /// shows it owned by that parent.
        /// </summary>
        public VForm CreateRecordWindow(Form Parent)
        {
            this.Owner = Parent;
            return this;
        }

        public void DeleteRecord(object[] reference, object[] Quarantaine, EventHandler WhenFinishCall)
        {}

        /// <summary>
        /// Returns an empty string if no packet has been accepted yet.
        /// </summary>
        public object GetActiveReference()
        {
            return _No_Bon;
        }

        /// <summary>
        /// Becomes true only after traitment_TraitmentProc has posted its last packet.
        /// </summary>
        bool _EngOk = false;

        public bool GetIfRecordValidated()
        {
            return _EngOk;
        }

        public bool GetIfWantToBeRecalled()
        {
            return false;
        }

        public VForm GetWindow()
        {
            return this;
        }

        /// <summary>
        /// Reference is ignored. The form always opens on blank creation parameters, apart from any
        /// member set by SetBrowseContext.
        /// </summary>
        public void LoadData(object Reference)
        {
            ShowOwned();
        }

        public void SetAgainFlag(bool Value)
        {}

        public void SetBrowseContext(object Data)
        {
            // A non-string context throws at the cast. Null leaves the current member unchanged.
            string Membre = (string)Data;
            if (Membre != null)
                No_Membre = Membre;
        }

        #endregion

        /// <summary>
        /// The button is also the form's CancelButton, so Escape reaches this handler.
        /// </summary>
        private void vAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks run in a fixed order: amount, count, label, then the active lookup. The first
        /// failing control is flagged and nothing is started.
        /// </summary>
        private void vOk_Click(object sender, EventArgs e)
        {
            // The amount control allows 0 as its minimum, so zero is rejected here.
            if (vMontant.Value == 0)
            {
                new VCtrlHotSpot(vMontant, TypeErros.ChampVide);
                return;
            }
            // The designer sets the minimum to 1, so this mainly guards values pushed into the
            // control by code.
            if (vNBBons.ValueInt <= 0)
            {
                new VCtrlHotSpot(vNBBons, TypeErros.ChampVide);
                return;
            }
            
            if (vlibelle.Text == "")
            {
                new VCtrlHotSpot(vlibelle, TypeErros.ChampVide);
                return;
            }

            // Only the lookup matching the checkbox is validated. The other one is ignored at
            // creation time.
            if (!vCheckClient.Checked)
            {
                if (!vMonnaies.CheckMustExist(true))
                    return;
            }
            else
            {
                if (!vClient.CheckMustExist(true))
                    return;
            }

            _No_Bon = "";
            // A single progress step covers the whole run. Its total is set to the voucher count
            // in the procedure.
            Traitment traitment = new Traitment();
            traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Création des bons"), "", true));
            // Snapshot the control values so the background procedure never reads the controls.
            // The index order here must match the unpacking in traitment_TraitmentProc.
            traitment.ContextData = new object[9] { vNBBons.ValueInt, vMontant.Value, vtypeBon.SelectedItem, vlibelle.Text, vDate.IsUsed, vDate.Date, vCheckClient.Checked, vClient.Choix, vMonnaies.Choix };
            traitment.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_TraitmentProc);
            traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);
            traitment.BeginExecute(this);
        }

        /// <summary>
        /// Runs after the procedure ends, whether it succeeded or threw.
        /// </summary>
        void traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On error the window stays open, so the user can retry or read the message.
            if (Error == null)
                this.Close();
        }

        /// <summary>
        /// Runs on the Traitment. It works only from the snapshot in ContextData and from fields of
        /// this form.
        /// </summary>
        void traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // The indices must match the array built in vOk_Click. A mismatch fails at the cast at
            // run time.
            object[] args = (object[])Source.ContextData;
            int Nombre = (int)args[0];
            decimal Montant = (decimal)args[1];
            TType_Bon Type_Bon = (TType_Bon)args[2];
            string Libelle = (string)args[3];
            bool useDate = (bool)args[4];
            DateTime Date = (DateTime)args[5];
            bool client = (bool)args[6];
            string No_Membre = (string)args[7];
            string No_Monnaies = (string)args[8];

            // Step total equals the voucher count. _Post adds each accepted packet's size, so
            // progress reaches Nombre only when everything is sent.
            Stats.ChangeToStep(0, Nombre);
            if (client)
            {
                // Single quotes are doubled because the member number is pasted straight into the
                // SQL text. A null member is treated as empty.
                SQLReader SqlMonnaies = new SQLReader(string.Format("SELECT m.no_monnaies FROM membre AS me LEFT JOIN familleclient AS f ON(f.no_familleclient = me.no_familleclient) LEFT JOIN magasin AS m ON(f.no_magasin = m.no_magasin) WHERE me.no_membre = '{0}'", (No_Membre ?? "").Replace("'", "''")));
                SqlMonnaies.DatasTraitment += new SQLReader.DataTraitmentEventHandler(monnaiesread_DatasTraitment);
                SqlMonnaies.Execute(Source);
                // For a client, this replaces the currency picked on screen with the currency of
                // the client's shop, reached through the client family. The value is set by
                // monnaiesread_DatasTraitment.
                No_Monnaies = (string)SqlMonnaies.ContextReturnData;
            }
            // A do/while runs at least once. vOk_Click only starts the process when the count is
            // at least 1, so exactly Nombre vouchers are built.
            int position = Nombre;

            Replication.Instructions ListInstructions = new Replication.Instructions();
            do
            {
                // Each voucher reads the clock itself, so the issue times within one batch can
                // differ slightly.
                ClassWrite.TBon Nouveau_Bon = new ClassWrite.TBon();
                Nouveau_Bon.Date_Emis = DateTime.Now;
                Nouveau_Bon.Montant = Montant;
                Nouveau_Bon.No_Monnaies = No_Monnaies;
                Nouveau_Bon.Type_Bon = Type_Bon;
                Nouveau_Bon.Libelle = Libelle;
                // Without a used date, Date_Validite keeps whatever default TBon gives it.
                if (useDate)
                    Nouveau_Bon.Date_Validite = Date;
                // In currency mode the vouchers carry no member. The screen's client value is
                // carried in the snapshot but not used.
                if (client)
                    Nouveau_Bon.No_Membre = No_Membre;
                
                // Only the instruction is kept; the TBon object is not reused after this.
                ListInstructions.Add(Nouveau_Bon.InstructionWrite());

                // Vouchers are sent in packets of _Paquet. For example, 25 vouchers are sent as
                // 10, then 10, then the final 5 after the loop.
                if (ListInstructions.Count >= _Paquet)
                    _Post(Source, Stats, ListInstructions);
                position--;
            } while (position > 0);
            // This flushes the remainder. _Post ignores an empty list, so a count such as 20 does
            // not send an empty packet.
            _Post(Source, Stats, ListInstructions);
            // This is set only after every packet is accepted. Any exception from _Post leaves it
            // false, but packets already sent stay recorded.
            _EngOk = true;
        }

        /// <summary>
        /// Called by SQLReader with the open result of the currency query.
        /// </summary>
        void monnaiesread_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // A member with no matching row stops the whole run before any voucher is sent.
            if (!SqlDataResult.DataReader.Read())
                throw new UEG_Exception(TypeErros.GestionVteCreationBonMonnaie);
            // Only the first row is used.
            Reader.CancelCheck();
            // Because of the LEFT JOINs, a member without a family or shop still returns a row,
            // but with a null column, and GetString throws on it.
            Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
        }

        /// <summary>
        /// An empty list returns at once without contacting the server.
        /// </summary>
        void _Post(Traitment Source, ProgressStats Stats, Replication.Instructions list)
        {
            if (list.Count > 0)
            {
                RepMessage Rep = SGBDM.SendToReplicateur(Source, list);
                // The error carries the count already sent, which shows how many vouchers exist
                // after a partial failure.
                if (Rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new UEG_Exception(TypeErros.GestionVteCreationBonEnregistre, Rep.StrErr, Stats.CurrentNbToDo);
                // Only the first packet's answer is read, so the reference holds the internal
                // number of a voucher from the first packet. It is reset to empty before each run
                // in vOk_Click.
                if (_No_Bon == "")
                {
                    // When the answer is OK, StrErr carries the XML list of numbers assigned by
                    // the server, not an error text.
                    Replication.NoReturns returns = SerializableXml<Replication.NoReturns>.LoadFromXML(Rep.StrErr);
                    _No_Bon = returns.ReturnNo_Interne("bon");
                }
                // The progress counter only advances after the server has accepted the packet.
                Stats.CurrentNbToDo += list.Count;
                // The caller's list object is emptied here and refilled by the loop. It must be
                // cleared only after the packet is accepted, as the count above uses it.
                list.Clear();
            }
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Container for designer components such as filebon, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private VButtonTemplate vAnnuler;
        private VButtonTemplate vOk;
        private VNumericUpDown vNBBons;
        private VGroupBox vGroupBox1;
        private VLabel vLabel1;
        private VLabel vLabel2;
        private SchemaNumericUpDown vMontant;
        private FileSchema filebon;
        private VLabel vLabel3;
        private AvComboBoxEnum vtypeBon;
        private AvDateNull vDate;
        private SchemaTextBox vlibelle;
        private VLabel vLabel4;
        private VLabel vLabel5;
        private VLabel vLabel6;
        private AvRechFile vClient;
        private VCheckBox vCheckClient;
        private AvRechFile vMonnaies;
        private VLabel vLabel7;

        /// <summary>
        /// Releases the designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starting state: vClient is disabled, which matches the unchecked box. The validity date
        /// is unused, the count ranges from 1 to 100000000 and the amount from 0 to 100. vlibelle
        /// and vMontant are bound to the "libelle" and "montant" fields of the "bon" schema.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vAnnuler = new VButtonTemplate();
            this.vOk = new VButtonTemplate();
            this.vNBBons = new VNumericUpDown();
            this.vGroupBox1 = new VGroupBox();
            this.vMonnaies = new AvRechFile();
            this.vLabel7 = new VLabel();
            this.vCheckClient = new VCheckBox();
            this.vClient = new AvRechFile();
            this.vLabel6 = new VLabel();
            this.vLabel5 = new VLabel();
            this.vDate = new AvDateNull();
            this.vlibelle = new SchemaTextBox();
            this.filebon = new FileSchema(this.components);
            this.vLabel4 = new VLabel();
            this.vtypeBon = new AvComboBoxEnum();
            this.vLabel3 = new VLabel();
            this.vLabel2 = new VLabel();
            this.vMontant = new SchemaNumericUpDown();
            this.vLabel1 = new VLabel();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(278, 228);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 0;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(197, 228);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vNBBons
            // 
            this.vNBBons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNBBons.BackColor = System.Drawing.SystemColors.Window;
            this.vNBBons.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNBBons.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNBBons.Location = new System.Drawing.Point(214, 19);
            this.vNBBons.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.vNBBons.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNBBons.Name = "vNBBons";
            this.vNBBons.SelectionLength = 0;
            this.vNBBons.SelectionStart = 0;
            this.vNBBons.Size = new System.Drawing.Size(121, 21);
            this.vNBBons.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vNBBons, "Nombre de bons à créer");
            this.vNBBons.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNBBons.ValueDouble = 1D;
            this.vNBBons.ValueInt = 1;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vMonnaies);
            this.vGroupBox1.Controls.Add(this.vLabel7);
            this.vGroupBox1.Controls.Add(this.vCheckClient);
            this.vGroupBox1.Controls.Add(this.vClient);
            this.vGroupBox1.Controls.Add(this.vLabel6);
            this.vGroupBox1.Controls.Add(this.vLabel5);
            this.vGroupBox1.Controls.Add(this.vDate);
            this.vGroupBox1.Controls.Add(this.vlibelle);
            this.vGroupBox1.Controls.Add(this.vLabel4);
            this.vGroupBox1.Controls.Add(this.vtypeBon);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vMontant);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vNBBons);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(341, 210);
            this.vGroupBox1.TabIndex = 3;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Paramètres de création";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vMonnaies
            // 
            this.vMonnaies.BackColor = System.Drawing.SystemColors.Control;
            this.vMonnaies.FormSize = new System.Drawing.Size(0, 0);
            this.vMonnaies.IgnoreRef = "";
            this.vMonnaies.Location = new System.Drawing.Point(182, 179);
            this.vMonnaies.Name = "vMonnaies";
            this.vMonnaies.Size = new System.Drawing.Size(153, 21);
            this.vMonnaies.TabIndex = 17;
            this.vMonnaies.TableToUse = AvRechFile.table.Monnaie;
            this.vMonnaies.Titre = "";
            this.vToolTip.SetToolTip(this.vMonnaies, "");
            // 
            // vLabel7
            // 
            this.vLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(6, 179);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(146, 21);
            this.vLabel7.TabIndex = 16;
            this.vLabel7.Text = "Monn&aie";
            this.vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel7, "");
            // 
            // vCheckClient
            // 
            this.vCheckClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckClient.AutoSize = true;
            this.vCheckClient.BackColor = System.Drawing.Color.Transparent;
            this.vCheckClient.ImageFromIconPack = null;
            this.vCheckClient.Location = new System.Drawing.Point(158, 156);
            this.vCheckClient.Name = "vCheckClient";
            this.vCheckClient.Size = new System.Drawing.Size(15, 14);
            this.vCheckClient.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vCheckClient, "");
            this.vCheckClient.UseVisualStyleBackColor = true;
            this.vCheckClient.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vClient
            // 
            this.vClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vClient.BackColor = System.Drawing.SystemColors.Control;
            this.vClient.Enabled = false;
            this.vClient.FormSize = new System.Drawing.Size(0, 0);
            this.vClient.IgnoreRef = "";
            this.vClient.Location = new System.Drawing.Point(182, 152);
            this.vClient.Name = "vClient";
            this.vClient.Size = new System.Drawing.Size(153, 21);
            this.vClient.TabIndex = 14;
            this.vClient.TableToUse = AvRechFile.table.Membre;
            this.vClient.Titre = "";
            this.vToolTip.SetToolTip(this.vClient, "");
            // 
            // vLabel6
            // 
            this.vLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(6, 152);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(146, 21);
            this.vLabel6.TabIndex = 13;
            this.vLabel6.Text = "&Client";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel6, "");
            // 
            // vLabel5
            // 
            this.vLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(6, 126);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(146, 21);
            this.vLabel5.TabIndex = 12;
            this.vLabel5.Text = "&Date de validité";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // vDate
            // 
            this.vDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vDate.BackColor = System.Drawing.SystemColors.Control;
            this.vDate.IsUsed = false;
            this.vDate.Location = new System.Drawing.Point(158, 126);
            this.vDate.Name = "vDate";
            this.vDate.Size = new System.Drawing.Size(177, 20);
            this.vDate.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vDate, "Date de validité");
            // 
            // vlibelle
            // 
            this.vlibelle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vlibelle.Champs = "libelle";
            this.vlibelle.FileSchema = this.filebon;
            this.vlibelle.ForceColor = false;
            this.vlibelle.Location = new System.Drawing.Point(158, 100);
            this.vlibelle.Name = "vlibelle";
            this.vlibelle.Size = new System.Drawing.Size(177, 20);
            this.vlibelle.TabIndex = 9;
            this.vToolTip.SetToolTip(this.vlibelle, "Libellé");
            // 
            // filebon
            // 
            this.filebon.Table = "bon";
            // 
            // vLabel4
            // 
            this.vLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(6, 100);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(178, 20);
            this.vLabel4.TabIndex = 8;
            this.vLabel4.Text = "&Libellé";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vtypeBon
            // 
            this.vtypeBon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vtypeBon.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vtypeBon.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vtypeBon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vtypeBon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vtypeBon.DropDownWidth = 124;
            this.vtypeBon.Enumeration = "RepCommon.TType_Bon, RepCommon";
            this.vtypeBon.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vtypeBon.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vtypeBon.FormattingEnabled = true;
            this.vtypeBon.Location = new System.Drawing.Point(214, 73);
            this.vtypeBon.Name = "vtypeBon";
            this.vtypeBon.Size = new System.Drawing.Size(121, 21);
            this.vtypeBon.TabIndex = 7;
            this.vtypeBon.Tag = "Type de bons";
            this.vToolTip.SetToolTip(this.vtypeBon, "");
            // 
            // vLabel3
            // 
            this.vLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 73);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(202, 21);
            this.vLabel3.TabIndex = 6;
            this.vLabel3.Text = "&Type de bons";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 46);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(202, 21);
            this.vLabel2.TabIndex = 5;
            this.vLabel2.Text = "&Montant des bons";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vMontant
            // 
            this.vMontant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vMontant.BackColor = System.Drawing.SystemColors.Window;
            this.vMontant.Champs = "montant";
            this.vMontant.FileSchema = this.filebon;
            this.vMontant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vMontant.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vMontant.Location = new System.Drawing.Point(214, 46);
            this.vMontant.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.vMontant.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.vMontant.Name = "vMontant";
            this.vMontant.SelectionLength = 0;
            this.vMontant.SelectionStart = 0;
            this.vMontant.Size = new System.Drawing.Size(121, 21);
            this.vMontant.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vMontant, "Montant des bons");
            this.vMontant.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vMontant.ValueDouble = 0D;
            this.vMontant.ValueInt = 0;
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 19);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(202, 21);
            this.vLabel1.TabIndex = 3;
            this.vLabel1.Text = "&Nombre de bons à créer";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // CreationBons
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(365, 263);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CreationBons";
            this.Text = "Création de bons";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
