using System;

using JaldaNex;

namespace TemplateObjet.Interfaces
{
    /// <summary>
    /// Definit un objet pouvant être categorisé dans la base de gestion avec ses propriétés de base
    /// </summary>
    public interface ICategorizableItem
    {
        /// <summary>
        /// Identifiant unique de l'objet
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Le titre reprenant le style et les paramètres concaténés.
        /// </summary>
        string Titre { get; set;}

        /// <summary>
        /// Le chemin de l'objet dans les catégories
        /// </summary>
        string CategoryPath { get; set; }

        /// <summary>
        /// Spécifie si on peux éditer cet objet ou non.
        /// </summary>
        bool IsEditable { get; }        

        /// <summary>
        /// Chemin de l'image de l'objet
        /// </summary>
        string Image{ get;}

        /// <summary>
        /// Flags de la licence
        /// </summary>
        /// <param name="Rights"></param>
        /// <returns></returns>
        bool IsEnabled(Rights Rights);
    }
}
