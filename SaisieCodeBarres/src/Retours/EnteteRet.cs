/*
 * Edits the header of a barcode entry record in the entmvtbar table and then hands off to the
 * SaisieRetour entry window. The constructor fills the controls from a default DatasRet. LoadData
 * reads an existing row in a background Traitment, and its completion handler copies the row into
 * the controls. SaveData validates with CheckData and copies the controls into _LocalDatas. It
 * sends an update through the replicator only when the values differ from _DatasRet, then opens
 * SaisieRetour under this window's owner and closes this window once that window reactivates its
 * parent. DeletingData builds one delete instruction per reference, lets loaded addons extend the
 * batch, and sends it.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Browse;
using RepCommon;
using TemplateRecord;
using DesignProgress;
using ObnoTor;
using TemplateObjet;
using logger;
using RepClient;
using LienSGBDM;
using System.Data;
using RepGestionSQL;
using Parametre;
using ParamXml;
using GestionBase;
using RepGestionBase.Replication;
using RepGestionBase;
using LoadResources;

namespace SaisieCodeBarres.Retours
{
    /// <summary>
    /// Contrôle de l'entête d'un mouvement
    /// </summary>
    public class EnteteRet : RecordObjectControl, IEntBar
    {
        #region Colonnes d'entête
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        #endregion

        #region Contrôles
        private MelnoBex.VLabel vLabelMag;
        private MelnoBex.VLabel vLabelColl;
        private MelnoBex.VLabel vLabelLib;
        private MelnoBex.VLabel vLabelDate;
        private MelnoBex.VLabel vLabelType;
        private MelnoBex.AvComboBoxEnum vComboBoxTypeRet;
        private RenraLix.AvRechFile AvRechFileMagasin;
        private RenraLix.AvRechFile AvRechFileCollection;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLib;
        private ObnoTor.AvDate avDate;
        private System.ComponentModel.IContainer components;
        private MelnoBex.VGroupBox vGroupBoxEntete;
        /// <summary>
        /// These columns read SQL fields through the aliases e, m and c; bColumnMag also gets a
        /// forced format in the constructor that uses the alias "m".
        /// </summary>
        private Browse.BrowseColumnHeader bColumnCodeEnt;
        private Browse.BrowseColumnHeader bColumnDate;
        private Browse.BrowseColumnHeader bColumnLib;
        private Browse.BrowseColumnHeader bColumnMag;
        private Browse.BrowseColumnHeader bColumnColl;
        #endregion

        /// <summary>
        /// Header as read from the database, or the defaults for a new header; SaveData compares it
        /// with _LocalDatas and replaces it when they differ.
        /// </summary>
        private DatasRet _DatasRet;
        /// <summary>
        /// Values copied from the controls in SaveData; this same object is handed to SaisieRetour,
        /// so changes made there are seen here.
        /// </summary>
        private DatasRet _LocalDatas = new DatasRet();

        /// <summary>
        /// List received through SetBrowseContext and passed on in _LocalDatas.ToRefresh.
        /// </summary>
        private ListeSaisie _ToRefresh;

        /// <summary>
        /// Destructeur
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.vLabelMag = new MelnoBex.VLabel();
            this.vLabelColl = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.vLabelDate = new MelnoBex.VLabel();
            this.vLabelType = new MelnoBex.VLabel();
            this.vComboBoxTypeRet = new MelnoBex.AvComboBoxEnum();
            this.AvRechFileMagasin = new RenraLix.AvRechFile();
            this.AvRechFileCollection = new RenraLix.AvRechFile();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.avDate = new ObnoTor.AvDate();
            this.vGroupBoxEntete = new MelnoBex.VGroupBox();
            this.bColumnCodeEnt = new Browse.BrowseColumnHeader();
            this.bColumnDate = new Browse.BrowseColumnHeader();
            this.bColumnLib = new Browse.BrowseColumnHeader();
            this.bColumnMag = new Browse.BrowseColumnHeader();
            this.bColumnColl = new Browse.BrowseColumnHeader();
            this.vGroupBoxEntete.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = "entmvtbar";
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "Libelle";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Libelle";
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "Date";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Date";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 75;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "date";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Date";
            this.browseColumnHeader2.Width = 75;
            // 
            // vLabelMag
            // 
            this.vLabelMag.AutoSize = true;
            this.vLabelMag.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMag.Location = new System.Drawing.Point(3, 112);
            this.vLabelMag.Name = "vLabelMag";
            this.vLabelMag.Size = new System.Drawing.Size(47, 13);
            this.vLabelMag.TabIndex = 8;
            this.vLabelMag.Text = "&Magasin";
            // 
            // vLabelColl
            // 
            this.vLabelColl.AutoSize = true;
            this.vLabelColl.BackColor = System.Drawing.Color.Transparent;
            this.vLabelColl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelColl.Location = new System.Drawing.Point(3, 68);
            this.vLabelColl.Name = "vLabelColl";
            this.vLabelColl.Size = new System.Drawing.Size(53, 13);
            this.vLabelColl.TabIndex = 4;
            this.vLabelColl.Text = "&Collection";
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(184, 68);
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
            // vLabelType
            // 
            this.vLabelType.AutoSize = true;
            this.vLabelType.BackColor = System.Drawing.Color.Transparent;
            this.vLabelType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelType.Location = new System.Drawing.Point(3, 22);
            this.vLabelType.Name = "vLabelType";
            this.vLabelType.Size = new System.Drawing.Size(31, 13);
            this.vLabelType.TabIndex = 0;
            this.vLabelType.Text = "&Type";
            // 
            // vComboBoxTypeRet
            // 
            this.vComboBoxTypeRet.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxTypeRet.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxTypeRet.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxTypeRet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxTypeRet.DropDownWidth = 175;
            this.vComboBoxTypeRet.Enumeration = "RepCommon.OpMvt, RepCommon";
            this.vComboBoxTypeRet.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeRet.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeRet.FormattingEnabled = true;
            this.vComboBoxTypeRet.Location = new System.Drawing.Point(6, 38);
            this.vComboBoxTypeRet.Name = "vComboBoxTypeRet";
            this.vComboBoxTypeRet.Size = new System.Drawing.Size(160, 21);
            this.vComboBoxTypeRet.TabIndex = 1;
            // 
            // AvRechFileMagasin
            // 
            this.AvRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileMagasin.IgnoreRef = "";
            this.AvRechFileMagasin.Location = new System.Drawing.Point(6, 128);
            this.AvRechFileMagasin.Name = "AvRechFileMagasin";
            this.AvRechFileMagasin.PreActiveRechereche = false;
            this.AvRechFileMagasin.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileMagasin.TabIndex = 9;
            this.AvRechFileMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.AvRechFileMagasin.Titre = "";
            // 
            // AvRechFileCollection
            // 
            this.AvRechFileCollection.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileCollection.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileCollection.IgnoreRef = "";
            this.AvRechFileCollection.Location = new System.Drawing.Point(6, 84);
            this.AvRechFileCollection.Name = "AvRechFileCollection";
            this.AvRechFileCollection.PreActiveRechereche = false;
            this.AvRechFileCollection.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileCollection.TabIndex = 5;
            this.AvRechFileCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.AvRechFileCollection.Titre = "";
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.Champs = "libelle";
            this.schemaTextBoxLib.FileSchema = TableSchema;
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(187, 84);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 7;
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(187, 38);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 3;
            // 
            // vGroupBoxEntete
            // 
            this.vGroupBoxEntete.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxEntete.Controls.Add(this.vComboBoxTypeRet);
            this.vGroupBoxEntete.Controls.Add(this.avDate);
            this.vGroupBoxEntete.Controls.Add(this.schemaTextBoxLib);
            this.vGroupBoxEntete.Controls.Add(this.AvRechFileCollection);
            this.vGroupBoxEntete.Controls.Add(this.AvRechFileMagasin);
            this.vGroupBoxEntete.Controls.Add(this.vLabelMag);
            this.vGroupBoxEntete.Controls.Add(this.vLabelColl);
            this.vGroupBoxEntete.Controls.Add(this.vLabelType);
            this.vGroupBoxEntete.Controls.Add(this.vLabelLib);
            this.vGroupBoxEntete.Controls.Add(this.vLabelDate);
            this.vGroupBoxEntete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxEntete.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxEntete.Name = "vGroupBoxEntete";
            this.vGroupBoxEntete.Size = new System.Drawing.Size(355, 155);
            this.vGroupBoxEntete.TabIndex = 0;
            this.vGroupBoxEntete.TabStop = false;
            this.vGroupBoxEntete.Text = "Saisie de l\'entête";
            // 
            // bColumnCodeEnt
            // 
            this.bColumnCodeEnt.ChampSQL = "e.code_ent";
            this.bColumnCodeEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCodeEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCodeEnt.FormatChamp = Listes.ColumnCasing.Code;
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
            // EnteteRet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupBoxEntete);
            this.MinimumSize = new System.Drawing.Size(355, 155);
            this.Name = "EnteteRet";
            this.Size = new System.Drawing.Size(355, 155);
            this.ApresLectureXml += new System.EventHandler(this.EnteteRet_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.EnteteRet_AvantSauvegardXml);
            this.vGroupBoxEntete.ResumeLayout(false);
            this.vGroupBoxEntete.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Propriétés
        /// <summary>
        /// When false, a modified header is saved with maj set to 0 and the window closes without
        /// opening SaisieRetour; an unchanged or new header opens it either way.
        /// </summary>
        public bool OpenSaisie
        {
            get
            {
                return _OpenSaisie;
            }
            set
            {
                _OpenSaisie = value;
            }
        }
        #endregion
        private bool _OpenSaisie = true;
        public EnteteRet()
            : base()
        {
            InitializeComponent();

            // A fresh DatasRet supplies the defaults shown for a new header; LoadData later
            // overwrites them for an existing one.
            _DatasRet = new DatasRet();

            vComboBoxTypeRet.SelectedItem = _DatasRet.Type;
            avDate.Date = _DatasRet.Date;
            schemaTextBoxLib.Text = _DatasRet.Libelle;
            AvRechFileCollection.Choix = _DatasRet.No_Collection;
            AvRechFileMagasin.Choix = _DatasRet.No_Magasin;

            AutoFormat.ForceFormat(bColumnMag, FormatHeaderType.Magasin, "m", "so");
        }

        #region Event ApresLectureXml & AvantSauvegardXml

        private void EnteteRet_AvantSauvegardXml(object sender, EventArgs e)
        {
            // Keeps the type chosen last by storing its combo index under this section and key;
            // EnteteRet_ApresLectureXml reads it back, with 0 as the default.
            CurrentUser.ConfortParams.SetParam("Entête de retour CB", "Type Ret", vComboBoxTypeRet.SelectedIndex);
        }

        private void EnteteRet_ApresLectureXml(object sender, EventArgs e)
        {
            vComboBoxTypeRet.SelectedIndex = (Int32)CurrentUser.ConfortParams.GetParam("Entête de retour CB", "Type Ret", 0);
        }
        #endregion
        /// <summary>
        /// Retourne le titre d'une fenêtre de création 
        /// </summary>
        /// <returns></returns>
        protected override string GetTitleOnCreate()
        {
            return "Création d'une saisie de codes barres";
        }

        /// <summary>
        /// Retourne le titre d'une fenêtre de modification 
        /// </summary>
        /// <returns></returns>
        protected override string GetTitleOnUpdate()
        {
            return "Modification d'une saisie de codes barres";
        }

        /// <summary>
        /// Setter du paramètre de contexte de browse
        /// </summary>
        /// <param name="Data">Information du contexte</param>
        public override void SetBrowseContext(object Data)
        {
            // The cast throws InvalidCastException if Data is neither a ListeSaisie nor null.
            _ToRefresh = (ListeSaisie)Data;
        }

        /// <summary>
        /// Table SQL en cours d'utilisation
        /// </summary>
        /// <returns></returns>
        protected override string GetSQLTableName()
        {
            // Must stay the same as TableSchema.Table set in InitializeComponent.
            return "entmvtbar";
        }

        /// <summary>
        /// Charge l'entête correspondant à la référence
        /// </summary>
        /// <param name="Ref"></param>
        public override void LoadData(object Ref)
        {
            base.LoadData(Ref);

            // An empty reference means a new header, so nothing is read and the constructor
            // defaults remain in the controls.
            if (Ref.ToString() != "")
            {
                // The reference travels as ContextData; the query runs in loadEntete_TraitmentProc
                // and the controls are filled in loadEntete_TraitmentComplete.
                Traitment LoadEntete = new Traitment();
                LoadEntete.ContextData = Ref.ToString();
                LoadEntete.TraitmentProc += new Traitment.TraitmentEventHandler(loadEntete_TraitmentProc);
                LoadEntete.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(loadEntete_TraitmentComplete);
                LoadEntete.BeginExecute(FindForm());
            }
        }

        /// <summary>
        /// Evenement du traitement de chargement
        /// </summary>
        /// <param name="Source">Instance du traitement</param>
        /// <param name="Stats"></param>
        private void loadEntete_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            String id = Convert.ToString(Source.ContextData);

            StringBuilder Sql = new StringBuilder();
            Sql.Append("SELECT no_entmvtbar, no_magasin, no_collection, date, libelle, flag, maj FROM entmvtbar ");
            // Single quotes are doubled so the id stays one SQL literal; for example O'X becomes
            // 'O''X'.
            Sql.AppendFormat("WHERE no_entmvtbar = '{0}'", id.Replace("'", "''"));

            // The connection is tied to this Traitment and is released in the finally block even
            // if the update or the read throws.
            IDbConnection Conn = SGBDM.ListeConnexions.GetConnection(Source);

            try
            {
                // Before the row is read, an update setting maj to -1 for this id goes to the
                // replicator; ApresUpdateCB throws if the answer is not OK.
                InstUpdateNoInterne InstUpdate = new InstUpdateNoInterne("entmvtbar", new Field[] {new Field("maj", -1)}, id);

                SGBDM.SendToReplicateur(this.FindForm(), LoadResources.LoadPack.Translate("Utilisation de l'entête"), new SGBDM.SendToReplicateurEndOperationHandler(ApresUpdateCB), InstUpdate);

                SQLDirectReader reader = new SQLDirectReader(Conn, Sql.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
                reader.Execute(Source);
            }
            finally
            {
                SGBDM.ListeConnexions.Delock(Conn);
            }
        }

        /// <summary>
        /// Evenement du composant SQLDirectReader
        /// </summary>
        /// <param name="Reader">Instance de SQLDirectReader ayant levé l'évènement</param>
        /// <param name="SqlDataResult">résultat de l'éxécution</param>
        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Indices follow the SELECT order; flag is cast to OpMvt and maj to OpMaj. With no
            // matching row, _DatasRet keeps its previous values. Only no_magasin and no_collection
            // are null-checked, so a NULL date, libelle, flag or maj makes the read throw.
            // CancelCheck on each row lets the Traitment be cancelled.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                _DatasRet.Reference = SqlDataResult.DataReader.GetString(0);
                if (!SqlDataResult.DataReader.IsDBNull(1)) _DatasRet.No_Magasin = SqlDataResult.DataReader.GetString(1);
                if (!SqlDataResult.DataReader.IsDBNull(2)) _DatasRet.No_Collection = SqlDataResult.DataReader.GetString(2);
                _DatasRet.Date = SqlDataResult.DataReader.GetDateTime(3);
                _DatasRet.Libelle = SqlDataResult.DataReader.GetString(4);
                _DatasRet.Type = (OpMvt)SqlDataResult.DataReader.GetInt32(5);
                _DatasRet.MAJ = (OpMaj)SqlDataResult.DataReader.GetInt32(6);
            }
        }

        /// <summary>
        /// Evenement de l'objet Traitment
        /// </summary>
        /// <param name="Source">Instance de l'objet Traitment</param>
        /// <param name="Error">Gestion des erreurs</param>
        private void loadEntete_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The controls change only when loading succeeded. A NULL collection becomes "" and
            // the picker is reset, so SaveData and IsSame compare "" rather than null.
            if (Error == null)
            {
                if (_DatasRet.No_Collection == null)
                {
                    _DatasRet.No_Collection = "";
                    AvRechFileCollection.ResetObject();
                }
                else
                {
                    AvRechFileCollection.Choix = _DatasRet.No_Collection;
                }

                AvRechFileMagasin.Choix = _DatasRet.No_Magasin;
                avDate.Date = _DatasRet.Date;
                schemaTextBoxLib.Text = _DatasRet.Libelle;

                vComboBoxTypeRet.SelectedItem = _DatasRet.Type;
            }
        }

        /// <summary>
        /// Méthode surchargé permettant à l'utilisateur de vérifier les saisies du formulaires
        /// </summary>
        protected override bool CheckData()
        {
            // Every check runs even after one fails, so every invalid field is marked in the same
            // pass.
            bool CheckOK = true;

            // Fires only when MAJ is 1 or more and the type has changed; No is the default button,
            // and answering No fails the check. The cast throws if no type is selected.
            if ((int)_DatasRet.MAJ >= 1 && _DatasRet.Type != (OpMvt)vComboBoxTypeRet.SelectedItem)
            {
                CheckOK = MessageBox.Show(FindForm(), LoadPack.Translate("Vous avez changé le type d'un bon qui a précédemment été mis à jour. Souhaitez-vous conserver ce choix et continuer ?"), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }

            if (schemaTextBoxLib.Text == "")
            {
                new VCtrlHotSpot(schemaTextBoxLib, 0x9000001);
                CheckOK = false;
            }

            // A year before 1800 is taken as no date entered.
            if (avDate.Date.Year < 1800)
            {
                new VCtrlHotSpot(avDate, 0x9000001);
                CheckOK = false;
            }

            if (AvRechFileMagasin.CheckMustExist(true) == false)
            {
                CheckOK = false;
            }

            return CheckOK;
        }

        /// <summary>
        /// Sauvegarde de l'entête et ouverture de la saisie
        /// </summary>
        public override void SaveData()
        {
            // On failure nothing is saved, and the marked fields remain for the user to correct.
            if (CheckData() == false)
            {
                return;
            }

            // _Reference is the record key; it is "" for a header that is being created.
            _LocalDatas.Reference = _Reference.ToString();
            _LocalDatas.Type = (OpMvt)vComboBoxTypeRet.SelectedItem;
            _LocalDatas.Date = avDate.Date;
            _LocalDatas.Libelle = schemaTextBoxLib.Text;
            _LocalDatas.No_Collection = AvRechFileCollection.Choix;
            _LocalDatas.No_Magasin = AvRechFileMagasin.Choix;
            _LocalDatas.ToRefresh = _ToRefresh;

            // Existing header: if the values changed, the update is sent and the flow continues in
            // ApresUpdateCBFin; otherwise SaisieRetour opens at once.
            if (_Reference.ToString() != "")
            {
                if (!_DatasRet.IsSame(_LocalDatas))
                {
                    _DatasRet.bHasBeenModified = true;
                    _DatasRet = _LocalDatas;

                    // The update is built from the new values, which are now held in _DatasRet.
                    Instruction Inst = _DatasRet.GetInstructionUpdate();

                    // Utilisé par la fenêtre Gestion des mouvements
                    if (_OpenSaisie == false)
                    {
                        (Inst as InstructionIU).Fields.Add(new Field("maj", 0));
                    }

                    // When the replicator answers, ApresUpdateCBFin continues and opens or skips
                    // the entry window.
                    SGBDM.SendToReplicateur(this.FindForm(), LoadResources.LoadPack.Translate("Modification de l'entête"), new SGBDM.SendToReplicateurEndOperationHandler(ApresUpdateCBFin), Inst);
                }
                else
                {
                    /* La liste en cours n'est pas rafraichie tout de suite */

                    // On récupère le owner de la feuille avant opération
                    Form FatherWin = GetWindow().Owner;

                    _ValidatedRecord = false;
                    // Here the reference is not empty, so this window stays visible while
                    // SaisieRetour is open.
                    GetWindow().Visible = (_Reference.ToString() != "");

                    // The owner was read before this window could be hidden, so SaisieRetour opens
                    // under the same parent.
                    VForm Saisie = new SaisieRetour(_LocalDatas);
                    Saisie.ApresParentReactive += new EventHandler(SaisieRet_ApresParentReactive);
                    Saisie.ShowOwned(FatherWin);
                }
            }
            else
            {
                /* La liste en cours n'est pas rafraichie tout de suite */

                // On récupère le owner de la feuille avant opération
                Form FatherWin = GetWindow().Owner;

                _ValidatedRecord = false;
                // For a creation _Reference is "", so this evaluates to false and this window is
                // hidden while SaisieRetour is open.
                GetWindow().Visible = (_Reference.ToString() != "");

                VForm Saisie = new SaisieRetour(_LocalDatas);
                Saisie.ApresParentReactive += new EventHandler(SaisieRet_ApresParentReactive);
                Saisie.ShowOwned(FatherWin);
            }
        }

        /// <summary>
        /// La fenêtre de saisie est prête à être affichée
        /// </summary>
        private void SaisieRet_ApresParentReactive(object sender, EventArgs e)
        {
            //Si création de l'entete, on passe en consultation uniquement
            if (_LocalDatas.Reference != "")
            {
                // For an edit, Reference was set in SaveData; for a creation it stays "" unless
                // SaisieRetour, which holds this same object, changed it. In either case a
                // non-empty value becomes this record's reference.
                _ValidatedRecord = true;
                _Reference = _LocalDatas.Reference;
            }
            // Dispose la fenêtre
            if (GetWindow() != null)
            {
                GetWindow().Close();
            }
        }

        private void ApresUpdateCB(RepMessage Message)
        {
            // Throwing stops the load path when the replicator rejects the maj update.
            if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new global::logger.UEG_Exception(0x100001E, Message.StrErr);
            }
        }

        private void ApresUpdateCBFin(RepMessage Message)
        {
            if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new global::logger.UEG_Exception(0x100001E, Message.StrErr);
            }

            // On récupère le owner de la feuille avant opération
            Form FatherWin = GetWindow().Owner;

            // The update has already been saved, so the record is validated before this window is
            // hidden.
            _ValidatedRecord = true;
            GetWindow().Visible = false;

            VForm Saisie = new SaisieRetour(_LocalDatas);
            Saisie.ApresParentReactive += new EventHandler(SaisieRet_ApresParentReactive2);
            // When OpenSaisie is false, SaisieRetour is created but never shown, so its handler
            // never fires and this window is closed here instead.
            if (_OpenSaisie)
            {
                Saisie.ShowOwned(FatherWin);
            }
            else
            {
                if (GetWindow() != null)
                {
                    GetWindow().Close();
                }
            }
        }

        /// <summary>
        /// The record was validated in ApresUpdateCBFin, so this handler only closes the window.
        /// </summary>
        private void SaisieRet_ApresParentReactive2(object sender, EventArgs e)
        {
            // Dispose la fenêtre
            if (GetWindow() != null)
            {
                GetWindow().Close();
            }
        }

        /// <summary>
        /// Suppression des données
        /// </summary>
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Instructions Insts = new Instructions();

            // reference and Quarantaine are read in parallel by index, so Quarantaine must be at
            // least as long as reference.
            for (int i = 0; i < reference.Length; i++)
            {
                Insts.Add(InstructionsDelete(Convert.ToString(reference[i]), Convert.ToString(Quarantaine[i])));
            }

            // Every loaded addon that implements IRecordInstructionsPlugin can add its own
            // instructions to the batch before it is sent.
            foreach (Object Addon in GetWindow().LoadedAddons)
            {
                if (Addon is IRecordInstructionsPlugin)
                {
                    (Addon as IRecordInstructionsPlugin).OnInstructionsDelete(this, DeleteTraitment, reference, Insts);
                }
            }

            RepMessage Message;
            // The whole batch is sent in one call with No_Magasins; any answer other than OK
            // throws RepException.
            Message = SGBDM.SendToReplicateur(DeleteTraitment, Insts, No_Magasins);
            if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new RepException(Message);
            }
        }

        /// <summary>
        /// Public, so the delete instruction for one header can be built without running
        /// DeletingData.
        /// </summary>
        public Instruction InstructionsDelete(String reference, String Quarantaine)
        {
            return Delete.EntMvtBar(reference, Quarantaine);
        }
    }
}
