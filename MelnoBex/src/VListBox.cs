/*
 * Defines a ListBox that turns on double buffering and painting wholly in WM_PAINT, with no other
 * behaviour; its InitializeComponent is empty.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using LoadResources;
using TemplateObjet;
using Parametre;

namespace MelnoBex
{
    public class VListBox : ListBox
    {
        public VListBox()
            : base()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }
    }
}
