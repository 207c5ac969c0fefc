/*
 * Asks for the kind of deposit and its percentage. Both OK and Cancel set DialogResult before
 * closing, and the caller reads Acompte and P100 afterwards. The radio pair starts on Acompte, and
 * the percentage starts at 30.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using MelnoBex;
using MelnoBex.Templates;

namespace Ventes
{
    /// <summary>
    /// Deposit on a customer order or reservation attached to the debit (key F5, OVentes): an
    /// advance payment (Acompte, the AC payment) or a down payment (arrhes, the AR payment), as a
    /// percentage of the order's total (P100); OVentes enters the amount on DialogResult OK.
    /// </summary>
    public class GenerationAcompteResevation : ObnoTor.VForm
    {
        private VRadioButton vAcompte;
        private VRadioButton vArrhes;
        private VLabel vLabelP100;
        private NumericUpDown vP100;
        private VButtonTemplate vOk;
        private VButtonTemplate vAnnuler;

        public GenerationAcompteResevation()
        {
            InitializeComponent();
        }

        /// <summary>True for an advance payment (acompte), false for a down payment (arrhes).</summary>
        public bool Acompte
        {
            get { return vAcompte.Checked; }
        }

        /// <summary>Percentage of the order's total taken as the deposit.</summary>
        public decimal P100
        {
            // vP100 limits the value to 0–100 with two decimals. For example, 30 means 30% of the
            // order's total.
            get { return vP100.Value; }
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller of ShowDialog gets OK. Cancel sets it
            // explicitly the same way.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.vAcompte = new VRadioButton();
            this.vArrhes = new VRadioButton();
            this.vLabelP100 = new VLabel();
            this.vP100 = new NumericUpDown();
            this.vOk = new VButtonTemplate();
            this.vAnnuler = new VButtonTemplate();
            ((System.ComponentModel.ISupportInitialize)(this.vP100)).BeginInit();
            this.SuspendLayout();
            this.vAcompte.Location = new Point(12, 10);
            this.vAcompte.Name = "vAcompte";
            this.vAcompte.Size = new Size(120, 20);
            this.vAcompte.Text = LoadPack.Translate("Acompte");
            this.vAcompte.Checked = true;
            this.vArrhes.Location = new Point(140, 10);
            this.vArrhes.Name = "vArrhes";
            this.vArrhes.Size = new Size(120, 20);
            this.vArrhes.Text = LoadPack.Translate("Arrhes");
            this.vLabelP100.Location = new Point(12, 42);
            this.vLabelP100.Size = new Size(120, 20);
            this.vLabelP100.Text = LoadPack.Translate("Pourcentage");
            this.vP100.DecimalPlaces = 2;
            this.vP100.Location = new Point(140, 40);
            this.vP100.Maximum = 100;
            this.vP100.Name = "vP100";
            this.vP100.Size = new Size(80, 20);
            this.vP100.Value = 30;
            this.vOk.ButtonTemplate = VButtonTemplateType.OK;
            this.vOk.Location = new Point(80, 76);
            this.vOk.Name = "vOk";
            this.vOk.Size = new Size(90, 28);
            this.vOk.Click += new EventHandler(this.vOk_Click);
            this.vAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vAnnuler.Location = new Point(178, 76);
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new Size(90, 28);
            this.vAnnuler.Click += new EventHandler(this.vAnnuler_Click);
            this.ClientSize = new Size(276, 112);
            this.Controls.Add(this.vAcompte);
            this.Controls.Add(this.vArrhes);
            this.Controls.Add(this.vLabelP100);
            this.Controls.Add(this.vP100);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Name = "GenerationAcompteResevation";
            this.Text = "Acompte sur la commande";
            ((System.ComponentModel.ISupportInitialize)(this.vP100)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
