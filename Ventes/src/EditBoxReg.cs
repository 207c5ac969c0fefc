/*
 * An edit box that holds a decimal amount. Text is normalised to the current culture's separators,
 * parsed, and shown with the user's configured number of decimals, while a non-numeric value is
 * kept as given. Validation reparses the typed text and accepts the abandon keyword; any other
 * unparsable text is replaced by the last accepted value.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using TemplateObjet.API;
using Listes;
using RenraLix;
using Browse;

namespace Ventes
{
	public class EditBoxReg : EditBoxVte
	{
		/// <summary>
		/// Holds a decimal after a successful parse, or else the raw value or the abandon text; it
		/// starts as the integer 0.
		/// </summary>
		private object _Donnee = 0;

		public override object Donnee {
            get {
                return _Donnee;
            }
            set {

                string Donnee = value.ToString();

                // The dot is mapped to the culture's decimal separator unless that separator is
                // already there (as in "1.234,50"), so "1234.50" and "1234,50" give the same
                // value; group separators are then dropped so that "1 234,50" parses.
                if (Donnee.IndexOf(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator) < 0)
                    Donnee = Donnee.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
                Donnee = Donnee.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, "").Trim();

                if (FormatString.IsNumeric(Donnee)) {
                    _Donnee = Convert.ToDecimal(Donnee, NumberFormatInfo.CurrentInfo);
                    // With TailleDecimal 2 under en-US, 1234.5 is shown as "1,234.50".
                    _Edit.Text = String.Format("{0:n" + Parametre.CurrentUser.Params.Comportement.TailleDecimal
            + "}", _Donnee);
                } else {
                    _Donnee = value;
                    _Edit.Text = _Donnee.ToString();
                }
            }
        }

		public override bool OnValidating()
		{
            string Donnee = _Edit.Text.Trim();
            
            try
            {
                // This is the same normalisation as the setter; text that still fails to parse
                // throws into the catch.
                if (Donnee.IndexOf(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator) < 0)
                    Donnee = Donnee.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
                Donnee = Donnee.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, "").Trim();
                this._Donnee = Convert.ToDecimal(Donnee, NumberFormatInfo.CurrentInfo);
				return true;
			}
			catch
            {
                // The abandon keyword is matched case-insensitively and is stored as a string, not
                // a decimal.
                if (Donnee.ToUpper() == OVentes.Abandon)
                {
                    _Donnee = Donnee;
                    return true;
                }

                // Going through the setter rewrites the box with the last accepted value, so the
                // bad text is discarded.
                this.Donnee = this._Donnee;
            }

			return false;
		}

        public override void Defaut()
        {
            // Going through the setter stores decimal zero and shows it with the configured
            // decimals.
            this.Donnee = 0d;
        }
	}
}
