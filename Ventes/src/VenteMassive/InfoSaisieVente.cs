/*
 * Empty class with only a default constructor; holds no data.
 */
namespace Ventes.VenteMassive
{
    internal class InfoSaisieVente
    {
        public InfoSaisieVente()
        {
        }
    }
}
