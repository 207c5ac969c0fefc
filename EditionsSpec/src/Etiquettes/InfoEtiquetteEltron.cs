/*
 * Data for printing one label: two prices, a quantity, and code and text fields. All string fields
 * start empty rather than null.
 */
using LoadResources;

namespace EditionsSpec.Etiquettes
{
    public class InfoEtiquetteEltron
    {
        public decimal Pv;
        public string Code_Modele = "";
        public string Code_Barre = "";
        public int Qte;
        public decimal Pv2;
        public string Ligne_Info = "";
        public string LibelleModele = "";
        public string Niveau2 = "";
        public string Niveau3 = "";
        public string LibelleCritere = "";
        public string Taille = "";
        public string etiquette = "";
    }
}
