/*
 * Plugs a single-label record into the RecordSQLObject base through a table name, two titles, a
 * replication priority, a check and three instruction builders. InitializeComponent sets SqlSelect
 * and IdTable, and the column they read reaches ReceiptSQLData, which fills both the caption and
 * the text box. Add and update then read the label back from that same text box, while delete
 * needs only the reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using TemplateRecord;
using MelnoBex;

using LienSGBDM;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepCommon.Constantes;
using Listes;

namespace BaseSetup
{
	/// <summary>
	/// Record form for one schedule payment type: a single label field stored in the regech table,
	/// keyed by no_regech.
	/// </summary>
	public class ParamTypeReglEcheancierModif : RecordSQLObject
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VLabel vLabelLibelle;
		private MelnoBex.VGroupBox vGroupMain;
		private Listes.BColumnHeader bColumnHeader1;
		/// <summary>
		/// Bound to the libelle column through the base form's TableSchema; its Text is the only
		/// value sent on add and update.
		/// </summary>
		private LienSGBDM.UIs.SchemaTextBox schemaTextBox;
        
		#region constructor / destructor
		public ParamTypeReglEcheancierModif()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#endregion

		protected override string GetSQLTableName()
		{
			// The literal matches the FROM clause of SqlSelect set in InitializeComponent, so the
			// two change together.
			return "regech";
		}

		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Création d'un type de règlement échéancier");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Modification d'un type de règlement échéancier");
		}

		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation ();
        
		}

		protected override RepCommon.Constantes.RepPriorities GetOpPriority()
		{
			return RepPriorities.Medium;
		}

		/// <summary>
		/// SqlDatas[0] is the label column from SqlSelect; it is appended to the group caption and
		/// loaded into the editable field.
		/// </summary>
		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			base.ReceiptSQLData(SqlDatas);
			// The label is appended to the designer caption, so a label of Cash turns "Type de
			// règlement échéancier" into "Type de règlement échéancier Cash".
			vGroupMain.Text += " "+SqlDatas[0];
			schemaTextBox.Text = SqlDatas[0];
             
		}

		/// <summary>
		/// The label is the only required value; an empty one raises a hotspot on the field and
		/// blocks saving.
		/// </summary>
		protected override bool CheckData()
		{
			bool ret = true;
       
			// Only an exactly empty string fails here; a label made only of spaces passes the
			// check.
			if (schemaTextBox.Text == "")
			{
				new ObnoTor.VCtrlHotSpot(schemaTextBox, 150994945);
				ret = false;
			}

			return ret;	
		}

		/// <summary>
		/// Add, update and delete go through replication instructions built from the label and the
		/// record reference, not through direct SQL.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			return GestionBase.Add.TypeReglEcheancier(schemaTextBox.Text);
		}

		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			// reference is the key of the row being edited, and the text box value replaces its
			// label.
			return GestionBase.Update.TypeReglEcheancier(schemaTextBox.Text, reference);
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// Quarantaine is passed through unchanged from the base class to the delete
			// instruction.
			return GestionBase.Delete.TypeReglEcheancier(reference, Quarantaine);
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.schemaTextBox = new LienSGBDM.UIs.SchemaTextBox();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Controls.Add(this.schemaTextBox);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(237, 69);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Type de règlement échéancier";
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 23);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(37, 13);
            this.vLabelLibelle.TabIndex = 2;
            this.vLabelLibelle.Text = "&Libellé";
            // 
            // schemaTextBox
            // 
            this.schemaTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaTextBox.Champs = LienSGBDM.SchemaDB.Champs.libelle;
            this.schemaTextBox.FileSchema = this.TableSchema;
            this.schemaTextBox.ForceColor = false;
            this.schemaTextBox.Location = new System.Drawing.Point(9, 40);
            this.schemaTextBox.Name = "schemaTextBox";
            this.schemaTextBox.Size = new System.Drawing.Size(222, 20);
            this.schemaTextBox.TabIndex = 1;
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Width = 270;
            // 
            // ParamTypeReglEcheancierModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_regech";
            this.Name = "ParamTypeReglEcheancierModif";
            this.Size = new System.Drawing.Size(237, 69);
            this.SqlSelect = "libelle FROM regech";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

		}
        
		#endregion
	}
}
