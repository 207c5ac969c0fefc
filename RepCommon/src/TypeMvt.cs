/*
 * Gives the numeric codes for the kinds of stock movement and receipt, each with a French label
 * naming its short code. Numbers are set by hand and grouped in blocks: season receipts from 1,
 * restock receipts from 63, adjustments, returns and lot moves from 128, purchase, exit and
 * absence kinds from 140, and price and label requests from 256. A new member needs a number that
 * no other member already uses.
 */
using System.ComponentModel;

namespace RepCommon
{
    /// <summary>
    /// Les identifiants techniques de nature de bon de réception/mouvement de stock
    /// </summary>
    public enum TypeMvt
    {
        /// <summary>
        /// Unknown is 0, the value of an unset movement kind.
        /// </summary>
        [Description("Type inconnu")]
        Unknown = 0,
        [Description("LD = Réception directe de saison")]
        LD = 1,
        [Description("LC = Réception sur commande de saison")]
        LC = 2,
        [Description("LB = Réception de saison par codes barres")]
        LB = 3,
        /// <summary>
        /// Bar-code season receipts sit 10 above their plain kind: LD 1 becomes LBD 11, and LC 2
        /// becomes LBC 12.
        /// </summary>
        [Description("LBD = Réception directe de saison par cb")]
        LBD = 11,
        [Description("LBC = Réception sur commande de saison par cb")]
        LBC = 12,
        /// <summary>
        /// Members are not listed in numeric order here: RLC (65) comes before ABU (63) and RLD
        /// (64).
        /// </summary>
        [Description("RLC = Réception sur commandes de réassort")]
        RLC = 65,
        [Description("ABU = Ajustement de bon de réception par l'utilisateur")]
        ABU = 63,
        [Description("RLD = Réception directe de réassort")]
        RLD = 64,
        [Description("RLB = Réception de réassort par codes barres")]
        RLB = 66,
        [Description("RBD = Réception directe de réassort par cb")]
        RBD = 67,
        [Description("RBC = Réception sur commande de réassort par cb")]
        RBC = 68,
        /// <summary>
        /// The user adjustments ABU, ARU and AAU are 63, 127 and 255, each just below the block
        /// that starts at 64, 128 or 256.
        /// </summary>
        [Description("ARU = Ajustement de bon de réassort par l'utilisateur")]
        ARU = 127,
        [Description("AT = Ajustement sur transferts")]
        AT = 128,
        [Description("RC = Rétrocession")]
        RC = 129,
        [Description("AE = Ajustement sur erreurs")]
        AE = 130,
        [Description("AI = Ajustement sur inventaires")]
        AI = 131,
        [Description("AV = Ajustement sur les ventes")]
        AV = 132,
        [Description("RF = Retour fournisseur")]
        RF = 133,
        [Description("RB = Retour fournisseur par codes barres")]
        RB = 134,
        [Description("ABE = Ajustement par codes barres")]
        ABE = 135,
        [Description("RS = Reprise de stock")]
        RS = 136,
        [Description("AN = Ajustement sur stock négatif")]
        AN = 137,
        [Description("LOT = Transfert des modèles dans les lots")]
        LOT = 138,
        [Description("ECL = Éclatement des lots vers leur modèle d'origine")]
        ECL = 139,
        /// <summary>
        /// Purchase kinds, exits and absences: numbered above RF, so they do not feed the
        /// purchase plans (InstPlantAchat.GetTypeMvt).
        /// </summary>
        [Description("Modification d'achat")]
        ModifAchat = 140,
        [Description("Achat transformé")]
        AchatTransforme = 141,
        [Description("Sortie")]
        Sortie = 142,
        [Description("Absence")]
        Absence = 143,
        [Description("Bon de réception")]
        BonReception = 144,
        [Description("Finalisation d'ordre d'achat")]
        OrdreAchatFinalisation = 145,
        [Description("Entrée d'achat")]
        EntreeAchat = 146,
        [Description("Ordre d'achat")]
        OrdreAchat = 147,
        [Description("AAU = Ajustement d'un ajustement par l'utilisateur")]
        AAU = 255,
        /// <summary>
        /// Price changes and label requests start at 256, above AAU at 255.
        /// </summary>
        [Description("CP = Changement de prix")]
        CP = 256,
        [Description("CT = Création de modèles avec tarification")]
        CT = 257,
        [Description("PS = Demande d'étiquettes de soldes")]
        PS = 258,
        [Description("ET = Demande d'étiquettes")]
        ET = 259,
    }
}
