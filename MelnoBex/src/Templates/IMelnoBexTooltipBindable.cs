namespace MelnoBex.Templates
{
    /// <summary>
    /// Sert aux contrôles ayant des formes composites (contrôle+autres contrôles enfants)
    /// à partager l'infobulle du contrôle principal.
    /// </summary>
    public interface IMelnoBexTooltipBindable
    {
        /// <summary>
        /// Obtient le texte de l'infobulle associé à l'ensemble des contrôles.
        /// </summary>
        /// <returns>L'infobulle du contrôle</returns>
        string GetToolTip();
    }
}
