/*
 * Edits one row of the tarification table: a label and two optional dates. ReceiptSQLData reads
 * the loaded values by index, in the column order of SqlSelect (no_tarification, libelle,
 * date_debut, date_fin). CheckData then validates what the user typed. InstructionAdd and
 * InstructionUpdate build the replication instruction from the three controls. A date whose IsUsed
 * flag is cleared is sent as null. Creating a record is refused, because GetTitleOnCreate throws.
 */
#region Using Directives

using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using ObnoTor;

using RepCommon;
using RepCommon.Constantes;
using ManagedReports;

using LienSGBDM.UIs;

using RepGestionBase;
using RepGestionBase.Replication;

using GestionBase;

using EditionsSpec;

using Parametre;

using TemplateRecord;

using RepClient;

using MelnoBex;
using RenraLix;
using Listes;

using LanveTo;

using Templates;

using InfosReaders;


using LoadResources;
using logger;

using Claviers;
using Browse;
using Parametrage;

using Filters;


#endregion

namespace BaseSetup
{
    /// <summary>
    /// Description résumée de ParamTarificationsModif.
    /// </summary>
	public class ParamTarificationsModif : RecordSQLObject
    {
        /// <summary>
        /// Optional date controls. IsUsed marks whether each date has a value at all; it is cleared
        /// when the loaded column is empty.
        /// </summary>
        private ObnoTor.AvDateNull avDateNullDebut;
        private ObnoTor.AvDateNull avDateNullFin;
        private VGroupBox vGroupMain;
        /// <summary>
        /// Bound to the "libelle" field through Champs and the form's TableSchema.
        /// </summary>
        private LienSGBDM.UIs.SchemaTextBox vTextBoxLibelle;
        private VLabel vLabelLibelle;
        private VLabel vLabelDateDeb;
        private VLabel vLabelDateFin;

		#region Windows Form Designer generated code

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		/// 
		private void InitializeComponent()
		{
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.avDateNullFin = new ObnoTor.AvDateNull();
            this.avDateNullDebut = new ObnoTor.AvDateNull();
            this.vLabelDateFin = new MelnoBex.VLabel();
            this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vLabelDateDeb = new MelnoBex.VLabel();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.avDateNullFin);
            this.vGroupMain.Controls.Add(this.avDateNullDebut);
            this.vGroupMain.Controls.Add(this.vLabelDateFin);
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Controls.Add(this.vLabelDateDeb);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(286, 95);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Tarification";
            // 
            // avDateNullFin
            // 
            this.avDateNullFin.BackColor = System.Drawing.SystemColors.Control;
            this.avDateNullFin.IsUsed = true;
            this.avDateNullFin.Location = new System.Drawing.Point(153, 65);
            this.avDateNullFin.Name = "avDateNullFin";
            this.avDateNullFin.Size = new System.Drawing.Size(125, 20);
            this.avDateNullFin.TabIndex = 5;
            // 
            // avDateNullDebut
            // 
            this.avDateNullDebut.BackColor = System.Drawing.SystemColors.Control;
            this.avDateNullDebut.IsUsed = true;
            this.avDateNullDebut.Location = new System.Drawing.Point(9, 65);
            this.avDateNullDebut.Name = "avDateNullDebut";
            this.avDateNullDebut.Size = new System.Drawing.Size(125, 20);
            this.avDateNullDebut.TabIndex = 3;
            // 
            // vLabelDateFin
            // 
            this.vLabelDateFin.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDateFin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDateFin.Location = new System.Drawing.Point(150, 44);
            this.vLabelDateFin.Name = "vLabelDateFin";
            this.vLabelDateFin.Size = new System.Drawing.Size(91, 16);
            this.vLabelDateFin.TabIndex = 4;
            this.vLabelDateFin.Text = "Date de &fin";
            this.vLabelDateFin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = this.TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(62, 19);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(216, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBoxLibelle, "Désignation de la tarification");
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 20);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(69, 16);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "&Libelle";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelDateDeb
            // 
            this.vLabelDateDeb.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDateDeb.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDateDeb.Location = new System.Drawing.Point(6, 44);
            this.vLabelDateDeb.Name = "vLabelDateDeb";
            this.vLabelDateDeb.Size = new System.Drawing.Size(91, 16);
            this.vLabelDateDeb.TabIndex = 2;
            this.vLabelDateDeb.Text = "&Date de début";
            this.vLabelDateDeb.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ParamTarificationsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_tarification";
            this.Name = "ParamTarificationsModif";
            this.Size = new System.Drawing.Size(286, 95);
            this.SqlSelect = "no_tarification, libelle, date_debut, date_fin FROM tarification";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		#region Constructeur

		/// <summary>
		/// Constructeur
		/// </summary>
		///
		public ParamTarificationsModif()
		{
			//
			// Requis pour la prise en charge du concepteur
			//
			InitializeComponent();

            // Both dates start at the current time with IsUsed true. ReceiptSQLData later
            // overwrites each date or turns it off.
            this.avDateNullDebut.Date = System.DateTime.Now;
            this.avDateNullFin.Date = System.DateTime.Now;
		}

