using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Listes.DragDroppers
{
    /// <summary>
    /// Deux boutons (monter / descendre) placés à côté d'une liste : déplacent la ligne
    /// sélectionnée de la liste d'une position, comme le ferait un drag and drop dans la liste
    /// (ListDragDropper). EvAvantSwap est levé avant l'insertion, avec l'index de destination
    /// calculé après le retrait de la ligne.
    /// </summary>
    public class BoutonSwap : UserControl
    {
        private Button _Monter;
        private Button _Descendre;
        private BListView _Liste;

        [Description("Liste dont les lignes sont déplacées"), Category("Comportement"), Browsable(true)]
        public BListView Liste
        {
            get { return _Liste; }
            set { _Liste = value; }
        }

        [Category("Event rensaren"), Browsable(true),
        Description("Evenement généré avant les swaps")]
        public event EventHandler<SwapEventArgs> EvAvantSwap;

        public BoutonSwap()
        {
            _Monter = new Button();
            _Descendre = new Button();
            _Monter.Text = "▲";
            _Descendre.Text = "▼";
            _Monter.FlatStyle = FlatStyle.Flat;
            _Descendre.FlatStyle = FlatStyle.Flat;
            _Monter.Click += new EventHandler(_Monter_Click);
            _Descendre.Click += new EventHandler(_Descendre_Click);
            this.Controls.Add(_Monter);
            this.Controls.Add(_Descendre);
            this.Size = new Size(20, 48);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            int h = this.Height / 2;
            _Monter.Bounds = new Rectangle(0, 0, this.Width, h);
            _Descendre.Bounds = new Rectangle(0, h, this.Width, this.Height - h);
        }

        private void _Monter_Click(object sender, EventArgs e)
        {
            Deplacer(-1);
        }

        private void _Descendre_Click(object sender, EventArgs e)
        {
            Deplacer(1);
        }

        /// <summary>
        /// Déplace la ligne sélectionnée de Sens positions (-1 monte, +1 descend).
        /// </summary>
        public void Deplacer(int Sens)
        {
            if (_Liste == null || !_Liste.SelectValide())
                return;
            int idx = _Liste.Selected;
            int idDrop = idx + Sens;
            if (idDrop < 0 || idDrop >= _Liste.Items.Count)
                return;

            BListViewItem itemP = _Liste.Items[idx];
            _Liste.Items.Remove(itemP);

            if (EvAvantSwap != null)
                EvAvantSwap(this, new SwapEventArgs(itemP, idDrop));

            _Liste.Items.Insert(idDrop, itemP);
            _Liste.Selected = idDrop;
            _Liste.Invalidate();
        }
    }
}
