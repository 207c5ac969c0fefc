/*
 * Edits one programmable-keyboard record whose only data is a label held in the libelle column.
 * The base record form drives the cycle. ReceiptSQLData fills the text box from the row read with
 * SqlSelect, and CheckData refuses an empty label. The three Instruction methods build the add,
 * update and delete instructions from the box text and the record reference.
 */
using TemplateRecord;

namespace BaseSetup
{
	/// <summary>
	/// Record form for one programmable keyboard of ListeClavier: a single label field stored in
	/// the typeclaviers table, keyed by no_typeclaviers.
	/// </summary>
	public class Clavier : RecordSQLObject
	{
		private MelnoBex.VLabel vLabelLibelle;
		private MelnoBex.VGroupBox vGroupMain;
		private LienSGBDM.UIs.SchemaTextBox schemaTextBox;

		public Clavier()
		{
			InitializeComponent();
		}

		protected override string GetSQLTableName()
		{
			return "typeclaviers";
		}

		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Création d'un clavier relégendable");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Modification d'un clavier relégendable");
		}

		/// <summary>
		/// SqlDatas[0] is the label column from SqlSelect.
		/// </summary>
		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			base.ReceiptSQLData(SqlDatas);
			// Appends the label to the designer caption, so "Clavier" becomes for example "Clavier
			// Main"; because of +=, each further call appends again.
			vGroupMain.Text += " " + SqlDatas[0];
			schemaTextBox.Text = SqlDatas[0];
		}

		protected override bool CheckData()
		{
			if (schemaTextBox.Text == "")
			{
				// Flags the empty text box through VCtrlHotSpot, and the false result makes the
				// check fail.
				new ObnoTor.VCtrlHotSpot(schemaTextBox, 150994945);
				return false;
			}
			return true;
		}

		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			return GestionBase.Add.TypeClaviers(schemaTextBox.Text);
		}

		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			return GestionBase.Update.TypeClaviers(reference, schemaTextBox.Text);
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.TypeClaviers(reference, Quarantaine);
		}

		private void InitializeComponent()
		{
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.schemaTextBox = new LienSGBDM.UIs.SchemaTextBox();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // vGroupMain
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Controls.Add(this.schemaTextBox);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(290, 50);
            this.vGroupMain.Text = "Clavier";
            // vLabelLibelle
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 22);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(50, 13);
            this.vLabelLibelle.Text = "&Libellé";
            // schemaTextBox
            this.schemaTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.schemaTextBox.Champs = LienSGBDM.SchemaDB.Champs.libelle;
            this.schemaTextBox.FileSchema = this.TableSchema;
            this.schemaTextBox.Location = new System.Drawing.Point(60, 19);
            this.schemaTextBox.Name = "schemaTextBox";
            this.schemaTextBox.Size = new System.Drawing.Size(220, 20);
            this.schemaTextBox.TabIndex = 1;
            // Clavier
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_typeclaviers";
            this.Name = "Clavier";
            this.Size = new System.Drawing.Size(290, 50);
            this.SqlSelect = "libelle FROM typeclaviers";
            this.vGroupMain.ResumeLayout(false);
            this.ResumeLayout(false);
		}
	}
}
