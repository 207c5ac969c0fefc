/*
 * A quantity edit box that holds either an integer shown with group separators or the abandon
 * keyword from OVentes. Typing that is neither is reverted to the last accepted value.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ObnoTor;

namespace Ventes
{
    public class EditBoxQte : EditBoxVte
    {
        object _Donnee = 0;

        public override object Donnee
        {
            get
            {
                return (_Donnee);
            }
            set
            {
                // Numeric input is stored as int and shown with thousands grouping and no
                // decimals; for example, 1234 shows as 1,234 under an English culture. Anything
                // else is stored and shown as is.
                if (TemplateObjet.API.FormatString.IsNumeric(value.ToString()))
                {
                    _Donnee = Convert.ToInt32(value);
                    _Edit.Text = string.Format("{0:n0}", _Donnee);
                }
                else
                {
                    _Donnee = value;
                    _Edit.Text = _Donnee.ToString();
                }
            }
        }

        public override bool OnValidating()
        {
            string valeur = this._Edit.Text.Trim();
            try
            {
                _Donnee = int.Parse(valeur, NumberStyles.Integer | NumberStyles.AllowThousands);
                return true;
            }
            catch
            {
                // Text that fails to parse is accepted only if its uppercase form equals
                // OVentes.Abandon. Otherwise the setter rewrites the box from the previous value
                // and validation fails.
                if (valeur.ToUpper() == OVentes.Abandon)
                {
                    _Donnee = valeur;
                    return true;
                }
                else
                {
                    Donnee = _Donnee;
                }
            }
            return (false);
        }

        public override void Defaut()
        {
            Donnee = 0;
        }

    }
}
