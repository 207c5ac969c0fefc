using ObnoTor;

using System.Windows.Forms;

namespace Ventes.VenteMassive
{
    /// <summary>
    /// Formulaire permettant de gérer le paramètre de la vente prenant en charge:
    /// le magasin 
    /// la date de vente
    /// le libellé de vente
    /// le vendeur
    /// le Client
    /// Motif de vente
    /// </summary>
    internal partial class EnteteVte : VForm
    {
        #region Constructeur

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public EnteteVte()
        {
            // No click handlers are attached; OK and Cancel only set DialogResult, which ends the
            // form under ShowDialog.
            InitializeComponent();
        }

        #endregion Constructeur

    }
}
