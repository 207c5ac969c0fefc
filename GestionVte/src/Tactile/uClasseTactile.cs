/*
 * Settings for touch screen buttons: the size as multiples of 32 along each side, and the position
 * of content within the button.
 */
using System.ComponentModel;
using ObnoTor;
using DesignProgress;
using ExtractionWindow;
using LienSGBDM;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using Templates;
using VReport;

namespace GestionVte.Tactile
{
    /// <summary>
    /// In xAxB, A times 32 gives the first size in the description and B times 32 gives the second,
    /// e.g. x2x3 is 64 by 96.
    /// </summary>
    public enum TailleBouton
    {
        /// <summary>
        /// 32 par 32
        /// </summary>
        [Description("32 par 32")]
        x1x1,
        /// <summary>
        /// 32 par 64
        /// </summary>
        [Description("32 par 64")]
        x1x2,
        /// <summary>
        /// 64 par 32
        /// </summary>
        [Description("64 par 32")]
        x2x1,
        /// <summary>
        /// 64 par 64
        /// </summary>
        [Description("64 par 64")]
        x2x2,
        /// <summary>
        /// 32 par 96
        /// </summary>
        [Description("32 par 96")]
        x1x3,
        /// <summary>
        /// 96 par 32
        /// </summary> 
        [Description("96 par 32")]
        x3x1,
        /// <summary>
        /// 64 par 96
        /// </summary>
        [Description("64 par 96")]
        x2x3,
        /// <summary>
        /// 96 par 64
        /// </summary>
        [Description("96 par 64")]
        x3x2,
        /// <summary>
        /// 96 par 96
        /// </summary>
        [Description("96 par 96")]
        x3x3
    }

    /// <summary>
    /// Each value is a single bit, with 8 and 128 unused, and the values match
    /// System.Drawing.ContentAlignment, so a cast between the two keeps the position.
    /// </summary>
    public enum Alignement
    {

        [Description("En haut et à gauche")]
        TopLeft = 1,

        [Description("En haut et au centre")]
        TopCenter = 2,

        [Description("En haut et à droite")]
        TopRight = 4,

        [Description("Au centre et à gauche")]
        MiddleLeft = 16,

        [Description("Au centre")]
        MiddleCenter = 32,

        [Description("Au centre et à droite")]
        MiddleRight = 64,

        [Description("En bas et à gauche")]
        BottomLeft = 256,

        [Description("En bas et au centre")]
        BottomCenter = 512,

        [Description("En bas et à droite")]
        BottomRight = 1024,

    }
}
