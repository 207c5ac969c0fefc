using System.Collections.Generic;

namespace PlanAchat
{
    /// <summary>
    /// Figures for one plan line. Quantities are int and their purchase values are decimal, in
    /// pairs.
    /// </summary>
    public class DonneesPlan
    {
        public int      StockDeb  = 0;      // Stock début
        public decimal  PaDeb  = 0;         // Stock valeur début
        public int      StockFin  = 0;      // Stock fin
        public decimal  PaFin  = 0;         // Stock valeur fin
        
        public int      Cde       = 0;      // Qté commandée
        public decimal  PaCde  = 0;         // PA commandée

        public int      StockEncours  = 0;      // Stock encours
        public decimal  PaEncours  = 0;         // Stock valeur encours
        
        public int      Vte       = 0;      // Qté vendue
        public decimal  PaVte  = 0;         // PA vendue

        /// <summary>
        /// Vts is kept apart from Vte, with its own purchase value in PaVts.
        /// </summary>
        public int      Vts       = 0;      // Qté réservée vendue (VTS en out)
        public decimal  PaVts  = 0;         // PA réservée vendue

        public int      QteRestCde = 0;     // Qté restante commandée
        public decimal  PaRestCde  = 0;     // PA restant commandée

        public decimal  Ca  = 0;            // CA de la ligne
        public decimal  Remise  = 0;        // Remise de la ligne
        public decimal  Solde  = 0;         // Solde de la ligne

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string Taille = "";          // Code taillle
        /// <summary>
        /// Starts empty, never null.
        /// </summary>
        public List<string> NiveauxDetail = new List<string>(); // Liste des niveaux combinés

    }
}
