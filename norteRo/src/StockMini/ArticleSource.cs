/*
 * Plain data holder for one article's stock, minimum stock, sales count and size, plus the store
 * and company it belongs to. Code_Mag starts at -1.
 */
using System;

namespace norteRo.StockMini
{
    public class ArticleSource
    {
        public String No_article = "";
        public String No_Critmod = "";
        public String No_Mag = "";

        public int Stock, Stock_Mini, Nb_Vte, OrdreTaille;
        public String No_LibTaille = "";
        public String LibTaille = "";

        public int Code_Mag = -1;
        public String Nom_Mag = "";

        public bool IsDepot;
        public String No_Art_Depot = "";

        public String Ville_Mag = "";
        public String Nom_Soc = "";
    }
}
