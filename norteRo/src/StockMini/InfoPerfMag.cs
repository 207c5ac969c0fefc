/*
 * Per-store figures for one breakdown. Calcul fills the stock, price and movement fields, then
 * IndVte and PourcentMarque.
 */
using System;

namespace norteRo.StockMini
{
    public class InfoPerfMag
    {
        public String Magasin = "";
        public decimal IndVte;
        public decimal PourcentMarque;
        public decimal PA;
        public decimal PV;
        public int Stock;
        public int Ventes;
        public int Livres;
        public int Commandes;
    }
}
