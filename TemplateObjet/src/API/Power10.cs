/*
 * Returns the power of ten of a number's magnitude: 250 gives 2, 0.05 gives −2 and zero gives 0.
 * Values from 1 upward are divided by 10 recursively, counting up, and smaller ones are multiplied
 * by 10, counting down.
 */
using System;

namespace TemplateObjet.API
{
    public class Power10
    {
        public static int FindPower10(double valeur)
        {
            valeur = Math.Abs(valeur);
            if (valeur == 0)
                return 0;
            else if (valeur >= 1)
                return SubNombreDecimal(valeur);
            else
                return SubZeroNombreDecimal(valeur);
        }

        public static int SubNombreDecimal(double valeur)
        {
            double val2 = valeur / 10;
            if (val2 >= 1)
                return SubNombreDecimal(val2) + 1;
            else
                return 0;
        }

        public static int SubZeroNombreDecimal(double valeur)
        {
            double val2 = valeur * 10;
            if (val2 < 1)
                return SubZeroNombreDecimal(val2) - 1;
            else
                return -1;
        }
    }
}
