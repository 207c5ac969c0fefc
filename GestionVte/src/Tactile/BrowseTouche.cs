/*
 * A memory browse list of key codes. Its per-line callback fills the first cell with the
 * description of each code, read as a Windows Forms Keys value.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Listes;

using TemplateObjet;

namespace GestionVte.Tactile
{
    internal sealed class BrowseTouche : Listes.BrowseMem<int>
    {
        #region Constructeur

        public BrowseTouche() : base()
        {
            AppelLigneParLigne += pligne;
        }
        #endregion

        public void pligne(System.Collections.Generic.List<int> Touches, int Touche, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = EnumDescription.ReturnDescription((Keys)Touche);
        }
    }
}
