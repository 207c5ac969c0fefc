/*
 * Combines model and criteria display parts as bit flags. Single parts are separate bits, and each
 * named combination is their union, so a caller tests for a part with a bit mask.
 */
using System;
using System.ComponentModel;

namespace RepCommon.Formats
{
    [Flags]
    public enum TypeModele
    {
        [Description("Modèle")]
        Modele = 0x1,
        [Description("Critères")]
        Critere = 0x2,
        [Description("Libellé modèle")]
        LibModele = 0x8,
        [Description("Libellé critère")]
        LibCritere = 0x10,

        /// <summary>
        /// Each combination is an OR of single bits; for example, ModeleLibModele is 0x1 | 0x8 =
        /// 0x9.
        /// </summary>
        [Description("Modèle et libellé modèle")]
        ModeleLibModele= Modele|LibModele,
        [Description("Modèle et critères")]
        ModeleCritere = Modele|Critere,
        [Description("Modèle et libellé critère")]
        ModeleLibCritere = Modele|LibCritere,
        [Description("Modèle, critères et libellé critère")]
        ModeleCritereLibCritere = Modele|Critere|LibCritere,
        /// <summary>
        /// All four parts together give 0x1 | 0x8 | 0x2 | 0x10 = 0x1B.
        /// </summary>
        [Description("Modèle, libellé modèle, critères et libellé critère")]
        ModeleLibModeleCritereLibCritere = Modele|LibModele|Critere|LibCritere,

        [Description("Libellé modèle et critères")]
        LibModeleCritere = LibModele | Critere,
        [Description("Libellé modèle et libellé critère")]
        LibModeleLibCritere = LibModele|LibCritere,
        /// <summary>
        /// With the Modele bit clear, LibModele | Critere | LibCritere = 0x1A.
        /// </summary>
        [Description("Libellé modèles, critères et libellé critère")]
        LibModeleCritereLibCritere = LibModele | Critere | LibCritere
    }
}
