using System.ComponentModel;

namespace RepCommon
{
    /// <summary>
    /// Les missions de transferts de quantités entre les magasins
    /// </summary>
    public enum TypeTra : int
    {
        /// <summary>
        /// EC=Eclatement dépot
        /// </summary>
        [Description("EC = Eclatement dépot")]
        Eclatement_dépot = 0,
        /// <summary>
        /// MM=Magasin à magasin
        /// </summary>
        [Description("MM = Magasin à magasin")]
        Mag_a_mag = 1,
        /// <summary>
        /// RT=Retour magasin
        /// </summary>
        [Description("RT = Retour magasin")]
        Retour_mag = 2,
        /// <summary>
        /// PM=Multi magasins
        /// </summary>
        [Description("PM = Multi magasins")]
        Multi_mag = 3,
        /// <summary>
        /// CB=Par code barres
        /// </summary>
        [Description("CB = Par code barres")]
        Code_barres = 4,
        /// <summary>
        /// CA=Correction automatique
        /// </summary>
        [Description("CA = Correction automatique")]
        Correction_Auto = 5,
        /// <summary>
        /// AN=ANnulation
        /// </summary>
        [Description("AN = Annulation de transfert")]
        Annulation = 255,
        // Named by 076 norteRo (ManageReappro: the transfers it writes, and those it counts as under
        // way); numbered after the others, inside the byte that ComputeFlagTra keeps.
        [Description("EN = En cours")]
        Enc = 6,
        [Description("TS = En transit")]
        Trs = 7,
        [Description("PR = Préparé")]
        Pre = 8
    }
}
