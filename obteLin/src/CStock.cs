/*
 * Holds a stock quantity with its purchase and sale values for one item in one store. Cle builds a
 * dash-joined key in the same layout as CHistorique.CleStock, so the two can be matched.
 */
using System;

namespace obteLin
{
    class CStock
    {
        public string No_Categorie1 = "";
        public string No_Categorie2 = "";
        public string No_Categorie3 = "";
        public string No_Categorie4 = "";
        public string No_Sous_famille = "";
        public string No_Marque = "";
        public string No_Magasin = "";
        public string No_Modele = "";
        public string Code_Modele = "";
        public int Stock = 0;
        public decimal Pa = 0;
        public decimal Pv = 0;

        public string Cle()
        {
            // The key has no date, so it gives one entry per item combination.
            return String.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}",
                    No_Categorie1, No_Categorie2, No_Categorie3, No_Categorie4,
                    No_Sous_famille, No_Marque, No_Magasin, No_Modele);
        }
    }
}
