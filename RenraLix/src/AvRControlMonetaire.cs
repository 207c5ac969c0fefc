/*
 * Numeric editor for amounts that exchanges its value as a two-slot array. Slot 0 holds the amount
 * and slot 1 a symbol that passes through unchanged. Both constructors and SelectEdit set the
 * decimal places from the current user's TailleDecimal setting, whatever the column format.
 */
using System.Drawing;
using System.Windows.Forms;
using Listes;
using MelnoBex;

namespace RenraLix
{
    public class AvRControlMonetaire : AvRControlNumerique
    {
        #region Attributs
        private object[] _Donnee = new object[2];
        #endregion

        #region Propriétés
        /// <summary>
        /// Retourne ou définit les données.
        /// </summary>
        public override object Donnee
        {
            get
            {
                // Slot 0 is refreshed from the editor on each read, so callers get the stored
                // array holding the current amount.
                _Donnee[0] = AvNumerique.ValueDouble;
                return _Donnee; }
            set
            {
                if (value != null)
                {
                    // The caller's array is kept by reference and must hold at least one element.
                    // A null value is ignored.
                    _Donnee = (object[])value;
                    AvNumerique.ValueDouble = BListView.ConvertDouble(_Donnee[0]);
                }
            }
        }
        #endregion

        #region Constructeurs
        public AvRControlMonetaire()
        {
            _Donnee[0] = 0m;
            _Donnee[1] = "";
            AvNumerique.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
        }

        public AvRControlMonetaire(MelnoBex.VNumericUpDown AvNumerique, string symbole)
        {
            _Donnee[0] = 0m;
            _Donnee[1] = symbole;
            this.AvNumerique.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AvRControlMonetaire
            // 
            this.Name = "AvRControlMonetaire";
            this.Size = new System.Drawing.Size(150, 39);
            this.ResumeLayout(false);
        }

        // Configure le VNumericUpDown en fonction de la taille de l'entier précisée.
        public override void SelectEdit(BColumnHeader Column, int Ligne)
        {
            AvNumerique.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
            SelectAll();
        }
    }
}
