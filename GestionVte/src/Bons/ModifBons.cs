/*
 * Edits one existing voucher row of table "bon": the row read through SqlSelect is copied onto the
 * controls, checked, and turned into a replication update or delete instruction. The validity date
 * and the customer are each optional. For each, a switch decides whether the value is shown and
 * whether it is sent: vDate.IsUsed for the date and vCheckClient for the customer. ReceiptSQLData,
 * InstructionUpdate and the designer's SqlSelect must keep the same meaning for each column.
 */
#region Imports    
using System;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using LienSGBDM.UIs;
using LoadResources;

using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;

using ObnoTor;
using RenraLix;
using MelnoBex;

using TemplateRecord;
using TemplateObjet;
using PlugIns;

using GestionBase;
#endregion

namespace GestionVte.Bons
{
	/// <summary>
	/// Modification d'un bon
	/// </summary>
	internal sealed class ModifBons : TemplateRecord.RecordSQLObject
	{
		private System.ComponentModel.IContainer components;

		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VLabel vLabel2;
		private LienSGBDM.UIs.SchemaNumericUpDown vMontant;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.AvComboBoxEnum vtypeBon;
		private LienSGBDM.UIs.SchemaTextBox vlibelle;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.VLabel vLabel5;
		private ObnoTor.AvDateNull vDate;
		private MelnoBex.VCheckBox vCheckClient;
		private RenraLix.AvRechFile vClient;
		private MelnoBex.VLabel vLabel6;

		#region Constructeur
		public ModifBons()
		{
			InitializeComponent();
		}
		#endregion

		#region Evenements graphiques

		/// <summary>
		/// Customer entry is enabled only while the box is checked. The designer starts it
		/// disabled.
		/// </summary>
		private void vCheckClient_CheckedChanged(object sender, System.EventArgs e)
		{
			if (vCheckClient.Checked)
				vClient.Enabled = true;
			else
				vClient.Enabled = false;
		}

		#endregion

		#region Abstract RecordSQLObject
		#region Inscription des requetes du modele
		protected override string GetSQLTableName()
		{
			return "bon";
		}
		#endregion

