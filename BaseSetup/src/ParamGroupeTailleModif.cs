/*
 * Edit form for one row of the groupe_taille table, with a single label field. The overrides give
 * the base record class the table name, window titles and edit priority, and they fill the text
 * box from loaded data. They also validate the label and turn it into add, update or delete
 * instructions. The row is loaded through SqlSelect and keyed by IdTable, both set in
 * InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using RepGestionBase.Replication;

using LoadResources;
using PlugIns;
using ObnoTor;
using GestionBase;
using RepGestionBase;
using RepCommon.Constantes;
using MelnoBex;
using LienSGBDM.UIs;

namespace BaseSetup
{
    public class ParamGroupeTailleModif : TemplateRecord.RecordSQLObject
    {
		private IContainer			   components;
		private VGroupBox			vGroupBoxGT;
		private SchemaTextBox		  vTextBoxGT;
		private MelnoBex.VLabel	  vLabelGT;

		public ParamGroupeTailleModif()
		{
			InitializeComponent();
		}

		// Record SQL
		protected override string GetSQLTableName()
		{
			return "groupe_taille";
		}

		// Titre de la fenêtre
		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'un groupe de tailles");
		}
		// Titre de la fenêtre
		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'un groupe de tailles");
		}

		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation();
		}

		// Priorité d'édition
		protected override RepPriorities GetOpPriority()
		{
			return RepPriorities.Medium;
		}

		// Réception des données SQL
		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			// SqlDatas[0] is the libelle column, the only column in SqlSelect; it is appended to
			// the caption, giving for example "Groupe de tailles XS-XL".
			vGroupBoxGT.Text	   += (" " + SqlDatas[0]);	 
			vTextBoxGT.Text		= SqlDatas[0];
		}

		// Contrôle de la cohérence des données saisies
		protected override Boolean CheckData()
		{
			bool result = true;
			
			// An empty label blocks saving; the hot spot flags the text box.
			if (vTextBoxGT.Text == "")
			{
				new VCtrlHotSpot(vTextBoxGT, 150994945);
				result = false;
			}
			
			return result;
		}

		protected override Instruction InstructionAdd()
		{
			return Add.Groupe_Taille(vTextBoxGT.Text);
		}

		protected override Instruction InstructionUpdate(String reference)
		{
			// reference identifies the existing row to overwrite with the new label.
			return GestionBase.Update.Groupe_Taille(vTextBoxGT.Text, reference);
		}

		//Enregsitrement en corbeille
		protected override Instruction InstructionDelete(String reference, String Quarantaine)
		{
			return GestionBase.Delete.Groupe_Taille(reference, Quarantaine);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

#region Code généré par le Concepteur de composants
        
        /// <summary>
        /// Binds the text box to the libelle column of TableSchema.
        /// </summary>
        private void InitializeComponent()
        {
			this.vGroupBoxGT = new MelnoBex.VGroupBox();
			this.vLabelGT = new MelnoBex.VLabel();
			this.vTextBoxGT = new LienSGBDM.UIs.SchemaTextBox();
			this.vGroupBoxGT.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBoxGT
			// 
			this.vGroupBoxGT.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxGT.Controls.Add(this.vLabelGT);
			this.vGroupBoxGT.Controls.Add(this.vTextBoxGT);
			this.vGroupBoxGT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGroupBoxGT.Location = new System.Drawing.Point(0, 0);
			this.vGroupBoxGT.Name = "vGroupBoxGT";
			this.vGroupBoxGT.Size = new System.Drawing.Size(268, 50);
			this.vGroupBoxGT.TabIndex = 0;
			this.vGroupBoxGT.TabStop = false;
			this.vGroupBoxGT.Text = "Groupe de tailles";
			// 
			// vLabelGT
			// 
			this.vLabelGT.AutoSize = true;
			this.vLabelGT.BackColor = System.Drawing.Color.Transparent;
			this.vLabelGT.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelGT.Location = new System.Drawing.Point(6, 22);
			this.vLabelGT.Name = "vLabelGT";
			this.vLabelGT.Size = new System.Drawing.Size(37, 13);
			this.vLabelGT.TabIndex = 0;
			this.vLabelGT.Text = "&Libellé";
			this.vLabelGT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabelGT, "Désignation de la grille de tailles");
			// 
			// vTextBoxGT
			// 
			this.vTextBoxGT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxGT.Champs = "libelle";
			this.vTextBoxGT.FileSchema = TableSchema;
			this.vTextBoxGT.ForceColor = false;
			this.vTextBoxGT.Location = new System.Drawing.Point(67, 19);
			this.vTextBoxGT.Name = "vTextBoxGT";
			this.vTextBoxGT.Size = new System.Drawing.Size(195, 20);
			this.vTextBoxGT.TabIndex = 1; 
			// 
			// ParamGroupeTailleModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vGroupBoxGT);
			this.IdTable = "no_groupe_taille";
			this.Name = "ParamGroupeTailleModif";
			this.Size = new System.Drawing.Size(268, 50);
			this.SqlSelect = "libelle FROM groupe_taille";
			this.vGroupBoxGT.ResumeLayout(false);
			this.vGroupBoxGT.PerformLayout();
			this.ResumeLayout(false);

		}
#endregion
    }
}
