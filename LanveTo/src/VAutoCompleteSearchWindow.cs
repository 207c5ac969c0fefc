/*
 * A fixed-size pop-up form with a single BListView that fills its client area and has one untitled
 * column. The list is public, so its items are read and written through the field, and the form
 * adds no behavior of its own. With no control box, icon, title or taskbar entry, only a thin
 * frame is left around the list.
 */
using System.Drawing;
using System.Windows.Forms;
using Listes;

namespace LanveTo
{
    /// <summary>
    /// Fenêtre surgissante sans bordure de VAutoCompleteSearch : la liste des résultats trouvés.
    /// </summary>
    public class VAutoCompleteSearchWindow : Form
    {
        public BListView bListView;
        private BColumnHeader bColumnHeader1;

        public VAutoCompleteSearchWindow()
        {
            this.bListView = new BListView();
            this.bColumnHeader1 = new BColumnHeader();
            this.SuspendLayout();
            this.bColumnHeader1.Text = "";
            // The column takes 240 of the 250-pixel client width.
            this.bColumnHeader1.Width = 240;
            this.bColumnHeader1.ListView = this.bListView;
            this.bListView.Columns.AddRange(new BColumnHeader[] { this.bColumnHeader1 });
            this.bListView.Dock = DockStyle.Fill;
            this.bListView.Name = "bListView";
            this.ClientSize = new Size(250, 200);
            this.Controls.Add(this.bListView);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VAutoCompleteSearchWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}
