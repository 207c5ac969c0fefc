/*
 * Edits one country record through the TemplateRecord.RecordSQLObject base. The designer binds two
 * schema text boxes to the pays and province columns, and sets IdTable and SqlSelect.
 * ReceiptSQLData fills the controls from a loaded row, and CheckData decides whether the form may
 * be saved. InstructionAdd, InstructionUpdate and InstructionDelete build the instructions from
 * the controls' current values, and GetOpPriority marks them medium priority. The language picker
 * lists ISO system codes and supplies the third value.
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

namespace BaseSetup.Entitées.Geographie
{
	/// <summary>
	/// Edit form for one country row, keyed on no_pays; the three text fields map to columns pays
	/// and province of table pays and to the language code.
	/// </summary>
	public class ParamPaysModif : TemplateRecord.RecordSQLObject
	{
		private System.ComponentModel.IContainer components;
		private MelnoBex.VGroupBox vGroupMain;
		private LienSGBDM.UIs.SchemaTextBox vTextPays;
		private MelnoBex.VLabel vLabelPays;
		private LienSGBDM.UIs.SchemaTextBox vTextProvince;
		private MelnoBex.VLabel vLabelLangage;
		private RenraLix.AvLangage avLangage1;
		private MelnoBex.VLabel vLabelProvince;
			
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// This check matters here because InitializeComponent never assigns components, so
				// it is still null when the form is disposed.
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
			this.vLabelLangage = new MelnoBex.VLabel();
			this.avLangage1 = new RenraLix.AvLangage();
			this.vTextProvince = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelProvince = new MelnoBex.VLabel();
			this.vTextPays = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelPays = new MelnoBex.VLabel();
			this.vGroupMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupMain
			// 
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.vLabelLangage);
			this.vGroupMain.Controls.Add(this.avLangage1);
			this.vGroupMain.Controls.Add(this.vTextProvince);
			this.vGroupMain.Controls.Add(this.vLabelProvince);
			this.vGroupMain.Controls.Add(this.vTextPays);
			this.vGroupMain.Controls.Add(this.vLabelPays);
			this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGroupMain.Location = new System.Drawing.Point(0, 0);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new System.Drawing.Size(290, 119);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Pays";
			// 
			// vLabelLangage
			// 
			this.vLabelLangage.AutoSize = true;
			this.vLabelLangage.BackColor = System.Drawing.Color.Transparent;
			this.vLabelLangage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelLangage.Location = new System.Drawing.Point(6, 67);
			this.vLabelLangage.Name = "vLabelLangage";
			this.vLabelLangage.Size = new System.Drawing.Size(182, 13);
			this.vLabelLangage.TabIndex = 4;
			this.vLabelLangage.Text = "&Format d\'affichage associé à ce pays";
			// 
			// avLangage1
			// 
			this.avLangage1.BackColor = System.Drawing.SystemColors.Control;
			this.avLangage1.Location = new System.Drawing.Point(9, 85);
			this.avLangage1.MaximumSize = new System.Drawing.Size(4000, 21);
			this.avLangage1.MinimumSize = new System.Drawing.Size(100, 21);
			this.avLangage1.Name = "avLangage1";
			this.avLangage1.Size = new System.Drawing.Size(274, 21);
			this.avLangage1.TabIndex = 5;
			this.avLangage1.TypeList = RenraLix.AvLangage.AvLangageType.SystemCodesISO;
			// 
			// vTextProvince
			// 
			this.vTextProvince.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextProvince.Champs = "province";
			this.vTextProvince.FileSchema = this.TableSchema;
			this.vTextProvince.ForceColor = false;
			this.vTextProvince.Location = new System.Drawing.Point(147, 35);
			this.vTextProvince.Name = "vTextProvince";
			this.vTextProvince.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.vTextProvince.Size = new System.Drawing.Size(136, 20);
			this.vTextProvince.TabIndex = 3;
			// 
			// vLabelProvince
			// 
			this.vLabelProvince.AutoSize = true;
			this.vLabelProvince.BackColor = System.Drawing.Color.Transparent;
			this.vLabelProvince.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelProvince.Location = new System.Drawing.Point(144, 19);
			this.vLabelProvince.Name = "vLabelProvince";
			this.vLabelProvince.Size = new System.Drawing.Size(74, 13);
			this.vLabelProvince.TabIndex = 2;
			this.vLabelProvince.Text = "&Province, Etat";
			this.vLabelProvince.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vTextPays
			// 
			this.vTextPays.Champs = "pays";
			this.vTextPays.CharacterCasing = CharacterCasing.Upper;
			this.vTextPays.FileSchema = this.TableSchema;
			this.vTextPays.ForceColor = false;
			this.vTextPays.Location = new System.Drawing.Point(9, 35);
			this.vTextPays.Name = "vTextPays";
			this.vTextPays.Size = new System.Drawing.Size(132, 20);
			this.vTextPays.TabIndex = 1;
			// 
			// vLabelPays
			// 
			this.vLabelPays.AutoSize = true;
			this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
			this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelPays.Location = new System.Drawing.Point(6, 19);
			this.vLabelPays.Name = "vLabelPays";
			this.vLabelPays.Size = new System.Drawing.Size(30, 13);
			this.vLabelPays.TabIndex = 0;
			this.vLabelPays.Text = "Pa&ys";
			this.vLabelPays.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ParamPaysModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vGroupMain);
			this.IdTable = "no_pays";
			this.Name = "ParamPaysModif";
			this.Size = new System.Drawing.Size(290, 119);
			this.SqlSelect = "pays, province, codeiso FROM pays";
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public ParamPaysModif()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This must match the FROM table in the SqlSelect set by the designer, pays.
		/// </summary>
		protected override string GetSQLTableName()
		{
			return("pays");
		}

		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Création d'un pays");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Modification d'un pays");
		}

		/// <summary>
		/// SqlData follows the column order of SqlSelect: 0 is pays, 1 is province, 2 is codeiso;
		/// reordering SqlSelect breaks these indexes.
		/// </summary>
		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);
			// Appends to the designer title, so the group reads for example "Pays FRANCE" once
			// data is loaded.
			vGroupMain.Text += " " + SqlData[0];
			vTextPays.Text = SqlData[0];
			vTextProvince.Text = SqlData[1];
			// An empty codeiso leaves the language picker at its default rather than forcing an
			// empty selection.
			if(SqlData[2]!="")
				avLangage1.SelectedLangCode=SqlData[2];
		}

		/// <summary>
		/// Returning false stops the save and marks the country box; the province is never checked,
		/// so it cannot block a save.
		/// </summary>
		protected override bool CheckData()
		{
			bool res = true;
			// Only the country name is required; province may be empty. Unlike the department
			// form, spaces alone pass this check.
			if(vTextPays.Text == "") { new VCtrlHotSpot(vTextPays,150994945); res = false; }
			return(res);
		}

		protected override RepPriorities GetOpPriority()
		{
			return RepPriorities.Medium;
		}

		protected override Instruction InstructionAdd()
		{
			// The values go in as typed, untrimmed; the country box is set to upper case, so
			// typing france stores FRANCE.
			return GestionBase.Add.Pays(vTextPays.Text, vTextProvince.Text,avLangage1.SelectedLangCode);
		}

		protected override Instruction InstructionUpdate(string reference)
		{
			// The picker's current code is sent even when the loaded codeiso was empty and the
			// picker kept its default, so saving such a row stores that default.
			return GestionBase.Update.Pays(vTextPays.Text, vTextProvince.Text,avLangage1.SelectedLangCode , reference);
		}

		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Pays(reference,Quarantaine);
		}
	}
}
