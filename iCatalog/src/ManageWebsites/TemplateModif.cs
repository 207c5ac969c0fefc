/*
 * Edits one row of the si_template table through three schema-bound text boxes: label, domain name
 * and path. The overrides are hooks of the RecordSQLObject base. ReceiptSQLData fills the boxes
 * from a row read with SqlSelect. CheckData rejects blank fields. The three Instruction methods
 * build add, update or delete instructions from the box contents.
 */
using LoadResources;
using MelnoBex;
using ObnoTor;
using TemplateRecord;

namespace iCatalog.ManageWebsites
{
	/// <summary>
	/// Fiche d'un canevas de site (table si_template) : son libellé, le nom de domaine et le chemin
	/// de ses modèles ; ouverte par la liste des canevas (TemplatesList), choisie par la fiche d'un
	/// site (WebsiteModif). Écrite par GestionBase Add/Update/Delete.Template.
	/// </summary>
	public class TemplateModif : RecordSQLObject
	{
		private VGroupBox vGroupBoxTemplate;
		private VLabel vLabelLibelle;
		private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLibelle;
		private VLabel vLabelDomaine;
		private LienSGBDM.UIs.SchemaTextBox schemaTextBoxDomaine;
		private VLabel vLabelChemin;
		private LienSGBDM.UIs.SchemaTextBox schemaTextBoxChemin;

		public TemplateModif()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each box's Champs names the column it edits. The order of columns in SqlSelect fixes the
		/// indexes read in ReceiptSQLData, so adding or reordering a column means changing both.
		/// IdTable names the first selected column.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupBoxTemplate = new MelnoBex.VGroupBox();
			this.vLabelLibelle = new MelnoBex.VLabel();
			this.schemaTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelDomaine = new MelnoBex.VLabel();
			this.schemaTextBoxDomaine = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelChemin = new MelnoBex.VLabel();
			this.schemaTextBoxChemin = new LienSGBDM.UIs.SchemaTextBox();
			this.vGroupBoxTemplate.SuspendLayout();
			this.SuspendLayout();
			// 
			// vLabelLibelle
			// 
			this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent; 
			this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText; 
			this.vLabelLibelle.Location = new System.Drawing.Point(6, 22);
			this.vLabelLibelle.Size = new System.Drawing.Size(100, 16);
			this.vLabelLibelle.Text = "&Libellé";
			this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// schemaTextBoxLibelle
			// 
			this.schemaTextBoxLibelle.Champs = "libelle";
			this.schemaTextBoxLibelle.FileSchema = this.TableSchema;
			this.schemaTextBoxLibelle.Location = new System.Drawing.Point(110, 19);
			this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
			this.schemaTextBoxLibelle.Size = new System.Drawing.Size(220, 20);
			this.schemaTextBoxLibelle.TabIndex = 1;
			// 
			// vLabelDomaine
			// 
			this.vLabelDomaine.BackColor = System.Drawing.Color.Transparent; 
			this.vLabelDomaine.ForeColor = System.Drawing.SystemColors.WindowText; 
			this.vLabelDomaine.Location = new System.Drawing.Point(6, 48);
			this.vLabelDomaine.Size = new System.Drawing.Size(100, 16);
			this.vLabelDomaine.Text = "Nom de &domaine";
			this.vLabelDomaine.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// schemaTextBoxDomaine
			// 
			this.schemaTextBoxDomaine.Champs = "domain_name";
			this.schemaTextBoxDomaine.FileSchema = this.TableSchema;
			this.schemaTextBoxDomaine.Location = new System.Drawing.Point(110, 45);
			this.schemaTextBoxDomaine.Name = "schemaTextBoxDomaine";
			this.schemaTextBoxDomaine.Size = new System.Drawing.Size(220, 20);
			this.schemaTextBoxDomaine.TabIndex = 3;
			// 
			// vLabelChemin
			// 
			this.vLabelChemin.BackColor = System.Drawing.Color.Transparent; 
			this.vLabelChemin.ForeColor = System.Drawing.SystemColors.WindowText; 
			this.vLabelChemin.Location = new System.Drawing.Point(6, 74);
			this.vLabelChemin.Size = new System.Drawing.Size(100, 16);
			this.vLabelChemin.Text = "&Chemin";
			this.vLabelChemin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// schemaTextBoxChemin
			// 
			this.schemaTextBoxChemin.Champs = "path";
			this.schemaTextBoxChemin.FileSchema = this.TableSchema;
			this.schemaTextBoxChemin.Location = new System.Drawing.Point(110, 71);
			this.schemaTextBoxChemin.Name = "schemaTextBoxChemin";
			this.schemaTextBoxChemin.Size = new System.Drawing.Size(220, 20);
			this.schemaTextBoxChemin.TabIndex = 5;
			// 
			// vGroupBoxTemplate
			// 
			this.vGroupBoxTemplate.Controls.Add(this.vLabelLibelle);
			this.vGroupBoxTemplate.Controls.Add(this.schemaTextBoxLibelle);
			this.vGroupBoxTemplate.Controls.Add(this.vLabelDomaine);
			this.vGroupBoxTemplate.Controls.Add(this.schemaTextBoxDomaine);
			this.vGroupBoxTemplate.Controls.Add(this.vLabelChemin);
			this.vGroupBoxTemplate.Controls.Add(this.schemaTextBoxChemin);
			this.vGroupBoxTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGroupBoxTemplate.Name = "vGroupBoxTemplate";
			this.vGroupBoxTemplate.Text = "Canevas";
			// 
			// TemplateModif
			// 
			this.Controls.Add(this.vGroupBoxTemplate);
			this.IdTable = "no_si_template";
			this.MinimumSize = new System.Drawing.Size(340, 104);
			this.Name = "TemplateModif";
			this.Size = new System.Drawing.Size(340, 104);
			this.SqlSelect = "t.no_si_template, t.libelle, t.domain_name, t.path FROM si_template AS t";
			this.TableSchema.Table = "si_template";
			this.vGroupBoxTemplate.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override string GetSQLTableName()
		{
			return "si_template";
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'un canevas");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'un canevas");
		}

		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			base.ReceiptSQLData(SqlDatas);
			// Column order of SqlSelect: 0 id, 1 label, 2 domain, 3 path.
			schemaTextBoxLibelle.Text = SqlDatas[1];
			schemaTextBoxDomaine.Text = SqlDatas[2];
			schemaTextBoxChemin.Text = SqlDatas[3];
		}

		/// <summary>
		/// Every field is checked, so all the blank ones are marked at once.
		/// </summary>
		protected override bool CheckData()
		{
			bool OK = true;
			foreach (LienSGBDM.UIs.SchemaTextBox Zone in new LienSGBDM.UIs.SchemaTextBox[] { schemaTextBoxLibelle, schemaTextBoxDomaine, schemaTextBoxChemin })
			{
				// Trim makes a box holding only spaces count as blank.
				if (Zone.Text.Trim().Length < 1)
				{
					new VCtrlHotSpot(Zone, 150994945);
					OK = false;
				}
			}
			return OK;
		}

		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			// The texts are passed as typed, untrimmed, so leading or trailing spaces go into the
			// instruction.
			return GestionBase.Add.Template(schemaTextBoxLibelle.Text, schemaTextBoxDomaine.Text, schemaTextBoxChemin.Text);
		}

		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			return GestionBase.Update.Template(schemaTextBoxLibelle.Text, schemaTextBoxDomaine.Text, schemaTextBoxChemin.Text, reference);
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// Quarantaine is passed on unchanged from the caller.
			return GestionBase.Delete.Template(reference, Quarantaine);
		}
	}
}
