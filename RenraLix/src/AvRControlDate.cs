/*
 * Puts an AvDate inside a grid input cell and exposes it through the ControlSaisie members. Donnee
 * reads and writes the DateTime, and Font and BackColor are passed straight to the inner control.
 * Any DataChanged from the AvDate first brings the column into view and then raises this control's
 * own DataChanged. The selection members always report 0 and ignore assignments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using MelnoBex;
using ObnoTor;

namespace RenraLix
{
    /// <summary>
    /// Etend ControlSaisie avec un AvDate : saisie d'une date dans une cellule de liste (014
    /// GestionVteBis BrowseReservation : date de livraison prévue d'une ligne ; 064 iCatalog).
    /// Une cellule vide ou qui n'est pas une date donne la date vide (DateTime.MinValue).
    /// </summary>
    public class AvRControlDate : ControlSaisie, IHotModifiableCtrl
    {
        private AvDate _AvDate;

        public AvRControlDate()
            : base()
        {
            _AvDate = new AvDate();
            this.Name = "EditBoxSaisie";
            Controls.Add(_AvDate);
            _AvDate.BringToFront();
            // The control is sized once at creation and again on every Resize, so the date field
            // always covers the whole cell.
            _AvDate.SetBounds(0, 0, Width, Height);
            this.Resize += delegate { _AvDate.SetBounds(0, 0, Width, Height); };
            _AvDate.DataChanged += delegate
            {
                EnsureVisibleColumn();
                OnDataChanged();
            };
        }

        public override Font Font
        {
            get { return _AvDate.Font; }
            set { _AvDate.Font = value; }
        }

        public override Color BackColor
        {
            get { return _AvDate.BackColor; }
            set { _AvDate.BackColor = value; }
        }

        public override object Donnee
        {
            get { return _AvDate.Date; }
            // Any value that is not a boxed DateTime, including null or a string, becomes
            // DateTime.MinValue.
            set { _AvDate.Date = value is DateTime ? (DateTime)value : DateTime.MinValue; }
        }

        public override int SelectionStart
        {
            get { return 0; }
            set { }
        }

        public override int SelectionLength
        {
            get { return 0; }
            set { }
        }

        public override int TextLength
        {
            // The text length follows the AvDate's TextFromDate, and a null text counts as 0.
            get { return _AvDate.TextFromDate == null ? 0 : _AvDate.TextFromDate.Length; }
        }

        public override void SelectAll()
        {
        }

        /// <summary>
        /// Uses the same adjustment as the combo-box cell: 2 pixels wider on each side and 1 pixel
        /// shorter at the top and bottom.
        /// </summary>
        public override Rectangle DefBounds(Rectangle rectangle)
        {
            rectangle.Height -= 2;
            rectangle.Y += 1;
            rectangle.X -= 2;
            rectangle.Width += 4;
            return rectangle;
        }

        #region IHotModifiableCtrl Membres

        public event EventHandler DataChanged;

        public void SelectToCorrect()
        {
        }

        public void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
