using System;

namespace Ventes
{
    /// <summary>
    /// Edit box of the item grid's seller column (OVentes adds it to ListDetvte's
    /// ControlSaisies): the seller's code as typed, trimmed; empty by default.
    /// </summary>
    public class EditBoxVendeur : EditBoxVte
    {
        private object _Donnee = "";

        public override object Donnee
        {
            get { return _Donnee; }
            set
            {
                _Donnee = value ?? "";
                _Edit.Text = Convert.ToString(_Donnee);
            }
        }

        public override bool OnValidating()
        {
            _Donnee = _Edit.Text.Trim();
            return true;
        }

        public override void Defaut()
        {
            Donnee = "";
        }
    }
}
