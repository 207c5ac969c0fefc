/*
 * Filter block for an edition: the user chooses all debits, a range of debit numbers or a range of
 * hours, and whether to print labels. The radio handlers enable only the inputs of the chosen
 * mode, read-only properties expose the values, and Check tests the chosen range before the caller
 * uses them.
 */
using System;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;

namespace Ventes.Statistiques
{
    public partial class BlockEditionModele : VUserControl
    {
        public Boolean FiltreH
        {
            get { return vRadioButton3.Checked; }
        }

        public Boolean EditLibelle
        {
            get { return vCheckBox1.Checked; }
            set { vCheckBox1.Checked = value; }
        }

        public Boolean FiltreD
        {
            get { return vRadioButton2.Checked; }
        }

        /// <summary>
        /// Returns the control value even while disabled, so callers should test FiltreD first.
        /// </summary>
        public Int64 DebitDeb
        {
            get { return vDebitDeb.Value; }
        }

        public Int64 DebitFin
        {
            get { return vDebitFin.Value; }
        }

        /// <summary>
        /// Only the time of day matters here; Check ignores the date part.
        /// </summary>
        public DateTime HeureDeb
        {
            get { return vTimeDeb.Value; }
        }

        public DateTime HeureFin
        {
            get { return vTimeFin.Value; }
        }
  
        public BlockEditionModele()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Action sur l'evenement CheckedChanged de vRadioButton2
        /// Droit ou non à utiliser les numero de debits
        /// </summary>
        private void vRadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the button is unchecked, which disables the range
            // inputs again.
            vDebitDeb.Enabled = vRadioButton2.Checked;
            vDebitFin.Enabled = vRadioButton2.Checked;
        }

        private void vRadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            vTimeFin.Enabled = vRadioButton3.Checked;
            vTimeDeb.Enabled = vRadioButton3.Checked;
        }

        /// <summary>
        /// Returns true when the input is invalid. With a debit range of 120 to 100 it returns true
        /// and marks vDebitDeb. Both tests run, so both controls can be marked at once.
        /// </summary>
        public Boolean Check()
        {
            Boolean Ret = false;
            if (vRadioButton2.Checked && (DebitDeb > DebitFin))
            {
                Ret = true;
                new VCtrlHotSpot(vDebitDeb, 150994947);
            }
            if (vRadioButton3.Checked)
            {
                DateTime Time1 = HeureDeb;

                // A range from 22:00 to 06:00 is rejected, and equal start and end times are
                // accepted.
                if (Time1.TimeOfDay > HeureFin.TimeOfDay)
                {
                    Ret = true;
                    new VCtrlHotSpot(vTimeDeb, 150994947);
                }
            }
            return Ret;
        }
    }
}
