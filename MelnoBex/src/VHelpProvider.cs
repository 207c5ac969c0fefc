/*
 * Wraps the standard HelpProvider with no added behaviour; its InitializeComponent is empty.
 */
using System.Windows.Forms;
using MelnoBex.Designers;
using System.ComponentModel.Design;
using System.Drawing.Design;
using LoadResources;
using Parametre;

namespace MelnoBex
{
    public class VHelpProvider : HelpProvider
    {
        public VHelpProvider()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
 
        }
    }
}
