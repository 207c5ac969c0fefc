/*
 * Edits one row of the collection table, holding a label and a start date. InitializeComponent
 * builds the form and gives the base RecordSQLObject its key column and select query.
 * ReceiptSQLData fills the controls from a loaded row. CheckData marks any empty field. The
 * Instruction methods turn the field values into add, update and delete replication instructions.
 */
using ObnoTor;
using Browse;
using GestionBase;
using LienSGBDM.UIs;
using Listes;
using LoadResources;
using RepCommon;
using Constantes = RepCommon.Constantes;
using RepGestionBase.Replication;
using System.Drawing;
using System.Windows.Forms;
using TemplateRecord;
using MelnoBex;
namespace BaseSetup
{
	public class ParamCollectionsModif : RecordSQLObject
	{
		private BrowseColumnHeader browseColumnHeader1;

		private BrowseColumnHeader browseColumnHeader2;

		private BrowseColumnHeader browseColumnHeader3;

		private BrowseColumnHeader browseColumnHeader4;

		private BrowseColumnHeader browseColumnHeader5;

		private BrowseColumnHeader browseColumnHeader6;

		private VGroupBox vGroupMain;

		private SchemaTextBox vTextBoxLibelle;

		private VLabel vLabelLibelle;

		private VLabel vLabelDateDeb;

		private AvDate avDate1;

		/// <summary>
		/// Builds the group box with the label text box and the date picker, then sets IdTable and
		/// SqlSelect. The column order in SqlSelect is the order ReceiptSQLData reads by index.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupMain = new VGroupBox();
			this.avDate1 = new AvDate();
			this.vTextBoxLibelle = new SchemaTextBox();
			this.vLabelLibelle = new VLabel();
			this.vLabelDateDeb = new VLabel();
			this.browseColumnHeader1 = new BrowseColumnHeader();
			this.browseColumnHeader2 = new BrowseColumnHeader();
			this.browseColumnHeader3 = new BrowseColumnHeader();
			this.browseColumnHeader4 = new BrowseColumnHeader();
			this.browseColumnHeader5 = new BrowseColumnHeader();
			this.browseColumnHeader6 = new BrowseColumnHeader();
			this.vGroupMain.SuspendLayout();
			base.SuspendLayout();
			this.vGroupMain.BackColor = Color.Transparent;
			this.vGroupMain.Controls.Add(this.avDate1);
			this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
			this.vGroupMain.Controls.Add(this.vLabelLibelle);
			this.vGroupMain.Controls.Add(this.vLabelDateDeb);
			this.vGroupMain.Location = new Point(0, 0);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new Size(295, 76);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Collection";
			this.avDate1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			this.avDate1.BackColor = SystemColors.Control;
			this.avDate1.DateMin = null;
			this.avDate1.Location = new Point(97, 45);
			this.avDate1.Name = "avDate1";
			this.avDate1.Size = new Size(192, 21);
			this.avDate1.TabIndex = 3;
			this.vTextBoxLibelle.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			this.vTextBoxLibelle.Champs = "libelle";
			this.vTextBoxLibelle.FileSchema = this.TableSchema;
			this.vTextBoxLibelle.ForceColor = false;
			this.vTextBoxLibelle.Location = new Point(97, 19);
			this.vTextBoxLibelle.Name = "vTextBoxLibelle";
			this.vTextBoxLibelle.Size = new Size(192, 20);
			this.vTextBoxLibelle.TabIndex = 1;
			this.vLabelLibelle.BackColor = Color.Transparent;
			this.vLabelLibelle.ForeColor = SystemColors.WindowText;
			this.vLabelLibelle.Location = new Point(6, 20);
			this.vLabelLibelle.Name = "vLabelLibelle";
			this.vLabelLibelle.Size = new Size(69, 16);
			this.vLabelLibelle.TabIndex = 0;
			this.vLabelLibelle.Text = "&Libellé";
			this.vLabelLibelle.TextAlign = ContentAlignment.BottomLeft;
			this.vLabelDateDeb.BackColor = Color.Transparent;
			this.vLabelDateDeb.ForeColor = SystemColors.WindowText;
			this.vLabelDateDeb.Location = new Point(6, 46);
			this.vLabelDateDeb.Name = "vLabelDateDeb";
			this.vLabelDateDeb.Size = new Size(91, 16);
			this.vLabelDateDeb.TabIndex = 2;
			this.vLabelDateDeb.Text = "&Date de début";
			this.vLabelDateDeb.TextAlign = ContentAlignment.BottomLeft;
			this.browseColumnHeader1.ChampSQL = "pays";
			this.browseColumnHeader1.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader1.ColForeColor = Color.Black;
			this.browseColumnHeader1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader1.ForeColor = SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader1.Text = "pays";
			this.browseColumnHeader1.Width = 75;
			this.browseColumnHeader2.ChampSQL = "pays";
			this.browseColumnHeader2.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader2.ColForeColor = Color.Black;
			this.browseColumnHeader2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader2.ForeColor = SystemColors.ControlText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader2.Text = "pays";
			this.browseColumnHeader2.Width = 75;
			this.browseColumnHeader3.ChampSQL = "pays";
			this.browseColumnHeader3.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader3.ColForeColor = Color.Black;
			this.browseColumnHeader3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader3.ForeColor = SystemColors.ControlText;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader3.Text = "pays";
			this.browseColumnHeader3.Width = 75;
			this.browseColumnHeader4.ChampSQL = "pays";
			this.browseColumnHeader4.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader4.ColForeColor = Color.Black;
			this.browseColumnHeader4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader4.ForeColor = SystemColors.ControlText;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader4.Text = "pays";
			this.browseColumnHeader4.Width = 75;
			this.browseColumnHeader5.ChampSQL = "pays";
			this.browseColumnHeader5.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader5.ColForeColor = Color.Black;
			this.browseColumnHeader5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader5.ForeColor = SystemColors.ControlText;
			this.browseColumnHeader5.IconPackImg = null;
			this.browseColumnHeader5.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.browseColumnHeader5.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader5.Text = "pays";
			this.browseColumnHeader5.Width = 75;
			this.browseColumnHeader6.ChampSQL = "pays";
			this.browseColumnHeader6.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader6.ColForeColor = Color.Black;
			this.browseColumnHeader6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader6.ForeColor = SystemColors.ControlText;
			this.browseColumnHeader6.IconPackImg = null;
			this.browseColumnHeader6.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.browseColumnHeader6.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader6.Text = "pays";
			this.browseColumnHeader6.Width = 75;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.Controls.Add(this.vGroupMain);
			base.IdTable = "no_collection";
			base.Name = "ParamCollectionsModif";
			base.Size = new Size(295, 76);
			base.SqlSelect = "no_collection, libelle, date_debut FROM collection";
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			base.ResumeLayout(false);
		}

