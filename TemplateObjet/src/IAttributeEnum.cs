namespace TemplateObjet
{
    /// <summary>
    /// Interface de l'attribut
    /// </summary>
    public interface IAttributeEnum
    {
        /// <summary>
        /// Récupère la propriété de l'attribut
        /// </summary>
        object Tag
        {
            // The value AttributeEnum<T>.Return gives back for an enum member.
            get;
        }
    }
}
