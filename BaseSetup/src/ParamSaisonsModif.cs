/*
 * Edits one season record through a single label box bound to the libelle column of saison. The
 * overrides give the RecordSQLObject base what it needs: table name, priority, titles, a label
 * check and replication instructions for add, update and delete. SqlSelect and IdTable, set in
 * InitializeComponent, fix the row layout that ReceiptSQLData reads by index.
 */
using System.Drawing;
using System.Windows.Forms;
using TemplateRecord;
using RepCommon.Constantes;
using RepClient;
using RepGestionBase;
using ObnoTor;
using LanveTo;
using RepGestionSQL;
using GestionBase;
using Listes;
using TemplateObjet;
using LoadResources;
using LienSGBDM.UIs;
using MelnoBex;


namespace BaseSetup
{
	/// <summary>
	/// Description résumée de ParamSaisonsModif.
	/// </summary>
	public class ParamSaisonsModif : RecordSQLObject
	{
		VGroupBox vGroupMain;
		/// <summary>
		/// Bound to the libelle column through Champs and the form's TableSchema.
		/// </summary>
		SchemaTextBox vTextBoxLibelle;
		VLabel vLabelLibelle;
		
		/// <summary>
		/// The designer setup runs here so the controls exist before ReceiptSQLData fills them.
		/// </summary>
		public ParamSaisonsModif()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		#region GetOpPriority
		/// <summary>
		/// Fixed at Low whatever the operation.
		/// </summary>
		protected override RepCommon.Constantes.RepPriorities GetOpPriority ()
		{
			return RepPriorities.Low;
		}
		#endregion

		#region GetSQLTableName
		protected override string GetSQLTableName ()
		{
			// Same table as in SqlSelect.
			return "saison";
		}
		#endregion

		#region ReceiptData

		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);

			// SqlData follows the SqlSelect column order, so index 1 is libelle; the label is
			// appended to the group title, e.g. "Saison Hiver".
			vGroupMain.Text = vGroupMain.Text + " " + SqlData[1];

			vTextBoxLibelle.Text = SqlData[1];
		}

		#endregion

		#region CheckData
		protected override bool CheckData()
		{
			bool Ok = true;

			// An empty label blocks saving and marks the text box; whitespace alone still passes
			// this check.
			if (vTextBoxLibelle.Text == "") 
			{
				// Flags the empty box and makes CheckData return false.
				new VCtrlHotSpot (vTextBoxLibelle, 150994945);		
				Ok = false;
			}
	
			return Ok;
		}
		#endregion

		#region InstructionAdd, InstructionUpdate, InstructionDelete
		
		/// <summary>
		/// Add, update and delete each return a replication instruction built from the current
		/// label rather than running SQL here.
		/// </summary>
		protected override  RepGestionBase.Replication.Instruction InstructionAdd()
		{
			return Add.Saison(vTextBoxLibelle.Text);
		}

		/// <summary>
		/// Takes the label first and the record reference second.
		/// </summary>
		protected override  RepGestionBase.Replication.Instruction InstructionUpdate (string reference)
		{
			return GestionBase.Update.Saison(vTextBoxLibelle.Text, reference);
		}
		
		/// <summary>
		/// Deletion needs only the reference and the quarantine value; the label is not used.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return Delete.Saison(reference, Quarantaine);
		}

		#endregion

		#region GetTitleOnCreate, GetTitleOnUpdate
		/// <summary>
		/// Titles are French source strings passed through LoadPack.Translate.
		/// </summary>
		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'une saison");
		}
		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Mise à jour d'une saison");
		}
		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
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
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(275, 48);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Saison";
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = this.TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(61, 19);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(208, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBoxLibelle, "Désignation de la saison");
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 20);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(49, 16);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "&Libellé";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ParamSaisonsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_saison";
            this.Name = "ParamSaisonsModif";
            this.Size = new System.Drawing.Size(275, 48);
            this.SqlSelect = "no_saison, libelle FROM saison";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
