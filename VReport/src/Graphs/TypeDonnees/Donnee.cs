/*
 * Holds one data point: a legend string fixed at construction and a decimal value that stays
 * writable afterwards.
 */
namespace VReport.Graphs.TypeDonnees
{
    public class Donnee
    {

        private decimal _Valeur;

        public decimal Valeur
        {
            get { return _Valeur; }
            set { _Valeur = value; }
        }
        private string _Legende="";

        public string Legende
        {
            get { return _Legende; }
        }

        public Donnee(string Legende, decimal Valeur)
        {
            _Legende = Legende;
            _Valeur = Valeur;
        }

    }
}
