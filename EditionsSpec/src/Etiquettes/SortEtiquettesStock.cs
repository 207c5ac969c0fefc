/*
 * Stock label sort orders, each giving its SQL expressions through SortEtiquettes. Modele lists
 * five expressions, the others one. For Taille, TO_CHAR with '999' pads the order number to a
 * fixed width, so 5 and 12 compare in numeric order even as text.
 */
using System.ComponentModel;

namespace EditionsSpec.Etiquettes
{
    public enum SortEtiquettesStock
    {
        [Description("Modèle")]
        [SortEtiquettes("modele.code_modele", "niveau1.libelle", "niveau2.libelle", "niveau3.libelle", "niveau4.libelle")]
        Modele = 0,

        [Description("Taille")]
        [SortEtiquettes("TO_CHAR(libtaille.ordre, '999')")]
        Taille = 1,

        [Description("Magasin")]
        [SortEtiquettes("UPPER(article.no_magasin)")]
        Magasin = 2,

        [Description("RFS")]
        [SortEtiquettes("sous_famille.code_rfs")]
        RFS = 3,

        [Description("Marque")]
        [SortEtiquettes("marque.nom")]
        Marque = 4
    }
}
