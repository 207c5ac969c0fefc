using System;
using System.Windows.Forms;
using LoadResources;
using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;

namespace Mouvements.Utilitaires
{
    /// <summary>
    /// Calculator of the purchase-price coefficient of a receipt or transfer header (056 EnteteRec,
    /// EnteteTra; 042 InterfaceImportation): the supplier's prices are multiplied by the exchange
    /// rate, raised by the landed costs and lowered by the discount. The inputs are handed back by
    /// GetValues and given again by SetValues, so the next opening shows the last ones.
    /// </summary>
    public class CalCulCoef : VForm
    {
        private NumericUpDown _Taux;
        private NumericUpDown _Frais;
        private NumericUpDown _Remise;
        private VButtonTemplate vButtonOk;
        private VButtonTemplate vButtonAnnuler;

        public CalCulCoef()
        {
            Text = LoadPack.Translate("Calcul du coefficient sur prix d'achat");
            ClientSize = new System.Drawing.Size(300, 150);
            _Taux = Champ(LoadPack.Translate("Taux de change"), 10, 1m);
            _Frais = Champ(LoadPack.Translate("Frais d'approche (%)"), 40, 0m);
            _Remise = Champ(LoadPack.Translate("Remise (%)"), 70, 0m);

            vButtonOk = new VButtonTemplate();
            vButtonOk.ButtonTemplate = VButtonTemplateType.OK;
            vButtonOk.Location = new System.Drawing.Point(130, 110);
            vButtonOk.Size = new System.Drawing.Size(75, 25);
            vButtonOk.Text = LoadPack.Translate("OK");
            vButtonOk.Click += new EventHandler(vButtonOk_Click);
            vButtonAnnuler = new VButtonTemplate();
            vButtonAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            vButtonAnnuler.Location = new System.Drawing.Point(212, 110);
            vButtonAnnuler.Size = new System.Drawing.Size(75, 25);
            vButtonAnnuler.Text = LoadPack.Translate("Annuler");
            vButtonAnnuler.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(vButtonOk);
            Controls.Add(vButtonAnnuler);
            DialogResult = DialogResult.Cancel;
        }

        private NumericUpDown Champ(string Libelle, int Y, decimal Valeur)
        {
            VLabel label = new VLabel();
            label.Text = Libelle;
            label.Location = new System.Drawing.Point(10, Y + 3);
            label.Size = new System.Drawing.Size(150, 20);
            NumericUpDown num = new NumericUpDown();
            num.DecimalPlaces = 4;
            num.Maximum = 100000;
            num.Value = Valeur;
            num.Location = new System.Drawing.Point(170, Y);
            num.Size = new System.Drawing.Size(117, 20);
            Controls.Add(label);
            Controls.Add(num);
            return num;
        }

        /// <summary>
        /// The coefficient of the inputs: rate x (1 + costs %) x (1 - discount %), to 4 decimals.
        /// </summary>
        public decimal Coef
        {
            get { return Math.Round(_Taux.Value * (1 + _Frais.Value / 100m) * (1 - _Remise.Value / 100m), 4); }
        }

        /// <summary>
        /// Shows the inputs of a previous calculation (rate, costs, discount); null keeps the defaults.
        /// </summary>
        public void SetValues(decimal[] Values)
        {
            if (Values == null || Values.Length < 3) return;
            _Taux.Value = Values[0];
            _Frais.Value = Values[1];
            _Remise.Value = Values[2];
        }

        /// <summary>
        /// The inputs of this calculation; Tag is set to the number of inputs.
        /// </summary>
        public decimal[] GetValues(ref int Tag)
        {
            Tag = 3;
            return new decimal[] { _Taux.Value, _Frais.Value, _Remise.Value };
        }

        private void vButtonOk_Click(object sender, EventArgs e)
        {
            if (Coef <= 0)
            {
                new VCtrlHotSpot(_Taux, 150994946);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
