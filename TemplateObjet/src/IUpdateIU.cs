namespace TemplateObjet
{
    /// <summary>
    /// Crée une methode UpdateIU pour mettre a jour ses IU a partir des paramètres
    /// </summary>
    public interface IUpdateIU
    {
        /// <summary>
        /// Mise a jour des IU
        /// </summary>
        void UpdateIU();
    }
}
