/*
 * Edits a store group: its label plus the list of stores that belong to it. SqlSelect has the
 * single column gm.libelle, and ReceiptSQLData reads it back as SqlData[0] into the label box. On
 * Load, an existing record also fetches its no_magasin rows from magasin_groupe into AvMultiMag.
 * CheckData requires a label and at least one store. The add and update instructions are built
 * from the label and the store list, and delete uses the reference and Quarantaine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanveTo;
using MelnoBex;


using LienSGBDM;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepCommon.Constantes;
using Listes;

using DesignProgress;
using BaseSetup;

namespace BaseSetup
{
	public class ParamGroupesMagasinsModif : TemplateRecord.RecordSQLObject
	{
		private System.ComponentModel.IContainer components = null;

		private MelnoBex.VLabel vLabelLibGroupe;
		private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLibelle;
		private LienSGBDM.UIs.FileSchema fileSchemaGroupMag;
		private LanveTo.AvMultiMag AvMultiMag;
		#region constructor / destructor
		public ParamGroupesMagasinsModif()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			SqlSelect ="gm.libelle FROM groupe_magasins as gm";
		}
		#endregion

		#region events liés à la classe
		private void ParamGroupesMagasinsModif_Load(object sender, System.EventArgs e)
		{
			// Only an existing record (a non-null, non-empty _Reference) loads its stores. On
			// creation AvMultiMag keeps whatever list it starts with.
			if(_Reference != null && _Reference.ToString () != "")
			{
			  // Single quotes are doubled to keep the reference inside the SQL literal; a'b
			  // becomes 'a''b'.
			  string mag = "SELECT no_magasin FROM magasin_groupe WHERE no_groupe_magasins ='" + _Reference.ToString ().Replace ("'", "''") + "'";
			  System.Collections.Generic.List<string> mags = new System.Collections.Generic.List<string>();
			  SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, mag);
			  // Each row adds its first column as a string, so mags holds one entry per member
			  // store.
			  reader.DatasTraitment += (Reader, SqlDataResult) => { while (SqlDataResult.DataReader.Read()) { mags.Add(SqlDataResult.DataReader.GetString(0)); } };
			  Traitment traitRequette = new Traitment ();
			  // LoadListMags runs after Execute and relies on the handler having filled mags by
			  // then.
			  reader.Execute (traitRequette);
			  AvMultiMag.LoadListMags (mags);
        	}
		}
		#endregion
		#region obligatoires dans RecordSQLObject

		protected override string GetSQLTableName()
		{
			return SchemaDB.TABLES.groupe_magasins;
		}

		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Création d'un groupe de magasins");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Mise à jour d'un groupe de magasins");	
		}

		#region pour opérations SQL
		protected override RepCommon.Constantes.RepPriorities GetOpPriority()
		{
			return RepPriorities.High;
		}
		#endregion
		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);
			// Index 0 is gm.libelle, the only column listed in SqlSelect.
			this.schemaTextBoxLibelle.Text = SqlData[0];
		}

		protected override bool CheckData()
		{
			// Both checks always run, so when the label and the store list are both empty, each
			// one gets its own hot spot in the same pass.
			bool ret = true;
			if (schemaTextBoxLibelle.Text == "")
			{
				new ObnoTor.VCtrlHotSpot (schemaTextBoxLibelle, 150994945);
				ret = false;
			}
			// A group must hold at least one store before it can be saved.
			if (this.AvMultiMag.GetListMags ().Count <1 )
			{
				new ObnoTor.VCtrlHotSpot (this.AvMultiMag, 150994985);
				ret = false;
			}
			return ret;
		}

		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			// The label and the current store list are read from the controls at call time.
			return GestionBase.Add.Groupe_Magasins (this.schemaTextBoxLibelle.Text, this.AvMultiMag.GetListMags ());
		}

		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			// The key comes from the caller's reference; only the label and the store list come
			// from the form.
			return GestionBase.Update.Groupe_Magasins (this.schemaTextBoxLibelle.Text,reference, this.AvMultiMag.GetListMags ());
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Groupe_Magasins(reference, Quarantaine);
		}
		#endregion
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
			this.components = new System.ComponentModel.Container();
            this.vLabelLibGroupe = new MelnoBex.VLabel();
            this.schemaTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchemaGroupMag = new LienSGBDM.UIs.FileSchema(this.components);
            this.AvMultiMag = new LanveTo.AvMultiMag();
            this.SuspendLayout();
            // 
            // vLabelLibGroupe
            // 
            this.vLabelLibGroupe.AutoSize = true;
            this.vLabelLibGroupe.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibGroupe.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibGroupe.Location = new System.Drawing.Point(0, 14);
            this.vLabelLibGroupe.Name = "vLabelLibGroupe";
            this.vLabelLibGroupe.Size = new System.Drawing.Size(150, 13);
            this.vLabelLibGroupe.TabIndex = 0;
            this.vLabelLibGroupe.Text = "Libellé du groupe de magasins";
            // 
            // schemaTextBoxLibelle
            // 
            this.schemaTextBoxLibelle.Champs = LienSGBDM.SchemaDB.Champs.libelle;
            this.schemaTextBoxLibelle.FileSchema = this.fileSchemaGroupMag;
            this.schemaTextBoxLibelle.ForceColor = false;
            this.schemaTextBoxLibelle.Location = new System.Drawing.Point(278, 11);
            this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(225, 20);
            this.schemaTextBoxLibelle.TabIndex = 1;
            // 
            // fileSchemaGroupMag
            // 
            this.fileSchemaGroupMag.Table = LienSGBDM.SchemaDB.TABLES.groupe_magasins;
            // 
            // AvMultiMag
            // 
            this.AvMultiMag.BackColor = System.Drawing.SystemColors.Control;
            this.AvMultiMag.Location = new System.Drawing.Point(0, 41);
            this.AvMultiMag.Name = "AvMultiMag";
            this.AvMultiMag.Size = new System.Drawing.Size(503, 147);
            this.AvMultiMag.TabIndex = 2;
            // 
            // ParamGroupesMagasinsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AvMultiMag);
            this.Controls.Add(this.schemaTextBoxLibelle);
            this.Controls.Add(this.vLabelLibGroupe);
            this.IdTable = "gm.no_groupe_magasins";
            this.Name = "ParamGroupesMagasinsModif";
            this.Size = new System.Drawing.Size(503, 188);
            this.Load += new System.EventHandler(this.ParamGroupesMagasinsModif_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

	}
}
