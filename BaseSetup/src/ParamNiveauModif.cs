/*
 * A WinForms editor for one record in any of four tables, niveau1 to niveau4, each read as an id
 * column plus a "libelle" column. The base class builds a group box with one labelled text box
 * bound to "libelle", copies a received row into it and rejects an empty value. Each subclass
 * overrides SetHandledCategorySpecifics to retarget the id column, select and captions, and builds
 * add, update and delete instructions from the text box. The constructor runs InitializeComponent
 * before the specifics hook, and UpdateIU reapplies the hook after the base refresh except in
 * design mode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseSetup
{
    /// <summary>
    /// Shared editor layout and behaviour; used directly it stays on the niveau1 settings written
    /// by InitializeComponent.
    /// </summary>
    public class ParamNiveauModif : TemplateRecord.RecordSQLObject
    {
        /// <summary>
        /// Protected so subclasses can replace its caption with the configured level name.
        /// </summary>
        protected MelnoBex.VGroupBox vGroupMain;
        /// <summary>
        /// Holds the only editable value; CheckData and the subclasses' Instruction methods read
        /// its Text.
        /// </summary>
        protected LienSGBDM.UIs.SchemaTextBox vTextBoxLibelle;
        private MelnoBex.VLabel vLabelLibelle;

        public ParamNiveauModif()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which writes niveau1 defaults for IdTable, Name and
            // SqlSelect that the hook overwrites. A C# virtual call here reaches the subclass
            // override before any subclass constructor body runs; the subclasses here declare no
            // fields or constructors.
            SetHandledCategorySpecifics();
        }

        public override void UpdateIU()
        {
            // In the designer the refresh is skipped entirely, so neither the base refresh nor the
            // hook runs.
            if (Parametre.Params.DesignMode) { return; }

            base.UpdateIU();
            // Called after base.UpdateIU so the subclass captions and table settings are the last
            // values set on each refresh.
            SetHandledCategorySpecifics();
        }

        /// <summary>
        /// Empty hook; overrides set vGroupMain.Text, IdTable, Name, SqlSelect and Text for their
        /// own table.
        /// </summary>
        protected virtual void SetHandledCategorySpecifics()
        {
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Sets the niveau1 defaults; the text box takes its FileSchema from TableSchema as it
        /// stands when this runs.
        /// </summary>
        private void InitializeComponent()
        {
			vGroupMain = new MelnoBex.VGroupBox();
			vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
			vLabelLibelle = new MelnoBex.VLabel();
			vGroupMain.SuspendLayout();
			SuspendLayout();
			vGroupMain.BackColor = System.Drawing.Color.Transparent;
			vGroupMain.Controls.Add(vTextBoxLibelle);
			vGroupMain.Controls.Add(vLabelLibelle);
			vGroupMain.Location = new System.Drawing.Point(0, 0);
			vGroupMain.Name = "vGroupMain";
			vGroupMain.Size = new System.Drawing.Size(280, 48);
			vGroupMain.TabIndex = 0;
			vGroupMain.TabStop = false;
			vGroupMain.Text = "Niveau 1";
			vTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			vTextBoxLibelle.Champs = "libelle";
			vTextBoxLibelle.FileSchema = TableSchema;
			vTextBoxLibelle.ForceColor = false;
			vTextBoxLibelle.Location = new System.Drawing.Point(63, 19);
			vTextBoxLibelle.Name = "vTextBoxLibelle";
			vTextBoxLibelle.Size = new System.Drawing.Size(211, 20);
			vTextBoxLibelle.TabIndex = 1;
			vToolTip.SetToolTip(vTextBoxLibelle, "Désignation du niveau");
			vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
			vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
			vLabelLibelle.Location = new System.Drawing.Point(6, 20);
			vLabelLibelle.Name = "vLabelLibelle";
			vLabelLibelle.Size = new System.Drawing.Size(51, 16);
			vLabelLibelle.TabIndex = 0;
			vLabelLibelle.Text = "&Libellé";
			vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			Controls.Add(vGroupMain);
			IdTable = "no_niveau1";
			Name = "ParamNiveauModif";
			Size = new System.Drawing.Size(280, 48);
			SqlSelect = "no_niveau1, libelle FROM niveau1";
			vGroupMain.ResumeLayout(false);
            vGroupMain.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// SqlData follows SqlSelect's column order, so index 0 is the id and index 1 is libelle.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // Appends rather than replaces: a caption "Niveau 1" and a libelle "Nord" give "Niveau
            // 1 Nord".
            vGroupMain.Text += " " + SqlData[1];
            vTextBoxLibelle.Text = SqlData[1];
        }

        /// <summary>
        /// Every level editor reports the same High priority.
        /// </summary>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority() { return RepCommon.Constantes.RepPriorities.High; }

        /// <summary>
        /// Fails only on an exactly empty string; a value of spaces passes.
        /// </summary>
        protected override bool CheckData()
        {
            bool _CleanExit = true;
            if (vTextBoxLibelle.Text == "")
            {
                // Marks the text box with a hotspot carrying the given code and returns false
                // without other checks.
                new ObnoTor.VCtrlHotSpot(this.vTextBoxLibelle, 150994945);
                _CleanExit = false;
            }
            return _CleanExit;
        }
    }

    /// <summary>
    /// Level 1 editor; its table values repeat the InitializeComponent defaults, but its captions
    /// use the configured level 1 name.
    /// </summary>
    public class ParamNiveau1Modif : ParamNiveauModif
    {
        protected override void SetHandledCategorySpecifics()
        {
            vGroupMain.Text = LoadResources.LoadPack.StringFormat(Parametre.CurrentUser.Params.Comportement.Niveau1);
            IdTable = "no_niveau1";
            Name = "ParamNiveau1Modif";
            SqlSelect = "no_niveau1, libelle FROM niveau1";
            // Window text, separate from the group box caption set above.
            Text = LoadResources.LoadPack.StringFormat("Fiche niveau '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau1);
        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.StringFormat("Création d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau1);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.StringFormat("Mise à jour d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau1);
        }

        /// <summary>
        /// Must name the same table as SqlSelect.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "niveau1";
        }

        /// <summary>
        /// A new record is built from the libelle alone; no id is passed.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionAdd(){
            return GestionBase.Add.Niveau1(vTextBoxLibelle.Text);
        }

        /// <summary>
        /// reference identifies the existing row whose libelle is replaced.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference){
            return GestionBase.Update.Niveau1(vTextBoxLibelle.Text,reference);
        }

        /// <summary>
        /// Passes the Quarantaine argument through unchanged with the row reference.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference,string Quarantaine)
        {
            return GestionBase.Delete.Niveau1(reference, Quarantaine);
        }
    }

    /// <summary>
    /// Same pattern as level 1, targeting niveau2, no_niveau2 and the configured level 2 name.
    /// </summary>
    public class ParamNiveau2Modif : ParamNiveauModif
    {
        protected override void SetHandledCategorySpecifics()
        {
            vGroupMain.Text = LoadResources.LoadPack.StringFormat(Parametre.CurrentUser.Params.Comportement.Niveau2);
            IdTable = "no_niveau2";
            Name = "ParamNiveau2Modif";
            SqlSelect = "no_niveau2, libelle FROM niveau2";
            Text = LoadResources.LoadPack.StringFormat("Fiche niveau '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau2);
        }
        
        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.StringFormat("Création d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau2);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.StringFormat("Mise à jour d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau2);
        }

        protected override string GetSQLTableName()
        {
            return "niveau2";
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd(){
            return GestionBase.Add.Niveau2(vTextBoxLibelle.Text);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference){
            return GestionBase.Update.Niveau2(vTextBoxLibelle.Text,reference);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference,string Quarantaine)
        {
            return GestionBase.Delete.Niveau2(reference, Quarantaine);
        }
    }

    /// <summary>
    /// Same pattern, targeting niveau3 and its configured name.
    /// </summary>
    public class ParamNiveau3Modif : ParamNiveauModif
    {
        protected override void SetHandledCategorySpecifics()
        {
            vGroupMain.Text = LoadResources.LoadPack.StringFormat(Parametre.CurrentUser.Params.Comportement.Niveau3);
            IdTable = "no_niveau3";
            Name = "ParamNiveau3Modif";
            SqlSelect = "no_niveau3, libelle FROM niveau3";
            Text = LoadResources.LoadPack.StringFormat("Fiche niveau '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau3);
        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.StringFormat("Création d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau3);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.StringFormat("Mise à jour d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau3);
        }

        protected override string GetSQLTableName()
        {
            return "niveau3";
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd(){
            return GestionBase.Add.Niveau3(vTextBoxLibelle.Text);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference){
            return GestionBase.Update.Niveau3(vTextBoxLibelle.Text,reference);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference,string Quarantaine)
        {
            return GestionBase.Delete.Niveau3(reference, Quarantaine);
        }
    }

    /// <summary>
    /// Same pattern, targeting niveau4 and its configured name.
    /// </summary>
    public class ParamNiveau4Modif : ParamNiveauModif
    {
        protected override void SetHandledCategorySpecifics()
        {
            vGroupMain.Text = LoadResources.LoadPack.StringFormat(Parametre.CurrentUser.Params.Comportement.Niveau4);
            IdTable = "no_niveau4";
            Name = "ParamNiveau4Modif";
            SqlSelect = "no_niveau4, libelle FROM niveau4";
            Text = LoadResources.LoadPack.StringFormat("Fiche niveau '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau4);
        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.StringFormat("Création d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau4);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.StringFormat("Mise à jour d'un niveau {0}", Parametre.CurrentUser.Params.Comportement.Niveau4);
        }

        protected override string GetSQLTableName()
        {
            return "niveau4";
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd(){
            return GestionBase.Add.Niveau4(vTextBoxLibelle.Text);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference){
            return GestionBase.Update.Niveau4(vTextBoxLibelle.Text,reference);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference,string Quarantaine)
        {
            return GestionBase.Delete.Niveau4(reference, Quarantaine);
        }
    }
}
