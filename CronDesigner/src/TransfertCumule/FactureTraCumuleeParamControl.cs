/*
 * Edits the options for a cumulative transfer invoice using three areas: a transfer-document
 * selector, a store and date filter, and an options panel. The Options property reads every
 * control into one FactureTransfertCumuleeOptions object and can load one back. _bindUI sets which
 * controls are enabled from the sort combo, the transfer-request box and the clothing-tax box. It
 * runs after construction, after Options is assigned, and whenever any of those three controls
 * changes.
 */
using System;
using System.Windows.Forms;
using MelnoBex;

namespace CronDesigner.TransfertCumule
{
	#region class FactureTraCumuleeParamControl
	/// <summary>
	/// The selector is fixed to transfer documents, the filter button edits
	/// frontEndFilterComponent1, and the options group's fields map onto the options object's
	/// properties alongside the selector and filter values.
	/// </summary>
	public class FactureTraCumuleeParamControl : MelnoBex.VUserControl
	{
        /// <summary>
        /// Owns frontEndFilterComponent1, which is created with this container, so Dispose releases
        /// the filter too.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Dispose
        /// <summary>
        /// Frees the designer container, which owns the filter component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer layout. The tax spinner has Increment 1 between Minimum 0 and Maximum 1, so the
        /// arrows only jump between 0 and 1 and fractional rates must be typed. Only the sort
        /// combo, the transfer-request box and the tax box are wired to handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiBonSelecteur1 = new CronDesigner.LocalControls.UIBonSelecteur();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vButtonFiltre = new ExtractionWindow.FiltreBouton();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vTextBoxNoFacture = new MelnoBex.VTextBox();
            this.vLabel8 = new MelnoBex.VLabel();
            this.vCheckBoxDetTaille = new MelnoBex.VCheckBox();
            this.vCheckBoxInterSoc = new MelnoBex.VCheckBox();
            this.vCheckBoxSansTVA = new MelnoBex.VCheckBox();
            this.vCheckBoxDT = new MelnoBex.VCheckBox();
            this.vCheckBoxTotalFourn = new MelnoBex.VCheckBox();
            this.vCheckBoxTotalRFS = new MelnoBex.VCheckBox();
            this.vCheckBoxTotalRay = new MelnoBex.VCheckBox();
            this.vNumericUpDownTaxe = new MelnoBex.VNumericUpDown();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vCheckBoxTPH = new MelnoBex.VCheckBox();
            this.vTextBoxFP = new MelnoBex.VTextBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vCheckBoxTitrePrix = new MelnoBex.VCheckBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.avComboBoxEnumPrix = new MelnoBex.AvComboBoxEnum();
            this.avComboBoxEnumTri = new MelnoBex.AvComboBoxEnum();
            this.avComboBoxEnumTitre = new MelnoBex.AvComboBoxEnum();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiBonSelecteur1
            // 
            this.uiBonSelecteur1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.uiBonSelecteur1.BackColor = System.Drawing.SystemColors.Control;
            this.uiBonSelecteur1.Location = new System.Drawing.Point(0, 0);
            this.uiBonSelecteur1.Name = "uiBonSelecteur1";
            this.uiBonSelecteur1.NoCollection = "";
            this.uiBonSelecteur1.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.uiBonSelecteur1.Size = new System.Drawing.Size(262, 423);
            this.uiBonSelecteur1.TabIndex = 0;
            this.uiBonSelecteur1.TypeBon = RepCommon.TypeBon.Transfert;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vButtonFiltre);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new System.Drawing.Point(268, 3);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(372, 53);
            this.vGroupBox1.TabIndex = 1;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Sélection par filtres";
            // 
            // vButtonFiltre
            // 
            this.vButtonFiltre.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.vButtonFiltre.BackColor = System.Drawing.SystemColors.Control;
            this.vButtonFiltre.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.Magasins;
            this.vButtonFiltre.FilterComponent = this.frontEndFilterComponent1;
            this.vButtonFiltre.Location = new System.Drawing.Point(278, 14);
            this.vButtonFiltre.Name = "vButtonFiltre";
            this.vButtonFiltre.Size = new System.Drawing.Size(90, 34);
            this.vButtonFiltre.TabIndex = 1;
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 16);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(279, 34);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Positionnez les filtres si vous souhaitez sélectionner certains magasins, ou cert" +
    "aines dates de transfert";
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vTextBoxNoFacture);
            this.vGroupBox2.Controls.Add(this.vLabel8);
            this.vGroupBox2.Controls.Add(this.vCheckBoxDetTaille);
            this.vGroupBox2.Controls.Add(this.vCheckBoxInterSoc);
            this.vGroupBox2.Controls.Add(this.vCheckBoxSansTVA);
            this.vGroupBox2.Controls.Add(this.vCheckBoxDT);
            this.vGroupBox2.Controls.Add(this.vCheckBoxTotalFourn);
            this.vGroupBox2.Controls.Add(this.vCheckBoxTotalRFS);
            this.vGroupBox2.Controls.Add(this.vCheckBoxTotalRay);
            this.vGroupBox2.Controls.Add(this.vNumericUpDownTaxe);
            this.vGroupBox2.Controls.Add(this.vLabel6);
            this.vGroupBox2.Controls.Add(this.vCheckBoxTPH);
            this.vGroupBox2.Controls.Add(this.vTextBoxFP);
            this.vGroupBox2.Controls.Add(this.vLabel5);
            this.vGroupBox2.Controls.Add(this.vCheckBoxTitrePrix);
            this.vGroupBox2.Controls.Add(this.vLabel4);
            this.vGroupBox2.Controls.Add(this.vLabel3);
            this.vGroupBox2.Controls.Add(this.vLabel2);
            this.vGroupBox2.Controls.Add(this.avComboBoxEnumPrix);
            this.vGroupBox2.Controls.Add(this.avComboBoxEnumTri);
            this.vGroupBox2.Controls.Add(this.avComboBoxEnumTitre);
            this.vGroupBox2.Location = new System.Drawing.Point(268, 62);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(372, 361);
            this.vGroupBox2.TabIndex = 2;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Options";
            // 
            // vTextBoxNoFacture
            // 
            this.vTextBoxNoFacture.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.vTextBoxNoFacture.ForceColor = false;
            this.vTextBoxNoFacture.Location = new System.Drawing.Point(254, 293);
            this.vTextBoxNoFacture.Name = "vTextBoxNoFacture";
            this.vTextBoxNoFacture.Size = new System.Drawing.Size(100, 20);
            this.vTextBoxNoFacture.TabIndex = 18;
            // 
            // vLabel8
            // 
            this.vLabel8.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.vLabel8.AutoSize = true;
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(144, 296);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(104, 13);
            this.vLabel8.TabIndex = 17;
            this.vLabel8.Text = "Numéro de facture : ";
            // 
            // vCheckBoxDetTaille
            // 
            this.vCheckBoxDetTaille.AutoSize = true;
            this.vCheckBoxDetTaille.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDetTaille.ImageFromIconPack = null;
            this.vCheckBoxDetTaille.Location = new System.Drawing.Point(170, 237);
            this.vCheckBoxDetTaille.Name = "vCheckBoxDetTaille";
            this.vCheckBoxDetTaille.Size = new System.Drawing.Size(82, 17);
            this.vCheckBoxDetTaille.TabIndex = 14;
            this.vCheckBoxDetTaille.Text = "Détail tailles";
            this.vCheckBoxDetTaille.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxInterSoc
            // 
            this.vCheckBoxInterSoc.AutoSize = true;
            this.vCheckBoxInterSoc.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxInterSoc.ImageFromIconPack = null;
            this.vCheckBoxInterSoc.Location = new System.Drawing.Point(20, 128);
            this.vCheckBoxInterSoc.Name = "vCheckBoxInterSoc";
            this.vCheckBoxInterSoc.Size = new System.Drawing.Size(297, 17);
            this.vCheckBoxInterSoc.TabIndex = 7;
            this.vCheckBoxInterSoc.Text = "Facturation entre les sociétés plutôt qu\'entre les magasins";
            this.vCheckBoxInterSoc.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxSansTVA
            // 
            this.vCheckBoxSansTVA.AutoSize = true;
            this.vCheckBoxSansTVA.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSansTVA.ImageFromIconPack = null;
            this.vCheckBoxSansTVA.Location = new System.Drawing.Point(170, 263);
            this.vCheckBoxSansTVA.Name = "vCheckBoxSansTVA";
            this.vCheckBoxSansTVA.Size = new System.Drawing.Size(124, 17);
            this.vCheckBoxSansTVA.TabIndex = 16;
            this.vCheckBoxSansTVA.Text = "Document sans TVA";
            this.vCheckBoxSansTVA.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxDT
            // 
            this.vCheckBoxDT.AutoSize = true;
            this.vCheckBoxDT.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDT.ImageFromIconPack = null;
            this.vCheckBoxDT.Location = new System.Drawing.Point(20, 263);
            this.vCheckBoxDT.Name = "vCheckBoxDT";
            this.vCheckBoxDT.Size = new System.Drawing.Size(133, 17);
            this.vCheckBoxDT.TabIndex = 15;
            this.vCheckBoxDT.Text = "Demandes de transfert";
            this.vCheckBoxDT.UseVisualStyleBackColor = true;
            this.vCheckBoxDT.CheckedChanged += new System.EventHandler(this.vCheckBoxDT_CheckedChanged);
            // 
            // vCheckBoxTotalFourn
            // 
            this.vCheckBoxTotalFourn.AutoSize = true;
            this.vCheckBoxTotalFourn.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTotalFourn.ImageFromIconPack = null;
            this.vCheckBoxTotalFourn.Location = new System.Drawing.Point(20, 237);
            this.vCheckBoxTotalFourn.Name = "vCheckBoxTotalFourn";
            this.vCheckBoxTotalFourn.Size = new System.Drawing.Size(106, 17);
            this.vCheckBoxTotalFourn.TabIndex = 13;
            this.vCheckBoxTotalFourn.Text = "Total par marque";
            this.vCheckBoxTotalFourn.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxTotalRFS
            // 
            this.vCheckBoxTotalRFS.AutoSize = true;
            this.vCheckBoxTotalRFS.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTotalRFS.ImageFromIconPack = null;
            this.vCheckBoxTotalRFS.Location = new System.Drawing.Point(170, 214);
            this.vCheckBoxTotalRFS.Name = "vCheckBoxTotalRFS";
            this.vCheckBoxTotalRFS.Size = new System.Drawing.Size(92, 17);
            this.vCheckBoxTotalRFS.TabIndex = 12;
            this.vCheckBoxTotalRFS.Text = "Total par RFS";
            this.vCheckBoxTotalRFS.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxTotalRay
            // 
            this.vCheckBoxTotalRay.AutoSize = true;
            this.vCheckBoxTotalRay.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTotalRay.ImageFromIconPack = null;
            this.vCheckBoxTotalRay.Location = new System.Drawing.Point(20, 214);
            this.vCheckBoxTotalRay.Name = "vCheckBoxTotalRay";
            this.vCheckBoxTotalRay.Size = new System.Drawing.Size(97, 17);
            this.vCheckBoxTotalRay.TabIndex = 11;
            this.vCheckBoxTotalRay.Text = "Total par rayon";
            this.vCheckBoxTotalRay.UseVisualStyleBackColor = true;
            // 
            // vNumericUpDownTaxe
            // 
            this.vNumericUpDownTaxe.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownTaxe.DecimalPlaces = 3;
            this.vNumericUpDownTaxe.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownTaxe.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownTaxe.Location = new System.Drawing.Point(216, 174);
            this.vNumericUpDownTaxe.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownTaxe.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownTaxe.Name = "vNumericUpDownTaxe";
            this.vNumericUpDownTaxe.SelectionLength = 0;
            this.vNumericUpDownTaxe.SelectionStart = 0;
            this.vNumericUpDownTaxe.Size = new System.Drawing.Size(65, 21);
            this.vNumericUpDownTaxe.TabIndex = 10;
            this.vNumericUpDownTaxe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownTaxe.ValueDouble = 0D;
            this.vNumericUpDownTaxe.ValueInt = 0;
            // 
            // vLabel6
            // 
            this.vLabel6.AutoSize = true;
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(115, 178);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(95, 13);
            this.vLabel6.TabIndex = 9;
            this.vLabel6.Text = "Valeur de la taxe : ";
            // 
            // vCheckBoxTPH
            // 
            this.vCheckBoxTPH.AutoSize = true;
            this.vCheckBoxTPH.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTPH.ImageFromIconPack = null;
            this.vCheckBoxTPH.Location = new System.Drawing.Point(20, 151);
            this.vCheckBoxTPH.Name = "vCheckBoxTPH";
            this.vCheckBoxTPH.Size = new System.Drawing.Size(198, 17);
            this.vCheckBoxTPH.TabIndex = 8;
            this.vCheckBoxTPH.Text = "Appliquer une taxe pour l\'habillement";
            this.vCheckBoxTPH.UseVisualStyleBackColor = true;
            this.vCheckBoxTPH.CheckedChanged += new System.EventHandler(this.vCheckBoxTPH_CheckedChanged);
            // 
            // vTextBoxFP
            // 
            this.vTextBoxFP.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.vTextBoxFP.ForceColor = false;
            this.vTextBoxFP.Location = new System.Drawing.Point(20, 319);
            this.vTextBoxFP.Multiline = true;
            this.vTextBoxFP.Name = "vTextBoxFP";
            this.vTextBoxFP.Size = new System.Drawing.Size(334, 36);
            this.vTextBoxFP.TabIndex = 19;
            // 
            // vLabel5
            // 
            this.vLabel5.AutoSize = true;
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(20, 303);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(120, 13);
            this.vLabel5.TabIndex = 19;
            this.vLabel5.Text = "Texte de fin de facture :";
            // 
            // vCheckBoxTitrePrix
            // 
            this.vCheckBoxTitrePrix.AutoSize = true;
            this.vCheckBoxTitrePrix.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTitrePrix.ImageFromIconPack = null;
            this.vCheckBoxTitrePrix.Location = new System.Drawing.Point(170, 105);
            this.vCheckBoxTitrePrix.Name = "vCheckBoxTitrePrix";
            this.vCheckBoxTitrePrix.Size = new System.Drawing.Size(171, 17);
            this.vCheckBoxTitrePrix.TabIndex = 6;
            this.vCheckBoxTitrePrix.Text = "Utiliser le terme générique \'Prix\'";
            this.vCheckBoxTitrePrix.UseVisualStyleBackColor = true;
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(17, 27);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(100, 18);
            this.vLabel4.TabIndex = 0;
            this.vLabel4.Text = "Titre de la facture :";
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(17, 54);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(147, 16);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Tri des lignes de la facture : ";
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(17, 83);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(147, 18);
            this.vLabel2.TabIndex = 4;
            this.vLabel2.Text = "Prix à prendre en compte :";
            // 
            // avComboBoxEnumPrix
            // 
            this.avComboBoxEnumPrix.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.avComboBoxEnumPrix.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumPrix.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumPrix.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumPrix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumPrix.DropDownWidth = 230;
            this.avComboBoxEnumPrix.Enumeration = "EditionsSpec.FactureTraCumulee.FactureTraCumuleePrix";
            this.avComboBoxEnumPrix.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumPrix.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumPrix.FormattingEnabled = true;
            this.avComboBoxEnumPrix.Location = new System.Drawing.Point(170, 78);
            this.avComboBoxEnumPrix.Name = "avComboBoxEnumPrix";
            this.avComboBoxEnumPrix.Size = new System.Drawing.Size(184, 21);
            this.avComboBoxEnumPrix.TabIndex = 5;
            // 
            // avComboBoxEnumTri
            // 
            this.avComboBoxEnumTri.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.avComboBoxEnumTri.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumTri.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumTri.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumTri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumTri.DropDownWidth = 294;
            this.avComboBoxEnumTri.Enumeration = "EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris";
            this.avComboBoxEnumTri.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTri.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTri.FormattingEnabled = true;
            this.avComboBoxEnumTri.Location = new System.Drawing.Point(170, 51);
            this.avComboBoxEnumTri.Name = "avComboBoxEnumTri";
            this.avComboBoxEnumTri.Size = new System.Drawing.Size(184, 21);
            this.avComboBoxEnumTri.TabIndex = 3;
            this.avComboBoxEnumTri.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum2_SelectedIndexChanged);
            // 
            // avComboBoxEnumTitre
            // 
            this.avComboBoxEnumTitre.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.avComboBoxEnumTitre.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumTitre.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumTitre.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumTitre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumTitre.DropDownWidth = 127;
            this.avComboBoxEnumTitre.Enumeration = "EditionsSpec.FactureTraCumulee.FactureTraCumuleeTitres";
            this.avComboBoxEnumTitre.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTitre.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTitre.FormattingEnabled = true;
            this.avComboBoxEnumTitre.Location = new System.Drawing.Point(170, 24);
            this.avComboBoxEnumTitre.Name = "avComboBoxEnumTitre";
            this.avComboBoxEnumTitre.Size = new System.Drawing.Size(101, 21);
            this.avComboBoxEnumTitre.TabIndex = 1;
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // FactureTraCumuleeParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.uiBonSelecteur1);
            this.MinimumSize = new System.Drawing.Size(640, 426);
            this.Name = "FactureTraCumuleeParamControl";
            this.Size = new System.Drawing.Size(640, 426);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

		/// <summary>
		/// All three enum combos are cast from SelectedItem, so reading this property throws if any
		/// of them has no selection.
		/// </summary>
		public EditionsSpec.FactureTraCumulee.FactureTransfertCumuleeOptions Options
		{
			get
			{
				// Builds a new snapshot on every read; editing the returned object does not change
				// the control.
				return new EditionsSpec.FactureTraCumulee.FactureTransfertCumuleeOptions()
					{
						NoCollection = uiBonSelecteur1.NoCollection,
						CodeBons = uiBonSelecteur1.GetSelection(),
						DemandesTransfert = this.vCheckBoxDT.Checked,
						DetailTaille = this.vCheckBoxDetTaille.Checked,
						MethodPrix = (EditionsSpec.FactureTraCumulee.FactureTraCumuleePrix)avComboBoxEnumPrix.SelectedItem,
						NoFacture = vTextBoxNoFacture.Text,
						OptionSociete = this.vCheckBoxInterSoc.Checked,
						PasDeTVA = this.vCheckBoxSansTVA.Checked,
						TaxeHabillement = this.vCheckBoxTPH.Checked,
						Titre = (EditionsSpec.FactureTraCumulee.FactureTraCumuleeTitres)avComboBoxEnumTitre.SelectedItem,
						Tri = (EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris)avComboBoxEnumTri.SelectedItem,
						Txt = this.vTextBoxFP.Text,
						UtiliserLibellePrix = this.vCheckBoxTitrePrix.Checked,
						ValeurTaxeHabillement = vNumericUpDownTaxe.Value,
						XMLFilters = frontEndFilterComponent1.XMLFilter,
						TotalMarque = this.vCheckBoxTotalFourn.Checked,
						TotalRayon = this.vCheckBoxTotalRay.Checked,
						TotalRFS = this.vCheckBoxTotalRFS.Checked
					};
			}
			set
			{
				// A null value loads a default options object, which resets every field.
				EditionsSpec.FactureTraCumulee.FactureTransfertCumuleeOptions oOptions =
					value ?? new EditionsSpec.FactureTraCumulee.FactureTransfertCumuleeOptions();
				uiBonSelecteur1.NoCollection = oOptions.NoCollection;
				uiBonSelecteur1.SetSelection(oOptions.CodeBons);
				this.vCheckBoxDT.Checked = oOptions.DemandesTransfert;
				this.vCheckBoxDetTaille.Checked = oOptions.DetailTaille;
				avComboBoxEnumPrix.SelectedItem = oOptions.MethodPrix;
				this.vTextBoxNoFacture.Text = oOptions.NoFacture;
				this.vCheckBoxInterSoc.Checked = oOptions.OptionSociete;
				this.vCheckBoxSansTVA.Checked = oOptions.PasDeTVA;
				this.vCheckBoxTPH.Checked = oOptions.TaxeHabillement;
				avComboBoxEnumTitre.SelectedItem = oOptions.Titre;
				avComboBoxEnumTri.SelectedItem = oOptions.Tri;
				// Split on "\r\n" or '\n' so no '\r' stays on a line; Lines joins them back with
				// Environment.NewLine, so the text round-trips without doubled breaks. A null Txt
				// would throw here.
				this.vTextBoxFP.Lines = oOptions.Txt.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
				this.vCheckBoxTitrePrix.Checked = oOptions.UtiliserLibellePrix;
				vNumericUpDownTaxe.Value = oOptions.ValeurTaxeHabillement;
				frontEndFilterComponent1.XMLFilter = oOptions.XMLFilters;
				this.vCheckBoxTotalFourn.Checked = oOptions.TotalMarque;
				this.vCheckBoxTotalRay.Checked = oOptions.TotalRayon;
				this.vCheckBoxTotalRFS.Checked = oOptions.TotalRFS;
				// The setter assigns the checkboxes and the sort combo first, then re-applies the
				// enable rules once, so the enabled state matches the loaded values whatever order
				// the change events fired in.
				_bindUI();
			}
		}

		public FactureTraCumuleeParamControl()
		{
			// Must come first, because FilterQuery and _bindUI both use controls that
			// InitializeComponent creates.
			InitializeComponent();
			// Restricts the filter to the transfer header, line and detail tables before the
			// initial enable pass.
			frontEndFilterComponent1.FilterQuery("FROM enttra, ligtra, dettra");
			_bindUI();
		}

		/// <summary>
		/// Despite its name, this is wired to the sort combo's SelectedIndexChanged, so choosing a
		/// new sort order immediately re-enables or disables the subtotal boxes.
		/// </summary>
		private void avComboBoxEnum2_SelectedIndexChanged
			(object sender, System.EventArgs e)
		{
			_bindUI();
		}

		/// <summary>
		/// Touches only Enabled flags, never Checked values or selections. For the same inputs it
		/// gives the same result however often or in whatever order it runs.
		/// </summary>
		private void _bindUI()
		{
			// Unboxes SelectedItem straight to the enum, so this throws if no sort item is
			// selected.
			EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris eTris 
				= (EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris)avComboBoxEnumTri.SelectedItem;
			// Every subtotal box starts disabled; only the sort orders listed below re-enable some
			// of them, so any other sort leaves all three off.
			vCheckBoxTotalFourn.Enabled = false;
			vCheckBoxTotalRay.Enabled = false;
			vCheckBoxTotalRFS.Enabled = false;

			// Enabling follows the sort key: section sorts allow all subtotals, brand sort only
			// the brand total, department sort the department and RFS totals. Disabling a box does
			// not clear its Checked value, which Options still returns.
			switch (eTris)
			{
				case EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris.Marque_RFS_Modele:
				case EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris.RFS_Marque_Modele:
					vCheckBoxTotalFourn.Enabled = true;
					vCheckBoxTotalRay.Enabled = true;
					vCheckBoxTotalRFS.Enabled = true;
					break;
				case EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris.Marque_Modele:
					vCheckBoxTotalFourn.Enabled = true;
					vCheckBoxTotalRay.Enabled = false;
					vCheckBoxTotalRFS.Enabled = false;
					break;
				case EditionsSpec.FactureTraCumulee.FactureTraCumuleeTris.RFS_Modele:
					vCheckBoxTotalFourn.Enabled = false;
					vCheckBoxTotalRay.Enabled = true;
					vCheckBoxTotalRFS.Enabled = true;
					break;
				default:
					break;
			}


			// Transfer requests turn off the title choice, though the chosen title is still
			// returned in Options.
			avComboBoxEnumTitre.Enabled = !vCheckBoxDT.Checked;
			vLabel4.Enabled = !vCheckBoxDT.Checked;

			// The tax value is editable only while the clothing tax is ticked; its range is 0 to 1
			// with three decimals, for example 0.055.
			vLabel6.Enabled = vCheckBoxTPH.Checked;
			vNumericUpDownTaxe.Enabled = vCheckBoxTPH.Checked;
		}

		/// <summary>
		/// Always reports the settings as valid.
		/// </summary>
		public bool Check()
		{
			bool bRet = true;
			return (bRet);
		}

		/// <summary>
		/// Re-runs the enable pass so the title combo and its label follow the transfer-request
		/// box.
		/// </summary>
		private void vCheckBoxDT_CheckedChanged( object sender, System.EventArgs e )
		{
			_bindUI();
		}

		/// <summary>
		/// Re-runs the enable pass so the tax label and spinner follow the clothing-tax box.
		/// </summary>
		private void vCheckBoxTPH_CheckedChanged( object sender, System.EventArgs e )
		{
			_bindUI();
		}

		#region Variables générées par le Concepteur Windows Form

		/// <summary>
		/// Numbered names do not match roles; for example, vLabel4 labels the title combo and
		/// vLabel6 the tax spinner, and _bindUI disables each label together with its control.
		/// </summary>
		private CronDesigner.LocalControls.UIBonSelecteur uiBonSelecteur1;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VGroupBox vGroupBox2;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumPrix;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumTri;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumTitre;
		private ExtractionWindow.FiltreBouton vButtonFiltre;
		private MelnoBex.VLabel vLabel1;
		private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
		private MelnoBex.VCheckBox vCheckBoxTitrePrix;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VTextBox vTextBoxFP;
		private MelnoBex.VLabel vLabel5;
		private MelnoBex.VNumericUpDown vNumericUpDownTaxe;
		private MelnoBex.VLabel vLabel6;
		private MelnoBex.VCheckBox vCheckBoxTPH;
		private MelnoBex.VCheckBox vCheckBoxDT;
		private MelnoBex.VCheckBox vCheckBoxTotalFourn;
		private MelnoBex.VCheckBox vCheckBoxTotalRFS;
		private MelnoBex.VCheckBox vCheckBoxTotalRay;
		private MelnoBex.VCheckBox vCheckBoxSansTVA;
		private MelnoBex.VCheckBox vCheckBoxInterSoc;
		private MelnoBex.VCheckBox vCheckBoxDetTaille;
		private MelnoBex.VTextBox vTextBoxNoFacture;
		private MelnoBex.VLabel vLabel8;

		#endregion
    }
	#endregion
}
