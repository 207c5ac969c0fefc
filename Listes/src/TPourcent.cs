/*
 * Wraps a value converted to double by BListView.ConvertDouble, so that ToString shows it in
 * BListView's percentage format.
 */
using LoadResources;

namespace Listes
{
    public class TPourcent
    {
        public double donnee;
        public TPourcent(object o)
        {
            donnee = BListView.ConvertDouble(o);
        }
        public override string ToString()
        {
            return BListView.ReturnPourcentage(donnee);
        }
    }

}
