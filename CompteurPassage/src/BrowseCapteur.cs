using System.Collections.Generic;
using Listes;
using melnoZo;

namespace CompteurPassage
{
    /// <summary>
    /// Liste des capteurs d'un compteur (OptionCompter.OptionsCapteurs) : le numéro du capteur,
    /// puis son sens de passage, modifiable dans la liste (saisie n° 1, la liste des TSens).
    /// </summary>
    public class BrowseCapteur : BrowseMem<OptionCompter.OptionCapteur>
    {
        public BrowseCapteur()
        {
            ControlSaisies.Add(new RenraLix.AvRControlComboBoxEnum(typeof(TSens)));
            AppelLigneParLigne += new TAppelLigneParLigne(_AfficheLigne);
        }

        private void _AfficheLigne(List<OptionCompter.OptionCapteur> Liste, OptionCompter.OptionCapteur DonneeDansListe, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = DonneeDansListe.IdCapteur;
            Ligne.data[1].donnee = new object[] { DonneeDansListe.Sens };
        }
    }
}
