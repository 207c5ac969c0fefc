/*
 * A date field that only counts when its checkbox is ticked. Ticking enables the inner date field,
 * focuses it and calls its SelectToCorrect; unticking disables it again. Date and TextFromDate
 * read the inner field even when unticked, so IsUsed is what tells whether the date applies.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObnoTor
{
    public partial class AvDateNull : MelnoBex.VUserControl
    {
        public bool IsUsed
        {
            get { return vCheckBoxNullOrNot.Checked; }
            // Setting IsUsed goes through the checkbox, so the CheckedChanged handler below
            // enables or disables the date field just as a click would.
            set { vCheckBoxNullOrNot.Checked=value; }
        }
        [Category("Données"), Browsable(false)
            , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
            ,Description("Retourne ou définit la date")]
        public DateTime Date
        {
            get { return avDate1.Date; }
            set { avDate1.Date = value; }
        }
        public string TextFromDate
        {
            get { return avDate1.TextFromDate; }
        }
        public AvDateNull()
        {
            InitializeComponent();
        }

        private void vCheckBoxNullOrNot_CheckedChanged(object sender, EventArgs e)
        {
            if (vCheckBoxNullOrNot.Checked)
            {
                avDate1.Enabled = true;
                avDate1.Focus();
                avDate1.SelectToCorrect();
            }
            else
            {
                avDate1.Enabled = false;
            }
        }
    }
}
