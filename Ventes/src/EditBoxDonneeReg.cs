/*
 * Edits one payment value whose meaning comes from a ComportementReglement flag kept beside it: a
 * date, an amount in a currency, a discount percentage, a cash-desk reason, or a code or number.
 * The two-slot _Donnee array holds the value and the flag, and every member reads the flag to pick
 * the same kind of case. Setting Donnee formats the value into the text box through PTDonneeReg,
 * and OnValidating parses the text back into slot 0. Defaut resets slot 0 to an empty value for
 * its kind. Enter and Leave show and hide a translated prompt that matches the kind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;

using Listes;
using TelleLio;
using GestionVte;
using RepCommon;
using RepClient;
using TemplateObjet;
using API = TemplateObjet.API;

namespace Ventes
{
    // -------------------------------------------------------------------------
    public class EditBoxDonneeReg : EditBoxVte
    {

        #region Constructeur

        /// <summary>
        /// Starts as a cash-desk reason with an empty value. Enter, OnValidating and Defaut all
        /// cast _Donnee[1] to the enum, so this gives them a flag to read before Donnee is first
        /// set.
        /// </summary>
        public EditBoxDonneeReg()
        {
            this._Edit.Enter += new EventHandler(_Edit_Enter);
            this._Edit.Leave += new EventHandler(_Edit_Leave);
            _Donnee[1] = ComportementReglement.LibelleCaisse;
            _Donnee[0] = "";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        private MelnoBex.VTooltip _ToolTip = new MelnoBex.VTooltip();
        /// <summary>
        /// Slot 0 holds the value and slot 1 holds the ComportementReglement flag. The Donnee
        /// setter replaces this reference with the caller's array, so values that OnValidating and
        /// Defaut write to slot 0 also show up in that array.
        /// </summary>
        object[] _Donnee = new object[2];
        // ----------------------------------------------------------------------------------------

        // ----------------------------------------------------------------------------------------
        private void _Edit_Leave(object sender, EventArgs e)
        {
            Form F = this._Edit.FindForm();

            // The prompt was shown relative to the form, so it is hidden on that same form.
            this._ToolTip.Hide(F);
        }
        // ----------------------------------------------------------------------------------------

        // ----------------------------------------------------------------------------------------
        private void _Edit_Enter(object sender, EventArgs e)
        {
            Form F = this._Edit.FindForm();

            // The edit's Location is relative to its parent, so it is mapped to screen and then to
            // form-client coordinates. This puts the prompt at the box's top-left corner on the
            // form.
            Point p = this._Edit.Parent.PointToScreen(this._Edit.Location);
            p = F.PointToClient(p);

            // Stays empty for the kinds not tested below, such as TextBoxLibre or NoGiftBons, so
            // those kinds get an empty prompt.
            string M = "";

            // The Date test needs all Date bits set, while Devise matches on any of its bits. Date
            // is tested first, so a flag that carries both is treated as a date.
            ComportementReglement C = (ComportementReglement)_Donnee[1];

            if ((C & ComportementReglement.Date) == ComportementReglement.Date)
                M = LoadResources.LoadPack.Translate("Entrer la date de remise en banque");
            else if ((C & ComportementReglement.Devise) != 0)
                M = LoadResources.LoadPack.Translate("Entrer le montant du réglement dans la devise");
            else if ((C & ComportementReglement.AnyTextBox) == ComportementReglement.RemiseSurCaisse)
                M = LoadResources.LoadPack.Translate("Entrer le pourcentage de remise");
            else if ((C & ComportementReglement.AnyTextBox) == ComportementReglement.LibelleCaisse)
                M = LoadResources.LoadPack.Translate("Entrer le motif des frais de caisse");
            else if ((C & ComportementReglement.AnyTextBox) == ComportementReglement.CodeBarreCarteFidelite)
                M = LoadResources.LoadPack.Translate("Entrer le codes barres de la carte à recharger");

            // The largest duration is passed, so the prompt stays up until the Leave handler hides
            // it.
            this._ToolTip.Show(M, F, p, Int32.MaxValue);
        }
        // ----------------------------------------------------------------------------------------

        #region Donnee

        public override object Donnee
        {
            get
            {
                return _Donnee;
            }
            set
            {
                _Donnee = (object[])value;
                // The text is refreshed as soon as a new value arrives, so the box always shows
                // slot 0 in the format for its kind.
                this._Edit.Text = PTDonneeReg(Parametre.CurrentUser.Params, _Donnee);
            }

        }

        #endregion

        #region OnValidating

        /// <summary>
        /// Returns true once the text has been parsed into _Donnee[0]. Returns false when the kind
        /// matches no branch, or when parsing throws and the text is not the abandon word. The
        /// branch order matches PTDonneeReg's, so a stored value shows back in the same form.
        /// </summary>
        public override bool OnValidating()
        {
            string t = this._Edit.Text.Trim();

            try
            {
                // This cast sits inside the try, so a missing or wrong flag falls into the catch
                // instead of escaping.
                ComportementReglement c = (ComportementReglement)_Donnee[1];

                if ((c & ComportementReglement.Date) == ComportementReglement.Date)
                {
                    _Donnee[0] = API.FormatDate.GetDate(t);
                    return true;
                }
                // ----------------------------------------------------------------------------------------
                // SUPPORT DE LA DEVISE
                else if ((c & ComportementReglement.Devise) != 0)
                {
                    // A typed "." is turned into the current culture's decimal separator unless
                    // that separator is already there (as in the shown "1.234,50"), then group
                    // separators are stripped, so "1 234.5" and "12.5" keep their decimals under a
                    // culture whose decimal mark is a comma, even one grouping with a ".".
                    if (t.IndexOf(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator) < 0)
                        t = t.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
                    t = t.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, "").Trim();
                    // Empty or non-numeric text makes Convert.ToDecimal throw. The catch then
                    // restores the previous display.
                    _Donnee[0] = Convert.ToDecimal(t, NumberFormatInfo.CurrentInfo);
                    return true;
                }
                // ----------------------------------------------------------------------------------------

                // ----------------------------------------------------------------------------------------
                // REMISE GLOBALE
                else if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.RemiseSurCaisse)
                {
                    if (t.IndexOf(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator) < 0)
                        t = t.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
                    t = t.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, "").Trim();
                    // The percent sign is dropped and the text trimmed, so a typed "15 %" becomes
                    // "15".
                    t = t.Replace('%', ' ').Trim();
                    // Stored as a fraction: 15 is divided by 100 and becomes 0.15m, which
                    // PTDonneeReg shows again as 15 percent.
                    _Donnee[0] = (Convert.ToDecimal(t, NumberFormatInfo.CurrentInfo)) / 100;
                    return true;
                }
                else if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.LibelleCaisse)
                {
                    // The reason is kept as typed, with only the outer spaces trimmed.
                    _Donnee[0] = t;
                    return true;
                }
                else if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.CodeBarreCarteFidelite ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.CodeBarreGiftBons ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.IdentifiantCarteFidelite ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoChequeCadeau ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoFideliteDefini ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoGiftBons ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.TextBoxLibre)
                {
                    // These seven kinds are listed again in PTDonneeReg, and with LibelleCaisse
                    // added in Defaut. A new code kind has to be added to all three lists.
                    _Donnee[0] = API.FormatString.SuppressionEspace(t);
                    return true;
                }
                // ----------------------------------------------------------------------------------------
            }
            catch
            {
                //ABANDON
                if (t.ToUpper() == OVentes.Abandon)
                {
                    // The abandon word is accepted whatever the kind. It is compared in upper case
                    // but stored as typed.
                    _Donnee[0] = t;
                    return true;
                }

                // Assigning the same array back runs the setter again. This puts the last good
                // value back in the text and throws away the bad input.
                Donnee = _Donnee;
            }
            return false;
        }

        #endregion

        #region PTDonneeReg

        /// <summary>
        /// Turns a value/flag pair into display text, testing the kinds in the same order as
        /// OnValidating. A flag that matches none of the kinds gives an empty string.
        /// </summary>
        public static string PTDonneeReg(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] Reader)
        {
            object donnee = Reader[0];
            ComportementReglement c = (ComportementReglement)Reader[1];

            // ----------------------------------------------------------------------------------------
            // TYPE DE REGLEMENT : DATE
            if ((c & ComportementReglement.Date) == ComportementReglement.Date)
            {
                return Listes.BListView.ReturnDate(donnee);
            }
            // ----------------------------------------------------------------------------------------

            // ----------------------------------------------------------------------------------------
            // SAISIE EN ARGENT DE LA DEVISE
            else if ((c & ComportementReglement.Devise) > 0)
            {
                return Listes.BListView.ReturnDouble0(donnee);
            }
            // ----------------------------------------------------------------------------------------

            // ----------------------------------------------------------------------------------------
            // REMISE GLOBALE
            else if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.RemiseSurCaisse)
            {
                // The percent format multiplies by 100 and uses the current culture's pattern. For
                // example, 0.15 shows as 15 percent with two decimals.
                return string.Format("{0:p}", donnee);
            }
            else if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.LibelleCaisse)
            {
                return donnee.ToString();
            }
            // ----------------------------------------------------------------------------------------

            // ----------------------------------------------------------------------------------------
            // MODES DE REGLEMENT SAISIS EN TEXTE LIBRE OU PAR CODE
            else if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.CodeBarreCarteFidelite ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.CodeBarreGiftBons ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.IdentifiantCarteFidelite ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoChequeCadeau ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoFideliteDefini ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoGiftBons ||
                         (c & ComportementReglement.AnyTextBox) == ComportementReglement.TextBoxLibre)
            {
                return API.FormatString.FormatageCodeBarre(donnee.ToString());
            }
            // ----------------------------------------------------------------------------------------

            return "";
        }

        #endregion
        
        #region Defaut

        /// <summary>
        /// Resets only slot 0 and leaves the text as it is. The tests are separate ifs rather than
        /// else-ifs, so when more than one matches, the last one assigned wins. A flag with both
        /// Date and Devise bits ends up with 0.
        /// </summary>
        public override void Defaut()
        {
            ComportementReglement c = (ComportementReglement)_Donnee[1];

            if ((c & ComportementReglement.Date) == ComportementReglement.Date)
            {
                // DateTime.MinValue stands for a date that has not been entered yet.
                _Donnee[0] = DateTime.MinValue;
            }

            if ((c & ComportementReglement.Devise) != 0)
            {
                // A boxed int zero, not the decimal that OnValidating stores for this kind.
                _Donnee[0] = 0;
            }

            if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.RemiseSurCaisse)
            {
                // A boxed int 1, which the percent format shows as 100 percent.
                _Donnee[0] = 1;
            }

            if ((c & ComportementReglement.AnyTextBox) == ComportementReglement.LibelleCaisse ||
                (c & ComportementReglement.AnyTextBox) == ComportementReglement.TextBoxLibre ||
                (c & ComportementReglement.AnyTextBox) == ComportementReglement.IdentifiantCarteFidelite ||
                (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoFideliteDefini ||
                (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoChequeCadeau ||
                (c & ComportementReglement.AnyTextBox) == ComportementReglement.CodeBarreCarteFidelite ||
                (c & ComportementReglement.AnyTextBox) == ComportementReglement.CodeBarreGiftBons ||
                (c & ComportementReglement.AnyTextBox) == ComportementReglement.NoGiftBons)
            {
                _Donnee[0] = "";
            }
        }

        #endregion


    } // class
}

// --------------------------------------------------------------------------------------------------- EOF
