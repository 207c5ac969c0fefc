/*
 * Edits one rounding bracket, made of a lower bound, a rounding type and two rounding steps, each
 * step having a decimal step and optional ending digits. Lecture copies the bracket into the
 * controls and then calls PositionEnable. The event handlers keep the enabled states in step and
 * snap each step value to a power of ten. vOk_Click writes the controls back into the bracket,
 * adds it to _Arrondi.BorneArrondis in creation mode, and sorts that list. Through the template
 * interfaces, LoadData chooses creation or edit mode and opens the form, and GetIfRecordValidated
 * and GetIfWantToBeRecalled report how it closed; _Arrondi must already hold a rule before OK or
 * DeleteRecord.
 */
#region UsingDirectives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using Listes;
using logger;
using TemplateObjet;
using TemplateObjet.API;
using MelnoBex.Templates;
using TemplateObjet.ParamsControl.TypeParametre;
using MelnoBex;
#endregion


namespace Parametrage.Controls
{
    public class FromBornArrondi : ObnoTor.VForm, IBrowseRecordFormTemplate, IBrowseRecordFormTemplateContainer
    {
        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer components;
        private VNumericUpDown vNBorne;
        private VLabel vLabel1;
        private VLabel vLabel2;
        private VCheckBox vCTerminerPar2;
        private VCheckBox vCTerminerPar1;
        private VNumericUpDown vNRound2;
        private VNumericUpDown vNTerminerPar2;
        private VNumericUpDown vNRound1;
        private VNumericUpDown vNTerminerPar1;
        private AvComboBoxEnum vCType;
        private VLabel vLabel3;
        private VSeparator vSeparator2;
        private VSeparator vSeparator1;
        private VGroupBox vGroupBox1;
        private VButtonTemplate vOk;
        private VButtonTemplate vAnnuler;
        private VCheckBox vCRester;
        /// <summary>
        /// Set by LoadData; it decides whether OK adds the bracket to the rule's list and which
        /// caption the "stay" checkbox shows.
        /// </summary>
        private bool _EnCreation;
        /// <summary>
        /// Rule whose BorneArrondis list gains new brackets on OK, is sorted on OK, and loses
        /// brackets in DeleteRecord.
        /// </summary>
        internal Arrondi _Arrondi;
        /// <summary>
        /// Bracket being edited; OK writes into this same object, so an edited bracket changes in
        /// place inside the rule's list.
        /// </summary>
        private BorneArrondi _BorneArrondi;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// vNRound1 and vNRound2 share the same ValueChanged, EventInc and EventDec handlers, which
        /// is why those handlers cast sender. Both start at new decimal(1,0,0,131072): the flags
        /// word carries a scale of 2, so the value is 0.01. vNBorne's Maximum is 1410065408 + 2 ×
        /// 2^32 = 10,000,000,000. vCType fills its items from BorneArrondi.TypeArrondi, and
        /// vCTerminerPar2 starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vCType = new MelnoBex.AvComboBoxEnum();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vCTerminerPar2 = new MelnoBex.VCheckBox();
            this.vCTerminerPar1 = new MelnoBex.VCheckBox();
            this.vNRound2 = new MelnoBex.VNumericUpDown();
            this.vNTerminerPar2 = new MelnoBex.VNumericUpDown();
            this.vNRound1 = new MelnoBex.VNumericUpDown();
            this.vNTerminerPar1 = new MelnoBex.VNumericUpDown();
            this.vNBorne = new MelnoBex.VNumericUpDown();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vCRester = new MelnoBex.VCheckBox();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator2
            // 
            this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.InverseColor = true;
            this.vSeparator2.Location = new System.Drawing.Point(177, 88);
            this.vSeparator2.Name = "vSeparator2";
            this.vSeparator2.Size = new System.Drawing.Size(10, 45);
            this.vSeparator2.TabIndex = 12;
            this.vSeparator2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            this.vSeparator2.VerticalSeparator = true;
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.InverseColor = true;
            this.vSeparator1.Location = new System.Drawing.Point(6, 74);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(376, 8);
            this.vSeparator1.TabIndex = 11;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vCType
            // 
            this.vCType.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vCType.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vCType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vCType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vCType.DropDownWidth = 114;
            this.vCType.Enumeration = "TemplateObjet.ParamsControl.TypeParametre.BorneArrondi+TypeArrondi,TemplateObjet";
            this.vCType.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vCType.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vCType.FormattingEnabled = true;
            this.vCType.Location = new System.Drawing.Point(227, 47);
            this.vCType.Name = "vCType";
            this.vCType.Size = new System.Drawing.Size(110, 21);
            this.vCType.TabIndex = 10;
            this.vToolTip.SetToolTip(this.vCType, "");
            this.vCType.SelectedIndexChanged += new System.EventHandler(this.vCType_SelectedIndexChanged);
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 47);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(188, 21);
            this.vLabel3.TabIndex = 9;
            this.vLabel3.Text = "Type d\'arrondi";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(296, 18);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(87, 20);
            this.vLabel2.TabIndex = 8;
            this.vLabel2.Text = "seront arrondies";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vCTerminerPar2
            // 
            this.vCTerminerPar2.BackColor = System.Drawing.Color.Transparent;
            this.vCTerminerPar2.Enabled = false;
            this.vCTerminerPar2.ImageFromIconPack = null;
            this.vCTerminerPar2.Location = new System.Drawing.Point(191, 88);
            this.vCTerminerPar2.Name = "vCTerminerPar2";
            this.vCTerminerPar2.Size = new System.Drawing.Size(99, 20);
            this.vCTerminerPar2.TabIndex = 7;
            this.vCTerminerPar2.Text = "Terminer par";
            this.vToolTip.SetToolTip(this.vCTerminerPar2, "");
            this.vCTerminerPar2.UseVisualStyleBackColor = true;
            this.vCTerminerPar2.CheckedChanged += new System.EventHandler(this.vCTerminerPar2_CheckedChanged);
            // 
            // vCTerminerPar1
            // 
            this.vCTerminerPar1.BackColor = System.Drawing.Color.Transparent;
            this.vCTerminerPar1.ImageFromIconPack = null;
            this.vCTerminerPar1.Location = new System.Drawing.Point(9, 88);
            this.vCTerminerPar1.Name = "vCTerminerPar1";
            this.vCTerminerPar1.Size = new System.Drawing.Size(94, 20);
            this.vCTerminerPar1.TabIndex = 6;
            this.vCTerminerPar1.Text = "Terminer par";
            this.vToolTip.SetToolTip(this.vCTerminerPar1, "");
            this.vCTerminerPar1.UseVisualStyleBackColor = true;
            this.vCTerminerPar1.CheckedChanged += new System.EventHandler(this.vCTerminerPar1_CheckedChanged);
            // 
            // vNRound2
            // 
            this.vNRound2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNRound2.BackColor = System.Drawing.SystemColors.Window;
            this.vNRound2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNRound2.Location = new System.Drawing.Point(316, 115);
            this.vNRound2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vNRound2.Name = "vNRound2";
            this.vNRound2.Size = new System.Drawing.Size(62, 20);
            this.vNRound2.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vNRound2, "");
            this.vNRound2.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.vNRound2.ValueChanged += new System.EventHandler(this.vNRound1_ValueChanged);
            this.vNRound2.EventInc += new System.EventHandler(this.vNRound1_EventInc);
            this.vNRound2.EventDec += new System.EventHandler(this.vNRound1_EventDec);
            // 
            // vNTerminerPar2
            // 
            this.vNTerminerPar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNTerminerPar2.BackColor = System.Drawing.SystemColors.Window;
            this.vNTerminerPar2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNTerminerPar2.Location = new System.Drawing.Point(316, 88);
            this.vNTerminerPar2.Name = "vNTerminerPar2";
            this.vNTerminerPar2.Size = new System.Drawing.Size(62, 20);
            this.vNTerminerPar2.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vNTerminerPar2, "");
            // 
            // vNRound1
            // 
            this.vNRound1.BackColor = System.Drawing.SystemColors.Window;
            this.vNRound1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNRound1.Location = new System.Drawing.Point(109, 115);
            this.vNRound1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vNRound1.Name = "vNRound1";
            this.vNRound1.Size = new System.Drawing.Size(62, 20);
            this.vNRound1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vNRound1, "");
            this.vNRound1.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.vNRound1.ValueChanged += new System.EventHandler(this.vNRound1_ValueChanged);
            this.vNRound1.EventInc += new System.EventHandler(this.vNRound1_EventInc);
            this.vNRound1.EventDec += new System.EventHandler(this.vNRound1_EventDec);
            // 
            // vNTerminerPar1
            // 
            this.vNTerminerPar1.BackColor = System.Drawing.SystemColors.Window;
            this.vNTerminerPar1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNTerminerPar1.Location = new System.Drawing.Point(109, 88);
            this.vNTerminerPar1.Name = "vNTerminerPar1";
            this.vNTerminerPar1.Size = new System.Drawing.Size(62, 20);
            this.vNTerminerPar1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vNTerminerPar1, "");
            // 
            // vNBorne
            // 
            this.vNBorne.BackColor = System.Drawing.SystemColors.Window;
            this.vNBorne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNBorne.Location = new System.Drawing.Point(227, 18);
            this.vNBorne.Maximum = new decimal(new int[] {
            1410065408,
            2,
            0,
            0});
            this.vNBorne.Name = "vNBorne";
            this.vNBorne.Size = new System.Drawing.Size(63, 20);
            this.vNBorne.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vNBorne, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoEllipsis = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 18);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(215, 20);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Toutes valeurs supérieures ou égales à ";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vSeparator2);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vSeparator1);
            this.vGroupBox1.Controls.Add(this.vNRound2);
            this.vGroupBox1.Controls.Add(this.vCTerminerPar1);
            this.vGroupBox1.Controls.Add(this.vCType);
            this.vGroupBox1.Controls.Add(this.vNTerminerPar2);
            this.vGroupBox1.Controls.Add(this.vNBorne);
            this.vGroupBox1.Controls.Add(this.vCTerminerPar2);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vNRound1);
            this.vGroupBox1.Controls.Add(this.vNTerminerPar1);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(388, 142);
            this.vGroupBox1.TabIndex = 6004;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Borne d\'arrondi";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(247, 160);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 6005;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(328, 160);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 6006;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vCRester
            // 
            this.vCRester.AutoSize = true;
            this.vCRester.BackColor = System.Drawing.Color.Transparent;
            this.vCRester.ImageFromIconPack = null;
            this.vCRester.Location = new System.Drawing.Point(12, 160);
            this.vCRester.Name = "vCRester";
            this.vCRester.Size = new System.Drawing.Size(113, 17);
            this.vCRester.TabIndex = 6007;
            this.vCRester.Text = "Rester en création";
            this.vToolTip.SetToolTip(this.vCRester, "");
            this.vCRester.UseVisualStyleBackColor = true;
            // 
            // FromBornArrondi
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(410, 195);
            this.Controls.Add(this.vCRester);
            this.Controls.Add(this.vAnnuler);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FromBornArrondi";
            this.Text = "Paramétrage d\'une borne d\'arrondi";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }






        /// <summary>
        /// Assigning the bracket reloads every control from it straight away.
        /// </summary>
        public BorneArrondi BorneArrondi
        {
            get { return _BorneArrondi; }
            set
            {
                // The field is replaced before Lecture runs because Lecture reads it; a null value
                // is stored first and only then makes Lecture throw.
                _BorneArrondi = value;
                Lecture();
            }
        }

        public FromBornArrondi()
        {
            InitializeComponent();
            // A default bracket lets the form open in creation mode without any reference.
            _BorneArrondi = new BorneArrondi();
            _BorneArrondi.ArrondireAs.Add(new ArrondireA());
            _BorneArrondi.ArrondireAs.Add(new ArrondireA());
            Lecture();
        }
        public FromBornArrondi(BorneArrondi BorneArrondi)
        {
            InitializeComponent();
            // The caller's object is kept, not copied, so validating the form changes that object
            // directly.
            _BorneArrondi = BorneArrondi;
            Lecture();
        }

        void Lecture()
        {
            // The decimal count is read from the current user's settings on each call, so every
            // reload uses the present setting.
            vNBorne.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
            vNRound1.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
            vNRound2.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
            vNRound1.Increment = 0;
            vNRound2.Increment = 0;

            // Minimum is one unit of the last shown decimal place: with TailleDecimal = 2,
            // Math.Pow gives 100, so the smallest step is 0.01. A zero step is never allowed.
            vNRound1.Minimum = 1 / Convert.ToDecimal(Math.Pow(10, Parametre.CurrentUser.Params.Comportement.TailleDecimal));
            vNRound2.Minimum = 1 / Convert.ToDecimal(Math.Pow(10, Parametre.CurrentUser.Params.Comportement.TailleDecimal));

            // The ending digits may run up to 10^TailleDecimal, e.g. 100 for two decimals.
            // FinirPar is later stored as an int, so any fractional part is dropped.
            vNTerminerPar1.Maximum = Convert.ToDecimal(Math.Pow(10, Parametre.CurrentUser.Params.Comportement.TailleDecimal));
            vNTerminerPar2.Maximum = Convert.ToDecimal(Math.Pow(10, Parametre.CurrentUser.Params.Comportement.TailleDecimal));
            if (_BorneArrondi != null)
            {
                // Setting the control values can raise ValueChanged and CheckedChanged, so the
                // limits above must already be set before these assignments.
                vNBorne.Value = _BorneArrondi.BorneInferieur;
                // The combo index is cast to and from TypeArrondi, so the enum values must match
                // the item order in the list. Index 0 turns off every step control in
                // PositionEnable.
                vCType.SelectedIndex = (int)_BorneArrondi.TArrondi;
                // Both rounding steps are read and written by index 0 and 1, so a bracket needs at
                // least two ArrondireA entries; the parameterless constructor adds exactly two for
                // that reason.
                if (_BorneArrondi.ArrondireAs.Count < 2)
                {
                    // Raised before any step control is touched, so a short bracket leaves the
                    // bound and type already loaded.
                    throw new UEG_Exception(16777248, new object[]{"_BorneArrondi.ArrondireAs.Count < 2"});
                }
                // The checkboxes are set before the step values; each CheckedChanged reruns
                // PositionEnable with whatever type is already selected.
                vCTerminerPar1.Checked = _BorneArrondi.ArrondireAs[0].Terminer;
                vCTerminerPar2.Checked = _BorneArrondi.ArrondireAs[1].Terminer;
                // Assigning a step raises ValueChanged, which snaps it to a power of ten. A stored
                // PositionVirgule that is not a power of ten therefore shows changed, and OK saves
                // the snapped value.
                vNRound1.Value = _BorneArrondi.ArrondireAs[0].PositionVirgule;
                vNRound2.Value = _BorneArrondi.ArrondireAs[1].PositionVirgule;
                vNTerminerPar1.Value = _BorneArrondi.ArrondireAs[0].FinirPar;
                vNTerminerPar2.Value = _BorneArrondi.ArrondireAs[1].FinirPar;
            }
            else
            {
                // Same error code as the short-list case, with a message naming the null bracket.
                throw new UEG_Exception(16777248, new object[]{"_BorneArrondi = null"});
            }
            // Run once more at the end because an assignment equal to the current value may raise
            // no event, which would leave the enabled states out of date.
            PositionEnable();
        }

        /// <summary>
        /// Enabling follows a chain: type 0 turns everything off, the first step needs a non-zero
        /// type, its end digits and the second checkbox need the first "Terminer par", and the
        /// second step needs both boxes checked.
        /// </summary>
        void PositionEnable()
        {
            // An empty selection (-1) is not 0, so it enables the first step as a real type would.
            if (vCType.SelectedIndex != 0)
            {
                vNRound1.Enabled = true;
                vCTerminerPar1.Enabled = true;
                if (vCTerminerPar1.Checked)
                {
                    vNTerminerPar1.Enabled = true;
                    vCTerminerPar2.Enabled = true;
                    if (vCTerminerPar2.Checked)
                    {
                        vNTerminerPar2.Enabled = true;
                        vNRound2.Enabled = true;
                    }
                    else
                    {
                        vNTerminerPar2.Enabled = false;
                        vNRound2.Enabled = false;
                    }
                }
                else
                {
                    // The second checkbox is disabled but keeps its checked state, and OK still
                    // saves that state.
                    vNTerminerPar1.Enabled = false;
                    vNTerminerPar2.Enabled = false;
                    vNRound2.Enabled = false;
                    vCTerminerPar2.Enabled = false;
                }
            }
            else
            {
                // Disabled controls keep their values, and OK writes them back all the same.
                vNTerminerPar1.Enabled = false;
                vNTerminerPar2.Enabled = false;
                vNRound1.Enabled = false;
                vNRound2.Enabled = false;
                vCTerminerPar2.Enabled = false;
                vCTerminerPar1.Enabled = false;
            }
        }
        private void vOk_Click(object sender, EventArgs e)
        {
            // vOk's DialogResult is OK, so this branch runs on validation. The bracket is written
            // only here, so closing with cancel leaves it unchanged.
            if (DialogResult != DialogResult.Cancel)
            {
                _BorneArrondi.BorneInferieur = vNBorne.Value;
                _BorneArrondi.TArrondi = (BorneArrondi.TypeArrondi)vCType.SelectedIndex;
                _BorneArrondi.ArrondireAs[0].Terminer = vCTerminerPar1.Checked;
                _BorneArrondi.ArrondireAs[1].Terminer = vCTerminerPar2.Checked;
                _BorneArrondi.ArrondireAs[0].PositionVirgule = vNRound1.Value;
                _BorneArrondi.ArrondireAs[1].PositionVirgule = vNRound2.Value;
                _BorneArrondi.ArrondireAs[0].FinirPar = (int)vNTerminerPar1.Value;
                _BorneArrondi.ArrondireAs[1].FinirPar = (int)vNTerminerPar2.Value;
                // A new bracket is added to the rule's list only in creation mode, since an edited
                // bracket is already in the list. Sorting after either case keeps the list ordered
                // as BorneArrondi compares.
                if (_EnCreation)
                {
                    // _Arrondi must be set before validation or deletion; this form never assigns
                    // it.
                    _Arrondi.BorneArrondis.Add(_BorneArrondi);
                }
                _Arrondi.BorneArrondis.Sort();
            }
            // The button's DialogResult is already OK at this point, so the template getters can
            // read the outcome after Close.
            Close();
        }
        private void vNRound1_EventDec(object sender, EventArgs e)
        {
            // With two decimals, pressing down from 1 gives 0.1 and then 0.01; each result then
            // goes through vNRound1_ValueChanged.
            VNumericUpDown vn = (VNumericUpDown)sender;
            // The up/down arrows divide or multiply by ten instead of adding a step, which keeps
            // the value a power of ten. That is why Increment is set to 0 in Lecture.
            vn.Value /= 10;
        }

        private void vNRound1_EventInc(object sender, EventArgs e)
        {
            VNumericUpDown vn = (VNumericUpDown)sender;
            // Pressing up from 100 gives 1000 and then 10000, the Maximum set in
            // InitializeComponent.
            vn.Value *= 10;
        }

        private void vCTerminerPar1_CheckedChanged(object sender, EventArgs e)
        {
            // Both checkboxes rerun the whole chain, so the states stay consistent whichever box
            // changes.
            PositionEnable();
        }

        private void vCTerminerPar2_CheckedChanged(object sender, EventArgs e)
        {
            PositionEnable();
        }

        #region IBrowseRecordFormTemplate Membres

        /// <summary>
        /// The same instance serves as the record window on every call, whatever Parent is.
        /// </summary>
        public ObnoTor.VForm CreateRecordWindow(Form Parent)
        {
            return this;
        }
        /// <summary>
        /// Each reference is cast to BorneArrondi, so any other type in the array throws. The
        /// callback is optional.
        /// </summary>
        public void DeleteRecord(object[] reference, object[] Quarantaine, EventHandler WhenFinishCall)
        {
            for (int i = 0; i < reference.Length; i++)
            {
                // Each bracket is removed from _Arrondi.BorneArrondis one at a time, in array
                // order.
                _Arrondi.BorneArrondis.Remove((BorneArrondi)reference[i]);
            }
            if (WhenFinishCall != null)
            {
                // The callback runs once, after all removals.
                WhenFinishCall(this, EventArgs.Empty);
            }
        }

        public object GetActiveReference()
        {
            // In creation mode this is the bracket built by the parameterless constructor.
            return BorneArrondi;
        }

        public bool GetIfRecordValidated()
        {
            // Only an OK result counts as validated, so closing the window any other way does not.
            if (DialogResult != DialogResult.OK)
                return false;
            else
                return true;
        }

        public bool GetIfWantToBeRecalled()
        {
            // A cancelled dialog is never reopened. Otherwise the "stay" box decides.
            if (DialogResult == DialogResult.Cancel)
                return false;
            else
                return vCRester.Checked;
        }

        public ObnoTor.VForm GetWindow()
        {
            // Returns the same instance as CreateRecordWindow.
            return this;
        }

        public void LoadData(object Reference)
        {
            // When there is no BorneArrondi reference the form stays in creation mode and edits
            // the empty bracket built by the constructor.
            _EnCreation = true;
            if (Reference != null && Reference is BorneArrondi )
            {
                // Going through the property runs Lecture again, reloading every control from the
                // given bracket.
                BorneArrondi = (BorneArrondi)Reference;
                _EnCreation = false;
                // In edit mode the box starts hidden and unchecked; InitGetBack shows it again
                // only when it is checked.
                vCRester.Visible = false;
                vCRester.Checked = false;
            }
            // InitGetBack reads _EnCreation, so it must run after the mode is set above.
            InitGetBack();
            // Shown only after the mode, labels and tooltip have been set.
            ShowOwned();
           
        }

        public void SetBrowseContext(object Data)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SetAgainFlag(bool Value)
        {
            // Writes the same checkbox as SetCanGetBack, so the two setters are interchangeable.
            vCRester.Checked = Value;
        }

        #endregion

        #region IBrowseRecordFormTemplate Membres

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion



        #region IBrowseRecordFormTemplateContainer Membres

        public IBrowseRecordFormTemplate GetContain()
        {
            // The form is its own template.
            return this;
        }
        #endregion

        #region IBrowseRecordFormTemplate Membres

        public void SetTitle(string Title)
        {
            // Replaces the caption set in InitializeComponent.
            Text = Title;
        }

        public void SetCanGetBack(bool Value)
        {
            vCRester.Checked = Value;
        }
        public bool GetCanGetBack()
        {
            // Reads the same checkbox that GetIfWantToBeRecalled uses when the dialog was not
            // cancelled.
            return vCRester.Checked;
        }
        #endregion

        private void vNRound1_ValueChanged(object sender, EventArgs e)
        {
            VNumericUpDown vn = (VNumericUpDown)sender;
            // Any typed value is snapped to a power of ten chosen by Power10.FindPower10, so the
            // stored PositionVirgule is always a power of ten. The equality test stops the
            // reassignment from raising ValueChanged again once the value already matches.
            int exposant = Power10.FindPower10(vn.ValueDouble);
            // The snapped value is recomputed from the exponent each time, so the check below
            // compares against an exact power of ten.
            double valeur = Math.Pow(10, exposant);
            if (vn.ValueDouble != valeur)
            {
                vn.ValueDouble = valeur;
            }
        }

        private void vCType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the type to index 0 disables every step control; any other index restores
            // the chain from the current checkbox states.
            PositionEnable();
        }

        #region IBrowseRecordFormTemplateContainer Membres

        public void InitGetBack()
        {
            if (_EnCreation)
            {
                // Caption and tooltip are translated through LoadResources.LoadPack on each call.
                vCRester.Text = LoadResources.LoadPack.Translate("Rester en création");
                vToolTip.SetToolTip(vCRester, LoadResources.LoadPack.Translate("Ordonne au programme de revenir sur une page de création vierge après la validation de celle-ci"));
                vCRester.Visible = true;

            }
            else
            {
                // The same checkbox moves to the next selected row when editing, and to a blank
                // creation page when creating.
                vCRester.Text = LoadResources.LoadPack.Translate("Ligne suivante");
                vToolTip.SetToolTip(vCRester, LoadResources.LoadPack.Translate("Ordonne au programme de revenir sur une page de modification de la ligne sélectionnée suivante après la validation de celle-ci"));
                if (vCRester.Checked)
                { vCRester.Visible = true; }
                else
                { vCRester.Visible = false; }
            }
        }
        #endregion


        /// <summary>
        /// Always null for this form.
        /// </summary>
        public string[] No_Magasins { get { return null; } }
    }
}
