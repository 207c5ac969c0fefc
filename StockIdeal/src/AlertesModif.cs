/*
 * Edits one alerte row through the RecordSQLObject framework. SqlSelect fetches the row,
 * ReceiptSQLData spreads its columns over the controls, CheckData gates the save, and
 * InstructionAdd or InstructionUpdate builds the write from the controls. _Filtre is never edited
 * here: it goes from load to save unchanged.
 */
using System;
using System.Windows.Forms;
using LoadResources;
using MelnoBex;
using ObnoTor;
using RepCommon.Constantes;
using RepGestionBase.Replication;
using TemplateRecord;
using norteRo.StockMini;

namespace StockIdeal
{
	/// <summary>
	/// Edit form of a dynamic stock alert (table alerte), opened by Alertes' list through its
	/// TypeFormSaisie. The fields are those 076's ScanStockIdealAlerts reads: libelle, date (sales
	/// counted after it), nb_jours, type_alerte (TypeAlerte) and valeur (ParamsAlerte as XML, its
	/// Coefficient). The article filter (filtre) is kept as read; a new alert has none (every
	/// article).
	/// </summary>
	public class AlertesModif : RecordSQLObject
	{
		private VGroupBox vGroupMain;
		private VLabel vLabelLibelle;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxLibelle;
		private VLabel vLabelDate;
		private AvDate avDate;
		private VLabel vLabelJours;
		private VNumericUpDown vNumericUpDownJours;
		private VLabel vLabelType;
		private AvComboBoxEnum avComboBoxEnumType;
		private VLabel vLabelCoef;
		private VNumericUpDown vNumericUpDownCoef;

		/// <summary>
		/// Stays empty unless ReceiptSQLData sets it, so a new alert is saved with an empty filter.
		/// </summary>
		private string _Filtre = "";

		public AlertesModif()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.vGroupMain = new VGroupBox();
			this.vLabelLibelle = new VLabel();
			this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelDate = new VLabel();
			this.avDate = new AvDate();
			this.vLabelJours = new VLabel();
			this.vNumericUpDownJours = new VNumericUpDown();
			this.vLabelType = new VLabel();
			this.avComboBoxEnumType = new AvComboBoxEnum();
			this.vLabelCoef = new VLabel();
			this.vNumericUpDownCoef = new VNumericUpDown();
			this.vGroupMain.SuspendLayout();
			this.SuspendLayout();
			this.vGroupMain.Dock = DockStyle.Fill;
			this.vGroupMain.Text = "Alerte";
			this.vGroupMain.Controls.Add(this.vLabelLibelle);
			this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
			this.vGroupMain.Controls.Add(this.vLabelDate);
			this.vGroupMain.Controls.Add(this.avDate);
			this.vGroupMain.Controls.Add(this.vLabelJours);
			this.vGroupMain.Controls.Add(this.vNumericUpDownJours);
			this.vGroupMain.Controls.Add(this.vLabelType);
			this.vGroupMain.Controls.Add(this.avComboBoxEnumType);
			this.vGroupMain.Controls.Add(this.vLabelCoef);
			this.vGroupMain.Controls.Add(this.vNumericUpDownCoef);
			this.vLabelLibelle.Location = new System.Drawing.Point(6, 22);
			this.vLabelLibelle.Size = new System.Drawing.Size(120, 13);
			this.vLabelLibelle.Text = "&Libellé";
			this.vTextBoxLibelle.Champs = "libelle";
			this.vTextBoxLibelle.FileSchema = this.TableSchema;
			this.vTextBoxLibelle.Location = new System.Drawing.Point(130, 19);
			this.vTextBoxLibelle.Name = "vTextBoxLibelle";
			this.vTextBoxLibelle.Size = new System.Drawing.Size(220, 20);
			this.vLabelDate.Location = new System.Drawing.Point(6, 48);
			this.vLabelDate.Size = new System.Drawing.Size(120, 13);
			this.vLabelDate.Text = "Ventes depuis le";
			this.avDate.Location = new System.Drawing.Point(130, 45);
			this.avDate.Name = "avDate";
			this.vLabelJours.Location = new System.Drawing.Point(6, 74);
			this.vLabelJours.Size = new System.Drawing.Size(120, 13);
			this.vLabelJours.Text = "Nombre de jours";
			this.vNumericUpDownJours.Location = new System.Drawing.Point(130, 71);
			this.vNumericUpDownJours.Maximum = 3650;
			this.vNumericUpDownJours.Name = "vNumericUpDownJours";
			this.vLabelType.Location = new System.Drawing.Point(6, 100);
			this.vLabelType.Size = new System.Drawing.Size(120, 13);
			this.vLabelType.Text = "Type d'alerte";
			this.avComboBoxEnumType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.avComboBoxEnumType.Enumeration = "norteRo.StockMini.TypeAlerte, norteRo";
			this.avComboBoxEnumType.Location = new System.Drawing.Point(130, 97);
			this.avComboBoxEnumType.Name = "avComboBoxEnumType";
			this.avComboBoxEnumType.Size = new System.Drawing.Size(220, 21);
			this.vLabelCoef.Location = new System.Drawing.Point(6, 126);
			this.vLabelCoef.Size = new System.Drawing.Size(120, 13);
			this.vLabelCoef.Text = "% du stock";
			this.vNumericUpDownCoef.DecimalPlaces = 2;
			this.vNumericUpDownCoef.Location = new System.Drawing.Point(130, 123);
			this.vNumericUpDownCoef.Maximum = 10000;
			this.vNumericUpDownCoef.Name = "vNumericUpDownCoef";
			this.Controls.Add(this.vGroupMain);
			this.IdTable = "a.no_alerte";
			this.Name = "AlertesModif";
			this.Size = new System.Drawing.Size(370, 160);
			this.MinimumSize = new System.Drawing.Size(370, 160);
			this.SqlSelect = "a.no_alerte,a.libelle,a.date,a.filtre,a.nb_jours,a.type_alerte,a.valeur FROM alerte AS a";
			this.vGroupMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override string GetSQLTableName()
		{
			return "alerte";
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'une alerte");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'une alerte");
		}

