using System.ComponentModel;

namespace Port.Params
{
    /// <summary>
    /// Affichage des critères dans l'édition de saisie codes à barre.
    /// </summary>
    public enum ModesAffichageCritere
    {
        [Description("Tous les critères")]
        ModeAffichageTousLesCriteres,
        [Description("Critère du code barre choisi")]
        ModeAffichageCritereCodeBarre,
        [Description("Libellé du critère")]
        ModeAffichageLibelleCritere,
        [Description("Niveaux du critère")]
        ModeAffichageNiveau,
        // Named by 066 EditSaisieBarre: no criterion line under the model.
        [Description("Fiche modèle")]
        ModeTriTypeFamille
    }

    /// <summary>
    /// Tri des lignes de l'édition de saisie codes à barre.
    /// </summary>
    public enum ModesTriAffichageCritere
    {
        [Description("Fiche modèle")]
        ModeTriTypeFamille,
        [Description("Marque")]
        ModeTriMarque,
        [Description("Rayons")]
        ModeTriRayon
    }
}
