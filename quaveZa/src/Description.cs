/*
 * Declares the price kinds and the sales display modes, each value carrying a French label in a
 * Description attribute. TypeAffichageVte is a flag set of five single bits plus named
 * combinations of them.
 */
using System;
using ComponentModel = System.ComponentModel;

namespace quaveZa
{
    /// <summary>
    /// ManagePriceArticle handles PAHC, PV, PR, PAMP and Multiplicateur but has no case for PVS, so
    /// for PVS GetPrice returns 0 and SetPrices changes nothing.
    /// </summary>
    public enum TypePrix
    {
        [ComponentModel.Description("Prix d'achat")]
        PAHC,
        [ComponentModel.Description("Prix de vente")]
        PV,
        [ComponentModel.Description("Prix de revient")]
        PR,
        [ComponentModel.Description("Prix d'achat moyen pondéré")]
        PAMP,
        [ComponentModel.Description("Multiplicateur entre PA et PV")]
        Multiplicateur,
        [ComponentModel.Description("Prix de vente soldée")]
        PVS
    }

    /// <summary>
    /// Values combine with bitwise OR; Aucun is zero and so means no bit set, and HasFlag(Aucun) is
    /// true for every value.
    /// </summary>
    [FlagsAttribute]
    public enum TypeAffichageVte
    {
         [ComponentModel.Description("Aucun")]
        Aucun = 0,
        [ComponentModel.Description("Modèles")]
        Modele = 0x01,
        [ComponentModel.Description("Critères")]
        Critere = 0x02,
        [ComponentModel.Description("Tailles")]
        Taille = 0x04,
        [ComponentModel.Description("Libellés Modèles")]
        LibModele = 0x08,
        [ComponentModel.Description("Libellés Critères")]
        LibCritere = 0x10,

        /// <summary>
        /// Each combined value equals the OR of its parts: ModeleLibCritereTaille 0x15 is Modele
        /// 0x01, Taille 0x04 and LibCritere 0x10. A new combination must keep its number equal to
        /// that OR.
        /// </summary>
        [ComponentModel.Description("Modèles et Tailles")]
        ModeleTaille = 0x05,
        [ComponentModel.Description("Modèles, Critères et Tailles")]
        ModeleCritereTaille = 0x07,
        [ComponentModel.Description("Modèles, Libellés Critères et Tailles")]
        ModeleLibCritereTaille = 0x15,
        [ComponentModel.Description("Modèles, Critères, Libellés Critères et Tailles")]
        ModeleCritereLibCritereTaille = 0x17,
        /// <summary>
        /// 0x1F sets all five single bits.
        /// </summary>
        [ComponentModel.Description("Modèles, Libellés Modèles, Critères, Libellés Critères et Tailles")]
        ModeleLibModeleCritereLibCritereTaille = 0x1F,
       
        [ComponentModel.Description("Libellés Modèles et Tailles")]
        LibModeleTaille = 0x0C,
        [ComponentModel.Description("Libellés Modèles, Critères et Tailles")]
        LibModeleCritereTaille = 0x0E,
        [ComponentModel.Description("Libellés Modèles, Libellés Critères et Tailles")]
        LibModeleLibCritereTaille = 0x1C,
        [ComponentModel.Description("Libellés Modèles, Critères, Libellés Critères et Tailles")]
        LibModeleCritereLibCritereTaille = 0x1E,

        /// <summary>
        /// From here on the combinations leave out Taille, bit 0x04.
        /// </summary>
        [ComponentModel.Description("Modèles et Critères")]
        ModeleCritere = 0x03,
        [ComponentModel.Description("Modèles et Libellés Critères")]
        ModeleLibCritere = 0x11,
        [ComponentModel.Description("Modèles, Critères et Libellés Critères")]
        ModeleCritereLibCritere = 0x13,
        [ComponentModel.Description("Modèles, Libellés Modèles, Critères et Libellés Critères")]
        ModeleLibModeleCritereLibCritere = 0x1B,
        
        [ComponentModel.Description("Libellés Modèles et Critères")]
        LibModeleCritere = 0x0A,
        [ComponentModel.Description("Libellés Modèles et Libellés Critères")]
        LibModeleLibCritere = 0x18,
        [ComponentModel.Description("Libellés Modèles, Critères et Libellés Critères")]
        LibModeleCritereLibCritere = 0x1A
    }
}
