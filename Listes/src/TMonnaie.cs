/*
 * Wraps a value converted by BListView.ConvertDouble and displays it with
 * BListView.ReturnMonetaire.
 */
namespace Listes
{
    public class TMonnaie
    {
        public double donnee;

        public TMonnaie(object o)
        {
            donnee = BListView.ConvertDouble(o);
        }
        public override string ToString()
        {
            return BListView.ReturnMonetaire(donnee);
        }
    }

}