		protected override RepPriorities GetOpPriority()
		{
			return RepPriorities.Medium;
		}

		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation();
			// Defaults for a new alert are today's date and the percentage type; the other
			// controls keep their own defaults.
			avDate.Date = DateTime.Today;
			avComboBoxEnumType.SelectedItem = TypeAlerte.PourcentVentesStock;
		}

		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);
			// Indexes follow SqlSelect: 0 no_alerte, 1 libelle, 2 date, 3 filtre, 4 nb_jours,
			// 5 type_alerte, 6 valeur.
			vTextBoxLibelle.Text = SqlData[1];
			DateTime Date;
			// A null or unparsable date leaves the control's current date in place.
			if (DateTime.TryParse(SqlData[2], out Date))
				avDate.Date = Date;
			_Filtre = SqlData[3] ?? "";
			vNumericUpDownJours.Value = Convert.ToDecimal(SqlData[4] ?? "0");
			// A null type column falls back to enum value 0.
			avComboBoxEnumType.SelectedItem = (TypeAlerte)Convert.ToInt32(SqlData[5] ?? "0");
			// The coefficient is kept as a fraction and shown as a percentage: 0.25 in the XML
			// shows as 25. An empty valeur leaves the control unchanged.
			if (!string.IsNullOrEmpty(SqlData[6]))
				vNumericUpDownCoef.Value = ParamsAlerte.LoadFromXML(SqlData[6]).Coefficient * 100;
		}

		protected override bool CheckData()
		{
			if (vTextBoxLibelle.Text == "")
			{
				// Marks the empty label field; returning false stops the save.
				new VCtrlHotSpot(vTextBoxLibelle, 150994945);
				return false;
			}
			return true;
		}

		private string _Valeur()
		{
			ParamsAlerte Param = new ParamsAlerte();
			Param.TypeAlerte = (int)avComboBoxEnumType.SelectedItem;
			// Converts back from the percentage shown: 25 is stored as 0.25. The type goes into
			// this XML and is also passed as its own column by both save instructions.
			Param.Coefficient = vNumericUpDownCoef.Value / 100;
			return Param.ToXml();
		}

		protected override Instruction InstructionAdd()
		{
			return GestionBase.Add.Alerte(vTextBoxLibelle.Text, avDate.Date, _Filtre, (int)vNumericUpDownJours.Value, (int)avComboBoxEnumType.SelectedItem, _Valeur());
		}

		protected override Instruction InstructionUpdate(string reference)
		{
			return GestionBase.Update.Alerte(vTextBoxLibelle.Text, avDate.Date, _Filtre, (int)vNumericUpDownJours.Value, (int)avComboBoxEnumType.SelectedItem, _Valeur(), reference);
		}

		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Alerte(reference, Quarantaine);
		}
	}
}
