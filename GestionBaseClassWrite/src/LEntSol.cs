/*
 * Extends AEntSol with a read-only LPrix_Solde that is created along with each instance.
 */
using System.Windows;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    public class LEntSol : AEntSol
    {
        internal LPrix_Solde _Prix_Solde = new LPrix_Solde();

        public LPrix_Solde Prix_Solde
        {
            get { return _Prix_Solde; }
        }
    }
}
