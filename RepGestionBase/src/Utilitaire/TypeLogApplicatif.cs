using System;
using System.ComponentModel;

namespace RepGestionBase.Utilitaire {
    /// <summary>
    /// Type de log applicatifs : COMMIT. Utilisé pour les instructions LOG.
    /// </summary>
    public enum TypeLogApplicatif {
        /// <summary>
        /// Type inconnu
        /// </summary>
        [Description("Inconnue")]
        Inconnue = 0,
        /// <summary>
        /// Mise à jour des ventes
        /// </summary>
        [Description("Mise à jour des ventes")]
        MajVente = 1,
        /// <summary>
        /// Dévolution des ventes
        /// </summary>
        [Description("Ventes")]
        Vente = 2,
        /// <summary>
        /// Protection de menu
        /// </summary>
        [Description("Action protégée")]
        Login = 3,
        /// <summary>
        /// MAJ inventaire fichier
        /// </summary>
        [Description("Mise à jour fichier inventaire")]
        InvBar = 4,
        /// <summary>
        /// MAJ transfert fichier
        /// </summary>
        [Description("Mise à jour fichier transfert")]
        InvTra = 5,
        /// <summary>
        /// MAJ réception fichier
        /// </summary>
        [Description("Mise à jour fichier réception")]
        InvRec = 6,
        /// <summary>
        /// MAJ retour fournisseur fichier
        /// </summary>
        [Description("Mise à jour fichier retour fournisseur")]
        InvRet = 7,
        /// <summary>
        /// MAJ Changement de prix
        /// </summary>
        [Description("Mise à jour fichier changement de prix")]
        InvChg = 8,
        /// <summary>
        /// Purge etc.
        /// </summary>
        [Description("Maintenance Système")]
        SystemMaintenance = 9,
        /// <summary>
        /// Importation
        /// </summary>
        [Description("Importation")]
        Importation = 10,
        /// <summary>
        /// MAJ transfert logiciel
        /// </summary>
        [Description("Mise à jour des transferts")]
        MajTransfert = 11,
        /// <summary>
        /// Recherche prix articel récepteur
        /// </summary>
        [Description("Recherche des prix pour un article récepteur")]
        ArticleRGuessPrice = 12,
        /// <summary>
        /// Conversion d'une CI en commande fournisseur
        /// </summary>
        [Description("Conversion de CI en commande")]
        ConvertCItoCommande = 13,
        /// <summary>
        /// Option remise arrière
        /// </summary>
        [Description("Remises arrières")]
        RemiseArriere = 14,
        /// <summary>
        /// Option préparations d'impressions
        /// </summary>
        [Description("Préparations d'impressions")]
        PrepasImpressions = 15,
        /// <summary>
        /// Travaux de fin de saisons
        /// </summary>
        [Description("Travaux de fin de saisons")]
        TravauxFinSaisons = 16,
        /// <summary>
        /// Importation du schéma de réplication
        /// </summary>
        [Description("Importation du schéma de réplication")]
        ImportSchemaRep = 17,
        /// <summary>
        /// Modification massive de clients
        /// </summary>
        [Description("Modification massive de clients")]
        ModifMassClient = 18,
        /// <summary>
        /// Localisation de villes
        /// </summary>
        [Description("Localisation de villes")]
        LocalisationVilles = 19,
        /// <summary>
        /// Transferts automatiques
        /// </summary>
        [Description("Transferts automatiques")]
        TransfertsAuto = 20,
    }
}