		#region Textes des titres
		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Création d'un bon");
		}
		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Mise à jour d'un bon");
		}
		#endregion

		#region Transfert des données SQl vers l'écran
		/// <summary>
		/// The indexes follow the column order of SqlSelect: montant, type_bon, libelle,
		/// date_validite, no_membre.
		/// </summary>
		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);

			// Convert.ToDecimal turns a null string into 0, which CheckData then rejects. An empty
			// string throws instead, and parsing follows the current culture.
			vMontant.Value = System.Convert.ToDecimal(SqlData[0]);
			// The stored number is cast straight to TType_Bon, so a value with no matching member
			// still casts without error.
			vtypeBon.SelectedItem = (TType_Bon)System.Convert.ToInt32(SqlData[1]);
			vlibelle.Text = SqlData[2];

			// An empty or null validity date means the voucher has no expiry, so the date control
			// is switched off rather than given a value.
			if (SqlData[3] == null || SqlData[3] == "")
				vDate.IsUsed = false;
			else
			{
				vDate.IsUsed = true;
				vDate.Date = StringSQL.FromSQLDateTime(SqlData[3]);
			}

			// Setting Checked raises CheckedChanged, so loading a row also enables or disables
			// vClient to match.
			if (SqlData[4] == null || SqlData[4] == "")
				vCheckClient.Checked = false;
			else
			{
				vCheckClient.Checked = true;
				// When the row has no customer, Choix is left as it was. InstructionUpdate ignores
				// it because the box is unchecked.
				vClient.Choix = SqlData[4];
			}
		}

		#endregion

		#region Vérification des données saisies par l'utilisateur
		/// <summary>
		/// Every check runs even after one fails, so all the faulty fields are marked at the same
		/// time.
		/// </summary>
		protected override bool CheckData()
		{
			bool Valider = true;

			if (vlibelle.Text == "")
			{
				// The same call is made for the amount below; it is not repeated for the customer,
				// whose check is left to CheckMustExist.
				new VCtrlHotSpot(vlibelle, 150994945);
				Valider = false;
			}

			// A zero amount is rejected. The amount field is disabled in the designer, so this
			// only catches data that was loaded with 0.
			if (vMontant.Value == 0)
			{
				new VCtrlHotSpot(vMontant, 150994945);
				Valider = false;
			}

			// The customer is looked up only when the box is checked. An unchecked form passes
			// this step whatever vClient holds.
			if (vCheckClient.Checked && !vClient.CheckMustExist(true))
				Valider = false;

			return Valider;
		}
		#endregion

		#region Transfert des données de l'écran dans le SQL
		#region Ajout
		/// <summary>
		/// Returns null: this form only edits existing vouchers and has no create path.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			return null;
		}
		#endregion

		#region Mise à jour

		/// <summary>
		/// The amount is not passed to the update. A missing date is sent as DateTime.MinValue and
		/// a missing customer as "".
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			string no_membre = "";
			// Reading Choix only when checked keeps a leftover value in the disabled search box
			// out of the update.
			if (vCheckClient.Checked)
				no_membre = vClient.Choix;

			DateTime dateVal = DateTime.MinValue;
			if (vDate.IsUsed)
				dateVal = vDate.Date;
			// The unboxing cast needs a selected item of type TType_Bon. For example, a voucher
			// with no date and no customer is sent with DateTime.MinValue and "".
			return GestionBase.Update.Bon(vlibelle.Text, dateVal, (TType_Bon)vtypeBon.SelectedItem, no_membre, reference);
		}

		#endregion

		#region Suppression
		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// The reference and the Quarantaine value are passed through unchanged.
			return GestionBase.Delete.Bon(reference, Quarantaine);
		}
		#endregion

		#endregion

		#endregion

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, not from a finalizer, and
			// only if it was created.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Code généré automatiquement par le Concepteur
		/// <summary>
		/// Méthode utilisée par le Concepteur. Le contenu de cette méthode n'est pas modifié.
		/// </summary>
		private void InitializeComponent()
		{
            vGroupBox1 = new MelnoBex.VGroupBox();
            vCheckClient = new MelnoBex.VCheckBox();
            vClient = new RenraLix.AvRechFile();
            vLabel6 = new MelnoBex.VLabel();
            vDate = new ObnoTor.AvDateNull();
            vLabel5 = new MelnoBex.VLabel();
            vLabel4 = new MelnoBex.VLabel();
            vlibelle = new LienSGBDM.UIs.SchemaTextBox();
            vtypeBon = new MelnoBex.AvComboBoxEnum();
            vLabel3 = new MelnoBex.VLabel();
            vMontant = new LienSGBDM.UIs.SchemaNumericUpDown();
            vLabel2 = new MelnoBex.VLabel();
            vGroupBox1.SuspendLayout();
            base.SuspendLayout();
            // 
            // vGroupBox1
            // 
            vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            vGroupBox1.Controls.Add(vCheckClient);
            vGroupBox1.Controls.Add(vClient);
            vGroupBox1.Controls.Add(vLabel6);
            vGroupBox1.Controls.Add(vDate);
            vGroupBox1.Controls.Add(vLabel5);
            vGroupBox1.Controls.Add(vLabel4);
            vGroupBox1.Controls.Add(vlibelle);
            vGroupBox1.Controls.Add(vtypeBon);
            vGroupBox1.Controls.Add(vLabel3);
            vGroupBox1.Controls.Add(vMontant);
            vGroupBox1.Controls.Add(vLabel2);
            vGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            vGroupBox1.Location = new System.Drawing.Point(0, 0);
            vGroupBox1.Name = "vGroupBox1";
            vGroupBox1.Size = new System.Drawing.Size(324, 162);
            vGroupBox1.TabIndex = 0;
            vGroupBox1.TabStop = false;
            vGroupBox1.Text = "Bon";
            // 
            // vCheckClient
            // 
            vCheckClient.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vCheckClient.AutoSize = true;
            vCheckClient.BackColor = System.Drawing.Color.Transparent;
            vCheckClient.ImageFromIconPack = null;
            vCheckClient.Location = new System.Drawing.Point(148, 136);
            vCheckClient.Name = "vCheckClient";
            vCheckClient.Size = new System.Drawing.Size(15, 14);
            vCheckClient.TabIndex = 9;
            vCheckClient.UseVisualStyleBackColor = true;
            vCheckClient.CheckedChanged += new System.EventHandler(vCheckClient_CheckedChanged);
            // 
            // vClient
            // 
            vClient.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vClient.BackColor = System.Drawing.SystemColors.Control;
            vClient.Enabled = false;
            vClient.FormSize = new System.Drawing.Size(0, 0);
            vClient.IgnoreRef = "";
            vClient.Location = new System.Drawing.Point(172, 132);
            vClient.Name = "vClient";
            vClient.Size = new System.Drawing.Size(146, 21);
            vClient.TabIndex = 10;
            vClient.TableToUse = RenraLix.AvRechFile.table.Membre;
            vClient.Titre = "";
            // 
            // vLabel6
            // 
            vLabel6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vLabel6.BackColor = System.Drawing.Color.Transparent;
            vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel6.Location = new System.Drawing.Point(6, 132);
            vLabel6.Name = "vLabel6";
            vLabel6.Size = new System.Drawing.Size(162, 21);
            vLabel6.TabIndex = 8;
            vLabel6.Text = "&Client";
            vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vDate
            // 
            vDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vDate.BackColor = System.Drawing.SystemColors.Control;
            vDate.IsUsed = false;
            vDate.Location = new System.Drawing.Point(148, 106);
            vDate.Name = "vDate";
            vDate.Size = new System.Drawing.Size(170, 20);
            vDate.TabIndex = 7;
            vToolTip.SetToolTip(vDate, "Date de validité");
            // 
            // vLabel5
            // 
            vLabel5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vLabel5.BackColor = System.Drawing.Color.Transparent;
            vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel5.Location = new System.Drawing.Point(6, 106);
            vLabel5.Name = "vLabel5";
            vLabel5.Size = new System.Drawing.Size(162, 21);
            vLabel5.TabIndex = 6;
            vLabel5.Text = "&Date de validité";
            vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel4
            // 
            vLabel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vLabel4.BackColor = System.Drawing.Color.Transparent;
            vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel4.Location = new System.Drawing.Point(6, 76);
            vLabel4.Name = "vLabel4";
            vLabel4.Size = new System.Drawing.Size(136, 20);
            vLabel4.TabIndex = 4;
            vLabel4.Text = "&Libellé";
            vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vlibelle
            // 
            vlibelle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vlibelle.Champs = "libelle";
            vlibelle.FileSchema = base.TableSchema;
            vlibelle.ForceColor = false;
            vlibelle.Location = new System.Drawing.Point(148, 76);
            vlibelle.Name = "vlibelle";
            vlibelle.Size = new System.Drawing.Size(170, 20);
            vlibelle.TabIndex = 5;
            vToolTip.SetToolTip(vlibelle, "Libellé");
            // 
            // vtypeBon
            // 
            vtypeBon.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vtypeBon.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            vtypeBon.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            vtypeBon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            vtypeBon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            vtypeBon.DropDownWidth = 124;
            vtypeBon.Enumeration = "RepCommon.TType_Bon, RepCommon";
            vtypeBon.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            vtypeBon.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            vtypeBon.FormattingEnabled = true;
            vtypeBon.Location = new System.Drawing.Point(197, 49);
            vtypeBon.Name = "vtypeBon";
            vtypeBon.Size = new System.Drawing.Size(121, 21);
            vtypeBon.TabIndex = 3;
            vtypeBon.Tag = "Type de bons";
            // 
            // vLabel3
            // 
            vLabel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vLabel3.BackColor = System.Drawing.Color.Transparent;
            vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel3.Location = new System.Drawing.Point(6, 49);
            vLabel3.Name = "vLabel3";
            vLabel3.Size = new System.Drawing.Size(185, 21);
            vLabel3.TabIndex = 2;
            vLabel3.Text = "&Type de bons";
            vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vMontant
            // 
            vMontant.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vMontant.BackColor = System.Drawing.SystemColors.Window;
            vMontant.Champs = "montant";
            vMontant.Enabled = false;
            vMontant.FileSchema = base.TableSchema;
            vMontant.ForeColor = System.Drawing.SystemColors.WindowText;
            LienSGBDM.UIs.SchemaNumericUpDown vMontant2 = vMontant;
            int[] bits = new int[4];
            bits[0] = 1;
            vMontant2.Increment = new decimal(bits);
            vMontant.Location = new System.Drawing.Point(197, 22);
            LienSGBDM.UIs.SchemaNumericUpDown vMontant3 = vMontant;
            bits = new int[4];
            bits[0] = 100;
            vMontant3.Maximum = new decimal(bits);
            bits = new int[4];
            vMontant.Minimum = new decimal(bits);
            vMontant.Name = "vMontant";
            vMontant.SelectionLength = 0;
            vMontant.SelectionStart = 0;
            vMontant.Size = new System.Drawing.Size(121, 21);
            vMontant.TabIndex = 1;
            vToolTip.SetToolTip(vMontant, "Montant des bons");
            LienSGBDM.UIs.SchemaNumericUpDown vMontant4 = vMontant;
            bits = new int[4];
            vMontant4.Value = new decimal(bits);
            vMontant.ValueDouble = 0.0;
            vMontant.ValueInt = 0;
            // 
            // vLabel2
            // 
            vLabel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vLabel2.BackColor = System.Drawing.Color.Transparent;
            vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel2.Location = new System.Drawing.Point(6, 22);
            vLabel2.Name = "vLabel2";
            vLabel2.Size = new System.Drawing.Size(185, 21);
            vLabel2.TabIndex = 0;
            vLabel2.Text = "&Montant des bons";
            vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModifBons
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.BackColor = System.Drawing.SystemColors.Control;
            base.Controls.Add(vGroupBox1);
            base.IdTable = "no_bon";
            base.Name = "ModifBons";
            base.Size = new System.Drawing.Size(324, 162);
            base.SqlSelect = "montant, type_bon, libelle,  date_validite, no_membre, no_bon FROM bon";
            vGroupBox1.ResumeLayout(false);
            vGroupBox1.PerformLayout();
            base.ResumeLayout(false);

		}

		#endregion
	}
}
