/*
 * Plain data holder for one sale display line; all fields start at zero, false or empty, except
 * Symbole, which defaults to €.
 */
namespace ImpressionDirect.Afficheur
{
    public class DonneeVente
    {
        public int Qte = 0;
        public decimal Prix = 0;
        public decimal PrixTotal = 0;
        public decimal RestTotal = 0;
        public bool Total = false;
        public string Text = "";
        public string Symbole = "€";
    }
}