		public ParamCollectionsModif()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Names the same table that SqlSelect reads from.
		/// </summary>
		protected override string GetSQLTableName()
		{
			return "collection";
		}

		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);
			// The title is appended to, not replaced, so the group box shows "Collection" followed
			// by the loaded label. SqlData follows the SqlSelect column order: 0 is no_collection,
			// 1 libelle, 2 date_debut.
			Control vGroupMain = this.vGroupMain;
			vGroupMain.Text = vGroupMain.Text + " " + SqlData[1];
			this.vTextBoxLibelle.Text = SqlData[1];
			// A null or empty date_debut leaves the date picker untouched rather than passing an
			// empty string to the SQL date parser.
			if (SqlData[2] != null && SqlData[2] != "")
			{
				this.avDate1.Date = StringSQL.FromSQLDateTime(SqlData[2]);
			}
		}

		/// <summary>
		/// Every create, update and delete from this panel is replicated at high priority.
		/// </summary>
		protected override Constantes.RepPriorities GetOpPriority()
		{
			return Constantes.RepPriorities.High;
		}

		protected override bool CheckData()
		{
			// Both fields are checked even after the first failure, so every missing field gets
			// its hot spot in one pass.
			bool result = true;
			// An empty TextFromDate counts as no date entered.
			if (this.avDate1.TextFromDate == "")
			{
				new VCtrlHotSpot(this.avDate1, 150994945);
				result = false;
			}
			if (this.vTextBoxLibelle.Text == "")
			{
				new VCtrlHotSpot(this.vTextBoxLibelle, 150994945);
				result = false;
			}
			return result;
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'une collection");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Mise à jour d'une collection");
		}

		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			// A new row needs no reference. It carries only the current label and date.
			return Add.Collection(this.vTextBoxLibelle.Text, this.avDate1.Date);
		}

		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			// Sends the same two field values as an add, plus the reference of the row being
			// changed.
			return GestionBase.Update.Collection(this.vTextBoxLibelle.Text, this.avDate1.Date, reference);
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// A delete uses only the reference and the Quarantaine value. The field contents play
			// no part.
			return Delete.Collection(reference, Quarantaine);
		}
	}
}
