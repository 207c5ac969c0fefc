/*
 * A record form for one row of the monnaies table, keyed by no_monnaies, where a currency's name,
 * symbol and integer code are edited. The inherited record logic reads the row with SqlSelect and
 * hands the columns to ReceiptSQLData. CheckData validates the fields, and the Instruction methods
 * turn the current text box values into add, update or delete instructions with low replication
 * priority.
 */
using System;
using System.Windows.Forms;
using ObnoTor;
using RepCommon.Constantes;
using System.Drawing;
using MelnoBex;
using Templates;
using GestionBase;
using RepGestionBase.Replication;
using Browse;
using Listes;
using Parametre;

namespace BaseSetup
{
	internal class ParamMonnaiesModif : TemplateRecord.RecordSQLObject
	{
        private LienSGBDM.UIs.SchemaTextBox vTextMonnaies;
        private MelnoBex.VLabel vLabelMonnaies;
        private LienSGBDM.UIs.SchemaTextBox vTextSymbole;
        private MelnoBex.VLabel vLabelSymbole;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCodeInt;
        private MelnoBex.VLabel vLabelCodeInt;
        /// <summary>
        /// Each SchemaTextBox is bound to a column through Champs and the shared TableSchema. The
        /// SqlSelect column order (nom, symbole, code_int) fixes the indexes 0, 1 and 2 that
        /// ReceiptSQLData reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vTextBoxCodeInt = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelCodeInt = new MelnoBex.VLabel();
            this.vTextSymbole = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelSymbole = new MelnoBex.VLabel();
            this.vTextMonnaies = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelMonnaies = new MelnoBex.VLabel();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vTextBoxCodeInt);
            this.vGroupMain.Controls.Add(this.vLabelCodeInt);
            this.vGroupMain.Controls.Add(this.vTextSymbole);
            this.vGroupMain.Controls.Add(this.vLabelSymbole);
            this.vGroupMain.Controls.Add(this.vTextMonnaies);
            this.vGroupMain.Controls.Add(this.vLabelMonnaies);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(270, 64);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Monnaie";
            // 
            // vTextBoxCodeInt
            // 
            this.vTextBoxCodeInt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxCodeInt.Champs = "code_int";
            this.vTextBoxCodeInt.FileSchema = this.TableSchema;
            this.vTextBoxCodeInt.ForceColor = false;
            this.vTextBoxCodeInt.Location = new System.Drawing.Point(213, 35);
            this.vTextBoxCodeInt.Name = "vTextBoxCodeInt";
            this.vTextBoxCodeInt.Size = new System.Drawing.Size(49, 20);
            this.vTextBoxCodeInt.TabIndex = 5;
            // 
            // vLabelCodeInt
            // 
            this.vLabelCodeInt.AutoSize = true;
            this.vLabelCodeInt.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeInt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeInt.Location = new System.Drawing.Point(210, 19);
            this.vLabelCodeInt.Name = "vLabelCodeInt";
            this.vLabelCodeInt.Size = new System.Drawing.Size(49, 13);
            this.vLabelCodeInt.TabIndex = 4;
            this.vLabelCodeInt.Text = "&Code int.";
            this.vLabelCodeInt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextSymbole
            // 
            this.vTextSymbole.Champs = "symbole";
            this.vTextSymbole.FileSchema = this.TableSchema;
            this.vTextSymbole.ForceColor = false;
            this.vTextSymbole.Location = new System.Drawing.Point(151, 35);
            this.vTextSymbole.Name = "vTextSymbole";
            this.vTextSymbole.Size = new System.Drawing.Size(56, 20);
            this.vTextSymbole.TabIndex = 3;
            // 
            // vLabelSymbole
            // 
            this.vLabelSymbole.AutoSize = true;
            this.vLabelSymbole.BackColor = System.Drawing.Color.Transparent;
            this.vLabelSymbole.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelSymbole.Location = new System.Drawing.Point(148, 19);
            this.vLabelSymbole.Name = "vLabelSymbole";
            this.vLabelSymbole.Size = new System.Drawing.Size(47, 13);
            this.vLabelSymbole.TabIndex = 2;
            this.vLabelSymbole.Text = "&Symbole";
            this.vLabelSymbole.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextMonnaies
            // 
            this.vTextMonnaies.Champs = "nom";
            this.vTextMonnaies.FileSchema = this.TableSchema;
            this.vTextMonnaies.ForceColor = false;
            this.vTextMonnaies.Location = new System.Drawing.Point(7, 35);
            this.vTextMonnaies.Name = "vTextMonnaies";
            this.vTextMonnaies.Size = new System.Drawing.Size(138, 20);
            this.vTextMonnaies.TabIndex = 1;
            // 
            // vLabelMonnaies
            // 
            this.vLabelMonnaies.AutoSize = true;
            this.vLabelMonnaies.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMonnaies.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMonnaies.Location = new System.Drawing.Point(4, 19);
            this.vLabelMonnaies.Name = "vLabelMonnaies";
            this.vLabelMonnaies.Size = new System.Drawing.Size(48, 13);
            this.vLabelMonnaies.TabIndex = 0;
            this.vLabelMonnaies.Text = "&Monnaie";
            this.vLabelMonnaies.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ParamMonnaiesModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_monnaies";
            this.Name = "ParamMonnaiesModif";
            this.Size = new System.Drawing.Size(270, 64);
            this.SqlSelect = "nom, symbole, code_int FROM monnaies";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

        }

		#region Variables locales

        private MelnoBex.VGroupBox vGroupMain = new VGroupBox();

		#endregion

		#region Constructeur/destructeur

		public ParamMonnaiesModif()
		{
            InitializeComponent();
		}
		#endregion

		#region Méthodes surchargées

        protected override string GetSQLTableName()
        {
            return "monnaies";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Création d'une monnaie");
        }
        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.Translate("Mise à jour d'une monnaie");
        }

        protected override RepPriorities GetOpPriority()
        {
            return RepPriorities.Low;
        }

        /// <summary>
        /// Appelé lorsque l'on reçoit les données SQL
        /// </summary>
        /// <param name="SqlData">Données SQL reçues</param>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);

            // The caption gains the currency name, so "Monnaie" becomes for example "Monnaie :
            // Euro".
            vGroupMain.Text += " : " + SqlData[0];
            vTextMonnaies.Text = SqlData[0];
            // The symbol is shown in upper case, so saving after a load writes the upper-case
            // form.
            vTextSymbole.Text = SqlData[1].ToUpper();
            vTextBoxCodeInt.Text = SqlData[2];

        }
        /// <summary>
        /// Prépare les données à la modif, l'ajout et la suppression
        /// </summary>
        protected override void PrepareData()
        {
            base.PrepareData();

            if (vTextBoxCodeInt.Text != "")
            {
                try
                {
                    Convert.ToInt32(vTextBoxCodeInt.Text);
                }
                catch { }
            }
        }
        /// <summary>
        /// Vérifie que les éléments entrés dans le formulaire sont conformes aux besoins de la base et dans le cas contraire avertit l'utilisateur
        /// </summary>
        /// <returns>true si les éléments entrés dans le formulaire sont conformes, false dans le cas contraire</returns>
        protected override bool CheckData()
        {
            // Checks go on after a failure, so an empty name and a bad code can both be flagged in
            // one pass.
            bool bo = true;
            if (vTextMonnaies.Text == "")
            {
                new VCtrlHotSpot(vTextMonnaies, 150994945);
                bo = false;
            }

            // An empty code is accepted. A non-empty one must convert to Int32: "978" passes,
            // while "9a" (format error) or "99999999999" (overflow) throws, is caught and marks
            // the field.
            if (vTextBoxCodeInt.Text != "")
            {
                try
                {
                    Convert.ToInt32(vTextBoxCodeInt.Text);
                }
                catch
                {
                    new VCtrlHotSpot(vTextBoxCodeInt, 150994951);
                    bo = false;
                }
            }

            return bo;
        }
        /// <summary>
        /// Ajouter un element
        /// </summary>
        /// <returns>l'instruction d'ajout</returns>
        protected override Instruction InstructionAdd()
        {
            // All three values go through as text, so the code is passed in its typed form rather
            // than as the converted number.
            return GestionBase.Add.Monnaies(vTextMonnaies.Text, vTextSymbole.Text, vTextBoxCodeInt.Text);
        }
        /// <summary>
        /// Modifier l'element selectionné
        /// </summary>
        /// <param name="reference">l'element choisi</param>
        /// <returns>l'instruction de modification</returns>
        protected override Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.Monnaies(vTextMonnaies.Text, vTextSymbole.Text, vTextBoxCodeInt.Text, reference);
        }
        /// <summary>
        /// Supprimer l'element selectionné
        /// </summary>
        /// <param name="reference">l'element choisi</param>
        /// <param name="Quarantaine">en attendant que l'operation soit faite SI REPLICATION</param>
        /// <returns>l'instruction de suppression</returns>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deletion needs only the row reference and the Quarantaine value. The field contents
            // are not used.
            return GestionBase.Delete.Monnaies(reference, Quarantaine);
        }
		#endregion
	}
}
