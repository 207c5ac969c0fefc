/*
 * Sets up list windows and record edit forms for sales territories, theme groups and seasons. Each
 * list window configures its browse with a table clause, a reference column and display columns,
 * and names its edit form type in TypeFormSaisie. Each edit form declares its table name, key
 * column and SqlSelect. ReceiptSQLData receives the loaded row as a string array ordered like
 * SqlSelect, and CheckData flags invalid fields. The Instruction methods build replication
 * instructions from the control text. Both edit forms report High replication priority.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Templates;
using RepGestionBase;
using LanveTo;
using LoadResources;
using MelnoBex;
using Browse;
using LienSGBDM;
using LienSGBDM.UIs;
using Listes;
using ObnoTor;
using TemplateRecord;
using RenraLix;
using JaldaNex;
using RepCommon;


namespace BaseSetup
{
    #region ParamSecteurCom

    /// <summary>
    /// List of sales territories joined to their salesperson; the left join keeps territories that
    /// have no salesperson, shown with an empty name column.
    /// </summary>
    public class ParamSecteurCom : ManagingWindow
    {
        /// <summary>
        /// Created in InitializeComponent and released by Dispose only when disposing is true and
        /// the container is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // Runs whether or not disposing is true, so the inherited window always gets its own
            // cleanup.
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
             
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(449, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 245);
            this.vSeparator2.Size = new System.Drawing.Size(505, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(449, 40);
            this.vLabelTxt.Text = "Gérer ici vos secteurs commerciaux.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(438, 261);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(341, 261);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(8, 261);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(88, 261);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(169, 261);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramCodePostal";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(509, 183);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(501, 157);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(501, 157);
            this.browse.SqlAddTable = "secteurcom AS s LEFT JOIN vendeur AS v ON (s.no_vendeur = v.no_vendeur)";
            this.browse.SqlChampDeReference = "s.no_secteurcom";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamSecteurComModif,BaseSetup";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "s.libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 160;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "v.nom";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 1;
            this.browseColumnHeader2.Text = "Vendeur";
            this.browseColumnHeader2.Width = 120;
            // 
            // ParamSecteurCom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(521, 291);
            this.Intro = "Gérer ici vos secteurs commerciaux.";
            this.MinimumSize = new System.Drawing.Size(529, 325);
            this.Name = "ParamSecteurCom";
            this.Picture = "paramCodePostal";
            this.Rights = JaldaNex.CSTRights.Params_WriteSecteurCom;
            this.Text = "Fenêtre des secteurs commerciaux";
            this.vToolTip.SetToolTip(this, "");
            this.Controls.SetChildIndex(this.vButtonDelete, 0);
            this.Controls.SetChildIndex(this.vTabControl, 0);
            this.Controls.SetChildIndex(this.vLabelTxt, 0);
            this.Controls.SetChildIndex(this.vButtonSelect, 0);
            this.Controls.SetChildIndex(this.vButtonClose, 0);
            this.Controls.SetChildIndex(this.vSeparator2, 0);
            this.Controls.SetChildIndex(this.vButtonCreate, 0);
            this.Controls.SetChildIndex(this.vButtonModify, 0);
            this.Controls.SetChildIndex(this.vPictureBox, 0);
            this.Controls.SetChildIndex(this.vSeparator1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #endregion


        public ParamSecteurCom()
        {
            // The browse's SQL clause, reference column, columns and TypeFormSaisie are set only
            // here, so the window has no data source without this call.
            InitializeComponent();
        }
    }
    #endregion




    #region ParamSecteurComModif

    /// <summary>
    /// Edit form for one sales territory, opened by the browse of ParamSecteurCom through its
    /// TypeFormSaisie type name; renaming this class or its namespace breaks that link.
    /// </summary>
    public class ParamSecteurComModif : RecordSQLObject
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Salesperson picker bound to the Vendeur table; its Choix receives the no_vendeur column
        /// on load and is sent back unchanged on add and update.
        /// </summary>
        private AvRechFile avRechFileVendeur;
        private VGroupBox vGroupMain;
        /// <summary>
        /// Tied to the libelle field of TableSchema through Champs and FileSchema.
        /// </summary>
        private SchemaTextBox vTextBoxLibelle;
        private VLabel vLabelLibelle;
        private VLabel vLabelVendeur;


        public ParamSecteurComModif()
        {
            InitializeComponent();

            
        }

        /// <summary>
        /// Table name passed to the base record handling; the key column and row query come from
        /// IdTable and SqlSelect set in InitializeComponent.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "secteurCom";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Cr\u00e9ation d'un secteur commercial");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise \u00e0 jour d'un secteur commercial");
        }

        /// <summary>
        /// Territory changes are replicated at high priority.
        /// </summary>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.High;
        }

        /// <summary>
        /// Column order in SqlData follows SqlSelect ("libelle, no_vendeur"), so index 0 is the
        /// label and index 1 the salesperson number; reordering SqlSelect requires changing these
        /// indexes.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // The group caption gets the loaded label appended, so an edit form reads "Secteur
            // commercial <label>" while a create form keeps the plain caption.
            this.vGroupMain.Text += " " + SqlData[0];

            this.vTextBoxLibelle.Text = SqlData[0];
            this.avRechFileVendeur.Choix = SqlData[1];
        }

        protected override bool CheckData()
        {
            bool ok = true;

            // Every check runs even after one fails, so all invalid fields get flagged in a single
            // pass instead of stopping at the first.
            if(!this.avRechFileVendeur.CheckMustExist(true))
                ok = false;

            // Only an exactly empty label is rejected; a label made of spaces passes this check.
            if (this.vTextBoxLibelle.Text == "")
            {
                // The hotspot marks the field in place and is not kept in a variable, so the
                // constructor itself must attach it to the control.
                new VCtrlHotSpot(this.vTextBoxLibelle, 150994945);
                ok = false;
            }

            return ok;
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // The salesperson goes out as the raw Choix text, which CheckData has already required
            // to exist.
            return GestionBase.Add.SecteurCom(this.vTextBoxLibelle.Text, this.avRechFileVendeur.Choix);
        }

        /// <summary>
        /// The label and salesperson are both sent in full along with the record reference, whether
        /// or not either was edited.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.SecteurCom(this.vTextBoxLibelle.Text, this.avRechFileVendeur.Choix, reference);
        }

        /// <summary>
        /// Deletion needs only the record reference and the quarantine value; no field from the
        /// form is used.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.SecteurCom(reference, Quarantaine);
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this sets IdTable and SqlSelect, which decide the row to load and
        /// the column order that ReceiptSQLData indexes into.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.avRechFileVendeur = new RenraLix.AvRechFile();
            this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vLabelVendeur = new MelnoBex.VLabel();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = Color.Transparent;
            this.vGroupMain.Controls.Add(this.avRechFileVendeur);
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Controls.Add(this.vLabelVendeur);
            this.vGroupMain.Dock = DockStyle.Fill;
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(280, 73);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Secteur commercial";
            // 
            // avRechFileVendeur
            // 
            this.avRechFileVendeur.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.avRechFileVendeur.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileVendeur.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileVendeur.IgnoreRef = "";
            this.avRechFileVendeur.Location = new System.Drawing.Point(72, 41);
            this.avRechFileVendeur.Name = "avRechFileVendeur";
            this.avRechFileVendeur.Size = new System.Drawing.Size(202, 21);
            this.avRechFileVendeur.TabIndex = 3;
            this.avRechFileVendeur.TableToUse = RenraLix.AvRechFile.table.Vendeur;
            this.avRechFileVendeur.Titre = "";
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = this.TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(72, 19);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(202, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 22);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(37, 13);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "&Libellé";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelVendeur
            // 
            this.vLabelVendeur.AutoSize = true;
            this.vLabelVendeur.BackColor = Color.Transparent;
            this.vLabelVendeur.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelVendeur.Location = new System.Drawing.Point(6, 46);
            this.vLabelVendeur.Name = "vLabelVendeur";
            this.vLabelVendeur.Size = new System.Drawing.Size(47, 13);
            this.vLabelVendeur.TabIndex = 2;
            this.vLabelVendeur.Text = "Ven&deur";
            this.vLabelVendeur.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ParamSecteurComModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_secteurcom";
            this.Name = "ParamSecteurComModif";
            this.Size = new System.Drawing.Size(280, 73);
            this.SqlSelect = "libelle, no_vendeur FROM secteurcom";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
    #endregion


    #region ParamThemesGroupeModif
    /// <summary>
    /// Edit form for a theme group, which has only a required label.
    /// </summary>
    public class ParamThemesGroupeModif : RecordSQLObject
    {
        private VGroupBox vGroupMain;
        private SchemaTextBox vTextBoxLibelle;
        private VLabel vLabelLibelle;

        /// <summary>
        /// IdTable carries the gt prefix because SqlSelect aliases groupetheme as gt; changing the
        /// alias in one place requires changing it in the other.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = Color.Transparent;
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Dock = DockStyle.Fill;
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(256, 63);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Groupe th\u00E8me";
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = this.TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(9, 35);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(239, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 16);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(37, 13);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "&Libell\u00e9";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ParamThemesGroupeModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "gt.no_groupetheme";
            this.Name = "ParamThemesGroupeModif";
            this.Size = new System.Drawing.Size(256, 63);
            this.SqlSelect = "gt.no_groupetheme, gt.libelle FROM groupetheme AS gt";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

        }

        public ParamThemesGroupeModif()
        {
            InitializeComponent();
        }

        protected override string GetSQLTableName()
        {
            // Returns the bare table name, without the gt alias used in SqlSelect and IdTable.
            return "groupetheme";
        }

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            // Same High priority as the sales territory form.
            return RepCommon.Constantes.RepPriorities.High;
        }

        /// <summary>
        /// Here SqlSelect puts gt.no_groupetheme first, so the label is at index 1, unlike the
        /// sales territory form where it is at index 0.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // As in the territory form, an edit appends the loaded label to the "Groupe thème"
            // caption.
            this.vGroupMain.Text += " " + SqlData[1];
            this.vTextBoxLibelle.Text = SqlData[1];
        }

        protected override bool CheckData()
        {
            bool ok = true;

            // The label is the only field here, so this single exact-empty test is the whole
            // validation; a label made only of spaces passes.
            if (this.vTextBoxLibelle.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxLibelle, 150994945);
                ok = false;
            }

            return ok;
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // Only the label is sent; no key value comes from the form when creating.
            return GestionBase.Add.ThemesGroupe(this.vTextBoxLibelle.Text);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.ThemesGroupe(this.vTextBoxLibelle.Text, reference);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Like the territory form, deletion uses only the reference and the quarantine value.
            return GestionBase.Delete.ThemesGroupe(reference, Quarantaine);
        }

        protected override string GetTitleOnCreate()
        {
            // Both titles pass through LoadPack.Translate, so the French text here acts as the
            // lookup key.
            return LoadPack.Translate("Cr\u00e9ation d'un groupe de th\u00e8mes");
        }
        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise \u00e0 jour d'un groupe de th\u00e8mes");
        }
    }
    #endregion

    #region ParamSaisons
    /// <summary>
    /// List of seasons; its create and edit actions open ParamSaisonsModif through the type name
    /// given in TypeFormSaisie.
    /// </summary>
    public class ParamSaisons : ManagingWindow
    {
        /// <summary>
        /// The only display column; it shows libelle from the saison table.
        /// </summary>
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private System.ComponentModel.IContainer components;

        public ParamSaisons()
        {
            // The browse table, reference column and edit form type are set only inside this call.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Same window layout as the territory list, but with one label column, a browse on saison
        /// keyed by no_saison, and Rights given as a cast integer instead of a named constant.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
             
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(449, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 245);
            this.vSeparator2.Size = new System.Drawing.Size(505, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(449, 40);
            this.vLabelTxt.Text = "Gérer ici les saisons.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(438, 261);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(341, 261);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionner l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(8, 261);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Créer un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(88, 261);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(168, 261);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramSaison";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(509, 183);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(501, 157);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(501, 157);
            this.browse.SqlAddTable = "saison";
            this.browse.SqlChampDeReference = "no_saison";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamSaisonsModif, BaseSetup";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 120;
            // 
            // ParamSaisons
            // 
            this.ClientSize = new System.Drawing.Size(521, 291);
            this.Intro = "Gérer ici les saisons.";
            this.MinimumSize = new System.Drawing.Size(529, 325);
            this.Name = "ParamSaisons";
            this.Picture = "paramSaison";
            this.Rights = ((JaldaNex.CSTRights)(37));
            this.Text = "Fenêtre des saisons";
            this.vToolTip.SetToolTip(this, "");
            this.Controls.SetChildIndex(this.vLabelTxt, 0);
            this.Controls.SetChildIndex(this.vButtonSelect, 0);
            this.Controls.SetChildIndex(this.vButtonClose, 0);
            this.Controls.SetChildIndex(this.vSeparator2, 0);
            this.Controls.SetChildIndex(this.vButtonCreate, 0);
            this.Controls.SetChildIndex(this.vButtonModify, 0);
            this.Controls.SetChildIndex(this.vButtonDelete, 0);
            this.Controls.SetChildIndex(this.vPictureBox, 0);
            this.Controls.SetChildIndex(this.vSeparator1, 0);
            this.Controls.SetChildIndex(this.vTabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
    #endregion
}
