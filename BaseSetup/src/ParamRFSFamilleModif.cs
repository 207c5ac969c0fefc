/*
 * Edits one row of the famille table, shown with its parent rayon. The row arrives in
 * ReceiptSQLData, and LoadRayon then re-reads the rayon code and label asynchronously using
 * No_Rayon. The read-only combined code in vLabelCodeRayFam is the rayon code followed by the
 * family code, and it is rebuilt whenever either part changes. No_Rayon, the combined code and the
 * two text boxes feed the add and update instructions sent for replication.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LienSGBDM.UIs;
using LanveTo;
using ObnoTor;
using TelleLio;
using Browse;
using TemplateObjet;
using MelnoBex;

namespace BaseSetup
{
	/// <summary>
	/// Form de modification des RFS
	/// </summary>
	public class ParamRFSFamilleModif : TemplateRecord.RecordSQLObject
	{
		private VGroupBox vGroupMain;
        private VGroupBox vGroupBoxFamille;
        private VLabel vLabelRayon;
        private VLabel vLabelCodeF;
        private SchemaTextBox vTextBoxCodeF;
        private VLabel vLabelCodeRF;
	    private IContainer components;
        private VLabel vLabelLibelleRayon;
        private VLabel vLabelCodeRayon;
        private VLabel vLabelCodeRayFam;
        private VLabel vLabelFamille;
        private SchemaTextBox vTextBoxFamille;
        private ObnoTor.FormFlottante.ConteneurTabForm vContainer;
        private TabPage tabPage1;

        /// <summary>
        /// Holds the parent rayon number. It is read by LoadRayon and by the add and update
        /// instructions; while it is empty, typing in the code box does not rebuild the combined
        /// code.
        /// </summary>
        public String No_Rayon = "";

		public ParamRFSFamilleModif()
		{
			InitializeComponent();
		}
		
		// Nettoyage des ressources utilisées.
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
		
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vLabelLibelleRayon = new MelnoBex.VLabel();
            this.vLabelCodeRayon = new MelnoBex.VLabel();
            this.vLabelRayon = new MelnoBex.VLabel();
            this.vGroupBoxFamille = new MelnoBex.VGroupBox();
            this.vLabelCodeRayFam = new MelnoBex.VLabel();
            this.vLabelFamille = new MelnoBex.VLabel();
            this.vTextBoxFamille = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelCodeRF = new MelnoBex.VLabel();
            this.vLabelCodeF = new MelnoBex.VLabel();
            this.vTextBoxCodeF = new LienSGBDM.UIs.SchemaTextBox();
            this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.vGroupMain.SuspendLayout();
            this.vGroupBoxFamille.SuspendLayout();
            this.vContainer.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vLabelLibelleRayon);
            this.vGroupMain.Controls.Add(this.vLabelCodeRayon);
            this.vGroupMain.Controls.Add(this.vLabelRayon);
            this.vGroupMain.Location = new System.Drawing.Point(6, 3);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(275, 38);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Rayon parent";
            // 
            // vLabelLibelleRayon
            // 
            this.vLabelLibelleRayon.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelleRayon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelLibelleRayon.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelleRayon.Location = new System.Drawing.Point(87, 18);
            this.vLabelLibelleRayon.Name = "vLabelLibelleRayon";
            this.vLabelLibelleRayon.Size = new System.Drawing.Size(146, 13);
            this.vLabelLibelleRayon.TabIndex = 2;
            this.vLabelLibelleRayon.Text = "-";
            // 
            // vLabelCodeRayon
            // 
            this.vLabelCodeRayon.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeRayon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelCodeRayon.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeRayon.Location = new System.Drawing.Point(56, 18);
            this.vLabelCodeRayon.Name = "vLabelCodeRayon";
            this.vLabelCodeRayon.Size = new System.Drawing.Size(25, 13);
            this.vLabelCodeRayon.TabIndex = 1;
            this.vLabelCodeRayon.Text = "-";
            // 
            // vLabelRayon
            // 
            this.vLabelRayon.AutoSize = true;
            this.vLabelRayon.BackColor = System.Drawing.Color.Transparent;
            this.vLabelRayon.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelRayon.Location = new System.Drawing.Point(6, 18);
            this.vLabelRayon.Name = "vLabelRayon";
            this.vLabelRayon.Size = new System.Drawing.Size(44, 13);
            this.vLabelRayon.TabIndex = 0;
            this.vLabelRayon.Text = "Rayon :";
            // 
            // vGroupBoxFamille
            // 
            this.vGroupBoxFamille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxFamille.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxFamille.Controls.Add(this.vLabelCodeRayFam);
            this.vGroupBoxFamille.Controls.Add(this.vLabelFamille);
            this.vGroupBoxFamille.Controls.Add(this.vTextBoxFamille);
            this.vGroupBoxFamille.Controls.Add(this.vLabelCodeRF);
            this.vGroupBoxFamille.Controls.Add(this.vLabelCodeF);
            this.vGroupBoxFamille.Controls.Add(this.vTextBoxCodeF);
            this.vGroupBoxFamille.Location = new System.Drawing.Point(6, 47);
            this.vGroupBoxFamille.Name = "vGroupBoxFamille";
            this.vGroupBoxFamille.Size = new System.Drawing.Size(275, 72);
            this.vGroupBoxFamille.TabIndex = 1;
            this.vGroupBoxFamille.TabStop = false;
            this.vGroupBoxFamille.Text = "Famille";
            // 
            // vLabelCodeRayFam
            // 
            this.vLabelCodeRayFam.AutoSize = true;
            this.vLabelCodeRayFam.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeRayFam.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeRayFam.Location = new System.Drawing.Point(209, 22);
            this.vLabelCodeRayFam.Name = "vLabelCodeRayFam";
            this.vLabelCodeRayFam.Size = new System.Drawing.Size(10, 13);
            this.vLabelCodeRayFam.TabIndex = 3;
            this.vLabelCodeRayFam.Text = "-";
            // 
            // vLabelFamille
            // 
            this.vLabelFamille.AutoSize = true;
            this.vLabelFamille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelFamille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelFamille.Location = new System.Drawing.Point(6, 48);
            this.vLabelFamille.Name = "vLabelFamille";
            this.vLabelFamille.Size = new System.Drawing.Size(39, 13);
            this.vLabelFamille.TabIndex = 4;
            this.vLabelFamille.Text = "&Famille";
            // 
            // vTextBoxFamille
            // 
            this.vTextBoxFamille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxFamille.Champs = "libelle";
            this.vTextBoxFamille.FileSchema = this.TableSchema;
            this.vTextBoxFamille.ForceColor = false;
            this.vTextBoxFamille.Location = new System.Drawing.Point(76, 45);
            this.vTextBoxFamille.Name = "vTextBoxFamille";
            this.vTextBoxFamille.Size = new System.Drawing.Size(193, 20);
            this.vTextBoxFamille.TabIndex = 5;
            // 
            // vLabelCodeRF
            // 
            this.vLabelCodeRF.AutoSize = true;
            this.vLabelCodeRF.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeRF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeRF.Location = new System.Drawing.Point(142, 22);
            this.vLabelCodeRF.Name = "vLabelCodeRF";
            this.vLabelCodeRF.Size = new System.Drawing.Size(61, 13);
            this.vLabelCodeRF.TabIndex = 2;
            this.vLabelCodeRF.Text = "Code R.F. :";
            // 
            // vLabelCodeF
            // 
            this.vLabelCodeF.AutoSize = true;
            this.vLabelCodeF.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeF.Location = new System.Drawing.Point(6, 22);
            this.vLabelCodeF.Name = "vLabelCodeF";
            this.vLabelCodeF.Size = new System.Drawing.Size(64, 13);
            this.vLabelCodeF.TabIndex = 0;
            this.vLabelCodeF.Text = "&Code famille";
            // 
            // vTextBoxCodeF
            // 
            this.vTextBoxCodeF.Champs = "code_famille";
            this.vTextBoxCodeF.FileSchema = this.TableSchema;
            this.vTextBoxCodeF.ForceColor = false;
            this.vTextBoxCodeF.Location = new System.Drawing.Point(76, 19);
            this.vTextBoxCodeF.Name = "vTextBoxCodeF";
            this.vTextBoxCodeF.Size = new System.Drawing.Size(62, 20);
            this.vTextBoxCodeF.TabIndex = 1;
            this.vTextBoxCodeF.TextChanged += new System.EventHandler(this.vTextBoxCodeF_TextChanged);
            // 
            // vContainer
            // 
            this.vContainer.Controls.Add(this.tabPage1);
            this.vContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vContainer.Location = new System.Drawing.Point(0, 0);
            this.vContainer.Name = "vContainer";
            this.vContainer.SelectedIndex = 0;
            this.vContainer.Size = new System.Drawing.Size(295, 150);
            this.vContainer.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vGroupMain);
            this.tabPage1.Controls.Add(this.vGroupBoxFamille);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(287, 123);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Informations générales";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ParamRFSFamilleModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vContainer);
            this.IdTable = "f.no_famille";
            this.MinimumSize = new System.Drawing.Size(295, 150);
            this.Name = "ParamRFSFamilleModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(295, 150);
            this.SqlSelect = "f.code_rf, f.code_famille, f.libelle, r.code_rayon, r.libelle, r.no_rayon FROM f" +
                "amille AS f LEFT JOIN rayon AS r ON (f.no_rayon = r.no_rayon)";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vGroupBoxFamille.ResumeLayout(false);
            this.vGroupBoxFamille.PerformLayout();
            this.vContainer.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        #region Code généré en dur
        /// <summary>
        /// Change le texte principal au fur et à mesure que l'utilisateur le modifie
        /// </summary>
        private void vTextBoxCodeF_TextChanged(object sender, EventArgs e)
        {
            // The typed code is appended without upper-casing, unlike in LoadRayon_DatasReady; for
            // example, rayon "AB" and typed "x1" give "ABx1".
            if (No_Rayon != "")
                vLabelCodeRayFam.Text = vLabelCodeRayon.Text + vTextBoxCodeF.Text;
        }
        #endregion
        #region Réécriture
        ///<inheritdoc/>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Medium;
        }
        ///<inheritdoc/>
        protected override string GetSQLTableName()
        {
            return "famille";
        }
        ///<inheritdoc/>
        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Création d'une famille");
        }
        ///<inheritdoc/>
        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.Translate("Mise à jour d'une famille");
        }
        ///<inheritdoc/>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            vGroupMain.Text = "Rayon";
            // The indices follow the SqlSelect column order: 0 code_rf, 1 code_famille, 2 family
            // libelle, 3 code_rayon, 4 rayon libelle, 5 no_rayon. For example, code_rayon "ab" and
            // code_famille "12" give "AB12".
            vGroupBoxFamille.Text = "Famille " + SqlData[2];
            vLabelCodeRayFam.Text = Convert.ToString(SqlData[3] + SqlData[1]).ToUpper();
            // This raises TextChanged, but No_Rayon is only assigned below. On a first load that
            // handler therefore does nothing, and the combined label set just above stays as it
            // is.
            vTextBoxCodeF.Text = SqlData[1];
            vTextBoxFamille.Text = SqlData[2];
            vLabelCodeRayon.Text = Convert.ToString(SqlData[3]).ToUpper();
            vLabelLibelleRayon.Text = SqlData[4];
            No_Rayon = SqlData[5];

            // When the base class holds a non-empty reference, the family code box is disabled so
            // the code cannot be edited.
            if (_Reference.ToString() != "")
            {
                vTextBoxCodeF.Enabled = false;
            }

            // The rayon labels filled from the joined row are then refreshed from the rayon table
            // by No_Rayon.
            LoadRayon();
        }
        ///<inheritdoc/>
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // On creation, the rayon is looked up with whatever No_Rayon already holds; it is
            // empty unless something has set it beforehand.
            LoadRayon();
        }
        /// <summary>
        /// Lit le code et la description du rayon associé à la famille
        /// </summary>
        private void LoadRayon()
        {
            // TrimStart removes every leading 'R' or 'F', so "RF7" becomes "7". Single quotes are
            // doubled so the value stays inside the SQL string literal.
            string lSql = string.Format("SELECT code_rayon,libelle FROM rayon WHERE no_rayon = '{0}'", No_Rayon.TrimStart(new char[] { 'R', 'F' }).Replace("'", "''"));
            LienSGBDM.SQLReader lSqlReader = new LienSGBDM.SQLReader(lSql);
            lSqlReader.DatasReady += new LienSGBDM.SQLReader.DataReadyEventHandler(LoadRayon_DatasReady);
            // The query runs asynchronously, and its result comes back through
            // LoadRayon_DatasReady.
            lSqlReader.BeginExecute(GetWindow().Owner);
        }
        /// <summary>
        /// Réceptionne les données issues de la requête de lecture du rayon
        /// </summary>
        private void LoadRayon_DatasReady(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Only the first row is used; when there is none, the labels keep their previous text.
            if (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                vLabelCodeRayon.Text = Convert.ToString(SqlDataResult.DataReader[0]).ToUpper();
                vLabelLibelleRayon.Text = SqlDataResult.DataReader[1].ToString();
                // Both parts are upper-cased here: rayon "ab" and family "x1" give "ABX1".
                vLabelCodeRayFam.Text = vLabelCodeRayon.Text.ToUpper() + vTextBoxCodeF.Text.ToUpper();
                SnapData();
            }
        }
        ///<inheritdoc/>
        protected override bool CheckData()
        {
            // Both checks always run, so an empty name and an empty code are flagged together
            // before false is returned.
            bool lResultat = true;
            if (vTextBoxFamille.Text.Trim() == "")
            {
                VCtrlHotSpot lCtrlError = new VCtrlHotSpot(vTextBoxFamille, 150994945);

                lResultat = false;
            }
            if (vTextBoxCodeF.Text.Trim() == "")
            {
                // The error marker for an empty family code is attached to the "Code R.F." label,
                // not to the text box.
                VCtrlHotSpot lCtrlError = new VCtrlHotSpot(vLabelCodeRF, 150994945);

                lResultat = false;
            }
            return lResultat;
        }
        ///<inheritdoc/>
        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            return GestionBase.Add.RFSFamille(No_Rayon, vLabelCodeRayFam.Text, vTextBoxCodeF.Text, vTextBoxFamille.Text);
        }
        ///<inheritdoc/>
        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.RFSFamille(No_Rayon, vLabelCodeRayFam.Text, vTextBoxCodeF.Text, vTextBoxFamille.Text, reference);
        }
        ///<inheritdoc/>
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // The first character of the reference chooses the delete: 'R' rayon, 'F' famille,
            // anything else rayon-famille. For example, "F12" calls RFSFamille("12").
            if (reference[0] == 'R')
            { //rayon
                return GestionBase.Delete.RFSRayon(reference.TrimStart(new char[] { 'R', 'F'}), Quarantaine);
            }
            else if (reference[0] == 'F')
            { //famille
                return GestionBase.Delete.RFSFamille(reference.TrimStart(new char[] { 'R', 'F'}), Quarantaine);
            }
            //rayon famille
            return GestionBase.Delete.RFSRFS(reference.TrimStart(new char[] { 'R', 'F'}), Quarantaine);
        }
        ///<inheritdoc/>
        public override void LoadData(object Ref)
        {
            // Leading 'R'/'F' characters are removed before the base load, so "F12" is loaded as
            // "12".
            Ref = Ref.ToString().TrimStart(new char[] { 'R', 'F' });
            base.LoadData(Ref);
        }
        #endregion

    }
}
