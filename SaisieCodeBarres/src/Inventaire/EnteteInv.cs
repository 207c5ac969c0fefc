/*
 * Edits the header of a barcode entry (inventory number, store, date and label) stored in table
 * entinvbar. LoadData starts a Traitment whose procedure sends a replicator update setting maj to
 * -1 on the row, then reads the row into _DatasInv; the completion handler copies those values
 * into the controls. SaveData validates with CheckData and fills _LocalDatas from the controls. It
 * then either sends an update through the replicator, whose callback opens or closes
 * SaisieInventaire, or opens SaisieInventaire directly. DeletingData batches one delete
 * instruction per reference, lets addons add theirs, and sends everything in a single replicator
 * call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Data;

using ObnoTor;
using DesignProgress;
using RepGestionSQL;
using RepClient;
using logger;
using RepGestionBase.Replication;
using TemplateRecord;
using LoadResources;
using GestionBase;


namespace SaisieCodeBarres.Inventaire 
{
    public class EnteteInv : TemplateRecord.RecordObjectControl, IEntBar
    {
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.VLabel vLabelMag;
        private MelnoBex.VLabel vLabelLib;
        private MelnoBex.VLabel vLabelDate;
        private RenraLix.AvRechFile AvRechFileMagasin;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLib;
        private ObnoTor.AvDate avDate;
        private MelnoBex.VGroupBox vGroupBoxEntete;
        private Browse.BrowseColumnHeader bColumnCodeEnt;
        private Browse.BrowseColumnHeader bColumnDate;
        private Browse.BrowseColumnHeader bColumnLib;
        private Browse.BrowseColumnHeader bColumnMag;
        private Browse.BrowseColumnHeader bColumnColl;
        private Browse.BrowseColumnHeader bColumnFourn;
        private MelnoBex.VLabel vLabelInv;
        private RenraLix.AvRechFile AvRechFileInv;

        /// <summary>
        /// Values last read from the database; SaveData compares the edited values against it to
        /// decide whether an update must be sent, and replaces it with _LocalDatas once one is.
        /// </summary>
        private DatasInv _DatasInv;
        /// <summary>
        /// Refilled from the controls on every save and handed to SaisieInventaire; the
        /// reactivation handler reads its Reference back to learn whether a header was saved.
        /// </summary>
        private DatasInv _LocalDatas = new DatasInv();
        /// <summary>
        /// Browse list received through SetBrowseContext, passed on through _LocalDatas.ToRefresh.
        /// </summary>
        private ListeSaisie _ToRefresh;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Composant Concepteur

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vLabelMag = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.vLabelDate = new MelnoBex.VLabel();
            this.AvRechFileMagasin = new RenraLix.AvRechFile();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.avDate = new ObnoTor.AvDate();
            this.vGroupBoxEntete = new MelnoBex.VGroupBox();
            this.vLabelInv = new MelnoBex.VLabel();
            this.AvRechFileInv = new RenraLix.AvRechFile();
            this.bColumnCodeEnt = new Browse.BrowseColumnHeader();
            this.bColumnDate = new Browse.BrowseColumnHeader();
            this.bColumnLib = new Browse.BrowseColumnHeader();
            this.bColumnMag = new Browse.BrowseColumnHeader();
            this.bColumnColl = new Browse.BrowseColumnHeader();
            this.bColumnFourn = new Browse.BrowseColumnHeader();
            this.vGroupBoxEntete.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = "entinvbar";
            // 
            // vLabelMag
            // 
            this.vLabelMag.AutoSize = true;
            this.vLabelMag.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMag.Location = new System.Drawing.Point(3, 69);
            this.vLabelMag.Name = "vLabelMag";
            this.vLabelMag.Size = new System.Drawing.Size(47, 13);
            this.vLabelMag.TabIndex = 4;
            this.vLabelMag.Text = "&Magasin";
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(184, 69);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(37, 13);
            this.vLabelLib.TabIndex = 6;
            this.vLabelLib.Text = "&Libellé";
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(184, 22);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(30, 13);
            this.vLabelDate.TabIndex = 2;
            this.vLabelDate.Text = "&Date";
            // 
            // AvRechFileMagasin
            // 
            this.AvRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileMagasin.IgnoreRef = "";
            this.AvRechFileMagasin.Location = new System.Drawing.Point(6, 85);
            this.AvRechFileMagasin.Name = "AvRechFileMagasin";
            this.AvRechFileMagasin.PreActiveRechereche = false;
            this.AvRechFileMagasin.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileMagasin.TabIndex = 5;
            this.AvRechFileMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.AvRechFileMagasin.Titre = "";
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.Champs = "libelle";
            this.schemaTextBoxLib.FileSchema = TableSchema;
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(187, 85);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 7;
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(187, 39);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 3;
            // 
            // vGroupBoxEntete
            // 
            this.vGroupBoxEntete.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxEntete.Controls.Add(this.avDate);
            this.vGroupBoxEntete.Controls.Add(this.schemaTextBoxLib);
            this.vGroupBoxEntete.Controls.Add(this.vLabelInv);
            this.vGroupBoxEntete.Controls.Add(this.AvRechFileInv);
            this.vGroupBoxEntete.Controls.Add(this.AvRechFileMagasin);
            this.vGroupBoxEntete.Controls.Add(this.vLabelMag);
            this.vGroupBoxEntete.Controls.Add(this.vLabelLib);
            this.vGroupBoxEntete.Controls.Add(this.vLabelDate);
            this.vGroupBoxEntete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxEntete.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxEntete.Name = "vGroupBoxEntete";
            this.vGroupBoxEntete.Size = new System.Drawing.Size(355, 115);
            this.vGroupBoxEntete.TabIndex = 0;
            this.vGroupBoxEntete.TabStop = false;
            this.vGroupBoxEntete.Text = "Saisie de l\'entête";
            // 
            // vLabelInv
            // 
            this.vLabelInv.AutoSize = true;
            this.vLabelInv.BackColor = System.Drawing.Color.Transparent;
            this.vLabelInv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelInv.Location = new System.Drawing.Point(3, 22);
            this.vLabelInv.Name = "vLabelInv";
            this.vLabelInv.Size = new System.Drawing.Size(54, 13);
            this.vLabelInv.TabIndex = 0;
            this.vLabelInv.Text = "&Inventaire";
            // 
            // AvRechFileInv
            // 
            this.AvRechFileInv.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileInv.FormSize = new System.Drawing.Size(500, 300);
            this.AvRechFileInv.IgnoreRef = "";
            this.AvRechFileInv.Location = new System.Drawing.Point(6, 39);
            this.AvRechFileInv.Name = "AvRechFileInv";
            this.AvRechFileInv.PreActiveRechereche = false;
            this.AvRechFileInv.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileInv.SqlAddTable = "invent";
            this.AvRechFileInv.SqlAddWhere = "state <> 3";
            this.AvRechFileInv.SqlChampDeReference = "no_invent";
            this.AvRechFileInv.TabIndex = 1;
            this.AvRechFileInv.TableToUse = RenraLix.AvRechFile.table.Invent;
            this.AvRechFileInv.Titre = "Liste des inventaires";
            // 
            // bColumnCodeEnt
            // 
            this.bColumnCodeEnt.ChampSQL = "e.code_ent";
            this.bColumnCodeEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCodeEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCodeEnt.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnCodeEnt.IconPackImg = null;
            this.bColumnCodeEnt.ImageIndex = 0;
            this.bColumnCodeEnt.InfoToolTip = "Code entête";
            this.bColumnCodeEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCodeEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.Width = 75;
            // 
            // bColumnDate
            // 
            this.bColumnDate.ChampSQL = "e.date_ent";
            this.bColumnDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ColForeColor = System.Drawing.Color.Black;
            this.bColumnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnDate.IconPackImg = null;
            this.bColumnDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.Width = 90;
            // 
            // bColumnLib
            // 
            this.bColumnLib.ChampSQL = "e.libelle";
            this.bColumnLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.ColForeColor = System.Drawing.Color.Black;
            this.bColumnLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnLib.IconPackImg = null;
            this.bColumnLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.Width = 90;
            // 
            // bColumnMag
            // 
            this.bColumnMag.ChampSQL = "m.nom";
            this.bColumnMag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnMag.ColForeColor = System.Drawing.Color.Black;
            this.bColumnMag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnMag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnMag.IconPackImg = null;
            this.bColumnMag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnMag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnMag.Width = 75;
            // 
            // bColumnColl
            // 
            this.bColumnColl.ChampSQL = "c.libelle";
            this.bColumnColl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColl.IconPackImg = null;
            this.bColumnColl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.Width = 75;
            // 
            // bColumnFourn
            // 
            this.bColumnFourn.ChampSQL = "f.nom";
            this.bColumnFourn.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnFourn.ColForeColor = System.Drawing.Color.Black;
            this.bColumnFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnFourn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnFourn.IconPackImg = null;
            this.bColumnFourn.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnFourn.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnFourn.Width = 75;
            // 
            // EnteteInv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupBoxEntete);
            this.MinimumSize = new System.Drawing.Size(355, 115);
            this.Name = "EnteteInv";
            this.Size = new System.Drawing.Size(355, 115);
            this.vGroupBoxEntete.ResumeLayout(false);
            this.vGroupBoxEntete.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public EnteteInv()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Form
            //
            InitializeComponent();
            // A new record shows the defaults of a fresh DatasInv until LoadData replaces them.
            _DatasInv = new DatasInv();

            AvRechFileInv.Choix = _DatasInv.No_Inventaire;
            AvRechFileMagasin.Choix = _DatasInv.No_Magasin;
            avDate.Date = _DatasInv.Date;
            schemaTextBoxLib.Text = _DatasInv.Libelle;

            // bColumnMag reads m.nom, so the store formatting is given the alias "m" along with
            // "so".
            Browse.AutoFormat.ForceFormat(this.bColumnMag, Browse.FormatHeaderType.Magasin, new string[2] { "m", "so" });
        }

        protected override string GetTitleOnCreate ()
        {
            return "Création d'une saisie de codes barres";
        }

        protected override string GetTitleOnUpdate ()
        {
            return "Modification d'une saisie de codes barres";
        }
        public override void SetBrowseContext (object Data)
        {
            // Any other type than ListeSaisie makes this cast throw InvalidCastException.
            _ToRefresh = (ListeSaisie) Data;
        }
        /// <summary>
        /// TableName
        /// </summary>
        protected override string GetSQLTableName()
        {
            // Must match the TableSchema.Table value set in InitializeComponent.
            return "entinvbar";
        }

        public override void LoadData(object Ref) 
        {
            base.LoadData(Ref);

            // An empty reference means a creation: nothing is read and the controls keep their
            // constructor values.
            if (Ref.ToString() != "") {
                Traitment Traitment_ = new DesignProgress.Traitment();
                Traitment_.ContextData = Ref.ToString();
                Traitment_.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(loadEntete_TraitmentProc);
                Traitment_.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler (loadEntete_TraitmentComplete);
                // The controls are filled by the completion handler, not by this method.
                Traitment_.BeginExecute(this.FindForm ());
            }
        }

        private void loadEntete_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats) 
        {
            string str_Ref = System.Convert.ToString(((TemplateObjet.ProgressTraitment)Source).ContextData);

            StringBuilder SQL = new StringBuilder ();
            SQL.Append ("SELECT no_entinvbar, no_invent, no_magasin, date, libelle FROM entinvbar ");
            // Single quotes are doubled before the reference goes into the WHERE clause, so O'B
            // becomes 'O''B'.
            SQL.AppendFormat ("WHERE no_entinvbar = '{0}'", str_Ref.Replace("'", "''"));

            // The connection taken here is released by Delock in the finally block, even when the
            // update or the read throws.
            IDbConnection con = LienSGBDM.SGBDM.ListeConnexions.GetConnection(Source);

            try 
            {
                // The update is sent before the read; ApresUpdateCB throws if the replicator
                // answers anything but OK.
                InstUpdateNoInterne updateNoInterne = new InstUpdateNoInterne ("entinvbar", new Field[] { new Field("maj", -1) }, str_Ref);
                LienSGBDM.SGBDM.SendToReplicateur (FindForm (), LoadPack.Translate("Utilisation de l'entête"), new LienSGBDM.SGBDM.SendToReplicateurEndOperationHandler (this.ApresUpdateCB), updateNoInterne);

                SQLDirectReader reader = new SQLDirectReader (con, SQL.ToString());
                reader.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
                reader.Execute (Source);
            } 
            finally 
            {
                LienSGBDM.SGBDM.ListeConnexions.Delock(con);
            }
        }

        private void reader_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // The reference selects one row, so this loop normally runs once. Null inventory or
            // store columns leave the earlier values in place; date and libelle have no null check
            // and must be present.
            while (SqlDataResult.DataReader.Read ()) 
            {
                ((TemplateObjet.ProgressTraitment)Reader).CancelCheck();
                
                _DatasInv.Reference = SqlDataResult.DataReader.GetString (0);
                if (!SqlDataResult.DataReader.IsDBNull(1)) 
                    _DatasInv.No_Inventaire = SqlDataResult.DataReader.GetString (1);

                if (!SqlDataResult.DataReader.IsDBNull(2)) 
                    _DatasInv.No_Magasin = SqlDataResult.DataReader.GetString(2);

                _DatasInv.Date = SqlDataResult.DataReader.GetDateTime (3);
                _DatasInv.Libelle = SqlDataResult.DataReader.GetString (4);
            }
        }

        private void loadEntete_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled) 
        {
            // On error the controls keep their previous contents.
            if (Error != null) 
                return;

            // A null inventory number becomes "" and the search field is reset, so this path never
            // leaves a null in No_Inventaire.
            if (_DatasInv.No_Inventaire == null) 
            {
                _DatasInv.No_Inventaire = "";
                this.AvRechFileInv.ResetObject();
            }
            else 
            {
                AvRechFileInv.Choix = _DatasInv.No_Inventaire;
            }
                        
            AvRechFileMagasin.Choix = _DatasInv.No_Magasin;
            avDate.Date = _DatasInv.Date;
            schemaTextBoxLib.Text = _DatasInv.Libelle;
        }

        protected override bool CheckData()
        {
            bool RetVal = true;

            if  (schemaTextBoxLib.Text == "") 
            {
                // Each failing check marks its own control and the remaining checks still run, so
                // every error is shown at once.
                VCtrlHotSpot errorProvider = new VCtrlHotSpot (schemaTextBoxLib, 150994945);
                RetVal = false;
            }

            // Dates before year 1800 are rejected; an unset DateTime such as 0001-01-01 has year 1
            // and fails here.
            if (avDate.Date.Year < 1800) 
            {
                VCtrlHotSpot errorProvider = new VCtrlHotSpot (avDate, 150994945);
                RetVal = false;
            }

            if (!this.AvRechFileMagasin.CheckMustExist(true)) 
            {
                RetVal = false;
            }

            return RetVal;
        }

        public override void SaveData()
        {
            // When validation fails, nothing is saved; only the markers from CheckData tell the
            // user why.
            if (! this.CheckData()) 
                return;

            _LocalDatas.Reference = _Reference.ToString();
            _LocalDatas.No_Inventaire = AvRechFileInv.Choix;
            _LocalDatas.No_Magasin = AvRechFileMagasin.Choix;
            _LocalDatas.Date = avDate.Date;
            _LocalDatas.Libelle = schemaTextBoxLib.Text;
            _LocalDatas.ToRefresh = _ToRefresh;

            // The update path is taken only for an existing header whose values changed. A new
            // header, or an unchanged existing one, goes to the else branch and opens
            // SaisieInventaire without sending anything.
            if (_Reference.ToString() != "" && !_DatasInv.IsSame(_LocalDatas))
            {
                _DatasInv.bHasBeenModified = true;
                _DatasInv = _LocalDatas;

                Instruction obj_Instructions = _DatasInv.GetInstructionUpdate();

                // When OpenSaisie is false, the same update also puts maj back to 0, undoing the
                // -1 written during LoadData.
                if (!_OpenSaisie)
                    (obj_Instructions as InstructionIU).Fields.Add(new Field ("maj", 0)); 


                LienSGBDM.SGBDM.SendToReplicateur (this.FindForm (), LoadPack.Translate("Modification de l'entête"), new LienSGBDM.SGBDM.SendToReplicateurEndOperationHandler (this.ApresUpdateCBFin), obj_Instructions);
            } 
            else 
            {
                // The owner is captured before the window is hidden so SaisieInventaire can be
                // owned by it. The window stays visible only for an existing header, and the
                // record is not validated until the reactivation handler runs.
                Form oldOwner = this.GetWindow().Owner;
                this._ValidatedRecord = false;
                this.GetWindow().Visible = _Reference.ToString() != "";

                VForm frm = new SaisieInventaire(_LocalDatas);
                frm.ApresParentReactive += new EventHandler (this.SaisieInv_ApresParentReactive);
                frm.ShowOwned(oldOwner);
            }
        }

        private void SaisieInv_ApresParentReactive(object sender, EventArgs e)
        {
            // _LocalDatas is the object shared with SaisieInventaire. A reference that was empty
            // for a creation and is now filled means a header was saved, so the record is
            // validated and adopts that reference.
            if (_LocalDatas.Reference != "")
            {
                _ValidatedRecord = true;
                _Reference = _LocalDatas.Reference;
            }

            if (this.GetWindow () != null)
                this.GetWindow ().Close ();
        }

        private void ApresUpdateCB(RepClient.RepMessage Message) 
        {
            // Raised inside the replicator callback, so a refused maj update surfaces as an
            // exception rather than being ignored.
            if (Message.AnswerCode !=  RepClient.RepMessaging.RepProtocol.OK) {
                throw new logger.UEG_Exception(16777246, Message.StrErr);
            }
        }

        private void ApresUpdateCBFin(RepClient.RepMessage Message) 
        {
            if (Message.AnswerCode !=  RepClient.RepMessaging.RepProtocol.OK) {
                throw new logger.UEG_Exception(16777246, Message.StrErr);
            }

            // Only reached after an OK answer. The window is hidden and the record validated. With
            // OpenSaisie set, SaisieInventaire is shown and the window closes when it reactivates;
            // otherwise the window closes at once and the form created here is never shown.
            Form oldOwner = this.GetWindow ().Owner;
            _ValidatedRecord = true;
            this.GetWindow ().Visible = false;

            VForm frm = new SaisieInventaire(_LocalDatas);
            frm.ApresParentReactive += new EventHandler (this.SaisieInv_ApresParentReactive2);

            if (_OpenSaisie)
                frm.ShowOwned (oldOwner);
            else 
                if (this.GetWindow () != null)
                    this.GetWindow ().Close ();
        }

        private void SaisieInv_ApresParentReactive2(object sender, EventArgs e)
        {
            if (this.GetWindow () != null)
                    this.GetWindow ().Close ();
        }

        /// <summary>
        /// Set before SaveData to choose whether a successful update opens SaisieInventaire and
        /// whether maj is reset to 0.
        /// </summary>
        public bool OpenSaisie
        {
            get { return _OpenSaisie; }
            set { _OpenSaisie = value; }
        }

        private bool _OpenSaisie = true;

        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Instructions instructions_ = new Instructions ();
            // reference and Quarantaine are read as parallel arrays, so Quarantaine must hold at
            // least as many entries as reference.
            for (int i = 0; i < reference.Length; i++) 
            {
                instructions_.Add(InstructionsDelete(System.Convert.ToString(reference[i]), System.Convert.ToString(Quarantaine[i])));
            }

            // ADDONS!

            foreach (object addon in (object[])GetWindow().LoadedAddons)
                if (addon is TemplateRecord.IRecordInstructionsPlugin)
                    ((TemplateRecord.IRecordInstructionsPlugin) addon).OnInstructionsDelete(this, DeleteTraitment, reference, instructions_);


            // The header deletions and any addon instructions go out in one call; a non-OK answer
            // throws RepException, failing the whole delete treatment.
            RepMessage Message = LienSGBDM.SGBDM.SendToReplicateur(DeleteTraitment, instructions_, No_Magasins);

            if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK) 
            {
                throw new RepGestionBase.RepException(Message);
            }
        }
        /// <summary>
        /// Builds the delete instruction for a single header; DeletingData calls it once per
        /// selected reference.
        /// </summary>
        public Instruction InstructionsDelete(string reference, string Quarantaine)
        {
            {
                return GestionBase.Delete.EntInvBar (reference, Quarantaine);
            }
        }
	}
}
