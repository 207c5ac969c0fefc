/*
 * Edits one row of the taxe table, keyed by no_taxe, in a panel built on RecordSQLObject. When a
 * row is loaded, ReceiptSQLData copies the four SqlSelect columns into the group and country
 * lookups, the label box and the checkbox. When a tax is created, OnOpeningCreation instead fills
 * them from the user's default country and No_Groupe_Taxe. CheckData validates those controls, and
 * InstructionAdd, InstructionUpdate and InstructionDelete turn the same values into replication
 * instructions through GestionBase. The checkbox is saved as a boolean flag, while on load it is
 * worked out from the ordre column.
 */
#region Using Directives

using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using ObnoTor;

using RepCommon;
using RepCommon.Constantes;
using ManagedReports;

using LienSGBDM.UIs;

using RepGestionBase;
using RepGestionBase.Replication;

using GestionBase;

using EditionsSpec;

using Parametre;

using TemplateRecord;

using RepClient;

using MelnoBex;
using RenraLix;
using Listes;

using LanveTo;

using Templates;

using InfosReaders;


using LoadResources;
using logger;

using Claviers;
using Browse;
using Parametrage;

using Filters;

#endregion

namespace BaseSetup
{
	/// <summary>
	/// Description résumée de ParamTaxesModif.
	/// </summary>
	public class ParamTaxesModif : RecordSQLObject
	{
		private VGroupBox vGroupMain;
        private RenraLix.AvRechFile avPays1;
        private VLabel vLabelPays;
        private BrowseColumnHeader browseColumnHeader1;
        private SchemaTextBox schemaLibelle;
        private VLabel vLabel1;
        private VCheckBox vCheckBox1;

        private AvRechFile avRechFileGTaxe;
        private VLabel vLabel2;
        /// <summary>
        /// Tax group preselected when a tax is created. The caller sets it before the panel opens;
        /// an empty value leaves no group chosen.
        /// </summary>
        public string No_Groupe_Taxe = "";
        

		/// <summary>
		/// Constructeur
		/// </summary>
		/// 
		public ParamTaxesModif()
		{

			// InitializeComponent sets SqlSelect and IdTable and binds schemaLibelle to
			// TableSchema, so the column indexes used in ReceiptSQLData depend on it.
			InitializeComponent();

		}

		/// <summary>
		/// The create title is returned normally, so unlike the tarification panel this one allows
		/// new rows.
		/// </summary>
		protected override string GetTitleOnCreate() { return LoadPack.Translate("Création d'une taxe"); }
		protected override string GetTitleOnUpdate() { return LoadPack.Translate("Mise à jour d'une taxe"); }
		/// <summary>
		/// Matches the table named in the FROM clause of SqlSelect.
		/// </summary>
		protected override string GetSQLTableName() { return "taxe"; }
		protected override RepPriorities GetOpPriority() { return RepPriorities.Medium; }
        /// <summary>
        /// Resets every field on creation so nothing from a previously loaded tax carries over. The
        /// country comes from the current user's default setting.
        /// </summary>
        protected override void OnOpeningCreation()
        {
            this.avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
            // No_Groupe_Taxe is read each time creation opens, so a value set after this point is
            // only used at the next opening.
            this.avRechFileGTaxe.Choix = No_Groupe_Taxe;
            this.vCheckBox1.Checked = false;
            this.schemaLibelle.Text = "";
            base.OnOpeningCreation();
        }
		protected override void ReceiptSQLData(string[] SqlData)
		{
			// The base class handles the row first, and only then are the controls filled from
			// SqlData.
			base.ReceiptSQLData(SqlData);

			// Indexes follow the column order of SqlSelect: 0 no_pays, 1 no_groupe_taxe, 2
			// libelle, 3 ordre.
			this.avPays1.Choix = (string)SqlData[0];
            this.avRechFileGTaxe.Choix = (string)SqlData[1];
            this.schemaLibelle.Text=(string)SqlData[2];
			// An ordre of 10 or more means sale prices do not contain this tax; 9 leaves the box
			// unchecked. Convert.ToInt32 turns null into 0 and throws on text that is not a
			// number.
			if (Convert.ToInt32(SqlData[3]) >= 10)
				this.vCheckBox1.Checked = true;
			else
				this.vCheckBox1.Checked = false;
		}

