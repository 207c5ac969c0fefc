/*
 * Fills each row of a Magasin list browser through the per-row callback hooked in the constructor;
 * the first column's check box shows ActifR or ActifE, as chosen by MagR.
 */
using System.Windows.Forms;
using Listes;
using norteRo.StockMini;
using System.Collections.Generic;

namespace StockIdeal
{
    public class BrowseMag : BrowseMem<Magasin>
    {
        private bool _MagR;
        public bool MagR
        {
            get { return _MagR; }
            set { _MagR = value; }
        }
        public BrowseMag()
        {
            AppelLigneParLigne += new TAppelLigneParLigne(MyBrowse_AppelLigneParLigne);
        }

        private void MyBrowse_AppelLigneParLigne(List<Magasin> Liste, Magasin DonneeDansListe, BListViewItem Ligne)
        {   
            Ligne.data[0].donnee = (object[])DonneeDansListe.FormattedName;
            // The Magasin itself goes in the slot just past the visible columns (index
            // Columns.Count), so each row keeps its source object.
            Ligne.data[this.Columns.Count].donnee = DonneeDansListe;
            if (_MagR)
                Ligne.data[0].Check = (DonneeDansListe.ActifR == true ? CheckState.Checked : CheckState.Unchecked);
            else
                Ligne.data[0].Check = (DonneeDansListe.ActifE == true ? CheckState.Checked : CheckState.Unchecked);
        }
    }
}
