using System;
using TemplateObjet;

namespace Port.Params
{
    /// <summary>
    /// Classe de paramétrage de l'édition de saisie codes à barre
    /// </summary>
    public class ParametrageEditionSaisieBarre : SerializableXml<ParametrageEditionSaisieBarre>
    {
        /// <summary>
        /// Indique si on doit afficher le code du modèle
        /// </summary>
        public Boolean AfficherCodeModele = true;
        /// <summary>
        /// Indique si on doit afficher le libellé du modèle
        /// </summary>
        public Boolean AfficherLibelleModele = true;
        /// <summary>
        /// Mode d'affichage des critères
        /// </summary>
        public ModesAffichageCritere AffichageCriteres;
        /// <summary>
        /// Mode du trie d'affichage des critères
        /// </summary>
        public ModesTriAffichageCritere TriCriteres;
    }
}
