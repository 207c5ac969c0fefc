/*
 * Holds one cash-float amount per currency number; the two-argument constructor also copies the
 * starting amount into OldFondCaisse, so it survives later changes to FondCaisse.
 */
namespace GestionBase
{
    public class ChampsFondCaisse
    {
        public string No_Monnaies;
        public decimal FondCaisse;
        public string No_GestionCaisse;
        public decimal OldFondCaisse;
        public string Monnaies;
        public ChampsFondCaisse()
        {
        }
        public ChampsFondCaisse(string No_Monnaies, decimal FondCaisse)
        {
            this.FondCaisse = FondCaisse;
            this.No_Monnaies = No_Monnaies;
            this.OldFondCaisse = FondCaisse;
        } 
    } 
}
