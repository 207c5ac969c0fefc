/*
 * StatusBar subclass that turns on AllPaintingInWmPaint and OptimizedDoubleBuffer; its
 * InitializeComponent does nothing.
 */
using System.Windows.Forms;

namespace MelnoBex
{
    public class VStatusBar : StatusBar
    {
        public VStatusBar() 
        {
            //Permet d'améliorer les performances graphiques
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

    }
}
