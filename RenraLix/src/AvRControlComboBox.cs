/*
 * Puts a drop-down-only VComboBox inside a grid input cell and passes its font, colour, selection
 * and change events through the ControlSaisie members that the grid reads. The caller fills the
 * list with Clear and Add. Donnee then picks among the items already in the list, so the items
 * have to be added before Donnee is set. On each selection change, EnsureVisibleColumn runs first
 * and DataChanged is raised after it, so a listener reads the new value with the column already in
 * view.
 */
using System;
using System.Windows.Forms;

namespace RenraLix
{
    /// <summary>
    /// ControlSaisie pour les grilles de saisie : une liste dont l'appelant fournit les éléments
    /// (Clear, Add), par exemple des ComboBoxFormatter. Comme AvRControlComboBoxEnum, la donnée
    /// échangée avec la grille est un tableau d'un élément : l'élément choisi lui-même.
    /// Written for 070 Parametrage (TokenPlanner's service column).
    /// </summary>
    public class AvRControlComboBox : Listes.ControlSaisie, MelnoBex.IHotModifiableCtrl
    {
        /// <summary>
        /// This is the only child control. The constructor creates it, and every Resize stretches
        /// it to fill the cell.
        /// </summary>
        private MelnoBex.VComboBox _ComboBox;

        public override System.Drawing.Font Font
        {
            get { return _ComboBox.Font; }
            set { _ComboBox.Font = value; }
        }

        public override System.Drawing.Color BackColor
        {
            get { return _ComboBox.BackColor; }
            set { _ComboBox.BackColor = value; }
        }

        public override object Donnee
        {
            // Returns the selected item wrapped in a one-element array. With no selection, the
            // array holds a single null; it is never empty.
            get { return new object[] { _ComboBox.SelectedItem }; }
            // Casts to object[] and reads element 0, so the grid has to pass an array with at
            // least one element.
            set { _ComboBox.SelectedItem = ((object[])value)[0]; }
        }

        public override int SelectionStart { get { return _ComboBox.SelectionStart; } set { } }

        public override int SelectionLength { get { return _ComboBox.SelectionLength; } set { } }

        /// <summary>
        /// Uses the length of the selected item's ToString, which for a ComboBoxFormatter is its
        /// Label. Returns 0 when nothing is selected.
        /// </summary>
        public override int TextLength
        {
            get { return _ComboBox.SelectedItem == null ? 0 : _ComboBox.SelectedItem.ToString().Length; }
        }

        public AvRControlComboBox()
        {
            _ComboBox = new MelnoBex.VComboBox();
            _ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Name = "ComboBoxSaisie";
            this.Controls.Add(_ComboBox);
            _ComboBox.BringToFront();
            TailleMin = 23;
            this.Resize += new EventHandler(delegate (object sender, EventArgs e) { _ComboBox.SetBounds(0, 0, Width, Height); });
            _ComboBox.SelectedIndexChanged += new EventHandler(delegate (object sender, EventArgs e)
            {
                EnsureVisibleColumn();
                OnDataChanged();
            });
        }

        /// <summary>
        /// Vide la liste.
        /// </summary>
        public void Clear()
        {
            _ComboBox.Items.Clear();
        }

        /// <summary>
        /// Ajoute un élément à la liste.
        /// </summary>
        public void Add(object Item)
        {
            _ComboBox.Items.Add(Item);
        }

        public override void SelectAll()
        {
        }

        /// <summary>
        /// Widens the cell rectangle by 2 pixels on each side and trims 1 pixel from the top and
        /// bottom. For example, a cell at (10, 20) sized 100 by 22 gives (8, 21) sized 104 by 20.
        /// </summary>
        public override System.Drawing.Rectangle DefBounds(System.Drawing.Rectangle rectangle)
        {
            rectangle.Height -= 2;
            rectangle.Y += 1;
            rectangle.X -= 2;
            rectangle.Width += 4;
            return rectangle;
        }

        public override void SelectEdit(Listes.BColumnHeader Column, int Ligne)
        {
        }

        /// <summary>
        /// The private backing event lets OnDataChanged raise it. With no subscriber, the
        /// null-conditional call does nothing.
        /// </summary>
        private event System.EventHandler _DataChanged;
        public event System.EventHandler DataChanged
        {
            add { _DataChanged += value; }
            remove { _DataChanged -= value; }
        }

        public void SelectToCorrect()
        {
        }

        public void OnDataChanged()
        {
            _DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
