using TemplateObjet;

namespace MelnoBex.Templates
{
    /// <summary>
    /// Boutons utilisés par les contrôles de template
    /// </summary>
    public enum VButtonTemplateType
    {
        /// <summary>
        /// Bouton OK prêt à l'emploi
        /// </summary>
        [EnumDescription("OK")]
        OK = 0,
        /// <summary>
        /// Bouton Ajouter prêt à l'emploi
        /// </summary>
        [EnumDescription("Ajouter")]
        Add = 1,
        /// <summary>
        /// Bouton Annuler prêt à l'emploi
        /// </summary>
        [EnumDescription("Annuler")]
        Cancel = 2,
        /// <summary>
        /// Bouton Appliquer prêt à l'emploi
        /// </summary>
        [EnumDescription("Appliquer")]
        Apply = 3,
        /// <summary>
        /// Bouton Fermer prêt à l'emploi
        /// </summary>
        [EnumDescription("Fermer")]
        Close = 4,
        /// <summary>
        /// Bouton Sélectionner à l'emploi
        /// </summary>
        [EnumDescription("Sélectionner")]
        Select = 5,
        /// <summary>
        /// Bouton Créer prêt à l'emploi
        /// </summary>
        [EnumDescription("Créer")]
        Create = 6,
        /// <summary>
        /// Bouton Modifier prêt à l'emploi
        /// </summary>
        [EnumDescription("Modifier")]
        Modify = 7,
        /// <summary>
        /// Bouton Effacer prêt à l'emploi
        /// </summary>
        [EnumDescription("Effacer")]
        Delete = 8,
        /// <summary>
        /// Bouton Tout effacer prêt à l'emploi
        /// </summary>
        [EnumDescription("Tout effacer")]
        DeleteAll = 9,
        /// <summary>
        /// Bouton Restaurer prêt à l'emploi
        /// </summary>
        [EnumDescription("Restaurer")]
        Restauration = 10,
        /// <summary>
        /// Bouton Editer prêt à l'emploi
        /// </summary>
        [EnumDescription("Editer")]
        Edition = 11,
        /// <summary>
        /// Bouton CronTab prêt à l'emploi
        /// </summary>
        [EnumDescription("CronTab")]
        CronTab = 12,
        /// <summary>
        /// Bouton Voir prêt à l'emploi
        /// </summary>
        [EnumDescription("Voir")]
        See = 13
    }
}
