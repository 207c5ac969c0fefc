/*
 * Adds a setter for the tariff price key that assigns it directly, leaving _Modifier unchanged.
 */
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class TPrix_Tarification : APrix_Tarification
    {
        public void SetNo_Prix_Tarification(string No_Prix_Tarification)
        {
            _I_No_Prix_Tarification = No_Prix_Tarification;
        }
    }
}
