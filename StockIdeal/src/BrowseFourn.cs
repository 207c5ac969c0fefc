using System.Windows.Forms;
using Listes;
using norteRo.StockMini;
using System.Collections.Generic;

namespace StockIdeal
{
    // The suppliers' priority list of the Reappro panel (tab "Fournisseurs"), as BrowseMag is the
    // stores' one: one column, the supplier's name, checked when the supplier is active.
    public class BrowseFourn : BrowseMem<Fournisseur>
    {
        public BrowseFourn()
        {
            AppelLigneParLigne += new TAppelLigneParLigne(MyBrowse_AppelLigneParLigne);
        }

        private void MyBrowse_AppelLigneParLigne(List<Fournisseur> Liste, Fournisseur DonneeDansListe, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = DonneeDansListe.Nom;
            Ligne.data[this.Columns.Count].donnee = DonneeDansListe;
            Ligne.data[0].Check = (DonneeDansListe.Actif == true ? CheckState.Checked : CheckState.Unchecked);
        }
    }
}
