/*
 * A modal dialog with two radio buttons that switch between a percentage entry and a fixed-amount
 * entry, enabling only the chosen input. OK checks the active value, asks for a Yes/No
 * confirmation when it is out of range, and closes with OK only if the value passes or is
 * confirmed. Cancel closes with Cancel.
 */
using ObnoTor;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;

namespace GestionVte.Solde
{
    /// <summary>
    /// Dialog choosing an automatic markdown either as a percentage (vP100) or as a fixed amount
    /// (vFixe); the caller reads EnFixe, P100 and Fixe after an OK result.
    /// </summary>
    internal sealed class SelectAuto : VForm
    {
        /// <summary>
        /// Owns fileSchema1, which is created with this container, so Dispose releases it along
        /// with the form.
        /// </summary>
        private IContainer components;
        private VButtonTemplate vOK;
        private VButtonTemplate vAnnuler;
        private VGroupBox vGroupBox1;
        /// <summary>
        /// Starts disabled because the percentage option is checked at start; it reads the "pvs"
        /// field of the "prix_solde" table through fileSchema1.
        /// </summary>
        private LienSGBDM.UIs.SchemaNumericUpDown vFixe;
        /// <summary>
        /// Takes two decimal places and has its Maximum set to 99 in InitializeComponent, so 99.00
        /// is the highest percentage that can be entered.
        /// </summary>
        private VNumericUpDown vP100;
        private VRadioButton vRadioButton2;
        private VRadioButton vRadioButton1;
        private LienSGBDM.UIs.FileSchema fileSchema1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets AcceptButton and CancelButton, so Enter runs vOK_Click and Escape closes the dialog
        /// with a Cancel result.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.vOK = new VButtonTemplate();
            this.vAnnuler = new VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vFixe = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.vP100 = new VNumericUpDown();
            this.vRadioButton2 = new MelnoBex.VRadioButton();
            this.vRadioButton1 = new MelnoBex.VRadioButton();
            this.vGroupBox1.SuspendLayout();
            base.SuspendLayout();
            this.vOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.vOK.ButtonTemplate = VButtonTemplateType.OK;
            this.vOK.DialogResult = DialogResult.OK;
            this.vOK.IconSize = 32;
            this.vOK.Image = null;
            this.vOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOK.ImageFromIconPack = "Ok";
            this.vOK.Location = new System.Drawing.Point(114, 98);
            this.vOK.MultiLineLabel = true;
            this.vOK.Name = "vOK";
            this.vOK.Size = new System.Drawing.Size(75, 23);
            this.vOK.TabIndex = 1;
            this.vOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOK, "Valide les modifications et ferme la fenêtre");
            this.vOK.UseVisualStyleBackColor = true;
            this.vOK.Click += new EventHandler(this.vOK_Click);
            this.vAnnuler.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.vAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(195, 98);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 2;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new EventHandler(this.vAnnuler_Click);
            this.vGroupBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vFixe);
            this.vGroupBox1.Controls.Add(this.vP100);
            this.vGroupBox1.Controls.Add(this.vRadioButton2);
            this.vGroupBox1.Controls.Add(this.vRadioButton1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(258, 80);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            this.vFixe.BackColor = System.Drawing.SystemColors.Window;
            this.vFixe.Champs = "pvs";
            this.vFixe.Enabled = false;
            this.vFixe.FileSchema = this.fileSchema1;
            this.vFixe.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vFixe.Location = new System.Drawing.Point(143, 46);
            this.vFixe.Name = "vFixe";
            this.vFixe.Size = new System.Drawing.Size(107, 21);
            this.vFixe.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vFixe, "");
            this.fileSchema1.Table = "prix_solde";
            this.vP100.BackColor = System.Drawing.SystemColors.Window;
            this.vP100.DecimalPlaces = 2;
            this.vP100.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vP100.Location = new System.Drawing.Point(143, 19);
            VNumericUpDown num = this.vP100;
            int[] bits = new int[4];
            bits[0] = 99;
            num.Maximum = new decimal(bits);
            this.vP100.Name = "vP100";
            this.vP100.Size = new System.Drawing.Size(107, 21);
            this.vP100.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vP100, "");
            this.vRadioButton2.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButton2.Location = new System.Drawing.Point(6, 46);
            this.vRadioButton2.Name = "vRadioButton2";
            this.vRadioButton2.Size = new System.Drawing.Size(96, 21);
            this.vRadioButton2.TabIndex = 3;
            this.vRadioButton2.Text = "En valeur fixe";
            this.vToolTip.SetToolTip(this.vRadioButton2, "");
            this.vRadioButton2.UseVisualStyleBackColor = true;
            this.vRadioButton2.CheckedChanged += new EventHandler(this.vRadioButton2_CheckedChanged);
            this.vRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButton1.Checked = true;
            this.vRadioButton1.Location = new System.Drawing.Point(6, 19);
            this.vRadioButton1.Name = "vRadioButton1";
            this.vRadioButton1.Size = new System.Drawing.Size(104, 21);
            this.vRadioButton1.TabIndex = 1;
            this.vRadioButton1.TabStop = true;
            this.vRadioButton1.Text = "En pourcentage";
            this.vToolTip.SetToolTip(this.vRadioButton1, "");
            this.vRadioButton1.UseVisualStyleBackColor = true;
            this.vRadioButton1.CheckedChanged += new EventHandler(this.vRadioButton1_CheckedChanged);
            base.AcceptButton = this.vOK;
            base.AutoScaleMode = AutoScaleMode.None;
            base.CancelButton = this.vAnnuler;
            base.ClientSize = new System.Drawing.Size(282, 133);
            base.Controls.Add(this.vGroupBox1);
            base.Controls.Add(this.vAnnuler);
            base.Controls.Add(this.vOK);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.Name = "SelectAuto";
            this.Text = "Paramétres de soldes ";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// True when the fixed-amount option is selected; P100 and Fixe return their values
        /// whatever the mode.
        /// </summary>
        public bool EnFixe
        {
            get
            {
                return this.vRadioButton2.Checked;
            }
        }

        public decimal P100
        {
            get
            {
                return this.vP100.Value;
            }
        }

        public decimal Fixe
        {
            get
            {
                return this.vFixe.Value;
            }
        }

        public SelectAuto()
        {
            this.InitializeComponent();
        }

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            // The designer already gives this button a Cancel result, and setting it here again
            // keeps the result even though Close is called directly.
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// For example, 3 % or 95 % asks for confirmation, while 50 % closes at once; in fixed
        /// mode, 0 or any negative amount asks, while 12.50 closes at once.
        /// </summary>
        private void vOK_Click(object sender, EventArgs e)
        {
            // The button has already put its OK result on the form; it is cleared so that a
            // refusal below leaves none.
            this.DialogResult = DialogResult.None;
            if (!this.EnFixe)
            {
                // Percentages under 5 or over 90 need a Yes to go through; the default button is
                // No.
                if (this.vP100.Value < new decimal(5) || this.vP100.Value > new decimal(90))
                {
                    if (MessageBox.Show(base.FindForm(), LoadResources.LoadPack.StringFormat("Le pourcentage de solde de {0} % est-il bien conforme a votre demande?", new object[]
                    {
                    this.vP100.Value
                    }), "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // Answering No leaves the dialog open and DialogResult unset, so the value
                        // can be edited.
                        return;
                    }
                }
            }
            else if (this.vFixe.Value <= new decimal(0))
            {
                // In fixed mode, zero or a negative amount needs a Yes, and any positive amount
                // passes without a prompt.
                if (MessageBox.Show(base.FindForm(), LoadResources.LoadPack.StringFormat("Le montant de solde de {0} est-il bien conforme a votre demande?", new object[]
                {
                this.vFixe.Value
                }), "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }
            // Reached when the value needs no confirmation or the user answered Yes.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Each radio button enables only its own input, so just the active mode's value can be
        /// edited.
        /// </summary>
        private void vRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.vP100.Enabled = this.vRadioButton1.Checked;
        }

        private void vRadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // The fixed input starts disabled, which matches vRadioButton2 being unchecked at
            // start.
            this.vFixe.Enabled = this.vRadioButton2.Checked;
        }
    }
}
