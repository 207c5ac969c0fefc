/*
 * Prints customer labels from a filtered customer selection. The constructors bind
 * frontEndFilterComponent1 to the customer table and can narrow it to given ids. The filter window
 * and both print paths read that same component. Printing goes one of two ways. For a thermal
 * printer, the filter and a sort flag are handed to a port in a progress task. Otherwise the
 * chosen label format is loaded in a progress task, and the completion handler builds a mailing,
 * billing or delivery sheet, applies the sort and skip offsets, and previews it. The thermal
 * settings are restored and saved through the form's XML load and save events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Generic;
namespace Clients.Etiquette
{
	/// <summary>
	/// Edition des étiquettes clients.
	/// </summary>
	public class EtiquetteClient : ObnoTor.VForm
	{
		private MelnoBex.VGroupBox vGroupBox1;
		/// <summary>
		/// Picks a label format from the EtiquetteClient table, limited by its SQL condition to
		/// TypeEtiquette '1'. Its Choix becomes the context data of the loading task.
		/// </summary>
		private RenraLix.AvRechFile avRechFile2;
		private MelnoBex.VLabel vLabel6;
		/// <summary>
		/// Columns to skip on the first sheet, from 0 to 10000. Copied to DecalageColumn before
		/// preview.
		/// </summary>
		private MelnoBex.VNumericUpDown vNumericUpDownColumns;
		/// <summary>
		/// Lines to skip on the first sheet, from 0 to 10000. Copied to DecalageLine before
		/// preview.
		/// </summary>
		private MelnoBex.VNumericUpDown vNumericUpDownLigne;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VLabel vLabel5;
		/// <summary>
		/// Label count, from 1 to 10000. Passed on in quotes to every sheet type.
		/// </summary>
		private MelnoBex.VNumericUpDown vNumericUpDownEtqNb;
		private MelnoBex.VLabel vLabel1;

		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VButton vButtonFiltres;
		private MelnoBex.VButton vButtonEtq;
		private MelnoBex.Templates.VButtonTemplate vButtonCancel;
		private MelnoBex.VRadioButton vRadioButtonLivraison;
		private MelnoBex.VRadioButton vRadioButtonFacturation;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumSort;
		/// <summary>
		/// Enabled only while vCheckBox1 is checked, and kept in the user's saved settings under
		/// the key "vTypeEltron".
		/// </summary>
		private MelnoBex.VNumericUpDown vTypeEltron;
		/// <summary>
		/// Chooses the thermal printer path in vButtonEtq_Click instead of the format lookup.
		/// </summary>
		private MelnoBex.VCheckBox vCheckBox1;
		/// <summary>
		/// Holds the customer selection as an XML filter. It is created with the designer
		/// container, so disposing that container also disposes it.
		/// </summary>
		private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;

        /// <summary>
        /// Written by loadEtq_TraitmentProc and read by loadEtq_TraitmentComplete. Its Normal
        /// format serves the billing and mailing sheets, and its Solde format the delivery sheet.
        /// </summary>
        private VReport.Etiquette.Etiquettes _FormatEtiquette;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources modifiées sont managées, sinon false.</param>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container only on explicit disposal. The base class is still
			// called in both cases.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.avComboBoxEnumSort = new MelnoBex.AvComboBoxEnum();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vRadioButtonLivraison = new MelnoBex.VRadioButton();
            this.vRadioButtonFacturation = new MelnoBex.VRadioButton();
            this.vNumericUpDownEtqNb = new MelnoBex.VNumericUpDown();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avRechFile2 = new RenraLix.AvRechFile();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vNumericUpDownColumns = new MelnoBex.VNumericUpDown();
            this.vNumericUpDownLigne = new MelnoBex.VNumericUpDown();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel5 = new MelnoBex.VLabel();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vButtonFiltres = new MelnoBex.VButton();
            this.vButtonEtq = new MelnoBex.VButton();
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vTypeEltron = new MelnoBex.VNumericUpDown();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vTypeEltron);
            this.vGroupBox1.Controls.Add(this.vCheckBox1);
            this.vGroupBox1.Controls.Add(this.avComboBoxEnumSort);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vRadioButtonLivraison);
            this.vGroupBox1.Controls.Add(this.vRadioButtonFacturation);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownEtqNb);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.avRechFile2);
            this.vGroupBox1.Controls.Add(this.vLabel6);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownColumns);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownLigne);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabel5);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(279, 240);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Positionnement && Format";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // avComboBoxEnumSort
            // 
            this.avComboBoxEnumSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumSort.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumSort.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumSort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumSort.DropDownWidth = 134;
            this.avComboBoxEnumSort.Enumeration = "EditionsSpec.Etiquettes.SortEtiquettesClient";
            this.avComboBoxEnumSort.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumSort.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumSort.FormattingEnabled = true;
            this.avComboBoxEnumSort.Location = new System.Drawing.Point(106, 208);
            this.avComboBoxEnumSort.Name = "avComboBoxEnumSort";
            this.avComboBoxEnumSort.Size = new System.Drawing.Size(161, 21);
            this.avComboBoxEnumSort.TabIndex = 10;
            this.vToolTip.SetToolTip(this.avComboBoxEnumSort, "");
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 211);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(97, 13);
            this.vLabel2.TabIndex = 9;
            this.vLabel2.Text = "Tri des étiquettes : ";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vRadioButtonLivraison
            // 
            this.vRadioButtonLivraison.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vRadioButtonLivraison.AutoSize = true;
            this.vRadioButtonLivraison.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonLivraison.Location = new System.Drawing.Point(127, 181);
            this.vRadioButtonLivraison.Name = "vRadioButtonLivraison";
            this.vRadioButtonLivraison.Size = new System.Drawing.Size(100, 17);
            this.vRadioButtonLivraison.TabIndex = 8;
            this.vRadioButtonLivraison.Text = "Etq. de livraison";
            this.vToolTip.SetToolTip(this.vRadioButtonLivraison, "");
            this.vRadioButtonLivraison.UseVisualStyleBackColor = true;
            // 
            // vRadioButtonFacturation
            // 
            this.vRadioButtonFacturation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vRadioButtonFacturation.AutoSize = true;
            this.vRadioButtonFacturation.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFacturation.Checked = true;
            this.vRadioButtonFacturation.Location = new System.Drawing.Point(9, 181);
            this.vRadioButtonFacturation.Name = "vRadioButtonFacturation";
            this.vRadioButtonFacturation.Size = new System.Drawing.Size(112, 17);
            this.vRadioButtonFacturation.TabIndex = 7;
            this.vRadioButtonFacturation.TabStop = true;
            this.vRadioButtonFacturation.Text = "Etq. de facturation";
            this.vToolTip.SetToolTip(this.vRadioButtonFacturation, "");
            this.vRadioButtonFacturation.UseVisualStyleBackColor = true;
            // 
            // vNumericUpDownEtqNb
            // 
            this.vNumericUpDownEtqNb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownEtqNb.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownEtqNb.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownEtqNb.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownEtqNb.Location = new System.Drawing.Point(206, 77);
            this.vNumericUpDownEtqNb.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vNumericUpDownEtqNb.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownEtqNb.Name = "vNumericUpDownEtqNb";
            this.vNumericUpDownEtqNb.SelectionLength = 0;
            this.vNumericUpDownEtqNb.SelectionStart = 0;
            this.vNumericUpDownEtqNb.Size = new System.Drawing.Size(61, 21);
            this.vNumericUpDownEtqNb.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vNumericUpDownEtqNb, "Nombre de colonnes que le programme va laisser passer sur la première planche d\'étiquettes avant de commencer l\'impression.");
            this.vNumericUpDownEtqNb.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownEtqNb.ValueDouble = 1;
            this.vNumericUpDownEtqNb.ValueInt = 1;
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(39, 81);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(161, 17);
            this.vLabel1.TabIndex = 4;
            this.vLabel1.Text = "Nombre d\'étiquettes :";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // avRechFile2
            // 
            this.avRechFile2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFile2.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile2.IgnoreRef = "";
            this.avRechFile2.Location = new System.Drawing.Point(9, 124);
            this.avRechFile2.Name = "avRechFile2";
            this.avRechFile2.Size = new System.Drawing.Size(258, 21);
            this.avRechFile2.SQLAddCondition = "AND TypeEtiquette = \'1\'";
            this.avRechFile2.TabIndex = 16;
            this.avRechFile2.TableToUse = RenraLix.AvRechFile.table.EtiquetteClient;
            this.avRechFile2.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFile2, "");
            // 
            // vLabel6
            // 
            this.vLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel6.AutoSize = true;
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(6, 108);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(101, 13);
            this.vLabel6.TabIndex = 6;
            this.vLabel6.Text = "Etiquettes à utiliser :";
            this.vToolTip.SetToolTip(this.vLabel6, "");
            // 
            // vNumericUpDownColumns
            // 
            this.vNumericUpDownColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownColumns.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownColumns.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownColumns.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownColumns.Location = new System.Drawing.Point(206, 50);
            this.vNumericUpDownColumns.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vNumericUpDownColumns.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownColumns.Name = "vNumericUpDownColumns";
            this.vNumericUpDownColumns.SelectionLength = 0;
            this.vNumericUpDownColumns.SelectionStart = 0;
            this.vNumericUpDownColumns.Size = new System.Drawing.Size(61, 21);
            this.vNumericUpDownColumns.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vNumericUpDownColumns, "Nombre de colonnes que le programme va laisser passer sur la première planche d\'étiquettes avant de commencer l\'impression.");
            this.vNumericUpDownColumns.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownColumns.ValueDouble = 0;
            this.vNumericUpDownColumns.ValueInt = 0;
            // 
            // vNumericUpDownLigne
            // 
            this.vNumericUpDownLigne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownLigne.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownLigne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownLigne.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownLigne.Location = new System.Drawing.Point(206, 23);
            this.vNumericUpDownLigne.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vNumericUpDownLigne.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownLigne.Name = "vNumericUpDownLigne";
            this.vNumericUpDownLigne.SelectionLength = 0;
            this.vNumericUpDownLigne.SelectionStart = 0;
            this.vNumericUpDownLigne.Size = new System.Drawing.Size(61, 21);
            this.vNumericUpDownLigne.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vNumericUpDownLigne, "Nombre de lignes que le programme va laisser passer sur la première planche d\'étiquettes avant de commencer l\'impression.");
            this.vNumericUpDownLigne.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownLigne.ValueDouble = 0;
            this.vNumericUpDownLigne.ValueInt = 0;
            // 
            // vLabel3
            // 
            this.vLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(39, 54);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(161, 17);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Nombre de colonnes à sauter :";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabel5
            // 
            this.vLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(56, 27);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(144, 17);
            this.vLabel5.TabIndex = 0;
            this.vLabel5.Text = "Nombre de lignes à sauter :";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // vButtonFiltres
            // 
            this.vButtonFiltres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonFiltres.IconSize = 32;
            this.vButtonFiltres.ImageFromIconPack = null;
            this.vButtonFiltres.Location = new System.Drawing.Point(12, 258);
            this.vButtonFiltres.MultiLineLabel = true;
            this.vButtonFiltres.Name = "vButtonFiltres";
            this.vButtonFiltres.Size = new System.Drawing.Size(100, 23);
            this.vButtonFiltres.TabIndex = 1;
            this.vButtonFiltres.Text = "Changer &filtres";
            this.vToolTip.SetToolTip(this.vButtonFiltres, "");
            this.vButtonFiltres.UseVisualStyleBackColor = true;
            this.vButtonFiltres.Click += new System.EventHandler(this.vButtonFiltres_Click);
            // 
            // vButtonEtq
            // 
            this.vButtonEtq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonEtq.IconSize = 32;
            this.vButtonEtq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEtq.ImageFromIconPack = "imprimer";
            this.vButtonEtq.Location = new System.Drawing.Point(118, 258);
            this.vButtonEtq.MultiLineLabel = true;
            this.vButtonEtq.Name = "vButtonEtq";
            this.vButtonEtq.Size = new System.Drawing.Size(92, 23);
            this.vButtonEtq.TabIndex = 2;
            this.vButtonEtq.Text = "&Etiquette(s)";
            this.vToolTip.SetToolTip(this.vButtonEtq, "");
            this.vButtonEtq.UseVisualStyleBackColor = true;
            this.vButtonEtq.Click += new System.EventHandler(this.vButtonEtq_Click);
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.IconSize = 32;
            this.vButtonCancel.Image = null;
            this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCancel.ImageFromIconPack = "Fermer";
            this.vButtonCancel.Location = new System.Drawing.Point(216, 258);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 3;
            this.vButtonCancel.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Ferme la fenêtre");
            this.vButtonCancel.UseVisualStyleBackColor = true;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(9, 151);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(191, 21);
            this.vCheckBox1.TabIndex = 17;
            this.vCheckBox1.Text = "Sur imprimante de type Eltron";
            this.vToolTip.SetToolTip(this.vCheckBox1, "");
            this.vCheckBox1.UseVisualStyleBackColor = true;
            this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
            // 
            // vTypeEltron
            // 
            this.vTypeEltron.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vTypeEltron.BackColor = System.Drawing.SystemColors.Window;
            this.vTypeEltron.Enabled = false;
            this.vTypeEltron.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTypeEltron.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vTypeEltron.Location = new System.Drawing.Point(204, 151);
            this.vTypeEltron.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vTypeEltron.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vTypeEltron.Name = "vTypeEltron";
            this.vTypeEltron.SelectionLength = 0;
            this.vTypeEltron.SelectionStart = 0;
            this.vTypeEltron.Size = new System.Drawing.Size(61, 21);
            this.vTypeEltron.TabIndex = 18;
            this.vToolTip.SetToolTip(this.vTypeEltron, "Type d\'étiquette sur eltron");
            this.vTypeEltron.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vTypeEltron.ValueDouble = 1;
            this.vTypeEltron.ValueInt = 1;
            // 
            // EtiquetteClient
            // 
            this.AcceptButton = this.vButtonEtq;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(303, 293);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.vButtonEtq);
            this.Controls.Add(this.vButtonFiltres);
            this.Controls.Add(this.vGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "EtiquetteClient";
            this.Text = "Editions des étiquettes clients";
            this.vToolTip.SetToolTip(this, "");
            this.ApresLectureXml += new System.EventHandler(this.EtiquetteClient_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.EtiquetteClient_AvantSauvegardXml);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Indique si l'appel au menu des étiquettes clients provient de la gestion des mailings.
		/// </summary>
		public string No_EntMail 
		{ 
			get { return _No_EntMail; } 
			set
			{
				_No_EntMail = value;
				// A non-empty mailing id locks the address choice; the disabled state is later
				// read as the mailing signal.
				if(_No_EntMail == "")
				{
					vRadioButtonFacturation.Enabled = true;
					vRadioButtonLivraison.Enabled = true;
				}
				else
				{
					vRadioButtonFacturation.Enabled = false;
					vRadioButtonLivraison.Enabled = false;				
				}
			}
		}
		/// <summary>
		/// Starts empty, which matches the radio buttons InitializeComponent leaves enabled.
		/// Assigning null would take the else branch of the setter and disable them.
		/// </summary>
		private string _No_EntMail = "";

		public EtiquetteClient()
		{
			// Must come first, because every control, including the filter component used just
			// below, is created there.
			InitializeComponent(); 


			// The filter must be bound to the customer table before the list constructors add
			// includes or excludes.
			frontEndFilterComponent1.FilterQuery("FROM membre");

            // The default format is applied when the form is first displayed, not during
            // construction.
            this.Shown += new EventHandler(EtiquetteClient_Shown);

		}

        /// <summary>
        /// Assignation du code id de l'étiquette client par défaut lorsqu'il existe un paramétrage de code par défaut
        /// </summary>
        void EtiquetteClient_Shown(object sender, EventArgs e)
        {
            // An empty setting keeps whatever format the control already holds.
            string no_FormatEtq = Parametre.CurrentUser.Params.GetString("EtqClientDefaut");
            //si un code id d'étiquette client par défaut est spécifié dans les paramètres de l'utilisateur
            if (no_FormatEtq != "")
                //On l'affiche comme étiquette client par défaut
                avRechFile2.Choix = no_FormatEtq;
        }


        /// <summary>
		/// Edition d'une étiquette à partir d'un code id client.
		/// </summary>
		public EtiquetteClient(string no_membre)
			: this(new string[] { no_membre })
		{
		}

		/// <summary>
		/// Edition d'une ou plusieurs étiquette(s) à partir d'une/des listes de codes id clients.
		/// </summary>
		public EtiquetteClient(IEnumerable<string> no_membres)
			: this()
		{
			
			// Excluding every client first means only the given ids are printed; an empty list
			// leaves every client excluded.
			frontEndFilterComponent1.ExcludeAll("Client");

			// Each id re-admits one client after ExcludeAll. For example, the ids "A12" and "B7"
			// leave exactly those two clients in the filter.
			foreach (string no_membre in no_membres)
				frontEndFilterComponent1.Include("Client", no_membre);
		}



		#region evenements


		/// <summary>
		/// On ferme la fenêtre
		/// </summary>
		private void vButtonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// On affiche la fenêtre des filtres.
		/// </summary>
		private void vButtonFiltres_Click(object sender, System.EventArgs e)
		{


			// Given this form's filter component, the same one both print paths read, so what the
			// window edits affects the next print.
			ExtractionWindow.FiltersWindow window = new ExtractionWindow.FiltersWindow(frontEndFilterComponent1);

			// Shown as owned by this form.
			window.ShowOwned(this);
		}


		/// <summary>
		/// Edition des étiquettes(s)
		/// </summary>
		private void vButtonEtq_Click(object sender, System.EventArgs e)
		{
			// The two paths are exclusive. Checking the box also disables the format picker, so
			// CheckMustExist is not consulted here.
			if (vCheckBox1.Checked)
			{
				// With the thermal printer box checked, nothing happens unless the direct-print
				// option is on; the format lookup is skipped entirely.
				if (ImpressionDirect.ParamIDirect.OptionIDirect.EltronCli)
				{
					// No title is given here. The options object built below is what
					// traitement_TraitmentProc later reads from ContextDatas.
					DesignProgress.Traitment tr = new DesignProgress.Traitment();

					tr.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(traitement_TraitmentProc);
					// Only the Pays sort is passed to the thermal path, as a flag; the other sort
					// choices all give the same order there.
					tr.BeginExecute(ObnoTor.WindowsManager.Manager.MainWindow, new Port.OptionClients(frontEndFilterComponent1, (EditionsSpec.Etiquettes.SortEtiquettesClient)avComboBoxEnumSort.SelectedItem == EditionsSpec.Etiquettes.SortEtiquettesClient.CodePostalVille));
				}
			}
			else
				if (avRechFile2.CheckMustExist(true))
				{
					// The title is translated. This task only loads the format, and the sheet is
					// built in loadEtq_TraitmentComplete.
					DesignProgress.Traitment tr = new DesignProgress.Traitment(LoadResources.LoadPack.Translate("Chargement des étiquettes"));

					tr.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(loadEtq_TraitmentProc);
					tr.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(loadEtq_TraitmentComplete);
					// The chosen format code travels as a string and is cast back in
					// loadEtq_TraitmentProc.
					tr.ContextData = Convert.ToString(avRechFile2.Choix);
					tr.BeginExecute(this);

				}
		}

		/// <summary>
		/// Hands the options and the running task to the thermal port, which receives Source along
		/// with the options.
		/// </summary>
		void traitement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			
			// The options object is read back as the first element of the ContextDatas array given
			// to BeginExecute.
			ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCli.PrintEtiquetteClient((Port.OptionClients)((object[])Source.ContextDatas)[0], Source);

		}

		/// <summary>
		/// Builds and previews the sheet after the format has loaded, using the field
		/// loadEtq_TraitmentProc filled in.
		/// </summary>
		private void loadEtq_TraitmentComplete(DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
		{
			// When the load failed, nothing is built or previewed; the error is left to the
			// progress component.
			if (Error == null)
			{
				// Set by one branch below, so it depends on the radio buttons' enabled and checked
				// state.
				EditionsSpec.Etiquettes.PlancheEtiquettes ps = null;

				// Both radio buttons are disabled only when No_EntMail is non-empty, so this
				// branch is the mailing case: it uses the Mailing sheet type and passes
				// _No_EntMail, and the address choice is ignored.
				if (!vRadioButtonFacturation.Enabled && !vRadioButtonLivraison.Enabled)
				{
					// The label count is wrapped in single quotes before being passed on, so the
					// callee receives a quoted literal, e.g. 3 becomes '3'.
					ps = EditionsSpec.Etiquettes.PlancheEtiquettes.GetPlancheFromTypePlanche(Parametre.CurrentUser.Params, LienSGBDM.SGBDM.ListeConnexions, _FormatEtiquette.Normal, EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche.Mailing, null, "'" + vNumericUpDownEtqNb.ValueInt.ToString() + "'", frontEndFilterComponent1.XMLFilter, _No_EntMail);
				}
				else
				{
					// Billing and delivery share the Client sheet type. They differ only in using
					// the Normal or the Solde format.
					if (vRadioButtonFacturation.Checked)
						ps = EditionsSpec.Etiquettes.PlancheEtiquettes.GetPlancheFromTypePlanche(Parametre.CurrentUser.Params, LienSGBDM.SGBDM.ListeConnexions, _FormatEtiquette.Normal, EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche.Client, null, "'" + vNumericUpDownEtqNb.ValueInt.ToString() + "'", frontEndFilterComponent1.XMLFilter);
					else if (vRadioButtonLivraison.Checked)
						ps = EditionsSpec.Etiquettes.PlancheEtiquettes.GetPlancheFromTypePlanche(Parametre.CurrentUser.Params, LienSGBDM.SGBDM.ListeConnexions, _FormatEtiquette.Solde, EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche.Client, null, "'" + vNumericUpDownEtqNb.ValueInt.ToString() + "'", frontEndFilterComponent1.XMLFilter);
				}



				// ps stays null if neither radio button is checked in the non-mailing case, which
				// ends in NotSupportedException.
				if (ps != null)
				{
					// The sort, line offset and column offset are copied in before preview. With 2
					// lines and 1 column to skip, DecalageLine is 2 and DecalageColumn is 1.
					ps.ConfigurationTravail.SortingClient = (EditionsSpec.Etiquettes.SortEtiquettesClient)avComboBoxEnumSort.SelectedItem;
					ps.ConfigurationTravail.DecalageLine = vNumericUpDownLigne.ValueInt;
					ps.ConfigurationTravail.DecalageColumn =vNumericUpDownColumns.ValueInt;
					
					// Names the sheet with a translated title.
					ps.SetName(LoadResources.LoadPack.Translate("Planche d'étiquettes client(s)"));

					// Builds the report and previews it in the current culture, with this form as
					// owner.
					LienSGBDM.Impressions.VReporter.BuildAndPreview(this, ps, LoadResources.LoadPack.CurrentCulture);
				}
				else
					throw new NotSupportedException();
				

			}
		}

		/// <summary>
		/// Loads the format whose code was stored in ContextData. Source is passed along with the
		/// connection list.
		/// </summary>
		private void loadEtq_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			// Runs on the progress worker; the result is stored in a field that the completion
			// handler reads afterwards, so that handler must not run before this one finishes.
			_FormatEtiquette = EditionsSpec.Etiquettes.PlancheEtiquettes.LoadEtiquettes(Source, LienSGBDM.SGBDM.ListeConnexions, (string)Source.ContextData, true);
		}


		/// <summary>
		/// Starts consistent with the designer state: the box unchecked and vTypeEltron disabled.
		/// </summary>
		private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			// The thermal printer and sheet format inputs are exclusive: checking the box enables
			// the label type and disables the format picker.
			vTypeEltron.Enabled = vCheckBox1.Checked;
			avRechFile2.Enabled = !vCheckBox1.Checked;
		}


		/// <summary>
		/// Lecture des paramètres de l'étiquette client.
		/// </summary>
		private void EtiquetteClient_ApresLectureXml(object sender, EventArgs e)
		{

			// Saved values are cast directly, so stored entries must be a decimal and a bool; the
			// defaults are 1 and unchecked.
			vTypeEltron.Value = (decimal)Parametre.CurrentUser.ConfortParams.GetParam(this.NomDeSauveGarde, "vTypeEltron", new decimal(1));
			// Setting Checked to true raises CheckedChanged, so restoring a saved true also
			// enables vTypeEltron and disables the format picker.
			vCheckBox1.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(this.NomDeSauveGarde, "vCheckEltron", false);
		}

		/// <summary>
		/// Stockage des paramètres de l'étiquette client.
		/// </summary>
		private void EtiquetteClient_AvantSauvegardXml(object sender, EventArgs e)
		{

			// Writes the same keys ApresLectureXml reads back. Value is a decimal, so the cast on
			// reading holds for values saved here.
			Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "vTypeEltron", vTypeEltron.Value);
			Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "vCheckEltron", vCheckBox1.Checked);
		}
		#endregion
	}
}
