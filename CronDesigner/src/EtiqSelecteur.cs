/*
 * A user control that collects the options for printing a label sheet: rows and columns to skip,
 * whether to print every label or a single chosen layout, three sheet option flags, and a sort
 * order. Each public property reads or writes its backing control directly, so the child controls
 * hold all of the state. The constructor calls InitializeComponent before setting ToutesEtiquettes
 * and loading the sort list, because both of those steps use controls that InitializeComponent
 * creates. Check validates the one dependency between the options: a layout is required unless all
 * labels are printed.
 */
using System;
using System.Windows.Forms;

using LanveTo;
using ObnoTor;
using RenraLix;
using Filters;
using ManagedReports;
using EditionsSpec.Etiquettes;

namespace CronDesigner
{
	public class EtiqSelecteur : UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Offers the SortEtiquettesStock values. Its RawValue is the sort array exposed by
		/// SortEtiquettes.
		/// </summary>
		private ControlList avComboBoxEnumTriEtiq;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VCheckBox vCheckBox1;
		private MelnoBex.VCheckBox vCheckBoxNCB;
		private MelnoBex.VCheckBox vCheckBoxSwapMoney;
		private MelnoBex.VCheckBox vCheckBoxSecondPrix;
		private AvRechFile avRechFile2;
		private MelnoBex.VLabel vLabel6;
		private MelnoBex.VNumericUpDown vNumericUpDown3;
		private MelnoBex.VNumericUpDown vNumericUpDown4;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VLabel vLabel5;

		public int NbLignesASauter
		{
			get
			{
				return (vNumericUpDown4.ValueInt);
			}
			set
			{
				// The control's Maximum is 10000.
				vNumericUpDown4.ValueInt = (int)value;
			}
		}

		public int NbColonnesASauter
		{
			get
			{
				return (int)(vNumericUpDown3.ValueInt);
			}
			set
			{
				// Bounded by the same Maximum of 10000 as the rows spinner, which is set in
				// InitializeComponent.
				vNumericUpDown3.ValueInt = value;
			}
		}

		public System.Array SortEtiquettes
		{
			get
			{
				return (avComboBoxEnumTriEtiq.RawValue);
			}
			set
			{
				avComboBoxEnumTriEtiq.RawValue = value;
			}
		}

		/// <summary>
		/// Returns the list control itself rather than its value, so callers can work with the
		/// control directly.
		/// </summary>
		public ControlList TypeSortingEtiquette
		{
			get
			{
				return (avComboBoxEnumTriEtiq);
			}
		}

		public bool ToutesEtiquettes
		{
			get
			{
				return (vCheckBox1.Checked);
			}
			set
			{
				vCheckBox1.Checked = (bool)value;
				// The picker and its label are greyed out together with the checkbox;
				// CheckedChanged does the same when the user clicks it.
				avRechFile2.Enabled = !value;
				vLabel6.Enabled = !value;
			}
		}

		public string NoEtiquetteSpecial
		{
			get
			{
				// While all labels are to be printed, the picker value is ignored and "" is
				// returned, even if a layout is still selected.
				if (vCheckBox1.Checked)
					return "";
				return (avRechFile2.Choix);
			}
			set
			{
				// Null and "" both mean no layout chosen, so they switch back to printing all
				// labels; any other value switches it off and enables the picker.
				if (value != "" && value != null)
					ToutesEtiquettes = false;
				else
					ToutesEtiquettes = true;
				avRechFile2.Choix = value;
			}
		}

		public RepCommon.PlancheEtiquettesOptions PlancheOptions
		{
			get
			{
				// Starts from the zero value, so with no box ticked no option flag is set.
				RepCommon.PlancheEtiquettesOptions v = new RepCommon.PlancheEtiquettesOptions();

				// Each ticked box ORs in its own flag. For example, ticking the barcode and money
				// boxes gives SansCodeBarres | InverserMonnaies.
				if (vCheckBoxNCB.Checked)
					v |= RepCommon.PlancheEtiquettesOptions.SansCodeBarres;
				if (vCheckBoxSecondPrix.Checked)
					v |= RepCommon.PlancheEtiquettesOptions.Sans2ndPrix;
				if (vCheckBoxSwapMoney.Checked)
					v |= RepCommon.PlancheEtiquettesOptions.InverserMonnaies;
				return (v);
			}
			set
			{
				// Each flag is tested on its own, so a combined value such as NoCodeBarres |
				// SwapMoney ticks both boxes.
				vCheckBoxNCB.Checked = (((int)value & (int)RepCommon.PlancheEtiquettesOptions.SansCodeBarres) > 0);
				vCheckBoxSecondPrix.Checked = (((int)value & (int)RepCommon.PlancheEtiquettesOptions.Sans2ndPrix) > 0);
				vCheckBoxSwapMoney.Checked = (((int)value & (int)RepCommon.PlancheEtiquettesOptions.InverserMonnaies) > 0);
			}
		}

