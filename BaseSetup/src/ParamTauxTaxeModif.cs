/*
 * Edits one tax rate row in the tauxtaxe table, made of a tax, a rate and a start date. Row values
 * arrive as strings in ReceiptSQLData and fill the three controls. CheckData validates the tax and
 * the date. The Instruction methods then turn the controls back into add, update or delete
 * instructions for replication. The rate is kept as a fraction in the row and as a percentage in
 * the control, so it is scaled by 100 in each direction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RepCommon.Constantes;
using RepCommon;
using LoadResources;
using TemplateRecord;
using LienSGBDM;
using System.Collections.Generic;

namespace BaseSetup {
    public class ParamTauxTaxeModif : TemplateRecord.RecordSQLObject {
        
        /// <summary>
        /// Never assigned in InitializeComponent, so it can stay null; Dispose checks for that
        /// before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MelnoBex.VGroupBox vGroupMain;
        private LienSGBDM.UIs.SchemaNumericUpDown schemaNumericUpDown1;
        private ObnoTor.AvDate avDate1;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        private RenraLix.AvRecherche avRechercheTaxe;
        private Browse.BrowseColumnHeader browseColumnHeader1;

        protected override void Dispose(bool disposing) {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether disposing is true or false, so the base class releases its own
            // resources on both paths.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.avRechercheTaxe = new RenraLix.AvRecherche();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avDate1 = new ObnoTor.AvDate();
            this.schemaNumericUpDown1 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.avRechercheTaxe);
            this.vGroupMain.Controls.Add(this.vLabel3);
            this.vGroupMain.Controls.Add(this.vLabel2);
            this.vGroupMain.Controls.Add(this.vLabel1);
            this.vGroupMain.Controls.Add(this.avDate1);
            this.vGroupMain.Controls.Add(this.schemaNumericUpDown1);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(277, 102);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Taux de taxe";
            // 
            // avRechercheTaxe
            // 
            this.avRechercheTaxe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheTaxe.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheTaxe.BaseModifier = "";
            this.avRechercheTaxe.Champ = "libelle";
            this.avRechercheTaxe.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.avRechercheTaxe.Enabled = false;
            this.avRechercheTaxe.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheTaxe.IgnoreRef = "";
            this.avRechercheTaxe.Location = new System.Drawing.Point(95, 19);
            this.avRechercheTaxe.Name = "avRechercheTaxe";
            this.avRechercheTaxe.RefInterne = "no_taxe";
            this.avRechercheTaxe.Size = new System.Drawing.Size(176, 21);
            this.avRechercheTaxe.SqlAddTable = "taxe";
            this.avRechercheTaxe.SqlChampDeReference = "no_taxe";
            this.avRechercheTaxe.TabIndex = 1;
            this.avRechercheTaxe.Table = "taxe";
            this.avRechercheTaxe.Titre = "";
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
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 120;
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 75);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(75, 13);
            this.vLabel3.TabIndex = 4;
            this.vLabel3.Text = "&Date de début";
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 49);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(31, 13);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Tau&x";
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 22);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(31, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Taxe";
            // 
            // avDate1
            // 
            this.avDate1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avDate1.BackColor = System.Drawing.SystemColors.Control;
            this.avDate1.DateMin = null;
            this.avDate1.Location = new System.Drawing.Point(95, 72);
            this.avDate1.Name = "avDate1";
            this.avDate1.Size = new System.Drawing.Size(176, 21);
            this.avDate1.TabIndex = 5;
            // 
            // schemaNumericUpDown1
            // 
            this.schemaNumericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumericUpDown1.Champs = "taux";
            this.schemaNumericUpDown1.FileSchema = this.TableSchema;
            this.schemaNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.schemaNumericUpDown1.Location = new System.Drawing.Point(95, 46);
            this.schemaNumericUpDown1.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.schemaNumericUpDown1.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.schemaNumericUpDown1.Name = "schemaNumericUpDown1";
            this.schemaNumericUpDown1.SelectionLength = 0;
            this.schemaNumericUpDown1.SelectionStart = 0;
            this.schemaNumericUpDown1.Size = new System.Drawing.Size(176, 21);
            this.schemaNumericUpDown1.TabIndex = 3;
            this.schemaNumericUpDown1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.schemaNumericUpDown1.ValueDouble = 0;
            this.schemaNumericUpDown1.ValueInt = 0;
            // 
            // ParamTauxTaxeModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_tauxtaxe";
            this.Name = "ParamTauxTaxeModif";
            this.Size = new System.Drawing.Size(277, 102);
            this.SqlSelect = "no_taxe, taux, date FROM tauxtaxe";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// When this is left empty, the creation form opens with no tax chosen.
        /// </summary>
        public string No_Taxe = "";

		/// <summary>
		/// The controls exist only after this call. schemaNumericUpDown1 reads this.TableSchema
		/// while it runs, so that value is taken at construction.
		/// </summary>
		public ParamTauxTaxeModif() {
			InitializeComponent();
		}

        protected override string GetSQLTableName() 
        {
            // Same table as the FROM clause of SqlSelect; both must change together.
            return ("tauxtaxe");
        }

        protected override void OnOpeningCreation()
        {
            // A tax given by the caller is preselected before the base class opens the creation
            // form.
            this.avRechercheTaxe.Choix = this.No_Taxe;
            base.OnOpeningCreation();
        }
        
        protected override string GetTitleOnCreate()
        {
            // The French text is passed through LoadPack.Translate rather than shown as is.
            return LoadPack.Translate("Création d'un taux de taxe");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un taux de taxe");
        }

        protected override RepCommon.Constantes.RepPriorities GetOpPriority() 
        {
            return RepCommon.Constantes.RepPriorities.Medium;
        }

        protected override void ReceiptSQLData(string[] SqlData)
        {
            // SqlData must hold at least three entries, or the indexing below throws
            // IndexOutOfRangeException. Convert.ToDecimal parses with the current culture and
            // throws FormatException on a non-numeric rate.
            base.ReceiptSQLData(SqlData);
            // The column order here follows SqlSelect: tax, rate, then date.
            this.avRechercheTaxe.Choix = SqlData[0];
            // The database stores the rate as a fraction and the control shows a percentage, so
            // 0.196 becomes 19.6 here; InstructionAdd and InstructionUpdate divide by 100 on the
            // way back.
            this.schemaNumericUpDown1.Value = Convert.ToDecimal(SqlData[1]) * 100;
            this.avDate1.Date = StringSQL.FromSQLDateTime(SqlData[2]);
        }

        protected override bool CheckData() 
        {
            bool ok = true;

            if(!this.avRechercheTaxe.CheckMustExist(true))
            {
                ok=false;
            }
            
            // Dates on or before 1 January 1800 are rejected along with the empty-date case; both
            // the tax check above and this check run so that every faulty field gets flagged in
            // one pass.
            if(this.avDate1.Date <= System.Convert.ToDateTime("01/01/1800"))
            {
            
                new ObnoTor.VCtrlHotSpot(this.avDate1, 150994945);
                ok=false;
            }
            
            return ok;
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd() 
        {
            // The control is limited to 0 through 100, so the stored rate always lies between 0
            // and 1, for example 5.5 is saved as 0.055.
            return GestionBase.Add.TauxTaxe(this.avRechercheTaxe.Choix, this.schemaNumericUpDown1.Value / 100, this.avDate1.Date);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference) 
        {
            // Decimal division is exact here, so 19.6 becomes exactly 0.196 with no binary
            // rounding. The reference identifies which row is updated.
            return GestionBase.Update.TauxTaxe(this.avRechercheTaxe.Choix, this.schemaNumericUpDown1.Value / 100, this.avDate1.Date, reference);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine) 
        {
            // Only the row reference and Quarantaine are passed on; the values in the controls
            // play no part in a delete.
            return GestionBase.Delete.TauxTaxe(reference, Quarantaine);
        }

    }
}