		#endregion

		#region Fonctions publiques

		protected override RepPriorities GetOpPriority() { return RepPriorities.Medium; }
		/// <summary>
		/// Must match the table named in the FROM clause of SqlSelect.
		/// </summary>
		protected override string GetSQLTableName() { return "tarification"; }
		/// <summary>
		/// Throws instead of returning a title, so no create title is ever produced; the message
		/// names the product through LoadPack.
		/// </summary>
		protected override string GetTitleOnCreate() { throw new NotImplementedException(LoadPack.StringFormat("Vous ne pouvez pas créer de tarification avec cette version de {0}", new object[] { LoadPack.ProductName })); }
		protected override string GetTitleOnUpdate() { return LoadPack.Translate("Mise à jour d'une tarification"); }

		protected override void ReceiptSQLData(string[] SqlData)
		{
			// SqlData[1] is libelle, [2] is date_debut and [3] is date_fin.
			base.ReceiptSQLData(SqlData);
            // Shows the record's label in the caption; for example, "Tarification" becomes
            // "Tarification Standard".
            this.vGroupMain.Text += " " + SqlData[1];
			this.vTextBoxLibelle.Text = (string)SqlData[1];

            // A null or empty column means no start date, so the control is turned off rather than
            // parsed.
            if (SqlData[2] != null && SqlData[2] != "")
                this.avDateNullDebut.Date = RepCommon.StringSQL.FromSQLDateTime(SqlData[2]);
            else
                this.avDateNullDebut.IsUsed = false;

            // Same rule for the end date.
            if (SqlData[3] != null && SqlData[3] != "")
                this.avDateNullFin.Date = RepCommon.StringSQL.FromSQLDateTime(SqlData[3]);
            else
                this.avDateNullFin.IsUsed = false;
		}


		/// <summary>
		/// Every check runs, so each invalid control gets its own hotspot, not just the first. The
		/// result is false if any check fails.
		/// </summary>
		protected override bool CheckData()
        {
            bool b = true;
			VCtrlHotSpot HotSpotAction;

            // An enabled date must hold text; a disabled date is never checked.
            if (this.avDateNullFin.IsUsed && this.avDateNullFin.TextFromDate == "")
            {
				HotSpotAction = new VCtrlHotSpot(avDateNullFin, 150994945);

				b = false;
			}

            if (this.avDateNullDebut.IsUsed && this.avDateNullDebut.TextFromDate == "")
            {
				HotSpotAction = new VCtrlHotSpot(avDateNullDebut, 150994945);

				b = false;
			}

            // The label is required and must not be empty.
            if ((string)this.vTextBoxLibelle.Text == "")
            {
				HotSpotAction = new VCtrlHotSpot(vTextBoxLibelle, 150994945);

				b = false;
			}
						
			return b;
		}


		/// <summary>
		/// The four branches cover every pairing of the two IsUsed flags, and a disabled date goes
		/// out as null. For example, a start date used with the end date off gives
		/// Tarification(libelle, start, null).
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            if (this.avDateNullDebut.IsUsed && this.avDateNullFin.IsUsed)
            {
                return GestionBase.Add.Tarification(this.vTextBoxLibelle.Text, (Object)this.avDateNullDebut.Date, (Object)this.avDateNullFin.Date);
            }
            else if (this.avDateNullDebut.IsUsed && !this.avDateNullFin.IsUsed)
            {
                return GestionBase.Add.Tarification(this.vTextBoxLibelle.Text, (Object)this.avDateNullDebut.Date, null);
            }
            else if (!this.avDateNullDebut.IsUsed && this.avDateNullFin.IsUsed)
            {
                return GestionBase.Add.Tarification(this.vTextBoxLibelle.Text, null, (Object)this.avDateNullFin.Date);
            }
            else
            {
                return GestionBase.Add.Tarification(this.vTextBoxLibelle.Text, null, null);
            }
		}

        /// <summary>
        /// Uses the same four-way null rule as InstructionAdd, with the record reference passed
        /// last.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            if (this.avDateNullDebut.IsUsed && this.avDateNullFin.IsUsed)
            {
                return GestionBase.Update.Tarification(this.vTextBoxLibelle.Text, (Object)this.avDateNullDebut.Date, (Object)this.avDateNullFin.Date, reference);
            }
            else if (this.avDateNullDebut.IsUsed && !this.avDateNullFin.IsUsed)
            {
                return GestionBase.Update.Tarification(this.vTextBoxLibelle.Text, (Object)this.avDateNullDebut.Date, null, reference);
            }
            else if (!this.avDateNullDebut.IsUsed && this.avDateNullFin.IsUsed)
            {
                return GestionBase.Update.Tarification(this.vTextBoxLibelle.Text, null, (Object)this.avDateNullFin.Date, reference);
            }
            else
            {
                return GestionBase.Update.Tarification(this.vTextBoxLibelle.Text, null, null, reference);
            }

		}
		/// <summary>
		/// Passes the reference and the Quarantaine argument through unchanged.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
			return GestionBase.Delete.Tarification(reference, Quarantaine);
		}
        #endregion
        
    }
}
