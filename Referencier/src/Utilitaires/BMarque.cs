/*
 * Lists RefMarques in a BrowseMem. Column 0 shows the name with a checkbox bound to Marque.Actif,
 * column 1 shows the editable IdentificationDuFournisseur, and column 2 holds the RefMarques
 * itself so the handlers can get it back. The checkbox and edit handlers write straight into that
 * object, and Check flags active brands that lack an identification. Every handler first closes
 * any warning hot spot left by Check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObnoTor;
using RenraLix;
using Listes;

namespace Referencier.Utilitaires
{
    class BMarque : BrowseMem<RefMarques>
    {
        /// <summary>
        /// Warning opened by Check; each handler closes and clears it, so at most one is shown.
        /// </summary>
        VCtrlHotSpot _VCtrlHotSpot1;

        public BMarque()
        {
            AppelLigneParLigne += new TAppelLigneParLigne(BMarque_AppelLigneParLigne);
            EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(BMarque_EvCheckBoxChange);
            ValideChampSaisie += new BListView.PEdit(BMarque_ValideChampSaisie);
        }

        void BMarque_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            RefMarques data = (RefMarques)Items[e.Ligne].data[2].donnee;

            int colonne = Columns[e.Colonne].Index;
            if (colonne == 1) // Important : pas [e.Colonne] mais par index.
            {
                // Only column 1 is stored; edits elsewhere just close the warning.
                data.Marque.IdentificationDuFournisseur = (string)e.ControlSaisie.Donnee;
            }

            if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;
        }

        void BMarque_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;

            foreach (BListViewItem bl in e.Items)
            {
                RefMarques si = (RefMarques)bl.data[2].donnee;
                // Each changed row sets Actif from its column 0 check state.
                si.Marque.Actif = (bl.data[0].Check==CheckState.Checked);
            }
        }

        void BMarque_AppelLigneParLigne(List<RefMarques> Liste, RefMarques DonneeDansListe, BListViewItem Ligne)
        {
            if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;

            Ligne.data[0].donnee = DonneeDansListe.Nom;
            if (DonneeDansListe.Marque.Actif)
            {
                Ligne.data[0].Check = CheckState.Checked;
            }
            else
            {
                Ligne.data[0].Check = CheckState.Unchecked;
            }
            Ligne.data[1].donnee = DonneeDansListe.Marque.IdentificationDuFournisseur;
            // The other handlers cast this column back to RefMarques.
            Ligne.data[2].donnee = DonneeDansListe;
        }

        /// <summary>
        /// Valide les variables saisies
        /// </summary>
        /// <returns>false = pas d'erreur/vides</returns>
        public bool Check()
        {
            if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;

            bool IdentEstVide = false;
            foreach (BListViewItem bl in Items)
            {
                RefMarques si = (RefMarques)bl.data[2].donnee;

                // Only active brands need an identification, and only an exact empty string counts
                // as missing.
                if (si.Marque.Actif &&
                    si.Marque.IdentificationDuFournisseur == "")
                {
                    IdentEstVide = true;
                }
            }

            if (IdentEstVide)
            {
                // Opens the warning on this list when any active brand lacks an identification.
                _VCtrlHotSpot1 = new VCtrlHotSpot(this, 150994945);
            }
            return IdentEstVide;
        }
    }
}
