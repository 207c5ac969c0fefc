using System.ComponentModel;
using JaldaNex;

namespace Ventes.Statistiques
{
    /// <summary>
    /// Actions of the till statistics and utilities window (Utilitaires): the list shows the
    /// description of each, and keeps only those whose right (TagDroit) the user holds.
    /// </summary>
    public enum ListAction
    {
        [Description("Edition du Z")]
        [TagDroit(CSTRights.EditZ)]
        Z,
        [Description("Edition du brouillard de caisse")]
        [TagDroit(CSTRights.EditBrouillard)]
        Brouillard,
        [Description("Edition de la feuille de journée")]
        [TagDroit(CSTRights.EditFeuilleJournee)]
        FeuilleJournee,
        [Description("C.A. Par Rayon/Famille/Sous-famille et vendeur")]
        [TagDroit(CSTRights.CaRFSV)]
        CA,
        [Description("C.A. Général")]
        [TagDroit(CSTRights.CaGeneral)]
        CAGeneral,
        [Description("C.A. Par tranche horaires")]
        [TagDroit(CSTRights.CaTrancheHoraire)]
        CAHoraire,
        [Description("Edition des ventes par modèle")]
        [TagDroit(CSTRights.Ventes_Read)]
        EditModele,
        [Description("Etiquettes des articles en retour")]
        [TagDroit(CSTRights.AllowEtiquette)]
        EtiquetteRetour,
        [Description("Début de ticket")]
        [TagDroit(CSTRights.Ventes_Write)]
        DebutTicket,
        [Description("Mise à jour des ventes")]
        [TagDroit(CSTRights.MiseAJourVente)]
        Maj
    }
}
