using System;
using System.Globalization;

namespace Ventes
{
    /// <summary>
    /// Edit box of the item grid's discount percentage (OVentes adds it to ListDetvte's
    /// ControlSaisies beside EditBoxQte): a decimal shown with two decimals, or the abandon
    /// keyword, as EditBoxReg does for amounts.
    /// </summary>
    public class EditBoxP100 : EditBoxVte
    {
        private object _Donnee = 0m;

        public override object Donnee
        {
            get { return _Donnee; }
            set
            {
                decimal P100;
                if (decimal.TryParse(Convert.ToString(value).Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), NumberStyles.Number, NumberFormatInfo.CurrentInfo, out P100))
                {
                    _Donnee = P100;
                    _Edit.Text = string.Format("{0:n2}", P100);
                }
                else
                {
                    _Donnee = value;
                    _Edit.Text = Convert.ToString(value);
                }
            }
        }

        public override bool OnValidating()
        {
            string valeur = _Edit.Text.Trim();
            decimal P100;
            if (decimal.TryParse(valeur.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), NumberStyles.Number, NumberFormatInfo.CurrentInfo, out P100))
            {
                _Donnee = P100;
                return true;
            }
            if (valeur.ToUpper() == OVentes.Abandon)
            {
                _Donnee = valeur;
                return true;
            }
            Donnee = _Donnee;
            return false;
        }

        public override void Defaut()
        {
            Donnee = 0m;
        }
    }
}
