/*
 * Lists the selectable icon themes, and each member carries a description string and an
 * IconPackDll attribute argument.
 */
using TemplateObjet.API;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    /// <summary>
    /// Énumérée pour les icônes IconPack
    /// </summary>
    public enum IconPacks
    {
        /// <summary>
        /// The default theme uses the bare name IconPack, and the other four append their colour in
        /// English.
        /// </summary>
        [System.ComponentModel.Description("Thème par défaut")]
        [IconPackDll("IconPack")]
        Normal,
        [System.ComponentModel.Description("Thème bleu")]
        [IconPackDll("IconPackBlue")]
        Blue,
        [System.ComponentModel.Description("Thème rouge")]
        [IconPackDll("IconPackRed")]
        Red,
        [System.ComponentModel.Description("Thème vert")]
        [IconPackDll("IconPackGreen")]
        Green,
        [System.ComponentModel.Description("Thème jaune")]
        [IconPackDll("IconPackYellow")]
        Yellow,
    }
}
