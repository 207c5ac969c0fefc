using System;

namespace TemplateObjet.SerializableRessouces
{
    /// <summary>
    /// Interface générique des ressources xml.
    /// </summary>
    public interface IRessourceXML
    {
        /// <summary>
        /// Nom de l'interface d'origine.
        /// </summary>
        String Name { get;}
    }
}
