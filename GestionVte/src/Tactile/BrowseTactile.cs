/*
 * Shows ToucheTactile items in an in-memory list and fills each displayed line through the pligne
 * handler.
 */
using System.Collections.Generic;
using TemplateObjet;
using Listes;

namespace GestionVte.Tactile {
    internal sealed class BrowseTactile : BrowseMem<ToucheTactile> {
        public BrowseTactile() {
            AppelLigneParLigne += pligne;
        }

        /// <summary>
        /// Writes five cells, so each line needs at least five data entries, in this order: name,
        /// size, button text, text alignment and image alignment; the enum values are shown as
        /// their descriptions.
        /// </summary>
        public void pligne(List<ToucheTactile> ToucheTactiles, ToucheTactile ToucheTactile, BListViewItem Ligne) {
            Ligne.data[0].donnee = ToucheTactile.Nom;
            Ligne.data[1].donnee = EnumDescription.ReturnDescription(ToucheTactile.Taille);
            Ligne.data[2].donnee = ToucheTactile.TextBouton;
            Ligne.data[3].donnee = EnumDescription.ReturnDescription(ToucheTactile.AlignementText);
            Ligne.data[4].donnee = EnumDescription.ReturnDescription(ToucheTactile.AlignementImage);
        }
    }
}
