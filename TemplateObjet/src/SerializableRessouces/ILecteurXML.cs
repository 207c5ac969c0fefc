namespace TemplateObjet.SerializableRessouces
{
    /// <summary>
    /// Définit un lecteur de fichier de ressources xml.
    /// </summary>
    public interface ILecteurXML
    {
        /// <summary>
        /// Message d'erreur de la lecture
        /// </summary>
        string MessageErr { get;}
    }
}
