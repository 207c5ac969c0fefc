/*
 * Shows a form for creating, editing and deleting one row of the rayon table, whose code and label
 * are bound to the code_rayon and libelle columns. The base record class loads and saves the row:
 * LoadData strips any R/F prefix from the reference before the base load, and ReceiptSQLData then
 * fills the boxes from the selected columns. CheckData guards saving, and the Instruction methods
 * build the add, update or delete commands from the box contents.
 */
using System;
using ObnoTor;
using LoadResources;
using MelnoBex;
using JaldaNex;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using ObnoTor.FormFlottante;

namespace BaseSetup
{
	public class ParamRFSRayonModif : TemplateRecord.RecordSQLObject
	{ 
		private MelnoBex.VGroupBox vGroupMain;
		private MelnoBex.VLabel vLabelRayon;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxRayon;
		private MelnoBex.VLabel vLabelCodeR;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxCodeR;
		private ObnoTor.FormFlottante.ConteneurTabForm vContainer;
		private TabPage tabPage1;
		private System.ComponentModel.IContainer components;
		
		#region Constructeur/Destructeur
		
		public ParamRFSRayonModif()
		{
			InitializeComponent();
		}

		protected override RepPriorities GetOpPriority()
        { return RepCommon.Constantes.RepPriorities.Medium; }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Code généré par le Concepteur de composants
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vGroupMain = new MelnoBex.VGroupBox();
			this.vLabelCodeR = new MelnoBex.VLabel();
			this.vTextBoxCodeR = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelRayon = new MelnoBex.VLabel();
			this.vTextBoxRayon = new LienSGBDM.UIs.SchemaTextBox();
			this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.vGroupMain.SuspendLayout();
			this.vContainer.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupMain
			// 
			this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.vLabelCodeR);
			this.vGroupMain.Controls.Add(this.vTextBoxCodeR);
			this.vGroupMain.Controls.Add(this.vLabelRayon);
			this.vGroupMain.Controls.Add(this.vTextBoxRayon);
			this.vGroupMain.Location = new System.Drawing.Point(3, 3);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new System.Drawing.Size(213, 67);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Rayon";
			// 
			// vLabelCodeR
			// 
			this.vLabelCodeR.AutoSize = true;
			this.vLabelCodeR.BackColor = System.Drawing.Color.Transparent;
			this.vLabelCodeR.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelCodeR.Location = new System.Drawing.Point(4, 22);
			this.vLabelCodeR.Name = "vLabelCodeR";
			this.vLabelCodeR.Size = new System.Drawing.Size(61, 13);
			this.vLabelCodeR.TabIndex = 0;
			this.vLabelCodeR.Text = "&Code rayon";
			// 
			// vTextBoxCodeR
			// 
			this.vTextBoxCodeR.Champs = "code_rayon";
			this.vTextBoxCodeR.FileSchema = this.TableSchema;
			this.vTextBoxCodeR.ForceColor = false;
			this.vTextBoxCodeR.Location = new System.Drawing.Point(7, 39);
			this.vTextBoxCodeR.Name = "vTextBoxCodeR";
			this.vTextBoxCodeR.Size = new System.Drawing.Size(72, 20);
			this.vTextBoxCodeR.TabIndex = 1;
			// 
			// vLabelRayon
			// 
			this.vLabelRayon.AutoSize = true;
			this.vLabelRayon.BackColor = System.Drawing.Color.Transparent;
			this.vLabelRayon.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelRayon.Location = new System.Drawing.Point(82, 22);
			this.vLabelRayon.Name = "vLabelRayon";
			this.vLabelRayon.Size = new System.Drawing.Size(38, 13);
			this.vLabelRayon.TabIndex = 2;
			this.vLabelRayon.Text = "&Rayon";
			// 
			// vTextBoxRayon
			// 
			this.vTextBoxRayon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxRayon.Champs = "libelle";
			this.vTextBoxRayon.FileSchema = this.TableSchema;
			this.vTextBoxRayon.ForceColor = false;
			this.vTextBoxRayon.Location = new System.Drawing.Point(85, 39);
			this.vTextBoxRayon.Name = "vTextBoxRayon";
			this.vTextBoxRayon.Size = new System.Drawing.Size(120, 20);
			this.vTextBoxRayon.TabIndex = 3;
			// 
			// vContainer
			// 
			this.vContainer.Controls.Add(this.tabPage1);
			this.vContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vContainer.Location = new System.Drawing.Point(0, 0);
			this.vContainer.MinimumSize = new System.Drawing.Size(230, 103);
			this.vContainer.Name = "vContainer";
			this.vContainer.SelectedIndex = 0;
			this.vContainer.Size = new System.Drawing.Size(230, 103);
			this.vContainer.TabIndex = 4;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.vGroupMain);
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(222, 76);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Informations générales";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// ParamRFSRayonModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vContainer);
			this.IdTable = "no_rayon";
			this.Name = "ParamRFSRayonModif";
			this.ParentResizable = true;
			this.Size = new System.Drawing.Size(230, 103);
			this.SqlSelect = "code_rayon, libelle FROM rayon";
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.vContainer.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Accesseurs TemplateRecordSQLObject

		protected override string GetSQLTableName()
		{
			return("rayon");
		}
		
		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Création d'un nouveau rayon");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Mise à jour d'un rayon");
		}
		#endregion

		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation();
			// On creation the group title becomes the translated new-rayon caption instead of the
			// designer text "Rayon".
			vGroupMain.Text=LoadResources.LoadPack.Translate("Nouveau rayon");
		}

		//--	
		//Reçoit les données du framework
		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);
			// SqlData follows the column order of SqlSelect, so index 0 is code_rayon and index 1
			// is libelle; the label is appended to the group title.
			vGroupMain.Text += " " + SqlData[1];
			vTextBoxCodeR.Text = SqlData[0];
			vTextBoxRayon.Text = SqlData[1];
			// With a non-empty reference the record already exists, so the code box is locked and
			// only the label can be edited.
			if (_Reference.ToString()!="")
				vTextBoxCodeR.Enabled=false;
		}

		//--	
		//Vérifie que la fiche est complétée correctement avant de continuer le travail
		protected override bool CheckData()
		{
			bool res = true;
			// Both fields are checked without stopping early, so every blank or whitespace-only
			// box gets its own hotspot marker in one pass.
			if(vTextBoxRayon.Text.Trim() == "") {new VCtrlHotSpot(vTextBoxRayon,150994945); res = false;}
			if(vTextBoxCodeR.Text.Trim() == "") {new VCtrlHotSpot(vTextBoxCodeR,150994945); res = false;}
			return(res);
		}

		//--	
		//Retourne l'instruction permettant de créer un rayon
		protected override Instruction InstructionAdd()
		{
			return GestionBase.Add.RFSRayon(vTextBoxCodeR.Text, vTextBoxRayon.Text);
		}

		//--	
		//Retourne l'instruction permettant de mettre à jour le rayon
		protected override Instruction InstructionUpdate(string reference)
		{
			return GestionBase.Update.RFSRayon(vTextBoxCodeR.Text, vTextBoxRayon.Text, reference);
		}
		
		//--	
		//Retourne l'instruction permettant de supprimer le rayon
		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// The first character picks the kind of delete, and TrimStart then removes every
			// leading R or F, so "R12" deletes rayon "12" and "FR7" deletes famille "7".
			if (reference[0]=='R')
				return GestionBase.Delete.RFSRayon(reference.TrimStart(new char[]{'R','F'}), Quarantaine);
			else if(reference[0]=='F')
				return GestionBase.Delete.RFSFamille(reference.TrimStart(new char[]{'R','F'}), Quarantaine);
			else
				return GestionBase.Delete.RFSRFS(reference.TrimStart(new char[]{'R','F'}), Quarantaine);
		}

		public override void LoadData(object Ref)
		{
			// The base load gets the bare identifier, so "R12" is loaded as "12".
			Ref=Ref.ToString().TrimStart(new char[]{'R','F'});
			base.LoadData(Ref);
			return;
		}
	}
}
