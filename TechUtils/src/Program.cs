/*
 * Starts the Windows Forms application with visual styles enabled and runs MainForm as the main
 * window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace TechUtils
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