        protected override bool CheckData()
        {
            bool b = true;

            // Both lookups are checked before the label, and all three checks always run, so the
            // result is false if any one fails.
            if (this.avPays1.CheckMustExist(true) == false)
            {
                b = false;
            }

            if (this.avRechFileGTaxe.CheckMustExist(true) == false)
            {
                b = false;
            }

            // Trim makes a label of only spaces count as empty. The untrimmed text is still what
            // gets saved.
            if (schemaLibelle.Text.Trim() == "")
            {
                // The hot spot object marks schemaLibelle when it is built. The local variable is
                // never read afterwards.
                ObnoTor.VCtrlHotSpot hotSpotAction = new VCtrlHotSpot(schemaLibelle, 150994945);
                b = false;
            }

            return b;
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // Argument order is group, country, price-excludes-tax flag, then label. It matches
            // Update.Taxe, which adds the reference last.
            return GestionBase.Add.Taxe(this.avRechFileGTaxe.Choix, this.avPays1.Choix,this.vCheckBox1.Checked,this.schemaLibelle.Text);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            // This builds the update from the same four control values as InstructionAdd, in the
            // same order. The checkbox goes as a flag, so the ordre value read on load, such as 9
            // or 10, is not sent back.
            return GestionBase.Update.Taxe(this.avRechFileGTaxe.Choix, this.avPays1.Choix,this.vCheckBox1.Checked,this.schemaLibelle.Text, reference);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference,
                                             string Quarantaine)
        {
            // A delete needs only the row reference and the Quarantaine value, and both are passed
            // through unchanged.
            return GestionBase.Delete.Taxe(reference, Quarantaine);
        }



        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.avRechFileGTaxe = new RenraLix.AvRechFile();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.schemaLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avPays1 = new RenraLix.AvRechFile();
            this.vLabelPays = new MelnoBex.VLabel();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.avRechFileGTaxe);
            this.vGroupMain.Controls.Add(this.vLabel2);
            this.vGroupMain.Controls.Add(this.vCheckBox1);
            this.vGroupMain.Controls.Add(this.schemaLibelle);
            this.vGroupMain.Controls.Add(this.vLabel1);
            this.vGroupMain.Controls.Add(this.avPays1);
            this.vGroupMain.Controls.Add(this.vLabelPays);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(295, 119);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Taxe";
            // 
            // avRechFileGTaxe
            // 
            this.avRechFileGTaxe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileGTaxe.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileGTaxe.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileGTaxe.IgnoreRef = "";
            this.avRechFileGTaxe.Location = new System.Drawing.Point(87, 19);
            this.avRechFileGTaxe.Name = "avRechFileGTaxe";
            this.avRechFileGTaxe.Size = new System.Drawing.Size(202, 21);
            this.avRechFileGTaxe.TabIndex = 1;
            this.avRechFileGTaxe.TableToUse = RenraLix.AvRechFile.table.GroupeTaxe;
            this.avRechFileGTaxe.Titre = "";
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 23);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(65, 13);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "&Groupe taxe";
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(6, 99);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(283, 17);
            this.vCheckBox1.TabIndex = 6;
            this.vCheckBox1.Text = "Le prix de vente ne &contient pas cette taxe";
            this.vCheckBox1.UseVisualStyleBackColor = true;
            // 
            // schemaLibelle
            // 
            this.schemaLibelle.Champs = "libelle";
            this.schemaLibelle.FileSchema = this.TableSchema;
            this.schemaLibelle.ForceColor = false;
            this.schemaLibelle.Location = new System.Drawing.Point(87, 46);
            this.schemaLibelle.Name = "schemaLibelle";
            this.schemaLibelle.Size = new System.Drawing.Size(202, 20);
            this.schemaLibelle.TabIndex = 3;
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 49);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(37, 13);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "&Libellé";
            // 
            // avPays1
            // 
            this.avPays1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avPays1.BackColor = System.Drawing.SystemColors.Control;
            this.avPays1.FormSize = new System.Drawing.Size(0, 0);
            this.avPays1.IgnoreRef = "";
            this.avPays1.Location = new System.Drawing.Point(87, 72);
            this.avPays1.Name = "avPays1";
            this.avPays1.Size = new System.Drawing.Size(202, 21);
            this.avPays1.TabIndex = 5;
            this.avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.avPays1.Titre = "";
            // 
            // vLabelPays
            // 
            this.vLabelPays.AutoSize = true;
            this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPays.Location = new System.Drawing.Point(6, 76);
            this.vLabelPays.Name = "vLabelPays";
            this.vLabelPays.Size = new System.Drawing.Size(30, 13);
            this.vLabelPays.TabIndex = 4;
            this.vLabelPays.Text = "&Pays";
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
            this.browseColumnHeader1.PosIndex = -1;
            this.browseColumnHeader1.Text = "Libellé taxe";
            this.browseColumnHeader1.Width = 120;
            // 
            // ParamTaxesModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_taxe";
            this.Name = "ParamTaxesModif";
            this.Size = new System.Drawing.Size(295, 119);
            this.SqlSelect = "no_pays, no_groupe_taxe, libelle,ordre FROM taxe";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