		public EtiqSelecteur()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set after InitializeComponent so the picker starts disabled with all labels
			// selected.
			ToutesEtiquettes = true;
			// Loads every SortEtiquettesStock value into the list before ActiveSorting is called
			// on it.
			avComboBoxEnumTriEtiq.SetDatas(Enum.GetValues(typeof(EditionsSpec.Etiquettes.SortEtiquettesStock)));
			avComboBoxEnumTriEtiq.ActiveSorting();
		}

		/// <summary>
		/// Wired to CheckedChanged in InitializeComponent. It keeps the picker and its label
		/// enabled only while the box is clear.
		/// </summary>
		private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			avRechFile2.Enabled = ! vCheckBox1.Checked;
			vLabel6.Enabled = ! vCheckBox1.Checked;
		}

		public bool Check()
		{
			// Starts as valid and turns false only on the single failing case below.
			bool v = true;
			// A layout must be chosen unless all labels are printed; on failure the picker is
			// flagged and false is returned.
			if (! vCheckBox1.Checked && avRechFile2.Choix == "")
			{
				new VCtrlHotSpot(avRechFile2, 150994945);
				v = false;
			}
			return (v);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal. base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vCheckBox1 = new MelnoBex.VCheckBox();
			this.vCheckBoxNCB = new MelnoBex.VCheckBox();
			this.vCheckBoxSwapMoney = new MelnoBex.VCheckBox();
			this.vCheckBoxSecondPrix = new MelnoBex.VCheckBox();
			this.avRechFile2 = new RenraLix.AvRechFile();
			this.vLabel6 = new MelnoBex.VLabel();
			this.vNumericUpDown3 = new MelnoBex.VNumericUpDown();
			this.vNumericUpDown4 = new MelnoBex.VNumericUpDown();
			this.vLabel3 = new MelnoBex.VLabel();
			this.vLabel5 = new MelnoBex.VLabel();
			this.avComboBoxEnumTriEtiq = new LanveTo.ControlList();
			this.vGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vCheckBox1);
			this.vGroupBox1.Controls.Add(this.vCheckBoxNCB);
			this.vGroupBox1.Controls.Add(this.vCheckBoxSwapMoney);
			this.vGroupBox1.Controls.Add(this.vCheckBoxSecondPrix);
			this.vGroupBox1.Controls.Add(this.avRechFile2);
			this.vGroupBox1.Controls.Add(this.vLabel6);
			this.vGroupBox1.Controls.Add(this.vNumericUpDown3);
			this.vGroupBox1.Controls.Add(this.vNumericUpDown4);
			this.vGroupBox1.Controls.Add(this.vLabel3);
			this.vGroupBox1.Controls.Add(this.vLabel5);
			this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(333, 224);
			this.vGroupBox1.TabIndex = 13;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Options de l\'édition des étiquettes";
			// 
			// vCheckBox1
			// 
			this.vCheckBox1.AutoSize = true;
			this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBox1.ImageFromIconPack = null;
			this.vCheckBox1.Location = new System.Drawing.Point(12, 75);
			this.vCheckBox1.Name = "vCheckBox1";
			this.vCheckBox1.Size = new System.Drawing.Size(162, 17);
			this.vCheckBox1.TabIndex = 18;
			this.vCheckBox1.Text = "Imprimer toutes les étiquettes";
			this.vCheckBox1.UseVisualStyleBackColor = true;
			this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
			// 
			// vCheckBoxNCB
			// 
			this.vCheckBoxNCB.AutoSize = true;
			this.vCheckBoxNCB.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxNCB.ImageFromIconPack = null;
			this.vCheckBoxNCB.Location = new System.Drawing.Point(12, 197);
			this.vCheckBoxNCB.Name = "vCheckBoxNCB";
			this.vCheckBoxNCB.Size = new System.Drawing.Size(169, 17);
			this.vCheckBoxNCB.TabIndex = 13;
			this.vCheckBoxNCB.Text = "Ne pas éditer les codes barres";
			this.vCheckBoxNCB.UseVisualStyleBackColor = true;
			// 
			// vCheckBoxSwapMoney
			// 
			this.vCheckBoxSwapMoney.AutoSize = true;
			this.vCheckBoxSwapMoney.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxSwapMoney.ImageFromIconPack = null;
			this.vCheckBoxSwapMoney.Location = new System.Drawing.Point(12, 174);
			this.vCheckBoxSwapMoney.Name = "vCheckBoxSwapMoney";
			this.vCheckBoxSwapMoney.Size = new System.Drawing.Size(134, 17);
			this.vCheckBoxSwapMoney.TabIndex = 12;
			this.vCheckBoxSwapMoney.Text = "Intervertir les monnaies";
			this.vCheckBoxSwapMoney.UseVisualStyleBackColor = true;
			// 
			// vCheckBoxSecondPrix
			// 
			this.vCheckBoxSecondPrix.AutoSize = true;
			this.vCheckBoxSecondPrix.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxSecondPrix.ImageFromIconPack = null;
			this.vCheckBoxSecondPrix.Location = new System.Drawing.Point(12, 151);
			this.vCheckBoxSecondPrix.Name = "vCheckBoxSecondPrix";
			this.vCheckBoxSecondPrix.Size = new System.Drawing.Size(181, 17);
			this.vCheckBoxSecondPrix.TabIndex = 11;
			this.vCheckBoxSecondPrix.Text = "Pas de second prix sur l\'étiquette";
			this.vCheckBoxSecondPrix.UseVisualStyleBackColor = true;
			// 
			// avRechFile2
			// 
			this.avRechFile2.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFile2.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFile2.IgnoreRef = "";
			this.avRechFile2.Location = new System.Drawing.Point(44, 111);
			this.avRechFile2.Name = "avRechFile2";
			this.avRechFile2.PreActiveRechereche = false;
			this.avRechFile2.Size = new System.Drawing.Size(275, 21);
			this.avRechFile2.SQLAddCondition = "AND TypeEtiquette = \'0\'";
			this.avRechFile2.TabIndex = 10;
			this.avRechFile2.TableToUse = RenraLix.AvRechFile.table.QuadrilleStock;
			this.avRechFile2.Titre = "";
			// 
			// vLabel6
			// 
			this.vLabel6.AutoSize = true;
			this.vLabel6.BackColor = System.Drawing.Color.Transparent;
			this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel6.Location = new System.Drawing.Point(41, 95);
			this.vLabel6.Name = "vLabel6";
			this.vLabel6.Size = new System.Drawing.Size(117, 13);
			this.vLabel6.TabIndex = 6;
			this.vLabel6.Text = "Imprimer les étiquettes :";
			// 
			// vNumericUpDown3
			// 
			this.vNumericUpDown3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vNumericUpDown3.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDown3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDown3.Location = new System.Drawing.Point(191, 40);
			this.vNumericUpDown3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.vNumericUpDown3.Name = "vNumericUpDown3";
			this.vNumericUpDown3.Size = new System.Drawing.Size(128, 21);
			this.vNumericUpDown3.TabIndex = 5;
			// 
			// vNumericUpDown4
			// 
			this.vNumericUpDown4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vNumericUpDown4.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDown4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDown4.Location = new System.Drawing.Point(191, 15);
			this.vNumericUpDown4.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.vNumericUpDown4.Name = "vNumericUpDown4";
			this.vNumericUpDown4.Size = new System.Drawing.Size(128, 21);
			this.vNumericUpDown4.TabIndex = 3;
			// 
			// vLabel3
			// 
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel3.Location = new System.Drawing.Point(24, 44);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(161, 17);
			this.vLabel3.TabIndex = 4;
			this.vLabel3.Text = "Nombre de colonnes à sauter :";
			// 
			// vLabel5
			// 
			this.vLabel5.BackColor = System.Drawing.Color.Transparent;
			this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel5.Location = new System.Drawing.Point(41, 19);
			this.vLabel5.Name = "vLabel5";
			this.vLabel5.Size = new System.Drawing.Size(144, 17);
			this.vLabel5.TabIndex = 2;
			this.vLabel5.Text = "Nombre de lignes à sauter :";
			// 
			// avComboBoxEnumTriEtiq
			// 
			this.avComboBoxEnumTriEtiq.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avComboBoxEnumTriEtiq.BackColor = System.Drawing.SystemColors.Control;
			this.avComboBoxEnumTriEtiq.Location = new System.Drawing.Point(0, 230);
			this.avComboBoxEnumTriEtiq.MinimumSize = new System.Drawing.Size(0, 104);
			this.avComboBoxEnumTriEtiq.Name = "avComboBoxEnumTriEtiq";
			this.avComboBoxEnumTriEtiq.RawValue = new object[0];
			this.avComboBoxEnumTriEtiq.Size = new System.Drawing.Size(333, 105);
			this.avComboBoxEnumTriEtiq.TabIndex = 0;
			this.avComboBoxEnumTriEtiq.Title = "Tri des étiquettes";
			this.avComboBoxEnumTriEtiq.Value = "";
			// 
			// EtiqSelecteur
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.avComboBoxEnumTriEtiq);
			this.Controls.Add(this.vGroupBox1);
			this.MinimumSize = new System.Drawing.Size(333, 338);
			this.Name = "EtiqSelecteur";
			this.Size = new System.Drawing.Size(333, 338);
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
