/*
 * Declares the delegate signatures for list processing and list events, a flag enum for which
 * sides of a frame are drawn, and a two-value position enum stored as long.
 */
using System;
using DesignProgress;
using TemplateObjet;
using System.Windows.Forms;
using System.Data.Common;

namespace Listes
{
    /// <summary>
    /// Because IndexDeSelection is passed by ref, the handler can replace the item reference the
    /// caller holds.
    /// </summary>
    public delegate void PAppelTraitement(Traitment Source, ProgressStats Stats,
            ref BListViewItem IndexDeSelection, BListViewItemCollection Items);

    public delegate void PEventArpreConstructeur(object sender, EventRecord e);

    public delegate void PEventAddColonneTaille(object sender, BrowseEventColonnneTaille e);

    public delegate void PEventDataTotal(object sender, EventDataTotalArgs e);

    /// <summary>
    /// Each side is one bit, so every combined member is a sum of bits: DroiteGaucheBas is 1 + 2 +
    /// 8 = 11, and Full is 15, meaning all four sides.
    /// </summary>
    [Flags]
    public enum TypeCadre
    {
        Aucun = 0,
        Droite = 1,
        Gauche = 2,
        Haut = 4,
        Bas = 8,
        DroiteGauche = 1 + 2,
        HautBas = 4 + 8,
        DroiteGaucheHaut = 1 + 2 + 4,
        DroiteGaucheBas = 1 + 2 + 8,
        HautBasDroite = 4 + 8 + 1,
        HautBasGauche = 4 + 8 + 2,
        DroiteHaut = 1 + 4,
        DroiteBas = 1 + 8,
        GaucheHaut = 2 + 4,
        GaucheBas = 2 + 8,
        Full = 1 + 2 + 4 + 8,
    }

    public enum PosTaille : long
    {
        Bas = 0,
        Haut = 1
    }
}
