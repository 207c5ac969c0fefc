/*
 * Notice dialog shown after an inventory preparation has started; its one button only closes it.
 */
using System;
using System.Windows.Forms;

namespace Inventaires
{
    public partial class PreparationDemarree : ObnoTor.VForm
    {
        public PreparationDemarree()
        {
            InitializeComponent();
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
